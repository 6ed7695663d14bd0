/*
 * Lists guild activities from the guild active table. Clicking an entry shows its picture,
 * description, open time, unlock text and reward items, with the first entry selected on load. The
 * goto button is wired according to the selected activity's target type. It either opens the guild
 * round reward or, after guild, level and time checks, pathfinds to a target and selects an NPC on
 * arrival. clickGuildActiveBase holds the current selection and is shared by the display code and
 * the checks.
 */
using System.Collections.Generic;
using UnityEngine;
using Games.GlobeDefine;
using Games.LogicObj;
using Shark;
using hotfix.FB;

public class GuildActivityPanel : ComponentBase
{
	private GameObject m_Grid;
	private GameObject m_ActivityUnit;
	/// <summary>
	/// Filled from the first two AttributeList objects; table atlas numbers are 1-based indexes
	/// into this array.
	/// </summary>
	UIAtlas[] m_Atlas = new UIAtlas[2]; 
	
	private UISprite infoSprite;
	private UILabel infoDes;
	private UILabel openTime;
	private UILabel openLevel;
	private GameObject gotoBtn;
	private UIGrid rewardGrid;
	private GameObject rewardItem;
	private FB_GuildActiveBase clickGuildActiveBase;

	private int m_BitNum;
	public override void Awake()
	{
		// Item display flags for show type 4701, used for every reward item.
		m_BitNum = Utils.GetBitNumOfItemShowTypeList(4701);
		InitInspector();
		Start();
	}

	private void InitInspector()
	{
		List<UnityEngine.GameObject> lstGameObject = transform.GetComponent<AttributeList>().m_lstGameObj;
		// Indexes 0 and 1 hold atlases, so the other widgets start at index 2.
		for (int i = 0; i < m_Atlas.Length; i++)
        {
			m_Atlas[i] = lstGameObject[i].GetComponent<UIAtlas>();
		}
		m_Grid = lstGameObject[2];
		m_ActivityUnit = lstGameObject[3];
		infoSprite = lstGameObject[4].GetComponent<UISprite>();
		infoDes = lstGameObject[5].GetComponent<UILabel>();
		openTime = lstGameObject[6].GetComponent<UILabel>();
		openLevel = lstGameObject[7].GetComponent<UILabel>();
		rewardGrid = lstGameObject[8].GetComponent<UIGrid>();
		gotoBtn = lstGameObject[9];
		rewardItem = lstGameObject[10];
	}

	void Start()
	{
		InitActivity();
	}

	void InitActivity()
	{
		int listCount = FB_GuildActiveBaseProvider.Instance.ListData.Count;
		for (int i = 0; i < listCount; i++)
		{
			// Assumes the ids run from 1 up to the row count. Each unit is named with its id so
			// that SetActivityInfo can parse it back and find its Select child by path.
			FB_GuildActiveBase data = FB_GuildActiveBaseProvider.Instance.GetDataById(i + 1);
			GameObject vobj = NGUITools.AddChild(m_Grid, m_ActivityUnit, false);
			vobj.name = (i + 1).ToString();
			FB_CommonItem item = FB_CommonItemProvider.Instance.GetDataById(data.IconItemId);
			FB_CommonItemDataAboutSex itemTemp = FB_CommonItemDataAboutSexProvider.Instance.GetDataById(data.IconItemId);
			// A sex-specific icon row takes priority over the common item row; for example, a
			// MenAtlasName of 2 selects m_Atlas[1].
			if(null != itemTemp)
            {
				if (GameManager.Instance.PlayerDataPool.AttrData.Sex == (int)CharacterSexType.Male)
                {
					vobj.transform.Find("Sprite/Icon").GetComponent<UISprite>().atlas = m_Atlas[itemTemp.MenAtlasName - 1];
					vobj.transform.Find("Sprite/Icon").GetComponent<UISprite>().spriteName = itemTemp.MenIcon;
				}
                else
                {
					vobj.transform.Find("Sprite/Icon").GetComponent<UISprite>().atlas = m_Atlas[itemTemp.WomenAtlasName - 1];
					vobj.transform.Find("Sprite/Icon").GetComponent<UISprite>().spriteName = itemTemp.WomenIcon;
				}
			}
			else if(null != item)
            {
				vobj.transform.Find("Sprite/Icon").GetComponent<UISprite>().atlas = m_Atlas[item.IconAtlasName - 1];
				vobj.transform.Find("Sprite/Icon").GetComponent<UISprite>().spriteName = item.Icon;
			}
            
			vobj.transform.Find("LabelName").GetComponent<UILabel>().text = data.Name;
			UIEventListener.Get(vobj).onClick = SetActivityInfoSound;
			// Only the first unit is selected automatically, because after that
			// clickGuildActiveBase is no longer null.
			if (clickGuildActiveBase == null)
			{
				SetActivityInfo(vobj);
			}
		}
		m_Grid.GetComponent<UIGrid>().Reposition();
	}

