using System;
using System.Collections.Generic;
using Shark;
using UnityEngine;

// The role list, on the root of the select/create UI (UIInfo.SelCharCreateSelectRoot), opened by GCCharListHandler
// with the account's roles on this server. Each role slot shows the role's name, level and class; a click on a slot
// picks that role, "enter" logs it in (NetworkSystem.SelectRole -> CG_SelectChar), "create" opens the create-role
// panel (CreateRoleUILogic), which is also shown at once when the account has no role.
// It also holds the role model on show (Model), which the create-role and knead-face panels turn and dress:
// SetRoleBackground shows the model of a FB_CreatePlayer entry.
//
// View: m_lstGameObj[0] the select panel, [1] the create panel (CreateRoleUILogic), [2] the root the models hang
// under, [3...] the role slots (children "Name", "Level", "MenPai" labels and "Selected"); m_lstUIButton[0] enter,
// [1] create (the slots end at the first empty entry: the root is also the camera, RotateSelectRoleCamera reads [10]); the child "MessageTips" shows the floating tips.
public class SelectRoleUILogic : ComponentBase
{
	// Set while a create or select request is on its way, so that the buttons don't send it twice.
	public static bool ButtonLocked;

	// The loading picture of the first scene load after a role is chosen (LoadingWindow), before the scene is known.
	public static string FakeLoadingPath = "Texture/Loading/Loading_Fake";

	// The model on show and how fast a drag turns it (RotateSelectRoleCamera, KneadFaceUILogic).
	public GameObject Model;
	public float Speed = 20f;
	public bool IsBloodAwaken;
	public bool bPlayingAnim;

	const int FirstSlot = 3;

	GameObject m_SelectPanel;
	GameObject m_CreatePanel;
	GameObject m_ModelRoot;
	readonly List<GameObject> m_Slots = new List<GameObject>();
	readonly Dictionary<int, GameObject> m_Models = new Dictionary<int, GameObject>();
	List<CharListUnit> m_Roles = new List<CharListUnit>();
	int m_CurIndex = -1;
	int m_FaceTimer = -1;

	public static void LockButton()
	{
		ButtonLocked = true;
	}

