// One mail of the player's mailbox (element of showAllEmailListResponse.emailInfos).
namespace ixteTro
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"EmailInfo")]
  public partial class EmailInfo : global::ProtoBuf.IExtensible
  {
    public EmailInfo() {}

    /// <summary>
    /// Initialised to an empty string instead of null and, being required, written on every encode
    /// even when empty.
    /// </summary>
    private string _emailId = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"emailId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string emailId
    {
      get { return _emailId; }
      set { _emailId = value; }
    }
    private string _emailTheme = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"emailTheme", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string emailTheme
    {
      get { return _emailTheme; }
      set { _emailTheme = value; }
    }
    private string _emailContent = "";
    /// <summary>
    /// Optional with DefaultValue "": protobuf-net skips the field when the content is empty, and a
    /// reader that finds no tag 3 keeps the initial empty string, so empty and absent read back the
    /// same.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"emailContent", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string emailContent
    {
      get { return _emailContent; }
      set { _emailContent = value; }
    }
    private string _emailAddResser = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"emailAddResser", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string emailAddResser
    {
      get { return _emailAddResser; }
      set { _emailAddResser = value; }
    }
    private long _emailSendTime;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"emailSendTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long emailSendTime
    {
      get { return _emailSendTime; }
      set { _emailSendTime = value; }
    }
    private bool _emailIsRead;
    /// <summary>
    /// Required, so false is still sent explicitly, as tag byte 0x30 plus a one-byte varint 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"emailIsRead", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool emailIsRead
    {
      get { return _emailIsRead; }
      set { _emailIsRead = value; }
    }
    /// <summary>
    /// A nested message that stays null when the mail carries no drops; a null value is left off
    /// the wire, and on reading it is allocated only if tag 7 is present.
    /// </summary>
    private DropResult _dropResults = null;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"dropResults", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public DropResult dropResults
    {
      get { return _dropResults; }
      set { _dropResults = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Keeps unknown-tag fields from a decoded mail so that re-encoding preserves them; the store
    /// is created only on a call with createIfMissing true.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
