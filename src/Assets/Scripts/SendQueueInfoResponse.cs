/*
 * SendQueueInfoResponse is a protobuf-net message with one required int, queueCount, always
 * written as a varint under tag 1 even when zero, plus an extension object for unknown tags.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
	[Serializable, ProtoContract(Name=@"SendQueueInfoResponse")]
	public class SendQueueInfoResponse : IExtensible
	{
		
		private int _queueCount;
		[ProtoMember(1, IsRequired = true, Name=@"queueCount", DataFormat = DataFormat.TwosComplement)]
		public int queueCount
		{
			get { return _queueCount; }
			set { _queueCount = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

}
