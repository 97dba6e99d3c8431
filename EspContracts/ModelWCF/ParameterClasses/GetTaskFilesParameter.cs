/*
 * Paged request for the files of one task, chosen by TaskId; BatchTransferSettings and the
 * returned batch flag work as for documents and tasks.
 */
using System.Collections.Generic;
using EspContracts.Model;

namespace EspContracts.ModelWCF.ParameterClasses
{
	public class GetTaskFilesParameter
	{
		public Credentials Credentials { get; set; }
		public int TaskId { get; set; }
		public BatchTransferSettings BatchTransferSettings { get; set; }
	}

	public class GetTaskFilesReturnParameter
	{
		public List<EspFile> Files { get; set; }
		public BatchTransferReturnParameter BatchTransferReturnParameter { get; set; }
	}
}
