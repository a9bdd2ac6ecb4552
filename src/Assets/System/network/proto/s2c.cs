/*
 * Maps Jade table, compose, record, rob-count, track and mine messages to and from protocol-buffer
 * bytes through protobuf-net, with no logic of their own. Each class pairs a private field with a
 * property that the serializer reads and writes, and a ProtoMember attribute that fixes the wire
 * field number, the encoding and whether the value is written even at its default. Responses embed
 * the shared MessageResponse status and other message types as length-prefixed sub-messages. Every
 * class also keeps an extension buffer, so fields this side does not declare survive a decode and
 * a re-encode. The binary form carries only field numbers and encodings, not names, so both peers
 * must agree on those for every class.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;
namespace ixteTro
{
    /// <summary>
    /// Only isSuccess is always written; the other four members are skipped when they hold their
    /// defaults, so a reader cannot tell a zero score from an omitted one. Example: isSuccess true
    /// with everything else at default encodes to the two bytes 08 01, which are the tag of field 1
    /// as a varint followed by the value 1.
    /// </summary>
    [Serializable, ProtoContract(Name=@"JadeTableRobResultResponse")]
    public class JadeTableRobResultResponse : IExtensible
    {
        private bool _isSuccess;
        /// <summary>
        /// IsRequired makes protobuf-net write this member even when it is false, so false appears
        /// on the wire as 08 00 instead of being dropped.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"isSuccess", DataFormat = DataFormat.Default)]
        public bool isSuccess
        {
            get { return _isSuccess; }
            set { _isSuccess = value; }
        }
        private DropResult _dropResult;
        /// <summary>
        /// Null is the declared default, so a null DropResult is not written, and an absent field
        /// leaves the property null after decoding; readers must check for null before using it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dropResult", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public DropResult dropResult
        {
            get { return _dropResult; }
            set { _dropResult = value; }
        }
        private long _robCdTime;
        /// <summary>
        /// TwosComplement writes a plain varint under tag 0x18. A negative value is sign-extended
        /// to 64 bits and takes ten bytes, while 0 is not sent at all because it equals the
        /// DefaultValue.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"robCdTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long robCdTime
        {
            get { return _robCdTime; }
            set { _robCdTime = value; }
        }
        private int _myScore;
        /// <summary>
        /// Field 4 uses tag byte 0x20; a score of 150 encodes as 20 96 01, because 150 needs two
        /// seven-bit varint groups.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"myScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int myScore
        {
            get { return _myScore; }
            set { _myScore = value; }
        }
        private int _mySocietyScore;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"mySocietyScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int mySocietyScore
        {
            get { return _mySocietyScore; }
            set { _mySocietyScore = value; }
        }
        /// <summary>
        /// Holds fields whose numbers this class does not declare. Extensible.GetExtensionObject
        /// creates the holder on first need when createIfMissing is true and returns null while it
        /// is absent otherwise, which lets unknown data be written back out when the object is
        /// re-encoded.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// All three members are required, so each is written even at its default. Field numbers, types
    /// and encodings match JadeTableBeRobSeatResponse member for member, so the same bytes decode
    /// as either class, and the reader has to pick the class from context outside the message body.
    /// </summary>
    [Serializable, ProtoContract(Name=@"JadeTableBeRobResponse")]
    public class JadeTableBeRobResponse : IExtensible
    {
        private int _tableId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"tableId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int tableId
        {
            get { return _tableId; }
            set { _tableId = value; }
        }
        private JadeTableSeatType _seatType;
        /// <summary>
        /// The enum is written as the varint of its underlying number, so both peers must keep the
        /// same numeric values for each JadeTableSeatType member; renaming a member does not change
        /// the bytes, but renumbering one does.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"seatType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public JadeTableSeatType seatType
        {
            get { return _seatType; }
            set { _seatType = value; }
        }
        private JadeTablePlayerInfo _player;
        /// <summary>
        /// Embedded as a length-prefixed sub-message under tag 0x1A, which is field 3 with wire
        /// type 2.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"player", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public JadeTablePlayerInfo player
        {
            get { return _player; }
            set { _player = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Wire-compatible with JadeTableBeRobResponse; a field change made to only one of the two
    /// classes ends that compatibility.
    /// </summary>
    [Serializable, ProtoContract(Name=@"JadeTableBeRobSeatResponse")]
    public class JadeTableBeRobSeatResponse : IExtensible
    {
        private int _tableId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"tableId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int tableId
        {
            get { return _tableId; }
            set { _tableId = value; }
        }
        private JadeTableSeatType _seatType;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"seatType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public JadeTableSeatType seatType
        {
            get { return _seatType; }
            set { _seatType = value; }
        }
        private JadeTablePlayerInfo _player;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"player", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public JadeTablePlayerInfo player
        {
            get { return _player; }
            set { _player = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Declares no members, so a fresh instance serializes to zero bytes; only extension data
    /// captured by an earlier decode can add content.
    /// </summary>
    [Serializable, ProtoContract(Name=@"JadeGetRequest")]
    public class JadeGetRequest : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name=@"JadeGetResponse")]
    public class JadeGetResponse : IExtensible
    {
        private MessageResponse _messageResponse;
        /// <summary>
        /// Required, so the status is always emitted: even a MessageResponse with state 0 and an
        /// empty msg is written as tag 0x0A followed by length 0, two bytes in all.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get { return _messageResponse; }
            set { _messageResponse = value; }
        }
        private DropResult _dropResult;
        /// <summary>
        /// Optional with a null default, so a response without a drop leaves this null after
        /// decoding.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dropResult", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public DropResult dropResult
        {
            get { return _dropResult; }
            set { _dropResult = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name=@"JadeEnterLobbyRequest")]
    public class JadeEnterLobbyRequest : IExtensible
    {
        private int _targetPageNum;
        /// <summary>
        /// Optional with default 0, so asking for page 0 sends nothing, and the receiver sees the
        /// same value as when the field is unset.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"targetPageNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int targetPageNum
        {
            get { return _targetPageNum; }
            set { _targetPageNum = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    [Serializable, ProtoContract(Name=@"JadeEnterLobbyResponse")]
    public class JadeEnterLobbyResponse : IExtensible
    {
        private MessageResponse _messageResponse;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get { return _messageResponse; }
            set { _messageResponse = value; }
        }
        private int _curPageNum;
        /// <summary>
        /// Both page numbers are left out when they are 0, so a response carrying no paging data
        /// decodes with 0 for each.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"curPageNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int curPageNum
        {
            get { return _curPageNum; }
            set { _curPageNum = value; }
        }
        private int _totalPageNum;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"totalPageNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int totalPageNum
        {
            get { return _totalPageNum; }
            set { _totalPageNum = value; }
        }
        /// <summary>
        /// Repeated field: each element is written as its own tag-4 entry, and an empty list writes
        /// nothing. The list is created here and has no setter, so the deserializer adds decoded
        /// items into this instance; decoding into an object that already holds items appends to
        /// them instead of replacing them.
        /// </summary>
        private readonly List<JadeTableInfo> _tableInfos = new List<JadeTableInfo>();
        [global::ProtoBuf.ProtoMember(4, Name=@"tableInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<JadeTableInfo> tableInfos
        {
            get { return _tableInfos; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// Both members are required and are always written, so a count of 0 still appears on the wire
    /// as 08 00.
    /// </summary>
    [Serializable, ProtoContract(Name=@"JadeRefreshGetResponse")]
    public class JadeRefreshGetResponse : IExtensible
    {
        private int _curGetCount;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"curGetCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int curGetCount
        {
            get { return _curGetCount; }
            set { _curGetCount = value; }
        }
        private long _nextGetTime;
        /// <summary>
        /// Encoded as a 64-bit varint under tag 0x10; a value of 1000 takes two bytes, E8 07.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"nextGetTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long nextGetTime
        {
            get { return _nextGetTime; }
            set { _nextGetTime = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Always writes tableId and isSuccess before the optional drop and score data. Field numbers
    /// differ from JadeTableRobResultResponse, with dropResult at 3 here and at 2 there, so bytes
    /// of one cannot be decoded as the other.
    /// </summary>
    [Serializable, ProtoContract(Name=@"JadeSelfComposePushResponse")]
    public class JadeSelfComposePushResponse : IExtensible
    {
        private int _tableId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"tableId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int tableId
        {
            get { return _tableId; }
            set { _tableId = value; }
        }
        private bool _isSuccess;
        /// <summary>
        /// Required at field 2, tag 0x10, so false is still sent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"isSuccess", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isSuccess
        {
            get { return _isSuccess; }
            set { _isSuccess = value; }
        }
        private DropResult _dropResult;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dropResult", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public DropResult dropResult
        {
            get { return _dropResult; }
            set { _dropResult = value; }
        }
        private int _myScore;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"myScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int myScore
        {
            get { return _myScore; }
            set { _myScore = value; }
        }
        private int _mySociatyScore;
        /// <summary>
        /// Field 5 uses tag 0x28 and is omitted at 0, so a missing score decodes as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"mySociatyScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int mySociatyScore
        {
            get { return _mySociatyScore; }
            set { _mySociatyScore = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries only a required table number; a tableId of 300 encodes as 08 AC 02, because 300
    /// needs two varint bytes.
    /// </summary>
    [Serializable, ProtoContract(Name=@"JadeOtherComposePushResponse")]
    public class JadeOtherComposePushResponse : IExtensible
    {
        private int _tableId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"tableId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int tableId
        {
            get { return _tableId; }
            set { _tableId = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// No members, so it serializes to an empty payload like the other member-less requests here.
    /// </summary>
    [Serializable, ProtoContract(Name=@"JadeSelfComposeAwardRequest")]
    public class JadeSelfComposeAwardRequest : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries only the required status, so its smallest encoding is the two bytes 0A 00.
    /// </summary>
    [Serializable, ProtoContract(Name=@"JadeSelfComposeAwardResponse")]
    public class JadeSelfComposeAwardResponse : IExtensible
    {
        private MessageResponse _messageResponse;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get { return _messageResponse; }
            set { _messageResponse = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Two members, type and time, are required; the other nine are optional and are left out when
    /// they equal their defaults. The string fields start as string.Empty to match their
    /// DefaultValue, so a string absent from the bytes reads back as empty, not null.
    /// </summary>
    [Serializable, ProtoContract(Name=@"JadeRecordInfo")]
    public class JadeRecordInfo : IExtensible
    {
        private int _type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private string _attacker = string.Empty;
        /// <summary>
        /// Strings are written as length-prefixed UTF-8 under tag 0x12. Assigning null means
        /// nothing is written for this member, and a reader then sees string.Empty.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"attacker", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string attacker
        {
            get { return _attacker; }
            set { _attacker = value; }
        }
        private long _attackerId;
        /// <summary>
        /// Optional 64-bit varint under tag 0x18; 0 is not sent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"attackerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long attackerId
        {
            get { return _attackerId; }
            set { _attackerId = value; }
        }
        private string _playerYu = string.Empty;
        /// <summary>
        /// Field 4 string, tag 0x22; an empty value is not sent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"playerYu", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string playerYu
        {
            get { return _playerYu; }
            set { _playerYu = value; }
        }
        private string _playerXi = string.Empty;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"playerXi", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string playerXi
        {
            get { return _playerXi; }
            set { _playerXi = value; }
        }
        private int _dataId;
        /// <summary>
        /// dataId and itemId are both optional and dropped at 0, so a record without them decodes
        /// with 0 for each.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"dataId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int dataId
        {
            get { return _dataId; }
            set { _dataId = value; }
        }
        private int _itemId;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int itemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }
        private long _time;
        /// <summary>
        /// Required, so it is written under tag 0x40 even when the value is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long time
        {
            get { return _time; }
            set { _time = value; }
        }
        private string _playerYuSociety = string.Empty;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"playerYuSociety", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string playerYuSociety
        {
            get { return _playerYuSociety; }
            set { _playerYuSociety = value; }
        }
        private string _playerXiSociety = string.Empty;
        /// <summary>
        /// Field numbers up to 15 still fit a one-byte tag: field 10 with wire type 2 is (10
        /// &lt;&lt; 3) | 2 = 0x52, and field 11 is 0x5A. A field numbered 16 or higher would need a
        /// two-byte tag.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"playerXiSociety", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string playerXiSociety
        {
            get { return _playerXiSociety; }
            set { _playerXiSociety = value; }
        }
        private string _attackerSociety = string.Empty;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"attackerSociety", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string attackerSociety
        {
            get { return _attackerSociety; }
            set { _attackerSociety = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Wraps exactly one required JadeRecordInfo, embedded length-prefixed under tag 0x0A.
    /// </summary>
    [Serializable, ProtoContract(Name=@"JadeRecordPushResponse")]
    public class JadeRecordPushResponse : IExtensible
    {
        private JadeRecordInfo _recordInfo;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"recordInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public JadeRecordInfo recordInfo
        {
            get { return _recordInfo; }
            set { _recordInfo = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name=@"JadeComposeOnceRequest")]
    public class JadeComposeOnceRequest : IExtensible
    {
        private int _dataId;
        /// <summary>
        /// Required, so a dataId of 0 is still sent as 08 00.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"dataId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int dataId
        {
            get { return _dataId; }
            set { _dataId = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Here dataId is optional and dropped at 0, unlike the required dataId in
    /// JadeComposeOnceRequest, so a 0 in the response cannot be told apart from an absent field.
    /// </summary>
    [Serializable, ProtoContract(Name=@"JadeComposeOnceResponse")]
    public class JadeComposeOnceResponse : IExtensible
    {
        private MessageResponse _messageResponse;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get { return _messageResponse; }
            set { _messageResponse = value; }
        }
        private DropResult _dropResult;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dropResult", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public DropResult dropResult
        {
            get { return _dropResult; }
            set { _dropResult = value; }
        }
        private int _dataId;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dataId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int dataId
        {
            get { return _dataId; }
            set { _dataId = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// No members; serializes to an empty payload.
    /// </summary>
    [Serializable, ProtoContract(Name=@"JadeRobCountBuyRequest")]
    public class JadeRobCountBuyRequest : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name=@"JadeRobCountBuyResponse")]
    public class JadeRobCountBuyResponse : IExtensible
    {
        private MessageResponse _messageResponse;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get { return _messageResponse; }
            set { _messageResponse = value; }
        }
        private int _costDiamond;
        /// <summary>
        /// Optional and omitted at 0, so a cost of 0 and an unsent cost decode the same.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"costDiamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int costDiamond
        {
            get { return _costDiamond; }
            set { _costDiamond = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name=@"JadeRobCdResetRequest")]
    public class JadeRobCdResetRequest : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Same field numbers and encodings as JadeRobCountBuyResponse, so the bytes of the two classes
    /// are interchangeable.
    /// </summary>
    [Serializable, ProtoContract(Name=@"JadeRobCdResetResponse")]
    public class JadeRobCdResetResponse : IExtensible
    {
        private MessageResponse _messageResponse;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get { return _messageResponse; }
            set { _messageResponse = value; }
        }
        private int _costDiamond;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"costDiamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int costDiamond
        {
            get { return _costDiamond; }
            set { _costDiamond = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name=@"JadeTrackRequest")]
    public class JadeTrackRequest : IExtensible
    {
        private long _targetRoleId;
        /// <summary>
        /// A 64-bit required field, so ids above the int range still fit; a value of 2^35 needs 36
        /// bits and takes six varint bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"targetRoleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long targetRoleId
        {
            get { return _targetRoleId; }
            set { _targetRoleId = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries only the required status; any further result data would need new field numbers.
    /// </summary>
    [Serializable, ProtoContract(Name=@"JadeTrackResponse")]
    public class JadeTrackResponse : IExtensible
    {
        private MessageResponse _messageResponse;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get { return _messageResponse; }
            set { _messageResponse = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Shared status object, embedded as required field 1 by the response classes that carry a
    /// status. Both members are optional, so the default state 0 with an empty msg encodes to
    /// nothing inside its length prefix.
    /// </summary>
    [Serializable, ProtoContract(Name=@"MessageResponse")]
    public class MessageResponse : IExtensible
    {
        private int _state;
        /// <summary>
        /// Only a nonzero state is written, so a reader cannot tell an explicit 0 from an unset
        /// one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }
        private string _msg = string.Empty;
        /// <summary>
        /// Starts as string.Empty to match its DefaultValue, so an absent msg reads back as empty,
        /// not null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name=@"MineInfoRequest")]
    public class MineInfoRequest : IExtensible
    {
        private int _id;
        /// <summary>
        /// Required, so id 0 is still written as 08 00.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Status, an optional id and two repeated lists. The lists are built by the object and only
    /// filled by the deserializer.
    /// </summary>
    [Serializable, ProtoContract(Name=@"MineInfoResponse")]
    public class MineInfoResponse : IExtensible
    {
        private MessageResponse _messageResponse;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get { return _messageResponse; }
            set { _messageResponse = value; }
        }
        private int _id;
        /// <summary>
        /// Optional here, unlike the required id in MineInfoRequest, so an id of 0 is dropped from
        /// the response.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Repeated field 3 with no setter; decoded entries are added to this list, and an empty
        /// list writes no bytes.
        /// </summary>
        private readonly List<MineRankSocieytInfo> _tops = new List<MineRankSocieytInfo>();
        [global::ProtoBuf.ProtoMember(3, Name=@"tops", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<MineRankSocieytInfo> tops
        {
            get { return _tops; }
        }
        private readonly List<MineHoleStateInfo> _holeInfos = new List<MineHoleStateInfo>();
        /// <summary>
        /// Repeated field 4, handled like the list above: each element is written under its own tag
        /// 0x22, and an empty list sends nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name=@"holeInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<MineHoleStateInfo> holeInfos
        {
            get { return _holeInfos; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
