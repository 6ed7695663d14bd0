/*
 * Shows a "new model obtained" panel for a wing, mount, star soul, MaiDian star soul or war pet,
 * and animates its reveal. Another module fires Event_ShowGetNewModelUI, which reaches Init. Init
 * resolves the model and attribute rows from the data tables, shows the model and labels, and
 * starts a coroutine of tweens. When the right-hand position tween finishes, RightTweenOver starts
 * a camera shake. Update then moves the UI camera each frame until the shake ends. Closing the
 * panel runs the caller's callback and tells the other panels registered under UI info 319 and 852
 * to show their models again.
 */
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

/// <summary>
/// Panel controller. All display state (model path, name, description id, combat value, attribute
/// rows) is filled by the type-specific Init methods and read by Init and StartTween afterwards.
/// </summary>
public class GetNewModelUILogic : ComponentBase
{
	/// <summary>
	/// Binds the scene references before anything else, because OnEnable's handlers and the effect
	/// spawn rely on them. It spawns the reveal effect once under its parent, registers the event
	/// handlers and creates a per-frame update timer.
	/// </summary>
	public override void Awake()
	{
		this.InitBing();
		UnityEngine.Object.Instantiate<GameObject>(this.GetEffectPrefab, this.GetEffectParent);
		this.OnEnable();
		this.isShakeCamera = false;
		base.CreateUpdateTimer(UpdateTimerType.FRAME);
	}

	/// <summary>
	/// Tells the panels under UI info 319 and 852, if they are open, to hide their models by firing
	/// their update events with false. OnCloseGetNewModelPanelBtnClick later fires the same events
	/// with true. It then subscribes Init and InitWarPetStar to their events.
	/// </summary>
	public override void OnEnable()
	{
		bool isFirstRechargeOpen = UIManager.GetUIByUIInfo(319) != null;
		if (isFirstRechargeOpen)
		{
			CEventManager.Instance.FireEvent<bool>(EEventType.Event_UpdateFirstRechargeUIModel, false, null);
		}
		bool isNewFirstRechargeOpen = UIManager.GetUIByUIInfo(852) != null;
		if (isNewFirstRechargeOpen)
		{
			CEventManager.Instance.FireEvent<bool>(EEventType.Event_NewFirstRechargeUIModelUpdate, false, null);
		}
		CEventManager.Instance.RegisterEvent<int, GetNewModelType, GetNewModelUILogic.VoidDel>(EEventType.Event_ShowGetNewModelUI, new Action<int, GetNewModelType, GetNewModelUILogic.VoidDel>(this.Init));
		CEventManager.Instance.RegisterEvent<int>(EEventType.Event_GetWarPetModelShowStarCount, new Action<int>(this.InitWarPetStar));
	}

