/*
 * Shows one row of the camp ranking list. Awake binds the row's sprites and labels from the
 * attribute list. ShenYuMainPanel then calls InitLeftItem once per camp in sorted order, which
 * fills in the camp background, the coloured camp name, the own-camp marker, the rank sprite, the
 * points and the flag count.
 */
using UnityEngine;
using Games.LogicObj;
using Shark;

public class TopLeftItem : ComponentBase
{    
    private GameObject m_MyCamp;
    private UISprite m_Name;
    private UISprite m_Rank;
    private UILabel m_ZhanGongCount;
    private UILabel m_FlagCount;
    private UILabel m_NameLabel1;
    private UILabel m_NameLabel2;

    public override void Awake()
    {
        InitAttribute();
    }

    //初始化控件
    private void InitAttribute()
    {
        var lst = GetAttrList();
        m_Name = lst.m_lstGameObj[0].GetComponent<UISprite>();
        m_MyCamp = lst.m_lstGameObj[1];
        m_Rank = lst.m_lstGameObj[2].GetComponent<UISprite>();

        m_ZhanGongCount = lst.m_lstLabel[0];
        m_FlagCount = lst.m_lstLabel[1];
        m_NameLabel1 = lst.m_lstLabel[2];
        m_NameLabel2 = lst.m_lstLabel[3];
        m_NameLabel1.gameObject.SetActive(true);
    }

    //更新左边的数据 
    public void InitLeftItem(ESceneCamp CampType, bool bOwnCamp,int Point, int FlagCount, int RankNum)
    {
        string fontColor = "";
        int campStrId = -1;
        // A camp outside these three cases keeps its old background sprite, looks up string id -1
        // and gets an empty colour string.
        switch (CampType)
        {
            case ESceneCamp.SSC_Red:   //红色阵营
                m_Name.spriteName = "Bg_Red";               
                fontColor = "E71D1D";
                campStrId = 99537;
                break;
            case ESceneCamp.SSC_Blue:  //蓝阵营
                m_Name.spriteName = "Bg_Blue";              
                fontColor = "5795FB";
                campStrId = 99538;
                break;
            case ESceneCamp.SSC_Yellow://黄阵营
                m_Name.spriteName = "Bg_Yellow";
                fontColor = "EFA80E";
                campStrId = 99539;
                break;
        }

        UIManager.SetLabel(m_NameLabel1, StrDictionary.GetClientDictionaryString(campStrId));
        // The hex string chosen above becomes the top colour of the name label's gradient.
        m_NameLabel1.gradientTop = Utils.GetColorByString(fontColor);

        // The marker follows bOwnCamp; the rank sprite uses RankNum + 1, so position 0 shows
        // paiming_01 and position 2 shows paiming_03.
        m_MyCamp.gameObject.SetActive(bOwnCamp);
        //这里获取排名数字
        m_Rank.spriteName = "paiming_0" + (RankNum + 1);
        UIManager.SetLabel(m_ZhanGongCount, Point.ToString());
        UIManager.SetLabel(m_FlagCount, FlagCount.ToString());

        return;
    }
}
