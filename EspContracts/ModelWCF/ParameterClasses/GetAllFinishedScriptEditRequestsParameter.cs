/*
 * Request for all finished script edit requests, with no input beyond credentials; the reply lists
 * them.
 */
using System.Collections.Generic;
using EspContracts.Model;

namespace EspContracts.ModelWCF.ParameterClasses
{
	public class GetAllFinishedScriptEditRequestsParameter
	{
		public Credentials Credentials { get; set; }
	}

	public class GetAllFinishedScriptEditRequestsReturnParameter
	{
		public List<ScriptEditRequest> ScriptEditRequests { get; set; }
	}
}
