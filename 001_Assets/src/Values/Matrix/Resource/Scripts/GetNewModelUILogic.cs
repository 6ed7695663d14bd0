using System;
using System.Collections.Generic;
using Common.Events;
using Common.ExtendComponent;
using Common.ResMgr;
using DataCenter;
using Framework.ManagerModule;
using Games.GlobeDefine;
using Games.Pet;
using Games.StarSoul;
using UnityEngine;
using Utility;
using Shark;

public class GetNewModelUILogic : ComponentBase
{
	public override void Awake()
	{
		this.InitBing();
		UnityEngine.Object.Instantiate<GameObject>(this.GetEffectPrefab, this.GetEffectParent);
		this.OnEnable();
		this.isShakeCamera = false;
		base.CreateUpdateTimer(UpdateTimerType.FRAME);
	}

	public override void OnEnable()
	{
		bool flag = UIManager.GetUIByUIInfo(319) != null;
		if (flag)
		{
			CEventManager.Instance.FireEvent<bool>(EEventType.Event_UpdateFirstRechargeUIModel, false, null);
		}
		bool flag2 = UIManager.GetUIByUIInfo(852) != null;
		if (flag2)
		{
			CEventManager.Instance.FireEvent<bool>(EEventType.Event_NewFirstRechargeUIModelUpdate, false, null);
		}
		CEventManager.Instance.RegisterEvent<int, GetNewModelType, GetNewModelUILogic.VoidDel>(EEventType.Event_ShowGetNewModelUI, new Action<int, GetNewModelType, GetNewModelUILogic.VoidDel>(this.Init));
		CEventManager.Instance.RegisterEvent<int>(EEventType.Event_GetWarPetModelShowStarCount, new Action<int>(this.InitWarPetStar));
	}

