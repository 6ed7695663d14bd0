/*
 * Shows a popup comparing the star-tier bonuses earned from the total stars on equipped items with
 * those of the next tier. OnEnable sums the star counts and finds the current and next rows of the
 * star attribute table. It then fills the old and new columns for one of three cases: below the
 * first tier, at the last tier, or between two tiers. Awake anchors the popup to the current UI,
 * binds the two columns and the mask, then runs OnEnable once; clicking the mask closes the UI.
 */
using UnityEngine;
using System.Text;
using Shark;
using System.Collections.Generic;

public class StarAttribute : ComponentBase
{
    //旧的属性的知识
    GameObject m_OldAttrInfo;
    //新的属性知识
    GameObject m_NewAttrInfo;
    GameObject m_Mask;
    public override void Awake()
    {
        // The anchor follows the currently open UI item when there is one; otherwise the prefab's
        // own container is kept.
        if (UIManager.Instance().CurUIItem != null)
        {
            UIAnchor anchor = gameObject.GetComponent<UIAnchor>();
            if (anchor != null)
            {
                anchor.container = UIManager.Instance().CurUIItem.gameObject;
            }
        }
        // SetAttributes must run before OnEnable, which reads the bound columns.
        SetAttributes();
        OnEnable();
    }

    private void SetAttributes()
    {
        m_OldAttrInfo = transform.Find("pivot/OldAttr").gameObject;
        m_NewAttrInfo = transform.Find("pivot/NewAttr").gameObject;
        m_Mask = transform.Find("pivot/Mask").gameObject;
        UIEventListener.Get(m_Mask).onClick = CloseUI;
    }

