/*
 * Detail panel for the selected fitting item. Init reads the item's FittingBase row and shows the
 * name in quality color, an item icon, remaining days or a fixed text, the description, an
 * avatar-exp bonus and the unlock hint. It toggles buttons on the node's UnGet flag. The panel has
 * a browse mode and a dye mode: OnDyeClick enters dye mode and notifies the main logic, and
 * OnReturnClick goes back. A global event registered while enabled enters dye mode two frames
 * later. Init re-enters dye mode when the manager's status is already Dye.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Games.Item;
using Shark;

public class FittingDesc : ComponentBase
{
	private UILabel m_NameLabel;
	private UILabel m_TimeLabel;
	private UIButton m_ReturnFitBtn;
    private UIButton m_BtnDye;
	private UIButton m_BtnSaveColor;
	private UIButton m_BtnSave;
	private UILabel m_BtnSaveLabel;
	private UIButton m_BtnPath;
    private UILabel m_LabelUnLock;
    private UILabel m_AvatarExp;
    private GameObject m_UnLock;
    private GameObject m_Decompose;
    private UILabel m_DescLabel;

	private FittingMainLogic m_FittingMainLogic;
	private FittingNode m_FittingNode;

    private FB_FittingBase m_FittingBase;
	
	private UIItemCtrl m_ItemCtrl;

	/// <summary>
	/// Compared against the Unlock column of the FittingBase row. Item routes to the shop button,
	/// and the other values route to a text from GetUnLockLabel.
	/// </summary>
	private enum EFittingUnLockType
	{
		Dict         = 0, // 字典中
		Level        = 1, // 等级
		Realm        = 2, // 境界
		Mission      = 3, // 任务
        Item         = 4, // 物品
        MountRealm   = 5, // 坐骑
        WingRealm    = 6, // 翅膀
	}
	
	
	public override void Awake()
	{
		InitAttr();
        OnEnable();
	}

	/// <summary>
	/// Binds widgets by position from the prefab's attribute list: labels 0–5, buttons 0–4 and
	/// objects 0–2. Reordering them in the prefab rebinds these fields. The save and save-color
	/// buttons get no handler here.
	/// </summary>
	private void InitAttr()
	{

		AttributeList Attr = GetAttrList();
		m_NameLabel = Attr.m_lstLabel[0];
		m_TimeLabel = Attr.m_lstLabel[1];
		m_BtnSaveLabel = Attr.m_lstLabel[2];
	    m_LabelUnLock = Attr.m_lstLabel[3];
	    m_AvatarExp = Attr.m_lstLabel[4];
	    m_DescLabel = Attr.m_lstLabel[5];

        m_ReturnFitBtn = Attr.m_lstUIButton[0];
		m_BtnDye = Attr.m_lstUIButton[1];
		m_BtnSaveColor = Attr.m_lstUIButton[2];
		m_BtnSave = Attr.m_lstUIButton[3];
		m_BtnPath = Attr.m_lstUIButton[4];

        m_ReturnFitBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(OnReturnClick));
		m_BtnDye.GetComponent<UIButton>().onClick.Add(new EventDelegate(OnDyeClick));
		m_BtnPath.GetComponent<UIButton>().onClick.Add(new EventDelegate(OnGetPathClick));

        m_UnLock = Attr.m_lstGameObj[0];
        m_Decompose = Attr.m_lstGameObj[1];

		m_ItemCtrl = CheckAndAddComp<UIItemCtrl>(Attr.m_lstGameObj[2]);
	}
	
	public void InitMainLogic(FittingMainLogic logic)
	{
		m_FittingMainLogic = logic;
	}
    /// <summary>
    /// The event is registered on enable and removed on disable; OnDestroy repeats the removal.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_GotoShiZhuangRanSe, GotoShiZhuangRanSe);
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_GotoShiZhuangRanSe, GotoShiZhuangRanSe);
    }
    void GotoShiZhuangRanSe()
    {
        StartCoroutineManager.inst.StartCoroutine(ShowRanSe());
    }
    public override void OnDestroy()
    {
        OnDisable();
    }

    /// <summary>
    /// Defers the switch to dye mode until two end-of-frame points after the event fires.
    /// </summary>
    IEnumerator ShowRanSe()
    {
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        OnDyeClick();
    }

    public void Init(FittingNode vFittingNode)
	{
		m_FittingNode = vFittingNode;
		FB_FittingBase t_dBase = FB_FittingBaseProvider.Instance.GetDataById(vFittingNode.Id);
		if (t_dBase != null)
		{
			m_FittingBase = t_dBase;
            CItem t_cItem = m_ItemCtrl.Item;
            m_NameLabel.text = t_dBase.Name;

            FB_CommonItem t_CommonItem = FB_CommonItemProvider.Instance.GetDataById(t_dBase.ItemID);
            if(t_CommonItem !=null)
            {
                UIManager.SetLabelColorByQuality(m_NameLabel, t_CommonItem.Quality);
            }

			// Reuses the controller's existing item when there is one, otherwise creates a new
			// one. CleanUp clears it before the new id is set.
			if (t_cItem == null)
				t_cItem = new CItem();
			t_cItem.CleanUp();
			t_cItem.ItemId = t_dBase.ItemID;
            m_ItemCtrl.ChangeItem(t_cItem, Utils.GetBitNumOfItemShowTypeList(2901));
			m_ItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
			m_ItemCtrl.SetShowGetWay(false);
			if (m_FittingNode.UnGet)
			{
				m_TimeLabel.gameObject.SetActive(false);
			}
			else
			{
				m_TimeLabel.gameObject.SetActive(true);
				// Both times are scaled by TicksPerMillisecond, so the code treats them as
				// milliseconds. Days are rounded up, so 1.2 days left shows 2.
				if(m_FittingNode.Time > 0)
				{
					TimeSpan t_TimeSpan = new TimeSpan(m_FittingNode.Time * TimeSpan.TicksPerMillisecond - ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
					m_TimeLabel.text = StrDictionary.GetClientDictionaryString(1672028,Mathf.CeilToInt((float)t_TimeSpan.TotalDays));                
				}
				else
                {
					m_TimeLabel.text = StrDictionary.GetClientDictionaryString(2000147);                  
				}
	        }
            // The description comes from the row's DescId through the client string dictionary.
            UIManager.SetLabel(m_DescLabel, StrDictionary.GetClientDictionaryString(t_dBase.DescId));
		}
		// The dye button appears only for items that have a dyeable part.
		if(FittingTool.IsHaveDyePart(vFittingNode.Id))
			m_BtnDye.gameObject.SetActive(true);
		else
			m_BtnDye.gameObject.SetActive(false);

		// Resets to browse mode with save-color and return hidden. The OnDyeClick call below may
		// flip them again.
		m_BtnSaveColor.gameObject.SetActive(false);
        m_ReturnFitBtn.gameObject.SetActive(false);
		InitGetPath();
        SetAvatarExp(vFittingNode);

		//染色中时刷新到染色界面
		if(Singleton<FittingManager>.Instance.CurrentFittingViewStatus == EFittingViewStatus.Dye)
		{
			// Keeps dye mode when the panel is refilled for another item while the manager is in
			// Dye status.
			OnDyeClick();
		}
	}

    private void SetAvatarExp(FittingNode vNode)
    {
        FB_FittingBase t_FittingBase = FB_FittingBaseProvider.Instance.GetDataById(vNode.Id);
        if(t_FittingBase == null)
            return;
        EFittingType t_EFittingType = (EFittingType) t_FittingBase.Type;
        // Clothing, arm and stall types show the unlock or decompose object by UnGet and always
        // show the exp label. It uses the skin row's AvatarExp when UnGet, otherwise the item's
        // UseParamSec. Wing and rider types hide decompose and show exp only when UnGet.
        switch (t_EFittingType)
        {
			case EFittingType.ClothoId:
			case EFittingType.ArmId:
			case EFittingType.Stall:
				m_UnLock.SetActive(m_FittingNode.UnGet);
				m_Decompose.SetActive( ! m_FittingNode.UnGet);
				m_AvatarExp.gameObject.SetActive(true);
                if (vNode.UnGet)
                {
                    FB_PlayerSkinBase t_FB_PlayerSkinBase = FB_PlayerSkinBaseProvider.Instance.GetDataById(t_FittingBase.Id);
                    if (t_FB_PlayerSkinBase == null)
                    {
                        // A missing row returns early, so the exp label keeps whatever text it
                        // showed before.
                        return;
                    }
                    UIManager.SetLabel(m_AvatarExp,"+"+ t_FB_PlayerSkinBase.AvatarExp);
                }
                else
                {
                    FB_CommonItem t_FB_CommonItem = FB_CommonItemProvider.Instance.GetDataById(t_FittingBase.ItemID);
                    if (t_FB_CommonItem == null)
                    {
                        return;
                    }

                    UIManager.SetLabel(m_AvatarExp, "+" + t_FB_CommonItem.UseParamSec);
                }

				break;
            case EFittingType.WingUseId:
                m_UnLock.SetActive(m_FittingNode.UnGet);
                m_Decompose.SetActive(false);
                m_AvatarExp.gameObject.SetActive(m_FittingNode.UnGet);
                if (vNode.UnGet)
                {
                    FB_WingTransmog t_FB_WingTransmog = FB_WingTransmogProvider.Instance.GetDataById(t_FittingBase.Id);
                    if (t_FB_WingTransmog == null)
                    {
                        return;
                    }
                    UIManager.SetLabel(m_AvatarExp, "+" + t_FB_WingTransmog.AvatarExp);
                }
                break;
            case EFittingType.RiderId:
                m_UnLock.SetActive(m_FittingNode.UnGet);
                m_Decompose.SetActive(false);
                m_AvatarExp.gameObject.SetActive(m_FittingNode.UnGet);
				if(vNode.UnGet)
				{
					FB_PetMount t_PetMount = FB_PetMountProvider.Instance.GetDataById(t_FittingBase.Id);
					if(t_PetMount != null)
					{
						UIManager.SetLabel(m_AvatarExp, "+" + t_PetMount.AvatarExp);
					}
				}

                break;
        }

    }

	/// <summary>
	/// When UnGet, save is hidden, and the panel shows the shop button for Item unlocks or the
	/// unlock text otherwise. Otherwise save is shown and enabled and both shop and unlock text are
	/// hidden. Nothing changes until Init has found a FittingBase row.
	/// </summary>
	private void InitGetPath()
	{
		if (m_FittingNode != null && m_FittingBase != null)
		{
			if(m_FittingNode.UnGet)
            {
				m_BtnSave.gameObject.SetActive(false);

				if(m_FittingBase.Unlock == (int) EFittingUnLockType.Item)
                {
					m_BtnPath.gameObject.SetActive(true);
                    m_LabelUnLock.gameObject.SetActive(false);
                }
				else
                {
					m_BtnPath.gameObject.SetActive(false);
                    m_LabelUnLock.gameObject.SetActive(true);
                    m_LabelUnLock.text = GetUnLockLabel();
                }
            }
            else
            {
				m_BtnSave.gameObject.SetActive(true);
				UIButton t_BtnSave = m_BtnSave.GetComponent<UIButton>();
				if (t_BtnSave != null)
				{
					Singleton<FittingManager>.Instance.GetEquipId(Singleton<FittingManager>.Instance.CurrentFittingType);
					
					t_BtnSave.isEnabled = true;
					UIManager.SetLabel(m_BtnSaveLabel, StrDictionary.GetClientDictionaryString(2000122));
				}                
                m_BtnPath.gameObject.SetActive(false);
                m_LabelUnLock.gameObject.SetActive(false);
            }
		}
	}
	
	public void OnGetPathClick()
	{
        ShowInShop();
	}

    void ShowInShop()
    {
        if (m_FittingBase != null)
        {
            ShopHelper.OpenShopBuyItemById(m_FittingBase.ItemID);
        }
    }

	/// <summary>
	/// Returns empty when there is no row or for types without a case here, such as Item.
	/// </summary>
	public string GetUnLockLabel()
	{
		string t_UnLockLabel =string.Empty;
		if (m_FittingBase != null)
		{
			switch (m_FittingBase.Unlock)
			{
				case (int)EFittingUnLockType.Level :
				{
					t_UnLockLabel = StrDictionary.GetClientDictionaryString_WithNameSex(8805, m_FittingBase.UnlockParam);
					break;
				}
				case (int)EFittingUnLockType.Realm :
				{
					// UnlockParam packs two values in base 9. For example, 20 gives a first
					// argument of 20/9+1 = 3 and a second of 20%9 = 2.
					FB_AdvancedBase t_AdvancedBase =RealmData.GetAdvancedDataByLevel(m_FittingBase.UnlockParam/9+1,m_FittingBase.UnlockParam%9);
					if (t_AdvancedBase != null)
					{
						t_UnLockLabel = StrDictionary.GetClientDictionaryString_WithNameSex(8806, t_AdvancedBase.Name);
					}
					else
					{
						t_UnLockLabel = string.Empty;
					}
					break;
				}
				case (int)EFittingUnLockType.Mission :
				{
					FB_MissionDictionary t_MissionDictionary = FB_MissionDictionaryProvider.Instance.GetDataById(m_FittingBase.UnlockParam);
					if (t_MissionDictionary != null)
					{
						t_UnLockLabel = StrDictionary.GetClientDictionaryString_WithNameSex(8807, t_MissionDictionary.MissionName);
					}
					break;
				}
				case (int)EFittingUnLockType.Dict :
				{
					t_UnLockLabel = StrDictionary.GetClientDictionaryString_WithNameSex(m_FittingBase.UnlockParam);
					break;
				}
				case (int)EFittingUnLockType.MountRealm:
				{
					// Looks up the mount row by the fitting's own Id rather than UnlockParam.
					FB_PetMount t_PetMount = FB_PetMountProvider.Instance.GetDataById(m_FittingBase.Id);
					if(t_PetMount != null)
					{
						t_UnLockLabel = StrDictionary.GetClientDictionaryString(8813, t_PetMount.UnlockStep);
					}
					break;
				}
                case (int)EFittingUnLockType.WingRealm:
                {
                    FB_WingBase t_WingBase = FB_WingBaseProvider.Instance.GetDataById(m_FittingBase.UnlockParam);
                    if (t_WingBase != null)
                    {
                        t_UnLockLabel = StrDictionary.GetClientDictionaryString_WithNameSex(8814, t_WingBase.Name);
                    }
                }
                    break;
			}
		}
		return t_UnLockLabel;
	}
	
	/// <summary>
	/// Follows the UnGet rule of InitGetPath but swaps save for save-color. The unlock label keeps
	/// the text set earlier.
	/// </summary>
	public void OnDyeClick()
	{
		m_BtnDye.gameObject.SetActive(false);
		m_BtnSave.gameObject.SetActive(false);
        m_ReturnFitBtn.gameObject.SetActive(true);

		if(m_FittingNode !=null && m_FittingBase!=null)
        {
			if(m_FittingNode.UnGet)
            {
				m_BtnSaveColor.gameObject.SetActive(false);
				if(m_FittingBase.Unlock == (int)EFittingUnLockType.Item)
                {
					m_BtnPath.gameObject.SetActive(true);
                    m_LabelUnLock.gameObject.SetActive(false);
                }
				else
                {
					m_BtnPath.gameObject.SetActive(false);
                    m_LabelUnLock.gameObject.SetActive(true);
                }
            }
            else
            {
				m_BtnSaveColor.gameObject.SetActive(true);
				m_BtnPath.gameObject.SetActive(false);
                m_LabelUnLock.gameObject.SetActive(false);
            }
		}
		// Notification is skipped when InitMainLogic has not run.
		if(m_FittingMainLogic!=null)
			m_FittingMainLogic.OnChangeToDyeClick();
	}
	
	/// <summary>
	/// Restores browse mode with the same UnGet rules as InitGetPath, without rebuilding the unlock
	/// text, then notifies the main logic. Unlike OnDyeClick, this call needs InitMainLogic to have
	/// set the main logic.
	/// </summary>
	public void OnReturnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
		m_BtnDye.gameObject.SetActive(true);
		m_BtnSaveColor.gameObject.SetActive(false);
        m_ReturnFitBtn.gameObject.SetActive(false);
		if(m_FittingNode !=null && m_FittingBase!=null)
		{
			if(m_FittingNode.UnGet)
            {
				m_BtnSave.gameObject.SetActive(false);
				if(m_FittingBase.Unlock == (int)EFittingUnLockType.Item)
                {
					m_BtnPath.gameObject.SetActive(true);
                    m_LabelUnLock.gameObject.SetActive(false);
                }
				else
                {
					m_BtnPath.gameObject.SetActive(false);
                    m_LabelUnLock.gameObject.SetActive(true);
                }
            }
            else
            {
				m_BtnSave.gameObject.SetActive(true);
				m_BtnPath.gameObject.SetActive(false);
                m_LabelUnLock.gameObject.SetActive(false);
            }
		}
	
		m_FittingMainLogic.OnChangeToFittingClick();
	}
}
