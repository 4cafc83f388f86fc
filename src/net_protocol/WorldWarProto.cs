/*
 * Defines the world-war messages and the parts they nest. WorldS2CChangeUIData is the outer
 * message: a required state plus three optional sub-messages (lock_data, score_data,
 * ranking_data), each omitted by protobuf-net when null. Those sub-messages hold statues, rank
 * tables built from WorldS2CRankRow, war attributes and PlayerAttr values. Fields are matched by
 * tag number, not declaration order, so several classes declare a list first even though its tag
 * is higher. Every tag here is 15 or less, so each field key fits in one byte.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol{   
    /// <summary>
    /// Smallest message here: one required varint. Even a state of 0 yields a two-byte body, key
    /// 0x08 followed by value 0x00.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WorldS2CBind")]
    public class WorldS2CBind : global::ProtoBuf.IExtensible
    {
        private int _state;
        private global::ProtoBuf.IExtension extensionObject;
        public WorldS2CBind() {}
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }

        /// <summary>
        /// Each message keeps its own extension store; it is created only when asked for with
        /// createIfMissing set.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Per-player war record: nine required int counters under tags 1 to 9, then a nested
    /// PlayerAttr under tag 10 written as a length-prefixed sub-message. WorldS2CScoreUIData holds
    /// one of these and WorldS2CRankingUIData holds a list.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WorldS2CWarAttr")]
    public class WorldS2CWarAttr : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// All nine ints start at 0. Because they are required, a 0 is still sent rather than left
        /// out, so a reader cannot tell an unset counter from a real zero.
        /// </summary>
        private int _war_area_id;
        private int _score;
        private int _score_game_winner_streak;
        private int _ranking_game_group;
        private int _ranking_game_position;
        private int _ranking_game_order;
        private int _ranking_game_status;
        private int _ranking_game_win;
        private int _ranking_game_fail;
        /// <summary>
        /// Reference field with no initializer. It stays null until it is set or read from tag 10.
        /// </summary>
        private PlayerAttr _playerAttr;
        private global::ProtoBuf.IExtension extensionObject;
        public WorldS2CWarAttr() {}
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"war_area_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int war_area_id
        {
            get { return _war_area_id; }
            set { _war_area_id = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int score
        {
            get { return _score; }
            set { _score = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"score_game_winner_streak", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int score_game_winner_streak
        {
            get { return _score_game_winner_streak; }
            set { _score_game_winner_streak = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"ranking_game_group", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ranking_game_group
        {
            get { return _ranking_game_group; }
            set { _ranking_game_group = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"ranking_game_position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ranking_game_position
        {
            get { return _ranking_game_position; }
            set { _ranking_game_position = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"ranking_game_order", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ranking_game_order
        {
            get { return _ranking_game_order; }
            set { _ranking_game_order = value; }
        }

        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"ranking_game_status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ranking_game_status
        {
            get { return _ranking_game_status; }
            set { _ranking_game_status = value; }
        }

        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"ranking_game_win", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ranking_game_win
        {
            get { return _ranking_game_win; }
            set { _ranking_game_win = value; }
        }

        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"ranking_game_fail", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ranking_game_fail
        {
            get { return _ranking_game_fail; }
            set { _ranking_game_fail = value; }
        }

        /// <summary>
        /// Tag 10 has wire type 2, so its key byte is (10 &lt;&lt; 3) | 2 = 0x52, followed by the
        /// sub-message length.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"playerAttr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PlayerAttr playerAttr
        {
            get { return _playerAttr; }
            set { _playerAttr = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// One row of a rank table: a position, a value, a 64-bit object id and a name. WorldS2CRank
    /// uses it for both of its lists, and WorldS2cTitleRank uses it for its rows.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WorldS2CRankRow")]
    public class WorldS2CRankRow : global::ProtoBuf.IExtensible
    {
        private int _rank_index;
        private int _rank_value;
        /// <summary>
        /// A long varint holds ids beyond the int range. Negative ids still take ten bytes.
        /// </summary>
        private long _obj_id;
        private string _obj_name;
        private global::ProtoBuf.IExtension extensionObject;
        public WorldS2CRankRow() {}
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"rank_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rank_index
        {
            get { return _rank_index; }
            set { _rank_index = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"rank_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rank_value
        {
            get { return _rank_value; }
            set { _rank_value = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"obj_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long obj_id
        {
            get { return _obj_id; }
            set { _obj_id = value; }
        }

        /// <summary>
        /// Starts null; when read from the wire, it is a length-prefixed UTF-8 string.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"obj_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string obj_name
        {
            get { return _obj_name; }
            set { _obj_name = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Rank table with two separate lists of WorldS2CRankRow, rank_top10 under tag 1 and rank_self
    /// under tag 2, plus self_index and self_value as ints under tags 3 and 4. Nothing here caps
    /// rank_top10 at ten rows; it holds whatever count the sender wrote.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WorldS2CRank")]
    public class WorldS2CRank : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<WorldS2CRankRow> _rank_top10 = new global::System.Collections.Generic.List<WorldS2CRankRow>();
        [global::ProtoBuf.ProtoMember(1, Name=@"rank_top10", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<WorldS2CRankRow> rank_top10
        {
            get { return _rank_top10; }
        }

        /// <summary>
        /// A list rather than a single row, so it may hold zero, one or several rows; code reading
        /// it checks Count before indexing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<WorldS2CRankRow> _rank_self = new global::System.Collections.Generic.List<WorldS2CRankRow>();
        [global::ProtoBuf.ProtoMember(2, Name=@"rank_self", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<WorldS2CRankRow> rank_self
        {
            get { return _rank_self; }
        }

        /// <summary>
        /// Both ints are required, so they are sent even when 0. A self index of 0 therefore looks
        /// the same as one that was never set.
        /// </summary>
        private int _self_index;
        private int _self_value;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"self_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int self_index
        {
            get { return _self_index; }
            set { _self_index = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"self_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int self_value
        {
            get { return _self_value; }
            set { _self_value = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Groups rank rows under an int title. Tag 1 is title and tag 2 is rows, the reverse of
    /// declaration order. protobuf-net writes in tag order, so moving these members changes nothing
    /// on the wire, but renumbering a tag breaks compatibility with existing peers.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WorldS2cTitleRank")]
    public class WorldS2cTitleRank : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<WorldS2CRankRow> _rows = new global::System.Collections.Generic.List<WorldS2CRankRow>();
        [global::ProtoBuf.ProtoMember(2, Name=@"rows", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<WorldS2CRankRow> rows
        {
            get { return _rows; }
        }

        private int _title;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int title
        {
            get { return _title; }
            set { _title = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Wraps a list of WorldS2cTitleRank under tag 1, so each title arrives as one nested entry
    /// with its rows. Two entries with the same title stay as two items and are not merged.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WorldS2cTitleRankList")]
    public class WorldS2cTitleRankList : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<WorldS2cTitleRank> _ranks = new global::System.Collections.Generic.List<WorldS2cTitleRank>();
        [global::ProtoBuf.ProtoMember(1, Name=@"ranks", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<WorldS2cTitleRank> ranks
        {
            get { return _ranks; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Pairs a nested PlayerAttr with two ints, war_area and ranking, under tags 1 to 3.
    /// WorldS2CLockUIData carries a list of these.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WorldS2CStatues")]
    public class WorldS2CStatues : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Null until set or read from tag 1.
        /// </summary>
        private PlayerAttr _playerAttr;
        private int _war_area;
        private int _ranking;
        private global::ProtoBuf.IExtension extensionObject;
        public WorldS2CStatues() {}
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"playerAttr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PlayerAttr playerAttr
        {
            get { return _playerAttr; }
            set { _playerAttr = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"war_area", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int war_area
        {
            get { return _war_area; }
            set { _war_area = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"ranking", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ranking
        {
            get { return _ranking; }
            set { _ranking = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Holds a long role_id, an int countdown, two ints named can_support_award and can_rank_award,
    /// and a list of WorldS2CStatues. The list uses tag 3, between the ints at tags 2 and 4, even
    /// though it is declared first.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WorldS2CLockUIData")]
    public class WorldS2CLockUIData : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<WorldS2CStatues> _statues = new global::System.Collections.Generic.List<WorldS2CStatues>();
        [global::ProtoBuf.ProtoMember(3, Name=@"statues", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<WorldS2CStatues> statues
        {
            get { return _statues; }
        }

        /// <summary>
        /// role_id is a 64-bit varint, while every other scalar in this class is a 32-bit int.
        /// </summary>
        private long _role_id;
        private int _open_countdown;
        private int _can_support_award;
        private int _can_rank_award;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"open_countdown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int open_countdown
        {
            get { return _open_countdown; }
            set { _open_countdown = value; }
        }

        /// <summary>
        /// Sent as a plain int even when 0, so the reader gets the exact value written, including
        /// negatives.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"can_support_award", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int can_support_award
        {
            get { return _can_support_award; }
            set { _can_support_award = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"can_rank_award", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int can_rank_award
        {
            get { return _can_rank_award; }
            set { _can_rank_award = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Combines one WorldS2CWarAttr under tag 1, one WorldS2CRank under tag 2 and a list of
    /// WorldS2CFightResult under tag 3. The two nested messages are required and start null; the
    /// list starts empty and is appended to on read.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WorldS2CScoreUIData")]
    public class WorldS2CScoreUIData : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<WorldS2CFightResult> _fight_history = new global::System.Collections.Generic.List<WorldS2CFightResult>();
        [global::ProtoBuf.ProtoMember(3, Name=@"fight_history", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<WorldS2CFightResult> fight_history
        {
            get { return _fight_history; }
        }

        /// <summary>
        /// Both references start null, so code reading a freshly built instance has to check them
        /// before use.
        /// </summary>
        private WorldS2CWarAttr _worldwar_attr;
        private WorldS2CRank _score_rank;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"worldwar_attr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public WorldS2CWarAttr worldwar_attr
        {
            get { return _worldwar_attr; }
            set { _worldwar_attr = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"score_rank", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public WorldS2CRank score_rank
        {
            get { return _score_rank; }
            set { _score_rank = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Holds state and countdown ints, the player's PlayerAttr and an optional opponent PlayerAttr,
    /// a group and an order, a nested WorldS2CRank, two optional ints, and a list of
    /// WorldS2CWarAttr.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WorldS2CRankingUIData")]
    public class WorldS2CRankingUIData : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Tag 5 falls between oppo_attr at 4 and ranking_game_group at 6. It is declared first but
        /// written in tag order.
        /// </summary>
        private readonly global::System.Collections.Generic.List<WorldS2CWarAttr> _worldwar_attr = new global::System.Collections.Generic.List<WorldS2CWarAttr>();
        [global::ProtoBuf.ProtoMember(5, Name=@"worldwar_attr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<WorldS2CWarAttr> worldwar_attr
        {
            get { return _worldwar_attr; }
        }

        private int _state;
        private int _countdown;
        private PlayerAttr _player_attr;
        private PlayerAttr _oppo_attr;
        private int _ranking_game_group;
        private int _curr_order;
        private WorldS2CRank _score_rank;
        private int _support_shutdown;
        private int _ticket_num;
        private global::ProtoBuf.IExtension extensionObject;
        public WorldS2CRankingUIData() {}
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"countdown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int countdown
        {
            get { return _countdown; }
            set { _countdown = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"player_attr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PlayerAttr player_attr
        {
            get { return _player_attr; }
            set { _player_attr = value; }
        }

		/// <summary>
		/// Optional with DefaultValue(null): when oppo_attr is null, nothing is written for tag 4,
		/// and a reader that sees no tag 4 leaves the field null.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"oppo_attr", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
		public PlayerAttr oppo_attr
		{
			get { return _oppo_attr; }
			set { _oppo_attr = value; }
		}

        /// <summary>
        /// Same name as the field in WorldS2CWarAttr, but a separate value with its own tag (6
        /// here, 4 there).
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"ranking_game_group", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ranking_game_group
        {
            get { return _ranking_game_group; }
            set { _ranking_game_group = value; }
        }

        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"curr_order", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int curr_order
        {
            get { return _curr_order; }
            set { _curr_order = value; }
        }

        /// <summary>
        /// Required nested message, unlike oppo_attr. It starts null and is filled from tag 8 on
        /// read.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"score_rank", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public WorldS2CRank score_rank
        {
            get { return _score_rank; }
            set { _score_rank = value; }
        }

		/// <summary>
		/// Optional with default 0: protobuf-net skips the field when it is 0, and a missing field
		/// reads back as 0, so the reader sees absent and zero the same way. For example,
		/// support_shutdown = 0 adds no bytes, while 1 adds two: key 0x48, then 0x01.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"support_shutdown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int support_shutdown
		{
			get { return _support_shutdown; }
			set { _support_shutdown = value; }
		}

		/// <summary>
		/// Same rule as support_shutdown: ticket_num = 3 is sent as key 0x50 then 0x03, and 0 is
		/// left out.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"ticket_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ticket_num
		{
			get { return _ticket_num; }
			set { _ticket_num = value; }
		}
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Outer message with a required int state under tag 1 and three optional nested messages under
    /// tags 2 to 4. Each nested message is written only when non-null, so a sender can fill just
    /// one of them and the others cost no bytes. On read, any that did not arrive stay null.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WorldS2CChangeUIData")]
    public class WorldS2CChangeUIData : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Nothing in this class links state to which nested message is set, so readers check each
        /// of the three for null.
        /// </summary>
        private int _state;
        private WorldS2CLockUIData _lock_data;
        private WorldS2CScoreUIData _score_data;
        private WorldS2CRankingUIData _ranking_data;
        private global::ProtoBuf.IExtension extensionObject;
        public WorldS2CChangeUIData() {}
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }

		/// <summary>
		/// DefaultValue(null) with IsRequired false means a null lock_data is skipped on write
		/// instead of being sent as an empty sub-message.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(null)]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lock_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public WorldS2CLockUIData lock_data
		{
			get { return _lock_data; }
			set { _lock_data = value; }
		}

		/// <summary>
		/// Same optional rule as lock_data. When present, it is a length-prefixed
		/// WorldS2CScoreUIData under key byte 0x1A.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"score_data", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
		public WorldS2CScoreUIData score_data
		{
			get { return _score_data; }
			set { _score_data = value; }
		}

		/// <summary>
		/// Same optional rule, under tag 4. A WorldS2CRankingUIData set here carries its own
		/// required fields inside it.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(null)]
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"ranking_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public WorldS2CRankingUIData ranking_data
		{
			get { return _ranking_data; }
			set { _ranking_data = value; }
		}

        /// <summary>
        /// Extension store for the outer message only; each nested message holds its own unknown
        /// fields separately.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
