/*
 * Looks up one customer's name by CustomerId; the reply carries only that name.
 */
using EspContracts.Model;

namespace EspContracts.ModelWCF.ParameterClasses
{
	public class GetCustomerNameParameter
	{
		public Credentials Credentials { get; set; }
		public int CustomerId { get; set; }
	}

	public class GetCustomerNameReturnParameter
	{
		public string CustomerName { get; set; }
	}
}
