/*
 * Message pairing a name string with an integer level. Both are required, so they appear on the
 * wire even when empty or zero.
 */
using System;
using ProtoBuf;
namespace ixteTro
{
	[Serializable, ProtoContract(Name=@"NodeInfo")]
	public  class NodeInfo : IExtensible
	{
		
		/// <summary>
		/// The wire identifies this value only by field number 1, so the property can be renamed
		/// without affecting peers.
		/// </summary>
		private string _nikeName;
		[ProtoMember(1, IsRequired = true, Name=@"nikeName", DataFormat = DataFormat.Default)]
		public string nikeName
		{
			get { return _nikeName; }
			set { _nikeName = value; }
		}
		
		private int _level;
		[ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
