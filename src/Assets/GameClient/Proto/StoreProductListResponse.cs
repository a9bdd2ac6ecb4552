/*
 * Returns a store's contents: a required status, an optional store type and refresh count, and a
 * repeated list of ProductInfo entries that protobuf-net fills in place under tag 4.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ixteTro;
using ProtoBuf;

namespace ixteTro
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"StoreProductListResponse")]
	public class StoreProductListResponse : global::ProtoBuf.IExtensible
	{
		private ixteTro.MessageResponse _messageResponse;
		/// <summary>
		/// Normal is both the initializer and the DefaultValue. A Normal store type is omitted when
		/// writing and restored by this initializer when reading.
		/// </summary>
		private ixteTro.StoreType _st = ixteTro.StoreType.Normal;
		/// <summary>
		/// This field has no initializer, but its DefaultValue of 0 equals the int default. A
		/// refresh count of 0 is therefore left off the wire and reads back as 0.
		/// </summary>
		private int _refreshCount;
		/// <summary>
		/// The list is get-only and created here, so deserialization appends ProductInfo items to
		/// this instance and callers never see null. An empty list sends nothing.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ixteTro.ProductInfo> _productList = new global::System.Collections.Generic.List<ixteTro.ProductInfo>();
		private global::ProtoBuf.IExtension extensionObject;

		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ixteTro.MessageResponse messageResponse
		{
			get { return _messageResponse; }
			set { _messageResponse = value; }
		}
		[global::System.ComponentModel.DefaultValue(ixteTro.StoreType.Normal)]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"st", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ixteTro.StoreType st
		{
			get { return _st; }
			set { _st = value; }
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"refreshCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int refreshCount
		{
			get { return _refreshCount; }
			set { _refreshCount = value; }
		}
		[global::ProtoBuf.ProtoMember(4, Name = @"productList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ixteTro.ProductInfo> productList
		{
			get { return _productList; }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
