/*
 * Document of the folder FolderId, with its raw Content bytes.
 */
namespace EspContracts.Model
{
	public class Document
	{
		public int Id { get; set; }
		public int FolderId { get; set; }
		public string Name { get; set; }
		public byte[] Content { get; set; }
	}
}
