/*
 * Runs the guild-creation dialog: it reads the creation cost from the first guild table row, shows
 * how many of one backpack item the player holds, and checks the typed name and description
 * locally before sending a create request to the server. Awake binds widgets from the
 * AttributeList, fills cost and holdings, then registers two event handlers. Those handlers stay
 * registered until OnDisable or OnDestroy. The server's answer comes back through
 * Event_CreateGuild as a result code. On success the panel closes, the guild main panel opens and
 * fresh base attributes are requested.
 */
using Games.GlobeDefine;
using Games.LogicObj;
using System;
using System.Collections;
using System.Collections.Generic;
using Games.Guild;
using Shark;

public class CreatGuildPanel : ComponentBase
{
	private UIItemCtrl m_ItemCtrl;
	private UILabel m_GuildName;
	private UILabel m_GuildDesc;
	private UIInput NameInput;
	private UIInput GuildDescInput;
	private UnityEngine.GameObject m_CreateCost;
	private UnityEngine.GameObject m_HaveMoney;
	/// <summary>
	/// Defaults that apply only when SetCreateNeedMoney finds no guild table row; otherwise both
	/// are replaced by that row's cost and money type.
	/// </summary>
	private long mNeedMoneyNum = 0;
	private int mNeedMoneyType = (int)Shark.MONEYTYPE.MONEYTYPE_YUANSHEN_892115;
	private bool mHaveEnoughMoney;
	private string NameTrueString;
	private UICommonTitle m_title;

