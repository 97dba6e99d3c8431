/*
 * Fetches the checkout file of one script edit request, chosen by ScriptEditRequestId, as a single
 * EspFile.
 */
using EspContracts.Model;

namespace EspContracts.ModelWCF.ParameterClasses
{
	public class LoadScriptRequestCheckoutFileByIdParameter
	{
		public Credentials Credentials { get; set; }
		public int ScriptEditRequestId { get; set; }
	}

	public class LoadScriptRequestCheckoutFileByIdReturnParameter
	{
		public EspFile CheckoutFile { get; set; }
	}
}
