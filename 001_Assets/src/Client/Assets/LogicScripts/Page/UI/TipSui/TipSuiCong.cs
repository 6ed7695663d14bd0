/*
 * Shows a popup tip for the player's current tip item, with its name, icon, cleaned-up
 * description, acquisition-path text and a list of skill rows. Awake maps the prefab's attribute
 * list to widgets and creates a per-frame update timer. InitItem plays a scale-in tween, reads the
 * item and its linked table rows, fills the widgets, then calls UpdateSize to stack the sections
 * and place the popup beside a given point. Update runs CheckToClose, which closes the UI when a
 * click or new touch lands outside the popup's background and the item control that opened it.
 */
using System;
using System.Collections.Generic;
using Games.Item;
using hotfix.FB;
using Shark;
using UnityEngine;

public class TipSuiCong : ComponentBase
{
	private UILabel m_SuiCongName;

	private UIItemCtrl m_SuiCongCtrl;

	private UILabel m_ItemDesc;

	private UILabel m_GetPath;

	private GameObject m_Skill;

	private GameObject m_SkillRoot;

	private Transform m_SkillRootTr;

	private UISprite m_QualityBg;

	private UIWidget m_AnchorWidget;

	private Transform m_AnchorWidgetTr;

	private CItem m_SelectItem;

	private GameObject m_ButtonGo;

	private UIItemCtrl m_ItemCtrl;

	public override void Awake()
	{
		this.SetAttributes();
		base.CreateUpdateTimer(UpdateTimerType.FRAME);
	}

	private void SetAttributes()
	{
		AttributeList attrList = this.GetAttrList();
		// The indices 0 to 7 are bound by position to the prefab's attribute list, so reordering
		// that list in the prefab rebinds every field below.
		this.m_SuiCongName = attrList.m_lstGameObj[0].GetComponent<UILabel>();
		this.m_SuiCongCtrl = this.CheckAndAddComp<UIItemCtrl>(attrList.m_lstGameObj[1], true, null);
		this.m_ItemDesc = attrList.m_lstGameObj[2].GetComponent<UILabel>();
		this.m_GetPath = attrList.m_lstGameObj[3].GetComponent<UILabel>();
		this.m_Skill = attrList.m_lstGameObj[4];
		this.m_SkillRoot = attrList.m_lstGameObj[5];
		this.m_SkillRootTr = this.m_SkillRoot.transform;
		this.m_QualityBg = attrList.m_lstGameObj[6].GetComponent<UISprite>();
		this.m_AnchorWidget = attrList.m_lstGameObj[7].GetComponent<UIWidget>();
		this.m_AnchorWidgetTr = this.m_AnchorWidget.transform;
	}

	public override void Update()
	{
		this.CheckToClose();
	}

	/// <summary>
	/// The pivot is set on the side nearest the anchor point and the children are shifted by half
	/// the width, so the scale tween grows outward from that edge. For example, a width of 400 puts
	/// the children at x=200 for the right side and x=-200 for the left; because of integer
	/// division, a width of 401 also gives 200.
	/// </summary>
	private void ScaleEffect(bool bIsRight)
	{
		if (this.m_AnchorWidget != null)
		{
			if (bIsRight)
			{
				this.m_AnchorWidget.pivot = UIWidget.Pivot.TopLeft;
				for (int i = 0; i < this.m_AnchorWidgetTr.childCount; i++)
				{
					this.m_AnchorWidgetTr.GetChild(i).localPosition = new Vector3((float)(this.m_AnchorWidget.width / 2), 0f, 0f);
				}
			}
			else
			{
				this.m_AnchorWidget.pivot = UIWidget.Pivot.TopRight;
				for (int j = 0; j < this.m_AnchorWidgetTr.childCount; j++)
				{
					this.m_AnchorWidgetTr.GetChild(j).localPosition = new Vector3((float)(-this.m_AnchorWidget.width / 2), 0f, 0f);
				}
			}
			// An existing TweenScale is reused, so repeated calls reconfigure one tweener instead
			// of stacking several.
			TweenScale tweenScale = this.m_AnchorWidget.gameObject.GetComponent<TweenScale>();
			if (tweenScale == null)
			{
				tweenScale = this.m_AnchorWidget.gameObject.AddComponent<TweenScale>();
			}
			tweenScale.from = Vector3.zero;
			tweenScale.to = new Vector3(1f, 1f, 1f);
			tweenScale.style = UITweener.Style.Once;
			tweenScale.duration = 0.25f;
			tweenScale.delay = 0f;
			// The tween ignores time scale, so it still plays while the game's time scale is zero.
			tweenScale.ignoreTimeScale = true;
			tweenScale.animationCurve = new AnimationCurve(new Keyframe[]
			{
				new Keyframe(0f, 0.001708984f, 2.513753f, 2.513753f),
				new Keyframe(0.25f, 0.65f, 2.32096f, 1.031073f),
				new Keyframe(1f, 1f, 0.09053117f, 0.09053117f)
			});
		}
	}

