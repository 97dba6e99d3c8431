/*
 * Customer listed by GetCustomerList; GetCustomerName looks one up by Id.
 */
namespace EspContracts.Model
{
	public class Customer
	{
		public int Id { get; set; }
		public string Name { get; set; }
	}
}
