/*
 * Shows one reward row with a claim button. Awake binds the row's controls and makes the grid's
 * first cell the template. InitItem stores the row, sets the button state from player data, picks
 * a title sprite by Level and Type, and fills one grid cell per positive reward id, cloning the
 * template when it runs out of cells. A click on the active button sends a claim request for the
 * stored row; OnDisable clears that row, so a hidden cell sends nothing until InitItem runs again.
 */
using System.Collections.Generic;
using Games.UI;
using UnityEngine;
using Games.GlobaleEvent;
using Games.GlobeDefine;
using Games.Item;
using Shark;
/**QQ大玩咖父连续信条页签 */
public class QQDaWanKaRewardItem : ComponentBase
{
    private UIScrollView m_UIScroll;
    private UIGrid m_UIGrid;

    private GameObject m_ActiveBtn;
    private GameObject m_NoActiveBtn;
    private GameObject m_MissBtn;

    private GameObject m_Effect;
    private GameObject m_LabelTitle;
    private UILabel m_Title;

    private GameObject m_SpriteTitle;
    private GameObject m_SpriteTitleSuper;

    /// <summary>
    /// The row now shown; while it is null, clicks send nothing.
    /// </summary>
    private FB_QQDaWanKaReward m_Data;


    private FB_QQDaWanKaReward vInfo;

    public override void Awake()
    {
        List<GameObject> lstGo = GetAttrList().m_lstGameObj;

        m_UIScroll = lstGo[0].GetComponent<UIScrollView>();
        // The grid's first child is the template cell: it gets its item control here, and InitItem
        // clones it when a reward list has more ids than there are cells.
        m_UIGrid = lstGo[1].GetComponent<UIGrid>();
        // 包含了QualityEffectCtrl脚本
        this.CheckAndAddComp<UIItemCtrl>(m_UIGrid.transform.GetChild(0).gameObject)
            .SetQualityEffect(lstGo[2]);
        m_ActiveBtn = lstGo[3];
        m_ActiveBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(this.OnActiveClick));
        m_NoActiveBtn = lstGo[4];
        m_MissBtn = lstGo[5];
        m_LabelTitle = lstGo[8];
        m_Title = lstGo[8].GetComponent<UILabel>();
        m_SpriteTitle = lstGo[9];
        m_SpriteTitleSuper = lstGo[10];
    }

    // the window hides its cells before it fills them again (QQDaWanKaUI.InitItemGrid): the controls Awake bound stay
    public override void OnDisable()
    {
        m_Data = null;
    }

    /**领取大玩咖父奖励 */
    public void OnActiveClick()
    {
        // The sound plays before the null check, so a click on a cleared cell still sounds but
        // sends no request.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        if (m_Data == null)
        {
            return;
        }
        Shark.CG_QQDaWanKaReward_Ask getDWKrewardMessage = new Shark.CG_QQDaWanKaReward_Ask();
        getDWKrewardMessage.Id = m_Data.ID;
        Debug.Log(getDWKrewardMessage.Id);
        NetworkSystem.Instance.SendMessage(getDWKrewardMessage);
    }

    public void InitItem(FB_QQDaWanKaReward reward)
    {
        // Stored before the null check, so passing null clears the row without touching the
        // visuals; it must also be set before InitBtnActives, which reads it.
        m_Data = reward;
        if (reward == null)
        {
            return;
        }
        InitBtnActives();
        // Level 1 uses the normal title and Level 2 the super title; within either, Type 1 shows
        // child 0 and any other Type shows child 1. Other levels leave both titles as they were.
        if (reward.Level == 1)
        {
            m_SpriteTitle.SetActive(true);
            m_SpriteTitleSuper.SetActive(false);
            if (reward.Type == 1)
            {
                m_SpriteTitle.transform.GetChild(0).gameObject.SetActive(true);
                m_SpriteTitle.transform.GetChild(1).gameObject.SetActive(false);
            }
            else
            {
                m_SpriteTitle.transform.GetChild(0).gameObject.SetActive(false);
                m_SpriteTitle.transform.GetChild(1).gameObject.SetActive(true);
            }
        }
        else if (reward.Level == 2)
        {
            m_SpriteTitle.SetActive(false);
            m_SpriteTitleSuper.SetActive(true);
            if (reward.Type == 1)
            {
                m_SpriteTitleSuper.transform.GetChild(0).gameObject.SetActive(true);
                m_SpriteTitleSuper.transform.GetChild(1).gameObject.SetActive(false);
            }
            else
            {
                m_SpriteTitleSuper.transform.GetChild(0).gameObject.SetActive(false);
                m_SpriteTitleSuper.transform.GetChild(1).gameObject.SetActive(true);
            }
        }
        // Every cell is hidden first, so cells left over from a longer earlier list do not stay
        // visible.
        Transform tRoot = m_UIGrid.transform;
        for (int i = 0; i < tRoot.childCount; i++)
        {
            tRoot.GetChild(i).gameObject.SetActive(false);
        }
        int iter = 0;
        int length = reward.RewardIDListLength;
        // Cell index follows reward index i, not the count of shown items. For ids [101, 0, 205]
        // with two cells: cell 0 shows 101, id 0 leaves cell 1 hidden, and i = 2 clones the
        // template for 205.
        for (int i = 0; i < length; i++)
        {
            int testeInt = reward.GetRewardIDList(i);
            if (testeInt > 0 && testeInt >= 0)
            {
                GameObject goItem;
                if (i < tRoot.childCount)
                {
                    goItem = tRoot.GetChild(i).gameObject;
                }
                else
                {
                    goItem = NGUITools.AddChild(tRoot.gameObject, tRoot.GetChild(0).gameObject);
                }
                goItem.SetActive(true);
                var uiItem = this.CheckAndAddComp<UIItemCtrl>(goItem);
                CItem cItem = new CItem();
                cItem.ItemShowGetPath = false;
                uiItem.SetDefaultButtonClick();
                // Reuses the item the cell already holds, cleared first, or makes a new one, then
                // refills id, count and bind flag before handing it back.
                var item = uiItem.Item;
                if (item != null)
                {
                    item.CleanUp();
                }
                else
                {
                    item = new CItem();
                }
                item.ItemId = testeInt;
                item.ItemCount = reward.GetRewardCountList(i);
                item.BindFlag = true;
                uiItem.ChangeItem(item);
                uiItem.SetBtnOnClickNoneBtnAndNoneGetPath();
                uiItem.m_ShowGetPath = false;
                uiItem.m_ItemName.gameObject.SetActive(false);
                iter += 1;
            }
        }
        // The grid is laid out before the scroll view resets to the new content, and the scroll
        // view is disabled only after that.
        m_UIGrid.Reposition();
        this.m_UIScroll.ResetPosition();
        this.m_UIScroll.enabled = false;
    }

    /**初始化按钮状态 */
    public void InitBtnActives()
    {
        // State 1 shows the claim button, 0 the inactive one, and 2 the missed one; any other
        // value hides all three.
        int state = GameManager.gameManager.PlayerDataPool.QQGameData.CheckGetDaWanKaReward(m_Data);
        m_ActiveBtn.SetActive(state == 1);
        m_NoActiveBtn.SetActive(state == 0);
        m_MissBtn.SetActive(state == 2);
    }

    int m_treasureRewardItemBitNum = 0x0fffff;
    private void SetOpenDaWanKaBtnsActive(bool isvip, bool issuper, bool noOpen,bool isOpen=false)
    {
    }
}
