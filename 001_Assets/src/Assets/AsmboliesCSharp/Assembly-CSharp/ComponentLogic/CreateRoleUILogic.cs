/*
 * Runs the character-creation screen: the player picks one of four role buttons, a gender, a
 * blood-awakened or normal look and a name, then either creates the role directly or opens the
 * face editor. Awake wires everything through InitAttr, which ends in FirstInit simulating a click
 * on a starting button. The selection lives in CurIndex (button slot) and CurCreatePlayerId
 * (FB_CreatePlayer row). Most visible changes go through m_SelectRoleUILogic.SetRoleBackground,
 * whose callback applies the follow-up UI and sound steps. A once-per-tick countdown can create
 * the role automatically, and any user action restarts it through m_BtnKeyDown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GfxModule;
using Shark;
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;
using Random = UnityEngine.Random;
using UnityObject = UnityEngine.Object;

public class CreateRoleUILogic : ComponentBase
{
	/// <summary>
	/// Added to attribute object 0 in InitAttr. Every role, gender and blood switch goes through
	/// its SetRoleBackground, and its Model supplies the face data sent on creation.
	/// </summary>
	private SelectRoleUILogic m_SelectRoleUILogic;

	/// <summary>
	/// The four role buttons. Each GameObject name must parse as an FB_CreatePlayer id, because
	/// OnRoleBtnClick and GetIndexById read the id from the name.
	/// </summary>
	private GameObject[] m_LeftBtnList;

	/// <summary>
	/// Description panels kept parallel to m_LeftBtnList by index. UpdateRoleChara shows only the
	/// panel at CurIndex.
	/// </summary>
	private GameObject[] m_RoleDesc;

	/// <summary>
	/// Optional effect prefabs, one per description panel. FirstInit instantiates them once under
	/// the panel's "MenPai" child and skips null slots.
	/// </summary>
	private GameObject[] m_RoleEffectPrefab;

	private GameObject m_KneadFaceRoot;

	/// <summary>
	/// Set by FirstInit so the effect instantiation and the first selection run only once.
	/// </summary>
	public bool IsInit;
	
	public bool IsFirst = true;
	/// <summary>
	/// FB_CreatePlayer row currently shown, or -1 before FirstInit's first click. The gender
	/// buttons move it by one row, and OnRoleBtnClick treats row id+1 as the other gender of the
	/// same MenPai when the table says so.
	/// </summary>
	private int CurCreatePlayerId;

	private int CurIndex;

	/// <summary>
	/// False by default, in which case RandomName returns just surname plus given name.
	/// </summary>
	private bool m_IsInsetSymbol;

	/// <summary>
	/// Time.time before which blood and normal clicks are ignored. It is set 0.5 s ahead after each
	/// switch finishes.
	/// </summary>
	private float m_ClickTime;

	// 性别按钮
	private GameObject male_btn;
	private GameObject female_btn;
	private GameObject male_selected;
	private GameObject female_selected;
	/// <summary>
	/// 1 means male and 2 means female, matching the "Selected" markers. It is copied from the
	/// row's Sex in SetBloodAwakenData.
	/// </summary>
	private int cur_gender = 1;

	private TweenPosition m_TopRightTweenPosition;

	private TweenPosition m_BottomRightTweenPosition;

	private TweenPosition m_LeftTweenPostion;

	private TweenPosition m_LeftTweenPosition2;
	private GameObject m_Mask;
	private GameObject m_SkipLabelObj;
	/// <summary>
	/// Set when the user skips the intro through the mask, so the later event-driven
	/// ResetMoveSpecialForUI call returns without replaying the tweens.
	/// </summary>
	private bool isSkiped;

	private UIInput m_NameInput;

	private TweenPosition m_BottomTweenPosition;

	private Font m_NameFont;

	//角色出生点提示标签
	private GameObject m_MessageTips1;

	/// <summary>
	/// -1 means no countdown timer exists. RestTimer creates one only in that state.
	/// </summary>
	private int m_TimerId = -1;
	
	/// <summary>
	/// Seconds for the auto-create countdown. Awake replaces both this value and m_CurTime with
	/// client config 40104's Param when that row exists.
	/// </summary>
	private int m_DefalutTime = 60;

	private int m_CurTime = 60;

	/// <summary>
	/// Set by any user action. The next CountDown tick clears it and resets the countdown, so every
	/// click restarts the full wait.
	/// </summary>
	private bool m_BtnKeyDown;

	private UILabel m_CDTimeLab;

	/// <summary>
	/// Cached tri-state: -1 means not yet read, 0 means no knead-face mesh data exists (countdown
	/// enabled), and 1 means data exists (countdown disabled).
	/// </summary>
	private int m_CanTimeDwon = -1;

	public int CanTimeDwon
	{
		get
		{
			// Evaluated only on the first read. Later changes to the mesh list do not change the
			// cached result.
			if (m_CanTimeDwon == -1)
			{
				List<SMDKneadFaceFinalData> data = GameManager.gameManager.PlayerDataPool.KneadFaceData.GetKneadFaceMeshList;
				if (data == null || data.Count == 0)
				{
					m_CanTimeDwon = 0;
				}
				else
				{
					m_CanTimeDwon = 1;
				}
			}
			return m_CanTimeDwon;
		}
	}
	
	/// <summary>
	/// Maps fixed attribute slots onto fields: object 0 holds the select-role logic, 1–4 the
	/// buttons, 5–8 the descriptions, 9–12 the effects, 13–22 tweens, roots and widgets, and 23 is
	/// optional. The global shader keywords switch shaders to their create-screen variant.
	/// </summary>
	private void InitAttr()
	{
		Shader.EnableKeyword("OnCreateRoleUI");
		Shader.DisableKeyword("OnSelectRoleUI");
		m_LeftBtnList = new GameObject[4];
		m_RoleDesc = new GameObject[4];
		m_RoleEffectPrefab = new GameObject[4];
		AttributeList attrList = GetAttrList();
		m_LeftBtnList[0] = attrList.m_lstGameObj[1];
		m_LeftBtnList[1] = attrList.m_lstGameObj[2];
		m_LeftBtnList[2] = attrList.m_lstGameObj[3];
		m_LeftBtnList[3] = attrList.m_lstGameObj[4];
		m_RoleDesc[0] = attrList.m_lstGameObj[5];
		m_RoleDesc[1] = attrList.m_lstGameObj[6];
		m_RoleDesc[2] = attrList.m_lstGameObj[7];
		m_RoleDesc[3] = attrList.m_lstGameObj[8];
		m_RoleEffectPrefab[0] = attrList.m_lstGameObj[9];
		m_RoleEffectPrefab[1] = attrList.m_lstGameObj[10];
		m_RoleEffectPrefab[2] = attrList.m_lstGameObj[11];
		m_RoleEffectPrefab[3] = attrList.m_lstGameObj[12];
		m_LeftTweenPostion = attrList.m_lstGameObj[13].GetComponent<TweenPosition>();
		m_LeftTweenPosition2 = attrList.m_lstGameObj[19].GetComponent<TweenPosition>();
		m_TopRightTweenPosition = attrList.m_lstGameObj[14].GetComponent<TweenPosition>();
		m_BottomRightTweenPosition = attrList.m_lstGameObj[15].GetComponent<TweenPosition>();
		m_KneadFaceRoot = attrList.m_lstGameObj[16];
		m_Mask = attrList.m_lstGameObj[17];
		m_SkipLabelObj = attrList.m_lstGameObj[18];
		m_CDTimeLab = attrList.m_lstGameObj[20].GetComponent<UILabel>();
		m_NameInput = attrList.m_lstGameObj[21].GetComponent<UIInput>();
		m_BottomTweenPosition = attrList.m_lstGameObj[22].GetComponent<TweenPosition>();
		// Slot 23 is read only when present, so attribute lists with exactly 23 objects still
		// initialise.
		if (attrList.m_lstGameObj.Count > 23 && attrList.m_lstGameObj[23] != null)
		{
			m_MessageTips1 = attrList.m_lstGameObj[23];
		}
		for (int i = 0; i < m_LeftBtnList.Length; i++)
		{
			UIEventListener.Get(m_LeftBtnList[i]).onClick = OnRoleBtnClick;

			/// 在血脉觉醒按钮设置觉醒按钮事件
			Transform child = m_LeftBtnList[i].transform.Find("Blood/BloodIcon");
			if (child != null && child.GetComponent<UIButton>() != null)
			{
				UIEventListener.Get(child.gameObject).onClick = OnBloodAwakenBtnClick;
			}
			// 关闭血脉觉醒按钮
			child = m_LeftBtnList[i].transform.Find("UnBlood");
			if (child != null && child.GetComponent<UIButton>() != null)
			{
				UIEventListener.Get(child.gameObject).onClick = OnNormalBtnClick;
			}
		}

		// The button slot order is 0 enter, 1 male, 2 female, 3 random name and 4 face editor.
		attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnEnterBtnOnClick));
		attrList.m_lstUIButton[1].onClick.Add(new EventDelegate(OnMaleBtnClick));
		attrList.m_lstUIButton[2].onClick.Add(new EventDelegate(OnFemaleBtnClick));
		attrList.m_lstUIButton[3].onClick.Add(new EventDelegate(NameRandomBtnOnClick));
		attrList.m_lstUIButton[4].onClick.Add(new EventDelegate(OnCreateRoleBtnClick));
		UIEventListener.Get(m_Mask.gameObject).onClick = OnSkipMaskClick;
		male_btn = attrList.m_lstUIButton[1].gameObject;
		female_btn = attrList.m_lstUIButton[2].gameObject;

		// Both gender buttons need a "Selected" child; without it .gameObject throws here.
		male_selected = attrList.m_lstUIButton[1].transform.Find("Selected").gameObject;
		female_selected = attrList.m_lstUIButton[2].transform.Find("Selected").gameObject;

		// Must come last among the wiring steps, because FirstInit reads the arrays filled above
		// and ends by simulating a role click.
		FirstInit(CheckAndAddComp<SelectRoleUILogic>(attrList.m_lstGameObj[0]));

		/// 埋点：创建角色页面
		QKDot.Instance.RecordDot("CreateRoleUI");

		//该字体专门用于捏脸名称
		if (attrList.m_lstFont.Count > 0 && attrList.m_lstFont[0] != null)
			m_NameFont = attrList.m_lstFont[0];
	}

	/// <summary>
	/// Instantiates the role effects, picks the starting slot and simulates a click on it. IsInit
	/// makes repeat calls return at once.
	/// </summary>
	public void FirstInit(SelectRoleUILogic logic)
	{
		if (IsInit)
		{
			return;
		}
		m_SelectRoleUILogic = logic;
		GameStatics.DeviceActivationMonitor(500);
		for (int i = 0; i < m_RoleDesc.Length; i++)
		{
			if (m_RoleEffectPrefab[i] == null)
			{
				continue;
			}
			Instantiate(m_RoleEffectPrefab[i], m_RoleDesc[i].transform.Find("MenPai"));
		}

		// The stored random id is 1-based, so for example 3 gives slot 2. A value of 0 or less
		// falls through to a random slot and then to slot 0.
		CurIndex = GameManager.gameManager.PlayerDataPool.CreatePlayerRandomId - 1;

		if (CurIndex < 0)
		{
			CurIndex = GetRandomIndex();
		}

		if (CurIndex < 0)
		{
			CurIndex = 0;
		}



		ChanConnector.RoleCreatePageEvent();
		CurCreatePlayerId = -1;
		IsInit = true;
		// The simulated click sets CurCreatePlayerId from the button name and then CurIndex from
		// the button's position.
		OnRoleBtnClick(m_LeftBtnList[CurIndex]);
	}

	/// <summary>
	/// Coroutine that re-selects the current button after 0.1 s and marks user activity, which
	/// resets the countdown.
	/// </summary>
	private IEnumerator DelayOnClick()
	{
		yield return new WaitForSeconds(0.1f);
		OnRoleBtnClick(m_LeftBtnList[CurIndex]);
		m_BtnKeyDown = true;
	}

	/// <summary>
	/// InitAttr must run before OnEnable, because OnEnable's random name writes to m_NameInput. The
	/// countdown timer is created only when no knead-face data exists.
	/// </summary>
	public override void Awake()
	{
		InitAttr();
		OnEnable();

		FB_ClientConfig fB_ClientConfigs = FB_ClientConfigProvider.Instance.GetDataById(40104);
		if (fB_ClientConfigs != null)
        {
			m_CurTime = m_DefalutTime = fB_ClientConfigs.Param;
		}

		if (CanTimeDwon == 0)
		{
			m_TimerId = CreateAndAddTimer(0, 1f, -1, false, CountDown);
		}

		// Cleared here; CountDown sets it to true when it creates the role on the player's behalf.
		GameManager.gameManager.IsAutoCreateRole = false;
	}

	/// <summary>
	/// Registers three events that OnDisable removes in the same set; keep the two lists paired.
	/// Each enable also puts a fresh random name in the input.
	/// </summary>
	public override void OnEnable()
	{
		GfxLogicBrige.Instance.SetIsDynamicBone(false);
		GameManager.gameManager.PlayerDataPool.KneadFaceData.m_IsKneadFace = true;

		CEventManager.Instance.RegisterEvent<int>(EEventType.Event_MoveSpecialForCreateRoleUICanSetTime, MoveSpecialForUI);
		CEventManager.Instance.RegisterEvent<int>(EEventType.Event_ResetMoveSpecialForCreateRoleUICanSetTime, ResetMoveSpecialForUI);
		CEventManager.Instance.RegisterEvent(EEventType.Event_CreateCharError_SameName, OnCreateRoleSameName);
		
		if (PlayerPreferenceData.SystemMusic == 1 && GameManager.gameManager.SoundManager.EnableBGM)
		{
			Utils.StopSceneMusic();
		}

		NameRandomBtnOnClick();
	}

    /// <summary>
    /// Recreates the countdown timer only if none exists and the countdown applies. It is called
    /// after a rejected name.
    /// </summary>
    public void RestTimer()
    {
		if (m_TimerId < 0 && CanTimeDwon == 0)
		{
			m_TimerId = CreateAndAddTimer(0, 1f, -1, false, CountDown);
		}
	}

	/// <summary>
	/// Clears the label and drops the timer, and stores -1 in m_TimerId so RestTimer can later
	/// create a new one.
	/// </summary>
	public override void OnDisable()
	{
		GfxLogicBrige.Instance.SetIsDynamicBone(false);
		GameManager.gameManager.PlayerDataPool.KneadFaceData.m_IsKneadFace = false;
		
		CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_MoveSpecialForCreateRoleUICanSetTime, MoveSpecialForUI);
		CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_ResetMoveSpecialForCreateRoleUICanSetTime, ResetMoveSpecialForUI);
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_CreateCharError_SameName, OnCreateRoleSameName);

		m_CDTimeLab.text = "";
		RemoveTimer(m_TimerId);
		m_TimerId = -1;
	}

	/// <summary>
	/// Reuses OnDisable so the events and the timer are released even when the object is destroyed.
	/// </summary>
	public override void OnDestroy()
	{
		OnDisable();
	}


	/// <summary>
	/// Event handler that parks the five panels at their tween start positions, stops the tweens
	/// and shows the skip mask. It also clears isSkiped so the next reset event can play the
	/// tweens.
	/// </summary>
	private void MoveSpecialForUI(int time)
	{
		isSkiped = false;
		m_Mask.SetActive(true);
		m_TopRightTweenPosition.transform.localPosition = m_TopRightTweenPosition.from;
		m_TopRightTweenPosition.enabled = false;

		m_BottomRightTweenPosition.transform.localPosition = m_BottomRightTweenPosition.from;
		m_BottomRightTweenPosition.enabled = false;
		
		m_LeftTweenPostion.transform.localPosition = m_LeftTweenPostion.from;
		m_LeftTweenPostion.enabled = false;
		
		m_LeftTweenPosition2.transform.localPosition = m_LeftTweenPosition2.from;
		m_LeftTweenPosition2.enabled = false;
		
		m_BottomTweenPosition.transform.localPosition = m_BottomTweenPosition.from;
		m_BottomTweenPosition.enabled = false;
	}
	
	/// <summary>
	/// Converts milliseconds to a tween duration, for example 500 gives 0.5 s, then replays all
	/// five panel tweens from the start. The second left tween calls LeftTweenOver when it
	/// finishes.
	/// </summary>
	private void ResetMoveSpecialForUI(int time)
	{
		if (isSkiped)
		{
			return;
		}
		m_Mask.SetActive(false);
		m_SkipLabelObj.SetActive(false);
		
		float duration = (float)time / 1000;
		
		m_TopRightTweenPosition.enabled = true;
		m_TopRightTweenPosition.duration = duration;
		m_TopRightTweenPosition.ResetToBeginning();
		m_TopRightTweenPosition.PlayForward();
		
		m_BottomRightTweenPosition.enabled = true;
		m_BottomRightTweenPosition.duration = duration;
		m_BottomRightTweenPosition.ResetToBeginning();
		m_BottomRightTweenPosition.PlayForward();
		
		m_LeftTweenPostion.enabled = true;
		m_LeftTweenPostion.duration = duration;
		m_LeftTweenPostion.ResetToBeginning();
		m_LeftTweenPostion.PlayForward();
		
		m_LeftTweenPosition2.enabled = true;
		m_LeftTweenPosition2.duration = duration;
		m_LeftTweenPosition2.ResetToBeginning();
		m_LeftTweenPosition2.PlayForward();
		m_LeftTweenPosition2.SetOnFinished(LeftTweenOver);

		m_BottomTweenPosition.enabled = true;
		m_BottomTweenPosition.duration = duration;
		m_BottomTweenPosition.ResetToBeginning();
		m_BottomTweenPosition.PlayForward();
	}

	/// <summary>
	/// After the panels slide in, replays the tween on whichever of the selected button's "Blood"
	/// or "UnBlood" children is active. Both children must exist, because Find results are used
	/// unchecked.
	/// </summary>
	private void LeftTweenOver()
	{
		if (CurIndex >= 0 && CurIndex <= m_LeftBtnList.Length - 1)
		{
			GameObject go = m_LeftBtnList[CurIndex];
			Transform bloodTrans = go.transform.Find("Blood");
			if (bloodTrans.gameObject.activeSelf)
			{
				TweenPosition tween = bloodTrans.GetComponent<TweenPosition>();

				if (tween != null)
				{
					tween.ResetToBeginning();
					tween.PlayForward();
				}
			}
			bloodTrans = go.transform.Find("UnBlood");
			if (bloodTrans.gameObject.activeSelf)
			{
				TweenPosition tween = bloodTrans.GetComponent<TweenPosition>();

				if (tween != null)
				{
					tween.ResetToBeginning();
					tween.PlayForward();
				}
			}
		}
	}

	/// <summary>
	/// Takes two taps. The first shows the skip label; the second plays the panels in over 500 ms.
	/// isSkiped is set only after that call, because setting it first would make
	/// ResetMoveSpecialForUI return early.
	/// </summary>
	private void OnSkipMaskClick(GameObject go)
	{
		if (m_SkipLabelObj.activeSelf)
		{
			ResetMoveSpecialForUI(500);
			isSkiped = true;
		}
		else
		{
			m_SkipLabelObj.SetActive(true);
		}
		m_BtnKeyDown = true;
	}
	
	/// <summary>
	/// Re-enters the screen with a randomly chosen role button.
	/// </summary>
	public void SetCreatePlayer()
	{
		Shader.EnableKeyword("OnCreateRoleUI");
		Shader.DisableKeyword("OnSelectRoleUI");
		gameObject.SetActive(true);
		CurIndex = GetRandomIndex();
		OnRoleBtnClick(m_LeftBtnList[CurIndex]);
		if (PlayerPreferenceData.SystemMusic == 1 && GameManager.gameManager.SoundManager.EnableBGM)
		{
			Utils.StopSceneMusic();
		}
	}

	/// <summary>
	/// Scales the random range by 1,000,000 and truncates, so for example 2,750,000 gives slot 2.
	/// The result is then clamped to the range 0 through Length.
	/// </summary>
	private int GetRandomIndex()
	{
		int iResult = (int)(RandomHelper.Instance.Range(0, m_LeftBtnList.Length * 1000000) / 1000000f);

		iResult = Mathf.Max(0, Mathf.Min(iResult, m_LeftBtnList.Length));
		return iResult;
	}
	
	/// <summary>
	/// Returns the slot whose button name parses to the given id, or 0 when no name matches.
	/// </summary>
	private int GetIndexById(int nIndex)
	{
		int value = -1;
		for (int i = 0; i < m_LeftBtnList.Length; ++i)
		{
			if (Int32.TryParse(m_LeftBtnList[i].name, out value))
			{
				if (value == nIndex)
				{
					return i;
				}
			}

		}

		return 0;
	}


	/// <summary>
	/// Sets a background for every FB_CreatePlayer row in table order, flagging as selected the row
	/// whose position equals CurIndex.
	/// </summary>
	bool Init()
	{
		int i = 0;
		List<FB_CreatePlayer> createPlayerList = FB_CreatePlayerProvider.Instance.ListData;

		for (int k = 0; k < createPlayerList.Count; k++)
		{
			m_SelectRoleUILogic.SetRoleBackground(createPlayerList[k].ID, createPlayerList[k].ID, null, i == CurIndex);
			++i;
		}

		return true;
	}

	/// <summary>
	/// Reads the row id from the button name, then rows above 100 fall back to row 1. The visible
	/// changes run in the SetRoleBackground callback: blood data first, because it sets cur_gender,
	/// which SetGenderBtn reads; then the highlight is cleared before the chosen button is marked.
	/// </summary>
	public void OnRoleBtnClick(GameObject go)
	{
		// Reset here; the callback's SetBloodAwakenData sets it back to true once the background
		// is ready.
		m_SelectRoleUILogic.IsBloodAwaken = false;
		bool isDoubleSex = false;
		int value = -1;

		//根据门派选，默认显示选中者的性别
		if (!int.TryParse(go.name, out value)) return;

			// Set before the row lookup, so even a click on a button with no table row restarts
			// the countdown.
			m_BtnKeyDown = true;
        CurCreatePlayerId = value;
        FB_CreatePlayer createPlayer = FB_CreatePlayerProvider.Instance.GetDataById(CurCreatePlayerId);
		if (createPlayer == null)
		{
			return;
		}
		if (CurCreatePlayerId > 100)
        {
			CurCreatePlayerId = 1;
        }
		
		//设置enterbtn的currenid
		for (int i = 0; i < m_LeftBtnList.Length; i++)
		{
			if (m_LeftBtnList[i].Equals(go))
			{
				CurIndex = i;
				break;
			}
		}

		{
			// When row id+1 has the same MenPai and the other Sex, both gender buttons appear.
			// Random.Range(0, 10) yields 0–9, and values 6–9 pick that row, so it is chosen 4
			// times in 10.
			FB_CreatePlayer tempPlayer = FB_CreatePlayerProvider.Instance.GetDataById(CurCreatePlayerId + 1);
			if (tempPlayer != null && tempPlayer.MenPai == createPlayer.MenPai && tempPlayer.Sex != createPlayer.Sex)
			{
				isDoubleSex = true;
				if (Random.Range(0, 10) > 5)
				{
					CurCreatePlayerId = tempPlayer.ID;
					createPlayer = tempPlayer;
				}
			}
		}

		//UI设定
		m_SelectRoleUILogic.SetRoleBackground(CurCreatePlayerId, CurCreatePlayerId, null, true, true, () =>
		{
            SetBloodAwakenData(createPlayer);
            SetGenderBtn(isDoubleSex);
            ClearHeighLight();
            SetHeighLight(go);

            UpdateRoleChara(CurIndex);
        });
    }

	/// <summary>
	/// Marks the look as blood-awakened and plays its voice, falling back to the normal voice when
	/// BloodSoundID is -1. It also syncs the gender markers and applies the row's UI-hide settings.
	/// </summary>
	void SetBloodAwakenData(FB_CreatePlayer createPlayer)
    {
		if(createPlayer == null)
        {
			return;
        }
        m_SelectRoleUILogic.IsBloodAwaken = true;

        if (createPlayer.BloodSoundID != -1)
        {
            PlayRoleSound(createPlayer.BloodSoundID);
        }
        else if (createPlayer.SoundID != -1)
        {
            PlayRoleSound(createPlayer.SoundID);
        }

        cur_gender = createPlayer.Sex;
		male_selected.SetActive(cur_gender == 1);
		female_selected.SetActive(cur_gender == 2);

        // 开启/关闭UI
        FB_UISpecialHide fB_UISpeciaHide = FB_UISpecialHideProvider.Instance.GetDataById(createPlayer.UISpecialHideID);
		UISpecialHideManager.Instacne.CloseUIForCreateRole(fB_UISpeciaHide);
	}

    /// <summary>
    /// Static helper that stops both voice clips of the row stored in
    /// KneadFaceData.CurCreatePlayerId, which is set by the enter and face-editor paths.
    /// </summary>
    public static void StopPreSound()
	{
		int curCreatePlayerId = GameManager.gameManager.PlayerDataPool.KneadFaceData.CurCreatePlayerId;
		FB_CreatePlayer createPlayer = FB_CreatePlayerProvider.Instance.GetDataById(curCreatePlayerId);
		if (createPlayer != null)
		{
			if(createPlayer.SoundID != -1)
				GameManager.gameManager.SoundManager.StopSoundEffect(createPlayer.SoundID);
			if(createPlayer.BloodSoundID != -1)
				GameManager.gameManager.SoundManager.StopSoundEffect(createPlayer.BloodSoundID);
		}
	}

	public static string GetMacAddress()
	{
		return GfxLogicBrige.Instance.MacAddr;
	}

	/// <summary>
	/// With a two-gender pair, both buttons show; otherwise only the button for cur_gender is
	/// visible.
	/// </summary>
	public void SetGenderBtn(bool isDoubleSex)
	{
		if(isDoubleSex == true)
		{
			male_btn.SetActive(true);
			female_btn.SetActive(true);
		}
		else
		{
			male_btn.SetActive(cur_gender == 1);
			female_btn.SetActive(cur_gender == 2);
		}
	}

	/// <summary>
	/// Steps to the previous row, for example 12 becomes 11. The step is kept even when that row is
	/// missing and the method returns early.
	/// </summary>
	public void OnMaleBtnClick()
	{
		if (male_selected.activeSelf == true)
        {
			return;
        }
			
		m_BtnKeyDown = true;

		// 根据选择的按钮，更新creatplayerid
		--CurCreatePlayerId;

		FB_CreatePlayer createPlayer = FB_CreatePlayerProvider.Instance.GetDataById(CurCreatePlayerId);
		if (createPlayer == null)
		{
			return;
		}

		m_SelectRoleUILogic.SetRoleBackground(CurCreatePlayerId, CurCreatePlayerId, null, true, true, () =>
		{
			SetBloodAwakenData(createPlayer);
		});
	}

	/// <summary>
	/// Mirror of OnMaleBtnClick that steps to the next row, for example 11 becomes 12.
	/// </summary>
	public void OnFemaleBtnClick()
	{
		if(female_selected.activeSelf == true)
        {
			return;
        }

		m_BtnKeyDown = true;

		// 根据选择的按钮，更新creatplayerid
		++CurCreatePlayerId;

		FB_CreatePlayer createPlayer = FB_CreatePlayerProvider.Instance.GetDataById(CurCreatePlayerId);
		if (createPlayer == null)
		{
			return;
		}

		m_SelectRoleUILogic.SetRoleBackground(CurCreatePlayerId, CurCreatePlayerId, null, true, true, () =>
		{
			SetBloodAwakenData(createPlayer);
		});
	}

	/// <summary>
	/// Opens the face editor for the selected role. The root row id is MenPai * 10 + ID, so MenPai
	/// 3 with ID 5 reads row 35. PrefabValue 0 marks this path, unlike 1 in the direct create path.
	/// </summary>
	public void OnCreateRoleBtnClick()
	{
		// 根据选择的按钮，更新creatplayerid
		GameManager.gameManager.PlayerDataPool.KneadFaceData.CurCreatePlayerId = CurCreatePlayerId;

		FB_CreatePlayer createPlayer = FB_CreatePlayerProvider.Instance.GetDataById(CurCreatePlayerId);
		if (createPlayer == null)
		{
			return;
		}

		FB_CreatePlayer createPlayerRoot = FB_CreatePlayerProvider.Instance.GetDataById(createPlayer.MenPai * 10 + createPlayer.ID);
		if (createPlayerRoot == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.KneadFaceData.PrefabValue = 0;

		m_SelectRoleUILogic.SetRoleBackground(createPlayerRoot.ID, createPlayerRoot.ID, null, true, false, () =>
		{
			// Initialises the editor only if it has not been initialised before. This screen's
			// root is hidden only after the role sound stops.
			KneadFaceUILogic kneadFaceUILogic = CheckAndAddComp<KneadFaceUILogic>(m_KneadFaceRoot, false);

			CheckAndAddComp<KneadFaceUILogic>(m_KneadFaceRoot).SetRootObjActive(true);
			if (!kneadFaceUILogic.IsInited)
			{
				kneadFaceUILogic.ProcessInit(null);
			}
			StopRoleSound();
			SetRootObjActive(false);
		});
	}

	/// <summary>
	/// Checks the name in order: button lock, empty (replaced by a random name), all digits, square
	/// brackets, glyphs missing from the name font, then UITool.CanUseName. Each rejection shows a
	/// tip and fires the same-name event, which rerolls the name and shortens the countdown.
	/// </summary>
	private void OnEnterBtnOnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(21042, 1.0f);

		if (SelectRoleUILogic.ButtonLocked)
		{
			return;
		}

		// 根据选择的按钮，更新creatplayerid
		GameManager.gameManager.PlayerDataPool.KneadFaceData.CurCreatePlayerId = CurCreatePlayerId;
		if (string.IsNullOrEmpty(m_NameInput.value))
		{
			NameRandomBtnOnClick();
		}
		string name = m_NameInput.value;

		// int.TryParse stores 0 on failure, and all-digit names return early, so CreatePlayer
		// always receives 0 here.
		int number = 0;

		if(int.TryParse(name,out number))
		{
			MessageTipManager.ShowTips(2460);
			CEventManager.Instance.FireEvent(EEventType.Event_CreateCharError_SameName);
			return;
		}

		if (name.Contains("[")||name.Contains("]"))
        {
			MessageTipManager.ShowTips(11304);
			CEventManager.Instance.FireEvent(EEventType.Event_CreateCharError_SameName);
			return;
		}

		// The glyphs must be requested into the font texture first; otherwise GetCharacterInfo
		// below would report bounds for characters not yet rendered.
		m_NameFont.RequestCharactersInTexture(name);

        //非填充,非空白字符无法获取uv的情况说明字体表里素材为空白，提示名字包括非法字符
        bool nameValideFlag = true;
        CharacterInfo info;
        var chars = name.ToCharArray();
        for (int i = 0; i < chars.Length; i++)
        {
            m_NameFont.GetCharacterInfo(chars[i], out info);
            // Bounds of exactly -1..1 are read as a glyph the font cannot draw, unless the
            // character is an ASCII space or the ideographic space U+3000, which are legitimately
            // blank.
            if (info.maxX == 1 && info.maxY == 1 && info.minX == -1 && info.minY == -1 && chars[i]!=' '&&chars[i]!='\u3000')
            {
                nameValideFlag = false;
                break;
            }
        }

        if(!nameValideFlag)
        {
            MessageTipManager.ShowTips(11304);
            CEventManager.Instance.FireEvent(EEventType.Event_CreateCharError_SameName);
            return;
        }

		if (!UITool.CanUseName(name))
		{
			if(m_MessageTips1!=null)
            {
				m_MessageTips1.SetActive(true);
			}

			MessageTipManager.ShowTips(11304);
			CEventManager.Instance.FireEvent(EEventType.Event_CreateCharError_SameName);
			return;
		}
		if(m_SelectRoleUILogic == null)
		{
			return;
		}

        if (m_SelectRoleUILogic.Model == null)
        {
            return;
        }

        StopRoleSound();

        // The direct create path resets every face part id to 1 and sets PrefabValue to 1.
        GameManager.gameManager.PlayerDataPool.KneadFaceData.EyeBrowId = 1;
        GameManager.gameManager.PlayerDataPool.KneadFaceData.EyeId = 1;
        GameManager.gameManager.PlayerDataPool.KneadFaceData.TattoId = 1;
        GameManager.gameManager.PlayerDataPool.KneadFaceData.PupilColor = 1;
        GameManager.gameManager.PlayerDataPool.KneadFaceData.LipId = 1;
        GameManager.gameManager.PlayerDataPool.KneadFaceData.HairId = 1;
        GameManager.gameManager.PlayerDataPool.KneadFaceData.PrefabValue = 1;

        // Default quality preferences are stored before the create request is sent, and the
        // loading background is preloaded afterwards.
        DefaultQualitySetting();
        CreatePlayer(name, number);
        LoadingWindow.PrelaodBgTex();
    }

	/// <summary>
	/// Tries up to 100 more names until UITool.CanUseName accepts one. If none passes, the last
	/// name tried is still put in the input.
	/// </summary>
	void NameRandomBtnOnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(21042, 1.0f);
		string name = RandomName();
		for (int i = 0; i < 100; i++)
		{
			if (UITool.CanUseName(name))
			{
				break;
			}
			name = RandomName();
		}

		m_NameInput.value = name;
	}

	/// <summary>
	/// Stores the device's default quality level and raises the matching selection flag; any
	/// unlisted level is treated as Low.
	/// </summary>
	void DefaultQualitySetting()
	{
		EGameQualitySetting defaultSetting = GameSettingManager.GetDefaultGameQualitySetting();
		PlayerPreferenceData.GameFrameQuality = (int)defaultSetting;

		switch (defaultSetting)
		{
			case EGameQualitySetting.Low:
				PlayerPreferenceData.SelectGameFrameQualityLow = true;
				break;
			case EGameQualitySetting.Medium:
				PlayerPreferenceData.SelectGameFrameQualityMiddle = true;
				break;
			case EGameQualitySetting.High:
				PlayerPreferenceData.SelectGameFrameQualityHigh = true;
				break;
			case EGameQualitySetting.VeryHigh:
				PlayerPreferenceData.SelectGameFrameQualityVeryHigh = true;
				break;
			default:
				PlayerPreferenceData.SelectGameFrameQualityLow = true;
				break;
		}
	}

	/// <summary>
	/// Reads the face data from a MeshControlHelper under the shown model, sending null when there
	/// is none, and passes it with the name to the network create request.
	/// </summary>
	void CreatePlayer(string username, int num)
	{
		SMDKneadFaceFinalData array = null;
		MeshControlHelper meshControlHelper = ComponentFactory.Inst.GetComponentInChildren<MeshControlHelper>(m_SelectRoleUILogic.Model, false, null);
		if (meshControlHelper != null)
		{
			array = meshControlHelper.GetKneadFaceData();
		}
		NetworkSystem.Instance.CreateRole(username, array);
	}

	/// <summary>
	/// Ignored during the 0.5 s debounce or when already awakened. go is the "Blood/BloodIcon"
	/// child, so its parent "Blood" is hidden and the role button's "UnBlood" child is reset to
	/// zero position and shown.
	/// </summary>
	public void OnBloodAwakenBtnClick(GameObject go)
	{
		if (Time.time < m_ClickTime)
        {
			return;
        }

		if (m_SelectRoleUILogic.IsBloodAwaken)
		{
			return;
		}

		m_BtnKeyDown = true;
		FB_CreatePlayer createPlayerGender = FB_CreatePlayerProvider.Instance.GetDataById(CurCreatePlayerId);
		if (createPlayerGender == null)
		{
			return;
		}

		m_SelectRoleUILogic.SetRoleBackground(CurCreatePlayerId, CurCreatePlayerId, null, true, true, () =>
		{
			// 开启/关闭UI
			FB_UISpecialHide fB_UISpeciaHide = FB_UISpecialHideProvider.Instance.GetDataById(createPlayerGender.UISpecialHideID);
			UISpecialHideManager.Instacne.CloseUIForCreateRole(fB_UISpeciaHide);

			m_SelectRoleUILogic.IsBloodAwaken = true;
			m_ClickTime = Time.time + 0.5f;

			if (createPlayerGender.BloodSoundID != -1)
			{
				PlayRoleSound(createPlayerGender.BloodSoundID);
			}

			// 关闭觉醒按钮
			Transform tran = go.transform.parent;
			if (tran != null)
			{
				tran.gameObject.SetActive(false);
			}

			// 打开normal按钮
			tran = go.transform.parent.parent.Find("UnBlood");
			if (tran != null)
			{
				tran.localPosition = Vector3.zero;
				tran.gameObject.SetActive(true);
			}
		});
	}

	/// <summary>
	/// Reverse of OnBloodAwakenBtnClick. Here go is the "UnBlood" child itself, so the sibling
	/// "Blood" is found through go's parent, shown, and go is hidden.
	/// </summary>
	public void OnNormalBtnClick(GameObject go)
	{
		if (Time.time < m_ClickTime)
		{
			return;
		}

		if (!m_SelectRoleUILogic.IsBloodAwaken)
		{
			return;
		}

		m_BtnKeyDown = true;
		FB_CreatePlayer createPlayerGender = FB_CreatePlayerProvider.Instance.GetDataById(CurCreatePlayerId);
		if (createPlayerGender == null)
		{
			return;
		}

		m_SelectRoleUILogic.SetRoleBackground(CurCreatePlayerId, CurCreatePlayerId, null, true, false, () =>
		{

			// 开启/关闭UI
			FB_UISpecialHide fB_UISpeciaHide = FB_UISpecialHideProvider.Instance.GetDataById(createPlayerGender.UISpecialHideID);
			UISpecialHideManager.Instacne.CloseUIForCreateRole(fB_UISpeciaHide);

			m_SelectRoleUILogic.IsBloodAwaken = false;
			m_ClickTime = Time.time + 0.5f;
			if (createPlayerGender.SoundID != -1)
			{
				PlayRoleSound(createPlayerGender.SoundID);
			}

			Transform tran = go.transform.parent.Find("Blood");
			if (tran != null)
			{
				tran.localPosition = Vector3.zero;
				tran.gameObject.SetActive(true);
			}
			go.SetActive(false);
		});
	}

	/// <summary>
	/// Last role voice started by PlayRoleSound, or -1 before any.
	/// </summary>
	private int PerSoundId = -1;
	/// <summary>
	/// Stops the previous voice first, so only one role voice plays at a time.
	/// </summary>
	private void PlayRoleSound(int nCurSoundId)
	{
		StopRoleSound();
        GameManager.gameManager.SoundManager.PlaySoundEffect(nCurSoundId, 1.0f);
        PerSoundId = nCurSoundId;
    }

    private void StopRoleSound()
	{
		if (PerSoundId != -1)
		{
            GameManager.gameManager.SoundManager.StopSoundEffect(PerSoundId);
        }
	}

	/// <summary>
	/// Puts every button back in its default look: clickable, no highlight, "MenPai" shown and both
	/// blood children hidden. SetHeighLight then marks the chosen button.
	/// </summary>
	void ClearHeighLight()
	{
		Transform tran = null;
		UIButton btn = null;
		for (int i = 0; i < m_LeftBtnList.Length; ++i)
		{
			Transform parent = m_LeftBtnList[i].transform;
			btn = parent.GetComponent<UIButton>();
			if (btn != null)
			{
				btn.isEnabled = true;
			}
			tran = parent.Find("HeighLight");
			if (tran != null)
			{
				tran.gameObject.SetActive(false);
			}
			tran = parent.Find("MenPai");
			if(tran != null)
            {
				tran.gameObject.SetActive(true);
            }
			tran = parent.Find("Blood");
			if (tran != null)
			{
				tran.gameObject.SetActive(false);
			}
			tran = parent.Find("UnBlood");
			if (tran != null)
			{
				tran.gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Disables the chosen button so it cannot be clicked again, shows its highlight and "Blood"
	/// child at zero position, and hides "UnBlood".
	/// </summary>
	void SetHeighLight(GameObject go)
	{
		UIButton btn = go.GetComponent<UIButton>();
		if(btn != null)
        {
			btn.isEnabled = false;
        }
		Transform tran = go.transform.Find("HeighLight");
		if(tran != null)
        {
			tran.gameObject.SetActive(true);
        }
		tran = go.transform.Find("Blood");
		if (tran != null)
		{
			tran.gameObject.SetActive(true);
			tran.localPosition = Vector3.zero;
		}
		tran = go.transform.Find("UnBlood");
		if (tran != null)
		{
			tran.gameObject.SetActive(false);
		}
	}

    void UpdateRoleChara(int nIndex)
	{
		for (int i = 0; i < m_RoleDesc.Length; ++i)
		{
			m_RoleDesc[i].SetActive(nIndex == i);
		}
	}

	///RandomName函数
	private string RandomSurnname()
	{
		string surnname = "";

		FB_RoleName fb_rolename = FB_RoleNameProvider.Instance.GetDataById(0);
		if (fb_rolename == null)
		{
			LogModule.ErrorLog("The NO.0 Data in Table RoleName is null !");
			return surnname;
		}
		int len = fb_rolename.SurnnameNum;
		int nIndex = UnityEngine.Random.Range(0, len);
		fb_rolename = FB_RoleNameProvider.Instance.GetDataById(nIndex);
		if (fb_rolename != null)
		{
			surnname = fb_rolename.Surnname;
		}

		return surnname;
	}

	/// <summary>
	/// Same pattern as RandomSurnname, using MaleNameNum and MaleName.
	/// </summary>
	private string RandomMaleName()
	{
		string maleName = "";

		FB_RoleName fb_rolename = FB_RoleNameProvider.Instance.GetDataById(0);
		if (fb_rolename == null)
		{
			LogModule.ErrorLog("The NO.0 Data in Table RoleName is null !");
			return maleName;
		}
		int len = fb_rolename.MaleNameNum;
		int nIndex = UnityEngine.Random.Range(0, len);
		fb_rolename = FB_RoleNameProvider.Instance.GetDataById(nIndex);
		if (fb_rolename != null)
		{
			maleName = fb_rolename.MaleName;
		}

		return maleName;
	}

	/// <summary>
	/// Same pattern as RandomSurnname, using FemaleNameNum and FemaleName.
	/// </summary>
	private string RandomFamaleName()
	{
		string famaleName = "";

		FB_RoleName fb_rolename = FB_RoleNameProvider.Instance.GetDataById(0);
		if (fb_rolename == null)
		{
			LogModule.ErrorLog("The NO.0 Data in Table RoleName is null !");
			return famaleName;
		}
		int len = fb_rolename.FemaleNameNum;
		int nIndex = UnityEngine.Random.Range(0, len);
		fb_rolename = FB_RoleNameProvider.Instance.GetDataById(nIndex);
		if (fb_rolename != null)
		{
			famaleName = fb_rolename.FemaleName;
		}

		return famaleName;
	}

	/// <summary>
	/// Same pattern as RandomSurnname, using PreSymbolNum and PreSymbol.
	/// </summary>
	private string RandomPreSymbol()
	{
		string preSymbol = "";

		FB_RoleName fb_rolename = FB_RoleNameProvider.Instance.GetDataById(0);
		if (fb_rolename == null)
		{
			LogModule.ErrorLog("The NO.0 Data in Table RoleName is null !");
			return preSymbol;
		}
		int len = fb_rolename.PreSymbolNum;
		int nIndex = UnityEngine.Random.Range(0, len);
		fb_rolename = FB_RoleNameProvider.Instance.GetDataById(nIndex);
		if (fb_rolename != null)
		{
			preSymbol = fb_rolename.PreSymbol;
		}
		return preSymbol;
	}

	/// <summary>
	/// Same pattern as RandomSurnname, using MidSymbolNum and MidSymbol.
	/// </summary>
	private string RandomMidSymbol()
	{
		string midSymbol = "";

		FB_RoleName fb_rolename = FB_RoleNameProvider.Instance.GetDataById(0);
		if (fb_rolename == null)
		{
			LogModule.ErrorLog("The NO.0 Data in Table RoleName is null !");
			return midSymbol;
		}
		int len = fb_rolename.MidSymbolNum;
		int nIndex = UnityEngine.Random.Range(0, len);
		fb_rolename = FB_RoleNameProvider.Instance.GetDataById(nIndex);
		if (fb_rolename != null)
		{
			midSymbol = fb_rolename.MidSymbol;
		}

		return midSymbol;
	}

	/// <summary>
	/// Same pattern as RandomSurnname, using PostSymbolNum and PostSymbol.
	/// </summary>
	private string RandomPostSymbol()
	{
		string postSymbol = "";

		FB_RoleName fb_rolename = FB_RoleNameProvider.Instance.GetDataById(0);
		if (fb_rolename == null)
		{
			LogModule.ErrorLog("The NO.0 Data in Table RoleName is null !");
			return postSymbol;
		}
		int len = fb_rolename.PostSymbolNum;
		int nIndex = UnityEngine.Random.Range(0, len);
		fb_rolename = FB_RoleNameProvider.Instance.GetDataById(nIndex);
		if (fb_rolename != null)
		{
			postSymbol = fb_rolename.PostSymbol;
		}

		return postSymbol;
	}

	/// <summary>
	/// Rows with Sex 2 get female given names; every other case, including a missing row, gets male
	/// ones. The result is surname followed by given name unless symbols are enabled.
	/// </summary>
	private string RandomName()
	{
		string returnName = "";

		string surnname = "";
		string name = "";
		string symbol = "";

		surnname = RandomSurnname();
		FB_CreatePlayer createPlayer = FB_CreatePlayerProvider.Instance.GetDataById(CurCreatePlayerId);
		if (createPlayer != null && createPlayer.Sex == 2)
		{
			name = RandomFamaleName();
		}
		else
		{
			name = RandomMaleName();
		}
		
		//暂时不插入符号
		if (m_IsInsetSymbol)
		{
			// The integer Range excludes 2, so symbolPos is 0 or 1.
			int symbolPos = UnityEngine.Random.Range(0, 2);
			switch (symbolPos)
			{
				case 0:
					symbol = RandomPreSymbol();
					returnName = symbol + surnname + name;
					break;
				case 1:
					symbol = RandomMidSymbol();
					returnName = surnname + symbol + name;
					break;
				case 2:
					symbol = RandomPostSymbol();
					returnName = surnname + name + symbol;
					break;
				default:
					returnName = surnname + name;
					break;
			}
		}
		else
		{
			returnName = surnname + name;
		}

		return returnName;
	}

	/// <summary>
	/// Runs once per timer tick. Any reset condition (countdown disabled, an inactive object, or a
	/// recent click) restores the default time and blanks the label. At 0 it creates the role
	/// itself and sets m_BtnKeyDown, so the next tick resets instead of repeating. With the default
	/// of 60, the label counts 60 down to 1, then shows 0 and enters.
	/// </summary>
	private void CountDown(object o)
	{
		if (CanTimeDwon == 1 || m_CurTime <= -1
			|| !gameObject.activeSelf || m_BtnKeyDown)
		{
			if (m_BtnKeyDown) m_BtnKeyDown = false;
			if (m_CurTime != m_DefalutTime)
            {
				m_CurTime = m_DefalutTime;
				m_CDTimeLab.text = "";
			}			
			return;
		}

		if(m_CurTime <= 0)
        {
			m_CDTimeLab.text = StrDictionary.GetClientDictionaryString(30633, 0);
			OnEnterBtnOnClick();
			m_BtnKeyDown = true;
			GameManager.gameManager.IsAutoCreateRole = true;
			return;
		}

		m_CDTimeLab.text = StrDictionary.GetClientDictionaryString(30633, m_CurTime);
		m_CurTime--;
	}

	/// <summary>
	/// Handles the same-name event, which OnEnterBtnOnClick also fires on each local rejection. It
	/// rerolls the name and, when config 40104 exists, gives the countdown 3 seconds. The timer is
	/// recreated if it was removed.
	/// </summary>
	private void OnCreateRoleSameName()
    {
		NameRandomBtnOnClick();
		if (FB_ClientConfigProvider.Instance.GetDataById(40104) != null)
		{
			m_CurTime = 3;
		}

		RestTimer();
	}

}
