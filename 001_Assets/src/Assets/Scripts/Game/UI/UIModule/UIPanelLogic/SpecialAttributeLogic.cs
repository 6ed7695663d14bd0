/*
 * Fills a scrolling list with one row for each property introduction entry whose Type is 2,
 * showing the local player's current value for that property. Awake resolves the scroll view and
 * grid from the attribute list and then calls Start. For each row, Start first takes an object
 * from the pool. If the pool returns nothing, it reuses the grid child already at that index, or
 * loads a new row asynchronously and finishes it in the load callback. Each of these paths ends in
 * SetLabel, which formats the player's matching attribute and hands it to SetPropertyIntroInfo to
 * initialise the row. Rows alternate their background by index, and OnPreDestroy hands the grid's
 * rows back to the pool.
 */
using System.Collections.Generic;
using Shark;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Panel component whose state is the attribute list plus the scroll view and grid taken from it;
/// m_Grid is the parent of every row this class creates or reuses.
/// </summary>
public class SpecialAttributeLogic : ComponentBase
{
    //属性组件
    private AttributeList mAttLst;
    //滑动列表
    private UIScrollView m_ScrollView;
    /// <summary>
    /// Null until InitInspector runs, and it stays null if Awake returns early; OnPreDestroy and
    /// the load callback both tolerate that case.
    /// </summary>
    private UIGrid m_Grid;

    ///界面Awake
    public override void Awake()
    {
        // When the attribute list cannot be found, Awake logs and stops here, so InitInspector and
        // Start never run and no rows are built.
        mAttLst = GetAttrList();
        if (mAttLst == null)
        {
            LogModule.ErrorLog("faild to get attribute list:" + this.gameObject.name);
            return;
        }
        // InitInspector must run before Start, because Start dereferences m_Grid without a null
        // check.
        InitInspector();
        // Start is called directly from Awake, so the rows are built and positioned while the
        // panel is still in Awake.
        Start();
    }

    ///初始化检查器
    private void InitInspector()
    {
        // Relies on a fixed slot layout in the attribute list: entry 0 carries the UIScrollView
        // and entry 1 carries the UIGrid, so the list needs at least two objects.
        m_ScrollView = mAttLst.m_lstGameObj[0].GetComponent<UIScrollView>();
        m_Grid = mAttLst.m_lstGameObj[1].GetComponent<UIGrid>();
        // Passes the grid's own object to CheckAndAddComp with WrapScrollViewContent as the type;
        // if the GetComponent call above found no UIGrid, m_Grid is null and this line throws.
        CheckAndAddComp<WrapScrollViewContent>(m_Grid.gameObject);
    }

    /// <summary>
    /// Teardown hook that runs the base cleanup first and then releases the rows parented under the
    /// grid.
    /// </summary>
    public override void OnPreDestroy()
    {
        // After the base call, every PropertyIntroItem child of the grid goes back to the pool
        // under the key "PropertyItem", the same key Start uses to take rows. The null-conditional
        // passes a null parent when Awake stopped before the grid was resolved.
        base.OnPreDestroy();

        //回收
        GameObjPool.Instance.PutAllChild<PropertyIntroItem>("PropertyItem", m_Grid?.transform);
    }

