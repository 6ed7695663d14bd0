/*
 * Shows a popup comparing the player's current overall resonance tier with the next tier. A
 * combined level is read from the player's inlay data and mapped to a table row with level / 100 +
 * 1. Two child panels are then filled with labels: the first for the current tier, the second for
 * the next. Awake collects both panels and the close button, then runs the fill directly. OnEnable
 * repeats the fill, so each re-enable shows fresh values.
 */
using UnityEngine;
using System.Collections.Generic;
using Shark;

public class DiaGongZhenAttr : ComponentBase
{
    GameObject m_OldAttrInfo;
    GameObject m_NewAttrInfo;

    /// <summary>
    /// Read through the global game manager on every access rather than cached, so each refill sees
    /// the latest inlay level.
    /// </summary>
    InlayData m_inlaydata { get { return GameManager.gameManager.PlayerDataPool.InlayData; } }

    public override void Awake()
    {
        InitInspector();
        // InitInspector must run before OnEnable, because InitAttr dereferences both panel fields
        // it assigns.
        OnEnable();
    }

    void InitInspector()
    {
        var attrList = GetAttrList();
        List<GameObject> lstBtn = attrList.m_lstGameObj;
        List<UIButton> lstBtn2 = attrList.m_lstUIButton;

        // The code relies on list order: object 0 is the current-tier panel, object 1 the
        // next-tier panel, and button 0 closes the window.
        m_OldAttrInfo = lstBtn[0];
        m_NewAttrInfo = lstBtn[1];

        lstBtn2[0].onClick.Add(new EventDelegate(CloseUI));
    }

    public override void OnDestroy()
    {
        // Drops the panel references when the component is destroyed.
        m_OldAttrInfo = null;
        m_NewAttrInfo = null;
    }

    public override void OnEnable()
    {
        InitAttr();
    }

