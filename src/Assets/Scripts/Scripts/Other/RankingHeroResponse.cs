/*
 * A protobuf reply with a required MessageResponse and a repeated list of RankingInfo entries
 * under field 2.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
namespace ixteTro
{
	[Serializable, ProtoContract(Name = @"RankingHeroResponse")]
	public class RankingHeroResponse : IExtensible
	{
		private MessageResponse _messageResponse;
		[ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = DataFormat.Default)]
		public MessageResponse messageResponse
		{
			get { return _messageResponse; }
			set { _messageResponse = value; }
		}
		/// <summary>
		/// The list is get-only and pre-created. Decoded entries are appended to it, so it starts
		/// empty when field 2 is absent.
		/// </summary>
		private readonly List<RankingInfo> _RankingHeroList = new List<RankingInfo>();
		[ProtoMember(2, Name=@"RankingHeroList", DataFormat = DataFormat.Default)]
		public List<RankingInfo> RankingHeroList
		{
			get { return _RankingHeroList; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
