/*
 * Fills a scrolling grid with one row per advanced player attribute and shows the player's current
 * value for each. SetLabelNum takes the attribute types from the PropertyIntro table rows whose
 * Type is 1. For each one it takes a pooled row, reuses an existing grid child or loads a new row
 * asynchronously. Every path ends in SetLabel, which reads the matching member of the player's
 * AttrData, formats it and hands it, with the table row, to the row's PropertyIntroItem. Rows go
 * back to the "PropertyItem" pool before destruction.
 */
using Shark;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Carries a row's attribute type and its grid position through the asynchronous sub-panel load, so
/// the callback can fill the row and choose its background the same way the synchronous paths do.
/// </summary>
public class ResItemData
{
    public Shark.EPropertyType type;
    public int index;

    public ResItemData(Shark.EPropertyType _type, int _index)
    {
        type = _type;
        index = _index;
    }
}


public class AdvanceAttributeLogic : ComponentBase
{
    /// <summary>
    /// Attribute list of this object; index 0 of its GameObject list must hold the scroll view and
    /// index 1 the grid.
    /// </summary>
    private AttributeList mAttributeLst;
    private UIScrollView m_ScrollView;
    private UIGrid m_Grid;

    /// <summary>
    /// The order matters: the attribute list feeds InitInspector, which sets m_Grid, which
    /// SetLabelNum in Start needs.
    /// </summary>
    public override void Awake()
    {
        mAttributeLst = GetAttrList();
        // Without an attribute list, setup stops here, no rows are built, and m_Grid stays null,
        // which OnPreDestroy then passes on as a null parent.
        if (mAttributeLst == null)
        {
            LogModule.ErrorLog("faild to get attribute list:" + gameObject.name);
            return;
        }
        InitInspector();
        // Start is invoked here directly, so the rows are built during Awake and only after the
        // grid has been found.
        Start();
    }

    private void Start()
    {
        SetLabelNum();
    }

    public override void OnPreDestroy()
    {
        base.OnPreDestroy();
        // Returns every PropertyIntroItem under the grid to the "PropertyItem" pool, the same key
        // AddChild draws from. m_Grid?.transform passes null when the grid was never set.
        Singleton<GameObjPool>.Instance.PutAllChild<PropertyIntroItem>("PropertyItem",m_Grid?.transform);
    }

    /// <summary>
    /// 初始化inspector界面
    /// </summary>
    private void InitInspector()
    {
        m_ScrollView = mAttributeLst.m_lstGameObj[0].GetComponent<UIScrollView>();
        m_Grid = mAttributeLst.m_lstGameObj[1].GetComponent<UIGrid>();
        CheckAndAddComp<WrapScrollViewContent>(m_Grid.gameObject);
    }

    /// <summary>
    /// 设置对应的属性值
    /// </summary>
    private void SetLabelNum()
    {
        // ListData keeps the table's row order, which becomes the display order in the grid.
        List<Shark.FB_PropertyIntro> fb_PropertyIntros = Shark.FB_PropertyIntroProvider.Instance.ListData;
        List<Shark.EPropertyType> proData = new List<Shark.EPropertyType>();
        //1.从属性实在表格中提取属性值
        for (int i = 0; i < fb_PropertyIntros.Count; i++)
        {
            // Type 1 selects the rows for this panel. Each row's ID is cast straight to
            // EPropertyType, so the ID must be a value SetLabel has a case for, or SetLabel logs
            // an error.
            if (fb_PropertyIntros[i].Type == 1)
            {
                proData.Add((Shark.EPropertyType)fb_PropertyIntros[i].ID);
            }
        }
        // Cached only for the childCount check that decides whether position i already has a grid
        // child.
        Transform parent = m_Grid.transform;
        for (int i = 0; i < proData.Count; i++)
        {
            // Each position i has three possible sources: first a pooled row attached to the grid,
            // then a new asynchronous load when the grid has no child at i yet, and otherwise the
            // grid's existing child at i.
            PropertyIntroItem pooledItem = Singleton<GameObjPool>.Instance.AddChild<PropertyIntroItem>("PropertyItem",m_Grid.transform);
            // A null pooled item leaves item null, which routes this position to one of the two
            // fallback branches.
            GameObject item = pooledItem != null ? pooledItem.gameObject : null;
            if (null != item)
            {
                // Odd positions get the background. With three attributes, i = 0, 1, 2 gives
                // false, true, false, so rows alternate.
                SetLabel(item, proData[i], i % 2 == 1);
            }
            else if (parent.childCount <= i)
            {
                // The loaded row arrives through OnLoadPropertyItemrCallBack. ResItemData keeps
                // the type and i so that row gets the same background parity as its position.
                UIManager.LoadUISubPanel(EUIPrefabSubID.AttributeItem, OnLoadPropertyItemrCallBack, new ResItemData(proData[i], i));
            }
            else
            {
                // Reuses the grid's i-th child in place and re-initializes it with this position's
                // attribute.
                item = m_Grid.GetChild(i).gameObject;
                SetLabel(item, proData[i], i % 2 == 1);
            }
        }
        // Reposition lays out only the children present now; the load callback parents its rows
        // but does not call Reposition.
        m_Grid.Reposition();
    }

