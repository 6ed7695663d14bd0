/*
 * Holds two TipJieYuanEquip panels for a left/right comparison under one anchor widget. The close
 * button shuts the window through UIManager.CloseUI with its fixed id.
 */
using Shark;
using UnityEngine;

public class TipJieYuanEquipCompare : ComponentBase
{
    public TipJieYuanEquip m_MyEquip_Left;
    public TipJieYuanEquip m_MyEquip_Right;
    public UIWidget m_AnchorWidget;

    /// <summary>
    /// Reuses or adds a TweenScale on the anchor for a one-shot 0.25s grow from zero to full size.
    /// Because it ignores time scale, it also plays while the game is paused.
    /// </summary>
    void ScaleEffect()
    {
        if (m_AnchorWidget != null)
        {
            TweenScale scale = m_AnchorWidget.gameObject.GetComponent<TweenScale>();
            if (scale == null)
            {
                scale = m_AnchorWidget.gameObject.AddComponent<TweenScale>();
            }
            scale.from = Vector3.zero;
            scale.to = new Vector3(1, 1, 1);
            scale.style = UITweener.Style.Once;
            scale.duration = 0.25f;
            scale.delay = 0f;
            scale.ignoreTimeScale = true;
            scale.animationCurve = new AnimationCurve(new Keyframe(0f,  0.001708984f, 2.513753f, 2.513753f),
                new Keyframe(0.25f,  0.65f, 2.32096f, 1.031073f),
                new Keyframe(1f,   1f, 0.09053117f, 0.09053117f));
        }
    }


    public void InitCompare(SMDJieYuanItemUnit vLeft, SMDJieYuanItemUnit vRight, bool bIsShowBtn = true)
    {
    }

    public void CloseUIBtnOnClick()
    {
        UIManager.CloseUI(410);
    }
}
