/// <summary>
/// A menu panel that shows one of two dictionary texts depending on whether the player's level is
/// below 180. It offers three actions, each of which closes this panel (UI 397) and then opens
/// something else: UI 388, the shop page for item 103050002, or UI 395. UI 395 opens only when
/// PartnerGuid is positive.
/// </summary>
public class HongNiangPanel : ComponentBase
{
	#region 变量
	public UILabel m_Label;
	#endregion
	public override void Awake()
	{
		AttributeList m_AttrTmp = transform.GetComponent<AttributeList>();
		m_Label = m_AttrTmp.m_lstGameObj[0].GetComponent<UILabel>();
		m_AttrTmp.m_lstUIButton[0].onClick.Add(new EventDelegate(new EventDelegate.Callback(OnClickClose)));
		m_AttrTmp.m_lstUIButton[1].onClick.Add(new EventDelegate(new EventDelegate.Callback(OnClickBtn_1)));
		m_AttrTmp.m_lstUIButton[2].onClick.Add(new EventDelegate(new EventDelegate.Callback(OnClickBtn_2)));
		m_AttrTmp.m_lstUIButton[3].onClick.Add(new EventDelegate(new EventDelegate.Callback(OnClickBtn_3)));

		Start();
	}
	public void Start()
	{
		// 180 is the same level threshold that AskMarryPanel uses when listing friends.
		if (GameManager.Instance.PlayerDataPool.AttrData.Level < 180)
		{
            m_Label.text = StrDictionary.GetClientDictionaryString(34628);
            return;
        }
		m_Label.text = StrDictionary.GetClientDictionaryString(34549);
	}

	#region Btn functions
	public void OnClickClose()
	{
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042, 1.0f);
        UIManager.CloseUI(397);
	}

	//配对好友
	public void OnClickBtn_1()
	{
		// This panel is closed before the next UI opens.
		OnClickClose();
		UIManager.ShowUI(388);
	}

	//买大红花
	public void OnClickBtn_2()
    {
        OnClickClose();
        ShopHelper.OpenShopBuyItemById(103050002);
    }

	//红娘结婚
	public void OnClickBtn_3()
	{
		// A PartnerGuid of 0 or below means there is no partner, so a tip is shown and this panel
		// stays open.
		if (GameManager.gameManager.PlayerDataPool.PartnerGuid <= 0)
		{
            MessageTipManager.ShowTips(34519);
            return;
        }
		OnClickClose();
        UIManager.ShowUI(395);
	}
	#endregion
}
