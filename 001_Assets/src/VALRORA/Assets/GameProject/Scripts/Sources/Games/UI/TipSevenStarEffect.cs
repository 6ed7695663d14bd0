/*
 * Builds the seven-star explanation panel once in Awake. For ids 1 through 7 it reads the player's
 * seven-star data and fills one reused row per id that has data. Each row gets a title with name
 * and level, one line per attribute in the level-up table, and a line for the first passive skill.
 * The Line child of the table's first row is then hidden, and the close button shuts
 * UI_sevenStar_explain.
 */
using Common;
using Games.EffectBullet;
using Games.EffectHUD;
using Games.GlobeDefine;
using Shark;
using UnityEngine;

public class TipSevenStarEffect : ComponentBase
{
    #region Attribute
    public UIScrollView m_EffectScrollView;
    public UITable m_EffectGrid;
    public GameObject m_StoneEffectItemObj;
    GameObject itemRoot01;
    public UISprite m_BgIcon;
    #endregion

    #region Function
    public override void Awake()
    {
        AttributeList attrs = GetAttrList() as AttributeList;
        m_EffectScrollView = attrs.m_lstGameObj[0].GetComponent<UIScrollView>();
        m_EffectGrid = attrs.m_lstGameObj[1].GetComponent<UITable>();
        m_StoneEffectItemObj = attrs.m_lstGameObj[2];
        m_BgIcon = attrs.m_lstGameObj[3].GetComponent<UISprite>();

        attrs.m_lstUIButton[0].onClick.Add(new EventDelegate(CloseUIBtnOnClick));

        if(null == itemRoot01)
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);

        UpdateEffect();

    }

    private void UpdateEffect()
    {
        NGUITools.HideChildren(m_EffectGrid, itemRoot01);
        SMDSevenStartLevelUpData data = null;
        GameObject newRoot = null;
        // Ids run from 1 to 7; an id with no data is skipped, so the panel can show fewer than
        // seven rows.
        for (int index = 0; index < 7; index++)
        {
            data = GameManager.gameManager.SevenStarData.GetSevenDatabyId(index + 1);
            if (data != null)
            {
                newRoot = NGUITools.GetChild(m_EffectGrid.gameObject, itemRoot01, m_StoneEffectItemObj);
                SetGroupAttr(newRoot, data);
            }
        }

        // Guards GetChild(0) against a table with no children.
        if (m_EffectGrid.transform.childCount > 0)
        {
            HideLine(m_EffectGrid.transform.GetChild(0));
        }
        m_EffectGrid.Reposition();
        m_EffectScrollView.ResetPosition();
    }

    void SetGroupAttr(GameObject root, SMDSevenStartLevelUpData data)
    {
        if (null == root || null == data)
        {
            return;
        }

        // The level-up key packs id and level together: id 3 at level 12 looks up 30012.
        FB_SevenStartBaseLevelUp lvUpTable = FB_SevenStartBaseLevelUpProvider.Instance.GetDataById(data.Id * 10000 + data.Level);
        FB_SevenStartBase baseTable = FB_SevenStartBaseProvider.Instance.GetDataById(data.Id);
        if (baseTable == null || lvUpTable == null)
        {
            return;
        }

        // Within a row, object 0 is the line container, object 1 is the line template and label 0
        // is the title.
        AttributeList attrs = root.GetComponent<AttributeList>();
        if (null == attrs)
        {
            return;
        }

        GameObject viewGo = attrs.m_lstGameObj[0];
        GameObject labelGo = attrs.m_lstGameObj[1];
        UILabel labelData = attrs.m_lstLabel[0];
        if (null != labelData)
        {
            labelData.text = StrDictionary.GetClientDictionaryString(2110005, baseTable.Name, data.Level);
        }

        GameObject cur = null;
        // Rows are reused, so the lines from an earlier fill are destroyed before new ones are
        // added.
        NGUITools.DestroyChildren(viewGo.transform);
        for (int i = 0; i < lvUpTable.AttrIdListLength; i++)
        {
            // A -1 entry marks an empty attribute slot and produces no line.
            if (lvUpTable.GetAttrIdList(i) != -1)
            {
                cur = NGUITools.AddChild(viewGo, labelGo, false);
                SevenStarAttrDes ss = CheckAndAddComp<SevenStarAttrDes>(cur);
                ss.SetAtt(lvUpTable.GetAttrIdList(i), lvUpTable.GetAttrValueList(i), false);
            }
        }
        if (baseTable.GetPassiveSkillList(0) != -1)
        {
            cur = NGUITools.AddChild(viewGo, labelGo, false);
            SevenStarAttrDes ss = CheckAndAddComp<SevenStarAttrDes>(cur);
            // Only passive slot 0 is checked; its base and per-level values are passed with the
            // current level.
            ss.SetAtt(baseTable.GetPassiveSkillList(0), baseTable.GetPassiveValueBaseList(0), baseTable.GetPassiveValueAddList(0), data.Level, false);
        }
        // The inner grid is laid out before the outer table, so the table can use the row's final
        // height.
        viewGo.GetComponent<UIGrid>().Reposition();
        m_EffectGrid.Reposition();
    }

    void HideLine(Transform root)
    {
        // Expects a child named "Line" directly under the row.
        Transform transLine = root.Find("Line");
        transLine.gameObject.SetActive(false);
 
    }

    //关闭
    public void CloseUIBtnOnClick()
    {
        UIManager.CloseUI(EUIID.UI_sevenStar_explain);
    }

    #endregion
}
