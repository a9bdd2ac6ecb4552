/*
 * Sends a single required store type on tag 1 as a protobuf-net message.
 */
using System;
using ixteTro;
using ProtoBuf;

namespace ixteTro
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"StoreProductListRequest")]
	public class StoreProductListRequest : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Unlike in the responses, st has no initializer or DefaultValue here. It starts as the
		/// enum's zero value and is written on every message.
		/// </summary>
		private ixteTro.StoreType _st;
		private global::ProtoBuf.IExtension extensionObject;

		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"st", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ixteTro.StoreType st
		{
			get { return _st; }
			set { _st = value; }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
