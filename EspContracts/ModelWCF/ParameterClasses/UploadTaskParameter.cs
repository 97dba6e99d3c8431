/*
 * Creates a task with its attached files; the returned TaskId addresses it in later task calls.
 */
using System.Collections.Generic;
using EspContracts.Model;

namespace EspContracts.ModelWCF.ParameterClasses
{
	public class UploadTaskParameter
	{
		public Credentials Credentials { get; set; }
		public EspTask Task { get; set; }
		public List<EspFile> Files { get; set; }
	}

	public class UploadTaskReturnParameter
	{
		public int TaskId { get; set; }
	}
}
