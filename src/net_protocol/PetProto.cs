/*
 * Declares the protobuf-net contracts for pet data. S2CPet nests lists of PBPetQualifi and
 * PBPetSkillList, each skill list nests PBPetSkill entries, and S2CPetList gathers S2CPet entries
 * together with PBPetTraining rows. S2CPetSkillEmAc and S2CPetSkillInherit wrap whole S2CPet
 * values as optional nested messages. On the binary wire each member is identified by its
 * ProtoMember number, not its name, so renumbering breaks exchange with the peer while renaming
 * does not. Each class stores fields it does not recognise in its extension object, so they
 * survive a read followed by a rewrite.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    /// <summary>
    /// Holds one skill entry. All four members are required, so every serialized entry carries all
    /// four keys. Even with slot and skillItemId at 0 and both flags false, an entry takes eight
    /// bytes: one key byte plus one value byte per field.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBPetSkill")]
    public class PBPetSkill : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// protobuf-net needs a parameterless constructor to create instances while reading.
        /// Removing it or adding required arguments breaks deserialization of this contract.
        /// </summary>
        public PBPetSkill() {}

        private int _slot;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int slot
        {
            get { return _slot; }
            set { _slot = value; }
        }

        private int _skillItemId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"skillItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int skillItemId
        {
            get { return _skillItemId; }
            set { _skillItemId = value; }
        }

        private bool _isLocked;
        /// <summary>
        /// Bool members use the plain varint form. After the key byte (0x18 for field 3, 0x20 for
        /// field 4), true is written as 0x01 and false as 0x00.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"isLocked", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isLocked
        {
            get { return _isLocked; }
            set { _isLocked = value; }
        }

        private bool _enabled;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"enabled", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        /// <summary>
        /// Stores wire fields whose numbers match no ProtoMember in this class.
        /// Extensible.GetExtensionObject creates it on first need when createIfMissing is true.
        /// Writing the object back emits those fields again, so data from a peer with a wider
        /// layout is kept.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Groups PBPetSkill entries with two required scalars. The list at field 3 is unpacked: each
    /// skill is written as its own length-prefixed entry with key 0x1A, and an empty list writes
    /// nothing.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBPetSkillList")]
    public class PBPetSkillList : global::ProtoBuf.IExtensible
    {
        public PBPetSkillList() {}

        private bool _isActivited;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"isActivited", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isActivited
        {
            get { return _isActivited; }
            set { _isActivited = value; }
        }

        private int _luckyValue;
        /// <summary>
        /// luckyValue is a TwosComplement varint. Small positive values stay compact, but a
        /// negative value is sign-extended to 64 bits and always takes ten bytes. For example, 5
        /// encodes as 0x05, while -1 takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"luckyValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int luckyValue
        {
            get { return _luckyValue; }
            set { _luckyValue = value; }
        }

        /// <summary>
        /// The list is readonly and getter-only, so callers add to the existing list instead of
        /// assigning a new one. Deserializing into an instance that already has entries appends the
        /// new entries rather than replacing the old ones.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBPetSkill> _petSkill = new global::System.Collections.Generic.List<PBPetSkill>();
        [global::ProtoBuf.ProtoMember(3, Name=@"petSkill", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBPetSkill> petSkill
        {
            get { return _petSkill; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Pairs currQualifi with effectId, both required varints. S2CPet carries these as repeated
    /// field 5, and repeated entries keep the order in which the sender added them.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBPetQualifi")]
    public class PBPetQualifi : global::ProtoBuf.IExtensible
    {
        public PBPetQualifi() {}

        private int _currQualifi;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"currQualifi", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int currQualifi
        {
            get { return _currQualifi; }
            set { _currQualifi = value; }
        }

        private int _effectId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"effectId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int effectId
        {
            get { return _effectId; }
            set { _effectId = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Holds one training row. dbIndex here has the same name and encoding as S2CPet.dbIndex, but
    /// these classes hold no reference between a training row and a pet, so any matching on dbIndex
    /// happens outside them.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBPetTraining")]
    public class PBPetTraining : global::ProtoBuf.IExtensible
    {
        public PBPetTraining() {}

        private int _dbIndex;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"dbIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int dbIndex
        {
            get { return _dbIndex; }
            set { _dbIndex = value; }
        }

        private int _level;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        /// <summary>
        /// currPerc is a plain varint int. Values from 0 to 127 take one byte after the key 0x18,
        /// and values from 128 to 16383 take two.
        /// </summary>
        private int _currPerc;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"currPerc", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int currPerc
        {
            get { return _currPerc; }
            set { _currPerc = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Holds a full pet record: four required ints, then every PBPetQualifi as field 5 and every
    /// PBPetSkillList as field 6, each element length-delimited. Example: petId 7, dbIndex 0,
    /// petLevel 3, currExp 0 with both lists empty serializes to eight bytes, 08 07 10 00 18 03 20
    /// 00.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CPet")]
    public class S2CPet : global::ProtoBuf.IExtensible
    {
        public S2CPet() {}

        private int _petId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"petId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int petId
        {
            get { return _petId; }
            set { _petId = value; }
        }

        private int _dbIndex;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"dbIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int dbIndex
        {
            get { return _dbIndex; }
            set { _dbIndex = value; }
        }

        private int _petLevel;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"petLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int petLevel
        {
            get { return _petLevel; }
            set { _petLevel = value; }
        }

        private int _currExp;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"currExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int currExp
        {
            get { return _currExp; }
            set { _currExp = value; }
        }

        private readonly global::System.Collections.Generic.List<PBPetQualifi> _qualifi = new global::System.Collections.Generic.List<PBPetQualifi>();
        [global::ProtoBuf.ProtoMember(5, Name=@"qualifi", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBPetQualifi> qualifi
        {
            get { return _qualifi; }
        }

        /// <summary>
        /// Each PBPetSkillList is written as a separate field-6 entry (key 0x32) holding its own
        /// nested skills. The receiver gets the lists in the order they were added.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBPetSkillList> _petSkillList = new global::System.Collections.Generic.List<PBPetSkillList>();
        [global::ProtoBuf.ProtoMember(6, Name=@"petSkillList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBPetSkillList> petSkillList
        {
            get { return _petSkillList; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Only pet and training are repeated. equipPetId and displayPet are optional with a default of
    /// 0, so a 0 is left off the wire and reads back as 0 from the field initializer. The receiver
    /// therefore cannot tell an explicit 0 from an absent value.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CPetList")]
    public class S2CPetList : global::ProtoBuf.IExtensible
    {
        public S2CPetList() {}

        private readonly global::System.Collections.Generic.List<S2CPet> _pet = new global::System.Collections.Generic.List<S2CPet>();
        [global::ProtoBuf.ProtoMember(1, Name=@"pet", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<S2CPet> pet
        {
            get { return _pet; }
        }

        /// <summary>
        /// The initializer and the DefaultValue attribute must stay equal, because protobuf-net
        /// skips writing a value equal to DefaultValue and, when the field is absent, keeps
        /// whatever the initializer set. Example: equipPetId 5 is written as 0x10 0x05, while 0
        /// writes nothing.
        /// </summary>
        private int _equipPetId = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"equipPetId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int equipPetId
        {
            get { return _equipPetId; }
            set { _equipPetId = value; }
        }

        private int _displayPet = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"displayPet", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int displayPet
        {
            get { return _displayPet; }
            set { _displayPet = value; }
        }

        private readonly global::System.Collections.Generic.List<PBPetTraining> _training = new global::System.Collections.Generic.List<PBPetTraining>();
        [global::ProtoBuf.ProtoMember(4, Name=@"training", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBPetTraining> training
        {
            get { return _training; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Carries a required slot plus an optional nested S2CPet. When pet is null it is not written,
    /// and on the reading side pet stays null, so readers must check it before use.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CPetSkillEmAc")]
    public class S2CPetSkillEmAc : global::ProtoBuf.IExtensible
    {
        public S2CPetSkillEmAc() {}

        private int _slot;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int slot
        {
            get { return _slot; }
            set { _slot = value; }
        }

        /// <summary>
        /// A non-null pet is written as a length-delimited field with key 0x12, followed by the
        /// byte length of the whole S2CPet body.
        /// </summary>
        private S2CPet _pet = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pet", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public S2CPet pet
        {
            get { return _pet; }
            set { _pet = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Both pets are optional nested messages that default to null, so either or both can be
    /// missing after a read. An instance with neither set serializes to zero bytes, apart from any
    /// extension data.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CPetSkillInherit")]
    public class S2CPetSkillInherit : global::ProtoBuf.IExtensible
    {
        public S2CPetSkillInherit() {}

        private S2CPet _srcPet = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"srcPet", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public S2CPet srcPet
        {
            get { return _srcPet; }
            set { _srcPet = value; }
        }

        private S2CPet _destPet = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"destPet", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public S2CPet destPet
        {
            get { return _destPet; }
            set { _destPet = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
