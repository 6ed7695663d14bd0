/*
 * Shows a list of rewarded items one at a time in a grid. An Event_InitPaintShowPanel event
 * delivers parallel id and count lists to Init. Init hides the previous children, copies the lists
 * and starts a timer that calls ShowItem. Each tick adds one PaintShowItem, gives it an effect and
 * a sound, and advances nIndex. When nIndex reaches the list length, the tick removes the timer.
 * The event handler is registered in OnEnable and removed in OnDisable, which OnDestroy also
 * calls.
 */
using UnityEngine;
using System.Collections.Generic;
using Shark;

[Window(UIResType.HotUpdate, 599, UILayer.HUD, "Data/ArtResources/AssetBundle/Prefabs/UI_new/Prefab_UI/UI_HuoDongJiangLiYuLanJieGuo.prefab", 0F, 0F, false, true, true, null, 0x66, false)]
internal class PaintShowPanel : ComponentBase
{
    public UIGrid m_Grid;
    public GameObject m_TreasureShowItem;
    List<int> vItemIdList;
    List<int> vItemNumList;
    /// <summary>
    /// Holds the id from CreateAndAddTimer so Init and ShowItem can remove it; -1 until the first
    /// timer is made.
    /// </summary>
    private int m_TimerNum = -1;
    /// <summary>
    /// Index of the next entry ShowItem will display; Init resets it to 0.
    /// </summary>
    int nIndex;
    private GameObject itemRoot01;
    public override void Awake()
    {
        if (null == itemRoot01)
        {
            // Passed with the grid to HideChildren and GetChild each time children are hidden or
            // fetched.
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        vItemIdList = new List<int>();
        vItemNumList = new List<int>();

        AttributeList attrList = GetAttrList();
        m_Grid = attrList.m_lstGameObj[0].GetComponent<UIGrid>();
        m_TreasureShowItem = attrList.m_lstGameObj[1];
        attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickOk));

        // Awake calls OnEnable itself so the Init handler is registered during Awake.
        OnEnable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<List<int>, List<int>>(EEventType.Event_InitPaintShowPanel, Init);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<List<int>, List<int>>(EEventType.Event_InitPaintShowPanel, Init);
    }

    public override void OnDestroy()
    {
        Utils.RemoveButtonOnClickEnvent(transform.GetComponent<AttributeList>().m_lstUIButton[0]);
        OnDisable();
        m_Grid = null;
        m_TreasureShowItem = null;
        vItemIdList = null;
        vItemNumList = null;
    }

    //初始化
    public void Init(List<int> ItemIDs, List<int> ItemCounts)
    {
        // Recreated if OnDestroy nulled it, otherwise cleared so entries from an earlier event do
        // not carry over.
        if(vItemIdList == null) 
        {
            vItemIdList = new List<int>();
        }
        else
        {
            vItemIdList.Clear();
        }
        if (vItemNumList == null)
        {
            vItemNumList = new List<int>();
        }
        else
        {
            vItemNumList.Clear();
        }
        // Runs before the null check, so a null id list still clears the items shown before.
        NGUITools.HideChildren(m_Grid, itemRoot01); 
        nIndex = 0;

        if (ItemIDs == null)
        {
            LogModule.DebugLog("後端傳過來的道具為空。");
            return;
        }

        vItemIdList.AddRange(ItemIDs);
        // ShowItem reads both lists with the same index, so ItemCounts needs at least as many
        // entries as ItemIDs.
        vItemNumList.AddRange(ItemCounts);

        // Removes the earlier timer so two timers never advance nIndex together.
        RemoveTimer(m_TimerNum);

        // The timer keeps calling ShowItem until it removes itself. With three ids, ticks one to
        // three add items and tick four sees nIndex 3 equal to Count.
        m_TimerNum = CreateAndAddTimer(0, 0.2f, -1, false, ShowItem);
    }

    public void ShowItem(object o)
    {
        if (nIndex >= vItemIdList.Count)
        {
            RemoveTimer(m_TimerNum);
            return;
        }
        GameObject item = NGUITools.GetChild(m_Grid.gameObject, itemRoot01, m_TreasureShowItem);
        PaintShowItem itemList = this.CheckAndAddComp<PaintShowItem>(item);
        itemList.Init(vItemIdList[nIndex], vItemNumList[nIndex]);

        // Repositions after every single add so each new child is laid out as soon as it appears.
        m_Grid.Reposition();
        nIndex++;

        GameObject effect = item.transform.Find("EffectPoint").gameObject;
        // Only adds an effect when EffectPoint has no child, so a reused child does not stack
        // effects.
        if (effect.transform.childCount == 0)
        {
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_wupin_03_tip", effect, 0, "BG_UI_baoxiang_03",
            5000, null);
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(22013);
    }

    public void OnClickOk()
    {
        // Closes this panel and every open tip window, then plays the click sound.
        UIManager.CloseUI(EXUIWindow.PaintShowPanel);
        UIManager.CloseAllTipUI();
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
    }
}
