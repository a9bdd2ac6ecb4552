/*
 * Returns a status together with two optional integer contribution values under protobuf-net tags
 * 2 and 3.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ixteTro
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SociatyCheckContributeResponse")]
	public class SociatyCheckContributeResponse : global::ProtoBuf.IExtensible
	{
		private ixteTro.MessageResponse _messageResponse;
		/// <summary>
		/// Both values start at 0, matching their DefaultValue. A 0 is not written, and a reader
		/// that gets no tag keeps 0, so absent and zero read the same.
		/// </summary>
		private int _societyContribute = default(int);
		private int _myAllContribute = default(int);
		private global::ProtoBuf.IExtension extensionObject;

		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ixteTro.MessageResponse messageResponse
		{
			get { return _messageResponse; }
			set { _messageResponse = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"societyContribute", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int societyContribute
		{
			get { return _societyContribute; }
			set { _societyContribute = value; }
		}
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"myAllContribute", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int myAllContribute
		{
			get { return _myAllContribute; }
			set { _myAllContribute = value; }
		}

		/// <summary>
		/// Unknown tags from a newer message layout are stored through this hook instead of being
		/// dropped.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