	private void SetActivityInfo(GameObject go)
	{
		int id = int.Parse(go.name);
		// Clicking the unit that is already selected does nothing.
		if (this.clickGuildActiveBase == null || this.clickGuildActiveBase.Id != id)
		{
			if (this.clickGuildActiveBase != null)
			{
				m_Grid.transform.Find(this.clickGuildActiveBase.Id + "/Select").gameObject.SetActive(false);
			}
			m_Grid.transform.Find(id + "/Select").gameObject.SetActive(true);
			clickGuildActiveBase = FB_GuildActiveBaseProvider.Instance.GetDataById(id);
			infoSprite.spriteName = clickGuildActiveBase.BgSprite;
			infoDes.text = clickGuildActiveBase.Descript;
			openTime.text = clickGuildActiveBase.OpenType;
			openLevel.text = clickGuildActiveBase.UnlockType;
			FB_ActivityBase tempBase = FB_ActivityBaseProvider.Instance.GetDataById(clickGuildActiveBase.ActivityID);
			// Rewards with a negative id, or that fail CheckShowHuaShenExp, are skipped. Existing
			// reward cells are reused first and new ones are added only when more are needed.
			List<int> ids = FBTools.GetListInt(tempBase.GetRewardIDList, tempBase.RewardIDListLength);
			int index = 0;
			Transform itemRoot = rewardGrid.transform;
			for (int i = 0; i < ids.Count; i++)
			{
				if (ids[i] >= 0 && GameManager.gameManager.PlayerDataPool.YuanShenData.CheckShowHuaShenExp(ids[i]))
				{
					UIItemCtrl item;
					if (itemRoot.childCount > index)
					{
						item = this.CheckAndAddComp<UIItemCtrl>(itemRoot.GetChild(index).gameObject);
					}
					else
					{
						item = this.CheckAndAddComp<UIItemCtrl>(NGUITools.AddChild(rewardGrid.gameObject, rewardItem, false));
					}
					Games.Item.CItem citem = new Games.Item.CItem();
					citem.ItemId = ids[i];
					item.ChangeItem(citem, m_BitNum);
					item.SetBtnOnClickNoneBtnAndNoneGetPath();
					index += 1;
				}
			}
			int offsetX = 0;
			// Removes the leftover cells, counting half a cell width for each one. For example,
			// with a cellWidth of 100, 5 cells and 3 shown rewards, offsetX is 100 and the 3
			// remaining rewards each move 100 to the right.
			for (int i = index; i < itemRoot.childCount; i++)
			{
				Destroy(itemRoot.GetChild(i).gameObject);
				offsetX += (int)rewardGrid.cellWidth / 2;
			}
			rewardGrid.Reposition();
			if (offsetX != 0)
			{
				for (int i = 0; i < index; i++)
				{
					var temptemptemp1 = itemRoot.GetChild(i).localPosition;
					itemRoot.GetChild(i).localPosition = new Vector3(
						temptemptemp1.x + offsetX, temptemptemp1.y, temptemptemp1.z);
				}
			}
            // The goto handler depends on the target type: NPC move transmits, and Mission opens
            // the round reward.
            if (clickGuildActiveBase.TargetType == (int)Shark.GuildActiveTargetType.GATT_NPCMove)
            {
				UIEventListener.Get(gotoBtn).onClick = OnClickTransmitBtn;
			}
            else if(clickGuildActiveBase.TargetType == (int)Shark.GuildActiveTargetType.GATT_Mission)
            {
				UIEventListener.Get(gotoBtn).onClick = OnClickGuildMissionBtn;
			}
		}
	}

