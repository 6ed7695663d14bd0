/*
 * Drives the tip panel for one HunGe slot, keyed by its id. Init runs on Event_InitHunGeTips. It
 * shows the unlocked layout or the cost layout based on the slot's bit in the HunGe mission data,
 * fills attribute rows and cost labels from FB_HunGeBase, and records whether the button glow is
 * wanted. A one-shot timer created in Awake calls SetEffectPrs, which shows the glow. OnClickOpen
 * checks that the previous slot is open and the cost is met, then sends CG_OpenHunGe_Ask. Both the
 * open path and the close path end in OnClickClose, which fires refresh events and closes the UI.
 */
using System;
using UnityEngine;
using Shark;

public class HunGeTips : ComponentBase
{
    private GameObject m_AttrList = null; //属性列表
    private GameObject m_Btn = null;//开启按钮

    private UILabel m_NeedItem = null; //需要道具
    private UILabel m_NeedExp = null; //需要真气
    private UILabel m_Label = null;
    private GameObject m_NeedInfo = null; //要消耗的列表

    private UILabel m_NameLabel = null;
    private GameObject m_MyPanel;
    private GameObject m_MyPanel2;
    private int nId = 0;

    UIItemCtrl vItemCtrl = null;
    const string Red = "[ff5d6b]";
    const string Green = "[5fffb9]";

