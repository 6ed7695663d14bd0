/*
 * Drives the level-up tab: Awake binds the prefab's objects, labels and buttons, registers for the
 * update events, builds a preview model, and then fills the view. UpdateHuaShenData is the central
 * refresh. It stores the player's level in OldLevel and sums a combat figure from that level's
 * config row. It then refreshes the attribute rows, experience bar, tier display and red point, in
 * that order, and plays the level-up effect except on the first call. The attribute, bar and tier
 * methods all read the config row keyed by OldLevel, so they only match the player once
 * UpdateHuaShenData has run. The level-up button only sends a request; the view changes when
 * Event_UpdateHuaShenInfo fires.
 */
using System;
using System.Collections.Generic;
using Games.Configure;
using Games.FakeObject;
using Games.GlobeDefine;
using Games.Network;
using Games.UI.MainUI;
using Shark;
using UnityEngine;
using Games;

public class YuanShenLevel : ComponentBase
{
	private GameObject m_EffectRoot;

	private UIProgressBar m_ExpBar;

	private GameObject m_AttrRoot;

	private GameObject m_MaxLevel;

	private UILabel m_ExpHintLabel;

	private UILabel m_ExpValue;

	private UILabel m_ExpDescribe;

	private UILabel m_ExpStep;

	private UILabel m_ExpLevel;

	private UITexture m_PlayerTexture;

	private UISprite m_Step;

	private UILabel[] AttrIds;

	private UILabel[] AttrValues;

	private UILabel[] NextValues;

	private GameObject[] AttrEffects;

	private FakeObject m_FakeObj;

	private CombatShow m_CombatShow;

	private GameObject m_ShowHuaShenExpBtn;

	private GameObject m_RedPoint;

	private GameObject m_ExpBarEffect;

	private YuanShenData PlayerYuanShenData
	{
		get
		{
			return GameManager.gameManager.PlayerDataPool.YuanShenData;
		}
	}

	/// <summary>
	/// Base resource id for the preview model; InitModel adds an offset derived from MenPai and
	/// Sex.
	/// </summary>
	private const int ModelID = 14101;

	private GameObject m_UpLvlBtn;

	private GameObject m_UpLvlEffect;

	/// <summary>
	/// Level captured by UpdateHuaShenData; every config lookup in this class keys on it rather
	/// than on the live level.
	/// </summary>
	private int OldLevel;

	/// <summary>
	/// Last tier shown. UpdateJie rewrites the tier label and sprite only when the config tier is
	/// higher, so starting at 0 lets the first refresh set them.
	/// </summary>
	private int OldJie;

	/// <summary>
	/// Order matters: InitInspector creates m_FakeObj before OnEnable calls InitModel, and passing
	/// true to UpdateHuaShenData keeps the level-up effect from playing when the tab opens.
	/// </summary>
	public override void Awake()
	{
		InitInspector();
		OnEnable();
		InitData();
		UpdateHuaShenData(true);
	}

	private void InitInspector()
	{
		AttributeList attrList = GetAttrList();
		List<GameObject> lstGameObj = attrList.m_lstGameObj;
		List<UILabel> lstLabel = attrList.m_lstLabel;
		List<UIButton> lstUIButton = attrList.m_lstUIButton;
		// Each index is fixed by the order of the prefab's attribute lists, so reordering those
		// lists rebinds these fields to the wrong objects.
		m_EffectRoot = lstGameObj[0];
		m_ShowHuaShenExpBtn = lstGameObj[1];
		m_ExpBar = lstGameObj[2].GetComponent<UIProgressBar>();
		m_AttrRoot = lstGameObj[3];
		m_MaxLevel = lstGameObj[4];
		m_CombatShow = CheckAndAddComp<CombatShow>(lstGameObj[5]);
		if (lstGameObj[6] != null)
		{
			// The effect is cloned under m_EffectRoot and hidden so that ShowEffect can replay it.
			m_UpLvlEffect = GameObject.Instantiate(lstGameObj[6], m_EffectRoot.transform);
			m_UpLvlEffect.SetActive(false);
		}
		m_ExpHintLabel = lstLabel[0];
		m_ExpValue = lstLabel[1];
		m_ExpDescribe = lstLabel[2];
		m_ExpStep = lstLabel[3];
		m_ExpLevel = lstLabel[4];
		m_Step = attrList.m_lstSprite[0];
		m_PlayerTexture = attrList.m_lstTexture[0].GetComponent<UITexture>();
		lstUIButton[1].onClick.Add(new EventDelegate(OnClickLevelUpBtn));
		m_UpLvlBtn = lstUIButton[1].gameObject;
		// The level-up button must have a child named "RedPoint"; otherwise Find returns null and
		// reading gameObject throws.
		m_RedPoint = m_UpLvlBtn.transform.Find("RedPoint").gameObject;
		m_ShowHuaShenExpBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(ShowHuaShenExpBtn));
		// The portrait shows whatever the FakeObjRoot camera renders into its target texture.
		m_PlayerTexture.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;
		lstUIButton[2].onClick.Add(new EventDelegate(OnWorldLevelBtnClick));

