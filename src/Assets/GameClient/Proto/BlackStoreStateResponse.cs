/*
 * Defines a protobuf-net message that pairs a server status with a store type and an integer
 * state. The serializer reads and writes the three tagged properties, and any fields it does not
 * recognise are kept in the extension object.
 */
using System;
using System.ComponentModel;
using ixteTro;
using ProtoBuf;

namespace ixteTro
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BlackStoreStateResponse")]
	public class BlackStoreStateResponse : global::ProtoBuf.IExtensible
	{
		private ixteTro.MessageResponse _messageResponse;
		/// <summary>
		/// The initializer must match the DefaultValue below. protobuf-net skips writing st when it
		/// equals Normal, so a reader gets Normal back only by keeping this initializer.
		/// </summary>
		private ixteTro.StoreType _st = ixteTro.StoreType.Normal;
		private int _blackExistState;
		private global::ProtoBuf.IExtension extensionObject;

		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ixteTro.MessageResponse messageResponse
		{
			get { return _messageResponse; }
			set { _messageResponse = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"st", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(ixteTro.StoreType.Normal)]
		public ixteTro.StoreType st
		{
			get { return _st; }
			set { _st = value; }
		}
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"blackExistState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int blackExistState
		{
			get { return _blackExistState; }
			set { _blackExistState = value; }
		}

		/// <summary>
		/// Lets protobuf-net keep fields whose tags this class does not declare, so they survive a
		/// read-then-write round trip.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