    const int nMustItemId = 105101009;//魂晶id
    Shark.FB_HunGeBase vCurTab = null;
    private int m_BitNum;//显示图标需要的数值
    GameObject m_BtnEffectPrs;//发光特效容器
    int m_TimeId = -1;
    bool isShowEffect = false;
    public override void Awake()
    {
   
        m_AttrList = transform.Find("Scene/AttrInfo/AttrList").gameObject;
        m_Btn = transform.Find("Scene/Btn").gameObject;
        m_NeedInfo = transform.Find("Scene/NeedInfo").gameObject;
        m_MyPanel = transform.Find("Scene").gameObject;
        m_MyPanel2 = transform.Find("Scene/Bg (1)").gameObject;

        m_BitNum = Utils.GetBitNumOfItemShowTypeList((int)EItemShowType.EIST_Model);
        AttributeList attrList = GetAttrList();

        m_NeedItem = attrList.m_lstLabel[0];
        m_NeedExp = attrList.m_lstLabel[1];
        m_Label = attrList.m_lstLabel[2];
        m_NameLabel = attrList.m_lstLabel[3];
        m_BtnEffectPrs = attrList.m_lstGameObj[1];
        // The glow prefab is added as a child of the container, and the container stays hidden. In
        // this class only SetEffectPrs turns it back on.
        NGUITools.AddChild(m_BtnEffectPrs, attrList.m_lstGameObj[2]);
        m_BtnEffectPrs.SetActive(false);
        vItemCtrl = CheckAndAddComp<UIItemCtrl>(attrList.m_lstGameObj[0]);


        attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickOpen));
        attrList.m_lstUIButton[1].onClick.Add(new EventDelegate(OnClickClose));

        OnEnable();
        // The guard keeps Awake from creating a second timer while m_TimeId still holds an id.
        // OnDisable removes the timer but does not reset m_TimeId.
        if (m_TimeId < 0)
        {
            m_TimeId = TimerManager.Inst.CreateTimer(0.2f, 0f, 1, false, SetEffectPrs);
        }
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int, Vector3>(EEventType.Event_InitHunGeTips, Init);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int, Vector3>(EEventType.Event_InitHunGeTips, Init);
        TimerManager.Inst.RemoveTimer(m_TimeId);
    }

    public void Init(int nHunGeId, Vector3 Pos)
    {
        EffectManager.Instance.CreateEffect("UIEffect/BG_UI_lingqu_tip_01", m_Btn, 0, "BG_FirstEffect");
        m_Label.text = StrDictionary.GetClientDictionaryString(98110);
        nId = nHunGeId;
        // Slot n is stored in bit n-1. For example, id 3 reads bit 2, and a set bit means the slot
        // is already open, so the open button and the cost list are hidden.
        if (BitOperator.GetBitFlag(GameManager.gameManager.MissionManager.Missions.GetMissionDataById((int)EMissionDataId.MissionDataId_HunGeType)
            , (int)nHunGeId - 1))
        {
            m_MyPanel.transform.localPosition = new Vector3(-25, -17);
            m_MyPanel2.SetActive(true);
            m_Btn.SetActive(false);
            m_NeedInfo.SetActive(false);
        }
        else
        {
            m_MyPanel2.SetActive(false);
            m_Btn.SetActive(true);
            m_NeedInfo.SetActive(true);
        }
        Shark.FB_HunGeBase data = Shark.FB_HunGeBaseProvider.Instance.GetDataById(nId);
        vCurTab = data;
        // vCurTab is assigned before this check, so it can be null after an unknown id. The UI is
        // closed here so that the code below never dereferences null data.
        if (data == null)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateChangeJob4RedPoint);
            UIManager.CloseUI(UIInfo.HunGeTips);//关闭防止报错
            return;
        }
        //初始化属性信息
        Transform temTr = this.m_AttrList.transform;
        // This relies on AttrList having at least AttrIdListLength children laid out in table
        // order, each with "Name" and "Value" labels.
        for (int i = 0; i < data.AttrIdListLength; i++)
        {
            Transform tran = temTr.GetChild(i);
            string txt = UIManager.GetAttrValueTxt(data.GetAttrValueList(i), (EPropertyType)data.GetAttrIdList(i), 0);

            string name = StrDictionary.GetClientDictionaryString(data.GetAttrIdList(i));
            tran.Find("Name").GetComponent<UILabel>().text = name;
            tran.Find("Value").GetComponent<UILabel>().text = txt;
        }
        // The flag becomes true when either the experience or the item count meets its
        // requirement, not only when both do. isShowEffect takes this combined value.
        bool m_bItemStatus = false;   //真气魂晶是否为满足状态true为已满足
        //初始化所需道具等级
        if (GameManager.gameManager.PlayerDataPool.AttrData.CurExp >= data.NeedExp)
        {
            m_NeedExp.text = Green + StrDictionary.GetClientDictionaryString(98117, Utils.GetExpString(GameManager.gameManager.PlayerDataPool.AttrData.CurExp), Utils.GetExpString(data.NeedExp));
            m_bItemStatus = true;
        }
        else
        {
            m_NeedExp.text = Red + StrDictionary.GetClientDictionaryString(98117, Utils.GetExpString(GameManager.gameManager.PlayerDataPool.AttrData.CurExp), Utils.GetExpString(data.NeedExp));
        }
        int itemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(data.NeedItemId);
        if (itemCount >= data.NeedItemCount)
        {
            m_NeedItem.text = Green + StrDictionary.GetClientDictionaryString(98116, itemCount.ToString(), data.NeedItemCount.ToString());
            m_bItemStatus = true;

        }
        else
        {
            m_NeedItem.text = Red + StrDictionary.GetClientDictionaryString(98116, itemCount.ToString(), data.NeedItemCount.ToString());
        }
        isShowEffect = m_bItemStatus; //成就地址是否需要特效
        m_NameLabel.text = data.Name;
        Games.Item.CItem NeedItem = new Games.Item.CItem();
        NeedItem.ItemId = data.NeedItemId;
        NeedItem.ItemShowGetPath = true;
        NeedItem.ItemCount = itemCount;
        vItemCtrl.SetNeedCount(data.NeedItemCount);
        vItemCtrl.ChangeItem(NeedItem, m_BitNum);
        vItemCtrl.SetBtnOnClickNoneBtn();
        vItemCtrl.m_ShowGetPath = true;
    }

    public void OnClickOpen()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1.0f);
        // Id 1 has no predecessor. Any other id requires bit nId-2, which is the previous slot's
        // flag under the n-1 mapping used in Init.
        if (nId == 1 || BitOperator.GetBitFlag(GameManager.gameManager.MissionManager.Missions.GetMissionDataById((int)EMissionDataId.MissionDataId_HunGeType)
            , nId - 2))
        { //如果传入的为1 或者找到已开启的成就位置为nId-1,则检测当前成就消耗
            // Enough items sends the request directly. Without enough items but with enough
            // experience, a confirmation box leads to SrueOpen, which sends the same request.
            // Without either, tip 98112 is shown.
            if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(vCurTab.NeedItemId) >= vCurTab.NeedItemCount)
            {
                Shark.CG_OpenHunGe_Ask vAsk = new Shark.CG_OpenHunGe_Ask();
                vAsk.Type = 1;
                Shark.NetworkSystem.Instance.SendMessage(vAsk);
                OnClickClose();
            }
            else
            {
                if (GameManager.gameManager.PlayerDataPool.AttrData.CurExp >= vCurTab.NeedExp)
                {
                    MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(98118), null,SrueOpen);
                }
                else
                {
                    MessageTipManager.ShowTips(98112);
                }
            }
        }
        else
        {
            // This finds the lowest clear bit, which is the first slot not yet open. If every bit
            // below HunGeType_MaxCount is set, the index equals that count.
            int nMaxHunGeType = 0;
            for (; nMaxHunGeType < (int)EHunGeType.HunGeType_MaxCount; ++nMaxHunGeType)
            {
                if (!BitOperator.GetBitFlag(GameManager.gameManager.MissionManager.Missions.GetMissionDataById((int)EMissionDataId.MissionDataId_HunGeType), nMaxHunGeType))
                {
                    break;
                }
            }

            // Bit index k maps to table id k+1. The tip names the slot the player has to open
            // first, and nothing is shown if that id has no row.
            Shark.FB_HunGeBase curTab = Shark.FB_HunGeBaseProvider.Instance.GetDataById(nMaxHunGeType + 1);
            if (curTab == null)
            {
                return;
            }
            MessageTipManager.ShowTips(98111, curTab.Name);
        }
    }

    private void SrueOpen(System.Object param)
    {
        Shark.CG_OpenHunGe_Ask vAsk = new Shark.CG_OpenHunGe_Ask();//转职发送数据
        vAsk.Type = 1;
        Shark.NetworkSystem.Instance.SendMessage(vAsk);
        OnClickClose();
    }
    public void OnClickClose()
    {
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateChangeJob4RedPoint);
        CEventManager.Instance.FireEvent<int>(EEventType.Event_CloseSelectHunGe,nId);//通知选择体质界面关闭闪动框，选中魂格界面打开闪动框
        m_Btn.SetActive(false);
        // The panel is closed by the number 329 here, while Init closes it by UIInfo.HunGeTips.
        UIManager.CloseUI(329);//关闭防止报错
    }
    /// <summary>
    /// This is the timer callback. The argument is ignored, and the glow is only turned on, never
    /// off, depending on the value Init last stored.
    /// </summary>
    private void SetEffectPrs(System.Object o)
    {
        if (isShowEffect)
        {
            m_BtnEffectPrs.SetActive(true);
        }

    }
}
