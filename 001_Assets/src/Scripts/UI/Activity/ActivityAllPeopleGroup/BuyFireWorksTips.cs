/*
 * Purchase dialog for the single item given by ShowItemId. Awake wires the buttons, shows the
 * item's icon, name and tips, sets the count to 1, and subscribes to Event_UpdateShopValue, which
 * overwrites the count. The plus and minus buttons keep the count between 1 and MAX_NUM. The cost
 * shown is client config 2300's Param times the count, and it is coloured when the YuanBao balance
 * falls short. Confirm fires Event_SetBuyFireWorks with the count, opens UI 281 if the balance is
 * short, and closes dialog 342.
 */
using Games.Item;
using Shark;
using System;
using System.Text;
using UnityEngine;

public class BuyFireWorksTips : ComponentBase
{
    private UIItemCtrl m_ShowItem;

    private KeyBoardUI m_KeyBoard;

    private UILabel m_BuyNum;

    private UILabel m_CostNum;

    private UILabel m_Info;

    private UILabel m_LevelLimit;

    private UILabel m_ComName;

    private int Flag;

    private void InitInspector()
    {
        AttributeList attrList = base.transform.GetComponent<AttributeList>();
        var lstGameObj = attrList.m_lstGameObj;
        this.m_ShowItem = base.CheckAndAddComp<UIItemCtrl>(lstGameObj[0], true, null);
        this.m_KeyBoard = base.CheckAndAddComp<KeyBoardUI>(lstGameObj[1], true, null);
        var lstLabel = attrList.m_lstLabel;
        this.m_BuyNum = lstLabel[0];
        this.m_CostNum = lstLabel[1];
        this.m_Info = lstLabel[2];
        this.m_LevelLimit = lstLabel[3];
        this.m_ComName = lstLabel[4];
        attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.CancelBtnOnClick)));
        attrList.m_lstUIButton[1].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnItemCountBtnClick)));
        attrList.m_lstUIButton[2].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.SubNum)));
        attrList.m_lstUIButton[3].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.AddNum)));
        attrList.m_lstUIButton[4].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.ConfirmBtnOnClick)));
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateShopValue, new Action<int>(this.UpdateValue));
    }

    public override void OnDisable()
    {
        // Unregisters with a new delegate for the same method, which matches the one registered in
        // OnEnable.
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateShopValue, new Action<int>(this.UpdateValue));
    }

    public override void Awake()
    {
        this.InitInspector();
        this.InitFireItem();
        this.InitComInfo();
        this.UpdateValue(1);
        this.OnEnable();
    }

    public void InitComInfo()
    {
        FB_CommonItem dataById = FB_CommonItemProvider.Instance.GetDataById(this.ShowItemId);
        if (dataById == null)
        {
            return;
        }
        this.m_LevelLimit.text = StrDictionary.GetClientDictionaryString(1671031, Array.Empty<object>());
        this.m_ComName.text = dataById.Name;
        UIManager.SetLabel(this.m_Info, this.GetPopItemSummaryContent(dataById));
    }

    private string GetPopItemSummaryContent(FB_CommonItem select_item)
    {
        // Swaps one colour tag, and turns both "#r" and the two-character sequence backslash-n
        // into real line breaks.
        return select_item.Tips.Replace("[43596b]", "[C4C4C4]").Replace("#r", "\n").Replace("\\n", "\n");
    }

    /// <summary>
    /// Takes Num as given, without the 1..MAX_NUM bounds that AddNum and SubNum apply.
    /// </summary>
    public void UpdateValue(int Num)
    {
        this.m_Num = Num;
        this.UpdateNum();
    }

    public void InitFireItem()
    {
        CItem citem = new CItem();
        citem.ItemShowGetPath = false;
        citem.ItemId = this.ShowItemId;
        this.m_ShowItem.ChangeItem(citem);
        this.m_ShowItem.m_ShowGetPath = false;
    }

    public void AddNum()
    {
        if (this.m_Num >= this.MAX_NUM)
        {
            return;
        }
        this.m_Num++;
        this.UpdateNum();
    }

    public void UpdateNum()
    {
        // The count label is updated even when config 2300 is missing; only the cost label is then
        // left stale. For example, with Param 10 and a count of 3 the cost is 30, and with a
        // balance of 25 it shows "[FF5D6BFF]30" instead.
        FB_ClientConfig dataById = FB_ClientConfigProvider.Instance.GetDataById(2300L);
        this.m_BuyNum.text = this.m_Num.ToString();
        if (dataById == null)
        {
            return;
        }
        if (GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao() >= dataById.Param * this.m_Num)
        {
            this.m_CostNum.text = (dataById.Param * this.m_Num).ToString();
        }
        else
        {
            StringBuilder bd = MyStrBuilder.Get();
            bd.Append("[FF5D6BFF]");
            bd.Append(dataById.Param * this.m_Num);
            string costText = bd.ToString();
            MyStrBuilder.Recycle(bd);
            this.m_CostNum.text = costText;
        }
    }

    public void SubNum()
    {
        if (this.m_Num <= 1)
        {
            return;
        }
        this.m_Num--;
        this.UpdateNum();
    }

    public void ConfirmBtnOnClick()
    {
        FB_ClientConfig dataById = FB_ClientConfigProvider.Instance.GetDataById(2300L);
        if (dataById == null)
        {
            return;
        }
        // The event is fired before the balance check, so it goes out even when the player cannot
        // afford the count.
        CEventManager.Instance.FireEvent<int>(EEventType.Event_SetBuyFireWorks, this.m_Num, null);
        if (GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao() < dataById.Param * this.m_Num)
        {
            UIManager.ShowUI(281, null, new object[0]);
        }
        UIManager.CloseUI(342, true, false, null, new object[0]);
    }

    public void OnItemCountBtnClick()
    {
        if (!this.m_KeyBoard.gameObject.activeSelf)
        {
            this.m_KeyBoard.gameObject.SetActive(true);
            // The keypad accepts 1 to 999, wider than the 99 cap of the plus button.
            this.m_KeyBoard.SetMaxMinNum(999, 1);
            GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        }
    }

    public void CancelBtnOnClick()
    {
        UIManager.CloseUI(342, true, false, null, new object[0]);
    }

    /// <summary>
    /// Purchase count, starting at 1.
    /// </summary>
    private int m_Num = 1;

    private int MAX_NUM = 99;

    private int COSTNUM = 10;

    private int ShowItemId = 160000044;
}
