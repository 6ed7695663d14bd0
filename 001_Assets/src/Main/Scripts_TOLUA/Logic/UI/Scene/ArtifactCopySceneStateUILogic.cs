/*
 * Runs the stage panel of an artifact copy scene: it shows the artifact's title and first passive
 * skill and renders its fake model into a texture. It then docks that texture under FakeObjParent
 * at 0.65 scale. On the first enable, guarded by ArtifactData.IsFirstEnter, it loads the artifact
 * named by the first copy scene user param and sets up group points and the model. Later enables
 * only re-dock the texture. Docking starts auto combat and sets isTweenPositionEnd, which stops
 * OnModelDisappear from showing its effect.
 */
using System;
using System.Collections.Generic;
using Enums;
using Games.FakeObject;
using Games.GlobeDefine;
using Shark;
using UnityEngine;

internal class ArtifactCopySceneStateUILogic : ComponentBase
{
	private ArtifactData ArtifactData
	{
		get
		{
			return GameManager.gameManager.PlayerDataPool.ArtifactData;
		}
	}

	public override void Awake()
	{
		this.Mask = this.transform.Find("BG/Panel/Fakeroot/Mask").gameObject;
		this.FakeObjEffect = this.transform.Find("BG/IconBg/EffectRoot01").gameObject;
		AttributeList attrList = base.GetAttrList();
		List<GameObject> lstGameObj = attrList.m_lstGameObj;
		this.Title = lstGameObj[0].GetComponent<UILabel>();
		this.SkillName = lstGameObj[1].GetComponent<UILabel>();
		this.SkillIcon = lstGameObj[2].GetComponent<UISprite>();
		this.FakeObjRoot = lstGameObj[3].transform;
		this.FakeObjParent = lstGameObj[4].transform;
		this.FakeTexture = lstGameObj[5].GetComponent<UITexture>();
		this.MoveRoot = lstGameObj[6].transform;
		this.Mask = lstGameObj[7];
		this.EffectPrefab = lstGameObj[8];
		this.EffectRoot = lstGameObj[9].transform;
		this.FakeObjEffect = lstGameObj[10];
		// The skill icon's own GameObject goes to the click handler, and ResetSkill sets its name
		// to the skill id.
		attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(new EventDelegate.CallbackWithGO(this.OnSkillBtnClick), this.SkillIcon.gameObject));
		this.PositionTween = this.MoveRoot.GetComponent<TweenPosition>();
		this.ScaleTween = this.FakeTexture.gameObject.GetComponent<TweenScale>();
		// Awake calls OnEnable itself, so the first refresh runs as soon as the references are
		// bound.
		this.OnEnable();
	}

	public override void OnEnable()
	{
		// The flag is cleared right after the first setup attempt, even if that attempt returned
		// early.
		if (this.ArtifactData.IsFirstEnter)
		{
			this.UpdateCopySceneStage(true);
			this.ArtifactData.IsFirstEnter = false;
		}
		else
		{
			this.OnFirstShowPanelDisappear();
			// On later enables the scale tween runs from 1.6 down to the docked 0.65.
			this.ScaleTween.from = Vector3.one * 1.6f;
			this.ScaleTween.to = Vector3.one * 0.65f;
		}
		// Any effect left over from OnModelDisappear is hidden on every enable.
		if (this.EffectGo != null)
		{
			this.EffectGo.SetActive(false);
		}
	}

	public override void OnDisable()
	{
		// In scene 1350, disabling keeps the model and the id.
		if (GameManager.gameManager.RunningScene == 1350)
		{
			return;
		}
		// Cleanup runs only while IsFirstEnter is still set.
		if (this.ArtifactData.IsFirstEnter)
		{
			if (this.FakeObj != null)
			{
				this.FakeObj.HideFakeObj(true);
				this.FakeObj.CleanUp();
			}
			this.m_Id = -1;
		}
	}

	public override void OnDestroy()
	{
		this.OnDisable();
	}

	public void OnFirstShowPanelDisappear()
	{
		this.FakeTexture.gameObject.SetActive(true);
		// FakeObjParent is not FakeObjRoot, so SetParent leaves the scale alone and the next line
		// sets it to 0.65.
		this.SetParent(this.FakeTexture.transform, this.FakeObjParent);
		this.FakeTexture.transform.localScale = new Vector3(0.65f, 0.65f, 1f);
		this.PositionTween.enabled = false;
		this.FakeObjEffect.SetActive(true);
		this.Mask.SetActive(false);
		GameManager.gameManager.SoundManager.PlaySoundEffect(22009, 1f);
		Singleton<ObjManager>.Instance.MainPlayer.EnterAutoCombat();
		this.isTweenPositionEnd = true;
	}

	public void OnModelDisappear()
	{
		// Once the panel is docked, the effect is no longer shown.
		if (this.isTweenPositionEnd)
		{
			return;
		}
		if (this.EffectGo != null)
		{
			this.EffectGo.SetActive(true);
		}
		else
		{
			// The effect is instantiated once under EffectRoot and then reused by toggling it.
			this.EffectGo = UnityEngine.Object.Instantiate<GameObject>(this.EffectPrefab, this.EffectRoot);
		}
		this.FakeTexture.gameObject.SetActive(false);
	}

	public void OnSkillBtnClick(GameObject go)
	{
		int skillId = -1;
		if (!int.TryParse(go.name, out skillId))
		{
			return;
		}
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
		Vector3 position = go.transform.position;
		// Converts the icon's world position into the local space of the first UIRoot, where the
		// tip is placed.
		Vector3 pos = UIRoot.list[0].transform.InverseTransformPoint(position);
		Singleton<TipsManager>.Instance.ShowCommonSkillTips(SkillTipType.PassiveSkill, pos, skillId, -1, 1, false, string.Empty);
	}

	private void UpdateCopySceneStage(bool isInit)
	{
		this.m_Id = -1;
		// Only the first user param is read. With none, m_Id stays -1 and the method stops.
		if (GameManager.gameManager.PlayerDataPool.CopySceneUserParam.Count > 0)
		{
			this.m_Id = GameManager.gameManager.PlayerDataPool.CopySceneUserParam[0];
		}
		if (this.m_Id <= 0)
		{
			return;
		}
		FB_ArtifactBase artifactData = FB_ArtifactBaseProvider.Instance.GetDataById(this.m_Id);
		if (artifactData == null)
		{
			return;
		}
		UIManager.SetLabel(this.Title, artifactData.GetpathName);
		this.ResetSkill(this.m_Id);
		FB_SceneGroupPoint groupPointData = FB_SceneGroupPointProvider.Instance.GetDataById(artifactData.SceneGroupPointId);
		if (groupPointData != null)
		{
			GameManager.gameManager.GroupPointsManager.InitGroupPoint(groupPointData.GroupPointID, groupPointData.Id, 0f, 0f, -1, false);
		}
		// The texture shows whatever the fake-object camera renders into its target texture.
		this.FakeTexture.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;
		// An existing fake object is shown again rather than rebuilt. Building a new one also sets
		// the camera's field of view to 60.
		if (this.FakeObj.FakeObjectById != null)
		{
			this.FakeObj.ShowFakeObj();
		}
		else
		{
			this.FakeObj.initFakeObject(artifactData.FakeobjID, GameManager.gameManager.ActiveScene.FakeObjTrans, GameDefine_Globe.EFakeObjType.MainPlayer, -1, -1, -1, -1, -1, -1, -1, EFakeObjActivityAvatarType.Type_UIShow, null, null, -1, -1);
			GameManager.gameManager.ActiveScene.FakeObjCam.fieldOfView = 60f;
		}
		this.FakeTexture.gameObject.SetActive(true);
		this.OnFirstShowPanelDisappear();
	}

	private void ResetSkill(int nId)
	{
		FB_ArtifactBase artifactData = FB_ArtifactBaseProvider.Instance.GetDataById(nId);
		if (artifactData == null)
		{
			return;
		}
		FB_PassiveSkillBase skillData = FB_PassiveSkillBaseProvider.Instance.GetDataById(artifactData.GetPassiveSkillList(0));
		if (skillData == null)
		{
			return;
		}
		UIManager.SetLabel(this.SkillName, skillData.Name);
		UIManager.SetSkillIcon(this.SkillIcon, skillData.Icon, 0);
		this.SkillIcon.name = skillData.ID.ToString();
	}

	private void SetParent(Transform child, Transform parent)
	{
		// Local position and rotation are zeroed. Scale is reset to one only when the new parent
		// has FakeObjRoot's name.
		child.parent = parent;
		child.localPosition = Vector3.zero;
		child.localRotation = Quaternion.Euler(0f, 0f, 0f);
		if (parent.name.Equals(this.FakeObjRoot.name))
		{
			child.localScale = Vector3.one;
		}
		// If the object was active, this runs its components' OnDisable and then OnEnable after
		// the move.
		child.gameObject.SetActive(false);
		child.gameObject.SetActive(true);
	}

	private void OnHideFakeObj()
	{
		if (this.FakeObj != null)
		{
			this.FakeObj.ShowFakeObj();
		}
	}

	private UILabel Title;

	private UILabel SkillName;

	private UISprite SkillIcon;

	private Transform FakeObjRoot;

	private Transform FakeObjParent;

	private UITexture FakeTexture;

	private Games.FakeObject.FakeObject FakeObj = new Games.FakeObject.FakeObject();

	private TweenScale ScaleTween;

	private TweenPosition PositionTween;

	private Transform MoveRoot;

	private GameObject Mask;

	private GameObject EffectPrefab;

	private Transform EffectRoot;

	private GameObject FakeObjEffect;

	private GameObject EffectGo;

	private bool isTweenPositionEnd;

	private int m_Id = -1;
}
