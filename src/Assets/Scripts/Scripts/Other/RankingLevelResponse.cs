/*
 * A protobuf reply with a required MessageResponse and a repeated list of RankingInfo entries
 * named RankingLeverList.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
namespace ixteTro
{
	[Serializable, ProtoContract(Name = @"RankingLevelResponse")]
	public class RankingLevelResponse : IExtensible
	{
		private MessageResponse _messageResponse;
		[ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = DataFormat.Default)]
		public MessageResponse messageResponse
		{
			get { return _messageResponse; }
			set { _messageResponse = value; }
		}
		/// <summary>
		/// The name goes into the schema, but in binary encoding only field number 2 identifies the
		/// list. Decoded entries are appended to this pre-created list.
		/// </summary>
		private readonly List<RankingInfo> _RankingLeverList = new List<RankingInfo>();
		[ProtoMember(2, Name=@"RankingLeverList", DataFormat = DataFormat.Default)]
		public List<RankingInfo> RankingLeverList
		{
			get { return _RankingLeverList; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
