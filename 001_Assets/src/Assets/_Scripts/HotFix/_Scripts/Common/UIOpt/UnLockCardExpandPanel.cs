/*
 * Shows one unlocked book: its name, description, icon, current attribute values, the gain at the
 * next level and that level's cost in either of two currencies. From the panel the player sends an
 * unlock-or-level request to the server. SetCurQuality collects the unlocked book ids of one
 * chapter, and Init(id) renders one book. The left and right buttons walk that list with
 * wraparound by calling Init again. While enabled, the panel re-runs Init on an update event and
 * clears gray shading on the book model on another. Level data is keyed as id*1000+level. The
 * attribute tip opened by ShowAttr is closed from Update when a click or touch lands outside it.
 */
using Shark;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class UnLockCardExpandPanel : ComponentBase
{
	/// <summary>
	/// Book currently shown. LastId and LastLevel hold the book and level of the previous Init, so
	/// a level-up of the same book can be detected.
	/// </summary>
	private int Id;

	private int LastId;

	private int LastLevel;

	/// <summary>
	/// Ids of the current chapter's books with level above 0, in table order; left and right
	/// navigation moves through this list.
	/// </summary>
	private List<int> m_CurQualityUnLockBookList = new List<int>();

	/// <summary>
	/// Set by ShowAttr and cleared by OnCloseBtnClick; Update checks for outside clicks only while
	/// it is true.
	/// </summary>
	private bool ShowAttrPanel;

	private UILabel[] m_LockNameArr = new UILabel[4];

	private UILabel[] m_LockValueArr = new UILabel[4];

	private UILabel m_Name;

	private UILabel m_Desc;

	private UILabel m_NeedLabel1;

	private UILabel m_NeedLabel2;

	private UISprite m_Icon;

	private UISprite m_NeedIcon;

	private GameObject m_NeedBtn1;

	private GameObject m_NeedBtn2;

	private GameObject m_SelectIcon1;

	private GameObject m_SelectIcon2;

	private GameObject m_BtnRedPoint;

	private GameObject m_LevelUpBtn;

	private GameObject[] m_ArowArr = new GameObject[5];

	private UILabel[] m_NameAttr = new UILabel[4];

	private UILabel[] m_CurAttr = new UILabel[4];

	private UILabel[] m_NextAttr = new UILabel[4];

	private GameObject m_AttrRoot4;

	private GameObject m_MaxIcon;

	private GameObject m_LeftBtn;

	private GameObject m_RightBtn;

	private GameObject m_TipAttrPanel;

	private GameObject m_BG;

	private GameObject m_Container;

	private GameObject m_NeedBtnBg1;

	private GameObject m_NeedBtnBg2;

	private UILabel m_CurLevelLabel;

	private UILabel m_NextLevelLabel;

	private UIModel m_BookModel;

	private TweenAlpha m_TweenAlpha;

	private TweenScale m_TweenScale;

	private UIPanel m_AlphaPanel;

	private GameObject[] m_shuxingEffectArr = new GameObject[5];

	/// <summary>
	/// Read once when the component is created and then reused for every level and red-point query.
	/// </summary>
	private CardExpandData CardExpandData = GameManager.gameManager.PlayerDataPool.CardExpandData;

	/// <summary>
	/// Every widget is taken by fixed index from the attribute list's objects, sprites, labels and
	/// buttons. The button order is close, cost option 1, cost option 2, level up, attribute tip,
	/// left, right.
	/// </summary>
	public override void Awake()
	{
		AttributeList attrList = GetAttrList();
		m_ArowArr[0] = attrList.m_lstGameObj[0];
		m_ArowArr[1] = attrList.m_lstGameObj[1];
		m_ArowArr[2] = attrList.m_lstGameObj[2];
		m_ArowArr[3] = attrList.m_lstGameObj[3];
		m_NeedBtn2 = attrList.m_lstGameObj[4];
		m_SelectIcon1 = attrList.m_lstGameObj[5];
		m_SelectIcon2 = attrList.m_lstGameObj[6];
		m_NeedBtn1 = attrList.m_lstGameObj[7];
		m_BookModel = CheckAndAddComp<UIModel>(attrList.m_lstGameObj[8]);
		m_TweenAlpha = attrList.m_lstGameObj[9].GetComponent<TweenAlpha>();
		m_AlphaPanel = attrList.m_lstGameObj[9].GetComponent<UIPanel>();
		m_BtnRedPoint = attrList.m_lstGameObj[10];
		m_LevelUpBtn = attrList.m_lstGameObj[11];
		m_ArowArr[4] = attrList.m_lstGameObj[12];
		m_AttrRoot4 = attrList.m_lstGameObj[13];
		m_MaxIcon = attrList.m_lstGameObj[14];
		m_LeftBtn = attrList.m_lstGameObj[15];
		m_RightBtn = attrList.m_lstGameObj[16];
		m_TipAttrPanel = attrList.m_lstGameObj[17];
		m_BG = attrList.m_lstGameObj[18];
		m_Container = attrList.m_lstGameObj[19];
		m_TweenScale = attrList.m_lstGameObj[20].GetComponent<TweenScale>();
		m_NeedBtnBg1 = attrList.m_lstGameObj[21];
		m_NeedBtnBg2 = attrList.m_lstGameObj[22];
		m_shuxingEffectArr[0] = attrList.m_lstGameObj[23];
		m_shuxingEffectArr[1] = attrList.m_lstGameObj[24];
		m_shuxingEffectArr[2] = attrList.m_lstGameObj[25];
		m_shuxingEffectArr[3] = attrList.m_lstGameObj[26];
		m_Icon = attrList.m_lstSprite[0];
		m_NeedIcon = attrList.m_lstSprite[1];
		m_Name = attrList.m_lstLabel[0];
		m_Desc = attrList.m_lstLabel[1];
		m_NameAttr[0] = attrList.m_lstLabel[2];
		m_NameAttr[1] = attrList.m_lstLabel[3];
		m_NameAttr[2] = attrList.m_lstLabel[4];
		m_NameAttr[3] = attrList.m_lstLabel[5];
		m_CurAttr[0] = attrList.m_lstLabel[6];
		m_CurAttr[1] = attrList.m_lstLabel[7];
		m_CurAttr[2] = attrList.m_lstLabel[8];
		m_CurAttr[3] = attrList.m_lstLabel[9];
		m_NextAttr[0] = attrList.m_lstLabel[10];
		m_NextAttr[1] = attrList.m_lstLabel[11];
		m_NextAttr[2] = attrList.m_lstLabel[12];
		m_NextAttr[3] = attrList.m_lstLabel[13];
		m_NeedLabel1 = attrList.m_lstLabel[14];
		m_NeedLabel2 = attrList.m_lstLabel[15];
		m_CurLevelLabel = attrList.m_lstLabel[16];
		m_NextLevelLabel = attrList.m_lstLabel[17];
		m_LockNameArr[0] = attrList.m_lstLabel[18];
		m_LockNameArr[1] = attrList.m_lstLabel[19];
		m_LockNameArr[2] = attrList.m_lstLabel[20];
		m_LockNameArr[3] = attrList.m_lstLabel[21];
		m_LockValueArr[0] = attrList.m_lstLabel[22];
		m_LockValueArr[1] = attrList.m_lstLabel[23];
		m_LockValueArr[2] = attrList.m_lstLabel[24];
		m_LockValueArr[3] = attrList.m_lstLabel[25];
		attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(delegate
		{
			CloseBtnClick();
		}));
		attrList.m_lstUIButton[1].onClick.Add(new EventDelegate(delegate
		{
			NeedBtn1Click();
		}));
		attrList.m_lstUIButton[2].onClick.Add(new EventDelegate(delegate
		{
			NeedBtn2Click();
		}));
		attrList.m_lstUIButton[3].onClick.Add(new EventDelegate(delegate
		{
			LevelUpBtnClick();
		}));
		attrList.m_lstUIButton[4].onClick.Add(new EventDelegate(delegate
		{
			ShowAttr();
		}));
		attrList.m_lstUIButton[5].onClick.Add(new EventDelegate(delegate
		{
			LeftBtnClick();
		}));
		attrList.m_lstUIButton[6].onClick.Add(new EventDelegate(delegate
		{
			RightBtnClick();
		}));
		CreateUpdateTimer(UpdateTimerType.FRAME);
	}

	/// <summary>
	/// Paired with OnDisable, so a hidden panel ignores both events.
	/// </summary>
	public override void OnEnable()
	{
		CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateUnLockExpandPanel, Init);
		CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateBookItemChain, UpdateBookModelColor);
	}

	public override void OnDisable()
	{
		CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateUnLockExpandPanel, Init);
		CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateBookItemChain, UpdateBookModelColor);
	}

	public override void Update()
	{
		if (ShowAttrPanel)
		{
			CheckToClose();
		}
	}

	public void Init(int id)
	{
		Id = id;
		UpdateLeftAndRightBtn();
		FB_XianYuZhiYiBase bookBase = FB_XianYuZhiYiBaseProvider.Instance.GetDataById(id);
		UIManager.SetLabel(m_Name, bookBase.Name);
		UIManager.SetLabel(m_Desc, StrDictionary.GetClientDictionaryString(bookBase.DescId));
		UIManager.SetSprite(m_Icon, bookBase.IconName);
		int unLockBookLevel = CardExpandData.GetUnLockBookLevel(id);
		// Effects play only when the same book is drawn again at a higher level. For example,
		// LastId 7 at level 2 followed by Init(7) at level 3 plays them; switching books never
		// does.
		if (id == LastId && unLockBookLevel > LastLevel)
		{
			for (int i = 0; i < m_shuxingEffectArr.Length; i++)
			{
				EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_shuxingtisheng_01_tip", m_shuxingEffectArr[i], 0, "shuxingtisheng", 1000);
			}
		}
		UIManager.SetLabel(m_CurLevelLabel, unLockBookLevel.ToString());
		// Key example: book 12 at level 3 gives 12003, and its next level is 12004.
		FB_XianYuZhiYiLevelUp dataById = FB_XianYuZhiYiLevelUpProvider.Instance.GetDataById(id * 1000 + unLockBookLevel);
		if (dataById != null)
		{
			// The fourth attribute row is shown only if this level has a fourth attribute id other
			// than -1.
			m_AttrRoot4.SetActive(dataById.GetAttrIdList(3) != -1);
			for (int j = 0; j < dataById.AttrIdListLength; j++)
			{
				UIManager.SetLabel(m_NameAttr[j], UITool.FormatAttrStr(StrDictionary.GetClientDictionaryString(dataById.GetAttrIdList(j))));
			}
			for (int k = 0; k < dataById.AttrValueListLength; k++)
			{
				int attrValueList = dataById.GetAttrValueList(k);
				UIManager.SetLabel(m_CurAttr[k], attrValueList.ToString());
			}
			// Defaults to the first cost option when neither option is selected.
			if (!m_SelectIcon1.activeSelf && !m_SelectIcon2.activeSelf)
			{
				m_SelectIcon1.SetActive(true);
			}
		}
		FB_XianYuZhiYiLevelUp dataById2 = FB_XianYuZhiYiLevelUpProvider.Instance.GetDataById(id * 1000 + unLockBookLevel + 1);
		// A missing next-level row means the book is at max level; the else branch hides cost,
		// level-up, next-level and arrow widgets and shows the max icon.
		if (dataById2 != null)
		{
			m_NeedBtn1.SetActive(true);
			m_LevelUpBtn.SetActive(true);
			m_MaxIcon.SetActive(false);
			m_NextLevelLabel.gameObject.SetActive(true);
			StringBuilder stringBuilder = MyStrBuilder.Get();
			// NGUI colour tag: [RRGGBB] starts a colour and [-] ends it.
			stringBuilder.Append("[058523]");
			stringBuilder.Append(unLockBookLevel + 1);
			string nextLevelText = stringBuilder.ToString();
			MyStrBuilder.Recycle(stringBuilder);
			UIManager.SetLabel(m_NextLevelLabel, nextLevelText);
			long moneyByType = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(dataById2.CostMoneyType);
			StringBuilder stringBuilder2 = MyStrBuilder.Get();
			// Produces "owned/needed"; the owned amount is green if it is enough, else red. For
			// example, 80 owned of 100 gives red 80, then "/100" in dark gray.
			stringBuilder2.Append((moneyByType >= dataById2.CostMoneyNum) ? "[058523]" : "[FF3C22]");
			stringBuilder2.Append(moneyByType);
			stringBuilder2.Append("[-][2F3032]/");
			stringBuilder2.Append(dataById2.CostMoneyNum);
			string moneyText = stringBuilder2.ToString();
			MyStrBuilder.Recycle(stringBuilder2);
			UIManager.SetLabel(m_NeedLabel1, moneyText);
			// Currency types 52–55 each have an icon; any other type keeps the icon already shown.
			switch (dataById2.CostMoneyType)
			{
			case 52:
				UIManager.SetSprite(m_NeedIcon, "gold_056");
				break;
			case 53:
				UIManager.SetSprite(m_NeedIcon, "gold_057");
				break;
			case 54:
				UIManager.SetSprite(m_NeedIcon, "gold_058");
				break;
			case 55:
				UIManager.SetSprite(m_NeedIcon, "gold_059");
				break;
			}
			for (int l = 0; l < dataById2.AttrValueListLength; l++)
			{
				m_ArowArr[l].gameObject.SetActive(true);
				m_NextAttr[l].gameObject.SetActive(true);
				StringBuilder stringBuilder3 = MyStrBuilder.Get();
				stringBuilder3.Append("[058523]+");
				// Shows the gain over the current level, e.g. 120 now and 150 next gives "+30".
				// This relies on the current-level row existing whenever the next one does.
				stringBuilder3.Append(dataById2.GetAttrValueList(l) - dataById.GetAttrValueList(l));
				string attrText = stringBuilder3.ToString();
				MyStrBuilder.Recycle(stringBuilder3);
				UIManager.SetLabel(m_NextAttr[l], attrText);
			}
			// A CostCardScore of -1 means no card-score option. The second cost is hidden, the
			// first option's highlight sprite is turned off and the selection is forced to option
			// 1.
			if (dataById2.CostCardScore == -1)
			{
				m_SelectIcon1.GetComponent<UISprite>().enabled = false;
				m_SelectIcon2.SetActive(false);
				if (!m_SelectIcon2.activeSelf)
				{
					m_SelectIcon1.SetActive(true);
					m_SelectIcon2.SetActive(false);
				}
				m_NeedBtnBg1.SetActive(false);
				m_NeedBtn2.SetActive(false);
			}
			else
			{
				// Money type 8 is compared with CostCardScore, here and in LevelUpBtnClick.
				long moneyByType2 = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(8);
				StringBuilder stringBuilder4 = MyStrBuilder.Get();
				stringBuilder4.Append((moneyByType2 >= dataById2.CostCardScore) ? "[058523]" : "[FF3C22]");
				stringBuilder4.Append(moneyByType2);
				stringBuilder4.Append("[-][2F3032]/");
				stringBuilder4.Append(dataById2.CostCardScore);
				string scoreText = stringBuilder4.ToString();
				MyStrBuilder.Recycle(stringBuilder4);
				UIManager.SetLabel(m_NeedLabel2, scoreText);
				m_NeedBtnBg1.SetActive(true);
				m_SelectIcon1.GetComponent<UISprite>().enabled = true;
				m_NeedBtn2.SetActive(true);
				// A player's choice of option 2 survives re-renders; otherwise option 1 is
				// selected.
				if (!m_SelectIcon2.activeSelf)
				{
					m_SelectIcon1.SetActive(true);
					m_SelectIcon2.SetActive(false);
				}
			}
		}
		else
		{
			m_NeedBtn1.SetActive(false);
			m_NeedBtn2.SetActive(false);
			m_LevelUpBtn.SetActive(false);
			m_MaxIcon.SetActive(true);
			m_NextLevelLabel.gameObject.SetActive(false);
			for (int m = 0; m < m_NextAttr.Length; m++)
			{
				m_NextAttr[m].gameObject.SetActive(false);
			}
			for (int n = 0; n < m_ArowArr.Length; n++)
			{
				m_ArowArr[n].gameObject.SetActive(false);
			}
		}
		m_BtnRedPoint.SetActive(CardExpandData.CheckRedPointOfBookLevelUp(id));
		// Stored for the level-up effect check on the next Init.
		LastId = Id;
		LastLevel = unLockBookLevel;
	}

	/// <summary>
	/// Uses Id, so Init must run first. The model is shown only if its char model row exists. The
	/// scale tween is rewound before playing, while the alpha tween plays forward from its current
	/// state.
	/// </summary>
	public void InitBookModel()
	{
		FB_XianYuZhiYiBase dataById = FB_XianYuZhiYiBaseProvider.Instance.GetDataById(Id);
		FB_CharModel dataById2 = FB_CharModelProvider.Instance.GetDataById(dataById.ModelId);
		if (dataById2 != null)
		{
			m_BookModel.gameObject.name = dataById.ModelId.ToString();
			m_BookModel.ShowUIModel(dataById2.ResPath, dataById.UnLockModelId, dataById.ModelId, excuteAnimUpdate: false);
		}
		m_TweenAlpha.PlayForward();
		m_TweenScale.ResetToBeginning();
		m_TweenScale.PlayForward();
	}

	/// <summary>
	/// The id argument is not used. Reading each renderer's block before setting GrayRange to 0
	/// keeps that renderer's other overrides, and inactive children are included.
	/// </summary>
	private void UpdateBookModelColor(int id)
	{
		MaterialPropertyBlock materialPropertyBlock = new MaterialPropertyBlock();
		SkinnedMeshRenderer[] componentsInChildren = m_BookModel.transform.GetComponentsInChildren<SkinnedMeshRenderer>(includeInactive: true);
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			componentsInChildren[i].GetPropertyBlock(materialPropertyBlock);
			materialPropertyBlock.SetFloat(ShaderProp.GrayRange, 0f);
			componentsInChildren[i].SetPropertyBlock(materialPropertyBlock);
		}
	}

	/// <summary>
	/// The quality value is the chapter key. Call this before Init so the navigation buttons
	/// reflect the right list.
	/// </summary>
	public void SetCurQuality(int quality)
	{
		m_CurQualityUnLockBookList.Clear();
		List<int> listInt = hotfix.FB.FBTools.GetListInt(FB_XianYuZhiYiChapterBaseProvider.Instance.GetDataById(quality).GetBookIDList, FB_XianYuZhiYiChapterBaseProvider.Instance.GetDataById(quality).BookIDListLength);
		for (int i = 0; i < listInt.Count; i++)
		{
			if (CardExpandData.GetUnLockBookLevel(listInt[i]) > 0)
			{
				m_CurQualityUnLockBookList.Add(listInt[i]);
			}
		}
	}

	/// <summary>
	/// With one book both buttons hide. With none they keep their old state. The first book shows
	/// only right, the last only left, and any other both.
	/// </summary>
	private void UpdateLeftAndRightBtn()
	{
		if (m_CurQualityUnLockBookList.Count == 1)
		{
			m_LeftBtn.SetActive(false);
			m_RightBtn.SetActive(false);
		}
		if (m_CurQualityUnLockBookList.Count <= 1)
		{
			return;
		}
		if (m_CurQualityUnLockBookList[0] == Id)
		{
			m_LeftBtn.SetActive(false);
			m_RightBtn.SetActive(true);
		}
		else if (m_CurQualityUnLockBookList[m_CurQualityUnLockBookList.Count - 1] == Id)
		{
			m_LeftBtn.SetActive(true);
			m_RightBtn.SetActive(false);
		}
		else
		{
			m_LeftBtn.SetActive(true);
			m_RightBtn.SetActive(true);
		}
	}

	/// <summary>
	/// Wraps from the first book to the last, and relies on Id being in the list for the IndexOf
	/// step.
	/// </summary>
	private void LeftBtnClick()
	{
		if (m_CurQualityUnLockBookList.Count <= 1)
		{
			return;
		}
		if (m_CurQualityUnLockBookList[0] == Id)
		{
			Init(m_CurQualityUnLockBookList[m_CurQualityUnLockBookList.Count - 1]);
		}
		else
		{
			Init(m_CurQualityUnLockBookList[m_CurQualityUnLockBookList.IndexOf(Id) - 1]);
		}
	}

	/// <summary>
	/// Wraps from the last book to the first.
	/// </summary>
	private void RightBtnClick()
	{
		if (m_CurQualityUnLockBookList.Count <= 1)
		{
			return;
		}
		if (m_CurQualityUnLockBookList[m_CurQualityUnLockBookList.Count - 1] == Id)
		{
			Init(m_CurQualityUnLockBookList[0]);
		}
		else
		{
			Init(m_CurQualityUnLockBookList[m_CurQualityUnLockBookList.IndexOf(Id) + 1]);
		}
	}

	/// <summary>
	/// Hides the panel root and sets the alpha panel back to 0 for the next opening.
	/// </summary>
	private void CloseBtnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
		SetRootObjActive(active: false);
		m_AlphaPanel.alpha = 0f;
	}

	/// <summary>
	/// Only one cost option is selected at a time, and LevelUpBtnClick reads the selection from
	/// m_SelectIcon2's state.
	/// </summary>
	private void NeedBtn1Click()
	{
		m_SelectIcon1.SetActive(true);
		m_SelectIcon2.SetActive(false);
	}

	private void NeedBtn2Click()
	{
		m_SelectIcon1.SetActive(false);
		m_SelectIcon2.SetActive(true);
	}

	/// <summary>
	/// Re-reads the next-level row from the live level, checks the chosen currency locally, and on
	/// a shortfall shows a tip and returns without sending. No local state changes here: the
	/// request carries the book id and whether option 2 was chosen.
	/// </summary>
	private void LevelUpBtnClick()
	{
		FB_XianYuZhiYiLevelUp dataById = FB_XianYuZhiYiLevelUpProvider.Instance.GetDataById(Id * 1000 + CardExpandData.GetUnLockBookLevel(Id) + 1);
		if (m_SelectIcon2.activeSelf)
		{
			long moneyByType = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(8);
			if (moneyByType < dataById.CostCardScore)
			{
				MessageTipManager.ShowTips(1190029, StrDictionary.GetClientDictionaryString(1191020));
				return;
			}
		}
		else
		{
			long moneyByType2 = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(dataById.CostMoneyType);
			if (moneyByType2 < dataById.CostMoneyNum)
			{
				// Default tip text for currency types outside 52–55.
				int strId = 1190031;
				switch (dataById.CostMoneyType)
				{
				case 52:
					strId = 1190031;
					break;
				case 53:
					strId = 1190032;
					break;
				case 54:
					strId = 1190033;
					break;
				case 55:
					strId = 1190034;
					break;
				}
				MessageTipManager.ShowTips(1190029, StrDictionary.GetClientDictionaryString(strId));
				return;
			}
		}
		CG_XianYuZhiYiUnlockOrLevel cG_XianYuZhiYiUnlockOrLevel = new CG_XianYuZhiYiUnlockOrLevel();
		cG_XianYuZhiYiUnlockOrLevel.TabId = Id;
		cG_XianYuZhiYiUnlockOrLevel.IsCostCastCard = m_SelectIcon2.activeSelf;
		NetworkSystem.Instance.SendMessage(cG_XianYuZhiYiUnlockOrLevel);
	}

	/// <summary>
	/// Fills up to four unlock-attribute rows keyed id*1000+1 to id*1000+4; a missing row leaves
	/// that slot's earlier text in place.
	/// </summary>
	private void ShowAttr()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
		m_TipAttrPanel.SetActive(true);
		ShowAttrPanel = true;
		for (int i = 0; i < 4; i++)
		{
			FB_XianYuZhiYiUnlockLevelUp dataById = FB_XianYuZhiYiUnlockLevelUpProvider.Instance.GetDataById(Id * 1000 + i + 1);
			if (dataById != null)
			{
				UIManager.SetLabel(m_LockNameArr[i], UITool.FormatAttrStr(StrDictionary.GetClientDictionaryString(dataById.AttrId)));
				UIManager.SetLabel(m_LockValueArr[i], UIManager.GetAttrValueTxt(dataById.AttrValue, (EPropertyType)dataById.AttrId));
			}
		}
	}

	/// <summary>
	/// In the editor and standalone builds, a mouse press closes the tip unless some collider under
	/// the cursor is m_BG or m_Container. On touch devices, any touch in the Moved, Ended or
	/// Stationary phase blocks closing for that frame. The tip closes only when every touch is in
	/// another phase and none of them hits those two objects.
	/// </summary>
	private void CheckToClose()
	{
		if (EnvUtils.IsUnity_Editor() || EnvUtils.IsUNITY_STANDALONE())
		{
			if (UnityEngine.Input.GetMouseButtonDown(0))
			{
				bool clickedOutside = true;
				Vector3 mousePosition = UnityEngine.Input.mousePosition;
				RaycastHit[] hits = UnityEngine.Physics.RaycastAll(UICamera.mainCamera.ScreenPointToRay(mousePosition));
				RaycastHit[] hitList = hits;
				foreach (RaycastHit raycastHit in hitList)
				{
					if (raycastHit.collider.gameObject == m_BG || raycastHit.collider.gameObject == m_Container)
					{
						clickedOutside = false;
						break;
					}
				}
				if (clickedOutside)
				{
					OnCloseBtnClick();
				}
			}
			return;
		}
		if (UnityEngine.Input.touchCount > 0)
		{
			bool touchedOutside = true;
			for (int j = 0; j < UnityEngine.Input.touchCount; j++)
			{
				Touch touch = UnityEngine.Input.GetTouch(j);
				if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Stationary)
				{
					touchedOutside = false;
					break;
				}
				RaycastHit[] touchHits = UnityEngine.Physics.RaycastAll(UICamera.mainCamera.ScreenPointToRay(touch.position));
				RaycastHit[] touchHitList = touchHits;
				foreach (RaycastHit raycastHit2 in touchHitList)
				{
					if (raycastHit2.collider.gameObject == m_BG || raycastHit2.collider.gameObject == m_Container)
					{
						touchedOutside = false;
						break;
					}
				}
				if (!touchedOutside)
				{
					break;
				}
			}
			if (touchedOutside)
			{
				OnCloseBtnClick();
			}
		}
	}

	/// <summary>
	/// Hides the tip and clears the flag, which stops the per-frame outside-click check.
	/// </summary>
	private void OnCloseBtnClick()
	{
		m_TipAttrPanel.SetActive(false);
		ShowAttrPanel = false;
	}
}
