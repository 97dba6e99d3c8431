/*
 * Request for every file of one script edit request, chosen by ScriptEditRequestId; it is unpaged,
 * unlike task files.
 */
using System.Collections.Generic;
using EspContracts.Model;

namespace EspContracts.ModelWCF.ParameterClasses
{
	public class GetScriptRequestFilesParameter
	{
		public Credentials Credentials { get; set; }
		public int ScriptEditRequestId { get; set; }
	}

	public class GetScriptRequestFilesReturnParameter
	{
		public List<EspFile> Files { get; set; }
	}
}
