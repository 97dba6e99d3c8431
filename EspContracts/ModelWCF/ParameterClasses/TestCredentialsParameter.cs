/*
 * Credential check request; only the operation's result reports success.
 */
using EspContracts.Model;

namespace EspContracts.ModelWCF.ParameterClasses
{
	public class TestCredentialsParameter
	{
		public Credentials Credentials { get; set; }
	}

	public class TestCredentialsReturnParameter
	{
	}
}
