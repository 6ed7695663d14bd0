/*
 * Shows the stage panel for a seal copy scene. Awake loads 13 consecutive dictionary strings as
 * format templates and finds the labels under the "First" and "Second" children. OnEnable
 * subscribes to guardian updates, fills the first page from SealCSData and, in scene 1101, starts
 * a 190-second timer that sets SealNext. UpdateCopySceneStage swaps to the second page only if
 * SealNext is already true when it runs. Two static helpers read the claw experience rate from an
 * item's attribute slots.
 */
using UnityEngine;
using System.Collections;
using Games.GlobeDefine;
using System.Collections.Generic;
using Shark;
using Games.Item;

public class SealCopySceneStageUILogic : ComponentBase 
{
	GameObject m_Frist;
	GameObject m_Second;

	UILabel m_Title;
	UILabel SealCSStage;
	UILabel SealCSKill;
	UILabel SealCSExp;
	UILabel SealCSShouHu;
	UILabel SealCSBuff;
	UILabel SealCSPotion;
	UILabel SealCSTips;

	UILabel SealCSBuff2;
	UILabel SealCSTips2;
    UILabel SealCsKill2;
    UILabel SealCSTips1;

    bool SealNext ;
    string[] m_StrList;

    public override void Awake()
    {
        // Index i holds string id 2003189 + i, so indices 0 to 12 map to ids 2003189 to 2003201.
        // The methods below use them as format templates by index.
        m_StrList = new string[13];
        for (int i = 0; i < m_StrList.Length; i++)
        {
            m_StrList[i] = StrDictionary.GetClientDictionaryString(2003189 + i);
        }
        Init();
    }

    public override void OnEnable()
	{
		CEventManager.Instance.RegisterEvent (EEventType.Event_UpdateShouHuInfo, UpdateExpShouhu);
		// Reads SealNext before the line below resets it, so this call sees the value left from
		// any earlier enable.
		UpdateCopySceneStage();
		SealTick ();
		// Resetting after the timer starts does not cancel it, because the coroutine sets the flag
		// only after 190 seconds.
		SealNext = false;
	}
	public override void OnDisable()
	{
		CEventManager.Instance.UnRegisterEvent (EEventType.Event_UpdateShouHuInfo, UpdateExpShouhu);
	}

	void Init()
	{
		m_Frist = transform.Find("First").gameObject;
		m_Second = transform.Find("Second").gameObject;

        m_Title = m_Frist.transform.Find("Title").GetComponent<UILabel>();
		SealCSStage = m_Frist.transform.Find("Stage").GetComponent<UILabel>();
		SealCSExp = m_Frist.transform.Find("Exp").GetComponent<UILabel>();
		SealCSKill = m_Frist.transform.Find("Kill").GetComponent<UILabel>();
		SealCSShouHu = m_Frist.transform.Find("ShouHu").GetComponent<UILabel>();
		SealCSBuff = m_Frist.transform.Find("Buff").GetComponent<UILabel>();
		SealCSPotion = m_Frist.transform.Find("Potion").GetComponent<UILabel>();
		SealCSTips = m_Frist.transform.Find("Tips").GetComponent<UILabel>();

		SealCSBuff2 = m_Second.transform.Find("Buff").GetComponent<UILabel>();
		SealCSTips2 = m_Second.transform.Find("Tips").GetComponent<UILabel>();
        SealCsKill2 = m_Second.transform.Find("Kill").GetComponent<UILabel>();
        SealCSTips1 = m_Second.transform.Find("Tips1").GetComponent<UILabel>();
    }

	/// <summary>
	/// Starts at -1 so the first call always writes the label; after that, the label is redrawn
	/// only when the rate changes.
	/// </summary>
	int nRate = -1;
	private void UpdateExpShouhu()
	{
		int Rate = GetEquipedShouHuExpRate();
		if (nRate != Rate)
		{
			nRate = Rate;
			// NGUI color tag: red when the rate is 0, green otherwise.
			string str = (Rate==0 ? "[ff0a0a]" : "[00c200]") + Rate;
            SealCSShouHu.text = string.Format(m_StrList[0], str);
		}
	}

