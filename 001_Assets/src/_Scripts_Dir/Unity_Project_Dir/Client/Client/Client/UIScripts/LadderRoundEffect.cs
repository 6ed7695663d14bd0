/*
 * Plays the round-start banner of a ladder match: InitEffect looks up the label and background
 * widgets and sets the round sprite, and ResetEffectState rewinds their alpha and scale tweens and
 * starts them.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 竞技场回合特效
/// </summary>
public class LadderRoundEffect : ComponentBase
{
    //第几场回合
    private UISprite m_RoundIcon;
    //标签动画
    private TweenAlpha m_labelTweenAlpha;
    private TweenScale m_labelTweenScale;
    //背景动画
    private TweenAlpha m_bgTweenAlpha;
    private TweenScale m_bgTweenScale;
    private Transform m_label;
    private Transform m_bg;
    //回合Sprite
    private string[] m_RoundArr = new string[] { "", "round1", "round2", "round3" };


    /// <summary>
    /// The widgets are read at CNumComTipsUI enum positions, so the prefab's list must follow that
    /// layout.
    /// </summary>
    private void InitInspector()
    {
        //获取控件
        AttributeList uiAttrList = GetAttrList();

        //初始化GameObject
        List<GameObject> lstObj = uiAttrList.m_lstGameObj;
        m_label = lstObj[(int)CNumComTipsUI.GameObjEnum.ComTitleEffect].transform;
        m_RoundIcon = m_label.GetComponent<UISprite>();
        m_labelTweenAlpha = m_label.GetComponent<TweenAlpha>();
        m_labelTweenScale = m_label.GetComponent<TweenScale>();
        m_bg = lstObj[(int)CNumComTipsUI.GameObjEnum.ComBgEffect].transform;
        m_bgTweenAlpha = m_bg.GetComponent<TweenAlpha>();
        m_bgTweenScale = m_bg.GetComponent<TweenScale>();
    }

    public void InitEffect(int nIndex)
    {
        // Widgets are looked up again on every call. InitEffect must run before ResetEffectState,
        // or the tweens are still null and nothing plays.
        InitInspector();
        // nIndex is the round number 1 to 3; index 0 maps to an empty sprite name.
        m_RoundIcon.spriteName = m_RoundArr[nIndex];
    }

    /// <summary>
    /// 重置整体效果
    /// </summary>
    public void ResetEffectState()
    {
        ResetTargetState(m_labelTweenAlpha, m_labelTweenScale);
        ResetTargetState(m_bgTweenAlpha, m_bgTweenScale);
    }

    /// <summary>
    /// 重置目标的大小透明度播放状态到起点并播放
    /// </summary>
    /// <param name="tweenAlpha">透明度</param>
    /// <param name="tweenScale">大小</param>
    private void ResetTargetState(TweenAlpha tweenAlpha, TweenScale tweenScale)
    {
        // Each tween is checked separately, so a widget that lacks one of them still plays the
        // other.
        if (tweenAlpha != null)
        {
            tweenAlpha.ResetToBeginning();
            tweenAlpha.enabled = true;
        }
        if (tweenScale != null)
        {
            tweenScale.ResetToBeginning();
            tweenScale.enabled = true;
        }
    }
}
