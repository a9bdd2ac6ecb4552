// State of one world-mine hole (element of the mine answers' holeInfos): who holds it and since when.
namespace ixteTro
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MineHoleStateInfo")]
  public partial class MineHoleStateInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net uses this constructor to create the object, then reads id, typeId and state
    /// from fields 1 to 3.
    /// </summary>
    public MineHoleStateInfo() {}

    private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _typeId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"typeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int typeId
    {
      get { return _typeId; }
      set { _typeId = value; }
    }
    private int _state;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int state
    {
      get { return _state; }
      set { _state = value; }
    }
    private long _last;
    /// <summary>
    /// Optional field 4 with default 0. A last of 0 is left out when writing, and a message without
    /// field 4 leaves last at 0, so "absent" and 0 read the same.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"last", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long last
    {
      get { return _last; }
      set { _last = value; }
    }
    private MineSocietyInfo _societyInfo = null;
    /// <summary>
    /// Nested message in Default (length-prefixed) format. It starts null and stays null when field
    /// 5 is missing, so check it before reading its members.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"societyInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MineSocietyInfo societyInfo
    {
      get { return _societyInfo; }
      set { _societyInfo = value; }
    }
    /// <summary>
    /// Holds fields whose numbers this class does not declare, so they are kept and written back.
    /// protobuf-net creates it only when asked with createIfMissing true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
