/*
 * Request for the whole customer list, unpaged, unlike documents and tasks.
 */
using System.Collections.Generic;
using EspContracts.Model;

namespace EspContracts.ModelWCF.ParameterClasses
{
	public class GetCustomerListParameter
	{
		public Credentials Credentials { get; set; }
	}

	public class GetCustomerListReturnParameter
	{
		public List<Customer> Customers { get; set; }
	}
}
