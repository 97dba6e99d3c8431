/*
 * Adds an edited file to the script edit request chosen by ScriptEditRequestId; the reply is
 * empty.
 */
using EspContracts.Model;

namespace EspContracts.ModelWCF.ParameterClasses
{
	public class UploadEditedScriptToRequestParameter
	{
		public Credentials Credentials { get; set; }
		public int ScriptEditRequestId { get; set; }
		public EspFile EditedFile { get; set; }
	}

	public class UploadEditedScriptToRequestReturnParameter
	{
	}
}
