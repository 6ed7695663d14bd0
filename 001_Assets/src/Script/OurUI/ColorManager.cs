/*
 * Builds bracketed color strings and picks one for each equipment attribute line. InitColor reads
 * each entry through StrDictionary.GetClientDictionaryString, using ids from the GlobeVar tables
 * or fixed ids. It wraps each entry as "[" + text + "]" and stores it in the static fields and in
 * the instance array m_vecStrAttrColor. The attribute color getters choose entry 0, 1 or 2 of that
 * array from quality, star count and attribute position, so InitColor must run on the same
 * instance first; before that they return null. SetBtnLabelColor stands apart and toggles a
 * button's child objects.
 */
using Games.GlobeDefine;
using Games.Item;
using Games.LogicObj;
using Shark;
using UnityEngine;
using Games;

public class ColorManager
{
    // UITextColor 的下标；代码里没有定值，按名字给号
    public enum EUITextColor
    {
        GREY_O = 0,
    }

    /// <summary>
    /// Holds the attribute color strings for this instance only, unlike the static fields. Its
    /// entries stay null until InitColor runs on this instance.
    /// </summary>
    private string[] m_vecStrAttrColor = new string[4];

    /// <summary>
    /// Each static array below has the same length as its GlobeVar id table, fixed when the class
    /// is first used. InitColor fills slot i from id i of that table, and until then every slot is
    /// null.
    /// </summary>
    public static string[] ItemQualityColor = new string[GlobeVar.ItemQualityColor.Length];

    public static string[] ChatItemQualityColor = new string[GlobeVar.ChatItemQualityColor.Length];

    public static string[] UINeedGoldColor = new string[GlobeVar.UINeedGoldColor.Length];

    public static string[] UIItemNumColor = new string[GlobeVar.UIItemNumColor.Length];

    /// <summary>
    /// 装备特效名字的颜色
    /// </summary>
    public static string EquipSetNameColor = "";

    /// <summary>
    /// 装备未激活时特效属性
    /// </summary>
    public static string EquipSetGrayColor = "";

    /// <summary>
    /// 装备激活的特效属性
    /// </summary>
    public static string EquipSetAttrColor = "";

    /// <summary>
    /// 装备套装未激活镶嵌宝石的颜色
    /// </summary>
    public static string[] EquipSetStoneColor = new string[6];

    public static string[] ChatURLColor = new string[GlobeVar.ChatURLColor.Length];

    public static string ChatLabelColor = "";

    public static string[] UITextColor = new string[GlobeVar.UITextColor.Length];

    public static string[] ChannalColor = new string[GlobeVar.ChannalColor.Length];

    /// <summary>
    /// 聊天玩家名字
    /// </summary>
    public static string[] ChatNameColor = new string[GlobeVar.ChatNameColor.Length];

    /// <summary>
    /// 聊天界面玩家名字
    /// </summary>
    public static string MainChatNameColor = "";

    /// <summary>
    /// 公会战阵营颜色
    /// </summary>
    public static string[] GuildBattleCampColor = new string[GlobeVar.GuildBattleCampColor.Length];

