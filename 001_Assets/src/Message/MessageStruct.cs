/*
 * Declares protobuf-net message classes, each tagged with its own ushort message id from 1702
 * through 1737, split into types whose names start with CG_ and types whose names start with GC_.
 * Most single-valued fields share one pattern: a public property carrying a ProtoMember tag writes
 * a public backing field and raises a private flag, and a matching Specified property reports
 * whether that flag is raised and the value is non-null. Repeated fields are plain lists created
 * empty at construction. Ask and Ret types with the same stem sit on consecutive ids and often
 * repeat the same fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using Shark;

namespace Shark
{
  /// <summary>
  /// Carries a single SMDOldGodUnit under wire tag 1. Unlike most types here, it has no CG_ partner
  /// on the id just before it.
  /// </summary>
  [global::MessageAttribute((ushort) 1702)]
  [ProtoContract]
  public class GC_UnlockOldGod_Ret
  {
    /// <summary>
    /// The number in ProtoMember is the field's wire tag. Renumbering it makes bytes written by the
    /// other side decode into a different member, or into none.
    /// </summary>
    [ProtoMember(1, IsRequired = true)]
    public SMDOldGodUnit GodUnit
    {
      get => this._GodUnit;
      set
      {
        // Assigning through the property is the only path that raises the flag. Writing _GodUnit
        // directly leaves GodUnitSpecified false.
        this._GodUnit = value;
        this.GodUnitHasVal = true;
      }
    }

    /// <summary>
    /// Starts false on construction and nothing in the class lowers it again. A new instance
    /// therefore reports nothing as specified until a setter runs.
    /// </summary>
    private bool GodUnitHasVal;
    /// <summary>
    /// Both conditions must hold. Assigning null through the setter raises the flag, yet this still
    /// reports false. A non-null value placed straight into _GodUnit also reports false, because
    /// the flag stays down.
    /// </summary>
    public bool GodUnitSpecified => (this.GodUnit != null && this.GodUnitHasVal);
    /// <summary>
    /// Public backing field with no ProtoMember attribute, so it never reaches the wire by itself.
    /// Reads and writes here bypass the flag logic.
    /// </summary>
    public SMDOldGodUnit _GodUnit;
  }


  /// <summary>
  /// Request on id 1703; its reply type sits on 1704.
  /// </summary>
  [global::MessageAttribute((ushort) 1703)]
  [ProtoContract]
  public class CG_SelectOldGod_Ask
  {
    [ProtoMember(1, IsRequired = true)]
    public int GodId
    {
      get => this._GodId;
      set
      {
        this._GodId = value;
        this.GodIdHasVal = true;
      }
    }

    private bool GodIdHasVal;
    /// <summary>
    /// GodId is an int, so the null comparison always holds and this reduces to GodIdHasVal alone.
    /// Example: setting GodId = 0 makes this true even though 0 is also the default, while a fresh
    /// instance whose _GodId is 0 reports false.
    /// </summary>
    public bool GodIdSpecified => (this.GodId != null && this.GodIdHasVal);
    public int _GodId;
  }


  [global::MessageAttribute((ushort) 1704)]
  [ProtoContract]
  public class GC_SelectOldGod_Ret
  {
    /// <summary>
    /// This reply puts GodId under tag 2, while the request on id 1703 uses tag 1. A decoder for
    /// this message must read tag 2.
    /// </summary>
    [ProtoMember(2, IsRequired = true)]
    public int GodId
    {
      get => this._GodId;
      set
      {
        this._GodId = value;
        this.GodIdHasVal = true;
      }
    }

    private bool GodIdHasVal;
    public bool GodIdSpecified => (this.GodId != null && this.GodIdHasVal);
    public int _GodId;
  }


  /// <summary>
  /// Request naming one god by int id and one object by long Guid. Each field has its own flag, so
  /// the two are tracked independently.
  /// </summary>
  [global::MessageAttribute((ushort) 1705)]
  [ProtoContract]
  public class CG_EquipOldGod_Ask
  {
    [ProtoMember(1, IsRequired = true)]
    public int GodId
    {
      get => this._GodId;
      set
      {
        this._GodId = value;
        this.GodIdHasVal = true;
      }
    }

    private bool GodIdHasVal;
    public bool GodIdSpecified => (this.GodId != null && this.GodIdHasVal);

    /// <summary>
    /// Guid is a long under tag 2. Setting only Guid leaves GodIdSpecified false, because each
    /// property raises only its own flag.
    /// </summary>
    [ProtoMember(2, IsRequired = true)]
    public long Guid
    {
      get => this._Guid;
      set
      {
        this._Guid = value;
        this.GuidHasVal = true;
      }
    }

    private bool GuidHasVal;
    /// <summary>
    /// As with the int fields, the long can never be null, so this is simply GuidHasVal.
    /// </summary>
    public bool GuidSpecified => (this.Guid != null && this.GuidHasVal);
    /// <summary>
    /// These backing fields are declared after both properties. Only the tagged properties above
    /// are serialized, so their position has no bearing on the wire layout.
    /// </summary>
    public int _GodId;
    public long _Guid;
  }


  /// <summary>
  /// Reply with the same two fields and the same tags, 1 and 2, as the request on id 1705.
  /// </summary>
  [global::MessageAttribute((ushort) 1706)]
  [ProtoContract]
  public class GC_EquipOldGod_Ret
  {
    [ProtoMember(1, IsRequired = true)]
    public int GodId
    {
      get => this._GodId;
      set
      {
        this._GodId = value;
        this.GodIdHasVal = true;
      }
    }

    private bool GodIdHasVal;
    public bool GodIdSpecified => (this.GodId != null && this.GodIdHasVal);

    [ProtoMember(2, IsRequired = true)]
    public long Guid
    {
      get => this._Guid;
      set
      {
        this._Guid = value;
        this.GuidHasVal = true;
      }
    }

    private bool GuidHasVal;
    public bool GuidSpecified => (this.Guid != null && this.GuidHasVal);
    public int _GodId;
    public long _Guid;
  }


  /// <summary>
  /// Same shape and tags as the equip request: GodId under tag 1, Guid under tag 2.
  /// </summary>
  [global::MessageAttribute((ushort) 1707)]
  [ProtoContract]
  public class CG_UnEquipOldGod_Ask
  {
    [ProtoMember(1, IsRequired = true)]
    public int GodId
    {
      get => this._GodId;
      set
      {
        this._GodId = value;
        this.GodIdHasVal = true;
      }
    }

    private bool GodIdHasVal;
    public bool GodIdSpecified => (this.GodId != null && this.GodIdHasVal);

    [ProtoMember(2, IsRequired = true)]
    public long Guid
    {
      get => this._Guid;
      set
      {
        this._Guid = value;
        this.GuidHasVal = true;
      }
    }

    private bool GuidHasVal;
    public bool GuidSpecified => (this.Guid != null && this.GuidHasVal);
    public int _GodId;
    public long _Guid;
  }


  /// <summary>
  /// Mirrors the unequip request field for field, tags included.
  /// </summary>
  [global::MessageAttribute((ushort) 1708)]
  [ProtoContract]
  public class GC_UnEquipOldGod_Ret
  {
    [ProtoMember(1, IsRequired = true)]
    public int GodId
    {
      get => this._GodId;
      set
      {
        this._GodId = value;
        this.GodIdHasVal = true;
      }
    }

    private bool GodIdHasVal;
    public bool GodIdSpecified => (this.GodId != null && this.GodIdHasVal);

    [ProtoMember(2, IsRequired = true)]
    public long Guid
    {
      get => this._Guid;
      set
      {
        this._Guid = value;
        this.GuidHasVal = true;
      }
    }

    private bool GuidHasVal;
    public bool GuidSpecified => (this.Guid != null && this.GuidHasVal);
    public int _GodId;
    public long _Guid;
  }


  /// <summary>
  /// Pushes a batch of SMDOldGodItemUnit entries under tag 1. The list exists from construction, so
  /// callers can Add without a null check. With zero elements, the message carries no entries for
  /// tag 1.
  /// </summary>
  [global::MessageAttribute((ushort) 1709)]
  [ProtoContract]
  public class GC_AddOldGodItem
  {
    [ProtoMember(1, TypeName = "Shark.SMDOldGodItemUnit")]
    public List<SMDOldGodItemUnit> ItemList = new List<SMDOldGodItemUnit>();
  }


  /// <summary>
  /// Lists long ids under tag 1. The list has no flag, so an empty list and a list that was never
  /// filled are indistinguishable.
  /// </summary>
  [global::MessageAttribute((ushort) 1710)]
  [ProtoContract]
  public class GC_DeleteOldGodItem
  {
    [ProtoMember(1, TypeName = "Shark.long")]
    public List<long> ItemGuid = new List<long>();
  }


  /// <summary>
  /// Request carrying any number of long ids. Duplicates are not filtered here; the list keeps
  /// whatever order and repeats it is given.
  /// </summary>
  [global::MessageAttribute((ushort) 1711)]
  [ProtoContract]
  public class CG_DecomposeOldGodItem_Ask
  {
    [ProtoMember(1, TypeName = "Shark.long")]
    public List<long> GuidList = new List<long>();
  }


  /// <summary>
  /// Reply on id 1712 with the same single list field and tag as the request on 1711.
  /// </summary>
  [global::MessageAttribute((ushort) 1712)]
  [ProtoContract]
  public class GC_DecomposeOldGodItem_Ret
  {
    [ProtoMember(1, TypeName = "Shark.long")]
    public List<long> GuidList = new List<long>();
  }


  /// <summary>
  /// Request with five flagged fields. Tags 1 to 3 are declared required; tags 4 and 5 are declared
  /// with IsRequired = false.
  /// </summary>
  [global::MessageAttribute((ushort) 1713)]
  [ProtoContract]
  public class CG_InlayOldGod_Ask
  {
    [ProtoMember(1, IsRequired = true)]
    public int GodId
    {
      get => this._GodId;
      set
      {
        this._GodId = value;
        this.GodIdHasVal = true;
      }
    }

    private bool GodIdHasVal;
    public bool GodIdSpecified => (this.GodId != null && this.GodIdHasVal);

    [ProtoMember(2, IsRequired = true)]
    public int Component
    {
      get => this._Component;
      set
      {
        this._Component = value;
        this.ComponentHasVal = true;
      }
    }

    private bool ComponentHasVal;
    public bool ComponentSpecified => (this.Component != null && this.ComponentHasVal);

    [ProtoMember(3, IsRequired = true)]
    public int Index
    {
      get => this._Index;
      set
      {
        this._Index = value;
        this.IndexHasVal = true;
      }
    }

    private bool IndexHasVal;
    public bool IndexSpecified => (this.Index != null && this.IndexHasVal);

    /// <summary>
    /// ItemId is one of the two optional fields of this request. It follows the same flag pattern,
    /// so ItemIdSpecified stays false unless this setter is called.
    /// </summary>
    [ProtoMember(4, IsRequired = false)]
    public int ItemId
    {
      get => this._ItemId;
      set
      {
        this._ItemId = value;
        this.ItemIdHasVal = true;
      }
    }

    private bool ItemIdHasVal;
    public bool ItemIdSpecified => (this.ItemId != null && this.ItemIdHasVal);

    /// <summary>
    /// IsBind is a bool, so the null test always passes and IsBindSpecified equals IsBindHasVal.
    /// Setting IsBind = false still marks it as specified.
    /// </summary>
    [ProtoMember(5, IsRequired = false)]
    public bool IsBind
    {
      get => this._IsBind;
      set
      {
        this._IsBind = value;
        this.IsBindHasVal = true;
      }
    }

    private bool IsBindHasVal;
    public bool IsBindSpecified => (this.IsBind != null && this.IsBindHasVal);
    /// <summary>
    /// Five backing fields, one per tagged property. None carries a ProtoMember attribute.
    /// </summary>
    public int _GodId;
    public int _Component;
    public int _Index;
    public int _ItemId;
    public bool _IsBind;
  }


  /// <summary>
  /// Reply echoing GodId, Component and Index under the same tags 1 to 3 as the request, plus a
  /// long Guid under tag 4.
  /// </summary>
  [global::MessageAttribute((ushort) 1714)]
  [ProtoContract]
  public class GC_InlayOldGod_Ret
  {
    [ProtoMember(1, IsRequired = true)]
    public int GodId
    {
      get => this._GodId;
      set
      {
        this._GodId = value;
        this.GodIdHasVal = true;
      }
    }

    private bool GodIdHasVal;
    public bool GodIdSpecified => (this.GodId != null && this.GodIdHasVal);

    [ProtoMember(2, IsRequired = true)]
    public int Component
    {
      get => this._Component;
      set
      {
        this._Component = value;
        this.ComponentHasVal = true;
      }
    }

    private bool ComponentHasVal;
    public bool ComponentSpecified => (this.Component != null && this.ComponentHasVal);

    [ProtoMember(3, IsRequired = true)]
    public int Index
    {
      get => this._Index;
      set
      {
        this._Index = value;
        this.IndexHasVal = true;
      }
    }

    private bool IndexHasVal;
    public bool IndexSpecified => (this.Index != null && this.IndexHasVal);

    /// <summary>
    /// Tag 4 here is a long Guid, whereas tag 4 in the request is the int ItemId. The two messages
    /// must be decoded with their own types. The request's IsBind has no counterpart in this reply.
    /// </summary>
    [ProtoMember(4, IsRequired = true)]
    public long Guid
    {
      get => this._Guid;
      set
      {
        this._Guid = value;
        this.GuidHasVal = true;
      }
    }

    private bool GuidHasVal;
    public bool GuidSpecified => (this.Guid != null && this.GuidHasVal);
    public int _GodId;
    public int _Component;
    public int _Index;
    public long _Guid;
  }


  /// <summary>
  /// Request naming a slot by three ints under tags 1 to 3, without the optional item fields of the
  /// inlay request.
  /// </summary>
  [global::MessageAttribute((ushort) 1715)]
  [ProtoContract]
  public class CG_UnInlayOldGod_Ask
  {
    [ProtoMember(1, IsRequired = true)]
    public int GodId
    {
      get => this._GodId;
      set
      {
        this._GodId = value;
        this.GodIdHasVal = true;
      }
    }

    private bool GodIdHasVal;
    public bool GodIdSpecified => (this.GodId != null && this.GodIdHasVal);

    [ProtoMember(2, IsRequired = true)]
    public int Component
    {
      get => this._Component;
      set
      {
        this._Component = value;
        this.ComponentHasVal = true;
      }
    }

    private bool ComponentHasVal;
    public bool ComponentSpecified => (this.Component != null && this.ComponentHasVal);

    [ProtoMember(3, IsRequired = true)]
    public int Index
    {
      get => this._Index;
      set
      {
        this._Index = value;
        this.IndexHasVal = true;
      }
    }

    private bool IndexHasVal;
    public bool IndexSpecified => (this.Index != null && this.IndexHasVal);
    public int _GodId;
    public int _Component;
    public int _Index;
  }


  /// <summary>
  /// Reply on id 1716 repeating the request's three fields and tags exactly.
  /// </summary>
  [global::MessageAttribute((ushort) 1716)]
  [ProtoContract]
  public class GC_UnInlayOldGod_Ret
  {
    [ProtoMember(1, IsRequired = true)]
    public int GodId
    {
      get => this._GodId;
      set
      {
        this._GodId = value;
        this.GodIdHasVal = true;
      }
    }

    private bool GodIdHasVal;
    public bool GodIdSpecified => (this.GodId != null && this.GodIdHasVal);

    [ProtoMember(2, IsRequired = true)]
    public int Component
    {
      get => this._Component;
      set
      {
        this._Component = value;
        this.ComponentHasVal = true;
      }
    }

    private bool ComponentHasVal;
    public bool ComponentSpecified => (this.Component != null && this.ComponentHasVal);

    [ProtoMember(3, IsRequired = true)]
    public int Index
    {
      get => this._Index;
      set
      {
        this._Index = value;
        this.IndexHasVal = true;
      }
    }

    private bool IndexHasVal;
    public bool IndexSpecified => (this.Index != null && this.IndexHasVal);
    public int _GodId;
    public int _Component;
    public int _Index;
  }


  /// <summary>
  /// Counterpart of the item push on id 1709, but with SMDOldGodDiamondUnit entries. The list
  /// starts empty and has no flag.
  /// </summary>
  [global::MessageAttribute((ushort) 1717)]
  [ProtoContract]
  public class GC_AddOldGodDiamond
  {
    [ProtoMember(1, TypeName = "Shark.SMDOldGodDiamondUnit")]
    public List<SMDOldGodDiamondUnit> ItemList = new List<SMDOldGodDiamondUnit>();
  }


  /// <summary>
  /// Same layout as the item delete push on id 1710: a list of long ids under tag 1.
  /// </summary>
  [global::MessageAttribute((ushort) 1718)]
  [ProtoContract]
  public class GC_DeleteOldGodDiamond
  {
    [ProtoMember(1, TypeName = "Shark.long")]
    public List<long> ItemGuid = new List<long>();
  }


  /// <summary>
  /// Request listing long ids under tag 1, like the item decompose request on id 1711.
  /// </summary>
  [global::MessageAttribute((ushort) 1719)]
  [ProtoContract]
  public class CG_DecomposeOldGodDiamond_Ask
  {
    [ProtoMember(1, TypeName = "Shark.long")]
    public List<long> GuidList = new List<long>();
  }


  /// <summary>
  /// Reply on id 1720 with one long list under tag 1.
  /// </summary>
  [global::MessageAttribute((ushort) 1720)]
  [ProtoContract]
  public class GC_DecomposeOldGodDiamond_Ret
  {
    [ProtoMember(1, TypeName = "Shark.long")]
    public List<long> GuidList = new List<long>();
  }


  /// <summary>
  /// Request with two flagged ints, GodId and Component. Unlike the diamond level-up request on id
  /// 1723, it has no Index.
  /// </summary>
  [global::MessageAttribute((ushort) 1721)]
  [ProtoContract]
  public class CG_OldGodItemLevelUp_Ask
  {
    [ProtoMember(1, IsRequired = true)]
    public int GodId
    {
      get => this._GodId;
      set
      {
        this._GodId = value;
        this.GodIdHasVal = true;
      }
    }

    private bool GodIdHasVal;
    public bool GodIdSpecified => (this.GodId != null && this.GodIdHasVal);

    [ProtoMember(2, IsRequired = true)]
    public int Component
    {
      get => this._Component;
      set
      {
        this._Component = value;
        this.ComponentHasVal = true;
      }
    }

    private bool ComponentHasVal;
    public bool ComponentSpecified => (this.Component != null && this.ComponentHasVal);
    public int _GodId;
    public int _Component;
  }


  /// <summary>
  /// Reply repeating GodId and Component under tags 1 and 2, then adding Exp and Level under tags 3
  /// and 4.
  /// </summary>
  [global::MessageAttribute((ushort) 1722)]
  [ProtoContract]
  public class GC_OldGodItemLevelUp_Ret
  {
    [ProtoMember(1, IsRequired = true)]
    public int GodId
    {
      get => this._GodId;
      set
      {
        this._GodId = value;
        this.GodIdHasVal = true;
      }
    }

    private bool GodIdHasVal;
    public bool GodIdSpecified => (this.GodId != null && this.GodIdHasVal);

    [ProtoMember(2, IsRequired = true)]
    public int Component
    {
      get => this._Component;
      set
      {
        this._Component = value;
        this.ComponentHasVal = true;
      }
    }

    private bool ComponentHasVal;
    public bool ComponentSpecified => (this.Component != null && this.ComponentHasVal);

    [ProtoMember(3, IsRequired = true)]
    public int Exp
    {
      get => this._Exp;
      set
      {
        this._Exp = value;
        this.ExpHasVal = true;
      }
    }

    private bool ExpHasVal;
    /// <summary>
    /// Exp is an int, so this is true exactly when the Exp setter has run, whatever value it was
    /// given.
    /// </summary>
    public bool ExpSpecified => (this.Exp != null && this.ExpHasVal);

    [ProtoMember(4, IsRequired = true)]
    public int Level
    {
      get => this._Level;
      set
      {
        this._Level = value;
        this.LevelHasVal = true;
      }
    }

    private bool LevelHasVal;
    public bool LevelSpecified => (this.Level != null && this.LevelHasVal);
    public int _GodId;
    public int _Component;
    public int _Exp;
    public int _Level;
  }


  /// <summary>
  /// Request with GodId, Component and Index under tags 1 to 3, the same trio the inlay request
  /// uses.
  /// </summary>
  [global::MessageAttribute((ushort) 1723)]
  [ProtoContract]
  public class CG_OldGodDiamondLevelUp_Ask
  {
    [ProtoMember(1, IsRequired = true)]
    public int GodId
    {
      get => this._GodId;
      set
      {
        this._GodId = value;
        this.GodIdHasVal = true;
      }
    }

    private bool GodIdHasVal;
    public bool GodIdSpecified => (this.GodId != null && this.GodIdHasVal);

    [ProtoMember(2, IsRequired = true)]
    public int Component
    {
      get => this._Component;
      set
      {
        this._Component = value;
        this.ComponentHasVal = true;
      }
    }

    private bool ComponentHasVal;
    public bool ComponentSpecified => (this.Component != null && this.ComponentHasVal);

    [ProtoMember(3, IsRequired = true)]
    public int Index
    {
      get => this._Index;
      set
      {
        this._Index = value;
        this.IndexHasVal = true;
      }
    }

    private bool IndexHasVal;
    public bool IndexSpecified => (this.Index != null && this.IndexHasVal);
    public int _GodId;
    public int _Component;
    public int _Index;
  }


  /// <summary>
  /// Reply echoing the request's three fields and adding Level under tag 4. Unlike the item
  /// level-up reply, it carries no Exp field.
  /// </summary>
  [global::MessageAttribute((ushort) 1724)]
  [ProtoContract]
  public class GC_OldGodDiamondLevelUp_Ret
  {
    [ProtoMember(1, IsRequired = true)]
    public int GodId
    {
      get => this._GodId;
      set
      {
        this._GodId = value;
        this.GodIdHasVal = true;
      }
    }

    private bool GodIdHasVal;
    public bool GodIdSpecified => (this.GodId != null && this.GodIdHasVal);

    [ProtoMember(2, IsRequired = true)]
    public int Component
    {
      get => this._Component;
      set
      {
        this._Component = value;
        this.ComponentHasVal = true;
      }
    }

    private bool ComponentHasVal;
    public bool ComponentSpecified => (this.Component != null && this.ComponentHasVal);

    [ProtoMember(3, IsRequired = true)]
    public int Index
    {
      get => this._Index;
      set
      {
        this._Index = value;
        this.IndexHasVal = true;
      }
    }

    private bool IndexHasVal;
    public bool IndexSpecified => (this.Index != null && this.IndexHasVal);

    [ProtoMember(4, IsRequired = true)]
    public int Level
    {
      get => this._Level;
      set
      {
        this._Level = value;
        this.LevelHasVal = true;
      }
    }

    private bool LevelHasVal;
    public bool LevelSpecified => (this.Level != null && this.LevelHasVal);
    public int _GodId;
    public int _Component;
    public int _Index;
    public int _Level;
  }


  /// <summary>
  /// Mixes one flagged int, FormulaId under tag 1, with an unflagged list of long ids under tag 2.
  /// </summary>
  [global::MessageAttribute((ushort) 1725)]
  [ProtoContract]
  public class CG_OldGodItemCompound_Ask
  {
    [ProtoMember(1, IsRequired = true)]
    public int FormulaId
    {
      get => this._FormulaId;
      set
      {
        this._FormulaId = value;
        this.FormulaIdHasVal = true;
      }
    }

    private bool FormulaIdHasVal;
    public bool FormulaIdSpecified => (this.FormulaId != null && this.FormulaIdHasVal);

    /// <summary>
    /// The list has no Specified property. Emptiness is its only signal, and it is never null
    /// unless a caller replaces it.
    /// </summary>
    [ProtoMember(2, TypeName = "Shark.long")]
    public List<long> GuidList = new List<long>();
    /// <summary>
    /// Declared after the list, yet it backs the tag 1 property. The wire order follows the tags,
    /// not the declaration order.
    /// </summary>
    public int _FormulaId;
  }


  [global::MessageAttribute((ushort) 1726)]
  [ProtoContract]
  public class GC_OldGodItemCompound_Ret
  {
    [ProtoMember(1, TypeName = "Shark.long")]
    public List<long> GuidList = new List<long>();
  }


  /// <summary>
  /// Request with FormulaId and the bool IsAll, both required, and no id list. This differs from
  /// the item compound request on id 1725.
  /// </summary>
  [global::MessageAttribute((ushort) 1727)]
  [ProtoContract]
  public class CG_OldGodDiamondCompound_Ask
  {
    [ProtoMember(1, IsRequired = true)]
    public int FormulaId
    {
      get => this._FormulaId;
      set
      {
        this._FormulaId = value;
        this.FormulaIdHasVal = true;
      }
    }

    private bool FormulaIdHasVal;
    public bool FormulaIdSpecified => (this.FormulaId != null && this.FormulaIdHasVal);

    [ProtoMember(2, IsRequired = true)]
    public bool IsAll
    {
      get => this._IsAll;
      set
      {
        this._IsAll = value;
        this.IsAllHasVal = true;
      }
    }

    private bool IsAllHasVal;
    /// <summary>
    /// IsAll is a bool, so the null test always passes; only IsAllHasVal decides the result.
    /// Setting IsAll = false still counts as specified.
    /// </summary>
    public bool IsAllSpecified => (this.IsAll != null && this.IsAllHasVal);
    public int _FormulaId;
    public bool _IsAll;
  }


  /// <summary>
  /// Reply with one long list under tag 1, the same shape as the item compound reply on id 1726.
  /// </summary>
  [global::MessageAttribute((ushort) 1728)]
  [ProtoContract]
  public class GC_OldGodDiamondCompound_Ret
  {
    [ProtoMember(1, TypeName = "Shark.long")]
    public List<long> GuidList = new List<long>();
  }


  /// <summary>
  /// Carries a list of SMDFreeGiftUnit entries under tag 1. No request type sits on the id just
  /// before it.
  /// </summary>
  [global::MessageAttribute((ushort) 1729)]
  [ProtoContract]
  public class GC_FreeGift_Ret
  {
    [ProtoMember(1, TypeName = "Shark.SMDFreeGiftUnit")]
    public List<SMDFreeGiftUnit> GiftList = new List<SMDFreeGiftUnit>();
  }


  /// <summary>
  /// Request made of two flagged ints, Action under tag 1 and Param under tag 2.
  /// </summary>
  [global::MessageAttribute((ushort) 1730)]
  [ProtoContract]
  public class CG_TreasureHunt_Ask
  {
    [ProtoMember(1, IsRequired = true)]
    public int Action
    {
      get => this._Action;
      set
      {
        this._Action = value;
        this.ActionHasVal = true;
      }
    }

    private bool ActionHasVal;
    public bool ActionSpecified => (this.Action != null && this.ActionHasVal);

    [ProtoMember(2, IsRequired = true)]
    public int Param
    {
      get => this._Param;
      set
      {
        this._Param = value;
        this.ParamHasVal = true;
      }
    }

    private bool ParamHasVal;
    public bool ParamSpecified => (this.Param != null && this.ParamHasVal);
    public int _Action;
    public int _Param;
  }


  /// <summary>
  /// The reply adds Result under tag 1. This pushes Action to tag 2 and Param to tag 3, so the tags
  /// differ from those in the request on id 1730.
  /// </summary>
  [global::MessageAttribute((ushort) 1731)]
  [ProtoContract]
  public class GC_TreasureHunt_Ret
  {
    [ProtoMember(1, IsRequired = true)]
    public int Result
    {
      get => this._Result;
      set
      {
        this._Result = value;
        this.ResultHasVal = true;
      }
    }

    private bool ResultHasVal;
    public bool ResultSpecified => (this.Result != null && this.ResultHasVal);

    [ProtoMember(2, IsRequired = true)]
    public int Action
    {
      get => this._Action;
      set
      {
        this._Action = value;
        this.ActionHasVal = true;
      }
    }

    private bool ActionHasVal;
    public bool ActionSpecified => (this.Action != null && this.ActionHasVal);

    [ProtoMember(3, IsRequired = true)]
    public int Param
    {
      get => this._Param;
      set
      {
        this._Param = value;
        this.ParamHasVal = true;
      }
    }

    private bool ParamHasVal;
    public bool ParamSpecified => (this.Param != null && this.ParamHasVal);

    /// <summary>
    /// Data is an object reference under tag 4. Its Specified check is the only one in this reply
    /// where the null test can fail.
    /// </summary>
    [ProtoMember(4, IsRequired = true)]
    public SMDTreasureHuntData Data
    {
      get => this._Data;
      set
      {
        this._Data = value;
        this.DataHasVal = true;
      }
    }

    private bool DataHasVal;
    /// <summary>
    /// Example: assigning null through the Data setter raises DataHasVal, yet this returns false.
    /// The int fields above cannot produce that case.
    /// </summary>
    public bool DataSpecified => (this.Data != null && this.DataHasVal);
    public int _Result;
    public int _Action;
    public int _Param;
    public SMDTreasureHuntData _Data;
  }


  /// <summary>
  /// Request with ints Action and Param under tags 1 and 2, plus an optional string ParamString
  /// under tag 3.
  /// </summary>
  [global::MessageAttribute((ushort) 1732)]
  [ProtoContract]
  public class CG_BlackCard_Ask
  {
    [ProtoMember(1, IsRequired = true)]
    public int Action
    {
      get => this._Action;
      set
      {
        this._Action = value;
        this.ActionHasVal = true;
      }
    }

    private bool ActionHasVal;
    public bool ActionSpecified => (this.Action != null && this.ActionHasVal);

    [ProtoMember(2, IsRequired = true)]
    public int Param
    {
      get => this._Param;
      set
      {
        this._Param = value;
        this.ParamHasVal = true;
      }
    }

    private bool ParamHasVal;
    public bool ParamSpecified => (this.Param != null && this.ParamHasVal);

    /// <summary>
    /// The only string field in the requests here, and it is declared with IsRequired = false.
    /// </summary>
    [ProtoMember(3, IsRequired = false)]
    public string ParamString
    {
      get => this._ParamString;
      set
      {
        this._ParamString = value;
        this.ParamStringHasVal = true;
      }
    }

    private bool ParamStringHasVal;
    /// <summary>
    /// For this string the null test matters. Assigning null through the setter raises the flag,
    /// but ParamStringSpecified stays false.
    /// </summary>
    public bool ParamStringSpecified => (this.ParamString != null && this.ParamStringHasVal);
    public int _Action;
    public int _Param;
    public string _ParamString;
  }


  /// <summary>
  /// Reply with Action, Param and an SMDBlackCardData object under tags 1 to 3. The request's
  /// ParamString is not echoed.
  /// </summary>
  [global::MessageAttribute((ushort) 1733)]
  [ProtoContract]
  public class GC_BlackCard_Ret
  {
    [ProtoMember(1, IsRequired = true)]
    public int Action
    {
      get => this._Action;
      set
      {
        this._Action = value;
        this.ActionHasVal = true;
      }
    }

    private bool ActionHasVal;
    public bool ActionSpecified => (this.Action != null && this.ActionHasVal);

    [ProtoMember(2, IsRequired = true)]
    public int Param
    {
      get => this._Param;
      set
      {
        this._Param = value;
        this.ParamHasVal = true;
      }
    }

    private bool ParamHasVal;
    public bool ParamSpecified => (this.Param != null && this.ParamHasVal);

    [ProtoMember(3, IsRequired = true)]
    public SMDBlackCardData Data
    {
      get => this._Data;
      set
      {
        this._Data = value;
        this.DataHasVal = true;
      }
    }

    private bool DataHasVal;
    /// <summary>
    /// Data is a reference, so this reports false both when the setter never ran and when it was
    /// given null.
    /// </summary>
    public bool DataSpecified => (this.Data != null && this.DataHasVal);
    public int _Action;
    public int _Param;
    public SMDBlackCardData _Data;
  }


  /// <summary>
  /// Request with a single flagged int, Action, under tag 1.
  /// </summary>
  [global::MessageAttribute((ushort) 1734)]
  [ProtoContract]
  public class CG_JuBaoPen_Ask
  {
    [ProtoMember(1, IsRequired = true)]
    public int Action
    {
      get => this._Action;
      set
      {
        this._Action = value;
        this.ActionHasVal = true;
      }
    }

    private bool ActionHasVal;
    public bool ActionSpecified => (this.Action != null && this.ActionHasVal);
    public int _Action;
  }


  /// <summary>
  /// Reply echoing Action under tag 1, with an SMDJuBaoPenData object under tag 2 and an optional
  /// SMDDrawPrizeRecord under tag 3.
  /// </summary>
  [global::MessageAttribute((ushort) 1735)]
  [ProtoContract]
  public class GC_JuBaoPen_Ret
  {
    [ProtoMember(1, IsRequired = true)]
    public int Action
    {
      get => this._Action;
      set
      {
        this._Action = value;
        this.ActionHasVal = true;
      }
    }

    private bool ActionHasVal;
    public bool ActionSpecified => (this.Action != null && this.ActionHasVal);

    [ProtoMember(2, IsRequired = true)]
    public SMDJuBaoPenData Data
    {
      get => this._Data;
      set
      {
        this._Data = value;
        this.DataHasVal = true;
      }
    }

    private bool DataHasVal;
    public bool DataSpecified => (this.Data != null && this.DataHasVal);

    /// <summary>
    /// The only field of this reply declared with IsRequired = false. DrawSpecified stays false
    /// when the setter was never called or was given null.
    /// </summary>
    [ProtoMember(3, IsRequired = false)]
    public SMDDrawPrizeRecord Draw
    {
      get => this._Draw;
      set
      {
        this._Draw = value;
        this.DrawHasVal = true;
      }
    }

    private bool DrawHasVal;
    public bool DrawSpecified => (this.Draw != null && this.DrawHasVal);
    public int _Action;
    public SMDJuBaoPenData _Data;
    public SMDDrawPrizeRecord _Draw;
  }


  /// <summary>
  /// Pushes a list of SMDJuBaoPenPrizeRecord entries under tag 1. The list starts empty and has no
  /// flag.
  /// </summary>
  [global::MessageAttribute((ushort) 1736)]
  [ProtoContract]
  public class GC_JuBaoPenGrandPrize_Ret
  {
    [ProtoMember(1, TypeName = "Shark.SMDJuBaoPenPrizeRecord")]
    public List<SMDJuBaoPenPrizeRecord> Records = new List<SMDJuBaoPenPrizeRecord>();
  }


  /// <summary>
  /// Carries one required string, named in lowercase as reason, under tag 1. No request type sits
  /// on the id just before it.
  /// </summary>
  [global::MessageAttribute((ushort) 1737)]
  [ProtoContract]
  public class GC_KickMe_Ret
  {
    [ProtoMember(1, IsRequired = true)]
    public string reason
    {
      get => this._reason;
      set
      {
        this._reason = value;
        this.reasonHasVal = true;
      }
    }

    private bool reasonHasVal;
    /// <summary>
    /// Same rule as the other reference fields: reason must have gone through the setter and be
    /// non-null for this to report true.
    /// </summary>
    public bool reasonSpecified => (this.reason != null && this.reasonHasVal);
    /// <summary>
    /// Public backing field with no ProtoMember attribute. Writing it directly leaves
    /// reasonSpecified false.
    /// </summary>
    public string _reason;
  }


} // end Shark
