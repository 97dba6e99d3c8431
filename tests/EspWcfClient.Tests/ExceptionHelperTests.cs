/*
 * Checks that ExceptionHelper.CreateEspOperationResult turns a WebException into a failed result
 * whose fail reason depends on the exception's status. It also checks that the result's short
 * message joins the exception message and the status.
 */
using System.Net;
using EspContracts.ModelWCF;
using EspWcfClient.Exceptions;
using Xunit;

namespace EspWcfClient.Tests
{
	public class ExceptionHelperTests
	{
		[Theory]
		[InlineData(WebExceptionStatus.ConnectFailure, OperationFailReason.SrvConnect)]
		[InlineData(WebExceptionStatus.NameResolutionFailure, OperationFailReason.SrvConnect)]
		[InlineData(WebExceptionStatus.ProxyNameResolutionFailure, OperationFailReason.SrvConnect)]
		[InlineData(WebExceptionStatus.ReceiveFailure, OperationFailReason.SrvConnect)]
		[InlineData(WebExceptionStatus.MessageLengthLimitExceeded, OperationFailReason.TooLongMessage)]
		[InlineData(WebExceptionStatus.Timeout, OperationFailReason.Exception)]
		public void CreateEspOperationResult_MapsStatusToReason(WebExceptionStatus status, OperationFailReason reason)
		{
			var result = ExceptionHelper.CreateEspOperationResult(new WebException("failed", status));

			Assert.False(result.Successful);
			Assert.Equal(reason, result.OperationFailReason);
			// The expected text is the message, a newline, then the status name, for example
			// "failed\nTimeout".
			Assert.Equal("failed\n" + status, result.ShortMessage);
		}
	}
}
