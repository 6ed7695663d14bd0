/*
 * Defines protobuf-net message classes that carry player records: parent messages hold child
 * messages in lists, and scalar values sit beside those lists. Every list starts as an empty list.
 * A decoded message whose list got no elements therefore has an empty list, not null. Each
 * non-list member uses one pattern: a public backing field, a property whose setter also raises a
 * private flag, and a read-only Specified property built on that flag. protobuf-net reads a
 * Specified property to decide whether to write its member. Only assignment through the property
 * raises the flag, so writing the underscore field directly leaves the member unspecified.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
    /// <summary>
    /// Top record in this group: two flagged scalars plus three lists. Tags 4 and 5 share the
    /// element type SMDLevelData and are told apart only by their tag numbers.
    /// </summary>
    [Message(2064)]
    [ProtoContract]
    public class SMDSeasonData
    {
        //赛季Id
        private bool SeasonIdHasVal;
        /// <summary>
        /// Public, so code can read or write it without touching the flag. A direct write here
        /// leaves SeasonIdSpecified false if the property was never assigned.
        /// </summary>
        public int _SeasonId;
        /// <summary>
        /// IsRequired = false makes tag 1 optional. A message without it decodes with SeasonId left
        /// at 0 and its flag still false.
        /// </summary>
        [ProtoMember(1, IsRequired = false)]
        public int SeasonId 
        {
            get => _SeasonId;
            // The setter is the only place the flag turns true, and nothing in the class resets
            // it. Once set, even assigning 0 keeps the field marked present.
            set {
                this._SeasonId = value;
                this.SeasonIdHasVal = true;
            }
        }
        /// <summary>
        /// An int is never null, so the result comes down to SeasonIdHasVal. It is false on a new
        /// instance and true after any assignment through SeasonId, including one made while
        /// decoding.
        /// </summary>
        public bool SeasonIdSpecified => this._SeasonId != null && this.SeasonIdHasVal;
        
        
        //是否激活
        private bool IsActivationHasVal;
        /// <summary>
        /// Assigning false through IsActivation still raises the flag. A decoded false and an
        /// absent field can therefore be told apart by IsActivationSpecified.
        /// </summary>
        public bool _IsActivation;
        [ProtoMember(2, IsRequired = false)]
        public bool IsActivation 
        {
            get => _IsActivation;
            set {
                this._IsActivation = value;
                this.IsActivationHasVal = true;
            }
        }
        /// <summary>
        /// For a bool the null test never decides the result; only IsActivationHasVal does.
        /// </summary>
        public bool IsActivationSpecified => this._IsActivation != null && this.IsActivationHasVal;
        
        
        //神佑装备数据
        [ProtoMember(3, TypeName = "Shark.SMDShenWangEquip")]
        public List<SMDShenWangEquip> EquipList = new List<SMDShenWangEquip>(){};
        
        
        //赛季类型的神佑地图集合
        [ProtoMember(4, TypeName = "Shark.SMDLevelData")]
        public List<SMDLevelData> MakeLevelData = new List<SMDLevelData>(){};
        
        
        //全时练习的神佑地图集合
        [ProtoMember(5, TypeName = "Shark.SMDLevelData")]
        public List<SMDLevelData> PracticeLevelData = new List<SMDLevelData>(){};
    }
    
    
    /// <summary>
    ///神佑装备数据
    /// </summary>
    [Message(2065)]
    [ProtoContract]
    public class SMDShenWangEquip
    {
        //装备类型ID
        private bool TabIdHasVal;
        /// <summary>
        /// Tag 1 of the equipment record. Zero is a valid assigned value, because presence is
        /// tracked by TabIdHasVal and not by the number itself.
        /// </summary>
        public int _TabId;
        [ProtoMember(1, IsRequired = false)]
        public int TabId 
        {
            get => _TabId;
            set {
                this._TabId = value;
                this.TabIdHasVal = true;
            }
        }
        public bool TabIdSpecified => this._TabId != null && this.TabIdHasVal;

        
        //装备唯一ID
        private bool GuidHasVal;
        /// <summary>
        /// A long, so 64-bit identifiers are stored whole. Like the int members, it counts as
        /// present only after its setter runs.
        /// </summary>
        public long _Guid;
        [ProtoMember(2, IsRequired = false)]
        public long Guid 
        {
            get => _Guid;
            set {
                this._Guid = value;
                this.GuidHasVal = true;
            }
        }
        public bool GuidSpecified => this._Guid != null && this.GuidHasVal;

        
        //部件索引 0头饰 1左侧装备 2右侧装备 3项链
        private bool ComponentHasVal;
        /// <summary>
        /// The setter does not check the range. Any int, including values outside the indexes
        /// listed above, is stored and flagged.
        /// </summary>
        public int _Component;
        [ProtoMember(3, IsRequired = false)]
        public int Component 
        {
            get => _Component;
            set {
                this._Component = value;
                this.ComponentHasVal = true;
            }
        }
        /// <summary>
        /// False on a freshly built object even though Component reads 0, which would otherwise
        /// look like a real index.
        /// </summary>
        public bool ComponentSpecified => this._Component != null && this.ComponentHasVal;

        
        //1已装备 0未装备
        private bool NumHasVal;
        /// <summary>
        /// Stored as an int, not a bool, so values other than 0 and 1 are accepted and round-trip
        /// unchanged.
        /// </summary>
        public int _Num;
        [ProtoMember(4, IsRequired = false)]
        public int Num 
        {
            get => _Num;
            set {
                this._Num = value;
                this.NumHasVal = true;
            }
        }
        /// <summary>
        /// Checking NumSpecified first separates an explicit 0 from a value that never arrived.
        /// </summary>
        public bool NumSpecified => this._Num != null && this.NumHasVal;
    }
    
    
    
    /// <summary>
    ///制作的神佑地图数据集
    /// </summary>
    [Message(2066)]
    [ProtoContract]
    public class SMDLevelData
    {
        //部件位置
        private bool EquipPositionHasVal;
        /// <summary>
        /// Instances of this class fill both MakeLevelData and PracticeLevelData in SMDSeasonData.
        /// The record itself does not say which of the two lists it sits in.
        /// </summary>
        public int _EquipPosition;
        [ProtoMember(1, IsRequired = false)]
        public int EquipPosition 
        {
            get => _EquipPosition;
            set {
                this._EquipPosition = value;
                this.EquipPositionHasVal = true;
            }
        }
        public bool EquipPositionSpecified => this._EquipPosition != null && this.EquipPositionHasVal;
        
        
        //制作等级
        private bool MakeLevelHasVal;
        /// <summary>
        /// MakeLevel and MakeExp are independent tags. Nothing here keeps them consistent, so any
        /// pair of numbers is stored as given.
        /// </summary>
        public int _MakeLevel;
        [ProtoMember(2, IsRequired = false)]
        public int MakeLevel 
        {
            get => _MakeLevel;
            set {
                this._MakeLevel = value;
                this.MakeLevelHasVal = true;
            }
        }
        /// <summary>
        /// Depends only on whether MakeLevel was assigned, not on whether it is above 0. An
        /// assigned 0 reads as specified.
        /// </summary>
        public bool MakeLevelSpecified => this._MakeLevel != null && this.MakeLevelHasVal;
        
        
        //制作经验
        private bool MakeExpHasVal;
        public int _MakeExp;
        [ProtoMember(3, IsRequired = false)]
        public int MakeExp 
        {
            get => _MakeExp;
            set {
                this._MakeExp = value;
                this.MakeExpHasVal = true;
            }
        }
        /// <summary>
        /// The same rule holds here: a record decoded without tag 3 reports false, while one that
        /// carried an explicit 0 reports true.
        /// </summary>
        public bool MakeExpSpecified => this._MakeExp != null && this.MakeExpHasVal;
    }
    
    
    
    
    /// <summary>
    ///战宠基础数据
    /// </summary>
    [Message(2067)]
    [ProtoContract]
    public class SMDWarPetBaseData
    {
        //当前积分
        private bool CurrIntegralHasVal;
        /// <summary>
        /// First scalar of the parent record. Alongside it, WarPetData and BagList are lists, while
        /// WarPetArrayData below is a single nested message.
        /// </summary>
        public long _CurrIntegral;
        [ProtoMember(1, IsRequired = false)]
        public long CurrIntegral 
        {
            get => _CurrIntegral;
            set {
                this._CurrIntegral = value;
                this.CurrIntegralHasVal = true;
            }
        }
        public bool CurrIntegralSpecified => this._CurrIntegral != null && this.CurrIntegralHasVal;
        
        
        //战宠索引guid
        private bool CurrGuidHasVal;
        /// <summary>
        /// A long, matching the type of SMDWarPetData.Guid, so it can be compared with entries of
        /// WarPetData. This class does not check that a matching entry exists.
        /// </summary>
        public long _CurrGuid;
        [ProtoMember(2, IsRequired = false)]
        public long CurrGuid 
        {
            get => _CurrGuid;
            set {
                this._CurrGuid = value;
                this.CurrGuidHasVal = true;
            }
        }
        public bool CurrGuidSpecified => this._CurrGuid != null && this.CurrGuidHasVal;
        
        
        //战宠数据集合
        [ProtoMember(3, TypeName = "Shark.SMDWarPetData")]
        public List<SMDWarPetData> WarPetData = new List<SMDWarPetData>(){};
        
        
        //开始战争的战宠索引Id
        private bool CurrGoToWarIdHasVal;
        /// <summary>
        /// Also a long, stored apart from CurrGuid. The two can hold different values, and setting
        /// one leaves the other and its flag untouched.
        /// </summary>
        public long _CurrGoToWarId;
        [ProtoMember(4, IsRequired = false)]
        public long CurrGoToWarId 
        {
            get => _CurrGoToWarId;
            set {
                this._CurrGoToWarId = value;
                this.CurrGoToWarIdHasVal = true;
            }
        }
        public bool CurrGoToWarIdSpecified => this._CurrGoToWarId != null && this.CurrGoToWarIdHasVal;
        

        //战宠TabID
        private bool WarPetTabIdHasVal;
        /// <summary>
        /// An int, unlike the long identifiers above, so it matches SMDWarPetData.TabId rather than
        /// Guid.
        /// </summary>
        public int _WarPetTabId;
        [ProtoMember(5, IsRequired = false)]
        public int WarPetTabId 
        {
            get => _WarPetTabId;
            set {
                this._WarPetTabId = value;
                this.WarPetTabIdHasVal = true;
            }
        }
        public bool WarPetTabIdSpecified => this._WarPetTabId != null && this.WarPetTabIdHasVal;
        

        //在CD技能时间
        private bool SkillCdEndTimeHasVal;
        /// <summary>
        /// Stored as a raw long. This class does no conversion or comparison on it.
        /// </summary>
        public long _SkillCdEndTime;
        [ProtoMember(6, IsRequired = false)]
        public long SkillCdEndTime 
        {
            get => _SkillCdEndTime;
            set {
                this._SkillCdEndTime = value;
                this.SkillCdEndTimeHasVal = true;
            }
        }
        public bool SkillCdEndTimeSpecified => this._SkillCdEndTime != null && this.SkillCdEndTimeHasVal;
        
        
        //战宠装备背包的索引
        private bool EquipGuidHasVal;
        /// <summary>
        /// A long, matching SMDWarPetEquipData.Guid. Nothing here checks it against entries of
        /// BagList.
        /// </summary>
        public long _EquipGuid;
        [ProtoMember(7, IsRequired = false)]
        public long EquipGuid 
        {
            get => _EquipGuid;
            set {
                this._EquipGuid = value;
                this.EquipGuidHasVal = true;
            }
        }
        public bool EquipGuidSpecified => this._EquipGuid != null && this.EquipGuidHasVal;
        
        
        //战宠装备背包集合
        [ProtoMember(8, TypeName = "Shark.SMDWarPetEquipData")]
        public List<SMDWarPetEquipData> BagList = new List<SMDWarPetEquipData>(){};
        
        
        //战宠装备经验
        private bool warPetEquipExpHasVal;
        /// <summary>
        /// The property keeps the lower-case name, and its Specified companion must match it
        /// exactly, since protobuf-net pairs the two by name.
        /// </summary>
        public int _warPetEquipExp;
        [ProtoMember(9, IsRequired = false)]
        public int warPetEquipExp 
        {
            get => _warPetEquipExp;
            set {
                this._warPetEquipExp = value;
                this.warPetEquipExpHasVal = true;
            }
        }
        public bool warPetEquipExpSpecified => this._warPetEquipExp != null && this.warPetEquipExpHasVal;
        
        
        //战宠特权
        private bool WarPetArrayDataHasVal;
        /// <summary>
        /// Unlike the other non-list members, this backing field is a reference, so it starts as
        /// null instead of 0.
        /// </summary>
        public SMDWarPetArrayData _WarPetArrayData;
        [ProtoMember(10, IsRequired = false)]
        public SMDWarPetArrayData WarPetArrayData 
        {
            get => _WarPetArrayData;
            // Assigning null through the property still raises the flag.
            set {
                this._WarPetArrayData = value;
                this.WarPetArrayDataHasVal = true;
            }
        }
        /// <summary>
        /// Here the null test does matter. The result is false when nothing was assigned and also
        /// when null was assigned, so only a non-null nested message counts as present.
        /// </summary>
        public bool WarPetArrayDataSpecified => this._WarPetArrayData != null && this.WarPetArrayDataHasVal;
        
        
        //最大监控组
        private bool MaxGuildHasVal;
        /// <summary>
        /// Tag 11, the last of this record. It is an int with no bound checked here.
        /// </summary>
        public int _MaxGuild;
        [ProtoMember(11, IsRequired = false)]
        public int MaxGuild 
        {
            get => _MaxGuild;
            set {
                this._MaxGuild = value;
                this.MaxGuildHasVal = true;
            }
        }
        public bool MaxGuildSpecified => this._MaxGuild != null && this.MaxGuildHasVal;
    }
    
    
    
    
    /// <summary>
    ///战宠数据
    /// </summary>
    [Message(2068)]
    [ProtoContract]
    public class SMDWarPetData
    {
        //战宠唯一Guid
        private bool GuidHasVal;
        /// <summary>
        /// Each pet record owns three lists placed between its scalars. Tags 1 to 3 are scalars, 4
        /// to 6 are the lists, and 7 and 8 are scalars again.
        /// </summary>
        public long _Guid;
        [ProtoMember(1, IsRequired = false)]
        public long Guid 
        {
            get => _Guid;
            set {
                this._Guid = value;
                this.GuidHasVal = true;
            }
        }
        public bool GuidSpecified => this._Guid != null && this.GuidHasVal;
        
        
        //战宠TabId
        private bool TabIdHasVal;
        /// <summary>
        /// An int TabId beside the long Guid; the two identify different things and are flagged
        /// separately.
        /// </summary>
        public int _TabId;
        [ProtoMember(2, IsRequired = false)]
        public int TabId 
        {
            get => _TabId;
            set {
                this._TabId = value;
                this.TabIdHasVal = true;
            }
        }
        public bool TabIdSpecified => this._TabId != null && this.TabIdHasVal;
        
        
        //战宠等级
        private bool LevelHasVal;
        /// <summary>
        /// Level and warPetStarLevel are separate tags, 3 and 8. Setting one touches neither the
        /// other nor its flag.
        /// </summary>
        public int _Level;
        [ProtoMember(3, IsRequired = false)]
        public int Level 
        {
            get => _Level;
            set {
                this._Level = value;
                this.LevelHasVal = true;
            }
        }
        public bool LevelSpecified => this._Level != null && this.LevelHasVal;
        
        
        //战宠技能集合
        [ProtoMember(4, TypeName = "Shark.SMDWarPetSkillData")]
        public List<SMDWarPetSkillData> WarPetSkillData = new List<SMDWarPetSkillData>(){};
        
        
        //战宠天赋集合
        [ProtoMember(5, TypeName = "Shark.SMDWarPetTalentData")]
        public List<SMDWarPetTalentData> WarPetTalentData = new List<SMDWarPetTalentData>(){};
        

        //战宠装备集合
        [ProtoMember(6, TypeName = "Shark.SMDWarPetEquipData")]
        public List<SMDWarPetEquipData> EquipedList = new List<SMDWarPetEquipData>(){};
        
        
        
        //战宠星级经验
        private bool warPetStarExpHasVal;
        /// <summary>
        /// Lower-case name, paired by exact name with warPetStarExpSpecified. No link to
        /// warPetStarLevel is kept here.
        /// </summary>
        public int _warPetStarExp;
        [ProtoMember(7, IsRequired = false)]
        public int warPetStarExp 
        {
            get => _warPetStarExp;
            set {
                this._warPetStarExp = value;
                this.warPetStarExpHasVal = true;
            }
        }
        public bool warPetStarExpSpecified => this._warPetStarExp != null && this.warPetStarExpHasVal;
        
        
        //战宠星级
        private bool warPetStarLevelHasVal;
        /// <summary>
        /// An assigned 0 and an unassigned member both read 0 here; only warPetStarLevelSpecified
        /// tells them apart.
        /// </summary>
        public int _warPetStarLevel;
        [ProtoMember(8, IsRequired = false)]
        public int warPetStarLevel 
        {
            get => _warPetStarLevel;
            set {
                this._warPetStarLevel = value;
                this.warPetStarLevelHasVal = true;
            }
        }
        public bool warPetStarLevelSpecified => this._warPetStarLevel != null && this.warPetStarLevelHasVal;
    }
    
    
    
    
    /// <summary>
    ///战宠装备数据
    /// </summary>
    [Message(2069)]
    [ProtoContract]
    public class SMDWarPetEquipData
    {
        //战宠装备TabId
        private bool TabIdHasVal;
        /// <summary>
        /// The same record type fills BagList in SMDWarPetBaseData and EquipedList in
        /// SMDWarPetData, so one shape covers equipment in either list.
        /// </summary>
        public int _TabId;
        [ProtoMember(1, IsRequired = false)]
        public int TabId 
        {
            get => _TabId;
            set {
                this._TabId = value;
                this.TabIdHasVal = true;
            }
        }
        public bool TabIdSpecified => this._TabId != null && this.TabIdHasVal;
        
        
        //战宠装备Guid
        private bool GuidHasVal;
        /// <summary>
        /// Long identifier, flagged independently of TabId. Two entries can share a TabId while
        /// holding different Guid values.
        /// </summary>
        public long _Guid;
        [ProtoMember(2, IsRequired = false)]
        public long Guid 
        {
            get => _Guid;
            set {
                this._Guid = value;
                this.GuidHasVal = true;
            }
        }
        public bool GuidSpecified => this._Guid != null && this.GuidHasVal;
        
        
        //所穿戴部件最大17
        private bool ComponentHasVal;
        /// <summary>
        /// No bound is enforced in the setter. A value above the limit given in the comment is
        /// stored and flagged like any other.
        /// </summary>
        public int _Component;
        [ProtoMember(3, IsRequired = false)]
        public int Component 
        {
            get => _Component;
            set {
                this._Component = value;
                this.ComponentHasVal = true;
            }
        }
        public bool ComponentSpecified => this._Component != null && this.ComponentHasVal;
        
        
        //战宠装备星级
        private bool StarLevelHasVal;
        /// <summary>
        /// StarLevel and StrengthenLevel are separate tags 4 and 5. Raising one does not change the
        /// other.
        /// </summary>
        public int _StarLevel;
        [ProtoMember(4, IsRequired = false)]
        public int StarLevel 
        {
            get => _StarLevel;
            set {
                this._StarLevel = value;
                this.StarLevelHasVal = true;
            }
        }
        public bool StarLevelSpecified => this._StarLevel != null && this.StarLevelHasVal;
        
        
        //战宠装备强化等级
        private bool StrengthenLevelHasVal;
        public int _StrengthenLevel;
        [ProtoMember(5, IsRequired = false)]
        public int StrengthenLevel 
        {
            get => _StrengthenLevel;
            set {
                this._StrengthenLevel = value;
                this.StrengthenLevelHasVal = true;
            }
        }
        public bool StrengthenLevelSpecified => this._StrengthenLevel != null && this.StrengthenLevelHasVal;
        

        //熟练经验
        private bool SkilledExpHasVal;
        /// <summary>
        /// Stored as a plain int with no cap applied in this class.
        /// </summary>
        public int _SkilledExp;
        [ProtoMember(6, IsRequired = false)]
        public int SkilledExp 
        {
            get => _SkilledExp;
            set {
                this._SkilledExp = value;
                this.SkilledExpHasVal = true;
            }
        }
        public bool SkilledExpSpecified => this._SkilledExp != null && this.SkilledExpHasVal;
    }
    
    /// <summary>
    ///战宠技能数据
    /// </summary>
    [Message(2070)]
    [ProtoContract]
    public class SMDWarPetSkillData
    {
        //战宠技能Id
        private bool SkillTabIdHasVal;
        /// <summary>
        /// Entries of SMDWarPetData.WarPetSkillData. Tags 1 to 4 are independent ints, each with
        /// its own flag.
        /// </summary>
        public int _SkillTabId;
        [ProtoMember(1, IsRequired = false)]
        public int SkillTabId 
        {
            get => _SkillTabId;
            set {
                this._SkillTabId = value;
                this.SkillTabIdHasVal = true;
            }
        }
        public bool SkillTabIdSpecified => this._SkillTabId != null && this.SkillTabIdHasVal;
        
        
        //部件索引
        private bool ComponentHasVal;
        public int _Component;
        [ProtoMember(2, IsRequired = false)]
        public int Component 
        {
            get => _Component;
            set {
                this._Component = value;
                this.ComponentHasVal = true;
            }
        }
        public bool ComponentSpecified => this._Component != null && this.ComponentHasVal;
        
        
        //配置等级
        private bool LevelHasVal;
        /// <summary>
        /// Level and TalentAddLevel are kept apart and this class does not add them. A Level of 3
        /// with a TalentAddLevel of 2 stays stored as 3 and 2.
        /// </summary>
        public int _Level;
        [ProtoMember(3, IsRequired = false)]
        public int Level 
        {
            get => _Level;
            set {
                this._Level = value;
                this.LevelHasVal = true;
            }
        }
        public bool LevelSpecified => this._Level != null && this.LevelHasVal;
        
        
        //天赋提升等级
        private bool TalentAddLevelHasVal;
        public int _TalentAddLevel;
        [ProtoMember(4, IsRequired = false)]
        public int TalentAddLevel 
        {
            get => _TalentAddLevel;
            set {
                this._TalentAddLevel = value;
                this.TalentAddLevelHasVal = true;
            }
        }
        /// <summary>
        /// Lets a reader tell a skill whose tag 4 arrived as 0 from one where tag 4 never arrived.
        /// </summary>
        public bool TalentAddLevelSpecified => this._TalentAddLevel != null && this.TalentAddLevelHasVal;
    }
    
    /// <summary>
    ///战宠天赋数据
    /// </summary>
    [Message(2071)]
    [ProtoContract]
    public class SMDWarPetTalentData
    {
        //战宠天赋Id
        private bool TalentTabIdHasVal;
        /// <summary>
        /// Only tags 1 and 3 are declared here, so a tag 2 arriving in the data has no member to
        /// receive it.
        /// </summary>
        public int _TalentTabId;
        [ProtoMember(1, IsRequired = false)]
        public int TalentTabId 
        {
            get => _TalentTabId;
            set {
                this._TalentTabId = value;
                this.TalentTabIdHasVal = true;
            }
        }
        public bool TalentTabIdSpecified => this._TalentTabId != null && this.TalentTabIdHasVal;
        
        
        //是否固定
        private bool IsFixedHasVal;
        /// <summary>
        /// Tag 3. Assigning false still marks the member present, so IsFixedSpecified separates an
        /// explicit false from a missing one.
        /// </summary>
        public bool _IsFixed;
        [ProtoMember(3, IsRequired = false)]
        public bool IsFixed 
        {
            get => _IsFixed;
            set {
                this._IsFixed = value;
                this.IsFixedHasVal = true;
            }
        }
        public bool IsFixedSpecified => this._IsFixed != null && this.IsFixedHasVal;
    }
    
    
    
    /// <summary>
    ///战宠特权数据类
    /// </summary>
    [Message(2072)]
    [ProtoContract]
    public class SMDWarPetArrayData
    {
        //阵列等级经验
        private bool warPetArrayExpHasVal;
        /// <summary>
        /// The scalars use tags 2, 3 and 4, and the list declared last uses tag 1. protobuf-net
        /// orders fields by tag number, so declaration order does not set wire order.
        /// </summary>
        public int _warPetArrayExp;
        [ProtoMember(2, IsRequired = true)]
        public int warPetArrayExp
        {
            get => _warPetArrayExp;
            set
            {
                this._warPetArrayExp = value;
                this.warPetArrayExpHasVal = true;
            }
        }
        /// <summary>
        /// False on a new instance even though the member is marked IsRequired. It turns true only
        /// when the setter runs, whether called from code or while decoding tag 2.
        /// </summary>
        public bool warPetArrayExpSpecified => this._warPetArrayExp != null && this.warPetArrayExpHasVal;
        
        
        //阵列等级
        private bool warPetArrayLevelHasVal;
        /// <summary>
        /// Level and experience are separate tags with separate flags. No rollover from experience
        /// into level happens here.
        /// </summary>
        public int _warPetArrayLevel;
        [ProtoMember(3, IsRequired = true)]
        public int warPetArrayLevel
        {
            get => _warPetArrayLevel;
            set
            {
                this._warPetArrayLevel = value;
                this.warPetArrayLevelHasVal = true;
            }
        }
        public bool warPetArrayLevelSpecified => this._warPetArrayLevel != null && this.warPetArrayLevelHasVal;
        
        
        //阵列加成
        private bool warPetArrayAddRateHasVal;
        /// <summary>
        /// Held as a whole number with no scaling in this class, so the value is stored exactly as
        /// the int assigned.
        /// </summary>
        public int _warPetArrayAddRate;
        [ProtoMember(4, IsRequired = true)]
        public int warPetArrayAddRate
        {
            get => _warPetArrayAddRate;
            set
            {
                this._warPetArrayAddRate = value;
                this.warPetArrayAddRateHasVal = true;
            }
        }

        /// <summary>
        /// An int is never null, so this reduces to warPetArrayAddRateHasVal alone.
        /// </summary>
        public bool warPetArrayAddRateSpecified => this._warPetArrayAddRate != null && this.warPetArrayAddRateHasVal;
        
        
        //战宠阵列信息
        [ProtoMember(1, TypeName = "Shark.long")]
        public List<long> warPetArrayList = new List<long>(){};
    }
    
    
    
    
    
    
    /// <summary>
    /// Holds only a list of CombatPetUnit, so it has no flags or Specified members. An empty
    /// message decodes to an empty list.
    /// </summary>
    [MessageAttribute(2073)]
    [ProtoContract]
    public class SMDCombatPetSceneData
    {
        //副本列表
        [ProtoMember(1, TypeName = "Shark.CombatPetUnit")]
        public List<CombatPetUnit> CombatPetUnits = new List<CombatPetUnit>() { };
    }
    
    
    
    /// <summary>
    /// 战宠章节数据
    /// </summary>
    [MessageAttribute(2074)]
    [ProtoContract]
    public class CombatPetUnit
    {
        //全部令牌关卡id
        [ProtoMember(1, TypeName = "Shark.int")]
        public List<int> PassListId = new List<int>() { };
        
        
        //全部章节的关卡星级
        [ProtoMember(2, TypeName = "Shark.int")]
        public List<int> StarList = new List<int>() { };
        
        
        
        //当前章节是否可领取奖励
        private bool IsPassRewardHasVal;
        /// <summary>
        /// PassListId, StarList and ChapterTreasure are plain int lists, and this class keeps no
        /// link between them, so equal lengths are not guaranteed. This flag sits on tag 4, after
        /// the tag 3 list.
        /// </summary>
        public bool _IsPassReward;
        [ProtoMember(4, IsRequired = true)]
        public bool IsPassReward
        {
            get => _IsPassReward;
            set
            {
                this._IsPassReward = value;
                this.IsPassRewardHasVal = true;
            }
        }

        /// <summary>
        /// Lets a reader tell an explicit false from a chapter record where tag 4 was never set.
        /// </summary>
        public bool IsPassRewardSpecified => this._IsPassReward != null && this.IsPassRewardHasVal;
        
        
        //战宠章节宝箱领取情况（0:无宝箱 1:未领取 2:已领取）
        [ProtoMember(3, TypeName = "Shark.int")]
        public List<int> ChapterTreasure = new List<int>() { };
    }
    
    
    
    
    
    /// <summary>
    /// The mission list declared last is tag 1, and the four scalars use tags 2 to 5, each marked
    /// IsRequired = true.
    /// </summary>
    [Message(2075)]
    [ProtoContract]
    public class SMDWanGuQiBaoMissionData
    {
        //活动开始时的会长等级
        private bool ActStartIdHasVal;
        /// <summary>
        /// Tag 2, flagged like the rest. An assigned 0 reads as specified, while a fresh instance
        /// does not.
        /// </summary>
        public int _ActStartId;
        [ProtoMember(2, IsRequired = true)]
        public int ActStartId
        {
            get => _ActStartId;
            set
            {
                this._ActStartId = value;
                this.ActStartIdHasVal = true;
            }
        }

        public bool ActStartIdSpecified => this._ActStartId != null && this.ActStartIdHasVal;
        
        
        //宝箱ID
        private bool BaoXiangIdHasVal;
        public int _BaoXiangId;
        /// <summary>
        /// The id and the count are separate members. A BaoXiangNum of 0 assigned through the
        /// property still reads as specified.
        /// </summary>
        [ProtoMember(3, IsRequired = true)]
        public int BaoXiangId
        {
            get => _BaoXiangId;
            set
            {
                this._BaoXiangId = value;
                this.BaoXiangIdHasVal = true;
            }
        }

        public bool BaoXiangIdSpecified => this._BaoXiangId != null && this.BaoXiangIdHasVal;
        
        
        //宝箱数量
        private bool BaoXiangNumHasVal;
        public int _BaoXiangNum;
        [ProtoMember(4, IsRequired = true)]
        public int BaoXiangNum
        {
            get => _BaoXiangNum;
            set
            {
                this._BaoXiangNum = value;
                this.BaoXiangNumHasVal = true;
            }
        }

        public bool BaoXiangNumSpecified => this._BaoXiangNum != null && this.BaoXiangNumHasVal;
        
        
        //万古奇宝活动开始的时间
        private bool ActStartTimeHasVal;
        /// <summary>
        /// Stored as a raw long. No conversion or comparison happens in this class.
        /// </summary>
        public long _ActStartTime;
        [ProtoMember(5, IsRequired = true)]
        public long ActStartTime
        {
            get => _ActStartTime;
            set
            {
                this._ActStartTime = value;
                this.ActStartTimeHasVal = true;
            }
        }
        
        public bool ActStartTimeSpecified => this._ActStartTime != null && this.ActStartTimeHasVal;
        
        
        //奇宝偷菜任务列表数据
        [ProtoMember(1, TypeName = "Shark.WanGuMissionUnitData")]
        public List<WanGuMissionUnitData> MissionData = new List<WanGuMissionUnitData>() { };
    }
    
    /// <summary>
    /// One entry of SMDWanGuQiBaoMissionData.MissionData. Nothing here prevents two entries with
    /// the same Id in that list.
    /// </summary>
    [MessageAttribute(2076)]
    [ProtoContract]
    public class WanGuMissionUnitData
    {
        //任务ID
        private bool IdHasVal;
        public int _Id;
        [ProtoMember(1, IsRequired = true)]
        public int Id
        {
            get => _Id;
            set
            {
                this._Id = value;
                this.IdHasVal = true;
            }
        }

        public bool IdSpecified => this._Id != null && this.IdHasVal;
        
        
        //任务进度
        private bool ProgressHasVal;
        /// <summary>
        /// Progress has no upper bound here and is not checked against Status.
        /// </summary>
        public int _Progress;
        [ProtoMember(2, IsRequired = true)]
        public int Progress
        {
            get => _Progress;
            set
            {
                this._Progress = value;
                this.ProgressHasVal = true;
            }
        }

        public bool ProgressSpecified => this._Progress != null && this.ProgressHasVal;
        
        
        //任务状态 1 进行中, 2 已完成, 3 已领取
        private bool StatusHasVal;
        /// <summary>
        /// Any int is accepted, and values outside the listed states are stored unchanged. A new
        /// instance reads Status 0, which is not among states 1 to 3, and StatusSpecified is then
        /// false.
        /// </summary>
        public int _Status;
        [ProtoMember(3, IsRequired = true)]
        public int Status
        {
            get => _Status;
            set
            {
                this._Status = value;
                this.StatusHasVal = true;
            }
        }

        public bool StatusSpecified => this._Status != null && this.StatusHasVal;
    }
    
    
    /// <summary>
    /// Tags 1, 2, 4 and 5 are scalars, and tag 3 is the PropLevelData list declared last.
    /// </summary>
    [Message(2077)]
    [ProtoContract]
    public class SMDWanGuQiBaoPropData
    {
        //当前的经验
        private bool CurExpHasVal;
        public int _CurExp;
        [ProtoMember(1, IsRequired = true)]
        public int CurExp
        {
            get => _CurExp;
            set
            {
                this._CurExp = value;
                this.CurExpHasVal = true;
            }
        }

        public bool CurExpSpecified => this._CurExp != null && this.CurExpHasVal;
        
        
        //当前的等级
        private bool CurLevelHasVal;
        /// <summary>
        /// CurLevel and CurExp are set independently; changing the level here does not reset or
        /// adjust the experience.
        /// </summary>
        public int _CurLevel;
        [ProtoMember(2, IsRequired = true)]
        public int CurLevel
        {
            get => _CurLevel;
            set
            {
                this._CurLevel = value;
                this.CurLevelHasVal = true;
            }
        }

        public bool CurLevelSpecified => this._CurLevel != null && this.CurLevelHasVal;
        
        
        //是否开启高级奖励
        private bool OpenHightRewardHasVal;
        public bool _OpenHightReward;
        /// <summary>
        /// Tag 4. An explicit false marks the member present, as with the other bool flags in this
        /// group.
        /// </summary>
        [ProtoMember(4, IsRequired = true)]
        public bool OpenHightReward
        {
            get => _OpenHightReward;
            set
            {
                this._OpenHightReward = value;
                this.OpenHightRewardHasVal = true;
            }
        }

        public bool OpenHightRewardSpecified => this._OpenHightReward != null && this.OpenHightRewardHasVal;
        
        
        //活动开始察阅的世界等级
        private bool ActStartWorldLvlHasVal;
        public int _ActStartWorldLvl;
        /// <summary>
        /// An int on tag 5, flagged separately from CurLevel, so the two levels can differ freely.
        /// </summary>
        [ProtoMember(5, IsRequired = true)]
        public int ActStartWorldLvl
        {
            get => _ActStartWorldLvl;
            set
            {
                this._ActStartWorldLvl = value;
                this.ActStartWorldLvlHasVal = true;
            }
        }

        public bool ActStartWorldLvlSpecified => this._ActStartWorldLvl != null && this.ActStartWorldLvlHasVal;
        
        /// <summary>
        /// Entries are kept in arrival order. This class does not sort them or remove duplicates by
        /// Level.
        /// </summary>
        [ProtoMember(3, TypeName = "Shark.WanGuPropLevelData")]
        public List<WanGuPropLevelData> PropLevelData = new List<WanGuPropLevelData>() { };
    }

    
    /// <summary>
    /// A level paired with two separate claim flags, so the base and the high reward state of one
    /// level change independently.
    /// </summary>
    [Message(2078)]
    [ProtoContract]
    public class WanGuPropLevelData
    {
        //等级
        private bool LevelHasVal;
        public int _Level;
        [ProtoMember(1, IsRequired = true)]
        public int Level
        {
            get => _Level;
            set
            {
                this._Level = value;
                this.LevelHasVal = true;
            }
        }

        public bool LevelSpecified => this._Level != null && this.LevelHasVal;
        
        
        //基础奖励领取状态
        private bool LowRewardStatusHasVal;
        public bool _LowRewardStatus;
        /// <summary>
        /// Both reward states are bools with their own flags. An explicit false reads as specified,
        /// while a missing tag reads false with the flag still down.
        /// </summary>
        [ProtoMember(2, IsRequired = true)]
        public bool LowRewardStatus
        {
            get => _LowRewardStatus;
            set
            {
                this._LowRewardStatus = value;
                this.LowRewardStatusHasVal = true;
            }
        }

        public bool LowRewardStatusSpecified => this._LowRewardStatus != null && this.LowRewardStatusHasVal;
        
        
        //高级奖励领取状态
        private bool HighRewardStatusHasVal;
        public bool _HighRewardStatus;
        [ProtoMember(3, IsRequired = true)]
        public bool HighRewardStatus
        {
            get => _HighRewardStatus;
            set
            {
                this._HighRewardStatus = value;
                this.HighRewardStatusHasVal = true;
            }
        }

        /// <summary>
        /// Like the other value-type members, this reduces to the flag alone, so it is true once
        /// HighRewardStatus has been assigned, whatever the value.
        /// </summary>
        public bool HighRewardStatusSpecified => this._HighRewardStatus != null && this.HighRewardStatusHasVal;
    }
}
