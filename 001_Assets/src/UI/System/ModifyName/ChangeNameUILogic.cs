/*
 * Runs the rename window: it binds its widgets in Awake, decides whether this rename is free, and
 * shows either a free notice or the required rename item. The OK button stays in its disabled form
 * until the input has changed and the rename is free or payable; clicking it checks the name
 * locally, opens a confirm box, and on confirmation sends CG_ChangeName_Ask. The free rule (level
 * below 300 with the random name mission flag unset, or a current name ending in '#') is computed
 * separately in Init, UpdateBtn and OnOKBtnClick, so changing it means changing all three.
 */
using Games.GlobeDefine;
using Games.Item;
using GameMessageHandler;
using Shark;
using UnityEngine;

public class ChangeNameUILogic : ComponentBase
{
    public UILabel NameLabel;
    public GameObject FreePanel;
    public UILabel FreeDesc;

    public UIInput NameInput;

    public UIItemCtrl ItemCtrl;
    public UIButton OKButton;
    public GameObject OKDisabledButton;
    /// <summary>
    /// Starts false and becomes true on the first input change; nothing here resets it, so the OK
    /// button stays disabled until the player edits the name.
    /// </summary>
    private bool m_IsCanUseName = false;
    public GameObject m_changeNameLabelRoot;

    private UICommonTitle m_title;

    public override void Awake()
    {
        this.SetAttributes();
        // Start is called directly here, so Init runs as part of Awake, after the widgets are
        // bound.
        Start();
    }

    void Start()
    {
        NameInput.defaultText = StrDictionary.GetClientDictionaryString(1672057);
        Init();
    }

    private void SetAttributes()
    {
        AttributeList attrList = GetAttrList();
        NameLabel = attrList.m_lstGameObj[0].GetComponent<UILabel>();

        FreePanel = attrList.m_lstGameObj[1];
        FreeDesc = attrList.m_lstGameObj[2].GetComponent<UILabel>();

        NameInput = attrList.m_lstGameObj[3].GetComponent<UIInput>();
        NameInput.onChange.Add(new EventDelegate(OnNameChange));

        ItemCtrl = CheckAndAddComp<UIItemCtrl>(attrList.m_lstGameObj[4], true);

        OKButton = attrList.m_lstGameObj[5].GetComponent<UIButton>();
        OKDisabledButton = attrList.m_lstGameObj[6];

        m_changeNameLabelRoot = attrList.m_lstGameObj[7];

        m_title = CheckAndAddComp<UICommonTitle>(attrList.m_lstGameObj[8], true);
        // The title's close button calls OnClickCloseBtn; the OK object's click is set by
        // assignment, replacing any earlier handler.
        m_title.Init(UIInfo.ChangeNameInfo, true, false, MONEYTYPE.COLOR_DIAMOND, MONEYTYPE.COLOR_ALLGOLD, MONEYTYPE.COLOR_GOLD, MONEYTYPE.COLOR_NULL);
        m_title.closeCallBack = OnClickCloseBtn;
        UIEventListener.Get(attrList.m_lstGameObj[5]).onClick = OnOKBtnClick;

        //cache 和频道界面统一
        NameInput.GetComponent<UIButton>().onClick.Add(new EventDelegate(InputClick));
    }

    void OnClickCloseBtn()
    {
        UIManager.AddCacheUIInfo(0);
    }

