#pragma warning disable 414, 3021
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace GameDef
{
    /// <summary>
    /// protobuf-net identifies each member on the wire only by the number in its ProtoMember
    /// attribute, so properties can be renamed without touching encoded data. Changing or reusing a
    /// number makes bytes encoded earlier decode into a different field.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name = @"DBCounter")]
    public class DBCounter : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Adds nothing beyond the field initializers. All scalars start unset, all sub-messages
        /// start null and no extension object exists, so serializing a fresh instance writes no
        /// fields.
        /// </summary>
        public DBCounter()
        {
        }

        /// <summary>
        /// null marks guid as unset. Any non-null string, even an empty one, counts as set and is
        /// written. The guid getter cannot show this difference because it turns null into an empty
        /// string.
        /// </summary>
        private string _guid = default(string);
        /// <summary>
        /// Tag 1 in the default string format is written as length-prefixed UTF-8. A set empty
        /// string still costs two bytes: the one-byte key plus a zero length.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string guid
        {
            // Callers never receive null from this getter, so reading an unset guid and a guid set
            // to an empty string give the same result.
            get { return _guid ?? string.Empty; }
            // Assigning null clears presence here, unlike the int properties, whose setters can
            // only mark a field present.
            set { _guid = value; }
        }

        /// <summary>
        /// Browsable(false) hides the flag from property grids, and XmlIgnore keeps XmlSerializer
        /// from writing it as an element of its own. Its name still follows the Specified pattern.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Xml.Serialization.XmlIgnore]
        public bool guidSpecified
        {
            // Reads presence from the backing field rather than from guid, because the public
            // getter never returns null.
            get { return _guid != null; }
            set
            {
                // Acts only when the requested state differs from the current one. With _guid null
                // and value true, true == true, so _guid becomes this.guid, which is string.Empty.
                // With _guid holding a value and value true, true == false, so nothing changes.
                // With value false and a value present, false == false, so _guid becomes null.
                if (value == (_guid == null))
                    _guid = value ? this.guid : (string)null;
            }
        }
        /// <summary>
        /// Private, but still found by reflection through its name. Renaming guid without also
        /// renaming this method and Resetguid breaks that name match.
        /// </summary>
        private bool ShouldSerializeguid() { return guidSpecified; }
        /// <summary>
        /// Clears guid to unset by going through guidSpecified, which nulls the backing field only
        /// when a value is present.
        /// </summary>
        private void Resetguid() { guidSpecified = false; }

        /// <summary>
        /// null means refreshday was never set or has been cleared. The int? default keeps a new
        /// message from writing tag 2.
        /// </summary>
        private int? _refreshday = default(int?);
        /// <summary>
        /// TwosComplement writes the int as a plain varint. Values 0 to 127 take one byte after the
        /// key, while any negative value takes ten bytes because it is sign-extended to 64 bits.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"refreshday", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int refreshday
        {
            // Returns 0 both when the field is unset and when it was set to 0. Only
            // refreshdaySpecified tells these two cases apart.
            get { return _refreshday ?? default(int); }
            // Every assignment marks the field present, including 0. After refreshday = 0,
            // refreshdaySpecified reads true and tag 2 is written with value 0. This setter cannot
            // clear the field; refreshdaySpecified = false or Resetrefreshday does that.
            set { _refreshday = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool refreshdaySpecified
        {
            get { return _refreshday != null; }
            set
            {
                // Setting true on an unset field stores the current getter result, 0, so the field
                // becomes present with 0. Setting true on a field already holding 7 leaves the 7
                // untouched.
                if (value == (_refreshday == null))
                    _refreshday = value ? this.refreshday : (int?)null;
            }
        }
        /// <summary>
        /// The serializer asks this to decide whether to emit tag 2. A value equal to the int
        /// default is still emitted as long as it was set.
        /// </summary>
        private bool ShouldSerializerefreshday() { return refreshdaySpecified; }
        private void Resetrefreshday() { refreshdaySpecified = false; }

        /// <summary>
        /// refreshweek repeats the nullable layout of refreshday under tag 3, with its own
        /// independent backing field.
        /// </summary>
        private int? _refreshweek = default(int?);
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"refreshweek", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int refreshweek
        {
            get { return _refreshweek ?? default(int); }
            set { _refreshweek = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool refreshweekSpecified
        {
            get { return _refreshweek != null; }
            set
            {
                // With _refreshweek at 3, setting the flag false takes this branch (false ==
                // false) and nulls the field, so tag 3 is dropped on the next write.
                if (value == (_refreshweek == null))
                    _refreshweek = value ? this.refreshweek : (int?)null;
            }
        }
        private bool ShouldSerializerefreshweek() { return refreshweekSpecified; }
        private void Resetrefreshweek() { refreshweekSpecified = false; }

        private int? _talkfreenum = default(int?);
        /// <summary>
        /// Tag 4 is the last of the low block. Tags 1 to 15 encode their field key in a single
        /// byte.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name = @"talkfreenum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int talkfreenum
        {
            // The setter applies no range check, so negative values are stored and written as
            // given.
            get { return _talkfreenum ?? default(int); }
            set { _talkfreenum = value; }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.Xml.Serialization.XmlIgnore]
        public bool talkfreenumSpecified
        {
            get { return _talkfreenum != null; }
            set
            {
                if (value == (_talkfreenum == null))
                    _talkfreenum = value ? this.talkfreenum : (int?)null;
            }
        }
        private bool ShouldSerializetalkfreenum() { return talkfreenumSpecified; }
        private void Resettalkfreenum() { talkfreenumSpecified = false; }

        /// <summary>
        /// coin_amount starts at tag 101. Tags only need to be unique within this message, so the
        /// jump from 4 to 101 is legal.
        /// </summary>
        private int? _coin_amount = default(int?);
        /// <summary>
        /// Tag 101 needs a two-byte key: (101 &lt;&lt; 3) | 0 = 808, which is above 127 and so
        /// spans two varint bytes. The same holds for every tag from 16 up to 2047 in this class.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(101, IsRequired = false, Name = @"coin_amount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int coin_amount
        {
            get { return _coin_amount ?? default(int); }
            // Compound updates read through the 0 fallback. For an unset field, coin_amount += 5
            // yields 5 and marks it present. Adding past int.MaxValue wraps to a negative value in
            // an unchecked context, which then encodes as ten bytes.
            set { _coin_amount = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool coin_amountSpecified
        {
            get { return _coin_amount != null; }
            set
            {
                if (value == (_coin_amount == null))
                    _coin_amount = value ? this.coin_amount : (int?)null;
            }
        }
        private bool ShouldSerializecoin_amount() { return coin_amountSpecified; }
        private void Resetcoin_amount() { coin_amountSpecified = false; }

        /// <summary>
        /// Tags 201 to 213 form one contiguous block of thirteen int fields. They all share the
        /// same nullable, Specified, ShouldSerialize and Reset layout.
        /// </summary>
        private int? _sport_keep_win = default(int?);
        [global::ProtoBuf.ProtoMemberAttribute(201, IsRequired = false, Name = @"sport_keep_win", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sport_keep_win
        {
            get { return _sport_keep_win ?? default(int); }
            set { _sport_keep_win = value; }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.Xml.Serialization.XmlIgnore]
        public bool sport_keep_winSpecified
        {
            get { return _sport_keep_win != null; }
            set
            {
                // Setting sport_keep_winSpecified to true twice changes the field only the first
                // time. On the second call, _sport_keep_win is 0 rather than null, so value ==
                // (false) fails and nothing happens.
                if (value == (_sport_keep_win == null))
                    _sport_keep_win = value ? this.sport_keep_win : (int?)null;
            }
        }
        private bool ShouldSerializesport_keep_win() { return sport_keep_winSpecified; }
        private void Resetsport_keep_win() { sport_keep_winSpecified = false; }

        /// <summary>
        /// Tag 202 has storage separate from unlmtdef_rank_order, babel_rank_order and
        /// hero30s_rank_order. The class keeps no link or ordering between them.
        /// </summary>
        private int? _sport_rank_order = default(int?);
        [global::ProtoBuf.ProtoMemberAttribute(202, IsRequired = false, Name = @"sport_rank_order", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sport_rank_order
        {
            get { return _sport_rank_order ?? default(int); }
            set { _sport_rank_order = value; }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.Xml.Serialization.XmlIgnore]
        public bool sport_rank_orderSpecified
        {
            get { return _sport_rank_order != null; }
            set
            {
                if (value == (_sport_rank_order == null))
                    _sport_rank_order = value ? this.sport_rank_order : (int?)null;
            }
        }
        private bool ShouldSerializesport_rank_order() { return sport_rank_orderSpecified; }
        private void Resetsport_rank_order() { sport_rank_orderSpecified = false; }

        private int? _sport_score = default(int?);
        [global::ProtoBuf.ProtoMemberAttribute(203, IsRequired = false, Name = @"sport_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sport_score
        {
            // Reading sport_score on a message that never carried tag 203 yields 0 rather than
            // throwing, because the getter falls back instead of reading .Value.
            get { return _sport_score ?? default(int); }
            set { _sport_score = value; }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.Xml.Serialization.XmlIgnore]
        public bool sport_scoreSpecified
        {
            get { return _sport_score != null; }
            set
            {
                if (value == (_sport_score == null))
                    _sport_score = value ? this.sport_score : (int?)null;
            }
        }
        private bool ShouldSerializesport_score() { return sport_scoreSpecified; }
        private void Resetsport_score() { sport_scoreSpecified = false; }

        /// <summary>
        /// Holds a 32-bit signed int. Any value the caller derives from a wider type must be
        /// narrowed before assignment, because values above int.MaxValue do not fit.
        /// </summary>
        private int? _sport_score_time = default(int?);
        [global::ProtoBuf.ProtoMemberAttribute(204, IsRequired = false, Name = @"sport_score_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sport_score_time
        {
            get { return _sport_score_time ?? default(int); }
            set { _sport_score_time = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool sport_score_timeSpecified
        {
            get { return _sport_score_time != null; }
            set
            {
                if (value == (_sport_score_time == null))
                    _sport_score_time = value ? this.sport_score_time : (int?)null;
            }
        }
        private bool ShouldSerializesport_score_time() { return sport_score_timeSpecified; }
        private void Resetsport_score_time() { sport_score_timeSpecified = false; }

        /// <summary>
        /// Like the fields at tags 206 and 207, this is a plain int with no unit conversion in this
        /// class. Whatever the caller stores is written as-is.
        /// </summary>
        private int? _sport_join_tick = default(int?);
        [global::ProtoBuf.ProtoMemberAttribute(205, IsRequired = false, Name = @"sport_join_tick", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sport_join_tick
        {
            get { return _sport_join_tick ?? default(int); }
            set { _sport_join_tick = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool sport_join_tickSpecified
        {
            get { return _sport_join_tick != null; }
            set
            {
                if (value == (_sport_join_tick == null))
                    _sport_join_tick = value ? this.sport_join_tick : (int?)null;
            }
        }
        /// <summary>
        /// Returning false here is what keeps tag 205 out of the output while _sport_join_tick is
        /// null.
        /// </summary>
        private bool ShouldSerializesport_join_tick() { return sport_join_tickSpecified; }
        private void Resetsport_join_tick() { sport_join_tickSpecified = false; }

        private int? _sport_win_tick = default(int?);
        [global::ProtoBuf.ProtoMemberAttribute(206, IsRequired = false, Name = @"sport_win_tick", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sport_win_tick
        {
            get { return _sport_win_tick ?? default(int); }
            set { _sport_win_tick = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool sport_win_tickSpecified
        {
            get { return _sport_win_tick != null; }
            set
            {
                if (value == (_sport_win_tick == null))
                    _sport_win_tick = value ? this.sport_win_tick : (int?)null;
            }
        }
        private bool ShouldSerializesport_win_tick() { return sport_win_tickSpecified; }
        private void Resetsport_win_tick() { sport_win_tickSpecified = false; }

        private int? _sport_use_tick = default(int?);
        [global::ProtoBuf.ProtoMemberAttribute(207, IsRequired = false, Name = @"sport_use_tick", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sport_use_tick
        {
            get { return _sport_use_tick ?? default(int); }
            set { _sport_use_tick = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool sport_use_tickSpecified
        {
            get { return _sport_use_tick != null; }
            set
            {
                if (value == (_sport_use_tick == null))
                    _sport_use_tick = value ? this.sport_use_tick : (int?)null;
            }
        }
        private bool ShouldSerializesport_use_tick() { return sport_use_tickSpecified; }
        private void Resetsport_use_tick() { sport_use_tickSpecified = false; }

        /// <summary>
        /// Tags 208 to 210 and 211 to 213 are six separate ints. Nothing in this class ties one of
        /// them to another.
        /// </summary>
        private int? _sport_reward_day_order = default(int?);
        [global::ProtoBuf.ProtoMemberAttribute(208, IsRequired = false, Name = @"sport_reward_day_order", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sport_reward_day_order
        {
            get { return _sport_reward_day_order ?? default(int); }
            set { _sport_reward_day_order = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool sport_reward_day_orderSpecified
        {
            get { return _sport_reward_day_order != null; }
            set
            {
                if (value == (_sport_reward_day_order == null))
                    _sport_reward_day_order = value ? this.sport_reward_day_order : (int?)null;
            }
        }
        /// <summary>
        /// Private, so outside callers cannot call it directly. sport_reward_day_orderSpecified
        /// gives the same answer publicly.
        /// </summary>
        private bool ShouldSerializesport_reward_day_order() { return sport_reward_day_orderSpecified; }
        private void Resetsport_reward_day_order() { sport_reward_day_orderSpecified = false; }

        private int? _sport_reward_week_order = default(int?);
        [global::ProtoBuf.ProtoMemberAttribute(209, IsRequired = false, Name = @"sport_reward_week_order", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sport_reward_week_order
        {
            get { return _sport_reward_week_order ?? default(int); }
            set { _sport_reward_week_order = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool sport_reward_week_orderSpecified
        {
            get { return _sport_reward_week_order != null; }
            set
            {
                if (value == (_sport_reward_week_order == null))
                    _sport_reward_week_order = value ? this.sport_reward_week_order : (int?)null;
            }
        }
        private bool ShouldSerializesport_reward_week_order() { return sport_reward_week_orderSpecified; }
        private void Resetsport_reward_week_order() { sport_reward_week_orderSpecified = false; }

        private int? _sport_reward_join_order = default(int?);
        [global::ProtoBuf.ProtoMemberAttribute(210, IsRequired = false, Name = @"sport_reward_join_order", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sport_reward_join_order
        {
            get { return _sport_reward_join_order ?? default(int); }
            set { _sport_reward_join_order = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool sport_reward_join_orderSpecified
        {
            get { return _sport_reward_join_order != null; }
            set
            {
                if (value == (_sport_reward_join_order == null))
                    _sport_reward_join_order = value ? this.sport_reward_join_order : (int?)null;
            }
        }
        private bool ShouldSerializesport_reward_join_order() { return sport_reward_join_orderSpecified; }
        private void Resetsport_reward_join_order() { sport_reward_join_orderSpecified = false; }

        private int? _sport_reward_day_state = default(int?);
        [global::ProtoBuf.ProtoMemberAttribute(211, IsRequired = false, Name = @"sport_reward_day_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sport_reward_day_state
        {
            get { return _sport_reward_day_state ?? default(int); }
            set { _sport_reward_day_state = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool sport_reward_day_stateSpecified
        {
            get { return _sport_reward_day_state != null; }
            set
            {
                if (value == (_sport_reward_day_state == null))
                    _sport_reward_day_state = value ? this.sport_reward_day_state : (int?)null;
            }
        }
        private bool ShouldSerializesport_reward_day_state() { return sport_reward_day_stateSpecified; }
        private void Resetsport_reward_day_state() { sport_reward_day_stateSpecified = false; }

        private int? _sport_reward_week_state = default(int?);
        [global::ProtoBuf.ProtoMemberAttribute(212, IsRequired = false, Name = @"sport_reward_week_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sport_reward_week_state
        {
            get { return _sport_reward_week_state ?? default(int); }
            set { _sport_reward_week_state = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool sport_reward_week_stateSpecified
        {
            get { return _sport_reward_week_state != null; }
            set
            {
                // Setting sport_reward_week_stateSpecified = false on an already unset field does
                // nothing, since false == (true) is false.
                if (value == (_sport_reward_week_state == null))
                    _sport_reward_week_state = value ? this.sport_reward_week_state : (int?)null;
            }
        }
        private bool ShouldSerializesport_reward_week_state() { return sport_reward_week_stateSpecified; }
        private void Resetsport_reward_week_state() { sport_reward_week_stateSpecified = false; }

        private int? _sport_reward_join_state = default(int?);
        [global::ProtoBuf.ProtoMemberAttribute(213, IsRequired = false, Name = @"sport_reward_join_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sport_reward_join_state
        {
            get { return _sport_reward_join_state ?? default(int); }
            set { _sport_reward_join_state = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool sport_reward_join_stateSpecified
        {
            get { return _sport_reward_join_state != null; }
            set
            {
                if (value == (_sport_reward_join_state == null))
                    _sport_reward_join_state = value ? this.sport_reward_join_state : (int?)null;
            }
        }
        private bool ShouldSerializesport_reward_join_state() { return sport_reward_join_stateSpecified; }
        /// <summary>
        /// After this, the next write omits tag 213 and the getter reads 0.
        /// </summary>
        private void Resetsport_reward_join_state() { sport_reward_join_stateSpecified = false; }

        /// <summary>
        /// Tags 301 to 303 form the unlmtdef block, laid out like the 200 block.
        /// </summary>
        private int? _unlmtdef_rank_order = default(int?);
        [global::ProtoBuf.ProtoMemberAttribute(301, IsRequired = false, Name = @"unlmtdef_rank_order", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int unlmtdef_rank_order
        {
            get { return _unlmtdef_rank_order ?? default(int); }
            set { _unlmtdef_rank_order = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool unlmtdef_rank_orderSpecified
        {
            get { return _unlmtdef_rank_order != null; }
            set
            {
                if (value == (_unlmtdef_rank_order == null))
                    _unlmtdef_rank_order = value ? this.unlmtdef_rank_order : (int?)null;
            }
        }
        private bool ShouldSerializeunlmtdef_rank_order() { return unlmtdef_rank_orderSpecified; }
        private void Resetunlmtdef_rank_order() { unlmtdef_rank_orderSpecified = false; }

        private int? _unlmtdef_keep_kill = default(int?);
        [global::ProtoBuf.ProtoMemberAttribute(302, IsRequired = false, Name = @"unlmtdef_keep_kill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int unlmtdef_keep_kill
        {
            get { return _unlmtdef_keep_kill ?? default(int); }
            set { _unlmtdef_keep_kill = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool unlmtdef_keep_killSpecified
        {
            get { return _unlmtdef_keep_kill != null; }
            set
            {
                if (value == (_unlmtdef_keep_kill == null))
                    _unlmtdef_keep_kill = value ? this.unlmtdef_keep_kill : (int?)null;
            }
        }
        private bool ShouldSerializeunlmtdef_keep_kill() { return unlmtdef_keep_killSpecified; }
        private void Resetunlmtdef_keep_kill() { unlmtdef_keep_killSpecified = false; }

        /// <summary>
        /// unlmtdef_passnum and babel_passnum at tag 403 are distinct fields with separate backing
        /// storage.
        /// </summary>
        private int? _unlmtdef_passnum = default(int?);
        [global::ProtoBuf.ProtoMemberAttribute(303, IsRequired = false, Name = @"unlmtdef_passnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int unlmtdef_passnum
        {
            get { return _unlmtdef_passnum ?? default(int); }
            set { _unlmtdef_passnum = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool unlmtdef_passnumSpecified
        {
            get { return _unlmtdef_passnum != null; }
            set
            {
                if (value == (_unlmtdef_passnum == null))
                    _unlmtdef_passnum = value ? this.unlmtdef_passnum : (int?)null;
            }
        }
        private bool ShouldSerializeunlmtdef_passnum() { return unlmtdef_passnumSpecified; }
        private void Resetunlmtdef_passnum() { unlmtdef_passnumSpecified = false; }

        /// <summary>
        /// Tags 401 to 403 make up the babel block, each an optional TwosComplement int.
        /// </summary>
        private int? _babel_rank_order = default(int?);
        [global::ProtoBuf.ProtoMemberAttribute(401, IsRequired = false, Name = @"babel_rank_order", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int babel_rank_order
        {
            get { return _babel_rank_order ?? default(int); }
            set { _babel_rank_order = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool babel_rank_orderSpecified
        {
            get { return _babel_rank_order != null; }
            set
            {
                if (value == (_babel_rank_order == null))
                    _babel_rank_order = value ? this.babel_rank_order : (int?)null;
            }
        }
        private bool ShouldSerializebabel_rank_order() { return babel_rank_orderSpecified; }
        private void Resetbabel_rank_order() { babel_rank_orderSpecified = false; }

        /// <summary>
        /// This field is independent of kill_monster at tag 701, which keeps per-type amounts in
        /// its own list.
        /// </summary>
        private int? _babel_kill_amount = default(int?);
        [global::ProtoBuf.ProtoMemberAttribute(402, IsRequired = false, Name = @"babel_kill_amount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int babel_kill_amount
        {
            get { return _babel_kill_amount ?? default(int); }
            set { _babel_kill_amount = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool babel_kill_amountSpecified
        {
            get { return _babel_kill_amount != null; }
            set
            {
                if (value == (_babel_kill_amount == null))
                    _babel_kill_amount = value ? this.babel_kill_amount : (int?)null;
            }
        }
        private bool ShouldSerializebabel_kill_amount() { return babel_kill_amountSpecified; }
        private void Resetbabel_kill_amount() { babel_kill_amountSpecified = false; }

        private int? _babel_passnum = default(int?);
        [global::ProtoBuf.ProtoMemberAttribute(403, IsRequired = false, Name = @"babel_passnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int babel_passnum
        {
            get { return _babel_passnum ?? default(int); }
            set { _babel_passnum = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool babel_passnumSpecified
        {
            get { return _babel_passnum != null; }
            set
            {
                if (value == (_babel_passnum == null))
                    _babel_passnum = value ? this.babel_passnum : (int?)null;
            }
        }
        private bool ShouldSerializebabel_passnum() { return babel_passnumSpecified; }
        private void Resetbabel_passnum() { babel_passnumSpecified = false; }

        /// <summary>
        /// Tags 501 and 502 form the smallest block, with two fields.
        /// </summary>
        private int? _hero30s_rank_order = default(int?);
        [global::ProtoBuf.ProtoMemberAttribute(501, IsRequired = false, Name = @"hero30s_rank_order", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int hero30s_rank_order
        {
            get { return _hero30s_rank_order ?? default(int); }
            set { _hero30s_rank_order = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool hero30s_rank_orderSpecified
        {
            get { return _hero30s_rank_order != null; }
            set
            {
                if (value == (_hero30s_rank_order == null))
                    _hero30s_rank_order = value ? this.hero30s_rank_order : (int?)null;
            }
        }
        private bool ShouldSerializehero30s_rank_order() { return hero30s_rank_orderSpecified; }
        private void Resethero30s_rank_order() { hero30s_rank_orderSpecified = false; }

        /// <summary>
        /// The setter stores whatever is assigned without comparing it to the current value. Any
        /// rule about keeping a larger value has to be applied by the caller before setting it.
        /// </summary>
        private int? _hero30s_dmg_max = default(int?);
        [global::ProtoBuf.ProtoMemberAttribute(502, IsRequired = false, Name = @"hero30s_dmg_max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int hero30s_dmg_max
        {
            get { return _hero30s_dmg_max ?? default(int); }
            set { _hero30s_dmg_max = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool hero30s_dmg_maxSpecified
        {
            get { return _hero30s_dmg_max != null; }
            set
            {
                if (value == (_hero30s_dmg_max == null))
                    _hero30s_dmg_max = value ? this.hero30s_dmg_max : (int?)null;
            }
        }
        private bool ShouldSerializehero30s_dmg_max() { return hero30s_dmg_maxSpecified; }
        private void Resethero30s_dmg_max() { hero30s_dmg_maxSpecified = false; }

        /// <summary>
        /// Sub-message fields use a plain reference rather than a Specified pair, so null means
        /// absent. DefaultValue(null) tells the serializer that null is the default to skip.
        /// </summary>
        private DBCounter.GemList _gemsynt = null;
        /// <summary>
        /// Tag 601 is written as a length-delimited nested GemList. A non-null GemList with no gems
        /// is still written as a zero-length entry and reads back as a non-null, empty GemList.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(601, IsRequired = false, Name = @"gemsynt", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public DBCounter.GemList gemsynt
        {
            // Returns null until the field is assigned or read from a message containing tag 601.
            // Callers must therefore create a GemList before adding to gemsynt.gem.
            get { return _gemsynt; }
            set { _gemsynt = value; }
        }

        /// <summary>
        /// gemsynt, gempickup and gemmallbuy share the GemList type but hold separate references.
        /// Assigning one instance to two of them makes both properties share a single list, and
        /// serialization then writes those gems under both tags.
        /// </summary>
        private DBCounter.GemList _gempickup = null;
        [global::ProtoBuf.ProtoMemberAttribute(602, IsRequired = false, Name = @"gempickup", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public DBCounter.GemList gempickup
        {
            get { return _gempickup; }
            set { _gempickup = value; }
        }

        private DBCounter.GemList _gemmallbuy = null;
        [global::ProtoBuf.ProtoMemberAttribute(603, IsRequired = false, Name = @"gemmallbuy", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public DBCounter.GemList gemmallbuy
        {
            get { return _gemmallbuy; }
            set { _gemmallbuy = value; }
        }

        /// <summary>
        /// A scalar at tag 604 sits among the GemList tags 601 to 603. Tag numbers impose no
        /// grouping on the wire.
        /// </summary>
        private int? _glodequip_gainnum = default(int?);
        [global::ProtoBuf.ProtoMemberAttribute(604, IsRequired = false, Name = @"glodequip_gainnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int glodequip_gainnum
        {
            get { return _glodequip_gainnum ?? default(int); }
            set { _glodequip_gainnum = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool glodequip_gainnumSpecified
        {
            get { return _glodequip_gainnum != null; }
            set
            {
                if (value == (_glodequip_gainnum == null))
                    _glodequip_gainnum = value ? this.glodequip_gainnum : (int?)null;
            }
        }
        private bool ShouldSerializeglodequip_gainnum() { return glodequip_gainnumSpecified; }
        private void Resetglodequip_gainnum() { glodequip_gainnumSpecified = false; }

        /// <summary>
        /// Tag 701 nests a KillMonster, whose list holds type and amount records. null means the
        /// sub-message is absent.
        /// </summary>
        private DBCounter.KillMonster _kill_monster = null;
        [global::ProtoBuf.ProtoMemberAttribute(701, IsRequired = false, Name = @"kill_monster", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public DBCounter.KillMonster kill_monster
        {
            get { return _kill_monster; }
            set { _kill_monster = value; }
        }

        /// <summary>
        /// Tag 702 is a separate int. Nothing in this class derives it from the entries in
        /// kill_monster.
        /// </summary>
        private int? _day_killmonster_num = default(int?);
        [global::ProtoBuf.ProtoMemberAttribute(702, IsRequired = false, Name = @"day_killmonster_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int day_killmonster_num
        {
            get { return _day_killmonster_num ?? default(int); }
            set { _day_killmonster_num = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool day_killmonster_numSpecified
        {
            get { return _day_killmonster_num != null; }
            set
            {
                if (value == (_day_killmonster_num == null))
                    _day_killmonster_num = value ? this.day_killmonster_num : (int?)null;
            }
        }
        private bool ShouldSerializeday_killmonster_num() { return day_killmonster_numSpecified; }
        private void Resetday_killmonster_num() { day_killmonster_numSpecified = false; }

        /// <summary>
        /// Tag 802 carries the GateList. Like the other message fields, it is null until assigned
        /// or read.
        /// </summary>
        private DBCounter.GateList _gatelist = null;
        [global::ProtoBuf.ProtoMemberAttribute(802, IsRequired = false, Name = @"gatelist", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public DBCounter.GateList gatelist
        {
            get { return _gatelist; }
            set { _gatelist = value; }
        }

        /// <summary>
        /// The backing field _Forge keeps the capital F of the property Forge. Tag 901 holds an
        /// EquipForge message.
        /// </summary>
        private DBCounter.EquipForge _Forge = null;
        [global::ProtoBuf.ProtoMemberAttribute(901, IsRequired = false, Name = @"Forge", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public DBCounter.EquipForge Forge
        {
            get { return _Forge; }
            set { _Forge = value; }
        }

        /// <summary>
        /// Tag 950 is the highest in DBCounter and still takes a two-byte key: 950 &lt;&lt; 3 =
        /// 7600, which is below 16384.
        /// </summary>
        private int? _friendlove = default(int?);
        [global::ProtoBuf.ProtoMemberAttribute(950, IsRequired = false, Name = @"friendlove", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int friendlove
        {
            get { return _friendlove ?? default(int); }
            set { _friendlove = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool friendloveSpecified
        {
            get { return _friendlove != null; }
            set
            {
                if (value == (_friendlove == null))
                    _friendlove = value ? this.friendlove : (int?)null;
            }
        }
        private bool ShouldSerializefriendlove() { return friendloveSpecified; }
        private void Resetfriendlove() { friendloveSpecified = false; }

        /// <summary>
        /// Holds fields read from the wire whose tags this class does not declare, so they can be
        /// written back out. It stays null until such a field arrives or a caller asks for it to be
        /// created.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit IExtensible implementation used by protobuf-net. With createIfMissing false it
        /// can return null when nothing is stored. With true, the Extensible helper allocates the
        /// store and saves it through the ref parameter.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }


        /// <summary>
        /// Message wrapping a single repeated Gate field. DBCounter.gatelist is either null or
        /// holds one of these with an ordered list of gates.
        /// </summary>
        [global::System.Serializable]
        [global::ProtoBuf.ProtoContract(Name = @"GateList")]
        public class GateList : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// readonly and created inline, so gate is never null. Reading into an instance that
            /// already holds gates appends to them rather than replacing them, following protobuf
            /// merge rules for repeated fields.
            /// </summary>
            private readonly global::System.Collections.Generic.List<DBCounter.GateList.Gate> _gate = new global::System.Collections.Generic.List<DBCounter.GateList.Gate>();
            /// <summary>
            /// Not packed, so each Gate goes out as its own tag-1 length-delimited entry in list
            /// order and comes back in the same order. Entries with the same id are kept as
            /// separate records.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, Name = @"gate", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<DBCounter.GateList.Gate> gate
            {
                // Getter only, so the list cannot be swapped for another. Callers change its
                // contents with Add, Remove or Clear.
                get { return _gate; }
            }

            /// <summary>
            /// Unknown-field store kept per GateList instance, separate from the one on DBCounter.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

            /// <summary>
            /// One gate record with three optional ints at tags 1 to 3. These are numbered
            /// independently of DBCounter's tags because each message has its own tag space.
            /// </summary>
            [global::System.Serializable]
            [global::ProtoBuf.ProtoContract(Name = @"Gate")]
            public class Gate : global::ProtoBuf.IExtensible
            {
                private int? _id = default(int?);
                [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
                public int id
                {
                    // An unset id reads 0, so several entries that never received an id all appear
                    // as id 0.
                    get { return _id ?? default(int); }
                    set { _id = value; }
                }

                [global::System.Xml.Serialization.XmlIgnore]
                [global::System.ComponentModel.Browsable(false)]
                public bool idSpecified
                {
                    get { return _id != null; }
                    set
                    {
                        if (value == (_id == null))
                            _id = value ? this.id : (int?)null;
                    }
                }
                private bool ShouldSerializeid() { return idSpecified; }
                private void Resetid() { idSpecified = false; }

                private int? _lv = default(int?);
                [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
                public int lv
                {
                    get { return _lv ?? default(int); }
                    set { _lv = value; }
                }

                [global::System.Xml.Serialization.XmlIgnore]
                [global::System.ComponentModel.Browsable(false)]
                public bool lvSpecified
                {
                    get { return _lv != null; }
                    set
                    {
                        if (value == (_lv == null))
                            _lv = value ? this.lv : (int?)null;
                    }
                }
                private bool ShouldSerializelv() { return lvSpecified; }
                private void Resetlv() { lvSpecified = false; }

                /// <summary>
                /// Chapter keeps its capital letter both in C# and in the ProtoMember Name.
                /// </summary>
                private int? _Chapter = default(int?);
                [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"Chapter", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
                public int Chapter
                {
                    get { return _Chapter ?? default(int); }
                    set { _Chapter = value; }
                }

                [global::System.Xml.Serialization.XmlIgnore]
                [global::System.ComponentModel.Browsable(false)]
                public bool ChapterSpecified
                {
                    get { return _Chapter != null; }
                    set
                    {
                        if (value == (_Chapter == null))
                            _Chapter = value ? this.Chapter : (int?)null;
                    }
                }
                private bool ShouldSerializeChapter() { return ChapterSpecified; }
                private void ResetChapter() { ChapterSpecified = false; }

                private global::ProtoBuf.IExtension extensionObject;
                global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
            }
        }

        /// <summary>
        /// Same shape as GateList but holding Gem records. DBCounter uses this type for three
        /// different fields.
        /// </summary>
        [global::System.Serializable]
        [global::ProtoBuf.ProtoContract(Name = @"GemList")]
        public class GemList : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Never null. Gems keep the order in which they were added or read, and nothing here
            /// combines two entries with the same gemlev.
            /// </summary>
            private readonly global::System.Collections.Generic.List<DBCounter.GemList.Gem> _gem = new global::System.Collections.Generic.List<DBCounter.GemList.Gem>();
            [global::ProtoBuf.ProtoMember(1, Name = @"gem", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<DBCounter.GemList.Gem> gem
            {
                get { return _gem; }
            }

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

            /// <summary>
            /// A Gem pairs gemlev at tag 1 with gemnum at tag 2, each optional on its own.
            /// </summary>
            [global::System.Serializable]
            [global::ProtoBuf.ProtoContract(Name = @"Gem")]
            public class Gem : global::ProtoBuf.IExtensible
            {
                private int? _gemlev = default(int?);
                [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"gemlev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
                public int gemlev
                {
                    // When gemlev was set but gemnum was not, the encoded record carries only tag
                    // 1. Reading it back gives gemnum 0 with gemnumSpecified false.
                    get { return _gemlev ?? default(int); }
                    set { _gemlev = value; }
                }

                [global::System.Xml.Serialization.XmlIgnore]
                [global::System.ComponentModel.Browsable(false)]
                public bool gemlevSpecified
                {
                    get { return _gemlev != null; }
                    set
                    {
                        if (value == (_gemlev == null))
                            _gemlev = value ? this.gemlev : (int?)null;
                    }
                }
                private bool ShouldSerializegemlev() { return gemlevSpecified; }
                private void Resetgemlev() { gemlevSpecified = false; }

                private int? _gemnum = default(int?);
                [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"gemnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
                public int gemnum
                {
                    get { return _gemnum ?? default(int); }
                    set { _gemnum = value; }
                }

                [global::System.Xml.Serialization.XmlIgnore]
                [global::System.ComponentModel.Browsable(false)]
                public bool gemnumSpecified
                {
                    get { return _gemnum != null; }
                    set
                    {
                        if (value == (_gemnum == null))
                            _gemnum = value ? this.gemnum : (int?)null;
                    }
                }
                private bool ShouldSerializegemnum() { return gemnumSpecified; }
                private void Resetgemnum() { gemnumSpecified = false; }

                private global::ProtoBuf.IExtension extensionObject;
                global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
            }
        }

        /// <summary>
        /// Message holding the repeated Monster list under tag 1, used by DBCounter.kill_monster.
        /// </summary>
        [global::System.Serializable]
        [global::ProtoBuf.ProtoContract(Name = @"KillMonster")]
        public class KillMonster : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// This list is the only storage, so finding the entry for a given type means a linear
            /// scan. Reading more data into the same instance appends further entries.
            /// </summary>
            private readonly global::System.Collections.Generic.List<DBCounter.KillMonster.Monster> _monster = new global::System.Collections.Generic.List<DBCounter.KillMonster.Monster>();
            [global::ProtoBuf.ProtoMember(1, Name = @"monster", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<DBCounter.KillMonster.Monster> monster
            {
                get { return _monster; }
            }

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

            /// <summary>
            /// One monster record with an optional type at tag 1 and an optional amount at tag 2.
            /// </summary>
            [global::System.Serializable]
            [global::ProtoBuf.ProtoContract(Name = @"Monster")]
            public class Monster : global::ProtoBuf.IExtensible
            {
                private int? _type = default(int?);
                [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
                public int type
                {
                    // type is an ordinary identifier in C#, not a keyword, so the property needs
                    // no escaping.
                    get { return _type ?? default(int); }
                    set { _type = value; }
                }

                [global::System.Xml.Serialization.XmlIgnore]
                [global::System.ComponentModel.Browsable(false)]
                public bool typeSpecified
                {
                    get { return _type != null; }
                    set
                    {
                        if (value == (_type == null))
                            _type = value ? this.type : (int?)null;
                    }
                }
                private bool ShouldSerializetype() { return typeSpecified; }
                private void Resettype() { typeSpecified = false; }

                private int? _amount = default(int?);
                [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"amount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
                public int amount
                {
                    get { return _amount ?? default(int); }
                    set { _amount = value; }
                }

                [global::System.Xml.Serialization.XmlIgnore]
                [global::System.ComponentModel.Browsable(false)]
                public bool amountSpecified
                {
                    get { return _amount != null; }
                    set
                    {
                        // Clearing amount through amountSpecified = false leaves type as it was.
                        // The two fields switch on and off independently.
                        if (value == (_amount == null))
                            _amount = value ? this.amount : (int?)null;
                    }
                }
                private bool ShouldSerializeamount() { return amountSpecified; }
                private void Resetamount() { amountSpecified = false; }

                private global::ProtoBuf.IExtension extensionObject;
                global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
            }
        }

        /// <summary>
        /// A flat message of eight optional ints at tags 1 to 8, with no lists. DBCounter.Forge
        /// holds at most one of these.
        /// </summary>
        [global::System.Serializable]
        [global::ProtoBuf.ProtoContract(Name = @"EquipForge")]
        public class EquipForge : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// All eight fields fall in tags 1 to 8, so each set field costs one key byte plus its
            /// varint value.
            /// </summary>
            private int? _main_num = default(int?);
            [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"main_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int main_num
            {
                get { return _main_num ?? default(int); }
                set { _main_num = value; }
            }

            [global::System.Xml.Serialization.XmlIgnore]
            [global::System.ComponentModel.Browsable(false)]
            public bool main_numSpecified
            {
                get { return _main_num != null; }
                set
                {
                    if (value == (_main_num == null))
                        _main_num = value ? this.main_num : (int?)null;
                }
            }
            private bool ShouldSerializemain_num() { return main_numSpecified; }
            private void Resetmain_num() { main_numSpecified = false; }

            private int? _sub_num = default(int?);
            [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"sub_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int sub_num
            {
                get { return _sub_num ?? default(int); }
                set { _sub_num = value; }
            }

            [global::System.Xml.Serialization.XmlIgnore]
            [global::System.ComponentModel.Browsable(false)]
            public bool sub_numSpecified
            {
                get { return _sub_num != null; }
                set
                {
                    if (value == (_sub_num == null))
                        _sub_num = value ? this.sub_num : (int?)null;
                }
            }
            private bool ShouldSerializesub_num() { return sub_numSpecified; }
            private void Resetsub_num() { sub_numSpecified = false; }

            private int? _head_num = default(int?);
            [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"head_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int head_num
            {
                get { return _head_num ?? default(int); }
                set { _head_num = value; }
            }

            [global::System.Xml.Serialization.XmlIgnore]
            [global::System.ComponentModel.Browsable(false)]
            public bool head_numSpecified
            {
                get { return _head_num != null; }
                set
                {
                    // Like the other flags in this class, it only changes storage when switching
                    // between set and unset. A head_num of 4 stays 4 when the flag is set to true.
                    if (value == (_head_num == null))
                        _head_num = value ? this.head_num : (int?)null;
                }
            }
            private bool ShouldSerializehead_num() { return head_numSpecified; }
            private void Resethead_num() { head_numSpecified = false; }

            private int? _body_num = default(int?);
            [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name = @"body_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int body_num
            {
                get { return _body_num ?? default(int); }
                set { _body_num = value; }
            }

            [global::System.Xml.Serialization.XmlIgnore]
            [global::System.ComponentModel.Browsable(false)]
            public bool body_numSpecified
            {
                get { return _body_num != null; }
                set
                {
                    if (value == (_body_num == null))
                        _body_num = value ? this.body_num : (int?)null;
                }
            }
            private bool ShouldSerializebody_num() { return body_numSpecified; }
            private void Resetbody_num() { body_numSpecified = false; }

            private int? _cloak_num = default(int?);
            [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name = @"cloak_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int cloak_num
            {
                get { return _cloak_num ?? default(int); }
                set { _cloak_num = value; }
            }

            [global::System.Xml.Serialization.XmlIgnore]
            [global::System.ComponentModel.Browsable(false)]
            public bool cloak_numSpecified
            {
                get { return _cloak_num != null; }
                set
                {
                    if (value == (_cloak_num == null))
                        _cloak_num = value ? this.cloak_num : (int?)null;
                }
            }
            private bool ShouldSerializecloak_num() { return cloak_numSpecified; }
            private void Resetcloak_num() { cloak_numSpecified = false; }

            private int? _neck_num = default(int?);
            [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name = @"neck_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int neck_num
            {
                get { return _neck_num ?? default(int); }
                set { _neck_num = value; }
            }

            [global::System.Xml.Serialization.XmlIgnore]
            [global::System.ComponentModel.Browsable(false)]
            public bool neck_numSpecified
            {
                get { return _neck_num != null; }
                set
                {
                    if (value == (_neck_num == null))
                        _neck_num = value ? this.neck_num : (int?)null;
                }
            }
            private bool ShouldSerializeneck_num() { return neck_numSpecified; }
            private void Resetneck_num() { neck_numSpecified = false; }

            private int? _ring_num = default(int?);
            [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name = @"ring_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int ring_num
            {
                get { return _ring_num ?? default(int); }
                set { _ring_num = value; }
            }

            [global::System.Xml.Serialization.XmlIgnore]
            [global::System.ComponentModel.Browsable(false)]
            public bool ring_numSpecified
            {
                get { return _ring_num != null; }
                set
                {
                    if (value == (_ring_num == null))
                        _ring_num = value ? this.ring_num : (int?)null;
                }
            }
            private bool ShouldSerializering_num() { return ring_numSpecified; }
            private void Resetring_num() { ring_numSpecified = false; }

            /// <summary>
            /// art_num is the last field, at tag 8. Tags 9 to 15 remain free in this message and
            /// would also encode with one-byte keys.
            /// </summary>
            private int? _art_num = default(int?);
            [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name = @"art_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int art_num
            {
                get { return _art_num ?? default(int); }
                set { _art_num = value; }
            }

            [global::System.Xml.Serialization.XmlIgnore]
            [global::System.ComponentModel.Browsable(false)]
            public bool art_numSpecified
            {
                get { return _art_num != null; }
                set
                {
                    if (value == (_art_num == null))
                        _art_num = value ? this.art_num : (int?)null;
                }
            }
            /// <summary>
            /// Returning false omits tag 8. If no field is set and Forge is non-null, the
            /// EquipForge is written as an empty sub-message.
            /// </summary>
            private bool ShouldSerializeart_num() { return art_numSpecified; }
            private void Resetart_num() { art_numSpecified = false; }

            /// <summary>
            /// EquipForge keeps its own unknown-field store, separate from the one on DBCounter.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
    }
}