    /// <summary>
    /// 初始化
    /// </summary>
    public void InitColor()
    {
        // One builder is cleared and reused for every entry, so each result is just "[" +
        // dictionary text + "]". For example, dictionary text abc becomes "[abc]".
        System.Text.StringBuilder vSB = new System.Text.StringBuilder();
        for (int i = 0; i < GlobeVar.ItemQualityColor.Length; i++)
        {
            vSB.Clear();
            vSB.Append("[");
            vSB.Append(StrDictionary.GetClientDictionaryString(GlobeVar.ItemQualityColor[i]));
            vSB.Append("]");
            ItemQualityColor[i] = vSB.ToString();
        }

        for (int i = 0; i < GlobeVar.ChatItemQualityColor.Length; i++)
        {
            vSB.Clear();
            vSB.Append("[");
            vSB.Append(StrDictionary.GetClientDictionaryString(GlobeVar.ChatItemQualityColor[i]));
            vSB.Append("]");
            ChatItemQualityColor[i] = vSB.ToString();
        }

        for (int i = 0; i < GlobeVar.UINeedGoldColor.Length; i++)
        {
            vSB.Clear();
            vSB.Append("[");
            vSB.Append(StrDictionary.GetClientDictionaryString(GlobeVar.UINeedGoldColor[i]));
            vSB.Append("]");
            UINeedGoldColor[i] = vSB.ToString();
        }

        for (int i = 0; i < GlobeVar.UIItemNumColor.Length; i++)
        {
            vSB.Clear();
            vSB.Append("[");
            vSB.Append(StrDictionary.GetClientDictionaryString(GlobeVar.UIItemNumColor[i]));
            vSB.Append("]");
            UIItemNumColor[i] = vSB.ToString();
        }



        // The equipment set strings use fixed dictionary ids rather than GlobeVar tables. The name
        // string and the active attribute string read the same id, so they come out identical.
        vSB.Clear();
        vSB.Append("[");
        vSB.Append(StrDictionary.GetClientDictionaryString(3719));
        vSB.Append("]");
        EquipSetNameColor = vSB.ToString();

        vSB.Clear();
        vSB.Append("[");
        vSB.Append(StrDictionary.GetClientDictionaryString(3720));
        vSB.Append("]");
        EquipSetGrayColor = vSB.ToString();

        vSB.Clear();
        vSB.Append("[");
        vSB.Append(StrDictionary.GetClientDictionaryString(3719));
        vSB.Append("]");
        EquipSetAttrColor = vSB.ToString();

        // The six stone color slots are filled one by one from fixed ids. The array length of 6
        // must match these assignments, or an index will fall outside it.
        vSB.Clear();
        vSB.Append("[");
        vSB.Append(StrDictionary.GetClientDictionaryString(3701));
        vSB.Append("]");
        EquipSetStoneColor[0] = vSB.ToString();

        vSB.Clear();
        vSB.Append("[");
        vSB.Append(StrDictionary.GetClientDictionaryString(3709));
        vSB.Append("]");
        EquipSetStoneColor[1] = vSB.ToString();

        vSB.Clear();
        vSB.Append("[");
        vSB.Append(StrDictionary.GetClientDictionaryString(3710));
        vSB.Append("]");
        EquipSetStoneColor[2] = vSB.ToString();

        vSB.Clear();
        vSB.Append("[");
        vSB.Append(StrDictionary.GetClientDictionaryString(3711));
        vSB.Append("]");
        EquipSetStoneColor[3] = vSB.ToString();

        vSB.Clear();
        vSB.Append("[");
        vSB.Append(StrDictionary.GetClientDictionaryString(3712));
        vSB.Append("]");
        EquipSetStoneColor[4] = vSB.ToString();

        vSB.Clear();
        vSB.Append("[");
        vSB.Append(StrDictionary.GetClientDictionaryString(3713));
        vSB.Append("]");
        EquipSetStoneColor[5] = vSB.ToString();

        for (int i = 0; i < GlobeVar.ChatURLColor.Length; i++)
        {
            vSB.Clear();
            vSB.Append("[");
            vSB.Append(StrDictionary.GetClientDictionaryString(GlobeVar.ChatURLColor[i]));
            vSB.Append("]");
            ChatURLColor[i] = vSB.ToString();
        }

        vSB.Clear();
        vSB.Append("[");
        vSB.Append(StrDictionary.GetClientDictionaryString(3722));
        vSB.Append("]");
        ChatLabelColor = vSB.ToString();

        for (int i = 0; i < GlobeVar.UITextColor.Length; i++)
        {
            vSB.Clear();
            vSB.Append("[");
            vSB.Append(StrDictionary.GetClientDictionaryString(GlobeVar.UITextColor[i]));
            vSB.Append("]");
            UITextColor[i] = vSB.ToString();
        }

        for (int i = 0; i < GlobeVar.ChannalColor.Length; i++)
        {
            vSB.Clear();
            vSB.Append("[");
            vSB.Append(StrDictionary.GetClientDictionaryString(GlobeVar.ChannalColor[i]));
            vSB.Append("]");
            ChannalColor[i] = vSB.ToString();
        }

        for (int i = 0; i < GlobeVar.ChatNameColor.Length; i++)
        {
            vSB.Clear();
            vSB.Append("[");
            vSB.Append(StrDictionary.GetClientDictionaryString(GlobeVar.ChatNameColor[i]));
            vSB.Append("]");
            ChatNameColor[i] = vSB.ToString();
        }

        vSB.Clear();
        vSB.Append("[");
        vSB.Append(StrDictionary.GetClientDictionaryString(3733));
        vSB.Append("]");
        MainChatNameColor = vSB.ToString();

        for (int i = 0; i < GlobeVar.GuildBattleCampColor.Length; i++)
        {
            vSB.Clear();
            vSB.Append("[");
            vSB.Append(StrDictionary.GetClientDictionaryString(GlobeVar.GuildBattleCampColor[i]));
            vSB.Append("]");
            GuildBattleCampColor[i] = vSB.ToString();
        }



        // Attribute colors are built by plain concatenation, which gives the same bracketed form
        // as the builder results above.
        m_vecStrAttrColor[0] = "[" + StrDictionary.GetClientDictionaryString(3702) + "]";
        m_vecStrAttrColor[1] = "[" + StrDictionary.GetClientDictionaryString(3703) + "]";
        m_vecStrAttrColor[2] = "[" + StrDictionary.GetClientDictionaryString(3707) + "]";
        m_vecStrAttrColor[3] = "[" + StrDictionary.GetClientDictionaryString(3713) + "]";
    }

