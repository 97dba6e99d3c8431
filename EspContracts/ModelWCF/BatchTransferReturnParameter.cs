/*
 * Paging flag carried beside the list in the four paged reply classes.
 */
namespace EspContracts.ModelWCF
{
	public class BatchTransferReturnParameter
	{
		public bool? IsNotLastBatch { get; set; }
	}
}
