/*
 * Document folder; a null ParentId marks a folder without a parent.
 */
namespace EspContracts.ObjectModel.StructureList
{
	public class DocumentFolder
	{
		public int Id { get; set; }
		public int? ParentId { get; set; }
		public string Name { get; set; }
	}
}
