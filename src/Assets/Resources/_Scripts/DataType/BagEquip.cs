/*
 * Defines protobuf-net wire contracts for bag, equipment and item operations, mostly as
 * request/response pairs. A request carries the ids and counts to act on; its response opens with
 * messageResponse at tag 1, followed by optional echoes and results. Encoding follows the
 * ProtoMember tag numbers and wire formats, not the C# property names, so any tag or type change
 * must be matched on the peer. Each class implements IExtensible and keeps unrecognized fields in
 * a lazily created extension object, so they survive a read followed by a write.
 */
namespace ixteTro
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BagItemsRequest")]
  public partial class BagItemsRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// BagItemsRequest declares no fields, so it serializes to an empty body. Anything the peer
    /// puts in this message is kept in the extension object rather than dropped.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// protobuf-net calls this through the interface. With createIfMissing false it may return null
    /// when nothing unknown was read. With true it creates the store and keeps it in the ref field,
    /// so later calls get the same one. The same pattern repeats in every class below.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BagItemsResponse")]
  public partial class BagItemsResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Tag 1 and required. Every response in this file except EquipChangeResponse carries
    /// messageResponse under this same tag.
    /// </summary>
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// Read-only with no setter, so protobuf-net fills it by adding decoded elements to the list
    /// already present. Deserializing into an instance that already holds equipment therefore
    /// appends rather than replaces. An empty list writes nothing and reads back as an empty list,
    /// never null, because the initializer always creates it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<EquipInfo> _equipList = new global::System.Collections.Generic.List<EquipInfo>();
    [global::ProtoBuf.ProtoMember(2, Name = @"equipList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<EquipInfo> equipList
    {
      get { return _equipList; }
    }
    /// <summary>
    /// Same repeated, append-on-read behaviour as equipList, under tag 3. Equipment and items
    /// travel as two separate lists in one response.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ItemInfo> _itemInfoList = new global::System.Collections.Generic.List<ItemInfo>();
    [global::ProtoBuf.ProtoMember(3, Name = @"itemInfoList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ItemInfo> itemInfoList
    {
      get { return _itemInfoList; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ShowEquipRequest")]
  public partial class ShowEquipRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Equipment is addressed by a 64-bit id. TwosComplement writes it as a plain varint, so a
    /// positive id takes one to nine bytes and a negative one the full ten. Being required, it is
    /// written even when 0.
    /// </summary>
    private long _equipId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"equipId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long equipId
    {
      get { return _equipId; }
      set { _equipId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ShowEquipResponse")]
  public partial class ShowEquipResponse : global::ProtoBuf.IExtensible
  {
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// Optional with a null default: when null nothing is written. A response without the field
    /// deserializes with equipInfo left null, so readers need a null check before using it.
    /// </summary>
    private EquipInfo _equipInfo;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"equipInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public EquipInfo equipInfo
    {
      get { return _equipInfo; }
      set { _equipInfo = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ShowItemRequest")]
  public partial class ShowItemRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Items are addressed by a 32-bit int id, unlike the long ids used for equipment. A negative
    /// int is still sign-extended by TwosComplement and costs ten bytes on the wire.
    /// </summary>
    private int _itemDataId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"itemDataId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int itemDataId
    {
      get { return _itemDataId; }
      set { _itemDataId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ShowItemResponse")]
  public partial class ShowItemResponse : global::ProtoBuf.IExtensible
  {
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// Same optional, null-default pattern as ShowEquipResponse.equipInfo: absent on the wire means
    /// null here.
    /// </summary>
    private ItemInfo _itemInfo;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"itemInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ItemInfo itemInfo
    {
      get { return _itemInfo; }
      set { _itemInfo = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"EquipChangeRequest")]
  public partial class EquipChangeRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// EquipChangeRequest sends three required fields at tags 1 to 3: the equipment id, equipType
    /// and position. Because all three are required, a zero or a default enum value is still put on
    /// the wire instead of being omitted.
    /// </summary>
    private long _equipId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"equipId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long equipId
    {
      get { return _equipId; }
      set { _equipId = value; }
    }
    /// <summary>
    /// The enum goes on the wire as a varint number, not by name.
    /// </summary>
    private EquipType _equipType;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"equipType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public EquipType equipType
    {
      get { return _equipType; }
      set { _equipType = value; }
    }
    private int _position;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int position
    {
      get { return _position; }
      set { _position = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"EquipChangeResponse")]
  public partial class EquipChangeResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// EquipChangeResponse declares no fields, not even messageResponse, so decoding it yields no
    /// status on this type. Any fields the peer does send end up in the extension object.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"EquipComposeRequest")]
  public partial class EquipComposeRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Here equipId is a 32-bit int under tag 1, while needEquipId beside it is a 64-bit long.
    /// Moving a value from needEquipId into equipId therefore needs an explicit narrowing cast.
    /// </summary>
    private int _equipId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"equipId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int equipId
    {
      get { return _equipId; }
      set { _equipId = value; }
    }
    private long _needEquipId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"needEquipId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long needEquipId
    {
      get { return _needEquipId; }
      set { _needEquipId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"EquipComposeResponse")]
  public partial class EquipComposeResponse : global::ProtoBuf.IExtensible
  {
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// Optional with DefaultValue 0, and protobuf-net skips writing a value equal to its default. A
    /// needEquipId of 0 and a missing one both read back as 0 and cannot be told apart. A non-zero
    /// id such as 1001 is written and read back unchanged.
    /// </summary>
    private long _needEquipId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"needEquipId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long needEquipId
    {
      get { return _needEquipId; }
      set { _needEquipId = value; }
    }
    /// <summary>
    /// Optional and left null when absent, as in ShowEquipResponse.
    /// </summary>
    private EquipInfo _equipInfo;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"equipInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public EquipInfo equipInfo
    {
      get { return _equipInfo; }
      set { _equipInfo = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"EquipSellRequest")]
  public partial class EquipSellRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// EquipSellRequest names one piece of equipment by its required 64-bit id.
    /// </summary>
    private long _equipId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"equipId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long equipId
    {
      get { return _equipId; }
      set { _equipId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"EquipSellResponse")]
  public partial class EquipSellResponse : global::ProtoBuf.IExtensible
  {
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// Echo of the sold id, optional with default 0. A 0 here can mean either an id of 0 or no echo
    /// at all.
    /// </summary>
    private long _equipId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"equipId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long equipId
    {
      get { return _equipId; }
      set { _equipId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"EquipUpGradeByEquipRequest")]
  public partial class EquipUpGradeByEquipRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Two required 64-bit ids, equipId at tag 1 and eatEquipId at tag 2. Both are written even
    /// when 0.
    /// </summary>
    private long _equipId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"equipId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long equipId
    {
      get { return _equipId; }
      set { _equipId = value; }
    }
    private long _eatEquipId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"eatEquipId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long eatEquipId
    {
      get { return _eatEquipId; }
      set { _eatEquipId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"EquipUpGradeByEquipResponse")]
  public partial class EquipUpGradeByEquipResponse : global::ProtoBuf.IExtensible
  {
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// Echoed fields sit one tag higher than in the request because messageResponse holds tag 1.
    /// equipId moves from tag 1 to 2 and eatEquipId from 2 to 3, so matching fields by number
    /// across the pair would mix them up.
    /// </summary>
    private long _equipId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"equipId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long equipId
    {
      get { return _equipId; }
      set { _equipId = value; }
    }
    private long _eatEquipId;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"eatEquipId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long eatEquipId
    {
      get { return _eatEquipId; }
      set { _eatEquipId = value; }
    }
    /// <summary>
    /// level and curExp are results not present in the request, at tags 4 and 5. Both are optional
    /// with default 0, so a value of 0 is omitted on the wire yet still reads back as 0, since
    /// absent equals the default.
    /// </summary>
    private int _level;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private int _curExp;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"curExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int curExp
    {
      get { return _curExp; }
      set { _curExp = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"EquipUpGradeByItemRequest")]
  public partial class EquipUpGradeByItemRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// EquipUpGradeByItemRequest mixes widths: a 64-bit equipment id with a 32-bit item id and
    /// count, all required, at tags 1 to 3.
    /// </summary>
    private long _equipId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"equipId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long equipId
    {
      get { return _equipId; }
      set { _equipId = value; }
    }
    private int _eatItemId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"eatItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int eatItemId
    {
      get { return _eatItemId; }
      set { _eatItemId = value; }
    }
    /// <summary>
    /// Required, so an eatItemCount of 0 still goes on the wire rather than being left out.
    /// </summary>
    private int _eatItemCount;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"eatItemCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int eatItemCount
    {
      get { return _eatItemCount; }
      set { _eatItemCount = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"EquipUpGradeByItemResponse")]
  public partial class EquipUpGradeByItemResponse : global::ProtoBuf.IExtensible
  {
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// Same one-tag shift as in EquipUpGradeByEquipResponse. equipId goes from tag 1 to 2,
    /// eatItemId from 2 to 3 and eatItemCount from 3 to 4, and level and curExp follow at 5 and 6.
    /// </summary>
    private long _equipId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"equipId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long equipId
    {
      get { return _equipId; }
      set { _equipId = value; }
    }
    private int _eatItemId;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"eatItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int eatItemId
    {
      get { return _eatItemId; }
      set { _eatItemId = value; }
    }
    private int _eatItemCount;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"eatItemCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int eatItemCount
    {
      get { return _eatItemCount; }
      set { _eatItemCount = value; }
    }
    /// <summary>
    /// Optional with default 0, like curExp below: a 0 is not written and reads back as 0 all the
    /// same.
    /// </summary>
    private int _level;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private int _curExp;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"curExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int curExp
    {
      get { return _curExp; }
      set { _curExp = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ItemSellRequest")]
  public partial class ItemSellRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// ItemSellRequest pairs a 32-bit item id with a count, num. Both are required, so they are
    /// written even when 0.
    /// </summary>
    private int _itemDataId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"itemDataId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int itemDataId
    {
      get { return _itemDataId; }
      set { _itemDataId = value; }
    }
    private int _num;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int num
    {
      get { return _num; }
      set { _num = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ItemSellResponse")]
  public partial class ItemSellResponse : global::ProtoBuf.IExtensible
  {
    private MessageResponse _messageResponse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// Echoes itemDataId at tag 2 and num at tag 3, one above their request tags. Both default to
    /// 0, so a response that omits them reads as item 0 with count 0.
    /// </summary>
    private int _itemDataId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"itemDataId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int itemDataId
    {
      get { return _itemDataId; }
      set { _itemDataId = value; }
    }
    private int _num;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int num
    {
      get { return _num; }
      set { _num = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"OpenBoxRequest")]
  public partial class OpenBoxRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// OpenBoxRequest carries a 32-bit item id and a count at tags 1 and 2. Both are required and
    /// always written, including a count of 0.
    /// </summary>
    private int _itemDataId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"itemDataId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int itemDataId
    {
      get { return _itemDataId; }
      set { _itemDataId = value; }
    }
    private int _count;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int count
    {
      get { return _count; }
      set { _count = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
