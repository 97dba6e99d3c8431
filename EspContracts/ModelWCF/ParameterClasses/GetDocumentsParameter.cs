/*
 * Paged request for the documents of the one folder selected by FolderId; paging works as for
 * folders, with settings in and a batch flag out.
 */
using System.Collections.Generic;
using EspContracts.Model;

namespace EspContracts.ModelWCF.ParameterClasses
{
	public class GetDocumentsParameter
	{
		public Credentials Credentials { get; set; }
		public int FolderId { get; set; }
		public BatchTransferSettings BatchTransferSettings { get; set; }
	}

	public class GetDocumentsReturnParameter
	{
		public List<Document> Documents { get; set; }
		public BatchTransferReturnParameter BatchTransferReturnParameter { get; set; }
	}
}
