/*
 * Paging request of BatchSize and Offset, set together by the only constructor and marked for
 * DataContract serialization.
 */
using System.Runtime.Serialization;

namespace EspContracts.ModelWCF
{
	[DataContract]
	public class BatchTransferSettings
	{
		public BatchTransferSettings(int batchSize, int offset)
		{
			BatchSize = batchSize;
			Offset = offset;
		}

		[DataMember]
		public int BatchSize { get; set; }
		[DataMember]
		public int Offset { get; set; }
	}
}
