/*
 * A protobuf reply with a required MessageResponse and a repeated list of RankingInfo entries
 * under field 2.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
namespace ixteTro
{
	[Serializable, ProtoContract(Name = @"RankingWarResponse")]
	public class RankingWarResponse : IExtensible
	{
		private MessageResponse _messageResponse;
		[ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = DataFormat.Default)]
		public MessageResponse messageResponse
		{
			get { return _messageResponse; }
			set { _messageResponse = value; }
		}
		/// <summary>
		/// This list is get-only and pre-created. Decoding appends entries to it, and an empty list
		/// produces no bytes.
		/// </summary>
		private readonly List<RankingInfo> _RankingWarList = new List<RankingInfo>();
		[ProtoMember(2, Name=@"RankingWarList", DataFormat = DataFormat.Default)]
		public List<RankingInfo> RankingWarList
		{
			get { return _RankingWarList; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
