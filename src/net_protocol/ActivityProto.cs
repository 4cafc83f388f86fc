/*
 * Defines protobuf-net message contracts: each class maps to the message named in its
 * ProtoContract attribute, and each property maps to the field number in its ProtoMember
 * attribute. Only those field numbers and the values reach the wire; property and Name strings do
 * not. Scalar members are plain backing fields with a getter and a setter. Repeated members are
 * read-only lists created with the object, which the serializer fills in place and callers fill
 * through Add. Every class also implements IExtensible through a lazily created store that can
 * keep data for field numbers the class does not declare.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace net_protocol
{
    /// <summary>
    /// PBActivity carries one activity id in field 1. The serializer builds it through the
    /// parameterless constructor and then assigns each field it reads.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBActivity")]
    public class PBActivity : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Kept public and parameterless because protobuf-net creates instances through it before
        /// filling fields; the field initializers are the only setup any of these classes get.
        /// </summary>
        public PBActivity() {}

        /// <summary>
        /// Defaults to 0, which is also what a reader sees if field 1 never arrives.
        /// </summary>
        private int _activity_id;
        /// <summary>
        /// IsRequired makes the serializer write field 1 even when it is 0. TwosComplement sends it
        /// as a plain varint: ids 0 to 127 take one byte, while any negative id takes ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"activity_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int activity_id
        {
            get { return _activity_id; }
            // A merge into an existing instance replaces this value through the setter rather than
            // combining with it, so the last field 1 read wins.
            set { _activity_id = value; }
        }

        /// <summary>
        /// Holds data for fields the contract does not declare; stays null until someone asks for
        /// it with createIfMissing true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Implemented explicitly, so it is reachable only through an IExtensible reference and not
        /// from the class's own public members.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // The field is passed by ref so the helper can create and store the extension object
            // on first demand; with createIfMissing false it hands back the current value, null if
            // none was made.
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A list of PBActivity entries in repeated field 1; a message with no entries and one whose
    /// field was left out read the same, as an empty list.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CActivity")]
    public class S2CActivity : global::ProtoBuf.IExtensible
    {
        public S2CActivity() {}

        /// <summary>
        /// Readonly and created here, so the list is never null. A deserializer appends each
        /// received entry, so merging twice into the same object adds to the entries already there
        /// instead of replacing them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBActivity> _activity = new global::System.Collections.Generic.List<PBActivity>();
        /// <summary>
        /// No IsRequired on a repeated field: an empty list writes nothing at all, not even the
        /// tag.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"activity", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBActivity> activity
        {
            // Getter only: callers change the contents, never the list object itself.
            get { return _activity; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Pairs an activity id with a scene id in fields 1 and 2; both are required and are written
    /// even when 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CActivityEnterScene")]
    public class S2CActivityEnterScene : global::ProtoBuf.IExtensible
    {
        public S2CActivityEnterScene() {}

        private int _activity_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"activity_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int activity_id
        {
            get { return _activity_id; }
            set { _activity_id = value; }
        }

        private int _scene_id;
        /// <summary>
        /// The number 2 identifies this member on the wire, not the name; renaming the property is
        /// harmless, but changing the number breaks agreement with any peer that reads tag 2.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"scene_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int scene_id
        {
            get { return _scene_id; }
            set { _scene_id = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Holds only the repeated awards field, so an instance with no awards serializes to zero
    /// bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CActivityOutScene")]
    public class S2CActivityOutScene : global::ProtoBuf.IExtensible
    {
        public S2CActivityOutScene() {}

        /// <summary>
        /// Each award is a nested message written with its own tag and length under field 1, in
        /// list order.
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
    /// Declares no fields. Whatever the sender puts in it lands in the extension store, and a fresh
    /// instance serializes to zero bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CActivityItemQueryResult")]
    public class S2CActivityItemQueryResult : global::ProtoBuf.IExtensible
    {
        public S2CActivityItemQueryResult() {}

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A list of the field-less results above. Each element is still written as a tag plus a zero
    /// length, so the list count matches the number of entries sent.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CActivityItemQueryResultList")]
    public class S2CActivityItemQueryResultList : global::ProtoBuf.IExtensible
    {
        public S2CActivityItemQueryResultList() {}

        private readonly global::System.Collections.Generic.List<S2CActivityItemQueryResult> _row = new global::System.Collections.Generic.List<S2CActivityItemQueryResult>();
        [global::ProtoBuf.ProtoMember(1, Name=@"row", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<S2CActivityItemQueryResult> row
        {
            get { return _row; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// An activity id, an item code and an item count in fields 1 to 3; only the code is optional.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBUserItemMinus")]
    public class PBUserItemMinus : global::ProtoBuf.IExtensible
    {
        public PBUserItemMinus() {}

        /// <summary>
        /// This activity_id is a long, while the other messages here use int. An int64 varint and
        /// an int32 varint are the same bytes for any value in int range, so the same number reads
        /// alike in either.
        /// </summary>
        private long _activity_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"activity_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long activity_id
        {
            get { return _activity_id; }
            set { _activity_id = value; }
        }

        /// <summary>
        /// Starts as the value its DefaultValue attribute declares, so a message without field 2
        /// and one that sends that value read the same.
        /// </summary>
        private string _item_code = "";
        /// <summary>
        /// Because this member is not required, protobuf-net skips writing it when it equals the
        /// declared default; only a different code puts field 2 on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"item_code", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string item_code
        {
            get { return _item_code; }
            set { _item_code = value; }
        }

        private int _item_num;
        /// <summary>
        /// Required like activity_id, so a count of 0 still travels, as two bytes: the tag and the
        /// zero.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"item_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int item_num
        {
            get { return _item_num; }
            set { _item_num = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// One subject with its amount. Both are required ints, so every entry takes at least four
    /// bytes even when both are 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBBalance")]
    public class PBBalance : global::ProtoBuf.IExtensible
    {
        public PBBalance() {}

        private int _subject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"subject", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int subject
        {
            get { return _subject; }
            set { _subject = value; }
        }

        private int _amount;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"amount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int amount
        {
            get { return _amount; }
            set { _amount = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Wraps PBBalance entries in repeated field 1. The list keeps them in the order they were
    /// read, because each one is appended as it arrives.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CBalance")]
    public class S2CBalance : global::ProtoBuf.IExtensible
    {
        public S2CBalance() {}

        private readonly global::System.Collections.Generic.List<PBBalance> _balance = new global::System.Collections.Generic.List<PBBalance>();
        [global::ProtoBuf.ProtoMember(1, Name=@"balance", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBBalance> balance
        {
            get { return _balance; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Another field-less message. Its only use here is as the element type of the list below.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CEarlyActivityData")]
    public class S2CEarlyActivityData : global::ProtoBuf.IExtensible
    {
        public S2CEarlyActivityData() {}

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CEarlyActivityDataList")]
    public class S2CEarlyActivityDataList : global::ProtoBuf.IExtensible
    {
        public S2CEarlyActivityDataList() {}

        /// <summary>
        /// An entry with no data is still written, as a tag and a zero length, so a reader sees as
        /// many entries as were sent.
        /// </summary>
        private readonly global::System.Collections.Generic.List<S2CEarlyActivityData> _data = new global::System.Collections.Generic.List<S2CEarlyActivityData>();
        [global::ProtoBuf.ProtoMember(1, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<S2CEarlyActivityData> data
        {
            get { return _data; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Declares no members. An instance serializes to zero bytes, and any fields it receives go to
    /// the extension store.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CGiftGet")]
    public class S2CGiftGet : global::ProtoBuf.IExtensible
    {
        public S2CGiftGet() {}

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Also field-less; it differs from its neighbours only by the contract name given in its
    /// ProtoContract attribute.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CKoreaSnsAward")]
    public class S2CKoreaSnsAward : global::ProtoBuf.IExtensible
    {
        public S2CKoreaSnsAward() {}

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Field-less as well; nothing in the class tells it apart from other empty messages on the
    /// wire.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CKoreaSnsSendList")]
    public class S2CKoreaSnsSendList : global::ProtoBuf.IExtensible
    {
        public S2CKoreaSnsSendList() {}

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// One gift id with its count, in fields 1 and 2, both always written.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBNewYearGift")]
    public class PBNewYearGift : global::ProtoBuf.IExtensible
    {
        public PBNewYearGift() {}

        private int _giftId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"giftId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int giftId
        {
            get { return _giftId; }
            set { _giftId = value; }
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
    /// A list of the gift entries above in repeated field 1; an empty list sends no bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CNewYearGift")]
    public class S2CNewYearGift : global::ProtoBuf.IExtensible
    {
        public S2CNewYearGift() {}

        private readonly global::System.Collections.Generic.List<PBNewYearGift> _gifts = new global::System.Collections.Generic.List<PBNewYearGift>();
        [global::ProtoBuf.ProtoMember(1, Name=@"gifts", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBNewYearGift> gifts
        {
            get { return _gifts; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A duration, two repeated int lists and a prayed value, in fields 1 to 4.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CLakessPrice")]
    public class S2CLakessPrice : global::ProtoBuf.IExtensible
    {
        public S2CLakessPrice() {}

        private int _duration;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"duration", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int duration
        {
            get { return _duration; }
            set { _duration = value; }
        }

        /// <summary>
        /// The int lists are not marked packed, so each element is written with its own tag, and a
        /// reader rebuilds them in the order sent.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _lakessId = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(2, Name=@"lakessId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> lakessId
        {
            get { return _lakessId; }
        }

        /// <summary>
        /// lakessId and price are separate lists; nothing in this class keeps their lengths equal
        /// or pairs their entries by index.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _price = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(3, Name=@"price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> price
        {
            get { return _price; }
        }

        private int _prayed;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"prayed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int prayed
        {
            get { return _prayed; }
            set { _prayed = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// One day's awards for one id. It is the element type of S2CLakessAwards, so the nesting runs
    /// from S2CLakessAwards through this message to PBAward.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CLakessDailyAwards")]
    public class S2CLakessDailyAwards : global::ProtoBuf.IExtensible
    {
        public S2CLakessDailyAwards() {}

        private int _lakessId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"lakessId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int lakessId
        {
            get { return _lakessId; }
            set { _lakessId = value; }
        }

        private int _day;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int day
        {
            get { return _day; }
            set { _day = value; }
        }

        private int _available;
        /// <summary>
        /// A plain required int; the message sets no range or meaning for it beyond that.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"available", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int available
        {
            get { return _available; }
            set { _available = value; }
        }

        private readonly global::System.Collections.Generic.List<PBAward> _awards = new global::System.Collections.Generic.List<PBAward>();
        [global::ProtoBuf.ProtoMember(4, Name=@"awards", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
    /// A list of the daily award messages above; each entry carries its own nested award list.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CLakessAwards")]
    public class S2CLakessAwards : global::ProtoBuf.IExtensible
    {
        public S2CLakessAwards() {}

        private readonly global::System.Collections.Generic.List<S2CLakessDailyAwards> _awards = new global::System.Collections.Generic.List<S2CLakessDailyAwards>();
        [global::ProtoBuf.ProtoMember(1, Name=@"awards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<S2CLakessDailyAwards> awards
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
    /// Uses the same field numbers and types for lakessId (1) and day (2) as S2CLakessDailyAwards.
    /// Reading one message's bytes as the other fills these two fields alike, and fields 3 and 4 go
    /// to the extension store.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CLakessAwardIncome")]
    public class S2CLakessAwardIncome : global::ProtoBuf.IExtensible
    {
        public S2CLakessAwardIncome() {}

        private int _lakessId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"lakessId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int lakessId
        {
            get { return _lakessId; }
            set { _lakessId = value; }
        }

        private int _day;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int day
        {
            get { return _day; }
            set { _day = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Seven required ints, all written even at 0. With every field at 0 the message still takes 14
    /// bytes: one tag byte and one zero byte for each of fields 1 to 7.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CAuthurMap")]
    public class S2CAuthurMap : global::ProtoBuf.IExtensible
    {
        public S2CAuthurMap() {}

        private int _awardId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"awardId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int awardId
        {
            get { return _awardId; }
            set { _awardId = value; }
        }

        private int _count;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }

        /// <summary>
        /// Fields are written in tag order, so awardValue follows count and precedes dam, whatever
        /// order they are set in.
        /// </summary>
        private int _awardValue;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"awardValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int awardValue
        {
            get { return _awardValue; }
            set { _awardValue = value; }
        }

        private int _dam;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"dam", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int dam
        {
            get { return _dam; }
            set { _dam = value; }
        }

        private int _buff;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"buff", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int buff
        {
            get { return _buff; }
            set { _buff = value; }
        }

        private int _buffAward;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"buffAward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int buffAward
        {
            get { return _buffAward; }
            set { _buffAward = value; }
        }

        private int _endBatch;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"endBatch", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int endBatch
        {
            get { return _endBatch; }
            set { _endBatch = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// An item id with a long count in fields 1 and 2.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CAuthurMapAward")]
    public class S2CAuthurMapAward : global::ProtoBuf.IExtensible
    {
        public S2CAuthurMapAward() {}

        private int _item_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }

        private long _item_count;
        /// <summary>
        /// A long, so a count beyond int's range still arrives whole, as a varint of up to ten
        /// bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"item_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long item_count
        {
            get { return _item_count; }
            set { _item_count = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Five required ints in fields 1 to 5, all sent even when 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CAuthurMapRecoveryNotify")]
    public class S2CAuthurMapRecoveryNotify : global::ProtoBuf.IExtensible
    {
        public S2CAuthurMapRecoveryNotify() {}

        /// <summary>
        /// Held as an int rather than a bool, so the message itself accepts any value here, not
        /// only 0 and 1.
        /// </summary>
        private int _isBigBoat;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"isBigBoat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int isBigBoat
        {
            get { return _isBigBoat; }
            set { _isBigBoat = value; }
        }

        private int _life;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"life", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int life
        {
            get { return _life; }
            set { _life = value; }
        }

        private int _buff;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"buff", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int buff
        {
            get { return _buff; }
            set { _buff = value; }
        }

        private int _position;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int position
        {
            get { return _position; }
            set { _position = value; }
        }

        private int _recovery;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"recovery", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int recovery
        {
            get { return _recovery; }
            set { _recovery = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A battle number in field 1 and a list of awards in field 2. The number is always written,
    /// while the list adds nothing when empty.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CSceneBattleAward")]
    public class S2CSceneBattleAward : global::ProtoBuf.IExtensible
    {
        public S2CSceneBattleAward() {}

        private int _battle;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"battle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int battle
        {
            get { return _battle; }
            set { _battle = value; }
        }

        private readonly global::System.Collections.Generic.List<PBAward> _awards = new global::System.Collections.Generic.List<PBAward>();
        [global::ProtoBuf.ProtoMember(2, Name=@"awards", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
    /// A list of scene awards, an int flag and two floats, in fields 1 to 4.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2CScenePassed")]
    public class S2CScenePassed : global::ProtoBuf.IExtensible
    {
        public S2CScenePassed() {}

        private readonly global::System.Collections.Generic.List<PBAward> _sceneAwards = new global::System.Collections.Generic.List<PBAward>();
        [global::ProtoBuf.ProtoMember(1, Name=@"sceneAwards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBAward> sceneAwards
        {
            get { return _sceneAwards; }
        }

        private int _isAwarded;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"isAwarded", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int isAwarded
        {
            get { return _isAwarded; }
            set { _isAwarded = value; }
        }

        private float _extra;
        /// <summary>
        /// FixedSize is the 32-bit protobuf wire type: four value bytes plus a one-byte tag,
        /// whatever the value, so 0 and 1.5 cost the same five bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"extra", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float extra
        {
            get { return _extra; }
            set { _extra = value; }
        }

        private float _sprite_exp_multiple;
        /// <summary>
        /// Also required and fixed-size, so the two floats add ten bytes to every message even when
        /// both are 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"sprite_exp_multiple", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float sprite_exp_multiple
        {
            get { return _sprite_exp_multiple; }
            set { _sprite_exp_multiple = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A scene id with its star count, in fields 1 and 2, both always written.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBPassSceneInfo")]
    public class PBPassSceneInfo : global::ProtoBuf.IExtensible
    {
        public PBPassSceneInfo() {}

        private int _scene_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"scene_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int scene_id
        {
            get { return _scene_id; }
            set { _scene_id = value; }
        }

        private int _star;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int star
        {
            get { return _star; }
            set { _star = value; }
        }

        /// <summary>
        /// Same lazily filled extension store as every other class in this namespace; it stays null
        /// unless unknown fields arrive or someone asks for it.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
