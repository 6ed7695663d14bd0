/*
 * Holds the player's marriage-related appearance values (star count, model, weapon and wing ids,
 * avatar colours) as plain get/set properties, and turns marriage prompts into UI and network
 * messages. RequestMarryConfirm writes the proposer's name, the current server time and the
 * marriage type into the shared player data pool, opens the confirm panel, and then queues
 * function event 15 once. RequestDivorce and BaiTang each open an OK/Cancel box naming the
 * partner. The buttons of that box route to a private callback that sends a single reply message
 * carrying the player's answer.
 */
using System.Collections.Generic;
using Framework.Managers;
using Shark;
using UnityEngine;

public class MarryManager
{
	public int StarCount
	{
		get
		{
			return this.m_nStarCount;
		}
		set
		{
			this.m_nStarCount = value;
		}
	}

	public int ModelId
	{
		get
		{
			return this.m_nModelId;
		}
		set
		{
			this.m_nModelId = value;
		}
	}

	public int WeaponId
	{
		get
		{
			return this.m_nWeaponId;
		}
		set
		{
			this.m_nWeaponId = value;
		}
	}

	public int WingId
	{
		get
		{
			return this.m_nWingId;
		}
		set
		{
			this.m_nWingId = value;
		}
	}

	public List<AvatarColorInfo> AvatarColorInfo
	{
		get
		{
			return this.m_AvatarColorInfos;
		}
		set
		{
			this.m_AvatarColorInfos = value;
		}
	}

	public void RequestMarryConfirm(string OtherName, int nMarryType)
	{
		// These three values are written into the player data pool before the panel opens; the
		// panel itself gets an empty argument array.
		GameManager.gameManager.PlayerDataPool.MemMarryName = OtherName;
		GameManager.gameManager.PlayerDataPool.MemMarryTime = ServerTimeHelper.CurServerTime;
		GameManager.gameManager.PlayerDataPool.MemMarryType = nMarryType;
		UIManager.ShowUI(UIInfo.MarryConfirmPanel, null, new object[0]);
		// The membership check keeps event 15 from being queued twice when several proposals
		// arrive before it is handled.
		if (!GameManager.gameManager.FuncEventManager.IsContainsCurList(15))
		{
			GameManager.gameManager.FuncEventManager.AddCacheEventQueue(15, null);
		}
	}

	public void RequestDivorce()
	{
		// The partner's name fills string 34521. OK routes to AgreeDivorce and Cancel routes to
		// RefuseDivorce.
		MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(34521, new object[]
		{
			GameManager.gameManager.PlayerDataPool.PartnerName
		}), null, new MessageBoxLogic.OnOKClickParam(this.AgreeDivorce), new MessageBoxLogic.OnCancelClickParam(this.RefuseDivorce), null, null, NGUIText.Alignment.Left, -1, -1, StrDictionary.GetClientDictionaryString(1672012, new object[0]), StrDictionary.GetClientDictionaryString(1672013, new object[0]), null, null, null, -1);
	}

	public void BaiTang()
	{
		MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(34596, new object[]
		{
			GameManager.gameManager.PlayerDataPool.PartnerName
		}), null, new MessageBoxLogic.OnOKClickParam(this.AgreeBaiTang), new MessageBoxLogic.OnCancelClickParam(this.RefuseBaiTang), null, null, NGUIText.Alignment.Left, -1, -1, StrDictionary.GetClientDictionaryString(1672012, new object[0]), StrDictionary.GetClientDictionaryString(1672013, new object[0]), null, null, null, -1);
	}

	private void RefuseBaiTang(object param)
	{
		CG_BaiTang_Ret cg_BaiTang_Ret = new CG_BaiTang_Ret();
		cg_BaiTang_Ret.BaiTang_Ret = false;
		NetworkSystem.Instance.SendMessage(cg_BaiTang_Ret);
	}

	private void AgreeBaiTang(object param)
	{
		CG_BaiTang_Ret cg_BaiTang_Ret = new CG_BaiTang_Ret();
		cg_BaiTang_Ret.BaiTang_Ret = true;
		NetworkSystem.Instance.SendMessage(cg_BaiTang_Ret);
	}

	public void AgreeDivorce(object param)
	{
		CG_RequestDivorce_Ret cg_RequestDivorce_Ret = new CG_RequestDivorce_Ret();
		// The accept answer is sent as Ret_Type 1. RefuseDivorce sends 3 for the refusal.
		cg_RequestDivorce_Ret.Ret_Type = 1;
		NetworkSystem.Instance.SendMessage(cg_RequestDivorce_Ret);
	}

	public void RefuseDivorce(object param)
	{
		CG_RequestDivorce_Ret cg_RequestDivorce_Ret = new CG_RequestDivorce_Ret();
		cg_RequestDivorce_Ret.Ret_Type = 3;
		NetworkSystem.Instance.SendMessage(cg_RequestDivorce_Ret);
		// Only the refusing side shows a tip here. The accept path shows nothing locally.
		MessageTipManager.ShowTips(34522, new object[0]);
	}

	public int GetParnetMenPai()
	{
		int partnerMenPai = GameManager.gameManager.PlayerDataPool.PartnerMenPai;
		// Integer division drops the last decimal digit, so 23 becomes 20 and 7 becomes 0. C#
		// division truncates toward zero, so -13 becomes -10.
		return partnerMenPai / 10 * 10;
	}

	private int m_nStarCount;

	private int m_nModelId;

	private int m_nWeaponId;

	private int m_nWingId;

	private List<AvatarColorInfo> m_AvatarColorInfos;
}
