/*
 * Drives the floating display above a player character. InitAttr binds widgets out of an attribute
 * list by fixed index, and the public setters then show, hide, fill or move those widgets. Most
 * visibility setters end by calling UpdateTopPostion, which stacks the visible rows upward using
 * heights from the FB_PlayerHeadInfoCfg table. SetHeadInfoState hides the whole display while
 * remembering whether the original block was active, and restores that state on show. Awake hooks
 * health events that update the shared red fill bar for the ChickenLittle widgets; SetPlayer
 * supplies the owner those handlers check against.
 */
using System;
using System.Collections.Generic;
using Games.GlobeDefine;
using Games.LogicObj;
using Shark;
using UnityEngine;

public class PlayerHeadInfo : NPCHeadInfo
{
	/// <summary>
	/// Holds whether m_ObjOriginalHeadInfo was active when SetHeadInfoState last hid it, so a later
	/// show restores that state instead of forcing the block on. It starts true, so a show with no
	/// earlier hide activates the block.
	/// </summary>
	private bool m_PlayerOriginState = true;

	public UISprite m_SprVip;

	public UISprite m_jingJieSprite;

	public UISprite m_QingXuanCollect;

	public UISprite m_QingXuanZhenYing_Red;

	public UISprite m_QingXuanZhenYing_Blue;

	public GameObject m_AwakeGo;

	public GameObject m_ObjOriginalHeadInfo;

	public UILabel m_GuildNameLabel;

	public GameObject m_TitleGo;

	public GameObject m_BetterLvl;

	public UILabel m_PartnerLabel;

	public GameObject m_ZhanLingSp;

	public GameObject m_IsRuMo;

	public UISprite m_ChiJiRankId;

	public UISprite m_DaWanKaIcon;

	private AttributeList m_AttributeList;

	/// <summary>
	/// UpdateTopPostion reads this by index (0, 1, 2, 3, 5, 6 and 7). InitAttr replaces it with the
	/// provider's list, so the table must reach every index used by a row that is shown.
	/// </summary>
	private List<FB_PlayerHeadInfoCfg> heightCfgs = new List<FB_PlayerHeadInfoCfg>();

	/// <summary>
	/// Set by SetPlayer. The health handlers compare its object type and ServerID to decide whether
	/// an event belongs to this head.
	/// </summary>
	private Obj_OtherPlayer otherPlayer;

	public GameObject m_chickenLittleEagleIcon;

	public GameObject m_chickenLittleBlood;

	public override void Awake()
	{
		// Binding comes first so the widget fields are set before OnEnable and before any
		// registered health event can reach handlers that read them.
		InitAttr();
		OnEnable();
		RegisterEvent();
	}

	public override void InitAttr()
	{
		// A non-null attribute list serves as the already-bound flag, so repeated calls rebind
		// nothing.
		if (m_AttributeList == (UnityEngine.Object)null)
		{
			base.InitAttr();
			m_AttributeList = GetAttrList();
			// Slots are fixed positions in the prefab's list: 0 to 3, 14 to 24, 28 and 32 to 36
			// are read here. Reordering the list would bind the wrong widgets.
			m_LabelName = m_AttributeList.m_lstGameObj[0].GetComponent<UILabel>();
			m_labelTitle = m_AttributeList.m_lstGameObj[1].GetComponent<UILabel>();
			m_spriteTitle = m_AttributeList.m_lstGameObj[2].GetComponent<UISprite>();
			m_titleEffectPoint = m_AttributeList.m_lstGameObj[3];
			m_SprVip = m_AttributeList.m_lstGameObj[14].GetComponent<UISprite>();
			m_jingJieSprite = m_AttributeList.m_lstGameObj[15].GetComponent<UISprite>();
			m_AwakeGo = m_AttributeList.m_lstGameObj[16];
			m_ObjOriginalHeadInfo = m_AttributeList.m_lstGameObj[17];
			m_GuildNameLabel = m_AttributeList.m_lstGameObj[18].GetComponent<UILabel>();
			m_TitleGo = m_AttributeList.m_lstGameObj[19];
			m_BetterLvl = m_AttributeList.m_lstGameObj[20];
			m_PartnerLabel = m_AttributeList.m_lstGameObj[21].GetComponent<UILabel>();
			m_ZhanLingSp = m_AttributeList.m_lstGameObj[22];
			m_IsRuMo = m_AttributeList.m_lstGameObj[23];
			m_ChiJiRankId = m_AttributeList.m_lstGameObj[24].GetComponent<UISprite>();
			m_effectSprite = m_AttributeList.m_lstGameObj[28].GetComponent<UISprite>();
			// Slot 28 supplies both the effect sprite and its animation component.
			m_titleEffectAnimation = m_AttributeList.m_lstGameObj[28].GetComponent<UISpriteAnimation>();
			m_chickenLittleEagleIcon = m_AttributeList.m_lstGameObj[32];
			// Both ChickenLittle widgets start hidden until their setters turn them on.
			m_chickenLittleEagleIcon.SetActive(value: false);
			m_chickenLittleBlood = m_AttributeList.m_lstGameObj[33];
			m_chickenLittleBlood.SetActive(value: false);
			m_QingXuanCollect = m_AttributeList.m_lstGameObj[34].GetComponent<UISprite>();
			m_QingXuanZhenYing_Red = m_AttributeList.m_lstGameObj[35].GetComponent<UISprite>();
			m_QingXuanZhenYing_Blue = m_AttributeList.m_lstGameObj[36].GetComponent<UISprite>();
			// Unlike the other widgets, this icon comes from the sprite list rather than the
			// game-object list.
			m_DaWanKaIcon = m_AttributeList.m_lstSprite[0];
			heightCfgs = FB_PlayerHeadInfoCfgProvider.Instance.ListData;
		}
	}

