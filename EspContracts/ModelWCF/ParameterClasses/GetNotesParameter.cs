/*
 * Request for all notes, unpaged; the reply is a list of Note objects.
 */
using System.Collections.Generic;
using EspContracts.Model;

namespace EspContracts.ModelWCF.ParameterClasses
{
	public class GetNotesParameter
	{
		public Credentials Credentials { get; set; }
	}

	public class GetNotesReturnParameter
	{
		public List<Note> Notes { get; set; }
	}
}