    private void OnLoadPropertyItemrCallBack(GameObject resItem, object param1)
    {
        // A null grid means setup did not complete, so the loaded row is handed back to the asset
        // bundle manager instead of being parented.
        if (m_Grid == null)
        {
            //recycle this about target
            GameManager.gameManager.ABManager.Recycle(resItem);
            return;
        }

        Transform tranItem = resItem.transform;
        // The row is parented first, then its local position, scale and rotation are reset, so it
        // sits at the grid's origin with unit scale and no rotation.
        tranItem.parent = m_Grid.transform;
        tranItem.localPosition = Vector3.zero;
        tranItem.localScale = Vector3.one;
        tranItem.localRotation = Quaternion.identity;

        // param1 must be the ResItemData passed from SetLabelNum; any other object makes the
        // as-cast null, and the next line throws.
        ResItemData resItemData = param1 as ResItemData;
        // The saved index, not the row's current child order, decides the background, so it
        // matches the parity used on the synchronous paths.
        SetLabel(resItem, resItemData.type, resItemData.index % 2 == 1);
    }

    /// <summary>
    /// 根据属性id 设置对应的属性值以及描述
    /// </summary>
    private void SetLabel(GameObject obj, Shark.EPropertyType type, bool bShowBg)
    {
        //1.获取角色的属性值
        string attributeValue = string.Empty;
        // AttrData belongs to the local player, which matches the false isOtherPlayer passed in
        // every case below.
        var data = GameManager.gameManager.PlayerDataPool.AttrData;
        // Each case reads one AttrData member, formats it with GetAttrValueTxt for that type, and
        // initializes the row. A type with no case leaves attributeValue empty and the row
        // untouched.
        switch (type)
        {
            // The cases up to ELEMDEFENCE pass stored AttrData members straight to the formatter,
            // and each passes its own constant to both calls so the table lookup uses the same id.
            case EPropertyType.DECRITICAL:
                attributeValue = UIManager.GetAttrValueTxt(data.DeCritical, EPropertyType.DECRITICAL);
                SetPropertyIntroInfo(EPropertyType.DECRITICAL, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.CRITICAL:
                attributeValue = UIManager.GetAttrValueTxt(data.Critical, EPropertyType.CRITICAL);
                SetPropertyIntroInfo(EPropertyType.CRITICAL, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.CRITDAMDEC:
                attributeValue = UIManager.GetAttrValueTxt(data.CritDamDec, EPropertyType.CRITDAMDEC);
                SetPropertyIntroInfo(EPropertyType.CRITDAMDEC, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.ATTACKSPEED:
                // ATTACKSPEED is scaled by 10 only when it lies strictly between 0 and 1, then
                // truncated to long. So 0.85 becomes 8.5 and shows as 8, 1.5 is unscaled and shows
                // as 1, and 0 stays 0.
                float attackSpeed = data.AttackSpeed;
                if (attackSpeed < 1 && attackSpeed > 0)
                    attackSpeed = attackSpeed * 10f;
                attributeValue = UIManager.GetAttrValueTxt((long)attackSpeed, EPropertyType.ATTACKSPEED);
                SetPropertyIntroInfo(EPropertyType.ATTACKSPEED, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.DAMAGEINC:
                attributeValue = UIManager.GetAttrValueTxt(data.DamageInc, EPropertyType.DAMAGEINC);
                SetPropertyIntroInfo(EPropertyType.DAMAGEINC, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.DAMAGEDEC:
                attributeValue = UIManager.GetAttrValueTxt(data.DamageDec, EPropertyType.DAMAGEDEC);
                SetPropertyIntroInfo(EPropertyType.DAMAGEDEC, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.PENETRATE:
                attributeValue = UIManager.GetAttrValueTxt(data.Penetrate, EPropertyType.PENETRATE);
                SetPropertyIntroInfo(EPropertyType.PENETRATE, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.TENACITY:
                attributeValue = UIManager.GetAttrValueTxt(data.Tenacity, EPropertyType.TENACITY);
                SetPropertyIntroInfo(EPropertyType.TENACITY, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.ELEMATTACK:
                attributeValue = UIManager.GetAttrValueTxt(data.ElemAttack, EPropertyType.ELEMATTACK);
                SetPropertyIntroInfo(EPropertyType.ELEMATTACK, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.ELEMDEFENCE:
                attributeValue = UIManager.GetAttrValueTxt(data.ElemDefence, EPropertyType.ELEMDEFENCE);
                SetPropertyIntroInfo(EPropertyType.ELEMDEFENCE, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.INCREASED_DAMAGE:
                // INCREASED_DAMAGE and REDUCTION_DAMAGE come from the computed getters
                // GetDamageIncPercent and GetPMDamageDecPercent rather than from stored members.
                attributeValue = UIManager.GetAttrValueTxt(data.GetDamageIncPercent(), EPropertyType.INCREASED_DAMAGE);
                SetPropertyIntroInfo(EPropertyType.INCREASED_DAMAGE, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.REDUCTION_DAMAGE:
                attributeValue = UIManager.GetAttrValueTxt(data.GetPMDamageDecPercent(), EPropertyType.REDUCTION_DAMAGE);
                SetPropertyIntroInfo(EPropertyType.REDUCTION_DAMAGE, obj, false, attributeValue, bShowBg);
                break;
            // These cases read the stored member named like the case and pass its constant to both
            // calls.
            case EPropertyType.DAMAGEINCPERCENT1:
                attributeValue = UIManager.GetAttrValueTxt(data.DamageIncPercent1, EPropertyType.DAMAGEINCPERCENT1);
                SetPropertyIntroInfo(EPropertyType.DAMAGEINCPERCENT1, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.HUIXINHITRATE:
                attributeValue = UIManager.GetAttrValueTxt(data.HuiXinHitRate, EPropertyType.HUIXINHITRATE);
                SetPropertyIntroInfo(EPropertyType.HUIXINHITRATE, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.HXDAMAGEINCPERCENT:
                attributeValue = UIManager.GetAttrValueTxt(data.HXDamageIncPercent, EPropertyType.HXDAMAGEINCPERCENT);
                SetPropertyIntroInfo(EPropertyType.HXDAMAGEINCPERCENT, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.SHANBILV:
                attributeValue = UIManager.GetAttrValueTxt(data.ShanBiLv, EPropertyType.SHANBILV);
                SetPropertyIntroInfo(EPropertyType.SHANBILV, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.MOVESPEED:
                // MOVESPEED is multiplied by 20 and truncated to long, so 3.5 shows as 70, and
                // 0.12 becomes 2.4 and shows as 2.
                attributeValue = UIManager.GetAttrValueTxt((long)(data.MoveSpeed * 20f), EPropertyType.MOVESPEED);
                SetPropertyIntroInfo(EPropertyType.MOVESPEED, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.BLOCKPERCENT:
                attributeValue = UIManager.GetAttrValueTxt(data.BlockPercent, EPropertyType.BLOCKPERCENT);
                SetPropertyIntroInfo(EPropertyType.BLOCKPERCENT, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.BLOCKINCPERCENT:
                attributeValue = UIManager.GetAttrValueTxt(data.BlockIncPercent, EPropertyType.BLOCKINCPERCENT);
                SetPropertyIntroInfo(EPropertyType.BLOCKINCPERCENT, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.BLOCKDECPERCENT:
                attributeValue = UIManager.GetAttrValueTxt(data.BlockDecPercent, EPropertyType.BLOCKDECPERCENT);
                SetPropertyIntroInfo(EPropertyType.BLOCKDECPERCENT, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.NORMALBATTLEHEALING:
                attributeValue = UIManager.GetAttrValueTxt(data.NormalBattleHealing, EPropertyType.NORMALBATTLEHEALING);
                SetPropertyIntroInfo(EPropertyType.NORMALBATTLEHEALING, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.ATTACKRECOVERHP:
                attributeValue = UIManager.GetAttrValueTxt(data.AttackRecoverHp, EPropertyType.ATTACKRECOVERHP);
                SetPropertyIntroInfo(EPropertyType.ATTACKRECOVERHP, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.SKILLDAMAGEDELPERCENT:
                attributeValue = UIManager.GetAttrValueTxt(data.SkillDamageDelPercent, EPropertyType.SKILLDAMAGEDELPERCENT);
                SetPropertyIntroInfo(EPropertyType.SKILLDAMAGEDELPERCENT, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.SKILLDAMAGEINCPERCENT:
                attributeValue = UIManager.GetAttrValueTxt(data.SkillDamageIncPercent, EPropertyType.SKILLDAMAGEINCPERCENT);
                SetPropertyIntroInfo(EPropertyType.SKILLDAMAGEINCPERCENT, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.PENETRATIONPERCENT:
                attributeValue = UIManager.GetAttrValueTxt(data.PenetrationPercent, EPropertyType.PENETRATIONPERCENT);
                SetPropertyIntroInfo(EPropertyType.PENETRATIONPERCENT, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.CRITDAMINC:
                attributeValue = UIManager.GetAttrValueTxt(data.CritDamInc, EPropertyType.CRITDAMINC);
                SetPropertyIntroInfo(EPropertyType.CRITDAMINC, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.GET_DAMAGEUPPERCENT:
                // These two values also come from computed getters, GetDamageUpPercent and
                // GetPMDamageDownPercent.
                attributeValue = UIManager.GetAttrValueTxt(data.GetDamageUpPercent(), EPropertyType.GET_DAMAGEUPPERCENT);
                SetPropertyIntroInfo(EPropertyType.GET_DAMAGEUPPERCENT, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.REDUCTION_DAMAGETWENTW:
                attributeValue = UIManager.GetAttrValueTxt(data.GetPMDamageDownPercent(), EPropertyType.REDUCTION_DAMAGETWENTW);
                SetPropertyIntroInfo(EPropertyType.REDUCTION_DAMAGETWENTW, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.HUIXINHIT_DEC_RATE:
                attributeValue = UIManager.GetAttrValueTxt(data.HuiXinHitDecRate, EPropertyType.HUIXINHIT_DEC_RATE);
                SetPropertyIntroInfo(EPropertyType.HUIXINHIT_DEC_RATE, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.HUIXINDAMAGE_DEC_PERCENT:
                attributeValue = UIManager.GetAttrValueTxt(data.HuiXinDamageDecPercent, EPropertyType.HUIXINDAMAGE_DEC_PERCENT);
                SetPropertyIntroInfo(EPropertyType.HUIXINDAMAGE_DEC_PERCENT, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.SHENTONGPVP_DAMAGE_INCPERCENT:
                attributeValue = UIManager.GetAttrValueTxt(data.ShenTongPVPDamageIncPercent, EPropertyType.SHENTONGPVP_DAMAGE_INCPERCENT);
                SetPropertyIntroInfo(EPropertyType.SHENTONGPVP_DAMAGE_INCPERCENT, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.SHENTONGPVE_DAMAGE_INCPERCENT1:
                attributeValue = UIManager.GetAttrValueTxt(data.ShenTongPVEDamageIncPercent1, EPropertyType.SHENTONGPVE_DAMAGE_INCPERCENT1);
                SetPropertyIntroInfo(EPropertyType.SHENTONGPVE_DAMAGE_INCPERCENT1, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.SHENTONGPVP_DAMAGE_INCPERCENT2:
                attributeValue = UIManager.GetAttrValueTxt(data.ShenTongPVEDamageIncPercent2, EPropertyType.SHENTONGPVP_DAMAGE_INCPERCENT2);
                SetPropertyIntroInfo(EPropertyType.SHENTONGPVP_DAMAGE_INCPERCENT2, obj, false, attributeValue, bShowBg);
                break;
            // From here on the cases pass type instead of repeating the constant; inside a case,
            // type equals the case label, so both the formatter and the table lookup get the same
            // value.
            case EPropertyType.PVPDAMAGEINCPERCENT:
                attributeValue = UIManager.GetAttrValueTxt(data.PVPDamageIncPercent, type);
                SetPropertyIntroInfo(type, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.PVPDAMAGEDECPERCENT:
                attributeValue = UIManager.GetAttrValueTxt(data.PVPDamageDecPercent, type);
                SetPropertyIntroInfo(type, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.REALMSUPPRESS_PERCENT:
                attributeValue = UIManager.GetAttrValueTxt(data.RealmSuppressPercent, type);
                SetPropertyIntroInfo(type, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.REALMSRESIST_PERCENT:
                attributeValue = UIManager.GetAttrValueTxt(data.RealmResistPercent, type);
                SetPropertyIntroInfo(type, obj, false, attributeValue, bShowBg);
                break;
            // The XINGHUO, XINGHUI and XINGHUN cases come in attack and defense pairs, each
            // reading its own AttrData member.
            case EPropertyType.XINGHUO_ATTACK:
                attributeValue = UIManager.GetAttrValueTxt(data.XingHuoAttack, type);
                SetPropertyIntroInfo(type, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.XINGHUO_DEFENSE:
                attributeValue = UIManager.GetAttrValueTxt(data.XingHuoDefense, type);
                SetPropertyIntroInfo(type, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.XINGHUI_ATTACK:
                attributeValue = UIManager.GetAttrValueTxt(data.XingHuiAttack, type);
                SetPropertyIntroInfo(type, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.XINGHUI_DEFENSE:
                attributeValue = UIManager.GetAttrValueTxt(data.XingHuiDefense, type);
                SetPropertyIntroInfo(type, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.XINGHUN_ATTACK:
                attributeValue = UIManager.GetAttrValueTxt(data.XingHunAttack, type);
                SetPropertyIntroInfo(type, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.XINGHUN_DEFENSE:
                attributeValue = UIManager.GetAttrValueTxt(data.XingHunDefense, type);
                SetPropertyIntroInfo(type, obj, false, attributeValue, bShowBg);
                break;
            // The EX_ cases read the member with the matching Ex name, except where noted below.
            case EPropertyType.EX_HP_MAX:
                attributeValue = UIManager.GetAttrValueTxt(data.ExHpMax, type);
                SetPropertyIntroInfo(type, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.EX_PMATTACK:
                attributeValue = UIManager.GetAttrValueTxt(data.ExPMAttack, type);
                SetPropertyIntroInfo(type, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.EX_PMDEFENCE:
                attributeValue = UIManager.GetAttrValueTxt(data.ExPMDefence, type);
                SetPropertyIntroInfo(type, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.EX_HIT:
                attributeValue = UIManager.GetAttrValueTxt(data.ExHit, type);
                SetPropertyIntroInfo(type, obj, false, attributeValue, bShowBg);
                break;
            // EX_ABSOLUTEHIT reads ExAbsoluteHitPercent, and EX_ABSOLUTEMISS below reads
            // ExAbsoluteMissPercent.
            case EPropertyType.EX_ABSOLUTEHIT:
                attributeValue = UIManager.GetAttrValueTxt(data.ExAbsoluteHitPercent, type);
                SetPropertyIntroInfo(type, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.EX_MISS:
                attributeValue = UIManager.GetAttrValueTxt(data.ExMiss, type);
                SetPropertyIntroInfo(type, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.EX_ABSOLUTEMISS:
                attributeValue = UIManager.GetAttrValueTxt(data.ExAbsoluteMissPercent, type);
                SetPropertyIntroInfo(type, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.EX_CRITICAL:
                attributeValue = UIManager.GetAttrValueTxt(data.ExCritical, type);
                SetPropertyIntroInfo(type, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.EX_DECRITICAL:
                attributeValue = UIManager.GetAttrValueTxt(data.ExDeCritical, type);
                SetPropertyIntroInfo(type, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.EX_CRITDAMINC:
                attributeValue = UIManager.GetAttrValueTxt(data.ExCritDamInc, type);
                SetPropertyIntroInfo(type, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.EX_CRITDAMDEC:
                attributeValue = UIManager.GetAttrValueTxt(data.ExCritDamDec, type);
                SetPropertyIntroInfo(type, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.EX_HUIXINHITRATE:
                attributeValue = UIManager.GetAttrValueTxt(data.ExHuiXinHitRate, type);
                SetPropertyIntroInfo(type, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.EX_HUIXINHITDECRATE:
                attributeValue = UIManager.GetAttrValueTxt(data.ExHuiXinHitDecRate, type);
                SetPropertyIntroInfo(type, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.EX_HXDAMAGEINCPERCENT:
                attributeValue = UIManager.GetAttrValueTxt(data.ExHXDamageIncPercent, type);
                SetPropertyIntroInfo(type, obj, false, attributeValue, bShowBg);
                break;
            // This case reads the AttrData member ExHuiXinDamageDecPrecent, spelled exactly that
            // way.
            case EPropertyType.EX_HUIXIN_DAMAGE_DECPERCENT:
                attributeValue = UIManager.GetAttrValueTxt(data.ExHuiXinDamageDecPrecent, type);
                SetPropertyIntroInfo(type, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.EX_PENETRATIONPERCENT:
                attributeValue = UIManager.GetAttrValueTxt(data.ExPenetrationPercent, type);
                SetPropertyIntroInfo(type, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.EX_BLOCKPERCENT:
                attributeValue = UIManager.GetAttrValueTxt(data.ExBlockPercent, type);
                SetPropertyIntroInfo(type, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.EX_BLOCKINCPERCENT:
                attributeValue = UIManager.GetAttrValueTxt(data.ExBlockIncPercent, type);
                SetPropertyIntroInfo(type, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.EX_BLOCKDECPERCENT:
                attributeValue = UIManager.GetAttrValueTxt(data.ExBlockDecPercent, type);
                SetPropertyIntroInfo(type, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.EX_SKILLDAMAGEINCPERCENT:
                attributeValue = UIManager.GetAttrValueTxt(data.ExSkillDamageIncPercent, type);
                SetPropertyIntroInfo(type, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.EX_SKILLDAMAGEDELPERCENT:
                attributeValue = UIManager.GetAttrValueTxt(data.ExSkillDamageDelPercent, type);
                SetPropertyIntroInfo(type, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.EX_SKILLINCPERCENT:
                attributeValue = UIManager.GetAttrValueTxt(data.ExSkillIncPercent, type);
                SetPropertyIntroInfo(type, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.EX_SKILLDECPERCENT:
                attributeValue = UIManager.GetAttrValueTxt(data.ExSkillDecPercent, type);
                SetPropertyIntroInfo(type, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.EX_DEFENCEDECPERCENT:
                attributeValue = UIManager.GetAttrValueTxt(data.ExDefenceDecPercent, type);
                SetPropertyIntroInfo(type, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.EX_DEFENCEDECANTIPERCENT:
                attributeValue = UIManager.GetAttrValueTxt(data.ExDefenceDecAntiPercent, type);
                SetPropertyIntroInfo(type, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.EX_DAMAGEINC:
                attributeValue = UIManager.GetAttrValueTxt(data.ExDamageInc, type);
                SetPropertyIntroInfo(type, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.EX_DAMAGEDEC:
                attributeValue = UIManager.GetAttrValueTxt(data.ExDamageDec, type);
                SetPropertyIntroInfo(type, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.EX_HPDECMAXPERCENT:
                attributeValue = UIManager.GetAttrValueTxt(data.ExHpDecMaxPercent, type);
                SetPropertyIntroInfo(type, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.EX_HPDECANTIMAXPERCENT:
                attributeValue = UIManager.GetAttrValueTxt(data.ExHpDecAntiMaxPercent, type);
                SetPropertyIntroInfo(type, obj, false, attributeValue, bShowBg);
                break;
            // The percent cases for damage, PVP damage and their buff variants come in increase
            // and decrease pairs, each reading its own Ex member.
            case EPropertyType.EX_DAMAGEINCPERCENT:
                attributeValue = UIManager.GetAttrValueTxt(data.ExDamageIncPercent, type);
                SetPropertyIntroInfo(type, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.EX_DAMAGEDECPERCENT:
                attributeValue = UIManager.GetAttrValueTxt(data.ExDamageDecPercent, type);
                SetPropertyIntroInfo(type, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.EX_DAMAGEINCBUFFPERCENT:
                attributeValue = UIManager.GetAttrValueTxt(data.ExDamageIncBuffPercent, type);
                SetPropertyIntroInfo(type, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.EX_DAMAGEDECBUFFPERCENT:
                attributeValue = UIManager.GetAttrValueTxt(data.ExDamageDecBuffPercent, type);
                SetPropertyIntroInfo(type, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.EX_PVPDAMAGEINCPERCENT:
                attributeValue = UIManager.GetAttrValueTxt(data.ExPVPDamageIncPercent, type);
                SetPropertyIntroInfo(type, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.EX_PVPDAMAGEDECPERCENT:
                attributeValue = UIManager.GetAttrValueTxt(data.ExPVPDamageDecPercent, type);
                SetPropertyIntroInfo(type, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.EX_PVPDAMAGEINCBUFFPERCENT:
                attributeValue = UIManager.GetAttrValueTxt(data.ExPVPDamageIncBuffPercent, type);
                SetPropertyIntroInfo(type, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.EX_PVPDAMAGEDECBUFFPERCENT:
                attributeValue = UIManager.GetAttrValueTxt(data.ExPVPDamageDecBuffPercent, type);
                SetPropertyIntroInfo(type, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.EX_IGNOREDEFPERCENT:
                attributeValue = UIManager.GetAttrValueTxt(data.ExIgnoreDefPercent, type);
                SetPropertyIntroInfo(type, obj, false, attributeValue, bShowBg);
                break;
            case EPropertyType.EX_IGNOREDEFANTIPERCENT:
                attributeValue = UIManager.GetAttrValueTxt(data.ExIgnoreDefAntiPercent, type);
                SetPropertyIntroInfo(type, obj, false, attributeValue, bShowBg);
                break;
        }

        // Logs when no case matched or when the formatter returned empty; in the second situation
        // the row has already been initialized with the empty text.
        if (string.IsNullOrEmpty(attributeValue))
        {
            LogModule.ErrorLog("failt to get player attribute,check AdvanceAttributeLogic.cs:" + type);
        }
    }

    private void SetPropertyIntroInfo(EPropertyType id, GameObject obj, bool isOtherPlayer, string sValue, bool bShowBg)
    {
        // The table row is fetched again by id to initialize the item. If it is missing, the item
        // is left as it was and nothing is logged here.
        FB_PropertyIntro db = FB_PropertyIntroProvider.Instance.GetDataById((int)id);
        if (db != null)
        {
            // isOtherPlayer is passed through from the caller, and SetLabel always passes false.
            ComponentFactory.Inst.CheckAndCreateComponent<PropertyIntroItem>(obj).Init(db, isOtherPlayer, sValue, bShowBg);
        }
    }
}
