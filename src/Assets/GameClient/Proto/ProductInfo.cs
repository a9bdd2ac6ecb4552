/*
 * Describes one store product as a protobuf-net message. The string id, money and store type, item
 * id, count, price, sold-out flag, product state and experience value are required. The discount
 * price and realLoc are optional. StoreProductListResponse carries a list of these.
 */
using System;
using System.ComponentModel;
using ixteTro;
using ProtoBuf;

namespace ixteTro
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ProductInfo")]
	public class ProductInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The id is a string sent length-delimited under tag 1, unlike the integer ids in
		/// GroceryInfo.
		/// </summary>
		private string _id;
		private ixteTro.MoneyType _mType;
		private ixteTro.StoreType _sType;
		private int _itemId;
		private int _count;
		private int _price;
		private bool _soldOut;
		private ixteTro.ProductType _state;
		/// <summary>
		/// Both optional ints start at 0, the same as their DefaultValue. A zero discountPrice or
		/// realLoc is omitted from the wire and read back as 0, so a zero discount looks the same
		/// as no discount being sent.
		/// </summary>
		private int _discountPrice = default(int);
		private int _realLoc = default(int);
		private int _experienceValue;
		private global::ProtoBuf.IExtension extensionObject;

		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// Enums with TwosComplement go out as varints of their underlying integer, so changing an
		/// enum member's number changes what peers see.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"mType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ixteTro.MoneyType mType
		{
			get { return _mType; }
			set { _mType = value; }
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"sType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ixteTro.StoreType sType
		{
			get { return _sType; }
			set { _sType = value; }
		}
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int itemId
		{
			get { return _itemId; }
			set { _itemId = value; }
		}
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int count
		{
			get { return _count; }
			set { _count = value; }
		}
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int price
		{
			get { return _price; }
			set { _price = value; }
		}
		/// <summary>
		/// A bool with DataFormat.Default is written by protobuf-net as a varint 0 or 1.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"soldOut", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool soldOut
		{
			get { return _soldOut; }
			set { _soldOut = value; }
		}
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ixteTro.ProductType state
		{
			get { return _state; }
			set { _state = value; }
		}
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"discountPrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int discountPrice
		{
			get { return _discountPrice; }
			set { _discountPrice = value; }
		}
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"realLoc", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int realLoc
		{
			get { return _realLoc; }
			set { _realLoc = value; }
		}
		/// <summary>
		/// This member is required even though it comes after the optional tags 9 and 10, so it is
		/// written on every message, including when it is 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"experienceValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int experienceValue
		{
			get { return _experienceValue; }
			set { _experienceValue = value; }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
