using System;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;
using EspContracts.ModelWCF;

namespace EspWcfClient.Exceptions
{
	public static class ExceptionHelper
	{
		public static EspOperationResult CreateEspOperationResult(WebException webException)
		{
			var res = new EspOperationResult(webException, false);
			// ConnectFailure, NameResolutionFailure, ProxyNameResolutionFailure and ReceiveFailure
			// all count as server-connection failures; any other status leaves the reason as the constructor
			// set it.
			if (new[] {
						  WebExceptionStatus.ConnectFailure,
						  WebExceptionStatus.NameResolutionFailure,
						  WebExceptionStatus.ProxyNameResolutionFailure,
						  WebExceptionStatus.ReceiveFailure,
					  }.Contains(webException.Status)) {
				res.OperationFailReason = OperationFailReason.SrvConnect;
			}

			if (webException.Status == WebExceptionStatus.MessageLengthLimitExceeded) {
				res.OperationFailReason = OperationFailReason.TooLongMessage;
			}
			// The status name goes on a new line after the existing short message.
			res.ShortMessage = res.ShortMessage + "\n" + webException.Status.ToString();
			return res;
		}
	}
}
