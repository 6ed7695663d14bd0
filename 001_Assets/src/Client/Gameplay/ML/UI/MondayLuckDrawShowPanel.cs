/*
 * Reveals received items one at a time in a grid. Event_InitMondayLuckDrawShowPanel calls Init
 * with an item list and a parallel number list. Init clears the grid and starts a timer, and each
 * ShowItem tick adds one entry with an effect and a sound. The timer is removed once every item is
 * shown. OK closes UI 503 and all tip UIs.
 */
using Games.Item;
using Shark;
using System.Collections.Generic;
using UnityEngine;

public class MondayLuckDrawShowPanel : ComponentBase
{
    #region 界面组件
    public UIGrid m_Grid;
    public GameObject m_TreasureShowItem;
    #endregion

    /// <summary>
    /// Handle of the reveal timer, -1 before any is created. nIndex is the next item to reveal.
    /// </summary>
    private int m_TimerNum = -1;
    private int nIndex;
    private List<CItem> vItemList;
    private List<int> vStrNum;

    GameObject itemRoot01;
    public override void Awake()
    {
        if (itemRoot01 == null)
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        vItemList = new List<CItem>();
        vStrNum = new List<int>();

        var attr = GetAttrList();
        m_Grid = attr.m_lstGameObj[0].GetComponent<UIGrid>();
        m_TreasureShowItem = attr.m_lstGameObj[1];

        attr.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickOk));

        OnEnable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<List<CItem>, List<int>>(EEventType.Event_InitMondayLuckDrawShowPanel, Init);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<List<CItem>, List<int>>(EEventType.Event_InitMondayLuckDrawShowPanel, Init);
    }

    public override void OnDestroy()
    {
        Utils.RemoveButtonOnClickEnvent(transform.GetComponent<AttributeList>().m_lstUIButton[0]);
        OnDisable();
        m_Grid = null;
        m_TreasureShowItem = null;
        vItemList = null;
        vStrNum = null;
    }

    public void Init(List<CItem> Item, List<int> StrNum)
    {
        if (vItemList == null)
            vItemList = new List<CItem>();
        else
            vItemList.Clear();
        vStrNum.Clear();

        NGUITools.HideChildren(m_Grid, itemRoot01);
        nIndex = 0;
        // With no items the grid stays cleared and no new timer starts. A timer still running has
        // an empty list, so its next tick removes it.
        if (Item == null)
        {
            LogModule.DebugLog("後端傳過來的道具為空。");
            return;
        }
        vItemList.AddRange(Item);
        // StrNum needs at least as many entries as Item, because ShowItem indexes both lists by
        // nIndex.
        vStrNum.AddRange(StrNum);
        // Dropping the previous timer first keeps a second Init from running two reveals at once.
        RemoveTimer(m_TimerNum);
        m_TimerNum = CreateAndAddTimer(0, 0.2f, -1, false, ShowItem);
    }

    public void ShowItem(object o)
    {
        // Example: with three items, three ticks add entries and the fourth removes the timer.
        if (nIndex >= vItemList.Count)
        {
            RemoveTimer(m_TimerNum);
            return;
        }

        GameObject itemgo = NGUITools.GetChild(m_Grid.gameObject, itemRoot01, m_TreasureShowItem);
        CheckAndAddComp<TreasureShowItem>(itemgo).Init(vItemList[nIndex], vStrNum[nIndex]);
        m_Grid.Reposition();
        nIndex++;
        GameObject EffectPoint = itemgo.transform.Find("EffectPoint").gameObject;
        // The effect is added only while EffectPoint is empty, so a reused entry that still holds
        // its effect does not get a second one. Each entry needs a child named EffectPoint.
        if (EffectPoint.transform.childCount == 0)
        {
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_wupin_03_tip", EffectPoint, 0, "BG_UI_baoxiang_03", 5000);
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(22013, 1.0f);
    }

    #region 按鈕事件
    public void OnClickOk()
    {
        UIManager.CloseUI(503);
        UIManager.CloseAllTipUI();

        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1.0f);
    }
    #endregion
}
