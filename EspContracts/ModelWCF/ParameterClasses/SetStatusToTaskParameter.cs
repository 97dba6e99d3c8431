/*
 * Sets the status of the task chosen by TaskId to an EspTaskStatus value; the reply is empty.
 */
using EspContracts.Model;

namespace EspContracts.ModelWCF.ParameterClasses
{
	public class SetStatusToTaskParameter
	{
		public Credentials Credentials { get; set; }
		public int TaskId { get; set; }
		public EspTaskStatus Status { get; set; }
	}

	public class SetStatusToTaskReturnParameter
	{
	}
}
