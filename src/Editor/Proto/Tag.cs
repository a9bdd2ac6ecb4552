/*
 * Protobuf-net message holding a required pair of single-precision coordinates, x as field 1 and y
 * as field 2. Unknown fields are kept in the extension object.
 */
using System;
using ProtoBuf;

namespace ixteTro
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Tag")]
	public class Tag : global::ProtoBuf.IExtensible
	{
		private float _x;
		private float _y;
		private global::ProtoBuf.IExtension extensionObject;

		/// <summary>
		/// FixedSize stores each float as four raw bytes, so x and y together always take eight
		/// bytes of data plus their tags.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"x", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float x
		{
			get { return _x; }
			set { _x = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"y", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float y
		{
			get { return _y; }
			set { _y = value; }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
