/*
 * Drives one selectable skill icon in a plan list, showing its icon, name and level, and marking
 * it locked below level 1. A selection mark shows when the skill belongs to the plan whose id
 * arrives with the select-update event. A touch counts as either a tap or a hold. A press starts a
 * timer that Update advances each frame; holding for PRESS_GAP seconds opens the skill tip once,
 * and a shorter press reaches OnClick on release. Init supplies the click callback and must run
 * before the event or a release can read info.
 */
using System.Collections.Generic;
using UnityEngine;
using Shark;
using Games.SkillModle;
using Games.GlobeDefine;
using System;

public class ShenTongPlanChildItem : ComponentBase
{
    UISprite sprite;
    UILabel nameLabel;
    UILabel level;
    [HideInInspector]
    public GameObject selectSprite;
    GameObject lockSprite;
    ProUIButton btn;
    FB_SkillEx info;
    OwnSkillData ownData;
    public OwnSkillData OwnData{ get { return ownData;} }
    Action<FB_SkillEx> onClick;
    bool isLock;

    /// <summary>
    /// Hold time in seconds; counter stays at -1 while no press is in progress.
    /// </summary>
    const float PRESS_GAP = 1f;
    float counter = -1f;

    public static ShenTongPlanChildItem selectItem;
    AttributeList m_AttriList;
    bool isShowTip = false;

    public override void Awake()
    {
        InitAttr();
        selectSprite.SetActive(false);
        OnEnable();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateShenTongSelect, UpdateSelectIcon);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateShenTongSelect, UpdateSelectIcon);
    }

    public override void OnDestroy()
    {
        OnDisable();
    }

    public override void  Update()
    {
        // counter is checked before it grows, so the tip appears one frame after the hold crosses
        // the gap. With 0.3 s frames, counter reads 0, 0.3, 0.6, 0.9 and 1.2, and the tip opens at
        // 1.2.
        if (counter != -1 && isShowTip == false)
        {
            if (counter >= PRESS_GAP)
            {
                isShowTip = true;
                UnityEngine.Vector3 pos = UIRoot.list[0].transform.InverseTransformPoint(transform.position);
                Singleton<TipsManager>.Instance.ShowCommonSkillTips(SkillTipType.ShenTongSkill, pos, info.SkillExID, 0, 1, false, "");
            }
            counter += UnityEngine.Time.deltaTime;
        }
    }

    void InitAttr()
    {
        m_AttriList = GetAttrList();
        sprite = m_AttriList.m_lstSprite[0];
        nameLabel = m_AttriList.m_lstLabel[0];
        level = m_AttriList.m_lstLabel[1];
        selectSprite = m_AttriList.m_lstGameObj[0];
        lockSprite = m_AttriList.m_lstGameObj[1];

        btn = gameObject.GetComponent<ProUIButton>();
        UIEventTrigger t = gameObject.GetComponent<UIEventTrigger>();
        if (t == null)
            t = gameObject.AddComponent<UIEventTrigger>();
        t.onPress.Add(new EventDelegate(OnPointerDown));
        t.onRelease.Add(new EventDelegate(OnPointerUp));
    }

    void OnPointerDown()
    {
        counter = 0f;
    }

    void OnPointerUp()
    {
        // Catches a hold that passed the gap before Update could show the tip; otherwise a release
        // with no tip shown counts as a tap.
        if (counter >= PRESS_GAP && !isShowTip)
        {
            UnityEngine.Vector3 pos = UIRoot.list[0].transform.InverseTransformPoint(transform.position);
            Singleton<TipsManager>.Instance.ShowCommonSkillTips(SkillTipType.ShenTongSkill, pos, info.SkillExID, 0, 1, false, "");

            isShowTip = true;
        }
        else if (isShowTip == false)
        {
            OnClick();
        }

        // Resetting both fields ends the press, so Update stops counting until the next press.
        isShowTip = false;
        counter = -1f;
    }

    public void Init(FB_SkillEx info, OwnSkillData ownData, Action<FB_SkillEx> onClick,int shentongIndex)
    {
        this.info = info;
        this.ownData = ownData;
        this.onClick = onClick;

        UIManager.SetSkillIcon(sprite, info.Icon);

        // A skill level of 0 or below counts as locked; OnClick then shows a message instead of
        // calling back.
        isLock = ownData.SkillLevel < 1;
        lockSprite.SetActive(isLock);
        nameLabel.text = info.Name;
        level.text = ownData.SkillLevel.ToString();

        UpdateSelectIcon(shentongIndex);
    }

    void UpdateSelectIcon(int id)
    {
        bool isSelect = false;
        // The item is selected only if this skill's id is in the plan's list; an empty list leaves
        // it unselected.
        List<int> list = GameManager.gameManager.PlayerDataPool.GetShenTongListByPlanId(id);
        int length = list.Count;
        for (int i = 0; i < length; i++)
        {
            int skillId = list[i];
            if (info.SkillExID == skillId)
            {
                isSelect = true;
                break;
            }
        }
        selectSprite.SetActive(isSelect);
    }

    public void OnClick()
    {
        // The sound plays before the lock check, so locked items also sound.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1.0f);

        if (isLock)
        {
            MessageTipManager.ShowTips(1742);
            return;
        }
        onClick(info);
    }
}
