/*
 * Why an EspOperationResult failed; its constructors use None for success.
 */
namespace EspContracts.ModelWCF
{
	public enum OperationFailReason
	{
		None,
		Exception,
		SrvConnect,
		TooLongMessage,
		WrongCredentials,
		NotFound
	}
}