	public override void OnDisable()
	{
		UICamera.mainCamera.transform.localPosition = new Vector3(0f, 0f, UICamera.mainCamera.transform.localPosition.z);
		this.isShakeCamera = false;
		CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_GetWarPetModelShowStarCount, new Action<int>(this.InitWarPetStar));
		CEventManager.Instance.UnRegisterEvent<int, GetNewModelType, GetNewModelUILogic.VoidDel>(EEventType.Event_ShowGetNewModelUI, new Action<int, GetNewModelType, GetNewModelUILogic.VoidDel>(this.Init));
	}

	public override void Update()
	{
		bool flag = this.m_Type == GetNewModelType.NewModel_Wing;
		if (flag)
		{
			this.PlayWingAnim();
		}
		bool isShakeCamera = this.isShakeCamera;
		if (isShakeCamera)
		{
			this.UpdateShake();
		}
	}

	public void BeginShakeCamera(int nCount, float fShakeInterval, float fPower, CameraLogic.CameraShakeMode eMode, float fRate, float fDelay, int nIdShake = -1)
	{
		bool flag = GfxPlayerPrefsData.CombatShakeCamera >= 1;
		if (!flag)
		{
			bool isFitting = GfxLogicBrige.Instance.IsFitting;
			if (!isFitting)
			{
				bool flag2 = nCount < 1;
				if (!flag2)
				{
					if (this.isShakeCamera)
					{
						bool flag3 = fPower < this.m_fShakeIntensity;
						if (flag3)
						{
							return;
						}
					}
					this.m_fRate = fRate;
					this.isShakeCamera = true;
					this.m_nShakeCount = nCount;
					this.m_nLeftCount = nCount;
					this.m_fShakTotolTime = fShakeInterval * (float)nCount;
					this.m_fShakeInterval = fShakeInterval;
					this.m_fShakeIntensity = fPower;
					this.m_eShakeMode = eMode;
					this.m_nIdShake = nIdShake;
					this.m_fShakeStartTime = Time.time + fDelay;
					this.m_fShakPerStartTime = Time.time + fDelay - fShakeInterval * 0.5f;
					this.m_bShakeUpLeft = true;
					switch (eMode)
					{
					case CameraLogic.CameraShakeMode.Horizontal:
						this.m_ShakeStartPos = new Vector2(-1f * fPower, 0f);
						this.m_ShakeNextPos = new Vector2(fPower, 0f);
						break;
					case CameraLogic.CameraShakeMode.vertical:
						this.m_ShakeStartPos = new Vector2(0f, fPower);
						this.m_ShakeNextPos = new Vector2(0f, -1f * fPower);
						break;
					case CameraLogic.CameraShakeMode.Random:
						this.m_ShakeStartPos = new Vector2((float)((UnityEngine.Random.Range(-1f, 1f) > 0f) ? 1 : 0), (float)((UnityEngine.Random.Range(-1f, 1f) > 0f) ? 1 : 0)) * fPower;
						this.m_ShakeNextPos = new Vector2((float)((UnityEngine.Random.Range(-1f, 1f) > 0f) ? 1 : 0), (float)((UnityEngine.Random.Range(-1f, 1f) > 0f) ? 1 : 0)) * fPower;
						break;
					}
				}
			}
		}
	}

	public void EndShakeCamera()
	{
		this.isShakeCamera = false;
		this.m_nIdShake = -1;
		UICamera.mainCamera.transform.localPosition = new Vector3(0f, 0f, UICamera.mainCamera.transform.localPosition.z);
	}

	public void CancleShakeCamera(int nIdShake)
	{
		bool flag = this.isShakeCamera && this.m_nIdShake == nIdShake;
		if (flag)
		{
			this.EndShakeCamera();
		}
	}

	private void UpdateShake()
	{
		bool flag = this.m_fShakeStartTime > Time.time;
		if (!flag)
		{
			bool flag2 = Time.time - this.m_fShakeStartTime > this.m_fShakTotolTime;
			if (flag2)
			{
				this.EndShakeCamera();
			}
			else
			{
				bool flag3 = Time.time - this.m_fShakPerStartTime > this.m_fShakeInterval;
				if (flag3)
				{
					this.m_ShakeStartPos = this.m_ShakeNextPos;
					bool flag4 = Time.time - this.m_fShakeStartTime > this.m_fShakTotolTime - this.m_fShakeInterval * 0.5f;
					if (flag4)
					{
						this.m_ShakeNextPos = Vector2.zero;
						this.m_fShakeInterval *= 0.5f;
					}
					else
					{
						this.m_nLeftCount--;
						float num = Mathf.Pow(this.m_fRate, (float)(this.m_nShakeCount - this.m_nLeftCount)) * this.m_fShakeIntensity;
						switch (this.m_eShakeMode)
						{
						case CameraLogic.CameraShakeMode.Horizontal:
							bool bShakeUpLeft = this.m_bShakeUpLeft;
							if (bShakeUpLeft)
							{
								this.m_ShakeNextPos = new Vector2(-1f * num, 0f);
							}
							else
							{
								this.m_ShakeNextPos = new Vector2(num, 0f);
							}
							break;
						case CameraLogic.CameraShakeMode.vertical:
							bool bShakeUpLeft2 = this.m_bShakeUpLeft;
							if (bShakeUpLeft2)
							{
								this.m_ShakeNextPos = new Vector2(0f, num);
							}
							else
							{
								this.m_ShakeNextPos = new Vector2(0f, -1f * num);
							}
							break;
						case CameraLogic.CameraShakeMode.Random:
							this.m_ShakeNextPos = new Vector2((float)((UnityEngine.Random.Range(-1f, 1f) > 0f) ? 1 : -1), (float)((UnityEngine.Random.Range(-1f, 1f) > 0f) ? 1 : -1)) * this.m_fShakeIntensity;
							break;
						}
						this.m_bShakeUpLeft = !this.m_bShakeUpLeft;
					}
					this.m_fShakPerStartTime = Time.time;
					UICamera.mainCamera.transform.localPosition += new Vector3(this.m_ShakeStartPos.x, this.m_ShakeStartPos.y, 0f);
				}
				else
				{
					float num2 = (Time.time - this.m_fShakPerStartTime) / this.m_fShakeInterval;
					Vector2 vector = Vector2.Lerp(this.m_ShakeStartPos, this.m_ShakeNextPos, num2);
					UICamera.mainCamera.transform.localPosition += new Vector3(vector.x, vector.y, 0f);
				}
			}
		}
	}

	private void PlayWingAnim()
	{
		bool flag = this.WingAnim == null && this.NewModel.transform.childCount > 0;
		if (flag)
		{
			Transform child = this.NewModel.transform.GetChild(0);
			this.WingAnim = child.GetComponentInChildren<Animation>();
		}
		bool flag2 = this.WingAnim != null;
		if (flag2)
		{
			bool flag3 = !this.WingAnim.isPlaying;
			if (flag3)
			{
				this.WingAnim.Play(this.WingIdleClipName);
			}
		}
	}

	private void InitBing()
	{
		this.m_attrlist = base.GetAttrList();
		this.NewModel = this.CheckAndAddComp<UIModel>(this.m_attrlist.m_lstGameObj[0], true, null);
		this.GetEffectPrefab = this.m_attrlist.m_lstGameObj[1];
		this.GetEffectParent = this.m_attrlist.m_lstGameObj[2].transform;
		this.GetNewName = this.m_attrlist.m_lstGameObj[3].GetComponent<UILabel>();
		this.GetNewDesc = this.m_attrlist.m_lstGameObj[4].GetComponent<UILabel>();
		this.m_AttrRoot = this.m_attrlist.m_lstGameObj[6].transform;
		this.m_leftPos1 = this.m_attrlist.m_lstGameObj[7].GetComponent<TweenPosition>();
		this.m_leftAlpha1 = this.m_attrlist.m_lstGameObj[7].GetComponent<TweenAlpha>();
		this.m_leftPos2 = this.m_attrlist.m_lstGameObj[8].GetComponent<TweenPosition>();
		this.m_leftAlpha2 = this.m_attrlist.m_lstGameObj[8].GetComponent<TweenAlpha>();
		this.m_rightPos = this.m_attrlist.m_lstGameObj[9].GetComponent<TweenPosition>();
		this.m_rightAlpha = this.m_attrlist.m_lstGameObj[9].GetComponent<TweenAlpha>();
		this.m_rightPos.SetOnFinished(new EventDelegate.Callback(this.RightTweenOver));
		this.m_combatShow = this.CheckAndAddComp<CombatPowerShow>(this.m_attrlist.m_lstGameObj[10], true, null);
		this.m_WarPetSkillRoot = this.m_attrlist.m_lstGameObj[11];
		this.m_WarPetSkillRoot.SetActive(false);
		this.m_SkillPrefab01 = this.m_attrlist.m_lstGameObj[12];
		this.m_SkillPrefab02 = this.m_attrlist.m_lstGameObj[13];
		this.m_AttrBg = this.m_attrlist.m_lstGameObj[16].GetComponent<UISprite>();
		this.m_WarPetSkillGrid = this.m_attrlist.m_lstGameObj[17].GetComponent<UIGrid>();
		this.m_AttrRootObj = this.m_attrlist.m_lstGameObj[18];
		this.m_WarPetStarRoot = this.m_attrlist.m_lstGameObj[19];
		this.InitAttrRoot();
		this.m_attrlist.m_lstUIButton[0].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnCloseGetNewModelPanelBtnClick)));
		UIEventListener.Get(this.m_attrlist.m_lstUIButton[1].gameObject).onClick = new UIEventListener.VoidDelegate(this.WarPetPassiveSkillClick);
		UIEventListener.Get(this.m_attrlist.m_lstUIButton[2].gameObject).onClick = new UIEventListener.VoidDelegate(this.WarPetRandomSkillClick);
	}

	private void InitAttrRoot()
	{
		this.m_AttrName = new UILabel[this.m_AttrRoot.childCount];
		this.m_AttrNum = new UILabel[this.m_AttrRoot.childCount];
		for (int i = 0; i < this.m_AttrRoot.childCount; i++)
		{
			UILabel component = this.m_AttrRoot.GetChild(i).GetComponent<UILabel>();
			this.m_AttrName[i] = component;
			UILabel component2 = this.m_AttrRoot.GetChild(i).GetChild(0).GetComponent<UILabel>();
			this.m_AttrNum[i] = component2;
		}
	}

	private void Init(int nModelID, GetNewModelType type, GetNewModelUILogic.VoidDel del)
	{
		bool flag = type == GetNewModelType.NewModel_WarPet;
		if (flag)
		{
			this.m_WarPetID = nModelID;
			this.m_ModelID = GameManager.gameManager.PlayerDataPool.WarPetData.GetWarPetTabIdByGuid(nModelID);
		}
		else
		{
			this.m_ModelID = nModelID;
		}
		this.m_del = del;
		this.m_Type = type;
		switch (type)
		{
		case GetNewModelType.NewModel_Wing:
			this.InitWing();
			break;
		case GetNewModelType.NewModel_Mount:
			this.InitMount();
			break;
		case GetNewModelType.NewModel_StarSoul:
			this.InitStarSoul();
			break;
		case GetNewModelType.NewModel_WarPet:
			this.InitWarPet();
			break;
		case GetNewModelType.NewModel_MaiDianStarSoul:
			this.InitMaiDianStarSoul();
			break;
		}
		bool flag2 = this.m_UIModelId == -1;
		if (!flag2)
		{
			this.NewModel.ShowUIModel(this.m_ModelPath, this.m_UIModelId, -1, true);
			UIManager.SetLabel(this.GetNewName, this.m_ModelName);
			UIManager.SetLabel(this.GetNewDesc, StrDictionary.GetClientDictionaryString(this.m_DescStrID, new object[0]));
			GameManager.gameManager.SoundManager.PlaySoundEffect(22024, 1f);
			base.AddAndProcessCoroutine(this.StartTween(type));
		}
	}

	private System.Collections.IEnumerator StartTween(GetNewModelType type)
	{
		switch (type)
		{
		case GetNewModelType.NewModel_Wing:
			yield return new WaitForSeconds(0.5f);
			break;
		case GetNewModelType.NewModel_Mount:
		case GetNewModelType.NewModel_StarSoul:
		case GetNewModelType.NewModel_MaiDianStarSoul:
			yield return new WaitForSeconds(1f);
			break;
		}
		this.m_leftAlpha1.PlayForward();
		this.m_leftAlpha2.PlayForward();
		this.m_leftPos1.PlayForward();
		this.m_leftPos2.PlayForward();
		this.m_rightAlpha.PlayForward();
		this.m_rightPos.PlayForward();
		this.m_combatShow.ShowCombatPowerAnimation(0L, (long)this.m_Combat);
		yield break;
	}

	private void RightTweenOver()
	{
		this.isShakeCamera = true;
		Shark.FB_ShakeCamera dataById = FB_ShakeCameraProvider.Instance.GetDataById(60001);
		bool flag = dataById != null;
		if (flag)
		{
			this.BeginShakeCamera(dataById.ShakeCount, dataById.ShakeInterval, dataById.ShakePower, (CameraLogic.CameraShakeMode)dataById.ShakeMode, dataById.ReduceFactor, dataById.Delay, 60001);
		}
	}

	private void InitMount()
	{
		Shark.FB_PetMount dataById = FB_PetMountProvider.Instance.GetDataById(this.m_ModelID);
		bool flag = dataById == null;
		if (!flag)
		{
			Shark.FB_CharMount dataById2 = FB_CharMountProvider.Instance.GetDataById(dataById.ModelID);
			bool flag2 = dataById2 == null;
			if (!flag2)
			{
				Shark.FB_CharModel dataById3 = FB_CharModelProvider.Instance.GetDataById(dataById2.ModelId);
				bool flag3 = dataById3 == null;
				if (!flag3)
				{
					this.m_ModelPath = dataById3.ResPath;
					this.m_ModelName = dataById.Name;
					this.m_UIModelId = dataById2.UIModelId;
					this.m_DescStrID = dataById.UnlockDescStrId;
					this.InitMountAttr(dataById);
				}
			}
		}
	}

	private void InitMountAttr(Shark.FB_PetMount vPetMount)
	{
		string text = string.Empty;
		int num = -1;
		PetData petData = GameManager.gameManager.PlayerDataPool.PetData;
		bool flag = vPetMount.UnLockType == 1;
		if (flag)
		{
			num = (int)petData.Level;
			bool flag2 = num < (int)vPetMount.UnLockParam;
			if (flag2)
			{
				num = (int)vPetMount.UnLockParam;
			}
			else
			{
				num = Mathf.Min((int)vPetMount.UnLockParam + 11, (int)petData.Level);
			}
		}
		else
		{
			num = (int)vPetMount.UnLockParam;
		}
		Shark.FB_PetBase dataById = FB_PetBaseProvider.Instance.GetDataById(num);
		bool flag3 = dataById == null;
		if (!flag3)
		{
			this.m_Combat = 0f;
			for (int i = 0; i < 4; i++)
			{
				text = StrDictionary.GetClientDictionaryString((int)petData.GetPetAttrId(i), new object[0]);
				UIManager.SetLabel(this.m_AttrName[i], text);
				UITool.AdjustLabelXSpace(this.m_AttrName[i], "：");
				float petAttrBaseValueByIndex = petData.GetPetAttrBaseValueByIndex(i, dataById);
				UIManager.SetLabel(this.m_AttrNum[i], petAttrBaseValueByIndex.ToString());
				this.m_Combat += petAttrBaseValueByIndex * FB_AttrPowerBaseProvider.Instance.GetDataById((int)petData.GetPetAttrId(i)).Ratio;
			}
			text = StrDictionary.GetClientDictionaryString(1667114, new object[0]);
			UIManager.SetLabel(this.m_AttrName[4], text);
			UITool.AdjustLabelXSpace(this.m_AttrName[4], "：");
			UIManager.SetLabel(this.m_AttrNum[4], vPetMount.AvatarExp.ToString());
			for (int j = 5; j < this.m_AttrRoot.childCount; j++)
			{
				this.m_AttrRoot.GetChild(j).gameObject.SetActive(false);
			}
		}
	}

	private void InitWing()
	{
		Shark.FB_WingTransmog dataById = FB_WingTransmogProvider.Instance.GetDataById(this.m_ModelID);
		bool flag = dataById == null;
		if (!flag)
		{
			Shark.FB_CharWing dataById2 = FB_CharWingProvider.Instance.GetDataById(dataById.CharWingID);
			bool flag2 = dataById2 == null;
			if (!flag2)
			{
				this.m_ModelPath = dataById2.MountModel;
				this.m_ModelName = dataById.Name;
				this.m_UIModelId = dataById2.UIModel;
				this.m_DescStrID = dataById.UnlockWingDesStrID;
				this.InitWingAttr(dataById);
			}
		}
	}

	private int CalcCombatPower(Shark.FB_WingBase vWingBase)
	{
		bool flag = vWingBase == null;
		int result;
		if (flag)
		{
			result = 0;
		}
		else
		{
			Shark.FB_AttrPowerBase dataById = FB_AttrPowerBaseProvider.Instance.GetDataById((int)vWingBase.Attribute0ID);
			float num = 0f;
			bool flag2 = dataById != null;
			if (flag2)
			{
				num += dataById.Ratio * vWingBase.Attribute0Value;
			}
			dataById = FB_AttrPowerBaseProvider.Instance.GetDataById((int)vWingBase.Attribute1ID);
			bool flag3 = dataById != null;
			if (flag3)
			{
				num += dataById.Ratio * vWingBase.Attribute1Value;
			}
			dataById = FB_AttrPowerBaseProvider.Instance.GetDataById((int)vWingBase.Attribute2ID);
			bool flag4 = dataById != null;
			if (flag4)
			{
				num += dataById.Ratio * vWingBase.Attribute2Value;
			}
			result = (int)num;
		}
		return result;
	}

	private void InitWingAttr(Shark.FB_WingTransmog vWingTransmog)
	{
		Shark.FB_WingBase dataById = FB_WingBaseProvider.Instance.GetDataById(vWingTransmog.UnlockID);
		bool flag = dataById == null;
		if (!flag)
		{
			this.m_Combat = (float)this.CalcCombatPower(dataById);
			string text = string.Empty;
			string text2 = string.Empty;
			for (int i = 0; i < 7; i++)
			{
				switch (i)
				{
				case 0:
					text = UIManager.GetAttrNameById((int)dataById.Attribute0ID);
					text2 = UIManager.GetAttrValueTxt((int)dataById.Attribute0Value, (Shark.EPropertyType)dataById.Attribute0ID, 0);
					break;
				case 1:
					text = UIManager.GetAttrNameById((int)dataById.Attribute1ID);
					text2 = UIManager.GetAttrValueTxt((int)dataById.Attribute1Value, (Shark.EPropertyType)dataById.Attribute1ID, 0);
					break;
				case 2:
					text = UIManager.GetAttrNameById((int)dataById.Attribute2ID);
					text2 = UIManager.GetAttrValueTxt((int)dataById.Attribute2Value, (Shark.EPropertyType)dataById.Attribute2ID, 0);
					break;
				case 3:
					text = StrDictionary.GetClientDictionaryString(1667111, new object[0]);
					text2 = dataById.FlySpeed.ToString();
					break;
				case 4:
					text = StrDictionary.GetClientDictionaryString(1667112, new object[0]);
					text2 = dataById.QuickenFlySpeed.ToString();
					break;
				case 5:
					text = StrDictionary.GetClientDictionaryString(1667113, new object[0]);
					text2 = dataById.WingPowerMax.ToString();
					break;
				case 6:
					text = StrDictionary.GetClientDictionaryString(1667114, new object[0]);
					bool flag2 = vWingTransmog == null;
					if (flag2)
					{
						return;
					}
					text2 = vWingTransmog.AvatarExp.ToString();
					break;
				}
				int num = -1;
				bool flag3 = int.TryParse(text2, out num);
				if (flag3)
				{
					bool flag4 = num == -1;
					if (flag4)
					{
						this.m_AttrName[i].gameObject.SetActive(false);
					}
					else
					{
						this.m_AttrName[i].gameObject.SetActive(true);
						UIManager.SetLabel(this.m_AttrName[i], text);
						UITool.AdjustLabelXSpace(this.m_AttrName[i], "：");
						UIManager.SetLabel(this.m_AttrNum[i], text2);
					}
				}
				else
				{
					this.m_AttrName[i].gameObject.SetActive(true);
					UIManager.SetLabel(this.m_AttrName[i], text);
					UITool.AdjustLabelXSpace(this.m_AttrName[i], "：");
					UIManager.SetLabel(this.m_AttrNum[i], text2);
				}
			}
			this.m_AttrRoot.GetComponent<UIGrid>().Reposition();
		}
	}

	private void InitStarSoul()
	{
		Shark.FB_StarSoulUnitBase dataById = FB_StarSoulUnitBaseProvider.Instance.GetDataById(this.m_ModelID);
		bool flag = dataById == null;
		if (!flag)
		{
			int num = -1;
			int num2 = GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10 - 1;
			bool flag2 = num2 >= 0 && num2 <= 3;
			if (flag2)
			{
				num = dataById.CharSoulId;
			}
			Shark.FB_CharSoul dataById2 = FB_CharSoulProvider.Instance.GetDataById(num);
			bool flag3 = dataById2 == null;
			if (!flag3)
			{
				Shark.FB_CharModel dataById3 = FB_CharModelProvider.Instance.GetDataById(dataById2.CharModelId);
				bool flag4 = dataById3 == null;
				if (!flag4)
				{
					this.m_ModelPath = dataById3.ResPath;
					this.m_ModelName = dataById.Name;
					this.m_UIModelId = dataById2.UIModel;
					this.m_DescStrID = dataById.UnlockDescStrId;
					this.InitStarSoulAttr();
				}
			}
		}
	}

	private void InitStarSoulAttr()
	{
		Shark.FB_StarSoulUnitLevel dataById = FB_StarSoulUnitLevelProvider.Instance.GetDataById(this.m_ModelID * 100 + 1);
		bool flag = dataById != null;
		if (flag)
		{
			for (int i = 0; i < dataById.AttrValueListLength; i++)
			{
				string clientDictionaryContent = UIManager.GetAttrNameById(dataById.GetAttrIdList(i));
				UIManager.SetLabel(this.m_AttrName[i], clientDictionaryContent);
				UITool.AdjustLabelXSpace(this.m_AttrName[i], "：");
				UIManager.SetLabel(this.m_AttrNum[i], dataById.GetAttrValueList(i).ToString());
			}
			for (int j = dataById.AttrValueListLength; j < this.m_AttrName.Length; j++)
			{
				this.m_AttrName[j].gameObject.SetActive(false);
			}
			this.m_Combat = dataById.CombatPower;
		}
	}

	private void InitMaiDianStarSoul()
	{
		Shark.FB_MaiDianSuit dataById = FB_MaiDianSuitProvider.Instance.GetDataById(this.m_ModelID);
		bool flag = dataById == null;
		if (!flag)
		{
			int num = -1;
			int num2 = GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10 - 1;
			bool flag2 = num2 >= 0 && num2 <= 3;
			if (flag2)
			{
				num = dataById.Wear;
			}
			Shark.FB_MaiDianStarSoulModel dataById2 = FB_MaiDianStarSoulModelProvider.Instance.GetDataById(num);
			bool flag3 = dataById2 == null;
			if (!flag3)
			{
				Shark.FB_CharModel dataById3 = FB_CharModelProvider.Instance.GetDataById(dataById2.ModelId);
				bool flag4 = dataById3 == null;
				if (!flag4)
				{
					this.m_ModelPath = dataById3.ResPath;
					this.m_ModelName = dataById.Name;
					this.m_UIModelId = dataById2.UIModelTabId;
					this.m_DescStrID = dataById.UnlockDescStrId;
					this.InitMaiDianStarSoulAttr();
				}
			}
		}
	}

	private void InitMaiDianStarSoulAttr()
	{
		List<MaiDianSuitUnlockAttr> list = new List<MaiDianSuitUnlockAttr>();
		Shark.FB_MaiDianSuit dataById = FB_MaiDianSuitProvider.Instance.GetDataById(this.m_ModelID);
		bool flag = dataById != null;
		if (flag)
		{
			for (int i = 0; i < dataById.ItemListLength; i++)
			{
				bool flag2 = dataById.GetItemList(i) > 0;
				if (flag2)
				{
					Shark.FB_MaiDianPart dataById2 = FB_MaiDianPartProvider.Instance.GetDataById((int)dataById.GetItemList(i));
					bool flag3 = dataById2 != null;
					if (flag3)
					{
						for (int j = 0; j < dataById2.AttributeIDListLength; j++)
						{
							bool flag4 = dataById2.GetAttributeIDList(j) > 0;
							if (flag4)
							{
								bool flag5 = false;
								for (int k = 0; k < list.Count; k++)
								{
									bool flag6 = list[k].AttrId == (int)dataById2.GetAttributeIDList(j);
									if (flag6)
									{
										bool flag7 = dataById2.GetAttributeValueList(j) > 0f;
										if (flag7)
										{
											list[k].AttrValue += dataById2.GetAttributeValueList(j);
										}
										flag5 = true;
										break;
									}
								}
								bool flag8 = !flag5;
								if (flag8)
								{
									MaiDianSuitUnlockAttr maiDianSuitUnlockAttr = new MaiDianSuitUnlockAttr();
									maiDianSuitUnlockAttr.AttrId = dataById2.GetAttributeIDList(j);
									bool flag9 = dataById2.GetAttributeValueList(j) > 0f;
									if (flag9)
									{
										maiDianSuitUnlockAttr.AttrValue = dataById2.GetAttributeValueList(j);
									}
									else
									{
										maiDianSuitUnlockAttr.AttrValue = 0f;
									}
									list.Add(maiDianSuitUnlockAttr);
								}
							}
						}
					}
				}
			}
		}
		for (int l = 0; l < list.Count; l++)
		{
			string clientDictionaryContent = UIManager.GetAttrNameById(list[l].AttrId);
			UIManager.SetLabel(this.m_AttrName[l], clientDictionaryContent);
			UITool.AdjustLabelXSpace(this.m_AttrName[l], "：");
			UIManager.SetLabel(this.m_AttrNum[l], UIManager.GetAttrValueTxt(list[l].AttrValue, (Shark.EPropertyType)list[l].AttrId, 0));
		}
		for (int m = list.Count; m < this.m_AttrName.Length; m++)
		{
			this.m_AttrName[m].gameObject.SetActive(false);
		}
		this.m_Combat = 0f;
		for (int n = 0; n < list.Count; n++)
		{
			Shark.FB_AttrPowerBase dataById3 = FB_AttrPowerBaseProvider.Instance.GetDataById(list[n].AttrId);
			bool flag10 = dataById3 != null;
			if (flag10)
			{
				this.m_Combat += (float)((long)((float)list[n].AttrValue * dataById3.Ratio));
			}
		}
	}

	private void InitWarPet()
	{
		Shark.FB_WarPetBase dataById = FB_WarPetBaseProvider.Instance.GetDataById(this.m_ModelID);
		bool flag = dataById == null;
		if (!flag)
		{
			Shark.FB_WarPetModel dataById2 = FB_WarPetModelProvider.Instance.GetDataById(dataById.CharSoulId);
			bool flag2 = dataById2 == null;
			if (!flag2)
			{
				Shark.FB_CharModel dataById3 = FB_CharModelProvider.Instance.GetDataById(dataById2.ModelId);
				bool flag3 = dataById3 == null;
				if (!flag3)
				{
					this.m_AttrRootObj.transform.localPosition = new Vector3(275f, 175f, 0f);
					this.GetNewDesc.gameObject.SetActive(false);
					this.m_combatShow.gameObject.SetActive(false);
					this.m_WarPetSkillRoot.SetActive(true);
					this.m_AttrBg.gameObject.SetActive(false);
					this.m_ModelPath = dataById3.ResPath;
					this.m_ModelName = dataById.Name;
					this.m_UIModelId = dataById2.UIModelTabId;
					this.InitWarPetAttr();
					this.InitWarPetSkill();
				}
			}
		}
	}

	private void InitWarPetAttr()
	{
		Shark.FB_WarPetLevelUp dataById = FB_WarPetLevelUpProvider.Instance.GetDataById(this.m_ModelID * 1000 + 1);
		bool flag = dataById != null;
		if (flag)
		{
			int warPetStarCountByGuid = GameManager.gameManager.PlayerDataPool.WarPetData.GetWarPetStarCountByGuid(this.m_WarPetID);
			float num = 0f;
			bool flag2 = warPetStarCountByGuid > 0;
			if (flag2)
			{
				Shark.FB_WarPetRandomStar dataById2 = FB_WarPetRandomStarProvider.Instance.GetDataById(1);
				for (int i = 0; i < dataById2.StarListLength; i++)
				{
					bool flag3 = (int)dataById2.GetStarList(i) == warPetStarCountByGuid;
					if (flag3)
					{
						num = (float)dataById2.GetAttributeMultiplierList(i) / 10000f;
					}
				}
			}
			for (int j = 0; j < dataById.AttrValListLength; j++)
			{
				string clientDictionaryContent = UIManager.GetAttrNameById(dataById.GetAttrIdList(j));
				UIManager.SetLabel(this.m_AttrName[j], clientDictionaryContent);
				UITool.AdjustLabelXSpace(this.m_AttrName[j], "：");
				bool flag4 = warPetStarCountByGuid > 0;
				if (flag4)
				{
					float num2 = dataById.GetAttrValList(j);
					UIManager.SetLabel(this.m_AttrNum[j], ((int)(num2 + num2 * num)).ToString());
				}
				else
				{
					UIManager.SetLabel(this.m_AttrNum[j], dataById.GetAttrValList(j).ToString());
				}
			}
			for (int k = dataById.AttrValListLength; k < this.m_AttrName.Length; k++)
			{
				this.m_AttrName[k].gameObject.SetActive(false);
			}
		}
		this.m_AttrBg.height = 175;
	}

	private void InitWarPetSkill()
	{
		Shark.FB_WarPetBase dataById = FB_WarPetBaseProvider.Instance.GetDataById(this.m_ModelID);
		bool flag = dataById == null;
		if (!flag)
		{
			Shark.FB_PassiveSkillBase dataById2 = FB_PassiveSkillBaseProvider.Instance.GetDataById(dataById.PassiveSkilId);
			bool flag2 = dataById2 == null;
			if (!flag2)
			{
				UIManager.SetSkillIcon(this.m_SkillPrefab01.transform.Find("Icon").GetComponent<UISprite>(), dataById2.Icon, 0);
				Shark.FB_WarPetTalent dataById3 = FB_WarPetTalentProvider.Instance.GetDataById(dataById.FixedTalent);
				bool flag3 = dataById3 == null;
				if (!flag3)
				{
					UIManager.SetSkillIcon(this.m_SkillPrefab02.transform.Find("Icon").GetComponent<UISprite>(), dataById3.Icon, 0);
					for (int i = 0; i < dataById.RandomTalentListLength; i++)
					{
						bool flag4 = dataById.GetRandomTalentList(i) > 0;
						if (flag4)
						{
							GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.m_SkillPrefab01, this.m_WarPetSkillGrid.transform);
							gameObject.name = dataById.GetRandomTalentList(i).ToString();
							Shark.FB_WarPetTalent dataById4 = FB_WarPetTalentProvider.Instance.GetDataById(dataById.GetRandomTalentList(i));
							UIManager.SetSkillIcon(gameObject.transform.Find("Icon").GetComponent<UISprite>(), dataById4.Icon, 0);
							gameObject.SetActive(true);
							UIEventListener.Get(gameObject).onClick = new UIEventListener.VoidDelegate(this.WarPetRandomSkillClickByName);
						}
					}
					this.m_WarPetSkillGrid.Reposition();
				}
			}
		}
	}

	private void InitWarPetStar(int starCount)
	{
		bool flag = starCount < 0;
		if (!flag)
		{
			this.m_WarPetStarRoot.SetActive(true);
			Transform transform = this.m_WarPetStarRoot.transform;
			for (int i = 0; i < starCount; i++)
			{
				transform.GetChild(i).GetChild(0).gameObject.SetActive(true);
			}
		}
	}

	private void WarPetPassiveSkillClick(GameObject go)
	{
		Shark.FB_WarPetBase dataById = FB_WarPetBaseProvider.Instance.GetDataById(this.m_ModelID);
		Vector3 position = UIRoot.list[0].transform.InverseTransformPoint(this.m_SkillPrefab01.transform.position);
		position.x -= 235f;
		position.z = -5000f;
		Singleton<TipsManager>.Instance.ShowWarPetSkillTips(SkillTipType.WarPetPassiveSkill, position, (int)dataById.PassiveSkilId, -1, 1, false, "");
	}

	private void WarPetRandomSkillClick(GameObject go)
	{
		Vector3 position = UIRoot.list[0].transform.InverseTransformPoint(this.m_SkillPrefab02.transform.position);
		position.x -= 235f;
		position.z = -5000f;
		Shark.FB_WarPetBase dataById = FB_WarPetBaseProvider.Instance.GetDataById(this.m_ModelID);
		Singleton<TipsManager>.Instance.ShowWarPetSkillTips(SkillTipType.WarPetRandomSkill, position, (int)dataById.FixedTalent, -1, 1, false, "");
	}

	private void WarPetRandomSkillClickByName(GameObject go)
	{
		int num = -1;
		bool flag = int.TryParse(go.name, out num);
		if (flag)
		{
			Vector3 position = UIRoot.list[0].transform.InverseTransformPoint(go.transform.position);
			position.x -= 235f;
			position.y += 100f;
			position.z = -5000f;
			Singleton<TipsManager>.Instance.ShowWarPetSkillTips(SkillTipType.WarPetRandomSkill, position, num, -1, 1, false, "");
		}
	}

	public void OnCloseGetNewModelPanelBtnClick()
	{
		UIManager.CloseUI(335, true, false, null, new object[0]);
		bool flag = this.m_del != null;
		if (flag)
		{
			this.m_del();
		}
		bool flag2 = UIManager.GetUIByUIInfo(319) != null;
		if (flag2)
		{
			CEventManager.Instance.FireEvent<bool>(EEventType.Event_UpdateFirstRechargeUIModel, true, null);
		}
		bool flag3 = UIManager.GetUIByUIInfo(852) != null;
		if (flag3)
		{
			CEventManager.Instance.FireEvent<bool>(EEventType.Event_NewFirstRechargeUIModelUpdate, true, null);
		}
	}

	private UIModel NewModel;

	private GameObject GetEffectPrefab;

	private Transform GetEffectParent;

	private UILabel GetNewName;

	private UILabel GetNewDesc;

	private AttributeList m_attrlist;

	private TweenPosition m_leftPos1;

	private TweenPosition m_leftPos2;

	private TweenPosition m_rightPos;

	private TweenAlpha m_leftAlpha1;

	private TweenAlpha m_leftAlpha2;

	private TweenAlpha m_rightAlpha;

	private GetNewModelUILogic.VoidDel m_del;

	private Transform m_AttrRoot;

	private UILabel[] m_AttrName;

	private UILabel[] m_AttrNum;

	private int m_WarPetID;

	private int m_ModelID;

	private GetNewModelType m_Type;

	private string m_ModelName;

	private string m_ModelPath;

	private int m_UIModelId = -1;

	private int m_DescStrID;

	private CombatPowerShow m_combatShow;

	private float m_Combat;

	public bool isShakeCamera;

	private int m_nIdShake = -1;

	private int m_nShakeCount;

	private int m_nLeftCount;

	private float m_fShakeStartTime;

	private float m_fShakeInterval;

	public float m_fShakeIntervalConfig = 0.02f;

	private float m_fShakTotolTime;

	private float m_fShakPerStartTime;

	private float m_fShakeIntensity;

	public float m_fShakePowerConfig = 0.3f;

	private CameraLogic.CameraShakeMode m_eShakeMode;

	public CameraLogic.CameraShakeMode m_eShakeModeConfig = CameraLogic.CameraShakeMode.vertical;

	private Vector2 m_ShakeStartPos;

	private Vector2 m_ShakeNextPos;

	private bool m_bShakeUpLeft;

	private float m_fRate = 0.3f;

	public float m_fRateConfig = 0.2f;

	public int m_nShakeCountConfig;

	public float m_fDelayConfig;

	private GameObject m_WarPetSkillRoot;

	private GameObject m_SkillPrefab01;

	private GameObject m_SkillPrefab02;

	private UIGrid m_WarPetSkillGrid;

	private UISprite m_AttrBg;

	private GameObject m_AttrRootObj;

	private GameObject m_WarPetStarRoot;

	private string WingIdleClipName = "ui_show_01";

	private Animation WingAnim;

	public delegate void VoidDel();
}
