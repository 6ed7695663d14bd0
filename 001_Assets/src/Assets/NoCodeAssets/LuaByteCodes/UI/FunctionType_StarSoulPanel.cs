using System;
using System.Collections.Generic;
using System.Text;
using Games.FakeObject;
using Games.GlobeDefine;
using Shark;
using UnityEngine;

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

	private int LastCacheHJ = -999;

	private CombatShow mCombatShow;

	public override void Awake()
	{
		base.Awake();
		AttributeList attrList = GetAttrList();
		mLockGo = attrList.m_lstGameObj[0];
		mAddGo = attrList.m_lstGameObj[1];
		mSwitchGo = attrList.m_lstGameObj[2];
		mStarGo = attrList.m_lstGameObj[3];
		mCombatGo = attrList.m_lstGameObj[4];
		mCombatShow = CheckAndAddComp<CombatShow>(mCombatGo, addnew: true);
		mUREffectGo = attrList.m_lstGameObj[5];
		mStarSoulNameLab = attrList.m_lstLabel[0];
		mLockTipLab = attrList.m_lstLabel[1];
		mLevelLab = attrList.m_lstLabel[2];
		mQuantitySp = attrList.m_lstSprite[0];
		UIEventListener.Get(mLockGo).onClick = OnLockBtnClicked;
		UIEventListener.Get(mAddGo).onClick = OnAddBtnClicked;
		UIEventListener.Get(mSwitchGo).onClick = OnSwitchBtnClicked;
		UIEventListener.Get(base.gameObject).onClick = OnItemClickeded;
		mFakeObj = new FakeObject();
	}

	private void OnItemClickeded(GameObject go)
	{
		SMDHunJiangShangZhenUnit shangZhenUnit = GameManager.gameManager.PlayerDataPool.StarSoulData.GetShangZhenUnit(mData.ID);
		CEventManager.Instance.FireEvent<int, int>(EEventType.Event_UpdateStarSoulGM, mData.ID, shangZhenUnit.HunJiangId);
	}

	private void OnSwitchBtnClicked(GameObject go)
	{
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

	public bool HaveHJ()
	{
		return GameManager.gameManager.PlayerDataPool.StarSoulData.GetShangZhenUnit(mData.ID).HunJiangId > 0;
	}

	public bool IsNeedChangeFakeObj()
	{
		SMDHunJiangShangZhenUnit shangZhenUnit = GameManager.gameManager.PlayerDataPool.StarSoulData.GetShangZhenUnit(mData.ID);
		return LastCacheHJ != shangZhenUnit.HunJiangId;
	}

	public void UpdateInfo(bool newunlock = false)
	{
		StarSoulData starSoulData = GameManager.gameManager.PlayerDataPool.StarSoulData;
		SMDHunJiangShangZhenUnit shangZhenUnit = starSoulData.GetShangZhenUnit(mData.ID);
		LastCacheHJ = shangZhenUnit.HunJiangId;
		FB_StarSoulUnitBase dataById = FB_StarSoulUnitBaseProvider.Instance.GetDataById(shangZhenUnit.HunJiangId);
		bool flag = shangZhenUnit.IsActive && dataById != null;
		UIChecker.SetActive(mLockGo, !shangZhenUnit.IsActive);
		UIChecker.SetActive(mAddGo, shangZhenUnit.IsActive && dataById == null);
		UIChecker.SetActive(mStarGo, flag);
		UIChecker.SetActive(mSwitchGo, flag);
		UIChecker.SetActive(mCombatGo, flag);
		mQuantitySp.enabled = flag;
		mStarSoulNameLab.enabled = flag;
		if (shangZhenUnit.IsActive)
		{
			if (dataById != null)
			{
				UIManager.SetLabel(mStarSoulNameLab, dataById.Name);
				UIManager.SetLabelColorByQuality(mStarSoulNameLab, dataById.Quality);
				SMDStarSoulDataUnit hunJiangUnit = starSoulData.GetHunJiangUnit(shangZhenUnit.HunJiangId);
				if (hunJiangUnit != null)
				{
					UIManager.SetLabel(mLevelLab, hunJiangUnit.Level.ToString());
				}
				mQuantitySp.spriteName = GetQuantityStr(dataById.Quality);
				if (mFakeObj.FakeObjectById == null || mFakeObj.FakeObjectById.Id != dataById.FakeObjId)
				{
					FB_StarSoulUnitBase dataById2 = FB_StarSoulUnitBaseProvider.Instance.GetDataById(dataById.ID);
					mFakeObj.initFakeObject(dataById2.ShangZhenFakeObjID, mNodeGo, GameDefine_Globe.EFakeObjType.MainPlayer, -1, -1, -1, -1, -1, -1, -1, EFakeObjActivityAvatarType.Type_UIShow, OnModelLoadFinsh);
				}
				int num = 1;
				if (hunJiangUnit != null)
				{
					num = hunJiangUnit.Level;
				}
				FB_StarSoulUnitLevel dataById3 = FB_StarSoulUnitLevelProvider.Instance.GetDataById(shangZhenUnit.HunJiangId * 100 + num);
				float num2 = 0f;
				for (int i = 0; i < dataById3.AttrIdListLength; i++)
				{
					FB_AttrPowerBase dataById4 = FB_AttrPowerBaseProvider.Instance.GetDataById(dataById3.GetAttrIdList(i));
					if (dataById4 != null)
					{
						num2 += Mathf.RoundToInt((float)dataById3.GetAttrValueList(i) * (mData.ShangZhenAttrmultiple + 1f)) * dataById4.Ratio;
					}
				}
				mCombatShow.SetCombat(Mathf.FloorToInt(num2));
			}
			else if (!newunlock && mFakeObj != null)
			{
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

	private void OnModelLoadFinsh(string modelName, GameObject resObj, object param1, object param2, object param3)
	{
		SMDHunJiangShangZhenUnit shangZhenUnit = GameManager.gameManager.PlayerDataPool.StarSoulData.GetShangZhenUnit(mData.ID);
		FB_StarSoulUnitBase dataById = FB_StarSoulUnitBaseProvider.Instance.GetDataById(shangZhenUnit.HunJiangId);
		FB_FakeObjectProvider.Instance.GetDataById(dataById.FakeObjId);
		Transform transform = mNodeGo.transform;
		FB_HunJiangShanghenParam parma = GetParma(mData.ID, shangZhenUnit.HunJiangId);
		if (parma != null)
		{
			transform.localPosition = new Vector3(parma.PosX, parma.PosY, parma.PosZ);
			transform.localScale = new Vector3(parma.ScaleX, parma.ScaleY, parma.ScaleZ);
		}
	}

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
		UIChecker.SetActive(mUREffectGo, quantity >= 6);
		return result;
	}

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
internal class StarSoulItem : ComponentBase
{
	private GameObject mSelctIconGo;

	private GameObject mRedPointGo;

	private GameObject mQuantityEffectGo;

	private GameObject mBattleGo;

	private UISprite mIconSp;

	private UISprite mQuantityIconSp;

	private FB_StarSoulUnitBase mData;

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
		UIChecker.SetActive(mBattleGo, starSoulData.IsHunJiangOnBattle(mData.ID) != -1);
		int starSoulLevel = starSoulData.GetStarSoulLevel(mData.ID);
		UIManager.SetLabel(mStarNumLab, starSoulLevel.ToString());
		Transform transform = mQuantityEffectGo.transform.Find("QualityEffect/Common");
		if (transform != null)
		{
			transform.gameObject.SetActive(value: true);
			for (int i = 0; i < transform.childCount; i++)
			{
				transform.GetChild(i).gameObject.SetActive(mData.Quality - 4 == i);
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
		string strDictionary = FB_StrDictionaryProvider.Instance.GetDataById(5427).StrDictionary;
		string strDictionary2 = FB_StrDictionaryProvider.Instance.GetDataById(5428).StrDictionary;
		string strDictionary3 = FB_StrDictionaryProvider.Instance.GetDataById(5429).StrDictionary;
		StringBuilder stringBuilder = MyStrBuilder.Get();
		for (int i = 0; i < d.mData.AttrListLength; i++)
		{
			int attrList = d.mData.GetAttrList(i);
			int attrValueList = d.mData.GetAttrValueList(i);
			if (attrList > 0)
			{
				if (stringBuilder.Length > 0)
				{
					stringBuilder.Append("，");
				}
				stringBuilder.Append(UIManager.GetAttrNameById(attrList) + UIManager.GetAttrValueStringIncOrDel(attrValueList, (EPropertyType)attrList));
			}
		}
		string text = string.Format(strDictionary, d.mData.Name, d.mIsActive ? strDictionary3 : strDictionary2, d.mData.StarCount, d.quantityDesc, stringBuilder.ToString());
		UIManager.SetLabel(attrDescLab, text);
		MyStrBuilder.Recycle(stringBuilder);
	}
}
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
		GameObject gameObject = attrList.m_lstGameObj[0];
		mBattleEffectParent = attrList.m_lstGameObj[1];
		GameObject gameObject2 = attrList.m_lstGameObj[2];
		GameObject gameObject3 = attrList.m_lstGameObj[3];
		mStarSoulBattleAttrInfo = CheckAndAddComp<StarSoulBattleAttrInfo>(gameObject3, addnew: true);
		mBattleStarSoulNumLab = attrList.m_lstLabel[0];
		mFakeTex = attrList.m_lstTexture[0];
		mAttrEffectParent = new Transform[4];
		for (int i = 0; i < mAttrEffectParent.Length; i++)
		{
			mAttrEffectParent[i] = gameObject2.transform.GetChild(i);
		}
		Transform transform = gameObject.transform;
		mStarInfoLst = new List<StarSoulBattleInfo>();
		foreach (FB_HunJiangShangZhen listDatum in FB_HunJiangShangZhenProvider.Instance.ListData)
		{
			Transform transform2 = transform.Find(listDatum.ID.ToString());
			StarSoulBattleInfo starSoulBattleInfo = CheckAndAddComp<StarSoulBattleInfo>(transform2.gameObject);
			starSoulBattleInfo.ProcessInit();
			starSoulBattleInfo.SetData(listDatum);
			mStarInfoLst.Add(starSoulBattleInfo);
		}
		OnEnable();
	}

	private void UpdateFakeTexStatus(bool IsShow)
	{
		mFakeTex.enabled = IsShow;
	}

	private void CheckAndSetFakeNode()
	{
		Texture fakeTexture = GameManager.gameManager.FakeTexture;
		mFakeTex.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;
		Transform transform = GameManager.gameManager.ActiveScene.FakeObjTrans.transform.Find("StarSoulNodes");
		UIChecker.SetActive(transform?.gameObject, true);
		if (null == transform)
		{
			GameObject gameObject = new GameObject("StarSoulNodes");
			transform = gameObject.transform;
			transform.parent = GameManager.gameManager.ActiveScene.FakeObjTrans.transform;
			transform.localPosition = new Vector3(0f, 0f, 10f);
			transform.localEulerAngles = Vector3.zero;
			transform.localScale = Vector3.one;
		}
		Vector3[] array = new Vector3[8]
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
		int num = 0;
		foreach (StarSoulBattleInfo mStarInfo in mStarInfoLst)
		{
			string text = mStarInfo.GetId().ToString();
			Transform transform2 = transform.Find(text);
			if (null == transform2)
			{
				GameObject gameObject = new GameObject($"{mStarInfo.GetId()}");
				transform2 = gameObject.transform;
				transform2.parent = transform;
				transform2.localPosition = Vector3.zero;
				transform2.localEulerAngles = Vector3.zero;
				transform2.localScale = Vector3.one;
			}
			((Component)transform2).transform.localPosition = array[num];
			Transform transform3 = transform2.Find("offset");
			if (null == transform3)
			{
				transform3 = new GameObject("offset").transform;
				((Component)transform3).transform.parent = transform2;
				transform3.localPosition = Vector3.zero;
				transform3.localEulerAngles = Vector3.zero;
				transform3.localScale = Vector3.one;
			}
			mStarInfo.SetNode(((Component)transform3).gameObject);
			num++;
		}
		UIChecker.SetActive(((Component)transform).gameObject, true);
	}

	public override void OnEnable()
	{
		base.OnEnable();
		CEventManager.Instance.RegisterEvent<int, int>(EEventType.Event_UpdateHunJiangBattleInfo, UpdateBattleInfo);
		CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateHunJiangBattleUnlockInfo, UpdateBattleUnlockInfo);
		CEventManager.Instance.RegisterEvent<int, int>(EEventType.Event_UpdateStarSoulGM, UpdateStarSoulAttr);
		InitData();
	}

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

	private void UpdateBattleInfo(int hjszId, int hjId)
	{
		foreach (StarSoulBattleInfo mStarInfo in mStarInfoLst)
		{
			if (!mStarInfo.HaveHJ())
			{
				mStarInfo.UpdateInfo();
			}
		}
		int num = 0;
		foreach (StarSoulBattleInfo mStarInfo2 in mStarInfoLst)
		{
			if (mStarInfo2.HaveHJ() && mStarInfo2.IsNeedChangeFakeObj())
			{
				mStarInfo2.UpdateInfo();
			}
			if (mStarInfo2.HaveHJ())
			{
				num++;
			}
		}
		UpdateStarSoulAttr(hjszId, hjId);
		EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_shenpu_04_shangzhen", mBattleEffectParent, 0, "BattleEffect", 1000);
		for (int i = 0; i < mAttrEffectParent.Length; i++)
		{
			EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_shuxingtisheng_01", mAttrEffectParent[i].gameObject, 0, "AttrEffect", 1000);
		}
		UpdateFakeTexStatus(num > 0);
		UIManager.SetLabel(mBattleStarSoulNumLab, $"{num}/{mStarInfoLst.Count}");
	}

	private void UpdateStarSoulAttr(int hjszId, int hjId)
	{
		mStarSoulBattleAttrInfo.UpdateInfo(hjszId, hjId);
	}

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
		int num = 0;
		foreach (SMDHunJiangShangZhenUnit lstShangZhenUnitDatum in starSoulData.lstShangZhenUnitData)
		{
			if (sMDHunJiangShangZhenUnit == null)
			{
				sMDHunJiangShangZhenUnit = lstShangZhenUnitDatum;
			}
			if (lstShangZhenUnitDatum.HunJiangId > 0)
			{
				num++;
			}
		}
		UpdateFakeTexStatus(num > 0);
		UIManager.SetLabel(mBattleStarSoulNumLab, $"{num}/{mStarInfoLst.Count}");
		if (sMDHunJiangShangZhenUnit != null)
		{
			UpdateStarSoulAttr(sMDHunJiangShangZhenUnit.Index, sMDHunJiangShangZhenUnit.HunJiangId);
		}
	}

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
		mFakeTex.mainTexture = null;
	}
}
internal class StarSoulSelectPanel : ComponentBase
{
	private UIGrid mStarSoulItemGrid;

