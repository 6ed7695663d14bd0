/*
 * Compare tooltip that shows two trait items side by side, using a TipTeZhiEquip component on each
 * of two prefab slots and playing the same pop-in scale tween as the other tips. InitCompare must
 * run first: ScaleEffect binds the slots on its first call, and both sides depend on that binding.
 */
using Framework.Managers;
using Shark;
using Games.Item;
using UnityEngine;
using Games.GlobeDefine;


public class TipTeZhiEquipCompare : ComponentBase
{

    private TipTeZhiEquip m_MyEquip_Left;
    private TipTeZhiEquip m_MyEquip_Right;
    private UIWidget m_AnchorWidget;

    private AttributeList m_AttriList;
    #region Logic
    
    /// <summary>
    /// Binds the left, right and anchor slots only on the first call (guarded by m_AttriList), then
    /// restarts the 0.25 s scale-in from zero on the anchor widget, independent of time scale.
    /// </summary>
    private void ScaleEffect()
    {
        if (m_AttriList == null)
        {
            m_AttriList = GetAttrList();
            m_MyEquip_Left = CheckAndAddComp<TipTeZhiEquip>(m_AttriList.m_lstGameObj[0]);
            m_MyEquip_Right = CheckAndAddComp<TipTeZhiEquip>(m_AttriList.m_lstGameObj[1]);
            m_AnchorWidget = m_AttriList.m_lstGameObj[2].GetComponent<UIWidget>();
        }

        if (m_AnchorWidget != null)
        {
            TweenScale comp = m_AnchorWidget.gameObject.GetComponent<TweenScale>();
            if (comp == null)
            {
                comp = m_AnchorWidget.gameObject.AddComponent<TweenScale>();
            }

            comp.from = Vector3.zero;
            comp.to = new Vector3(1f, 1f, 1f);
            comp.style = UITweener.Style.Once;
            comp.duration = 0.25f;
            comp.delay = 0.0f;
            comp.ignoreTimeScale = true;
            comp.animationCurve = new AnimationCurve(new[]
            {
                new Keyframe(0.0f, 0.001708984f, 2.513753f, 2.513753f),
                new Keyframe(0.25f, 0.65f, 2.32096f, 1.031073f),
                new Keyframe(1f, 1f, 0.09053117f, 0.09053117f),
            });
        }
    }

    public void InitCompare(SMDTeZhiItem vLeft, SMDTeZhiItem vRight,bool bIsShowBtn = true)
    {
        ScaleEffect();
        // The left side is always shown without a button. The right side takes bIsShowBtn and an
        // extra true flag.
        m_MyEquip_Left.Init_Compare(vLeft, false);
        m_MyEquip_Right.Init_Compare(vRight, bIsShowBtn, true);
    }

    

    public void CloseUIBtnOnClick()
    {
        UIManager.CloseUI(437);
    }
    #endregion
}
