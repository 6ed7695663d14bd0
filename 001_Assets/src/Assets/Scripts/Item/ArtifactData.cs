/*
 * Holds the player's artifact state, answers the game's unlock-condition checks and decides where
 * red notification dots appear. The state is the owned units in ArtifactList and the equipped ids
 * in SelectList. Init replaces that state from a server message, and AddNewArtifact and
 * ArtifactLevelUp apply later changes. The static condition and label methods read only global
 * GameManager player data, not this instance. Red-dot checks send an id by its hundreds digit: 3xx
 * ids go to the ShenBing checks, 5xx ids go to the ZhuShen checks, 2xx ids never show a dot, and
 * any other id is looked up as an owned unit and judged by its table Class.
 */
using System.Collections.Generic;
using Shark;
using System.Linq;
using System;
using System.Text;
using Games.Item;
public class ArtifactData
{
    private bool m_IsFirstEnter;
    /// <summary>
    /// Once set, the combat comparison for unequipped class-4 artifacts in CanShowRedPoint only
    /// runs when the caller passes bArrowRed.
    /// </summary>
    public bool FirstOpenArtifactUI; //是否首次打开界面
    /// <summary>
    /// Owned units. Lookups scan this list in order and take the first unit whose Id matches, so
    /// the list order decides which unit a duplicate Id resolves to.
    /// </summary>
    public List<SMDArtifactUnit> ArtifactList = new List<SMDArtifactUnit>();//你拥有的神器列表
    /// <summary>
    /// Ids of equipped artifacts. The class-4 red-dot rule treats two as the most that can be
    /// equipped.
    /// </summary>
    public List<int> SelectList = new List<int>();//选中的神器列表
    /// <summary>
    /// CleanUp clears only the two lists, so this field, the two ids below and both flags keep
    /// their values across Init. A value of -1 means no id is set.
    /// </summary>
    private int m_GetNewArtifactId = -1;//新增神器ID(打开神器总览界面要清除)
    private int m_GetNewDestinyId = -1;//新增了法则
    private int m_ShowArtifactId = -1;//显示神器ID(打开神器属性界面要清除)

    public int GetNewArtifactId { get { return m_GetNewArtifactId; } set { m_GetNewArtifactId = value; } }
    public int GetNewDestinyId { get { return m_GetNewDestinyId; } set { m_GetNewDestinyId = value; } }
    public int ShowArtifactId { get { return m_ShowArtifactId; } set { m_ShowArtifactId = value; } }
    public bool IsFirstEnter { get { return m_IsFirstEnter; } set { m_IsFirstEnter = value; } }
    /// <summary>
    /// The lists are already allocated by their initializers, so CleanUp here just makes sure a new
    /// instance starts with both lists empty.
    /// </summary>
    public ArtifactData()
    {
        CleanUp();
    }
    public void CleanUp()
    {
        ArtifactList.Clear();
        SelectList.Clear();
    }
    /// <summary>
    /// Clears first, so a second Init replaces the state instead of appending to it. The units are
    /// reference types (they are compared with null), so the list holds the same objects as vData,
    /// and later level-ups change those objects too.
    /// </summary>
    public void Init(SMDArtifactData vData)
    {
        CleanUp();
        ArtifactList.AddRange(vData.ArtifactList);
        SelectList.AddRange(vData.SelectList);
    }
    //获得了一个新的神器
    public void AddNewArtifact(SMDArtifactUnit vUnit)
    {
        // No duplicate check is made. If an Id is added twice, GetArtifactUnitById and every check
        // built on it only see the first copy.
        ArtifactList.Add(vUnit);
    }

    /// <summary>
    /// Updates the owned unit with the same Id in place. An Id that is not owned is ignored rather
    /// than added. Exp is copied only when the message marks it as present, so an update that
    /// carries only a level keeps the stored experience.
    /// </summary>
    public void ArtifactLevelUp(SMDArtifactUnit unit)
    {
        SMDArtifactUnit vUnit = GetArtifactUnitById(unit.Id);
        if (vUnit != null)
        {
            vUnit.Level = unit.Level;
            if (unit.ExpSpecified)
            {
                vUnit.Exp = unit.Exp;
            }
        }
    }

