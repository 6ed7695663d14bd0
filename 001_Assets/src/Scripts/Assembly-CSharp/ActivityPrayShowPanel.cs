/*
 * Shows the rewards of a prayer draw and offers buttons to draw again. It waits for the init
 * event, which hands it the won items, a parallel int list, the treasure money gained and a
 * recycle flag. Init copies the lists and starts a repeating 0.2 second timer; each ShowItem tick
 * adds one reward cell with an effect and a sound until all are shown. On Awake it picks the
 * prayer config for the running activity and world level, which supplies the button labels, the
 * cost item and the price. The draw buttons check the backpack, confirm when short, then close the
 * panels and send the request through ActivityPrayData.
 */
using System;
using Games.Item;
using Games.LogicObj;
using System.Collections.Generic;
using Shark;
using UnityEngine;

public class ActivityPrayShowPanel : ComponentBase
{
    /// <summary>
    /// Copies of the lists from the last init event; the timer reads vItemList while cells are
    /// still being added.
    /// </summary>
    private List<CItem> vItemList = new List<CItem>();
    private List<int> vStrNum = new List<int>();
    private UIGrid m_Grid;
    private GameObject m_TreasureShowItem;                                       
    private GameObject itemRoot01;
    private UISprite m_MoneyIcon;                                              //金钱icon                    
    private UILabel m_TreasureMoney;
	private UILabel m_OneBtnLabel;
	private UILabel m_TenBtnLabel;
    /// <summary>
    /// Index of the next reward to show; each Init resets it to 0.
    /// </summary>
    int nIndex;
	public bool IsHigh;

