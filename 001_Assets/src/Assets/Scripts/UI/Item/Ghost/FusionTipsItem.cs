/*
 * Fills one fusion-suit tip block: the suit name, a suit count, up to three attribute rows for one
 * component and five suit-attribute items. The count is coloured FF5D6B when it is zero and 5fffb9
 * otherwise. While filling, the block adds up Height, which places the divider line below the
 * content before the table is repositioned. Init reads the local player's fusion state.
 * InitOtherPlayer takes the other player's data as arguments. Awake must have built the label
 * lists before either one runs.
 */
using System.Collections.Generic;
using System.Text;
using Shark;
using UnityEngine;

public class FusionTipsItem : ComponentBase
{
    private UILabel m_SuitTitle;
    private UILabel m_SuitCountTitle;
    private List<UILabel> m_AttrNameList;
    private List<UILabel> m_AttrValueList;
    private List<EquipFusionSuitAttrItem> m_AttrItems;
    private UITable m_table;
    private GameObject m_Line;
    /// <summary>
    /// Starts at 25, grows by 30 for each shown attribute row, then adds the heights reported by
    /// the suit items.
    /// </summary>
    public int Height { get; set; }

    /// <summary>
    /// Binds by fixed positions. Labels 0 and 1 are the titles, 2 to 4 are attribute names and 5 to
    /// 7 are values. Objects 0 to 4 are suit items, 5 is the table and 6 is the line. Init indexes
    /// the name and value lists by attribute position, so a config row may hold at most three
    /// attributes.
    /// </summary>
    public override void Awake()
    {
        m_AttrNameList = new List<UILabel>();
        m_AttrValueList = new List<UILabel>();
        m_AttrItems = new List<EquipFusionSuitAttrItem>();
        AttributeList attr = GetAttrList();
        m_SuitTitle = attr.m_lstLabel[0];
        m_SuitCountTitle = attr.m_lstLabel[1];
        m_AttrNameList.Clear();
        m_AttrNameList.Add(attr.m_lstLabel[2]);
        m_AttrNameList.Add(attr.m_lstLabel[3]);
        m_AttrNameList.Add(attr.m_lstLabel[4]);
        m_AttrValueList.Clear();
        m_AttrValueList.Add(attr.m_lstLabel[5]);
        m_AttrValueList.Add(attr.m_lstLabel[6]);
        m_AttrValueList.Add(attr.m_lstLabel[7]);
        m_AttrItems.Clear();
        m_AttrItems.Add(CheckAndAddComp<EquipFusionSuitAttrItem>(attr.m_lstGameObj[0]));
        m_AttrItems.Add(CheckAndAddComp<EquipFusionSuitAttrItem>(attr.m_lstGameObj[1]));
        m_AttrItems.Add(CheckAndAddComp<EquipFusionSuitAttrItem>(attr.m_lstGameObj[2]));
        m_AttrItems.Add(CheckAndAddComp<EquipFusionSuitAttrItem>(attr.m_lstGameObj[3]));
        m_AttrItems.Add(CheckAndAddComp<EquipFusionSuitAttrItem>(attr.m_lstGameObj[4]));
        m_table = attr.m_lstGameObj[5].GetComponent<UITable>();
        m_Line = attr.m_lstGameObj[6];
    }

