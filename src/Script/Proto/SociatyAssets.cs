/*
 * Declares protobuf-net message contracts for Sociaty management actions: request classes are
 * filled and serialized for sending, response classes are filled by deserializing replies, and row
 * classes arrive as repeated entries inside list responses. Every response here starts with a
 * required MessageResponse at field 1 and adds optional or repeated fields after it, several named
 * like the fields of the matching request. Each class pairs private backing fields with attributed
 * properties, and keeps an IExtension store so undeclared wire fields are preserved. No class
 * holds behaviour beyond these accessors; any ordering between requests and replies lives in
 * whatever code sends and reads them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ixteTro
{
    /// <summary>
    /// 更新公告成功收到的消息
    /// </summary>
    [Serializable, ProtoContract(Name = @"SociatyChangeNoticeResponse")]
    public class SociatyChangeNoticeResponse : IExtensible
    {
        private MessageResponse _messageResponse;

        [ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get { return _messageResponse; }
            set { _messageResponse = value; }
        }
        /// <summary>
        /// Starts as an empty string and DefaultValue matches it, so the serializer omits an empty
        /// notice and a reply without field 2 still reads back as empty rather than null.
        /// </summary>
        private string _newNotice = string.Empty;

        [ProtoMember(2, IsRequired = false, Name = @"newNotice", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string newNotice
        {
            get { return _newNotice; }
            set { _newNotice = value; }
        }

        /// <summary>
        /// Stays null until GetExtensionObject is asked to create it; it then keeps wire fields
        /// this class does not declare so they can be written out again.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// Explicit interface implementation, reachable only through an IExtensible reference; with
        /// createIfMissing false it hands back the current store, which may be null, without
        /// allocating.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Declares no fields, so the serialized body is empty apart from any stored extension data.
    /// </summary>
    [Serializable, ProtoContract(Name = @"SociatyCheckApplyRequest")]
    public class SociatyCheckApplyRequest : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    [Serializable, ProtoContract(Name = @"SociatyCheckApplyResponse")]
    public class SociatyCheckApplyResponse : IExtensible
    {
        private MessageResponse _messageResponse;

        [ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get { return _messageResponse; }
            set { _messageResponse = value; }
        }
        /// <summary>
        /// Get-only and never null; a reply with no entries leaves it empty, and protobuf-net adds
        /// decoded rows to the existing list, so decoding into a reused instance appends to what is
        /// already there.
        /// </summary>
        private readonly List<SociatyApplyCellInfo> _cells = new List<SociatyApplyCellInfo>();

        [ProtoMember(2, Name = @"cells", DataFormat = DataFormat.Default)]
        public List<SociatyApplyCellInfo> cells
        {
            get { return _cells; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Row type carried in SociatyCheckApplyResponse.cells; all five fields are required, so each
    /// entry written carries every one of them even when a number is 0.
    /// </summary>
    [Serializable, ProtoContract(Name = @"SociatyApplyCellInfo")]
    public class SociatyApplyCellInfo : IExtensible
    {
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

        private int _level;

        /// <summary>
        /// level, icon and power use TwosComplement, meaning plain varints: small positive values
        /// take one or two bytes, but a negative value takes ten.
        /// </summary>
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

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    /// <summary>
    /// Carries a single required roleId, so the id is written even when it is 0.
    /// </summary>
    [Serializable, ProtoContract(Name = @"SociatyPassApplyRequest")]
    public class SociatyPassApplyRequest : IExtensible
    {
        private long _roleId;

        [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
        public long roleId
        {
            get { return _roleId; }
            set { _roleId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    [Serializable, ProtoContract(Name = @"SociatyPassApplyResponse")]
    public class SociatyPassApplyResponse : IExtensible
    {
        private MessageResponse _messageResponse;

        [ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get { return _messageResponse; }
            set { _messageResponse = value; }
        }

        private long _roleId;

        /// <summary>
        /// Optional with DefaultValue 0: the serializer leaves the field out when roleId is 0, and
        /// a reply without it keeps 0, so a missing id and an id of 0 cannot be told apart here.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long roleId
        {
            get { return _roleId; }
            set { _roleId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    /// <summary>
    /// Has the same layout as SociatyPassApplyRequest, one required varint at field 1, so for the
    /// same roleId both encode to identical bytes; protobuf carries no type name, so whatever sends
    /// them must mark which message it is.
    /// </summary>
    [Serializable, ProtoContract(Name = @"SociatyRefuseApplyRequest")]
    public class SociatyRefuseApplyRequest : IExtensible
    {
        private long _roleId;

        [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
        public long roleId
        {
            get { return _roleId; }
            set { _roleId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    [Serializable, ProtoContract(Name = @"SociatyRefuseApplyResponse")]
    public class SociatyRefuseApplyResponse : IExtensible
    {
        private MessageResponse _messageResponse;

        [ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get { return _messageResponse; }
            set { _messageResponse = value; }
        }

        private long _roleId;

        /// <summary>
        /// Same optional-with-zero-default rule as the roleId in SociatyPassApplyResponse: 0 is
        /// never written and an absent field decodes as 0.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long roleId
        {
            get { return _roleId; }
            set { _roleId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    /// <summary>
    /// Encodes exactly like the pass and refuse requests: one required roleId varint at field 1 and
    /// nothing else.
    /// </summary>
    [Serializable, ProtoContract(Name = @"SociatyKickRequest")]
    public class SociatyKickRequest : IExtensible
    {
        private long _roleId;

        [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
        public long roleId
        {
            get { return _roleId; }
            set { _roleId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// 踢人成功收到的消息
    /// </summary>
    [Serializable, ProtoContract(Name = @"SociatyKickResponse")]
    public class SociatyKickResponse : IExtensible
    {
        private MessageResponse _messageResponse;

        [ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get { return _messageResponse; }
            set { _messageResponse = value; }
        }

        private long _roleId;

        /// <summary>
        /// Written only when roleId is nonzero; a reply that omits it leaves the default 0.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long roleId
        {
            get { return _roleId; }
            set { _roleId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    [Serializable, ProtoContract(Name = @"SociatyChangeSetRequest")]
    public class SociatyChangeSetRequest : IExtensible
    {
        /// <summary>
        /// The enum travels as its underlying integer at field 1; because it is required it is
        /// written whatever its value, including the one the response treats as default.
        /// </summary>
        private SociatyJoinLimit _limitType;

        [ProtoMember(1, IsRequired = true, Name = @"limitType", DataFormat = DataFormat.TwosComplement)]
        public SociatyJoinLimit limitType
        {
            get { return _limitType; }
            set { _limitType = value; }
        }

        private int _limitLevel;

        /// <summary>
        /// Required, so 0 is still sent; this class applies no range check to the level.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"limitLevel", DataFormat = DataFormat.TwosComplement)]
        public int limitLevel
        {
            get { return _limitLevel; }
            set { _limitLevel = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    [Serializable, ProtoContract(Name = @"SociatyChangeSetResponse")]
    public class SociatyChangeSetResponse : IExtensible
    {
        private MessageResponse _messageResponse;

        [ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get { return _messageResponse; }
            set { _messageResponse = value; }
        }

        /// <summary>
        /// Initialized to Everyone to match DefaultValue: a value of Everyone is not written, and a
        /// reply that omits field 2 then decodes as Everyone. Changing the initializer without the
        /// attribute would make an omitted field read differently from one that was sent.
        /// </summary>
        private SociatyJoinLimit _limitType = SociatyJoinLimit.Everyone;

        [ProtoMember(2, IsRequired = false, Name = @"limitType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(SociatyJoinLimit.Everyone)]
        public SociatyJoinLimit limitType
        {
            get { return _limitType; }
            set { _limitType = value; }
        }

        private int _limitLevel;

        /// <summary>
        /// Optional with DefaultValue 0, so a limit level of 0 is not written and an absent field
        /// reads as 0.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"limitLevel", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int limitLevel
        {
            get { return _limitLevel; }
            set { _limitLevel = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    /// <summary>
    /// Declares no fields, so it serializes to an empty body apart from any extension data.
    /// </summary>
    [Serializable, ProtoContract(Name = @"SociatyContributeListRequest")]
    public class SociatyContributeListRequest : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"SociatyContributeListResponse")]
    public class SociatyContributeListResponse : IExtensible
    {
        private MessageResponse _messageResponse;

        [ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get { return _messageResponse; }
            set { _messageResponse = value; }
        }
        /// <summary>
        /// Get-only and never null; decoded SociatyContributeInfo rows are added to this list, so a
        /// reused instance accumulates rows across reads.
        /// </summary>
        private readonly List<SociatyContributeInfo> _infos = new List<SociatyContributeInfo>();

        [ProtoMember(2, Name = @"infos", DataFormat = DataFormat.Default)]
        public List<SociatyContributeInfo> infos
        {
            get { return _infos; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Row type carried in SociatyContributeListResponse.infos; all five fields are required.
    /// </summary>
    [Serializable, ProtoContract(Name = @"SociatyContributeInfo")]
    public class SociatyContributeInfo : IExtensible
    {
        private int _rank;

        [ProtoMember(1, IsRequired = true, Name = @"rank", DataFormat = DataFormat.TwosComplement)]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }

        private RoleCardInfo _roleCardInfo;

        /// <summary>
        /// Nested message written length-delimited at field 2; required, so every row is expected
        /// to carry one.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"roleCardInfo", DataFormat = DataFormat.Default)]
        public RoleCardInfo roleCardInfo
        {
            get { return _roleCardInfo; }
            set { _roleCardInfo = value; }
        }

        /// <summary>
        /// valueToday, valueWeek and valueAll are three independent int fields; nothing here
        /// derives one from another or checks how they relate.
        /// </summary>
        private int _valueToday;

        [ProtoMember(3, IsRequired = true, Name = @"valueToday", DataFormat = DataFormat.TwosComplement)]
        public int valueToday
        {
            get { return _valueToday; }
            set { _valueToday = value; }
        }

        private int _valueWeek;

        [ProtoMember(4, IsRequired = true, Name = @"valueWeek", DataFormat = DataFormat.TwosComplement)]
        public int valueWeek
        {
            get { return _valueWeek; }
            set { _valueWeek = value; }
        }

        private int _valueAll;

        [ProtoMember(5, IsRequired = true, Name = @"valueAll", DataFormat = DataFormat.TwosComplement)]
        public int valueAll
        {
            get { return _valueAll; }
            set { _valueAll = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    /// <summary>
    /// Declares no fields, so the serialized request body is empty apart from any extension data.
    /// </summary>
    [Serializable, ProtoContract(Name = @"AskSociatyLogRequest")]
    public class AskSociatyLogRequest : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"AskSociatyLogResponse")]
    public class AskSociatyLogResponse : IExtensible
    {
        private MessageResponse _messageResponse;

        [ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get { return _messageResponse; }
            set { _messageResponse = value; }
        }
        /// <summary>
        /// Get-only and never null; LogBody entries decoded from field 2 are appended to it, so an
        /// empty reply leaves it empty rather than null.
        /// </summary>
        private readonly List<LogBody> _logBody = new List<LogBody>();

        [ProtoMember(2, Name = @"logBody", DataFormat = DataFormat.Default)]
        public List<LogBody> logBody
        {
            get { return _logBody; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"SociatyChangeFlagRequest")]
    public class SociatyChangeFlagRequest : IExtensible
    {
        /// <summary>
        /// Required, so iconId is written even when it is 0.
        /// </summary>
        private int _iconId;

        [ProtoMember(1, IsRequired = true, Name = @"iconId", DataFormat = DataFormat.TwosComplement)]
        public int iconId
        {
            get { return _iconId; }
            set { _iconId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    [Serializable, ProtoContract(Name = @"SociatyChangeFlagResponse")]
    public class SociatyChangeFlagResponse : IExtensible
    {
        private MessageResponse _messageResponse;

        [ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get { return _messageResponse; }
            set { _messageResponse = value; }
        }

        /// <summary>
        /// Optional with DefaultValue 0: an iconId of 0 is not written, and a reply without field 2
        /// reads back as 0.
        /// </summary>
        private int _iconId;

        [ProtoMember(2, IsRequired = false, Name = @"iconId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int iconId
        {
            get { return _iconId; }
            set { _iconId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"SociatyChangeJobRequest")]
    public class SociatyChangeJobRequest : IExtensible
    {
        private long _roleId;

        [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
        public long roleId
        {
            get { return _roleId; }
            set { _roleId = value; }
        }

        /// <summary>
        /// Required bool, so false is written explicitly rather than left out as a default.
        /// </summary>
        private bool _isUp;

        [ProtoMember(2, IsRequired = true, Name = @"isUp", DataFormat = DataFormat.Default)]
        public bool isUp
        {
            get { return _isUp; }
            set { _isUp = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    [Serializable, ProtoContract(Name = @"SociatyChangeJobResponse")]
    public class SociatyChangeJobResponse : IExtensible
    {
        private MessageResponse _messageResponse;

        [ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get { return _messageResponse; }
            set { _messageResponse = value; }
        }

        private long _roleId;

        [ProtoMember(2, IsRequired = false, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long roleId
        {
            get { return _roleId; }
            set { _roleId = value; }
        }

        /// <summary>
        /// Starts at SociatyJob.R1, matching DefaultValue: R1 is not written, and a reply without
        /// field 3 decodes as R1, so an absent job and R1 look the same to the reader.
        /// </summary>
        private SociatyJob _job = SociatyJob.R1;

        [ProtoMember(3, IsRequired = false, Name = @"job", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(SociatyJob.R1)]
        public SociatyJob job
        {
            get { return _job; }
            set { _job = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    [Serializable, ProtoContract(Name = @"SociatyClassNameRequest")]
    public class SociatyClassNameRequest : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Get-only and never null: callers fill it by adding entries before serializing, since
        /// there is no setter; an empty list writes nothing, leaving the request body empty apart
        /// from extension data.
        /// </summary>
        private readonly List<SociatyJobName> _jobNames = new List<SociatyJobName>();

        [ProtoMember(1, Name = @"jobNames", DataFormat = DataFormat.Default)]
        public List<SociatyJobName> jobNames
        {
            get { return _jobNames; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"SociatyClassNameResponse")]
    public class SociatyClassNameResponse : IExtensible
    {
        private MessageResponse _messageResponse;

        [ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get { return _messageResponse; }
            set { _messageResponse = value; }
        }
        /// <summary>
        /// Decoded SociatyJobName entries are added to this list, so reading into a reused response
        /// instance appends to earlier names rather than replacing them.
        /// </summary>
        private readonly List<SociatyJobName> _jobNames = new List<SociatyJobName>();

        [ProtoMember(2, Name = @"jobNames", DataFormat = DataFormat.Default)]
        public List<SociatyJobName> jobNames
        {
            get { return _jobNames; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
