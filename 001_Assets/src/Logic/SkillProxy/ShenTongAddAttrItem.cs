/*
 * Fills one row of a skill's level list with the level number and that level's description. Rows
 * above the current level are dimmed. On the current level the row can centre a scroll view on
 * itself and play a highlight effect. Awake caches the widgets, so Init must run after it.
 */
using Games.GlobeDefine;
using Shark;
using UnityEngine;

public class ShenTongAddAttrItem : ComponentBase
{
    UILabel m_NameLabel;
    UILabel m_CurrentValueLabel;
    GameObject m_effect;
    string effectName = "WSUIeffect/WS_UI_shuxingtisheng_01_skill";

    public override void Awake()
    {
        InitAttr();
    }

    void InitAttr()
    {
        AttributeList attr = GetAttrList();

        // The effect node is optional; Init skips the scaling and the effect while it stays null.
        if(attr.m_lstGameObj[0]!=null)
        {
            m_effect = attr.m_lstGameObj[0];
        }

        m_NameLabel = attr.m_lstLabel[0];
        m_CurrentValueLabel = attr.m_lstLabel[1];
    }

    public void Init(FB_SkillEx info, int index, int curLevel, UICenterOnChild center=null, bool isByClick=true)
    {
        m_NameLabel.text = index + StrDictionary.GetClientDictionaryString(60000038);
        // Level rows are keyed by the skill's base id plus the level: TheurgyUpID 500 with index 3
        // reads row 503. A missing row hides this item and skips everything below.
        FB_SkillLevel levelData = FB_SkillLevelProvider.Instance.GetDataById(info.TheurgyUpID + index);

        if (levelData != null)
        {
            gameObject.SetActive(true);
            m_CurrentValueLabel.text = levelData.LevelUpDesc;

            if(m_effect!=null)
            {
                // Stretches the effect to the label's height in integer steps of 20: height 40
                // gives a y scale of 2, and height 30 gives 1.
                m_effect.transform.localScale = new Vector3(1, m_CurrentValueLabel.height/20, 1);
            }    
            
        }
        else
        {
            gameObject.SetActive(false);
            return;
        }

        if (index > curLevel)
        {
            m_NameLabel.color = Utils.GetColorByString("818181");
            m_CurrentValueLabel.color = Utils.GetColorByString("818181");
        }
        else
        {
            m_NameLabel.color = Utils.GetColorByString("fbffff");
            m_CurrentValueLabel.color = Utils.GetColorByString("fbffff");
        }

        // Only the row matching the current level is centred, and not when curLevel equals 10.
        if (center != null && index == curLevel&&curLevel!=10)
        {
            center.CenterOn(transform);
        }

        // The effect plays only when isByClick is false.
        if (m_effect != null && index == curLevel&& isByClick==false)
        {
            EffectManager.Instance.CreateEffect(effectName, m_effect, 0, effectName);
        }


    }



   


    
}
