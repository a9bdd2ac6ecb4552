/*
 * Response to a refine request: a required MessageResponse plus an optional equipment id, level
 * and refine count. Only the status is always present. The three numbers are omitted when zero, so
 * they read back as 0 whenever the sender left them out.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
namespace ixteTro
{
	[Serializable, ProtoContract(Name=@"EquipRefineResponse")]
	public class EquipRefineResponse : IExtensible
	{
		private MessageResponse _messageResponse;
		private long _equipId;
		private int _level;
		private int _refineCount;
		/// <summary>
		/// Length-prefixed status sub-message; it stays null until set or decoded.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = DataFormat.Default)]
		public MessageResponse messageResponse
		{
			get { return _messageResponse; }
			set { _messageResponse = value; }
		}
		
		/// <summary>
		/// Unlike the required equipId in EquipRefineRequest, this one is optional, so an id of 0
		/// is never written.
		/// </summary>
		[DefaultValue(default(long))]
		[ProtoMember(2, IsRequired = false, Name=@"equipId", DataFormat = DataFormat.TwosComplement)]
		public long equipId
		{
			get { return _equipId; }
			set { _equipId = value; }
		}
		
		[DefaultValue(default(int))]
		[ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		
		[DefaultValue(default(int))]
		[ProtoMember(4, IsRequired = false, Name=@"refineCount", DataFormat = DataFormat.TwosComplement)]
		public int refineCount
		{
			get { return _refineCount; }
			set { _refineCount = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
