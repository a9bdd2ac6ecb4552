/*
 * A protobuf reply with a required MessageResponse followed by nine optional int fields: rank,
 * winCount, loseCount, score, dayScore, left, buyCount, experience and straightWinNum. Each
 * optional field defaults to 0, so zero values are left out on write and any field not received
 * stays 0. A reader cannot tell a sent zero from a missing value. Unknown fields from the sender
 * are kept in the extension object.
 */
using System;
using ProtoBuf;
namespace ixteTro
{
	[Serializable, ProtoContract(Name = @"SkyLadderInitResponse")]
	public class SkyLadderInitResponse : IExtensible
	{
		private MessageResponse _messageResponse;
		[ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = DataFormat.Default)]
		public MessageResponse messageResponse
		{
			get { return _messageResponse; }
			set { _messageResponse = value; }
		}
		private int _rank = default(int);
		/// <summary>
		/// Field numbers 2 to 10 identify these values on the wire. A new field needs an unused
		/// number, because reusing one would make older peers read it as the old field.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"rank", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int rank
		{
			get { return _rank; }
			set { _rank = value; }
		}
		private int _winCount = default(int);
		[ProtoMember(3, IsRequired = false, Name=@"winCount", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int winCount
		{
			get { return _winCount; }
			set { _winCount = value; }
		}
		private int _loseCount = default(int);
		[ProtoMember(4, IsRequired = false, Name=@"loseCount", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int loseCount
		{
			get { return _loseCount; }
			set { _loseCount = value; }
		}
		private int _score = default(int);
		[ProtoMember(5, IsRequired = false, Name=@"score", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int score
		{
			get { return _score; }
			set { _score = value; }
		}
		private int _dayScore = default(int);
		/// <summary>
		/// The fully qualified global::ProtoBuf attribute is the same attribute as the short
		/// ProtoMember used on neighbouring fields.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"dayScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int dayScore
		{
			get { return _dayScore; }
			set { _dayScore = value; }
		}
		/// <summary>
		/// left and buyCount also appear in SkyBuyMatchingCountResponse, as fields 3 and 2. Here
		/// they are 7 and 8, so bytes from one message cannot be decoded as the other.
		/// </summary>
		private int _left = default(int);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"left", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int left
		{
			get { return _left; }
			set { _left = value; }
		}
		private int _buyCount = default(int);
		[ProtoMember(8, IsRequired = false, Name=@"buyCount", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int buyCount
		{
			get { return _buyCount; }
			set { _buyCount = value; }
		}
		private int _experience = default(int);
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"experience", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int experience
		{
			get { return _experience; }
			set { _experience = value; }
		}
		private int _straightWinNum = default(int);
		[ProtoMember(10, IsRequired = false, Name=@"straightWinNum", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int straightWinNum
		{
			get { return _straightWinNum; }
			set { _straightWinNum = value; }
		}
		/// <summary>
		/// Keeps fields this class does not declare, so re-serializing a received object writes
		/// them back.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
