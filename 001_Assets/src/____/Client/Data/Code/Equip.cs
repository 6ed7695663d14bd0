/*
 * Static helpers that fill equipment tooltip widgets from item data and config tables. Three short
 * initialisers, for pet, war-pet and ZhanJia equipment, set the item icon control and then write
 * the name with a "+level" suffix when the enhancement level is above zero. InitEquipBaseInfo
 * fills the general equipment tip: star count, equipped mark, sect-prefixed name, level
 * requirement, sect text, wear slot and enhancement level. It uses IsFitMenPai and GetChangJobLvl
 * to decode job ids. Text is built with pooled builders from MyStrBuilder: each one is taken with
 * Get, converted with ToString, then handed back with Recycle.
 */
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using Shark;
using Games.Item;
using Games.GlobeDefine;

public class EquipUtils
{
    public static List<int> MyBaseAttrList = new List<int>();
    public static List<int> OtherBaseAttrList = new List<int>();

    /// <summary>
    /// If the live item vEquip is given, the icon is built from it; otherwise it is built from the
    /// table row ID. The name gets "+N" only for nQHLvl &gt; 0. For example, level 3 yields Name +
    /// "+3", while 0 or a negative value leaves the bare table name.
    /// </summary>
    public static void InitPetEquipBaseInfo(ShenShouItemCtrl vEquipItemCtrl, FB_ShenShouEquipBase vShenShouTab, UILabel vEquipName, int nQHLvl, int nShenShouUnitId = -1, SMDShenShouItem vEquip = null)
    {
        if (vEquip != null)
        {
            vEquipItemCtrl.SetItem(vEquip);
        }
        else
        {
            vEquipItemCtrl.SetItem(vShenShouTab.ID);
        }

        if (nQHLvl > 0)
        {
            // The string is copied out before Recycle returns the builder to the pool, so the
            // label never holds a reference to the pooled instance.
            StringBuilder sbNameValue = MyStrBuilder.Get();
            sbNameValue.Append(vShenShouTab.Name);
            sbNameValue.Append("+");
            sbNameValue.Append(nQHLvl);

            string name = sbNameValue.ToString();
            MyStrBuilder.Recycle(sbNameValue);
            vEquipName.text = name;
        }
        else
        {
            vEquipName.text = vShenShouTab.Name;
        }

    }
    /// <summary>
    /// Works the same way as InitPetEquipBaseInfo for war-pet equipment. The extra step is that the
    /// name label is then tinted by the table's Quality.
    /// </summary>
    public static void InitWarPetEquipBaseInfo(CombatPetItemCtrl vEquipItemCtrl, FB_WarPetEquip vShenShouTab, UILabel vEquipName, int nQHLvl, int nShenShouUnitId = -1, SMDWarPetEquipData vEquip = null)
    {
        if (vEquip != null)
        {
            vEquipItemCtrl.SetItem(vEquip);
        }
        else
        {
            vEquipItemCtrl.SetItem(vShenShouTab.ID);
        }

        if (nQHLvl > 0)
        {
            StringBuilder sbNameValue = MyStrBuilder.Get();
            sbNameValue.Append(vShenShouTab.Name);
            sbNameValue.Append("+");
            sbNameValue.Append(nQHLvl);

            string name = sbNameValue.ToString();
            MyStrBuilder.Recycle(sbNameValue);
            vEquipName.text = name;

        }
        else
        {
            vEquipName.text = vShenShouTab.Name;
        }
        // The colour is set after either branch, so the plain and "+N" names are both tinted.
        vEquipName.color = Utils.GetColorByString(null, true, vShenShouTab.Quality);
    }
    /// <summary>
    /// The name is wrapped in NGUI colour markup: the quality colour tag, the name, then "[-]" to
    /// close it. For level 5 the text is tag + Name + "[-] [5fffb9]+5[-]", which puts the suffix in
    /// its own colour after a space.
    /// </summary>
    public static void InitZhanJiaEquipBaseInfo(ZhanJiaItemCtrl vEquipItemCtrl, FB_ShenWangZhanJiaEquip vZhanJiaTab, UILabel vEquipName, int nQHLvl, SMDShenWangEquip vEquip = null)
    {
        if (vEquip != null)
        {
            vEquipItemCtrl.SetItem(vEquip);
        }
        else
        {
            vEquipItemCtrl.SetItem(vZhanJiaTab.ID);
        }
        StringBuilder sb = MyStrBuilder.Get();
        if (nQHLvl > 0)
        {
            sb.Append(Utils.GetFellowNameColor(vZhanJiaTab.Quality));
            sb.Append(vZhanJiaTab.Name);
            sb.Append("[-]");
            sb.Append(" [5fffb9]+");
            sb.Append(nQHLvl);
            sb.Append("[-]");
        }
        else
        {
            sb.Append(Utils.GetFellowNameColor(vZhanJiaTab.Quality));
            sb.Append(vZhanJiaTab.Name);
            sb.Append("[-]");
        }
        string strEquipName = sb.ToString();
        MyStrBuilder.Recycle(sb);


        vEquipName.text = strEquipName;

    }
    /// <summary>
    /// 初始化装备通用信息
    /// </summary>
    public static void InitEquipBaseInfo(UIItemCtrl vEquipItemCtrl, CItem vEquipItem, UILabel vEquipName, UILabel vEquipCombatValue
                                                    , UILabel vEquipCommonValue, UILabel vEquipLimitTitle, UILabel vEquipLimitValue
                                                    , UILabel vEquipMenPai, UILabel vEquipComponent, UILabel vEquipQHLvl, int nQHLvl
                                                    , GameObject vStarRoot, UILabel vQiangHuaLvl = null)
    {
        // Both tables are read from the item once and reused by every section below.
        FB_EquipAttr equipTab = vEquipItem.GetEquipAttrTab;
        FB_CommonItem commonItemTab = vEquipItem.GetCommonItemTab;
        //设置装备属性
        if (vEquipItem.ItemGuid <= 0 && vEquipItem.GetEquipAttrTab.StarCount != -1)
        {
            // An item with no guid is not an owned instance, so when the table defines a star
            // count (not -1) it is copied onto the item. This must happen before ChangeItem so the
            // control shows the stars.
            vEquipItem.StartCount = vEquipItem.GetEquipAttrTab.StarCount;
        }
        vEquipItemCtrl.ChangeItem(vEquipItem);

        //设置是否装备
        if (vEquipItem.IsPlayerEquiped())
        {
            // This only switches the mark on; a control reused from an equipped item is not
            // cleared here.
            vEquipItemCtrl.SetEquiped(true);
        }


        //设置门派
        if (commonItemTab.MenPaiRequire == -1)
        {
            // A requirement of -1 means no sect restriction, so a dictionary prefix is used
            // instead of a sect name. If the sect row below is missing, the name label keeps
            // whatever text it had.
            vEquipName.text = StrDictionary.GetClientDictionaryString(1662180) + commonItemTab.Name;
        }
        else
        {
            FB_ChangeJobBase menPaiTab = FB_ChangeJobBaseProvider.Instance.GetDataById(commonItemTab.MenPaiRequire);
            if (menPaiTab != null)
            {
                StringBuilder sbEquipName = MyStrBuilder.Get();
                sbEquipName.Append(menPaiTab.MenPaiName);
                sbEquipName.Append("·");
                sbEquipName.Append(commonItemTab.Name);
                string strEquipName = sbEquipName.ToString();
                MyStrBuilder.Recycle(sbEquipName);
                vEquipName.text = strEquipName;
            }
        }
        //设置等级限制
        if (vEquipLimitValue != null)
        {
            // Compares the local player's level with the requirement. For example, at level 40
            // against a requirement of 50 the label turns red and reads the level string plus "("
            // + dictionary text + "10)". At 50 or above it is white with just the level string.
            int nLvl = GameManager.gameManager.PlayerDataPool.AttrData.Level;
            if (nLvl >= commonItemTab.MinLevelRequire)
            {
                vEquipLimitValue.color = Utils.GetColorByString("ffffff");
                vEquipLimitValue.text = Utils.GetLvlString(commonItemTab.MinLevelRequire);
            }
            else
            {
                vEquipLimitValue.color = Utils.GetColorByString("ff0a0a");

                StringBuilder sbMinLvlRequireValue = MyStrBuilder.Get();
                sbMinLvlRequireValue.Append(Utils.GetLvlString(commonItemTab.MinLevelRequire));
                sbMinLvlRequireValue.Append("(");
                sbMinLvlRequireValue.Append(StrDictionary.GetClientDictionaryString(1662181));
                sbMinLvlRequireValue.Append(commonItemTab.MinLevelRequire - nLvl);
                sbMinLvlRequireValue.Append(")");
                string strMinLvlRequire = sbMinLvlRequireValue.ToString();
                MyStrBuilder.Recycle(sbMinLvlRequireValue);

                vEquipLimitValue.text = strMinLvlRequire;
            }
        }

        //设置门派
        if (vEquipMenPai != null)
        {
            int nMenPaiId = commonItemTab.MenPaiRequire;
            FB_ChangeJobBase menPaiTab = FB_ChangeJobBaseProvider.Instance.GetDataById(nMenPaiId);
            if (menPaiTab != null)
            {
                // GetChangJobLvl returns empty when the id's last digit is not 1–6, and then only
                // the sect name is shown.
                if (string.IsNullOrEmpty(GetChangJobLvl(nMenPaiId)))
                {
                    vEquipMenPai.text = menPaiTab.MenPaiName;
                }
                else
                {
                    StringBuilder sb = MyStrBuilder.Get();
                    sb.Append(menPaiTab.MenPaiName);
                    sb.Append("(");
                    sb.Append(GetChangJobLvl(nMenPaiId));
                    sb.Append(")");
                    string ss = sb.ToString();
                    MyStrBuilder.Recycle(sb);
                    vEquipMenPai.text = ss;
                }

                // Red when the local player's job does not meet the requirement, as decided by
                // IsFitMenPai; otherwise the normal colour.
                if (!IsFitMenPai(nMenPaiId))
                {
                    vEquipMenPai.color = Utils.GetColorByString("ff0a0a");
                }
                else
                {
                    vEquipMenPai.color = Utils.GetColorByString("e3d589");
                }
            }
            else
            {
                // No sect row was found, so the same dictionary string used as the unrestricted
                // name prefix is shown.
                vEquipMenPai.text = StrDictionary.GetClientDictionaryString(1662180);
            }

        }
        //设置穿戴位置
        if (vEquipComponent != null)
        {
            string strComponentValue = string.Empty;
            // Slot codes 0–10 each map to a dictionary suffix placed after JieLvl, and codes 8 and
            // 9 share the same entry. Any other code leaves the text empty.
            switch (equipTab.Component)
            {
                case 0:
                    strComponentValue = equipTab.JieLvl + StrDictionary.GetClientDictionaryString(1662182);
                    break;
                case 1:
                    strComponentValue = equipTab.JieLvl + StrDictionary.GetClientDictionaryString(1662183);
                    break;
                case 2:
                    strComponentValue = equipTab.JieLvl + StrDictionary.GetClientDictionaryString(1662184);
                    break;
                case 3:
                    strComponentValue = equipTab.JieLvl + StrDictionary.GetClientDictionaryString(1662185);
                    break;
                case 4:
                    strComponentValue = equipTab.JieLvl + StrDictionary.GetClientDictionaryString(1662186);
                    break;
                case 5:
                    strComponentValue = equipTab.JieLvl + StrDictionary.GetClientDictionaryString(1662187);
                    break;
                case 6:
                    strComponentValue = equipTab.JieLvl + StrDictionary.GetClientDictionaryString(1662188);
                    break;
                case 7:
                    strComponentValue = equipTab.JieLvl + StrDictionary.GetClientDictionaryString(1662189);
                    break;
                case 8:
                    strComponentValue = equipTab.JieLvl + StrDictionary.GetClientDictionaryString(1662190);
                    break;
                case 9:
                    strComponentValue = equipTab.JieLvl + StrDictionary.GetClientDictionaryString(1662190);
                    break;
                case 10:
                    strComponentValue = equipTab.JieLvl + StrDictionary.GetClientDictionaryString(1662191);
                    break;
                default:
                    break;
            }
            vEquipComponent.text = strComponentValue;
        }

        //设置强化等级
        if (vEquipQHLvl != null)
        {
            // This block only runs for the local player's own tips. If the item is not in the
            // equip pack (component lookup returns -1), the enhancement level is forced to 0.
            // Owned worn items get the equipped mark, and guid-less items get the recommend mark.
            // For another player's tips, nQHLvl is shown as passed.
            if (!GameManager.gameManager.OtherPlayerData.IsOtherTips)
            {
                if (GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipComponetByGuId(vEquipItem.ItemGuid) == -1)
                {
                    nQHLvl = 0;
                }
                //强化套装穿戴状态
                if (vEquipItem.IsPlayerEquiped() && vEquipItem.ItemGuid > 0)
                {
                    vEquipItemCtrl.SetEquiped();
                }
                else if (vEquipItem.ItemGuid <= 0)
                {
                    vEquipItemCtrl.SetTuiJian();
                }
            }
            if (nQHLvl > 0)
            {
                vEquipQHLvl.text = "+" + nQHLvl;
            }
            else
            {
                vEquipQHLvl.text = string.Empty;
            }
        }
    }

