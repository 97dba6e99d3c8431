/*
 * Sends a BaseData object, the same shape GetBaseData returns; the reply is empty.
 */
using EspContracts.Model;

namespace EspContracts.ModelWCF.ParameterClasses
{
	public class UpdateBaseDataParameter
	{
		public Credentials Credentials { get; set; }
		public BaseData BaseData { get; set; }
	}

	public class UpdateBaseDataReturnParameter
	{
	}
}
