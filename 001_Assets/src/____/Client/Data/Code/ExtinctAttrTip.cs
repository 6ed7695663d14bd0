/*
 * Tooltip section for an equipment's RMB attribute. It shows the current value for a chosen level
 * and the maximum taken from the RMB attribute table. Awake finds the two value labels by child
 * path. InitEquipExtinctAttr resets ExtinctAttrHeight to 90 and AddCombatPower to 0, then fills
 * both labels only when the equipment has an RMB attribute (not -1).
 */
using System.Text;
using UnityEngine;
using Shark;
using Games.GlobeDefine;
using Games.Item;


public class ExtinctAttrTip : ComponentBase
{

    private UILabel m_AttrValue;
    private UILabel m_MaxValue;

    /// <summary>
    /// Overwritten on each InitEquipExtinctAttr call and read only inside it.
    /// </summary>
    private bool m_isHeChengUI = false;
    public int ExtinctAttrHeight{get;set;}
    public float AddCombatPower{get;set;}


    public override void Awake()
    {
        m_AttrValue = transform.Find("AttrList/BaseAttr_0/Attr").gameObject.GetComponent<UILabel>();
        m_MaxValue = transform.Find("AttrList/BaseAttr_1/Attr").gameObject.GetComponent<UILabel>();
    }
    #region 套装属性
    public void InitEquipExtinctAttr(CItem vEquipItem, ShowItem vShowEquip, bool isHeChengUI = false)
    {
        m_isHeChengUI = isHeChengUI;
        AddCombatPower = 0f;
        ExtinctAttrHeight = 90;
        // The level passed to the value text depends on the case. In own tips it is the player's
        // level for owned items and -1 for guid-less previews. In other players' tips it is the
        // owner's level, or stays -1 when vShowEquip is null.
        int nLevel = -1;

        if (!GameManager.gameManager.OtherPlayerData.IsOtherTips)
        {
            if (vEquipItem.ItemGuid > 0)
            {
                nLevel = GameManager.gameManager.PlayerDataPool.AttrData.Level;
            }
            else
            {
                nLevel = -1;
            }
        }
        else if (vShowEquip != null)
        {
            nLevel = vShowEquip.OnwerLevel;
        }


        FB_EquipAttr equipAttrTab = vEquipItem.GetEquipAttrTab;
        //消耗属性
        if (equipAttrTab.RMBAttribute != -1)
        {
            m_AttrValue.text = UIManager.GetAttrValueTxt(0, (EPropertyType)equipAttrTab.RMBAttribute, nLevel);
            //消耗规则
            int nIndex = FB_RMBAttributeProvider.Instance.ListData.Count;
            FB_RMBAttribute rmbAttributeTab = FB_RMBAttributeProvider.Instance.GetDataById(nIndex);
            if (rmbAttributeTab != null)
            {
                GameObject Line = m_MaxValue.transform.GetChild(0).gameObject;
                int maxAttrValue = 0;
                // Attribute 28 takes parameter 0 and 29 takes parameter 1; any other attribute
                // leaves the maximum at 0.
                if (equipAttrTab.RMBAttribute == 28)
                {
                    maxAttrValue = rmbAttributeTab.GetParamList(0);
                }
                else if (equipAttrTab.RMBAttribute == 29)
                {
                    maxAttrValue = rmbAttributeTab.GetParamList(1);
                }


                bool isSetValue = false;

                //图鉴过来的特殊处理
                if (vEquipItem.GetEquipAttrTab.Component == 3)
                {
                    if (m_isHeChengUI)
                    {
                        Line.SetActive(false);
                        StringBuilder sb = MyStrBuilder.Get();
                        sb.Append(StrDictionary.GetClientDictionaryString(1662198));
                        sb.Append(maxAttrValue);
                        sb.Append("]");
                        sb.Append("(PVP)");
                        string txtValue = sb.ToString();
                        MyStrBuilder.Recycle(sb);

                        m_MaxValue.text = txtValue;
                        isSetValue = true;
                    }
                    else
                    {
                        Line.SetActive(true);
                    }

                }
                else
                {
                    Line.SetActive(false);
                }

                // Default max text without the PVP tag, used whenever the slot-3 synthesis case
                // did not already set it.
                if (!isSetValue)
                {
                    StringBuilder sb = MyStrBuilder.Get();
                    sb.Append(StrDictionary.GetClientDictionaryString(1662198));
                    sb.Append(maxAttrValue);
                    sb.Append("]");
                    string txtValue = sb.ToString();
                    MyStrBuilder.Recycle(sb);
                    m_MaxValue.text = txtValue;

                }
            }


        }
    }
    #endregion
}