	public override void Awake()
	{
		AttributeList attrList = GetAttrList();
		m_SelectPanel = attrList.m_lstGameObj[0];
		m_CreatePanel = attrList.m_lstGameObj[1];
		m_ModelRoot = attrList.m_lstGameObj[2];
		for (int i = FirstSlot; i < attrList.m_lstGameObj.Count && attrList.m_lstGameObj[i] != null; i++)
		{
			GameObject slot = attrList.m_lstGameObj[i];
			m_Slots.Add(slot);
			UIEventListener.Get(slot).onClick = OnRoleSlotClick;
		}
		attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnEnterBtnClick));
		attrList.m_lstUIButton[1].onClick.Add(new EventDelegate(OnCreateBtnClick));
		CEventManager.Instance.RegisterEvent<bool, int, KneadFaceDataType>(EEventType.Event_ChangeClothing, OnChangeClothing);
		// the floating tips of the select and create panels (a refused name ...), as the login UI holds its own
		CheckAndAddComp<MessageTips>(transform.Find("MessageTips").gameObject);
		ButtonLocked = false;
	}

	public void InitByCharList(List<CharListUnit> roles)
	{
		m_Roles = roles ?? new List<CharListUnit>();
		ButtonLocked = false;
		if (m_Roles.Count == 0)
		{
			ShowCreatePanel();
			return;
		}
		m_SelectPanel.SetActive(true);
		m_CreatePanel.SetActive(false);
		int selected = 0;
		for (int i = 0; i < m_Slots.Count; i++)
		{
			GameObject slot = m_Slots[i];
			if (i >= m_Roles.Count)
			{
				slot.SetActive(false);
				continue;
			}
			CharListUnit role = m_Roles[i];
			slot.SetActive(true);
			SetLabel(slot, "Name", role.CharName);
			SetLabel(slot, "Level", role.CharLvl.ToString());
			SetLabel(slot, "MenPai", GetMenPaiName(role));
			if (role.CharGuid == GfxPlayerPrefsData.CurGuid)
			{
				selected = i;
			}
		}
		SelectRole(Math.Min(selected, m_Slots.Count - 1));
	}

	static void SetLabel(GameObject slot, string child, string text)
	{
		Transform tf = slot.transform.Find(child);
		if (tf == null)
		{
			return;
		}
		UILabel label = tf.GetComponent<UILabel>();
		if (label != null)
		{
			label.text = text;
		}
	}

	static string GetMenPaiName(CharListUnit role)
	{
		FB_ChangeJobBase job = FB_ChangeJobBaseProvider.Instance.GetDataById(role.CharMenPai + role.ChangeJobLevel);
		return job != null ? job.MenPaiName : string.Empty;
	}

	// The FB_CreatePlayer entry of a role: the one of its class and sex.
	static FB_CreatePlayer GetCreatePlayer(CharListUnit role)
	{
		foreach (FB_CreatePlayer createPlayer in FB_CreatePlayerProvider.Instance.ListData)
		{
			if (createPlayer.MenPai == role.CharMenPai && createPlayer.Sex == role.CharSex)
			{
				return createPlayer;
			}
		}
		return null;
	}

	void OnRoleSlotClick(GameObject go)
	{
		int index = m_Slots.IndexOf(go);
		if (index >= 0 && index < m_Roles.Count)
		{
			SelectRole(index);
		}
	}

	void SelectRole(int index)
	{
		m_CurIndex = index;
		for (int i = 0; i < m_Slots.Count; i++)
		{
			Transform selected = m_Slots[i].transform.Find("Selected");
			if (selected != null)
			{
				selected.gameObject.SetActive(i == index);
			}
		}
		FB_CreatePlayer createPlayer = GetCreatePlayer(m_Roles[index]);
		if (createPlayer != null)
		{
			SetRoleBackground(createPlayer.ID, createPlayer.ID, m_Roles[index].KneadFaceFinalData, true);
		}
	}

	void OnEnterBtnClick()
	{
		if (ButtonLocked || m_CurIndex < 0 || m_CurIndex >= m_Roles.Count)
		{
			return;
		}
		CharListUnit role = m_Roles[m_CurIndex];
		LockButton();
		NetworkSystem.Instance.SelectRole(role.CharName, role.CharGuid, role.CharLvl);
	}

	void OnCreateBtnClick()
	{
		if (ButtonLocked)
		{
			return;
		}
		ShowCreatePanel();
	}

	void ShowCreatePanel()
	{
		m_SelectPanel.SetActive(false);
		m_CreatePanel.SetActive(true);
		CheckAndAddComp<CreateRoleUILogic>(m_CreatePanel);
	}

	// Shows (or hides) the model of the FB_CreatePlayer entry createPlayerId, dressed with faceData when given (the
	// role's face becomes the knead-face data, KneadFaceData.ChangeMeshData);
	// the model shown becomes Model. onShown runs once it is up. Only the one shown stays active.
	public void SetRoleBackground(int createPlayerId, int backgroundId, SMDKneadFaceFinalData faceData, bool show, bool playAnim = false, Action onShown = null)
	{
		FB_CreatePlayer createPlayer = FB_CreatePlayerProvider.Instance.GetDataById(createPlayerId);
		if (createPlayer == null)
		{
			return;
		}
		GameObject model = GetModel(createPlayer);
		if (!show)
		{
			if (model != null)
			{
				model.SetActive(false);
			}
			return;
		}
		foreach (GameObject other in m_Models.Values)
		{
			other.SetActive(other == model);
		}
		Model = model;
		if (faceData != null)
		{
			GameManager.gameManager.PlayerDataPool.KneadFaceData.ChangeMeshData(faceData);
		}
		bPlayingAnim = false;
		if (onShown != null)
		{
			onShown();
		}
	}

	public override void OnDestroy()
	{
		CEventManager.Instance.UnRegisterEvent<bool, int, KneadFaceDataType>(EEventType.Event_ChangeClothing, OnChangeClothing);
		base.OnDestroy();
	}

	// A face preset put on the model (the face panel's preset, KneadFaceSelectItemCtr): the blank model has no face
	// model to load, so once the model on show is up (its MeshControlHelper, which dresses it, enabled) the face panel
	// hears that the face model is loaded and fills its face, hair and make-up tabs from the preset
	// (KneadFaceUILogic.SetPrefab).
	void OnChangeClothing(bool show, int modelId, KneadFaceDataType type)
	{
		if (type != KneadFaceDataType.Face || m_FaceTimer >= 0)
		{
			return;
		}
		m_FaceTimer = CreateAndAddTimer(0f, 0f, -1, o =>
		{
			if (Model == null || ComponentFactory.Inst.GetComponentInChildren<MeshControlHelper>(Model) != null)
			{
				RemoveTimer(m_FaceTimer);
				m_FaceTimer = -1;
				CEventManager.Instance.FireEvent(EEventType.Event_LoadedFaceModel);
			}
		});
	}

	// The model of a FB_CreatePlayer entry (FB_CharModel's ResPath), loaded once under the model root.
	GameObject GetModel(FB_CreatePlayer createPlayer)
	{
		GameObject model;
		if (m_Models.TryGetValue(createPlayer.ID, out model))
		{
			return model;
		}
		FB_CharModel charModel = FB_CharModelProvider.Instance.GetDataById(createPlayer.CharModelID);
		if (charModel == null)
		{
			return null;
		}
		GameObject prefab = Resources.Load<GameObject>(charModel.ResPath);
		model = prefab != null ? (GameObject)UnityEngine.Object.Instantiate(prefab, m_ModelRoot.transform) : new GameObject(charModel.ResPath);
		model.transform.SetParent(m_ModelRoot.transform, false);
		model.SetActive(false);
		m_Models[createPlayer.ID] = model;
		return model;
	}

	// Turns the model on show as the player drags across it.
	public void RotateModelMove(Vector3 delta)
	{
		if (Model == null || bPlayingAnim)
		{
			return;
		}
		Model.transform.Rotate(0f, -delta.x * Speed * Time.deltaTime, 0f);
	}
}
