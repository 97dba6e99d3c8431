/*
 * Uploads an error report as one string; the reply returns the id given to it.
 */
using EspContracts.Model;

namespace EspContracts.ModelWCF.ParameterClasses
{
	public class UploadErrorReportParameter
	{
		public Credentials Credentials { get; set; }
		public string ErrorReport { get; set; }
	}

	public class UploadErrorReportReturnParameter
	{
		public int ErrorReportId { get; set; }
	}
}
