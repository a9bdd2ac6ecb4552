/*
 * Test message with a required name, password and integer id and an optional email, serialized by
 * protobuf-net under tags 1 to 4.
 */
using System;
using System.ComponentModel;
using ixteTro;
using ProtoBuf;

namespace ixteTro
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"TestRequest")]
	public class TestRequest : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The required strings are written on every message. Both use DataFormat.Default, which
		/// protobuf-net writes length-delimited as UTF-8.
		/// </summary>
		private string _name;
		private string _password;
		private int _id;
		/// <summary>
		/// The initializer and the DefaultValue are both the empty string. An email equal to it is
		/// not written, and a reader without tag 4 keeps the initializer.
		/// </summary>
		private string _email = string.Empty;
		private global::ProtoBuf.IExtension extensionObject;

		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"password", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string password
		{
			get { return _password; }
			set { _password = value; }
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"email", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string email
		{
			get { return _email; }
			set { _email = value; }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
