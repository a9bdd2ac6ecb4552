/*
 * Defines protobuf-net request and response pairs for titles: listing owned ones, changing the
 * current one and looking one up. It also defines two standalone messages, TitleNewResponse and
 * TitleReplaceResponse. Each paired reply leads with a required MessageResponse under tag 1 and
 * keeps its other members in optional fields that are omitted when 0. TitleHavesRequest has no
 * members, so it serialises to an empty payload. The change and look requests each carry one
 * required titleId, which is always written even when 0.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace ixteTro
{

	
	[Serializable, ProtoContract(Name=@"TitleHavesRequest")]
	public class TitleHavesRequest : IExtensible
	{
		/// <summary>
		/// TitleHavesRequest's only field; unknown tags received from a peer are stored here and
		/// written back out.
		/// </summary>
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	[Serializable, ProtoContract(Name=@"TitleHavesResponse")]
	public class TitleHavesResponse : IExtensible
	{
		
		private MessageResponse _messageResponse;
		[ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = DataFormat.Default)]
		public MessageResponse messageResponse
		{
			get { return _messageResponse; }
			set { _messageResponse = value; }
		}
		
		/// <summary>
		/// A repeated int written unpacked: each title id goes out as its own tag 2 varint, so ids
		/// 5 and 12 cost two bytes each. protobuf-net adds the ids it reads to this getter-only
		/// list, keeping duplicates and wire order.
		/// </summary>
		private readonly List<int> _titleIds = new List<int>();
		[ProtoMember(2, Name=@"titleIds", DataFormat = DataFormat.TwosComplement)]
		public List<int> titleIds
		{
			get { return _titleIds; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	[Serializable, ProtoContract(Name=@"TitleChangeRequest")]
	public class TitleChangeRequest : IExtensible
	{
		
		private int _titleId;
		[ProtoMember(1, IsRequired = true, Name=@"titleId", DataFormat = DataFormat.TwosComplement)]
		public int titleId
		{
			get { return _titleId; }
			set { _titleId = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	[Serializable, ProtoContract(Name=@"TitleChangeResponse")]
	public class TitleChangeResponse : IExtensible
	{
		
		private MessageResponse _messageResponse;
		[ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = DataFormat.Default)]
		public MessageResponse messageResponse
		{
			get { return _messageResponse; }
			set { _messageResponse = value; }
		}
		
		private int _titleId;
		/// <summary>
		/// Optional: a reply with titleId 0 omits tag 2, and a reader then sees 0, exactly as if 0
		/// had been sent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"titleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int titleId
		{
			get { return _titleId; }
			set { _titleId = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	/// <summary>
	/// Has the same shape as TitleChangeRequest, a single required titleId under tag 1; the two
	/// differ only in contract name.
	/// </summary>
	[Serializable, ProtoContract(Name=@"TitleLookRequest")]
	public class TitleLookRequest : IExtensible
	{
		
		private int _titleId;
		[ProtoMember(1, IsRequired = true, Name=@"titleId", DataFormat = DataFormat.TwosComplement)]
		public int titleId
		{
			get { return _titleId; }
			set { _titleId = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	[Serializable, ProtoContract(Name=@"TitleLookResponse")]
	public class TitleLookResponse : IExtensible
	{
		
		private MessageResponse _messageResponse;
		[ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = DataFormat.Default)]
		public MessageResponse messageResponse
		{
			get { return _messageResponse; }
			set { _messageResponse = value; }
		}
		
		private int _titleId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"titleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int titleId
		{
			get { return _titleId; }
			set { _titleId = value; }
		}
		
		/// <summary>
		/// A condition of 0 is omitted like titleId; nonzero values are varints under tag 3.
		/// </summary>
		private int _condition;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"condition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int condition
		{
			get { return _condition; }
			set { _condition = value; }
		}
		
		/// <summary>
		/// A long varint under tag 4; 0 is the default and is not written, so an endTime of 0 and a
		/// missing endTime read alike.
		/// </summary>
		private long _endTime;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long endTime
		{
			get { return _endTime; }
			set { _endTime = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	[Serializable, ProtoContract(Name=@"TitleNewResponse")]
	public class TitleNewResponse : IExtensible
	{
		
		/// <summary>
		/// Its lone member is required, so every TitleNewResponse writes tag 1, even for a titleId
		/// of 0.
		/// </summary>
		private int _titleId;
		[ProtoMember(1, IsRequired = true, Name=@"titleId", DataFormat = DataFormat.TwosComplement)]
		public int titleId
		{
			get { return _titleId; }
			set { _titleId = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	[Serializable, ProtoContract(Name=@"TitleReplaceResponse")]
	public class TitleReplaceResponse : IExtensible
	{
		
		/// <summary>
		/// Required, so oldTitle is written even when 0, while replaceTitle beside it is optional
		/// and dropped at 0.
		/// </summary>
		private int _oldTitle;
		[ProtoMember(1, IsRequired = true, Name=@"oldTitle", DataFormat = DataFormat.TwosComplement)]
		public int oldTitle
		{
			get { return _oldTitle; }
			set { _oldTitle = value; }
		}
		
		private int _replaceTitle;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"replaceTitle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int replaceTitle
		{
			get { return _replaceTitle; }
			set { _replaceTitle = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