    ///Start
    private void Start()
    {
        // Reads the whole property introduction table and keeps, in table order, only the entries
        // whose Type is 2. Each kept ID is cast straight to EPropertyType, so table IDs and enum
        // values must share one numbering.
        List<FB_PropertyIntro> listData = FB_PropertyIntroProvider.Instance.ListData;
        List<EPropertyType> listProType = new List<EPropertyType>();
        for (int i = 0; i < listData.Count; i++)
        {
            if (listData[i].Type == 2)
            {
                listProType.Add((EPropertyType)listData[i].ID);
            }
        }

        // The loop index serves two purposes: it chooses which grid child is reused, and its
        // parity sets the background. Index 0 gives false, 1 gives true, 2 gives false, which
        // produces a striped list.
        for (int index = 0; index < listProType.Count; index++)
        {
            // Asks the pool for a PropertyIntroItem parented under the grid. The result can be
            // null, and the next line turns that into a null GameObject.
            var pooledItem = GameObjPool.Instance.AddChild<PropertyIntroItem>("PropertyItem", m_Grid.transform, true);
            GameObject item = pooledItem != null ? pooledItem.gameObject : null;
            if (null != item)
            {
                // A pooled row is filled at once.
                SetLabel(item, listProType[index], index % 2 == 1);
            }
            else if (m_Grid.transform.childCount <= index)
            {
                // Reached when the pool had nothing and the grid has no child at this index yet,
                // for example index 3 with only 3 children. The row is loaded asynchronously, and
                // its type and index travel in ResItemData so the callback can fill it later.
                UIManager.LoadUISubPanel(615, OnLoadPropertyItemrCallBack, new ResItemData(listProType[index], index));
            }
            else
            {
                // The pool had nothing, but the grid already holds a child at this index, so that
                // existing object is relabelled in place instead of loading another.
                item = m_Grid.GetChild(index).gameObject;
                SetLabel(item, listProType[index], index % 2 == 1);
            }
        }

        // Lays out the children present at this moment; rows that arrive later through the load
        // callback are parented after this call has run.
        m_Grid.Reposition();
    }

    ///资源加载完成回调
    private void OnLoadPropertyItemrCallBack(GameObject resItem, object param1)
    {
        // The callback can fire after the panel has gone away, or after Awake stopped early; in
        // both cases there is no grid, so the loaded object is handed back to the asset bundle
        // manager instead of being shown.
        if (m_Grid == null)
        {
            GameManager.gameManager.ABManager.Recycle(resItem);
            return;
        }
        // Attaches the new row under the grid and resets its local position, scale and rotation,
        // so it does not keep the transform it was loaded with.
        Transform tf = resItem.transform;
        tf.parent = m_Grid.transform;
        tf.localPosition = Vector3.zero;
        tf.localScale = Vector3.one;
        tf.localRotation = Quaternion.identity;
        // param1 is the ResItemData built in Start. The background stripe comes from the index
        // stored there, not from where the row ends up among the grid's children.
        ResItemData itemData = (ResItemData)param1;
        SetLabel(resItem, itemData.type, itemData.index % 2 == 1);
    }

    ///设置标题
    private enum SPAttributeLabelType : int
    {
        /// <summary>
        /// Private integer labels numbered 1 to 9: attack and defence pairs for four groups, with a
        /// third entry for the last group.
        /// </summary>
        XuanMingATK = 1,
        XuanMingDef = 2,

        ChunYangATK = 3,
        ChunYangDEF = 4,

        WuJiATK = 5,
        WuJiDEF = 6,

