/*
 * Collects a large set of per-user values into one protobuf-net contract object, so they can be
 * turned into bytes and read back as a unit. The object holds scalars, strings, byte arrays,
 * nested contract objects and repeated lists, and each is bound to a fixed field number that
 * identifies it on the wire. The non-list members share one shape: a public underscore field holds
 * the value, a property carries the ProtoMember attribute and raises a private flag in its setter,
 * and a read-only Specified property reports that flag combined with a null test. The lists are
 * public fields created empty when an instance is built, so callers add to them rather than assign
 * them. Presence is recorded only when code goes through the property setters, and the underscore
 * fields bypass that.
 */
using System.Collections.Generic;

using ProtoBuf;
namespace Shark
{
  /// <summary>
  /// Marks the class with MessageAttribute number 1827 and as a protobuf-net contract. Because
  /// ProtoContract has no options, protobuf-net builds instances through the public parameterless
  /// constructor. The list field initializers therefore run before any member is read, and decoding
  /// appends into those empty lists instead of meeting nulls.
  /// </summary>
  [global::MessageAttribute((ushort)1827)]
  [global::ProtoBuf.ProtoContract()]
  public class SMDUserBinaryData
  {
    /// <summary>
    /// The body is empty because all setup happens in field initializers, which C# runs before any
    /// constructor body. After construction every list is empty, every flag is false, numbers are
    /// zero, and strings, arrays and nested objects are null. Every Specified property therefore
    /// starts out false.
    /// </summary>
    public SMDUserBinaryData() {}

    /// <summary>
    /// Private presence flag for member 1. It starts false, only the property setter sets it true,
    /// and nothing in this class ever sets it back to false. Serialization copies only the
    /// annotated member, so the flag on a decoded copy is true only if the setter ran during
    /// decoding.
    /// </summary>
    private bool ShowStarSoulIndexHasVal;
    /// <summary>
    /// Public backing store that the property reads and writes. It has no ProtoMember attribute, so
    /// protobuf-net reaches the value only through the property. Assigning this field directly
    /// changes the value that gets sent but leaves the flag, and so ShowStarSoulIndexSpecified,
    /// unchanged.
    /// </summary>
    public int _ShowStarSoulIndex;
    /// <summary>
    /// Field 1 with the varint wire type gives the one-byte key 0x08, so the value 5 goes out as 08
    /// 05. TwosComplement writes a negative int sign-extended, so -1 takes ten bytes after the key.
    /// IsRequired = true makes protobuf-net write the member even when it holds 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="ShowStarSoulIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ShowStarSoulIndex
    {
      get{ return _ShowStarSoulIndex; }
      // The order inside the setter does not matter because nothing reads the flag in between.
      // Because the attribute is on this property, protobuf-net assigns decoded values through
      // this setter, so each member found in the input also has its flag raised.
      set { _ShowStarSoulIndex = value;ShowStarSoulIndexHasVal=true; }
    }
    
    public bool ShowStarSoulIndexSpecified
    {
      // An int can never equal null, so C# always evaluates the first test as true. The result
      // therefore equals the flag: false on a new instance and true once the setter has run,
      // including when it was given 0.
      get { return ShowStarSoulIndex!=null && ShowStarSoulIndexHasVal;}
    }
    /// <summary>
    /// Flag for member 2, the first nested contract object. Unlike the value-type members, it can
    /// be true while the property holds null, because the setter raises it for any assignment, null
    /// included.
    /// </summary>
    private bool StarSoulAndHunJiangDataHasVal;
    public SMDStarSoulAndHunJiangData _StarSoulAndHunJiangData;
    /// <summary>
    /// Field 2 is a nested message, so it uses the length-delimited wire type with key 0x12,
    /// followed by the byte length of the inner message and then its bytes. IsRequired = false, and
    /// a null reference is not written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="StarSoulAndHunJiangData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDStarSoulAndHunJiangData StarSoulAndHunJiangData
    {
      get{ return _StarSoulAndHunJiangData; }
      set { _StarSoulAndHunJiangData = value;StarSoulAndHunJiangDataHasVal=true; }
    }
    
    public bool StarSoulAndHunJiangDataSpecified
    {
      // For a reference type both tests matter. If StarSoulAndHunJiangData = null was assigned,
      // the flag is true but this returns false. It returns true only when a non-null object went
      // in through the setter.
      get { return StarSoulAndHunJiangData!=null && StarSoulAndHunJiangDataHasVal;}
    }
    /// <summary>
    /// Field 3 is a repeated nested message. Each element gets its own key 0x1A, then a length and
    /// its bytes, so three elements produce three key-length-body groups. An empty list writes
    /// nothing, and after decoding it stays empty rather than turning null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name="SmeltBodyData", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.SMDSmeltBody")]
    public List<SMDSmeltBody> SmeltBodyData = new List<SMDSmeltBody>();
    /// <summary>
    /// Field 4 follows the same repeated layout as field 3, with key 0x22 before each element. The
    /// list carries no presence flag, so the only way to tell whether anything arrived is its
    /// Count.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name="SmeltBodyElemetData", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.SMDSmeltBodyElement")]
    public List<SMDSmeltBodyElement> SmeltBodyElemetData = new List<SMDSmeltBodyElement>();
    /// <summary>
    /// Field 5, with key 0x2A for each element. Insertion order is kept on the wire, so the decoded
    /// list has the same order as the list that was encoded.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, Name="GodEquipsStrengthen", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.SMDGodEquipStr")]
    public List<SMDGodEquipStr> GodEquipsStrengthen = new List<SMDGodEquipStr>();
    /// <summary>
    /// Field 6, a repeated message with key 0x32 for each element. Removing items from the list
    /// before encoding simply leaves them out; no count is sent separately.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, Name="EquipInlayData", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.SMDEquipInlayUnit")]
    public List<SMDEquipInlayUnit> EquipInlayData = new List<SMDEquipInlayUnit>();
    /// <summary>
    /// Repeated long field 7 without IsPacked, so each value carries its own key 0x38. The list
    /// [10, 20] encodes as 38 0A 38 14, four bytes in all. A negative id would take ten value bytes
    /// because of TwosComplement.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, Name="ApplyGuildId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, TypeName = "Shark.long")]
    public List<long> ApplyGuildId = new List<long>();
    /// <summary>
    /// Field 8, encoded like field 7 but with key 0x40 before each long. The two lists are separate
    /// members: nothing here stops the same id from appearing in both, or twice in one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, Name="InviteGuildId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, TypeName = "Shark.long")]
    public List<long> InviteGuildId = new List<long>();
    /// <summary>
    /// Repeated int field 9, unpacked, key 0x48. The list [1, 2, 3] encodes as 48 01 48 02 48 03.
    /// Duplicate values are kept as they are, because a List keeps repeats.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, Name="LifeSkillIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, TypeName = "Shark.int")]
    public List<int> LifeSkillIds = new List<int>();
    /// <summary>
    /// Flag for member 10. Like every flag here it tells "was assigned" apart from "still at the
    /// default", which the int value alone cannot do once zero is a real value.
    /// </summary>
    private bool VitalityHasVal;
    public int _Vitality;
    /// <summary>
    /// Field 10 uses key 0x50. The value 300 encodes as the varint AC 02, so the whole member is 50
    /// AC 02. With IsRequired a 0 is still written, as 50 00.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name="Vitality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Vitality
    {
      get{ return _Vitality; }
      set { _Vitality = value;VitalityHasVal=true; }
    }
    
    public bool VitalitySpecified
    {
      get { return Vitality!=null && VitalityHasVal;}
    }
    /// <summary>
    /// The string member keeps the same flag, but for strings Specified also needs a non-null
    /// value. A null assignment therefore still raises this flag while PetNameSpecified stays
    /// false.
    /// </summary>
    private bool PetNameHasVal;
    public string _PetName;
    /// <summary>
    /// Field 11 is a string, so it is length-delimited with key 0x5A, then the UTF-8 byte count,
    /// then the bytes. The length counts bytes, not characters, so a non-ASCII character adds more
    /// than one to it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name="PetName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string PetName
    {
      get{ return _PetName; }
      set { _PetName = value;PetNameHasVal=true; }
    }
    
    public bool PetNameSpecified
    {
      // Returns false for both an unset member and one explicitly set to null. Code that needs to
      // tell those two cases apart has no way to do it through this class's public surface.
      get { return PetName!=null && PetNameHasVal;}
    }
    private bool PetBigLevelHasVal;
    public int _PetBigLevel;
    /// <summary>
    /// Field 12, key 0x60. PetBigLevel, PetSmallLevel and PetCurExp are three independent members.
    /// Nothing in this class checks them against one another, and each has its own flag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name="PetBigLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int PetBigLevel
    {
      get{ return _PetBigLevel; }
      set { _PetBigLevel = value;PetBigLevelHasVal=true; }
    }
    
    public bool PetBigLevelSpecified
    {
      get { return PetBigLevel!=null && PetBigLevelHasVal;}
    }
    private bool PetSmallLevelHasVal;
    public int _PetSmallLevel;
    /// <summary>
    /// Field 13, key 0x68, varint int. A value of 127 still fits in one byte (7F), while 128 takes
    /// two (80 01).
    /// </summary>
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name="PetSmallLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int PetSmallLevel
    {
      get{ return _PetSmallLevel; }
      set { _PetSmallLevel = value;PetSmallLevelHasVal=true; }
    }
    
    public bool PetSmallLevelSpecified
    {
      get { return PetSmallLevel!=null && PetSmallLevelHasVal;}
    }
    private bool PetCurExpHasVal;
    public int _PetCurExp;
    /// <summary>
    /// Field 14, key 0x70. Values are written as plain varints, so an experience total of 5000
    /// encodes as 88 27.
    /// </summary>
    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name="PetCurExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int PetCurExp
    {
      get{ return _PetCurExp; }
      set { _PetCurExp = value;PetCurExpHasVal=true; }
    }
    
    public bool PetCurExpSpecified
    {
      get { return PetCurExp!=null && PetCurExpHasVal;}
    }
    private bool SelMountIdxHasVal;
    public int _SelMountIdx;
    /// <summary>
    /// Field 15 with key 0x78 is the highest field number whose varint key still fits in one byte.
    /// Every member numbered 16 or above pays a second key byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name="SelMountIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int SelMountIdx
    {
      get{ return _SelMountIdx; }
      set { _SelMountIdx = value;SelMountIdxHasVal=true; }
    }
    
