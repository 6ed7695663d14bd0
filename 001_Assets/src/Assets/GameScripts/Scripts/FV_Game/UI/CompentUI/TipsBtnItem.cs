/*
 * Chooses what the action button on a bag item's tooltip does, based on the ItemButtonID in the
 * selected item's table row. Init stores the item, sets a default label, and then a large switch
 * registers one click handler through SetItemUsedBtn. Some branches first check the player's
 * level, realm advancement or function-open flags from GameManager's player data pool. When a
 * feature is still locked, the branch stores a string id in m_StrId (and sometimes text in
 * m_Message) and registers TipBtnOnClick instead of the feature handler. Init must run for each
 * item shown, because the selected item, the label and the handler are all set here.
 */
using Games.Item;
using UnityEngine;
using Games.Role;
using Shark;
using Snxxz.UI;
using FightingICE;

/// <summary>
/// Bag界面TIP按钮的逻辑
/// </summary> 
public partial class TipsBtnItem : ComponentBase
{
    /// <summary>
    /// Sets up the button for one item. Most cases end with exactly one SetItemUsedBtn call. Skill
    /// cases first write m_SkillIndex and m_ShenTongIndex, and locked cases first write m_StrId, so
    /// those fields match the handler that was just registered.
    /// </summary>
    public void Init(FB_ItemButtonLogic m_vItemBtn, CItem vCItem)
    {
        // Stored first because every branch below reads GetCommonItemTab from m_SelectItem, and
        // the registered handlers run after Init has returned.
        m_SelectItem = vCItem;
        // Default label. Only cases 20 and 400 replace it, so every other ID shows this text,
        // including IDs that match no case.
        m_Lab.text = StrDictionary.GetClientDictionaryString(1662147);
        // The ID comes from the item's table row, not from the item instance. An ID with no
        // matching case registers no handler here and leaves the default label.
        switch (m_SelectItem.GetCommonItemTab.ItemButtonID)
        {
            // A general use button, gated on both a minimum character level and a minimum realm
            // advancement ID.
            case 1:
                {
                    UIManager.SetLabel(m_Lab, StrDictionary.GetClientDictionaryString(1662147));
                    // Current character level, compared against MinLevelRequire below.
                    int level = GameManager.gameManager.PlayerDataPool.AttrData.Level;
                    // The ID of the player's current realm advancement, compared as a number
                    // against MinAdvRequire, so higher IDs count as further advanced.
                    int advancedId = GameManager.gameManager.PlayerDataPool.RealmData.AdvancedData.ID;
                    // Both limits must be met to use the item. The level check comes before the
                    // advancement check. For example, at level 40 with MinLevelRequire 50, the
                    // level tip is shown even if the advancement is also too low. At level 60 with
                    // MinLevelRequire 50, MinAdvRequire 3 and advancement 2, the realm tip is
                    // shown.
                    if (level >= m_SelectItem.GetCommonItemTab.MinLevelRequire && advancedId >= m_SelectItem.GetCommonItemTab.MinAdvRequire)
                        SetItemUsedBtn(UsedBtnOnClick);
                    else if (level < m_SelectItem.GetCommonItemTab.MinLevelRequire)
                    {
                        // String id 37001 plus a level string built from the required level, kept
                        // for the tip shown on click.
                        m_StrId = 37001;
                        m_Message = Utils.GetLvlString(m_SelectItem.GetCommonItemTab.MinLevelRequire, true);
                        SetItemUsedBtn(TipBtnOnClick);
                    }
                    else
                    {
                        // Looks up the required advancement row so its Name can be shown in the
                        // tip.
                        FB_AdvancedBase advanced = FB_AdvancedBaseProvider.Instance.GetDataById(m_SelectItem.GetCommonItemTab.MinAdvRequire);
                        // If that row is not found, this branch registers no handler and sets no
                        // tip fields.
                        if (advanced != null)
                        {
                            m_StrId = 37000;
                            m_Message = advanced.Name;
                            SetItemUsedBtn(TipBtnOnClick);
                        }
                    }
                }
                break;
            // Cases 3–14 and 32–34 come in groups of three. Each group picks a skill slot, and
            // inside a group the ShenTong index goes 0, 2, 3. IDs 3–5 map to slot 4, 6–8 to slot
            // 3, 9–11 to slot 2, 12–14 to slot 1, and 32–34 to slot 0. For example, ID 10 gives
            // slot 2 with ShenTong index 2.
            case 3:
                // Both indices are set before SkillUsedBtnOnClick is registered, so the instance
                // fields hold the slot for this item when the button is clicked.
                m_SkillIndex = 4;
                m_ShenTongIndex = 0;
                SetItemUsedBtn(SkillUsedBtnOnClick);
                break;
            case 4:
                m_SkillIndex = 4;
                m_ShenTongIndex = 2;
                SetItemUsedBtn(SkillUsedBtnOnClick);
                break;
            case 5:
                m_SkillIndex = 4;
                m_ShenTongIndex = 3;
                SetItemUsedBtn(SkillUsedBtnOnClick);
                break;
            case 6:
                m_SkillIndex = 3;
                m_ShenTongIndex = 0;
                SetItemUsedBtn(SkillUsedBtnOnClick);
                break;
            case 7:
                m_SkillIndex = 3;
                m_ShenTongIndex = 2;
                SetItemUsedBtn(SkillUsedBtnOnClick);
                break;
            case 8:
                m_SkillIndex = 3;
                m_ShenTongIndex = 3;
                SetItemUsedBtn(SkillUsedBtnOnClick);
                break;
            case 9:
                m_SkillIndex = 2;
                m_ShenTongIndex = 0;
                SetItemUsedBtn(SkillUsedBtnOnClick);
                break;
            case 10:
                m_SkillIndex = 2;
                m_ShenTongIndex = 2;
                SetItemUsedBtn(SkillUsedBtnOnClick);
                break;
            case 11:
                m_SkillIndex = 2;
                m_ShenTongIndex = 3;
                SetItemUsedBtn(SkillUsedBtnOnClick);
                break;
            case 12:
                m_SkillIndex = 1;
                m_ShenTongIndex = 0;
                SetItemUsedBtn(SkillUsedBtnOnClick);
                break;
            case 13:
                m_SkillIndex = 1;
                m_ShenTongIndex = 2;
                SetItemUsedBtn(SkillUsedBtnOnClick);
                break;
            case 14:
                m_SkillIndex = 1;
                m_ShenTongIndex = 3;
                SetItemUsedBtn(SkillUsedBtnOnClick);
                break;
            // War shout item, registered with no unlock check.
            case 15://战吼
                SetItemUsedBtn(ShoutBtnOnClick);
                break;
            case 16://神兵仙阁
                // CheckUseLogic decides whether the ShenBing function is usable. The same gate and
                // tip id 2459 are repeated for IDs 1000–1014 below.
                if (CheckUseLogic(EFunctionOpenID.ShenBing))
                    SetItemUsedBtn(ShenBingBtnOnClick);
                else
                {
                    // When the function is locked, only a string id is stored and m_Message is not
                    // set in this branch.
                    m_StrId = 2459;
                    SetItemUsedBtn(TipBtnOnClick);
                }
                break;
            case 17://勋章
                SetItemUsedBtn(XunZhangBtnOnClick);
                break;
            case 18://装备洗练
                SetItemUsedBtn(ItemXiLianBtnOnClick);
                break;
            case 19://装备祈灵
                SetItemUsedBtn(ItemQiLingBtnOnClick);
                break;
            case 20://装备镶嵌
                // Replaces the default label before the inlay handler is registered. This case and
                // 400 are the only ones that change the text.
                m_Lab.text = StrDictionary.GetClientDictionaryString(1662153);
                SetItemUsedBtn(ItemXiangDorveraBtnOnClick);
                break;
            case 21://时装
                // Reads function-open bit 48 directly instead of going through CheckUseLogic.
                // Use-parameter 171 in the shared group below tests the same bit, but with tip
                // 37002.
                if (GameManager.gameManager.PlayerDataPool.FunctionOpen.GetBitFlag(48))
                    SetItemUsedBtn(ItemShiZhuangBtnOnClick);
                else
                {
                    m_StrId = 1662148;
                    SetItemUsedBtn(TipBtnOnClick);
                }
                break;
            case 22://幻色
                SetItemUsedBtn(ItemHuanYiBtnOnClick);
                break;
            case 23:
                SetItemUsedBtn(ItemFriendBtnOnClick);
                break;
            case 24:
                SetItemUsedBtn(ItemCollectBtnOnClick);
                break;
            case 25:
                SetItemUsedBtn(GuildBossItemBtnOnClick);
                break;
            case 26://天赋
                SetItemUsedBtn(TianFuBtnClick);
                break;
            case 27://粽子
                SetItemUsedBtn(ItemZongZiBtnOnClick);
                break;
            case 28://附魂功能
                SetItemUsedBtn(ZhuHunBtnOnClick);
                break;
            case 29://神秘商店随机物品
                SetItemUsedBtn(ItemRandShopItemBtnOnClick);
                break;
            // IDs 30 and 31 both belong to the lucky wheel, but each registers its own handler.
            case 30://幸运转盘
                SetItemUsedBtn(LuckyRollBtnOnClick1);
                break;
            case 31://幸运转盘
                SetItemUsedBtn(LuckyRollBtnOnClick2);
                break;
            // The last skill group: slot 0, with ShenTong index 0, 2 or 3.
            case 32:
                m_SkillIndex = 0;
                m_ShenTongIndex = 0;
                SetItemUsedBtn(SkillUsedBtnOnClick);
                break;
            case 33:
                m_SkillIndex = 0;
                m_ShenTongIndex = 2;
                SetItemUsedBtn(SkillUsedBtnOnClick);
                break;
            case 34:
                m_SkillIndex = 0;
                m_ShenTongIndex = 3;
                SetItemUsedBtn(SkillUsedBtnOnClick);
                break;
            case 35: //卡牌便捷合成获得，
                SetItemUsedBtn(CardTreausreCommonClick);
                break;
            case 36://通用的商店
                SetItemUsedBtn(CardShopCommonClick);
                break;
            case 37://宝玉
                SetItemUsedBtn(BaoYuBtnOnClick);
                break;
            case 38:
                SetItemUsedBtn(OnBtnAcWGQiBaoItemUse);
                break;
            // IDs 39 and 40 register the same HuaShen handler.
            case 39:
                SetItemUsedBtn(HuaShenBtnOnClick);
                break;
            case 40:
                SetItemUsedBtn(HuaShenBtnOnClick);
                break;
            case 41:
                SetItemUsedBtn(ChangeJob7BtnOnClick);
                break;
            case 42:
                SetItemUsedBtn(EquipShenZhuangHeChengBtnOnClick);
                break;
            case 43:
                SetItemUsedBtn(CollectUnlockItemSelect);
                break;
            // Registers the auto path-finding handler.
            case 100:
                SetItemUsedBtn(AutoFindWayBtnOnClick);
                break;
            // IDs 200–203 and 299 share one path. What the button does depends on the first use
            // parameter in m_CommonData, not on the button ID.
            case 200://通用类型的点击
            case 201:
            case 202:
            case 203:
            case 299:
                {

                    // Collects the result of the parameter checks, so OpenUIBtnOnClick is
                    // registered at most once, after the inner switch.
                    bool canOpen = false;

                    // Only the parameter values listed below are handled. Any other value leaves
                    // canOpen false and registers nothing in this group.
                    switch (m_CommonData.GetUseParamList(0))
                    {
                        // Needs function-open bit 48, the same bit as case 21. When it is locked,
                        // tip 37002 is registered and canOpen stays false.
                        case 171:
                            if (GameManager.gameManager.PlayerDataPool.FunctionOpen.GetBitFlag(48))
                            {
                                canOpen = true;
                            }
                            else
                            {
                                m_StrId = 37002;
                                SetItemUsedBtn(TipBtnOnClick);
                            }
                            break;
                        // Parameters 46 and 158 open their UI with no unlock check.
                        case 46:
                            canOpen = true;
                            break;
                        case 48:
                            // Parameter 48 is gated on function-open bit 10, with tip 37003.
                            if (GameManager.gameManager.PlayerDataPool.FunctionOpen.GetBitFlag(10))
                            {
                                canOpen = true;
                            }
                            else
                            {
                                m_StrId = 37003;
                                SetItemUsedBtn(TipBtnOnClick);
                            }
                            break;
                        case 92:
                            // Parameter 92 uses the Pet function flag, cast to its int bit index,
                            // and the same tip id 37009 as the pet items in the 600 range.
                            if (GameManager.gameManager.PlayerDataPool.FunctionOpen.GetBitFlag((int)EFunctionOpenID.Pet))
                            {
                                canOpen = true;
                            }
                            else
                            {
                                m_StrId = 37009;
                                SetItemUsedBtn(TipBtnOnClick);
                            }
                            break;
                        case 151:
                            // Parameter 151 is gated on bit 35, with tip 37004.
                            if (GameManager.gameManager.PlayerDataPool.FunctionOpen.GetBitFlag(35))
                            {
                                canOpen = true;
                            }
                            else
                            {
                                m_StrId = 37004;
                                SetItemUsedBtn(TipBtnOnClick);
                            }
                            break;
                        case 158:
                            canOpen = true;
                            break;
                        // Parameter 142 registers the activity jump handler directly and leaves
                        // canOpen false, so the check after the switch does not replace it.
                        case 142:
                            SetItemUsedBtn(JumpActivityUIBtnOnClick);
                            break;
                    }
                    if (canOpen)
                    {
                        SetItemUsedBtn(OpenUIBtnOnClick);
                    }
                }
                break;
            // IDs 204–207 each open their own panel, with no unlock check here.
            case 204:
                SetItemUsedBtn(OpenSevenStarPanel);
                break;
            case 205:
                SetItemUsedBtn(OpenHuiJiUI);
                break;
            case 206:
                SetItemUsedBtn(OpenLingYuUI);
                break;
            case 207:
                SetItemUsedBtn(OpenHuanMoUI);
                break;
            // IDs 300–312 go to the copy-scene handler, except 303 and 306, which have their own
            // cases below. The order of case labels has no effect on which one matches.
            case 300:
            case 301:
            case 302:
            case 304:
            case 305:
            case 307:
            case 308:
            case 309:
            case 310:
            case 311:
            case 312:
                SetItemUsedBtn(CopySceneBtnOnClick);
                break;
            // Refining stone, the first of the two IDs taken out of the copy-scene range.
            case 303://洗练石
                SetItemUsedBtn(XiLianSCBtnOnClick);
                break;
            // The second ID taken out of the range gets the coin-scene handler.
            case 306:
                SetItemUsedBtn(CoinSceneBtnOnClick);
                break;
            case 400:
                // Replaces the default label with the synthesis text before the synthesis handler
                // is registered.
                m_Lab.text = StrDictionary.GetClientDictionaryString(2010003);
                SetItemUsedBtn(HeChengBtnOnClick);
                break;
            // IDs 401–404 are fragment and piece synthesis, each with its own handler.
            case 401:// 装备碎片合成点击 
                SetItemUsedBtn(EquipHeChengBtnOnClick);
                break;
            case 402://头像框碎片合成
                SetItemUsedBtn(TouXiangKuangBtnOnClick);
                break;
            case 403://对话泡
                SetItemUsedBtn(DuiHuaPaoBtnOnClick);
                break;
            case 404:
                SetItemUsedBtn(GoldPetEquipHeChengBtnOnClick);
                break;
            // IDs 500–510 branch on the second use parameter, where values 1 to 4 are matched with
            // the HuaShengA to HuaShengD function checks. The ifs are separate, but each compares
            // the same value, so at most one of them runs. For example, value 3 with HuaShengC
            // locked stores tip 37005.
            case 500:
            case 501:
            case 502:
            case 503:
            case 504:
            case 505:
            case 506:
            case 507:
            case 508:
            case 509:
            case 510:
                if (m_CommonData.GetUseParamList(1) == 1)
                {
                    if (CheckUseLogic(EFunctionOpenID.HuaShengA))
                        SetItemUsedBtn(StarSoulBtnOnClick);
                    else
                    {
                        // Tip id 37007 is also used for the SuiCong items in the 1101–1103 range.
                        m_StrId = 37007;
                        SetItemUsedBtn(TipBtnOnClick);
                    }
                }

                if (m_CommonData.GetUseParamList(1) == 2)
                    if (CheckUseLogic(EFunctionOpenID.HuaShengB))
                        SetItemUsedBtn(StarSoulBtnOnClick);

                if (m_CommonData.GetUseParamList(1) == 3)
                {
                    if (CheckUseLogic(EFunctionOpenID.HuaShengC))
                        SetItemUsedBtn(StarSoulBtnOnClick);
                    else
                    {
                        m_StrId = 37005;
                        SetItemUsedBtn(TipBtnOnClick);
                    }
                }

                // The else below binds to the inner HuaShengD check. So with value 4 and that
                // function closed, tip 37006 is registered.
                if (m_CommonData.GetUseParamList(1) == 4)
                    if (CheckUseLogic(EFunctionOpenID.HuaShengD))
                        SetItemUsedBtn(StarSoulBtnOnClick);
                    else
                    {
                        m_StrId = 37006;
                        SetItemUsedBtn(TipBtnOnClick);
                    }
                break;
            // IDs 600–604 are all gated on the Pet function with tip 37009. They differ only in
            // which pet or mount handler they register.
            case 600:
            case 601:
            case 602:
                if (CheckUseLogic(EFunctionOpenID.Pet))
                    SetItemUsedBtn(PetBtnOnClick);
                else
                {
                    m_StrId = 37009;
                    SetItemUsedBtn(TipBtnOnClick);
                }
                break;
            case 603:
                if (CheckUseLogic(EFunctionOpenID.Pet))
                    SetItemUsedBtn(ZuoJiShouHunBtnOnClick);
                else
                {
                    m_StrId = 37009;
                    SetItemUsedBtn(TipBtnOnClick);
                }
                break;
            case 604:
                if (CheckUseLogic(EFunctionOpenID.Pet))
                    SetItemUsedBtn(ZuoJiJiNengBtnOnClick);
                else
                {
                    m_StrId = 37009;
                    SetItemUsedBtn(TipBtnOnClick);
                }
                break;
            case 700:
                // Gated on the XueMai function, with tip 37010.
                if (CheckUseLogic(EFunctionOpenID.XueMai))
                    SetItemUsedBtn(BloodLevelUpBtnOnClick);
                else
                {
                    m_StrId = 37010;
                    SetItemUsedBtn(TipBtnOnClick);
                }
                break;
            case 701:
            case 702:
                // IDs 701 and 702 check the Gang function, but use the same tip id 37010 as case
                // 700.
                if (CheckUseLogic(EFunctionOpenID.Gang))
                    SetItemUsedBtn(BloodMixBtnOnClick);
                else
                {
                    m_StrId = 37010;
                    SetItemUsedBtn(TipBtnOnClick);
                }
                break;
            // World boss tickets. All three IDs share one handler.
            case 800:
            case 801:
            case 802://世界BOSS门票
                SetItemUsedBtn(WorldBossBtnClick);
                break;
            case 803:
                SetItemUsedBtn(OnYiLuoZhanJingBtnClick);
                break;
            // Treasure-hunt items: IDs 900–908 each map to one hunt handler, and 904 goes to the
            // wish-star handler.
            case 900:// 通用秘宝寻宝
                SetItemUsedBtn(XunBaoBtnOnClick);
                break;
            case 901:// 符文寻宝
                SetItemUsedBtn(RuneXunbaoBtnOnClick);
                break;
            case 902:// 装备寻宝
                SetItemUsedBtn(EquipXunBaoBtnOnClick);
                break;
            case 903:
                SetItemUsedBtn(ShenpuXunBaoBtnOnClick);
                break;
            case 905:
                SetItemUsedBtn(ChaoFanXunBaoBtnOnClick);
                break;
            case 906:
                SetItemUsedBtn(HuaShenXunBaoBtnOnClick);
                break;
            case 907:
                SetItemUsedBtn(LingBaoXunBaoBtnOnClick);
                break;
            case 908:
                SetItemUsedBtn(ZhanHunXunBaoBtnOnClick);
                break;
            case 904:
                SetItemUsedBtn(WishStarBtnOnClick);
                break;
            // IDs 1000–1014 use the same ShenBing gate, handler and tip 2459 as case 16.
            case 1000:
            case 1001:
            case 1002:
            case 1003:
            case 1004:
            case 1005:
            case 1006:
            case 1007:
            case 1008:
            case 1009:
            case 1010:
            case 1011:
            case 1012:
            case 1013:
            case 1014:
                if (CheckUseLogic(EFunctionOpenID.ShenBing))
                    SetItemUsedBtn(ShenBingBtnOnClick);
                else
                {
                    m_StrId = 2459;
                    SetItemUsedBtn(TipBtnOnClick);
                }
                break;
            // IDs 1015–1032 register the same ShenBingBtnOnClick handler, but are gated on the
            // ShenQi function, with tip 2002345.
            case 1015:
            case 1016:
            case 1017:
            case 1018:
            case 1019:
            case 1020:
            case 1021:
            case 1022:
            case 1023:
            case 1024:
            case 1025:
            case 1026:
            case 1027:
            case 1028:
            case 1029:
            case 1030:
            case 1031:
            case 1032:
                if (CheckUseLogic(EFunctionOpenID.ShenQi))
                    SetItemUsedBtn(ShenBingBtnOnClick);
                else
                {
                    m_StrId = 2002345;
                    SetItemUsedBtn(TipBtnOnClick);
                }
                break;
            case 1101:
                // IDs 1101–1103 each check a SuiCong function flag and share tip 37007. 1102 and
                // 1103 check the same SuiCongShenHun flag but register different handlers.
                if (CheckUseLogic(EFunctionOpenID.SuiCongBoStar))
                    SetItemUsedBtn(SuiCongJingPoBtnOnClick);
                else
                {
                    m_StrId = 37007;
                    SetItemUsedBtn(TipBtnOnClick);
                }
                break;
            case 1102:
                if (CheckUseLogic(EFunctionOpenID.SuiCongShenHun))
                    SetItemUsedBtn(SuiCongShenHunBtnOnClick);
                else
                {
                    m_StrId = 37007;
                    SetItemUsedBtn(TipBtnOnClick);
                }
                break;
            case 1103:
                if (CheckUseLogic(EFunctionOpenID.SuiCongShenHun))
                    SetItemUsedBtn(SuiCongJingYanDanBtnOnClick);
                else
                {
                    m_StrId = 37007;
                    SetItemUsedBtn(TipBtnOnClick);
                }
                break;
            // IDs 1104–1106 register their handlers with no unlock check.
            case 1104:
                SetItemUsedBtn(SuiCongShuiPianBtnOnClick);
                break;
            case 1105:
                SetItemUsedBtn(VipProbationOnClick);
                break;
            case 1106:
                SetItemUsedBtn(GiftsOnClick);
                break;
            // The 2801 range is placed among the 1100s, and has its own SuiCong handlers.
            case 2801:
                SetItemUsedBtn(SuiCongKuoZhanKaOnClick);
                break;
            case 2802:
                SetItemUsedBtn(SuiCongJiBanOnClick);
                break;
            case 2805:
                SetItemUsedBtn(SuiCongQiShenOnClick);
                break;
            // IDs 1200–1202 are job-change items, each with its own handler.
            case 1200:
                SetItemUsedBtn(ChangJobBtnOnClick);
                break;
            case 1201:
                SetItemUsedBtn(ChangeJob5BtnOnClick);
                break;
            case 1202:
                SetItemUsedBtn(ChangeJob6BtnOnClick);
                break;
            // IDs 1107–1114 open rename, sect-change, artifact and guild UIs. There is no case for
            // 1112.
            case 1107:
                SetItemUsedBtn(ShowChangeMenPaiUI);
                break;
            case 1108:
                SetItemUsedBtn(ShowShenShouAddSelectCountPanel);
                break;
            case 1109:
                SetItemUsedBtn(ShowChangeNameUI);
                break;
            case 1110:
                SetItemUsedBtn(ShowArtifactLevelUpUI);
                break;
            case 1111:
                SetItemUsedBtn(ShowArtifactUI);
                break;
            case 1113:
                SetItemUsedBtn(OnBtnChangeGuildName);
                break;
            case 1114:
                SetItemUsedBtn(OnBtnCreateGuild);
                break;
            // Origin items: 1300 synthesizes and 1301 steps up.
            case 1300:
                SetItemUsedBtn(BenYuanHeChengBtnOnClick);
                break;
            case 1301:
                SetItemUsedBtn(BenYuanStepUpBtnOnClick);
                break;
            // LingBao items: 1400 decomposes, and 1401 and 1402 select the item for the LingBao
            // and QiLing panels.
            case 1400:
                SetItemUsedBtn(LingBaoItemDecompose);
                break;
            case 1401:
                SetItemUsedBtn(LingBaoItemSelect);
                break;
            case 1402:
                SetItemUsedBtn(LingBaoQiLingItemSelect);
                break;
            // Marriage-related items: a flower and a token.
            case 1500:
                SetItemUsedBtn(FlowerBtnOnClick);
                break;
            case 1501:
                SetItemUsedBtn(MarryXinWuBtnOnClick);
                break;
            case 1600:
                SetItemUsedBtn(QiLingQHBtnOnClick);
                break;
            case 1601:
                SetItemUsedBtn(SanShengQHBtnOnClick);
                break;
            // IDs 1602–1611 map in order to handlers _0 through _9. The suffix is the ID minus
            // 1602, so 1605 registers ShengLingJieBtnOnClick_3.
            case 1602:
                SetItemUsedBtn(ShengLingJieBtnOnClick_0);
                break;
            case 1603:
                SetItemUsedBtn(ShengLingJieBtnOnClick_1);
                break;
            case 1604:
                SetItemUsedBtn(ShengLingJieBtnOnClick_2);
                break;
            case 1605:
                SetItemUsedBtn(ShengLingJieBtnOnClick_3);
                break;
            case 1606:
                SetItemUsedBtn(ShengLingJieBtnOnClick_4);
                break;
            case 1607:
                SetItemUsedBtn(ShengLingJieBtnOnClick_5);
                break;
            case 1608:
                SetItemUsedBtn(ShengLingJieBtnOnClick_6);
                break;
            case 1609:
                SetItemUsedBtn(ShengLingJieBtnOnClick_7);
                break;
            case 1610:
                SetItemUsedBtn(ShengLingJieBtnOnClick_8);
                break;
            case 1611:
                SetItemUsedBtn(ShengLingJieBtnOnClick_9);
                break;
            // IDs 1810–1818 map in order to JieSoul handlers _0 through _8. For example, 1815
            // registers _5.
            case 1810:
                SetItemUsedBtn(JieSoulBtnOnClick_0);
                break;
            case 1811:
                SetItemUsedBtn(JieSoulBtnOnClick_1);
                break;
            case 1812:
                SetItemUsedBtn(JieSoulBtnOnClick_2);
                break;
            case 1813:
                SetItemUsedBtn(JieSoulBtnOnClick_3);
                break;
            case 1814:
                SetItemUsedBtn(JieSoulBtnOnClick_4);
                break;
            case 1815:
                SetItemUsedBtn(JieSoulBtnOnClick_5);
                break;
            case 1816:
                SetItemUsedBtn(JieSoulBtnOnClick_6);
                break;
            case 1817:
                SetItemUsedBtn(JieSoulBtnOnClick_7);
                break;
            case 1818:
                SetItemUsedBtn(JieSoulBtnOnClick_8);
                break;
            case 1700:
                SetItemUsedBtn(PeiShiUsedBtnOnClick);
                break;
            case 1900:
                SetItemUsedBtn(BlessingBtnOnClick);
                break;
            // IDs 1850–1853 map to JieYuan compound handlers _0 through _3 in the same way.
            case 1850:
                SetItemUsedBtn(JieYuanCompoundBtnOnClick_0);
                break;
            case 1851:
                SetItemUsedBtn(JieYuanCompoundBtnOnClick_1);
                break;
            case 1852:
                SetItemUsedBtn(JieYuanCompoundBtnOnClick_2);
                break;
            case 1853:
                SetItemUsedBtn(JieYuanCompoundBtnOnClick_3);
                break;
            // IDs 2000–2003 are star-soul level-up, the specialisation use and reset items, and
            // face editing.
            case 2000:
                SetItemUsedBtn(XingHunLevelUpBtnOnClick);
                break;
            case 2001:
                SetItemUsedBtn(ItemZhuanJingBtnOnClick);
                break;
            case 2002:
                SetItemUsedBtn(ItemZhuanJingResetBtnOnClick);
                break;
            case 2003://捏脸
                SetItemUsedBtn(KneadFaceBtnOnClick);
                break;
            // Opens the quick equipment-change panel.
            case 3002://装备
                SetItemUsedBtn(EquipQuickChangePanelBtnOnClick);
                break;
            // LingGang items: 2400 decomposes, and 2402–2404 share the XuLing handler. 2405–2408
            // each have their own handler.
            case 2400:
                SetItemUsedBtn(OnLingGangFenJieBtnClick);
                break;
            case 2401:
                break;
            case 2402:
            case 2403:
            case 2404:
                SetItemUsedBtn(OnLingGangXuLing);
                break;
            case 2405:
                SetItemUsedBtn(OnLingGangTrainBtnClick);
                break;
            case 2406:
                SetItemUsedBtn(OnLingGangSetupBtnClick);
                break;
            case 2407:
                SetItemUsedBtn(OnLingGangResetSkillBtnClick);
                break;
            case 2408:
                SetItemUsedBtn(OnLingGangZhiXinBtnClcik);
                break;
            // IDs 3100–3105 share the MingHun level-up handler, and 3106–3108 share the ChuiLian
            // handler.
            case 3100:
            case 3101:
            case 3102:
            case 3103:
            case 3104:
            case 3105:
                SetItemUsedBtn(OnMingHunLevelUItemClick);
                break;
            case 3106:
            case 3107:
            case 3108:
                SetItemUsedBtn(OnChuiLianItemClick);
                break;
            // The PeiYuan handler covers 3109–3111 and also the separate range 3150–3157.
            case 3109:
            case 3110:
            case 3111:
            case 3150:
            case 3151:
            case 3152:
            case 3153:
            case 3154:
            case 3155:
            case 3156:
            case 3157:
                SetItemUsedBtn(OnPeiYuanItemClick);
                break;
            // IDs 3120–3127 go to the MingHun Zhu handler.
            case 3120:
            case 3121:
            case 3122:
            case 3123:
            case 3124:
            case 3125:
            case 3126:
            case 3127:
                SetItemUsedBtn(OnMingHunZhuItemClick);
                break;
            // Galaxy items: 3130–3138 belong to MingHun, and 3160–3168 to MingYuan.
            case 3130:
            case 3131:
            case 3132:
            case 3133:
            case 3134:
            case 3135:
            case 3136:
            case 3137:
            case 3138:
                SetItemUsedBtn(OnMingHunGalaxyItemClick);
                break;
            case 3160:
            case 3161:
            case 3162:
            case 3163:
            case 3164:
            case 3165:
            case 3166:
            case 3167:
            case 3168:
                SetItemUsedBtn(OnMingYuanGalaxyItemClick);
                break;
            // 3112 lies outside the 3140–3148 range but registers the same MingHun spirit handler.
            case 3112:
            case 3140:
            case 3141:
            case 3142:
            case 3143:
            case 3144:
            case 3145:
            case 3146:
            case 3147:
            case 3148:
                SetItemUsedBtn(OnMingHunSpiritItemClick);
                break;
            // IDs 3180–3188 are the MingYuan counterpart of the spirit group above.
            case 3180:
            case 3181:
            case 3182:
            case 3183:
            case 3184:
            case 3185:
            case 3186:
            case 3187:
            case 3188:
                SetItemUsedBtn(OnMingYuanSpiritItemClick);
                break;
            // Realm practice: both IDs select the item for the practice UI.
            case 3200:
            case 3201:
                SetItemUsedBtn(RealmPracticeItemSelect);
                break;
            // IDs 3301–3304 share the treasure-hunt activity handler.
            case 3301:
            case 3302:
            case 3303:
            case 3304:
                SetItemUsedBtn(OnBtnAcTreasHuntItemUse);
                break;
            // IDs 3401–3407 each register one war-pet handler: level, talent, skill, decompose,
            // evolve and tactical slots.
            case 3401:
                SetItemUsedBtn(OnBtnAcWarPetLevelUp);
                break;
            case 3402:
                SetItemUsedBtn(OnBtnAcWarPetTianFu);
                break;
            case 3403:
                SetItemUsedBtn(OnBtnAcWarPetSkill);
                break;
            case 3404:
                SetItemUsedBtn(OnBtnAcWarPetDecomposes);
                break;
            case 3405:
                SetItemUsedBtn(OnBtnAcWarPetEvolve);
                break;
            case 3406:
                SetItemUsedBtn(OnBtnAcWarPetTacticalLevelUp);
                break;
            case 3407:
                SetItemUsedBtn(OnBtnAcWarPetTacticalLanWei);
                break;
            // War-pet compound handlers: 3410 maps to _0, and 3412–3415 map to _1 through _4. 3411
            // in between is the star upgrade.
            case 3410:
                SetItemUsedBtn(OnBtnWarPetCompoundClick_0);
                break;
            case 3411:
                SetItemUsedBtn(OnBtnWarPetStarUpgradeClick);
                break;
            case 3412:
                SetItemUsedBtn(OnBtnWarPetCompoundClick_1);
                break;
            case 3413:
                SetItemUsedBtn(OnBtnWarPetCompoundClick_2);
                break;
            case 3414:
                SetItemUsedBtn(OnBtnWarPetCompoundClick_3);
                break;
            case 3415:
                SetItemUsedBtn(OnBtnWarPetCompoundClick_4);
                break;
            // IDs 3500–3504 are soul panel items. Level up has two handlers, for 3501 and 3503.
            case 3500:
                SetItemUsedBtn(OnBtnSoulPanelClick);
                break;
            case 3501:
                SetItemUsedBtn(OnBtnSoulLevelUpPanelClick);
                break;
            case 3502:
                SetItemUsedBtn(OnBtnSoulJieUpPanelClick);
                break;
            case 3503:
                SetItemUsedBtn(OnBtnSoulLevelUpPanelClick2);
                break;
            case 3504:
                SetItemUsedBtn(SoulPowerCompoundBtnOnClick);
                break;
            // IDs 3600–3623, twenty-four IDs in all, share the card expansion handler.
            case 3600:
            case 3601:
            case 3602:
            case 3603:
            case 3604:
            case 3605:
            case 3606:
            case 3607:
            case 3608:
            case 3609:
            case 3610:
            case 3611:
            case 3612:
            case 3613:
            case 3614:
            case 3615:
            case 3616:
            case 3617:
            case 3618:
            case 3619:
            case 3620:
            case 3621:
            case 3622:
            case 3623:
                SetItemUsedBtn(CardExpandItemBtnOnClick);
                break;
            // IDs 3700, 4000, 4100 and 4101 each register one attribute or resonance handler, with
            // no unlock check.
            case 3700:
                SetItemUsedBtn(JiLingAddAttr);
                break;
            case 4000:
                SetItemUsedBtn(OnBtnShouHuangXi);
                break;
            case 4100:
                SetItemUsedBtn(DianCuiLian);
                break;
            case 4101:
                SetItemUsedBtn(DiaGongZhen);
                break;
            // IDs 5000–5004 share the ShenWangDian select handler.
            case 5000:
            case 5001:
            case 5002:
            case 5003:
            case 5004:
                SetItemUsedBtn(ShenWangDianItemSelect);
                break;
            // IDs 6001–6006 jump to or open other panels, with no unlock check here.
            case 6001:
                SetItemUsedBtn(JumpToMiJuan);
                break;
            case 6002:
                SetItemUsedBtn(JumpToMiBao);
                break;
            case 6003:
                SetItemUsedBtn(JumpToQiYuanBaoGe);
                break;
            case 6004:
                SetItemUsedBtn(JumpToXinWuDuiHuan);
                break;
            case 6005:
                SetItemUsedBtn(OpenLongHunUI);
                break;
            case 6006:
                SetItemUsedBtn(OpenRongYaoSuitUI);
                break;
        }
    }
}