	/// <summary>
	/// Puts the UI camera back at x=0, y=0 with its z unchanged, because UpdateShake adds offsets
	/// to the camera position. It then stops any shake and unsubscribes the two handlers.
	/// </summary>
	public override void OnDisable()
	{
		UICamera.mainCamera.transform.localPosition = new Vector3(0f, 0f, UICamera.mainCamera.transform.localPosition.z);
		this.isShakeCamera = false;
		CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_GetWarPetModelShowStarCount, new Action<int>(this.InitWarPetStar));
		CEventManager.Instance.UnRegisterEvent<int, GetNewModelType, GetNewModelUILogic.VoidDel>(EEventType.Event_ShowGetNewModelUI, new Action<int, GetNewModelType, GetNewModelUILogic.VoidDel>(this.Init));
	}

	/// <summary>
	/// Wing models get their idle clip restarted every update. The camera shake advances only while
	/// isShakeCamera is set.
	/// </summary>
	public override void Update()
	{
		// m_Type holds whatever the last Init call set. Before any Init it is the enum's default
		// value.
		bool isWing = this.m_Type == GetNewModelType.NewModel_Wing;
		if (isWing)
		{
			this.PlayWingAnim();
		}
		bool isShakeCamera = this.isShakeCamera;
		if (isShakeCamera)
		{
			this.UpdateShake();
		}
	}

	/// <summary>
	/// Starts a shake of nCount half-swings, each lasting fShakeInterval seconds, after fDelay
	/// seconds. Each swing's amplitude is multiplied by fRate once more than the one before it. The
	/// call does nothing when the player setting CombatShakeCamera is 1 or more, when GfxLogicBrige
	/// reports IsFitting, when nCount is below 1, or when a running shake is stronger than fPower.
	/// Otherwise it replaces the running shake.
	/// </summary>
	public void BeginShakeCamera(int nCount, float fShakeInterval, float fPower, CameraLogic.CameraShakeMode eMode, float fRate, float fDelay, int nIdShake = -1)
	{
		bool isShakeOff = GfxPlayerPrefsData.CombatShakeCamera >= 1;
		if (!isShakeOff)
		{
			bool isFitting = GfxLogicBrige.Instance.IsFitting;
			if (!isFitting)
			{
				bool isCountTooSmall = nCount < 1;
				if (!isCountTooSmall)
				{
					// An equal or stronger request overrides the active shake. A weaker one is
					// dropped. RightTweenOver sets isShakeCamera before it calls this method, so a
					// request from there is compared against the intensity left over from an
					// earlier shake.
					if (this.isShakeCamera)
					{
						bool isWeakerShake = fPower < this.m_fShakeIntensity;
						if (isWeakerShake)
						{
							return;
						}
					}
					this.m_fRate = fRate;
					this.isShakeCamera = true;
					this.m_nShakeCount = nCount;
					this.m_nLeftCount = nCount;
					// Example: nCount 4 with an interval of 0.1 gives a total of 0.4 seconds,
					// counted from m_fShakeStartTime.
					this.m_fShakTotolTime = fShakeInterval * (float)nCount;
					this.m_fShakeInterval = fShakeInterval;
					this.m_fShakeIntensity = fPower;
					this.m_eShakeMode = eMode;
					this.m_nIdShake = nIdShake;
					this.m_fShakeStartTime = Time.time + fDelay;
					// The first step is backdated by half an interval, so the first swing finishes
					// after 0.05 seconds in the example. It is a half swing out from the start
					// point; the later swings are full ones.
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
						// In Random mode each axis of the first two points is either 0 or fPower,
						// chosen by a coin flip on Random.Range.
						this.m_ShakeStartPos = new Vector2((float)((UnityEngine.Random.Range(-1f, 1f) > 0f) ? 1 : 0), (float)((UnityEngine.Random.Range(-1f, 1f) > 0f) ? 1 : 0)) * fPower;
						this.m_ShakeNextPos = new Vector2((float)((UnityEngine.Random.Range(-1f, 1f) > 0f) ? 1 : 0), (float)((UnityEngine.Random.Range(-1f, 1f) > 0f) ? 1 : 0)) * fPower;
						break;
					}
				}
			}
		}
	}

	/// <summary>
	/// Stops the shake, clears its id so that CancleShakeCamera no longer matches, and recentres
	/// the camera in x and y.
	/// </summary>
	public void EndShakeCamera()
	{
		this.isShakeCamera = false;
		this.m_nIdShake = -1;
		UICamera.mainCamera.transform.localPosition = new Vector3(0f, 0f, UICamera.mainCamera.transform.localPosition.z);
	}

	/// <summary>
	/// Stops the shake only if the running shake was started with this id, such as 60001 from
	/// RightTweenOver. A request with any other id leaves the running shake alone.
	/// </summary>
	public void CancleShakeCamera(int nIdShake)
	{
		bool isSameShake = this.isShakeCamera && this.m_nIdShake == nIdShake;
		if (isSameShake)
		{
			this.EndShakeCamera();
		}
	}

	/// <summary>
	/// Moves the camera along a series of swings between m_ShakeStartPos and m_ShakeNextPos. It
	/// waits until the delayed start time and ends the shake once the elapsed time passes
	/// m_fShakTotolTime.
	/// </summary>
	private void UpdateShake()
	{
		bool isNotStarted = this.m_fShakeStartTime > Time.time;
		if (!isNotStarted)
		{
			bool isShakeOver = Time.time - this.m_fShakeStartTime > this.m_fShakTotolTime;
			if (isShakeOver)
			{
				this.EndShakeCamera();
			}
			else
			{
				// When a step's interval has passed, the old target becomes the new start point
				// and a fresh target is chosen.
				bool isStepOver = Time.time - this.m_fShakPerStartTime > this.m_fShakeInterval;
				if (isStepOver)
				{
					this.m_ShakeStartPos = this.m_ShakeNextPos;
					// In the last half-interval before the total time runs out, the target becomes
					// zero and the interval is halved, so the camera settles back quickly. With a
					// total of 0.4 and an interval of 0.1 this happens once elapsed time passes
					// 0.35.
					bool isLastStep = Time.time - this.m_fShakeStartTime > this.m_fShakTotolTime - this.m_fShakeInterval * 0.5f;
					if (isLastStep)
					{
						this.m_ShakeNextPos = Vector2.zero;
						this.m_fShakeInterval *= 0.5f;
					}
					else
					{
						this.m_nLeftCount--;
						// The amplitude falls off geometrically with the number of swings done.
						// Example: count 4, rate 0.5, intensity 2. After the first step the left
						// count is 3 and the power is 0.5^1*2 = 1. After the next step it is
						// 0.5^2*2 = 0.5.
						float stepPower = Mathf.Pow(this.m_fRate, (float)(this.m_nShakeCount - this.m_nLeftCount)) * this.m_fShakeIntensity;
						switch (this.m_eShakeMode)
						{
						case CameraLogic.CameraShakeMode.Horizontal:
							bool bShakeUpLeft = this.m_bShakeUpLeft;
							if (bShakeUpLeft)
							{
								this.m_ShakeNextPos = new Vector2(-1f * stepPower, 0f);
							}
							else
							{
								this.m_ShakeNextPos = new Vector2(stepPower, 0f);
							}
							break;
						case CameraLogic.CameraShakeMode.vertical:
							bool bShakeUpLeft2 = this.m_bShakeUpLeft;
							if (bShakeUpLeft2)
							{
								this.m_ShakeNextPos = new Vector2(0f, stepPower);
							}
							else
							{
								this.m_ShakeNextPos = new Vector2(0f, -1f * stepPower);
							}
							break;
						case CameraLogic.CameraShakeMode.Random:
							// In Random mode each axis is ±intensity, with no falloff from
							// stepPower.
							this.m_ShakeNextPos = new Vector2((float)((UnityEngine.Random.Range(-1f, 1f) > 0f) ? 1 : -1), (float)((UnityEngine.Random.Range(-1f, 1f) > 0f) ? 1 : -1)) * this.m_fShakeIntensity;
							break;
						}
						// Flips the direction so the Horizontal and vertical modes alternate sides
						// on each step.
						this.m_bShakeUpLeft = !this.m_bShakeUpLeft;
					}
					this.m_fShakPerStartTime = Time.time;
					// The offset is added to the current camera position, not assigned to it.
					// EndShakeCamera and OnDisable restore x and y to zero.
					UICamera.mainCamera.transform.localPosition += new Vector3(this.m_ShakeStartPos.x, this.m_ShakeStartPos.y, 0f);
				}
				else
				{
					// stepProgress is the fraction of the current interval that has elapsed.
					// Vector2.Lerp clamps it to the range 0 to 1, so the offset never overshoots
					// the target point.
					float stepProgress = (Time.time - this.m_fShakPerStartTime) / this.m_fShakeInterval;
					Vector2 shakeOffset = Vector2.Lerp(this.m_ShakeStartPos, this.m_ShakeNextPos, stepProgress);
					UICamera.mainCamera.transform.localPosition += new Vector3(shakeOffset.x, shakeOffset.y, 0f);
				}
			}
		}
	}

	/// <summary>
	/// Finds the Animation component under the model's first child once the model has loaded, since
	/// it may not exist on earlier frames. After that it restarts the idle clip whenever the clip
	/// stops, so the clip loops.
	/// </summary>
	private void PlayWingAnim()
	{
		bool needFindAnim = this.WingAnim == null && this.NewModel.transform.childCount > 0;
		if (needFindAnim)
		{
			Transform child = this.NewModel.transform.GetChild(0);
			this.WingAnim = child.GetComponentInChildren<Animation>();
		}
		bool hasWingAnim = this.WingAnim != null;
		if (hasWingAnim)
		{
			bool isAnimStopped = !this.WingAnim.isPlaying;
			if (isAnimStopped)
			{
				this.WingAnim.Play(this.WingIdleClipName);
			}
		}
	}

	/// <summary>
	/// Reads the scene references from fixed slots of the attribute list, so the prefab's slot
	/// order must match these indices. m_AttrRoot must be assigned before InitAttrRoot runs. The
	/// finish callback on m_rightPos is what later triggers the camera shake.
	/// </summary>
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
		// Buttons 1 and 2 open the tips for the passive skill and the fixed talent. Button 0
		// closes the panel.
		UIEventListener.Get(this.m_attrlist.m_lstUIButton[1].gameObject).onClick = new UIEventListener.VoidDelegate(this.WarPetPassiveSkillClick);
		UIEventListener.Get(this.m_attrlist.m_lstUIButton[2].gameObject).onClick = new UIEventListener.VoidDelegate(this.WarPetRandomSkillClick);
	}

	/// <summary>
	/// Builds parallel arrays of labels from the attribute root. Each child is a name label, and
	/// that child's own first child is the value label. The Init methods index these arrays
	/// directly, so the root needs at least seven children for wings and five for mounts.
	/// </summary>
	private void InitAttrRoot()
	{
		this.m_AttrName = new UILabel[this.m_AttrRoot.childCount];
		this.m_AttrNum = new UILabel[this.m_AttrRoot.childCount];
		for (int i = 0; i < this.m_AttrRoot.childCount; i++)
		{
			UILabel nameLabel = this.m_AttrRoot.GetChild(i).GetComponent<UILabel>();
			this.m_AttrName[i] = nameLabel;
			UILabel numLabel = this.m_AttrRoot.GetChild(i).GetChild(0).GetComponent<UILabel>();
			this.m_AttrNum[i] = numLabel;
		}
	}

	/// <summary>
	/// Handles Event_ShowGetNewModelUI. For a war pet, the incoming id is kept in m_WarPetID, and
	/// m_ModelID is set from WarPetData's GetWarPetTabIdByGuid. Every other type uses the id
	/// directly as the table key. del is stored and invoked when the panel is closed.
	/// </summary>
	private void Init(int nModelID, GetNewModelType type, GetNewModelUILogic.VoidDel del)
	{
		bool isWarPet = type == GetNewModelType.NewModel_WarPet;
		if (isWarPet)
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
		// m_UIModelId starts at -1. Only a type-specific Init that found all of its table rows
		// sets it to a real value. If it is still -1, the model, labels, sound and tweens are all
		// skipped.
		bool hasNoModel = this.m_UIModelId == -1;
		if (!hasNoModel)
		{
			this.NewModel.ShowUIModel(this.m_ModelPath, this.m_UIModelId, -1, true);
			UIManager.SetLabel(this.GetNewName, this.m_ModelName);
			UIManager.SetLabel(this.GetNewDesc, StrDictionary.GetClientDictionaryString(this.m_DescStrID, new object[0]));
			GameManager.gameManager.SoundManager.PlaySoundEffect(22024, 1f);
			base.AddAndProcessCoroutine(this.StartTween(type));
		}
	}

	/// <summary>
	/// Delays the reveal so the model can appear first: 0.5 seconds for wings and 1 second for
	/// mounts and both star soul types. A war pet does not wait. The method then plays every fade
	/// and slide tween and counts the combat display up from 0 to m_Combat, truncated to a whole
	/// number.
	/// </summary>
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

	/// <summary>
	/// Finish callback of the right-hand position tween, wired in InitBing. It starts shake 60001
	/// using the parameters from the FB_ShakeCamera table row. If that row is missing, no shake
	/// starts, but isShakeCamera stays set.
	/// </summary>
	private void RightTweenOver()
	{
		this.isShakeCamera = true;
		Shark.FB_ShakeCamera shakeData = FB_ShakeCameraProvider.Instance.GetDataById(60001);
		bool hasShakeData = shakeData != null;
		if (hasShakeData)
		{
			this.BeginShakeCamera(shakeData.ShakeCount, shakeData.ShakeInterval, shakeData.ShakePower, (CameraLogic.CameraShakeMode)shakeData.ShakeMode, shakeData.ReduceFactor, shakeData.Delay, 60001);
		}
	}

	/// <summary>
	/// Follows the chain pet mount → character mount → character model. Any missing row stops the
	/// method and leaves the display fields unchanged, which means Init shows nothing on a first
	/// use.
	/// </summary>
	private void InitMount()
	{
		Shark.FB_PetMount petMount = FB_PetMountProvider.Instance.GetDataById(this.m_ModelID);
		bool hasNoPetMount = petMount == null;
		if (!hasNoPetMount)
		{
			Shark.FB_CharMount charMount = FB_CharMountProvider.Instance.GetDataById(petMount.ModelID);
			bool hasNoCharMount = charMount == null;
			if (!hasNoCharMount)
			{
				Shark.FB_CharModel charModel = FB_CharModelProvider.Instance.GetDataById(charMount.ModelId);
				bool hasNoCharModel = charModel == null;
				if (!hasNoCharModel)
				{
					this.m_ModelPath = charModel.ResPath;
					this.m_ModelName = petMount.Name;
					this.m_UIModelId = charMount.UIModelId;
					this.m_DescStrID = petMount.UnlockDescStrId;
					this.InitMountAttr(petMount);
				}
			}
		}
	}

	/// <summary>
	/// Picks the pet level whose base stats are shown. With unlock type 1 the level is the player's
	/// pet level, clamped between UnLockParam and UnLockParam+11. For example, with a param of 20,
	/// pet level 10 gives 20, level 25 gives 25, and level 40 gives 31. Any other unlock type uses
	/// UnLockParam directly.
	/// </summary>
	private void InitMountAttr(Shark.FB_PetMount vPetMount)
	{
		string attrName = string.Empty;
		int petLevel = -1;
		PetData petData = GameManager.gameManager.PlayerDataPool.PetData;
		bool isLevelUnlock = vPetMount.UnLockType == 1;
		if (isLevelUnlock)
		{
			petLevel = (int)petData.Level;
			bool isBelowUnlockLevel = petLevel < (int)vPetMount.UnLockParam;
			if (isBelowUnlockLevel)
			{
				petLevel = (int)vPetMount.UnLockParam;
			}
			else
			{
				petLevel = Mathf.Min((int)vPetMount.UnLockParam + 11, (int)petData.Level);
			}
		}
		else
		{
			petLevel = (int)vPetMount.UnLockParam;
		}
		Shark.FB_PetBase petBase = FB_PetBaseProvider.Instance.GetDataById(petLevel);
		bool hasNoPetBase = petBase == null;
		if (!hasNoPetBase)
		{
			this.m_Combat = 0f;
			// The first four rows show the pet's four base attributes. Each value times its
			// FB_AttrPowerBase ratio is added to m_Combat.
			for (int i = 0; i < 4; i++)
			{
				attrName = StrDictionary.GetClientDictionaryString((int)petData.GetPetAttrId(i), new object[0]);
				UIManager.SetLabel(this.m_AttrName[i], attrName);
				UITool.AdjustLabelXSpace(this.m_AttrName[i], "：");
				float petAttrBaseValueByIndex = petData.GetPetAttrBaseValueByIndex(i, petBase);
				UIManager.SetLabel(this.m_AttrNum[i], petAttrBaseValueByIndex.ToString());
				this.m_Combat += petAttrBaseValueByIndex * FB_AttrPowerBaseProvider.Instance.GetDataById((int)petData.GetPetAttrId(i)).Ratio;
			}
			// Row 4 shows the mount's AvatarExp under the label from dictionary string 1667114.
			// All rows from 5 onward are hidden.
			attrName = StrDictionary.GetClientDictionaryString(1667114, new object[0]);
			UIManager.SetLabel(this.m_AttrName[4], attrName);
			UITool.AdjustLabelXSpace(this.m_AttrName[4], "：");
			UIManager.SetLabel(this.m_AttrNum[4], vPetMount.AvatarExp.ToString());
			for (int j = 5; j < this.m_AttrRoot.childCount; j++)
			{
				this.m_AttrRoot.GetChild(j).gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Follows wing transmog → character wing. It takes the model path and UI model id from the
	/// wing row, and the name and description from the transmog row.
	/// </summary>
	private void InitWing()
	{
		Shark.FB_WingTransmog wingTransmog = FB_WingTransmogProvider.Instance.GetDataById(this.m_ModelID);
		bool hasNoTransmog = wingTransmog == null;
		if (!hasNoTransmog)
		{
			Shark.FB_CharWing charWing = FB_CharWingProvider.Instance.GetDataById(wingTransmog.CharWingID);
			bool hasNoCharWing = charWing == null;
			if (!hasNoCharWing)
			{
				this.m_ModelPath = charWing.MountModel;
				this.m_ModelName = wingTransmog.Name;
				this.m_UIModelId = charWing.UIModel;
				this.m_DescStrID = wingTransmog.UnlockWingDesStrID;
				this.InitWingAttr(wingTransmog);
			}
		}
	}

	/// <summary>
	/// Sums ratio × value over the three wing attributes, skipping any attribute that has no power
	/// row, then truncates the total. Example: ratio 2 with value 100, plus ratio 0.5 with value
	/// 30, gives 215. A null wing base gives 0.
	/// </summary>
	private int CalcCombatPower(Shark.FB_WingBase vWingBase)
	{
		bool hasNoWingBase = vWingBase == null;
		int result;
		if (hasNoWingBase)
		{
			result = 0;
		}
		else
		{
			Shark.FB_AttrPowerBase attrPower = FB_AttrPowerBaseProvider.Instance.GetDataById((int)vWingBase.Attribute0ID);
			float power = 0f;
			bool hasAttr0Power = attrPower != null;
			if (hasAttr0Power)
			{
				power += attrPower.Ratio * vWingBase.Attribute0Value;
			}
			attrPower = FB_AttrPowerBaseProvider.Instance.GetDataById((int)vWingBase.Attribute1ID);
			bool hasAttr1Power = attrPower != null;
			if (hasAttr1Power)
			{
				power += attrPower.Ratio * vWingBase.Attribute1Value;
			}
			attrPower = FB_AttrPowerBaseProvider.Instance.GetDataById((int)vWingBase.Attribute2ID);
			bool hasAttr2Power = attrPower != null;
			if (hasAttr2Power)
			{
				power += attrPower.Ratio * vWingBase.Attribute2Value;
			}
			result = (int)power;
		}
		return result;
	}

	/// <summary>
	/// Fills seven rows: rows 0–2 are the three attributes with formatted values, row 3 is
	/// FlySpeed, row 4 is QuickenFlySpeed, row 5 is WingPowerMax and row 6 is AvatarExp. Combat
	/// power comes from CalcCombatPower.
	/// </summary>
	private void InitWingAttr(Shark.FB_WingTransmog vWingTransmog)
	{
		Shark.FB_WingBase wingBase = FB_WingBaseProvider.Instance.GetDataById(vWingTransmog.UnlockID);
		bool hasNoWingBase = wingBase == null;
		if (!hasNoWingBase)
		{
			this.m_Combat = (float)this.CalcCombatPower(wingBase);
			string attrName = string.Empty;
			string attrValue = string.Empty;
			for (int i = 0; i < 7; i++)
			{
				switch (i)
				{
				case 0:
					attrName = UIManager.GetAttrNameById((int)wingBase.Attribute0ID);
					attrValue = UIManager.GetAttrValueTxt((int)wingBase.Attribute0Value, (Shark.EPropertyType)wingBase.Attribute0ID, 0);
					break;
				case 1:
					attrName = UIManager.GetAttrNameById((int)wingBase.Attribute1ID);
					attrValue = UIManager.GetAttrValueTxt((int)wingBase.Attribute1Value, (Shark.EPropertyType)wingBase.Attribute1ID, 0);
					break;
				case 2:
					attrName = UIManager.GetAttrNameById((int)wingBase.Attribute2ID);
					attrValue = UIManager.GetAttrValueTxt((int)wingBase.Attribute2Value, (Shark.EPropertyType)wingBase.Attribute2ID, 0);
					break;
				case 3:
					attrName = StrDictionary.GetClientDictionaryString(1667111, new object[0]);
					attrValue = wingBase.FlySpeed.ToString();
					break;
				case 4:
					attrName = StrDictionary.GetClientDictionaryString(1667112, new object[0]);
					attrValue = wingBase.QuickenFlySpeed.ToString();
					break;
				case 5:
					attrName = StrDictionary.GetClientDictionaryString(1667113, new object[0]);
					attrValue = wingBase.WingPowerMax.ToString();
					break;
				case 6:
					attrName = StrDictionary.GetClientDictionaryString(1667114, new object[0]);
					bool hasNoTransmog = vWingTransmog == null;
					if (hasNoTransmog)
					{
						return;
					}
					attrValue = vWingTransmog.AvatarExp.ToString();
					break;
				}
				// A value that parses as -1 hides its row, since -1 marks a value as not set. Any
				// other integer, and any text that is not an integer, is shown with its label.
				int parsedValue = -1;
				bool isNumber = int.TryParse(attrValue, out parsedValue);
				if (isNumber)
				{
					bool isUnset = parsedValue == -1;
					if (isUnset)
					{
						this.m_AttrName[i].gameObject.SetActive(false);
					}
					else
					{
						this.m_AttrName[i].gameObject.SetActive(true);
						UIManager.SetLabel(this.m_AttrName[i], attrName);
						UITool.AdjustLabelXSpace(this.m_AttrName[i], "：");
						UIManager.SetLabel(this.m_AttrNum[i], attrValue);
					}
				}
				else
				{
					this.m_AttrName[i].gameObject.SetActive(true);
					UIManager.SetLabel(this.m_AttrName[i], attrName);
					UITool.AdjustLabelXSpace(this.m_AttrName[i], "：");
					UIManager.SetLabel(this.m_AttrNum[i], attrValue);
				}
			}
			// Re-lays out the grid so that hidden rows leave no gaps.
			this.m_AttrRoot.GetComponent<UIGrid>().Reposition();
		}
	}

	/// <summary>
	/// Works out an index from MenPai: MenPai / 10 − 1. For example, MenPai 20 gives 1. Only
	/// indexes 0–3, which means MenPai values 10 to 49, use the star soul's CharSoulId. Otherwise
	/// the lookup runs with -1. The chain continues through the character soul to the character
	/// model.
	/// </summary>
	private void InitStarSoul()
	{
		Shark.FB_StarSoulUnitBase unitBase = FB_StarSoulUnitBaseProvider.Instance.GetDataById(this.m_ModelID);
		bool hasNoUnitBase = unitBase == null;
		if (!hasNoUnitBase)
		{
			int charSoulId = -1;
			int menPaiIndex = GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10 - 1;
			bool isKnownMenPai = menPaiIndex >= 0 && menPaiIndex <= 3;
			if (isKnownMenPai)
			{
				charSoulId = unitBase.CharSoulId;
			}
			Shark.FB_CharSoul charSoul = FB_CharSoulProvider.Instance.GetDataById(charSoulId);
			bool hasNoCharSoul = charSoul == null;
			if (!hasNoCharSoul)
			{
				Shark.FB_CharModel charModel = FB_CharModelProvider.Instance.GetDataById(charSoul.CharModelId);
				bool hasNoCharModel = charModel == null;
				if (!hasNoCharModel)
				{
					this.m_ModelPath = charModel.ResPath;
					this.m_ModelName = unitBase.Name;
					this.m_UIModelId = charSoul.UIModel;
					this.m_DescStrID = unitBase.UnlockDescStrId;
					this.InitStarSoulAttr();
				}
			}
		}
	}

	private void InitStarSoulAttr()
	{
		// Reads the first level row of this star soul, keyed as id × 100 + 1. For example, id 35
		// gives 3501. The method shows one row per attribute in that row, hides the rest, and
		// takes the table's CombatPower as the combat value.
		Shark.FB_StarSoulUnitLevel unitLevel = FB_StarSoulUnitLevelProvider.Instance.GetDataById(this.m_ModelID * 100 + 1);
		bool hasUnitLevel = unitLevel != null;
		if (hasUnitLevel)
		{
			for (int i = 0; i < unitLevel.AttrValueListLength; i++)
			{
				string clientDictionaryContent = UIManager.GetAttrNameById(unitLevel.GetAttrIdList(i));
				UIManager.SetLabel(this.m_AttrName[i], clientDictionaryContent);
				UITool.AdjustLabelXSpace(this.m_AttrName[i], "：");
				UIManager.SetLabel(this.m_AttrNum[i], unitLevel.GetAttrValueList(i).ToString());
			}
			for (int j = unitLevel.AttrValueListLength; j < this.m_AttrName.Length; j++)
			{
				this.m_AttrName[j].gameObject.SetActive(false);
			}
			this.m_Combat = unitLevel.CombatPower;
		}
	}

	/// <summary>
	/// Uses the same MenPai check as InitStarSoul to choose the suit's Wear model. It then follows
	/// that model to the character model and fills the display fields from the suit.
	/// </summary>
	private void InitMaiDianStarSoul()
	{
		Shark.FB_MaiDianSuit suit = FB_MaiDianSuitProvider.Instance.GetDataById(this.m_ModelID);
		bool hasNoSuit = suit == null;
		if (!hasNoSuit)
		{
			int wearModelId = -1;
			int menPaiIndex = GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10 - 1;
			bool isKnownMenPai = menPaiIndex >= 0 && menPaiIndex <= 3;
			if (isKnownMenPai)
			{
				wearModelId = suit.Wear;
			}
			Shark.FB_MaiDianStarSoulModel soulModel = FB_MaiDianStarSoulModelProvider.Instance.GetDataById(wearModelId);
			bool hasNoSoulModel = soulModel == null;
			if (!hasNoSoulModel)
			{
				Shark.FB_CharModel charModel = FB_CharModelProvider.Instance.GetDataById(soulModel.ModelId);
				bool hasNoCharModel = charModel == null;
				if (!hasNoCharModel)
				{
					this.m_ModelPath = charModel.ResPath;
					this.m_ModelName = suit.Name;
					this.m_UIModelId = soulModel.UIModelTabId;
					this.m_DescStrID = suit.UnlockDescStrId;
					this.InitMaiDianStarSoulAttr();
				}
			}
		}
	}

	/// <summary>
	/// Merges the attributes of every part in the suit by attribute id and adds up their positive
	/// values. For example, two parts that each give attribute 5 a value of 10 produce one row with
	/// 20. A first entry whose value is not positive starts at 0. Items with id 0 or below, and
	/// attribute ids of 0 or below, are skipped.
	/// </summary>
	private void InitMaiDianStarSoulAttr()
	{
		List<MaiDianSuitUnlockAttr> unlockAttrs = new List<MaiDianSuitUnlockAttr>();
		Shark.FB_MaiDianSuit suit = FB_MaiDianSuitProvider.Instance.GetDataById(this.m_ModelID);
		bool hasSuit = suit != null;
		if (hasSuit)
		{
			for (int i = 0; i < suit.ItemListLength; i++)
			{
				bool hasItem = suit.GetItemList(i) > 0;
				if (hasItem)
				{
					Shark.FB_MaiDianPart part = FB_MaiDianPartProvider.Instance.GetDataById((int)suit.GetItemList(i));
					bool hasPart = part != null;
					if (hasPart)
					{
						for (int j = 0; j < part.AttributeIDListLength; j++)
						{
							bool hasAttr = part.GetAttributeIDList(j) > 0;
							if (hasAttr)
							{
								bool isFound = false;
								for (int k = 0; k < unlockAttrs.Count; k++)
								{
									bool isSameAttr = unlockAttrs[k].AttrId == (int)part.GetAttributeIDList(j);
									if (isSameAttr)
									{
										bool hasValue = part.GetAttributeValueList(j) > 0f;
										if (hasValue)
										{
											unlockAttrs[k].AttrValue += part.GetAttributeValueList(j);
										}
										isFound = true;
										break;
									}
								}
								bool isNotFound = !isFound;
								if (isNotFound)
								{
									MaiDianSuitUnlockAttr maiDianSuitUnlockAttr = new MaiDianSuitUnlockAttr();
									maiDianSuitUnlockAttr.AttrId = part.GetAttributeIDList(j);
									bool hasValue = part.GetAttributeValueList(j) > 0f;
									if (hasValue)
									{
										maiDianSuitUnlockAttr.AttrValue = part.GetAttributeValueList(j);
									}
									else
									{
										maiDianSuitUnlockAttr.AttrValue = 0f;
									}
									unlockAttrs.Add(maiDianSuitUnlockAttr);
								}
							}
						}
					}
				}
			}
		}
		for (int l = 0; l < unlockAttrs.Count; l++)
		{
			string clientDictionaryContent = UIManager.GetAttrNameById(unlockAttrs[l].AttrId);
			UIManager.SetLabel(this.m_AttrName[l], clientDictionaryContent);
			UITool.AdjustLabelXSpace(this.m_AttrName[l], "：");
			UIManager.SetLabel(this.m_AttrNum[l], UIManager.GetAttrValueTxt(unlockAttrs[l].AttrValue, (Shark.EPropertyType)unlockAttrs[l].AttrId, 0));
		}
		// Rows beyond the number of merged attributes are hidden.
		for (int m = unlockAttrs.Count; m < this.m_AttrName.Length; m++)
		{
			this.m_AttrName[m].gameObject.SetActive(false);
		}
		this.m_Combat = 0f;
		for (int n = 0; n < unlockAttrs.Count; n++)
		{
			Shark.FB_AttrPowerBase attrPower = FB_AttrPowerBaseProvider.Instance.GetDataById(unlockAttrs[n].AttrId);
			bool hasPower = attrPower != null;
			if (hasPower)
			{
				// Each attribute's value × ratio is truncated to a whole number before it is
				// added. For example, 20 × 1.5 gives 30, and 7 × 0.3 gives 2, not 2.1.
				this.m_Combat += (float)((long)((float)unlockAttrs[n].AttrValue * attrPower.Ratio));
			}
		}
	}

	/// <summary>
	/// The war pet layout differs from the other types. It moves the attribute block to a fixed
	/// position, hides the description, combat display and attribute background, and shows the
	/// skill area. No description id is set for this type.
	/// </summary>
	private void InitWarPet()
	{
		Shark.FB_WarPetBase warPet = FB_WarPetBaseProvider.Instance.GetDataById(this.m_ModelID);
		bool hasNoWarPet = warPet == null;
		if (!hasNoWarPet)
		{
			Shark.FB_WarPetModel warPetModel = FB_WarPetModelProvider.Instance.GetDataById(warPet.CharSoulId);
			bool hasNoWarPetModel = warPetModel == null;
			if (!hasNoWarPetModel)
			{
				Shark.FB_CharModel charModel = FB_CharModelProvider.Instance.GetDataById(warPetModel.ModelId);
				bool hasNoCharModel = charModel == null;
				if (!hasNoCharModel)
				{
					this.m_AttrRootObj.transform.localPosition = new Vector3(275f, 175f, 0f);
					this.GetNewDesc.gameObject.SetActive(false);
					this.m_combatShow.gameObject.SetActive(false);
					this.m_WarPetSkillRoot.SetActive(true);
					this.m_AttrBg.gameObject.SetActive(false);
					this.m_ModelPath = charModel.ResPath;
					this.m_ModelName = warPet.Name;
					this.m_UIModelId = warPetModel.UIModelTabId;
					this.InitWarPetAttr();
					this.InitWarPetSkill();
				}
			}
		}
	}

	private void InitWarPetAttr()
	{
		// Reads the war pet's level-1 row, keyed as id × 1000 + 1. For example, id 12 gives 12001.
		// If the pet has stars, the multiplier comes from the star list in FB_WarPetRandomStar row
		// 1. A list value of 1500 means +15%, so a base of 200 is shown as 230. A pet with no
		// stars shows the raw table values.
		Shark.FB_WarPetLevelUp levelUp = FB_WarPetLevelUpProvider.Instance.GetDataById(this.m_ModelID * 1000 + 1);
		bool hasLevelUp = levelUp != null;
		if (hasLevelUp)
		{
			int warPetStarCountByGuid = GameManager.gameManager.PlayerDataPool.WarPetData.GetWarPetStarCountByGuid(this.m_WarPetID);
			float starMultiplier = 0f;
			bool hasStars = warPetStarCountByGuid > 0;
			if (hasStars)
			{
				Shark.FB_WarPetRandomStar randomStar = FB_WarPetRandomStarProvider.Instance.GetDataById(1);
				for (int i = 0; i < randomStar.StarListLength; i++)
				{
					// The loop does not break, so if the star count appears more than once in the
					// list, the last matching entry's multiplier is used.
					bool isThisStar = (int)randomStar.GetStarList(i) == warPetStarCountByGuid;
					if (isThisStar)
					{
						starMultiplier = (float)randomStar.GetAttributeMultiplierList(i) / 10000f;
					}
				}
			}
			for (int j = 0; j < levelUp.AttrValListLength; j++)
			{
				string clientDictionaryContent = UIManager.GetAttrNameById(levelUp.GetAttrIdList(j));
				UIManager.SetLabel(this.m_AttrName[j], clientDictionaryContent);
				UITool.AdjustLabelXSpace(this.m_AttrName[j], "：");
				bool isStarred = warPetStarCountByGuid > 0;
				if (isStarred)
				{
					float baseValue = levelUp.GetAttrValList(j);
					UIManager.SetLabel(this.m_AttrNum[j], ((int)(baseValue + baseValue * starMultiplier)).ToString());
				}
				else
				{
					UIManager.SetLabel(this.m_AttrNum[j], levelUp.GetAttrValList(j).ToString());
				}
			}
			for (int k = levelUp.AttrValListLength; k < this.m_AttrName.Length; k++)
			{
				this.m_AttrName[k].gameObject.SetActive(false);
			}
		}
		// The background height is set even when the level row is missing.
		this.m_AttrBg.height = 175;
	}

	/// <summary>
	/// Sets the icons of the passive skill and fixed talent slots. It then clones the first slot
	/// once for each positive random talent id in the war pet row. Each clone is named after its
	/// talent id, which is how WarPetRandomSkillClickByName later recovers the id.
	/// </summary>
	private void InitWarPetSkill()
	{
		Shark.FB_WarPetBase warPet = FB_WarPetBaseProvider.Instance.GetDataById(this.m_ModelID);
		bool hasNoWarPet = warPet == null;
		if (!hasNoWarPet)
		{
			Shark.FB_PassiveSkillBase passiveSkill = FB_PassiveSkillBaseProvider.Instance.GetDataById(warPet.PassiveSkilId);
			bool hasNoPassiveSkill = passiveSkill == null;
			if (!hasNoPassiveSkill)
			{
				UIManager.SetSkillIcon(this.m_SkillPrefab01.transform.Find("Icon").GetComponent<UISprite>(), passiveSkill.Icon, 0);
				Shark.FB_WarPetTalent fixedTalent = FB_WarPetTalentProvider.Instance.GetDataById(warPet.FixedTalent);
				bool hasNoFixedTalent = fixedTalent == null;
				if (!hasNoFixedTalent)
				{
					UIManager.SetSkillIcon(this.m_SkillPrefab02.transform.Find("Icon").GetComponent<UISprite>(), fixedTalent.Icon, 0);
					for (int i = 0; i < warPet.RandomTalentListLength; i++)
					{
						bool hasTalent = warPet.GetRandomTalentList(i) > 0;
						if (hasTalent)
						{
							GameObject skillItem = UnityEngine.Object.Instantiate<GameObject>(this.m_SkillPrefab01, this.m_WarPetSkillGrid.transform);
							skillItem.name = warPet.GetRandomTalentList(i).ToString();
							Shark.FB_WarPetTalent randomTalent = FB_WarPetTalentProvider.Instance.GetDataById(warPet.GetRandomTalentList(i));
							UIManager.SetSkillIcon(skillItem.transform.Find("Icon").GetComponent<UISprite>(), randomTalent.Icon, 0);
							skillItem.SetActive(true);
							UIEventListener.Get(skillItem).onClick = new UIEventListener.VoidDelegate(this.WarPetRandomSkillClickByName);
						}
					}
					this.m_WarPetSkillGrid.Reposition();
				}
			}
		}
	}

	/// <summary>
	/// Handles Event_GetWarPetModelShowStarCount. It shows the star root and switches on the first
	/// child of each of the first starCount stars. A count of 0 shows an empty row, and a negative
	/// count leaves the star root as it is.
	/// </summary>
	private void InitWarPetStar(int starCount)
	{
		bool hasNoStars = starCount < 0;
		if (!hasNoStars)
		{
			this.m_WarPetStarRoot.SetActive(true);
			Transform starRootTr = this.m_WarPetStarRoot.transform;
			for (int i = 0; i < starCount; i++)
			{
				starRootTr.GetChild(i).GetChild(0).gameObject.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Converts the slot's world position into local space under the first UIRoot. It then moves
	/// the tip 235 units to the left and sets z to -5000 before it shows the passive skill tip.
	/// </summary>
	private void WarPetPassiveSkillClick(GameObject go)
	{
		Shark.FB_WarPetBase warPet = FB_WarPetBaseProvider.Instance.GetDataById(this.m_ModelID);
		Vector3 position = UIRoot.list[0].transform.InverseTransformPoint(this.m_SkillPrefab01.transform.position);
		position.x -= 235f;
		position.z = -5000f;
		Singleton<TipsManager>.Instance.ShowWarPetSkillTips(SkillTipType.WarPetPassiveSkill, position, (int)warPet.PassiveSkilId, -1, 1, false, "");
	}

	/// <summary>
	/// Positions the tip the same way as the passive skill tip. It shows the war pet's FixedTalent
	/// id with the WarPetRandomSkill tip type.
	/// </summary>
	private void WarPetRandomSkillClick(GameObject go)
	{
		Vector3 position = UIRoot.list[0].transform.InverseTransformPoint(this.m_SkillPrefab02.transform.position);
		position.x -= 235f;
		position.z = -5000f;
		Shark.FB_WarPetBase warPet = FB_WarPetBaseProvider.Instance.GetDataById(this.m_ModelID);
		Singleton<TipsManager>.Instance.ShowWarPetSkillTips(SkillTipType.WarPetRandomSkill, position, (int)warPet.FixedTalent, -1, 1, false, "");
	}

	/// <summary>
	/// Clicks on cloned talent slots. The talent id is parsed from the object's name, which
	/// InitWarPetSkill set. An object whose name does not parse shows no tip. The tip is placed 100
	/// units higher than the fixed slots' tips.
	/// </summary>
	private void WarPetRandomSkillClickByName(GameObject go)
	{
		int talentId = -1;
		bool isParsed = int.TryParse(go.name, out talentId);
		if (isParsed)
		{
			Vector3 position = UIRoot.list[0].transform.InverseTransformPoint(go.transform.position);
			position.x -= 235f;
			position.y += 100f;
			position.z = -5000f;
			Singleton<TipsManager>.Instance.ShowWarPetSkillTips(SkillTipType.WarPetRandomSkill, position, talentId, -1, 1, false, "");
		}
	}

	/// <summary>
	/// Closes UI 335 first, then runs the callback passed to Init. It then fires the same two
	/// events that OnEnable fired, this time with true, for any of those panels that are still
	/// open.
	/// </summary>
	public void OnCloseGetNewModelPanelBtnClick()
	{
		UIManager.CloseUI(335, true, false, null, new object[0]);
		bool hasCallback = this.m_del != null;
		if (hasCallback)
		{
			this.m_del();
		}
		bool isFirstRechargeOpen = UIManager.GetUIByUIInfo(319) != null;
		if (isFirstRechargeOpen)
		{
			CEventManager.Instance.FireEvent<bool>(EEventType.Event_UpdateFirstRechargeUIModel, true, null);
		}
		bool isNewFirstRechargeOpen = UIManager.GetUIByUIInfo(852) != null;
		if (isNewFirstRechargeOpen)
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

	/// <summary>
	/// -1 means no model has been resolved yet. Init skips the whole display while the value is
	/// still -1.
	/// </summary>
	private int m_UIModelId = -1;

	private int m_DescStrID;

	private CombatPowerShow m_combatShow;

	/// <summary>
	/// Combat value counted up to in StartTween. Every type-specific Init except the war pet path
	/// writes it, and only when its table rows exist.
	/// </summary>
	private float m_Combat;

	/// <summary>
	/// Public flag. Update runs UpdateShake only while it is set. BeginShakeCamera uses it to
	/// decide whether to compare against the running shake's intensity.
	/// </summary>
	public bool isShakeCamera;

	/// <summary>
	/// Id of the running shake, used by CancleShakeCamera. -1 means the shake has no id.
	/// </summary>
	private int m_nIdShake = -1;

	private int m_nShakeCount;

	private int m_nLeftCount;

	private float m_fShakeStartTime;

	private float m_fShakeInterval;

	public float m_fShakeIntervalConfig = 0.02f;

	/// <summary>
	/// Total shake length: interval × count, measured from m_fShakeStartTime.
	/// </summary>
	private float m_fShakTotolTime;

	/// <summary>
	/// Time the current swing began. UpdateShake sets it to Time.time at each step change.
	/// </summary>
	private float m_fShakPerStartTime;

	private float m_fShakeIntensity;

	public float m_fShakePowerConfig = 0.3f;

	private CameraLogic.CameraShakeMode m_eShakeMode;

	public CameraLogic.CameraShakeMode m_eShakeModeConfig = CameraLogic.CameraShakeMode.vertical;

	private Vector2 m_ShakeStartPos;

	private Vector2 m_ShakeNextPos;

	/// <summary>
	/// Chooses the side of the next swing in the Horizontal and vertical modes. It is flipped after
	/// every step that is not the last one.
	/// </summary>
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

	/// <summary>
	/// Name of the clip that PlayWingAnim restarts whenever the wing animation has stopped.
	/// </summary>
	private string WingIdleClipName = "ui_show_01";

	private Animation WingAnim;

	/// <summary>
	/// Signature of the callback that Init stores and that OnCloseGetNewModelPanelBtnClick invokes
	/// once when the panel is closed.
	/// </summary>
	public delegate void VoidDel();
}
