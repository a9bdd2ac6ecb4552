/*
 * Carries a status, a store type and a list of GroceryInfo entries. protobuf-net fills groceries
 * in place from repeated tag 3, so callers read the list after deserialization and add to it
 * before serialization.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ixteTro;
using ProtoBuf;

namespace ixteTro
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PointStoreGroceryListResponse")]
	public class PointStoreGroceryListResponse : global::ProtoBuf.IExtensible
	{
		private ixteTro.MessageResponse _messageResponse;
		/// <summary>
		/// The default store type is PyramidStore, which matches the DefaultValue on st. A
		/// PyramidStore value is therefore left off the wire and restored from this initializer.
		/// </summary>
		private ixteTro.StoreType _st = ixteTro.StoreType.PyramidStore;
		/// <summary>
		/// The list is readonly and created up front, so the property never returns null. An empty
		/// list writes no tag 3 entries, and items keep their wire order.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ixteTro.GroceryInfo> _groceries = new global::System.Collections.Generic.List<ixteTro.GroceryInfo>();
		private global::ProtoBuf.IExtension extensionObject;

		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ixteTro.MessageResponse messageResponse
		{
			get { return _messageResponse; }
			set { _messageResponse = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"st", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(ixteTro.StoreType.PyramidStore)]
		public ixteTro.StoreType st
		{
			get { return _st; }
			set { _st = value; }
		}
		[global::ProtoBuf.ProtoMember(3, Name = @"groceries", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ixteTro.GroceryInfo> groceries
		{
			get { return _groceries; }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
