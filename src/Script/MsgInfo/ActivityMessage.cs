/*
 * Defines the protobuf-net wire contracts for activity features: exchange offers, fund purchase
 * and fund awards, welfare claims, share rewards, and limited-time and VIP limited-time shops.
 * Request and response classes form pairs, and the info classes nest inside the responses. Each
 * response carries a MessageResponse at tag 1, and the reward replies add a DropResult. Every
 * class implements IExtensible, so protobuf-net stores unrecognised fields in a lazily created
 * extension object and writes them back out. Senders fill the properties and the serializer reads
 * them back by tag number, not by declaration order.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ixteTro
{
    /// <summary>
    /// Describes one exchange activity: its id, a time window, a data id, and the list of exchange
    /// entries it offers. Five of its members are scalars that are always written, even when zero.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ActivityExchangeInfo")]
    public class ActivityExchangeInfo : IExtensible
    {

        private int _id;
        private long _startTime;
        private long _endTime;
        private int _dataId;
        /// <summary>
        /// The list is readonly and created up front, so awardInfos is never null. Deserialization
        /// appends to this same instance instead of replacing it.
        /// </summary>
        private readonly System.Collections.Generic.List<ActivityExchangeAwardInfo> _awardInfos = new System.Collections.Generic.List<ActivityExchangeAwardInfo>();

        /// <summary>
        /// IsRequired makes the serializer write the field even when it is 0. Under TwosComplement
        /// an id of 5 encodes as key byte 0x08 ((1 &lt;&lt; 3) | 0) followed by 0x05, while a
        /// negative id takes ten varint bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// This member has no setter, so protobuf-net fills the list by adding items. Each element
        /// goes out as its own length-delimited record under tag 2 (key byte 0x12). An empty list
        /// writes nothing, so it reads back as an empty list rather than null.
        /// </summary>
        [ProtoMember(2, Name = @"awardInfos", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<ActivityExchangeAwardInfo> awardInfos
        {
            get { return _awardInfos; }
        }

        /// <summary>
        /// Tag 3 is declared after tag 2 even though startTime is the second field stored. Only the
        /// tag number identifies the field on the wire, so renumbering breaks decoding of existing
        /// data while reordering the declarations does not.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"startTime", DataFormat = DataFormat.TwosComplement)]
        public long startTime
        {
            get { return _startTime; }
            set { _startTime = value; }
        }

        [ProtoMember(4, IsRequired = true, Name = @"endTime", DataFormat = DataFormat.TwosComplement)]
        public long endTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }

        /// <summary>
        /// dataId is a separate value from id at tag 1. Both are written whenever the object is
        /// serialized.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name = @"dataId", DataFormat = DataFormat.TwosComplement)]
        public int dataId
        {
            get { return _dataId; }
            set { _dataId = value; }
        }

        /// <summary>
        /// Stays null until the serializer or a caller asks for it with createIfMissing set. It
        /// then holds any fields whose tags this class does not declare.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit interface implementation, so the method is reached only through an IExtensible
        /// reference. With createIfMissing false and no unknown data seen, it can return null.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// One entry in an exchange offer: the item and count to hand in, the target item and count to
    /// receive, a remaining count, and a condition id. All six fields are always written.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ActivityExchangeAwardInfo")]
    public class ActivityExchangeAwardInfo : IExtensible
    {

        private int _itemId;
        private int _itemCount;
        private int _targetItemId;
        private int _targetItemCount;
        /// <summary>
        /// leftCount is sent even when it is 0, so a receiver always sees an explicit remaining
        /// count for the entry.
        /// </summary>
        private int _leftCount;
        private int _conditionId;

        [ProtoMember(1, IsRequired = true, Name = @"itemId", DataFormat = DataFormat.TwosComplement)]
        public int itemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"itemCount", DataFormat = DataFormat.TwosComplement)]
        public int itemCount
        {
            get { return _itemCount; }
            set { _itemCount = value; }
        }

        [ProtoMember(3, IsRequired = true, Name = @"targetItemId", DataFormat = DataFormat.TwosComplement)]
        public int targetItemId
        {
            get { return _targetItemId; }
            set { _targetItemId = value; }
        }

        [ProtoMember(4, IsRequired = true, Name = @"targetItemCount", DataFormat = DataFormat.TwosComplement)]
        public int targetItemCount
        {
            get { return _targetItemCount; }
            set { _targetItemCount = value; }
        }

        [ProtoMember(5, IsRequired = true, Name = @"leftCount", DataFormat = DataFormat.TwosComplement)]
        public int leftCount
        {
            get { return _leftCount; }
            set { _leftCount = value; }
        }

        [ProtoMember(6, IsRequired = true, Name = @"conditionId", DataFormat = DataFormat.TwosComplement)]
        public int conditionId
        {
            get { return _conditionId; }
            set { _conditionId = value; }
        }
        /// <summary>
        /// Per-instance store for unknown tags. It is not shared with the enclosing
        /// ActivityExchangeInfo.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// An item id and count pair. Both LimitActivityAwardInfo and VipLimitActivityAwardInfo use it
    /// for their itemInfos lists.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ActivityItemInfo")]
    public class ActivityItemInfo : IExtensible
    {

        private int _itemId;
        private int _count;

        [ProtoMember(1, IsRequired = true, Name = @"itemId", DataFormat = DataFormat.TwosComplement)]
        public int itemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"count", DataFormat = DataFormat.TwosComplement)]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Declares no fields, so it serializes to zero bytes unless extension data has been attached.
    /// The message type alone carries its meaning.
    /// </summary>
    [Serializable, ProtoContract(Name = @"BuyFundRequest")]
    public class BuyFundRequest : IExtensible
    {

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries only the MessageResponse at tag 1, with no reward payload.
    /// </summary>
    [Serializable, ProtoContract(Name = @"BuyFundResponse")]
    public class BuyFundResponse : IExtensible
    {

        private MessageResponse _messageResponse;
        /// <summary>
        /// Required, so the sub-message is written as a length-delimited record (key byte 0x0A)
        /// whenever a value is present.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get { return _messageResponse; }
            set { _messageResponse = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Asks for a normal activity reward identified by activity id and condition id. It can also
    /// name a chosen item.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ActivityNormalGetRequest")]
    public class ActivityNormalGetRequest : IExtensible
    {

        private int _id;
        private int _conditionId;
        /// <summary>
        /// The initializer must stay equal to the DefaultValue below. protobuf-net leaves the field
        /// untouched when tag 3 is absent, so the initializer is what the receiver sees.
        /// </summary>
        private int _selectItemId = default(int);

        [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"conditionId", DataFormat = DataFormat.TwosComplement)]
        public int conditionId
        {
            get { return _conditionId; }
            set { _conditionId = value; }
        }

        /// <summary>
        /// Optional: a value of 0 is not written at all. A receiver therefore cannot tell an
        /// explicit 0 from no selection.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"selectItemId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int selectItemId
        {
            get { return _selectItemId; }
            set { _selectItemId = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Reply to ActivityNormalGetRequest. Only messageResponse is always written, and the other
    /// three fields appear when non-default.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ActivityNormalGetResponse")]
    public class ActivityNormalGetResponse : IExtensible
    {

        private MessageResponse _messageResponse;
        private int _id;
        private int _conditionId;
        private DropResult _dropResult;

        [ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get { return _messageResponse; }
            set { _messageResponse = value; }
        }

        /// <summary>
        /// Optional with default 0. If the sender leaves id at 0, the tag is omitted and the
        /// receiver reads 0.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        [DefaultValue(default(int))]
        [ProtoMember(3, IsRequired = false, Name = @"conditionId", DataFormat = DataFormat.TwosComplement)]
        public int conditionId
        {
            get { return _conditionId; }
            set { _conditionId = value; }
        }

        /// <summary>
        /// Null is the default, so no bytes are written when no DropResult is set. After reading a
        /// message without tag 4, the property is null and callers must check it.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"dropResult", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public DropResult dropResult
        {
            get { return _dropResult; }
            set { _dropResult = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// The single optional condition field means a request with condition 0 encodes to an empty
    /// message.
    /// </summary>
    [Serializable, ProtoContract(Name = @"GetFundAwardRequest")]
    public class GetFundAwardRequest : IExtensible
    {

        private int _condition = default(int);

        [DefaultValue(default(int))]
        [ProtoMember(1, IsRequired = false, Name = @"condition", DataFormat = DataFormat.TwosComplement)]
        public int condition
        {
            get { return _condition; }
            set { _condition = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Reply to GetFundAwardRequest. It has the same layout as GetWelfareResponse, WXShareResponse
    /// and BuyLimitActivityResponse: MessageResponse at tag 1, an optional int at tag 2, and an
    /// optional DropResult at tag 3.
    /// </summary>
    [Serializable, ProtoContract(Name = @"GetFundAwardResponse")]
    public class GetFundAwardResponse : IExtensible
    {

        private MessageResponse _messageResponse;
        private int _condition = default(int);
        /// <summary>
        /// An explicit null initializer matches the DefaultValue(null) on dropResult, so an absent
        /// tag 3 leaves it null.
        /// </summary>
        private DropResult _dropResult = null;

        [ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get { return _messageResponse; }
            set { _messageResponse = value; }
        }
        /// <summary>
        /// The attribute order does not matter here. DefaultValue and ProtoMember apply the same
        /// way whichever is listed first.
        /// </summary>
        [DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, Name = @"condition", DataFormat = DataFormat.TwosComplement)]
        public int condition
        {
            get { return _condition; }
            set { _condition = value; }
        }
        [DefaultValue(null)]
        [ProtoMember(3, IsRequired = false, Name = @"dropResult", DataFormat = DataFormat.Default)]
        public DropResult dropResult
        {
            get { return _dropResult; }
            set { _dropResult = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Same shape as GetFundAwardRequest: one optional condition, where 0 is omitted from the wire.
    /// </summary>
    [Serializable, ProtoContract(Name = @"GetWelfareRequest")]
    public class GetWelfareRequest : IExtensible
    {

        private int _condition = default(int);

        [DefaultValue(default(int))]
        [ProtoMember(1, IsRequired = false, Name = @"condition", DataFormat = DataFormat.TwosComplement)]
        public int condition
        {
            get { return _condition; }
            set { _condition = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Reply to GetWelfareRequest, with condition at tag 2 and the reward drop at tag 3.
    /// </summary>
    [Serializable, ProtoContract(Name = @"GetWelfareResponse")]
    public class GetWelfareResponse : IExtensible
    {

        private MessageResponse _messageResponse;
        private int _condition = default(int);
        private DropResult _dropResult = null;

        [ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get { return _messageResponse; }
            set { _messageResponse = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"condition", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int condition
        {
            get { return _condition; }
            set { _condition = value; }
        }
        [DefaultValue(null)]
        [ProtoMember(3, IsRequired = false, Name = @"dropResult", DataFormat = DataFormat.Default)]
        public DropResult dropResult
        {
            get { return _dropResult; }
            set { _dropResult = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// One optional id, where 0 is omitted. A default instance therefore serializes to zero bytes.
    /// </summary>
    [Serializable, ProtoContract(Name = @"WXShareRequest")]
    public class WXShareRequest : IExtensible
    {

        private int _id = default(int);

        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Reply to WXShareRequest, carrying the id at tag 2 and any drop at tag 3.
    /// </summary>
    [Serializable, ProtoContract(Name = @"WXShareResponse")]
    public class WXShareResponse : IExtensible
    {

        private MessageResponse _messageResponse;
        private int _id = default(int);
        private DropResult _dropResult = null;

        [ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get { return _messageResponse; }
            set { _messageResponse = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        [ProtoMember(3, IsRequired = false, Name = @"dropResult", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public DropResult dropResult
        {
            get { return _dropResult; }
            set { _dropResult = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Field-less request, like BuyFundRequest. Its encoded body is empty apart from any extension
    /// data.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ShowLimitActivityRequest")]
    public class ShowLimitActivityRequest : IExtensible
    {

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Lists the limited-time shop: an optional start and end time and the award entries on sale.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ShowLimitActivityResponse")]
    public class ShowLimitActivityResponse : IExtensible
    {

        private MessageResponse _messageResponse;
        /// <summary>
        /// Initialized to 0 to match DefaultValue. A reply that omits tag 2 leaves startTime at 0.
        /// </summary>
        private long _startTime = default(long);
        private long _endTime = default(long);
        private readonly System.Collections.Generic.List<LimitActivityAwardInfo> _awards = new System.Collections.Generic.List<LimitActivityAwardInfo>();

        [ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get { return _messageResponse; }
            set { _messageResponse = value; }
        }
        /// <summary>
        /// As a long under TwosComplement, a value of 0 is skipped entirely, while any positive
        /// value takes as many varint bytes as its 7-bit groups need.
        /// </summary>
        [DefaultValue(default(long))]
        [ProtoMember(2, IsRequired = false, Name = @"startTime", DataFormat = DataFormat.TwosComplement)]
        public long startTime
        {
            get { return _startTime; }
            set { _startTime = value; }
        }
        [ProtoMember(3, IsRequired = false, Name = @"endTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long endTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }
        /// <summary>
        /// Not marked IsRequired; an empty shop writes no tag 4 records and still reads back as an
        /// empty, non-null list.
        /// </summary>
        [ProtoMember(4, Name = @"awards", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<LimitActivityAwardInfo> awards
        {
            get { return _awards; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// One limited-time shop entry: id, num, buyNum, price, the bundled items, and an
    /// ActivityAwardType. The five scalar fields are always written.
    /// </summary>
    [Serializable, ProtoContract(Name = @"LimitActivityAwardInfo")]
    public class LimitActivityAwardInfo : IExtensible
    {

        private int _id;
        private int _num;
        private int _buyNum;
        private int _price;
        private readonly System.Collections.Generic.List<ActivityItemInfo> _itemInfos = new System.Collections.Generic.List<ActivityItemInfo>();
        /// <summary>
        /// The double underscore keeps the backing field name separate from the public property,
        /// which is itself named _awardType to match the wire name.
        /// </summary>
        private ActivityAwardType __awardType;

        [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"num", DataFormat = DataFormat.TwosComplement)]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }

        [ProtoMember(3, IsRequired = true, Name = @"buyNum", DataFormat = DataFormat.TwosComplement)]
        public int buyNum
        {
            get { return _buyNum; }
            set { _buyNum = value; }
        }

        [ProtoMember(4, IsRequired = true, Name = @"price", DataFormat = DataFormat.TwosComplement)]
        public int price
        {
            get { return _price; }
            set { _price = value; }
        }
        /// <summary>
        /// Each ActivityItemInfo goes out as a length-delimited record under tag 5 (key byte 0x2A,
        /// that is (5 &lt;&lt; 3) | 2).
        /// </summary>
        [ProtoMember(5, Name = @"itemInfos", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<ActivityItemInfo> itemInfos
        {
            get { return _itemInfos; }
        }

        /// <summary>
        /// The enum is written as a varint of its underlying numeric value. Renumbering
        /// ActivityAwardType members changes what receivers decode.
        /// </summary>
        [ProtoMember(6, IsRequired = true, Name = @"_awardType", DataFormat = DataFormat.TwosComplement)]
        public ActivityAwardType _awardType
        {
            get { return __awardType; }
            set { __awardType = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Buys a limited-time entry by its id, which is always written, with an optional chosen item.
    /// </summary>
    [Serializable, ProtoContract(Name = @"BuyLimitActivityRequest")]
    public class BuyLimitActivityRequest : IExtensible
    {

        private int _id;
        private int _selectItemId = default(int);

        [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// 0 means nothing is sent for tag 2. The initializer on _selectItemId keeps a fresh
        /// instance matching that default.
        /// </summary>
        [DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, Name = @"selectItemId", DataFormat = DataFormat.TwosComplement)]
        public int selectItemId
        {
            get { return _selectItemId; }
            set { _selectItemId = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Reply to BuyLimitActivityRequest. The id and dropResult fields are present on the wire only
    /// when non-default.
    /// </summary>
    [Serializable, ProtoContract(Name = @"BuyLimitActivityResponse")]
    public class BuyLimitActivityResponse : IExtensible
    {

        private MessageResponse _messageResponse;
        private int _id = default(int);
        private DropResult _dropResult = null;

        [ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get { return _messageResponse; }
            set { _messageResponse = value; }
        }
        [DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        [DefaultValue(null)]
        [ProtoMember(3, IsRequired = false, Name = @"dropResult", DataFormat = DataFormat.Default)]
        public DropResult dropResult
        {
            get { return _dropResult; }
            set { _dropResult = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Field-less request for the VIP limited-time shop, encoded as an empty body.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ShowVipLimitActivityRequest")]
    public class ShowVipLimitActivityRequest : IExtensible
    {

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Same layout as ShowLimitActivityResponse, but the tag 4 list holds VipLimitActivityAwardInfo
    /// entries.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ShowVipLimitActivityResponse")]
    public class ShowVipLimitActivityResponse : IExtensible
    {

        private MessageResponse _messageResponse;
        private long _startTime = default(long);
        private long _endTime = default(long);
        /// <summary>
        /// Readonly and pre-created, so awards is never null. Deserialization appends to this
        /// instance.
        /// </summary>
        private readonly System.Collections.Generic.List<VipLimitActivityAwardInfo> _awards = new System.Collections.Generic.List<VipLimitActivityAwardInfo>();

        [ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get { return _messageResponse; }
            set { _messageResponse = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"startTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long startTime
        {
            get { return _startTime; }
            set { _startTime = value; }
        }
        [DefaultValue(default(long))]
        [ProtoMember(3, IsRequired = false, Name = @"endTime", DataFormat = DataFormat.TwosComplement)]
        public long endTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }
        [ProtoMember(4, Name = @"awards", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<VipLimitActivityAwardInfo> awards
        {
            get { return _awards; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Mirrors LimitActivityAwardInfo tag for tag, except that tag 1 is vl instead of id.
    /// </summary>
    [Serializable, ProtoContract(Name = @"VipLimitActivityAwardInfo")]
    public class VipLimitActivityAwardInfo : IExtensible
    {

        private int _vl;
        private int _num;
        private int _buyNum;
        private int _price;
        private readonly System.Collections.Generic.List<ActivityItemInfo> _itemInfos = new System.Collections.Generic.List<ActivityItemInfo>();
        private ActivityAwardType __awardType;

        /// <summary>
        /// Required, so vl is written even when 0.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"vl", DataFormat = DataFormat.TwosComplement)]
        public int vl
        {
            get { return _vl; }
            set { _vl = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"num", DataFormat = DataFormat.TwosComplement)]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }

        [ProtoMember(3, IsRequired = true, Name = @"buyNum", DataFormat = DataFormat.TwosComplement)]
        public int buyNum
        {
            get { return _buyNum; }
            set { _buyNum = value; }
        }

        [ProtoMember(4, IsRequired = true, Name = @"price", DataFormat = DataFormat.TwosComplement)]
        public int price
        {
            get { return _price; }
            set { _price = value; }
        }
        /// <summary>
        /// Reuses ActivityItemInfo for its bundled items, in the same way as
        /// LimitActivityAwardInfo.
        /// </summary>
        [ProtoMember(5, Name = @"itemInfos", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<ActivityItemInfo> itemInfos
        {
            get { return _itemInfos; }
        }

        [ProtoMember(6, IsRequired = true, Name = @"_awardType", DataFormat = DataFormat.TwosComplement)]
        public ActivityAwardType _awardType
        {
            get { return __awardType; }
            set { __awardType = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Purchase request for the VIP shop: vl at tag 1 is always written and selectItemId at tag 2
    /// is optional.
    /// </summary>
    [Serializable, ProtoContract(Name = @"BuyVipLimitActivityRequest")]
    public class BuyVipLimitActivityRequest : IExtensible
    {

        private int _vl;
        private int _selectItemId = default(int);

        [ProtoMember(1, IsRequired = true, Name = @"vl", DataFormat = DataFormat.TwosComplement)]
        public int vl
        {
            get { return _vl; }
            set { _vl = value; }
        }

        /// <summary>
        /// Omitted when 0. A receiver reading a message without tag 2 gets 0 from the field
        /// initializer.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"selectItemId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int selectItemId
        {
            get { return _selectItemId; }
            set { _selectItemId = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
