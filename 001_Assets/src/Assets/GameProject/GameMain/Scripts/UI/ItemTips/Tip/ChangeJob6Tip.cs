/*
 * Shows a tip for one job-change entry and lets the player ask to unlock it. An event carrying an
 * item id drives Init. Init switches between the finished and locked panels, fills the name,
 * attribute rows and required-item cost from the tables and backpack, and records in isShowEffect
 * whether the player already holds enough items. A timer created in Awake calls SetEffectPrs,
 * which shows the button effect only if Init has set that flag. The unlock button either sends the
 * request at once or first asks the player to confirm a money cost; the close button, a sent
 * request and a failed money check all end in OnCloseTip, which acts only while vCurTab holds a
 * row.
 */
using System;
using System.Collections.Generic;
using Games.Item;
using Shark;
using System.Text;
using UnityEngine;

public class ChangeJob6Tip : ComponentBase
{
    UnityEngine.GameObject m_CommonPanel;
    UnityEngine.GameObject m_FinishedPanel;
    UnityEngine.GameObject m_AttrList;
    UnityEngine.GameObject m_NeedInfo;
    UnityEngine.GameObject m_Btn;
    UnityEngine.GameObject m_BtnEffect;

    UIItemCtrl vItemCtrl;
    UILabel m_NameLabel;
    UILabel m_NeedItem;

    /// <summary>
    /// NGUI colour prefixes. Red is closed with "[-]" in the count text; the tip line leaves its
    /// colour open for the whole line.
    /// </summary>
    string Red = "[ff5d6b]";
    string Green = "[5FFFB9]";
    FB_ChangeJob6ItemBase vCurTab;
    /// <summary>
    /// Handle of the effect timer. -1 means none has been created, and Awake creates one only while
    /// it is still -1.
    /// </summary>
    int m_TimeId = -1;
    /// <summary>
    /// Money shortfall worked out by the unlock button. SendChangeJob6Message checks money only
    /// when this is above zero.
    /// </summary>
    int m_NeedMoney = -1;

    ChangeJobData ChangeJobData { get { return GameManager.gameManager.PlayerDataPool.ChangeJobData; } }

    /// <summary>
    /// Set by Init when the backpack holds enough of the required item, and read by the timer
    /// callback.
    /// </summary>
    bool isShowEffect = false;
    public override void Awake()
    {
        AttributeList attrList = GetAttrList();
        List<GameObject> objList = attrList.m_lstGameObj;
        m_CommonPanel = objList[0];
        m_FinishedPanel = objList[1];
        m_AttrList = objList[2];
        m_NeedInfo = objList[3];
        m_Btn = objList[4];
        m_BtnEffect = objList[5];
        // Slots 0 to 8 of the attribute list must be filled in this order. Slot 8 is added as a
        // child of the effect object, which stays hidden until SetEffectPrs shows it.
        NGUITools.AddChild(m_BtnEffect, objList[8], true);
        m_BtnEffect.SetActive(false);
        vItemCtrl = this.CheckAndAddComp<UIItemCtrl>(objList[6], true);
        List<UILabel> labelList = attrList.m_lstLabel;

        m_NameLabel = labelList[0];
        m_NeedItem = labelList[1];

        UIEventListener.Get(m_Btn).onClick = OnUnLockBtnLick;
        UIEventListener.Get(objList[7]).onClick = OnClickClose;
        // Called by hand so that the Init handler is registered as soon as the component wakes.
        OnEnable();

        if (m_TimeId < 0)
        {
            // The callback does nothing unless Init has already set isShowEffect by the time the
            // timer calls it.
            m_TimeId = TimerManager.Inst.CreateTimer(0.2f, 0, 1, false, SetEffectPrs,null, null, null);
        }
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int, Vector3>(EEventType.Event_InitChangeJob6Tips, Init);
    }

    public override void OnDisable()
    {
        // Pairs with OnEnable so a disabled tip no longer reacts to the init event.
        CEventManager.Instance.UnRegisterEvent<int, Vector3>(EEventType.Event_InitChangeJob6Tips, Init);
        TimerManager.Inst.RemoveTimer(m_TimeId);
    }

