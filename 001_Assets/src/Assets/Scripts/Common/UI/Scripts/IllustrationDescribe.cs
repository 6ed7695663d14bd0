/*
 * Fills a strengthen-resonance panel. The strengthen levels of all equipment slots are summed and
 * matched against the FB_EquipSlotResonance rows to find the tier reached and the next one. Awake
 * anchors the panel to the current UI, binds the widgets by index and hooks up the close button,
 * then calls OnEnable so the text is built right away. OnEnable picks one of three layouts (no
 * tier yet, top tier, or between tiers) and writes the old and new attribute panels by child name.
 */
using UnityEngine;
using Shark;

public class EquipSource : ComponentBase
{
    // 装备来源表 FB_EquipSource 里洗练那一行的编号；代码里没有定值
    public const int XILIAN = 1;
    private GameObject m_OldAttrInfo;
    private GameObject m_NewAttrInfo;
    public GameObject m_CloseBtn;
    public override void Awake()
    {
        if (UIManager.Instance().CurUIItem != null)
        {
            UIAnchor anchor = gameObject.GetComponent<UIAnchor>();
            if (anchor != null)
            {
                anchor.container = UIManager.Instance().CurUIItem.gameObject;
            }
        }

        // The indices fix the order: old info, new info, close button.
        var attrGos = GetAttrList().m_lstGameObj;
        m_OldAttrInfo = attrGos[0];
        m_NewAttrInfo = attrGos[1];
        m_CloseBtn = attrGos[2];
        UIEventListener.Get(m_CloseBtn).onClick = CloseUI;
        // Called directly so the panel is filled during Awake.
        OnEnable();
    }

