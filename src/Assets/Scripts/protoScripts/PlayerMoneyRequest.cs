/*
 * Request naming one role by a 64-bit id in required field 1, so the id is written even when it is
 * 0.
 */
using System;
using ProtoBuf;
namespace ixteTro
{
	[Serializable, ProtoContract(Name=@"PlayerMoneyRequest")]
	public  class PlayerMoneyRequest : IExtensible
	{
		
		/// <summary>
		/// Same long type as CreateRoleResponse.roleId.
		/// </summary>
		private long _roleId;
		[ProtoMember(1, IsRequired = true, Name=@"roleId", DataFormat = DataFormat.TwosComplement)]
		public long roleId
		{
			get { return _roleId; }
			set { _roleId = value; }
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