	public void InitItem(Vector3 vPos, bool bIsRight)
	{
		this.ScaleEffect(bIsRight);
		this.m_SelectItem = GameManager.gameManager.PlayerDataPool.TipItem;
		// The common item row's UseParamSec is used as the id of the unit row. If that row is
		// missing, the method returns before any widget is filled, so the labels keep whatever
		// they showed before.
		FB_StarSoulUnitBase suiCongTab = FB_StarSoulUnitBaseProvider.Instance.GetDataById(this.m_SelectItem.GetCommonItemTab.UseParamSec);
		if (suiCongTab == null)
		{
			LogModule.ErrorLog("vSuiCongTab Is Null!", new object[0]);
			return;
		}
		// The control that opened the tip is remembered so that CheckToClose does not close the
		// popup when that control is clicked.
		this.m_ItemCtrl = GameManager.gameManager.PlayerDataPool.ItemCtrl;
		if (this.m_ItemCtrl != null)
		{
			this.m_ButtonGo = this.m_ItemCtrl.gameObject;
		}
		else
		{
			this.m_ButtonGo = null;
		}
		this.m_SuiCongName.text = suiCongTab.Name;
		this.m_SuiCongCtrl.ChangeItem(this.m_SelectItem);
		this.m_ItemDesc.text = this.GetPopItemSummaryContent(this.m_SelectItem.GetCommonItemTab);
		FB_GetPathInfo getPathInfo = FB_GetPathInfoProvider.Instance.GetDataById(this.m_SelectItem.GetCommonItemTab.GetPathID);
		// When the item has no path row, m_GetPath keeps its previous text.
		if (getPathInfo != null)
		{
			this.m_GetPath.text = StrDictionary.GetClientDictionaryString(getPathInfo.NoPathID, new object[0]);
		}
		this.InitSkill(suiCongTab);
		this.UpdateSize(vPos, bIsRight);
	}

	private string GetPopItemSummaryContent(FB_CommonItem select_item)
	{
		// Replaces one colour tag with a lighter grey, and turns both "#r" and a literal
		// backslash-n into real line breaks.
		return select_item.Tips.Replace("[43596b]", "[C4C4C4]").Replace("#r", "\n").Replace("\\n", "\n");
	}

	private void InitSkill(FB_StarSoulUnitBase vSuiCongTab)
	{
		// Each list entry maps by index to a child of the skill root, which needs at least that
		// many children. An entry of -1 hides its row. Rows beyond the list length are not
		// touched.
		List<int> listInt = FBTools.GetListInt(new FBTools.DelegateGetListValue(vSuiCongTab.GetSkillList), vSuiCongTab.SkillListLength);
		for (int i = 0; i < listInt.Count; i++)
		{
			GameObject skillGo = this.m_SkillRootTr.GetChild(i).gameObject;
			if (listInt[i] != -1)
			{
				skillGo.SetActive(true);
				FB_StarSoulSkill starSoulSkill = FB_StarSoulSkillProvider.Instance.GetDataById(listInt[i]);
				if (starSoulSkill != null)
				{
					FB_PassiveSkillBase passiveSkill = FB_PassiveSkillBaseProvider.Instance.GetDataById(starSoulSkill.PassiveSkillId);
					if (passiveSkill != null)
					{
						UIManager.SetSkillIcon(skillGo.transform.transform.Find("Icon").GetComponent<UISprite>(), passiveSkill.Icon, 0);
						skillGo.transform.transform.Find("Name").GetComponent<UILabel>().text = passiveSkill.Name;
						skillGo.transform.transform.Find("SkillDesc").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(passiveSkill.SkillDescId, new object[0]);
					}
				}
			}
			else
			{
				skillGo.SetActive(false);
			}
		}
	}

