/*
 * Builds the star-soul panels: a battle panel with one slot per FB_HunJiangShangZhen row, a picker
 * that lists the player's units, and a label for one StarSoulHJGM record. StarSoulNewBattlePanel
 * creates a StarSoulBattleInfo for each slot and gives it a 3D node under "StarSoulNodes". It then
 * refreshes the slots from GameManager.gameManager.PlayerDataPool.StarSoulData whenever an
 * assignment or unlock event fires. A slot's add or switch button opens UI 856 and fires
 * Event_SelectStarSoulSZId with the slot ID. StarSoulSelectPanel stores that ID, lets the player
 * pick a StarSoulItem, and sends CG_HunJiangShangZhen_Ask with both values. A slot needs SetData
 * and then SetNode before UpdateInfo, which loads the slot's model.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Games.FakeObject;
using Games.GlobeDefine;
using Shark;
using UnityEngine;

/// <summary>
/// One battle slot. It shows a lock, an add button, or the assigned unit with its model, quality
/// sprite, level and combat power.
/// </summary>
internal class StarSoulBattleInfo : ComponentBase
{
	private GameObject mLockGo;

	private GameObject mAddGo;

	private GameObject mSwitchGo;

	private GameObject mStarGo;

	private GameObject mCombatGo;

	private UILabel mStarSoulNameLab;

	private UILabel mLockTipLab;

	private UILabel mLevelLab;

	public UISprite mQuantitySp;

	private FB_HunJiangShangZhen mData;

	private FakeObject mFakeObj;

	private GameObject mNodeGo;

	private GameObject mUREffectGo;

	/// <summary>
	/// Starts at -999 so that IsNeedChangeFakeObj reports a change until the first UpdateInfo
	/// caches a real id.
	/// </summary>
	private int LastCacheHJ = -999;

	private CombatShow mCombatShow;

	public override void Awake()
	{
		base.Awake();
		// The prefab's attribute list is read by fixed index: six GameObjects, three labels and
		// one sprite. Reordering the list in the prefab changes which widget each field binds to.
		AttributeList attrList = GetAttrList();
		mLockGo = attrList.m_lstGameObj[0];
		mAddGo = attrList.m_lstGameObj[1];
		mSwitchGo = attrList.m_lstGameObj[2];
		mStarGo = attrList.m_lstGameObj[3];
		mCombatGo = attrList.m_lstGameObj[4];
		// A CombatShow component is added to the combat object if it lacks one, so SetCombat
		// always has a target.
		mCombatShow = CheckAndAddComp<CombatShow>(mCombatGo, addnew: true);
		mUREffectGo = attrList.m_lstGameObj[5];
		mStarSoulNameLab = attrList.m_lstLabel[0];
		mLockTipLab = attrList.m_lstLabel[1];
		mLevelLab = attrList.m_lstLabel[2];
		mQuantitySp = attrList.m_lstSprite[0];
		UIEventListener.Get(mLockGo).onClick = OnLockBtnClicked;
		UIEventListener.Get(mAddGo).onClick = OnAddBtnClicked;
		UIEventListener.Get(mSwitchGo).onClick = OnSwitchBtnClicked;
		// Clicking the slot body fires Event_UpdateStarSoulGM with the slot ID and its unit id.
		// StarSoulNewBattlePanel handles that event with UpdateStarSoulAttr.
		UIEventListener.Get(base.gameObject).onClick = OnItemClickeded;
		// The model holder is created once per slot and is released only in OnDestroy.
		mFakeObj = new FakeObject();
	}

	private void OnItemClickeded(GameObject go)
	{
		// SetData must have run first, because mData.ID is read without a check.
		SMDHunJiangShangZhenUnit shangZhenUnit = GameManager.gameManager.PlayerDataPool.StarSoulData.GetShangZhenUnit(mData.ID);
		CEventManager.Instance.FireEvent<int, int>(EEventType.Event_UpdateStarSoulGM, mData.ID, shangZhenUnit.HunJiangId);
	}

	private void OnSwitchBtnClicked(GameObject go)
	{
		// The slot ID is fired in the callback given to ShowUI. StarSoulSelectPanel.SetSZId
		// receives it and records which slot the chosen unit goes to.
		UIManager.ShowUI(856, delegate
		{
			CEventManager.Instance.FireEvent(EEventType.Event_SelectStarSoulSZId, mData.ID);
		});
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
	}

	private void OnAddBtnClicked(GameObject go)
	{
		UIManager.ShowUI(856, delegate
		{
			CEventManager.Instance.FireEvent(EEventType.Event_SelectStarSoulSZId, mData.ID);
		});
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
	}

	/// <summary>
	/// The three branches mirror the lock tip text chosen in UpdateInfo. Type 0 whose first unlock
	/// param is -1 gives no response at all.
	/// </summary>
	private void OnLockBtnClicked(GameObject go)
	{
		if (mData.UnLockType == 1)
		{
			MessageTipManager.ShowTips(5415);
		}
		else if (mData.UnLockType == 2)
		{
			UIManager.ShowUI(858, delegate
			{
				CEventManager.Instance.FireEvent(EEventType.Event_SendParamToStarSoulUnlockPanel, mData.ID);
			});
		}
		else if (mData.UnLockType == 0 && mData.GetUnLockParamList(0) != -1)
		{
			MessageTipManager.ShowTips(5422);
		}
	}

	public void SetData(FB_HunJiangShangZhen vData)
	{
		mData = vData;
	}

	public int GetId()
	{
		return mData.ID;
	}

	public void SetNode(GameObject nodeGo)
	{
		mNodeGo = nodeGo;
	}

	/// <summary>
	/// A unit id above zero counts as assigned, so 0 or a negative id means the slot is empty.
	/// </summary>
	public bool HaveHJ()
	{
		return GameManager.gameManager.PlayerDataPool.StarSoulData.GetShangZhenUnit(mData.ID).HunJiangId > 0;
	}

	/// <summary>
	/// Compares the current assignment with the id cached by the last UpdateInfo, so only slots
	/// whose unit changed need a reload.
	/// </summary>
	public bool IsNeedChangeFakeObj()
	{
		SMDHunJiangShangZhenUnit shangZhenUnit = GameManager.gameManager.PlayerDataPool.StarSoulData.GetShangZhenUnit(mData.ID);
		return LastCacheHJ != shangZhenUnit.HunJiangId;
	}

	/// <summary>
	/// When newunlock is true and the slot is active but empty, the model is not hidden.
	/// </summary>
	public void UpdateInfo(bool newunlock = false)
	{
		StarSoulData starSoulData = GameManager.gameManager.PlayerDataPool.StarSoulData;
		SMDHunJiangShangZhenUnit shangZhenUnit = starSoulData.GetShangZhenUnit(mData.ID);
		// The id is cached before any other work, so IsNeedChangeFakeObj matches this refresh even
		// if a later step finds no table row.
		LastCacheHJ = shangZhenUnit.HunJiangId;
		FB_StarSoulUnitBase unitBase = FB_StarSoulUnitBaseProvider.Instance.GetDataById(shangZhenUnit.HunJiangId);
		// There are three visual states. An inactive slot shows the lock. An active slot without a
		// unit-table row shows the add button, for example id 0. An active slot with a row shows
		// the star, switch, combat, quality and name widgets.
		bool isShowingHunJiang = shangZhenUnit.IsActive && unitBase != null;
		UIChecker.SetActive(mLockGo, !shangZhenUnit.IsActive);
		UIChecker.SetActive(mAddGo, shangZhenUnit.IsActive && unitBase == null);
		UIChecker.SetActive(mStarGo, isShowingHunJiang);
		UIChecker.SetActive(mSwitchGo, isShowingHunJiang);
		UIChecker.SetActive(mCombatGo, isShowingHunJiang);
		mQuantitySp.enabled = isShowingHunJiang;
		mStarSoulNameLab.enabled = isShowingHunJiang;
		if (shangZhenUnit.IsActive)
		{
			if (unitBase != null)
			{
				UIManager.SetLabel(mStarSoulNameLab, unitBase.Name);
				UIManager.SetLabelColorByQuality(mStarSoulNameLab, unitBase.Quality);
				SMDStarSoulDataUnit hunJiangUnit = starSoulData.GetHunJiangUnit(shangZhenUnit.HunJiangId);
				// With no per-unit record, the level label keeps whatever text it already had.
				if (hunJiangUnit != null)
				{
					UIManager.SetLabel(mLevelLab, hunJiangUnit.Level.ToString());
				}
				mQuantitySp.spriteName = GetQuantityStr(unitBase.Quality);
				// The model is rebuilt only when none is loaded or the loaded Id differs from the
				// unit's FakeObjId; otherwise the existing model is reused.
				if (mFakeObj.FakeObjectById == null || mFakeObj.FakeObjectById.Id != unitBase.FakeObjId)
				{
					FB_StarSoulUnitBase dataById2 = FB_StarSoulUnitBaseProvider.Instance.GetDataById(unitBase.ID);
					// The model is parented to mNodeGo, so SetNode must already have run.
					// OnModelLoadFinsh applies the per-slot offset once loading ends.
					mFakeObj.initFakeObject(dataById2.ShangZhenFakeObjID, mNodeGo, GameDefine_Globe.EFakeObjType.MainPlayer, -1, -1, -1, -1, -1, -1, -1, EFakeObjActivityAvatarType.Type_UIShow, OnModelLoadFinsh);
				}
				// A missing per-unit record is treated as level 1 for the level-table lookup.
				int hunJiangLevel = 1;
				if (hunJiangUnit != null)
				{
					hunJiangLevel = hunJiangUnit.Level;
				}
				// The level table key is unit id times 100 plus level: unit 12 at level 3 gives
				// key 1203. Levels of 100 or more would reach the next unit's keys.
				FB_StarSoulUnitLevel unitLevel = FB_StarSoulUnitLevelProvider.Instance.GetDataById(shangZhenUnit.HunJiangId * 100 + hunJiangLevel);
				float combatPower = 0f;
				// Each attribute value is scaled by the slot multiple plus one, rounded to an int,
				// then weighted by the attribute's Ratio. Attributes with no power row add
				// nothing. Example: value 150 with multiple 0.2 gives 180, and ratio 0.5 adds 90.
				for (int i = 0; i < unitLevel.AttrIdListLength; i++)
				{
					FB_AttrPowerBase attrPower = FB_AttrPowerBaseProvider.Instance.GetDataById(unitLevel.GetAttrIdList(i));
					if (attrPower != null)
					{
						combatPower += Mathf.RoundToInt((float)unitLevel.GetAttrValueList(i) * (mData.ShangZhenAttrmultiple + 1f)) * attrPower.Ratio;
					}
				}
				// The summed float is floored only once, after all attributes are added.
				mCombatShow.SetCombat(Mathf.FloorToInt(combatPower));
			}
			else if (!newunlock && mFakeObj != null)
			{
				// An active slot that is empty hides its model, except during a fresh unlock.
				mFakeObj.HideFakeObj();
			}
		}
		else if (mData.UnLockType == 1)
		{
			UIManager.SetLabel(mLockTipLab, StrDictionary.GetClientDictionaryString(5413));
		}
		else if (mData.UnLockType == 2)
		{
			UIManager.SetLabel(mLockTipLab, StrDictionary.GetClientDictionaryString(5414));
		}
		else if (mData.UnLockType == 0 && mData.GetUnLockParamList(0) != -1)
		{
			UIManager.SetLabel(mLockTipLab, StrDictionary.GetClientDictionaryString(5410, mData.GetUnLockParamList(0)));
		}
		else
		{
			UIManager.SetLabel(mLockTipLab, StrDictionary.GetClientDictionaryString(5412));
		}
	}

	/// <summary>
	/// Runs after the model loads. It re-reads the current assignment and moves the offset node
	/// using the matching placement row. With no row, the node keeps its previous position and
	/// scale.
	/// </summary>
	private void OnModelLoadFinsh(string modelName, GameObject resObj, object param1, object param2, object param3)
	{
		SMDHunJiangShangZhenUnit shangZhenUnit = GameManager.gameManager.PlayerDataPool.StarSoulData.GetShangZhenUnit(mData.ID);
		FB_StarSoulUnitBase unitBase = FB_StarSoulUnitBaseProvider.Instance.GetDataById(shangZhenUnit.HunJiangId);
		FB_FakeObjectProvider.Instance.GetDataById(unitBase.FakeObjId);
		Transform nodeTr = mNodeGo.transform;
		FB_HunJiangShanghenParam parma = GetParma(mData.ID, shangZhenUnit.HunJiangId);
		if (parma != null)
		{
			nodeTr.localPosition = new Vector3(parma.PosX, parma.PosY, parma.PosZ);
			nodeTr.localScale = new Vector3(parma.ScaleX, parma.ScaleY, parma.ScaleZ);
		}
	}

	/// <summary>
	/// Linear scan returning the first row that matches both slot ID and unit id, or null if none
	/// does.
	/// </summary>
	private FB_HunJiangShanghenParam GetParma(int szId, int hjId)
	{
		FB_HunJiangShanghenParam result = null;
		foreach (FB_HunJiangShanghenParam listDatum in FB_HunJiangShanghenParamProvider.Instance.ListData)
		{
			if (listDatum.ShangZhenID == szId && listDatum.HunJIangID == hjId)
			{
				result = listDatum;
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// Maps quality 2 to 7 to sprite names; any other quality yields an empty string.
	/// </summary>
	private string GetQuantityStr(int quantity)
	{
		string result = string.Empty;
		switch (quantity)
		{
		case 2:
			result = "shenpushangzhen_n";
			break;
		case 3:
			result = "shenpushangzhen_r";
			break;
		case 4:
			result = "shenpushangzhen_sr";
			break;
		case 5:
			result = "shenpushangzhen_ssr";
			break;
		case 6:
			result = "shenpushangzhen_ur";
			break;
		case 7:
			result = "shenpushangzhen_ur+";
			break;
		}
		// Side effect: the extra effect shows for quality 6 and above. UpdateInfo calls this only
		// while a unit is shown.
		UIChecker.SetActive(mUREffectGo, quantity >= 6);
		return result;
	}

	/// <summary>
	/// Hides the model and drops the reference, so later UpdateInfo calls see null here.
	/// </summary>
	public override void OnDestroy()
	{
		base.OnDestroy();
		if (mFakeObj != null)
		{
			mFakeObj.HideFakeObj();
			mFakeObj = null;
		}
	}
}
/// <summary>
/// One unit entry in the picker grid; a click reports the unit's ID through a callback.
/// </summary>
internal class StarSoulItem : ComponentBase
{
	private GameObject mSelctIconGo;

	private GameObject mRedPointGo;

	private GameObject mQuantityEffectGo;

	private GameObject mBattleGo;

	private UISprite mIconSp;

	private UISprite mQuantityIconSp;

	private FB_StarSoulUnitBase mData;

	/// <summary>
	/// Set by StarSoulSelectPanel to OnSelectedStarSoul.
	/// </summary>
	private Action<int> OnStarSoulSelect;

	private UILabel mStarNumLab;

	public override void Awake()
	{
		base.Awake();
		AttributeList attrList = GetAttrList();
		mSelctIconGo = attrList.m_lstGameObj[0];
		mRedPointGo = attrList.m_lstGameObj[1];
		mQuantityEffectGo = attrList.m_lstGameObj[2];
		mBattleGo = attrList.m_lstGameObj[3];
		mStarNumLab = attrList.m_lstLabel[0];
		mIconSp = attrList.m_lstSprite[0];
		mQuantityIconSp = attrList.m_lstSprite[1];
		UIEventListener.Get(base.gameObject).onClick = OnItemClicked;
	}

	public void SetSelectCallBack(Action<int> OnCallBack)
	{
		OnStarSoulSelect = OnCallBack;
	}

	private void OnItemClicked(GameObject go)
	{
		// With no callback set, the click does nothing.
		OnStarSoulSelect?.Invoke(mData.ID);
	}

	public void SetData(FB_StarSoulUnitBase tData)
	{
		mData = tData;
	}

	public int GetId()
	{
		return mData.ID;
	}

	public void SetSelectIconStatus(bool IsShow)
	{
		UIChecker.SetActive(mSelctIconGo, IsShow);
	}

	public void UpdateInfo()
	{
		UIManager.SetItemIcon(mIconSp, mData.ItemIcon);
		UIManager.SetSprite(mQuantityIconSp, Utils.GetItemQualityContent(mData.Quality));
		StarSoulData starSoulData = GameManager.gameManager.PlayerDataPool.StarSoulData;
		// Any value other than -1 from IsHunJiangOnBattle shows the deployed marker.
		UIChecker.SetActive(mBattleGo, starSoulData.IsHunJiangOnBattle(mData.ID) != -1);
		int starSoulLevel = starSoulData.GetStarSoulLevel(mData.ID);
		UIManager.SetLabel(mStarNumLab, starSoulLevel.ToString());
		// The effect children are picked by quality minus 4: quality 4 shows child 0 and quality 5
		// shows child 1. A quality below 4, or past the child count, shows no child while the
		// container stays enabled.
		Transform commonEffectTr = mQuantityEffectGo.transform.Find("QualityEffect/Common");
		if (commonEffectTr != null)
		{
			commonEffectTr.gameObject.SetActive(value: true);
			for (int i = 0; i < commonEffectTr.childCount; i++)
			{
				commonEffectTr.GetChild(i).gameObject.SetActive(mData.Quality - 4 == i);
			}
		}
	}

	public override void OnEnable()
	{
		base.OnEnable();
	}

	public override void OnDisable()
	{
		base.OnDisable();
	}
}
/// <summary>
/// Plain record pairing one FB_HunJiangGongMing row with whether it is active and a quality text
/// for display.
/// </summary>
internal class StarSoulHJGM
{
	public FB_HunJiangGongMing mData;

	public bool mIsActive;

	public string quantityDesc;

	public StarSoulHJGM(FB_HunJiangGongMing mData, bool mIsActive, string quantityDesc)
	{
		this.mData = mData;
		this.mIsActive = mIsActive;
		this.quantityDesc = quantityDesc;
	}
}
/// <summary>
/// Writes one StarSoulHJGM record into a single formatted description label.
/// </summary>
internal class StarSoulMutualBenefit : ComponentBase
{
	private UILabel attrDescLab;

	public override void Awake()
	{
		base.Awake();
		AttributeList attrList = GetAttrList();
		attrDescLab = attrList.m_lstLabel[0];
	}

	internal void UpdateInfo(StarSoulHJGM d)
	{
		// Dictionary entries 5427 to 5429 hold the format string and the texts for the inactive
		// and active states.
		string descFormat = FB_StrDictionaryProvider.Instance.GetDataById(5427).StrDictionary;
		string inactiveText = FB_StrDictionaryProvider.Instance.GetDataById(5428).StrDictionary;
		string activeText = FB_StrDictionaryProvider.Instance.GetDataById(5429).StrDictionary;
		// The builder comes from a pool and is handed back with Recycle after the label is set.
		StringBuilder stringBuilder = MyStrBuilder.Get();
		for (int i = 0; i < d.mData.AttrListLength; i++)
		{
			int attrId = d.mData.GetAttrList(i);
			int attrValue = d.mData.GetAttrValueList(i);
			// Attribute ids of 0 or less are skipped. The separator goes only between entries, so
			// there is no leading or trailing one.
			if (attrId > 0)
			{
				if (stringBuilder.Length > 0)
				{
					stringBuilder.Append("，");
				}
				stringBuilder.Append(UIManager.GetAttrNameById(attrId) + UIManager.GetAttrValueStringIncOrDel(attrValue, (EPropertyType)attrId));
			}
		}
		// Format arguments in order: name, state text, StarCount, quantity text, joined attribute
		// list.
		string attrDescText = string.Format(descFormat, d.mData.Name, d.mIsActive ? activeText : inactiveText, d.mData.StarCount, d.quantityDesc, stringBuilder.ToString());
		UIManager.SetLabel(attrDescLab, attrDescText);
		MyStrBuilder.Recycle(stringBuilder);
	}
}
/// <summary>
/// Battle panel that owns every slot, the model render texture, the attribute summary and the
/// deployed count label.
/// </summary>
internal class StarSoulNewBattlePanel : ComponentBase
{
	private List<StarSoulBattleInfo> mStarInfoLst;

	private StarSoulBattleAttrInfo mStarSoulBattleAttrInfo;

	private GameObject mBattleEffectParent;

	private Transform[] mAttrEffectParent;

	private UILabel mBattleStarSoulNumLab;

	private UITexture mFakeTex;

	public override void Awake()
	{
		base.Awake();
		AttributeList attrList = GetAttrList();
		GameObject starRootObj = attrList.m_lstGameObj[0];
		mBattleEffectParent = attrList.m_lstGameObj[1];
		GameObject attrEffectRootObj = attrList.m_lstGameObj[2];
		GameObject attrInfoObj = attrList.m_lstGameObj[3];
		mStarSoulBattleAttrInfo = CheckAndAddComp<StarSoulBattleAttrInfo>(attrInfoObj, addnew: true);
		mBattleStarSoulNumLab = attrList.m_lstLabel[0];
		mFakeTex = attrList.m_lstTexture[0];
		// Exactly four effect anchors are taken from the first four children of the effect root,
		// which must have at least that many.
		mAttrEffectParent = new Transform[4];
		for (int i = 0; i < mAttrEffectParent.Length; i++)
		{
			mAttrEffectParent[i] = attrEffectRootObj.transform.GetChild(i);
		}
		Transform starRootTr = starRootObj.transform;
		mStarInfoLst = new List<StarSoulBattleInfo>();
		// Each slot row needs a child under the star root named with its ID. A missing child makes
		// starTr null, and the .gameObject access then fails.
		foreach (FB_HunJiangShangZhen listDatum in FB_HunJiangShangZhenProvider.Instance.ListData)
		{
			Transform starTr = starRootTr.Find(listDatum.ID.ToString());
			StarSoulBattleInfo starSoulBattleInfo = CheckAndAddComp<StarSoulBattleInfo>(starTr.gameObject);
			// ProcessInit runs before SetData, so the slot's widgets are bound before its data is
			// set.
			starSoulBattleInfo.ProcessInit();
			starSoulBattleInfo.SetData(listDatum);
			mStarInfoLst.Add(starSoulBattleInfo);
		}
		// OnEnable is called directly here so events are registered and the slots filled right
		// after they are built.
		OnEnable();
	}

	private void UpdateFakeTexStatus(bool IsShow)
	{
		mFakeTex.enabled = IsShow;
	}

	/// <summary>
	/// Points the UI texture at the fake-object camera's render target. It then reuses or creates
	/// "StarSoulNodes" at z 10 with one node per slot, each with an "offset" child.
	/// </summary>
	private void CheckAndSetFakeNode()
	{
		Texture fakeTexture = GameManager.gameManager.FakeTexture;
		mFakeTex.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;
		Transform nodesRoot = GameManager.gameManager.ActiveScene.FakeObjTrans.transform.Find("StarSoulNodes");
		UIChecker.SetActive(nodesRoot?.gameObject, true);
		if (null == nodesRoot)
		{
			GameObject nodeObj = new GameObject("StarSoulNodes");
			nodesRoot = nodeObj.transform;
			nodesRoot.parent = GameManager.gameManager.ActiveScene.FakeObjTrans.transform;
			nodesRoot.localPosition = new Vector3(0f, 0f, 10f);
			nodesRoot.localEulerAngles = Vector3.zero;
			nodesRoot.localScale = Vector3.one;
		}
		// One position per slot, used in mStarInfoLst order. More than eight slots would index
		// past this array.
		Vector3[] nodePositions = new Vector3[8]
		{
			new Vector3(-1.88f, 0.72f, 0f),
			new Vector3(-1.37f, 1.26f, 0f),
			new Vector3(-0.88f, 0.72f, 0f),
			new Vector3(-0.35f, 1.26f, 0f),
			new Vector3(0.12f, 0.72f, 0f),
			new Vector3(0.625f, 1.26f, 0f),
			new Vector3(1.13f, 0.72f, 0f),
			new Vector3(1.63f, 1.26f, 0f)
		};
		int nodeIndex = 0;
		foreach (StarSoulBattleInfo mStarInfo in mStarInfoLst)
		{
			string idText = mStarInfo.GetId().ToString();
			Transform starNode = nodesRoot.Find(idText);
			if (null == starNode)
			{
				GameObject nodeObj = new GameObject($"{mStarInfo.GetId()}");
				starNode = nodeObj.transform;
				starNode.parent = nodesRoot;
				starNode.localPosition = Vector3.zero;
				starNode.localEulerAngles = Vector3.zero;
				starNode.localScale = Vector3.one;
			}
			((Component)starNode).transform.localPosition = nodePositions[nodeIndex];
			Transform offsetNode = starNode.Find("offset");
			if (null == offsetNode)
			{
				offsetNode = new GameObject("offset").transform;
				((Component)offsetNode).transform.parent = starNode;
				offsetNode.localPosition = Vector3.zero;
				offsetNode.localEulerAngles = Vector3.zero;
				offsetNode.localScale = Vector3.one;
			}
			// The slot gets the offset child rather than the node itself. OnModelLoadFinsh can
			// then move the model without changing the slot's fixed position.
			mStarInfo.SetNode(((Component)offsetNode).gameObject);
			nodeIndex++;
		}
		UIChecker.SetActive(((Component)nodesRoot).gameObject, true);
	}

	/// <summary>
	/// Registers the three event handlers that OnDisable removes, then rebuilds everything through
	/// InitData.
	/// </summary>
	public override void OnEnable()
	{
		base.OnEnable();
		CEventManager.Instance.RegisterEvent<int, int>(EEventType.Event_UpdateHunJiangBattleInfo, UpdateBattleInfo);
		CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateHunJiangBattleUnlockInfo, UpdateBattleUnlockInfo);
		CEventManager.Instance.RegisterEvent<int, int>(EEventType.Event_UpdateStarSoulGM, UpdateStarSoulAttr);
		InitData();
	}

	/// <summary>
	/// newunlock keeps an empty slot's model from being hidden. The attribute panel is refreshed
	/// with unit id -1.
	/// </summary>
	private void UpdateBattleUnlockInfo(int hjszId)
	{
		foreach (StarSoulBattleInfo mStarInfo in mStarInfoLst)
		{
			if (hjszId == mStarInfo.GetId())
			{
				mStarInfo.UpdateInfo(newunlock: true);
			}
		}
		UpdateStarSoulAttr(hjszId, -1);
	}

	/// <summary>
	/// Empty slots are refreshed first. Occupied slots reload only when their cached unit id
	/// changed, and the deployed count comes from the same pass.
	/// </summary>
	private void UpdateBattleInfo(int hjszId, int hjId)
	{
		foreach (StarSoulBattleInfo mStarInfo in mStarInfoLst)
		{
			if (!mStarInfo.HaveHJ())
			{
				mStarInfo.UpdateInfo();
			}
		}
		int battleCount = 0;
		foreach (StarSoulBattleInfo mStarInfo2 in mStarInfoLst)
		{
			if (mStarInfo2.HaveHJ() && mStarInfo2.IsNeedChangeFakeObj())
			{
				mStarInfo2.UpdateInfo();
			}
			if (mStarInfo2.HaveHJ())
			{
				battleCount++;
			}
		}
		UpdateStarSoulAttr(hjszId, hjId);
		EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_shenpu_04_shangzhen", mBattleEffectParent, 0, "BattleEffect", 1000);
		// One attribute effect is created on each of the four anchors every time this event fires.
		for (int i = 0; i < mAttrEffectParent.Length; i++)
		{
			EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_shuxingtisheng_01", mAttrEffectParent[i].gameObject, 0, "AttrEffect", 1000);
		}
		// The model texture shows only when at least one slot is filled. The label reads count
		// over total, for example "3/8".
		UpdateFakeTexStatus(battleCount > 0);
		UIManager.SetLabel(mBattleStarSoulNumLab, $"{battleCount}/{mStarInfoLst.Count}");
	}

	private void UpdateStarSoulAttr(int hjszId, int hjId)
	{
		mStarSoulBattleAttrInfo.UpdateInfo(hjszId, hjId);
	}

	/// <summary>
	/// Empty slots are refreshed before occupied ones, in the same order UpdateBattleInfo uses.
	/// </summary>
	private void InitData()
	{
		CheckAndSetFakeNode();
		foreach (StarSoulBattleInfo mStarInfo in mStarInfoLst)
		{
			if (!mStarInfo.HaveHJ())
			{
				mStarInfo.UpdateInfo();
			}
		}
		foreach (StarSoulBattleInfo mStarInfo2 in mStarInfoLst)
		{
			if (mStarInfo2.HaveHJ())
			{
				mStarInfo2.UpdateInfo();
			}
		}
		StarSoulData starSoulData = GameManager.gameManager.PlayerDataPool.StarSoulData;
		SMDHunJiangShangZhenUnit sMDHunJiangShangZhenUnit = null;
		int battleCount = 0;
		// The count comes from the data list, not from the slots. The first record is kept even if
		// it is empty.
		foreach (SMDHunJiangShangZhenUnit lstShangZhenUnitDatum in starSoulData.lstShangZhenUnitData)
		{
			if (sMDHunJiangShangZhenUnit == null)
			{
				sMDHunJiangShangZhenUnit = lstShangZhenUnitDatum;
			}
			if (lstShangZhenUnitDatum.HunJiangId > 0)
			{
				battleCount++;
			}
		}
		UpdateFakeTexStatus(battleCount > 0);
		UIManager.SetLabel(mBattleStarSoulNumLab, $"{battleCount}/{mStarInfoLst.Count}");
		if (sMDHunJiangShangZhenUnit != null)
		{
			// The attribute panel starts on the first record's Index and its unit id.
			UpdateStarSoulAttr(sMDHunJiangShangZhenUnit.Index, sMDHunJiangShangZhenUnit.HunJiangId);
		}
	}

	/// <summary>
	/// Removes exactly the handlers OnEnable added and hides the shared node root so models stop
	/// rendering.
	/// </summary>
	public override void OnDisable()
	{
		base.OnDisable();
		CEventManager.Instance.UnRegisterEvent<int, int>(EEventType.Event_UpdateHunJiangBattleInfo, UpdateBattleInfo);
		CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateHunJiangBattleUnlockInfo, UpdateBattleUnlockInfo);
		CEventManager.Instance.UnRegisterEvent<int, int>(EEventType.Event_UpdateStarSoulGM, UpdateStarSoulAttr);
		UIChecker.SetActive(((Component)GameManager.gameManager.ActiveScene.FakeObjTrans.transform.Find("StarSoulNodes"))?.gameObject, false);
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		// Drops the render-target reference when the panel is destroyed.
		mFakeTex.mainTexture = null;
	}
}
/// <summary>
/// Picker that collects a slot ID from Event_SelectStarSoulSZId and a unit ID from a grid click,
/// then sends the assignment.
/// </summary>
internal class StarSoulSelectPanel : ComponentBase
{
	private UIGrid mStarSoulItemGrid;

	private GameObject mStarSoulPrefab;

	private GameObject mHideRootGo;

	private List<StarSoulItem> mStarSoulItemLst;

	/// <summary>
	/// -1 means nothing has been chosen yet; confirming needs both IDs at 0 or above.
	/// </summary>
	private int mCurHJId = -1;

	private int mCurSZId = -1;

	public override void Awake()
	{
		base.Awake();
		mStarSoulItemLst = new List<StarSoulItem>();
		AttributeList attrList = GetAttrList();
		mStarSoulItemGrid = attrList.m_lstGameObj[0].GetComponent<UIGrid>();
		mStarSoulPrefab = attrList.m_lstGameObj[1];
		GameObject confirmBtnObj = attrList.m_lstGameObj[2];
		GameObject jiBanBtnObj = attrList.m_lstGameObj[3];
		mHideRootGo = attrList.m_lstGameObj[4];
		UIButton uIButton = attrList.m_lstUIButton[0];
		UIEventListener.Get(confirmBtnObj).onClick = OnConfirmBtnClicked;
		UIEventListener.Get(jiBanBtnObj).onClick = OnJBBtnClicked;
		uIButton.onClick.Add(new EventDelegate(OnCloseBtnClicked));
		// Registers SetSZId at once and fills the grid a single time, during Awake.
		OnEnable();
		UpdateGrid();
	}

	private void SetSZId(int szId)
	{
		mCurSZId = szId;
	}

	private void OnCloseBtnClicked()
	{
		UIManager.CloseUI(856, bShowCacheUI: true, bImmediately: false);
	}

	private void OnJBBtnClicked(GameObject go)
	{
		// The info view needs a selected unit; without one, tip 5423 is shown.
		if (mCurHJId < 0)
		{
			MessageTipManager.ShowTips(5423);
			return;
		}
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
		UIManager.ShowUI(857, delegate
		{
			CEventManager.Instance.FireEvent(EEventType.Event_SendParagmaTokeInfo, mCurHJId);
		});
	}

	private void OnConfirmBtnClicked(GameObject go)
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
		if (mCurSZId < 0 || mCurHJId < 0)
		{
			MessageTipManager.ShowTips(5423);
			return;
		}
		// The delay is set before the request is sent.
		GameManager.gameManager.PlayerDataPool.CombatPowerDelayTime = 0.3f;
		CG_HunJiangShangZhen_Ask cG_HunJiangShangZhen_Ask = new CG_HunJiangShangZhen_Ask();
		cG_HunJiangShangZhen_Ask.Index = mCurSZId;
		cG_HunJiangShangZhen_Ask.Id = mCurHJId;
		NetworkSystem.Instance.SendMessage(cG_HunJiangShangZhen_Ask);
		// Both choices are cleared so the next opening starts with no selection.
		mCurHJId = -1;
		mCurSZId = -1;
		UIManager.CloseUI(856, bShowCacheUI: true, bImmediately: false);
	}

	/// <summary>
	/// Lists every unit the player owns that has a table row, logging any that lack one. The list
	/// is sorted with CompareUnlockUnit2, old grid children are hidden under mHideRootGo, and one
	/// child is taken per unit.
	/// </summary>
	private void UpdateGrid()
	{
		StarSoulData dataPool = GameManager.gameManager.PlayerDataPool.StarSoulData;
		List<FB_StarSoulUnitBase> unlockedUnits = new List<FB_StarSoulUnitBase>();
		foreach (SMDStarSoulDataUnit starSoul in dataPool.StarSoulList)
		{
			FB_StarSoulUnitBase unitBase = FB_StarSoulUnitBaseProvider.Instance.GetDataById(starSoul.Id);
			if (unitBase != null)
			{
				unlockedUnits.Add(unitBase);
			}
			else
			{
				LogModule.DebugLog($"{starSoul.Id} Not Found In StarSoulUnitBase");
			}
		}
		if (unlockedUnits.Count > 0)
		{
			unlockedUnits.Sort((FB_StarSoulUnitBase x, FB_StarSoulUnitBase y) => dataPool.CompareUnlockUnit2(x, y));
		}
		NGUITools.HideChildren(mHideRootGo, ((Component)mStarSoulItemGrid).gameObject);
		foreach (FB_StarSoulUnitBase item in unlockedUnits)
		{
			GameObject child = NGUITools.GetChild(mStarSoulItemGrid, mHideRootGo, mStarSoulPrefab);
			StarSoulItem starSoulItem = CheckAndAddComp<StarSoulItem>(child, addnew: true);
			starSoulItem.SetData(item);
			starSoulItem.SetSelectCallBack(OnSelectedStarSoul);
			mStarSoulItemLst.Add(starSoulItem);
		}
		mStarSoulItemGrid.Reposition();
		UpdateInfo();
	}

	/// <summary>
	/// Records the chosen unit and highlights only the item whose ID matches.
	/// </summary>
	private void OnSelectedStarSoul(int Id)
	{
		mCurHJId = Id;
		foreach (StarSoulItem mStarSoulItem in mStarSoulItemLst)
		{
			mStarSoulItem.SetSelectIconStatus(mStarSoulItem.GetId() == Id);
		}
	}

	private void UpdateInfo()
	{
		foreach (StarSoulItem mStarSoulItem in mStarSoulItemLst)
		{
			mStarSoulItem.UpdateInfo();
		}
	}

	public override void OnEnable()
	{
		base.OnEnable();
		CEventManager.Instance.RegisterEvent<int>(EEventType.Event_SelectStarSoulSZId, SetSZId);
	}

	public override void OnDisable()
	{
		base.OnDisable();
		CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_SelectStarSoulSZId, SetSZId);
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
	}
}
