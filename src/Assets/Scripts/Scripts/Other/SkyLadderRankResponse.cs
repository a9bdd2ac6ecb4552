/*
 * A protobuf reply with a required MessageResponse and a repeated list of SkyLadderRankInfo
 * entries under field 2.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
namespace ixteTro
{
	[Serializable, ProtoContract(Name = @"SkyLadderRankResponse")]
	public class SkyLadderRankResponse : IExtensible
	{
		private MessageResponse _messageResponse;
		[ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = DataFormat.Default)]
		public MessageResponse messageResponse
		{
			get { return _messageResponse; }
			set { _messageResponse = value; }
		}
		/// <summary>
		/// This list is get-only and pre-created. protobuf-net adds decoded entries to it, so an
		/// absent field leaves it empty.
		/// </summary>
		private readonly List<SkyLadderRankInfo> _rankInfos = new List<SkyLadderRankInfo>();
		[ProtoMember(2, Name=@"rankInfos", DataFormat = DataFormat.Default)]
		public List<SkyLadderRankInfo> rankInfos
		{
			get { return _rankInfos; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