    public override void OnEnable()
    {
        // Total across all slots; for example, levels 10, 12 and 8 give 30.
        int StrengthenLevel = 0;
        for (int i = 0; i < GameManager.gameManager.PlayerDataPool.EquipStrengthenLvl.Count; i++)
        {
            StrengthenLevel += GameManager.gameManager.PlayerDataPool.EquipStrengthenLvl[i];
        }
        System.Collections.Generic.List<Shark.FB_EquipSlotResonance> ResonanceList = FB_EquipSlotResonanceProvider.Instance.ListData;
        Shark.FB_EquipSlotResonance ServerResonance = null;
        Transform NewTransform = m_NewAttrInfo.transform;
        Transform OldTransform = m_OldAttrInfo.transform;
        if (ResonanceList != null)
        {
            // Stops at the first row whose MinLevel is above the total. If no row is, the last row
            // stays selected. With MinLevels 20, 40 and 60, a total of 30 selects the 40 row as
            // the next tier.
            for (int i = 0; i < ResonanceList.Count; i++)
            {
                ServerResonance = ResonanceList[i];
                if (ServerResonance != null && StrengthenLevel < ServerResonance.MinLevel)
                {
                    break;
                }
            }
            // An empty list or a null final entry leaves nothing to show.
            if (ServerResonance == null)
            {
                return;
            }

            // The current tier is the row whose ID is one below the next tier's, so the rows need
            // consecutive IDs in MinLevel order. For the 40 row that is the 20 row. When no such
            // row is found, the no-tier layout below is used.
            Shark.FB_EquipSlotResonance RealResonance = FB_EquipSlotResonanceProvider.Instance.GetDataById(ServerResonance.ID - 1);
            // The total can exceed the selected MinLevel only when no row was above it. That row
            // is then the top tier reached and there is no next one, as with a total of 70 and the
            // rows above.
            if (StrengthenLevel > ServerResonance.MinLevel)
            {
                RealResonance = ServerResonance;
                ServerResonance = null;
            }
            //服务器下个等级信息不为空，玩家等级最低等级
            if (RealResonance == null && ServerResonance != null)
            {
                OldTransform.Find("TopLabel").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(2154);
                for (int i = 0; i < ServerResonance.AttrIDListLength; i++)
                {
                    if (ServerResonance.GetAttrIDList(i) != -1)
                    {
                        // Value and attribute id are packed into one int as value*10000+id; for
                        // example, value 35 on attribute 12 gives 350012. Ids of -1 mark empty
                        // entries and are skipped. Attr labels are numbered from 1.
                        string m_RealNoteValue = UIManager.GetAttrValueTxtByAttrAndValue(ServerResonance.GetAttrValueList(i) * 10000 + ServerResonance.GetAttrIDList(i));
                        string m_World = FB_StrDictionaryProvider.Instance.GetDataById(ServerResonance.GetAttrIDList(i)).StrDictionary;
                        NewTransform.Find("Attr" + (i + 1).ToString()).GetComponent<UILabel>().text = m_World + "+" + m_RealNoteValue;
                        OldTransform.Find("Attr" + (i + 1).ToString()).gameObject.SetActive(false);
                    }
                }
                OldTransform.Find("RealLabel").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(2153, StrengthenLevel.ToString());
                OldTransform.Find("RealLabel").localPosition = new Vector3(0, -26, 0);
                NewTransform.localPosition = new Vector3(-113, -137, 0);
                NewTransform.Find("TipLabel").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(2192);
                NewTransform.Find("TopLabel").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(2156, ServerResonance.MinLevel);
                return;
            }
            //服务器下一个等级信息为空，玩家等级为满级
            if (RealResonance != null && ServerResonance == null)
            {
                OldTransform.Find("TopLabel").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(2156, RealResonance.MinLevel);
                for (int i = 0; i < RealResonance.AttrIDListLength; i++)
                {
                    if (RealResonance.GetAttrIDList(i) != -1)
                    {
                        string m_RealNoteValue = UIManager.GetAttrValueTxtByAttrAndValue(RealResonance.GetAttrValueList(i) * 10000 + RealResonance.GetAttrIDList(i));
                        string m_World = FB_StrDictionaryProvider.Instance.GetDataById(RealResonance.GetAttrIDList(i)).StrDictionary;
                        OldTransform.Find("Attr" + (i + 1).ToString()).GetComponent<UILabel>().text = m_World + "+" + m_RealNoteValue;
                        NewTransform.Find("Attr" + (i + 1).ToString()).gameObject.SetActive(false);
                    }
                }
                OldTransform.Find("RealLabel").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(2153, StrengthenLevel.ToString());
                NewTransform.Find("TipLabel").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(2157);
                NewTransform.Find("TopLabel").gameObject.SetActive(false);
                return;
            }
            //服务器下个等级信息不为空，玩家等级正常
            OldTransform.Find("TopLabel").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(2156, RealResonance.MinLevel);
            for (int i = 0; i < RealResonance.AttrIDListLength; i++)
            {
                if (RealResonance.GetAttrIDList(i) != -1)
                {
                    string Old_Value = UIManager.GetAttrValueTxtByAttrAndValue(RealResonance.GetAttrValueList(i) * 10000 + RealResonance.GetAttrIDList(i));
                    string Old_World = FB_StrDictionaryProvider.Instance.GetDataById(RealResonance.GetAttrIDList(i)).StrDictionary;
                    string New_World = FB_StrDictionaryProvider.Instance.GetDataById(ServerResonance.GetAttrIDList(i)).StrDictionary;
                    string New_Value = UIManager.GetAttrValueTxtByAttrAndValue(ServerResonance.GetAttrValueList(i) * 10000 + RealResonance.GetAttrIDList(i));
                    OldTransform.Find("Attr" + (i + 1).ToString()).GetComponent<UILabel>().text = Old_World + "+" + Old_Value;
                    NewTransform.Find("Attr" + (i + 1).ToString()).GetComponent<UILabel>().text = New_World + "+" + New_Value;
                }
            }
            OldTransform.Find("RealLabel").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(2153, StrengthenLevel.ToString());
            NewTransform.Find("TipLabel").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(2192);
            NewTransform.Find("TopLabel").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(2156, ServerResonance.MinLevel);
        }
    }

    /// <summary>
    /// Closes this panel through UIManager under the IllustrationDescribe entry.
    /// </summary>
    private void CloseUI(GameObject m_Go)
    {
        UIManager.CloseUI(UIInfo.IllustrationDescribe);
    }
}