    public bool SelMountIdxSpecified
    {
      get { return SelMountIdx!=null && SelMountIdxHasVal;}
    }
    private bool SelSkillIdxHasVal;
    public int _SelSkillIdx;
    /// <summary>
    /// Field 16: (16 &lt;&lt; 3) | 0 = 128, which needs two varint bytes, so the key is 80 01. The
    /// value 2 therefore costs three bytes in all, as 80 01 02.
    /// </summary>
    [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name="SelSkillIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int SelSkillIdx
    {
      get{ return _SelSkillIdx; }
      set { _SelSkillIdx = value;SelSkillIdxHasVal=true; }
    }
    
    public bool SelSkillIdxSpecified
    {
      get { return SelSkillIdx!=null && SelSkillIdxHasVal;}
    }
    /// <summary>
    /// Flag for member 17, a required nested object. IsRequired on a reference member does not
    /// create a default object; a new instance still starts with PetData null and the flag false.
    /// </summary>
    private bool PetDataHasVal;
    public SMDPetData _PetData;
    /// <summary>
    /// Field 17, length-delimited, key (17 &lt;&lt; 3) | 2 = 138, written 8A 01. The inner
    /// SMDPetData is encoded on its own and then prefixed with its byte length.
    /// </summary>
    [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name="PetData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDPetData PetData
    {
      get{ return _PetData; }
      set { _PetData = value;PetDataHasVal=true; }
    }
    
    public bool PetDataSpecified
    {
      // True only after a non-null SMDPetData has been assigned through the property. Changing
      // members of the object that PetData returns afterwards does not touch this flag.
      get { return PetData!=null && PetDataHasVal;}
    }
    /// <summary>
    /// Field 18, repeated message, key 92 01 before each element. Every element is written in full,
    /// so the byte cost grows linearly with the list's Count.
    /// </summary>
    [global::ProtoBuf.ProtoMember(18, Name="PetSoulStone", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.SMDPetSoulStoneUnit")]
    public List<SMDPetSoulStoneUnit> PetSoulStone = new List<SMDPetSoulStoneUnit>();
    /// <summary>
    /// Field 19 uses SMDGoodInfo elements, the same element type as field 99 XianGouGoods. The two
    /// lists stay distinct on the wire only because their field numbers differ.
    /// </summary>
    [global::ProtoBuf.ProtoMember(19, Name="RandomGoods", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.SMDGoodInfo")]
    public List<SMDGoodInfo> RandomGoods = new List<SMDGoodInfo>();
    /// <summary>
    /// Field 20, repeated message, key A2 01. The field number alone identifies the list on the
    /// wire, so renaming this C# field does not change the encoded bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(20, Name="ZhenFaData", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.SMDZhenFa")]
    public List<SMDZhenFa> ZhenFaData = new List<SMDZhenFa>();
    /// <summary>
    /// Field 21 with key AA 01. Its element type, NineStarUnit, has no SMD prefix, unlike most of
    /// the element types here.
    /// </summary>
    [global::ProtoBuf.ProtoMember(21, Name="NineStarData", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.NineStarUnit")]
    public List<NineStarUnit> NineStarData = new List<NineStarUnit>();
    /// <summary>
    /// Repeated int field 22, unpacked. Its key (22 &lt;&lt; 3) = 176 is written B0 01, so [3, 7]
    /// encodes as B0 01 03 B0 01 07, six bytes for two small numbers.
    /// </summary>
    [global::ProtoBuf.ProtoMember(22, Name="WuMingLevelList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, TypeName = "Shark.int")]
    public List<int> WuMingLevelList = new List<int>();
    /// <summary>
    /// Flag for member 23, the nested SMDGuildAlert. It is raised only by the setter; filling in
    /// the object's own members after assignment has no effect on it.
    /// </summary>
    private bool GuildAlertHasVal;
    public SMDGuildAlert _GuildAlert;
    [global::ProtoBuf.ProtoMember(23, IsRequired = true, Name="GuildAlert", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDGuildAlert GuildAlert
    {
      get{ return _GuildAlert; }
      set { _GuildAlert = value;GuildAlertHasVal=true; }
    }
    
    public bool GuildAlertSpecified
    {
      get { return GuildAlert!=null && GuildAlertHasVal;}
    }
    private bool GuildSceneInstIdHasVal;
    public int _GuildSceneInstId;
    /// <summary>
    /// Field 24, key C0 01, varint int. It is required, so a value of 0 is still written as C0 01
    /// 00.
    /// </summary>
    [global::ProtoBuf.ProtoMember(24, IsRequired = true, Name="GuildSceneInstId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int GuildSceneInstId
    {
      get{ return _GuildSceneInstId; }
      set { _GuildSceneInstId = value;GuildSceneInstIdHasVal=true; }
    }
    
    public bool GuildSceneInstIdSpecified
    {
      get { return GuildSceneInstId!=null && GuildSceneInstIdHasVal;}
    }
    /// <summary>
    /// Repeated int field 25, key C8 01 per element. Element order is kept, so any meaning tied to
    /// a position in the list survives a round trip.
    /// </summary>
    [global::ProtoBuf.ProtoMember(25, Name="TowerData", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, TypeName = "Shark.int")]
    public List<int> TowerData = new List<int>();
    /// <summary>
    /// Field 26, repeated message with key D2 01. Because each element is length-prefixed, adding
    /// members to SMDAchievementUnitData changes only the element bytes, not this list's layout.
    /// </summary>
    [global::ProtoBuf.ProtoMember(26, Name="Achievements", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.SMDAchievementUnitData")]
    public List<SMDAchievementUnitData> Achievements = new List<SMDAchievementUnitData>();
    /// <summary>
    /// Field 27, key DA 01 before each SMDMailData element. There is no cap on the count here; the
    /// size of the list decides the size of the encoded data.
    /// </summary>
    [global::ProtoBuf.ProtoMember(27, Name="MailData", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.SMDMailData")]
    public List<SMDMailData> MailData = new List<SMDMailData>();
    /// <summary>
    /// Field 28 with StarSoulIllusionUnit elements. Like NineStarUnit, this element type has no SMD
    /// prefix.
    /// </summary>
    [global::ProtoBuf.ProtoMember(28, Name="StarSoulIllusionData", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.StarSoulIllusionUnit")]
    public List<StarSoulIllusionUnit> StarSoulIllusionData = new List<StarSoulIllusionUnit>();
    /// <summary>
    /// Field 29 holds SMDTitleUnitData elements. Field 30 follows with SMDTeamShipUnit, and both
    /// use the same unpacked repeated layout.
    /// </summary>
    [global::ProtoBuf.ProtoMember(29, Name="Titles", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.SMDTitleUnitData")]
    public List<SMDTitleUnitData> Titles = new List<SMDTitleUnitData>();
    [global::ProtoBuf.ProtoMember(30, Name="TeamShipData", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.SMDTeamShipUnit")]
    public List<SMDTeamShipUnit> TeamShipData = new List<SMDTeamShipUnit>();
    /// <summary>
    /// Flag for the bool member 31. The bool itself cannot tell "false was set" apart from "never
    /// set", so the flag is the only record that a false value was assigned.
    /// </summary>
    private bool PvpButtonHasVal;
    public bool _PvpButton;
    /// <summary>
    /// Field 31, key (31 &lt;&lt; 3) = 248, written F8 01. A bool is a varint 0 or 1, so true
    /// encodes as F8 01 01. Because it is required, false is also written, as F8 01 00.
    /// </summary>
    [global::ProtoBuf.ProtoMember(31, IsRequired = true, Name="PvpButton", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool PvpButton
    {
      get{ return _PvpButton; }
      set { _PvpButton = value;PvpButtonHasVal=true; }
    }
    
    public bool PvpButtonSpecified
    {
      // A bool is never null, so this reduces to the flag. It is true even when false was
      // assigned, because the flag records the assignment, not the value.
      get { return PvpButton!=null && PvpButtonHasVal;}
    }
    private bool PetTreasureDataHasVal;
    public SMDPetTreasureData _PetTreasureData;
    /// <summary>
    /// Field 32, length-delimited, key 82 02. It is a required nested object, but nothing in this
    /// class creates one; callers must assign it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(32, IsRequired = true, Name="PetTreasureData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDPetTreasureData PetTreasureData
    {
      get{ return _PetTreasureData; }
      set { _PetTreasureData = value;PetTreasureDataHasVal=true; }
    }
    
    public bool PetTreasureDataSpecified
    {
      get { return PetTreasureData!=null && PetTreasureDataHasVal;}
    }
    private bool BloodDataHasVal;
    public SMDBloodData _BloodData;
    /// <summary>
    /// Field 33, key 8A 02. SMDBloodData is written as its own length-prefixed message inside this
    /// one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(33, IsRequired = true, Name="BloodData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDBloodData BloodData
    {
      get{ return _BloodData; }
      set { _BloodData = value;BloodDataHasVal=true; }
    }
    
    public bool BloodDataSpecified
    {
      get { return BloodData!=null && BloodDataHasVal;}
    }
    private bool LastLogoutTimeHasVal;
    public long _LastLogoutTime;
    /// <summary>
    /// Field 34 is a long with key 90 02. A time value such as 1000 encodes as E8 07, while any
    /// negative long takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(34, IsRequired = true, Name="LastLogoutTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long LastLogoutTime
    {
      get{ return _LastLogoutTime; }
      set { _LastLogoutTime = value;LastLogoutTimeHasVal=true; }
    }
    
    public bool LastLogoutTimeSpecified
    {
      // A long cannot be null, so this equals LastLogoutTimeHasVal and stays true after the setter
      // runs, whatever value was set.
      get { return LastLogoutTime!=null && LastLogoutTimeHasVal;}
    }
    private bool CopyScenePassHasVal;
    public long _CopyScenePass;
    /// <summary>
    /// Field 35, long varint, key 98 02. It is required, so a zero value is still sent, at the cost
    /// of three bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(35, IsRequired = true, Name="CopyScenePass", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long CopyScenePass
    {
      get{ return _CopyScenePass; }
      set { _CopyScenePass = value;CopyScenePassHasVal=true; }
    }
    
    public bool CopyScenePassSpecified
    {
      get { return CopyScenePass!=null && CopyScenePassHasVal;}
    }
    /// <summary>
    /// Flag for the byte array member 36. Assigning an array raises it; changing bytes inside that
    /// array afterwards does not touch it, because the property keeps the array reference and makes
    /// no copy.
    /// </summary>
    private bool FunctionOpenHasVal;
    public byte[] _FunctionOpen;
    /// <summary>
    /// Field 36, length-delimited, key A2 02, then the array length, then the raw bytes unchanged.
    /// An array of 4 bytes costs 2 + 1 + 4 = 7 bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(36, IsRequired = true, Name="FunctionOpen", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] FunctionOpen
    {
      get{ return _FunctionOpen; }
      set { _FunctionOpen = value;FunctionOpenHasVal=true; }
    }
    
    public bool FunctionOpenSpecified
    {
      // Null is the only array state reported as unset. An assigned array of length zero counts as
      // specified and is still sent, as a key followed by a length of 0.
      get { return FunctionOpen!=null && FunctionOpenHasVal;}
    }
    private bool SelStarSkyIndexHasVal;
    public int _SelStarSkyIndex;
    /// <summary>
    /// Field 37, key A8 02, a required int. SelStarSkyIndex, SelMountIdx and SelSkillIdx are
    /// separate members, and this class checks none of them against a range.
    /// </summary>
    [global::ProtoBuf.ProtoMember(37, IsRequired = true, Name="SelStarSkyIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int SelStarSkyIndex
    {
      get{ return _SelStarSkyIndex; }
      set { _SelStarSkyIndex = value;SelStarSkyIndexHasVal=true; }
    }
    
    public bool SelStarSkyIndexSpecified
    {
      get { return SelStarSkyIndex!=null && SelStarSkyIndexHasVal;}
    }
    private bool AvatarDataHasVal;
    public SMDAvatarData _AvatarData;
    /// <summary>
    /// Field 38, key B2 02. SMDAvatarData is carried as a nested message.
    /// </summary>
    [global::ProtoBuf.ProtoMember(38, IsRequired = true, Name="AvatarData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDAvatarData AvatarData
    {
      get{ return _AvatarData; }
      set { _AvatarData = value;AvatarDataHasVal=true; }
    }
    
    public bool AvatarDataSpecified
    {
      get { return AvatarData!=null && AvatarDataHasVal;}
    }
    private bool HelpMoneyHasVal;
    public int _HelpMoney;
    /// <summary>
    /// Field 39, key B8 02. Field 40, VipLvl, follows with key C0 02, and both are plain required
    /// ints.
    /// </summary>
    [global::ProtoBuf.ProtoMember(39, IsRequired = true, Name="HelpMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int HelpMoney
    {
      get{ return _HelpMoney; }
      set { _HelpMoney = value;HelpMoneyHasVal=true; }
    }
    
    public bool HelpMoneySpecified
    {
      get { return HelpMoney!=null && HelpMoneyHasVal;}
    }
    private bool VipLvlHasVal;
    public int _VipLvl;
    [global::ProtoBuf.ProtoMember(40, IsRequired = true, Name="VipLvl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int VipLvl
    {
      get{ return _VipLvl; }
      set { _VipLvl = value;VipLvlHasVal=true; }
    }
    
    public bool VipLvlSpecified
    {
      get { return VipLvl!=null && VipLvlHasVal;}
    }
    /// <summary>
    /// Repeated int field 41 with the two-byte key C8 02 before each element. A Formation list of
    /// four entries spends eight of its bytes on keys alone.
    /// </summary>
    [global::ProtoBuf.ProtoMember(41, Name="Formation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, TypeName = "Shark.int")]
    public List<int> Formation = new List<int>();
    /// <summary>
    /// Field 42, repeated SMDImpactData with key D2 02 per element, in the same layout as the other
    /// message lists.
    /// </summary>
    [global::ProtoBuf.ProtoMember(42, Name="ImpactData", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.SMDImpactData")]
    public List<SMDImpactData> ImpactData = new List<SMDImpactData>();
    private bool GuideGrowUpDataHasVal;
    public SMDGuideGrowUpData _GuideGrowUpData;
    /// <summary>
    /// Field 43, key DA 02, required nested SMDGuideGrowUpData. Field 44, PetPoint, follows with
    /// key E0 02.
    /// </summary>
    [global::ProtoBuf.ProtoMember(43, IsRequired = true, Name="GuideGrowUpData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDGuideGrowUpData GuideGrowUpData
    {
      get{ return _GuideGrowUpData; }
      set { _GuideGrowUpData = value;GuideGrowUpDataHasVal=true; }
    }
    
    public bool GuideGrowUpDataSpecified
    {
      get { return GuideGrowUpData!=null && GuideGrowUpDataHasVal;}
    }
    private bool PetPointHasVal;
    public int _PetPoint;
    [global::ProtoBuf.ProtoMember(44, IsRequired = true, Name="PetPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int PetPoint
    {
      get{ return _PetPoint; }
      set { _PetPoint = value;PetPointHasVal=true; }
    }
    
    public bool PetPointSpecified
    {
      get { return PetPoint!=null && PetPointHasVal;}
    }
    /// <summary>
    /// Field 45, repeated SMDWingUnit. It is declared between two required scalars; declaration
    /// order has no effect, because the numbers identify members on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(45, Name="WingUnits", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.SMDWingUnit")]
    public List<SMDWingUnit> WingUnits = new List<SMDWingUnit>();
    private bool LastDeathTimeHasVal;
    public long _LastDeathTime;
    /// <summary>
    /// Field 46, long, key F0 02. It is independent of KillerName and KillerGuid, which come later;
    /// nothing links their values.
    /// </summary>
    [global::ProtoBuf.ProtoMember(46, IsRequired = true, Name="LastDeathTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long LastDeathTime
    {
      get{ return _LastDeathTime; }
      set { _LastDeathTime = value;LastDeathTimeHasVal=true; }
    }
    
    public bool LastDeathTimeSpecified
    {
      get { return LastDeathTime!=null && LastDeathTimeHasVal;}
    }
    /// <summary>
    /// Flag for member 47, which holds an SMDWarehouseData under the property name WardhouseData.
    /// The name in the attribute matches the property name, and only the number 47 goes on the
    /// wire.
    /// </summary>
    private bool WardhouseDataHasVal;
    public SMDWarehouseData _WardhouseData;
    /// <summary>
    /// Field 47, key FA 02, the last key in the two-byte range whose second byte is 02. Field 48,
    /// just below, starts the 03 range with 80 03.
    /// </summary>
    [global::ProtoBuf.ProtoMember(47, IsRequired = true, Name="WardhouseData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDWarehouseData WardhouseData
    {
      get{ return _WardhouseData; }
      set { _WardhouseData = value;WardhouseDataHasVal=true; }
    }
    
    public bool WardhouseDataSpecified
    {
      get { return WardhouseData!=null && WardhouseDataHasVal;}
    }
    private bool PvpPunishTimeHasVal;
    public long _PvpPunishTime;
    /// <summary>
    /// Field 48, long varint, key 80 03. It is required, so a zero time is still encoded.
    /// </summary>
    [global::ProtoBuf.ProtoMember(48, IsRequired = true, Name="PvpPunishTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long PvpPunishTime
    {
      get{ return _PvpPunishTime; }
      set { _PvpPunishTime = value;PvpPunishTimeHasVal=true; }
    }
    
    public bool PvpPunishTimeSpecified
    {
      get { return PvpPunishTime!=null && PvpPunishTimeHasVal;}
    }
    private bool BanStartTimeHasVal;
    public long _BanStartTime;
    /// <summary>
    /// Field 49, key 88 03. BanStartTime and BanEndTime have separate flags and setters; nothing
    /// here requires the start to come before the end or both to be set together.
    /// </summary>
    [global::ProtoBuf.ProtoMember(49, IsRequired = true, Name="BanStartTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long BanStartTime
    {
      get{ return _BanStartTime; }
      set { _BanStartTime = value;BanStartTimeHasVal=true; }
    }
    
    public bool BanStartTimeSpecified
    {
      get { return BanStartTime!=null && BanStartTimeHasVal;}
    }
    private bool BanEndTimeHasVal;
    public long _BanEndTime;
    /// <summary>
    /// Field 50, key 90 03. Setting only this member leaves BanStartTimeSpecified false, because
    /// each flag follows its own setter.
    /// </summary>
    [global::ProtoBuf.ProtoMember(50, IsRequired = true, Name="BanEndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long BanEndTime
    {
      get{ return _BanEndTime; }
      set { _BanEndTime = value;BanEndTimeHasVal=true; }
    }
    
    public bool BanEndTimeSpecified
    {
      get { return BanEndTime!=null && BanEndTimeHasVal;}
    }
    private bool TeamIdHasVal;
    public int _TeamId;
    /// <summary>
    /// Field 51, key 98 03, required int. A team id of 0 is written rather than left out.
    /// </summary>
    [global::ProtoBuf.ProtoMember(51, IsRequired = true, Name="TeamId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int TeamId
    {
      get{ return _TeamId; }
      set { _TeamId = value;TeamIdHasVal=true; }
    }
    
    public bool TeamIdSpecified
    {
      get { return TeamId!=null && TeamIdHasVal;}
    }
    /// <summary>
    /// Repeated int field 52. Field 59, EquipStrengthenExp, is a separate list; nothing here keeps
    /// the two at the same length or links their indexes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(52, Name="EquipStrengthenLvl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, TypeName = "Shark.int")]
    public List<int> EquipStrengthenLvl = new List<int>();
    private bool BanOptTimeHasVal;
    public long _BanOptTime;
    /// <summary>
    /// Field 53 holds a long, while field 54 BanStatus is an int; each is written as a varint of
    /// its own width.
    /// </summary>
    [global::ProtoBuf.ProtoMember(53, IsRequired = true, Name="BanOptTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long BanOptTime
    {
      get{ return _BanOptTime; }
      set { _BanOptTime = value;BanOptTimeHasVal=true; }
    }
    
    public bool BanOptTimeSpecified
    {
      get { return BanOptTime!=null && BanOptTimeHasVal;}
    }
    private bool BanStatusHasVal;
    public int _BanStatus;
    [global::ProtoBuf.ProtoMember(54, IsRequired = true, Name="BanStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int BanStatus
    {
      get{ return _BanStatus; }
      set { _BanStatus = value;BanStatusHasVal=true; }
    }
    
    public bool BanStatusSpecified
    {
      get { return BanStatus!=null && BanStatusHasVal;}
    }
    private bool BanReasonHasVal;
    public string _BanReason;
    /// <summary>
    /// Field 55, string, key BA 03. A null reason leaves BanReasonSpecified false even after
    /// assignment.
    /// </summary>
    [global::ProtoBuf.ProtoMember(55, IsRequired = true, Name="BanReason", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string BanReason
    {
      get{ return _BanReason; }
      set { _BanReason = value;BanReasonHasVal=true; }
    }
    
    public bool BanReasonSpecified
    {
      get { return BanReason!=null && BanReasonHasVal;}
    }
    private bool PartnerNameHasVal;
    public string _PartnerName;
    /// <summary>
    /// Field 56, string, key C2 03. Field 57, PartnerGuid, is a separate long with key C8 03;
    /// nothing here keeps the name and the id consistent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(56, IsRequired = true, Name="PartnerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string PartnerName
    {
      get{ return _PartnerName; }
      set { _PartnerName = value;PartnerNameHasVal=true; }
    }
    
    public bool PartnerNameSpecified
    {
      get { return PartnerName!=null && PartnerNameHasVal;}
    }
    private bool PartnerGuidHasVal;
    public long _PartnerGuid;
    [global::ProtoBuf.ProtoMember(57, IsRequired = true, Name="PartnerGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long PartnerGuid
    {
      get{ return _PartnerGuid; }
      set { _PartnerGuid = value;PartnerGuidHasVal=true; }
    }
    
    public bool PartnerGuidSpecified
    {
      get { return PartnerGuid!=null && PartnerGuidHasVal;}
    }
    private bool MarriageDateHasVal;
    public long _MarriageDate;
    /// <summary>
    /// Field 58, long, key D0 03, required. Field 113 DicorceTime is an independent long with its
    /// own flag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(58, IsRequired = true, Name="MarriageDate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long MarriageDate
    {
      get{ return _MarriageDate; }
      set { _MarriageDate = value;MarriageDateHasVal=true; }
    }
    
    public bool MarriageDateSpecified
    {
      get { return MarriageDate!=null && MarriageDateHasVal;}
    }
    [global::ProtoBuf.ProtoMember(59, Name="EquipStrengthenExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, TypeName = "Shark.int")]
    public List<int> EquipStrengthenExp = new List<int>();
    private bool NextFreeWishTimeHasVal;
    public long _NextFreeWishTime;
    /// <summary>
    /// Field 60, long, key E0 03. Field 127, NextFreeXHWishTime, is a separate long.
    /// </summary>
    [global::ProtoBuf.ProtoMember(60, IsRequired = true, Name="NextFreeWishTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long NextFreeWishTime
    {
      get{ return _NextFreeWishTime; }
      set { _NextFreeWishTime = value;NextFreeWishTimeHasVal=true; }
    }
    
    public bool NextFreeWishTimeSpecified
    {
      get { return NextFreeWishTime!=null && NextFreeWishTimeHasVal;}
    }
    /// <summary>
    /// Repeated long field 61, key per element. Nothing in this class checks whether the list holds
    /// pairs or how many elements it has.
    /// </summary>
    [global::ProtoBuf.ProtoMember(61, Name="XiLianAttrAndValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, TypeName = "Shark.long")]
    public List<long> XiLianAttrAndValue = new List<long>();
    private bool StarSoulLevelHasVal;
    public int _StarSoulLevel;
    /// <summary>
    /// Field 62 is an int, while field 63 StarSoulCurExp is a long. The level and the experience
    /// are written at different widths.
    /// </summary>
    [global::ProtoBuf.ProtoMember(62, IsRequired = true, Name="StarSoulLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int StarSoulLevel
    {
      get{ return _StarSoulLevel; }
      set { _StarSoulLevel = value;StarSoulLevelHasVal=true; }
    }
    
    public bool StarSoulLevelSpecified
    {
      get { return StarSoulLevel!=null && StarSoulLevelHasVal;}
    }
    private bool StarSoulCurExpHasVal;
    public long _StarSoulCurExp;
    [global::ProtoBuf.ProtoMember(63, IsRequired = true, Name="StarSoulCurExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long StarSoulCurExp
    {
      get{ return _StarSoulCurExp; }
      set { _StarSoulCurExp = value;StarSoulCurExpHasVal=true; }
    }
    
    public bool StarSoulCurExpSpecified
    {
      get { return StarSoulCurExp!=null && StarSoulCurExpHasVal;}
    }
    /// <summary>
    /// Repeated int fields 64 and 65 are two separate lists. Their lengths and positions are not
    /// tied together by any code here.
    /// </summary>
    [global::ProtoBuf.ProtoMember(64, Name="GodEngineryLvl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, TypeName = "Shark.int")]
    public List<int> GodEngineryLvl = new List<int>();
    [global::ProtoBuf.ProtoMember(65, Name="GodEngineryExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, TypeName = "Shark.int")]
    public List<int> GodEngineryExp = new List<int>();
    private bool ChangeJobLevelHasVal;
    public int _ChangeJobLevel;
    /// <summary>
    /// Field 66, key 90 04. ChangeJobLevel and field 67 ChangeJobStage (key 98 04) are independent
    /// required ints.
    /// </summary>
    [global::ProtoBuf.ProtoMember(66, IsRequired = true, Name="ChangeJobLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ChangeJobLevel
    {
      get{ return _ChangeJobLevel; }
      set { _ChangeJobLevel = value;ChangeJobLevelHasVal=true; }
    }
    
    public bool ChangeJobLevelSpecified
    {
      get { return ChangeJobLevel!=null && ChangeJobLevelHasVal;}
    }
    private bool ChangeJobStageHasVal;
    public int _ChangeJobStage;
    [global::ProtoBuf.ProtoMember(67, IsRequired = true, Name="ChangeJobStage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ChangeJobStage
    {
      get{ return _ChangeJobStage; }
      set { _ChangeJobStage = value;ChangeJobStageHasVal=true; }
    }
    
    public bool ChangeJobStageSpecified
    {
      get { return ChangeJobStage!=null && ChangeJobStageHasVal;}
    }
    /// <summary>
    /// Field 68, repeated SMDTreasureRecord. Field 69 TreasureWarehouse follows with its own
    /// element type.
    /// </summary>
    [global::ProtoBuf.ProtoMember(68, Name="TreasureRecord", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.SMDTreasureRecord")]
    public List<SMDTreasureRecord> TreasureRecord = new List<SMDTreasureRecord>();
    [global::ProtoBuf.ProtoMember(69, Name="TreasureWarehouse", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.SMDTreasureWarehouse")]
    public List<SMDTreasureWarehouse> TreasureWarehouse = new List<SMDTreasureWarehouse>();
    private bool TreasureValueHasVal;
    public int _TreasureValue;
    /// <summary>
    /// Field 70, key B0 04. TreasureValue, TreasureMoney (71) and EquipTreasureValue (153) are
    /// three separate ints.
    /// </summary>
    [global::ProtoBuf.ProtoMember(70, IsRequired = true, Name="TreasureValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int TreasureValue
    {
      get{ return _TreasureValue; }
      set { _TreasureValue = value;TreasureValueHasVal=true; }
    }
    
    public bool TreasureValueSpecified
    {
      get { return TreasureValue!=null && TreasureValueHasVal;}
    }
    private bool TreasureMoneyHasVal;
    public int _TreasureMoney;
    [global::ProtoBuf.ProtoMember(71, IsRequired = true, Name="TreasureMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int TreasureMoney
    {
      get{ return _TreasureMoney; }
      set { _TreasureMoney = value;TreasureMoneyHasVal=true; }
    }
    
    public bool TreasureMoneySpecified
    {
      get { return TreasureMoney!=null && TreasureMoneyHasVal;}
    }
    private bool ExpCSBestRecordHasVal;
    public long _ExpCSBestRecord;
    /// <summary>
    /// Field 72, long, key C0 04. The ExpCS members 72, 82, 83 and 97 are separate, and only 82 is
    /// an int.
    /// </summary>
    [global::ProtoBuf.ProtoMember(72, IsRequired = true, Name="ExpCSBestRecord", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long ExpCSBestRecord
    {
      get{ return _ExpCSBestRecord; }
      set { _ExpCSBestRecord = value;ExpCSBestRecordHasVal=true; }
    }
    
    public bool ExpCSBestRecordSpecified
    {
      get { return ExpCSBestRecord!=null && ExpCSBestRecordHasVal;}
    }
    /// <summary>
    /// Field 73, repeated SMDSuitData, declared under the name EquipSuitDataList.
    /// </summary>
    [global::ProtoBuf.ProtoMember(73, Name="EquipSuitDataList", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.SMDSuitData")]
    public List<SMDSuitData> EquipSuitDataList = new List<SMDSuitData>();
    private bool RuneDataHasVal;
    public SMDRuneData _RuneData;
    /// <summary>
    /// Field 74, key D2 04, required nested SMDRuneData.
    /// </summary>
    [global::ProtoBuf.ProtoMember(74, IsRequired = true, Name="RuneData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDRuneData RuneData
    {
      get{ return _RuneData; }
      set { _RuneData = value;RuneDataHasVal=true; }
    }
    
    public bool RuneDataSpecified
    {
      get { return RuneData!=null && RuneDataHasVal;}
    }
    private bool KillerNameHasVal;
    public string _KillerName;
    /// <summary>
    /// Field 75, string, key DA 04. Field 76 KillerGuid (E0 04) is independent of it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(75, IsRequired = true, Name="KillerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string KillerName
    {
      get{ return _KillerName; }
      set { _KillerName = value;KillerNameHasVal=true; }
    }
    
    public bool KillerNameSpecified
    {
      get { return KillerName!=null && KillerNameHasVal;}
    }
    private bool KillerGuidHasVal;
    public long _KillerGuid;
    [global::ProtoBuf.ProtoMember(76, IsRequired = true, Name="KillerGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long KillerGuid
    {
      get{ return _KillerGuid; }
      set { _KillerGuid = value;KillerGuidHasVal=true; }
    }
    
    public bool KillerGuidSpecified
    {
      get { return KillerGuid!=null && KillerGuidHasVal;}
    }
    private bool MissionSectionRewardHasVal;
    public byte[] _MissionSectionReward;
    /// <summary>
    /// Field 77 is a byte array with key EA 04. As with field 36, the bytes are written exactly as
    /// given, with no inner structure applied here.
    /// </summary>
    [global::ProtoBuf.ProtoMember(77, IsRequired = true, Name="MissionSectionReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] MissionSectionReward
    {
      get{ return _MissionSectionReward; }
      set { _MissionSectionReward = value;MissionSectionRewardHasVal=true; }
    }
    
    public bool MissionSectionRewardSpecified
    {
      get { return MissionSectionReward!=null && MissionSectionRewardHasVal;}
    }
    private bool MissionSectionProcHasVal;
    public int _MissionSectionProc;
    /// <summary>
    /// Field 78, key F0 04, int. It has no link to MissionSectionReward beyond the shared name
    /// prefix.
    /// </summary>
    [global::ProtoBuf.ProtoMember(78, IsRequired = true, Name="MissionSectionProc", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int MissionSectionProc
    {
      get{ return _MissionSectionProc; }
      set { _MissionSectionProc = value;MissionSectionProcHasVal=true; }
    }
    
    public bool MissionSectionProcSpecified
    {
      get { return MissionSectionProc!=null && MissionSectionProcHasVal;}
    }
    private bool RunesTreasureValueHasVal;
    public int _RunesTreasureValue;
    /// <summary>
    /// Field 79, int. Field 80 FreeRunesTreasureTime is a long; each has its own flag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(79, IsRequired = true, Name="RunesTreasureValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RunesTreasureValue
    {
      get{ return _RunesTreasureValue; }
      set { _RunesTreasureValue = value;RunesTreasureValueHasVal=true; }
    }
    
    public bool RunesTreasureValueSpecified
    {
      get { return RunesTreasureValue!=null && RunesTreasureValueHasVal;}
    }
    private bool FreeRunesTreasureTimeHasVal;
    public long _FreeRunesTreasureTime;
    [global::ProtoBuf.ProtoMember(80, IsRequired = true, Name="FreeRunesTreasureTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long FreeRunesTreasureTime
    {
      get{ return _FreeRunesTreasureTime; }
      set { _FreeRunesTreasureTime = value;FreeRunesTreasureTimeHasVal=true; }
    }
    
    public bool FreeRunesTreasureTimeSpecified
    {
      get { return FreeRunesTreasureTime!=null && FreeRunesTreasureTimeHasVal;}
    }
    private bool VIPInfoHasVal;
    public SMDVIPInfo _VIPInfo;
    /// <summary>
    /// Field 81, key 8A 05, nested SMDVIPInfo. It is kept apart from the int VipLvl (40), and both
    /// can be set independently.
    /// </summary>
    [global::ProtoBuf.ProtoMember(81, IsRequired = true, Name="VIPInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDVIPInfo VIPInfo
    {
      get{ return _VIPInfo; }
      set { _VIPInfo = value;VIPInfoHasVal=true; }
    }
    
    public bool VIPInfoSpecified
    {
      get { return VIPInfo!=null && VIPInfoHasVal;}
    }
    private bool ExpCSMonsterKillHasVal;
    public int _ExpCSMonsterKill;
    [global::ProtoBuf.ProtoMember(82, IsRequired = true, Name="ExpCSMonsterKill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ExpCSMonsterKill
    {
      get{ return _ExpCSMonsterKill; }
      set { _ExpCSMonsterKill = value;ExpCSMonsterKillHasVal=true; }
    }
    
    public bool ExpCSMonsterKillSpecified
    {
      get { return ExpCSMonsterKill!=null && ExpCSMonsterKillHasVal;}
    }
    private bool ExpCSExpGainHasVal;
    public long _ExpCSExpGain;
    [global::ProtoBuf.ProtoMember(83, IsRequired = true, Name="ExpCSExpGain", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long ExpCSExpGain
    {
      get{ return _ExpCSExpGain; }
      set { _ExpCSExpGain = value;ExpCSExpGainHasVal=true; }
    }
    
    public bool ExpCSExpGainSpecified
    {
      get { return ExpCSExpGain!=null && ExpCSExpGainHasVal;}
    }
    private bool PushSettingHasVal;
    public SMDPushSettingUnit _PushSetting;
    /// <summary>
    /// Field 84, key A2 05, nested SMDPushSettingUnit, which is a single object here rather than a
    /// list.
    /// </summary>
    [global::ProtoBuf.ProtoMember(84, IsRequired = true, Name="PushSetting", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDPushSettingUnit PushSetting
    {
      get{ return _PushSetting; }
      set { _PushSetting = value;PushSettingHasVal=true; }
    }
    
    public bool PushSettingSpecified
    {
      get { return PushSetting!=null && PushSettingHasVal;}
    }
    private bool TodayConsumptionHasVal;
    public long _TodayConsumption;
    /// <summary>
    /// Field 85, long, key A8 05. Large values grow the varint: 1,000,000 takes three bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(85, IsRequired = true, Name="TodayConsumption", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long TodayConsumption
    {
      get{ return _TodayConsumption; }
      set { _TodayConsumption = value;TodayConsumptionHasVal=true; }
    }
    
    public bool TodayConsumptionSpecified
    {
      get { return TodayConsumption!=null && TodayConsumptionHasVal;}
    }
    private bool ScenePointHasVal;
    public int _ScenePoint;
    [global::ProtoBuf.ProtoMember(86, IsRequired = true, Name="ScenePoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ScenePoint
    {
      get{ return _ScenePoint; }
      set { _ScenePoint = value;ScenePointHasVal=true; }
    }
    
    public bool ScenePointSpecified
    {
      get { return ScenePoint!=null && ScenePointHasVal;}
    }
    /// <summary>
    /// Repeated int field 87. Field 94 ChangeShenTongInfo is a separate list of message elements.
    /// </summary>
    [global::ProtoBuf.ProtoMember(87, Name="ActiveShenTongList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, TypeName = "Shark.int")]
    public List<int> ActiveShenTongList = new List<int>();
    private bool YueKaStageHasVal;
    public long _YueKaStage;
    /// <summary>
    /// Field 88, long, key C0 05. Field 89 CollectActivityEnd follows with key C8 05.
    /// </summary>
    [global::ProtoBuf.ProtoMember(88, IsRequired = true, Name="YueKaStage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long YueKaStage
    {
      get{ return _YueKaStage; }
      set { _YueKaStage = value;YueKaStageHasVal=true; }
    }
    
    public bool YueKaStageSpecified
    {
      get { return YueKaStage!=null && YueKaStageHasVal;}
    }
    private bool CollectActivityEndHasVal;
    public long _CollectActivityEnd;
    [global::ProtoBuf.ProtoMember(89, IsRequired = true, Name="CollectActivityEnd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long CollectActivityEnd
    {
      get{ return _CollectActivityEnd; }
      set { _CollectActivityEnd = value;CollectActivityEndHasVal=true; }
    }
    
    public bool CollectActivityEndSpecified
    {
      get { return CollectActivityEnd!=null && CollectActivityEndHasVal;}
    }
    private bool JuHunDataHasVal;
    public SMDJuHunData _JuHunData;
    [global::ProtoBuf.ProtoMember(90, IsRequired = true, Name="JuHunData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDJuHunData JuHunData
    {
      get{ return _JuHunData; }
      set { _JuHunData = value;JuHunDataHasVal=true; }
    }
    
    public bool JuHunDataSpecified
    {
      get { return JuHunData!=null && JuHunDataHasVal;}
    }
    private bool ArtifactDataHasVal;
    public SMDArtifactData _ArtifactData;
    [global::ProtoBuf.ProtoMember(91, IsRequired = true, Name="ArtifactData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDArtifactData ArtifactData
    {
      get{ return _ArtifactData; }
      set { _ArtifactData = value;ArtifactDataHasVal=true; }
    }
    
    public bool ArtifactDataSpecified
    {
      get { return ArtifactData!=null && ArtifactDataHasVal;}
    }
    private bool RechargeGiftTimeHasVal;
    public long _RechargeGiftTime;
    [global::ProtoBuf.ProtoMember(92, IsRequired = true, Name="RechargeGiftTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long RechargeGiftTime
    {
      get{ return _RechargeGiftTime; }
      set { _RechargeGiftTime = value;RechargeGiftTimeHasVal=true; }
    }
    
    public bool RechargeGiftTimeSpecified
    {
      get { return RechargeGiftTime!=null && RechargeGiftTimeHasVal;}
    }
    private bool ClearPkValueTimeHasVal;
    public long _ClearPkValueTime;
    /// <summary>
    /// Field 93, long, key E8 05, required like most members numbered below 105.
    /// </summary>
    [global::ProtoBuf.ProtoMember(93, IsRequired = true, Name="ClearPkValueTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long ClearPkValueTime
    {
      get{ return _ClearPkValueTime; }
      set { _ClearPkValueTime = value;ClearPkValueTimeHasVal=true; }
    }
    
    public bool ClearPkValueTimeSpecified
    {
      get { return ClearPkValueTime!=null && ClearPkValueTimeHasVal;}
    }
    [global::ProtoBuf.ProtoMember(94, Name="ChangeShenTongInfo", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.SMDChangeShenTongInfo")]
    public List<SMDChangeShenTongInfo> ChangeShenTongInfo = new List<SMDChangeShenTongInfo>();
    private bool TianFuDataHasVal;
    public SMDTianFuData _TianFuData;
    [global::ProtoBuf.ProtoMember(95, IsRequired = true, Name="TianFuData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDTianFuData TianFuData
    {
      get{ return _TianFuData; }
      set { _TianFuData = value;TianFuDataHasVal=true; }
    }
    
    public bool TianFuDataSpecified
    {
      get { return TianFuData!=null && TianFuDataHasVal;}
    }
    private bool OfflineDataHasVal;
    public SMDOfflineReward _OfflineData;
    [global::ProtoBuf.ProtoMember(96, IsRequired = true, Name="OfflineData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDOfflineReward OfflineData
    {
      get{ return _OfflineData; }
      set { _OfflineData = value;OfflineDataHasVal=true; }
    }
    
    public bool OfflineDataSpecified
    {
      get { return OfflineData!=null && OfflineDataHasVal;}
    }
    private bool ExpCSExpLostHasVal;
    public long _ExpCSExpLost;
    /// <summary>
    /// Field 97, long, key 88 06. A negative loss value would cost ten bytes because of
    /// TwosComplement.
    /// </summary>
    [global::ProtoBuf.ProtoMember(97, IsRequired = true, Name="ExpCSExpLost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long ExpCSExpLost
    {
      get{ return _ExpCSExpLost; }
      set { _ExpCSExpLost = value;ExpCSExpLostHasVal=true; }
    }
    
    public bool ExpCSExpLostSpecified
    {
      get { return ExpCSExpLost!=null && ExpCSExpLostHasVal;}
    }
    private bool ShenShouDataHasVal;
    public SMDShenShouData _ShenShouData;
    [global::ProtoBuf.ProtoMember(98, IsRequired = true, Name="ShenShouData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDShenShouData ShenShouData
    {
      get{ return _ShenShouData; }
      set { _ShenShouData = value;ShenShouDataHasVal=true; }
    }
    
    public bool ShenShouDataSpecified
    {
      get { return ShenShouData!=null && ShenShouDataHasVal;}
    }
    /// <summary>
    /// Field 99 uses SMDGoodInfo elements like field 19 RandomGoods; the two are decoded into
    /// separate lists by their numbers.
    /// </summary>
    [global::ProtoBuf.ProtoMember(99, Name="XianGouGoods", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.SMDGoodInfo")]
    public List<SMDGoodInfo> XianGouGoods = new List<SMDGoodInfo>();
    private bool ActivityAvatarDataHasVal;
    public SMDActivityAvatarData _ActivityAvatarData;
    [global::ProtoBuf.ProtoMember(100, IsRequired = true, Name="ActivityAvatarData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDActivityAvatarData ActivityAvatarData
    {
      get{ return _ActivityAvatarData; }
      set { _ActivityAvatarData = value;ActivityAvatarDataHasVal=true; }
    }
    
    public bool ActivityAvatarDataSpecified
    {
      get { return ActivityAvatarData!=null && ActivityAvatarDataHasVal;}
    }
    private bool LadderData1v1HasVal;
    public SMDLadderData _LadderData1v1;
    /// <summary>
    /// Field 101, key AA 06, nested SMDLadderData under the name LadderData1v1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(101, IsRequired = true, Name="LadderData1v1", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDLadderData LadderData1v1
    {
      get{ return _LadderData1v1; }
      set { _LadderData1v1 = value;LadderData1v1HasVal=true; }
    }
    
    public bool LadderData1v1Specified
    {
      get { return LadderData1v1!=null && LadderData1v1HasVal;}
    }
    private bool MonitorDataHasVal;
    public SMDMonitorData _MonitorData;
    [global::ProtoBuf.ProtoMember(102, IsRequired = true, Name="MonitorData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDMonitorData MonitorData
    {
      get{ return _MonitorData; }
      set { _MonitorData = value;MonitorDataHasVal=true; }
    }
    
    public bool MonitorDataSpecified
    {
      get { return MonitorData!=null && MonitorDataHasVal;}
    }
    [global::ProtoBuf.ProtoMember(103, Name="JingXiXianGouData", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.SMDJingXiXianGouUnit")]
    public List<SMDJingXiXianGouUnit> JingXiXianGouData = new List<SMDJingXiXianGouUnit>();
    private bool WorldCupDataHasVal;
    public SMDWorldCupUserData _WorldCupData;
    /// <summary>
    /// Field 104, key C2 06. It is the last nested member here marked IsRequired = true before the
    /// run of optional members begins at 105.
    /// </summary>
    [global::ProtoBuf.ProtoMember(104, IsRequired = true, Name="WorldCupData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDWorldCupUserData WorldCupData
    {
      get{ return _WorldCupData; }
      set { _WorldCupData = value;WorldCupDataHasVal=true; }
    }
    
    public bool WorldCupDataSpecified
    {
      get { return WorldCupData!=null && WorldCupDataHasVal;}
    }
    /// <summary>
    /// From member 105 on, most scalar and nested members are declared with IsRequired = false; the
    /// exceptions are 153, 181, 187 and 191.
    /// </summary>
    private bool EquipFuLingDataHasVal;
    public SMDEquipFuLingData _EquipFuLingData;
    /// <summary>
    /// Field 105, key CA 06. Because it is not required, protobuf-net is not forced to write it,
    /// and a null object is left out of the output.
    /// </summary>
    [global::ProtoBuf.ProtoMember(105, IsRequired = false, Name="EquipFuLingData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDEquipFuLingData EquipFuLingData
    {
      get{ return _EquipFuLingData; }
      set { _EquipFuLingData = value;EquipFuLingDataHasVal=true; }
    }
    
    public bool EquipFuLingDataSpecified
    {
      get { return EquipFuLingData!=null && EquipFuLingDataHasVal;}
    }
    private bool BenYuanDataHasVal;
    public SMDBenYuanData _BenYuanData;
    [global::ProtoBuf.ProtoMember(106, IsRequired = false, Name="BenYuanData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDBenYuanData BenYuanData
    {
      get{ return _BenYuanData; }
      set { _BenYuanData = value;BenYuanDataHasVal=true; }
    }
    
    public bool BenYuanDataSpecified
    {
      get { return BenYuanData!=null && BenYuanDataHasVal;}
    }
    private bool ChannelGiftListHasVal;
    public SMDUCGiftInfo _ChannelGiftList;
    /// <summary>
    /// Field 107, nested SMDUCGiftInfo under the name ChannelGiftList. Despite that name it is a
    /// single object, not a List.
    /// </summary>
    [global::ProtoBuf.ProtoMember(107, IsRequired = false, Name="ChannelGiftList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDUCGiftInfo ChannelGiftList
    {
      get{ return _ChannelGiftList; }
      set { _ChannelGiftList = value;ChannelGiftListHasVal=true; }
    }
    
    public bool ChannelGiftListSpecified
    {
      get { return ChannelGiftList!=null && ChannelGiftListHasVal;}
    }
    private bool LingBaoDataHasVal;
    public SMDLingBaoData _LingBaoData;
    [global::ProtoBuf.ProtoMember(108, IsRequired = false, Name="LingBaoData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDLingBaoData LingBaoData
    {
      get{ return _LingBaoData; }
      set { _LingBaoData = value;LingBaoDataHasVal=true; }
    }
    
    public bool LingBaoDataSpecified
    {
      get { return LingBaoData!=null && LingBaoDataHasVal;}
    }
    private bool LockActionPasswordTimeHasVal;
    public long _LockActionPasswordTime;
    /// <summary>
    /// Field 109, long, key E8 06. Without IsRequired, a zero value is not forced onto the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(109, IsRequired = false, Name="LockActionPasswordTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long LockActionPasswordTime
    {
      get{ return _LockActionPasswordTime; }
      set { _LockActionPasswordTime = value;LockActionPasswordTimeHasVal=true; }
    }
    
    public bool LockActionPasswordTimeSpecified
    {
      get { return LockActionPasswordTime!=null && LockActionPasswordTimeHasVal;}
    }
    /// <summary>
    /// Repeated int field 110, FuLiDaTingData, in the same unpacked layout as the other int lists.
    /// </summary>
    [global::ProtoBuf.ProtoMember(110, Name="FuLiDaTingData", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, TypeName = "Shark.int")]
    public List<int> FuLiDaTingData = new List<int>();
    private bool MarryStageHasVal;
    public int _MarryStage;
    /// <summary>
    /// Field 111, key F8 06. MarryStage, MarryCD (112, key 80 07) and DicorceTime (113, key 88 07)
    /// are separate members with separate flags.
    /// </summary>
    [global::ProtoBuf.ProtoMember(111, IsRequired = false, Name="MarryStage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int MarryStage
    {
      get{ return _MarryStage; }
      set { _MarryStage = value;MarryStageHasVal=true; }
    }
    
    public bool MarryStageSpecified
    {
      get { return MarryStage!=null && MarryStageHasVal;}
    }
    private bool MarryCDHasVal;
    public long _MarryCD;
    [global::ProtoBuf.ProtoMember(112, IsRequired = false, Name="MarryCD", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long MarryCD
    {
      get{ return _MarryCD; }
      set { _MarryCD = value;MarryCDHasVal=true; }
    }
    
    public bool MarryCDSpecified
    {
      get { return MarryCD!=null && MarryCDHasVal;}
    }
    private bool DicorceTimeHasVal;
    public long _DicorceTime;
    [global::ProtoBuf.ProtoMember(113, IsRequired = false, Name="DicorceTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long DicorceTime
    {
      get{ return _DicorceTime; }
      set { _DicorceTime = value;DicorceTimeHasVal=true; }
    }
    
    public bool DicorceTimeSpecified
    {
      get { return DicorceTime!=null && DicorceTimeHasVal;}
    }
    private bool BanFuncStageHasVal;
    public int _BanFuncStage;
    /// <summary>
    /// Field 114, int. It is independent of BanStatus (54), and nothing links the two.
    /// </summary>
    [global::ProtoBuf.ProtoMember(114, IsRequired = false, Name="BanFuncStage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int BanFuncStage
    {
      get{ return _BanFuncStage; }
      set { _BanFuncStage = value;BanFuncStageHasVal=true; }
    }
    
    public bool BanFuncStageSpecified
    {
      get { return BanFuncStage!=null && BanFuncStageHasVal;}
    }
    private bool CombatPowerHasVal;
    public long _CombatPower;
    /// <summary>
    /// Field 115, long, key 98 07. Field 116 TotalRechargeMoney is an int with key A0 07.
    /// </summary>
    [global::ProtoBuf.ProtoMember(115, IsRequired = false, Name="CombatPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long CombatPower
    {
      get{ return _CombatPower; }
      set { _CombatPower = value;CombatPowerHasVal=true; }
    }
    
    public bool CombatPowerSpecified
    {
      get { return CombatPower!=null && CombatPowerHasVal;}
    }
    private bool TotalRechargeMoneyHasVal;
    public int _TotalRechargeMoney;
    [global::ProtoBuf.ProtoMember(116, IsRequired = false, Name="TotalRechargeMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int TotalRechargeMoney
    {
      get{ return _TotalRechargeMoney; }
      set { _TotalRechargeMoney = value;TotalRechargeMoneyHasVal=true; }
    }
    
    public bool TotalRechargeMoneySpecified
    {
      get { return TotalRechargeMoney!=null && TotalRechargeMoneyHasVal;}
    }
    private bool JieYuanDataHasVal;
    public SMDJieYuanData _JieYuanData;
    [global::ProtoBuf.ProtoMember(117, IsRequired = false, Name="JieYuanData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDJieYuanData JieYuanData
    {
      get{ return _JieYuanData; }
      set { _JieYuanData = value;JieYuanDataHasVal=true; }
    }
    
    public bool JieYuanDataSpecified
    {
      get { return JieYuanData!=null && JieYuanDataHasVal;}
    }
    /// <summary>
    /// Field 118, repeated SMDJieSoulStoneUnit, separate from field 18 PetSoulStone even though the
    /// names are alike.
    /// </summary>
    [global::ProtoBuf.ProtoMember(118, Name="JieSoulStone", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.SMDJieSoulStoneUnit")]
    public List<SMDJieSoulStoneUnit> JieSoulStone = new List<SMDJieSoulStoneUnit>();
    [global::ProtoBuf.ProtoMember(119, Name="ShengLingData", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.SMDShengLingUnit")]
    public List<SMDShengLingUnit> ShengLingData = new List<SMDShengLingUnit>();
    private bool RandomShopInfoHasVal;
    public SMDRandomShopInfo _RandomShopInfo;
    [global::ProtoBuf.ProtoMember(120, IsRequired = false, Name="RandomShopInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDRandomShopInfo RandomShopInfo
    {
      get{ return _RandomShopInfo; }
      set { _RandomShopInfo = value;RandomShopInfoHasVal=true; }
    }
    
    public bool RandomShopInfoSpecified
    {
      get { return RandomShopInfo!=null && RandomShopInfoHasVal;}
    }
    private bool LevelSealDataHasVal;
    public SMDLevelSealData _LevelSealData;
    [global::ProtoBuf.ProtoMember(121, IsRequired = false, Name="LevelSealData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDLevelSealData LevelSealData
    {
      get{ return _LevelSealData; }
      set { _LevelSealData = value;LevelSealDataHasVal=true; }
    }
    
    public bool LevelSealDataSpecified
    {
      get { return LevelSealData!=null && LevelSealDataHasVal;}
    }
    private bool PeiShiDataHasVal;
    public SMDPeiShiData _PeiShiData;
    [global::ProtoBuf.ProtoMember(122, IsRequired = false, Name="PeiShiData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDPeiShiData PeiShiData
    {
      get{ return _PeiShiData; }
      set { _PeiShiData = value;PeiShiDataHasVal=true; }
    }
    
    public bool PeiShiDataSpecified
    {
      get { return PeiShiData!=null && PeiShiDataHasVal;}
    }
    private bool XingHunDataHasVal;
    public SMDXingHunData _XingHunData;
    [global::ProtoBuf.ProtoMember(123, IsRequired = false, Name="XingHunData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDXingHunData XingHunData
    {
      get{ return _XingHunData; }
      set { _XingHunData = value;XingHunDataHasVal=true; }
    }
    
    public bool XingHunDataSpecified
    {
      get { return XingHunData!=null && XingHunDataHasVal;}
    }
    private bool ZhuanJingDataHasVal;
    public SMDZhuanJingData _ZhuanJingData;
    [global::ProtoBuf.ProtoMember(124, IsRequired = false, Name="ZhuanJingData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDZhuanJingData ZhuanJingData
    {
      get{ return _ZhuanJingData; }
      set { _ZhuanJingData = value;ZhuanJingDataHasVal=true; }
    }
    
    public bool ZhuanJingDataSpecified
    {
      get { return ZhuanJingData!=null && ZhuanJingDataHasVal;}
    }
    private bool TeZhiDataHasVal;
    public SMDTeZhiData _TeZhiData;
    [global::ProtoBuf.ProtoMember(125, IsRequired = false, Name="TeZhiData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDTeZhiData TeZhiData
    {
      get{ return _TeZhiData; }
      set { _TeZhiData = value;TeZhiDataHasVal=true; }
    }
    
    public bool TeZhiDataSpecified
    {
      get { return TeZhiData!=null && TeZhiDataHasVal;}
    }
    private bool GongChengPointHasVal;
    public int _GongChengPoint;
    /// <summary>
    /// Field 126, int. Field 128 ChiJiPoint has key (128 &lt;&lt; 3) = 1024, written 80 08.
    /// </summary>
    [global::ProtoBuf.ProtoMember(126, IsRequired = false, Name="GongChengPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int GongChengPoint
    {
      get{ return _GongChengPoint; }
      set { _GongChengPoint = value;GongChengPointHasVal=true; }
    }
    
    public bool GongChengPointSpecified
    {
      get { return GongChengPoint!=null && GongChengPointHasVal;}
    }
    private bool NextFreeXHWishTimeHasVal;
    public long _NextFreeXHWishTime;
    [global::ProtoBuf.ProtoMember(127, IsRequired = false, Name="NextFreeXHWishTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long NextFreeXHWishTime
    {
      get{ return _NextFreeXHWishTime; }
      set { _NextFreeXHWishTime = value;NextFreeXHWishTimeHasVal=true; }
    }
    
    public bool NextFreeXHWishTimeSpecified
    {
      get { return NextFreeXHWishTime!=null && NextFreeXHWishTimeHasVal;}
    }
    private bool ChiJiPointHasVal;
    public int _ChiJiPoint;
    [global::ProtoBuf.ProtoMember(128, IsRequired = false, Name="ChiJiPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ChiJiPoint
    {
      get{ return _ChiJiPoint; }
      set { _ChiJiPoint = value;ChiJiPointHasVal=true; }
    }
    
    public bool ChiJiPointSpecified
    {
      get { return ChiJiPoint!=null && ChiJiPointHasVal;}
    }
    /// <summary>
    /// Field 129, repeated SMDLotteryGrnt, followed by field 130, repeated SMDDropBoxRefix.
    /// </summary>
    [global::ProtoBuf.ProtoMember(129, Name="LotteryGrntData", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.SMDLotteryGrnt")]
    public List<SMDLotteryGrnt> LotteryGrntData = new List<SMDLotteryGrnt>();
    [global::ProtoBuf.ProtoMember(130, Name="DropBoxRefixData", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.SMDDropBoxRefix")]
    public List<SMDDropBoxRefix> DropBoxRefixData = new List<SMDDropBoxRefix>();
    private bool EmotionDataHasVal;
    public SMDEmotionData _EmotionData;
    [global::ProtoBuf.ProtoMember(131, IsRequired = false, Name="EmotionData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDEmotionData EmotionData
    {
      get{ return _EmotionData; }
      set { _EmotionData = value;EmotionDataHasVal=true; }
    }
    
    public bool EmotionDataSpecified
    {
      get { return EmotionData!=null && EmotionDataHasVal;}
    }
    private bool KneadFaceFinalDataHasVal;
    public SMDKneadFaceFinalData _KneadFaceFinalData;
    /// <summary>
    /// Field 132, key A2 08. Field 147 PartnerKneadfaceData uses the same SMDKneadFaceFinalData
    /// type, so both objects share one layout but are kept apart by their numbers.
    /// </summary>
    [global::ProtoBuf.ProtoMember(132, IsRequired = false, Name="KneadFaceFinalData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDKneadFaceFinalData KneadFaceFinalData
    {
      get{ return _KneadFaceFinalData; }
      set { _KneadFaceFinalData = value;KneadFaceFinalDataHasVal=true; }
    }
    
    public bool KneadFaceFinalDataSpecified
    {
      get { return KneadFaceFinalData!=null && KneadFaceFinalDataHasVal;}
    }
    /// <summary>
    /// Repeated int field 133. Field 155 RealmAddAttributeID is a separate int list.
    /// </summary>
    [global::ProtoBuf.ProtoMember(133, Name="RealmFinishTargets", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, TypeName = "Shark.int")]
    public List<int> RealmFinishTargets = new List<int>();
    private bool Level2PasswordHasVal;
    public string _Level2Password;
    /// <summary>
    /// Field 134, string, key B2 08. It is carried exactly like any other string member, as
    /// length-prefixed UTF-8, with no transform applied here.
    /// </summary>
    [global::ProtoBuf.ProtoMember(134, IsRequired = false, Name="Level2Password", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Level2Password
    {
      get{ return _Level2Password; }
      set { _Level2Password = value;Level2PasswordHasVal=true; }
    }
    
    public bool Level2PasswordSpecified
    {
      get { return Level2Password!=null && Level2PasswordHasVal;}
    }
    private bool Level2QuestionHasVal;
    public int _Level2Question;
    /// <summary>
    /// Field 135, int, key B8 08. Field 136 Level2Answer is a separate string; nothing here links
    /// the question and the answer.
    /// </summary>
    [global::ProtoBuf.ProtoMember(135, IsRequired = false, Name="Level2Question", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Level2Question
    {
      get{ return _Level2Question; }
      set { _Level2Question = value;Level2QuestionHasVal=true; }
    }
    
    public bool Level2QuestionSpecified
    {
      get { return Level2Question!=null && Level2QuestionHasVal;}
    }
    private bool Level2AnswerHasVal;
    public string _Level2Answer;
    [global::ProtoBuf.ProtoMember(136, IsRequired = false, Name="Level2Answer", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Level2Answer
    {
      get{ return _Level2Answer; }
      set { _Level2Answer = value;Level2AnswerHasVal=true; }
    }
    
    public bool Level2AnswerSpecified
    {
      get { return Level2Answer!=null && Level2AnswerHasVal;}
    }
    private bool Level2PwdErrorCDHasVal;
    public long _Level2PwdErrorCD;
    /// <summary>
    /// Field 137, long, key C8 08. Level2PwdErrorCD, Level2PwdErrorTime (138, an int) and
    /// Level2PwdForceCancelTime (139, a long) each keep their own flag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(137, IsRequired = false, Name="Level2PwdErrorCD", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long Level2PwdErrorCD
    {
      get{ return _Level2PwdErrorCD; }
      set { _Level2PwdErrorCD = value;Level2PwdErrorCDHasVal=true; }
    }
    
    public bool Level2PwdErrorCDSpecified
    {
      get { return Level2PwdErrorCD!=null && Level2PwdErrorCDHasVal;}
    }
    private bool Level2PwdErrorTimeHasVal;
    public int _Level2PwdErrorTime;
    [global::ProtoBuf.ProtoMember(138, IsRequired = false, Name="Level2PwdErrorTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Level2PwdErrorTime
    {
      get{ return _Level2PwdErrorTime; }
      set { _Level2PwdErrorTime = value;Level2PwdErrorTimeHasVal=true; }
    }
    
    public bool Level2PwdErrorTimeSpecified
    {
      get { return Level2PwdErrorTime!=null && Level2PwdErrorTimeHasVal;}
    }
    private bool Level2PwdForceCancelTimeHasVal;
    public long _Level2PwdForceCancelTime;
    [global::ProtoBuf.ProtoMember(139, IsRequired = false, Name="Level2PwdForceCancelTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long Level2PwdForceCancelTime
    {
      get{ return _Level2PwdForceCancelTime; }
      set { _Level2PwdForceCancelTime = value;Level2PwdForceCancelTimeHasVal=true; }
    }
    
    public bool Level2PwdForceCancelTimeSpecified
    {
      get { return Level2PwdForceCancelTime!=null && Level2PwdForceCancelTimeHasVal;}
    }
    private bool WeatherMgrStateHasVal;
    public int _WeatherMgrState;
    /// <summary>
    /// Field 140, int, key (140 &lt;&lt; 3) = 1120, written E0 08.
    /// </summary>
    [global::ProtoBuf.ProtoMember(140, IsRequired = false, Name="WeatherMgrState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int WeatherMgrState
    {
      get{ return _WeatherMgrState; }
      set { _WeatherMgrState = value;WeatherMgrStateHasVal=true; }
    }
    
    public bool WeatherMgrStateSpecified
    {
      get { return WeatherMgrState!=null && WeatherMgrStateHasVal;}
    }
    private bool CurrentEquipIndexHasVal;
    public int _CurrentEquipIndex;
    /// <summary>
    /// Field 141, int. Field 235 CurrentFavIndex is an unrelated int with its own flag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(141, IsRequired = false, Name="CurrentEquipIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int CurrentEquipIndex
    {
      get{ return _CurrentEquipIndex; }
      set { _CurrentEquipIndex = value;CurrentEquipIndexHasVal=true; }
    }
    
    public bool CurrentEquipIndexSpecified
    {
      get { return CurrentEquipIndex!=null && CurrentEquipIndexHasVal;}
    }
    /// <summary>
    /// Field 142 holds SMDEquipFavActiveUnit elements, the same type as field 236
    /// EquipFavActiveData. The two lists are decoded separately according to their numbers.
    /// </summary>
    [global::ProtoBuf.ProtoMember(142, Name="EquipActiveData", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.SMDEquipFavActiveUnit")]
    public List<SMDEquipFavActiveUnit> EquipActiveData = new List<SMDEquipFavActiveUnit>();
    /// <summary>
    /// Field 143, repeated SMDZheKouShangDianUnit, in the standard unpacked message-list layout.
    /// </summary>
    [global::ProtoBuf.ProtoMember(143, Name="ZheKouShangDianData", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.SMDZheKouShangDianUnit")]
    public List<SMDZheKouShangDianUnit> ZheKouShangDianData = new List<SMDZheKouShangDianUnit>();
    private bool PuzzleDataHasVal;
    public SMDPuzzleData _PuzzleData;
    /// <summary>
    /// Field 144, nested SMDPuzzleData, not required, so a null value is simply left out.
    /// </summary>
    [global::ProtoBuf.ProtoMember(144, IsRequired = false, Name="PuzzleData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDPuzzleData PuzzleData
    {
      get{ return _PuzzleData; }
      set { _PuzzleData = value;PuzzleDataHasVal=true; }
    }
    
    public bool PuzzleDataSpecified
    {
      get { return PuzzleData!=null && PuzzleDataHasVal;}
    }
    private bool WitCompeteDataHasVal;
    public SMDWitCompeteData _WitCompeteData;
    [global::ProtoBuf.ProtoMember(145, IsRequired = false, Name="WitCompeteData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDWitCompeteData WitCompeteData
    {
      get{ return _WitCompeteData; }
      set { _WitCompeteData = value;WitCompeteDataHasVal=true; }
    }
    
    public bool WitCompeteDataSpecified
    {
      get { return WitCompeteData!=null && WitCompeteDataHasVal;}
    }
    private bool InheritDataHasVal;
    public SMDInheritData _InheritData;
    [global::ProtoBuf.ProtoMember(146, IsRequired = false, Name="InheritData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDInheritData InheritData
    {
      get{ return _InheritData; }
      set { _InheritData = value;InheritDataHasVal=true; }
    }
    
    public bool InheritDataSpecified
    {
      get { return InheritData!=null && InheritDataHasVal;}
    }
    private bool PartnerKneadfaceDataHasVal;
    public SMDKneadFaceFinalData _PartnerKneadfaceData;
    /// <summary>
    /// Field 147, key 9A 09, the second member of type SMDKneadFaceFinalData.
    /// </summary>
    [global::ProtoBuf.ProtoMember(147, IsRequired = false, Name="PartnerKneadfaceData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDKneadFaceFinalData PartnerKneadfaceData
    {
      get{ return _PartnerKneadfaceData; }
      set { _PartnerKneadfaceData = value;PartnerKneadfaceDataHasVal=true; }
    }
    
    public bool PartnerKneadfaceDataSpecified
    {
      get { return PartnerKneadfaceData!=null && PartnerKneadfaceDataHasVal;}
    }
    private bool PartnerHairHasVal;
    public int _PartnerHair;
    /// <summary>
    /// Field 148 is an int, while field 161 PartnerHairColorInfo holds a nested AvatarColorInfo;
    /// the two are set independently.
    /// </summary>
    [global::ProtoBuf.ProtoMember(148, IsRequired = false, Name="PartnerHair", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int PartnerHair
    {
      get{ return _PartnerHair; }
      set { _PartnerHair = value;PartnerHairHasVal=true; }
    }
    
    public bool PartnerHairSpecified
    {
      get { return PartnerHair!=null && PartnerHairHasVal;}
    }
    private bool TotalOnlineBeforeRechargeHasVal;
    public long _TotalOnlineBeforeRecharge;
    /// <summary>
    /// Field 149, long. Field 150 FirstRechargeDate is another long with its own flag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(149, IsRequired = false, Name="TotalOnlineBeforeRecharge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long TotalOnlineBeforeRecharge
    {
      get{ return _TotalOnlineBeforeRecharge; }
      set { _TotalOnlineBeforeRecharge = value;TotalOnlineBeforeRechargeHasVal=true; }
    }
    
    public bool TotalOnlineBeforeRechargeSpecified
    {
      get { return TotalOnlineBeforeRecharge!=null && TotalOnlineBeforeRechargeHasVal;}
    }
    private bool FirstRechargeDateHasVal;
    public long _FirstRechargeDate;
    [global::ProtoBuf.ProtoMember(150, IsRequired = false, Name="FirstRechargeDate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long FirstRechargeDate
    {
      get{ return _FirstRechargeDate; }
      set { _FirstRechargeDate = value;FirstRechargeDateHasVal=true; }
    }
    
    public bool FirstRechargeDateSpecified
    {
      get { return FirstRechargeDate!=null && FirstRechargeDateHasVal;}
    }
    /// <summary>
    /// Repeated int fields 151 and 152 are separate lists with no shared length.
    /// </summary>
    [global::ProtoBuf.ProtoMember(151, Name="TimingBox", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, TypeName = "Shark.int")]
    public List<int> TimingBox = new List<int>();
    [global::ProtoBuf.ProtoMember(152, Name="MoXiangYaBoss", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, TypeName = "Shark.int")]
    public List<int> MoXiangYaBoss = new List<int>();
    private bool EquipTreasureValueHasVal;
    public int _EquipTreasureValue;
    /// <summary>
    /// Field 153, key C8 09, is one of the few required members above 104, so it is written even at
    /// 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(153, IsRequired = true, Name="EquipTreasureValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int EquipTreasureValue
    {
      get{ return _EquipTreasureValue; }
      set { _EquipTreasureValue = value;EquipTreasureValueHasVal=true; }
    }
    
    public bool EquipTreasureValueSpecified
    {
      get { return EquipTreasureValue!=null && EquipTreasureValueHasVal;}
    }
    /// <summary>
    /// Repeated int fields 154 and 155 follow the usual unpacked layout, with a two-byte key before
    /// each element.
    /// </summary>
    [global::ProtoBuf.ProtoMember(154, Name="TimeLimitBagData", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, TypeName = "Shark.int")]
    public List<int> TimeLimitBagData = new List<int>();
    [global::ProtoBuf.ProtoMember(155, Name="RealmAddAttributeID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, TypeName = "Shark.int")]
    public List<int> RealmAddAttributeID = new List<int>();
    /// <summary>
    /// Field 157 is declared before field 156. Field numbers, not declaration order, decide which
    /// member a value fills when decoding, so this order changes nothing in the output.
    /// </summary>
    [global::ProtoBuf.ProtoMember(157, Name="FirstRechargeData", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.SMDFirstRechargeData")]
    public List<SMDFirstRechargeData> FirstRechargeData = new List<SMDFirstRechargeData>();
    private bool PeelFruitsDataHasVal;
    public SMDPeelFruitsData _PeelFruitsData;
    /// <summary>
    /// Field 156, key E2 09. Field 157 FirstRechargeData uses key EA 09.
    /// </summary>
    [global::ProtoBuf.ProtoMember(156, IsRequired = false, Name="PeelFruitsData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDPeelFruitsData PeelFruitsData
    {
      get{ return _PeelFruitsData; }
      set { _PeelFruitsData = value;PeelFruitsDataHasVal=true; }
    }
    
    public bool PeelFruitsDataSpecified
    {
      get { return PeelFruitsData!=null && PeelFruitsDataHasVal;}
    }
    private bool LingGangDataHasVal;
    public SMDLingGangData _LingGangData;
    [global::ProtoBuf.ProtoMember(158, IsRequired = false, Name="LingGangData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDLingGangData LingGangData
    {
      get{ return _LingGangData; }
      set { _LingGangData = value;LingGangDataHasVal=true; }
    }
    
    public bool LingGangDataSpecified
    {
      get { return LingGangData!=null && LingGangDataHasVal;}
    }
    private bool LingYuanGouDataHasVal;
    public SMDLingYuanGouData _LingYuanGouData;
    [global::ProtoBuf.ProtoMember(159, IsRequired = false, Name="LingYuanGouData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDLingYuanGouData LingYuanGouData
    {
      get{ return _LingYuanGouData; }
      set { _LingYuanGouData = value;LingYuanGouDataHasVal=true; }
    }
    
    public bool LingYuanGouDataSpecified
    {
      get { return LingYuanGouData!=null && LingYuanGouDataHasVal;}
    }
    /// <summary>
    /// Field 160 uses MondayLuckDrawNotice elements; this element type has no SMD prefix.
    /// </summary>
    [global::ProtoBuf.ProtoMember(160, Name="PersonMondayLuckDrawNotice", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.MondayLuckDrawNotice")]
    public List<MondayLuckDrawNotice> PersonMondayLuckDrawNotice = new List<MondayLuckDrawNotice>();
    private bool PartnerHairColorInfoHasVal;
    public AvatarColorInfo _PartnerHairColorInfo;
    /// <summary>
    /// Field 161, key 8A 0A, nested AvatarColorInfo.
    /// </summary>
    [global::ProtoBuf.ProtoMember(161, IsRequired = false, Name="PartnerHairColorInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public AvatarColorInfo PartnerHairColorInfo
    {
      get{ return _PartnerHairColorInfo; }
      set { _PartnerHairColorInfo = value;PartnerHairColorInfoHasVal=true; }
    }
    
    public bool PartnerHairColorInfoSpecified
    {
      get { return PartnerHairColorInfo!=null && PartnerHairColorInfoHasVal;}
    }
    private bool DestinyDataHasVal;
    public SMDDestinyData _DestinyData;
    [global::ProtoBuf.ProtoMember(162, IsRequired = false, Name="DestinyData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDDestinyData DestinyData
    {
      get{ return _DestinyData; }
      set { _DestinyData = value;DestinyDataHasVal=true; }
    }
    
    public bool DestinyDataSpecified
    {
      get { return DestinyData!=null && DestinyDataHasVal;}
    }
    private bool TaiGuRelicDataHasVal;
    public SMDTaiGuRelicData _TaiGuRelicData;
    [global::ProtoBuf.ProtoMember(163, IsRequired = false, Name="TaiGuRelicData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDTaiGuRelicData TaiGuRelicData
    {
      get{ return _TaiGuRelicData; }
      set { _TaiGuRelicData = value;TaiGuRelicDataHasVal=true; }
    }
    
    public bool TaiGuRelicDataSpecified
    {
      get { return TaiGuRelicData!=null && TaiGuRelicDataHasVal;}
    }
    private bool RebateRmbDaysHasVal;
    public int _RebateRmbDays;
    /// <summary>
    /// Field 164, key A0 0A. RebateRmbDays and RebateRmb (165, key A8 0A) are independent ints.
    /// </summary>
    [global::ProtoBuf.ProtoMember(164, IsRequired = false, Name="RebateRmbDays", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RebateRmbDays
    {
      get{ return _RebateRmbDays; }
      set { _RebateRmbDays = value;RebateRmbDaysHasVal=true; }
    }
    
    public bool RebateRmbDaysSpecified
    {
      get { return RebateRmbDays!=null && RebateRmbDaysHasVal;}
    }
    private bool RebateRmbHasVal;
    public int _RebateRmb;
    [global::ProtoBuf.ProtoMember(165, IsRequired = false, Name="RebateRmb", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RebateRmb
    {
      get{ return _RebateRmb; }
      set { _RebateRmb = value;RebateRmbHasVal=true; }
    }
    
    public bool RebateRmbSpecified
    {
      get { return RebateRmb!=null && RebateRmbHasVal;}
    }
    private bool SevenStartDataHasVal;
    public SMDSevenStartData _SevenStartData;
    [global::ProtoBuf.ProtoMember(166, IsRequired = false, Name="SevenStartData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDSevenStartData SevenStartData
    {
      get{ return _SevenStartData; }
      set { _SevenStartData = value;SevenStartDataHasVal=true; }
    }
    
    public bool SevenStartDataSpecified
    {
      get { return SevenStartData!=null && SevenStartDataHasVal;}
    }
    private bool ShiLiShopHasVal;
    public int _ShiLiShop;
    /// <summary>
    /// Field 167, int, stored under the name ShiLiShop.
    /// </summary>
    [global::ProtoBuf.ProtoMember(167, IsRequired = false, Name="ShiLiShop", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ShiLiShop
    {
      get{ return _ShiLiShop; }
      set { _ShiLiShop = value;ShiLiShopHasVal=true; }
    }
    
    public bool ShiLiShopSpecified
    {
      get { return ShiLiShop!=null && ShiLiShopHasVal;}
    }
    private bool DorveraKunDuoBaoDataHasVal;
    public SMDDorveraKunDuoBaoData _DorveraKunDuoBaoData;
    [global::ProtoBuf.ProtoMember(168, IsRequired = false, Name="DorveraKunDuoBaoData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDDorveraKunDuoBaoData DorveraKunDuoBaoData
    {
      get{ return _DorveraKunDuoBaoData; }
      set { _DorveraKunDuoBaoData = value;DorveraKunDuoBaoDataHasVal=true; }
    }
    
    public bool DorveraKunDuoBaoDataSpecified
    {
      get { return DorveraKunDuoBaoData!=null && DorveraKunDuoBaoDataHasVal;}
    }
    private bool CardActivityDataHasVal;
    public SMDCardActivityData _CardActivityData;
    [global::ProtoBuf.ProtoMember(169, IsRequired = false, Name="CardActivityData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDCardActivityData CardActivityData
    {
      get{ return _CardActivityData; }
      set { _CardActivityData = value;CardActivityDataHasVal=true; }
    }
    
    public bool CardActivityDataSpecified
    {
      get { return CardActivityData!=null && CardActivityDataHasVal;}
    }
    private bool MarryXinWuInfoHasVal;
    public SMDMarryXinWuInfo _MarryXinWuInfo;
    [global::ProtoBuf.ProtoMember(170, IsRequired = false, Name="MarryXinWuInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDMarryXinWuInfo MarryXinWuInfo
    {
      get{ return _MarryXinWuInfo; }
      set { _MarryXinWuInfo = value;MarryXinWuInfoHasVal=true; }
    }
    
    public bool MarryXinWuInfoSpecified
    {
      get { return MarryXinWuInfo!=null && MarryXinWuInfoHasVal;}
    }
    private bool MarryGiftInfoHasVal;
    public SMDMarryGiftInfo _MarryGiftInfo;
    /// <summary>
    /// Field 171, SMDMarryGiftInfo. Field 172 MarryGiftPatInfo holds the same type, and each has
    /// its own flag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(171, IsRequired = false, Name="MarryGiftInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDMarryGiftInfo MarryGiftInfo
    {
      get{ return _MarryGiftInfo; }
      set { _MarryGiftInfo = value;MarryGiftInfoHasVal=true; }
    }
    
    public bool MarryGiftInfoSpecified
    {
      get { return MarryGiftInfo!=null && MarryGiftInfoHasVal;}
    }
    private bool MarryGiftPatInfoHasVal;
    public SMDMarryGiftInfo _MarryGiftPatInfo;
    [global::ProtoBuf.ProtoMember(172, IsRequired = false, Name="MarryGiftPatInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDMarryGiftInfo MarryGiftPatInfo
    {
      get{ return _MarryGiftPatInfo; }
      set { _MarryGiftPatInfo = value;MarryGiftPatInfoHasVal=true; }
    }
    
    public bool MarryGiftPatInfoSpecified
    {
      get { return MarryGiftPatInfo!=null && MarryGiftPatInfoHasVal;}
    }
    private bool MarryShopDataHasVal;
    public SMDMarryActivityShopData _MarryShopData;
    [global::ProtoBuf.ProtoMember(173, IsRequired = false, Name="MarryShopData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDMarryActivityShopData MarryShopData
    {
      get{ return _MarryShopData; }
      set { _MarryShopData = value;MarryShopDataHasVal=true; }
    }
    
    public bool MarryShopDataSpecified
    {
      get { return MarryShopData!=null && MarryShopDataHasVal;}
    }
    private bool ExtraFieldHasVal;
    public SMDExtraField _ExtraField;
    /// <summary>
    /// Field 174, nested SMDExtraField, optional like its neighbours.
    /// </summary>
    [global::ProtoBuf.ProtoMember(174, IsRequired = false, Name="ExtraField", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDExtraField ExtraField
    {
      get{ return _ExtraField; }
      set { _ExtraField = value;ExtraFieldHasVal=true; }
    }
    
    public bool ExtraFieldSpecified
    {
      get { return ExtraField!=null && ExtraFieldHasVal;}
    }
    private bool MarryDailyMissionHasVal;
    public SMDMarryDailyMission _MarryDailyMission;
    [global::ProtoBuf.ProtoMember(175, IsRequired = false, Name="MarryDailyMission", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDMarryDailyMission MarryDailyMission
    {
      get{ return _MarryDailyMission; }
      set { _MarryDailyMission = value;MarryDailyMissionHasVal=true; }
    }
    
    public bool MarryDailyMissionSpecified
    {
      get { return MarryDailyMission!=null && MarryDailyMissionHasVal;}
    }
    private bool MarryRewardDataHasVal;
    public SMDMarryRewardData _MarryRewardData;
    [global::ProtoBuf.ProtoMember(176, IsRequired = false, Name="MarryRewardData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDMarryRewardData MarryRewardData
    {
      get{ return _MarryRewardData; }
      set { _MarryRewardData = value;MarryRewardDataHasVal=true; }
    }
    
    public bool MarryRewardDataSpecified
    {
      get { return MarryRewardData!=null && MarryRewardDataHasVal;}
    }
    private bool AncientSealDataHasVal;
    public SMDAncientSealData _AncientSealData;
    [global::ProtoBuf.ProtoMember(177, IsRequired = false, Name="AncientSealData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDAncientSealData AncientSealData
    {
      get{ return _AncientSealData; }
      set { _AncientSealData = value;AncientSealDataHasVal=true; }
    }
    
    public bool AncientSealDataSpecified
    {
      get { return AncientSealData!=null && AncientSealDataHasVal;}
    }
    /// <summary>
    /// Field 178, repeated SMDRealmPracticeData. Field 180 EquipFusionData is another message list.
    /// </summary>
    [global::ProtoBuf.ProtoMember(178, Name="RealmPracticeDataList", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.SMDRealmPracticeData")]
    public List<SMDRealmPracticeData> RealmPracticeDataList = new List<SMDRealmPracticeData>();
    private bool AncientSealShopDataHasVal;
    public SMDAncientSealShopData _AncientSealShopData;
    [global::ProtoBuf.ProtoMember(179, IsRequired = false, Name="AncientSealShopData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDAncientSealShopData AncientSealShopData
    {
      get{ return _AncientSealShopData; }
      set { _AncientSealShopData = value;AncientSealShopDataHasVal=true; }
    }
    
    public bool AncientSealShopDataSpecified
    {
      get { return AncientSealShopData!=null && AncientSealShopDataHasVal;}
    }
    [global::ProtoBuf.ProtoMember(180, Name="EquipFusionData", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.SMDEquipFusionData")]
    public List<SMDEquipFusionData> EquipFusionData = new List<SMDEquipFusionData>();
    private bool BossMoneyHasVal;
    public int _BossMoney;
    /// <summary>
    /// Field 181, key A8 0B. It is marked required, unlike the optional nested members around it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(181, IsRequired = true, Name="BossMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int BossMoney
    {
      get{ return _BossMoney; }
      set { _BossMoney = value;BossMoneyHasVal=true; }
    }
    
    public bool BossMoneySpecified
    {
      get { return BossMoney!=null && BossMoneyHasVal;}
    }
    private bool ChickenFightRewardHasVal;
    public SMDChickenFightReward _ChickenFightReward;
    [global::ProtoBuf.ProtoMember(182, IsRequired = false, Name="ChickenFightReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDChickenFightReward ChickenFightReward
    {
      get{ return _ChickenFightReward; }
      set { _ChickenFightReward = value;ChickenFightRewardHasVal=true; }
    }
    
    public bool ChickenFightRewardSpecified
    {
      get { return ChickenFightReward!=null && ChickenFightRewardHasVal;}
    }
    private bool ChickenMysteryGiftHasVal;
    public SMDChickenMysteryGift _ChickenMysteryGift;
    [global::ProtoBuf.ProtoMember(183, IsRequired = false, Name="ChickenMysteryGift", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDChickenMysteryGift ChickenMysteryGift
    {
      get{ return _ChickenMysteryGift; }
      set { _ChickenMysteryGift = value;ChickenMysteryGiftHasVal=true; }
    }
    
    public bool ChickenMysteryGiftSpecified
    {
      get { return ChickenMysteryGift!=null && ChickenMysteryGiftHasVal;}
    }
    private bool ChickenLittleDataHasVal;
    public SMDChickenLittleData _ChickenLittleData;
    [global::ProtoBuf.ProtoMember(184, IsRequired = false, Name="ChickenLittleData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDChickenLittleData ChickenLittleData
    {
      get{ return _ChickenLittleData; }
      set { _ChickenLittleData = value;ChickenLittleDataHasVal=true; }
    }
    
    public bool ChickenLittleDataSpecified
    {
      get { return ChickenLittleData!=null && ChickenLittleDataHasVal;}
    }
    /// <summary>
    /// Fields 185 and 186 are repeated message lists with their own element types.
    /// </summary>
    [global::ProtoBuf.ProtoMember(185, Name="TianCiHongFuData", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.SMDTianCiHongFuData")]
    public List<SMDTianCiHongFuData> TianCiHongFuData = new List<SMDTianCiHongFuData>();
    [global::ProtoBuf.ProtoMember(186, Name="StarWishBottleData", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.SMDStarWishBottleData")]
    public List<SMDStarWishBottleData> StarWishBottleData = new List<SMDStarWishBottleData>();
    private bool StarWishValueHasVal;
    public int _StarWishValue;
    /// <summary>
    /// Field 187, key D8 0B, required int, written even at 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(187, IsRequired = true, Name="StarWishValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int StarWishValue
    {
      get{ return _StarWishValue; }
      set { _StarWishValue = value;StarWishValueHasVal=true; }
    }
    
    public bool StarWishValueSpecified
    {
      get { return StarWishValue!=null && StarWishValueHasVal;}
    }
    private bool ExpGlobeHasVal;
    public SMDExpGlobe _ExpGlobe;
    [global::ProtoBuf.ProtoMember(188, IsRequired = false, Name="ExpGlobe", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDExpGlobe ExpGlobe
    {
      get{ return _ExpGlobe; }
      set { _ExpGlobe = value;ExpGlobeHasVal=true; }
    }
    
    public bool ExpGlobeSpecified
    {
      get { return ExpGlobe!=null && ExpGlobeHasVal;}
    }
    /// <summary>
    /// Repeated int field 189, encoded like the other int lists with one key per value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(189, Name="SpokesmanDataList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, TypeName = "Shark.int")]
    public List<int> SpokesmanDataList = new List<int>();
    private bool YiLuoZhanJingPointHasVal;
    public int _YiLuoZhanJingPoint;
    [global::ProtoBuf.ProtoMember(190, IsRequired = false, Name="YiLuoZhanJingPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int YiLuoZhanJingPoint
    {
      get{ return _YiLuoZhanJingPoint; }
      set { _YiLuoZhanJingPoint = value;YiLuoZhanJingPointHasVal=true; }
    }
    
    public bool YiLuoZhanJingPointSpecified
    {
      get { return YiLuoZhanJingPoint!=null && YiLuoZhanJingPointHasVal;}
    }
    private bool GreetingCardSerialHasVal;
    public int _GreetingCardSerial;
    /// <summary>
    /// Field 191, key F8 0B, required. Field 192 GreetingCardList is a separate list of
    /// SMDGreetingCard.
    /// </summary>
    [global::ProtoBuf.ProtoMember(191, IsRequired = true, Name="GreetingCardSerial", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int GreetingCardSerial
    {
      get{ return _GreetingCardSerial; }
      set { _GreetingCardSerial = value;GreetingCardSerialHasVal=true; }
    }
    
    public bool GreetingCardSerialSpecified
    {
      get { return GreetingCardSerial!=null && GreetingCardSerialHasVal;}
    }
    [global::ProtoBuf.ProtoMember(192, Name="GreetingCardList", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.SMDGreetingCard")]
    public List<SMDGreetingCard> GreetingCardList = new List<SMDGreetingCard>();
    private bool ShenWangZhanJingDataHasVal;
    public SMDShenWangZhanJingData _ShenWangZhanJingData;
    [global::ProtoBuf.ProtoMember(193, IsRequired = false, Name="ShenWangZhanJingData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDShenWangZhanJingData ShenWangZhanJingData
    {
      get{ return _ShenWangZhanJingData; }
      set { _ShenWangZhanJingData = value;ShenWangZhanJingDataHasVal=true; }
    }
    
    public bool ShenWangZhanJingDataSpecified
    {
      get { return ShenWangZhanJingData!=null && ShenWangZhanJingDataHasVal;}
    }
    private bool WarPetBaseDataHasVal;
    public SMDWarPetBaseData _WarPetBaseData;
    [global::ProtoBuf.ProtoMember(194, IsRequired = false, Name="WarPetBaseData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDWarPetBaseData WarPetBaseData
    {
      get{ return _WarPetBaseData; }
      set { _WarPetBaseData = value;WarPetBaseDataHasVal=true; }
    }
    
    public bool WarPetBaseDataSpecified
    {
      get { return WarPetBaseData!=null && WarPetBaseDataHasVal;}
    }
    private bool CombatPetUnitsHasVal;
    public SMDCombatPetSceneData _CombatPetUnits;
    /// <summary>
    /// Field 195, a single SMDCombatPetSceneData stored under the name CombatPetUnits.
    /// </summary>
    [global::ProtoBuf.ProtoMember(195, IsRequired = false, Name="CombatPetUnits", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDCombatPetSceneData CombatPetUnits
    {
      get{ return _CombatPetUnits; }
      set { _CombatPetUnits = value;CombatPetUnitsHasVal=true; }
    }
    
    public bool CombatPetUnitsSpecified
    {
      get { return CombatPetUnits!=null && CombatPetUnitsHasVal;}
    }
    private bool WanGuQiBaoMissionDataHasVal;
    public SMDWanGuQiBaoMissionData _WanGuQiBaoMissionData;
    [global::ProtoBuf.ProtoMember(196, IsRequired = false, Name="WanGuQiBaoMissionData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDWanGuQiBaoMissionData WanGuQiBaoMissionData
    {
      get{ return _WanGuQiBaoMissionData; }
      set { _WanGuQiBaoMissionData = value;WanGuQiBaoMissionDataHasVal=true; }
    }
    
    public bool WanGuQiBaoMissionDataSpecified
    {
      get { return WanGuQiBaoMissionData!=null && WanGuQiBaoMissionDataHasVal;}
    }
    private bool WanGuQiBaoPropDataHasVal;
    public SMDWanGuQiBaoPropData _WanGuQiBaoPropData;
    [global::ProtoBuf.ProtoMember(197, IsRequired = false, Name="WanGuQiBaoPropData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDWanGuQiBaoPropData WanGuQiBaoPropData
    {
      get{ return _WanGuQiBaoPropData; }
      set { _WanGuQiBaoPropData = value;WanGuQiBaoPropDataHasVal=true; }
    }
    
    public bool WanGuQiBaoPropDataSpecified
    {
      get { return WanGuQiBaoPropData!=null && WanGuQiBaoPropDataHasVal;}
    }
    private bool ZhanJiaMoneyHasVal;
    public int _ZhanJiaMoney;
    [global::ProtoBuf.ProtoMember(198, IsRequired = false, Name="ZhanJiaMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ZhanJiaMoney
    {
      get{ return _ZhanJiaMoney; }
      set { _ZhanJiaMoney = value;ZhanJiaMoneyHasVal=true; }
    }
    
    public bool ZhanJiaMoneySpecified
    {
      get { return ZhanJiaMoney!=null && ZhanJiaMoneyHasVal;}
    }
    private bool BattlefieldDataHasVal;
    public SMDBattlefieldData _BattlefieldData;
    [global::ProtoBuf.ProtoMember(199, IsRequired = false, Name="BattlefieldData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDBattlefieldData BattlefieldData
    {
      get{ return _BattlefieldData; }
      set { _BattlefieldData = value;BattlefieldDataHasVal=true; }
    }
    
    public bool BattlefieldDataSpecified
    {
      get { return BattlefieldData!=null && BattlefieldDataHasVal;}
    }
    private bool BattlefieldMoneyHasVal;
    public int _BattlefieldMoney;
    /// <summary>
    /// Field 200, key C0 0C. It is independent of the nested SMDBattlefieldData in field 199.
    /// </summary>
    [global::ProtoBuf.ProtoMember(200, IsRequired = false, Name="BattlefieldMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int BattlefieldMoney
    {
      get{ return _BattlefieldMoney; }
      set { _BattlefieldMoney = value;BattlefieldMoneyHasVal=true; }
    }
    
    public bool BattlefieldMoneySpecified
    {
      get { return BattlefieldMoney!=null && BattlefieldMoneyHasVal;}
    }
    private bool SoulPowerDataHasVal;
    public SMDSoulPowerData _SoulPowerData;
    [global::ProtoBuf.ProtoMember(201, IsRequired = false, Name="SoulPowerData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDSoulPowerData SoulPowerData
    {
      get{ return _SoulPowerData; }
      set { _SoulPowerData = value;SoulPowerDataHasVal=true; }
    }
    
    public bool SoulPowerDataSpecified
    {
      get { return SoulPowerData!=null && SoulPowerDataHasVal;}
    }
    /// <summary>
    /// Fields 202 to 206 are five separate int members with keys D0 0C, D8 0C, E0 0C, E8 0C and F0
    /// 0C. Each has its own flag, so setting one leaves the others unspecified.
    /// </summary>
    private bool SoulPowerGoldHasVal;
    public int _SoulPowerGold;
    [global::ProtoBuf.ProtoMember(202, IsRequired = false, Name="SoulPowerGold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int SoulPowerGold
    {
      get{ return _SoulPowerGold; }
      set { _SoulPowerGold = value;SoulPowerGoldHasVal=true; }
    }
    
    public bool SoulPowerGoldSpecified
    {
      get { return SoulPowerGold!=null && SoulPowerGoldHasVal;}
    }
    private bool SoulPowerWoodHasVal;
    public int _SoulPowerWood;
    [global::ProtoBuf.ProtoMember(203, IsRequired = false, Name="SoulPowerWood", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int SoulPowerWood
    {
      get{ return _SoulPowerWood; }
      set { _SoulPowerWood = value;SoulPowerWoodHasVal=true; }
    }
    
    public bool SoulPowerWoodSpecified
    {
      get { return SoulPowerWood!=null && SoulPowerWoodHasVal;}
    }
    /// <summary>
    /// Field 204 follows the same pattern as 202, 203, 205 and 206; nothing sums or compares the
    /// five values.
    /// </summary>
    private bool SoulPowerWaterHasVal;
    public int _SoulPowerWater;
    [global::ProtoBuf.ProtoMember(204, IsRequired = false, Name="SoulPowerWater", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int SoulPowerWater
    {
      get{ return _SoulPowerWater; }
      set { _SoulPowerWater = value;SoulPowerWaterHasVal=true; }
    }
    
    public bool SoulPowerWaterSpecified
    {
      get { return SoulPowerWater!=null && SoulPowerWaterHasVal;}
    }
    private bool SoulPowerFireHasVal;
    public int _SoulPowerFire;
    [global::ProtoBuf.ProtoMember(205, IsRequired = false, Name="SoulPowerFire", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int SoulPowerFire
    {
      get{ return _SoulPowerFire; }
      set { _SoulPowerFire = value;SoulPowerFireHasVal=true; }
    }
    
    public bool SoulPowerFireSpecified
    {
      get { return SoulPowerFire!=null && SoulPowerFireHasVal;}
    }
    /// <summary>
    /// Field 206, key F0 0C, the last of the five SoulPower ints.
    /// </summary>
    private bool SoulPowerSoilHasVal;
    public int _SoulPowerSoil;
    [global::ProtoBuf.ProtoMember(206, IsRequired = false, Name="SoulPowerSoil", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int SoulPowerSoil
    {
      get{ return _SoulPowerSoil; }
      set { _SoulPowerSoil = value;SoulPowerSoilHasVal=true; }
    }
    
    public bool SoulPowerSoilSpecified
    {
      get { return SoulPowerSoil!=null && SoulPowerSoilHasVal;}
    }
    private bool XingYunUserDataHasVal;
    public SMDXingYunUserData _XingYunUserData;
    [global::ProtoBuf.ProtoMember(207, IsRequired = false, Name="XingYunUserData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDXingYunUserData XingYunUserData
    {
      get{ return _XingYunUserData; }
      set { _XingYunUserData = value;XingYunUserDataHasVal=true; }
    }
    
    public bool XingYunUserDataSpecified
    {
      get { return XingYunUserData!=null && XingYunUserDataHasVal;}
    }
    private bool ChangeJobSixUserDataHasVal;
    public SMDChangeJobSixUserData _ChangeJobSixUserData;
    [global::ProtoBuf.ProtoMember(208, IsRequired = false, Name="ChangeJobSixUserData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDChangeJobSixUserData ChangeJobSixUserData
    {
      get{ return _ChangeJobSixUserData; }
      set { _ChangeJobSixUserData = value;ChangeJobSixUserDataHasVal=true; }
    }
    
    public bool ChangeJobSixUserDataSpecified
    {
      get { return ChangeJobSixUserData!=null && ChangeJobSixUserDataHasVal;}
    }
    private bool XianYuZhiYi1HasVal;
    public int _XianYuZhiYi1;
    /// <summary>
    /// Field 209, key 88 0D. XianYuZhiYi1 to XianYuZhiYi4 (209 to 212) are four separate ints,
    /// separate from the list in field 213.
    /// </summary>
    [global::ProtoBuf.ProtoMember(209, IsRequired = false, Name="XianYuZhiYi1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int XianYuZhiYi1
    {
      get{ return _XianYuZhiYi1; }
      set { _XianYuZhiYi1 = value;XianYuZhiYi1HasVal=true; }
    }
    
    public bool XianYuZhiYi1Specified
    {
      get { return XianYuZhiYi1!=null && XianYuZhiYi1HasVal;}
    }
    private bool XianYuZhiYi2HasVal;
    public int _XianYuZhiYi2;
    [global::ProtoBuf.ProtoMember(210, IsRequired = false, Name="XianYuZhiYi2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int XianYuZhiYi2
    {
      get{ return _XianYuZhiYi2; }
      set { _XianYuZhiYi2 = value;XianYuZhiYi2HasVal=true; }
    }
    
    public bool XianYuZhiYi2Specified
    {
      get { return XianYuZhiYi2!=null && XianYuZhiYi2HasVal;}
    }
    private bool XianYuZhiYi3HasVal;
    public int _XianYuZhiYi3;
    [global::ProtoBuf.ProtoMember(211, IsRequired = false, Name="XianYuZhiYi3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int XianYuZhiYi3
    {
      get{ return _XianYuZhiYi3; }
      set { _XianYuZhiYi3 = value;XianYuZhiYi3HasVal=true; }
    }
    
    public bool XianYuZhiYi3Specified
    {
      get { return XianYuZhiYi3!=null && XianYuZhiYi3HasVal;}
    }
    private bool XianYuZhiYi4HasVal;
    public int _XianYuZhiYi4;
    [global::ProtoBuf.ProtoMember(212, IsRequired = false, Name="XianYuZhiYi4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int XianYuZhiYi4
    {
      get{ return _XianYuZhiYi4; }
      set { _XianYuZhiYi4 = value;XianYuZhiYi4HasVal=true; }
    }
    
    public bool XianYuZhiYi4Specified
    {
      get { return XianYuZhiYi4!=null && XianYuZhiYi4HasVal;}
    }
    /// <summary>
    /// Field 213, key AA 0D before each SMDXianYuZhiYiData element.
    /// </summary>
    [global::ProtoBuf.ProtoMember(213, Name="XianYuZhiYiData", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.SMDXianYuZhiYiData")]
    public List<SMDXianYuZhiYiData> XianYuZhiYiData = new List<SMDXianYuZhiYiData>();
    private bool ZhuTianBaoLunDataHasVal;
    public SMDZhuTianBaoLunData _ZhuTianBaoLunData;
    [global::ProtoBuf.ProtoMember(214, IsRequired = false, Name="ZhuTianBaoLunData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDZhuTianBaoLunData ZhuTianBaoLunData
    {
      get{ return _ZhuTianBaoLunData; }
      set { _ZhuTianBaoLunData = value;ZhuTianBaoLunDataHasVal=true; }
    }
    
    public bool ZhuTianBaoLunDataSpecified
    {
      get { return ZhuTianBaoLunData!=null && ZhuTianBaoLunDataHasVal;}
    }
    private bool LingGangXuLingHasVal;
    public SMDLingGangXuLing _LingGangXuLing;
    [global::ProtoBuf.ProtoMember(215, IsRequired = false, Name="LingGangXuLing", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDLingGangXuLing LingGangXuLing
    {
      get{ return _LingGangXuLing; }
      set { _LingGangXuLing = value;LingGangXuLingHasVal=true; }
    }
    
    public bool LingGangXuLingSpecified
    {
      get { return LingGangXuLing!=null && LingGangXuLingHasVal;}
    }
    private bool JiLingDataHasVal;
    public SMDJiLingData _JiLingData;
    [global::ProtoBuf.ProtoMember(216, IsRequired = false, Name="JiLingData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDJiLingData JiLingData
    {
      get{ return _JiLingData; }
      set { _JiLingData = value;JiLingDataHasVal=true; }
    }
    
    public bool JiLingDataSpecified
    {
      get { return JiLingData!=null && JiLingDataHasVal;}
    }
    private bool JiLingWuHunLevelUpPointHasVal;
    public int _JiLingWuHunLevelUpPoint;
    /// <summary>
    /// Fields 217 and 218 are separate ints. Field 240 JiLingWuHunNewPoint is a third, unrelated
    /// int.
    /// </summary>
    [global::ProtoBuf.ProtoMember(217, IsRequired = false, Name="JiLingWuHunLevelUpPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int JiLingWuHunLevelUpPoint
    {
      get{ return _JiLingWuHunLevelUpPoint; }
      set { _JiLingWuHunLevelUpPoint = value;JiLingWuHunLevelUpPointHasVal=true; }
    }
    
    public bool JiLingWuHunLevelUpPointSpecified
    {
      get { return JiLingWuHunLevelUpPoint!=null && JiLingWuHunLevelUpPointHasVal;}
    }
    private bool JiLingWuHunNingHunPointHasVal;
    public int _JiLingWuHunNingHunPoint;
    [global::ProtoBuf.ProtoMember(218, IsRequired = false, Name="JiLingWuHunNingHunPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int JiLingWuHunNingHunPoint
    {
      get{ return _JiLingWuHunNingHunPoint; }
      set { _JiLingWuHunNingHunPoint = value;JiLingWuHunNingHunPointHasVal=true; }
    }
    
    public bool JiLingWuHunNingHunPointSpecified
    {
      get { return JiLingWuHunNingHunPoint!=null && JiLingWuHunNingHunPointHasVal;}
    }
    private bool JiLingQiLingWuQiHasVal;
    public int _JiLingQiLingWuQi;
    /// <summary>
    /// Fields 219 to 223 are five independent ints with the same shape, each with its own flag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(219, IsRequired = false, Name="JiLingQiLingWuQi", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int JiLingQiLingWuQi
    {
      get{ return _JiLingQiLingWuQi; }
      set { _JiLingQiLingWuQi = value;JiLingQiLingWuQiHasVal=true; }
    }
    
    public bool JiLingQiLingWuQiSpecified
    {
      get { return JiLingQiLingWuQi!=null && JiLingQiLingWuQiHasVal;}
    }
    private bool JiLingQiLingFangJuHasVal;
    public int _JiLingQiLingFangJu;
    [global::ProtoBuf.ProtoMember(220, IsRequired = false, Name="JiLingQiLingFangJu", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int JiLingQiLingFangJu
    {
      get{ return _JiLingQiLingFangJu; }
      set { _JiLingQiLingFangJu = value;JiLingQiLingFangJuHasVal=true; }
    }
    
    public bool JiLingQiLingFangJuSpecified
    {
      get { return JiLingQiLingFangJu!=null && JiLingQiLingFangJuHasVal;}
    }
    private bool JiLingQiLingShouShiHasVal;
    public int _JiLingQiLingShouShi;
    [global::ProtoBuf.ProtoMember(221, IsRequired = false, Name="JiLingQiLingShouShi", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int JiLingQiLingShouShi
    {
      get{ return _JiLingQiLingShouShi; }
      set { _JiLingQiLingShouShi = value;JiLingQiLingShouShiHasVal=true; }
    }
    
    public bool JiLingQiLingShouShiSpecified
    {
      get { return JiLingQiLingShouShi!=null && JiLingQiLingShouShiHasVal;}
    }
    private bool JiLingDestinyHasVal;
    public int _JiLingDestiny;
    [global::ProtoBuf.ProtoMember(222, IsRequired = false, Name="JiLingDestiny", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int JiLingDestiny
    {
      get{ return _JiLingDestiny; }
      set { _JiLingDestiny = value;JiLingDestinyHasVal=true; }
    }
    
    public bool JiLingDestinySpecified
    {
      get { return JiLingDestiny!=null && JiLingDestinyHasVal;}
    }
    private bool JiLingJingJieHasVal;
    public int _JiLingJingJie;
    [global::ProtoBuf.ProtoMember(223, IsRequired = false, Name="JiLingJingJie", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int JiLingJingJie
    {
      get{ return _JiLingJingJie; }
      set { _JiLingJingJie = value;JiLingJingJieHasVal=true; }
    }
    
    public bool JiLingJingJieSpecified
    {
      get { return JiLingJingJie!=null && JiLingJingJieHasVal;}
    }
    /// <summary>
    /// Repeated int field 224 has the key (224 &lt;&lt; 3) = 1792, written 80 0E, before each
    /// value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(224, Name="AutoBindData", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, TypeName = "Shark.int")]
    public List<int> AutoBindData = new List<int>();
    private bool ShouHuangXiDataHasVal;
    public SMDShouHuanXiData _ShouHuangXiData;
    [global::ProtoBuf.ProtoMember(225, IsRequired = false, Name="ShouHuangXiData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDShouHuanXiData ShouHuangXiData
    {
      get{ return _ShouHuangXiData; }
      set { _ShouHuangXiData = value;ShouHuangXiDataHasVal=true; }
    }
    
    public bool ShouHuangXiDataSpecified
    {
      get { return ShouHuangXiData!=null && ShouHuangXiDataHasVal;}
    }
    /// <summary>
    /// Fields 226, 227 and 228 are three separate int lists (keys 90 0E, 98 0E, A0 0E). Nothing
    /// keeps their lengths aligned.
    /// </summary>
    [global::ProtoBuf.ProtoMember(226, Name="EquipShenBingLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, TypeName = "Shark.int")]
    public List<int> EquipShenBingLevel = new List<int>();
    [global::ProtoBuf.ProtoMember(227, Name="EquipBaoShiLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, TypeName = "Shark.int")]
    public List<int> EquipBaoShiLevel = new List<int>();
    [global::ProtoBuf.ProtoMember(228, Name="EquipGongZhenLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, TypeName = "Shark.int")]
    public List<int> EquipGongZhenLevel = new List<int>();
    private bool itemCreatLimitHasVal;
    public SMDItemCreatLimitList _itemCreatLimit;
    /// <summary>
    /// Field 229, key AA 0E, nested SMDItemCreatLimitList. Its flag and Specified property follow
    /// the lowercase name.
    /// </summary>
    [global::ProtoBuf.ProtoMember(229, IsRequired = false, Name="itemCreatLimit", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDItemCreatLimitList itemCreatLimit
    {
      get{ return _itemCreatLimit; }
      set { _itemCreatLimit = value;itemCreatLimitHasVal=true; }
    }
    
    public bool itemCreatLimitSpecified
    {
      get { return itemCreatLimit!=null && itemCreatLimitHasVal;}
    }
    private bool LastGetItemGuidHasVal;
    public long _LastGetItemGuid;
    /// <summary>
    /// Field 230, long, key B0 0E.
    /// </summary>
    [global::ProtoBuf.ProtoMember(230, IsRequired = false, Name="LastGetItemGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long LastGetItemGuid
    {
      get{ return _LastGetItemGuid; }
      set { _LastGetItemGuid = value;LastGetItemGuidHasVal=true; }
    }
    
    public bool LastGetItemGuidSpecified
    {
      get { return LastGetItemGuid!=null && LastGetItemGuidHasVal;}
    }
    private bool ShenZhiJingDataHasVal;
    public SMDShenZhiJingData _ShenZhiJingData;
    [global::ProtoBuf.ProtoMember(231, IsRequired = false, Name="ShenZhiJingData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDShenZhiJingData ShenZhiJingData
    {
      get{ return _ShenZhiJingData; }
      set { _ShenZhiJingData = value;ShenZhiJingDataHasVal=true; }
    }
    
    public bool ShenZhiJingDataSpecified
    {
      get { return ShenZhiJingData!=null && ShenZhiJingDataHasVal;}
    }
    private bool YuanShenDataHasVal;
    public SMDYuanShenData _YuanShenData;
    [global::ProtoBuf.ProtoMember(232, IsRequired = false, Name="YuanShenData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDYuanShenData YuanShenData
    {
      get{ return _YuanShenData; }
      set { _YuanShenData = value;YuanShenDataHasVal=true; }
    }
    
    public bool YuanShenDataSpecified
    {
      get { return YuanShenData!=null && YuanShenDataHasVal;}
    }
    private bool ShenShiDataHasVal;
    public SMDShenShiData _ShenShiData;
    [global::ProtoBuf.ProtoMember(233, IsRequired = false, Name="ShenShiData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDShenShiData ShenShiData
    {
      get{ return _ShenShiData; }
      set { _ShenShiData = value;ShenShiDataHasVal=true; }
    }
    
    public bool ShenShiDataSpecified
    {
      get { return ShenShiData!=null && ShenShiDataHasVal;}
    }
    private bool ShenZhuangDataHasVal;
    public SMDShenZhuangData _ShenZhuangData;
    [global::ProtoBuf.ProtoMember(234, IsRequired = false, Name="ShenZhuangData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDShenZhuangData ShenZhuangData
    {
      get{ return _ShenZhuangData; }
      set { _ShenZhuangData = value;ShenZhuangDataHasVal=true; }
    }
    
    public bool ShenZhuangDataSpecified
    {
      get { return ShenZhuangData!=null && ShenZhuangDataHasVal;}
    }
    private bool CurrentFavIndexHasVal;
    public int _CurrentFavIndex;
    [global::ProtoBuf.ProtoMember(235, IsRequired = false, Name="CurrentFavIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int CurrentFavIndex
    {
      get{ return _CurrentFavIndex; }
      set { _CurrentFavIndex = value;CurrentFavIndexHasVal=true; }
    }
    
    public bool CurrentFavIndexSpecified
    {
      get { return CurrentFavIndex!=null && CurrentFavIndexHasVal;}
    }
    [global::ProtoBuf.ProtoMember(236, Name="EquipFavActiveData", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.SMDEquipFavActiveUnit")]
    public List<SMDEquipFavActiveUnit> EquipFavActiveData = new List<SMDEquipFavActiveUnit>();
    /// <summary>
    /// Flag for the only float member here. The float cannot be null, so this flag is the sole
    /// record that a value was assigned.
    /// </summary>
    private bool ItemAddYuanShenExpRateHasVal;
    public float _ItemAddYuanShenExpRate;
    /// <summary>
    /// Field 237 with FixedSize uses wire type 5: key (237 &lt;&lt; 3) | 5 = 1901, written ED 0E,
    /// then four little-endian bytes. The value 0.5f adds 00 00 00 3F, six bytes in all, whatever
    /// the value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(237, IsRequired = false, Name="ItemAddYuanShenExpRate", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float ItemAddYuanShenExpRate
    {
      get{ return _ItemAddYuanShenExpRate; }
      set { _ItemAddYuanShenExpRate = value;ItemAddYuanShenExpRateHasVal=true; }
    }
    
    public bool ItemAddYuanShenExpRateSpecified
    {
      // A float is never null, so this equals the flag; it is true even after 0 or NaN was
      // assigned.
      get { return ItemAddYuanShenExpRate!=null && ItemAddYuanShenExpRateHasVal;}
    }
    private bool ItemAddYuanShenExpRateSecsHasVal;
    public int _ItemAddYuanShenExpRateSecs;
    /// <summary>
    /// Field 238, key F0 0E. It is a separate int from the rate in field 237, and nothing here sets
    /// one when the other changes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(238, IsRequired = false, Name="ItemAddYuanShenExpRateSecs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ItemAddYuanShenExpRateSecs
    {
      get{ return _ItemAddYuanShenExpRateSecs; }
      set { _ItemAddYuanShenExpRateSecs = value;ItemAddYuanShenExpRateSecsHasVal=true; }
    }
    
    public bool ItemAddYuanShenExpRateSecsSpecified
    {
      get { return ItemAddYuanShenExpRateSecs!=null && ItemAddYuanShenExpRateSecsHasVal;}
    }
    private bool ShenKuMoneyHasVal;
    public int _ShenKuMoney;
    /// <summary>
    /// Field 239, int. Field 240 follows it as another independent int.
    /// </summary>
    [global::ProtoBuf.ProtoMember(239, IsRequired = false, Name="ShenKuMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ShenKuMoney
    {
      get{ return _ShenKuMoney; }
      set { _ShenKuMoney = value;ShenKuMoneyHasVal=true; }
    }
    
    public bool ShenKuMoneySpecified
    {
      get { return ShenKuMoney!=null && ShenKuMoneyHasVal;}
    }
    private bool JiLingWuHunNewPointHasVal;
    public int _JiLingWuHunNewPoint;
    [global::ProtoBuf.ProtoMember(240, IsRequired = false, Name="JiLingWuHunNewPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int JiLingWuHunNewPoint
    {
      get{ return _JiLingWuHunNewPoint; }
      set { _JiLingWuHunNewPoint = value;JiLingWuHunNewPointHasVal=true; }
    }
    
    public bool JiLingWuHunNewPointSpecified
    {
      get { return JiLingWuHunNewPoint!=null && JiLingWuHunNewPointHasVal;}
    }
    private bool LongTimeTickStructHasVal;
    public SMDLongTimeTickStruct _LongTimeTickStruct;
    /// <summary>
    /// Field 241, nested SMDLongTimeTickStruct, optional.
    /// </summary>
    [global::ProtoBuf.ProtoMember(241, IsRequired = false, Name="LongTimeTickStruct", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDLongTimeTickStruct LongTimeTickStruct
    {
      get{ return _LongTimeTickStruct; }
      set { _LongTimeTickStruct = value;LongTimeTickStructHasVal=true; }
    }
    
    public bool LongTimeTickStructSpecified
    {
      get { return LongTimeTickStruct!=null && LongTimeTickStructHasVal;}
    }
    private bool DreamlandHasVal;
    public SMDDreamland _Dreamland;
    [global::ProtoBuf.ProtoMember(242, IsRequired = false, Name="Dreamland", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDDreamland Dreamland
    {
      get{ return _Dreamland; }
      set { _Dreamland = value;DreamlandHasVal=true; }
    }
    
    public bool DreamlandSpecified
    {
      get { return Dreamland!=null && DreamlandHasVal;}
    }
    private bool ChengZhangLibaoDataHasVal;
    public SMDChengZhangLibaoData _ChengZhangLibaoData;
    [global::ProtoBuf.ProtoMember(243, IsRequired = false, Name="ChengZhangLibaoData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDChengZhangLibaoData ChengZhangLibaoData
    {
      get{ return _ChengZhangLibaoData; }
      set { _ChengZhangLibaoData = value;ChengZhangLibaoDataHasVal=true; }
    }
    
    public bool ChengZhangLibaoDataSpecified
    {
      get { return ChengZhangLibaoData!=null && ChengZhangLibaoDataHasVal;}
    }
    private bool WuShuangZhanLingDataHasVal;
    public SMDWuShuangZhanLingData _WuShuangZhanLingData;
    [global::ProtoBuf.ProtoMember(244, IsRequired = false, Name="WuShuangZhanLingData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDWuShuangZhanLingData WuShuangZhanLingData
    {
      get{ return _WuShuangZhanLingData; }
      set { _WuShuangZhanLingData = value;WuShuangZhanLingDataHasVal=true; }
    }
    
    public bool WuShuangZhanLingDataSpecified
    {
      get { return WuShuangZhanLingData!=null && WuShuangZhanLingDataHasVal;}
    }
    private bool ShenYuDataHasVal;
    public SMDShenYuUserData _ShenYuData;
    [global::ProtoBuf.ProtoMember(245, IsRequired = false, Name="ShenYuData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDShenYuUserData ShenYuData
    {
      get{ return _ShenYuData; }
      set { _ShenYuData = value;ShenYuDataHasVal=true; }
    }
    
    public bool ShenYuDataSpecified
    {
      get { return ShenYuData!=null && ShenYuDataHasVal;}
    }
    private bool StarCraftUserDataHasVal;
    public SMDStarCraftUserData _StarCraftUserData;
    [global::ProtoBuf.ProtoMember(246, IsRequired = false, Name="StarCraftUserData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDStarCraftUserData StarCraftUserData
    {
      get{ return _StarCraftUserData; }
      set { _StarCraftUserData = value;StarCraftUserDataHasVal=true; }
    }
    
    public bool StarCraftUserDataSpecified
    {
      get { return StarCraftUserData!=null && StarCraftUserDataHasVal;}
    }
    private bool TianJiBaoGeDataHasVal;
    public SMDTianJiBaoGeData _TianJiBaoGeData;
    [global::ProtoBuf.ProtoMember(247, IsRequired = false, Name="TianJiBaoGeData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDTianJiBaoGeData TianJiBaoGeData
    {
      get{ return _TianJiBaoGeData; }
      set { _TianJiBaoGeData = value;TianJiBaoGeDataHasVal=true; }
    }
    
    public bool TianJiBaoGeDataSpecified
    {
      get { return TianJiBaoGeData!=null && TianJiBaoGeDataHasVal;}
    }
    private bool CangLingJingShiHasVal;
    public int _CangLingJingShi;
    [global::ProtoBuf.ProtoMember(248, IsRequired = false, Name="CangLingJingShi", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int CangLingJingShi
    {
      get{ return _CangLingJingShi; }
      set { _CangLingJingShi = value;CangLingJingShiHasVal=true; }
    }
    
    public bool CangLingJingShiSpecified
    {
      get { return CangLingJingShi!=null && CangLingJingShiHasVal;}
    }
    private bool ChangeJobEightUserDataHasVal;
    public SMDChangeJobEightUserData _ChangeJobEightUserData;
    [global::ProtoBuf.ProtoMember(249, IsRequired = false, Name="ChangeJobEightUserData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDChangeJobEightUserData ChangeJobEightUserData
    {
      get{ return _ChangeJobEightUserData; }
      set { _ChangeJobEightUserData = value;ChangeJobEightUserDataHasVal=true; }
    }
    
    public bool ChangeJobEightUserDataSpecified
    {
      // True only for a non-null SMDChangeJobEightUserData assigned through the setter. Field 208
      // ChangeJobSixUserData is tracked separately.
      get { return ChangeJobEightUserData!=null && ChangeJobEightUserDataHasVal;}
    }
    private bool OldGodDataHasVal;
    public SMDOldGodData _OldGodData;
    [global::ProtoBuf.ProtoMember(250, IsRequired = false, Name="OldGodData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDOldGodData OldGodData
    {
      get{ return _OldGodData; }
      set { _OldGodData = value;OldGodDataHasVal=true; }
    }
    
    public bool OldGodDataSpecified
    {
      get { return OldGodData!=null && OldGodDataHasVal;}
    }
    private bool TreasureHuntDataHasVal;
    public SMDTreasureHuntData _TreasureHuntData;
    [global::ProtoBuf.ProtoMember(251, IsRequired = false, Name="TreasureHuntData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDTreasureHuntData TreasureHuntData
    {
      get{ return _TreasureHuntData; }
      set { _TreasureHuntData = value;TreasureHuntDataHasVal=true; }
    }
    
    public bool TreasureHuntDataSpecified
    {
      get { return TreasureHuntData!=null && TreasureHuntDataHasVal;}
    }
    private bool QiYuanBaoGeFreeEndTimeHasVal;
    public long _QiYuanBaoGeFreeEndTime;
    /// <summary>
    /// Field 252, long, key E0 0F. A zero value is not forced onto the wire because the member is
    /// optional.
    /// </summary>
    [global::ProtoBuf.ProtoMember(252, IsRequired = false, Name="QiYuanBaoGeFreeEndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long QiYuanBaoGeFreeEndTime
    {
      get{ return _QiYuanBaoGeFreeEndTime; }
      set { _QiYuanBaoGeFreeEndTime = value;QiYuanBaoGeFreeEndTimeHasVal=true; }
    }
    
    public bool QiYuanBaoGeFreeEndTimeSpecified
    {
      get { return QiYuanBaoGeFreeEndTime!=null && QiYuanBaoGeFreeEndTimeHasVal;}
    }
    private bool BlackCardDataHasVal;
    public SMDBlackCardData _BlackCardData;
    [global::ProtoBuf.ProtoMember(253, IsRequired = false, Name="BlackCardData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDBlackCardData BlackCardData
    {
      get{ return _BlackCardData; }
      set { _BlackCardData = value;BlackCardDataHasVal=true; }
    }
    
    public bool BlackCardDataSpecified
    {
      get { return BlackCardData!=null && BlackCardDataHasVal;}
    }
    private bool JuBaoPenDataHasVal;
    public SMDJuBaoPenData _JuBaoPenData;
    [global::ProtoBuf.ProtoMember(254, IsRequired = false, Name="JuBaoPenData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDJuBaoPenData JuBaoPenData
    {
      get{ return _JuBaoPenData; }
      set { _JuBaoPenData = value;JuBaoPenDataHasVal=true; }
    }
    
    public bool JuBaoPenDataSpecified
    {
      get { return JuBaoPenData!=null && JuBaoPenDataHasVal;}
    }
    private bool TianYuMoneyHasVal;
    public long _TianYuMoney;
    /// <summary>
    /// Field 255, long, key (255 &lt;&lt; 3) = 2040, written F8 0F. It is a long, while the other
    /// money members here are ints.
    /// </summary>
    [global::ProtoBuf.ProtoMember(255, IsRequired = false, Name="TianYuMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long TianYuMoney
    {
      get{ return _TianYuMoney; }
      set { _TianYuMoney = value;TianYuMoneyHasVal=true; }
    }
    
    public bool TianYuMoneySpecified
    {
      get { return TianYuMoney!=null && TianYuMoneyHasVal;}
    }
    private bool PrayDataHasVal;
    public SMDPrayData _PrayData;
    /// <summary>
    /// Field 256, key (256 &lt;&lt; 3) | 2 = 2050, written 82 10, the first key above 2047 in
    /// value. Keys stay at two bytes until the shifted value reaches 16384.
    /// </summary>
    [global::ProtoBuf.ProtoMember(256, IsRequired = false, Name="PrayData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDPrayData PrayData
    {
      get{ return _PrayData; }
      set { _PrayData = value;PrayDataHasVal=true; }
    }
    
    public bool PrayDataSpecified
    {
      get { return PrayData!=null && PrayDataHasVal;}
    }
    /// <summary>
    /// Field 257, repeated SMDPrivilegeUnit, followed by field 258, repeated
    /// SMDDirectPurchaseDailyGift.
    /// </summary>
    [global::ProtoBuf.ProtoMember(257, Name="PrivilegeList", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.SMDPrivilegeUnit")]
    public List<SMDPrivilegeUnit> PrivilegeList = new List<SMDPrivilegeUnit>();
    [global::ProtoBuf.ProtoMember(258, Name="DirectPurchaseDailyGift", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.SMDDirectPurchaseDailyGift")]
    public List<SMDDirectPurchaseDailyGift> DirectPurchaseDailyGift = new List<SMDDirectPurchaseDailyGift>();
    private bool VipHaoliDataHasVal;
    public SMDVipHaoliData _VipHaoliData;
    [global::ProtoBuf.ProtoMember(259, IsRequired = false, Name="VipHaoliData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDVipHaoliData VipHaoliData
    {
      get{ return _VipHaoliData; }
      set { _VipHaoliData = value;VipHaoliDataHasVal=true; }
    }
    
    public bool VipHaoliDataSpecified
    {
      get { return VipHaoliData!=null && VipHaoliDataHasVal;}
    }
    /// <summary>
    /// Field 260 (key A2 10) and field 261 are separate message lists.
    /// </summary>
    [global::ProtoBuf.ProtoMember(260, Name="MaiDianList", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.SMDMaiDianData")]
    public List<SMDMaiDianData> MaiDianList = new List<SMDMaiDianData>();
    [global::ProtoBuf.ProtoMember(261, Name="RebateList", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.SMDRebateUnit")]
    public List<SMDRebateUnit> RebateList = new List<SMDRebateUnit>();
    private bool MergeRechargeActivityDataHasVal;
    public SMDRechargeActivityData _MergeRechargeActivityData;
    /// <summary>
    /// Field 262, key B2 10, a single SMDRechargeActivityData. Field 263 RechargeActivityList holds
    /// elements of the same type, so one shape is used both as a lone object and as list items.
    /// </summary>
    [global::ProtoBuf.ProtoMember(262, IsRequired = false, Name="MergeRechargeActivityData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDRechargeActivityData MergeRechargeActivityData
    {
      get{ return _MergeRechargeActivityData; }
      set { _MergeRechargeActivityData = value;MergeRechargeActivityDataHasVal=true; }
    }
    
    public bool MergeRechargeActivityDataSpecified
    {
      get { return MergeRechargeActivityData!=null && MergeRechargeActivityDataHasVal;}
    }
    [global::ProtoBuf.ProtoMember(263, Name="RechargeActivityList", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.SMDRechargeActivityData")]
    public List<SMDRechargeActivityData> RechargeActivityList = new List<SMDRechargeActivityData>();
    /// <summary>
    /// Field 264 and field 265 are further message lists with their own element types.
    /// </summary>
    [global::ProtoBuf.ProtoMember(264, Name="ZaDanData", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.SMDZaDanData")]
    public List<SMDZaDanData> ZaDanData = new List<SMDZaDanData>();
    [global::ProtoBuf.ProtoMember(265, Name="GoldenBadgeList", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.SMDGoldenBadgeData")]
    public List<SMDGoldenBadgeData> GoldenBadgeList = new List<SMDGoldenBadgeData>();
    private bool JuBaoFuDaiLotteryDataHasVal;
    public SMDJuBaoFuDaiLotteryData _JuBaoFuDaiLotteryData;
    [global::ProtoBuf.ProtoMember(266, IsRequired = false, Name="JuBaoFuDaiLotteryData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDJuBaoFuDaiLotteryData JuBaoFuDaiLotteryData
    {
      get{ return _JuBaoFuDaiLotteryData; }
      set { _JuBaoFuDaiLotteryData = value;JuBaoFuDaiLotteryDataHasVal=true; }
    }
    
    public bool JuBaoFuDaiLotteryDataSpecified
    {
      get { return JuBaoFuDaiLotteryData!=null && JuBaoFuDaiLotteryDataHasVal;}
    }
    private bool FanLiFuDataHasVal;
    public SMDFanLiFuData _FanLiFuData;
    [global::ProtoBuf.ProtoMember(267, IsRequired = false, Name="FanLiFuData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDFanLiFuData FanLiFuData
    {
      get{ return _FanLiFuData; }
      set { _FanLiFuData = value;FanLiFuDataHasVal=true; }
    }
    
    public bool FanLiFuDataSpecified
    {
      get { return FanLiFuData!=null && FanLiFuDataHasVal;}
    }
    private bool ArenaUserDataHasVal;
    public SMDArenaUserData _ArenaUserData;
    [global::ProtoBuf.ProtoMember(268, IsRequired = false, Name="ArenaUserData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDArenaUserData ArenaUserData
    {
      get{ return _ArenaUserData; }
      set { _ArenaUserData = value;ArenaUserDataHasVal=true; }
    }
    
    public bool ArenaUserDataSpecified
    {
      get { return ArenaUserData!=null && ArenaUserDataHasVal;}
    }
    private bool QQDataHasVal;
    public SMDQQGameData _QQData;
    /// <summary>
    /// Field 269, key (269 &lt;&lt; 3) | 2 = 2154, written EA 10. It is the highest field number in
    /// this class.
    /// </summary>
    [global::ProtoBuf.ProtoMember(269, IsRequired = false, Name="QQData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SMDQQGameData QQData
    {
      get{ return _QQData; }
      set { _QQData = value;QQDataHasVal=true; }
    }
    
    public bool QQDataSpecified
    {
      // Same rule as the other reference members: true only after a non-null SMDQQGameData was
      // assigned through the property setter.
      get { return QQData!=null && QQDataHasVal;}
    }
    
  }
  
}
