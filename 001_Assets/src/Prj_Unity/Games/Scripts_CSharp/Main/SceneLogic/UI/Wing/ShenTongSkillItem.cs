/*
 * Shows one skill entry in a list and handles its selection. Awake fetches the entry's widgets
 * from the attribute list by fixed index and hooks the button. Init then binds a skill record and
 * a click callback, sets the icon and name, and refreshes the red dot. A static field holds the
 * selected entry across all instances, so selecting one hides the previous entry's marker.
 * PlayTween delays a halo effect according to the entry's index.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Shark;
using UnityEngine;
using SceneLogic;

//神通技能环

public class ShenTongSkillItem : ComponentBase
{
    private UISprite sprite;
    private UILabel nameLabel;
    private GameObject selectSprite;
    private GameObject redPoint;
    private UIButton btn;
    public FB_SkillEx info;
    private Action<FB_SkillEx,bool> onClick;
    private bool redPointState;
    public bool RedPointState
    {
        get
        {
            return redPointState;
        }
    }
    /// <summary>
    /// Shared by every instance; OnClick and OnUpdateAttr hide the old holder's marker before
    /// replacing it with this entry.
    /// </summary>
    public static ShenTongSkillItem selectItem;
    IEnumerator play;
    private AttributeList m_AttriList;

    GameObject m_SkillEffect;// 技能背后的光环
    public override void Awake()
    {
        InitAttr();
        EventDelegate.Add(btn.onClick, OnClick);

        Transform effectTransfrom = transform.Find("WS_UI_SkillFace_01");
        if (effectTransfrom != null)
        {
            m_SkillEffect = effectTransfrom.gameObject;
            m_SkillEffect.SetActive(false);
        }
    }
    /// <summary>
    /// 初始化属性
    /// </summary>
    private void InitAttr()
    {
        m_AttriList = GetAttrList();

        // Fixed slots: the list needs at least one sprite, label and button, and two game objects,
        // with object 0 as the selection marker and object 1 as the red dot.
        sprite = m_AttriList.m_lstSprite[0];
        nameLabel = m_AttriList.m_lstLabel[0];
        selectSprite = m_AttriList.m_lstGameObj[0];
        redPoint = m_AttriList.m_lstGameObj[1];
        btn = m_AttriList.m_lstUIButton[0];
    }
    /// <summary>
    /// Call after Awake, because it writes into the widgets InitAttr fetched; OnClick and
    /// CheckRedPoint rely on the info set here.
    /// </summary>
    public void Init(FB_SkillEx info,Action<FB_SkillEx,bool> onClick)
    {
        this.info = info;
        this.onClick = onClick;
        if(info.IsPuGong)
        {
            // Default attacks use the icon name with a "_Big" suffix.
            UIManager.SetSkillIcon(sprite, info.Icon + "_Big");
        }
        else
        {
            UIManager.SetSkillIcon(sprite, info.Icon);
        }
        
        nameLabel.text = info.Name;
        CheckRedPoint();
    }
    public void PlayTween(int index)
    {
        UIAnimationUtil.Animation_5(this.gameObject, index);
        TweenScale tweenScale = this.gameObject.GetComponent<TweenScale>();
        if (tweenScale == null)
        {
            return;
        }
        // Without a TweenScale no halo coroutine starts; otherwise, for example, index 3 with a
        // 0.2 second duration shows the halo after 0.6 seconds.
        play = PlayEffect(tweenScale.duration, index);
        AddAndProcessCoroutine(play);


    }
    public IEnumerator PlayEffect(float duration, int index)
    {
        if (m_SkillEffect)
        {
            // Hidden first so the halo stays off during the wait.
            m_SkillEffect.SetActive(false);
        }

        yield return new WaitForSeconds(index * duration);
        if (m_SkillEffect)
        {
            m_SkillEffect.SetActive(true);
        }
    }
    public void RemoveEffectCor()
    {
        // Stops only the coroutine most recently stored by PlayTween.
        RemoveCoroutine(play);
    }
    public void CheckRedPoint()
    {
        redPointState = ShenTongUI.CheckRedPoint_2(info);
        redPoint.SetActive(redPointState);
    }
    public void OnClick()
    {
        if (selectItem != null && selectItem.selectSprite != null)
        {
            selectItem.selectSprite.SetActive(false);
        }
        selectSprite.SetActive(true);
        selectItem = this;
        onClick(info, true);
    }
    public void OnUpdateAttr()
    {
        if (selectItem != null && selectItem.selectSprite != null)
        {
            selectItem.selectSprite.SetActive(false);
        }
        selectSprite.SetActive(true);
        selectItem = this;
        // Selects the entry like OnClick but passes false, so the listener can tell a refresh from
        // a click.
        onClick(info, false);
    }
}
