/*
 * Request message carrying only a list of 64-bit equipment ids under tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace ixteTro
{
	[Serializable, ProtoContract(Name=@"EquipReconverRequest")]
	public class EquipReconverRequest : IExtensible
	{
		/// <summary>
		/// Never null and filled in place. With no IsPacked setting, each id is written as its own
		/// varint entry, and duplicates are kept.
		/// </summary>
		private readonly List<long> _equipIds = new List<long>();
		
		[ProtoMember(1, Name=@"equipIds", DataFormat = DataFormat.TwosComplement)]
		public List<long> equipIds
		{
			get { return _equipIds; }
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
