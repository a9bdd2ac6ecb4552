/*
 * Response holding a required MessageResponse and a set of optional state values: counters, two
 * 64-bit times, a score and a buy count, plus two lists of JadeRecordInfo entries. Every scalar
 * besides the status is optional with a default of 0, so zero values are left off the wire and
 * absent ones decode as 0. The two lists are told apart only by tag, 8 for private records and 9
 * for public ones, so a record's tag decides which list it lands in.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;
namespace ixteTro
{
	[Serializable, ProtoContract(Name=@"JadeInitResponse")]
	public class JadeInitResponse : IExtensible
	{
		private MessageResponse _messageResponse;
		private int _curGetCount;
		private long _nextGetTime;
		private int _leftTotalComposeCount;
		private int _leftOnceComposeCount;
		private int _leftRobCount;
		private long _robCdTime;
		/// <summary>
		/// Both lists are readonly and initialized here, so neither is ever null. Deserialization
		/// appends to them rather than replacing them, so reusing an instance keeps earlier entries
		/// unless they are cleared.
		/// </summary>
		private readonly List<JadeRecordInfo> _msgPrivateInfos = new List<JadeRecordInfo>();
		private readonly List<JadeRecordInfo> _msgPublicInfos = new List<JadeRecordInfo>();
		private int _myScore;
		private int _myRobBuyCount;
		/// <summary>
		/// Required status sub-message and the only member that is always written; null until
		/// assigned or decoded.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = DataFormat.Default)]
		public MessageResponse messageResponse
		{
			get { return _messageResponse; }
			set { _messageResponse = value; }
		}
		
		[DefaultValue(default(int))]
		[ProtoMember(2, IsRequired = false, Name=@"curGetCount", DataFormat = DataFormat.TwosComplement)]
		public int curGetCount
		{
			get { return _curGetCount; }
			set { _curGetCount = value; }
		}
		
		/// <summary>
		/// The two long fields, nextGetTime and robCdTime, use 64-bit varints, and a value of 0 is
		/// omitted just like the int counters.
		/// </summary>
		[DefaultValue(default(long))]
		[ProtoMember(3, IsRequired = false, Name=@"nextGetTime", DataFormat = DataFormat.TwosComplement)]
		public long nextGetTime
		{
			get { return _nextGetTime; }
			set { _nextGetTime = value; }
		}
		
		[ProtoMember(4, IsRequired = false, Name=@"leftTotalComposeCount", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int leftTotalComposeCount
		{
			get { return _leftTotalComposeCount; }
			set { _leftTotalComposeCount = value; }
		}
		
		[DefaultValue(default(int))]
		[ProtoMember(5, IsRequired = false, Name=@"leftOnceComposeCount", DataFormat = DataFormat.TwosComplement)]
		public int leftOnceComposeCount
		{
			get { return _leftOnceComposeCount; }
			set { _leftOnceComposeCount = value; }
		}
		
		[DefaultValue(default(int))]
		[ProtoMember(6, IsRequired = false, Name=@"leftRobCount", DataFormat = DataFormat.TwosComplement)]
		public int leftRobCount
		{
			get { return _leftRobCount; }
			set { _leftRobCount = value; }
		}
		
		[ProtoMember(7, IsRequired = false, Name=@"robCdTime", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long robCdTime
		{
			get { return _robCdTime; }
			set { _robCdTime = value; }
		}
		
		[ProtoMember(8, Name=@"msgPrivateInfos", DataFormat = DataFormat.Default)]
		public List<JadeRecordInfo> msgPrivateInfos
		{
			get { return _msgPrivateInfos; }
		}
		
		[ProtoMember(9, Name=@"msgPublicInfos", DataFormat = DataFormat.Default)]
		public List<JadeRecordInfo> msgPublicInfos
		{
			get { return _msgPublicInfos; }
		}

		/// <summary>
		/// Tags 10 and 11 follow the two list tags. Declaration order in the class does not affect
		/// the wire; only the tag numbers do.
		/// </summary>
		[DefaultValue(default(int))]
		[ProtoMember(10, IsRequired = false, Name=@"myScore", DataFormat = DataFormat.TwosComplement)]
		public int myScore
		{
			get { return _myScore; }
			set { _myScore = value; }
		}

		[DefaultValue(default(int))]
		[ProtoMember(11, IsRequired = false, Name=@"myRobBuyCount", DataFormat = DataFormat.TwosComplement)]
		public int myRobBuyCount
		{
			get { return _myRobBuyCount; }
			set { _myRobBuyCount = value; }
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
