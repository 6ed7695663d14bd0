/*
 * Shows one skill cell with its icon and name. ShenTong skills show their level and a lock below
 * level 1, while other skills show the base-skill icon instead. The static selectItem is shared by
 * all cells, so selecting one clears the previous highlight. OnClick and OnUpdateAttr differ only
 * in the flag passed to the callback. Init must run before either, since it stores the callback
 * they invoke.
 */
using Games.LogicObj;
using Games.SkillModle;
using Shark;
using System;
using UnityEngine;

public class ShenTongSkillChildItem : ComponentBase
{
    private UISprite sprite;
    private UILabel nameLabel;
    private GameObject levelObj;
    private UILabel level;
    private GameObject selectSprite;
    private GameObject redPoint;
    private GameObject lockSprite;
    private GameObject baseSkillIcon;
    private ProUIButton btn;
    private int index;
    private FB_SkillEx info;
    private OwnSkillData ownData;
    /// <summary>
    /// Called with the skill, the stored index and true from OnClick, or false from OnUpdateAttr.
    /// </summary>
    private Action<FB_SkillEx, int, bool> onClick;
    private AttributeList m_AttriList;
    private bool redPointState;
    public FB_SkillEx SkillInfo { get { return info; } }
    public OwnSkillData OwnData { get { return ownData; } }

    public bool RedPointState { get { return redPointState; } }
    public override void Awake()
    {
        InitAttr();
        EventDelegate.Add(btn.onClick, OnClick);
    }

    private void InitAttr()
    {
        m_AttriList = GetAttrList();
        sprite = m_AttriList.m_lstSprite[0];
        nameLabel = m_AttriList.m_lstLabel[0];
        levelObj = m_AttriList.m_lstGameObj[0];
        level = m_AttriList.m_lstLabel[1];
        selectSprite = m_AttriList.m_lstGameObj[1];
        redPoint = m_AttriList.m_lstGameObj[2];
        lockSprite = m_AttriList.m_lstGameObj[3];
        baseSkillIcon = m_AttriList.m_lstGameObj[4];

        btn = m_AttriList.m_lstGameObj[5].GetComponent<ProUIButton>();
    }

    /// <summary>
    /// Shared by every instance; holds the last cell selected by either OnClick or OnUpdateAttr.
    /// </summary>
    public static ShenTongSkillChildItem selectItem;
    public void Init(FB_SkillEx info, OwnSkillData ownData, Action<FB_SkillEx, int, bool> onClick, int index)
    {
        this.info = info;
        this.ownData = ownData;
        this.onClick = onClick;
        this.index = index;

        UIManager.SetSkillIcon(sprite, info.Icon);
        nameLabel.text = info.Name;

        if (info.IsShenTong)
        {
            lockSprite.SetActive(ownData.SkillLevel < 1);
            levelObj.SetActive(true);
            baseSkillIcon.SetActive(false);
            level.text = ownData.SkillLevel.ToString();
        }
        else
        {
            lockSprite.SetActive(false);
            levelObj.SetActive(false);
            baseSkillIcon.SetActive(true);
        }

        // The red-point state is recomputed on every Init and cached for RedPointState.
        CheckRedPoint();
    }

    public void CheckRedPoint()
    {
        redPointState = ShenTongUI.CheckRedPoint_3(info);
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
        onClick(info, index, true);
    }

    public void OnUpdateAttr()
    {
        if (selectItem != null && selectItem.selectSprite != null)
        {
            selectItem.selectSprite.SetActive(false);
        }
        selectSprite.SetActive(true);
        selectItem = this;
        onClick(info, index, false);
    }

}