        MoQiATK = 7,
        MoQiDEF = 8,
        MoQiReg = 9
    }
    /// <summary>
    /// Maps one property type to the matching field of the local player's RoleAttrData. Each
    /// handled case formats that field with UIManager.GetAttrValueTxt and passes the text on, with
    /// isOtherPlayer always false. A type that has no case here leaves sValue empty and changes
    /// nothing on obj.
    /// </summary>
    private void SetLabel(GameObject obj, EPropertyType type, bool bShowBg)
    {
        // Starts empty, so the check after the switch catches both an unhandled type and a
        // formatter that returns empty text.
        string sValue = string.Empty;
        // The attribute data is read once per call, so each row shows the player's values as they
        // are when SetLabel runs.
        RoleAttrData roleAttr = GameManager.gameManager.PlayerDataPool.AttrData;
        switch (type)
        {
//玄冥攻击
            case EPropertyType.MoreAttr_XuanMingAttack:
                // Each case follows the same pattern: the field that shares the case's name is
                // formatted together with its own type, and the result goes to the row.
                sValue = UIManager.GetAttrValueTxt(roleAttr.XuanMingAttack, EPropertyType.MoreAttr_XuanMingAttack);
                SetPropertyIntroInfo(EPropertyType.MoreAttr_XuanMingAttack, obj, false, sValue, bShowBg);
                break;
//玄冥防御
            case EPropertyType.MoreAttr_XuanMingDefence:
                sValue = UIManager.GetAttrValueTxt(roleAttr.XuanMingDefence, EPropertyType.MoreAttr_XuanMingDefence);
                SetPropertyIntroInfo(EPropertyType.MoreAttr_XuanMingDefence, obj, false, sValue, bShowBg);
                break;
//纯阳攻击
            case EPropertyType.MoreAttr_ChunYangAttack:
                sValue = UIManager.GetAttrValueTxt(roleAttr.ChunYangAttack, EPropertyType.MoreAttr_ChunYangAttack);
                SetPropertyIntroInfo(EPropertyType.MoreAttr_ChunYangAttack, obj, false, sValue, bShowBg);
                break;
//纯阳防御
            case EPropertyType.MoreAttr_ChunYangDefence:
                sValue = UIManager.GetAttrValueTxt(roleAttr.ChunYangDefence, EPropertyType.MoreAttr_ChunYangDefence);
                SetPropertyIntroInfo(EPropertyType.MoreAttr_ChunYangDefence, obj, false, sValue, bShowBg);
                break;
//无极攻击
            case EPropertyType.MoreAttr_WuJiAttack:
                sValue = UIManager.GetAttrValueTxt(roleAttr.WuJiAttack, EPropertyType.MoreAttr_WuJiAttack);
                SetPropertyIntroInfo(EPropertyType.MoreAttr_WuJiAttack, obj, false, sValue, bShowBg);
                break;
//无极防御
            case EPropertyType.MoreAttr_WuJiDefence:
                sValue = UIManager.GetAttrValueTxt(roleAttr.WuJiDefence, EPropertyType.MoreAttr_WuJiDefence);
                SetPropertyIntroInfo(EPropertyType.MoreAttr_WuJiDefence, obj, false, sValue, bShowBg);
                break;
//声望战甲攻击
            case EPropertyType.MoreAttr_ShenWangZhanJiaAttack:
                sValue = UIManager.GetAttrValueTxt(roleAttr.ShenWangZhanJiaAttack, EPropertyType.MoreAttr_ShenWangZhanJiaAttack);
                SetPropertyIntroInfo(EPropertyType.MoreAttr_ShenWangZhanJiaAttack, obj, false, sValue, bShowBg);
                break;
//声望战甲防御
            case EPropertyType.MoreAttr_ShenWangZhanJiaDefence:
                sValue = UIManager.GetAttrValueTxt(roleAttr.ShenWangZhanJiaDefence, EPropertyType.MoreAttr_ShenWangZhanJiaDefence);
                SetPropertyIntroInfo(EPropertyType.MoreAttr_ShenWangZhanJiaDefence, obj, false, sValue, bShowBg);
                break;
//队伍伤害
            case EPropertyType.MoreAttr_ShenWangZhanJiaDamInc:
                sValue = UIManager.GetAttrValueTxt(roleAttr.ShenWangZhanJiaDamInc, EPropertyType.MoreAttr_ShenWangZhanJiaDamInc);
                SetPropertyIntroInfo(EPropertyType.MoreAttr_ShenWangZhanJiaDamInc, obj, false, sValue, bShowBg);
                break;
            // Same pattern as the cases above, for the two SoulRing fields.
            case EPropertyType.MoreAttr_SoulRingAttack:
                sValue = UIManager.GetAttrValueTxt(roleAttr.SoulRingAttack, EPropertyType.MoreAttr_SoulRingAttack);
                SetPropertyIntroInfo(EPropertyType.MoreAttr_SoulRingAttack, obj, false, sValue, bShowBg);
                break;
            case EPropertyType.MoreAttr_SoulRingDamInc:
                sValue = UIManager.GetAttrValueTxt(roleAttr.SoulRingDamInc, EPropertyType.MoreAttr_SoulRingDamInc);
                SetPropertyIntroInfo(EPropertyType.MoreAttr_SoulRingDamInc, obj, false, sValue, bShowBg);
                break;
//身俞准确率
            case EPropertyType.MoreAttr_ShenYuHitPercent:
                sValue = UIManager.GetAttrValueTxt(roleAttr.ShenYuHitPercent, EPropertyType.MoreAttr_ShenYuHitPercent);
                SetPropertyIntroInfo(EPropertyType.MoreAttr_ShenYuHitPercent, obj, false, sValue, bShowBg);
                break;
//身俞闪避率
            case EPropertyType.MoreAttr_ShenYuMissPercent:
                sValue = UIManager.GetAttrValueTxt(roleAttr.ShenYuMissPercent, EPropertyType.MoreAttr_ShenYuMissPercent);
                SetPropertyIntroInfo(EPropertyType.MoreAttr_ShenYuMissPercent, obj, false, sValue, bShowBg);
                break;
//身俞暴击率
            case EPropertyType.MoreAttr_ShenYuPercent:
                sValue = UIManager.GetAttrValueTxt(roleAttr.ShenYuPercent, EPropertyType.MoreAttr_ShenYuPercent);
                SetPropertyIntroInfo(EPropertyType.MoreAttr_ShenYuPercent, obj, false, sValue, bShowBg);
                break;
//身俞暴伤
            case EPropertyType.MoreAttr_ShenYuIncPercent:
                sValue = UIManager.GetAttrValueTxt(roleAttr.ShenYuIncPercent, EPropertyType.MoreAttr_ShenYuIncPercent);
                SetPropertyIntroInfo(EPropertyType.MoreAttr_ShenYuIncPercent, obj, false, sValue, bShowBg);
                break;
//身技命中
            case EPropertyType.MoreAttr_ShenJiPercent:
                sValue = UIManager.GetAttrValueTxt(roleAttr.ShenJiPercent, EPropertyType.MoreAttr_ShenJiPercent);
                SetPropertyIntroInfo(EPropertyType.MoreAttr_ShenJiPercent, obj, false, sValue, bShowBg);
                break;
//身技闪避
            case EPropertyType.MoreAttr_ShenJiDelPercent:
                sValue = UIManager.GetAttrValueTxt(roleAttr.ShenJiDelPercent, EPropertyType.MoreAttr_ShenJiDelPercent);
                SetPropertyIntroInfo(EPropertyType.MoreAttr_ShenJiDelPercent, obj, false, sValue, bShowBg);
                break;
//身技暴击
            case EPropertyType.MoreAttr_ShenJiDamIncPercent:
                sValue = UIManager.GetAttrValueTxt(roleAttr.ShenJiDamIncPercent, EPropertyType.MoreAttr_ShenJiDamIncPercent);
                SetPropertyIntroInfo(EPropertyType.MoreAttr_ShenJiDamIncPercent, obj, false, sValue, bShowBg);
                break;
//身技暴伤
            case EPropertyType.MoreAttr_ShenJiDamDelPercent:
                sValue = UIManager.GetAttrValueTxt(roleAttr.ShenJiDamDelPercent, EPropertyType.MoreAttr_ShenJiDamDelPercent);
                SetPropertyIntroInfo(EPropertyType.MoreAttr_ShenJiDamDelPercent, obj, false, sValue, bShowBg);
                break;
//PVP增伤
            case EPropertyType.MoreAttr_PVPDamIncPercent1:
                sValue = UIManager.GetAttrValueTxt(roleAttr.PVPDamIncPercent1, EPropertyType.MoreAttr_PVPDamIncPercent1);
                SetPropertyIntroInfo(EPropertyType.MoreAttr_PVPDamIncPercent1, obj, false, sValue, bShowBg);
                break;
//PVP伤害减免
            case EPropertyType.MoreAttr_PVPDamDelPercent1:
                sValue = UIManager.GetAttrValueTxt(roleAttr.PVPDamDelPercent1, EPropertyType.MoreAttr_PVPDamDelPercent1);
                SetPropertyIntroInfo(EPropertyType.MoreAttr_PVPDamDelPercent1, obj, false, sValue, bShowBg);
                break;
//入门神器攻击
            case EPropertyType.MoreAttr_GoldAttackElectric:
                // The Gold fields run in attack and defence pairs across six groups, and each pair
                // uses the same formatting call as every other case.
                sValue = UIManager.GetAttrValueTxt(roleAttr.GoldAttackElectric, EPropertyType.MoreAttr_GoldAttackElectric);
                SetPropertyIntroInfo(EPropertyType.MoreAttr_GoldAttackElectric, obj, false, sValue, bShowBg);
                break;
//入门神器防御
            case EPropertyType.MoreAttr_GoldDefenceElectric:
                sValue = UIManager.GetAttrValueTxt(roleAttr.GoldDefenceElectric, EPropertyType.MoreAttr_GoldDefenceElectric);
                SetPropertyIntroInfo(EPropertyType.MoreAttr_GoldDefenceElectric, obj, false, sValue, bShowBg);
                break;
//丝带攻击
            case EPropertyType.MoreAttr_GoldAttackForst:
                sValue = UIManager.GetAttrValueTxt(roleAttr.GoldAttackForst, EPropertyType.MoreAttr_GoldAttackForst);
                SetPropertyIntroInfo(EPropertyType.MoreAttr_GoldAttackForst, obj, false, sValue, bShowBg);
                break;
//丝带防御
            case EPropertyType.MoreAttr_GoldDefenceForst:
                sValue = UIManager.GetAttrValueTxt(roleAttr.GoldDefenceForst, EPropertyType.MoreAttr_GoldDefenceForst);
                SetPropertyIntroInfo(EPropertyType.MoreAttr_GoldDefenceForst, obj, false, sValue, bShowBg);
                break;

            //战甲攻击
            case EPropertyType.MoreAttr_GoldAttackSnow:
                sValue = UIManager.GetAttrValueTxt(roleAttr.GoldAttackSnow, EPropertyType.MoreAttr_GoldAttackSnow);
                SetPropertyIntroInfo(EPropertyType.MoreAttr_GoldAttackSnow, obj, false, sValue, bShowBg);
                break;
            //战甲防御
            case EPropertyType.MoreAttr_GoldDefenceSnow:
                sValue = UIManager.GetAttrValueTxt(roleAttr.GoldDefenceSnow, EPropertyType.MoreAttr_GoldDefenceSnow);
                SetPropertyIntroInfo(EPropertyType.MoreAttr_GoldDefenceSnow, obj, false, sValue, bShowBg);
                break;
//短期神器攻击
            case EPropertyType.MoreAttr_GoldAttackIce:
                sValue = UIManager.GetAttrValueTxt(roleAttr.GoldAttackIce, EPropertyType.MoreAttr_GoldAttackIce);
                SetPropertyIntroInfo(EPropertyType.MoreAttr_GoldAttackIce, obj, false, sValue, bShowBg);
                break;
//短期神器防御
            case EPropertyType.MoreAttr_GoldDefenceIce:
                sValue = UIManager.GetAttrValueTxt(roleAttr.GoldDefenceIce, EPropertyType.MoreAttr_GoldDefenceIce);
                SetPropertyIntroInfo(EPropertyType.MoreAttr_GoldDefenceIce, obj, false, sValue, bShowBg);
                break;
//元灵攻击
            case EPropertyType.MoreAttr_GoldAttackFire:
                sValue = UIManager.GetAttrValueTxt(roleAttr.GoldAttackFire, EPropertyType.MoreAttr_GoldAttackFire);
                SetPropertyIntroInfo(EPropertyType.MoreAttr_GoldAttackFire, obj, false, sValue, bShowBg);
                break;
//元灵防御
            case EPropertyType.MoreAttr_GoldDefenceFire:
                sValue = UIManager.GetAttrValueTxt(roleAttr.GoldDefenceFire, EPropertyType.MoreAttr_GoldDefenceFire);
                SetPropertyIntroInfo(EPropertyType.MoreAttr_GoldDefenceFire, obj, false, sValue, bShowBg);
                break;
//法器攻击
            case EPropertyType.MoreAttr_GoldAttackThunder:
                sValue = UIManager.GetAttrValueTxt(roleAttr.GoldAttackThunder, EPropertyType.MoreAttr_GoldAttackThunder);
                SetPropertyIntroInfo(EPropertyType.MoreAttr_GoldAttackThunder, obj, false, sValue, bShowBg);
                break;
//法器防御
            case EPropertyType.MoreAttr_GoldDefenceThunder:
                sValue = UIManager.GetAttrValueTxt(roleAttr.GoldDefenceThunder, EPropertyType.MoreAttr_GoldDefenceThunder);
                SetPropertyIntroInfo(EPropertyType.MoreAttr_GoldDefenceThunder, obj, false, sValue, bShowBg);
                break;

            // From here on the cases pass the switch variable type instead of repeating the
            // constant. This is equivalent, because type equals the matched case label.
            case EPropertyType.ExHpMax:
                sValue = UIManager.GetAttrValueTxt(roleAttr.ExHpMax, type);
                SetPropertyIntroInfo(type, obj, false, sValue, bShowBg);
                break;
            case EPropertyType.ExPMAttack:
                sValue = UIManager.GetAttrValueTxt(roleAttr.ExPMAttack, type);
                SetPropertyIntroInfo(type, obj, false, sValue, bShowBg);
                break;
            case EPropertyType.ExPMDefence:
                sValue = UIManager.GetAttrValueTxt(roleAttr.ExPMDefence, type);
                SetPropertyIntroInfo(type, obj, false, sValue, bShowBg);
                break;
            case EPropertyType.ExHit:
                sValue = UIManager.GetAttrValueTxt(roleAttr.ExHit, type);
                SetPropertyIntroInfo(type, obj, false, sValue, bShowBg);
                break;
            case EPropertyType.ExAbsoluteHitPercent:
                sValue = UIManager.GetAttrValueTxt(roleAttr.ExAbsoluteHitPercent, type);
                SetPropertyIntroInfo(type, obj, false, sValue, bShowBg);
                break;
            case EPropertyType.ExMiss:
                sValue = UIManager.GetAttrValueTxt(roleAttr.ExMiss, type);
                SetPropertyIntroInfo(type, obj, false, sValue, bShowBg);
                break;
            case EPropertyType.ExAbsoluteMissPercent:
                sValue = UIManager.GetAttrValueTxt(roleAttr.ExAbsoluteMissPercent, type);
                SetPropertyIntroInfo(type, obj, false, sValue, bShowBg);
                break;
            case EPropertyType.ExCritical:
                sValue = UIManager.GetAttrValueTxt(roleAttr.ExCritical, type);
                SetPropertyIntroInfo(type, obj, false, sValue, bShowBg);
                break;
            case EPropertyType.ExDeCritical:
                sValue = UIManager.GetAttrValueTxt(roleAttr.ExDeCritical, type);
                SetPropertyIntroInfo(type, obj, false, sValue, bShowBg);
                break;
            case EPropertyType.ExCritDamInc:
                sValue = UIManager.GetAttrValueTxt(roleAttr.ExCritDamInc, type);
                SetPropertyIntroInfo(type, obj, false, sValue, bShowBg);
                break;
            case EPropertyType.ExCritDamDec:
                sValue = UIManager.GetAttrValueTxt(roleAttr.ExCritDamDec, type);
                SetPropertyIntroInfo(type, obj, false, sValue, bShowBg);
                break;
            case EPropertyType.ExHuiXinHitRate:
                sValue = UIManager.GetAttrValueTxt(roleAttr.ExHuiXinHitRate, type);
                SetPropertyIntroInfo(type, obj, false, sValue, bShowBg);
                break;
            case EPropertyType.ExHuiXinHitDecRate:
                sValue = UIManager.GetAttrValueTxt(roleAttr.ExHuiXinHitDecRate, type);
                SetPropertyIntroInfo(type, obj, false, sValue, bShowBg);
                break;
            case EPropertyType.ExHXDamageIncPercent:
                sValue = UIManager.GetAttrValueTxt(roleAttr.ExHXDamageIncPercent, type);
                SetPropertyIntroInfo(type, obj, false, sValue, bShowBg);
                break;
            case EPropertyType.ExHuiXinDamageDecPrecent:
                sValue = UIManager.GetAttrValueTxt(roleAttr.ExHuiXinDamageDecPrecent, type);
                SetPropertyIntroInfo(type, obj, false, sValue, bShowBg);
                break;
            case EPropertyType.ExPenetrationPercent:
                sValue = UIManager.GetAttrValueTxt(roleAttr.ExPenetrationPercent, type);
                SetPropertyIntroInfo(type, obj, false, sValue, bShowBg);
                break;
            case EPropertyType.ExBlockPercent:
                sValue = UIManager.GetAttrValueTxt(roleAttr.ExBlockPercent, type);
                SetPropertyIntroInfo(type, obj, false, sValue, bShowBg);
                break;
            case EPropertyType.ExBlockIncPercent:
                sValue = UIManager.GetAttrValueTxt(roleAttr.ExBlockIncPercent, type);
                SetPropertyIntroInfo(type, obj, false, sValue, bShowBg);
                break;
            case EPropertyType.ExBlockDecPercent:
                sValue = UIManager.GetAttrValueTxt(roleAttr.ExBlockDecPercent, type);
                SetPropertyIntroInfo(type, obj, false, sValue, bShowBg);
                break;
            case EPropertyType.ExSkillDamageIncPercent:
                sValue = UIManager.GetAttrValueTxt(roleAttr.ExSkillDamageIncPercent, type);
                SetPropertyIntroInfo(type, obj, false, sValue, bShowBg);
                break;
            case EPropertyType.ExSkillDamageDelPercent:
                sValue = UIManager.GetAttrValueTxt(roleAttr.ExSkillDamageDelPercent, type);
                SetPropertyIntroInfo(type, obj, false, sValue, bShowBg);
                break;
            case EPropertyType.ExSkillIncPercent:
                sValue = UIManager.GetAttrValueTxt(roleAttr.ExSkillIncPercent, type);
                SetPropertyIntroInfo(type, obj, false, sValue, bShowBg);
                break;
            case EPropertyType.ExSkillDecPercent:
                sValue = UIManager.GetAttrValueTxt(roleAttr.ExSkillDecPercent, type);
                SetPropertyIntroInfo(type, obj, false, sValue, bShowBg);
                break;
            case EPropertyType.ExDefenceDecPercent:
                sValue = UIManager.GetAttrValueTxt(roleAttr.ExDefenceDecPercent, type);
                SetPropertyIntroInfo(type, obj, false, sValue, bShowBg);
                break;
            case EPropertyType.ExDefenceDecAntiPercent:
                sValue = UIManager.GetAttrValueTxt(roleAttr.ExDefenceDecAntiPercent, type);
                SetPropertyIntroInfo(type, obj, false, sValue, bShowBg);
                break;
            case EPropertyType.ExDamageInc:
                sValue = UIManager.GetAttrValueTxt(roleAttr.ExDamageInc, type);
                SetPropertyIntroInfo(type, obj, false, sValue, bShowBg);
                break;
            case EPropertyType.ExDamageDec:
                sValue = UIManager.GetAttrValueTxt(roleAttr.ExDamageDec, type);
                SetPropertyIntroInfo(type, obj, false, sValue, bShowBg);
                break;
            case EPropertyType.ExHpDecMaxPercent:
                sValue = UIManager.GetAttrValueTxt(roleAttr.ExHpDecMaxPercent, type);
                SetPropertyIntroInfo(type, obj, false, sValue, bShowBg);
                break;
            case EPropertyType.ExHpDecAntiMaxPercent:
                sValue = UIManager.GetAttrValueTxt(roleAttr.ExHpDecAntiMaxPercent, type);
                SetPropertyIntroInfo(type, obj, false, sValue, bShowBg);
                break;
            case EPropertyType.ExDamageIncPercent:
                sValue = UIManager.GetAttrValueTxt(roleAttr.ExDamageIncPercent, type);
                SetPropertyIntroInfo(type, obj, false, sValue, bShowBg);
                break;
            case EPropertyType.ExDamageDecPercent:
                sValue = UIManager.GetAttrValueTxt(roleAttr.ExDamageDecPercent, type);
                SetPropertyIntroInfo(type, obj, false, sValue, bShowBg);
                break;
            case EPropertyType.ExDamageIncBuffPercent:
                sValue = UIManager.GetAttrValueTxt(roleAttr.ExDamageIncBuffPercent, type);
                SetPropertyIntroInfo(type, obj, false, sValue, bShowBg);
                break;
            case EPropertyType.ExDamageDecBuffPercent:
                sValue = UIManager.GetAttrValueTxt(roleAttr.ExDamageDecBuffPercent, type);
                SetPropertyIntroInfo(type, obj, false, sValue, bShowBg);
                break;
            case EPropertyType.ExPVPDamageIncPercent:
                sValue = UIManager.GetAttrValueTxt(roleAttr.ExPVPDamageIncPercent, type);
                SetPropertyIntroInfo(type, obj, false, sValue, bShowBg);
                break;
            case EPropertyType.ExPVPDamageDecPercent:
                sValue = UIManager.GetAttrValueTxt(roleAttr.ExPVPDamageDecPercent, type);
                SetPropertyIntroInfo(type, obj, false, sValue, bShowBg);
                break;
            case EPropertyType.ExPVPDamageIncBuffPercent:
                sValue = UIManager.GetAttrValueTxt(roleAttr.ExPVPDamageIncBuffPercent, type);
                SetPropertyIntroInfo(type, obj, false, sValue, bShowBg);
                break;
            case EPropertyType.ExPVPDamageDecBuffPercent:
                sValue = UIManager.GetAttrValueTxt(roleAttr.ExPVPDamageDecBuffPercent, type);
                SetPropertyIntroInfo(type, obj, false, sValue, bShowBg);
                break;
            case EPropertyType.ExIgnoreDefPercent:
                sValue = UIManager.GetAttrValueTxt(roleAttr.ExIgnoreDefPercent, type);
                SetPropertyIntroInfo(type, obj, false, sValue, bShowBg);
                break;
            case EPropertyType.ExIgnoreDefAntiPercent:
                sValue = UIManager.GetAttrValueTxt(roleAttr.ExIgnoreDefAntiPercent, type);
                SetPropertyIntroInfo(type, obj, false, sValue, bShowBg);
                break;
        }
        // An empty result means either that no case matched or that formatting produced nothing.
        // In both situations the row object is left as it was, and only the error log records the
        // type.
        if(string.IsNullOrEmpty(sValue))
        {
            LogModule.ErrorLog("failt to get player attribute,check SpecialAttributeLogic.cs:" + type);
        }
    }

    /// <summary>
    /// Looks up the introduction entry for id and, if one exists, makes sure obj has a
    /// PropertyIntroItem and initialises it with that entry, the player flag, the value text and
    /// the background flag.
    /// </summary>
    private void SetPropertyIntroInfo(EPropertyType id, GameObject obj, bool isOtherPlayer, string sValue, bool bShowBg)
    {
        // Looks up the introduction row with the enum cast back to int, the reverse of the cast
        // made in Start.
        FB_PropertyIntro FBData = FB_PropertyIntroProvider.Instance.GetDataById((int)id);

        // When no entry matches id, the method returns without touching obj and without logging.
        if (FBData != null)
        {
            // ComponentFactory is given obj and returns the PropertyIntroItem that Init is then
            // called on. A pooled or reused row is therefore re-initialised through the same call
            // that a freshly loaded one uses.
            ComponentFactory.Inst.CheckAndCreateComponent<PropertyIntroItem>(obj).Init(FBData, isOtherPlayer, sValue, bShowBg);
        }
    }
}