    public void OnNameChange()
    {
        m_IsCanUseName = true;
        UpdateBtn();
    }
    void InputClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(ESoundList.SoundWidget);
    }

    public void OnOKBtnClick(GameObject go)
    {
        // The name is read from the label bound at index 0, not from the input's value.
        string newName = NameLabel.text;
        if (m_IsCanUseName == false)
        {
            return;
        }
        if (newName == GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.RoleName)
        {
            MessageTipManager.ShowTips(EMessageTips.NameChangeTheSame);
            return;
        }
        if (newName.Contains("[") || newName.Contains("]"))
        {
            MessageTipManager.ShowTips(EMessageTips.NameChangeError);
            return;
        }

        // Names that parse fully as an int, such as 123 or -5, are rejected; names mixing letters
        // and digits pass this check.
        int tempInt = 0;
        if(int.TryParse(newName,out tempInt))
        {
            MessageTipManager.ShowTips(EMessageTips.NameChangeTheType);
            return;
        }

        if(!UITool.CanUseName(newName))
        {
            MessageTipManager.ShowTips(EMessageTips.NameChangeError);
            return;
        }

        string oldName = GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.RoleName;
        // Example: a level 120 player with the flag unset renames for free; at level 300 the
        // rename is free only if the old name ends with '#'.
        bool isFree = GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.Level < 300 && !GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.EMissionFlagId_RandomName);
        if (oldName.Length > 0)
        {
            if (oldName[oldName.Length - 1].Equals('#'))
            {
                isFree = true;
            }
        }

        // A paid rename needs at least one change-name item in the backpack; the item is not
        // consumed here.
        if (!isFree && GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(ItemConstId.ITEM_CHANGE_NAME_ID) <= 0)//@refactor
        {
            //背包中没有变身名字卡了
            MessageTipManager.ShowTips(EMessageTips.NameChangeNoItem);
            return;
        }

        // newName is passed as the box's parameter object and comes back to ChangeNameAsk when the
        // player confirms.
        MessageBoxLogic.OpenOKCancelBox(
                        StrDictionary.GetClientDictionaryString(48105, newName),
                        null,
                        ChangeNameAsk,
                        null,
                        newName,
                        customOk: StrDictionary.GetClientDictionaryString(1990001),
                        customCancel: StrDictionary.GetClientDictionaryString(1990002));
    }

    private void ChangeNameAsk(object o)
    {
        CG_ChangeName_Ask ml = new CG_ChangeName_Ask();
        // ToString turns the passed object back into the name string.
        ml.Name = o.ToString();
        NetworkSystem.Instance.SendMessage(ml);
    }

    public void OnCloseBtnClick()
    {
        UIManager.CloseUI(UIInfo.ChangeNameInfo);
    }

    private void Init()
    {
        string oldName = GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.RoleName;

        bool isFree = GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.Level < 300 && !GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.EMissionFlagId_RandomName);
        if (oldName.Length > 0)
        {
            if(oldName[oldName.Length - 1].Equals('#'))
            {
                isFree = true;
            }
        }

        FreePanel.SetActive(isFree);
        ItemCtrl.gameObject.SetActive(!isFree);
        if (isFree)
        {
            // Free renames move the label root down 45 units; the paid layout keeps it at the
            // origin, next to the item display.
            m_changeNameLabelRoot.transform.localPosition = new Vector3(0, -45, 0);
        }
        else
        {
            m_changeNameLabelRoot.transform.localPosition = Vector3.zero;
        }

        // The '#' suffix is checked first, so such names get dictionary text 48104 even though
        // isFree is also true; other free cases get 48102.
        if (oldName.Length > 0 && oldName[oldName.Length - 1].Equals('#'))
        {
            UIManager.SetLabel(FreeDesc, ChatTool.SetTextColor(ColorManager.UITextColor[0], StrDictionary.GetClientDictionaryString(48104)));
        }
        else
        if (isFree)
        {
            UIManager.SetLabel(FreeDesc, ChatTool.SetTextColor(ColorManager.UITextColor[0], StrDictionary.GetClientDictionaryString(48102)));
        }
        else
        {
            int nBindItem = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(ItemConstId.ITEM_CHANGE_NAME_ID);
            // Reuses the control's existing item when present, cleaned up before the id and owned
            // count are written, with a needed count of 1.
            CItem item = ItemCtrl.Item;
            if (item == null)
            {
                item = new CItem();
            }
            item.CleanUp();
            item.ItemId = ItemConstId.ITEM_CHANGE_NAME_ID;
            item.ItemCount = nBindItem;
            ItemCtrl.SetNeedCount(1);
            ItemCtrl.ChangeItem(item, Utils.GetBitNumOfItemShowTypeList(2401));
            ItemCtrl.SetBtnOnClickNoneBtn();
        }
        UpdateBtn();
    }

    //的确是这么苟逼的算法，只是为了同不改名字时候的加的名字后面的#来判断。
    private void UpdateBtn()
    {
        // Enabled only when the input has changed and the rename is free or at least one
        // change-name item is owned; exactly one of the two OK objects is active afterwards.
        bool isCanUseName = true;
        if (m_IsCanUseName == false)
        {
            isCanUseName = false;
        }
        else
        {
            string oldName = GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.RoleName;
            bool isFree = GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.Level < 300 && !GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.EMissionFlagId_RandomName);
            if (oldName.Length > 0)
            {
                if (oldName[oldName.Length - 1].Equals('#'))
                {
                    isFree = true;
                }
            }
            if (!isFree && GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(ItemConstId.ITEM_CHANGE_NAME_ID) <= 0)//@refactor
            {
                isCanUseName = false;
            }
        }
        OKButton.gameObject.SetActive(isCanUseName);
        OKDisabledButton.SetActive(!isCanUseName);
    }
}
