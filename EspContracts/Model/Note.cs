/*
 * Note text; UploadNote returns its Id and GetNotes lists notes.
 */
namespace EspContracts.Model
{
	public class Note
	{
		public int Id { get; set; }
		public string Text { get; set; }
	}
}
