/*
 * Registers one use of a named Feature; the reply returns that feature's usage count.
 */
using EspContracts.Model;

namespace EspContracts.ModelWCF.ParameterClasses
{
	public class RegisterUsageParameter
	{
		public Credentials Credentials { get; set; }
		public string Feature { get; set; }
	}

	public class RegisterUsageReturnParameter
	{
		public int UsageCount { get; set; }
	}
}
