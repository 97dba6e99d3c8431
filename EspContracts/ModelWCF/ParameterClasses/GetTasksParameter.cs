/*
 * Paged request for tasks; the reply carries one batch of EspTask objects and the flag telling
 * whether another batch follows.
 */
using System.Collections.Generic;
using EspContracts.Model;

namespace EspContracts.ModelWCF.ParameterClasses
{
	public class GetTasksParameter
	{
		public Credentials Credentials { get; set; }
		public BatchTransferSettings BatchTransferSettings { get; set; }
	}

	public class GetTasksReturnParameter
	{
		public List<EspTask> Tasks { get; set; }
		public BatchTransferReturnParameter BatchTransferReturnParameter { get; set; }
	}
}