	/// <summary>
	/// Calls its own Start and OnEnable directly, so widgets are bound before the money labels are
	/// filled and before the event handlers are registered.
	/// </summary>
	public override void Awake()
	{
		InitInspector();
		Start();
		OnEnable();
	}
	private void InitInspector()
	{
		// Widgets come from fixed indexes of the AttributeList lists, so reordering those lists in
		// the prefab rebinds the fields to the wrong objects.
		AttributeList attr = this.transform.GetComponent<AttributeList>();
		List<UnityEngine.GameObject> lstGameObject = attr.m_lstGameObj;
		List<UIButton> lstUIButton = attr.m_lstUIButton;
		List<UILabel> lstLabel = attr.m_lstLabel;
		//0
		this.m_GuildName = lstLabel[0];
		//1
		this.m_GuildDesc = lstLabel[1];
		//0
		this.NameInput = lstGameObject[0].GetComponent<UIInput>();
		//1
		this.GuildDescInput = lstGameObject[1].GetComponent<UIInput>();
		//2 m_CreateCost
		this.m_CreateCost = lstGameObject[2];
		//3 m_HaveMoney
		this.m_HaveMoney = lstGameObject[3];
		//4 m_title
		this.m_title = this.CheckAndAddComp<UICommonTitle>(lstGameObject[4]);
        // Sets up the shared title bar with the money types it shows, ending with
        // MONEYTYPE_INVALID.
        this.m_title.Init(99, true, false,Shark.MONEYTYPE.MONEYTYPE_UNBIND_YUANBAO,Shark.MONEYTYPE.MONEYTYPE_YUANSHEN_892115,Shark.MONEYTYPE.MONEYTYPE_BIND_GOLD,Shark.MONEYTYPE.MONEYTYPE_INVALID);
        
        //5 m_ItemCtrl
        this.m_ItemCtrl = this.CheckAndAddComp<UIItemCtrl>(lstGameObject[5]);

		//0 OnClickCreateBtn
		lstUIButton[0].onClick.Add(new EventDelegate(OnClickCreateBtn));

		//1	OnClickCancleBtn
		lstUIButton[1].onClick.Add(new EventDelegate(OnClickCancleBtn));

		// Both input fields carry a UIButton only so that clicking them plays a sound.
		this.NameInput.GetComponent<UIButton>().onClick.Add(new EventDelegate(InputClick));
		this.GuildDescInput.GetComponent<UIButton>().onClick.Add(new EventDelegate(InputClick));
	}
	public override void OnEnable()
	{
		// Event_CreateGuild delivers the server's create result as an int code;
		// Event_CreateGuildAddMoney refreshes the held-item display.
		CEventManager.Instance.RegisterEvent<System.Int32>(EEventType.Event_CreateGuild, this.OnClickGuildResult);
		CEventManager.Instance.RegisterEvent(EEventType.Event_CreateGuildAddMoney, this.SetHaveMoney);
	}
	public override void OnDisable()
	{
		CEventManager.Instance.UnRegisterEvent<System.Int32>(EEventType.Event_CreateGuild, this.OnClickGuildResult);
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_CreateGuildAddMoney, this.SetHaveMoney);
	}
	public override void OnDestroy()
	{
		// Unregisters here as well, so the handlers do not outlive a destroyed panel.
		OnDisable();
	}
	void Start()
	{
		SetCreateNeedMoney();
		SetHaveMoney();
		AddAndProcessCoroutine(SetExplainLabel());
	}
	/// <summary>
	/// Waits for the end of the frame before filling the dictionary texts, then copies the
	/// description label into the description input as its starting value.
	/// </summary>
	IEnumerator SetExplainLabel()
	{
		yield return new UnityEngine.WaitForEndOfFrame();
		m_GuildName.text = StrDictionary.GetClientDictionaryString(3228);
		m_GuildDesc.text = StrDictionary.GetClientDictionaryString(520007);
		GuildDescInput.value = m_GuildDesc.text;
	}
	private bool isNumberic(string message, out int result)
	{
		return int.TryParse(message, out result);
	}

	/// <summary>
	/// Accepts names of 2 to 10 UTF-16 chars inclusive; for example "ab" passes and an 11-char name
	/// fails.
	/// </summary>
	private bool CheckGuildNameCount()
	{
		bool isTrue = false;
		int length = NameInput.value.Length;
		if (length >= 2 && length <= 10)
			isTrue = true;

		return isTrue;
	}

	/// <summary>
	/// Fails on an empty name or on a name equal to dictionary text 3228, the same text
	/// SetExplainLabel puts in the name label.
	/// </summary>
	private bool CheckGuildNameNull()
	{
		if (String.IsNullOrEmpty(NameInput.value) || NameInput.value == (StrDictionary.GetClientDictionaryString(3228)))
			return false;
		return true;
	}

	private bool CheckGuildDescNull()
	{
		if (String.IsNullOrEmpty(GuildDescInput.value) || GuildDescInput.value == (StrDictionary.GetClientDictionaryString(3229)))
			return false;
		return true;
	}

	/// <summary>
	/// Only row 0 of the guild base table is used; it supplies the amount shown as a big-value
	/// string and the money icon.
	/// </summary>
	private void SetCreateNeedMoney()
	{
		Shark.FB_GuildBase vData = FB_GuildBaseProvider.Instance.GetDataById(0);
		if (vData != null)
		{
			mNeedMoneyNum = vData.CostMoney;
			mNeedMoneyType = vData.CostType;
			m_CreateCost.transform.Find("CreateCostNum").GetComponent<UILabel>().text = Utils.GetBigValueString(mNeedMoneyNum);
			m_CreateCost.transform.Find("MoneyIcon").GetComponent<UISprite>().spriteName = Utils.GetMoneyIcon((Shark.MONEYTYPE)mNeedMoneyType);
		}
	}

	private void SetHaveMoney()
	{
		// The held count of item 102500064 is shown in the item control, which is given a needed
		// count of 1.
		int count = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(102500064);
		
		Games.Item.CItem item = new Games.Item.CItem();
		item.ItemId = 102500064;
		item.ItemCount = count;
		m_ItemCtrl.SetNeedCount(1,true,false);
		m_ItemCtrl.ChangeItem(item,Utils.GetBitNumOfItemShowTypeList(3402));
		m_ItemCtrl.SetBtnOnClickNoneBtn();
	}

	#region ClickDeal
	void InputClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
	}

	public void OnClickCancleBtn()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
		UIManager.CloseUI((int)EResType.Guild_Guild_Creat,true);
	}

	/// <summary>
	/// Returns true as soon as any char falls outside the ranges isEmojiCharacter accepts; for
	/// example a UTF-16 surrogate half (0xD800–0xDFFF), which is how emoji are stored, returns
	/// true.
	/// </summary>
	public bool containsEmoji(string source)
	{
		for (var i = 0; i < source.Length; i++)
		{
			char codePoint = source[i];
			if (!isEmojiCharacter(codePoint))
				return true;
		}

		return false;
	}

	/// <summary>
	/// Accepts tab, line feed, carriage return, 0x0, and the ranges 0x20–0xD7FF and 0xE000–0xFFFD.
	/// </summary>
	private bool isEmojiCharacter(char codePoint)
	{
		switch (codePoint)
		{
			case (char)0x0:
			case (char)0x9:
			case (char)0xA:
			case (char)0xD:
				return true;
		}

		if ((codePoint >= 0x20 && codePoint <= 0xD7FF) || (codePoint >= 0xE000 && codePoint <= 0xFFFD))
			return true;
		else if (codePoint >= 0x10000 && codePoint <= 0x10FFFF)
			return true;

		return false;
	}

	/// <summary>
	/// Checks run in a fixed order and stop at the first failure, so only one tip is shown per
	/// click.
	/// </summary>
	bool CanCreate()
	{
		if (!CheckGuildNameCount())
		{
			MessageTipManager.ShowTips(3225);
			return false;
		}
		// A name that int.TryParse accepts, such as "12345" or "-7", is rejected with the same tip
		// as a bad length.
		if (isNumberic(NameInput.value, out int num))
		{
			MessageTipManager.ShowTips(3225);
			return false;
		}
		if (!CheckGuildNameNull())
		{
			MessageTipManager.ShowTips(3226);
			return false;
		}
		// The name input and name label are cleared before the tip shows, so the player must
		// retype the name.
		if (containsEmoji(NameInput.value))
		{
			NameInput.value = null;
			m_GuildName.text = null;
			MessageTipManager.ShowTips(1663058);
			return false;
		}
		if (!CheckGuildDescNull())
		{
			MessageTipManager.ShowTips(3227);
			return false;
		}
		// Limits the description by the rendered height of its label (more than 200 fails), not by
		// character count.
		if (m_GuildDesc.height > 200)
		{
			MessageTipManager.ShowTips(2020164);
			return false;
		}
		if (UITool.HaveShieldStr(NameInput.value))
		{
			MessageTipManager.ShowTips(11304);
			return false;
		}
		if (UITool.HaveShieldStr(GuildDescInput.value))
		{
			MessageTipManager.ShowTips(11315);
			return false;
		}
		// Config row 1121 gives a minimum value for the Tujian mission data; if the row is
		// missing, this check is skipped.
		Shark.FB_ClientConfig vData = FB_ClientConfigProvider.Instance.GetDataById(1121);
		if (vData != null &&
			GameManager.gameManager.MissionManager.Missions.GetMissionDataById(Shark.EMissionDataId.EMissionDataId_Tujian) < vData.Param)
		{
			MessageTipManager.ShowTips(2020190, vData.Param.ToString());
			return false;
		}
		return true;
	}

	/// <summary>
	/// Strips whitespace first so the length, numeric and filter checks all see the trimmed name.
	/// </summary>
	public void OnClickCreateBtn()
	{
		GetTrueName();
		if (!CanCreate())
		{
			GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
			return;
		}
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
		Shark.CG_CreateGuild vPack = new Shark.CG_CreateGuild();
		// The packet takes its text from the two labels, not directly from the input fields.
		vPack.GuildName = m_GuildName.text;
		vPack.GuildDesc = m_GuildDesc.text;
		Shark.NetworkSystem.Instance.SendMessage(vPack);
	}
	void GetTrueName()
	{
		// Removes spaces, line feeds, carriage returns and tabs anywhere in the name; for example
		// "a b\tc" becomes "abc".
		NameInput.value = NameInput.value.Replace(" ", "");
		NameInput.value = NameInput.value.Replace("\n", "");
		NameInput.value = NameInput.value.Replace("\r", "");
		NameInput.value = NameInput.value.Replace("\t", "");
	}

	public void OnClickCloseBtn()
	{
		UIManager.CloseUI((int)EResType.Guild_Guild_Creat,true);
	}

	public void OnClickAddMoneyBtn()
	{
		UIManager.ShowUI((int)EResType.UI_UnBindMoneyPanel);
	}

	/// <summary>
	/// Maps each server result code to a tip; any code not listed here is ignored.
	/// </summary>
	void OnClickGuildResult(int resultype)
	{
		if (resultype == (int)Shark.ENUM_CreateGuildResult.ECGR_Money_Not_Enough)
		{
			MessageTipManager.ShowTips(2020181);
		}
		else if (resultype == (int)Shark.ENUM_CreateGuildResult.ECGR_Name_Legal)
		{
			MessageTipManager.ShowTips(3201);
		}
		else if (resultype == (int)Shark.ENUM_CreateGuildResult.ECGR_Name_Repeat)
		{
			MessageTipManager.ShowTips(3237);
		}
		else if (resultype == (int)Shark.ENUM_CreateGuildResult.ECGR_System_No_Open)
		{
			MessageTipManager.ShowTips(3240);
		}
		else if (resultype == (int)Shark.ENUM_CreateGuildResult.ECGR_Success)
		{
			MessageTipManager.ShowTips(3230);
			UIManager.CloseUI((int)EResType.Guild_Guild_Creat,true);
			// On success, both creation panels close before the guild main panel opens.
			UIManager.CloseUI((int)EResType.Guild_Guild_Main,true);
			UIManager.ShowUI((int)EResType.Guild_GuildMainPanel);
			Shark.CG_GetNewBaseAttr vPack = new Shark.CG_GetNewBaseAttr();
			Shark.NetworkSystem.Instance.SendMessage(vPack);
		}
	}
	/// <summary>
	/// Removes line feeds as the player types, so the fields stay on a single line.
	/// </summary>
	public void OnNameInputValueChange()
	{
		if (NameInput.value.Contains("\n"))
			NameInput.value = NameInput.value.Replace("\n", "");
	}

	public void OnDesInputValueChange()
	{
		if (GuildDescInput.value.Contains("\n"))
			GuildDescInput.value = GuildDescInput.value.Replace("\n", "");
	}
	#endregion

}