    /// <summary>
    /// Position nIdx is zero-based and is turned into a one-based count to compare with the star
    /// count. An attribute within the star count gets entry 1, or entry 2 if it is the first one
    /// and quality is 6 or more. An attribute beyond the star count gets entry 1 only at quality 6
    /// or more, otherwise entry 0. For quality 6 with 3 stars, index 0 gives entry 2, index 2 gives
    /// entry 1 and index 4 gives entry 1; at quality 5, index 4 gives entry 0.
    /// </summary>
    public string GetAttrColor(int nQualuty, int nStarCount, int nIdx)
    {
        string vcolor = m_vecStrAttrColor[0];
        nIdx += 1;
        if (nStarCount >= nIdx)
        {
            if (nQualuty >= 6 && nIdx == 1)
            {
                vcolor = m_vecStrAttrColor[2];
            }
            else
            {
                vcolor = m_vecStrAttrColor[1];
            }
        }
        else if (nQualuty >= 6)
        {
            vcolor = m_vecStrAttrColor[1];
        }
        return vcolor;
    }

    /// <summary>
    /// Same rule as the overload above, with quality from vItem.GetQuality() and stars from
    /// vItem.StartCount. vItem is dereferenced without a null check.
    /// </summary>
    public string GetAttrColor(CItem vItem, int nIdx)
    {
        string vcolor = m_vecStrAttrColor[0];
        nIdx += 1;
        if (vItem.StartCount >= nIdx)
        {
            if (vItem.GetQuality() >= 6 && nIdx == 1)
            {
                vcolor = m_vecStrAttrColor[2];
            }
            else
            {
                vcolor = m_vecStrAttrColor[1];
            }
        }
        else if (vItem.GetQuality() >= 6)
        {
            vcolor = m_vecStrAttrColor[1];
        }
        return vcolor;
    }