    /// <summary>
    /// Stays -1 until the first timer is made. Init removes the previous timer before starting a
    /// new one, so an earlier run stops adding cells.
    /// </summary>
    private int m_TimerNum = -1;
    private int m_CurActivityID;
    private FB_ActivityPray m_CurPrayConfig;
    ActivityPrayData ActivityPrayData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.ActivityPrayData;
        }
    }
    public override void Awake()
    {
        InitInspector();
        // Created once and passed to NGUITools.HideChildren in each Init.
        if (itemRoot01 == null) itemRoot01 = UIManager.CreateEmptyNode(gameObject);


        OnEnable();

        m_CurActivityID = GameManager.gameManager.ServerCfg.ActivityPrayActivityId;
        int curWorldLevel = GameManager.gameManager.ServerCfg.ActivityPrayWorldLevel;
        // The first matching config wins, with inclusive world level bounds. With no match Awake
        // returns early, the labels and money icon stay unset, and both draw buttons return
        // without doing anything.
        foreach (var item in FB_ActivityPrayProvider.Instance.GetData())
        {
            if (item.Value.TriggerId == m_CurActivityID)
            {
                if(item.Value.WorldLvMin <= curWorldLevel)
                {
                    if (item.Value.WorldLvMax >= curWorldLevel)
                    {
                        m_CurPrayConfig = item.Value;
                        break;
                    }
                }
            }
        }

        if(m_CurPrayConfig == null)
        {
            return;
        }
        UIManager.SetLabel(m_OneBtnLabel, StrDictionary.GetClientDictionaryString(m_CurPrayConfig.ButtonOnce));
        UIManager.SetLabel(m_TenBtnLabel, StrDictionary.GetClientDictionaryString(m_CurPrayConfig.ButtonMany));
        UIManager.SetSprite(m_MoneyIcon, Utils.GetMoneyIcon(MONEYTYPE.MONEYTYPE_TREASUREMONEY));
    }

	public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<List<CItem>, List<int>,int,bool>(EEventType.Event_InitActivityPrayShowPanel, Init);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<List<CItem>, List<int>, int,bool>(EEventType.Event_InitActivityPrayShowPanel, Init);
    }

    public override void OnDestroy()
    {
        OnDisable();
    }

    /// <summary>
    /// 初始化绑定数据到脚本组件
    /// </summary>
    private void InitInspector()
    {
        AttributeList attr = GetAttrList();

        m_Grid = attr.m_lstGameObj[0].GetComponent<UIGrid>();
        m_TreasureShowItem = attr.m_lstGameObj[1];
        m_MoneyIcon = attr.m_lstGameObj[2].GetComponent<UISprite>();
        m_TreasureMoney = attr.m_lstLabel[0];
        m_OneBtnLabel = attr.m_lstLabel[1];
        m_TenBtnLabel = attr.m_lstLabel[2];

        // Button order: 0 is the single draw, 1 is the multi draw, 2 confirms and closes.
        attr.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickOne));
        attr.m_lstUIButton[1].onClick.Add(new EventDelegate(OnClickTen));
        attr.m_lstUIButton[2].onClick.Add(new EventDelegate(OnClickOk));
    }

    /// <summary>
    /// 初始化绑定数据到脚本控制
    /// </summary>
    private void Init(List<CItem> Item, List<int> StrNum,int AddTreasureMoney,bool isRecycle)
    {
        nIndex = 0;
        NGUITools.HideChildren(m_Grid, itemRoot01);
        vItemList.Clear();
        vStrNum.Clear();
        // The lists are copied before the optional recycle below, because pooled lists can be
        // handed out and changed again while the timer is still reading them.
        vItemList.AddRange(Item);
        vStrNum.AddRange(StrNum);
        // A tip is shown only for the first reward, with count 1.
        MessageTipManager.ShowItemTips((Item)[0].ItemId, 1);
        m_TreasureMoney.text = AddTreasureMoney.ToString();
        RemoveTimer(m_TimerNum);
        // ShowItem removes this timer after the last item, so ten rewards appear over about two
        // seconds.
        m_TimerNum = CreateAndAddTimer(0.0f, 0.2f, -1, false, this.ShowItem);
        if (isRecycle)
        {
            MyListPool<CItem>.Recycle(Item);
            MyListPool<int>.Recycle(StrNum);
        }
    }

    /// <summary>
    /// 显示
    /// </summary>
    private void ShowItem(object o)
    {
        if (vItemList == null) return;
        if (nIndex >= vItemList.Count)
        {
            RemoveTimer(m_TimerNum);
            return;
        }
        GameObject itemRroup = NGUITools.AddChild(m_Grid.gameObject, m_TreasureShowItem, false);
        CreateItemInfo(itemRroup, vItemList[nIndex]);
        nIndex++;
        // A single reward sits at the grid origin; with several, the grid is moved to (-288, 82)
        // before it lays them out.
        if (vItemList.Count == 1)
        {
            m_Grid.transform.localPosition = new Vector3(0, 0, 0);
        }
        else
        {
            m_Grid.transform.localPosition = new Vector3(-288, 82, 0);
        }
        m_Grid.Reposition();
        GameObject effectPoint = itemRroup.transform.Find("EffectPoint").gameObject;
        // The effect is added only when the cell's effect point has no child yet.
        if (effectPoint.transform.childCount == 0)
        {
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_wupin_03_tip", effectPoint, 0, "BG_UI_baoxiang_03", 5000, null, false);
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(22013);
    }

    private void CreateItemInfo(GameObject obj, CItem cItem)
    {
        var itemRoot = obj.transform.Find("SquareItemBig");
        if (itemRoot != null)
        {
            int showInfo = Utils.GetBitNumOfItemShowTypeList(20101);
            UIItemCtrl itemCtrl = CheckAndAddComp<UIItemCtrl>(itemRoot.gameObject, true);
            itemCtrl.ChangeItem(cItem, showInfo);
            itemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
        }
    }

	private void OnClickOk()
    {
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        UIManager.CloseUI((int)UIInfo.ActivityPrayShowPanel);
        UIManager.CloseUI((int)UIInfo.ActivityPrayPanel);
        UIManager.CloseUI((int)UIInfo.ActivityPrayShopTip);
	}

    private void OnClickOne()
    {
        if(m_CurPrayConfig == null) { return; }
        // The box appears only when the cost item is missing and the player has not ticked the
        // option; otherwise the request goes straight out.
        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(m_CurPrayConfig.CostItem) < 1 && !ActivityPrayData.IsOption)
        {
            string popContent = StrDictionary.GetClientDictionaryString(30211003, m_CurPrayConfig.PrayPrice);
            string strLabelConfirm = StrDictionary.GetClientDictionaryString(2471);
            // On confirm, SendMessageOne runs and gets the option state as its parameter.
            MessageBoxLogic.OpenOptionOkCancelBox(popContent, null, SendMessageOne, null, strLabelConfirm, NGUIText.Alignment.Left);
        }
        else
        {
            SendMessageOne(null);
        }
    }

    void SendMessageOne(object param)
    {
        // A null param comes from the direct path and leaves IsOption unchanged. From the box, it
        // stores the choice, so later draws skip the prompt when it is true.
        if (param != null)
        {
            ActivityPrayData.IsOption = Convert.ToBoolean(param);
        }
        OnClickOk();
        ActivityPrayData.SendOneDrawMessage();
    }
    public void OnClickTen()
    {
        if (m_CurPrayConfig == null) { return; }
        int drawCount = m_CurPrayConfig.PrayManyTime;
        int itemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(m_CurPrayConfig.CostItem);
        if (itemCount < drawCount && !ActivityPrayData.IsOption)
        {
            // The price covers only the shortfall: with PrayManyTime 10 and 4 cost items owned,
            // the text shows PrayPrice times 6.
            string strLabelContent = StrDictionary.GetClientDictionaryString(30211003, m_CurPrayConfig.PrayPrice * (drawCount - itemCount));
            string strLabelConfirm = StrDictionary.GetClientDictionaryString(2471);
            MessageBoxLogic.OpenOptionOkCancelBox(strLabelContent, null, SendMessageTen, null, strLabelConfirm, NGUIText.Alignment.Left);
        }
        else
        {
            SendMessageTen(null);
        }
    }

    void SendMessageTen(object param)
    {
        if (param != null)
        {
            ActivityPrayData.IsOption = Convert.ToBoolean(param);
        }
        OnClickOk();
        ActivityPrayData.SendTenDrawMessage();
    }
}
