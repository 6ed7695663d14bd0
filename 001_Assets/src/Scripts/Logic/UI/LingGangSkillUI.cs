/*
 * Drives a skill-tree panel: a grid of skill slots in the centre, a detail panel on the right for
 * the selected skill, and a reset popup that spends a reset item or currency. Awake binds widgets
 * from the attribute list, builds the reset effect, registers for level-up and reset events, and
 * then runs Start to draw the slots and select one. CurId holds the selected skill; slot clicks
 * set it, and InitRightPanel reads it to fill the details. Level-up and reset only send requests;
 * the screen is redrawn when the matching events come back.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Games.Item;
using Shark;
using UnityEngine;

public class LingGangSkillUI : ComponentBase
{
	private GameObject m_firstSkillPrefab;

	private GameObject m_normalSkillPrefab;

	private GameObject m_higherSkillPrefab;

	private GameObject m_finalSkillPrefab;

	private UIItemCtrl m_resetItemCtrl;

	private GameObject m_maxLevel;

	private GameObject m_maxLevelPanel;

	private GameObject m_curLevelPanel;

	private GameObject m_nextLevelPanel;

	private GrayUISprite m_SkillIcon;

	private Transform m_skillListRoot;

	private UILabel m_resetPanelDesc;

	private UILabel m_skillPointLabel;

	private UILabel m_maxLevelPanelDesc;

	private UILabel m_curLevelPanelDesc;

	private UILabel m_nextLevelPanelDesc;

	private UILabel m_dorveraZhiTitle;

	private UILabel m_dorveraZhiSkillDesc;

	private UILabel m_skillLevelLabel;

	private UILabel m_skillNameLabel;

	private const string SKILLDESCCOLOR_GREEN = "[5FFFB9]";

	private const string SKILLDESCCOLOR_RED = "[FF5D6B]";

	private const int ResetBookID = 103057012;

	private GameObject m_resetPanel;

	private UILabel m_levelUpBtnLabel;

	private UIButton m_levelUpBtn;

	private GameObject m_redPointGo;

	private UIScrollView m_skillMaxDescScrollView;

	private UIScrollView m_skillCurDescScrollView;

	private UIScrollView m_skillNextDescScrollView;

	private GameObject m_resetEffectRoot;

	private GameObject m_resetEffectPrefab;

	private GameObject m_resetEffect;

	private GameObject m_skillPathEffectPrefab;

	private Transform m_skillEffectList;

	private Transform[] m_skillsRootArry;

	private Transform[] m_skillEffectsRootArry;

	private const string RealSkillName = "RealSkill";

	private const string ExpBarStr = "ExpBarBg";

	private const string EffectGroupName = "levelUpEffect";

	private int m_BitNum;

	private GameObject RightPanel;

	private GameObject m_pointEffectRoot;

	/// <summary>
	/// ID of the selected skill record. It stays -1 until a slot is selected, and InitRightPanel
	/// does nothing while no record matches it.
	/// </summary>
	private int CurId = -1;

	private LingGangData LingGangData => GameManager.gameManager.PlayerDataPool.LingGangData;

	private Games.LogicObj.Obj_MainPlayer vMainPlayer => Singleton<ObjManager>.Instance.MainPlayer;

	/// <summary>
	/// The order matters: InitEffect uses m_resetEffectRoot and m_resetEffectPrefab, which
	/// InitAttrbutes assigns, and Start needs the slot roots bound before it builds the slot
	/// arrays.
	/// </summary>
	public override void Awake()
	{
		m_BitNum = Utils.GetBitNumOfItemShowTypeList(10100);
		InitAttrbutes();
		InitEffect();
		HandleOnEnable();
		Start();
		UIAnimationUtil.Animation_6(RightPanel, 280f, 0.3f);
	}

	/// <summary>
	/// The reset effect is created once and kept under an inactive root. OnResetLingGang replays it
	/// by toggling that root rather than by creating a new one.
	/// </summary>
	private void InitEffect()
	{
		m_resetEffect = UnityEngine.Object.Instantiate(m_resetEffectPrefab, m_resetEffectRoot.transform);
		m_resetEffectRoot.SetActive(value: false);
	}

	public void HandleOnEnable()
	{
		CEventManager.Instance.RegisterEvent<int>(EEventType.Event_LingGangSkillLevelUp, OnLingGangLevelUp);
		CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_LingGangSkillReset, OnResetLingGang);
	}

	/// <summary>
	/// Unregistration runs only from OnDestroy, so the handlers stay subscribed while the panel is
	/// disabled.
	/// </summary>
	public void HandleOnDisable()
	{
		CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_LingGangSkillLevelUp, OnLingGangLevelUp);
		CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_LingGangSkillReset, OnResetLingGang);
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		HandleOnDisable();
	}

	/// <summary>
	/// Level-up effects are created under the "levelUpEffect" group, so removing that group clears
	/// any that are still playing when the panel is hidden.
	/// </summary>
	public override void OnDisable()
	{
		EffectManager.Instance.RemoveByGroupName("levelUpEffect");
		m_resetEffectRoot.SetActive(value: false);
		m_pointEffectRoot.SetActive(value: false);
	}

	/// <summary>
	/// Each field is bound by its index in the attribute lists, so reordering those lists rebinds
	/// fields silently. When the list object is missing, the method returns early and every field
	/// stays null.
	/// </summary>
	private void InitAttrbutes()
	{
		AttributeList attrList = GetAttrList();
		if (null == attrList)
		{
			return;
		}
		List<GameObject> lstGameObj = attrList.m_lstGameObj;
		m_firstSkillPrefab = lstGameObj[0];
		m_normalSkillPrefab = lstGameObj[1];
		m_higherSkillPrefab = lstGameObj[2];
		m_finalSkillPrefab = lstGameObj[3];
		m_resetItemCtrl = CheckAndAddComp<UIItemCtrl>(lstGameObj[4], true);
		m_maxLevel = lstGameObj[5];
		m_maxLevelPanel = lstGameObj[6];
		m_curLevelPanel = lstGameObj[7];
		m_nextLevelPanel = lstGameObj[8];
		m_SkillIcon = lstGameObj[9].GetComponent<GrayUISprite>();
		m_skillListRoot = lstGameObj[10].transform;
		m_resetPanel = lstGameObj[11];
		m_redPointGo = lstGameObj[13];
		m_skillMaxDescScrollView = lstGameObj[14].GetComponent<UIScrollView>();
		m_skillCurDescScrollView = lstGameObj[15].GetComponent<UIScrollView>();
		m_skillNextDescScrollView = lstGameObj[16].GetComponent<UIScrollView>();
		m_resetEffectRoot = lstGameObj[18];
		m_resetEffectPrefab = lstGameObj[19];
		m_skillPathEffectPrefab = lstGameObj[20];
		m_skillEffectList = lstGameObj[21].transform;
		RightPanel = lstGameObj[22];
		m_pointEffectRoot = lstGameObj[23];
		m_pointEffectRoot.SetActive(value: false);
		List<UILabel> lstLabel = attrList.m_lstLabel;
		m_resetPanelDesc = lstLabel[0];
		m_skillPointLabel = lstLabel[1];
		m_maxLevelPanelDesc = lstLabel[2];
		m_curLevelPanelDesc = lstLabel[3];
		m_nextLevelPanelDesc = lstLabel[4];
		m_dorveraZhiTitle = lstLabel[5];
		m_dorveraZhiSkillDesc = lstLabel[6];
		m_skillLevelLabel = lstLabel[7];
		m_skillNameLabel = lstLabel[8];
		m_levelUpBtnLabel = lstLabel[9];
		List<UIButton> lstUIButton = attrList.m_lstUIButton;
		m_levelUpBtn = lstUIButton[2];
		lstUIButton[0].onClick.Add(new EventDelegate(OnResetBtnClick));
		lstUIButton[1].onClick.Add(new EventDelegate(OnClickResetBtn));
		lstUIButton[2].onClick.Add(new EventDelegate(OnClickLevelUp));
		lstUIButton[3].onClick.Add(new EventDelegate(OnClickResetPanelCloseBtn));
		lstUIButton[4].onClick.Add(new EventDelegate(OnCilckResetPanelCancelBtn));
	}

	private void Start()
	{
		// A cached value whose tens digit is 3, such as the 32 that OnClickResetBtn stores,
		// reopens the reset popup when the panel starts again.
		if (UIManager.GetCacheUIInfo() / 10 == 3)
		{
			OnClickResetBtn();
		}
		// Both arrays follow the child order in the hierarchy, so index i is the slot for Position
		// i + 1.
		m_skillsRootArry = SetSkillList(m_skillListRoot);
		m_skillEffectsRootArry = SetSkillList(m_skillEffectList);
		InitPanel();
	}

	private void InitPanel()
	{
		InitCenterPanel();
		// With nothing learned yet, this falls back to skill ID 1. Its record's 1-based Position
		// picks the slot that is clicked to select it.
		int lastSkillId = GameManager.gameManager.PlayerDataPool.LingGangData.LastLearnSkillId;
		if (lastSkillId <= 0)
		{
			lastSkillId = 1;
		}
		if (m_skillsRootArry != null)
		{
			List<FB_LingGangSkillBase> listData = FB_LingGangSkillBaseProvider.Instance.ListData;
			for (int i = 0; i < listData.Count; i++)
			{
				if (listData[i].ID == lastSkillId)
				{
					OnSkillBtnClick(m_skillsRootArry[listData[i].Position - 1].Find("RealSkill").gameObject);
					break;
				}
			}
		}
		CEventManager.Instance.FireEvent(EEventType.Event_LingGangTabRedPoint);
	}

	private Transform[] SetSkillList(Transform panel)
	{
		// Makes a plain copy of the direct children. Later children added under those roots, such
		// as RealSkill, are reached through Find and are not part of this array.
		Transform[] skillRoots = new Transform[panel.childCount];
		for (int i = 0; i < panel.childCount; i++)
		{
			Transform child = panel.GetChild(i);
			skillRoots[i] = child;
		}
		return skillRoots;
	}

	private void OnLingGangLevelUp(int nId)
	{
		// Both panels are redrawn first, so the level text and the red points reflect the new
		// level before the effect plays on that skill's slot.
		GameManager.gameManager.PlayerDataPool.CombatPowerDelayTime = 0.3f;
		InitCenterPanel();
		InitRightPanel();
		FB_LingGangSkillBase dataById = FB_LingGangSkillBaseProvider.Instance.GetDataById(nId);
		if (dataById != null)
		{
			int posIndex = dataById.Position - 1;
			if (posIndex >= 0 && posIndex < m_skillsRootArry.Length)
			{
				Transform skillRootTr = m_skillsRootArry[posIndex];
				Transform realSkill = null;
				// The effect attaches to RealSkill/EffectRoot. A slot with neither child gets no
				// effect, and the refresh still happens.
				if ((bool)skillRootTr.Find("RealSkill"))
				{
					realSkill = skillRootTr.Find("RealSkill");
					if ((bool)realSkill)
					{
						Transform effectRoot = realSkill.Find("EffectRoot");
						if ((bool)effectRoot)
						{
							// The group name ties this effect to the removal in OnDisable.
							EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_jinengshengji_01", effectRoot.gameObject, 0, "levelUpEffect", 1300);
						}
					}
				}
			}
		}
		CEventManager.Instance.FireEvent(EEventType.Event_LingGangTabRedPoint);
	}

	private void OnResetLingGang(bool isShowTips)
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(23028, 1f);
		if (isShowTips)
		{
			MessageTipManager.ShowTips(4590);
		}
		// Switching each root off and then on restarts its effects, even when it was already
		// active from an earlier reset.
		m_resetEffectRoot.SetActive(value: false);
		m_resetEffectRoot.SetActive(value: true);
		m_pointEffectRoot.SetActive(value: false);
		m_pointEffectRoot.SetActive(value: true);
		// Setting the last learned skill to 1 makes InitPanel select skill ID 1 after the reset.
		GameManager.gameManager.PlayerDataPool.LingGangData.LastLearnSkillId = 1;
		InitPanel();
		InitRightPanel();
	}

	public void OnSkillBtnClick(GameObject go)
	{
		// The slot is found through the name of the clicked object's parent, which must be the
		// numeric Position. For example, a root named "5" selects the record whose Position is 5.
		// A non-numeric or negative name makes the click do nothing.
		if (!int.TryParse(go.transform.parent.name, out var result) || result < 0)
		{
			return;
		}
		ClearAllSelectPanel();
		List<FB_LingGangSkillBase> listData = FB_LingGangSkillBaseProvider.Instance.ListData;
		for (int i = 0; i < listData.Count; i++)
		{
			// Takes the first record at that position, whatever its MenPai.
			if (listData[i].Position == result)
			{
				CurId = listData[i].ID;
				break;
			}
		}
		Transform selectIconTr = go.transform.Find("SelectIcon");
		if (selectIconTr != null)
		{
			selectIconTr.gameObject.SetActive(value: true);
		}
		InitRightPanel();
	}

	/// <summary>
	/// Slot objects created in InitCenterPanel are wired to this handler, so a player's click plays
	/// a sound. Code-driven selection calls OnSkillBtnClick directly and plays none.
	/// </summary>
	public void OnSkillBtnSound(GameObject go)
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
		OnSkillBtnClick(go);
	}

	/// <summary>
	/// Hides the SelectIcon under every slot's RealSkill, so that only the newly clicked slot shows
	/// as selected.
	/// </summary>
	private void ClearAllSelectPanel()
	{
		if (m_skillsRootArry == null)
		{
			return;
		}
		Transform realSkillTr = null;
		Transform selectIcon = null;
		for (int i = 0; i < m_skillsRootArry.Length; i++)
		{
			realSkillTr = m_skillsRootArry[i].Find("RealSkill");
			if (realSkillTr != null)
			{
				selectIcon = realSkillTr.Find("SelectIcon");
				if (selectIcon != null)
				{
					selectIcon.gameObject.SetActive(value: false);
				}
			}
		}
	}

	private void InitCenterPanel()
	{
		if (vMainPlayer == null || m_skillsRootArry == null)
		{
			return;
		}
		Transform skillPartTr = null;
		int menPai = vMainPlayer.MenPai;
		SMDLingGangSkillData sMDLingGangSkillData = null;
		List<FB_LingGangSkillBase> listData = FB_LingGangSkillBaseProvider.Instance.ListData;
		for (int i = 0; i < listData.Count; i++)
		{
			FB_LingGangSkillBase fB_LingGangSkillBase = listData[i];
			// Records with MenPai 0 or below apply to every player. Records with a positive MenPai
			// appear only for the player whose MenPai matches.
			if (fB_LingGangSkillBase.MenPai > 0 && fB_LingGangSkillBase.MenPai != menPai)
			{
				continue;
			}
			int posIndex = fB_LingGangSkillBase.Position - 1;
			if (posIndex < 0 || posIndex >= m_skillsRootArry.Length)
			{
				continue;
			}
			Transform effectsRoot = m_skillEffectsRootArry[posIndex];
			// The index j of each ExpBarBg child is reused below as an index into the skill's
			// unlock list, so the order of those bars matters for skill 21.
			for (int j = 0; j < effectsRoot.childCount; j++)
			{
				if (effectsRoot.GetChild(j).name.Equals("ExpBarBg"))
				{
					Transform effectRoot = effectsRoot.GetChild(j).Find("EffectRoot");
					// The path effect is created only when EffectRoot is empty, so repeated
					// redraws do not stack copies.
					if (effectRoot.childCount <= 0)
					{
						UnityEngine.Object.Instantiate(m_skillPathEffectPrefab, effectRoot);
					}
					// Skill 21 lights each bar on its own. Bar j shows only when CanShowEffect
					// allows it, unlock entry j is positive, and that unlock skill has been
					// learned above level 0. Every other skill shows all its bars or none, based
					// on CanShowEffect.
					if (fB_LingGangSkillBase.ID == 21)
					{
						if (LingGangData.CanShowEffect(fB_LingGangSkillBase.ID))
						{
							if (fB_LingGangSkillBase.GetUnLockIdList(j) > 0)
							{
								SMDLingGangSkillData skillDataById = LingGangData.GetSkillDataById(fB_LingGangSkillBase.GetUnLockIdList(j));
								if (skillDataById == null)
								{
									effectRoot.gameObject.SetActive(value: false);
								}
								else if (skillDataById.Level > 0)
								{
									effectRoot.gameObject.SetActive(value: true);
								}
								else
								{
									effectRoot.gameObject.SetActive(value: false);
								}
							}
							else
							{
								effectRoot.gameObject.SetActive(value: false);
							}
						}
						else
						{
							effectRoot.gameObject.SetActive(value: false);
						}
					}
					else
					{
						effectRoot.gameObject.SetActive(LingGangData.CanShowEffect(fB_LingGangSkillBase.ID));
					}
				}
			}
			Transform skillRoot = m_skillsRootArry[posIndex];
			// The slot object is created once from the border prefab and then reused. BorderType 1
			// to 4 selects the first, normal, higher or final prefab.
			GameObject realSkillGo = skillRoot.Find("RealSkill") ? skillRoot.Find("RealSkill").gameObject : null;
			if (realSkillGo == null)
			{
				switch (fB_LingGangSkillBase.BorderType)
				{
				case 1:
					realSkillGo = NGUITools.AddChild(skillRoot.gameObject, m_firstSkillPrefab, instantiate: false);
					break;
				case 2:
					realSkillGo = NGUITools.AddChild(skillRoot.gameObject, m_normalSkillPrefab, instantiate: false);
					break;
				case 3:
					realSkillGo = NGUITools.AddChild(skillRoot.gameObject, m_higherSkillPrefab, instantiate: false);
					break;
				case 4:
					realSkillGo = NGUITools.AddChild(skillRoot.gameObject, m_finalSkillPrefab, instantiate: false);
					break;
				default:
					realSkillGo = null;
					break;
				}
				if (realSkillGo != null)
				{
					// The name must be "RealSkill", because every other lookup in this class finds
					// the slot's object by that name.
					realSkillGo.name = "RealSkill";
					UIEventListener.Get(realSkillGo).onClick = OnSkillBtnSound;
				}
			}
			if (realSkillGo == null)
			{
				// A record with an unknown BorderType gets no slot object, and the loop stops
				// there, so later records in the list are not drawn.
				break;
			}
			Transform skillTr = realSkillGo.transform;
			skillTr.gameObject.SetActive(value: true);
			sMDLingGangSkillData = LingGangData.GetSkillDataById(fB_LingGangSkillBase.ID);
			// A skill with no player data counts as not learned. Its icon is greyed, and its level
			// shows 0 against MaxLevel.
			bool notLearned = sMDLingGangSkillData == null;
			skillPartTr = skillTr.Find("SkillIcon");
			if (skillPartTr != null)
			{
				GrayUISprite iconSprite = skillPartTr.GetComponent<GrayUISprite>();
				if (iconSprite != null)
				{
					UIManager.SetSprite(iconSprite, fB_LingGangSkillBase.Icon);
					if (notLearned)
					{
						iconSprite.SetGray();
					}
					else
					{
						iconSprite.ClearGray();
					}
				}
			}
			skillPartTr = skillTr.Find("level");
			if (skillPartTr != null)
			{
				int skillLevel = (notLearned ? 0 : sMDLingGangSkillData.Level);
				UIManager.SetLabel(skillPartTr.GetComponent<UILabel>(), skillLevel + "/" + fB_LingGangSkillBase.MaxLevel);
			}
			skillPartTr = skillTr.Find("AddSprite");
			if (skillPartTr != null)
			{
				// The plus marker appears when LingGangData reports that this skill can be
				// levelled now.
				skillPartTr.gameObject.SetActive(LingGangData.CanLevelUp(fB_LingGangSkillBase.ID, false));
			}
		}
	}

	private void InitRightPanel()
	{
		FB_LingGangSkillBase skillBase = FB_LingGangSkillBaseProvider.Instance.GetDataById(CurId);
		if (skillBase == null)
		{
			return;
		}
		SMDLingGangSkillData skillDataById = LingGangData.GetSkillDataById(CurId);
		bool notLearned = skillDataById == null;
		UIManager.SetSprite(m_SkillIcon, skillBase.Icon);
		if (notLearned)
		{
			m_SkillIcon.SetGray();
		}
		else
		{
			m_SkillIcon.ClearGray();
		}
		UIManager.SetLabel(m_skillNameLabel, skillBase.Name);
		// The level text is red while the skill is not learned and green once it has a level. For
		// example, an unlearned skill with MaxLevel 5 shows a red "0/5".
		UIManager.SetLabel(m_skillLevelLabel, ChatTool.SetTextColor(notLearned ? "[FF5D6B]" : "[5FFFB9]", ((!notLearned) ? skillDataById.Level : 0) + "/" + skillBase.MaxLevel));
		int unlockLevelSum = 0;
		int unlockSkillCount = 0;
		UIManager.SetLabel(m_dorveraZhiTitle, StrDictionary.GetClientDictionaryString(4591));
		// Counts the positive unlock IDs first, because this count picks the line layout used in
		// the next loop.
		for (int i = 0; i < skillBase.UnLockIdListLength; i++)
		{
			if (skillBase.GetUnLockIdList(i) > 0)
			{
				unlockSkillCount++;
			}
		}
		bool hasUnlockSkill = false;
		StringBuilder stringBuilder = new StringBuilder();
		for (int j = 0; j < skillBase.UnLockIdListLength; j++)
		{
			if (!hasUnlockSkill && skillBase.GetUnLockIdList(j) > 0)
			{
				hasUnlockSkill = true;
			}
			FB_LingGangSkillBase unlockSkillBase = FB_LingGangSkillBaseProvider.Instance.GetDataById(skillBase.GetUnLockIdList(j));
			if (unlockSkillBase == null)
			{
				continue;
			}
			SMDLingGangSkillData unlockSkillData = LingGangData.GetSkillDataById(unlockSkillBase.ID);
			unlockLevelSum += ((unlockSkillData != null) ? unlockSkillData.Level : 0);
			// The layout is chosen by the count but indexed by j. One name stays on one line, and
			// two names are one per line. Three names give the first with "、" and then each of the
			// others ending a line. Four names give two per line, for example "A、B\nC、D\n".
			switch (unlockSkillCount)
			{
			case 1:
				stringBuilder.Append(unlockSkillBase.Name);
				break;
			case 2:
				stringBuilder.AppendLine(unlockSkillBase.Name);
				break;
			case 3:
				if (j == 0)
				{
					stringBuilder.Append(unlockSkillBase.Name + "、");
				}
				else
				{
					stringBuilder.AppendLine(unlockSkillBase.Name);
				}
				break;
			case 4:
				if (j == 0 || j == 2)
				{
					stringBuilder.Append(unlockSkillBase.Name + "、");
				}
				else
				{
					stringBuilder.AppendLine(unlockSkillBase.Name);
				}
				break;
			}
		}
		if (hasUnlockSkill)
		{
			m_dorveraZhiTitle.gameObject.SetActive(value: true);
			m_dorveraZhiSkillDesc.gameObject.SetActive(value: true);
			// The sum of the unlock skills' levels is shown against UnLockValue, and the whole
			// text turns green once the sum reaches it. For example, levels 3 and 2 with
			// UnLockValue 5 give "5/5" in green. Text 4592 is added only when more than one unlock
			// skill is counted.
			string unlockText = ((unlockSkillCount > 1) ? StrDictionary.GetClientDictionaryString(4592) : "") + " " + unlockLevelSum + "/" + skillBase.UnLockValue;
			stringBuilder.Append(unlockText);
			UIManager.SetLabel(m_dorveraZhiSkillDesc, ChatTool.SetTextColor((unlockLevelSum >= skillBase.UnLockValue) ? "[5FFFB9]" : "[FF5D6B]", stringBuilder.ToString()));
		}
		else
		{
			m_dorveraZhiTitle.gameObject.SetActive(value: false);
			m_dorveraZhiSkillDesc.gameObject.SetActive(value: false);
		}
		// An unlearned skill is never treated as max level, so it always shows a next-level
		// description, which is level 1.
		bool isMaxLevel = !notLearned && skillDataById.Level >= skillBase.MaxLevel;
		// The panel named for max level is shown only for unlearned skills. It previews the
		// description at MaxLevel, and learned skills show their current level instead.
		m_maxLevelPanel.SetActive(notLearned);
		m_curLevelPanel.SetActive(!notLearned);
		List<float> descParams = new List<float>();
		for (int k = 0; k < skillBase.DescParamListLength; k++)
		{
			// Non-positive parameters are dropped, so any later parameters move up one placeholder
			// slot in the description text.
			if (skillBase.GetDescParamList(k) > 0f)
			{
				descParams.Add(skillBase.GetDescParamList(k));
			}
		}
		if (notLearned)
		{
			string maxLevelDesc = GetDescString(skillBase.MaxLevel, skillBase.StrDescId, descParams);
			UIManager.SetLabel(m_maxLevelPanelDesc, maxLevelDesc);
			m_skillMaxDescScrollView.ResetPosition();
		}
		else
		{
			string curLevelDesc = GetDescString(skillDataById.Level, skillBase.StrDescId, descParams);
			UIManager.SetLabel(m_curLevelPanelDesc, curLevelDesc);
			m_skillCurDescScrollView.ResetPosition();
		}
		m_nextLevelPanelDesc.gameObject.SetActive(!isMaxLevel);
		m_maxLevel.SetActive(isMaxLevel);
		if (!isMaxLevel)
		{
			int nextLevel = ((skillDataById != null) ? skillDataById.Level : 0) + 1;
			string nextLevelDesc = GetDescString(nextLevel, skillBase.StrDescId, descParams);
			UIManager.SetLabel(m_nextLevelPanelDesc, nextLevelDesc);
			m_skillNextDescScrollView.ResetPosition();
		}
		m_redPointGo.SetActive(LingGangData.CanLevelUp(CurId, false));
		// The button is changed only when its state differs: it is enabled below max level and
		// disabled at max.
		if (m_levelUpBtn.isEnabled == isMaxLevel)
		{
			m_levelUpBtn.isEnabled = !isMaxLevel;
		}
		UIManager.SetLabel(m_levelUpBtnLabel, isMaxLevel ? StrDictionary.GetClientDictionaryString(1672058) : StrDictionary.GetClientDictionaryString(1672059));
		// The skill point count is refreshed whenever the right panel is, so it matches after both
		// level-ups and resets.
		InitPoint();
	}

	/// <summary>
	/// Each parameter is multiplied by the level and turned into text. For example, a parameter of
	/// 1.5 at level 3 becomes "4.5". With no parameters, the string is fetched without any
	/// arguments.
	/// </summary>
	private string GetDescString(int nLevel, int nStrId, List<float> descParams)
	{
		string[] paramStrs = null;
		if (descParams != null && descParams.Count > 0)
		{
			paramStrs = new string[descParams.Count];
			for (int i = 0; i < descParams.Count; i++)
			{
				paramStrs[i] = (descParams[i] * (float)nLevel).ToString();
			}
		}
		if (paramStrs == null)
		{
			return StrDictionary.GetClientDictionaryString(nStrId);
		}
		return StrDictionary.GetClientDictionaryString(nStrId, paramStrs);
	}

	private void InitPoint()
	{
		// Green means unspent points remain, and red means none are left (zero or fewer).
		string pointText = ChatTool.SetTextColor((LingGangData.UnusePoint > 0) ? "[5FFFB9]" : "[FF5D6B]", LingGangData.UnusePoint.ToString());
		UIManager.SetLabel(m_skillPointLabel, pointText);
	}

	/// <summary>
	/// Only sends the request for CurId. Panel updates wait for the Event_LingGangSkillLevelUp
	/// event.
	/// </summary>
	private void OnClickLevelUp()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
		CG_LingGangSkillLevelUp_Ask cG_LingGangSkillLevelUp_Ask = new CG_LingGangSkillLevelUp_Ask();
		cG_LingGangSkillLevelUp_Ask.Id = CurId;
		NetworkSystem.Instance.SendMessage(cG_LingGangSkillLevelUp_Ask);
	}

	public void OnResetBtnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
		// Without the reset item, a non-negative shop price closes the popup and asks for
		// confirmation at that price, and OK leads to ResetBtnClick. A negative price does
		// nothing, and the popup stays open. With the item in the bag, the reset request is sent
		// at once.
		if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(103057012) <= 0)
		{
			int itemMoneyCost = ShopHelper.GetItemMoneyCost(103057012, 1);
			if (itemMoneyCost >= 0)
			{
				OnCloseResetPanelBtnClick();
				MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(4589, itemMoneyCost), null, ResetBtnClick);
			}
		}
		else
		{
			CG_ReSetLingGangSkill_Ask message = new CG_ReSetLingGangSkill_Ask();
			NetworkSystem.Instance.SendMessage(message);
			OnCloseResetPanelBtnClick();
		}
	}

	private void OnCilckResetPanelCancelBtn()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
		OnCloseResetPanelBtnClick();
	}

	private void OnClickResetPanelCloseBtn()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22002, 1f);
		OnCloseResetPanelBtnClick();
	}

	public void OnCloseResetPanelBtnClick()
	{
		// The popup is deactivated only when the close animation calls CloseResetPanel.
		UIAnimationUtil.CommonCloseUI(m_resetPanel, CloseResetPanel);
	}

	public void CloseResetPanel()
	{
		m_resetPanel.SetActive(value: false);
	}

	private void OnClickResetBtn()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
		// Storing 32 makes the tens-digit check in Start reopen this popup the next time the panel
		// starts.
		UIManager.AddCacheUIInfo(32);
		int resetItemId = 103057012;
		if (FB_CommonItemProvider.Instance.GetDataById(resetItemId) != null)
		{
			// Resetting is refused with a tip when no skill data exists. The popup does not open
			// in that case.
			if (LingGangData.SkillData.Count <= 0)
			{
				MessageTipManager.ShowTips(4595);
				return;
			}
			int itemCountByDataId = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(resetItemId);
			UIAnimationUtil.AddPopUIAnimation(2, m_resetPanel);
			// The item control's existing item is cleared and reused when there is one, and it
			// shows the owned count against a need of 1.
			CItem cItem = m_resetItemCtrl.Item;
			if (cItem == null)
			{
				cItem = new CItem();
			}
			cItem.CleanUp();
			cItem.ItemId = resetItemId;
			cItem.ItemCount = itemCountByDataId;
			m_resetItemCtrl.SetNeedCount(1);
			m_resetItemCtrl.ChangeItem(cItem, m_BitNum);
			m_resetItemCtrl.SetBtnOnClickNoneBtn();
			UIManager.SetLabel(m_resetPanelDesc, StrDictionary.GetClientDictionaryString(4588));
		}
	}

	public void ResetBtnClick()
	{
		// Checks the currency against the same shop price that the confirm box showed. When there
		// is too little, UI 281 opens and no request is sent.
		if (GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao() < ShopHelper.GetItemMoneyCost(103057012, 1))
		{
			UIManager.ShowUI(281);
			return;
		}
		CG_ReSetLingGangSkill_Ask message = new CG_ReSetLingGangSkill_Ask();
		NetworkSystem.Instance.SendMessage(message);
	}
}