    /// <summary>
    /// Quality 6 or more colors every attribute with entry 1. Below that, an attribute gets entry 1
    /// only while its one-based position is within StartCount, so with 2 stars index 1 gives entry
    /// 1 and index 2 gives entry 0. Entry 2 is never returned here.
    /// </summary>
    public string GetShenZhuangMiracleAttrColor(CItem vItem, int nIdx)
    {
        string vcolor = m_vecStrAttrColor[0];
        nIdx += 1;

        if (vItem.GetQuality() >= 6)
        {
            vcolor = m_vecStrAttrColor[1];
        }
        else if (vItem.StartCount >= nIdx)
        {
            vcolor = m_vecStrAttrColor[1];
        }
        return vcolor;
    }

    /// <summary>
    /// At quality 6 or more the first attribute gets entry 2 and the rest get entry 1. Below that,
    /// the star count must reach the one-based position plus 3, so index 0 needs 4 stars and index
    /// 1 needs 5; otherwise the result is entry 0.
    /// </summary>
    public string GetShenZhuangAttrColor(CItem vItem, int nIdx)
    {
        string vcolor = m_vecStrAttrColor[0];
        nIdx += 1;
        if (vItem.GetQuality() >= 6)
        {
            if (nIdx == 1)
            {
                vcolor = m_vecStrAttrColor[2];
            }
            else
            {
                vcolor = m_vecStrAttrColor[1];
            }
        }
        else if (vItem.StartCount >= nIdx + 3)
        {
            vcolor = m_vecStrAttrColor[1];
        }
        return vcolor;
    }

    /// <summary>
    /// Starts from entry 1 rather than 0, so every attribute is at least entry 1. Only the first
    /// attribute of a 5-star, quality-6 item gets entry 2, and the checks use exact equality, so
    /// quality 7 does not qualify.
    /// </summary>
    public string GetXuanJiAttrColor(FB_CommonItem vCom, FB_EquipAttr vEquip, int nIdx)
    {
        string vcolor = m_vecStrAttrColor[1];
        nIdx += 1;
        if (vEquip.StarCount == 5 && vCom.Quality == 6 && nIdx == 1)
        {
            vcolor = m_vecStrAttrColor[2];
        }
        return vcolor;
    }

    /// <summary>
    /// Reads the button's enabled state, then shows child "1" when enabled and child "0" when
    /// disabled. SetActive is called only when the current state differs. A null button returns at
    /// once, and a missing child is skipped.
    /// </summary>
    public static void SetBtnLabelColor(UIButton btn)
    {
        bool selected = false;
        if (null == btn)
            return;

        selected = btn.isEnabled;

        Transform trans = btn.transform.Find("1");
        if (null != trans)
        {
            if (trans.gameObject.activeSelf != selected)
                trans.gameObject.SetActive(selected);
        }

        trans = btn.transform.Find("0");
        if (null != trans)
        {
            if (trans.gameObject.activeSelf == selected)
                trans.gameObject.SetActive(!selected);
        }
    }

    /// <summary>
    /// Looks up the item's base row by vEquipItem.Id to get its quality, and if no row is found the
    /// result stays entry 0. Otherwise quality 6 or more gives entry 1, and lower quality gives
    /// entry 1 only while the one-based position is within StarCount.
    /// </summary>
    public string GetGuShenMiracleAttrColor(SMDOldGodItemUnit vEquipItem, int nIdx)
    {
        string vcolor = m_vecStrAttrColor[0];
        nIdx += 1;

        FB_OldGodItemBase vBase = FB_OldGodItemBaseProvider.Instance.GetDataById(vEquipItem.Id);
        if (vBase != null)
        {
            if (vBase.Quality >= 6)
            {
                vcolor = m_vecStrAttrColor[1];
            }
            else if (vEquipItem.StarCount >= nIdx)
            {
                vcolor = m_vecStrAttrColor[1];
            }
        }

        return vcolor;
    }

}
