/*
 * Script edit request description and status, plus the statuses SetStatusOfScriptEditRequest can
 * assign.
 */
namespace EspContracts.Model
{
	public class ScriptEditRequest
	{
		public int Id { get; set; }
		public string Description { get; set; }
		public ScriptEditRequestStatus Status { get; set; }
	}

	public enum ScriptEditRequestStatus
	{
		Open,
		InProgress,
		Finished,
		Aborted
	}
}
