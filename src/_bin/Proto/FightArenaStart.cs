/*
 * Describes the wire shape of a start request and its reply. The request sends a single int. The
 * reply carries a status object, two repeated lists of FightUnit messages and an optional int.
 * protobuf-net fills the lists by appending to the instances created here, and optional and
 * extension fields behave as in the other contracts.
 */
namespace ixteTro
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FightArenaStartRequest")]
  public partial class FightArenaStartRequest : global::ProtoBuf.IExtensible
  {
    private int _rankOrder;
    /// <summary>
    /// A negative int under TwosComplement is sign-extended to 64 bits, so -1 takes ten varint
    /// bytes after tag 0x08, while 5 takes one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"rankOrder", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rankOrder
    {
      get { return _rankOrder; }
      set { _rankOrder = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FightArenaStartResponse")]
  public partial class FightArenaStartResponse : global::ProtoBuf.IExtensible
  {
    private MessageResponse _messageResponse;
    /// <summary>
    /// Both lists are readonly and exposed without setters, so callers and the deserializer add to
    /// these instances. Reading into an existing object appends the incoming units after any
    /// already present instead of replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<FightUnit> _fightUnits = new global::System.Collections.Generic.List<FightUnit>();
    private readonly global::System.Collections.Generic.List<FightUnit> _targetFightUnits = new global::System.Collections.Generic.List<FightUnit>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse; }
      set { _messageResponse = value; }
    }
    /// <summary>
    /// Not packed: each FightUnit is written as its own length-delimited record under tag 0x12
    /// (field 2) or 0x1A (field 3). An empty list writes nothing, and the reader sees it as empty.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name = @"fightUnits", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<FightUnit> fightUnits
    {
      get { return _fightUnits; }
    }
  
    [global::ProtoBuf.ProtoMember(3, Name = @"targetFightUnits", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<FightUnit> targetFightUnits
    {
      get { return _targetFightUnits; }
    }
    private int _timeLimit;
    /// <summary>
    /// With DefaultValue 0 and IsRequired false, a value of 0 is left off the wire, so a sent 0 and
    /// an absent field both read back as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"timeLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int timeLimit
    {
      get { return _timeLimit; }
      set { _timeLimit = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
