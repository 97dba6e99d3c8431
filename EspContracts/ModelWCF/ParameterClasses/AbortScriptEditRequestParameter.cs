/*
 * Request to abort a script edit request chosen by id; the reply is empty.
 */
using EspContracts.Model;

namespace EspContracts.ModelWCF.ParameterClasses
{
	public class AbortScriptEditRequestParameter
	{
		public Credentials Credentials { get; set; }
		public int ScriptEditRequestId { get; set; }
	}

	public class AbortScriptEditRequestReturnParameter
	{
	}
}
