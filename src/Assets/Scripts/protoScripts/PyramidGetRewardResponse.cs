/*
 * Response returning a required status message, an optional integer id and an optional nested
 * DropResult.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace ixteTro
{
	[Serializable, ProtoContract(Name=@"PyramidGetRewardResponse")]
	public  class PyramidGetRewardResponse : IExtensible
	{
		
		private MessageResponse _messageResponse;
		[ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = DataFormat.Default)]
		public MessageResponse messageResponse
		{
			get { return _messageResponse; }
			set { _messageResponse = value; }
		}
		
		/// <summary>
		/// An id of 0 is omitted and reads back as 0.
		/// </summary>
		private int _id;
		[DefaultValue(default(int))]
		[ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		
		/// <summary>
		/// Null is the default, so nothing is written for field 3 when it is null, and a reader
		/// that sees no field 3 leaves this null; check for null before use.
		/// </summary>
		private DropResult _dropResult = null;
		[DefaultValue(null)]
		[ProtoMember(3, IsRequired = false, Name=@"dropResult", DataFormat = DataFormat.Default)]
		public DropResult dropResult
		{
			get { return _dropResult; }
			set { _dropResult = value; }
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
