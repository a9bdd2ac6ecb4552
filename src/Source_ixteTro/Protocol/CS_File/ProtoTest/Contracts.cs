#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace ixteTro
{

    /// <summary>
    /// Name sets the message name protobuf-net uses when it builds a schema. The bytes on the wire
    /// carry only field numbers and wire types, so renaming a class or property is harmless, but
    /// renumbering a ProtoMember breaks old peers.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ShowSignInfosResponse")]
    [global::System.Serializable]
    public class ShowSignInfosResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Backing field for field 1. The property is a plain pass-through, so any logic added to
        /// the getter or setter also runs during serialization.
        /// </summary>
        private MessageResponse _messageResponse;
        /// <summary>
        /// IsRequired = true makes the serializer write this field even when it holds its default
        /// value, unlike the optional members below.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get { return _messageResponse; }
            set { _messageResponse = value; }
        }
        /// <summary>
        /// Optional month value. Combined with DefaultValue(0), a value of 0 is never written, so
        /// the receiver cannot tell an explicit 0 from an absent field.
        /// </summary>
        private int _curMonth;
        /// <summary>
        /// TwosComplement writes the int as a plain varint after key byte 16 (field 2 times 8, plus
        /// wire type 0). For example, 12 goes out as 0x10 0x0C, while a negative value would take
        /// ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"curMonth", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int curMonth
        {
            get { return _curMonth; }
            set { _curMonth = value; }
        }
        /// <summary>
        /// The list is created once and exposed without a setter. Deserialization adds each
        /// received element through the getter, so reading into an instance that already holds
        /// items appends to them rather than replacing them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<SignDataInfo> _signDataInfos = new global::System.Collections.Generic.List<SignDataInfo>();
        /// <summary>
        /// A repeated field with no IsRequired: each element is written as its own field-3 entry in
        /// list order. An empty list writes nothing at all.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name = @"signDataInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<SignDataInfo> signDataInfos
        {
            get { return _signDataInfos; }
        }

        /// <summary>
        /// Holds fields the contract does not declare. It stays null until protobuf-net has unknown
        /// data to keep or asks with createIfMissing set.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Implemented explicitly, so the hook is reachable only through IExtensible and adds
        /// nothing to the public members. The shared helper creates the buffer lazily, through the
        /// ref field.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Has no declared fields, so an instance serializes to zero bytes. Anything a sender adds ends
    /// up only in the extension object.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"SignRequest")]
    [global::System.Serializable]
    public class SignRequest : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// A reply to SignRequest in shape: a required messageResponse, then optional count, type and
    /// drop results.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"SignResponse")]
    [global::System.Serializable]
    public class SignResponse : global::ProtoBuf.IExtensible
    {
        private MessageResponse _messageResponse;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get { return _messageResponse; }
            set { _messageResponse = value; }
        }
        /// <summary>
        /// Optional count. A value of 0 matches DefaultValue and is omitted on the wire.
        /// </summary>
        private int _signCount;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"signCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int signCount
        {
            get { return _signCount; }
            set { _signCount = value; }
        }
        /// <summary>
        /// Initialized to SignDataType.none, the same value DefaultValue names. A fresh instance
        /// therefore omits field 3, and a message without it reads back as none.
        /// </summary>
        private SignDataType _signDataType = SignDataType.none;
        /// <summary>
        /// Under TwosComplement, the enum goes out as a varint of its underlying integer value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"signDataType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(SignDataType.none)]
        public SignDataType signDataType
        {
            get { return _signDataType; }
            set { _signDataType = value; }
        }
        /// <summary>
        /// Repeated field 4. It fills and encodes the same way as signDataInfos above: appended on
        /// read, and nothing written when empty.
        /// </summary>
        private readonly global::System.Collections.Generic.List<DropResult> _dropResults = new global::System.Collections.Generic.List<DropResult>();
        [global::ProtoBuf.ProtoMember(4, Name = @"dropResults", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DropResult> dropResults
        {
            get { return _dropResults; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Fields 1 and 6 through 17 are required and always written. Fields 2 through 5 are optional
    /// and dropped whenever they equal their defaults.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"LoginRequest")]
    [global::System.Serializable]
    public class LoginRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Required string, written UTF-8 encoded with a byte-length prefix. It has no initializer,
        /// so a new instance holds null until assigned.
        /// </summary>
        private string _uuid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"uuid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string uuid
        {
            get { return _uuid; }
            set { _uuid = value; }
        }
        /// <summary>
        /// Starting at string.Empty matches DefaultValue(""). An untouched value and one set to ""
        /// are both omitted, and a missing field reads back as "".
        /// </summary>
        private string _loginTicket = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"loginTicket", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string loginTicket
        {
            get { return _loginTicket; }
            set { _loginTicket = value; }
        }
        private string _token = string.Empty;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"token", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string token
        {
            get { return _token; }
            set { _token = value; }
        }
        /// <summary>
        /// Optional long. It is omitted at 0, and like the ints it uses a varint that can grow to
        /// ten bytes for large or negative values.
        /// </summary>
        private long _appId;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"appId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long appId
        {
            get { return _appId; }
            set { _appId = value; }
        }
        /// <summary>
        /// Same empty-string default rule as loginTicket and token: omitted when "".
        /// </summary>
        private string _sign = string.Empty;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"sign", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string sign
        {
            get { return _sign; }
            set { _sign = value; }
        }
        /// <summary>
        /// Fields 6 through 13 are required strings with no initializer. Unlike the optional
        /// strings above, they are not preset to empty and start as null on a new instance.
        /// </summary>
        private string _operatingSystem;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"operatingSystem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string operatingSystem
        {
            get { return _operatingSystem; }
            set { _operatingSystem = value; }
        }
        private string _processorType;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"processorType", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string processorType
        {
            get { return _processorType; }
            set { _processorType = value; }
        }
        /// <summary>
        /// Required int, written even at 0. For example, 8 encodes as key 0x40 (8 times 8, plus 0)
        /// followed by 0x08.
        /// </summary>
        private int _processorCount;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"processorCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int processorCount
        {
            get { return _processorCount; }
            set { _processorCount = value; }
        }
        private string _deviceUniqueIdentifier;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"deviceUniqueIdentifier", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string deviceUniqueIdentifier
        {
            get { return _deviceUniqueIdentifier; }
            set { _deviceUniqueIdentifier = value; }
        }
        private string _deviceName;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"deviceName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string deviceName
        {
            get { return _deviceName; }
            set { _deviceName = value; }
        }
        private string _deviceModel;
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"deviceModel", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string deviceModel
        {
            get { return _deviceModel; }
            set { _deviceModel = value; }
        }
        private string _macAddress;
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = @"macAddress", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string macAddress
        {
            get { return _macAddress; }
            set { _macAddress = value; }
        }
        private string _channel;
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name = @"channel", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string channel
        {
            get { return _channel; }
            set { _channel = value; }
        }
        /// <summary>
        /// Required ints whose numeric codes are passed through unchanged. Nothing in these
        /// contracts limits their range.
        /// </summary>
        private int _platform;
        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name = @"platform", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int platform
        {
            get { return _platform; }
            set { _platform = value; }
        }
        private int _lang;
        [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name = @"lang", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int lang
        {
            get { return _lang; }
            set { _lang = value; }
        }
        private string _clientVersion;
        [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name = @"clientVersion", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string clientVersion
        {
            get { return _clientVersion; }
            set { _clientVersion = value; }
        }
        /// <summary>
        /// Field 17 is the highest number in the file. Its key, 17 times 8 = 136, exceeds 127, so
        /// the key itself takes two varint bytes, 0x88 0x01.
        /// </summary>
        private int _serverId;
        [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name = @"serverId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int serverId
        {
            get { return _serverId; }
            set { _serverId = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Only messageResponse is required. Every other field is optional and omitted when it equals
    /// 0, false or "".
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"LoginResponse")]
    [global::System.Serializable]
    public class LoginResponse : global::ProtoBuf.IExtensible
    {
        private MessageResponse _messageResponse;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get { return _messageResponse; }
            set { _messageResponse = value; }
        }
        /// <summary>
        /// Omitted when 0, so a reply without a role and one carrying role id 0 look the same to
        /// the receiver.
        /// </summary>
        private long _roleId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long roleId
        {
            get { return _roleId; }
            set { _roleId = value; }
        }
        /// <summary>
        /// Written as a varint 0 or 1. Because false equals the default, only true ever appears on
        /// the wire.
        /// </summary>
        private bool _isQueueUp;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"isQueueUp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool isQueueUp
        {
            get { return _isQueueUp; }
            set { _isQueueUp = value; }
        }
        /// <summary>
        /// Optional count, dropped at 0 like the other default-zero ints.
        /// </summary>
        private int _queueCount;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"queueCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int queueCount
        {
            get { return _queueCount; }
            set { _queueCount = value; }
        }
        /// <summary>
        /// Optional text, preset to "" so it is absent unless set to something non-empty.
        /// </summary>
        private string _msg = string.Empty;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        /// <summary>
        /// Optional string address, preset to "" and omitted when empty. It is paired with
        /// centerServerPort below.
        /// </summary>
        private string _centerServerIp = string.Empty;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"centerServerIp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string centerServerIp
        {
            get { return _centerServerIp; }
            set { _centerServerIp = value; }
        }
        private int _centerServerPort;
        /// <summary>
        /// Optional port number, omitted at 0. For example, 9000 is written as key 0x38 followed by
        /// varint bytes 0xA8 0x46.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"centerServerPort", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int centerServerPort
        {
            get { return _centerServerPort; }
            set { _centerServerPort = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// All three fields are required, so every instance writes direction, position and timestamp.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"RoleMoveRequest")]
    [global::System.Serializable]
    public class RoleMoveRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// DataFormat.Default lets protobuf-net pick the encoding from Tag's own contract. As a
        /// required member, the field is emitted even when unchanged.
        /// </summary>
        private Tag _direction;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"direction", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Tag direction
        {
            get { return _direction; }
            set { _direction = value; }
        }
        private Tag _position;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"position", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Tag position
        {
            get { return _position; }
            set { _position = value; }
        }
        /// <summary>
        /// Required long in plain varint form. A value near the current epoch-milliseconds range
        /// takes six bytes, and any negative value takes ten.
        /// </summary>
        private long _timestamp;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long timestamp
        {
            get { return _timestamp; }
            set { _timestamp = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Carries the same three values as RoleMoveRequest, but with roleId inserted at field 1, which
    /// shifts direction, position and timestamp to fields 2 through 4. The two classes therefore do
    /// not share a byte layout.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"RoleMoveResponse")]
    [global::System.Serializable]
    public class RoleMoveResponse : global::ProtoBuf.IExtensible
    {
        private long _roleId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long roleId
        {
            get { return _roleId; }
            set { _roleId = value; }
        }
        private Tag _direction;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"direction", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Tag direction
        {
            get { return _direction; }
            set { _direction = value; }
        }
        private Tag _position;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"position", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Tag position
        {
            get { return _position; }
            set { _position = value; }
        }
        private long _timestamp;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long timestamp
        {
            get { return _timestamp; }
            set { _timestamp = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Field numbers and types match RoleMoveRequest exactly, so the bytes of one parse cleanly as
    /// the other. Which message a payload holds must be known from outside the payload.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"RoleStopRequest")]
    [global::System.Serializable]
    public class RoleStopRequest : global::ProtoBuf.IExtensible
    {
        private Tag _direction;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"direction", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Tag direction
        {
            get { return _direction; }
            set { _direction = value; }
        }
        private Tag _position;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"position", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Tag position
        {
            get { return _position; }
            set { _position = value; }
        }
        private long _timestamp;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long timestamp
        {
            get { return _timestamp; }
            set { _timestamp = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Like RoleMoveResponse without direction or timestamp: roleId in field 1 and position in
    /// field 2, both required.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"RoleStopResponse")]
    [global::System.Serializable]
    public class RoleStopResponse : global::ProtoBuf.IExtensible
    {
        private long _roleId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long roleId
        {
            get { return _roleId; }
            set { _roleId = value; }
        }
        private Tag _position;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"position", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Tag position
        {
            get { return _position; }
            set { _position = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// One required int, so even a target of 0 is sent, as the two bytes 0x08 0x00. The property
    /// name is used as it stands.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ChangeSceneRequest")]
    [global::System.Serializable]
    public class ChangeSceneRequest : global::ProtoBuf.IExtensible
    {
        private int _targetScenceId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"targetScenceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int targetScenceId
        {
            get { return _targetScenceId; }
            set { _targetScenceId = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Required long, always written, including when it is 0.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"HeartBeatRequest")]
    [global::System.Serializable]
    public class HeartBeatRequest : global::ProtoBuf.IExtensible
    {
        private long _lastHeartBeatTime;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"lastHeartBeatTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long lastHeartBeatTime
        {
            get { return _lastHeartBeatTime; }
            set { _lastHeartBeatTime = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Here lastHeartBeatTime is optional and defaults to 0, whereas in HeartBeatRequest it is
    /// required. A response value of 0 is therefore omitted.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"HeartBeatResponse")]
    [global::System.Serializable]
    public class HeartBeatResponse : global::ProtoBuf.IExtensible
    {
        private MessageResponse _messageResponse;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get { return _messageResponse; }
            set { _messageResponse = value; }
        }
        private long _lastHeartBeatTime;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"lastHeartBeatTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long lastHeartBeatTime
        {
            get { return _lastHeartBeatTime; }
            set { _lastHeartBeatTime = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Every field is optional. role and position default to null, so they are omitted when unset
    /// and read back as null. sceneId and roleTitleId are omitted at 0.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"RoleIntoInfoResponse")]
    [global::System.Serializable]
    public class RoleIntoInfoResponse : global::ProtoBuf.IExtensible
    {
        private RoleCardInfo _role;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"role", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RoleCardInfo role
        {
            get { return _role; }
            set { _role = value; }
        }
        private int _sceneId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"sceneId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int sceneId
        {
            get { return _sceneId; }
            set { _sceneId = value; }
        }
        private Tag _position;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"position", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Tag position
        {
            get { return _position; }
            set { _position = value; }
        }
        private int _roleTitleId;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"roleTitleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int roleTitleId
        {
            get { return _roleTitleId; }
            set { _roleTitleId = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Holds only a required roleId, written even when it is 0.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"RoleLeaveInfoResponse")]
    [global::System.Serializable]
    public class RoleLeaveInfoResponse : global::ProtoBuf.IExtensible
    {
        private long _roleId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long roleId
        {
            get { return _roleId; }
            set { _roleId = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Repeated field 1. Entries are appended on read, and an empty list produces a zero-byte
    /// message.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"OtherRoleMoveInfosResponse")]
    [global::System.Serializable]
    public class OtherRoleMoveInfosResponse : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<OtherRoleMoveInfo> _roleMoveInfo = new global::System.Collections.Generic.List<OtherRoleMoveInfo>();
        [global::ProtoBuf.ProtoMember(1, Name = @"roleMoveInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<OtherRoleMoveInfo> roleMoveInfo
        {
            get { return _roleMoveInfo; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// No declared fields. Like LeaveRoomRequest below, it encodes to zero bytes, so the two cannot
    /// be told apart by content.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"IntoRoomRequest")]
    [global::System.Serializable]
    public class IntoRoomRequest : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Empty like IntoRoomRequest. Any incoming field is preserved only through the extension
    /// object.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"LeaveRoomRequest")]
    [global::System.Serializable]
    public class LeaveRoomRequest : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Has no messageResponse. Both fields are required and are always written, even at 0.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"RoleUpgradeResponse")]
    [global::System.Serializable]
    public class RoleUpgradeResponse : global::ProtoBuf.IExtensible
    {
        private int _level;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private int _addStrength;
        /// <summary>
        /// Required int under TwosComplement. A negative amount would cost ten bytes, where a
        /// ZigZag encoding would use one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"addStrength", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int addStrength
        {
            get { return _addStrength; }
            set { _addStrength = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Required string, sent as UTF-8 with a byte-count prefix. A three-character name whose
    /// characters each need three UTF-8 bytes gets a length prefix of 9.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"RoleChangeNickNameRequest")]
    [global::System.Serializable]
    public class RoleChangeNickNameRequest : global::ProtoBuf.IExtensible
    {
        private string _nickName;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nickName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string nickName
        {
            get { return _nickName; }
            set { _nickName = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Pairs the usual required messageResponse with an optional count that is omitted at 0.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"RoleChangeNickNameResponse")]
    [global::System.Serializable]
    public class RoleChangeNickNameResponse : global::ProtoBuf.IExtensible
    {
        private MessageResponse _messageResponse;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get { return _messageResponse; }
            set { _messageResponse = value; }
        }
        private int _changeNickNameCount;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"changeNickNameCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int changeNickNameCount
        {
            get { return _changeNickNameCount; }
            set { _changeNickNameCount = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Required int, so icon 0 is still transmitted.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"RoleChangeIconRequest")]
    [global::System.Serializable]
    public class RoleChangeIconRequest : global::ProtoBuf.IExtensible
    {
        private int _iconId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"iconId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iconId
        {
            get { return _iconId; }
            set { _iconId = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Here iconId is optional and omitted at 0, unlike in the request, where it is required.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"RoleChangeIconResponse")]
    [global::System.Serializable]
    public class RoleChangeIconResponse : global::ProtoBuf.IExtensible
    {
        private MessageResponse _messageResponse;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get { return _messageResponse; }
            set { _messageResponse = value; }
        }
        private int _iconId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"iconId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int iconId
        {
            get { return _iconId; }
            set { _iconId = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// A single required bool. It is written even when false, as 0x08 0x00, so the receiver always
    /// sees an explicit value.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"RoleGetOutResponse")]
    [global::System.Serializable]
    public class RoleGetOutResponse : global::ProtoBuf.IExtensible
    {
        private bool _isGetOut;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"isGetOut", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isGetOut
        {
            get { return _isGetOut; }
            set { _isGetOut = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
#pragma warning restore CS1591, CS0612, CS3021, IDE1006
