/*
 * Shows one skill in a plan row under a single shared selection kept in a static field. Clicking
 * an item clears the highlight of the last clicked item, highlights itself and passes its skill to
 * the callback set in Init. PlayTween runs an entry animation. A coroutine then reveals the child
 * effect after a delay that grows with the item's position.
 */
using System.Collections;
using System.Collections.Generic;
using Shark;
using Games.SkillModle;
using Games.GlobeDefine;
using UnityEngine;
using System;
using Core;
using Games.LogicObj;

public class ShenTongPlanItem : ComponentBase
{
    UISprite sprite;
    UILabel nameLabel;
    GameObject selectSprite;
    GameObject selectBG;
    UIButton btn;
    FB_SkillEx info;
    Action<FB_SkillEx> onClick;

    public static ShenTongPlanItem selectItem;

    AttributeList m_AttriList;

    TweenAlpha m_TweenAlpha;

    TweenScale m_TweenScale;

    public int m_Index;

    public override void Awake()
    {
        InitAttr();
        selectBG.SetActive(false);
        EventDelegate.Add(btn.onClick, OnClick);

        // Ensures both tweens exist on the object so PlayTween can read TweenScale's duration.
        m_TweenAlpha = NGUITools.GetAndAddComponent<TweenAlpha>(gameObject);
        m_TweenScale = NGUITools.GetAndAddComponent<TweenScale>(gameObject);

        //获取特效节点
        Transform skillEffectTr = transform.Find("WS_UI_SkillFace_01");
        if (skillEffectTr != null)
        {
            m_SkillEffect = skillEffectTr.gameObject;
            m_SkillEffect.SetActive(false);
        }
    }

    void InitAttr()
    {
        m_AttriList = GetAttrList();

        sprite = m_AttriList.m_lstSprite[0];
        nameLabel = m_AttriList.m_lstLabel[0];
        selectSprite = m_AttriList.m_lstGameObj[0];
        selectBG = m_AttriList.m_lstGameObj[1];

        btn = gameObject.GetComponent<UIButton>();
    }

    /// <summary>
    /// 界面初始化
    /// </summary>

    public void Init(FB_SkillEx info, Action<FB_SkillEx> onClick)
    {
        this.info = info;
        this.onClick = onClick;

        // When IsPuGong is set, the icon name gets a "_Big" suffix.
        if (info.IsPuGong)
            UIManager.SetSkillIcon(sprite, info.Icon + "_Big");
        else
            UIManager.SetSkillIcon(sprite, info.Icon);
        
        nameLabel.text = info.Name;
    }

    /// <summary>
    /// 播放动画
    /// </summary>
    public void PlayTween(int index)
    {
        UIAnimationUtil.Animation_5(gameObject, index);

        TweenScale scaleTween = gameObject.GetComponent<TweenScale>();
        if (scaleTween == null)
        {
            return;
        }

        // Stops any reveal still waiting from an earlier call before starting a new one, so only
        // the latest delay applies.
        RemoveCoroutine(play);
        play = PlayEffect(scaleTween.duration, index);
        AddAndProcessCoroutine(play);
    }

    private GameObject m_SkillEffect;
    private IEnumerator play = null;

    /// <summary>
    /// 特效播放
    /// </summary>
    public IEnumerator PlayEffect(float duration,int index)
    {
        m_SkillEffect.SetActive(false);
        // Items reveal their effect one after another: with a 0.2 s scale duration, index 3 waits
        // 0.6 s and index 0 shows at once.
        yield return new WaitForSeconds(index * duration);
        m_SkillEffect.SetActive(true);
    }

    /// <summary>
    /// 移除协程
    /// </summary>
    public void RemoveEffectCor()
    {
        // Cancels a pending reveal; the effect keeps whatever active state it already has.
        RemoveCoroutine(play);
    }

    public void OnClick()
    {
        // The previous item is switched off first, so clicking the same item again turns its
        // highlight off and straight back on.
        if (selectItem != null && selectItem.selectSprite != null && selectItem.selectBG != null)
        {
            selectItem.selectSprite.SetActive(false);
            selectItem.selectBG.SetActive(false);
        }
        selectSprite.SetActive(true);
        selectBG.SetActive(true);
        selectItem = this;
        onClick(info);
    }
}