	private void SetActivityInfoSound(GameObject go)
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
		SetActivityInfo(go);
	}

	public void OnClickGuildMissionBtn(GameObject go)
    {
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
		GameManager.gameManager.MissionManager.ShowGuildRoundReward();
	}

	public void OnClickTransmitBtn(GameObject go)
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
		// A GuildId of -1 means the player has no guild.
		if (GameManager.gameManager.PlayerDataPool.GuildId == -1)
		{
			MessageTipManager.ShowTips(3212);
			return;
		}
		// IsReachLevel shows its own tip when it fails.
		if (!IsReachLevel())
		{
			return;
		}
		if (!IsOpenRightTime())
		{
			MessageTipManager.ShowTips(3266);
			return;
		}

		if (clickGuildActiveBase != null)
        {
			// Target parameters 0, 2 and 3 build the path endpoint. Parameter 1 is passed on to
			// OnSelectNPC as the role base id once the path arrives.
			AutoSearchPoint endpoint = new AutoSearchPoint((int)clickGuildActiveBase.GetTargetParamList(0), clickGuildActiveBase.GetTargetParamList(2), clickGuildActiveBase.GetTargetParamList(3), -1);
			endpoint.ChangeSenceType = 2;
			GameManager.gameManager.AutoSearch.BuildPath(endpoint, true, true, 2f, OnSelectNPC, new object[] { clickGuildActiveBase.GetTargetParamList(1) });
		}
			
		UIManager.CloseUI((int)EResType.Guild_GuildMainPanel, false);
	}

	/// <summary>
	/// Passes by default. Only the level and realm limit types can fail, each with its own tip.
	/// </summary>
	private bool IsReachLevel()
	{
		bool bFlag = true;
		if (clickGuildActiveBase == null)
		{
			LogModule.ErrorLog("Can not Get The GuildActiveBase Tabel");
			return false;
		}
		FB_ActivityBase db = FB_ActivityBaseProvider.Instance.GetDataById(clickGuildActiveBase.ActivityID);
		if (db == null)
		{
			LogModule.ErrorLog("Can not Get The ActivityBase Tabel");
			return false;
		}
		switch (db.ShowType)
		{
			case (int)Shark.GuildActivityLimitType.GALT_Level:
				if (GameManager.gameManager.PlayerDataPool.AttrData.Level < db.ShowLevel)
				{
					MessageTipManager.ShowTips(8516);
					bFlag = false;
				}
				break;
			case (int)Shark.GuildActivityLimitType.GALT_Realm:
				if (GameManager.gameManager.PlayerDataPool.RealmData.AdvancedData.ID < db.ShowLevel)
				{
					MessageTipManager.ShowTips(8517);
					bFlag = false;
				}
				break;
		}
		return bFlag;
	}

	/// <summary>
	/// Fails by default. Open and end times are read in pairs until the first -1, and the activity
	/// counts as open if both triggers are true for any pair.
	/// </summary>
	private bool IsOpenRightTime()
	{
		bool bFlag = false;
		if (clickGuildActiveBase == null)
		{
			LogModule.ErrorLog("Can not Get The GuildActiveBase Tabel");
			return bFlag;
		}
		FB_ActivityBase db = FB_ActivityBaseProvider.Instance.GetDataById(clickGuildActiveBase.ActivityID);
		if (db == null)
		{
			LogModule.ErrorLog("Can not Get The ActivityBase Tabel");
			return bFlag;
		}
		for (int i = 0; i < db.OpenTimeListLength; i++)
		{
			if (db.GetOpenTimeList(i) == -1 || db.GetEndTimeList(i) == -1)
			{
				break;
			}
			if (TimeCheckHelp.Instance.IsTrigger_BeginTime((ETimeType)db.OpenTimeType, db.GetOpenTimeList(i)) &&
				TimeCheckHelp.Instance.IsTrigger_EndTime((ETimeType)db.OpenTimeType, db.GetEndTimeList(i)))
			{
				bFlag = true;
				break;
			}
		}
		return bFlag;
	}
	/// <summary>
	/// If no character with that role base id is in the scene, nothing is selected.
	/// </summary>
	void OnSelectNPC(object[] vParams)
	{
		int RoleBase = System.Convert.ToInt32(vParams[0]);
		Obj_Character charTmp = Singleton<ObjManager>.Instance.FindObjCharacterInSceneByRoleBaseId(RoleBase, true);
		if (charTmp != null)
		{
			Singleton<ObjManager>.Instance.MainPlayer.OnSelectTarget(charTmp, true);
		}
	}
}
