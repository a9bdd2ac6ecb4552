/*
 * Response with a required status message and a repeated list of RewardInfo entries, each sent as
 * one embedded message under field 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace ixteTro
{
	[Serializable, ProtoContract(Name=@"PyramidParentRewardListResponse")]
	public  class PyramidParentRewardListResponse : IExtensible
	{
		
		private MessageResponse _messageResponse;
		[ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = DataFormat.Default)]
		public MessageResponse messageResponse
		{
			get { return _messageResponse; }
			set { _messageResponse = value; }
		}
		/// <summary>
		/// The list is readonly with only a getter: protobuf-net adds decoded items to it, so it
		/// starts empty and is never null, and an empty list writes nothing.
		/// </summary>
		private readonly List<RewardInfo> _rewards = new List<RewardInfo>();
		[ProtoMember(2, Name=@"rewards", DataFormat = DataFormat.Default)]
		public List<RewardInfo> rewards
		{
			get { return _rewards; }
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
