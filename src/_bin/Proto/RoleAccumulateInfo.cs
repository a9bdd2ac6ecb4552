// One accumulated counter of the role (element of RoleAccumulateUpdateResponse.roleAccumulates).
namespace ixteTro
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RoleAccumulateInfo")]
  public partial class RoleAccumulateInfo : global::ProtoBuf.IExtensible
  {
    public RoleAccumulateInfo() {}

    private int _type;
    /// <summary>
    /// type, param and value are all required varints in fields 1 to 3, so a counter of 0 is still
    /// written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private int _param;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"param", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int param
    {
      get { return _param; }
      set { _param = value; }
    }
    private int _value;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int value
    {
      get { return _value; }
      // Inside the setter, value is the C# setter parameter, which hides the property of the same
      // name, so this line stores the incoming number.
      set { _value = value; }
    }
    /// <summary>
    /// Created on demand to keep any fields beyond 1 to 3 that arrive in a stream.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
