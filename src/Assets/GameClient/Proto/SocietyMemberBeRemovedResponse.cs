/*
 * Carries a single required 64-bit society id. Unlike the other responses, it has no
 * MessageResponse status.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SocietyMemberBeRemovedResponse")]
	public class SocietyMemberBeRemovedResponse : global::ProtoBuf.IExtensible
	{
		private long _societyId;
		private global::ProtoBuf.IExtension extensionObject;

		/// <summary>
		/// The long is sent as a varint, so a negative id takes the full ten bytes. Because the
		/// member is required, 0 is still written.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"societyId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long societyId
		{
			get { return _societyId; }
			set { _societyId = value; }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
