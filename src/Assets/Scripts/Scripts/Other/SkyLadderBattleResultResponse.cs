/*
 * A protobuf message with four required int fields: preScore, curScore, straightWinScore and
 * experienceValue. Unlike the replies here, it has no MessageResponse field. Every field is
 * written on each serialize, so a zero value still appears on the wire.
 */
using System;
using ProtoBuf;
namespace ixteTro
{
	[Serializable, ProtoContract(Name = @"SkyLadderBattleResultResponse")]
	public class SkyLadderBattleResultResponse : IExtensible
	{
		/// <summary>
		/// TwosComplement encoding means a negative score takes ten bytes, while small positive
		/// scores take one or two.
		/// </summary>
		private int _preScore;
		[ProtoMember(1, IsRequired = true, Name=@"preScore", DataFormat = DataFormat.TwosComplement)]
		public int preScore
		{
			get { return _preScore; }
			set { _preScore = value; }
		}
		private int _curScore;
		[ProtoMember(2, IsRequired = true, Name=@"curScore", DataFormat = DataFormat.TwosComplement)]
		public int curScore
		{
			get { return _curScore; }
			set { _curScore = value; }
		}
		private int _straightWinScore;
		[ProtoMember(3, IsRequired = true, Name=@"straightWinScore", DataFormat = DataFormat.TwosComplement)]
		public int straightWinScore
		{
			get { return _straightWinScore; }
			set { _straightWinScore = value; }
		}
		/// <summary>
		/// This is field 4. Changing any of these numbers would make the peer read values into the
		/// wrong fields.
		/// </summary>
		private int _experienceValue;
		[ProtoMember(4, IsRequired = true, Name=@"experienceValue", DataFormat = DataFormat.TwosComplement)]
		public int experienceValue
		{
			get { return _experienceValue; }
			set { _experienceValue = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
