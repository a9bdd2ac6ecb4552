/*
 * Defines protobuf-net message contracts that the networking layer turns to and from protobuf
 * bytes: plain request and response classes whose public properties map, by tag number, onto
 * private backing fields. Requests carry one integer identifier or no fields at all. Responses
 * pair a required MessageResponse with scalars, lists or nested messages such as OfficerInfo,
 * ProvingInstanceInfo and PubInfo. No class holds logic. Each implements IExtensible, so fields
 * with tags it does not declare are kept in a private buffer between a read and a later write.
 * Wire compatibility rests on the tag numbers and data formats in the attributes, not on property
 * names or declaration order.
 */
namespace ixteTro
{
    using System;
    using System.Collections.Generic;
    using ProtoBuf;
    
    
    /// <summary>
    /// Carries the state of one officer. Twelve fields, tags 1 to 12, are required and written even
    /// when they hold their default, so a zeroed instance still emits all twelve keys. Four ints,
    /// tags 13 to 15 and 17, are optional, and tag 16 is a repeated int list.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name="OfficerInfo")]
    [global::System.Serializable()]
    public class OfficerInfo : global::ProtoBuf.IExtensible
    {
        
        /// <summary>
        /// Written as a 64-bit varint. Small positive ids take one or two bytes after the key, but
        /// any negative value takes ten, because TwosComplement does not zigzag-encode.
        /// </summary>
        private long _officerId;

        /// <summary>
        /// Like the other TwosComplement ints here, this is a plain varint whose size grows with
        /// the value. A negative int is sign-extended to 64 bits and also costs ten bytes.
        /// </summary>
        private int _dataId;

        private int _level;

        /// <summary>
        /// The enum fields (state, qLevel, retainerType) go over the wire as their numeric values.
        /// Renumbering an enum member changes what an already-encoded message means when it is
        /// read.
        /// </summary>
        private OfficerState _state;

        /// <summary>
        /// Declared with the same name and type as TeamUnitPro's position, but it travels under tag
        /// 5 here and tag 1 there.
        /// </summary>
        private int _position;

        private OfficerQualityLevel _qLevel;

        /// <summary>
        /// The three float stats are always written as fixed 32-bit values, so each costs the key
        /// byte plus four bytes whatever its magnitude.
        /// </summary>
        private float _force;

        private float _intelligence;

        /// <summary>
        /// Field initializers, such as the list below, run before this empty body, even though the
        /// constructor is declared among the fields.
        /// </summary>
        public OfficerInfo()
        {
        }

        private float _troops;

        private int _power;

        private int _retainerPosition;

        private RetainerType _retainerType;

        /// <summary>
        /// Created once and exposed only through a getter. protobuf-net fills this same list on
        /// read, adding each element it meets, so reading into a reused OfficerInfo appends to the
        /// old contents rather than replacing them.
        /// </summary>
        private readonly System.Collections.Generic.List<int> _officerStepLimits = new System.Collections.Generic.List<int>();

        private int _officerStar;

        private int _officerStep;

        private int _officerStepProgress;

        private int _costItemNum;

        /// <summary>
        /// Lazily created holder for unrecognised fields. It stays null until GetExtensionObject is
        /// called with createIfMissing true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// The number in each ProtoMember attribute, not the property name, identifies the field on
        /// the wire. Changing a number means peers that still use the old number read this value
        /// into a different field, or not at all.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired=true, Name="officerId", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public long officerId
        {
            get
            {
                return this._officerId;
            }
            set
            {
                this._officerId = value;
            }
        }

        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired=true, Name="dataId", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int dataId
        {
            get
            {
                return this._dataId;
            }
            set
            {
                this._dataId = value;
            }
        }

        /// <summary>
        /// Varint example: level 300 is written as key 0x18 ((3&lt;&lt;3)|0), then 0xAC 0x02. Each
        /// byte carries seven bits, low group first, and the high bit marks that another byte
        /// follows.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired=true, Name="level", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get
            {
                return this._level;
            }
            set
            {
                this._level = value;
            }
        }