    void Init(int nItemId, Vector3 Pos)
    {
        // Panel visibility is set before the table lookup, so it depends only on the unlock state
        // of the id.
        if (ChangeJobData.IsUnLockChangeJob6ById(nItemId))
        {
            m_CommonPanel.SetActive(false);
            m_FinishedPanel.SetActive(true);
            m_Btn.SetActive(false);
            m_NeedInfo.SetActive(false);
        }
        else
        {
            m_CommonPanel.SetActive(true);
            m_FinishedPanel.SetActive(false);
            m_Btn.SetActive(true);
            m_NeedInfo.SetActive(true);
        }

        vCurTab = FB_ChangeJob6ItemBaseProvider.Instance.GetDataById(nItemId);
        // With no row there is nothing to show, so filling stops here.
        if (vCurTab == null)
        {
            OnCloseTip();
            return;
        }

        m_NameLabel.text = vCurTab.Name;
        Transform parentTransform = m_AttrList.transform;

        // Attribute i fills child i of m_AttrList, so the prefab needs at least AttrIdListLength
        // children; children beyond that keep their earlier text.
        for (int i = 0; i < vCurTab.AttrIdListLength; i++)
        {
            string valueTxt = UIManager.GetAttrValueTxt(vCurTab.GetAttrValueList(i), (EPropertyType)vCurTab.GetAttrIdList(i));
            string nameTxt = StrDictionary.GetClientDictionaryString(vCurTab.GetAttrIdList(i));
            Transform trans = parentTransform.GetChild(i);
            trans.Find("Name").GetComponent<UILabel>().text = nameTxt;
            trans.Find("Value").GetComponent<UILabel>().text = valueTxt;
        }

        FB_CommonItem commonItemTab = FB_CommonItemProvider.Instance.GetDataById(vCurTab.ItemId);
        // Without a common-item row, the cost texts and isShowEffect keep the values from the
        // previous Init.
        if (commonItemTab == null)
            return;

        int itemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(vCurTab.ItemId);
        int needShowTypeBitNum = Utils.GetBitNumOfItemShowTypeList(7201);
        
        CItem vData = new CItem();
        vData.ItemId = vCurTab.ItemId;
        vData.ItemShowGetPath = true;
        vItemCtrl.ChangeItem(vData, needShowTypeBitNum);
        vItemCtrl.SetBtnOnClickNoneBtn();
        vItemCtrl.m_AddSprite.SetActive(itemCount < vCurTab.ItemCount);
        string itemCountTxt = string.Empty;

        // Example: holding 5 of 5 gives a green tip and "5/5"; holding 2 of 5 gives a red tip and
        // "[ff5d6b]2[-]/5", where only the owned count is red.
        if (itemCount >= vCurTab.ItemCount)
        {
            // Each pooled builder goes back through Recycle right after ToString and is not
            // touched again.
            StringBuilder vBuilder = MyStrBuilder.Get();
            vBuilder.Append(Green);
            vBuilder.Append(StrDictionary.GetClientDictionaryString(98311, commonItemTab.Name, itemCount.ToString(), vCurTab.ItemCount.ToString()));
            string tips = vBuilder.ToString();
            MyStrBuilder.Recycle(vBuilder);
            m_NeedItem.text = tips;

            vBuilder = MyStrBuilder.Get();
            vBuilder.Append(itemCount);
            vBuilder.Append("/");
            vBuilder.Append(vCurTab.ItemCount);
            string costText = vBuilder.ToString();
            MyStrBuilder.Recycle(vBuilder);
            itemCountTxt = costText;
        }
        else
        {
            StringBuilder vBuilder = MyStrBuilder.Get();
            vBuilder.Append(Red);
            vBuilder.Append(StrDictionary.GetClientDictionaryString(98311, commonItemTab.Name, itemCount.ToString(), vCurTab.ItemCount.ToString()));
            string tips = vBuilder.ToString();
            MyStrBuilder.Recycle(vBuilder);
            m_NeedItem.text = tips;

            vBuilder = MyStrBuilder.Get();
            vBuilder.Append(Red);
            vBuilder.Append(itemCount);
            vBuilder.Append("[-]");
            vBuilder.Append("/");
            vBuilder.Append(vCurTab.ItemCount);
            string costText = vBuilder.ToString();
            MyStrBuilder.Recycle(vBuilder);
            itemCountTxt = costText;
        }

        isShowEffect = itemCount >= vCurTab.ItemCount;

        // The count label is looked up by path and written only when the item prefab has it.
        var countLabelTr = vItemCtrl.transform.Find("ItemCountTxt/label");
        if (countLabelTr != null)
        {
            countLabelTr.gameObject.SetActive(true);
            countLabelTr.GetComponent<UILabel>().text = itemCountTxt;
        }
    }

    void SetEffectPrs(object o)
    {
        if (isShowEffect)
            m_BtnEffect.SetActive(true);
    }

    public void OnUnLockBtnLick(GameObject m_Go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        // Reset first so a shortfall from an earlier click cannot trigger the money check when the
        // items now suffice.
        m_NeedMoney = -1;
        if (vCurTab == null)
        {
            return;
        }

        FB_CommonItem commonItemTab = FB_CommonItemProvider.Instance.GetDataById(vCurTab.ItemId);
        if (commonItemTab == null)
            return;

        int itemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(vCurTab.ItemId);
        // With enough items the request goes out without a confirmation, and m_NeedMoney stays -1.
        if (itemCount >= vCurTab.ItemCount)
        {
            SendChangeJob6Message();
            return;
        }

        int unitPrice = ShopHelper.GetItemMoneyCost(vCurTab.ItemId, 1);
        // Example: need 5, own 2, unit price 30 gives 90. The confirmation box calls
        // SendChangeJob6Message if the player accepts.
        m_NeedMoney = (vCurTab.ItemCount - itemCount) * unitPrice;
        MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(98317, commonItemTab.Name, m_NeedMoney), null , SendChangeJob6Message);

    }

    void SendChangeJob6Message()
    {
        // If the player has less of money type 1 than the shortfall, UI 281 opens and the tip
        // closes without sending.
        if(m_NeedMoney > 0 && GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(1) < m_NeedMoney)
        {
            UIManager.ShowUI(281);
            OnCloseTip();
            return;
        }
        CG_ChangeJobSixRequest_Ask ask = new CG_ChangeJobSixRequest_Ask();
        ask.Type = 1; //解锁神节奇点转职
        // Index is the loaded row's Id, so vCurTab must be set; OnUnLockBtnLick checks this before
        // either path reaches here.
        ask.Index = vCurTab.Id;
        NetworkSystem.Instance.SendMessage(ask);
        OnCloseTip();
    }

    void OnClickClose(GameObject m_Go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        OnCloseTip();
    }

    void OnCloseTip()
    {
        if (vCurTab == null)
        {
            return;
        }
        // Listeners get the row Id of the tip being closed.
        CEventManager.Instance.FireEvent<int>(EEventType.Event_CloseSelectChangeJob6Tips, vCurTab.Id);
        m_Btn.SetActive(false);
        UIManager.CloseUI(611);
    }

}
