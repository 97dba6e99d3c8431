using System;
using System.Runtime.Serialization;

namespace EspContracts.ModelWCF
{
	[DataContract]
	public class EspOperationResult
	{
		/// <summary>
		/// Client side result of a call that threw.
		/// </summary>
		public EspOperationResult(Exception exception, bool successful)
		{
			Exception = exception;
			Successful = successful;
			ShortMessage = exception?.Message;
			OperationFailReason = successful ? OperationFailReason.None : OperationFailReason.Exception;
		}

		/// <summary>
		/// The server's answer: a null operationFailReason means success.
		/// </summary>
		public EspOperationResult(string shortMessage, OperationFailReason? operationFailReason)
		{
			Successful = operationFailReason == null;
			ShortMessage = shortMessage;
			OperationFailReason = operationFailReason ?? OperationFailReason.None;
		}

		[DataMember]
		public bool Successful { get; set; }
		[DataMember]
		public string ShortMessage { get; set; }
		[DataMember]
		public OperationFailReason OperationFailReason { get; set; }
		public Exception Exception { get; set; }
	}
}
