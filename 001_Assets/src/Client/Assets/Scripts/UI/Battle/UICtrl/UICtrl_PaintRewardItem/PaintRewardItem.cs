/*
 * Renders one level row of a painting reward track: a normal reward slot, two paid reward slots, a
 * level label, a lock mask, glow effects and claimed icons. InitItem fills the row from a
 * FB_ShenWangZhanJiaPaintingReward row. It then sets the lock, effect, icon and click state from
 * the player's painting progress. UpdateInfo redoes only that state part for the stored row. Each
 * slot has two widgets, one for ordinary items and one for items of class EIC_ShenWangZhanJia, and
 * at most one of each pair is shown; progress is read through ZhanJiaPaintingData on every access,
 * and every enabled click goes to onItemOnClick.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Shark;
using Module;
using Games.Item;

/// <summary>
/// Each of the three reward slots is a pair of a UIItemCtrl and a ZhanJiaItemCtrl, and each widget
/// has its own effect object and claimed icon, so one slot owns four extra GameObjects.
/// </summary>
class PaintRewardItem : ComponentBase
{
    UILabel m_level;
    UIItemCtrl m_normalItem;
    UIItemCtrl m_payItem1;
    UIItemCtrl m_payItem2;
    ZhanJiaItemCtrl m_normalZhanJia;
    ZhanJiaItemCtrl m_payZhanJia1;
    ZhanJiaItemCtrl m_payZhanJia2;
    GameObject m_normalEffect;
    GameObject m_payItemEffect1;
    GameObject m_payItemEffect2;
    GameObject m_normalZhanjiaEffect;
    GameObject m_payZhanjiaEffect1;
    GameObject m_payZhanjiaEffect2;
    GameObject m_normalGetIcon;
    GameObject m_payItemGetIcon1;
    GameObject m_payItemGetIcon2;
    GameObject m_normalZhanjiaGetIcon;
    GameObject m_payZhanjiaGetIcon1;
    GameObject m_payZhanjiaGetIcon2;
    UISprite m_lockMask;
    /// <summary>
    /// Computed once in Awake and passed to every ChangeItem call on the ordinary item widgets.
    /// </summary>
    int m_BitNum;
    /// <summary>
    /// Row shown by the last InitItem call; UpdateInfo reads its ID, so InitItem must run first or
    /// UpdateInfo throws a NullReferenceException.
    /// </summary>
    FB_ShenWangZhanJiaPaintingReward m_Tab;

    /// <summary>
    /// Not cached: each access goes back to the player data pool, so a later refresh sees the
    /// current level, pay state and claimed lists.
    /// </summary>
    SMDZhanJiaPainting ZhanJiaPaintingData
    {
        get { return GameManager.gameManager.PlayerDataPool.ZhanJiaData.ZhanJiaPaintingData; }
    }

    /// <summary>
    /// Widgets are bound before OnEnable is called directly here, so OnEnable can already use the
    /// fields set by InitInspector.
    /// </summary>
    public override void Awake()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(7601);
        InitInspector();
        OnEnable();
    }

    public override void OnDestroy()
    {
        // Mirrors Awake by calling OnDisable directly.
        OnDisable();
    }

    private void InitInspector()
    {
        // The AttributeList must hold at least 20 entries in exactly this order; a shorter list
        // throws ArgumentOutOfRangeException and a reordered one binds widgets to the wrong
        // objects.
        List<GameObject> allGameObjs = gameObject.GetComponent<AttributeList>().m_lstGameObj;
        // Entries 0 and 4 are read with GetComponent, so they must already carry a UILabel and a
        // UISprite, or later uses of m_level and m_lockMask throw.
        m_level = allGameObjs[0].GetComponent<UILabel>();
        // The ordinary item widgets sit at 1 to 3 and the equip widgets at 11 to 13; the effects
        // and claimed icons of each group follow in the order normal, first paid, second paid.
        m_normalItem = CheckAndAddComp<UIItemCtrl>(allGameObjs[1], true);
        m_payItem1 = CheckAndAddComp<UIItemCtrl>(allGameObjs[2], true);
        m_payItem2 = CheckAndAddComp<UIItemCtrl>(allGameObjs[3], true);
        m_lockMask = allGameObjs[4].GetComponent<UISprite>();
        m_normalEffect = allGameObjs[5];
        m_payItemEffect1 = allGameObjs[6];
        m_payItemEffect2 = allGameObjs[7];
        m_normalGetIcon = allGameObjs[8];
        m_payItemGetIcon1 = allGameObjs[9];
        m_payItemGetIcon2 = allGameObjs[10];
        m_normalZhanJia = CheckAndAddComp<ZhanJiaItemCtrl>(allGameObjs[11], true);
        m_payZhanJia1 = CheckAndAddComp<ZhanJiaItemCtrl>(allGameObjs[12], true);
        m_payZhanJia2 = CheckAndAddComp<ZhanJiaItemCtrl>(allGameObjs[13], true);
        m_normalZhanjiaEffect = allGameObjs[14];
        m_payZhanjiaEffect1 = allGameObjs[15];
        m_payZhanjiaEffect2 = allGameObjs[16];
        m_normalZhanjiaGetIcon = allGameObjs[17];
        m_payZhanjiaGetIcon1 = allGameObjs[18];
        m_payZhanjiaGetIcon2 = allGameObjs[19];
    }

    public void InitItem(FB_ShenWangZhanJiaPaintingReward vTab,bool isShowMask = true)
    {
        m_Tab = vTab;
        // The last three digits of the row ID give the level: an ID of 3025 gives 25, which is
        // shown on the label and compared with PaintingLevel below.
        int level = vTab.ID % 1000;
        m_level.text = level.ToString();
        // All six reward widgets start hidden, so a reused row does not keep a widget from the row
        // it showed before.
        m_normalItem.gameObject.SetActive(false);
        m_payItem1.gameObject.SetActive(false);
        m_payItem2.gameObject.SetActive(false);
        m_normalZhanJia.gameObject.SetActive(false);
        m_payZhanJia1.gameObject.SetActive(false);
        m_payZhanJia2.gameObject.SetActive(false);

        // An ItemId of -1 marks an empty normal slot; otherwise the item class picks which widget
        // of the pair is shown.
        if (vTab.ItemId != -1)
        {
            if (ItemTool.GetItemClass(vTab.ItemId) == EItemClass.EIC_ShenWangZhanJia)
            {
                // Equip rewards are drawn from a new SMDShenWangEquip built from the table id, the
                // component read from the equip table and the reward count, with the button,
                // equipped mark and combat value switched off before SetItem.
                SMDShenWangEquip tempEquip = new SMDShenWangEquip();
                FB_ShenWangZhanJiaEquip tempData = FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(vTab.ItemId);
                if (tempData == null)
                {
                    return;
                }
                tempEquip.TabId = vTab.ItemId;
                tempEquip.Component = tempData.Component;
                tempEquip.Num = vTab.ItemNum;
                m_normalZhanJia.IsShowBtn(false);
                m_normalZhanJia.IsEquiped(false);
                m_normalZhanJia.IsShowCombat(false);
                m_normalZhanJia.SetItem(tempEquip);
                m_normalZhanJia.gameObject.SetActive(true);
                m_normalItem.gameObject.SetActive(false);
            }
            else
            {
                // Other items go through a new CItem holding only id and count, drawn with
                // m_BitNum.
                CItem item = new CItem();
                item.ItemId = vTab.ItemId;
                item.ItemCount = vTab.ItemNum;
                m_normalItem.ChangeItem(item, m_BitNum);
                m_normalItem.gameObject.SetActive(true);
                m_normalZhanJia.gameObject.SetActive(false);
            }
        }
        else
        {
            m_normalItem.gameObject.SetActive(false);
            m_normalZhanJia.gameObject.SetActive(false);
        }

        // The two paid slots repeat the normal slot logic with entries 0 and 1 of the pay id and
        // pay count lists, and a -1 id leaves that slot empty.
        if (vTab.GetPayItemIdList(0) != -1)
        {
            if (ItemTool.GetItemClass(vTab.GetPayItemIdList(0)) == EItemClass.EIC_ShenWangZhanJia)
            {
                SMDShenWangEquip tempEquip = new SMDShenWangEquip();
                FB_ShenWangZhanJiaEquip tempData = FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(vTab.GetPayItemIdList(0));
                if (tempData == null)
                {
                    return;
                }
                tempEquip.TabId = vTab.GetPayItemIdList(0);
                tempEquip.Component = tempData.Component;
                tempEquip.Num = vTab.GetPayItemNunList(0);
                m_payZhanJia1.IsShowBtn(false);
                m_payZhanJia1.IsEquiped(false);
                m_payZhanJia1.IsShowCombat(false);
                m_payZhanJia1.SetItem(tempEquip);
                m_payZhanJia1.gameObject.SetActive(true);
                m_payItem1.gameObject.SetActive(false);
            }
            else
            {
                CItem item = new CItem();
                item.ItemId = vTab.GetPayItemIdList(0);
                item.ItemCount = vTab.GetPayItemNunList(0);
                m_payItem1.ChangeItem(item, m_BitNum);
                m_payItem1.gameObject.SetActive(true);
                m_payZhanJia1.gameObject.SetActive(false);
            }
        }
        else
        {
            m_payItem1.gameObject.SetActive(false);
            m_payZhanJia1.gameObject.SetActive(false);
        }


        if (vTab.GetPayItemIdList(1) != -1)
        {
            if (ItemTool.GetItemClass(vTab.GetPayItemIdList(1)) == EItemClass.EIC_ShenWangZhanJia)
            {
                SMDShenWangEquip tempEquip = new SMDShenWangEquip();
                FB_ShenWangZhanJiaEquip tempData = FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(vTab.GetPayItemIdList(1));
                if (tempData == null)
                {
                    return;
                }
                tempEquip.TabId = vTab.GetPayItemIdList(1);
                tempEquip.Component = tempData.Component;
                tempEquip.Num = vTab.GetPayItemNunList(1);
                m_payZhanJia2.IsShowBtn(false);
                m_payZhanJia2.IsEquiped(false);
                m_payZhanJia2.IsShowCombat(false);
                m_payZhanJia2.SetItem(tempEquip);
                m_payZhanJia2.gameObject.SetActive(true);
                m_payItem2.gameObject.SetActive(false);
            }
            else
            {
                CItem item = new CItem();
                item.ItemId = vTab.GetPayItemIdList(1);
                item.ItemCount = vTab.GetPayItemNunList(1);
                m_payItem2.ChangeItem(item, m_BitNum);
                m_payItem2.gameObject.SetActive(true);
                m_payZhanJia2.gameObject.SetActive(false);
            }
        }
        else
        {
            m_payItem2.gameObject.SetActive(false);
            m_payZhanJia2.gameObject.SetActive(false);
        }

        // Effects and claimed icons are reset here and turned back on only by the state checks
        // below.
        m_normalEffect.SetActive(false);
        m_payItemEffect1.SetActive(false);
        m_payItemEffect2.SetActive(false);
        m_normalZhanjiaEffect.SetActive(false);
        m_payZhanjiaEffect1.SetActive(false);
        m_payZhanjiaEffect2.SetActive(false);
        m_normalGetIcon.SetActive(false);
        m_payItemGetIcon1.SetActive(false);
        m_payItemGetIcon2.SetActive(false);
        m_normalZhanjiaGetIcon.SetActive(false);
        m_payZhanjiaGetIcon1.SetActive(false);
        m_payZhanjiaGetIcon2.SetActive(false);

        /*先把背包和道具上的都去掉，然后下面再赋值*/
        m_normalItem.ClearListenerClick();
        m_payItem1.ClearListenerClick();
        m_payItem2.ClearListenerClick();
        m_normalZhanJia.SetBtnOnClickNone();
        m_payZhanJia1.SetBtnOnClickNone();
        m_payZhanJia2.SetBtnOnClickNone();
        // With isShowMask false the row is display only: the mask is hidden, no slot is clickable,
        // effects stay off and, through the checks at the end, no claimed icon shows, whatever the
        // player's progress.
        if(isShowMask == false)
        {
            m_lockMask.gameObject.SetActive(false);
            m_normalItem.SetBtnOnClickNoneBtnAndNoneGetPath();
            m_normalZhanJia.SetNoneBtnOnClick();
            m_payItem1.SetBtnOnClickNoneBtnAndNoneGetPath();
            m_payZhanJia1.SetNoneBtnOnClick();
            m_payItem2.SetBtnOnClickNoneBtnAndNoneGetPath();
            m_payZhanJia2.SetNoneBtnOnClick();
        }
        else
        {
            m_lockMask.gameObject.SetActive(true);
            // Three states are tested in order. Level not reached: mask height 379 and nothing
            // clickable. Reached but PaintingPayId is 0: mask height 218 and only the normal slot
            // can be claimed. Otherwise the mask is hidden and both tracks can be claimed. For
            // example, with PaintingLevel 20, a row of level 25 is locked, while a row of level 20
            // goes on to the pay check.
            if (ZhanJiaPaintingData.PaintingLevel < level)
            {
                m_lockMask.height = 379;
                m_normalItem.SetBtnOnClickNoneBtnAndNoneGetPath();
                m_normalZhanJia.SetNoneBtnOnClick();
                m_payItem1.SetBtnOnClickNoneBtnAndNoneGetPath();
                m_payZhanJia1.SetNoneBtnOnClick();
                m_payItem2.SetBtnOnClickNoneBtnAndNoneGetPath();
                m_payZhanJia2.SetNoneBtnOnClick();
            }
            else if (ZhanJiaPaintingData.PaintingPayId == 0)
            {
                m_lockMask.height = 218;
                // A slot is offered only if its row ID is not yet in RewardLevelList; a claimed
                // row gets no effect and no handler.
                if (!ZhanJiaPaintingData.RewardLevelList.Contains(vTab.ID))
                {
                    m_normalEffect.SetActive(true);
                    m_normalZhanjiaEffect.SetActive(true);
                    m_normalItem.SetButtonClick(onItemOnClick);
                    m_normalZhanJia.SetButtonClick(onItemOnClick);
                }
                else
                {
                    m_normalEffect.SetActive(false);
                    m_normalZhanjiaEffect.SetActive(false);
                    m_normalItem.SetBtnOnClickNoneBtnAndNoneGetPath();
                    m_normalZhanJia.SetNoneBtnOnClick();
                }
                // The paid slots stay unclickable in this state even when unclaimed.
                m_payItem1.SetBtnOnClickNoneBtnAndNoneGetPath();
                m_payItem2.SetBtnOnClickNoneBtnAndNoneGetPath();
                m_payZhanJia1.SetNoneBtnOnClick();
                m_payZhanJia2.SetNoneBtnOnClick();
            }
            else
            {
                m_lockMask.height = 0;
                m_lockMask.gameObject.SetActive(false);
                // Both paid slots share one claim flag, so PayRewardLevelList enables or disables
                // the pair together.
                if (!ZhanJiaPaintingData.PayRewardLevelList.Contains(vTab.ID))
                {
                    m_payItemEffect1.SetActive(true);
                    m_payZhanjiaEffect1.SetActive(true);
                    m_payItem1.SetButtonClick(onItemOnClick);
                    m_payZhanJia1.SetButtonClick(onItemOnClick);
                    m_payItemEffect2.SetActive(true);
                    m_payZhanjiaEffect2.SetActive(true);
                    m_payItem2.SetButtonClick(onItemOnClick);
                    m_payZhanJia2.SetButtonClick(onItemOnClick);
                }
                else
                {
                    m_payItemEffect1.SetActive(false);
                    m_payZhanjiaEffect1.SetActive(false);
                    m_payItem1.SetBtnOnClickNoneBtnAndNoneGetPath();
                    m_payZhanJia1.SetNoneBtnOnClick();
                    m_payItemEffect2.SetActive(false);
                    m_payZhanjiaEffect2.SetActive(false);
                    m_payItem2.SetBtnOnClickNoneBtnAndNoneGetPath();
                    m_payZhanJia2.SetNoneBtnOnClick();
                }

                // The normal slot is checked here the same way as in the unpaid state, against its
                // own list.
                if (!ZhanJiaPaintingData.RewardLevelList.Contains(vTab.ID))
                {
                    m_normalEffect.SetActive(true);
                    m_normalZhanjiaEffect.SetActive(true);
                    m_normalItem.SetButtonClick(onItemOnClick);
                    m_normalZhanJia.SetButtonClick(onItemOnClick);
                }
                else
                {
                    m_normalEffect.SetActive(false);
                    m_normalZhanjiaEffect.SetActive(false);
                    m_normalItem.SetBtnOnClickNoneBtnAndNoneGetPath();
                    m_normalZhanJia.SetNoneBtnOnClick();
                }
            }
        }

        // Claimed icons follow the two lists directly, not the lock state: the normal pair uses
        // RewardLevelList and all four paid icons use PayRewardLevelList.
        m_normalGetIcon.SetActive(ZhanJiaPaintingData.RewardLevelList.Contains(vTab.ID) && isShowMask == true);
        m_payItemGetIcon1.SetActive(ZhanJiaPaintingData.PayRewardLevelList.Contains(vTab.ID) && isShowMask == true);
        m_payItemGetIcon2.SetActive(ZhanJiaPaintingData.PayRewardLevelList.Contains(vTab.ID) && isShowMask == true);
        m_normalZhanjiaGetIcon.SetActive(ZhanJiaPaintingData.RewardLevelList.Contains(vTab.ID) && isShowMask == true);
        m_payZhanjiaGetIcon1.SetActive(ZhanJiaPaintingData.PayRewardLevelList.Contains(vTab.ID) && isShowMask == true);
        m_payZhanjiaGetIcon2.SetActive(ZhanJiaPaintingData.PayRewardLevelList.Contains(vTab.ID) && isShowMask == true);
    }

    /// <summary>
    /// Refreshes only the lock, effect, icon and click state for m_Tab, leaving the label and
    /// reward widgets as InitItem drew them; there is no isShowMask option here, so the mask path
    /// is always taken.
    /// </summary>
    public void UpdateInfo()
    {
        int level = m_Tab.ID % 1000;

        m_normalEffect.SetActive(false);
        m_payItemEffect1.SetActive(false);
        m_payItemEffect2.SetActive(false);
        m_normalZhanjiaEffect.SetActive(false);
        m_payZhanjiaEffect1.SetActive(false);
        m_payZhanjiaEffect2.SetActive(false);

        m_normalGetIcon.SetActive(false);
        m_payItemGetIcon1.SetActive(false);
        m_payItemGetIcon2.SetActive(false);
        m_normalZhanjiaGetIcon.SetActive(false);
        m_payZhanjiaGetIcon1.SetActive(false);
        m_payZhanjiaGetIcon2.SetActive(false);

        m_normalItem.ClearListenerClick();
        m_payItem1.ClearListenerClick();
        m_payItem2.ClearListenerClick();
        m_normalZhanJia.SetBtnOnClickNone();
        m_payZhanJia1.SetBtnOnClickNone();
        m_payZhanJia2.SetBtnOnClickNone();

        // Same three states as InitItem, but each branch sets the mask visibility itself, since no
        // line before the branches turns it on.
        if (ZhanJiaPaintingData.PaintingLevel < level)
        {
            m_lockMask.height = 379;
            m_lockMask.gameObject.SetActive(true);
            m_normalItem.SetBtnOnClickNoneBtnAndNoneGetPath();
            m_normalZhanJia.SetNoneBtnOnClick();
            m_payItem1.SetBtnOnClickNoneBtnAndNoneGetPath();
            m_payZhanJia1.SetNoneBtnOnClick();
            m_payItem2.SetBtnOnClickNoneBtnAndNoneGetPath();
            m_payZhanJia2.SetNoneBtnOnClick();
            // Returning here skips the claimed icon lines; they stay off from the reset above.
            return;
        }
        else if (ZhanJiaPaintingData.PaintingPayId == 0)
        {
            m_lockMask.height = 218;
            m_lockMask.gameObject.SetActive(true);
            if (!ZhanJiaPaintingData.RewardLevelList.Contains(m_Tab.ID))
            {
                m_normalEffect.SetActive(true);
                m_normalZhanjiaEffect.SetActive(true);
                m_normalItem.SetButtonClick(onItemOnClick);
                m_normalZhanJia.SetButtonClick(onItemOnClick);
            }
            else
            {
                m_normalEffect.SetActive(false);
                m_normalZhanjiaEffect.SetActive(false);
                m_normalItem.SetBtnOnClickNoneBtnAndNoneGetPath();
                m_normalZhanJia.SetNoneBtnOnClick();
            }
            m_payItem1.SetBtnOnClickNoneBtnAndNoneGetPath();
            m_payItem2.SetBtnOnClickNoneBtnAndNoneGetPath();
            m_payZhanJia1.SetNoneBtnOnClick();
            m_payZhanJia2.SetNoneBtnOnClick();
        }
        else
        {
            m_lockMask.height = 0;
            m_lockMask.gameObject.SetActive(false);
            if (!ZhanJiaPaintingData.PayRewardLevelList.Contains(m_Tab.ID))
            {
                m_payItemEffect1.SetActive(true);
                m_payZhanjiaEffect1.SetActive(true);
                m_payItem1.SetButtonClick(onItemOnClick);
                m_payZhanJia1.SetButtonClick(onItemOnClick);
                m_payItemEffect2.SetActive(true);
                m_payZhanjiaEffect2.SetActive(true);
                m_payItem2.SetButtonClick(onItemOnClick);
                m_payZhanJia2.SetButtonClick(onItemOnClick);
            }
            else
            {
                m_payItemEffect1.SetActive(false);
                m_payZhanjiaEffect1.SetActive(false);
                m_payItem1.SetBtnOnClickNoneBtnAndNoneGetPath();
                m_payZhanJia1.SetNoneBtnOnClick();
                m_payItemEffect2.SetActive(false);
                m_payZhanjiaEffect2.SetActive(false);
                m_payItem2.SetBtnOnClickNoneBtnAndNoneGetPath();
                m_payZhanJia2.SetNoneBtnOnClick();
            }

            if (!ZhanJiaPaintingData.RewardLevelList.Contains(m_Tab.ID))
            {
                m_normalEffect.SetActive(true);
                m_normalZhanjiaEffect.SetActive(true);
                m_normalItem.SetButtonClick(onItemOnClick);
                m_normalZhanJia.SetButtonClick(onItemOnClick);
            }
            else
            {
                m_normalEffect.SetActive(false);
                m_normalZhanjiaEffect.SetActive(false);
                m_normalItem.SetBtnOnClickNoneBtnAndNoneGetPath();
                m_normalZhanJia.SetNoneBtnOnClick();
            }
        }

        // Unlike in InitItem, these icons are not gated by isShowMask.
        m_normalGetIcon.SetActive(ZhanJiaPaintingData.RewardLevelList.Contains(m_Tab.ID));
        m_payItemGetIcon1.SetActive(ZhanJiaPaintingData.PayRewardLevelList.Contains(m_Tab.ID));
        m_payItemGetIcon2.SetActive(ZhanJiaPaintingData.PayRewardLevelList.Contains(m_Tab.ID));
        m_normalZhanjiaGetIcon.SetActive(ZhanJiaPaintingData.RewardLevelList.Contains(m_Tab.ID));
        m_payZhanjiaGetIcon1.SetActive(ZhanJiaPaintingData.PayRewardLevelList.Contains(m_Tab.ID));
        m_payZhanjiaGetIcon2.SetActive(ZhanJiaPaintingData.PayRewardLevelList.Contains(m_Tab.ID));
    }

    private void onItemOnClick(GameObject vObj)
    {
        // Every clickable slot ends here and vObj is not read; only Type is set on the request,
        // with no row ID or slot, so any slot sends the same message.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1);
        CG_GetPaintingReward req = new CG_GetPaintingReward();
        req.Type = 2;
        NetworkSystem.Instance.SendMessage(req);
    }
}
