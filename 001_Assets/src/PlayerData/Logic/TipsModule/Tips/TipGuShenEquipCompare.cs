/*
 * Hosts two `TipGuShenEquip` panels for side-by-side comparison, bound from the prefab's attribute
 * list, plus a close button. `InitCompare` replays a scale-up tween, then fills both panels
 * through `Init_Compare`.
 */
using System.Collections.Generic;
using Shark;
using UnityEngine;

public class TipGuShenEquipCompare : ComponentBase
{
	private TipGuShenEquip m_MyEquip_Left;

	private TipGuShenEquip m_MyEquip_Right;

	private UIWidget m_AnchorWidget;

	public override void Awake()
	{
		InitInspector();
	}

	private void InitInspector()
	{
		AttributeList attrList = GetAttrList();
		List<GameObject> m_lstGameObj = attrList.m_lstGameObj;
		List<UIButton> m_lstUIButton = attrList.m_lstUIButton;
		m_MyEquip_Left = CheckAndAddComp<TipGuShenEquip>(m_lstGameObj[0]);
		m_MyEquip_Right = CheckAndAddComp<TipGuShenEquip>(m_lstGameObj[1]);
		m_AnchorWidget = m_lstGameObj[2].GetComponent<UIWidget>();
		m_lstUIButton[0].onClick.Add(new EventDelegate(CloseUIBtnOnClick));
	}

	private void ScaleEffect()
	{
		if (!(m_AnchorWidget != null))
		{
			return;
		}
		TweenScale tweenScale = m_AnchorWidget.gameObject.GetComponent<TweenScale>();
		if (tweenScale == null)
		{
			tweenScale = m_AnchorWidget.gameObject.AddComponent<TweenScale>();
		}
		tweenScale.from = Vector3.zero;
		tweenScale.to = new Vector3(1f, 1f, 1f);
		tweenScale.style = UITweener.Style.Once;
		tweenScale.duration = 0.25f;
		tweenScale.delay = 0f;
		tweenScale.ignoreTimeScale = true;
		tweenScale.animationCurve = new AnimationCurve(new Keyframe(0f, 0.001708984f, 2.513753f, 2.513753f), new Keyframe(0.25f, 0.65f, 2.32096f, 1.031073f), new Keyframe(1f, 1f, 0.09053117f, 0.09053117f));
	}

	/// <summary>
	/// The left panel never shows buttons or the power arrow. Only the right panel passes the
	/// caller's button flag and runs the combat-arrow check.
	/// </summary>
	public void InitCompare(SMDOldGodItemUnit vLeft, SMDOldGodItemUnit vRight, bool bIsShowBtn = true)
	{
		ScaleEffect();
		m_MyEquip_Left.Init_Compare(vLeft, false);
		m_MyEquip_Right.Init_Compare(vRight, bIsShowBtn, true);
	}

	public void CloseUIBtnOnClick()
	{
		UIManager.CloseUI(UIInfo.GuShenTipsCompare);
	}
}
