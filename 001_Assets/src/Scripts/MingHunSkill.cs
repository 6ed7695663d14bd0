/*
 * Drives one skill icon button. InitSkill shows the icon and, only for locked skills, an
 * unlock-level label; a click opens the common skill tips for the stored skill id at the icon's
 * position.
 */
using UnityEngine;
using Shark;

public class MingHunSkill : ComponentBase
{
      private UISprite skillIcon;
      private UILabel levelLabel;
      private int skillId = 0;

      public override void Awake()
      {
            AttributeList list = GetAttrList();
            skillIcon = list.m_lstSprite[0];
            levelLabel = list.m_lstLabel[0];
            list.m_lstUIButton[0].onClick.Add(new EventDelegate(OnSkillBtnClick));
      }

      public void InitSkill(string icon, int skillid, bool isLock, int unLockLevel, TianMingSkillType skillType)
      {
            UIManager.SetSprite(skillIcon, icon);
            levelLabel.gameObject.SetActive(isLock);
            skillId = skillid;
            // Locked MingHunSkill labels add a level suffix, PeiYuanSkill shows the bare number,
            // and any other type leaves the label text unchanged.
            if (isLock)
            {
                  switch (skillType)
                  {
                        case TianMingSkillType.MingHunSkill:
                              {
                                    UIManager.SetLabel(levelLabel, unLockLevel + " 級");
                              }
                              break;
                        case TianMingSkillType.PeiYuanSkill:
                              {
                                    UIManager.SetLabel(levelLabel, unLockLevel.ToString());
                              }
                              break;
                  }
            }
      }

      public void OnSkillBtnClick()
      {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
            // Converts the button's world position into the first UIRoot's local space, where the
            // tip is placed.
            Vector3 Pos = UIRoot.list[0].transform.InverseTransformPoint(transform.position);
            Singleton<TipsManager>.Instance.ShowCommonSkillTips(SkillTipType.DestinyNatalChart, Pos, skillId, 0, 1);
      }
}