    /// <summary>
    /// Job ids group by tens: id / 10 is the sect family and the last digit is the stage. For
    /// example, player 23 against requirement 21 gives same family and 23 &gt;= 21, so true.
    /// Against 31 the family differs, so false. A requirement of -1 accepts anyone.
    /// </summary>
    public static bool IsFitMenPai(int nMenPaiRequire)
    {
        if (nMenPaiRequire == -1)
        {
            return true;
        }
        int nMyEquipMenPai = GameManager.gameManager.PlayerDataPool.ChangeJobId;
        if (nMyEquipMenPai / 10 == nMenPaiRequire / 10
            && nMyEquipMenPai >= nMenPaiRequire)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Appends each positive entry of vOldList to vNewList. It then reports whether vNewList holds
    /// anything, including entries it had before the call. For example, [0, 12, -1, 5] appends 12
    /// and 5 and returns true.
    /// </summary>
    public static bool IsHaveXiLianAttr(List<long> vOldList, ref List<long> vNewList)
    {
        for (int i = 0; i < vOldList.Count; i++)
        {
            if (vOldList[i] > 0)
            {
                vNewList.Add(vOldList[i]);
            }
        }
        if (vNewList.Count == 0)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// Maps the last digit of the job id to a stage name for 1–6; other digits return an empty
    /// string. For example, 23 gives the entry for 3.
    /// </summary>
    public static string GetChangJobLvl(int nChangJobId)
    {
        string strChangeJobDesc = string.Empty;
        switch (nChangJobId % 10)
        {
            case 1:
                strChangeJobDesc = StrDictionary.GetClientDictionaryString(1662192);
                break;
            case 2:
                strChangeJobDesc = StrDictionary.GetClientDictionaryString(1662193);
                break;
            case 3:
                strChangeJobDesc = StrDictionary.GetClientDictionaryString(1662194);
                break;
            case 4:
                strChangeJobDesc = StrDictionary.GetClientDictionaryString(1662195);
                break;
            case 5:
                strChangeJobDesc = StrDictionary.GetClientDictionaryString(1662196);
                break;
            case 6:
                strChangeJobDesc = StrDictionary.GetClientDictionaryString(1662197);
                break;
        }
        return strChangeJobDesc;
    }
}
