/*
 * Sets the status of a script edit request chosen by id to a ScriptEditRequestStatus value; the
 * reply is empty.
 */
using EspContracts.Model;

namespace EspContracts.ModelWCF.ParameterClasses
{
	public class SetStatusOfScriptEditRequestParameter
	{
		public Credentials Credentials { get; set; }
		public int ScriptEditRequestId { get; set; }
		public ScriptEditRequestStatus Status { get; set; }
	}

	public class SetStatusOfScriptEditRequestReturnParameter
	{
	}
}
