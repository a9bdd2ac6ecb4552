/*
 * Reports the result of buying a grocery entry. It holds a required status plus an optional store
 * type, grocery id and nested DropResult, all serialized by protobuf-net under tags 1 to 4.
 */
using System;
using System.ComponentModel;
using ixteTro;
using ProtoBuf;

namespace ixteTro
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PointStoreGroceryPurchaseResponse")]
	public class PointStoreGroceryPurchaseResponse : global::ProtoBuf.IExtensible
	{
		private ixteTro.MessageResponse _messageResponse;
		private ixteTro.StoreType _st = ixteTro.StoreType.PyramidStore;
		private int _groceryId;
		/// <summary>
		/// Null is both the initializer and the DefaultValue. When dropResult is null, tag 4 is
		/// omitted, and a reader that gets no tag 4 keeps null, so callers must check for null
		/// before use.
		/// </summary>
		private ixteTro.DropResult _dropResult = null;
		private global::ProtoBuf.IExtension extensionObject;

		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ixteTro.MessageResponse messageResponse
		{
			get { return _messageResponse; }
			set { _messageResponse = value; }
		}
		[global::System.ComponentModel.DefaultValue(ixteTro.StoreType.PyramidStore)]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"st", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ixteTro.StoreType st
		{
			get { return _st; }
			set { _st = value; }
		}
		/// <summary>
		/// A groceryId of 0 equals its DefaultValue and is not written. The reader then sees 0 from
		/// the field's default, so a 0 cannot be told apart from an absent id.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"groceryId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int groceryId
		{
			get { return _groceryId; }
			set { _groceryId = value; }
		}
		[global::System.ComponentModel.DefaultValue(null)]
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"dropResult", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ixteTro.DropResult dropResult
		{
			get { return _dropResult; }
			set { _dropResult = value; }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
