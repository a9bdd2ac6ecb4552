/*
 * Request carrying a nickname string and an icon id. Both members are required, so protobuf-net
 * writes them even when they hold their default values.
 */
using System;
using ProtoBuf;
namespace ixteTro
{
	[Serializable, ProtoContract(Name=@"CreateRoleRequest")]
	public  class CreateRoleRequest : IExtensible
	{
		
		private string _nickName;
		[ProtoMember(1, IsRequired = true, Name=@"nickName", DataFormat = DataFormat.Default)]
		public string nickName
		{
			get { return _nickName; }
			set { _nickName = value; }
		}
		
		/// <summary>
		/// Varint field 2: an id of 0 still produces the two bytes 10 00, because the member is
		/// required.
		/// </summary>
		private int _roleIconId;
		[ProtoMember(2, IsRequired = true, Name=@"roleIconId", DataFormat = DataFormat.TwosComplement)]
		public int roleIconId
		{
			get { return _roleIconId; }
			set { _roleIconId = value; }
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