    public override void OnEnable()
    {

        //获得等级
        int level = 0;
        //确认当前是第几阶段
        for (int i = 0; i < GameManager.gameManager.PlayerDataPool.EquipPack.ItemList.Count; i++)
        {
            // The total of stars across all items in the equipment pack decides the tier.
            level += GameManager.gameManager.PlayerDataPool.EquipPack.ItemList[i].StartCount;
        }
        List<FB_StarAttribute> starAttribute = FB_StarAttributeProvider.Instance.ListData;
        FB_StarAttribute fb_StarAttribute = null;
        if (starAttribute != null)
        {
            // Stops at the first row whose StarNum exceeds the total, which is the next tier; if
            // none does, the last row is kept. With rows of 10, 20 and 30 stars, 15 stars stops at
            // the 20 row and 35 ends on the 30 row.
            for (int i = 0; i < starAttribute.Count; i++)
            {
                fb_StarAttribute = starAttribute[i];
                if(fb_StarAttribute !=null && level < fb_StarAttribute.StarNum)
                {
                    break;
                }
            }
            // An empty table leaves no row, and nothing is filled in.
            if (fb_StarAttribute == null)
                return;
            // The current tier is taken as the row with the previous id, so tier ids must be
            // consecutive; a null result is treated as being below the first tier.
            FB_StarAttribute fstar2 = FB_StarAttributeProvider.Instance.GetDataById(fb_StarAttribute.ID-1);
            // Only true when the loop ran off the end, so every tier is reached: the last row
            // becomes current and there is no next tier.
            if (level >= fb_StarAttribute.StarNum)
            {
                fstar2 = fb_StarAttribute;
                fb_StarAttribute = null;
            }
            // Below the first tier, the old column shows only its heading and total, and the new
            // column lists the first tier's bonuses.
            if (fstar2 == null && fb_StarAttribute != null)
            {
                m_OldAttrInfo.transform.Find("TopLabel").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(2190);
                //没有旧属性
                for (int i = 0; i < fb_StarAttribute.AttrIDListLength; i++)
                {
                    //获得对应的物体的数值
                    StringBuilder s = MyStrBuilder.Get();
                    // Slot objects are named Attr1, Attr2 and so on, one per attribute index.
                    s.Append("Attr");
                    s.Append(i + 1);
                    string name = s.ToString();
                    MyStrBuilder.Recycle(s);
                    //隐藏多余显示
                    if (fb_StarAttribute.GetAttrIDList(i) == -1)
                    {
                        m_OldAttrInfo.transform.Find(name).gameObject.SetActive(false);
                        m_NewAttrInfo.transform.Find(name).gameObject.SetActive(false);
                    }
                    else {
                        string value = fb_StarAttribute.GetAttrValueList(i).ToString();
                        string attrName = FB_StrDictionaryProvider.Instance.GetDataById(fb_StarAttribute.GetAttrIDList(i)).StrDictionary;
                        s = MyStrBuilder.Get();
                        s.Append(attrName);
                        s.Append("+");
                        s.Append(value);
                        string getValue = s.ToString();
                        MyStrBuilder.Recycle(s);
                        m_NewAttrInfo.transform.Find(name).GetComponent<UILabel>().text = getValue;
                        //隐藏旧属性
                        m_OldAttrInfo.transform.Find(name).gameObject.SetActive(false);
                    }
                }
                //总共属性多少Level
                m_OldAttrInfo.transform.Find("RealLabel").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(2191, level.ToString());

                m_OldAttrInfo.transform.Find("RealLabel").localPosition = new Vector3(0, -26, 0);

                // The new column is moved up into the space left by the hidden old bonuses.
                m_NewAttrInfo.transform.localPosition = new Vector3(-113, -96, 0);
                //提示标语
                m_NewAttrInfo.transform.Find("TipLabel").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(2192);
                //新属性
                m_NewAttrInfo.transform.Find("TopLabel").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(2193, fb_StarAttribute.StarNum);
                m_NewAttrInfo.transform.Find("EffectLabel").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(2195);

                return;
            }
            // At the last tier, the old column lists the reached tier's bonuses and the new column
            // keeps only its tip, moved to x -128.
            if (fstar2 != null && fb_StarAttribute == null)
            {
                m_OldAttrInfo.transform.Find("TopLabel").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(2193, fstar2.StarNum); ;
                //没有新属性
                for (int i = 0; i < fstar2.AttrIDListLength; i++)
                {
                    //获得对应的物体的数值
                    StringBuilder s = MyStrBuilder.Get();
                    s.Append("Attr");
                    s.Append(i + 1);
                    string name = s.ToString();
                    MyStrBuilder.Recycle(s);
                    //隐藏多余的
                    if (fstar2.GetAttrIDList(i) == -1)
                    {
                        m_OldAttrInfo.transform.Find(name).gameObject.SetActive(false);
                        m_NewAttrInfo.transform.Find(name).gameObject.SetActive(false);
                    }
                    else {
                        //旧属性的数值
                        string value = fstar2.GetAttrValueList(i).ToString();
                        string attrName = FB_StrDictionaryProvider.Instance.GetDataById(fstar2.GetAttrIDList(i)).StrDictionary;
                        s = MyStrBuilder.Get();
                        s.Append(attrName);
                        s.Append("+");
                        s.Append(value);
                        string getValue = s.ToString();
                        MyStrBuilder.Recycle(s);
                        m_OldAttrInfo.transform.Find(name).GetComponent<UILabel>().text = getValue;
                        //隐藏新属性
                        m_NewAttrInfo.transform.Find(name).gameObject.SetActive(false);
                    }
                }
                //总共属性多少Level
                m_OldAttrInfo.transform.Find("RealLabel").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(2191, level.ToString());
                //提示标语
                m_NewAttrInfo.transform.Find("TipLabel").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(2194);
                //隐藏新属性标题
                m_NewAttrInfo.transform.Find("TopLabel").gameObject.SetActive(false);
                m_NewAttrInfo.transform.Find("EffectLabel").gameObject.SetActive(false);
                m_NewAttrInfo.transform.localPosition = new Vector3(-128, 1, 0);
                return;
            }
            // Between two tiers both columns are filled side by side; only the current tier's ids
            // are checked for -1, so a slot is hidden or filled in both columns together.
            m_OldAttrInfo.transform.Find("TopLabel").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(2193, fstar2.StarNum);

            for (int i = 0; i < fstar2.AttrIDListLength; i++)
            {
                //获得对应的物体的数值
                StringBuilder s = MyStrBuilder.Get();
                s.Append("Attr");
                s.Append(i + 1);
                string name = s.ToString();
                MyStrBuilder.Recycle(s);
                if (fstar2.GetAttrIDList(i) == -1)
                {
                    //吧新阶段多余的数量隐藏
                    m_NewAttrInfo.transform.Find(name).gameObject.SetActive(false);
                    m_OldAttrInfo.transform.Find(name).gameObject.SetActive(false);
                }
                else {
                    string value = fstar2.GetAttrValueList(i).ToString();//旧属性的数值
                    string attrName = FB_StrDictionaryProvider.Instance.GetDataById(fstar2.GetAttrIDList(i)).StrDictionary;
                    //新属性的数值
                    string value2 = fb_StarAttribute.GetAttrValueList(i).ToString();
                    string attrName2 = FB_StrDictionaryProvider.Instance.GetDataById(fb_StarAttribute.GetAttrIDList(i)).StrDictionary;
                    s = MyStrBuilder.Get();
                    s.Append(attrName);
                    s.Append("+");
                    s.Append(value);
                    string getValue = s.ToString();
                    MyStrBuilder.Recycle(s);
                    m_OldAttrInfo.transform.Find(name).GetComponent<UILabel>().text = getValue;
                    s = MyStrBuilder.Get();
                    s.Append(attrName2);
                    s.Append("+");
                    s.Append(value2);
                    getValue = s.ToString();
                    MyStrBuilder.Recycle(s);
                    m_NewAttrInfo.transform.Find(name).GetComponent<UILabel>().text = getValue;
                }
            }
            //总共属性多少Level
            m_OldAttrInfo.transform.Find("RealLabel").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(2191, level.ToString());
            //提示标语
            m_NewAttrInfo.transform.Find("TipLabel").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(2192);
            m_NewAttrInfo.transform.Find("TopLabel").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(2193, fb_StarAttribute.StarNum);
            // Tiers below 4 stars get a fixed effect text; from 4 stars on, the text is formatted
            // with both star counts.
            if (fstar2.StarNum < 4)
                m_NewAttrInfo.transform.Find("EffectLabel").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(2195);
            else
                m_NewAttrInfo.transform.Find("EffectLabel").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(2196, fstar2.StarNum, fb_StarAttribute.StarNum);
        }
    }

    void CloseUI(GameObject go)
    {
        // Closing goes through the UI manager by id rather than by deactivating this object.
        UIManager.CloseUI(263);
    }
}
