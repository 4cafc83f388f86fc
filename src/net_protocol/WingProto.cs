/*
 * Declares the protobuf-net message contracts for wing data, virtue upgrades and wing lights;
 * nothing here runs logic beyond holding values. Each class keeps private fields behind properties
 * tagged with a field number, and protobuf-net reads and writes a message through those
 * properties. PBVirtue and PBWingLight are only parts of other messages: S2CWingData carries lists
 * of both, S2CUpgradeVirtue carries one PBVirtue, and S2CRefreshHeaven carries a list of
 * PBWingLight. Each class implements IExtensible so that fields it does not declare are kept
 * rather than dropped when a message is read.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    /// <summary>
    /// The Name given to ProtoContract is the message name protobuf-net uses for the contract,
    /// independent of the C# class name; Serializable only concerns .NET runtime serialization and
    /// does not affect the protobuf encoding.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CWingData")]
    public class S2CWingData : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// protobuf-net builds each instance through this parameterless constructor and then
        /// assigns the members it reads, so removing it or adding required arguments stops
        /// deserialization.
        /// </summary>
        public S2CWingData() {}

        private int _level;
        /// <summary>
        /// Field numbers, not property names, identify values on the wire, so each number must stay
        /// the same on both ends. IsRequired = true makes protobuf-net write the value even when it
        /// equals the default, so a level of 0 is still sent. TwosComplement encodes the int as a
        /// plain varint: 1 takes one byte, but any negative value such as -1 takes ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        private int _godFeatherNum;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"godFeatherNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int godFeatherNum
        {
            get { return _godFeatherNum; }
            set { _godFeatherNum = value; }
        }

        private int _roleBody;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"roleBody", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int roleBody
        {
            get { return _roleBody; }
            set { _roleBody = value; }
        }

        private int _roleWeapon;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"roleWeapon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int roleWeapon
        {
            get { return _roleWeapon; }
            set { _roleWeapon = value; }
        }

        private int _displayWing;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"displayWing", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int displayWing
        {
            get { return _displayWing; }
            set { _displayWing = value; }
        }

        private bool _treble;
        /// <summary>
        /// A required bool is written even when false, as a one-byte varint holding 0 or 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"treble", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool treble
        {
            get { return _treble; }
            set { _treble = value; }
        }

        /// <summary>
        /// The list is created with the object and has no setter, so protobuf-net fills it through
        /// the getter by adding each item it reads. The property is therefore never null after
        /// construction. An empty list writes nothing for field 7, and reading into an object that
        /// already holds items adds to them rather than replacing them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBVirtue> _virtues = new global::System.Collections.Generic.List<PBVirtue>();
        [global::ProtoBuf.ProtoMember(7, Name=@"virtues", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBVirtue> virtues
        {
            get { return _virtues; }
        }

        private readonly global::System.Collections.Generic.List<PBWingLight> _lights = new global::System.Collections.Generic.List<PBWingLight>();
        [global::ProtoBuf.ProtoMember(8, Name=@"lights", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBWingLight> lights
        {
            get { return _lights; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Returns the store for fields the contract does not declare.
        /// Extensible.GetExtensionObject creates that store in the shared field only when
        /// createIfMissing is true and none exists, and otherwise returns what is stored, which can
        /// be null. Unknown fields kept there are written back out when the same object is
        /// serialized again.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"C2SUpgradeVirtue")]
    public class C2SUpgradeVirtue : global::ProtoBuf.IExtensible
    {
        public C2SUpgradeVirtue() {}

        private int _id;
        /// <summary>
        /// Field numbers are scoped to each message, so they start again at 1 here and do not
        /// conflict with the numbers in S2CWingData.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private bool _isUseDiamond;
        /// <summary>
        /// Being required, the flag is always written, so a receiver always sees an explicit false
        /// rather than a missing field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"isUseDiamond", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isUseDiamond
        {
            get { return _isUseDiamond; }
            set { _isUseDiamond = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CUpgradeVirtue")]
    public class S2CUpgradeVirtue : global::ProtoBuf.IExtensible
    {
        public S2CUpgradeVirtue() {}

        private PBVirtue _virtue = null;
        /// <summary>
        /// This is the one optional member in the file. It starts as null, and protobuf-net writes
        /// nothing for it while it stays null. A received message without field 1 leaves it null,
        /// so readers must check for null before using it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"virtue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PBVirtue virtue
        {
            get { return _virtue; }
            set { _virtue = value; }
        }

        private int _result;
        /// <summary>
        /// Required like the other ints, so a result of 0 is still written. This file gives no
        /// meaning to the individual values.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }

        private int _godFeatherNum;
        /// <summary>
        /// The same name and field type as godFeatherNum in S2CWingData, but a separate field of
        /// this message, so its number is 3 here, not 2.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"godFeatherNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int godFeatherNum
        {
            get { return _godFeatherNum; }
            set { _godFeatherNum = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CCollectGodLight")]
    public class S2CCollectGodLight : global::ProtoBuf.IExtensible
    {
        public S2CCollectGodLight() {}

        private int _lightId;
        /// <summary>
        /// All three members are required, so every instance carries a light id, an amount and the
        /// flag, even when they are 0 or false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"lightId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int lightId
        {
            get { return _lightId; }
            set { _lightId = value; }
        }

        private int _addNum;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"addNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int addNum
        {
            get { return _addNum; }
            set { _addNum = value; }
        }

        private bool _treble;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"treble", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool treble
        {
            get { return _treble; }
            set { _treble = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CRefreshHeaven")]
    public class S2CRefreshHeaven : global::ProtoBuf.IExtensible
    {
        public S2CRefreshHeaven() {}

        /// <summary>
        /// Field 1 here is a repeated list of PBWingLight, filled through the getter as in
        /// S2CWingData. An empty list sends no light entries at all, and only the required treble
        /// flag is written.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBWingLight> _lights = new global::System.Collections.Generic.List<PBWingLight>();
        [global::ProtoBuf.ProtoMember(1, Name=@"lights", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBWingLight> lights
        {
            get { return _lights; }
        }

        private bool _treble;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"treble", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool treble
        {
            get { return _treble; }
            set { _treble = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Nested inside S2CWingData.virtues and S2CUpgradeVirtue.virtue, where DataFormat.Default
    /// encodes it as a length-prefixed sub-message. Any change to its field numbers or types alters
    /// both of those messages.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBVirtue")]
    public class PBVirtue : global::ProtoBuf.IExtensible
    {
        public PBVirtue() {}

        private int _id;
        /// <summary>
        /// The four members are required, so each nested virtue always carries its id, level, point
        /// count and flag, even when they are 0 or false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private int _level;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        private int _godPoint;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"godPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int godPoint
        {
            get { return _godPoint; }
            set { _godPoint = value; }
        }

        private bool _bless;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"bless", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool bless
        {
            get { return _bless; }
            set { _bless = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Nested inside the lights lists of S2CWingData and S2CRefreshHeaven, so a change here reaches
    /// both messages.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBWingLight")]
    public class PBWingLight : global::ProtoBuf.IExtensible
    {
        public PBWingLight() {}

        private int _lightId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"lightId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int lightId
        {
            get { return _lightId; }
            set { _lightId = value; }
        }

        private int _state;
        /// <summary>
        /// The state is a plain int, and this file defines no set of allowed values for it; a
        /// required 0 is still written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
