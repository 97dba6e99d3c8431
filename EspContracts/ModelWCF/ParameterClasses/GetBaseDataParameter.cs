/*
 * Request for the base data, answered with one BaseData object.
 */
using EspContracts.Model;

namespace EspContracts.ModelWCF.ParameterClasses
{
	public class GetBaseDataParameter
	{
		public Credentials Credentials { get; set; }
	}

	public class GetBaseDataReturnParameter
	{
		public BaseData BaseData { get; set; }
	}
}
