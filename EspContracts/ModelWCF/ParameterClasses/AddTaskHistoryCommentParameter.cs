/*
 * Request that appends a comment to one task's history; the reply carries no data.
 */
using EspContracts.Model;

namespace EspContracts.ModelWCF.ParameterClasses
{
	public class AddTaskHistoryCommentParameter
	{
		public Credentials Credentials { get; set; }
		public int TaskId { get; set; }
		public string Comment { get; set; }
	}

	public class AddTaskHistoryCommentReturnParameter
	{
	}
}
