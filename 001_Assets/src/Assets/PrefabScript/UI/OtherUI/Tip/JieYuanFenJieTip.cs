/*
 * Shows, in a tip, how much decomposing an item yields, with one InitFenJie overload for each of
 * three item tables. Each overload reports a fixed height of 60 through BaseAttrHeight for the
 * caller's layout.
 */
using System.Collections.Generic;
using MobaGame.JsonReader;
using MobaProtocol.Data;
using UnityEngine;
using Shark;

public class JieYuanFenJieTip : ComponentBase {

    UILabel m_FenJie;
    GameObject m_Line;

    UILabel m_Title;
    UISprite m_Icon;

    public int BaseAttrHeight { get; set; }

    public override void Awake()
    {
        SetAttributes();
    }

    /// <summary>
    /// References come from the AttributeList: object 0 must carry the amount UILabel, and label 0
    /// and sprite 0 must exist.
    /// </summary>
    void SetAttributes()
    {
        AttributeList handle = GetAttrList();
        List<UILabel> labelList = handle.m_lstLabel;
        List<UISprite> listSprite = handle.m_lstSprite;
        m_FenJie = handle.m_lstGameObj[0].GetComponent<UILabel>();

        m_Title = labelList[0];
        m_Icon = listSprite[0];
    }

    public void InitFenJie(FB_JieYuanBase vData)
    {
        // This overload writes the label without a null check, so Awake must already have set
        // m_FenJie.
        BaseAttrHeight = 60;
        m_FenJie.text = vData.Decompose.ToString();

    }

    public void CloseLine()
    {
    }

    /// <summary>
    /// The amount comes from GuShenData for this unit. The currency icon is set only when the
    /// unit's Id is found in FB_OldGodItemBase.
    /// </summary>
    public void InitFenJie(SMDOldGodItemUnit vUnit)
    {
        BaseAttrHeight = 60;
        if (m_FenJie != null)
        {
            m_FenJie.text = GameManager.gameManager.PlayerDataPool.GuShenData.GetItemDecomposeCount(vUnit).ToString();
        }
        if (m_Title != null)
        {
            m_Title.text = StrDictionary.GetClientDictionaryString(1662174);
        }
        if (m_Icon != null)
        {
            FB_OldGodItemBase info = FB_OldGodItemBaseProvider.Instance.GetDataById(vUnit.Id);
            if(info == null)
            {
                return;
            }
            m_Icon.spriteName = Utils.GetMoneyIcon(MONEYTYPE.MiGu);
        }
    }

    public void InitFenJie(FB_OldGodDiamondBase vBase)
    {
        BaseAttrHeight = 60;
        if (m_FenJie != null)
        {
            m_FenJie.text = vBase.Decompose.ToString();
        }
        if (m_Title != null)
        {
            m_Title.text = StrDictionary.GetClientDictionaryString(1662174);
        }
        if(m_Icon != null)
        {
            m_Icon.spriteName = Utils.GetMoneyIcon(MONEYTYPE.SuiYuan);
        }
    }
}
