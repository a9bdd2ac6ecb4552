/*
 * Holds one grocery entry as a protobuf-net message with five required members. It is the element
 * type of the groceries list in PointStoreGroceryListResponse.
 */
using System;
using ixteTro;
using ProtoBuf;

namespace ixteTro
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GroceryInfo")]
	public class GroceryInfo : global::ProtoBuf.IExtensible
	{
		private int _id;
		private int _itemId;
		private int _amount;
		private int _price;
		private ixteTro.MoneyType _mt;
		private global::ProtoBuf.IExtension extensionObject;

		/// <summary>
		/// Every member here is IsRequired, so each value is written even when it is zero rather
		/// than being left to a default.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int itemId
		{
			get { return _itemId; }
			set { _itemId = value; }
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"amount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int amount
		{
			get { return _amount; }
			set { _amount = value; }
		}
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int price
		{
			get { return _price; }
			set { _price = value; }
		}
		/// <summary>
		/// Tag 6 follows tag 4, and no member uses tag 5. The tag number is what goes on the wire,
		/// so renumbering breaks existing readers. A field that arrives on tag 5 is kept by the
		/// extension object.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"mt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ixteTro.MoneyType mt
		{
			get { return _mt; }
			set { _mt = value; }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