	public void SetPlayer(Obj_OtherPlayer otherPlayer)
	{
		this.otherPlayer = otherPlayer;
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		// Removes the same three event/delegate pairs that RegisterEvent adds, so the two methods
		// must be changed together.
		UnRegisterEvent();
	}

	private void RegisterEvent()
	{
		CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateMainPlayerHp, UpdateCHickenLittleMainPlayerBoold);
		// Two different events route to the same other-player handler, which filters by object id
		// itself.
		CEventManager.Instance.RegisterEvent<int, long, long>(EEventType.Event_UpdateTargetHp_Other, UpdateCHickenLittleOtherPlayerBoold);
		CEventManager.Instance.RegisterEvent<int, long, long>(EEventType.Event_UpdateChickenLittleHp_Other, UpdateCHickenLittleOtherPlayerBoold);
	}

	private void UnRegisterEvent()
	{
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateMainPlayerHp, UpdateCHickenLittleMainPlayerBoold);
		CEventManager.Instance.UnRegisterEvent<int, long, long>(EEventType.Event_UpdateTargetHp_Other, UpdateCHickenLittleOtherPlayerBoold);
		CEventManager.Instance.UnRegisterEvent<int, long, long>(EEventType.Event_UpdateChickenLittleHp_Other, UpdateCHickenLittleOtherPlayerBoold);
	}

	public void UpdatePartner(string vStr, bool bGuildFlag)
	{
		if (m_PartnerLabel != null)
		{
			// A null or empty string hides the label rather than showing blank text. In either
			// case the stack is laid out again because the row may have appeared or vanished.
			if (!string.IsNullOrEmpty(vStr))
			{
				m_PartnerLabel.text = vStr;
				if (!m_PartnerLabel.gameObject.activeSelf)
				{
					m_PartnerLabel.gameObject.SetActive(value: true);
				}
			}
			else if (m_PartnerLabel.gameObject.activeSelf)
			{
				m_PartnerLabel.gameObject.SetActive(value: false);
			}
		}
		UpdateTopPostion();
	}

	public void ClearPartner()
	{
		if (m_PartnerLabel != null && m_PartnerLabel.gameObject.activeSelf)
		{
			m_PartnerLabel.gameObject.SetActive(value: false);
		}
		UpdateTopPostion();
	}

	/// <summary>
	/// Returns whether the guild label ends up visible.
	/// </summary>
	public bool UpdateGuildName(string strGuildName, int position, string strServerName, bool isInOtherWorld)
	{
		if (m_GuildNameLabel == null)
		{
			return false;
		}
		bool isShown = false;
		// With no guild name, the label shows only the bracketed server name, and only in another
		// world; otherwise it is hidden.
		if (string.IsNullOrEmpty(strGuildName))
		{
			if (isInOtherWorld)
			{
				m_GuildNameLabel.text = "[" + strServerName + "] ";
				isShown = true;
			}
		}
		else
		{
			// This dictionary string is the fallback position title, used when the position has no
			// permission row.
			string positionName = StrDictionary.GetClientDictionaryString(1672066);
			FB_GuildPermission dataById = FB_GuildPermissionProvider.Instance.GetDataById(position);
			if (dataById != null)
			{
				positionName = dataById.Name;
			}
			FB_SceneClass curScene = FB_SceneClassProvider.Instance.GetDataById(GameManager.gameManager.RunningScene);
			if (curScene != null)
			{
				// The server prefix is added in scene type 7, in scene 600 or in another world.
				// Example: guild "A", position title "B" and server "S" give "[S] A•B" there, and
				// "A•B" elsewhere.
				if (curScene.Type == 7 || curScene.SceneID == 600 || isInOtherWorld)
				{
					m_GuildNameLabel.text = "[" + strServerName + "] " + strGuildName + "•" + positionName;
				}
				else
				{
					m_GuildNameLabel.text = strGuildName + "•" + positionName;
				}
			}
			// This is reached even when the running scene has no table row; in that case the text
			// keeps its previous value but the label is still shown.
			isShown = true;
		}
		if (m_GuildNameLabel.gameObject.activeSelf != isShown)
		{
			m_GuildNameLabel.gameObject.SetActive(isShown);
		}
		UpdateTopPostion();
		return isShown;
	}

	public void UpdateBetterLvl(bool bIsShow)
	{
		if (m_BetterLvl != null && m_BetterLvl.activeSelf != bIsShow)
		{
			m_BetterLvl.SetActive(bIsShow);
		}
	}

	/// <summary>
	/// A cost above zero shows the VIP icon flush to the left of the centred name; zero or a
	/// negative cost hides it.
	/// </summary>
	public void UpdateVipInfo(int nVipCost)
	{
		if (!(m_SprVip != null) || !(m_LabelName != null))
		{
			return;
		}
		if (nVipCost > 0)
		{
			if (!m_SprVip.gameObject.activeSelf)
			{
				m_SprVip.gameObject.SetActive(value: true);
			}
			// The x offset is half the name width plus half the icon width, negated. Example: a
			// name 120 wide and an icon 30 wide give x = -(60 + 15) = -75, and y keeps its current
			// value.
			float vipOffsetX = m_LabelName.GetComponent<UIWidget>().localSize.x / 2f;
			vipOffsetX += m_SprVip.GetComponent<UIWidget>().localSize.x / 2f;
			float y = m_SprVip.transform.localPosition.y;
			m_SprVip.transform.localPosition = new Vector3(0f - vipOffsetX, y, 0f);
		}
		else if (m_SprVip.gameObject.activeSelf)
		{
			m_SprVip.gameObject.SetActive(value: false);
		}
	}

	public void UpdateChiJiRankId(int nId)
	{
		// Acts only in scene class 600. There the rank icon takes the jingJie sprite's place at a
		// fixed offset; everywhere else nothing changes.
		if (!(m_ChiJiRankId == null) && GameManager.gameManager.PlayerDataPool.CurSceneClassId == 600)
		{
			if (m_jingJieSprite != null && m_jingJieSprite.gameObject.activeSelf)
			{
				m_jingJieSprite.gameObject.SetActive(value: false);
			}
			m_ChiJiRankId.transform.localPosition = new Vector3(-200f, -4f, 0f);
			if (!m_ChiJiRankId.gameObject.activeSelf)
			{
				m_ChiJiRankId.gameObject.SetActive(value: true);
			}
			// The sprite name is the prefix followed by the id, so id 3 gives "Chiji_Icon3".
			m_ChiJiRankId.spriteName = "Chiji_Icon" + nId;
		}
	}

	public void UpdateJingJie(string strName, eBigLevel RealmLevel = eBigLevel.Level_1)
	{
		if (!(m_jingJieSprite == null))
		{
			float jingJieWidth = 0f;
			// strName is used only to decide visibility; the sprite itself is chosen from
			// RealmLevel.
			if (!string.IsNullOrEmpty(strName))
			{
				if (!m_jingJieSprite.gameObject.activeSelf)
				{
					m_jingJieSprite.gameObject.SetActive(value: true);
				}
				m_jingJieSprite.spriteName = UITool.GetJingJieSprite((int)RealmLevel);
				jingJieWidth = m_jingJieSprite.width;
			}
			else if (m_jingJieSprite.gameObject.activeSelf)
			{
				m_jingJieSprite.gameObject.SetActive(value: false);
			}
			if (m_LabelName != null)
			{
				float nameWidth = m_LabelName.GetComponent<UIWidget>().localSize.x;
				// The name moves right by half the realm sprite width minus 30, and the realm
				// sprite and both camp icons sit left of the name. Example: a sprite 40 wide and a
				// name 100 wide put the name at x = -10, the sprite at -55 and the camp icons at
				// -175.
				m_LabelName.transform.localPosition = new Vector3((float)(jingJieWidth / 2f) - 30f, 0f, 0f);
				if (m_jingJieSprite.gameObject.activeSelf)
				{
					m_jingJieSprite.transform.localPosition = new Vector3((float)(-nameWidth) / 2f - 5f, 5f, 0f);
					m_QingXuanZhenYing_Red.transform.localPosition = new Vector3((float)(-nameWidth) / 2f - 125f, 5f, 0f);
					m_QingXuanZhenYing_Blue.transform.localPosition = new Vector3((float)(-nameWidth) / 2f - 125f, 5f, 0f);
				}
			}
		}
	}

	public void UpdateQingXuanState(int type, int BattleCamp)
	{
		if (!(m_QingXuanCollect == null))
		{
			// Outside scene 1650 the collect icon is always hidden, whatever the type.
			if (GameManager.Instance.RunningScene != 1650)
			{
				m_QingXuanCollect.gameObject.SetActive(value: false);
				return;
			}
			switch (type)
			{
			case 0:
				m_QingXuanCollect.gameObject.SetActive(value: false);
				break;
			case 1:
				m_QingXuanCollect.gameObject.SetActive(value: true);
				m_QingXuanCollect.spriteName = "collect_icon0";
				break;
			case 2:
				m_QingXuanCollect.gameObject.SetActive(value: true);
				// Camp 1 gets collect_icon1 and any other camp gets collect_icon2. A type other
				// than 0, 1 or 2 leaves the icon unchanged.
				m_QingXuanCollect.spriteName = ((BattleCamp != 1) ? "collect_icon2" : "collect_icon1");
				break;
			}
		}
	}

	public void HideQingXuanStateIcon()
	{
		m_QingXuanCollect.gameObject.SetActive(value: false);
	}

	/// <summary>
	/// Only toggles visibility; the repositioning done by UpdateVipInfo is not repeated here.
	/// </summary>
	public void ShowVipIcon(bool bShow)
	{
		if (null != m_SprVip && null != m_SprVip.gameObject && m_SprVip.gameObject.activeSelf != bShow)
		{
			m_SprVip.gameObject.SetActive(bShow);
		}
	}

	public void ShowOriginalHeadInfo(bool bShow)
	{
		if (null != m_ObjOriginalHeadInfo && m_ObjOriginalHeadInfo.activeSelf != bShow)
		{
			m_ObjOriginalHeadInfo.SetActive(bShow);
		}
	}

	public void ShowTitle(bool bShow)
	{
		if (m_TitleGo != null)
		{
			if (m_TitleGo.activeSelf != bShow)
			{
				m_TitleGo.SetActive(bShow);
			}
			UpdateTopPostion();
		}
	}

	public void ShowAwakeIcon(bool bShow)
	{
		if (m_AwakeGo != null)
		{
			if (m_AwakeGo.activeSelf != bShow)
			{
				m_AwakeGo.SetActive(bShow);
			}
			UpdateTopPostion();
		}
	}

	public void ShowChiJiIcon(bool bShow)
	{
		// This toggles m_IsRuMo, which UpdateTopPostion stacks using height row 5.
		if (m_IsRuMo != null)
		{
			if (m_IsRuMo.activeSelf != bShow)
			{
				m_IsRuMo.SetActive(bShow);
			}
			UpdateTopPostion();
		}
	}

	public void ShowZhanLingIcon(bool bShow)
	{
		if (m_ZhanLingSp != null)
		{
			if (m_ZhanLingSp.activeSelf != bShow)
			{
				m_ZhanLingSp.SetActive(bShow);
			}
			UpdateTopPostion();
		}
	}

	/// <summary>
	/// Any one of three conditions hides the title: the name-board hide mask, a true SystemTitle
	/// preference, or scene 1350.
	/// </summary>
	private bool CanShowTitle()
	{
		if (Singleton<ObjManager>.Instance.GetHideMask(GameDefine_Globe.HideMask.NameBoard))
		{
			return false;
		}
		if (PlayerPreferenceData.SystemTitle)
		{
			return false;
		}
		if (GameManager.gameManager.RunningScene == 1350)
		{
			return false;
		}
		return true;
	}

	protected override void SetHeadInfoState(bool bShow)
	{
		if (gameObject == null)
		{
			return;
		}
		// Calls should alternate between hide and show. A second hide records the already-hidden
		// state, so the next show keeps the block hidden.
		if (bShow)
		{
			if (m_ObjOriginalHeadInfo != null && m_ObjOriginalHeadInfo.activeSelf != m_PlayerOriginState)
			{
				m_ObjOriginalHeadInfo.SetActive(m_PlayerOriginState);
			}
			if (m_TitleGo != null)
			{
				// On show the title is recomputed from CanShowTitle rather than restored from any
				// saved state.
				m_TitleGo.SetActive(CanShowTitle());
			}
		}
		else
		{
			if (m_ObjOriginalHeadInfo != null)
			{
				m_PlayerOriginState = m_ObjOriginalHeadInfo.activeSelf;
				m_ObjOriginalHeadInfo.SetActive(value: false);
			}
			if (m_TitleGo != null && m_TitleGo.activeSelf)
			{
				m_TitleGo.SetActive(value: false);
			}
		}
	}

	/// <summary>
	/// Stacks rows upward from y = 0 in a fixed order: guild, partner, title, RuMo, awake,
	/// ZhanLing. First a gap of half of row 0's height is added. Each visible row then adds half
	/// its height, is placed at that point, and adds the other half, so hidden rows take no space.
	/// </summary>
	public override void UpdateTopPostion()
	{
		if (gameObject != null)
		{
			Vector3 zero = Vector3.zero;
			zero.y += (float)(heightCfgs[0].Height / 2);
			if (m_GuildNameLabel != null && m_GuildNameLabel.gameObject.activeSelf)
			{
				// Example: a row 0 height of 20 and a row 1 height of 30, with only the guild
				// shown, place the guild at y = 10 + 15 = 25 and leave the cursor at 40.
				zero.y += (float)(heightCfgs[1].Height / 2);
				m_GuildNameLabel.transform.localPosition = zero;
				zero.y += (float)(heightCfgs[1].Height / 2);
			}
			if (m_PartnerLabel != null && m_PartnerLabel.gameObject.activeSelf)
			{
				zero.y += (float)(heightCfgs[2].Height / 2);
				m_PartnerLabel.transform.localPosition = zero;
				zero.y += (float)(heightCfgs[2].Height / 2);
			}
			// The title row counts when either its sprite or its effect point is active. The
			// label, sprite and effect point then share one position.
			if (m_spriteTitle != null && m_titleEffectPoint != null && (m_spriteTitle.gameObject.activeSelf || m_titleEffectPoint.gameObject.activeSelf))
			{
				zero.y += (float)(heightCfgs[3].Height / 2);
				if (m_labelTitle != null)
				{
					m_labelTitle.transform.localPosition = zero;
				}
				m_spriteTitle.transform.localPosition = zero;
				m_titleEffectPoint.transform.localPosition = zero;
				zero.y += (float)(heightCfgs[3].Height / 2);
			}
			if (m_IsRuMo != null && m_IsRuMo.gameObject.activeSelf)
			{
				zero.y += (float)(heightCfgs[5].Height / 2);
				m_IsRuMo.transform.localPosition = zero;
				zero.y += (float)(heightCfgs[5].Height / 2);
			}
			if (m_AwakeGo != null && m_AwakeGo.activeSelf)
			{
				zero.y += (float)(heightCfgs[6].Height / 2);
				m_AwakeGo.transform.localPosition = zero;
				zero.y += (float)(heightCfgs[6].Height / 2);
			}
			if (m_ZhanLingSp != null && m_ZhanLingSp.activeSelf)
			{
				zero.y += (float)(heightCfgs[7].Height / 2);
				m_ZhanLingSp.transform.localPosition = zero;
				zero.y += (float)(heightCfgs[7].Height / 2);
			}
		}
	}

	public void SetChickenLittleEagleIconActive(bool isActive)
	{
		m_chickenLittleEagleIcon.SetActive(isActive);
	}

	public void SetChickenLittleBloodActive(bool isActive)
	{
		m_chickenLittleBlood.SetActive(isActive);
	}

	private void UpdateCHickenLittleMainPlayerBoold()
	{
		// Reads the main player's own attribute data rather than event arguments. It acts only
		// when this head belongs to the main player and the bar is visible.
		if (!(m_chickenLittleBlood == null) && m_chickenLittleBlood.activeSelf && otherPlayer.ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_MAIN_PLAYER)
		{
			long curHp = GameManager.gameManager.PlayerDataPool.AttrData.CurHp;
			long maxHP = GameManager.gameManager.PlayerDataPool.AttrData.MaxHP;
			// A zero max HP leaves the bar unchanged, which avoids dividing by zero.
			if (maxHP != 0L)
			{
				float hpRate = (float)curHp / (float)maxHP;
				// Any positive ratio below 1% is raised to 1%, so 5 of 1000 HP shows 0.01. A zero
				// or negative ratio empties the bar.
				if (hpRate > 0f && hpRate < 0.01f)
				{
					hpRate = 0.01f;
				}
				if (hpRate > 0f)
				{
					m_RedHp.fillAmount = hpRate;
				}
				else
				{
					m_RedHp.fillAmount = 0f;
				}
			}
		}
	}

	private void UpdateCHickenLittleOtherPlayerBoold(int nObjId, long lCurHp, long lHpMax)
	{
		// Acts only in scene 1350, for a visible bar on another player whose ServerID equals
		// nObjId.
		if (GameManager.gameManager.RunningScene == 1350 && !(m_chickenLittleBlood == null) && m_chickenLittleBlood.activeSelf && otherPlayer != null && !((UnityEngine.Object)otherPlayer.gameObject == (UnityEngine.Object)null) && otherPlayer.ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_OTHER_PLAYER && otherPlayer.ServerID == nObjId)
		{
			PlayerData playerData = GameManager.gameManager.PlayerDataPool;
			// The loop walks a copy of the id list and reads ChickenLittlePlayerIdentityList at
			// the same index, so the two lists must stay aligned. If an id occurs more than once,
			// the last match decides the max.
			List<int> objIdList = new List<int>(playerData.ChickenLittleObjIdList);
			for (int i = 0; i < objIdList.Count; i++)
			{
				if (objIdList[i] == nObjId)
				{
					// Identities 100, 101 and 102 replace the event's max HP with a pool-wide
					// value; any other identity keeps the event's value.
					switch (playerData.ChickenLittlePlayerIdentityList[i])
					{
					case 100:
						lHpMax = playerData.LittleChickenMaxHp;
						break;
					case 101:
						lHpMax = playerData.FightChickenMaxHp;
						break;
					case 102:
						lHpMax = playerData.EagleMaxHp;
						break;
					}
				}
			}
			// A non-positive max hides the bar instead of dividing. Unlike the main-player path,
			// no 1% floor applies here.
			if (lHpMax > 0)
			{
				m_RedHp.fillAmount = (float)lCurHp / (float)lHpMax;
			}
			else
			{
				SetChickenLittleBloodActive(isActive: false);
			}
		}
	}

	public void FillChickenLittleHp()
	{
		// Both health handlers write this same m_RedHp bar, and this sets it back to full.
		m_RedHp.fillAmount = 1f;
	}

	public void SetQingXuanZhenYingIcon(bool active, int type)
	{
		if (active)
		{
			// Type 1 shows only red and type 2 only blue. With active true, any other type leaves
			// both icons as they were, while active false hides both.
			switch (type)
			{
			case 1:
				m_QingXuanZhenYing_Red.gameObject.SetActive(value: true);
				m_QingXuanZhenYing_Blue.gameObject.SetActive(value: false);
				break;
			case 2:
				m_QingXuanZhenYing_Red.gameObject.SetActive(value: false);
				m_QingXuanZhenYing_Blue.gameObject.SetActive(value: true);
				break;
			}
		}
		else
		{
			m_QingXuanZhenYing_Red.gameObject.SetActive(value: false);
			m_QingXuanZhenYing_Blue.gameObject.SetActive(value: false);
		}
	}

	public void UpdataDaWanKaIcon(SMDQQGameData qqdata)
	{
		// The pool's SetDaWanKaIcon decides the icon's sprite and visibility; positioning follows
		// only when the icon ends up shown.
		GameManager.gameManager.PlayerDataPool.QQGameData.SetDaWanKaIcon(m_DaWanKaIcon, qqdata);
		if (!m_DaWanKaIcon.gameObject.activeSelf)
		{
			return;
		}
		float totalWidth = m_LabelName.GetComponent<UIWidget>().localSize.x;
		if (m_jingJieSprite.gameObject.activeSelf)
		{
			totalWidth += m_jingJieSprite.width;
		}
		totalWidth += m_DaWanKaIcon.width;
		// The icon is placed left of the name and realm sprite at x = -(name + realm + icon) / 2 -
		// 10. Example: widths of 100, 40 and 20 give x = -80 - 10 = -90.
		m_DaWanKaIcon.transform.localPosition = new Vector3(-totalWidth / 2f - 10f, 5f, 0f);
	}
}
