/*
 * Shows the rewards returned from the lottery, adding one entry to a grid on each timer tick. The
 * panel listens for Event_InitFuDaiShowPanel only while enabled. Init turns the received item IDs
 * into CItem entries with counts from the table's ItemRate, places the grid and starts a repeating
 * timer. ShowItem then adds the next entry, its effect and a sound on each tick, and removes the
 * timer once every entry is shown.
 */
using Games.Item;
using UnityEngine;
using NGUIExtention;
using System;
using System.Collections.Generic;
using JaldeLio;
using Games.SubSystem_Item;
using Games.LogicObj;
using JaldeLio.Table;
using Shark;

public class FuDaiRewardShowPanel : ComponentBase
{
    private UIGrid m_Grid;
    private GameObject m_TreasureShowItem;
    /// <summary>
    /// Handle of the reveal timer. It is -1 until Init creates one and is removed before each new
    /// run.
    /// </summary>
    private int m_TimerNum = -1;
    /// <summary>
    /// Index of the next entry ShowItem will add. Init resets it to 0.
    /// </summary>
    private int nIndex;
    private List<CItem> vItemList;
    /// <summary>
    /// Counts passed to each TreasureShowItem. A count is added only for IDs found in the table.
    /// </summary>
    private List<int> vStrNum;

    private UIGrid m_BottleGrid;

    private GameObject m_BottlePreb;
    private GameObject m_normalBtnGroup;
    private GameObject m_selectBtnGroup;
    private GameObject itemRoot01;
    private GameObject itemRoot02;

    public override void Awake()
    {
        vItemList = new List<CItem>();
        vStrNum = new List<int>();
        var uiData = GetAttrList();
        m_Grid = uiData.m_lstGameObj[(int)EDrawItemRewardShowPanelGameObject.ShowItemRoot].GetComponent<UIGrid>();
        m_TreasureShowItem = uiData.m_lstGameObj[(int)EDrawItemRewardShowPanelGameObject.ShowItemPre];

        m_BottleGrid = uiData.m_lstGameObj[(int)EDrawItemRewardShowPanelGameObject.BottleRoot].GetComponent<UIGrid>();
        m_BottlePreb = uiData.m_lstGameObj[(int)EDrawItemRewardShowPanelGameObject.ShowBottle];
        m_normalBtnGroup = uiData.m_lstGameObj[(int)EDrawItemRewardShowPanelGameObject.normalBtnGroup];
        m_selectBtnGroup = uiData.m_lstGameObj[(int)EDrawItemRewardShowPanelGameObject.selectBtnGroup];
        uiData.m_lstUIButton[(int)EDrawItemRewardShowPanelButton.OkBtn].onClick.Add(new EventDelegate(OnClickOk));
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        // Awake calls OnEnable so the event handler is registered as soon as the panel is created.
        OnEnable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<List<int>>(EEventType.Event_InitFuDaiShowPanel, Init);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<List<int>>(EEventType.Event_InitFuDaiShowPanel, Init);
    }

    public override void OnDestroy()
    {
        var uiData = GetComponent<UnityEngine.Transform>().GetComponent<AttributeList>();
        // Clears the click handlers on every button from ConfirmBtn0 through ConfirmBtn2 before
        // the event is unregistered.
        for (int i = (int)EDrawItemRewardShowPanelButton.ConfirmBtn0; i <= (int)EDrawItemRewardShowPanelButton.ConfirmBtn2; i++)
        {
            Utils.RemoveButtonOnClickEnvent(uiData.m_lstUIButton[i]);
        }
        OnDisable();
        m_Grid = null;
        m_TreasureShowItem = null;
        vItemList = null;
        vStrNum = null;
    }

    public void Init(List<int> ItemList)
    {
        if (ItemList == null)
        {
            LogModule.DebugLog("后端传过来的道具为空。");
            return;
        }
        vItemList.Clear();
        vStrNum.Clear();
        // Entries from an earlier result are hidden before new ones are added.
        NGUITools.HideChildren(m_Grid, itemRoot01);
        nIndex = 0;
        for (int i = 0; i < ItemList.Count; i++)
        {
            CItem item = new CItem();
            item.ItemId = ItemList[i];
            FB_SYHJuBaoFuDaiItem tmpItem = FB_SYHJuBaoFuDaiItemProvider.Instance.GetDataById(ItemList[i]);
            if (tmpItem != null)
            {
                item.ItemCount = tmpItem.ItemRate;
                vStrNum.Add(item.ItemCount);
            }
                   
            vItemList.Add(item);
        }
        // With no items the panel closes at once. A single item is placed at the origin, and more
        // items start from the offset (-288, 82).
        if (vItemList.Count == 0)
        {
            UIManager.CloseUI(UIInfo.DrawItemRewardShowPanel);
            return;
        }
        else if (vItemList.Count == 1)
        {
            m_Grid.transform.localPosition = new Vector3(0, 0, 0);
        }
        else
        {
            m_Grid.transform.localPosition = new Vector3(-288, 82, 0);
        }
        // Any earlier reveal timer is removed first, so a second Init does not leave two timers
        // adding entries to the same grid.
        RemoveTimer(m_TimerNum);
        m_TimerNum = CreateAndAddTimer(0, 0.2f, -1, false, ShowItem);
        m_normalBtnGroup.SetActive(false);
    }

    private void SortList(ref List<int> idList, ref List<int> rateList)
    {
        // Insertion sort by ascending ID that moves each rate along with its ID. For example, ids
        // [5, 2] with rates [10, 20] become [2, 5] and [20, 10]. If either list is empty, nothing
        // changes.
        if(idList.Count<1 || rateList.Count < 1) return;
        for (int i = 1; i < idList.Count; i++) 
        {
            int k = idList[i]; int p = rateList[i];
            int j;
            for (j = i - 1; j>= 0 && idList[j] > k; j--)
            { 
              idList[j + 1] = idList[j];
              rateList[j + 1] = rateList[j];
            }
            idList[j + 1] = k;
            rateList[j + 1] = p;
        }
    }

    public void ShowItem(object o)
    {
        // Once every entry has been added, the timer removes itself. This is the only place the
        // reveal stops.
        if (nIndex >= vItemList.Count)
        {
            RemoveTimer(m_TimerNum);
            return;
        }
        GameObject item = NGUITools.AddChild(m_Grid.gameObject, m_TreasureShowItem);

        CheckAndAddComp<TreasureShowItem>(item).Init(vItemList[nIndex], vStrNum[nIndex]);
        m_Grid.Reposition();
        nIndex++;
        //特效
        GameObject effect = item.transform.Find("EffectPoint").gameObject;

        // The effect is created only when EffectPoint has no child yet.
        if (effect.transform.childCount == 0)
        {
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_wupin_03_tip", effect, 0, "BG_UI_baoxiang_03", 5000);
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundTable.eSoundTable_UI_CLICKBUTTON);
    }

    public void OnClickOk()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
        UIManager.CloseUI(UIInfo.FuDaiRewardShowPanel);
    }
}
