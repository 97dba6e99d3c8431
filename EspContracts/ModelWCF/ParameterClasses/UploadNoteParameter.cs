/*
 * Uploads one Note; the reply carries the NoteId given to it.
 */
using EspContracts.Model;

namespace EspContracts.ModelWCF.ParameterClasses
{
	public class UploadNoteParameter
	{
		public Credentials Credentials { get; set; }
		public Note Note { get; set; }
	}

	public class UploadNoteReturnParameter
	{
		public int NoteId { get; set; }
	}
}
