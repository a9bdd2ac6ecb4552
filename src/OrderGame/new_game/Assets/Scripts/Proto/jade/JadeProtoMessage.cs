/*
 * Defines the protobuf-net message contracts for a table feature covering paging tables, sitting,
 * leaving, readying, kicking, starting, and robbing seats or jade. Each property is bound to a
 * numbered wire field through its ProtoMember attribute. JadeTableInfo nests up to two
 * JadeTablePlayerInfo values, and JadeCheckPageResponse carries a list of JadeTableInfo, so one
 * page reply holds full table and player state. Response classes either begin with a required
 * MessageResponse or carry a table id together with seat, time or player data. Every class keeps
 * an extension store, so fields it has no member for are kept when the message is read and written
 * again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
using ProtoBuf.Meta;

namespace ixteTro
{
    /// <summary>
    /// Holds one table's state. Only the field numbers in the ProtoMember attributes reach the
    /// wire, not the property names. A property can therefore be renamed without affecting peers,
    /// but changing or reusing a number changes what they decode.
    /// </summary>
    [Serializable, ProtoContract(Name = @"JadeTableInfo")]
    public class JadeTableInfo : IExtensible
    {
        /// <summary>
        /// Written as a plain varint after key byte 0x08, which is field 1 with wire type 0. A
        /// tableId of 5 takes one byte and 300 takes two. A negative value is sign-extended to ten
        /// bytes because TwosComplement does not zigzag-encode.
        /// </summary>
        private int _tableId;
        /// <summary>
        /// IsRequired makes protobuf-net write the field even when it is 0, so a table id of 0 is
        /// sent explicitly rather than left out.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"tableId", DataFormat = DataFormat.TwosComplement)]
        public int tableId
        {
            get { return _tableId; }
            set { _tableId = value; }
        }
        /// <summary>
        /// Default format for a string means UTF-8 bytes behind a length prefix, under key 0x12
        /// (field 2, wire type 2).
        /// </summary>
        private string _tableName;
        [ProtoMember(2, IsRequired = true, Name = @"tableName", DataFormat = DataFormat.Default)]
        public string tableName
        {
            get { return _tableName; }
            set { _tableName = value; }
        }
        /// <summary>
        /// Bools go out as a varint 0 or 1. Being required, false is still written for this field
        /// and for isInCompose.
        /// </summary>
        private bool _isFriend;
        [ProtoMember(3, IsRequired = true, Name = @"isFriend", DataFormat = DataFormat.Default)]
        public bool isFriend
        {
            get { return _isFriend; }
            set { _isFriend = value; }
        }
        private bool _isInCompose;
        [ProtoMember(4, IsRequired = true, Name = @"isInCompose", DataFormat = DataFormat.Default)]
        public bool isInCompose
        {
            get { return _isInCompose; }
            set { _isInCompose = value; }
        }
        /// <summary>
        /// Optional with a default of 0, so a value of 0 is not written. On read, an absent field
        /// leaves the 0 the object was built with, so a reader cannot tell "not sent" from "sent as
        /// 0".
        /// </summary>
        private long _composeFinishTime;
        [DefaultValue(default(long))]
        [ProtoMember(5, IsRequired = false, Name = @"composeFinishTime", DataFormat = DataFormat.TwosComplement)]
        public long composeFinishTime
        {
            get { return _composeFinishTime; }
            set { _composeFinishTime = value; }
        }
        /// <summary>
        /// Follows the same rule as composeFinishTime: 0 is omitted on write and reads back as 0
        /// when absent.
        /// </summary>
        private long _kickTime;
        [DefaultValue(default(long))]
        [ProtoMember(6, IsRequired = false, Name = @"kickTime", DataFormat = DataFormat.TwosComplement)]
        public long kickTime
        {
            get { return _kickTime; }
            set { _kickTime = value; }
        }
        /// <summary>
        /// A null value is not written. When the field is absent on read, the property stays null,
        /// so code reading a table must check it before use. When set, it is written as a
        /// length-delimited sub-message under key 0x3A, which is (7 &lt;&lt; 3) | 2.
        /// </summary>
        private JadeTablePlayerInfo _playerYu;
        [DefaultValue(null)]
        [ProtoMember(7, IsRequired = false, Name = @"playerYu", DataFormat = DataFormat.Default)]
        public JadeTablePlayerInfo playerYu
        {
            get { return _playerYu; }
            set { _playerYu = value; }
        }
        /// <summary>
        /// Same null handling as playerYu, under key 0x42, which is (8 &lt;&lt; 3) | 2.
        /// </summary>
        private JadeTablePlayerInfo _playerXi;
        [DefaultValue(null)]
        [ProtoMember(8, IsRequired = false, Name = @"playerXi", DataFormat = DataFormat.Default)]
        public JadeTablePlayerInfo playerXi
        {
            get { return _playerXi; }
            set { _playerXi = value; }
        }
        /// <summary>
        /// Required like the first four members, so it is written even when 0. Its place after the
        /// optional members has no effect on its field number, 9.
        /// </summary>
        private int _dataId;
        [ProtoMember(9, IsRequired = true, Name = @"dataId", DataFormat = DataFormat.TwosComplement)]
        public int dataId
        {
            get { return _dataId; }
            set { _dataId = value; }
        }
        /// <summary>
        /// Stores fields read from the wire that this class has no member for. It stays null until
        /// protobuf-net asks for it, and its contents are written back on serialize.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// protobuf-net calls this method. With createIfMissing false it returns the current store,
        /// which may be null. With true it creates a store, caches it in extensionObject through
        /// the ref parameter, and returns it.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Describes one player at a table. All seven members are required, so each serialize writes
    /// every one of them, including zero numbers and false flags.
    /// </summary>
    [Serializable, ProtoContract(Name = @"JadeTablePlayerInfo")]
    public class JadeTablePlayerInfo : IExtensible
    {
        /// <summary>
        /// A 64-bit varint under key 0x08. A role id such as 1000 takes two bytes, while a negative
        /// id takes ten.
        /// </summary>
        private long _roleId;
        [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
        public long roleId
        {
            get { return _roleId; }
            set { _roleId = value; }
        }
        private string _name;
        [ProtoMember(2, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// level, icon and power share the same required int32 varint encoding, under keys 0x18,
        /// 0x20 and 0x28 respectively.
        /// </summary>
        private int _level;
        [ProtoMember(3, IsRequired = true, Name = @"level", DataFormat = DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private int _icon;
        [ProtoMember(4, IsRequired = true, Name = @"icon", DataFormat = DataFormat.TwosComplement)]
        public int icon
        {
            get { return _icon; }
            set { _icon = value; }
        }
        private int _power;
        [ProtoMember(5, IsRequired = true, Name = @"power", DataFormat = DataFormat.TwosComplement)]
        public int power
        {
            get { return _power; }
            set { _power = value; }
        }
        /// <summary>
        /// Field 6 is written as 0 or 1 even when false, because it is required.
        /// </summary>
        private bool _isReady;
        [ProtoMember(6, IsRequired = true, Name = @"isReady", DataFormat = DataFormat.Default)]
        public bool isReady
        {
            get { return _isReady; }
            set { _isReady = value; }
        }
        /// <summary>
        /// A required string under key 0x3A.
        /// </summary>
        private string _sociatyName;
        [ProtoMember(7, IsRequired = true, Name = @"sociatyName", DataFormat = DataFormat.Default)]
        public string sociatyName
        {
            get { return _sociatyName; }
            set { _sociatyName = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A name, rank and count, all required. They are keyed 0x0A for the length-delimited name,
    /// then 0x10 and 0x18 for the two varints, so a rank of 3 and a count of 12 add the bytes 10 03
    /// 18 0C.
    /// </summary>
    [Serializable, ProtoContract(Name = @"JadeRankSocietyInfo")]
    public class JadeRankSocietyInfo : IExtensible
    {
        private string _name;
        [ProtoMember(1, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private int _rank;
        [ProtoMember(2, IsRequired = true, Name = @"rank", DataFormat = DataFormat.TwosComplement)]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }
        private int _count;
        [ProtoMember(3, IsRequired = true, Name = @"count", DataFormat = DataFormat.TwosComplement)]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Has no fields, so a fresh instance serializes to zero bytes. Which request it is cannot be
    /// read from its body, only from whatever carries it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"JadeExistRequest")]
    public class JadeExistRequest : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries one required MessageResponse, written as a length-delimited sub-message under key
    /// 0x0A.
    /// </summary>
    [Serializable, ProtoContract(Name = @"JadeExistResponse")]
    public class JadeExistResponse : IExtensible
    {
        private MessageResponse _messageResponse;
        [ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get { return _messageResponse; }
            set { _messageResponse = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Requests one page of tables.
    /// </summary>
    [Serializable, ProtoContract(Name = @"JadeCheckPageRequest")]
    public class JadeCheckPageRequest : IExtensible
    {
        /// <summary>
        /// Required, so page 0 is still sent. A pageNum of 2 encodes as the two bytes 08 02.
        /// </summary>
        private int _pageNum;
        [ProtoMember(1, IsRequired = true, Name = @"pageNum", DataFormat = DataFormat.TwosComplement)]
        public int pageNum
        {
            get { return _pageNum; }
            set { _pageNum = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Reply to JadeCheckPageRequest, combining the result, the page number and the tables on that
    /// page.
    /// </summary>
    [Serializable, ProtoContract(Name = @"JadeCheckPageResponse")]
    public class JadeCheckPageResponse : IExtensible
    {
        private MessageResponse _messageResponse;
        [ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get { return _messageResponse; }
            set { _messageResponse = value; }
        }
        /// <summary>
        /// Optional with default 0, so a reply for page 0 omits the field and still reads back as
        /// 0.
        /// </summary>
        private int _pageNum;
        [DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, Name = @"pageNum", DataFormat = DataFormat.TwosComplement)]
        public int pageNum
        {
            get { return _pageNum; }
            set { _pageNum = value; }
        }

        /// <summary>
        /// There is no setter, so protobuf-net fills the list created here through its getter,
        /// adding one JadeTableInfo per field-3 entry on the wire. Deserializing into an instance
        /// that already holds entries appends to them instead of replacing them. An empty list
        /// writes nothing and reads back as an empty list, not null.
        /// </summary>
        private readonly List<JadeTableInfo> _tableInfos = new List<JadeTableInfo>();
        [ProtoMember(3, Name = @"tableInfos", DataFormat = DataFormat.Default)]
        public List<JadeTableInfo> tableInfos
        {
            get { return _tableInfos; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Asks to sit at a table in a given seat. Both fields are required.
    /// </summary>
    [Serializable, ProtoContract(Name = @"JadeTableSitRequest")]
    public class JadeTableSitRequest : IExtensible
    {
        private int _tableId;
        [ProtoMember(1, IsRequired = true, Name = @"tableId", DataFormat = DataFormat.TwosComplement)]
        public int tableId
        {
            get { return _tableId; }
            set { _tableId = value; }
        }
        /// <summary>
        /// The enum travels as its numeric value. Renumbering or reordering JadeTableSeatType
        /// members changes what peers decode for every seatType field in this file.
        /// </summary>
        private JadeTableSeatType _seatType;
        [ProtoMember(2, IsRequired = true, Name = @"seatType", DataFormat = DataFormat.TwosComplement)]
        public JadeTableSeatType seatType
        {
            get { return _seatType; }
            set { _seatType = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Reply to a sit request. Only messageResponse is required, so a failure reply can consist of
    /// that field alone.
    /// </summary>
    [Serializable, ProtoContract(Name = @"JadeTableSitResponse")]
    public class JadeTableSitResponse : IExtensible
    {
        private MessageResponse _messageResponse;
        [ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get { return _messageResponse; }
            set { _messageResponse = value; }
        }
        /// <summary>
        /// Optional with default 0: a table id of 0 is not written and reads back as 0.
        /// </summary>
        private int _tableId;
        [DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, Name = @"tableId", DataFormat = DataFormat.TwosComplement)]
        public int tableId
        {
            get { return _tableId; }
            set { _tableId = value; }
        }
        /// <summary>
        /// The initializer must match the DefaultValue attribute. protobuf-net skips writing a
        /// seatType equal to Yu, and when field 3 is absent it leaves whatever the constructor set.
        /// A reply for seat Yu therefore arrives without field 3 and still reads as Yu. If the
        /// initializer were removed, an omitted Yu would read back as the enum's zero value
        /// instead.
        /// </summary>
        private JadeTableSeatType _seatType = JadeTableSeatType.Yu;
        [DefaultValue(JadeTableSeatType.Yu)]
        [ProtoMember(3, IsRequired = false, Name = @"seatType", DataFormat = DataFormat.TwosComplement)]
        public JadeTableSeatType seatType
        {
            get { return _seatType; }
            set { _seatType = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Empty body, like JadeExistRequest, so it serializes to zero bytes.
    /// </summary>
    [Serializable, ProtoContract(Name = @"JadeTableLeaveRequest")]
    public class JadeTableLeaveRequest : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// The result of a leave request, carried as a required MessageResponse.
    /// </summary>
    [Serializable, ProtoContract(Name = @"JadeTableLeaveResponse")]
    public class JadeTableLeaveResponse : IExtensible
    {
        private MessageResponse _messageResponse;
        [ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get { return _messageResponse; }
            set { _messageResponse = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Empty body. Its bytes are the same as JadeTableReadyCancelRequest's, so the two can only be
    /// told apart outside the message body.
    /// </summary>
    [Serializable, ProtoContract(Name = @"JadeTableReadyRequest")]
    public class JadeTableReadyRequest : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Reply to a ready request, carrying only the required result.
    /// </summary>
    [Serializable, ProtoContract(Name = @"JadeTableReadyResponse")]
    public class JadeTableReadyResponse : IExtensible
    {
        private MessageResponse _messageResponse;
        [ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get { return _messageResponse; }
            set { _messageResponse = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Empty body, serializing to zero bytes.
    /// </summary>
    [Serializable, ProtoContract(Name = @"JadeTableReadyCancelRequest")]
    public class JadeTableReadyCancelRequest : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Reply to a ready-cancel request, with the same single-field layout as the ready reply.
    /// </summary>
    [Serializable, ProtoContract(Name = @"JadeTableReadyCancelResponse")]
    public class JadeTableReadyCancelResponse : IExtensible
    {
        private MessageResponse _messageResponse;
        [ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get { return _messageResponse; }
            set { _messageResponse = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Has no MessageResponse. Both fields are required, so the table id and finishTime are always
    /// written.
    /// </summary>
    [Serializable, ProtoContract(Name = @"JadeTableStartResponse")]
    public class JadeTableStartResponse : IExtensible
    {
        private int _tableId;
        [ProtoMember(1, IsRequired = true, Name = @"tableId", DataFormat = DataFormat.TwosComplement)]
        public int tableId
        {
            get { return _tableId; }
            set { _tableId = value; }
        }
        /// <summary>
        /// A 64-bit varint under key 0x10. It is written even when 0 because it is required.
        /// </summary>
        private long _finishTime;
        [ProtoMember(2, IsRequired = true, Name = @"finishTime", DataFormat = DataFormat.TwosComplement)]
        public long finishTime
        {
            get { return _finishTime; }
            set { _finishTime = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Its field layout is the same as JadeTablePlayerReadyResponse,
    /// JadeTablePlayerCancelReadyResponse and JadeTablePlayerLeaveResponse. For the same table and
    /// seat, all four produce identical bytes.
    /// </summary>
    [Serializable, ProtoContract(Name = @"JadeTableKickResponse")]
    public class JadeTableKickResponse : IExtensible
    {
        private int _tableId;
        [ProtoMember(1, IsRequired = true, Name = @"tableId", DataFormat = DataFormat.TwosComplement)]
        public int tableId
        {
            get { return _tableId; }
            set { _tableId = value; }
        }
        private JadeTableSeatType _seatType;
        [ProtoMember(2, IsRequired = true, Name = @"seatType", DataFormat = DataFormat.TwosComplement)]
        public JadeTableSeatType seatType
        {
            get { return _seatType; }
            set { _seatType = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Adds a required player to the table and seat pair. The player is written as a
    /// length-delimited sub-message under key 0x1A.
    /// </summary>
    [Serializable, ProtoContract(Name = @"JadeTablePlayerSitResponse")]
    public class JadeTablePlayerSitResponse : IExtensible
    {
        private int _tableId;
        [ProtoMember(1, IsRequired = true, Name = @"tableId", DataFormat = DataFormat.TwosComplement)]
        public int tableId
        {
            get { return _tableId; }
            set { _tableId = value; }
        }
        private JadeTableSeatType _seatType;
        [ProtoMember(2, IsRequired = true, Name = @"seatType", DataFormat = DataFormat.TwosComplement)]
        public JadeTableSeatType seatType
        {
            get { return _seatType; }
            set { _seatType = value; }
        }
        /// <summary>
        /// Required, so protobuf-net always writes this sub-message. A receiver can expect field 3
        /// in any message that was written by this class.
        /// </summary>
        private JadeTablePlayerInfo _player;
        [ProtoMember(3, IsRequired = true, Name = @"player", DataFormat = DataFormat.Default)]
        public JadeTablePlayerInfo player
        {
            get { return _player; }
            set { _player = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A required table id and seat, encoded as 08 followed by the id varint, then 10 followed by
    /// the seat value.
    /// </summary>
    [Serializable, ProtoContract(Name = @"JadeTablePlayerReadyResponse")]
    public class JadeTablePlayerReadyResponse : IExtensible
    {
        private int _tableId;
        [ProtoMember(1, IsRequired = true, Name = @"tableId", DataFormat = DataFormat.TwosComplement)]
        public int tableId
        {
            get { return _tableId; }
            set { _tableId = value; }
        }
        private JadeTableSeatType _seatType;
        [ProtoMember(2, IsRequired = true, Name = @"seatType", DataFormat = DataFormat.TwosComplement)]
        public JadeTableSeatType seatType
        {
            get { return _seatType; }
            set { _seatType = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Same layout as JadeTablePlayerReadyResponse. The two differ only in their contract name,
    /// which does not appear on the wire.
    /// </summary>
    [Serializable, ProtoContract(Name = @"JadeTablePlayerCancelReadyResponse")]
    public class JadeTablePlayerCancelReadyResponse : IExtensible
    {
        private int _tableId;
        [ProtoMember(1, IsRequired = true, Name = @"tableId", DataFormat = DataFormat.TwosComplement)]
        public int tableId
        {
            get { return _tableId; }
            set { _tableId = value; }
        }
        private JadeTableSeatType _seatType;
        [ProtoMember(2, IsRequired = true, Name = @"seatType", DataFormat = DataFormat.TwosComplement)]
        public JadeTableSeatType seatType
        {
            get { return _seatType; }
            set { _seatType = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Same two required fields as the other player notification messages.
    /// </summary>
    [Serializable, ProtoContract(Name = @"JadeTablePlayerLeaveResponse")]
    public class JadeTablePlayerLeaveResponse : IExtensible
    {
        private int _tableId;
        [ProtoMember(1, IsRequired = true, Name = @"tableId", DataFormat = DataFormat.TwosComplement)]
        public int tableId
        {
            get { return _tableId; }
            set { _tableId = value; }
        }
        private JadeTableSeatType _seatType;
        [ProtoMember(2, IsRequired = true, Name = @"seatType", DataFormat = DataFormat.TwosComplement)]
        public JadeTableSeatType seatType
        {
            get { return _seatType; }
            set { _seatType = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Same required fields and numbers as JadeTableSitRequest, so a rob-seat request and a sit
    /// request for the same table and seat serialize to identical bytes.
    /// </summary>
    [Serializable, ProtoContract(Name = @"JadeTableRobSeatRequest")]
    public class JadeTableRobSeatRequest : IExtensible
    {
        private int _tableId;
        [ProtoMember(1, IsRequired = true, Name = @"tableId", DataFormat = DataFormat.TwosComplement)]
        public int tableId
        {
            get { return _tableId; }
            set { _tableId = value; }
        }
        private JadeTableSeatType _seatType;
        [ProtoMember(2, IsRequired = true, Name = @"seatType", DataFormat = DataFormat.TwosComplement)]
        public JadeTableSeatType seatType
        {
            get { return _seatType; }
            set { _seatType = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Mirrors JadeTableSitResponse field for field, including the optional table id and seat.
    /// </summary>
    [Serializable, ProtoContract(Name = @"JadeTableRobSeatResponse")]
    public class JadeTableRobSeatResponse : IExtensible
    {
        private MessageResponse _messageResponse;
        [ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get { return _messageResponse; }
            set { _messageResponse = value; }
        }
        private int _tableId;
        [DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, Name = @"tableId", DataFormat = DataFormat.TwosComplement)]
        public int tableId
        {
            get { return _tableId; }
            set { _tableId = value; }
        }
        /// <summary>
        /// The same rule as in JadeTableSitResponse applies here: this initializer must stay equal
        /// to the DefaultValue, or an omitted Yu seat would read back as a different value.
        /// </summary>
        private JadeTableSeatType _seatType = JadeTableSeatType.Yu;
        [DefaultValue(JadeTableSeatType.Yu)]
        [ProtoMember(3, IsRequired = false, Name = @"seatType", DataFormat = DataFormat.TwosComplement)]
        public JadeTableSeatType seatType
        {
            get { return _seatType; }
            set { _seatType = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Targets a table and seat with two required fields, laid out like the rob-seat request.
    /// </summary>
    [Serializable, ProtoContract(Name = @"JadeTableRobJadeRequest")]
    public class JadeTableRobJadeRequest : IExtensible
    {
        private int _tableId;
        [ProtoMember(1, IsRequired = true, Name = @"tableId", DataFormat = DataFormat.TwosComplement)]
        public int tableId
        {
            get { return _tableId; }
            set { _tableId = value; }
        }
        private JadeTableSeatType _seatType;
        [ProtoMember(2, IsRequired = true, Name = @"seatType", DataFormat = DataFormat.TwosComplement)]
        public JadeTableSeatType seatType
        {
            get { return _seatType; }
            set { _seatType = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Reply to a jade rob. It carries two FightUnit lists and an optional time limit after the
    /// result.
    /// </summary>
    [Serializable, ProtoContract(Name = @"JadeTableRobJadeResponse")]
    public class JadeTableRobJadeResponse : IExtensible
    {
        private MessageResponse _messageResponse;
        [ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get { return _messageResponse; }
            set { _messageResponse = value; }
        }

        /// <summary>
        /// Each FightUnit is written as its own length-delimited entry under key 0x12. As with
        /// tableInfos, the list is only ever added to, and when empty it writes nothing.
        /// </summary>
        private readonly List<FightUnit> _fightUnits = new List<FightUnit>();
        [ProtoMember(2, Name = @"fightUnits", DataFormat = DataFormat.Default)]
        public List<FightUnit> fightUnits
        {
            get { return _fightUnits; }
        }

        /// <summary>
        /// Kept under field 3 with key 0x1A, so the two unit lists stay separate on the wire even
        /// when both hold entries of the same type.
        /// </summary>
        private readonly List<FightUnit> _targetFightUnits = new List<FightUnit>();
        [ProtoMember(3, Name = @"targetFightUnits", DataFormat = DataFormat.Default)]
        public List<FightUnit> targetFightUnits
        {
            get { return _targetFightUnits; }
        }

        /// <summary>
        /// Optional with default 0: a timeLimit of 0 is left out and reads back as 0. Only non-zero
        /// limits cost bytes, for example 60 encodes as 20 3C.
        /// </summary>
        private int _timeLimit;
        [DefaultValue(default(int))]
        [ProtoMember(4, IsRequired = false, Name = @"timeLimit", DataFormat = DataFormat.TwosComplement)]
        public int timeLimit
        {
            get { return _timeLimit; }
            set { _timeLimit = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
