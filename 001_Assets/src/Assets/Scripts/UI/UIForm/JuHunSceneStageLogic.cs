/*
 * Fills the JuHun copy scene stage panel from PlayerDataPool.JuHunCSData: the scene name,
 * experience, monster count and stage progress. This happens each time OnEnable runs, and Awake
 * runs it once after binding the labels.
 */
using System.Collections.Generic;
using UnityEngine;
using Shark;
using GameUI = Games.UI;



public class JuHunSceneStageLogic : ComponentBase
{
    public UILabel m_ExpNum;
    public UILabel m_MonNum;
    public UILabel m_Stage;
    public UILabel m_DicInfo;
    public UILabel m_CsInfo;

    public const int n_TotalStage = 6;


    public override void Awake()
    {
        AttributeList attributeList = GetAttrList();
        List<UILabel> lstLabel = attributeList.m_lstLabel;
        m_ExpNum = lstLabel[0];
        m_MonNum = lstLabel[1];
        m_Stage = lstLabel[2];
        m_DicInfo = lstLabel[3];
        m_CsInfo = lstLabel[4];

        OnEnable();
    }


    public override void OnEnable()
    {        
        InitName();
    }


    public void InitName()
    {      
        PlayerData cData = GameManager.gameManager.PlayerDataPool;
        FB_CopySceneLimit lData = FB_CopySceneLimitProvider.Instance.GetDataById(cData.CopySceneId);
        if (lData != null)
            m_CsInfo.text = lData.Name;
        
        // The bracketed hex codes are NGUI colour tags and [-] closes a colour, so the numbers are
        // tinted inside the label text.
        m_ExpNum.text = "[5FFFB9]" + Utils.GetExpString(cData.JuHunCSData.Exp);
        m_MonNum.text = cData.JuHunCSData.MonNum.ToString();
        // Outside battle, the monster count always shows 0 in the second colour, whatever MonNum
        // holds.
        if (cData.JuHunCSData.IsBattle == false)
        {
            m_MonNum.text = "[FF5D6B]0";
        }
        else
        {
            m_MonNum.text = "[5FFFB9]" + cData.JuHunCSData.MonNum.ToString();
        }

        // Stages up to n_TotalStage show as n/6, so 3 gives (3/6). Anything higher shows as (6/6)
        // in the other colour. The /6 text is written out by hand, so it must match n_TotalStage
        // if that changes.
        if (cData.JuHunCSData.Stage <= n_TotalStage)
        {
            string Stage = " [5FFFB9](" + cData.JuHunCSData.Stage.ToString() + "/6)[-] ";
            m_Stage.text = StrDictionary.GetClientDictionaryString(2003167, new object[] { Stage });
        }
        if (cData.JuHunCSData.Stage > n_TotalStage)
        {           
            string Stage = " [FF5D6B](6/6)[-] ";
            m_Stage.text = StrDictionary.GetClientDictionaryString(2003167, new object[] { Stage });
        }

        m_DicInfo.text = StrDictionary.GetClientDictionaryString_WithNameSex(86002);    

    }

}