    /// <summary>
    /// If the base or attribute row is missing, it returns with Height possibly still 25 and
    /// without moving the line or repositioning the table.
    /// </summary>
    public void Init(int baseId, int componentId)
    {
        Height = 25;
        FB_EquipFusionBase baseData = FB_EquipFusionBaseProvider.Instance.GetDataById(baseId);
        if (baseData == null)
        {
            return;
        }
        int suitCount = GameManager.gameManager.EquipFusionManager.GetSuitCount(baseId);
        string color = "[5fffb9ff]";
        if (suitCount == 0)
        {
            color = "[FF5D6Bff]";
        }
        m_SuitTitle.text = StrDictionary.GetClientDictionaryString(30003009, baseData.Name);
        m_SuitCountTitle.text = StrDictionary.GetClientDictionaryString(30003012, suitCount.ToString());
        UIManager.SetLabelColor(m_SuitCountTitle, color);
        // Attribute rows are keyed by base times 100 plus component. For example, base 7 and
        // component 3 give 703.
        int attrId = baseId * 100 + componentId;
        FB_EquipFusionAttr attrData = FB_EquipFusionAttrProvider.Instance.GetDataById(attrId);
        if (attrData == null)
        {
            return;
        }
        // Rows are grey unless the attribute is active, in which case they are green.
        color = "[818181ff]";
        if (GameManager.gameManager.EquipFusionManager.IsActivited(attrId, baseId))
        {
            color = "[5fffb9ff]";
        }
        for (int i = 0; i < attrData.AttrIdListLength; i++)
        {
            // An id of -1 marks an empty slot, whose row is hidden. Hidden rows are still
            // recoloured below.
            if (attrData.GetAttrIdList(i) != -1)
            {
                m_AttrNameList[i].text = UIManager.GetAttrNameById(attrData.GetAttrIdList(i));
                UITool.AdjustLabelXSpace(m_AttrNameList[i], "：");
                StringBuilder sb = MyStrBuilder.Get();
                sb.Append("+ ");
                sb.Append(UIManager.GetAttrValueTxt(attrData.GetAttrValueList(i), (EPropertyType)attrData.GetAttrIdList(i), 0));
                string attrValue = sb.ToString();
                MyStrBuilder.Recycle(sb);
                m_AttrValueList[i].text = attrValue;
                m_AttrNameList[i].gameObject.SetActive(true);
                m_AttrValueList[i].gameObject.SetActive(true);
                // Two shown rows give 25 + 60 = 85 before the suit items are added.
                Height += 30;
            }
            else
            {
                m_AttrNameList[i].gameObject.SetActive(false);
                m_AttrValueList[i].gameObject.SetActive(false);
            }
            UIManager.SetLabelColor(m_AttrNameList[i], color);
            UIManager.SetLabelColor(m_AttrValueList[i], color);
        }
        int totalheight = 0;
        for (int j = 0; j < m_AttrItems.Count; j++)
        {
            int height = 0;
            // Items receive the values 2, 4, 6, 8 and 10 in order, and each reports its own height
            // through the out parameter.
            m_AttrItems[j].Init(out height, (j + 1) * 2, baseId);
            totalheight += height;
        }
        Height += totalheight;
        // The y value is negative so that the line sits Height units below the block's origin.
        m_Line.transform.localPosition = new Vector3(0, -Height, 0);
        m_table.Reposition();
    }

    /// <summary>
    /// Same layout as Init. The suit count comes from vList and the activation check from efData.
    /// The suit items also receive true and the suit count.
    /// </summary>
    public void InitOtherPlayer(int baseId, int componentId, SMDEquipFusionData efData, List<SMDEquipFusionData> vList)
    {
        Height = 25;
        FB_EquipFusionBase baseData = FB_EquipFusionBaseProvider.Instance.GetDataById(baseId);
        if (baseData == null)
        {
            return;
        }

        int suitCount = GameManager.gameManager.EquipFusionManager.GetOtherPlayerSuitCount(baseId, vList);
        string color = "[5fffb9ff]";
        if (suitCount == 0)
        {
            color = "[FF5D6Bff]";
        }
        m_SuitTitle.text = StrDictionary.GetClientDictionaryString(30003009, baseData.Name);
        m_SuitCountTitle.text = StrDictionary.GetClientDictionaryString(30003012, suitCount.ToString());
        UIManager.SetLabelColor(m_SuitCountTitle, color);
        int attrId = baseId * 100 + componentId;
        FB_EquipFusionAttr attrData = FB_EquipFusionAttrProvider.Instance.GetDataById(attrId);
        if (attrData == null)
        {
            return;
        }
        color = "[818181ff]";
        if (GameManager.gameManager.EquipFusionManager.OtherPlayerIsActivited(attrId, efData))
        {
            color = "[5fffb9ff]";
        }
        for (int i = 0; i < attrData.AttrIdListLength; i++)
        {
            if (attrData.GetAttrIdList(i) != -1)
            {
                m_AttrNameList[i].text = UIManager.GetAttrNameById(attrData.GetAttrIdList(i));
                UITool.AdjustLabelXSpace(m_AttrNameList[i], "：");
                StringBuilder sb = MyStrBuilder.Get();
                sb.Append("+ ");
                sb.Append(UIManager.GetAttrValueTxt(attrData.GetAttrValueList(i), (EPropertyType)attrData.GetAttrIdList(i), 0));
                string attrValue = sb.ToString();
                MyStrBuilder.Recycle(sb);
                m_AttrValueList[i].text = attrValue;
                m_AttrNameList[i].gameObject.SetActive(true);
                m_AttrValueList[i].gameObject.SetActive(true);
                Height += 30;
            }
            else
            {
                m_AttrNameList[i].gameObject.SetActive(false);
                m_AttrValueList[i].gameObject.SetActive(false);
            }
            UIManager.SetLabelColor(m_AttrNameList[i], color);
            UIManager.SetLabelColor(m_AttrValueList[i], color);
        }
        int totalheight = 0;
        for (int j = 0; j < m_AttrItems.Count; j++)
        {
            int height = 0;
            m_AttrItems[j].Init(out height, (j + 1) * 2, baseId,true, suitCount);
            totalheight += height;
        }
        Height += totalheight;
        m_Line.transform.localPosition = new Vector3(0, -Height, 0);
        m_table.Reposition();
    }


    public void HideLine()
    {
        m_Line.SetActive(false);
    }
}
