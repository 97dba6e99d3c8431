/*
 * Named file content used for script request files and task files.
 */
namespace EspContracts.Model
{
	public class EspFile
	{
		public string Name { get; set; }
		public byte[] Content { get; set; }
	}
}
