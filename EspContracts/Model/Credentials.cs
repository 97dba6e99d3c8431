/*
 * User name and password held by every request parameter class.
 */
namespace EspContracts.Model
{
	public class Credentials
	{
		public string UserName { get; set; }
		public string Password { get; set; }
	}
}
