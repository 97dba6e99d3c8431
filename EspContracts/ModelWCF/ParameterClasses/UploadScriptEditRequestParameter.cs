/*
 * Creates a script edit request together with its checkout file; the returned ScriptEditRequestId
 * addresses it in later script request calls.
 */
using EspContracts.Model;

namespace EspContracts.ModelWCF.ParameterClasses
{
	public class UploadScriptEditRequestParameter
	{
		public Credentials Credentials { get; set; }
		public ScriptEditRequest ScriptEditRequest { get; set; }
		public EspFile CheckoutFile { get; set; }
	}

	public class UploadScriptEditRequestReturnParameter
	{
		public int ScriptEditRequestId { get; set; }
	}
}
