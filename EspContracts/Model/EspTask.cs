/*
 * Task with a status and history comments, plus the statuses SetStatusToTask can assign.
 */
using System.Collections.Generic;

namespace EspContracts.Model
{
	public class EspTask
	{
		public int Id { get; set; }
		public string Title { get; set; }
		public EspTaskStatus Status { get; set; }
		public List<string> History { get; set; }
	}

	public enum EspTaskStatus
	{
		Open,
		InProgress,
		Done
	}
}
