/*
 * Protobuf-net message contracts for daily counters, quests, achievements, idle-scene results and
 * awards, carrying values and no logic. Some classes are used both on their own and nested.
 * S2CAlchemy, S2CDayCount and S2CSceneDayCount are top-level messages and also optional fields of
 * S2CDailyDataReset. PBAward is the element type here and in ConvoyProto.cs. The list-only classes
 * each wrap a single repeated field under tag 1. Each class carries an extension slot, so fields
 * with tags it does not know are kept across a read and write.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    /// <summary>
    /// Declares no fields. A fresh instance encodes to zero bytes; its only possible content is
    /// whatever the extension slot picked up when it was read.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CDailyAward")]
    public class S2CDailyAward : global::ProtoBuf.IExtensible
    {
        public S2CDailyAward() {}

        /// <summary>
        /// Null until unknown tags arrive or GetExtensionObject is called with createIfMissing
        /// true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Wraps a list of PBAward entries under tag 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CDailyAwardData")]
    public class S2CDailyAwardData : global::ProtoBuf.IExtensible
    {
        public S2CDailyAwardData() {}

        /// <summary>
        /// Getter-only and readonly, so protobuf-net adds to this existing list. Merging into a
        /// used instance appends, and duplicates are kept as separate entries.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBAward> _awards = new global::System.Collections.Generic.List<PBAward>();
        [global::ProtoBuf.ProtoMember(1, Name=@"awards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBAward> awards
        {
            get { return _awards; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Wraps a list of PBDailyCount entries.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CDailyCount")]
    public class S2CDailyCount : global::ProtoBuf.IExtensible
    {
        public S2CDailyCount() {}

        private readonly global::System.Collections.Generic.List<PBDailyCount> _daily_count = new global::System.Collections.Generic.List<PBDailyCount>();
        [global::ProtoBuf.ProtoMember(1, Name=@"daily_count", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBDailyCount> daily_count
        {
            get { return _daily_count; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Bundles three messages that are also sent on their own into one message. Each is optional
    /// and may be absent. For example, if only alchemy is set, only tag 1 is written, and the
    /// reader sees day_count and scene_day_count as null.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CDailyDataReset")]
    public class S2CDailyDataReset : global::ProtoBuf.IExtensible
    {
        public S2CDailyDataReset() {}

        /// <summary>
        /// Uses the same S2CAlchemy class sent standalone. Nested, its bytes are identical, only
        /// wrapped in a length prefix under tag 1.
        /// </summary>
        private S2CAlchemy _alchemy = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"alchemy", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public S2CAlchemy alchemy
        {
            get { return _alchemy; }
            set { _alchemy = value; }
        }

        /// <summary>
        /// Null is skipped on write and comes back null on read, so consumers must check before
        /// use.
        /// </summary>
        private S2CDayCount _day_count = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"day_count", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public S2CDayCount day_count
        {
            get { return _day_count; }
            set { _day_count = value; }
        }

        /// <summary>
        /// A nested message: if the incoming stream repeats tag 3, protobuf merge rules combine the
        /// parts into one instance rather than replacing it. For this type, that means the list
        /// entries are appended.
        /// </summary>
        private S2CSceneDayCount _scene_day_count = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"scene_day_count", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public S2CSceneDayCount scene_day_count
        {
            get { return _scene_day_count; }
            set { _scene_day_count = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Wraps a list of PBQuestState entries.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CDailyQuest")]
    public class S2CDailyQuest : global::ProtoBuf.IExtensible
    {
        public S2CDailyQuest() {}

        /// <summary>
        /// Entries keep their wire order. Nothing here checks for repeated quest_id values.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBQuestState> _quests = new global::System.Collections.Generic.List<PBQuestState>();
        [global::ProtoBuf.ProtoMember(1, Name=@"quests", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBQuestState> quests
        {
            get { return _quests; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Carries PBCount entries, the same element type as S2CSceneDayCount, but under its own
    /// contract name.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CDataCount")]
    public class S2CDataCount : global::ProtoBuf.IExtensible
    {
        public S2CDataCount() {}

        private readonly global::System.Collections.Generic.List<PBCount> _data_count = new global::System.Collections.Generic.List<PBCount>();
        [global::ProtoBuf.ProtoMember(1, Name=@"data_count", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBCount> data_count
        {
            get { return _data_count; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Sent standalone and also nested as S2CDailyDataReset.day_count.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CDayCount")]
    public class S2CDayCount : global::ProtoBuf.IExtensible
    {
        public S2CDayCount() {}

        /// <summary>
        /// Reading into a reused instance appends to this list rather than clearing it first.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBDayCount> _day_count = new global::System.Collections.Generic.List<PBDayCount>();
        [global::ProtoBuf.ProtoMember(1, Name=@"day_count", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBDayCount> day_count
        {
            get { return _day_count; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Also nested as S2CDailyDataReset.scene_day_count. The field tag here is 1, independent of
    /// the tag 3 it occupies in the parent.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CSceneDayCount")]
    public class S2CSceneDayCount : global::ProtoBuf.IExtensible
    {
        public S2CSceneDayCount() {}

        private readonly global::System.Collections.Generic.List<PBCount> _scene_day_count = new global::System.Collections.Generic.List<PBCount>();
        [global::ProtoBuf.ProtoMember(1, Name=@"scene_day_count", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBCount> scene_day_count
        {
            get { return _scene_day_count; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Three required ints, always written. No rule between use_count and max_count is enforced
    /// here; any ordering is up to whoever sets them.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CAlchemy")]
    public class S2CAlchemy : global::ProtoBuf.IExtensible
    {
        public S2CAlchemy() {}

        /// <summary>
        /// Required: written even when 0, so a reader always gets an explicit value.
        /// </summary>
        private int _max_count;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"max_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int max_count
        {
            get { return _max_count; }
            set { _max_count = value; }
        }

        private int _use_count;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"use_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int use_count
        {
            get { return _use_count; }
            set { _use_count = value; }
        }

        private int _money;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int money
        {
            get { return _money; }
            set { _money = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Five required ints followed by two repeated message fields.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CHang")]
    public class S2CHang : global::ProtoBuf.IExtensible
    {
        public S2CHang() {}

        private int _scene_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"scene_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int scene_id
        {
            get { return _scene_id; }
            set { _scene_id = value; }
        }

        private int _total_count;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"total_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int total_count
        {
            get { return _total_count; }
            set { _total_count = value; }
        }

        private int _action_count;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"action_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int action_count
        {
            get { return _action_count; }
            set { _action_count = value; }
        }

        /// <summary>
        /// interval and left_time are plain ints, and no unit is fixed by this class.
        /// </summary>
        private int _interval;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"interval", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int interval
        {
            get { return _interval; }
            set { _interval = value; }
        }

        private int _left_time;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int left_time
        {
            get { return _left_time; }
            set { _left_time = value; }
        }

        /// <summary>
        /// Tag 6 elements are PBHangAward. The list is filled by Add, so an instance reused for
        /// reading keeps its old entries.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBHangAward> _awards = new global::System.Collections.Generic.List<PBHangAward>();
        [global::ProtoBuf.ProtoMember(6, Name=@"awards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBHangAward> awards
        {
            get { return _awards; }
        }

        /// <summary>
        /// Each PBMonsterCount is stored as sent. Two entries with the same monster_id stay
        /// separate and are not summed.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBMonsterCount> _monster = new global::System.Collections.Generic.List<PBMonsterCount>();
        [global::ProtoBuf.ProtoMember(7, Name=@"monster", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBMonsterCount> monster
        {
            get { return _monster; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A pair of required ints, an id and a count, each written even when zero.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMonsterCount")]
    public class PBMonsterCount : global::ProtoBuf.IExtensible
    {
        public PBMonsterCount() {}

        private int _monster_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"monster_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int monster_id
        {
            get { return _monster_id; }
            set { _monster_id = value; }
        }

        private int _count;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Wraps a list of PBAchievement entries.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CAchievements")]
    public class S2CAchievements : global::ProtoBuf.IExtensible
    {
        public S2CAchievements() {}

        private readonly global::System.Collections.Generic.List<PBAchievement> _achievements = new global::System.Collections.Generic.List<PBAchievement>();
        [global::ProtoBuf.ProtoMember(1, Name=@"achievements", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBAchievement> achievements
        {
            get { return _achievements; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A required int id and a required long time.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBAchievement")]
    public class PBAchievement : global::ProtoBuf.IExtensible
    {
        public PBAchievement() {}

        private int _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// A long varint: a value of 1 takes one byte, a large positive value takes more, and a
        /// negative value takes ten.
        /// </summary>
        private long _time;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long time
        {
            get { return _time; }
            set { _time = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Two required ints plus an optional level.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBQuestState")]
    public class PBQuestState : global::ProtoBuf.IExtensible
    {
        public PBQuestState() {}

        private int _quest_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"quest_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int quest_id
        {
            get { return _quest_id; }
            set { _quest_id = value; }
        }

        private int _state;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }

        /// <summary>
        /// Because DefaultValue is 0, a level of 0 is not written. A missing tag 3 reads back as 0,
        /// so "no level" and "level 0" look the same to the reader.
        /// </summary>
        private int _level;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Declares no fields, so a fresh instance serializes to zero bytes. Any content comes only
    /// from unknown tags held in its extension slot.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBCondition")]
    public class PBCondition : global::ProtoBuf.IExtensible
    {
        public PBCondition() {}

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A shared award entry, used by S2CConvoyWrestEnd, S2CDailyAwardData and this file's other
    /// award lists.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBAward")]
    public class PBAward : global::ProtoBuf.IExtensible
    {
        public PBAward() {}

        private int _type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// param1 is a long while param2 is an int. Values outside the int range can travel only in
        /// param1, and assigning one to param2 would need a narrowing cast.
        /// </summary>
        private long _param1;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"param1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long param1
        {
            get { return _param1; }
            set { _param1 = value; }
        }

        private int _param2;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"param2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int param2
        {
            get { return _param2; }
            set { _param2 = value; }
        }

        /// <summary>
        /// Stores unknown tags seen on read, so data written by a schema with extra fields survives
        /// being read here and written out again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