	private void UpdateCopySceneStage()
	{
		SealCSData _SealData = GameManager.gameManager.PlayerDataPool.SealCSData;
		// A StageTime of 0 leaves the labels unchanged and also prevents division by zero in the
		// title below.
		if (_SealData.StageTime == 0)
			return;

		if(_SealData != null)
		{
			FB_CopySceneLimit limitData = FB_CopySceneLimitProvider.Instance.GetDataById(702);
			if (limitData != null) 
			{
				m_Title.text = limitData.Name;
				// Replaces the name just set. The second argument converts LogicTime from
				// milliseconds to seconds and divides it by StageTime, e.g. 600000 / 1000 / 60 =
				// 10, using integer division.
				m_Title.text = string.Format(m_StrList[1], _SealData.Stage , limitData.LogicTime / 1000 / _SealData.StageTime);
			}
			SealCSKill.text = string.Format(m_StrList[2], _SealData.MonsterKillNum);
			SealCSExp.text = string.Format(m_StrList[3], Utils.GetExpString(_SealData.Exp));
			// Buff is shown times ten in green, e.g. 3 gives "30"; 0 uses template 5 instead.
			string str = _SealData.Buff == 0 ? m_StrList[5] : "[00c200]" + _SealData.Buff * 10;
			SealCSBuff.text = string.Format(m_StrList[4],str);
			str = _SealData.ExpPotion == 0 ? m_StrList[7] : "[00c200]" + _SealData.ExpPotion;
			SealCSPotion.text = string.Format(m_StrList[6],str);
			SealCSTips.text = m_StrList[8];
		}

		// Resizes and moves BG2 on every call, whichever page is shown.
		transform.Find ("BG2").GetComponent<UISprite> ().height = 100;
		transform.Find ("BG2").transform.localPosition = new Vector3(0, -16.5f, 0);

		// Pages are switched by scale rather than by active state: the first page is scaled to
		// zero and the second to one.
		if (SealNext) 
		{
			m_Frist.transform.localScale = Vector3.zero;
			m_Second.transform.localScale = Vector3.one;
			string str = _SealData.Buff == 0 ? m_StrList[5] : "[00c200]" + _SealData.Buff * 10;
			SealCSBuff2.text = string.Format(m_StrList[4],str);
            SealCSTips1.text = m_StrList[9];
			// Scenes 1101 and 1102 share the kill text but use tips template 11 or 12; in other
			// scenes, those two labels are left unchanged.
			if (GameManager.gameManager.RunningScene == 1101) 
			{
                SealCsKill2.text = string.Format(m_StrList[10], _SealData.BossKillNum,1);
                SealCSTips2.text = m_StrList[11];
            } 
			else if(GameManager.gameManager.RunningScene == 1102) 
			{
                SealCsKill2.text = string.Format(m_StrList[10], _SealData.BossKillNum,1);
                SealCSTips2.text = m_StrList[12];
			}
		}
	}

	/// <summary>
	/// Finds the equipped item of the EIFST_TONG_YI_TI subtype and checks attribute slots 0 to 5 in
	/// order. The first slot with XEA_CLAW_EXP_RATE supplies the rate, divided by 100 with integer
	/// division (1550 gives 15). Returns 0 if no item, row or slot matches.
	/// </summary>
	public static int GetEquipedShouHuExpRate()
	{
		int rate = 0;

		CItem shouhu = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipedItemByComponent((int)T_ItemFunctionSubType.EIFST_TONG_YI_TI);
		if (shouhu != null)
		{
			FB_EquipAttr eqattr = FB_EquipAttrProvider.Instance.GetDataById(shouhu.ItemId);
			if (eqattr != null)
			{
				if (eqattr.Attribute0ID == (int)T_ExpandAttribute.XEA_CLAW_EXP_RATE)
					rate = eqattr.Attribute0Value / 100;
				else if (eqattr.Attribute1ID == (int)T_ExpandAttribute.XEA_CLAW_EXP_RATE)
					rate = eqattr.Attribute1Value / 100;
				else if (eqattr.Attribute2ID == (int)T_ExpandAttribute.XEA_CLAW_EXP_RATE)
					rate = eqattr.Attribute2Value / 100;
				else if (eqattr.Attribute3ID == (int)T_ExpandAttribute.XEA_CLAW_EXP_RATE)
					rate = eqattr.Attribute3Value / 100;
				else if (eqattr.Attribute4ID == (int)T_ExpandAttribute.XEA_CLAW_EXP_RATE)
					rate = eqattr.Attribute4Value / 100;
				else if (eqattr.Attribute5ID == (int)T_ExpandAttribute.XEA_CLAW_EXP_RATE)
					rate = eqattr.Attribute5Value / 100;
			}
		}
		return rate;
	}

	/// <summary>
	/// Same slot search as above, but looks up the equipment attribute row by the given id instead
	/// of the equipped item.
	/// </summary>
	public static int GetShouHuExpRate(int id)
	{
		int rate = 0;

		FB_EquipAttr eqattr = FB_EquipAttrProvider.Instance.GetDataById(id);
		if (eqattr != null)
		{
			if (eqattr.Attribute0ID == (int)T_ExpandAttribute.XEA_CLAW_EXP_RATE)
				rate = eqattr.Attribute0Value / 100;
			else if (eqattr.Attribute1ID == (int)T_ExpandAttribute.XEA_CLAW_EXP_RATE)
				rate = eqattr.Attribute1Value / 100;
			else if (eqattr.Attribute2ID == (int)T_ExpandAttribute.XEA_CLAW_EXP_RATE)
				rate = eqattr.Attribute2Value / 100;
			else if (eqattr.Attribute3ID == (int)T_ExpandAttribute.XEA_CLAW_EXP_RATE)
				rate = eqattr.Attribute3Value / 100;
			else if (eqattr.Attribute4ID == (int)T_ExpandAttribute.XEA_CLAW_EXP_RATE)
				rate = eqattr.Attribute4Value / 100;
			else if (eqattr.Attribute5ID == (int)T_ExpandAttribute.XEA_CLAW_EXP_RATE)
				rate = eqattr.Attribute5Value / 100;
		}

		return rate;
	}

	/// <summary>
	/// Only scene 1101 starts the timer, so only there does this panel set SealNext.
	/// </summary>
	private void SealTick()
	{
		if (GameManager.gameManager.RunningScene == 1101)
			StartCoroutineManager.inst.StartCoroutine (Time ());
	}

	/// <summary>
	/// Waits 190 one-second steps, then sets the flag. It does not redraw; the next
	/// UpdateCopySceneStage call applies the flag.
	/// </summary>
	IEnumerator Time()
	{
		for (int time =  190 ; time > 0 ; time--) 
		{
			yield return new WaitForSeconds(1f);
		}

		SealNext = true;
	}
}
