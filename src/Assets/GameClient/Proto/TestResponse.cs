/*
 * Test reply holding an optional integer state and an optional failure message. Each is omitted
 * from the wire when it equals its default.
 */
using System;
using System.ComponentModel;
using ixteTro;
using ProtoBuf;

namespace ixteTro
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"TestResponse")]
	public class TestResponse : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// state has no initializer, but its DefaultValue of 0 matches the int default, so a state
		/// of 0 is not sent.
		/// </summary>
		private int _state;
		/// <summary>
		/// This field starts as the empty string, like its DefaultValue, so a reader that gets no
		/// tag 2 sees an empty message rather than null.
		/// </summary>
		private string _failMsg = string.Empty;
		private global::ProtoBuf.IExtension extensionObject;

		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int state
		{
			get { return _state; }
			set { _state = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"failMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string failMsg
		{
			get { return _failMsg; }
			set { _failMsg = value; }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
