/*
 * Shows the learned skill in one slot of a war pet, with its current and next-level descriptions
 * and the upgrade cost, and sends level-up and forget requests. Init stores the pet guid and slot
 * index and calls UpdatePanel. UpdatePanel looks up the skill and its level through WarPetData,
 * then reads the level-up table. While enabled, the panel listens for Event_UpdateSkillLevelUp,
 * whose handler refreshes it and plays upgrade effects. Disabling removes that listener and the
 * "jnpy" effects. Forgetting a skill goes through a confirmation sub-panel with an optional gold
 * toggle.
 */
using UnityEngine;
using Shark;
using Games.Item;

public class WarPetSkillLevelUpPanel : ComponentBase
{

    private UISprite m_SkillIcon;
    private UILabel m_SkillName;
    private UILabel m_CurSkillDesc;
    private UILabel m_NextSkillDesc;
	private GameObject m_SquareItem;
	private GameObject m_CanNotLevelBtn;
	private GameObject m_MaxIcon;
    private GameObject m_Desc2;
    private GameObject m_ForgetPanel;
    private GameObject m_UseGoldState;
    private GameObject m_LevelUpBtn;
    private GameObject m_ItemBg;
    private GameObject m_Title;

    private long CurSelectWarPetIdGuid;
    private int CurSkillIndex;
    private int CurSkillTabId;
    private int m_BitNum;
	WarPetData WarPetData { get { return GameManager.gameManager.PlayerDataPool.WarPetData; } }

    private bool IsUseGold = false;