	private GameObject mStarSoulPrefab;

	private GameObject mHideRootGo;

	private List<StarSoulItem> mStarSoulItemLst;

	private int mCurHJId = -1;

	private int mCurSZId = -1;

	public override void Awake()
	{
		base.Awake();
		mStarSoulItemLst = new List<StarSoulItem>();
		AttributeList attrList = GetAttrList();
		mStarSoulItemGrid = attrList.m_lstGameObj[0].GetComponent<UIGrid>();
		mStarSoulPrefab = attrList.m_lstGameObj[1];
		GameObject gameObject = attrList.m_lstGameObj[2];
		GameObject gameObject2 = attrList.m_lstGameObj[3];
		mHideRootGo = attrList.m_lstGameObj[4];
		UIButton uIButton = attrList.m_lstUIButton[0];
		UIEventListener.Get(gameObject).onClick = OnConfirmBtnClicked;
		UIEventListener.Get(gameObject2).onClick = OnJBBtnClicked;
		uIButton.onClick.Add(new EventDelegate(OnCloseBtnClicked));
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
		GameManager.gameManager.PlayerDataPool.CombatPowerDelayTime = 0.3f;
		CG_HunJiangShangZhen_Ask cG_HunJiangShangZhen_Ask = new CG_HunJiangShangZhen_Ask();
		cG_HunJiangShangZhen_Ask.Index = mCurSZId;
		cG_HunJiangShangZhen_Ask.Id = mCurHJId;
		NetworkSystem.Instance.SendMessage(cG_HunJiangShangZhen_Ask);
		mCurHJId = -1;
		mCurSZId = -1;
		UIManager.CloseUI(856, bShowCacheUI: true, bImmediately: false);
	}

	private void UpdateGrid()
	{
		StarSoulData dataPool = GameManager.gameManager.PlayerDataPool.StarSoulData;
		List<FB_StarSoulUnitBase> list = new List<FB_StarSoulUnitBase>();
		foreach (SMDStarSoulDataUnit starSoul in dataPool.StarSoulList)
		{
			FB_StarSoulUnitBase dataById = FB_StarSoulUnitBaseProvider.Instance.GetDataById(starSoul.Id);
			if (dataById != null)
			{
				list.Add(dataById);
			}
			else
			{
				LogModule.DebugLog($"{starSoul.Id} Not Found In StarSoulUnitBase");
			}
		}
		if (list.Count > 0)
		{
			list.Sort((FB_StarSoulUnitBase x, FB_StarSoulUnitBase y) => dataPool.CompareUnlockUnit2(x, y));
		}
		NGUITools.HideChildren(mHideRootGo, ((Component)mStarSoulItemGrid).gameObject);
		foreach (FB_StarSoulUnitBase item in list)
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