    void InitAttr()
    {
        var level = m_inlaydata.GetGongZhenAllLevel();
        // Integer division groups levels into hundreds. For example, level 0 to 99 gives tier 1
        // and level 250 gives 250 / 100 + 1 = 3.
        int lv = level / 100 + 1;
        FB_DiamondGongZhenAll cur = FB_DiamondGongZhenAllProvider.Instance.GetDataById(lv);
        // The lookup for the following tier returns null past the last table row; only the lv > 1
        // branch checks for that.
        FB_DiamondGongZhenAll next = FB_DiamondGongZhenAllProvider.Instance.GetDataById(lv + 1);

        UILabel oldTopTitle = m_OldAttrInfo.transform.Find("TopLabel").GetComponent<UILabel>();
        UILabel oldAttr1 = m_OldAttrInfo.transform.Find("Attr1").GetComponent<UILabel>();
        UILabel oldAttr2 = m_OldAttrInfo.transform.Find("Attr2").GetComponent<UILabel>();
        UILabel oldAttr3 = m_OldAttrInfo.transform.Find("Attr3").GetComponent<UILabel>();
        UILabel oldTopLabel = m_OldAttrInfo.transform.Find("RealLabel").GetComponent<UILabel>();

        UILabel newTopTitle = m_NewAttrInfo.transform.Find("TopLabel").GetComponent<UILabel>();
        UILabel newAttr1 = m_NewAttrInfo.transform.Find("Attr1").GetComponent<UILabel>();
        UILabel newAttr2 = m_NewAttrInfo.transform.Find("Attr2").GetComponent<UILabel>();
        UILabel newAttr3 = m_NewAttrInfo.transform.Find("Attr3").GetComponent<UILabel>();

        // At tier 1, the current panel shows just the raw level in a distinct colour and hides its
        // other rows. The next panel is raised to y = -180.
        if (lv == 1)
        {
            oldTopTitle.text = StrDictionary.GetClientDictionaryString(25725);
            oldTopTitle.color = Utils.GetColorByString("FF625B");
            oldAttr1.text = StrDictionary.GetClientDictionaryString(30110026) + "+" + level;
            oldAttr2.gameObject.SetActive(false);
            oldAttr3.gameObject.SetActive(false);
            oldTopLabel.gameObject.SetActive(false);

            m_NewAttrInfo.transform.localPosition = new Vector3(-258f, -180f, 0f);
            newTopTitle.text = StrDictionary.GetClientDictionaryString(30110025) + "+" + next.LvSum;
            // Table values are stored in hundredths of a percent: 250 is shown as "+2.5%".
            newAttr1.text = StrDictionary.GetClientDictionaryString(next.GetAttrIdList(0)) + "+" + next.GetAttrValueList(0) / 100.0f + "%";
            newAttr2.text = StrDictionary.GetClientDictionaryString(next.GetAttrIdList(1)) + "+" + next.GetAttrValueList(1) / 100.0f + "%";
            newAttr3.text = StrDictionary.GetClientDictionaryString(next.GetAttrIdList(2)) + "+" + next.GetAttrValueList(2) / 100.0f + "%";
        }
        else
        {
            // When no next tier exists, the next panel is hidden and only the current tier's
            // bonuses and raw level are shown.
            if (next == null)
            {
                oldTopTitle.color = Utils.GetColorByString("5FFFB9");
                oldTopLabel.gameObject.SetActive(true);
                oldAttr2.gameObject.SetActive(true);
                oldAttr3.gameObject.SetActive(true);
                m_NewAttrInfo.gameObject.SetActive(false);

                //姑且用同样的文字，只是颜色不一样
                oldTopTitle.text = StrDictionary.GetClientDictionaryString(30110025) + "+" + cur.LvSum;
                oldAttr1.text = StrDictionary.GetClientDictionaryString(cur.GetAttrIdList(0)) + "+" + cur.GetAttrValueList(0) / 100.0f + "%";
                oldAttr2.text = StrDictionary.GetClientDictionaryString(cur.GetAttrIdList(1)) + "+" + cur.GetAttrValueList(1) / 100.0f + "%";
                oldAttr3.text = StrDictionary.GetClientDictionaryString(cur.GetAttrIdList(2)) + "+" + cur.GetAttrValueList(2) / 100.0f + "%";
                oldTopLabel.text = StrDictionary.GetClientDictionaryString(30110026) + "+" + level;
            }
            else
            {
                // These rows are re-shown because the same labels are reused across enables, and a
                // tier-1 fill may have hidden them.
                oldTopTitle.color = Utils.GetColorByString("5FFFB9");
                oldTopLabel.gameObject.SetActive(true);
                oldAttr2.gameObject.SetActive(true);
                oldAttr3.gameObject.SetActive(true);

                //未到满级 - 姑且用同样的文字，只是颜色不一样
                oldTopTitle.text = StrDictionary.GetClientDictionaryString(30110025) + "+" + cur.LvSum;
                oldAttr1.text = StrDictionary.GetClientDictionaryString(cur.GetAttrIdList(0)) + "+" + cur.GetAttrValueList(0) / 100.0f + "%";
                oldAttr2.text = StrDictionary.GetClientDictionaryString(cur.GetAttrIdList(1)) + "+" + cur.GetAttrValueList(1) / 100.0f + "%";
                oldAttr3.text = StrDictionary.GetClientDictionaryString(cur.GetAttrIdList(2)) + "+" + cur.GetAttrValueList(2) / 100.0f + "%";
                oldTopLabel.text = StrDictionary.GetClientDictionaryString(30110026) + "+" + level;

                // The next panel sits lower here than in the tier-1 case (-260 versus -180), below
                // the current panel's extra visible rows.
                m_NewAttrInfo.transform.localPosition = new Vector3(-258f, -260f, 0f);
                newTopTitle.text = StrDictionary.GetClientDictionaryString(30110025) + "+" + next.LvSum;
                newAttr1.text = StrDictionary.GetClientDictionaryString(next.GetAttrIdList(0)) + "+" + next.GetAttrValueList(0) / 100.0f + "%";
                newAttr2.text = StrDictionary.GetClientDictionaryString(next.GetAttrIdList(1)) + "+" + next.GetAttrValueList(1) / 100.0f + "%";
                newAttr3.text = StrDictionary.GetClientDictionaryString(next.GetAttrIdList(2)) + "+" + next.GetAttrValueList(2) / 100.0f + "%";
            }
        }
    }

    public void CloseUI()
    {
        // Closes this window by its numeric UI id; the remaining arguments are passed to UIManager
        // unchanged.
        UIManager.CloseUI(626, true, false, null);
    }
}