    /// <summary>
    /// Fields come from fixed positions in the attribute list, and index 7 is not read. The six
    /// buttons are wired in this order: level up, forget, two closes of the forget panel, the gold
    /// toggle, and confirm.
    /// </summary>
    public override void Awake()
    {
        AttributeList attrList = GetAttrList();
        m_SkillIcon = attrList.m_lstGameObj[0].GetComponent<UISprite>();
        m_SkillName = attrList.m_lstGameObj[1].GetComponent<UILabel>();
        m_CurSkillDesc = attrList.m_lstGameObj[2].GetComponent<UILabel>();
        m_NextSkillDesc = attrList.m_lstGameObj[3].GetComponent<UILabel>();
		m_SquareItem = attrList.m_lstGameObj[4];
		m_CanNotLevelBtn = attrList.m_lstGameObj[5];
		m_MaxIcon = attrList.m_lstGameObj[6];
        m_Desc2 = attrList.m_lstGameObj[8];
        m_ForgetPanel = attrList.m_lstGameObj[9];
        m_UseGoldState = attrList.m_lstGameObj[10];
        m_LevelUpBtn = attrList.m_lstGameObj[11];
        m_ItemBg = attrList.m_lstGameObj[12];
        m_Title = attrList.m_lstGameObj[13];

        attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnSkillLevelUpClick));
        attrList.m_lstUIButton[1].onClick.Add(new EventDelegate(OnForgetBtnClick));
        attrList.m_lstUIButton[2].onClick.Add(new EventDelegate(OnForgetBtnCloseClick));
        attrList.m_lstUIButton[3].onClick.Add(new EventDelegate(UseGoldClick));
        attrList.m_lstUIButton[4].onClick.Add(new EventDelegate(OnForgetBtnCloseClick));
        attrList.m_lstUIButton[5].onClick.Add(new EventDelegate(OnForgetOkBtnClick));
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(ItemShowType.MapChgHightLightTobBag);
        OnEnable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateSkillLevelUp, UpdatePanelEvent);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateSkillLevelUp, UpdatePanelEvent);
        EffectManager.Instance.RemoveByGroupName("jnpy");
    }
    public void Init(long guid,int index)
    {
        CurSelectWarPetIdGuid = guid;
        CurSkillIndex = index;
        UpdatePanel();
    }

    public void UpdatePanel()
    {
        // Skips the refresh while the panel is hidden, so an event arriving then changes nothing
        // until Init or a later event runs the refresh again.
        if (!gameObject.activeSelf)
            return;
        int level = this.WarPetData.GetWarPetSkillLevelByIndex(CurSelectWarPetIdGuid, CurSkillIndex);
        int skillTabId = this.WarPetData.GetWarPetSkillTabIdByIndex(CurSelectWarPetIdGuid, CurSkillIndex);
        CurSkillTabId = skillTabId;

        FB_WarPetSkill skillData = FB_WarPetSkillProvider.Instance.GetDataById(skillTabId);

        UIManager.SetSkillIcon(m_SkillIcon, skillData.Icon, 0);

        System.Text.StringBuilder sb = MyStrBuilder.Get();
        string strSkillName = sb.Append(skillData.Name).Append("  Lv.").Append(level).ToString();
        MyStrBuilder.Recycle(sb);
        UIManager.SetLabel(m_SkillName, strSkillName);

		// The can-not button starts hidden on every refresh. Only the max-level branch or a lack
		// of cost items turns it back on.
		m_CanNotLevelBtn.SetActive(false);

        // At max level there is no next row to look up, so the cost, next description and level-up
        // button are hidden.
        if (level >= skillData.MaxLevel)
        {
            m_MaxIcon.SetActive(true);
            m_Desc2.SetActive(false);
            m_SquareItem.SetActive(false);
            m_CanNotLevelBtn.SetActive(true);
            m_LevelUpBtn.SetActive(false);
            m_ItemBg.SetActive(false);
            m_Title.SetActive(false);
        }
        else
        {
            m_MaxIcon.SetActive(false);
            m_Desc2.SetActive(true);
            m_SquareItem.SetActive(true);
            m_LevelUpBtn.SetActive(true);
            m_ItemBg.SetActive(true);
            m_Title.SetActive(true);
            // Row ids are tabId * 1000 + level. For tab 12 at level 3, the next row is 12004, and
            // the current row read below is 12003.
            FB_WarPetSkillLevelUp data = FB_WarPetSkillLevelUpProvider.Instance.GetDataById(skillTabId * 1000 + level + 1);

			CItem item = new CItem();
			item.ItemId = data.CostItemId;

            UIItemCtrl itemCtrl = this.CheckAndAddComp<UIItemCtrl>(m_SquareItem, true, null);
            itemCtrl.ChangeItem(item, m_BitNum);
            itemCtrl.SetBtnOnClickNoneBtn();
			int ownCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(data.CostItemId);
			// With too few cost items, the level-up button is swapped for the can-not button and
			// the add sprite is shown.
			if (ownCount >= data.CostItemNum)
			{
				itemCtrl.m_AddSprite.SetActive(false);
				UIManager.SetLabel(itemCtrl.m_ItemCount, StrDictionary.GetClientDictionaryString(30008033, ownCount, data.CostItemNum));
			}
			else
			{
                m_CanNotLevelBtn.SetActive(true);
                m_LevelUpBtn.SetActive(false);
				itemCtrl.m_AddSprite.SetActive(true);
				UIManager.SetLabel(itemCtrl.m_ItemCount, StrDictionary.GetClientDictionaryString(30008034, ownCount, data.CostItemNum));
			}

            // Entries of -1 mean unused. One to three used entries pick the matching description
            // overload, and any other count leaves the text empty.
            int count = 0;
            for (int i = 0; i < data.DescParamListLength;i++ )
            {
                if (data.GetDescParamList(i) != -1)
                {
                    count++;
                }
            }
            string strContent = "";
            switch (count)
            {
                case 1:
                    strContent = StrDictionary.GetClientDictionaryString(skillData.SkillDesc, data.GetDescParamList(0));
                    break;
                case 2:
                    strContent = StrDictionary.GetClientDictionaryString(skillData.SkillDesc, data.GetDescParamList(0), data.GetDescParamList(1));
                    break;
                case 3:
                    strContent = StrDictionary.GetClientDictionaryString(skillData.SkillDesc, data.GetDescParamList(0), data.GetDescParamList(1), data.GetDescParamList(2));
                    break;

            }
            UIManager.SetLabel(m_NextSkillDesc, strContent);

			
        }
        // The current description is filled in both branches, so a row for the current level is
        // looked up even at max level.
        FB_WarPetSkillLevelUp dataCur = FB_WarPetSkillLevelUpProvider.Instance.GetDataById(skillTabId * 1000 + level);
        int curCount = 0;
        for (int i = 0; i < dataCur.DescParamListLength; i++)
        {
            if (dataCur.GetDescParamList(i) != -1)
            {
                curCount++;
            }
        }
        string curContent = "";
        switch (curCount)
        {
            case 1:
                curContent = StrDictionary.GetClientDictionaryString(skillData.SkillDesc, dataCur.GetDescParamList(0));
                break;
            case 2:
                curContent = StrDictionary.GetClientDictionaryString(skillData.SkillDesc, dataCur.GetDescParamList(0), dataCur.GetDescParamList(1));
                break;
            case 3:
                curContent = StrDictionary.GetClientDictionaryString(skillData.SkillDesc, dataCur.GetDescParamList(0), dataCur.GetDescParamList(1), dataCur.GetDescParamList(2));
                break;

        }
        UIManager.SetLabel(m_CurSkillDesc, curContent);
    }

    /// <summary>
    /// Effects are created only when the panel is active, which is the same case in which
    /// UpdatePanel did not skip. The "jnpy" group is removed in OnDisable.
    /// </summary>
    public void UpdatePanelEvent()
    {
        UpdatePanel();

        if (gameObject.activeSelf)
        {
            EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_ZC_jnpy_01", m_SkillIcon.gameObject, 0, "jnpy", 1000);
            EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_djshiyong_01_Tip", m_SquareItem, 0, "djshiyong", 1000);
        }
    }



    /// <summary>
    /// Refused for the pet matching ShowWarPetId. The panel stays open after sending and refreshes
    /// through UpdatePanelEvent when Event_UpdateSkillLevelUp fires.
    /// </summary>
    public void OnSkillLevelUpClick()
    {
        if (Singleton<ObjManager>.GetInstance().MainPlayer.ShowWarPetId == CurSelectWarPetIdGuid)
        {
            MessageTipManager.ShowTips(30008089);
            return;
        }
        CG_WarPetSkillLevelUp msg = new CG_WarPetSkillLevelUp();
        msg.Guid = CurSelectWarPetIdGuid;
        msg.SkillId = CurSkillTabId;
        msg.Component = CurSkillIndex;
        NetworkSystem.Instance.SendMessage(msg);
    }

    /// <summary>
    /// Uses the same shown-pet guard as level up, then only opens the confirmation sub-panel.
    /// Nothing is sent until OnForgetOkBtnClick runs.
    /// </summary>
    public void OnForgetBtnClick()
    {
        if (Singleton<ObjManager>.GetInstance().MainPlayer.ShowWarPetId == CurSelectWarPetIdGuid)
        {
            MessageTipManager.ShowTips(30008110);
            return;
        }
        m_ForgetPanel.SetActive(true);
    }

    public void OnForgetBtnCloseClick()
    {
        GameManager.Instance.SoundManager.PlaySoundEffect(22002, 1f);
        m_ForgetPanel.SetActive(false);
    }
    /// <summary>
    /// IsUseGold copies the toggle object's active state, so the two match after every click.
    /// </summary>
    public void UseGoldClick()
    {
        m_UseGoldState.SetActive(!m_UseGoldState.activeSelf);
        IsUseGold = m_UseGoldState.activeSelf;
    }
    /// <summary>
    /// With gold chosen, the request is blocked only when both the bound and the regular balance
    /// are below 200; either balance reaching 200 is enough. The forget request then sends
    /// IsUseGold as IsBindYuanBao, and both the sub-panel and this panel close.
    /// </summary>
    public void OnForgetOkBtnClick()
    {
        if (IsUseGold)
        {
            long huodongmoney = GameManager.gameManager.PlayerDataPool.Money.GetMoney_BindYuanBao();
            long xianchumoney = GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao();

            if (huodongmoney < 200 && xianchumoney < 200)
            {
                MessageTipManager.ShowTips(3103);
                return;
            }
        }
        CG_WarPetSkillForget msg = new CG_WarPetSkillForget();
        msg.Guid = CurSelectWarPetIdGuid;
        msg.SkillId = CurSkillTabId;
        msg.IsBindYuanBao = IsUseGold;
        NetworkSystem.Instance.SendMessage(msg);
        m_ForgetPanel.SetActive(false);
        gameObject.SetActive(false);
    }
}