    /// <summary>
    /// Linear search that returns the first match, or null when the id is not owned. Activation
    /// checks, level-ups and the red-dot logic all rely on this null result.
    /// </summary>
    public SMDArtifactUnit GetArtifactUnitById(int nId)
    {
        for (int i = 0; i < ArtifactList.Count; i++)
        {
            if (ArtifactList[i].Id == nId)
            {
                return ArtifactList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the live list, not a copy, so callers that change it change this object's state.
    /// </summary>
    public List<SMDArtifactUnit> GetArtifactList()
    {
        return ArtifactList;
    }

    /// <summary>
    /// An artifact counts as activated exactly when a unit with that id is owned.
    /// </summary>
    public bool IsArtifactActivated(int artifactId)
    {
        return GetArtifactUnitById(artifactId) != null;
    }


    /// <summary>
    /// Example: a tab with type 1 and param 50 opens at player level 50 and stays closed at level
    /// 49. A type-2 tab opens once the artifact whose id is param is owned. Any type other than 0,
    /// 1 or 2 keeps the tab closed.
    /// </summary>
    public bool IsArtifactTabDataAvailable(FB_ShenQiRenZhuClass vTab)
    {
        switch (vTab.OpenConditionType)
        {
            case 0:
                return true;
            case 1: //玩家等级
                return GameManager.gameManager.PlayerDataPool.AttrData.Level >= vTab.OpenConditionParam;
            case 2: //神器激活
                return IsArtifactActivated(vTab.OpenConditionParam);
            default:
                return false;
        }
    }


    /// <summary>
    /// Type selects the rule, num is usually the threshold to reach, and param carries an extra id
    /// for types 4 and 7. Unknown types return false.
    /// </summary>
    public static bool CheckArtifactConditionOK(int type, int num, int param = -1)
    {
        switch (type)
        {
            case 1: //战力达到准备：int战力
                //战力就从人物信息里拿总战力，不用算e
                return GameManager.gameManager.PlayerDataPool.AttrData.CombatValue >= num;
            case 2: //部件化件（传：部件Componnet、强化等级StartCount）的装备（至少一件）：type部位类型：1头盔；2上衣；3手部；4下装；5鞋子；6项链；7戒指；8玉佩；9武器；10护身符；11羽翼 ,values2:装备强化等级
                // Here num is used as the equipment slot component to look up, not as a threshold.
                CItem equipItem = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipedItemByComponent(num);
                if (equipItem == null) return false;
                FB_CommonItem comItem = FB_CommonItemProvider.Instance.GetDataById(equipItem.ItemId);
                FB_EquipAttr quilityAttr = FB_EquipAttrProvider.Instance.GetDataById(equipItem.ItemId);
                if (comItem == null || quilityAttr == null) return false;
                // Both lookups are known to be non-null at this point, so the result is: at least
                // one star, and either quality 3 or more at tier 5 or more, or quality 4 or more
                // at tier 4 or more. Example: one star, quality 4, tier 4 passes through the
                // second branch, while quality 3 at tier 4 fails both branches.
                return comItem != null && quilityAttr != null
                    //吞噬紫色品质以上、阶级5的装备、未吞噬前一件只有4阶
                    && ((equipItem.StartCount >= 1 && comItem.Quality >= 3 && quilityAttr.JieLvl >= 5))
                    //吞噬橙色品质、阶级4的装备，16阶为前一件装备强化的最高等级
                    || (equipItem.StartCount >= 1 && comItem.Quality >= 4 && quilityAttr.JieLvl >= 4);//装备阶级判断
            case 3: //总装备星级
                        return GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipStarCount() >= num;
            case 4://你装备的时装系列凑星的总星级(套装id)
                        // Sums the levels of stones whose Id equals param over suit slots 0 to 9,
                        // and returns as soon as the running total reaches num. Example: num 6
                        // with level-3 matches in slots 0 and 1 passes after slot 1.
                        int starCount = 0;
                        for (int i = 0; i < 10; i++)
                        {
                            List<EquipSetStone> stoneList = GameManager.gameManager.PlayerDataPool.GetEquipSuitStone(i);
                            for (int k = 0; k < stoneList.Count; k++)
                            {
                                if (stoneList[k].Id == param)
                                {
                                    starCount += stoneList[k].Level;
                                }
                            }
                            if (starCount >= num)
                            {
                                return true;
                            }
                        }
                        return false;
            case 5://玩家等级达到准备：int等级
                        return GameManager.gameManager.PlayerDataPool.AttrData.Level >= num;
            case 6://过月：参数都是0
                        // Passes once the stored mission value is at least 1.
                        int vToday = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.GuoYue);
                        return vToday >= 1;
            case 7://守护和本尊：传：物品 ID
                        return GetShouHuStage(param);
            //守护之尊：玩家手动激活，并且 激活时间剩余大于7200000ms(两小时)
            //守护小/大神通：背包物品存在（defaultItem 的 ID），并且剩余时间大于7200000ms(两小时)；或者已经激活
            case 8://成就：第一次充值起算30天
                        // The stored value packs a date as two-digit year, month and day (year =
                        // value / 10000 + 2000). Zero leaves the first-pay date at year 1, so the
                        // span is huge and the check fails. Server milliseconds are turned into
                        // ticks counted from DateTime's year 1. The first-pay date is taken at
                        // midnight, so the time of day counts toward the 30 days.
                        var vVipDataFirstPay = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.HasInDateTime);
                        DateTime vServerNow = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
                        int curtime = vServerNow.Year % 100 * 10000 + vServerNow.Month * 100 + vServerNow.Day;
                        int vCurDays = DateTime.DaysInMonth(curtime / 10000 + 2000, curtime / 100 % 100);
                        DateTime vFirstPay = new DateTime(1, 1, 1);
                        if (vVipDataFirstPay != 0)
                        {
                            vFirstPay = new DateTime(vVipDataFirstPay / 10000 + 2000, vVipDataFirstPay / 100 % 100, vVipDataFirstPay % 100);
                        }

                        TimeSpan vtSpan = vServerNow - vFirstPay;
                        return (vtSpan.TotalDays <= 30);
            case 9://VIP 等级：vip（vip 等级）
                        return GameManager.gameManager.PlayerDataPool.VipLvl >= num;
            case 10://VIP 特权投资
                        // Needs an investment to exist and its type to be anything other than 1.
                        return GameManager.gameManager.PlayerDataPool.VIPInvestData.VIPInvestType != 1 && GameManager.gameManager.PlayerDataPool.VIPInvestData.IsHaveVIPInvest();
            default:
                return false;
        }
    }

    /// <summary>
    /// Checks three sources in order and returns on the first hit. The first is backpack items
    /// param, param+10, param+20 and param+30, checked only when param is positive; for example,
    /// param 1001 checks 1001, 1011, 1021 and 1031. The second is the item equipped in component
    /// 10. The third is the backpack list for component 10. Each hit needs an ActiveTime at least
    /// 7200000 ms beyond the current server time.
    /// </summary>
    public static bool GetShouHuStage(int param)
    {
        if (param > 0)
        {
            for (int i = 0; i < 4; ++i)
            {
                int itemId = param + i * 10;
                CItem vItem = GameManager.gameManager.PlayerDataPool.BackPack.GetItemByItemId(itemId);
                if (vItem != null && vItem.ItemCount > 0 &&
                    vItem.ActiveTime - ServerTimeHelper.CurServerTime >= 7200000)
                {
                    return true;
                }
            }
        }

        var equip = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipedItemByComponent(10);
        if (equip != null && equip.ActiveTime - ServerTimeHelper.CurServerTime >= 7200000)
        {
            return true;
        }

        // The list comes from a pool. The loop breaks instead of returning so that Recycle always
        // runs, and the list must not be used after it is recycled.
        List<CItem> _reborn = GameManager.gameManager.PlayerDataPool.BackPack.GetEquipedListByComponent(10);

        bool isRebornTarget = false;
        for (int i = 0; i < _reborn.Count; i++)
        {
            var rebornItem = _reborn[i];
            if (rebornItem != null &&
                rebornItem.ActiveTime - ServerTimeHelper.CurServerTime >= 7200000)
            {
                isRebornTarget = true;
                break;
            }
        }

        MyListPool<CItem>.Recycle(_reborn);
        return isRebornTarget;
    }

    /// <summary>
    /// Builds "(a/b)" with a red color tag when a &lt; b and a green one otherwise. When complete,
    /// a and b both default to num, and the yes/no types 2, 6, 7, 8 and 10 show (1/1). When not
    /// complete, the default is (0/1), and numeric types show their current value against num.
    /// Example: type 5, num 60, level 45 gives a red "(45/60)".
    /// </summary>
    public static string CheckArtifactConditionCountLabel(bool complete, int type, int num, int param = -1)
    {
        long a = num;
        int b = num;
        if (complete)
        {
            switch (type)
            {
                case 2: //部件化件（传：部件Componnet、强化等级StartCount）的装备（至少一件）：type部位类型：1头盔；2上衣；3手部；4下装；5鞋子；6项链；7戒指；8玉佩；9武器；10护身符；11羽翼 ,values2:装备强化等级
                case 6: //过月：参数都是0
                case 7: //守护和本尊：传：物品 ID
                case 8: //成就：第一次充值起算30天
                case 10://VIP 特权投资
                    a = 1;
                    b = 1;
                    break;
                default:
                    break;
            }
        }
        else
        {
            a = 0;
            b = 1;

            switch (type)
            {
                case 1: //战力达到准备：int战力
                    //战力就从人物信息里拿总战力，不用算e
                    a = GameManager.gameManager.PlayerDataPool.AttrData.CombatValue;
                    b = num;
                    break;
                case 3: //总装备星级
                    a = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipStarCount();
                    b = num;
                    break;
                // Unlike the check, this sums all ten slots without stopping early. The clamp
                // below then caps the total at num.
                case 4://你装备的时装系列凑星的总星级(套装id)
                    for (int i = 0; i < 10; i++)
                    {
                        List<EquipSetStone> stoneList = GameManager.gameManager.PlayerDataPool.GetEquipSuitStone(i);
                        for (int k = 0; k < stoneList.Count; k++)
                        {
                            if (stoneList[k].Id == param)
                            {
                                a += stoneList[k].Level;
                            }
                        }
                    }
                    b = num;
                    break;
                case 5://玩家等级达到准备：int等级
                    //玩家等级在PlayerDataPool里头
                    a = GameManager.gameManager.PlayerDataPool.AttrData.Level;
                    b = num;
                    break;
                case 9://VIP
                    a = GameManager.gameManager.PlayerDataPool.VipLvl;
                    b = num;
                    break;
                default:
                    break;
            }

            // Clamps the progress so it never shows more than the target. A player at level 70
            // with num 60 shows (60/60), which is colored green.
            if (a > b)
            {
                a = b;
            }
        }
        // The builder is pooled, so it is recycled right after ToString and must not be touched
        // afterward.
        StringBuilder str = MyStrBuilder.Get();
        str.Append("(");
        str.Append(Utils.GetShenQiRenZhuTagString(a));
        str.Append("/");
        str.Append(Utils.GetShenQiRenZhuTagString(b));
        str.Append(")");
        string strResult = str.ToString();
        MyStrBuilder.Recycle(str);
        return (a < b ? "[FF5D6B]" : "[5FFFB9]") + strResult;
    }

    /// <summary>
    /// The main UI shows a dot if any owned artifact, any ShenBing entry or any ZhuShen entry
    /// qualifies.
    /// </summary>
    public bool CanShowMainUIArtifactRedPoint()
    {
        return CanShowArtifactRedPoint() || CanShowShenBingRedPoint() || ZhuShenCanLevelUp();
    }

    public bool CanShowArtifactRedPoint()
    {
        for (int i = 0; i < ArtifactList.Count; i++)
        {
            if (CanShowRedPoint(ArtifactList[i]))
            {
                return true;
            }
        }
        return false;
    }
    public bool CanShowShenBingRedPoint()
    {
        return ShenBingCanLevelUp();
    }

    /// <summary>
    /// Owned units are matched by their table Class, but each one is then checked through the
    /// id-routing overload. If no owned unit qualifies, class 3 falls back to the whole ShenBing
    /// scan and class 5 to the whole ZhuShen scan.
    /// </summary>
    public bool CanClassShowRedPoint(int nClass)
    {
        for (int i = 0; i < ArtifactList.Count; i++)
        {
            SMDArtifactUnit vUnit = ArtifactList[i];
            FB_ArtifactBase vData = FB_ArtifactBaseProvider.Instance.GetDataById(vUnit.Id);
            if (vData != null && vData.Class == nClass && CanShowRedPoint(vUnit.Id))
            {
                return true;
            }
        }

        if (nClass == 3)
        {
            return ShenBingCanLevelUp();
        }
        else if (nClass == 5)
        {
            return ZhuShenCanLevelUp();
        }
        return false;
    }

    /// <summary>
    /// Routes by id / 100. Example: 305 gives 3 and goes to the ShenBing check, 512 gives 5 and
    /// goes to the ZhuShen check, any 2xx id returns false, and 412 gives 4, so it is looked up
    /// among owned units.
    /// </summary>
    public bool CanShowRedPoint(int nId, bool bArrowRed = false)
    {
        if (nId / 100 == 3)
        {
            return ShenBingCanLevelUp(nId);
        }
        else if (nId / 100 == 2)
        {
            return false;
        }
        else if (nId / 100 == 5)
        {
            return ZhuShenCanLevelUp(nId);
        }
        SMDArtifactUnit vUnit = GetArtifactUnitById(nId);
        if (vUnit == null)
        {
            return false;
        }

        return CanShowRedPoint(vUnit, bArrowRed);
    }
    public bool CanShowRedPoint(SMDArtifactUnit vUnit, bool bArrowRed = false)
    {
        if (vUnit == null)
        {
            return false;
        }
        FB_ArtifactBase vData = FB_ArtifactBaseProvider.Instance.GetDataById(vUnit.Id);
        if (vData == null)
        {
            return false;
        }

        // Only Class 1 (level up) and Class 4 (equip) can show a dot. Every other class returns
        // false.
        if (vData.Class == 1)//可升级
        {
            return CanLevelUp(vUnit);
        }
        else if (vData.Class == 4)//可装备
        {
            if (SelectList.Contains(vUnit.Id))
            {
                return false;
            }
            //一种类型少于2个则激活2个（原始数据为），但是SelectList最多装备2个
            if (GetArtifactCountByClass(vData.Class) > SelectList.Count && SelectList.Count < 2)
            {
                return true;
            }
            //未装备，判断装备的是否比新装备的战力低
            if (!bArrowRed && FirstOpenArtifactUI)
            {
                return false;
            }
            // Shows the dot if this unit's combat at its own level beats any equipped unit's
            // combat. Equipped ids that are not owned are skipped.
            for (int i = 0; i < SelectList.Count; i++)
            {
                SMDArtifactUnit vSelectUnit = GetArtifactUnitById(SelectList[i]);
                if (vSelectUnit == null)
                {
                    continue;
                }

                if (GetArtifactCombat(vUnit.Id, vUnit.Level) > GetArtifactCombat(vSelectUnit.Id, vSelectUnit.Level))
                {
                    return true;
                }
            }
        }
        return false;
    }
    //获取某类型激活的神器数量
    private int GetArtifactCountByClass(int nClass)
    {
        int nCount = 0;
        for (int i = 0; i < ArtifactList.Count; i++)
        {
            FB_ArtifactBase vData = FB_ArtifactBaseProvider.Instance.GetDataById(ArtifactList[i].Id);
            if (vData != null && vData.Class == nClass)
            {
                nCount++;
            }
        }
        return nCount;
    }
    /// <summary>
    /// The level row key is Id * 1000 + Level, so id 105 at level 7 gives 105007. A dot needs the
    /// current row, a next-level row (a missing next row means max level) and enough of the cost
    /// item in the backpack.
    /// </summary>
    public bool CanLevelUp(SMDArtifactUnit vUnit)
    {
        FB_ArtifactBase vData = FB_ArtifactBaseProvider.Instance.GetDataById(vUnit.Id);
        if (vData == null)
        {
            return false;
        }

        if (vData.Class != 1)
        {
            return false;
        }
        int nIdLevel = vUnit.Id * 1000 + vUnit.Level;
        FB_ArtifactBaseLevelUp vLevelUpData = FB_ArtifactBaseLevelUpProvider.Instance.GetDataById(nIdLevel);
        if (vLevelUpData == null)
        {
            return false;
        }

        if (FB_ArtifactBaseLevelUpProvider.Instance.GetDataById(nIdLevel + 1) == null)
        {
            return false;
        }

        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(vLevelUpData.CostItemId) < vLevelUpData.CostItemCount)
        {
            return false;
        }

        return true;
    }
    /// <summary>
    /// Gated by bit 67 of the function-open flags. The current level comes from GodEngineryLvl at
    /// the entry's Order, and the level row key is nId * 10000 + lvl, so 301 at level 12 gives
    /// 3010012. A row Exp of -1 marks the level cap.
    /// </summary>
    public bool ShenBingCanLevelUp(int nId)
    {
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 67))
        {
            return false;
        }

        FB_GodWeaponBase vWeaponBase = FB_GodWeaponBaseProvider.Instance.GetDataById(nId);
        if (vWeaponBase == null)
        {
            return false;
        }

        int lvl = GameManager.Instance.PlayerDataPool.GodEngineryLvl[vWeaponBase.Order];
        FB_GodWeaponLevel vWeaponLevel = FB_GodWeaponLevelProvider.Instance.GetDataById(nId * 10000 + lvl);
        if (vWeaponLevel == null)
        {
            return false;
        }

        if (vWeaponLevel.Exp == -1)
        {
            return false;
        }

        // Any configured item held 10 or more times is enough to show the dot.
        for (int i = 0; i < vWeaponBase.ItemIDListLength; i++)
        {
            //神通有幻化，道具系统等级不起作用
            if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(vWeaponBase.GetItemIDList(i)) >= 10)
            {
                return true;
            }
        }

        // Only at level 0: stored experience * 100 / level-0 Exp must reach 100, which with
        // integer division means experience of at least that Exp. Example: Exp 50 with 50 stored
        // gives 100 and passes, while 49 gives 98 and fails.
        FB_GodWeaponLevel vWeaponStart = FB_GodWeaponLevelProvider.Instance.GetDataById(nId * 10000);
        if (vWeaponStart != null && GameManager.gameManager.PlayerDataPool.GodEngineryLvl[vWeaponBase.Order] == 0 &&
            GameManager.gameManager.PlayerDataPool.GodEngineryExp[vWeaponBase.Order] * 100 / vWeaponStart.Exp >= 100)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Scans every table entry whose ID / 100 is 3. For each entry it checks the current level row,
    /// skipping it when missing or capped, and shows a dot on 10 or more of any item or on stored
    /// experience of at least the row's Exp. An exception while reading an entry is logged with its
    /// Order and the scan goes on.
    /// </summary>
    public bool ShenBingCanLevelUp()
    {
        bool bCanLevelUp = false;
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.m_FunctionOpen, 67))
        {
            return false;
        }
        if (GameManager.gameManager.PlayerDataPool.m_GodEngineryExp.Count <= 0)
        {
            return false;
        }

        List<FB_GodWeaponBase> datas = FB_GodWeaponBaseProvider.Instance.ListData;
        if (datas != null)
        {
            for (int i = 0; i < datas.Count; i++)
            {
                FB_GodWeaponBase vWeaponBase = datas[i];
                if (vWeaponBase != null)
                {
                    if (vWeaponBase.ID / 100 == 3)
                    {
                        for (int j = 0; j < vWeaponBase.ItemIDListLength; j++)
                        {
                            try
                            {
                                int lvl = GameManager.Instance.PlayerDataPool.m_GodEngineryLvl[vWeaponBase.Order];
                                FB_GodWeaponLevel vWeaponLevel = FB_GodWeaponLevelProvider.Instance.GetDataById(vWeaponBase.ID * 10000 + lvl);
                                //神通有幻化，道具系统等级不起作用
                                if (vWeaponLevel == null)
                                {
                                    continue;
                                }

                                if (vWeaponLevel.Exp == -1)
                                {
                                    //以达到等级上限
                                    continue;
                                }
                                if (GameManager.gameManager.PlayerDataPool.m_oBackPack.GetItemCountByDataId(vWeaponBase.GetItemIDList(j)) >= 10)
                                {
                                    bCanLevelUp = true;
                                    // This break leaves only the item loop. The outer scan keeps
                                    // going, but the result can no longer go back to false.
                                    break;
                                }
                                //4神级没有配表，最高配表为高级天赋升级表，一级时通过等级大于经验表0级经验判断
                                if (vWeaponLevel != null && vWeaponLevel.Exp <= GameManager.gameManager.PlayerDataPool.m_GodEngineryExp[vWeaponBase.Order])
                                {
                                    bCanLevelUp = true;
                                    break;
                                }
                            }
                            catch (Exception e)
                            {
                                LogModule.ErrorLog(string.Format("{0}  {1}", vWeaponBase.Order, e.ToString()));
                            }
                        }
                    }
                }
            }
        }

        return bCanLevelUp;
    }
    /// <summary>
    /// Uses the month of the server time and the first ladder table row. Odd months return
    /// DIdShenQi and even months return SIdShenQi.
    /// </summary>
    public int GetLadderBeginArtifactId()
    {
        int nMonth = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond).Month;
        FB_Ladder firstData = FB_LadderProvider.Instance.ListData.First();
        if (firstData == null)
        {
            return -1;
        }
        return nMonth % 2 == 1 ? firstData.DIdShenQi : firstData.SIdShenQi;
    }

    public bool IsSelectArtifact(int nId)
    {
        return SelectList.Contains(nId);
    }
    /// <summary>
    /// Combat is the sum of value times the power Ratio over the row's attributes, skipping
    /// negative attribute ids, then truncated to int. Example: 100 at ratio 1.5 plus 20 at ratio 2
    /// gives 190. A missing row gives 0.
    /// </summary>
    public int GetArtifactCombat(int nId, int nLevel)
    {
        FB_ArtifactBaseLevelUp vData = FB_ArtifactBaseLevelUpProvider.Instance.GetDataById(nId * 1000 + nLevel);
        if (vData == null)
        {
            return 0;
        }
        float fRet = 0;
        for (int i = 0; i < vData.AttrIdListLength; i++)
        {
            int nAttrId = vData.GetAttrIdList(i);
            if (nAttrId < 0)
            {
                continue;
            }
            fRet += vData.GetAttrValueList(i) * FB_AttrPowerBaseProvider.Instance.GetDataById(nAttrId).Ratio;
        }
        return (int)fRet;
    }

    /// <summary>
    /// Same rules as the single-id ShenBing check, but gated by bit 579 and reached for 5xx ids.
    /// </summary>
    public bool ZhuShenCanLevelUp(int nId)
    {
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 579))
        {
            return false;
        }

        FB_GodWeaponBase vWeaponBase = FB_GodWeaponBaseProvider.Instance.GetDataById(nId);
        if (vWeaponBase == null)
        {
            return false;
        }
        int lvl = GameManager.Instance.PlayerDataPool.GodEngineryLvl[vWeaponBase.Order];
        FB_GodWeaponLevel vWeaponLevel = FB_GodWeaponLevelProvider.Instance.GetDataById(nId * 10000 + lvl);
        if (vWeaponLevel == null)
        {
            return false;
        }
        if (vWeaponLevel.Exp == -1)
        {
            //以达到等级上限
            return false;
        }
        for (int i = 0; i < vWeaponBase.ItemIDListLength; i++)
        {
            //神通有幻化，道具系统等级不起作用
            if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(vWeaponBase.GetItemIDList(i)) >= 10)
            {
                return true;
            }
        }

        FB_GodWeaponLevel vWeaponStart = FB_GodWeaponLevelProvider.Instance.GetDataById(nId * 10000);
        if (vWeaponStart != null && GameManager.gameManager.PlayerDataPool.GodEngineryLvl[vWeaponBase.Order] == 0 &&
            GameManager.gameManager.PlayerDataPool.GodEngineryExp[vWeaponBase.Order] * 100 / vWeaponStart.Exp >= 100)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Same scan as the ShenBing version, but gated by bit 579 and limited to entries whose ID /
    /// 100 is 5.
    /// </summary>
    public bool ZhuShenCanLevelUp()
    {
        bool bCanLevelUp = false;
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.m_FunctionOpen, 579))
        {
            return false;
        }
        if (GameManager.gameManager.PlayerDataPool.m_GodEngineryExp.Count <= 0)
        {
            return false;
        }

        List<FB_GodWeaponBase> datas = FB_GodWeaponBaseProvider.Instance.ListData;
        if (datas != null)
        {
            for (int i = 0; i < datas.Count; i++)
            {
                FB_GodWeaponBase vWeaponBase = datas[i];
                if (vWeaponBase != null)
                {
                    if (vWeaponBase.ID / 100 == 5)
                    {
                        for (int j = 0; j < vWeaponBase.ItemIDListLength; j++)
                        {
                            try
                            {
                                int lvl = GameManager.Instance.PlayerDataPool.m_GodEngineryLvl[vWeaponBase.Order];
                                FB_GodWeaponLevel vWeaponLevel = FB_GodWeaponLevelProvider.Instance.GetDataById(vWeaponBase.ID * 10000 + lvl);

                                if (vWeaponLevel == null)
                                {
                                    continue;
                                }

                                if (vWeaponLevel.Exp == -1)
                                {
                                    //以达到等级上限
                                    continue;
                                }
                                //神通有幻化，道具系统等级不起作用
                                if (GameManager.gameManager.PlayerDataPool.m_oBackPack.GetItemCountByDataId(vWeaponBase.GetItemIDList(j)) >= 10)
                                {
                                    bCanLevelUp = true;
                                    break;
                                }
                                //4神级没有配表，最高配表为高级天赋升级表，一级时通过等级大于经验表0级经验判断
                                if (vWeaponLevel != null && vWeaponLevel.Exp <= GameManager.gameManager.PlayerDataPool.m_GodEngineryExp[vWeaponBase.Order])
                                {
                                    bCanLevelUp = true;
                                    break;
                                }
                            }
                            catch (Exception e)
                            {
                                LogModule.ErrorLog(string.Format("{0}  {1}", vWeaponBase.Order, e.ToString()));
                            }
                        }
                    }
                }
            }
        }

        return bCanLevelUp;
    }
}
