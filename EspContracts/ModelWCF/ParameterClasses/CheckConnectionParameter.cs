/*
 * Connection check request holding only credentials; the reply is empty.
 */
using EspContracts.Model;

namespace EspContracts.ModelWCF.ParameterClasses
{
	public class CheckConnectionParameter
	{
		public Credentials Credentials { get; set; }
	}

	public class CheckConnectionReturnParameter
	{
	}
}
