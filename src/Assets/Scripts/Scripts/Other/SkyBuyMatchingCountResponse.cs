/*
 * A protobuf reply with a required MessageResponse and two optional counts, buyCount and left.
 */
using System;
using ProtoBuf;
namespace ixteTro
{
	[Serializable, ProtoContract(Name = @"SkyBuyMatchingCountResponse")]
	public class SkyBuyMatchingCountResponse : IExtensible
	{
		private MessageResponse _messageResponse;
		[ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = DataFormat.Default)]
		public MessageResponse messageResponse
		{
			get { return _messageResponse; }
			set { _messageResponse = value; }
		}
		private int _buyCount = default(int);
		/// <summary>
		/// Both counts are optional with a default of 0. A count of 0 is omitted from the output,
		/// and a field that is not received decodes as 0.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"buyCount", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int buyCount
		{
			get { return _buyCount; }
			set { _buyCount = value; }
		}
		private int _left = default(int);
		/// <summary>
		/// The global::ProtoBuf prefix names the same attribute as the shorter ProtoMember above,
		/// so the encoding rules are the same.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"left", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int left
		{
			get { return _left; }
			set { _left = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
