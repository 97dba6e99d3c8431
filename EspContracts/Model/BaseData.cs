/*
 * Company name and email exchanged by GetBaseData and UpdateBaseData.
 */
namespace EspContracts.Model
{
	public class BaseData
	{
		public string CompanyName { get; set; }
		public string Email { get; set; }
	}
}