        /// <summary>
        /// Required with TwosComplement, so an enum value of 0 is still written as key 0x20
        /// followed by 0x00.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired=true, Name="state", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public OfficerState state
        {
            get
            {
                return this._state;
            }
            set
            {
                this._state = value;
            }
        }

        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired=true, Name="position", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int position
        {
            get
            {
                return this._position;
            }
            set
            {
                this._position = value;
            }
        }

        [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired=true, Name="qLevel", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public OfficerQualityLevel qLevel
        {
            get
            {
                return this._qLevel;
            }
            set
            {
                this._qLevel = value;
            }
        }

        /// <summary>
        /// FixedSize on a float gives wire type 5. The key is (7&lt;&lt;3)|5 = 0x3D, followed by
        /// four little-endian bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired=true, Name="force", DataFormat=global::ProtoBuf.DataFormat.FixedSize)]
        public float force
        {
            get
            {
                return this._force;
            }
            set
            {
                this._force = value;
            }
        }

        [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired=true, Name="intelligence", DataFormat=global::ProtoBuf.DataFormat.FixedSize)]
        public float intelligence
        {
            get
            {
                return this._intelligence;
            }
            set
            {
                this._intelligence = value;
            }
        }

        [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired=true, Name="troops", DataFormat=global::ProtoBuf.DataFormat.FixedSize)]
        public float troops
        {
            get
            {
                return this._troops;
            }
            set
            {
                this._troops = value;
            }
        }

        [global::ProtoBuf.ProtoMemberAttribute(10, IsRequired=true, Name="power", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int power
        {
            get
            {
                return this._power;
            }
            set
            {
                this._power = value;
            }
        }

        [global::ProtoBuf.ProtoMemberAttribute(11, IsRequired=true, Name="retainerPosition", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int retainerPosition
        {
            get
            {
                return this._retainerPosition;
            }
            set
            {
                this._retainerPosition = value;
            }
        }

        /// <summary>
        /// Last of the required fields. Tags 1 to 12 are always present in output written by this
        /// class.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(12, IsRequired=true, Name="retainerType", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public RetainerType retainerType
        {
            get
            {
                return this._retainerType;
            }
            set
            {
                this._retainerType = value;
            }
        }

        /// <summary>
        /// Optional with a default of 0, so protobuf-net skips it when it is 0. A reader cannot
        /// tell an explicit 0 from an absent field. The same holds for officerStep,
        /// officerStepProgress and costItemNum.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(13, IsRequired=false, Name="officerStar", DataFormat=global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int officerStar
        {
            get
            {
                return this._officerStar;
            }
            set
            {
                this._officerStar = value;
            }
        }

        [global::ProtoBuf.ProtoMemberAttribute(14, IsRequired=false, Name="officerStep", DataFormat=global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int officerStep
        {
            get
            {
                return this._officerStep;
            }
            set
            {
                this._officerStep = value;
            }
        }

        [global::ProtoBuf.ProtoMemberAttribute(15, IsRequired=false, Name="officerStepProgress", DataFormat=global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int officerStepProgress
        {
            get
            {
                return this._officerStepProgress;
            }
            set
            {
                this._officerStepProgress = value;
            }
        }

        /// <summary>
        /// Repeated, not packed, so each element gets its own key. Tag 16 is above 15, so the key
        /// (16&lt;&lt;3)|0 = 128 needs two varint bytes, 0x80 0x01. Three limits of value 5
        /// therefore cost nine bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(16, Name="officerStepLimits", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public System.Collections.Generic.List<int> officerStepLimits
        {
            get
            {
                return this._officerStepLimits;
            }
        }

        /// <summary>
        /// Tag 17 follows the list's tag 16, although the property is declared after it.
        /// protobuf-net writes members in tag order.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(17, IsRequired=false, Name="costItemNum", DataFormat=global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int costItemNum
        {
            get
            {
                return this._costItemNum;
            }
            set
            {
                this._costItemNum = value;
            }
        }

        /// <summary>
        /// Explicit IExtensible member that protobuf-net calls to store or replay unknown fields.
        /// Extensible.GetExtensionObject assigns a new buffer to extensionObject through the ref
        /// argument only when createIfMissing is true. Otherwise it returns whatever is stored,
        /// which may be null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Four required fields: an int position and the same three float stats that OfficerInfo
    /// carries. Here they sit at tags 1 to 4 rather than OfficerInfo's 5 and 7 to 9, so bytes of
    /// one cannot be read as the other with the same meaning.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name="TeamUnitPro")]
    [global::System.Serializable()]
    public class TeamUnitPro : global::ProtoBuf.IExtensible
    {
        
        private int _position;

        private float _force;

        /// <summary>
        /// No state to set up. protobuf-net constructs the object with this parameterless
        /// constructor and then assigns the fields it reads.
        /// </summary>
        public TeamUnitPro()
        {
        }

        private float _intelligence;

        private float _troops;

        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Required, so a position of 0 is still written, as 0x08 0x00.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired=true, Name="position", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int position
        {
            get
            {
                return this._position;
            }
            set
            {
                this._position = value;
            }
        }

        /// <summary>
        /// Same fixed 32-bit float encoding as OfficerInfo.force, under key 0x15 ((2&lt;&lt;3)|5).
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired=true, Name="force", DataFormat=global::ProtoBuf.DataFormat.FixedSize)]
        public float force
        {
            get
            {
                return this._force;
            }
            set
            {
                this._force = value;
            }
        }

        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired=true, Name="intelligence", DataFormat=global::ProtoBuf.DataFormat.FixedSize)]
        public float intelligence
        {
            get
            {
                return this._intelligence;
            }
            set
            {
                this._intelligence = value;
            }
        }

        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired=true, Name="troops", DataFormat=global::ProtoBuf.DataFormat.FixedSize)]
        public float troops
        {
            get
            {
                return this._troops;
            }
            set
            {
                this._troops = value;
            }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Empty message: a fresh instance writes zero bytes. Any fields a reader meets are held only
    /// in the extension buffer.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name="AllProvingInstanceRequest")]
    [global::System.Serializable()]
    public class AllProvingInstanceRequest : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// The only field; it exists solely to support IExtensible.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Pairs the required status with a list of ProvingInstanceInfo entries. An empty list writes
    /// nothing for tag 2, and a reader still sees an empty list, never null, because the list is
    /// created with the object.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name="AllProvingInstanceResponse")]
    [global::System.Serializable()]
    public class AllProvingInstanceResponse : global::ProtoBuf.IExtensible
    {
        
        private MessageResponse _messageResponse;

        private readonly System.Collections.Generic.List<ProvingInstanceInfo> _provingInstanceInfos = new System.Collections.Generic.List<ProvingInstanceInfo>();

        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// A nested message is written length-delimited: key 0x0A ((1&lt;&lt;3)|2), a varint byte
        /// count, then the encoded MessageResponse.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired=true, Name="messageResponse", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get
            {
                return this._messageResponse;
            }
            set
            {
                this._messageResponse = value;
            }
        }

        /// <summary>
        /// Each ProvingInstanceInfo is written as its own tag 2 length-delimited entry, and the
        /// list keeps their wire order.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, Name="provingInstanceInfos", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<ProvingInstanceInfo> provingInstanceInfos
        {
            get
            {
                return this._provingInstanceInfos;
            }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Sends one required stage id under tag 1. A value of 7 encodes as 0x08 0x07.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name="ProvingFightStartRequest")]
    [global::System.Serializable()]
    public class ProvingFightStartRequest : global::ProtoBuf.IExtensible
    {
        
        private int _provingStageId;

        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired=true, Name="provingStageId", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int provingStageId
        {
            get
            {
                return this._provingStageId;
            }
            set
            {
                this._provingStageId = value;
            }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Holds two independent FightUnit lists, fightUnits under tag 2 and targetFightUnits under tag
    /// 3, plus an optional timeLimit. Each list keeps the order in which its entries appear on the
    /// wire.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name="ProvingFightStartResponse")]
    [global::System.Serializable()]
    public class ProvingFightStartResponse : global::ProtoBuf.IExtensible
    {
        
        private MessageResponse _messageResponse;

        /// <summary>
        /// Read-only list that deserialization appends to, so a reused response object accumulates
        /// units across reads.
        /// </summary>
        private readonly System.Collections.Generic.List<FightUnit> _fightUnits = new System.Collections.Generic.List<FightUnit>();

        /// <summary>
        /// Kept separate from _fightUnits only by its tag. Swapping the tag numbers in the two
        /// attributes would swap the two sides when read.
        /// </summary>
        private readonly System.Collections.Generic.List<FightUnit> _targetFightUnits = new System.Collections.Generic.List<FightUnit>();

        private int _timeLimit;

        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired=true, Name="messageResponse", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get
            {
                return this._messageResponse;
            }
            set
            {
                this._messageResponse = value;
            }
        }

        [global::ProtoBuf.ProtoMemberAttribute(2, Name="fightUnits", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<FightUnit> fightUnits
        {
            get
            {
                return this._fightUnits;
            }
        }

        [global::ProtoBuf.ProtoMemberAttribute(3, Name="targetFightUnits", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<FightUnit> targetFightUnits
        {
            get
            {
                return this._targetFightUnits;
            }
        }

        /// <summary>
        /// Zero is omitted on write and read back as zero, so a sent limit of 0 and a missing limit
        /// look the same.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired=false, Name="timeLimit", DataFormat=global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int timeLimit
        {
            get
            {
                return this._timeLimit;
            }
            set
            {
                this._timeLimit = value;
            }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Same wire layout as ProvingFightStartRequest: one required int stage id at tag 1.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name="ProvingFightCountBuyRequest")]
    [global::System.Serializable()]
    public class ProvingFightCountBuyRequest : global::ProtoBuf.IExtensible
    {
        
        private int _provingStageId;

        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired=true, Name="provingStageId", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int provingStageId
        {
            get
            {
                return this._provingStageId;
            }
            set
            {
                this._provingStageId = value;
            }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Apart from the required MessageResponse, all three ints are optional with default 0. A
    /// response carrying only the status still deserializes, with the stage id and both counters
    /// left at 0.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name="ProvingFightCountBuyResponse")]
    [global::System.Serializable()]
    public class ProvingFightCountBuyResponse : global::ProtoBuf.IExtensible
    {
        
        private MessageResponse _messageResponse;

        private int _provingStageId;

        private int _currentFinishNum;

        private int _buyProvingCount;

        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired=true, Name="messageResponse", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get
            {
                return this._messageResponse;
            }
            set
            {
                this._messageResponse = value;
            }
        }

        /// <summary>
        /// Required in the request but optional here, so a reply whose stage id is 0 is
        /// indistinguishable from one that omits it.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired=false, Name="provingStageId", DataFormat=global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int provingStageId
        {
            get
            {
                return this._provingStageId;
            }
            set
            {
                this._provingStageId = value;
            }
        }

        /// <summary>
        /// Same name as ProvingInstanceInfo.currentFinishNum, but it is tag 3 here and tag 2 there.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired=false, Name="currentFinishNum", DataFormat=global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int currentFinishNum
        {
            get
            {
                return this._currentFinishNum;
            }
            set
            {
                this._currentFinishNum = value;
            }
        }

        /// <summary>
        /// Tag 4 here, while ProvingInstanceInfo puts its buyProvingCount at tag 3.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired=false, Name="buyProvingCount", DataFormat=global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int buyProvingCount
        {
            get
            {
                return this._buyProvingCount;
            }
            set
            {
                this._buyProvingCount = value;
            }
        }
            
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Names its field stageId where the other proving requests use provingStageId. Only tag 1
    /// reaches the wire, so all of them encode identically.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name="QuickProvingRequest")]
    [global::System.Serializable()]
    public class QuickProvingRequest : global::ProtoBuf.IExtensible
    {
        
        private int _stageId;

        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired=true, Name="stageId", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int stageId
        {
            get
            {
                return this._stageId;
            }
            set
            {
                this._stageId = value;
            }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Returns a repeated DropResult list under tag 2. OfficerDrawResponse, by contrast, uses the
    /// same property name for a single DropResult.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name="QuickProvingResponse")]
    [global::System.Serializable()]
    public class QuickProvingResponse : global::ProtoBuf.IExtensible
    {
        
        private MessageResponse _messageResponse;

        /// <summary>
        /// Never null on a constructed object. It starts empty and grows by one entry per tag 2
        /// record read.
        /// </summary>
        private readonly System.Collections.Generic.List<DropResult> _dropResults = new System.Collections.Generic.List<DropResult>();

        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired=true, Name="messageResponse", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get
            {
                return this._messageResponse;
            }
            set
            {
                this._messageResponse = value;
            }
        }

        /// <summary>
        /// Getter only: callers add to or clear the returned list itself to change what is written.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, Name="dropResults", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<DropResult> dropResults
        {
            get
            {
                return this._dropResults;
            }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Every field is optional. The stage list uses tag 4 although its backing field is declared
    /// second and its property last. The attribute tags, not member order, fix each field's place
    /// on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name="ProvingInstanceInfo")]
    [global::System.Serializable()]
    public class ProvingInstanceInfo : global::ProtoBuf.IExtensible
    {
        
        /// <summary>
        /// Optional even though it identifies the entry, so an instance id of 0 is not written and
        /// reads back as 0.
        /// </summary>
        private int _instanceId;

        private readonly System.Collections.Generic.List<int> _stageIds = new System.Collections.Generic.List<int>();

        private int _currentFinishNum;

        private int _buyProvingCount;

        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired=false, Name="instanceId", DataFormat=global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int instanceId
        {
            get
            {
                return this._instanceId;
            }
            set
            {
                this._instanceId = value;
            }
        }

        /// <summary>
        /// Tag 2. ProvingFightCountBuyResponse carries a field of the same name at tag 3, so the
        /// two are not interchangeable on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired=false, Name="currentFinishNum", DataFormat=global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int currentFinishNum
        {
            get
            {
                return this._currentFinishNum;
            }
            set
            {
                this._currentFinishNum = value;
            }
        }

        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired=false, Name="buyProvingCount", DataFormat=global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int buyProvingCount
        {
            get
            {
                return this._buyProvingCount;
            }
            set
            {
                this._buyProvingCount = value;
            }
        }

        /// <summary>
        /// Each stage id is a separate key-value pair with key 0x20 ((4&lt;&lt;3)|0). Stage ids 101
        /// and 102 are written as the hex bytes 20 65 20 66.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(4, Name="stageIds", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public System.Collections.Generic.List<int> stageIds
        {
            get
            {
                return this._stageIds;
            }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Carries one required draw id. PubInfo entries expose the same drawId field under the same
    /// tag.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name="OfficerDrawRequest")]
    [global::System.Serializable()]
    public class OfficerDrawRequest : global::ProtoBuf.IExtensible
    {
        
        /// <summary>
        /// Value sent under tag 1. A draw id of 0 is still written, because the field is required.
        /// </summary>
        private int _drawId;

        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired=true, Name="drawId", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int drawId
        {
            get
            {
                return this._drawId;
            }
            set
            {
                this._drawId = value;
            }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Only messageResponse is required. dropResults is a single nested DropResult, optional with a
    /// null default, so a reply without it leaves the property null and code reading it has to
    /// check for null.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name="OfficerDrawResponse")]
    [global::System.Serializable()]
    public class OfficerDrawResponse : global::ProtoBuf.IExtensible
    {
        
        private MessageResponse _messageResponse;

        /// <summary>
        /// A single message despite the plural name; it is not a list as in QuickProvingResponse.
        /// </summary>
        private DropResult _dropResults;

        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired=true, Name="messageResponse", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get
            {
                return this._messageResponse;
            }
            set
            {
                this._messageResponse = value;
            }
        }

        /// <summary>
        /// DefaultValue(null) tells protobuf-net that null is the default, so a null DropResult
        /// writes no tag 2.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired=false, Name="dropResults", DataFormat=global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValueAttribute(null)]
        public DropResult dropResults
        {
            get
            {
                return this._dropResults;
            }
            set
            {
                this._dropResults = value;
            }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Empty message, like the other All*InstanceRequest types: it writes no bytes of its own.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name="ShowPubRequest")]
    [global::System.Serializable()]
    public class ShowPubRequest : global::ProtoBuf.IExtensible
    {

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Returns a repeated PubInfo list and a single optional string. itemIds is one string value
    /// despite its plural name; this contract does not define any format inside it.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name="ShowPubResponse")]
    [global::System.Serializable()]
    public class ShowPubResponse : global::ProtoBuf.IExtensible
    {
        
        private MessageResponse _messageResponse;

        /// <summary>
        /// Appended to on read, with one PubInfo per tag 2 entry, in wire order.
        /// </summary>
        private readonly System.Collections.Generic.List<PubInfo> _pubInfos = new System.Collections.Generic.List<PubInfo>();

        /// <summary>
        /// Initialized to the same value as its DefaultValue, so a new response has a non-null
        /// itemIds and writes no tag 3 until a different value is assigned.
        /// </summary>
        private string _itemIds = string.Empty;

        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired=true, Name="messageResponse", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get
            {
                return this._messageResponse;
            }
            set
            {
                this._messageResponse = value;
            }
        }

        [global::ProtoBuf.ProtoMemberAttribute(2, Name="pubInfos", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<PubInfo> pubInfos
        {
            get
            {
                return this._pubInfos;
            }
        }

        /// <summary>
        /// Strings are written length-delimited as UTF-8 bytes: key 0x1A ((3&lt;&lt;3)|2), a varint
        /// byte count, then the bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired=false, Name="itemIds", DataFormat=global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValueAttribute("")]
        public string itemIds
        {
            get
            {
                return this._itemIds;
            }
            set
            {
                this._itemIds = value;
            }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Four required fields. leftTime is 64-bit, while the other three are 32-bit ints, all as
    /// varints.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name="PubInfo")]
    [global::System.Serializable()]
    public class PubInfo : global::ProtoBuf.IExtensible
    {
        
        private int _drawId;

        private int _count;

        private long _leftTime;

        private int _discountPrice;

        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Same tag and type as OfficerDrawRequest.drawId, so the value read here can be copied
        /// straight into a draw request.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired=true, Name="drawId", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int drawId
        {
            get
            {
                return this._drawId;
            }
            set
            {
                this._drawId = value;
            }
        }

        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired=true, Name="count", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int count
        {
            get
            {
                return this._count;
            }
            set
            {
                this._count = value;
            }
        }

        /// <summary>
        /// A long, so values beyond the int range fit. The varint grows with magnitude: 1000 takes
        /// two bytes after the key 0x18, namely 0xE8 0x07.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired=true, Name="leftTime", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public long leftTime
        {
            get
            {
                return this._leftTime;
            }
            set
            {
                this._leftTime = value;
            }
        }

        /// <summary>
        /// Required, so 0 is still written, as the two bytes 0x20 0x00.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired=true, Name="discountPrice", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int discountPrice
        {
            get
            {
                return this._discountPrice;
            }
            set
            {
                this._discountPrice = value;
            }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Carries no fields. Its encoded form is empty unless the extension buffer holds unknown data.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name="AllCommonInstanceRequest")]
    [global::System.Serializable()]
    public class AllCommonInstanceRequest : global::ProtoBuf.IExtensible
    {

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Has the same shape as AllEliteInstanceResponse: a required status at tag 1 and repeated
    /// InstanceInfo at tag 2. The bytes of either parse as the other, and only the property names
    /// differ.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name="AllCommonInstanceResponse")]
    [global::System.Serializable()]
    public class AllCommonInstanceResponse : global::ProtoBuf.IExtensible
    {
        
        private MessageResponse _messageResponse;

        /// <summary>
        /// Holds a list despite the singular name. Each tag 2 entry on the wire adds one
        /// InstanceInfo.
        /// </summary>
        private readonly System.Collections.Generic.List<InstanceInfo> _commonInstanceInfo = new System.Collections.Generic.List<InstanceInfo>();

        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired=true, Name="messageResponse", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get
            {
                return this._messageResponse;
            }
            set
            {
                this._messageResponse = value;
            }
        }

        /// <summary>
        /// Not marked required, as lists cannot be. Zero entries simply means no tag 2 keys appear.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, Name="commonInstanceInfo", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<InstanceInfo> commonInstanceInfo
        {
            get
            {
                return this._commonInstanceInfo;
            }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    [global::ProtoBuf.ProtoContractAttribute(Name="AllEliteInstanceRequest")]
    [global::System.Serializable()]
    public class AllEliteInstanceRequest : global::ProtoBuf.IExtensible
    {

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Tag for tag, this matches AllCommonInstanceResponse. The two are told apart only by the
    /// message type the caller chooses to deserialize.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name="AllEliteInstanceResponse")]
    [global::System.Serializable()]
    public class AllEliteInstanceResponse : global::ProtoBuf.IExtensible
    {
        
        private MessageResponse _messageResponse;

        /// <summary>
        /// Created with the object and appended to on read, like every list in these contracts.
        /// </summary>
        private readonly System.Collections.Generic.List<InstanceInfo> _eliteInstanceInfo = new System.Collections.Generic.List<InstanceInfo>();

        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired=true, Name="messageResponse", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get
            {
                return this._messageResponse;
            }
            set
            {
                this._messageResponse = value;
            }
        }

        [global::ProtoBuf.ProtoMemberAttribute(2, Name="eliteInstanceInfo", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<InstanceInfo> eliteInstanceInfo
        {
            get
            {
                return this._eliteInstanceInfo;
            }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Same wire layout as QuickProvingRequest and HeroInstanceCountBuyRequest: one required int at
    /// tag 1.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name="EliteInstanceCountBuyRequest")]
    [global::System.Serializable()]
    public class EliteInstanceCountBuyRequest : global::ProtoBuf.IExtensible
    {
        
        private int _stageId;

        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired=true, Name="stageId", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int stageId
        {
            get
            {
                return this._stageId;
            }
            set
            {
                this._stageId = value;
            }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Matches ProvingFightCountBuyResponse tag for tag, with currentCount and buyEliteCount at
    /// tags 3 and 4 where that class has currentFinishNum and buyProvingCount. Zeros in the
    /// optional fields are dropped on write.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name="EliteInstanceCountBuyResponse")]
    [global::System.Serializable()]
    public class EliteInstanceCountBuyResponse : global::ProtoBuf.IExtensible
    {
        
        private MessageResponse _messageResponse;

        private int _stageId;

        private int _currentCount;

        private int _buyEliteCount;

        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired=true, Name="messageResponse", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public MessageResponse messageResponse
        {
            get
            {
                return this._messageResponse;
            }
            set
            {
                this._messageResponse = value;
            }
        }

        /// <summary>
        /// Optional, unlike the request's stageId. A reply may leave it out, and it then reads as
        /// 0.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired=false, Name="stageId", DataFormat=global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int stageId
        {
            get
            {
                return this._stageId;
            }
            set
            {
                this._stageId = value;
            }
        }

        /// <summary>
        /// Optional with default 0. A count of 0 and an absent count look the same on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired=false, Name="currentCount", DataFormat=global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int currentCount
        {
            get
            {
                return this._currentCount;
            }
            set
            {
                this._currentCount = value;
            }
        }

        /// <summary>
        /// Also optional. Values above 127 need a second varint byte, for example 200 becomes 0xC8
        /// 0x01.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired=false, Name="buyEliteCount", DataFormat=global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int buyEliteCount
        {
            get
            {
                return this._buyEliteCount;
            }
            set
            {
                this._buyEliteCount = value;
            }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Carries a single required stage id. Its encoded bytes are identical to those of an
    /// EliteInstanceCountBuyRequest with the same value.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name="HeroInstanceCountBuyRequest")]
    [global::System.Serializable()]
    public class HeroInstanceCountBuyRequest : global::ProtoBuf.IExtensible
    {

        private int _stageId;

        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Tag 1 as a varint. Stage 5 encodes as 0x08 0x05.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired=true, Name="stageId", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int stageId
        {
            get
            {
                return this._stageId;
            }
            set
            {
                this._stageId = value;
            }
        }

        /// <summary>
        /// Hook through which protobuf-net keeps fields this class does not declare. A message read
        /// and then written again still carries those fields.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
