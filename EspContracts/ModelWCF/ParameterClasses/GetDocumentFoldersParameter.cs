/*
 * Paged request for document folders: BatchTransferSettings picks the slice, and the reply's
 * BatchTransferReturnParameter flags whether another batch follows. Folders link to parents
 * through ParentId.
 */
using System.Collections.Generic;
using EspContracts.Model;
using EspContracts.ObjectModel.StructureList;

namespace EspContracts.ModelWCF.ParameterClasses
{
	public class GetDocumentFoldersParameter
	{
		public Credentials Credentials { get; set; }
		public BatchTransferSettings BatchTransferSettings { get; set; }
	}

	public class GetDocumentFoldersReturnParameter
	{
		public List<DocumentFolder> DocumentFolders { get; set; }
		public BatchTransferReturnParameter BatchTransferReturnParameter { get; set; }
	}
}
