/*
 * SendCoinResponse is a protobuf-net message of nine int balances, from cardSoul under tag 1 to
 * prestige under tag 9, with no status member. Every member is required, so all nine are written
 * as varints on each serialisation, even when zero. Unknown tags from a peer are kept in the
 * extension object and written back out.
 */
using System;
using ProtoBuf;

namespace ixteTro {
    /// <summary>
    /// Tags 1 to 9 are the wire identity of these fields; changing or reusing a number breaks
    /// reading by any peer that uses the old numbering.
    /// </summary>
    [Serializable, ProtoContract(Name = @"SendCoinResponse")]
    public class SendCoinResponse : IExtensible {

        private int _cardSoul;
        /// <summary>
        /// Varint encoding: a cardSoul of 150 takes two bytes, and any negative value takes ten
        /// because int is sign-extended to 64 bits.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"cardSoul", DataFormat = DataFormat.TwosComplement)]
        public int cardSoul {
            get { return _cardSoul; }
            set { _cardSoul = value; }
        }

        private int _diamond;
        [ProtoMember(2, IsRequired = true, Name = @"diamond", DataFormat = DataFormat.TwosComplement)]
        public int diamond {
            get { return _diamond; }
            set { _diamond = value; }
        }

        private int _dailyStrength;
        [ProtoMember(3, IsRequired = true, Name = @"dailyStrength", DataFormat = DataFormat.TwosComplement)]
        public int dailyStrength {
            get { return _dailyStrength; }
            set { _dailyStrength = value; }
        }

        private int _hammer;
        [ProtoMember(4, IsRequired = true, Name = @"hammer", DataFormat = DataFormat.TwosComplement)]
        public int hammer {
            get { return _hammer; }
            set { _hammer = value; }
        }

        private int _equipStone;
        [ProtoMember(5, IsRequired = true, Name = @"equipStone", DataFormat = DataFormat.TwosComplement)]
        public int equipStone {
            get { return _equipStone; }
            set { _equipStone = value; }
        }

        private int _honor;
        [ProtoMember(6, IsRequired = true, Name = @"honor", DataFormat = DataFormat.TwosComplement)]
        public int honor {
            get { return _honor; }
            set { _honor = value; }
        }

        private int _wraithStone;
        [ProtoMember(7, IsRequired = true, Name = @"wraithStone", DataFormat = DataFormat.TwosComplement)]
        public int wraithStone {
            get { return _wraithStone; }
            set { _wraithStone = value; }
        }

        private int _ladderStone;
        [ProtoMember(8, IsRequired = true, Name = @"ladderStone", DataFormat = DataFormat.TwosComplement)]
        public int ladderStone {
            get { return _ladderStone; }
            set { _ladderStone = value; }
        }

        private int _prestige;
        [ProtoMember(9, IsRequired = true, Name = @"prestige", DataFormat = DataFormat.TwosComplement)]
        public int prestige {
            get { return _prestige; }
            set { _prestige = value; }
        }

        /// <summary>
        /// Stores fields whose tags match none of the nine members; it stays null until
        /// GetExtensionObject is asked to create it.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