		// 初始化属性
		AttrIds = new UILabel[5];
		AttrValues = new UILabel[5];
		NextValues = new UILabel[5];
		AttrEffects = new GameObject[5];
		// Expects at least five children under m_AttrRoot, each with AttrId, AttrValue, NextValue
		// and EffectParent children.
		for (int i = 0; i < AttrIds.Length; i++)
		{
			AttrIds[i] = m_AttrRoot.transform.GetChild(i).Find("AttrId").GetComponent<UILabel>();
			AttrValues[i] = m_AttrRoot.transform.GetChild(i).Find("AttrValue").GetComponent<UILabel>();
			NextValues[i] = m_AttrRoot.transform.GetChild(i).Find("NextValue").GetComponent<UILabel>();
			AttrEffects[i] = m_AttrRoot.transform.GetChild(i).Find("EffectParent").gameObject;
			AttrEffects[i].SetActive(false);
		}

		// 创建FakeObj
		m_FakeObj = new FakeObject();
	}

	public override void OnEnable()
	{
		CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_UpdateHuaShenInfo, UpdateHuaShenData);
		CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateExpLabel, UpdateExpBar);
		InitModel();
	}

	public override void OnDisable()
	{
		CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_UpdateHuaShenInfo, UpdateHuaShenData);
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateExpLabel, UpdateExpBar);
		OnHide();
	}

	public override void Update()
	{
	}

	public void OnShow()
	{
	}

	public void OnHide()
	{
		if(m_UpLvlEffect != null)
			m_UpLvlEffect.SetActive(false);
	}

	public void InitModel()
	{
		// m_FakeObj is null after OnDestroy. The first call builds the model and later calls only
		// show it again.
		if (m_FakeObj == null)
			return;
		if (m_FakeObj.FakeObjectById == null)
		{
			// Integer division: with MenPai 35, 35 / 10 = 3, so resID = 14101 + 3 - 1 = 14103.
			// Only the results 3 and 4 take the Sex check, and Sex 2 adds 10, giving 14113.
			int resID = ModelID + GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10 - 1;
			if (GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10 == 3
				|| GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10 == 4)
			{
				if (GameManager.gameManager.PlayerDataPool.AttrData.Sex == 2)
					resID += 10;
			}
			m_FakeObj.initFakeObject(resID, GameManager.gameManager.ActiveScene.FakeObjTrans, GameDefine_Globe.EFakeObjType.MainPlayer , -1 , -1 , -1 , -1 , -1 , -1 , -1 , EFakeObjActivityAvatarType.Type_UIShow , null , null , -1 );
		}
		else
		{
			m_FakeObj.ShowFakeObj();
		}
	}

	private void InitData()
	{
		// The button's "Sprite" child mirrors the saved preference.
		if (PlayerPreferenceData.IsShowYuanShenExp)
		{
			m_ShowHuaShenExpBtn.transform.Find("Sprite").gameObject.SetActive(true);
		}
		else
		{
			m_ShowHuaShenExpBtn.transform.Find("Sprite").gameObject.SetActive(false);
		}

		m_ExpHintLabel.text = StrDictionary.GetClientDictionaryString(194005);
	}

	/// <summary>
	/// Returns early with no data or no config row for the level, which leaves the previous display
	/// untouched.
	/// </summary>
	private void UpdateHuaShenData(bool isInit)
	{
		if (PlayerYuanShenData == null)
			return;
		OldLevel = PlayerYuanShenData.YuanShenLevel;
		FB_YuanShenBase fb_yuanshenBase = FB_YuanShenBaseProvider.Instance.GetDataById(OldLevel);
		if (fb_yuanshenBase == null)
			return;

		float combat = 0;
		// Stops at the first non-positive value, so with values 100, 0, 50 only 100 counts. Each
		// value is multiplied by its attribute's Ratio, so 100 at ratio 2.5 adds 250, and the cast
		// to long drops any fraction.
		for (int i = 0; i < fb_yuanshenBase.AttrIdListLength; i++)
		{
			if (fb_yuanshenBase.GetAttrValueList(i) <= 0)
				break;
			int value = fb_yuanshenBase.GetAttrValueList(i);
			combat += value * (FB_AttrPowerBaseProvider.Instance.GetDataById(fb_yuanshenBase.GetAttrIdList(i)).Ratio);
		}

		if (m_CombatShow != null)
			m_CombatShow.SetCombat((long)combat, false, true);
		UpdateAttr();
		UpdateExpBar();
		UpdateJie(isInit);
		UpdateRedPoint();
		// Only a live update, not the initial fill, plays the level-up effect.
		if (!isInit)
			ShowEffect();
	}

    public void UpdateAttr()
    {
        // Hides every row and next-value label first. Rows are indexed into the five cached
        // arrays, so childCount must not exceed five.
        for (int i = 0; i < m_AttrRoot.transform.childCount; i++)
        {
            NextValues[i].gameObject.SetActive(false);
            m_AttrRoot.transform.GetChild(i).gameObject.SetActive(false);
        }

        // 当前的属性
        FB_YuanShenBase fb_yuanshenBase = FB_YuanShenBaseProvider.Instance.GetDataById(OldLevel);
        if (fb_yuanshenBase == null)
            return;
        for (int i = 0; i < fb_yuanshenBase.AttrIdListLength; i++)
        {
            // Unlike the combat sum, a zero value only hides its own row and later rows are still
            // shown.
            if (fb_yuanshenBase.GetAttrValueList(i) > 0)
            {
                m_AttrRoot.transform.GetChild(i).gameObject.SetActive(true);
                AttrIds[i].text = StrDictionary.GetClientDictionaryString(fb_yuanshenBase.GetAttrIdList(i));
                AttrValues[i].text = fb_yuanshenBase.GetAttrValueList(i).ToString();
            }
        }

        //下一等级的属性
        FB_YuanShenBase nextYuaShenBase = FB_YuanShenBaseProvider.Instance.GetDataById(OldLevel + 1);
        // With no row for the next level, the next-value labels stay hidden.
        if (nextYuaShenBase != null)
        {
            for (int i = 0; i < nextYuaShenBase.AttrIdListLength; i++)
            {
                NextValues[i].gameObject.SetActive(true);
                // Shows the per-index difference: current 120 and next 150 gives "+30".
                NextValues[i].text = "+" + (nextYuaShenBase.GetAttrValueList(i) - fb_yuanshenBase.GetAttrValueList(i));
            }
        }
    }

    public void UpdateExpBar()
    {
        FB_YuanShenBase fb_yuanshenBase = FB_YuanShenBaseProvider.Instance.GetDataById(OldLevel);
		if (fb_yuanshenBase == null)
			return;
		long nextLvlNeedExp = fb_yuanshenBase.Exp;
		long nowExp = PlayerYuanShenData.YuanShenExp;
		// For example 750 / 1000 fills 0.75 of the bar, and 1500 / 1000 is clamped to a full bar.
		float rate = (float)nowExp / (float)nextLvlNeedExp;
		rate = Mathf.Clamp01(rate);
		m_ExpBar.Set(rate);
		m_ExpValue.text = Utils.GetHpString(nowExp) + "/" + Utils.GetHpString(nextLvlNeedExp);
		// The level label reads the live level, while the row lookups use OldLevel.
		m_ExpLevel.text = PlayerYuanShenData.YuanShenLevel.ToString();
        FB_YuanShenBase curLevelData = FB_YuanShenBaseProvider.Instance.GetDataById(OldLevel);
        // Levels left to the next tier: NextJieLevel 20 at level 17 shows 3.
        m_ExpDescribe.text = StrDictionary.GetClientDictionaryString(194000, ((int)(curLevelData.NextJieLevel - OldLevel)).ToString());
        // When no row exists at the next tier's level, the hint is hidden.
        if (FB_YuanShenBaseProvider.Instance.GetDataById(curLevelData.NextJieLevel) == null)
        {
			m_ExpDescribe.gameObject.SetActive(false);
		}
        // With no row for the next level, the value text, tier hint and level-up button are
        // hidden.
        if (FB_YuanShenBaseProvider.Instance.GetDataById(OldLevel + 1) == null)
		{
			m_ExpValue.gameObject.SetActive(false);
			if (m_ExpDescribe.gameObject.activeSelf)
			{
				m_ExpDescribe.gameObject.SetActive(false);
			}
			if (m_UpLvlBtn.activeSelf)
			{
				m_UpLvlBtn.SetActive(false);
			}
		}
	}

	public void UpdateJie(bool isInit)
	{
		FB_YuanShenBase fb_yuanshenBase = FB_YuanShenBaseProvider.Instance.GetDataById(OldLevel);
		if (fb_yuanshenBase == null)
			return;
		// The tier only moves upward. The label key is 1667063 plus the tier.
		if (fb_yuanshenBase.Jie > OldJie)
        {
			m_ExpStep.text = StrDictionary.GetClientDictionaryString(1667063 + fb_yuanshenBase.Jie);
            // Tiers 1 to 3 map to jie_1, 4 to 6 to jie_2, and so on; tier 7 gives (6 / 3) + 1 =
            // jie_3, and tier 18 and above stay at jie_6.
            if (fb_yuanshenBase.Jie >= 18)
            {
				m_Step.spriteName = "jie_6";
			}
			else
			{
				m_Step.spriteName = "jie_" + ((fb_yuanshenBase.Jie - 1) / 3 + 1);
			}
			OldJie = fb_yuanshenBase.Jie;
		}
	}

	public void UpdateRedPoint()
	{
		if (PlayerYuanShenData.CanShowYuanShenRedPoint())
		{
			m_RedPoint.SetActive(true);
		}
		else
		{
			m_RedPoint.SetActive(false);
		}
	}

	public void ShowEffect()
	{
		if (m_UpLvlEffect != null)
		{
			// Turning the effect off and on again restarts it if it is still playing.
			if (m_UpLvlEffect.activeSelf)
				m_UpLvlEffect.SetActive(false);
			m_UpLvlEffect.SetActive(true);
		}
	}

	public void ShowJieUpEffect(bool isShow)
	{
	}

	public void OnClickHelpBtn()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1);
		HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(194002).Replace("\\n", "\n"),
			StrDictionary.GetClientDictionaryString(194001));
	}

	private bool CanLevelUp()
	{
		if (PlayerYuanShenData == null)
			return false;
		FB_YuanShenBase fb_yuanshenBase = FB_YuanShenBaseProvider.Instance.GetDataById(OldLevel);
		if (fb_yuanshenBase == null)
			return false;
		// Stored exp must reach the row's Exp: 900 against 1000 shows tip 194003 and blocks the
		// request.
		if (PlayerYuanShenData.YuanShenExp - fb_yuanshenBase.Exp < 0)
		{
			MessageTipManager.ShowTips(194003);
			return false;
		}

		return true;
	}

	public void OnClickLevelUpBtn()
	{
		if (!CanLevelUp())
		{
			return;
		}
		CG_RequestYuanShenLevelUp request = new CG_RequestYuanShenLevelUp();
		NetworkSystem.Instance.SendMessage(request);
	}

	/// <summary>
	/// Flips the saved preference and its indicator, and fires Event_ChangeExpBar in both cases.
	/// Turning it off also fires Event_ClearExpQueue, and turning it on fires
	/// Event_ClearYuanShenExp.
	/// </summary>
	public void ShowHuaShenExpBtn()
	{
		if (PlayerPreferenceData.IsShowYuanShenExp)
		{
			m_ShowHuaShenExpBtn.transform.Find("Sprite").gameObject.SetActive(false);
			PlayerPreferenceData.IsShowYuanShenExp = false;
			CEventManager.Instance.FireEvent(EEventType.Event_ChangeExpBar);
			CEventManager.Instance.FireEvent(EEventType.Event_ClearExpQueue);
		}
		else
		{
			m_ShowHuaShenExpBtn.transform.Find("Sprite").gameObject.SetActive(true);
			PlayerPreferenceData.IsShowYuanShenExp = true;
			CEventManager.Instance.FireEvent(EEventType.Event_ChangeExpBar);
			CEventManager.Instance.FireEvent(EEventType.Event_ClearYuanShenExp);
		}
	}

	public void OnWorldLevelBtnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1);
		// UI 638 is the panel that YuanShenLevelTip closes.
		UIManager.ShowUI(638);
	}

	public override void OnDestroy()
	{
		// Unregisters events and hides the effect, then releases the model; with m_FakeObj null,
		// InitModel returns immediately.
		OnDisable();
		m_FakeObj.HideFakeObj(true);
		m_FakeObj = null;
	}
}
