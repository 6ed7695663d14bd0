/*
 * Shows the how-to-play panel with one skill list for each of the two roles, and a pair of tabs
 * switching between the eagle and chicken pages. Awake binds the UI, opens on the eagle page, and
 * fills both skill lists from each role's base attribute config. Each shown skill's ID is written
 * into its BG node's name, and OnClickSkill parses it back to open the skill tip at the clicked
 * position.
 */
using UnityEngine;
using Shark;
using System.Collections.Generic;
using Games.GlobeDefine;

public class ChickenLittleHowToPlayPanel : ComponentBase
{
    GameObject m_eaglePanel;
    GameObject m_chickenPanel;
    Transform m_eagleSkillList;
    Transform m_chickenSkillList;
    UIButton m_eagleTab;
    UIButton m_chickenTab;

    /// <summary>
    /// Role base attribute IDs passed to SetTargetSkills, and the skill IDs it shows in place of
    /// each role's first skill slot.
    /// </summary>
    private const int ChickRoleBaseAttrId = 501;
    private const int EagleRoleBaseAttrId = 503;
    private const int ChickenPuGongShowId = 2201006;
    private const int EaglePuGongShowId = 2202006;

    /// <summary>
    /// Binds by list position, so the prefab's AttributeList order must match. Button 0 closes the
    /// panel and is not stored.
    /// </summary>
    private void GetAttr()
    {
        AttributeList attrList = GetAttrList();

        m_eaglePanel = attrList.m_lstGameObj[0];
        m_chickenPanel = attrList.m_lstGameObj[1];
        m_eagleSkillList = attrList.m_lstGameObj[2].transform;
        m_chickenSkillList = attrList.m_lstGameObj[3].transform;

        attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickCloseBtn));
        m_eagleTab = attrList.m_lstUIButton[1];
        m_eagleTab.onClick.Add(new EventDelegate(OnClickEagleTab));
        m_chickenTab = attrList.m_lstUIButton[2];
        m_chickenTab.onClick.Add(new EventDelegate(OnClickChickenTab));
    }

    public override void Awake()
    {
        GetAttr();
        InitPanel();
    }

    private void InitPanel()
    {
        SwitchEaglePanel();
        SetTargetSkills(ChickRoleBaseAttrId, m_chickenSkillList);
        SetTargetSkills(EagleRoleBaseAttrId, m_eagleSkillList);
    }

    /// <summary>
    /// Builds the display list from the role's skill slots and writes it onto skillRoot's children
    /// in order. Slots with ID 0 or below are skipped. A positive slot 0 is replaced by the role's
    /// fixed display ID, and ForkedShoot05 is shown as ForkedShoot02. The eagle role then gets
    /// three NormalSkill entries appended. For example, chicken slots [a, 0, ForkedShoot05, b] give
    /// [ChickenPuGongShowId, ForkedShoot02, b].
    /// </summary>
    private void SetTargetSkills(int roleBaseId, Transform skillRoot)
    {
        FB_RoleBaseAttr fbRole = FB_RoleBaseAttrProvider.Instance.GetDataById(roleBaseId);
        // An unknown role ID leaves the children as they are in the prefab.
        if (fbRole != null)
        {
            List<int> skillIds = new List<int>();
            for(int i = 0; i < fbRole.SkillIdListLength; ++i)
            {
                if (fbRole.GetSkillIdList(i) > 0)
                {
                    if (i == 0)
                    {
                        if (roleBaseId == EagleRoleBaseAttrId)
                        {
                            skillIds.Add(EaglePuGongShowId);
                        }
                        else
                        {
                            skillIds.Add(ChickenPuGongShowId);
                        }
                        continue;
                    }
                    else if(fbRole.GetSkillIdList(i) == (int)ChickenLittleSkillId.ForkedShoot05)
                    {
                        skillIds.Add((int)ChickenLittleSkillId.ForkedShoot02);
                    }
                    else
                    {
                        skillIds.Add(fbRole.GetSkillIdList(i));
                    }
                }
            }
            if (roleBaseId == EagleRoleBaseAttrId)
            {
                skillIds.Add((int)ChickenLittleSkillId.NormalSkill02);
                skillIds.Add((int)ChickenLittleSkillId.NormalSkill03);
                skillIds.Add((int)ChickenLittleSkillId.NormalSkill04);
            }

            for (int i = 0; i < skillRoot.childCount; ++i)
            {
                Transform skillTrans = skillRoot.GetChild(i);
                // Children past the end of the list are hidden. If a skill ID has no FB_SkillEx
                // entry, its child stays active with its old contents.
                if (i+1 > skillIds.Count)
                {
                    skillTrans.gameObject.SetActive(false);
                    continue;
                }
                skillTrans.gameObject.SetActive(true);
                FB_SkillEx skillEx = FB_SkillExProvider.Instance.GetDataById(skillIds[i]);
                if (skillEx != null)
                {
                    Transform t = skillTrans.Find("SkillIcon");
                    if(null != t)
                    {
                        UIManager.SetSkillIcon(t.GetComponent<UISprite>(), skillEx.Icon);
                    }
                    t = skillTrans.Find("Name");
                    if (null != t)
                    {
                        UILabel label = t.GetComponent<UILabel>();
                        label.text = skillEx.Name;
                    }
                    t = skillTrans.Find("BG");
                    if (null != t)
                    {
                        // The node's name carries the skill ID that OnClickSkill reads back.
                        t.name = skillEx.SkillExID.ToString();
                        UIEventListener.Get(t.gameObject).onClick = OnClickSkill;
                    }
                }
            }
        }
    }

    private void OnClickSkill(GameObject go)
    {
        int id = -1;
        // A name that is not an integer makes the click do nothing, not even play the sound.
        if (!int.TryParse(go.name, out id)) return;
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)ESoundEffectsEnum.Sound_Button);
        // The tip is placed in the first UIRoot's local space, converted from the clicked node's
        // world position.
        Vector3 pos = UIRoot.list[0].transform.InverseTransformPoint(go.transform.position);
        Singleton<TipsManager>.Instance.ShowChickenLittleSkillTips(SkillTipType.ChickenLittleSkill, pos, id, -1, 1);
    }

    private void OnClickEagleTab()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)ESoundEffectsEnum.Sound_Button2);
        SwitchEaglePanel();
    }

    /// <summary>
    /// Also used at start-up, which is why it plays no sound. The selected tab's button is disabled
    /// so it cannot be clicked again, and the other tab is re-enabled.
    /// </summary>
    private void SwitchEaglePanel()
    {
        m_eaglePanel.SetActive(true);
        m_chickenPanel.SetActive(false);
        m_eagleTab.enabled = false;
        m_chickenTab.enabled = true;
        SetTabState(m_eagleTab.transform, true);
        SetTabState(m_chickenTab.transform, false);
    }

    private void OnClickChickenTab()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)ESoundEffectsEnum.Sound_Button2);
        m_eaglePanel.SetActive(false);
        m_chickenPanel.SetActive(true);
        m_eagleTab.enabled = true;
        m_chickenTab.enabled = false;
        SetTabState(m_eagleTab.transform, false);
        SetTabState(m_chickenTab.transform, true);
    }

    /// <summary>
    /// Normal and Select are always set to opposite states. A missing child is skipped.
    /// </summary>
    private void SetTabState(Transform targetTrans, bool isSelect)
    {
        Transform t = targetTrans.Find("Normal");
        if (null != t) t.gameObject.SetActive(!isSelect);
        t = targetTrans.Find("Select");
        if (null != t) t.gameObject.SetActive(isSelect);
    }

    private void OnClickCloseBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)ESoundEffectsEnum.Sound_Close);
        UIManager.CloseUI(UIInfo.ChickenLittleHowToPlayPanel);
    }
}
