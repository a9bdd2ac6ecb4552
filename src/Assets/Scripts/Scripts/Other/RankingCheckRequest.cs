/*
 * A protobuf request with two required fields: a ranking number and a RankingType value.
 */
using System;
using ProtoBuf;
namespace ixteTro
{
	[Serializable, ProtoContract(Name = @"RankingCheckRequest")]
	public class RankingCheckRequest : IExtensible
	{
		private int _ranking;
		[ProtoMember(1, IsRequired = true, Name=@"ranking", DataFormat = DataFormat.TwosComplement)]
		public int ranking
		{
			get { return _ranking; }
			set { _ranking = value; }
		}
		private RankingType _rankingType;
		/// <summary>
		/// The enum is sent as its numeric varint value, so the RankingType numbering must match
		/// the peer's numbering.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name=@"rankingType", DataFormat = DataFormat.TwosComplement)]
		public RankingType rankingType
		{
			get { return _rankingType; }
			set { _rankingType = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
