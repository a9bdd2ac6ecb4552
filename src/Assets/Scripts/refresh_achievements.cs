/*
 * Defines protobuf-net messages for listing achievements and claiming one's reward.
 * AchievementHavesRequest has no members and answers with AchievementHavesResponse: a
 * MessageResponse and a repeated list of AchievementInfo. GetAchievementRewardRequest sends an
 * achievement id. GetAchievementRewardResponse returns a MessageResponse and, optionally, the id,
 * a DropResult and a next AchievementInfo, each left off the wire when 0 or null. AchievementInfo
 * is shared by both replies.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace ixteTro
{
	
	/// <summary>
	/// With no members and no stored unknown fields, an instance serialises to an empty payload.
	/// </summary>
	[Serializable, ProtoContract(Name=@"AchievementHavesRequest")]
	public class AchievementHavesRequest : IExtensible
	{
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	[Serializable, ProtoContract(Name=@"AchievementHavesResponse")]
	public class AchievementHavesResponse : IExtensible
	{
		
		private MessageResponse _messageResponse;
		[ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = DataFormat.Default)]
		public MessageResponse messageResponse
		{
			get { return _messageResponse; }
			set { _messageResponse = value; }
		}
		
		/// <summary>
		/// A getter-only list that protobuf-net fills by adding each tag 2 entry in wire order; an
		/// empty list writes nothing and reads back empty, never null.
		/// </summary>
		private readonly List<AchievementInfo> _achievementInfos = new List<AchievementInfo>();
		[ProtoMember(2, Name=@"achievementInfos", DataFormat = DataFormat.Default)]
		public List<AchievementInfo> achievementInfos
		{
			get { return _achievementInfos; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	[Serializable, ProtoContract(Name=@"AchievementInfo")]
	public class AchievementInfo : IExtensible
	{
		
		private int _achievementID;
		[ProtoMember(1, IsRequired = true, Name=@"achievementID", DataFormat = DataFormat.TwosComplement)]
		public int achievementID
		{
			get { return _achievementID; }
			set { _achievementID = value; }
		}
		
		private bool _state;
		[ProtoMember(2, IsRequired = true, Name=@"state", DataFormat = DataFormat.Default)]
		public bool state
		{
			get { return _state; }
			set { _state = value; }
		}
		
		/// <summary>
		/// Optional: a process of 0 is not written, so a reader cannot tell 0 from absent, whereas
		/// achievementID and state are always written.
		/// </summary>
		private int _process;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"process", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int process
		{
			get { return _process; }
			set { _process = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	[Serializable, ProtoContract(Name=@"GetAchievementRewardRequest")]
	public class GetAchievementRewardRequest : IExtensible
	{
		
		private int _achievement;
		[ProtoMember(1, IsRequired = true, Name=@"achievement", DataFormat = DataFormat.TwosComplement)]
		public int achievement
		{
			get { return _achievement; }
			set { _achievement = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	[Serializable, ProtoContract(Name=@"GetAchievementRewardResponse")]
	public class GetAchievementRewardResponse : IExtensible
	{
		
		private MessageResponse _messageResponse;
		[ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = DataFormat.Default)]
		public MessageResponse messageResponse
		{
			get { return _messageResponse; }
			set { _messageResponse = value; }
		}
		
		private int _achievementID;
		/// <summary>
		/// Unlike AchievementInfo.achievementID, this id is optional, so a reply with id 0 omits
		/// tag 2.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"achievementID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int achievementID
		{
			get { return _achievementID; }
			set { _achievementID = value; }
		}
		
		/// <summary>
		/// DefaultValue(null): a null dropResult writes nothing for tag 3, and when tag 3 is absent
		/// the property stays null, so readers must check for null before use.
		/// </summary>
		private DropResult _dropResult;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dropResult", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public DropResult dropResult
		{
			get { return _dropResult; }
			set { _dropResult = value; }
		}
		
		/// <summary>
		/// Handles null like dropResult: it reads back null whenever tag 4 is absent.
		/// </summary>
		private AchievementInfo _nextAchievement;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nextAchievement", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public AchievementInfo nextAchievement
		{
			get { return _nextAchievement; }
			set { _nextAchievement = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
