/*
 * Declares protobuf-net contracts for notice traffic. ShowNoticeInfoRequest is empty.
 * AccordSendBulletinResponse holds any number of MsgBody entries. GAItemStatusResponse describes
 * one currency change by type, circle, source text and amount. Every field here is optional, and
 * the source and amount fields are left off the wire when they hold their declared defaults.
 */
namespace ixteTro
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ShowNoticeInfoRequest")]
  public partial class ShowNoticeInfoRequest : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AccordSendBulletinResponse")]
  public partial class AccordSendBulletinResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Each MsgBody is written as its own length-delimited field under key 0A. Because the readonly
    /// list is appended to, merging into an existing instance adds entries rather than replacing
    /// them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<MsgBody> _msgBody = new global::System.Collections.Generic.List<MsgBody>();
    [global::ProtoBuf.ProtoMember(1, Name = @"msgBody", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MsgBody> msgBody
    {
      get { return _msgBody; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GAItemStatusResponse")]
  public partial class GAItemStatusResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Unlike source and amount below, type and circle carry no DefaultValue attribute. Both enums
    /// travel as varints of their underlying numbers.
    /// </summary>
    private MoneyType _type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public MoneyType type
    {
      get { return _type; }
      set { _type = value; }
    }
    private GAItemCircle _circle;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"circle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public GAItemCircle circle
    {
      get { return _circle; }
      set { _circle = value; }
    }
    private string _source = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"source", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string source
    {
      get { return _source; }
      set { _source = value; }
    }
    /// <summary>
    /// Amount is signed. A negative value such as -1 takes ten bytes as a two's-complement varint,
    /// while 0 matches DefaultValue and is not written at all.
    /// </summary>
    private int _amount;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"amount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int amount
    {
      get { return _amount; }
      set { _amount = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