	public void UpdateSize(Vector3 pos, bool bIsRight)
	{
		// The sections are stacked downward with 25-unit gaps. For a description height of 100,
		// the path label goes to y=-125; with a path height of 30, the skill block goes to y=-180.
		int offsetY = this.m_ItemDesc.height + 25;
		this.m_GetPath.transform.localPosition = new Vector3(0f, (float)(-(float)offsetY), 0f);
		offsetY += this.m_GetPath.height + 25;
		this.m_Skill.transform.localPosition = new Vector3(0f, (float)(-(float)offsetY), 0f);
		// Each active row places the next row below itself. The row height is the description
		// label's height divided by 25 and multiplied by 42.5, with a minimum of 115. A height of
		// 75 gives 127.5; a height of 50 gives 85, which is raised to 115 and shows Line instead
		// of TopSplitLine. An inactive row does not move the row after it.
		for (int i = 0; i < this.m_SkillRootTr.childCount - 1; i++)
		{
			GameObject skillGo = this.m_SkillRootTr.GetChild(i).gameObject;
			GameObject nextSkillGo = this.m_SkillRootTr.GetChild(i + 1).gameObject;
			if (skillGo.activeSelf)
			{
				float skillHeight = skillGo.transform.transform.Find("SkillDesc").GetComponent<UILabel>().height / 25f * 42.5f;
				if (skillHeight < 115f)
				{
					skillHeight = 115f;
					skillGo.transform.transform.Find("Line").gameObject.SetActive(true);
					skillGo.transform.transform.Find("TopSplitLine").gameObject.SetActive(false);
				}
				else
				{
					skillGo.transform.transform.Find("Line").gameObject.SetActive(false);
					skillGo.transform.transform.Find("TopSplitLine").gameObject.SetActive(true);
				}
				nextSkillGo.transform.localPosition = new Vector3(0f, skillGo.transform.localPosition.y - skillHeight, 0f);
			}
		}
		// The background height is fixed and does not follow the stacked content height.
		int bgHeight = 514;
		int width = base.transform.GetChild(0).GetChild(0).GetComponent<UISprite>().width;
		UISprite bgSprite = base.transform.GetChild(0).GetChild(0).GetComponent<UISprite>();
		// Shifts the popup by half the background width toward the chosen side, so its near edge
		// sits at the requested point.
		if (bIsRight)
		{
			pos.x += (float)(width / 2);
		}
		else
		{
			pos.x -= (float)(width / 2);
		}
		bgSprite.height = bgHeight;
		UIRoot uiroot = UIRoot.list[0];
		if (uiroot == null)
		{
			LogModule.ErrorLog("UIRoot is null !", new object[0]);
		}
		// Keeps the popup's bottom on screen. With manualHeight 720, halfScreenHeight is 360; a
		// pos.y of 100 gives 460, which is below 514, so pos.y becomes 154.
		float halfScreenHeight = (float)(uiroot.manualHeight / 2);
		if (pos.y + halfScreenHeight < (float)bgSprite.height)
		{
			pos.y = (float)bgSprite.height - halfScreenHeight;
		}
		base.transform.localPosition = pos;
	}

	public void CheckToClose()
	{
		// Editor and standalone builds use the left mouse button; other platforms use touches.
		if (EnvUtils.IsUnity_Editor() || EnvUtils.IsUNITY_STANDALONE())
		{
			if (Input.GetMouseButtonDown(0))
			{
				bool shouldClose = true;
				Vector3 mousePosition = Input.mousePosition;
				// Every collider under the pointer is checked. A hit on the background sprite or
				// on the opening control keeps the popup open.
				RaycastHit[] hits = Physics.RaycastAll(UICamera.mainCamera.ScreenPointToRay(mousePosition));
				for (int i = 0; i < hits.Length; i++)
				{
					RaycastHit raycastHit = hits[i];
					if (raycastHit.collider.gameObject == base.transform.GetChild(0).GetChild(0).gameObject)
					{
						shouldClose = false;
						break;
					}
					if (this.m_ButtonGo != null && raycastHit.collider.gameObject == this.m_ButtonGo)
					{
						shouldClose = false;
						break;
					}
				}
				if (shouldClose)
				{
					this.ClosePopItemUI();
				}
			}
		}
		else if (Input.touchCount > 0)
		{
			bool shouldCloseByTouch = true;
			for (int j = 0; j < Input.touchCount; j++)
			{
				Touch touch = Input.GetTouch(j);
				// A touch that is Moved, Ended or Stationary keeps the popup open for this frame.
				// The popup closes only when every touch is Began or Canceled and none of them
				// hits the popup or the control.
				if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Stationary)
				{
					shouldCloseByTouch = false;
					break;
				}
				RaycastHit[] hits = Physics.RaycastAll(UICamera.mainCamera.ScreenPointToRay(touch.position));
				for (int i = 0; i < hits.Length; i++)
				{
					RaycastHit raycastHit2 = hits[i];
					if (raycastHit2.collider.gameObject == base.transform.GetChild(0).GetChild(0).gameObject)
					{
						shouldCloseByTouch = false;
						break;
					}
					if (this.m_ButtonGo != null && raycastHit2.collider.gameObject == this.m_ButtonGo)
					{
						shouldCloseByTouch = false;
						break;
					}
				}
				if (!shouldCloseByTouch)
				{
					break;
				}
			}
			if (shouldCloseByTouch)
			{
				this.ClosePopItemUI();
			}
		}
	}

	public void ClosePopItemUI()
	{
		UIManager.CloseUI(284, true, false, null, new object[0]);
	}
}
