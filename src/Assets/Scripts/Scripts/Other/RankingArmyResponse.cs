/*
 * A protobuf reply that carries a required MessageResponse, a repeated list of RankingArmyInfo
 * entries and an optional myArmyRank number.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
namespace ixteTro
{
	[Serializable, ProtoContract(Name = @"RankingArmyResponse")]
	public class RankingArmyResponse : IExtensible
	{
		private MessageResponse _messageResponse;
		[ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = DataFormat.Default)]
		public MessageResponse messageResponse
		{
			get { return _messageResponse; }
			set { _messageResponse = value; }
		}
		/// <summary>
		/// The list is get-only and created up front. protobuf-net adds decoded items to it, so
		/// decoding into a reused instance appends to the list instead of replacing it. An empty
		/// list writes nothing.
		/// </summary>
		private readonly List<RankingArmyInfo> _RankingArmyList = new List<RankingArmyInfo>();
		[ProtoMember(2, Name=@"RankingArmyList", DataFormat = DataFormat.Default)]
		public List<RankingArmyInfo> RankingArmyList
		{
			get { return _RankingArmyList; }
		}
		private int _myArmyRank = default(int);
		/// <summary>
		/// This field is optional with a default of 0. A value of 0 is not written, and a missing
		/// field reads as 0, so a sent 0 and an absent field cannot be told apart.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name=@"myArmyRank", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int myArmyRank
		{
			get { return _myArmyRank; }
			set { _myArmyRank = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
