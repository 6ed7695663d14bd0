/*
 * Fills one row of the marriage title list: the title's icon, the player's current XinWu step
 * against the target step, and a percentage bar of XinWu level against the level needed for the
 * target step.
 */
using UnityEngine;
using Shark;
using GCGame;
using Games.GlobeDefine;
using Games.LogicObj;
using Games.Item;

class MarryTitleItem : ComponentBase
{
    private UISprite m_TitleSp;
    private UIProgressBar m_Bar;
    private UILabel m_NumBarLabel;
    private UILabel m_StepBarLabel;

    private MarryBaseData vMarryData
    {
        get { return GameManager.gameManager.PlayerDataPool.MarryBaseData; }
    }

    public override void Awake()
    {
        AttributeList vAttr = GetAttrList();
        m_Bar = vAttr.m_lstGameObj[0].GetComponent<UIProgressBar>();
        m_NumBarLabel = vAttr.m_lstLabel[0];
        m_StepBarLabel = vAttr.m_lstLabel[1];
        m_TitleSp = vAttr.m_lstSprite[0];
    }

    /// <summary>
    /// If the title table has no row for this ID, the row keeps its prefab state.
    /// </summary>
    public void InitItem(FB_MarryTitleBase vBase)
    {
        // 目标心悟
         int TargetXinWuLevel = vBase.TargetStep;

        // 目标心悟等级
        int TargetXinWuLevelCount = ((vBase.TargetStep - 1) * 10) + 1;
        

        FB_TitleBase vTitle = FB_TitleBaseProvider.Instance.GetDataById(vBase.ID);
        if(vTitle == null)
        {
            return;
        }

        // 设置icon
        m_TitleSp.spriteName = vTitle.Icon;

        //设置Label
        m_StepBarLabel.text = StrDictionary.GetClientDictionaryString(2030469, vMarryData.XinWuStep, TargetXinWuLevel);

        if(vMarryData.XinWuLevel >= TargetXinWuLevelCount)
        {
            m_NumBarLabel.text = "100%";
            m_Bar.Set(1,true);
            return;
        }

        // Example: level 14 of 21 gives 0.666. The label truncates to "66%", while the bar keeps
        // the exact fraction.
        float value = (float)((float)vMarryData.XinWuLevel / (float)TargetXinWuLevelCount);
        m_Bar.Set(value, true);
        m_NumBarLabel.text = ((int)(value*100)).ToString() + "%";
    }

}
