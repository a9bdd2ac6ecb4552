/*
 * Protobuf-net message whose only field is a required MessageResponse in field 1, sent as a nested
 * length-prefixed message. Any fields it does not declare are kept in extensionObject and survive
 * reserialization.
 */
using System;

namespace ixteTro
{
  [Serializable]
  [ProtoBuf.ProtoContract(Name = @"endPauseResponse")]
  public class endPauseResponse : ProtoBuf.IExtensible
  {

    private MessageResponse _messageResponse;
    [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"messageResponse", DataFormat = ProtoBuf.DataFormat.Default)]
    public MessageResponse messageResponse
    {
      get { return _messageResponse;}
      set { _messageResponse = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
