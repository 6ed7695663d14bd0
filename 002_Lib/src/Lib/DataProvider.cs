/*
 * Loads 673 data tables inside a coroutine: 130 from paths under Client/ and then 543 from paths
 * under Public/. Each LoadData call pairs one Tab_ type's shared DataInstance<T>.Instance with
 * that type's file path. After every ten calls the coroutine yields a WaitForEndOfFrame, which
 * spreads the work over 67 end-of-frame pauses instead of one long step. After the last three
 * calls, readFinishDelegate is invoked. That callback is the only signal in this method that every
 * listed table has been handed to LoadData.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


namespace Shark
{
    public partial class DataProvider
    {
        /// <summary>
        /// This is an iterator block, so calling DoReadFiles() runs none of the body. Each
        /// MoveNext, as issued by Unity's StartCoroutine, runs the body up to the next yield. With
        /// no access modifier the method is private, so only DataProvider's own code can obtain and
        /// start the enumerator. It yields 67 times: 13 times in the Client section and 54 in the
        /// Public section. It ends after the final Public loads and the callback.
        /// </summary>
        IEnumerator DoReadFiles()
        {
            // Every line has the same shape. The type argument names the table,
            // DataInstance<T>.Instance supplies that table's object, and the string gives the file
            // relative to where LoadData looks. Static members of a generic class exist once per
            // closed type, so each Tab_ type gets its own Instance. Changing a line's type
            // argument but not its path would feed that file into a different table's object.
            LoadData<Tab_AchievementJump>(DataInstance<Tab_AchievementJump>.Instance, "Client/AchievementJump.txt");
            // Only this line ties Tab_ActivityDaZhiGouShow to ActivityDaZhiGouShow.txt, because
            // the path is a plain literal. The related Tab_ActivityDaZhiGouReward is read much
            // later from Public/. The folder therefore comes from the path prefix, not from
            // anything in the type name.
            LoadData<Tab_ActivityDaZhiGouShow>(DataInstance<Tab_ActivityDaZhiGouShow>.Instance, "Client/ActivityDaZhiGouShow.txt");
            // Tab_ActivityPrayShow is read here from Client/. Tab_ActivityPray and
            // Tab_ActivityPrayShop are read from Public/ in the second Public batch. The three are
            // separate types with separate files, and this one becomes available about 20 pauses
            // earlier than the other two.
            LoadData<Tab_ActivityPrayShow>(DataInstance<Tab_ActivityPrayShow>.Instance, "Client/ActivityPrayShow.txt");
            LoadData<Tab_ActivityType>(DataInstance<Tab_ActivityType>.Instance, "Client/ActivityType.txt");
            LoadData<Tab_AllActivity>(DataInstance<Tab_AllActivity>.Instance, "Client/AllActivity.txt");
            // Tab_Animation and Tab_AnimationCurve are distinct types and files, even though one
            // name is a prefix of the other. Each needs its own line, and each gets its own
            // DataInstance.
            LoadData<Tab_Animation>(DataInstance<Tab_Animation>.Instance, "Client/Animation.txt");
            LoadData<Tab_AnimationCurve>(DataInstance<Tab_AnimationCurve>.Instance, "Client/AnimationCurve.txt");
            LoadData<Tab_AreaCode>(DataInstance<Tab_AreaCode>.Instance, "Client/AreaCode.txt");
            LoadData<Tab_AttributeLess>(DataInstance<Tab_AttributeLess>.Instance, "Client/AttributeLess.txt");
            // The tenth call closes the first batch. Batches are cut purely by count, ten calls
            // then a pause, with no regard to which tables belong together.
            LoadData<Tab_BottomRightMenu>(DataInstance<Tab_BottomRightMenu>.Instance, "Client/BottomRightMenu.txt");
            // This is the first pause. Control returns to the engine, and the next batch runs only
            // after the current frame has finished rendering. Without these yields, one MoveNext
            // would run all 673 loads, and the frame that started the coroutine could not finish
            // until every file had been processed.
            yield return new WaitForEndOfFrame();


            // The second Client batch begins here. Ten calls per batch means the Client section's
            // running totals are 10, 20, 30 and so on up to 130. When this batch ends, 20 Client
            // tables have been passed to LoadData.
            LoadData<Tab_Bullet>(DataInstance<Tab_Bullet>.Instance, "Client/Bullet.txt");
            LoadData<Tab_CameraEffect>(DataInstance<Tab_CameraEffect>.Instance, "Client/CameraEffect.txt");
            // The Char-prefixed tables that follow are all read from Client/. Tab_CharXingHun in
            // particular is separate from the XingHun tables, which are read from Public/ near the
            // end of the method, many frames later.
            LoadData<Tab_CharAnim>(DataInstance<Tab_CharAnim>.Instance, "Client/CharAnim.txt");
            LoadData<Tab_CharAnimEffect>(DataInstance<Tab_CharAnimEffect>.Instance, "Client/CharAnimEffect.txt");
            LoadData<Tab_CharModel>(DataInstance<Tab_CharModel>.Instance, "Client/CharModel.txt");
            LoadData<Tab_CharMount>(DataInstance<Tab_CharMount>.Instance, "Client/CharMount.txt");
            LoadData<Tab_CharSoul>(DataInstance<Tab_CharSoul>.Instance, "Client/CharSoul.txt");
            // Tab_CharWing is loaded here, but Tab_WingBase, Tab_WingTransmog and
            // Tab_WingExtraModelPoint come from other lines in other batches. Code that combines
            // them must wait for all of their batches, or for the final callback.
            LoadData<Tab_CharWing>(DataInstance<Tab_CharWing>.Instance, "Client/CharWing.txt");
            LoadData<Tab_CharXingHun>(DataInstance<Tab_CharXingHun>.Instance, "Client/CharXingHun.txt");
            LoadData<Tab_ChatExpression>(DataInstance<Tab_ChatExpression>.Instance, "Client/ChatExpression.txt");
            // This is the second pause, after 20 loads. Other scripts keep running their own frame
            // work between batches. They may read tables from finished batches while later ones,
            // including every Public table, are not yet loaded. Only readFinishDelegate marks the
            // end.
            yield return new WaitForEndOfFrame();


            // The third Client batch covers the 21st to 30th Client loads. The ChatRobot tables
            // here sit in the same batch as Tab_ChatWordExpression, but Tab_ChatExpression came
            // one batch earlier.
            LoadData<Tab_ChatRobotBase>(DataInstance<Tab_ChatRobotBase>.Instance, "Client/ChatRobotBase.txt");
            LoadData<Tab_ChatRobotContent>(DataInstance<Tab_ChatRobotContent>.Instance, "Client/ChatRobotContent.txt");
            LoadData<Tab_ChatWordExpression>(DataInstance<Tab_ChatWordExpression>.Instance, "Client/ChatWordExpression.txt");
            LoadData<Tab_ClientStoryTable>(DataInstance<Tab_ClientStoryTable>.Instance, "Client/ClientStoryTable.txt");
            LoadData<Tab_CloseUpShot>(DataInstance<Tab_CloseUpShot>.Instance, "Client/CloseUpShot.txt");
            // Tab_CombatPetScene is read from Client/. Tab_CombatPetBase and Tab_CombatPetReward
            // come from Public/ in the eighth Public batch, so the three become available in
            // different frames.
            LoadData<Tab_CombatPetScene>(DataInstance<Tab_CombatPetScene>.Instance, "Client/CombatPetScene.txt");
            // Tab_CommonItemDataAboutSex and Tab_CommonItemParamTypeList load from Client/ here.
            // Tab_CommonItem itself loads from Public/ in the ninth Public batch, some 22 pauses
            // later.
            LoadData<Tab_CommonItemDataAboutSex>(DataInstance<Tab_CommonItemDataAboutSex>.Instance, "Client/CommonItemDataAboutSex.txt");
            LoadData<Tab_CommonItemParamTypeList>(DataInstance<Tab_CommonItemParamTypeList>.Instance, "Client/CommonItemParamTypeList.txt");
            LoadData<Tab_CopySceneLastShot>(DataInstance<Tab_CopySceneLastShot>.Instance, "Client/CopySceneLastShot.txt");
            // Lines are grouped by folder and mostly ordered by file name without regard to case,
            // so CSQXuanSNpc follows CopySceneLastShot ('o' before 's'). The ordering only fixes
            // timing. This method runs the calls strictly one after another and creates no other
            // link between tables.
            LoadData<Tab_CSQXuanSNpc>(DataInstance<Tab_CSQXuanSNpc>.Instance, "Client/CSQXuanSNpc.txt");
            // This is the third pause, reached after 30 Client loads. A fresh WaitForEndOfFrame
            // object is created at each of the 67 pauses.
            yield return new WaitForEndOfFrame();


            // The fourth Client batch covers the 31st to 40th Client loads.
            LoadData<Tab_DamageBoardType>(DataInstance<Tab_DamageBoardType>.Instance, "Client/DamageBoardType.txt");
            // Tab_DestinyBloodSkillDes and, on the next line, Tab_DestinyObjParams come from
            // Client/. The other Destiny tables, such as Tab_DestinyBase and Tab_DestinyBloodBase,
            // load from Public/ in the tenth and eleventh Public batches.
            LoadData<Tab_DestinyBloodSkillDes>(DataInstance<Tab_DestinyBloodSkillDes>.Instance, "Client/DestinyBloodSkillDes.txt");
            LoadData<Tab_DestinyObjParams>(DataInstance<Tab_DestinyObjParams>.Instance, "Client/DestinyObjParams.txt");
            LoadData<Tab_DymaticSceneEffect>(DataInstance<Tab_DymaticSceneEffect>.Instance, "Client/DymaticSceneEffect.txt");
            // Tab_Effect and Tab_EffectPoint are separate types read from two files. The path
            // strings must stay exactly as the file names are spelled, including any unusual
            // spelling elsewhere in this list.
            LoadData<Tab_Effect>(DataInstance<Tab_Effect>.Instance, "Client/Effect.txt");
            LoadData<Tab_EffectPoint>(DataInstance<Tab_EffectPoint>.Instance, "Client/EffectPoint.txt");
            LoadData<Tab_EquipStarEffect>(DataInstance<Tab_EquipStarEffect>.Instance, "Client/EquipStarEffect.txt");
            LoadData<Tab_EquipTips>(DataInstance<Tab_EquipTips>.Instance, "Client/EquipTips.txt");
            LoadData<Tab_FittingBase>(DataInstance<Tab_FittingBase>.Instance, "Client/FittingBase.txt");
            LoadData<Tab_FlyCutterUI>(DataInstance<Tab_FlyCutterUI>.Instance, "Client/FlyCutterUI.txt");
            // This is the fourth pause, after 40 Client loads. At this point no Public file has
            // yet been handed to LoadData.
            yield return new WaitForEndOfFrame();


            // Tab_fwqlist uses a lowercase type name and file name, unlike its neighbours. The
            // string is passed unchanged, so if the file lookup distinguishes case, writing it
            // capitalised would point at a different name.
            LoadData<Tab_fwqlist>(DataInstance<Tab_fwqlist>.Instance, "Client/fwqlist.txt");
            LoadData<Tab_GetPathBase>(DataInstance<Tab_GetPathBase>.Instance, "Client/GetPathBase.txt");
            LoadData<Tab_GetPathInfo>(DataInstance<Tab_GetPathInfo>.Instance, "Client/GetPathInfo.txt");
            // Tab_gonggao is also lowercase in both the type and the path. Keep the literal
            // spelled exactly as the file is named.
            LoadData<Tab_gonggao>(DataInstance<Tab_gonggao>.Instance, "Client/gonggao.txt");
            LoadData<Tab_GuideBase>(DataInstance<Tab_GuideBase>.Instance, "Client/GuideBase.txt");
            LoadData<Tab_GuideType>(DataInstance<Tab_GuideType>.Instance, "Client/GuideType.txt");
            // Tab_GuildFormationType loads from Client/. Tab_GuildFormationTypeNew is a different
            // type, read from Public/ in the seventeenth Public batch. Renaming either path to the
            // other's file would load the wrong data into that table.
            LoadData<Tab_GuildFormationType>(DataInstance<Tab_GuildFormationType>.Instance, "Client/GuildFormationType.txt");
            LoadData<Tab_HairModel>(DataInstance<Tab_HairModel>.Instance, "Client/HairModel.txt");
            // Tab_HuanJingObjParams comes from Client/. The rest of the HuanJing tables, from
            // Tab_HuanJingBase to Tab_HuanJingType, load from Public/ across two consecutive
            // Public batches.
            LoadData<Tab_HuanJingObjParams>(DataInstance<Tab_HuanJingObjParams>.Instance, "Client/HuanJingObjParams.txt");
            LoadData<Tab_HuanLeXunBao>(DataInstance<Tab_HuanLeXunBao>.Instance, "Client/HuanLeXunBao.txt");
            // This is the fifth pause, after 50 Client loads, which is about 7 percent of the 673
            // total.
            yield return new WaitForEndOfFrame();


            // The sixth Client batch covers loads 51 to 60. Tab_HunJiangShanghenParam is the only
            // HunJiang table read from Client/; the other HunJiang tables come from Public/.
            LoadData<Tab_HunJiangShanghenParam>(DataInstance<Tab_HunJiangShanghenParam>.Instance, "Client/HunJiangShanghenParam.txt");
            // Tab_IapGiftUI is read from Client/. Tab_IapGift, Tab_IapGift2, Tab_IapGiftReward and
            // Tab_IapGiftReward2 are four further separate types in the Public section.
            LoadData<Tab_IapGiftUI>(DataInstance<Tab_IapGiftUI>.Instance, "Client/IapGiftUI.txt");
            LoadData<Tab_ItemButtonLogic>(DataInstance<Tab_ItemButtonLogic>.Instance, "Client/ItemButtonLogic.txt");
            LoadData<Tab_ItemCompoundTypeSetting>(DataInstance<Tab_ItemCompoundTypeSetting>.Instance, "Client/ItemCompoundTypeSetting.txt");
            // Tab_JiLingTreeBase loads from Client/. The many JiLing tables in Public/ arrive in
            // the 22nd to 24th Public batches.
            LoadData<Tab_JiLingTreeBase>(DataInstance<Tab_JiLingTreeBase>.Instance, "Client/JiLingTreeBase.txt");
            // Tab_JiYiCard is read from Client/, while Tab_JiYiBase is read from Public/ much
            // later.
            LoadData<Tab_JiYiCard>(DataInstance<Tab_JiYiCard>.Instance, "Client/JiYiCard.txt");
            // The KneadFace tables start here and continue into the next batch, so a batch
            // boundary splits them across two frames. Tab_KneadFaceOClothing is the exception: its
            // path puts it under Public/.
            LoadData<Tab_KneadFaceFakeObjMovePos>(DataInstance<Tab_KneadFaceFakeObjMovePos>.Instance, "Client/KneadFaceFakeObjMovePos.txt");
            LoadData<Tab_KneadFaceOfEye>(DataInstance<Tab_KneadFaceOfEye>.Instance, "Client/KneadFaceOfEye.txt");
            LoadData<Tab_KneadFaceOfEyeBrow>(DataInstance<Tab_KneadFaceOfEyeBrow>.Instance, "Client/KneadFaceOfEyeBrow.txt");
            LoadData<Tab_KneadFaceOfLip>(DataInstance<Tab_KneadFaceOfLip>.Instance, "Client/KneadFaceOfLip.txt");
            // This is the sixth pause, after 60 Client loads. The three KneadFace tables already
            // loaded are available now; the remaining two Client ones follow in the next slot.
            yield return new WaitForEndOfFrame();


            // The seventh Client batch covers loads 61 to 70 and begins with the last two Client
            // KneadFace tables.
            LoadData<Tab_KneadFaceOfPrefab>(DataInstance<Tab_KneadFaceOfPrefab>.Instance, "Client/KneadFaceOfPrefab.txt");
            LoadData<Tab_KneadFaceOfTatto>(DataInstance<Tab_KneadFaceOfTatto>.Instance, "Client/KneadFaceOfTatto.txt");
            // Tab_LingBaoType comes from Client/. Tab_LingBaoBase, Tab_LingBaoLevelUp and
            // Tab_LingBaoQiLing come from Public/ in the 25th Public batch.
            LoadData<Tab_LingBaoType>(DataInstance<Tab_LingBaoType>.Instance, "Client/LingBaoType.txt");
            LoadData<Tab_LocalNotification>(DataInstance<Tab_LocalNotification>.Instance, "Client/LocalNotification.txt");
            // Tab_MaiDianStarSoulModel is a Client table. Tab_MaiDianPart and Tab_MaiDianSuit load
            // from Public/ in the 26th Public batch.
            LoadData<Tab_MaiDianStarSoulModel>(DataInstance<Tab_MaiDianStarSoulModel>.Instance, "Client/MaiDianStarSoulModel.txt");
            // Tab_MergeRankShow loads here from Client/. Tab_MergeRankReward is a separate Public
            // table in the 27th Public batch.
            LoadData<Tab_MergeRankShow>(DataInstance<Tab_MergeRankShow>.Instance, "Client/MergeRankShow.txt");
            // Tab_MissionDictionary and Tab_MissionSceneEffect are Client tables. The Mission
            // tables in Public/, from Tab_MissionBase to Tab_MissionUseItem, load much later.
            LoadData<Tab_MissionDictionary>(DataInstance<Tab_MissionDictionary>.Instance, "Client/MissionDictionary.txt");
            LoadData<Tab_MissionSceneEffect>(DataInstance<Tab_MissionSceneEffect>.Instance, "Client/MissionSceneEffect.txt");
            LoadData<Tab_MountBindPoint>(DataInstance<Tab_MountBindPoint>.Instance, "Client/MountBindPoint.txt");
            LoadData<Tab_NPCPaoPao>(DataInstance<Tab_NPCPaoPao>.Instance, "Client/NPCPaoPao.txt");
            // This is the seventh pause, after 70 Client loads.
            yield return new WaitForEndOfFrame();


            // The eighth Client batch covers loads 71 to 80.
            LoadData<Tab_NPCSounds>(DataInstance<Tab_NPCSounds>.Instance, "Client/NPCSounds.txt");
            // The type name and file name share the same spelling of Postion. The literal must
            // match the file on disk character for character, whatever the spelling.
            LoadData<Tab_OfflineCompetitionPlayerShowPostion>(DataInstance<Tab_OfflineCompetitionPlayerShowPostion>.Instance, "Client/OfflineCompetitionPlayerShowPostion.txt");
            LoadData<Tab_OperateResultTips>(DataInstance<Tab_OperateResultTips>.Instance, "Client/OperateResultTips.txt");
            LoadData<Tab_OptionType>(DataInstance<Tab_OptionType>.Instance, "Client/OptionType.txt");
            LoadData<Tab_PhotoEffect>(DataInstance<Tab_PhotoEffect>.Instance, "Client/PhotoEffect.txt");
            LoadData<Tab_PhotoTabEffect>(DataInstance<Tab_PhotoTabEffect>.Instance, "Client/PhotoTabEffect.txt");
            LoadData<Tab_PicturePuzzle>(DataInstance<Tab_PicturePuzzle>.Instance, "Client/PicturePuzzle.txt");
            LoadData<Tab_PlayerHeadInfoCfg>(DataInstance<Tab_PlayerHeadInfoCfg>.Instance, "Client/PlayerHeadInfoCfg.txt");
            LoadData<Tab_PlayMethodBroadcast>(DataInstance<Tab_PlayMethodBroadcast>.Instance, "Client/PlayMethodBroadcast.txt");
            // A table's position, not its name, decides when it becomes available. Tab_Preload is
            // the 80th Client load and arrives only in this eighth batch, after 70 earlier tables.
            LoadData<Tab_Preload>(DataInstance<Tab_Preload>.Instance, "Client/Preload.txt");
            // This is the eighth pause, after 80 Client loads. The eight slots so far each ran
            // exactly ten calls.
            yield return new WaitForEndOfFrame();


            // The ninth Client batch covers loads 81 to 90.
            LoadData<Tab_PropertyIntro>(DataInstance<Tab_PropertyIntro>.Instance, "Client/PropertyIntro.txt");
            // Tab_QQDaWanKa and Tab_QQDaWanKaPrivilege load from Client/. Tab_QQDaWanKaReward is
            // read from Public/ in the 33rd Public batch, next to Tab_QQDaTingReward.
            LoadData<Tab_QQDaWanKa>(DataInstance<Tab_QQDaWanKa>.Instance, "Client/QQDaWanKa.txt");
            LoadData<Tab_QQDaWanKaPrivilege>(DataInstance<Tab_QQDaWanKaPrivilege>.Instance, "Client/QQDaWanKaPrivilege.txt");
            LoadData<Tab_RankType>(DataInstance<Tab_RankType>.Instance, "Client/RankType.txt");
            LoadData<Tab_RealTimeShadowConfig>(DataInstance<Tab_RealTimeShadowConfig>.Instance, "Client/RealTimeShadowConfig.txt");
            // Tab_Robot and Tab_RobotAppearance come from Client/. Tab_RobotBase is a distinct
            // Public table in the 36th Public batch.
            LoadData<Tab_Robot>(DataInstance<Tab_Robot>.Instance, "Client/Robot.txt");
            LoadData<Tab_RobotAppearance>(DataInstance<Tab_RobotAppearance>.Instance, "Client/RobotAppearance.txt");
            LoadData<Tab_RoleName>(DataInstance<Tab_RoleName>.Instance, "Client/RoleName.txt");
            LoadData<Tab_SceneCullingParam>(DataInstance<Tab_SceneCullingParam>.Instance, "Client/SceneCullingParam.txt");
            LoadData<Tab_SceneShaderParam>(DataInstance<Tab_SceneShaderParam>.Instance, "Client/SceneShaderParam.txt");
            // This is the ninth pause, after 90 Client loads.
            yield return new WaitForEndOfFrame();


            // The tenth Client batch covers loads 91 to 100.
            LoadData<Tab_SexDistinction>(DataInstance<Tab_SexDistinction>.Instance, "Client/SexDistinction.txt");
            LoadData<Tab_ShakeCamera>(DataInstance<Tab_ShakeCamera>.Instance, "Client/ShakeCamera.txt");
            LoadData<Tab_ShenWangYouLeChang>(DataInstance<Tab_ShenWangYouLeChang>.Instance, "Client/ShenWangYouLeChang.txt");
            // Tab_ShenWangZhanJiaCSChapter uses an uppercase CS. The Public tables such as
            // Tab_ShenWangZhanJiaCsBase use Cs. These are different identifiers and different file
            // names, so each line must keep its own casing.
            LoadData<Tab_ShenWangZhanJiaCSChapter>(DataInstance<Tab_ShenWangZhanJiaCSChapter>.Instance, "Client/ShenWangZhanJiaCSChapter.txt");
            // Tab_ShenYuRankBase is a Client table. Tab_ShenYuFengHaoBase and
            // Tab_ShenYuPointAddition are read from Public/ in the 39th Public batch.
            LoadData<Tab_ShenYuRankBase>(DataInstance<Tab_ShenYuRankBase>.Instance, "Client/ShenYuRankBase.txt");
            LoadData<Tab_ShieldingSymbol>(DataInstance<Tab_ShieldingSymbol>.Instance, "Client/ShieldingSymbol.txt");
            LoadData<Tab_ShieldString>(DataInstance<Tab_ShieldString>.Instance, "Client/ShieldString.txt");
            // Tab_ShopClass comes from Client/. Tab_ShopItem and Tab_ShopType load from Public/ in
            // the 40th Public batch.
            LoadData<Tab_ShopClass>(DataInstance<Tab_ShopClass>.Instance, "Client/ShopClass.txt");
            LoadData<Tab_SkillCamAnim>(DataInstance<Tab_SkillCamAnim>.Instance, "Client/SkillCamAnim.txt");
            LoadData<Tab_SkillDemonstration>(DataInstance<Tab_SkillDemonstration>.Instance, "Client/SkillDemonstration.txt");
            // This is the tenth pause. 100 Client loads are done, and 30 remain in the Client
            // section.
            yield return new WaitForEndOfFrame();


            // The eleventh Client batch covers loads 101 to 110.
            LoadData<Tab_Sounds>(DataInstance<Tab_Sounds>.Instance, "Client/Sounds.txt");
            LoadData<Tab_StarSoulPaoPao>(DataInstance<Tab_StarSoulPaoPao>.Instance, "Client/StarSoulPaoPao.txt");
            // Tab_StarWishRewardShow is read from Client/. Tab_StarWishItem comes from Public/ in
            // the 43rd Public batch.
            LoadData<Tab_StarWishRewardShow>(DataInstance<Tab_StarWishRewardShow>.Instance, "Client/StarWishRewardShow.txt");
            LoadData<Tab_StoryAnimation>(DataInstance<Tab_StoryAnimation>.Instance, "Client/StoryAnimation.txt");
            LoadData<Tab_StoryPlayerEffect>(DataInstance<Tab_StoryPlayerEffect>.Instance, "Client/StoryPlayerEffect.txt");
            // Tab_StrDictionary and Tab_StrLoading sit in this batch around the Strengthen tables,
            // in name order ignoring case. Tab_StrengthenBase and Tab_StrengthenSubClass load
            // later from Public/.
            LoadData<Tab_StrDictionary>(DataInstance<Tab_StrDictionary>.Instance, "Client/StrDictionary.txt");
            LoadData<Tab_StrengthenNeedEquipOrExp>(DataInstance<Tab_StrengthenNeedEquipOrExp>.Instance, "Client/StrengthenNeedEquipOrExp.txt");
            LoadData<Tab_StrengthenNeedResource>(DataInstance<Tab_StrengthenNeedResource>.Instance, "Client/StrengthenNeedResource.txt");
            LoadData<Tab_StrengthenRate>(DataInstance<Tab_StrengthenRate>.Instance, "Client/StrengthenRate.txt");
            LoadData<Tab_StrLoading>(DataInstance<Tab_StrLoading>.Instance, "Client/StrLoading.txt");
            // This is the eleventh pause, after 110 Client loads.
            yield return new WaitForEndOfFrame();


            // The twelfth Client batch covers loads 111 to 120. Tab_SYHFestivalDic and
            // Tab_SYHZaDanPingGuoShow are the Client SYH tables. The Public SYH tables run from
            // the 43rd to the 47th Public batch.
            LoadData<Tab_SYHFestivalDic>(DataInstance<Tab_SYHFestivalDic>.Instance, "Client/SYHFestivalDic.txt");
            LoadData<Tab_SYHZaDanPingGuoShow>(DataInstance<Tab_SYHZaDanPingGuoShow>.Instance, "Client/SYHZaDanPingGuoShow.txt");
            // Tab_TaoZhuangModel comes from Client/, while Tab_TaoZhuangAttr and Tab_TaoZhuangBase
            // come from Public/ in the 48th Public batch.
            LoadData<Tab_TaoZhuangModel>(DataInstance<Tab_TaoZhuangModel>.Instance, "Client/TaoZhuangModel.txt");
            LoadData<Tab_TeamPostion>(DataInstance<Tab_TeamPostion>.Instance, "Client/TeamPostion.txt");
            LoadData<Tab_TipsEquipList>(DataInstance<Tab_TipsEquipList>.Instance, "Client/TipsEquipList.txt");
            LoadData<Tab_TipsPreview>(DataInstance<Tab_TipsPreview>.Instance, "Client/TipsPreview.txt");
            LoadData<Tab_TopLeftMenu>(DataInstance<Tab_TopLeftMenu>.Instance, "Client/TopLeftMenu.txt");
            LoadData<Tab_TopRightMenu>(DataInstance<Tab_TopRightMenu>.Instance, "Client/TopRightMenu.txt");
            LoadData<Tab_UIInfo>(DataInstance<Tab_UIInfo>.Instance, "Client/UIInfo.txt");
            LoadData<Tab_UIModel>(DataInstance<Tab_UIModel>.Instance, "Client/UIModel.txt");
            // This is the twelfth pause, after 120 Client loads.
            yield return new WaitForEndOfFrame();


            // The thirteenth and last Client batch covers loads 121 to 130. It is also a full ten,
            // so the Client section ends exactly on a pause.
            LoadData<Tab_UISpecialHide>(DataInstance<Tab_UISpecialHide>.Instance, "Client/UISpecialHide.txt");
            LoadData<Tab_UISubPanelPath>(DataInstance<Tab_UISubPanelPath>.Instance, "Client/UISubPanelPath.txt");
            LoadData<Tab_UIText>(DataInstance<Tab_UIText>.Instance, "Client/UIText.txt");
            // Tab_WarPetModel is a Client table. The WarPet tables in Public/, from
            // Tab_WarPetArrayEffect to Tab_WarPetTalent, load in the 51st and 52nd Public batches.
            LoadData<Tab_WarPetModel>(DataInstance<Tab_WarPetModel>.Instance, "Client/WarPetModel.txt");
            LoadData<Tab_WeaponAnimation>(DataInstance<Tab_WeaponAnimation>.Instance, "Client/WeaponAnimation.txt");
            LoadData<Tab_WeaponModel>(DataInstance<Tab_WeaponModel>.Instance, "Client/WeaponModel.txt");
            LoadData<Tab_WeekPlan>(DataInstance<Tab_WeekPlan>.Instance, "Client/WeekPlan.txt");
            LoadData<Tab_WingExtraModelPoint>(DataInstance<Tab_WingExtraModelPoint>.Instance, "Client/WingExtraModelPoint.txt");
            LoadData<Tab_WorldCupCountry>(DataInstance<Tab_WorldCupCountry>.Instance, "Client/WorldCupCountry.txt");
            // Tab_YingYanItem loads here. Tab_YingYanBase is read from Public/ in the 54th Public
            // batch, almost at the very end.
            LoadData<Tab_YingYanItem>(DataInstance<Tab_YingYanItem>.Instance, "Client/YingYanItem.txt");
            // This is the last Client pause, the 13th yield. All 130 Client tables have now been
            // handed to LoadData before any Public path is used. A Public table therefore never
            // becomes available before a Client table.
            yield return new WaitForEndOfFrame();




            // The Public section starts here. It has 543 loads: 54 batches of ten, each followed
            // by a pause, then a final group of three with no pause. The Achievement tables here
            // are separate from Tab_AchievementJump, which was read from Client/.
            LoadData<Tab_AchievementBase>(DataInstance<Tab_AchievementBase>.Instance, "Public/AchievementBase.txt");
            LoadData<Tab_AchievementClass>(DataInstance<Tab_AchievementClass>.Instance, "Public/AchievementClass.txt");
            LoadData<Tab_AchievementSubClass>(DataInstance<Tab_AchievementSubClass>.Instance, "Public/AchievementSubClass.txt");
            LoadData<Tab_ActivityAncientSealProessReward>(DataInstance<Tab_ActivityAncientSealProessReward>.Instance, "Public/ActivityAncientSealProessReward.txt");
            LoadData<Tab_ActivityAncientSealSearch>(DataInstance<Tab_ActivityAncientSealSearch>.Instance, "Public/ActivityAncientSealSearch.txt");
            // Tab_ActivityBase and Tab_ActivityBonus are Public tables. Tab_ActivityType and
            // Tab_AllActivity came from Client/ in the first batch, so they have been available
            // for 13 pauses already.
            LoadData<Tab_ActivityBase>(DataInstance<Tab_ActivityBase>.Instance, "Public/ActivityBase.txt");
            LoadData<Tab_ActivityBonus>(DataInstance<Tab_ActivityBonus>.Instance, "Public/ActivityBonus.txt");
            LoadData<Tab_ActivityChickenBase>(DataInstance<Tab_ActivityChickenBase>.Instance, "Public/ActivityChickenBase.txt");
            LoadData<Tab_ActivityChickenGift>(DataInstance<Tab_ActivityChickenGift>.Instance, "Public/ActivityChickenGift.txt");
            LoadData<Tab_ActivityChickenMission>(DataInstance<Tab_ActivityChickenMission>.Instance, "Public/ActivityChickenMission.txt");
            // This is the 14th pause overall. 10 Public loads and 140 loads in total are done.
            yield return new WaitForEndOfFrame();


            // The second Public batch covers loads 141 to 150 overall.
            LoadData<Tab_ActivityChickenProessReward>(DataInstance<Tab_ActivityChickenProessReward>.Instance, "Public/ActivityChickenProessReward.txt");
            // Tab_ActivityDaZhiGouReward is the Public counterpart by name of the Client table
            // Tab_ActivityDaZhiGouShow, which was loaded 14 pauses earlier.
            LoadData<Tab_ActivityDaZhiGouReward>(DataInstance<Tab_ActivityDaZhiGouReward>.Instance, "Public/ActivityDaZhiGouReward.txt");
            LoadData<Tab_ActivityObjectivesList>(DataInstance<Tab_ActivityObjectivesList>.Instance, "Public/ActivityObjectivesList.txt");
            LoadData<Tab_ActivityPoint>(DataInstance<Tab_ActivityPoint>.Instance, "Public/ActivityPoint.txt");
            LoadData<Tab_ActivityPray>(DataInstance<Tab_ActivityPray>.Instance, "Public/ActivityPray.txt");
            LoadData<Tab_ActivityPrayShop>(DataInstance<Tab_ActivityPrayShop>.Instance, "Public/ActivityPrayShop.txt");
            LoadData<Tab_ActivityQuestionBase>(DataInstance<Tab_ActivityQuestionBase>.Instance, "Public/ActivityQuestionBase.txt");
            LoadData<Tab_ActivityShowBase>(DataInstance<Tab_ActivityShowBase>.Instance, "Public/ActivityShowBase.txt");
            LoadData<Tab_ActivityShowLevel>(DataInstance<Tab_ActivityShowLevel>.Instance, "Public/ActivityShowLevel.txt");
            LoadData<Tab_ActWanGuConfig>(DataInstance<Tab_ActWanGuConfig>.Instance, "Public/ActWanGuConfig.txt");
            // This is the 15th pause. 20 Public loads and 150 loads in total are done.
            yield return new WaitForEndOfFrame();


            // The ActWanGu tables span this batch and the previous one. Their config table came
            // one slot before the mission and prop-level tables.
            LoadData<Tab_ActWanGuMissionBase>(DataInstance<Tab_ActWanGuMissionBase>.Instance, "Public/ActWanGuMissionBase.txt");
            LoadData<Tab_ActWanGuMissionClass>(DataInstance<Tab_ActWanGuMissionClass>.Instance, "Public/ActWanGuMissionClass.txt");
            LoadData<Tab_ActWanGuMissionSubClass>(DataInstance<Tab_ActWanGuMissionSubClass>.Instance, "Public/ActWanGuMissionSubClass.txt");
            LoadData<Tab_ActWanGuPropLevelBase>(DataInstance<Tab_ActWanGuPropLevelBase>.Instance, "Public/ActWanGuPropLevelBase.txt");
            LoadData<Tab_ActWanGuPropLevelReward>(DataInstance<Tab_ActWanGuPropLevelReward>.Instance, "Public/ActWanGuPropLevelReward.txt");
            LoadData<Tab_ActZhuTianBaoLun>(DataInstance<Tab_ActZhuTianBaoLun>.Instance, "Public/ActZhuTianBaoLun.txt");
            LoadData<Tab_AdvancedBase>(DataInstance<Tab_AdvancedBase>.Instance, "Public/AdvancedBase.txt");
            LoadData<Tab_AncientSealShopItem>(DataInstance<Tab_AncientSealShopItem>.Instance, "Public/AncientSealShopItem.txt");
            LoadData<Tab_ArenaReward>(DataInstance<Tab_ArenaReward>.Instance, "Public/ArenaReward.txt");
            LoadData<Tab_ArtifactBase>(DataInstance<Tab_ArtifactBase>.Instance, "Public/ArtifactBase.txt");
            // This is the 16th pause. 30 Public loads and 160 in total are done.
            yield return new WaitForEndOfFrame();


            // The fourth Public batch covers loads 161 to 170 overall.
            LoadData<Tab_ArtifactBaseLevelUp>(DataInstance<Tab_ArtifactBaseLevelUp>.Instance, "Public/ArtifactBaseLevelUp.txt");
            LoadData<Tab_ArtifactBaseLevelUpSpecial>(DataInstance<Tab_ArtifactBaseLevelUpSpecial>.Instance, "Public/ArtifactBaseLevelUpSpecial.txt");
            LoadData<Tab_AttrPowerBase>(DataInstance<Tab_AttrPowerBase>.Instance, "Public/AttrPowerBase.txt");
            LoadData<Tab_AuctionClass>(DataInstance<Tab_AuctionClass>.Instance, "Public/AuctionClass.txt");
            LoadData<Tab_AuctionItem>(DataInstance<Tab_AuctionItem>.Instance, "Public/AuctionItem.txt");
            LoadData<Tab_AuctionType>(DataInstance<Tab_AuctionType>.Instance, "Public/AuctionType.txt");
            LoadData<Tab_AutoBindBase>(DataInstance<Tab_AutoBindBase>.Instance, "Public/AutoBindBase.txt");
            LoadData<Tab_BagTreasure>(DataInstance<Tab_BagTreasure>.Instance, "Public/BagTreasure.txt");
            // Tab_baiwanjijie and, on the next line, Tab_baiwanjijie2 are lowercase and differ
            // only by the trailing 2. That trailing 2 is part of both the type name and the file
            // name, and each line needs both to match.
            LoadData<Tab_baiwanjijie>(DataInstance<Tab_baiwanjijie>.Instance, "Public/baiwanjijie.txt");
            LoadData<Tab_baiwanjijie2>(DataInstance<Tab_baiwanjijie2>.Instance, "Public/baiwanjijie2.txt");
            // This is the 17th pause. 40 Public loads and 170 in total are done.
            yield return new WaitForEndOfFrame();


            // The Battlefield tables occupy the first four calls of this batch.
            LoadData<Tab_BattlefieldCampLevelBuff>(DataInstance<Tab_BattlefieldCampLevelBuff>.Instance, "Public/BattlefieldCampLevelBuff.txt");
            LoadData<Tab_BattlefieldCampRew>(DataInstance<Tab_BattlefieldCampRew>.Instance, "Public/BattlefieldCampRew.txt");
            LoadData<Tab_BattlefieldCollectionRew>(DataInstance<Tab_BattlefieldCollectionRew>.Instance, "Public/BattlefieldCollectionRew.txt");
            LoadData<Tab_BattlefieldRankRew>(DataInstance<Tab_BattlefieldRankRew>.Instance, "Public/BattlefieldRankRew.txt");
            LoadData<Tab_BenYuanItemBase>(DataInstance<Tab_BenYuanItemBase>.Instance, "Public/BenYuanItemBase.txt");
            LoadData<Tab_BenYuanItemLevelUp>(DataInstance<Tab_BenYuanItemLevelUp>.Instance, "Public/BenYuanItemLevelUp.txt");
            LoadData<Tab_BlackCardSignInReward>(DataInstance<Tab_BlackCardSignInReward>.Instance, "Public/BlackCardSignInReward.txt");
            LoadData<Tab_BlackCardTick>(DataInstance<Tab_BlackCardTick>.Instance, "Public/BlackCardTick.txt");
            LoadData<Tab_BloodBase>(DataInstance<Tab_BloodBase>.Instance, "Public/BloodBase.txt");
            LoadData<Tab_BloodMix>(DataInstance<Tab_BloodMix>.Instance, "Public/BloodMix.txt");
            // This is the 18th pause. 50 Public loads and 180 in total are done.
            yield return new WaitForEndOfFrame();


            // The sixth Public batch covers loads 181 to 190 overall.
            LoadData<Tab_BloodMixLevel>(DataInstance<Tab_BloodMixLevel>.Instance, "Public/BloodMixLevel.txt");
            LoadData<Tab_BloodPossessed>(DataInstance<Tab_BloodPossessed>.Instance, "Public/BloodPossessed.txt");
            LoadData<Tab_BloodPossessedModel>(DataInstance<Tab_BloodPossessedModel>.Instance, "Public/BloodPossessedModel.txt");
            LoadData<Tab_BossGongChengReward>(DataInstance<Tab_BossGongChengReward>.Instance, "Public/BossGongChengReward.txt");
            LoadData<Tab_BossInvest>(DataInstance<Tab_BossInvest>.Instance, "Public/BossInvest.txt");
            LoadData<Tab_BossInvestType>(DataInstance<Tab_BossInvestType>.Instance, "Public/BossInvestType.txt");
            LoadData<Tab_CardBase>(DataInstance<Tab_CardBase>.Instance, "Public/CardBase.txt");
            LoadData<Tab_CardFlopBase>(DataInstance<Tab_CardFlopBase>.Instance, "Public/CardFlopBase.txt");
            LoadData<Tab_CardJiBanActivateReward>(DataInstance<Tab_CardJiBanActivateReward>.Instance, "Public/CardJiBanActivateReward.txt");
            LoadData<Tab_CardRankRewardBase>(DataInstance<Tab_CardRankRewardBase>.Instance, "Public/CardRankRewardBase.txt");
            // This is the 19th pause. 60 Public loads and 190 in total are done.
            yield return new WaitForEndOfFrame();


            // The seventh Public batch covers loads 191 to 200.
            LoadData<Tab_CardShop>(DataInstance<Tab_CardShop>.Instance, "Public/CardShop.txt");
            LoadData<Tab_CardXunBaoBase>(DataInstance<Tab_CardXunBaoBase>.Instance, "Public/CardXunBaoBase.txt");
            LoadData<Tab_CardXunBaoShow>(DataInstance<Tab_CardXunBaoShow>.Instance, "Public/CardXunBaoShow.txt");
            // Tab_ChangeJob6ItemBase and Tab_ChangeJob8ComprehendUp come before Tab_ChangeJobBase
            // because digits sort before letters. For example, '6' precedes 'B', which follows the
            // name-order layout.
            LoadData<Tab_ChangeJob6ItemBase>(DataInstance<Tab_ChangeJob6ItemBase>.Instance, "Public/ChangeJob6ItemBase.txt");
            LoadData<Tab_ChangeJob8ComprehendUp>(DataInstance<Tab_ChangeJob8ComprehendUp>.Instance, "Public/ChangeJob8ComprehendUp.txt");
            LoadData<Tab_ChangeJob8Mission>(DataInstance<Tab_ChangeJob8Mission>.Instance, "Public/ChangeJob8Mission.txt");
            LoadData<Tab_ChangeJobBase>(DataInstance<Tab_ChangeJobBase>.Instance, "Public/ChangeJobBase.txt");
            LoadData<Tab_ChangeJobPhase>(DataInstance<Tab_ChangeJobPhase>.Instance, "Public/ChangeJobPhase.txt");
            LoadData<Tab_ChangeMenPaiCondition>(DataInstance<Tab_ChangeMenPaiCondition>.Instance, "Public/ChangeMenPaiCondition.txt");
            LoadData<Tab_ChapterCardBase>(DataInstance<Tab_ChapterCardBase>.Instance, "Public/ChapterCardBase.txt");
            // This is the 20th pause. 70 Public loads and 200 in total are done, so about 30
            // percent of all tables have been passed to LoadData.
            yield return new WaitForEndOfFrame();


            // The eighth Public batch covers loads 201 to 210.
            LoadData<Tab_ChapterCardLevelUp>(DataInstance<Tab_ChapterCardLevelUp>.Instance, "Public/ChapterCardLevelUp.txt");
            LoadData<Tab_CharmLoveRankRewardBase>(DataInstance<Tab_CharmLoveRankRewardBase>.Instance, "Public/CharmLoveRankRewardBase.txt");
            LoadData<Tab_ChatLimit>(DataInstance<Tab_ChatLimit>.Instance, "Public/ChatLimit.txt");
            LoadData<Tab_ChiJiBase>(DataInstance<Tab_ChiJiBase>.Instance, "Public/ChiJiBase.txt");
            LoadData<Tab_ChiJiRewardBase>(DataInstance<Tab_ChiJiRewardBase>.Instance, "Public/ChiJiRewardBase.txt");
            LoadData<Tab_ChongJiGift>(DataInstance<Tab_ChongJiGift>.Instance, "Public/ChongJiGift.txt");
            // Tab_ClientConfig is read from Public/ despite its name. Only the path string decides
            // the folder.
            LoadData<Tab_ClientConfig>(DataInstance<Tab_ClientConfig>.Instance, "Public/ClientConfig.txt");
            LoadData<Tab_CollectActivity>(DataInstance<Tab_CollectActivity>.Instance, "Public/CollectActivity.txt");
            // Tab_CombatPetBase and Tab_CombatPetReward load here, well after the Client table
            // Tab_CombatPetScene.
            LoadData<Tab_CombatPetBase>(DataInstance<Tab_CombatPetBase>.Instance, "Public/CombatPetBase.txt");
            LoadData<Tab_CombatPetReward>(DataInstance<Tab_CombatPetReward>.Instance, "Public/CombatPetReward.txt");
            // This is the 21st pause. 80 Public loads and 210 in total are done.
            yield return new WaitForEndOfFrame();


            // Tab_CommonItem loads here, while its Client-side neighbours
            // Tab_CommonItemDataAboutSex and Tab_CommonItemParamTypeList arrived 17 pauses
            // earlier.
            LoadData<Tab_CommonItem>(DataInstance<Tab_CommonItem>.Instance, "Public/CommonItem.txt");
            LoadData<Tab_CoolDownTime>(DataInstance<Tab_CoolDownTime>.Instance, "Public/CoolDownTime.txt");
            // The CopyScene tables take up six calls of this batch. Tab_CopySceneLastShot was read
            // from Client/, and Tab_CopySceneMoNengFeiXu and the rest come from Public/.
            LoadData<Tab_CopySceneLimit>(DataInstance<Tab_CopySceneLimit>.Instance, "Public/CopySceneLimit.txt");
            LoadData<Tab_CopySceneMoNengFeiXu>(DataInstance<Tab_CopySceneMoNengFeiXu>.Instance, "Public/CopySceneMoNengFeiXu.txt");
            LoadData<Tab_CopySceneShop>(DataInstance<Tab_CopySceneShop>.Instance, "Public/CopySceneShop.txt");
            LoadData<Tab_CopySceneStageDic>(DataInstance<Tab_CopySceneStageDic>.Instance, "Public/CopySceneStageDic.txt");
            LoadData<Tab_CopySceneTower>(DataInstance<Tab_CopySceneTower>.Instance, "Public/CopySceneTower.txt");
            LoadData<Tab_CopySceneTowerSkill>(DataInstance<Tab_CopySceneTowerSkill>.Instance, "Public/CopySceneTowerSkill.txt");
            LoadData<Tab_CreatePlayer>(DataInstance<Tab_CreatePlayer>.Instance, "Public/CreatePlayer.txt");
            LoadData<Tab_CSEvalueReward>(DataInstance<Tab_CSEvalueReward>.Instance, "Public/CSEvalueReward.txt");
            // This is the 22nd pause. 90 Public loads and 220 in total are done.
            yield return new WaitForEndOfFrame();


            // The tenth Public batch covers loads 221 to 230.
            LoadData<Tab_CurrencyBase>(DataInstance<Tab_CurrencyBase>.Instance, "Public/CurrencyBase.txt");
            LoadData<Tab_DailyRebate>(DataInstance<Tab_DailyRebate>.Instance, "Public/DailyRebate.txt");
            LoadData<Tab_DailyRecharge>(DataInstance<Tab_DailyRecharge>.Instance, "Public/DailyRecharge.txt");
            // Tab_DestinyBase through Tab_DestinySkill fill the rest of this batch. The Destiny
            // group continues into the next one with the Temper tables.
            LoadData<Tab_DestinyBase>(DataInstance<Tab_DestinyBase>.Instance, "Public/DestinyBase.txt");
            LoadData<Tab_DestinyBaseLevelUp>(DataInstance<Tab_DestinyBaseLevelUp>.Instance, "Public/DestinyBaseLevelUp.txt");
            LoadData<Tab_DestinyBloodBase>(DataInstance<Tab_DestinyBloodBase>.Instance, "Public/DestinyBloodBase.txt");
            LoadData<Tab_DestinyBloodItem>(DataInstance<Tab_DestinyBloodItem>.Instance, "Public/DestinyBloodItem.txt");
            LoadData<Tab_DestinyBloodLevelUp>(DataInstance<Tab_DestinyBloodLevelUp>.Instance, "Public/DestinyBloodLevelUp.txt");
            LoadData<Tab_DestinyCultureLevelUp>(DataInstance<Tab_DestinyCultureLevelUp>.Instance, "Public/DestinyCultureLevelUp.txt");
            LoadData<Tab_DestinySkill>(DataInstance<Tab_DestinySkill>.Instance, "Public/DestinySkill.txt");
            // This is the 23rd pause. 100 Public loads and 230 in total are done.
            yield return new WaitForEndOfFrame();


            // The eleventh Public batch covers loads 231 to 240 and finishes the Destiny tables
            // before the Diamond group.
            LoadData<Tab_DestinyTemperBase>(DataInstance<Tab_DestinyTemperBase>.Instance, "Public/DestinyTemperBase.txt");
            LoadData<Tab_DestinyTemperRate>(DataInstance<Tab_DestinyTemperRate>.Instance, "Public/DestinyTemperRate.txt");
            // The Diamond tables fill eight calls here. Tab_DiamondGongZhen,
            // Tab_DiamondGongZhenAll and Tab_DiamondGongZhenEnum are three separate types.
            LoadData<Tab_DiamondAttribute>(DataInstance<Tab_DiamondAttribute>.Instance, "Public/DiamondAttribute.txt");
            LoadData<Tab_DiamondBase>(DataInstance<Tab_DiamondBase>.Instance, "Public/DiamondBase.txt");
            LoadData<Tab_DiamondCuiLian>(DataInstance<Tab_DiamondCuiLian>.Instance, "Public/DiamondCuiLian.txt");
            LoadData<Tab_DiamondGongZhen>(DataInstance<Tab_DiamondGongZhen>.Instance, "Public/DiamondGongZhen.txt");
            LoadData<Tab_DiamondGongZhenAll>(DataInstance<Tab_DiamondGongZhenAll>.Instance, "Public/DiamondGongZhenAll.txt");
            LoadData<Tab_DiamondGongZhenEnum>(DataInstance<Tab_DiamondGongZhenEnum>.Instance, "Public/DiamondGongZhenEnum.txt");
            LoadData<Tab_DiamondSet>(DataInstance<Tab_DiamondSet>.Instance, "Public/DiamondSet.txt");
            LoadData<Tab_DiamondStrengthen>(DataInstance<Tab_DiamondStrengthen>.Instance, "Public/DiamondStrengthen.txt");
            // This is the 24th pause. 110 Public loads and 240 in total are done.
            yield return new WaitForEndOfFrame();


            // The twelfth Public batch covers loads 241 to 250.
            LoadData<Tab_EmotionBase>(DataInstance<Tab_EmotionBase>.Instance, "Public/EmotionBase.txt");
            LoadData<Tab_EmotionClass>(DataInstance<Tab_EmotionClass>.Instance, "Public/EmotionClass.txt");
            // The Equip tables run across four batches, through Tab_EquipZhuHun. Batch boundaries
            // fall every ten calls regardless of groups, so related Equip tables become available
            // in different frames.
            LoadData<Tab_EquipAttr>(DataInstance<Tab_EquipAttr>.Instance, "Public/EquipAttr.txt");
            LoadData<Tab_EquipAttrRate>(DataInstance<Tab_EquipAttrRate>.Instance, "Public/EquipAttrRate.txt");
            LoadData<Tab_EquipAttrValue>(DataInstance<Tab_EquipAttrValue>.Instance, "Public/EquipAttrValue.txt");
            LoadData<Tab_EquipCompoundType>(DataInstance<Tab_EquipCompoundType>.Instance, "Public/EquipCompoundType.txt");
            LoadData<Tab_EquipCompoundTypeShenZhuang>(DataInstance<Tab_EquipCompoundTypeShenZhuang>.Instance, "Public/EquipCompoundTypeShenZhuang.txt");
            LoadData<Tab_EquipExchange>(DataInstance<Tab_EquipExchange>.Instance, "Public/EquipExchange.txt");
            LoadData<Tab_EquipExhibition>(DataInstance<Tab_EquipExhibition>.Instance, "Public/EquipExhibition.txt");
            LoadData<Tab_EquipExtraAttr>(DataInstance<Tab_EquipExtraAttr>.Instance, "Public/EquipExtraAttr.txt");
            // This is the 25th pause. 120 Public loads and 250 in total are done.
            yield return new WaitForEndOfFrame();


            // The thirteenth Public batch covers loads 251 to 260, all of them Equip tables.
            LoadData<Tab_EquipFavPoint>(DataInstance<Tab_EquipFavPoint>.Instance, "Public/EquipFavPoint.txt");
            LoadData<Tab_EquipFuLingAttr>(DataInstance<Tab_EquipFuLingAttr>.Instance, "Public/EquipFuLingAttr.txt");
            LoadData<Tab_EquipFuLingLevelUp>(DataInstance<Tab_EquipFuLingLevelUp>.Instance, "Public/EquipFuLingLevelUp.txt");
            LoadData<Tab_EquipFusionAttr>(DataInstance<Tab_EquipFusionAttr>.Instance, "Public/EquipFusionAttr.txt");
            LoadData<Tab_EquipFusionBase>(DataInstance<Tab_EquipFusionBase>.Instance, "Public/EquipFusionBase.txt");
            LoadData<Tab_EquipPartZhuHun>(DataInstance<Tab_EquipPartZhuHun>.Instance, "Public/EquipPartZhuHun.txt");
            LoadData<Tab_EquipPartZhuHunBaoShi>(DataInstance<Tab_EquipPartZhuHunBaoShi>.Instance, "Public/EquipPartZhuHunBaoShi.txt");
            LoadData<Tab_EquipRandomAttr>(DataInstance<Tab_EquipRandomAttr>.Instance, "Public/EquipRandomAttr.txt");
            LoadData<Tab_EquipRecast>(DataInstance<Tab_EquipRecast>.Instance, "Public/EquipRecast.txt");
            LoadData<Tab_EquipSetStone>(DataInstance<Tab_EquipSetStone>.Instance, "Public/EquipSetStone.txt");
            // This is the 26th pause. 130 Public loads and 260 in total are done.
            yield return new WaitForEndOfFrame();


            // The fourteenth Public batch covers loads 261 to 270 and ends the Equip group with
            // Tab_EquipZhuHun.
            LoadData<Tab_EquipSetStoneGroupAttr>(DataInstance<Tab_EquipSetStoneGroupAttr>.Instance, "Public/EquipSetStoneGroupAttr.txt");
            LoadData<Tab_EquipSlotAttr>(DataInstance<Tab_EquipSlotAttr>.Instance, "Public/EquipSlotAttr.txt");
            LoadData<Tab_EquipSlotResonance>(DataInstance<Tab_EquipSlotResonance>.Instance, "Public/EquipSlotResonance.txt");
            LoadData<Tab_EquipSlotStrengthen>(DataInstance<Tab_EquipSlotStrengthen>.Instance, "Public/EquipSlotStrengthen.txt");
            LoadData<Tab_EquipSource>(DataInstance<Tab_EquipSource>.Instance, "Public/EquipSource.txt");
            // Tab_EquipStrengthen is distinct from Tab_EquipSlotStrengthen and from the Client
            // Strengthen tables. Each has its own line and file.
            LoadData<Tab_EquipStrengthen>(DataInstance<Tab_EquipStrengthen>.Instance, "Public/EquipStrengthen.txt");
            LoadData<Tab_EquipZhuHun>(DataInstance<Tab_EquipZhuHun>.Instance, "Public/EquipZhuHun.txt");
            LoadData<Tab_EternalTreasure>(DataInstance<Tab_EternalTreasure>.Instance, "Public/EternalTreasure.txt");
            LoadData<Tab_EternalTreasureReward>(DataInstance<Tab_EternalTreasureReward>.Instance, "Public/EternalTreasureReward.txt");
            LoadData<Tab_FakeObject>(DataInstance<Tab_FakeObject>.Instance, "Public/FakeObject.txt");
            // This is the 27th pause. 140 Public loads and 270 in total are done.
            yield return new WaitForEndOfFrame();


            // The fifteenth Public batch covers loads 271 to 280.
            LoadData<Tab_FindRewardBase>(DataInstance<Tab_FindRewardBase>.Instance, "Public/FindRewardBase.txt");
            LoadData<Tab_FindRewardClass>(DataInstance<Tab_FindRewardClass>.Instance, "Public/FindRewardClass.txt");
            LoadData<Tab_FuLiDaTing>(DataInstance<Tab_FuLiDaTing>.Instance, "Public/FuLiDaTing.txt");
            LoadData<Tab_FunctionBase>(DataInstance<Tab_FunctionBase>.Instance, "Public/FunctionBase.txt");
            LoadData<Tab_FunctionPrepare>(DataInstance<Tab_FunctionPrepare>.Instance, "Public/FunctionPrepare.txt");
            LoadData<Tab_GodWeaponBase>(DataInstance<Tab_GodWeaponBase>.Instance, "Public/GodWeaponBase.txt");
            LoadData<Tab_GodWeaponLevel>(DataInstance<Tab_GodWeaponLevel>.Instance, "Public/GodWeaponLevel.txt");
            LoadData<Tab_GodWordBase>(DataInstance<Tab_GodWordBase>.Instance, "Public/GodWordBase.txt");
            LoadData<Tab_GodWordCharm>(DataInstance<Tab_GodWordCharm>.Instance, "Public/GodWordCharm.txt");
            LoadData<Tab_GoldCopyAward>(DataInstance<Tab_GoldCopyAward>.Instance, "Public/GoldCopyAward.txt");
            // This is the 28th pause. 150 Public loads and 280 in total are done.
            yield return new WaitForEndOfFrame();


            // The sixteenth Public batch covers loads 281 to 290.
            LoadData<Tab_GoldenBadgeBase>(DataInstance<Tab_GoldenBadgeBase>.Instance, "Public/GoldenBadgeBase.txt");
            LoadData<Tab_GoldenBadgeLevelUp>(DataInstance<Tab_GoldenBadgeLevelUp>.Instance, "Public/GoldenBadgeLevelUp.txt");
            LoadData<Tab_GreetingCardReward>(DataInstance<Tab_GreetingCardReward>.Instance, "Public/GreetingCardReward.txt");
            LoadData<Tab_GroupPoint>(DataInstance<Tab_GroupPoint>.Instance, "Public/GroupPoint.txt");
            LoadData<Tab_GrowUpBag>(DataInstance<Tab_GrowUpBag>.Instance, "Public/GrowUpBag.txt");
            LoadData<Tab_GuideCollectBase>(DataInstance<Tab_GuideCollectBase>.Instance, "Public/GuideCollectBase.txt");
            LoadData<Tab_GuideCollectBossTips>(DataInstance<Tab_GuideCollectBossTips>.Instance, "Public/GuideCollectBossTips.txt");
            // The Guild tables start here and fill most of the next batch as well.
            // Tab_GuildFormationType from Client/ came 28 pauses earlier than
            // Tab_GuildFormationBase.
            LoadData<Tab_GuildActiveBase>(DataInstance<Tab_GuildActiveBase>.Instance, "Public/GuildActiveBase.txt");
            LoadData<Tab_GuildBase>(DataInstance<Tab_GuildBase>.Instance, "Public/GuildBase.txt");
            LoadData<Tab_GuildBlessBase>(DataInstance<Tab_GuildBlessBase>.Instance, "Public/GuildBlessBase.txt");
            // This is the 29th pause. 160 Public loads and 290 in total are done.
            yield return new WaitForEndOfFrame();


            // The seventeenth Public batch covers loads 291 to 300.
            LoadData<Tab_GuildBoss>(DataInstance<Tab_GuildBoss>.Instance, "Public/GuildBoss.txt");
            LoadData<Tab_GuildFoodBox>(DataInstance<Tab_GuildFoodBox>.Instance, "Public/GuildFoodBox.txt");
            LoadData<Tab_GuildFormationBase>(DataInstance<Tab_GuildFormationBase>.Instance, "Public/GuildFormationBase.txt");
            LoadData<Tab_GuildFormationLevel>(DataInstance<Tab_GuildFormationLevel>.Instance, "Public/GuildFormationLevel.txt");
            // Tab_GuildFormationTypeNew is a different type from the Client table
            // Tab_GuildFormationType and has its own file.
            LoadData<Tab_GuildFormationTypeNew>(DataInstance<Tab_GuildFormationTypeNew>.Instance, "Public/GuildFormationTypeNew.txt");
            LoadData<Tab_GuildPermission>(DataInstance<Tab_GuildPermission>.Instance, "Public/GuildPermission.txt");
            LoadData<Tab_GuildPresent>(DataInstance<Tab_GuildPresent>.Instance, "Public/GuildPresent.txt");
            LoadData<Tab_GuildRedPacket>(DataInstance<Tab_GuildRedPacket>.Instance, "Public/GuildRedPacket.txt");
            LoadData<Tab_GuildWelfareBase>(DataInstance<Tab_GuildWelfareBase>.Instance, "Public/GuildWelfareBase.txt");
            // Tab_HuanJingBase is the last call before the pause, so the other HuanJing tables
            // arrive one frame later.
            LoadData<Tab_HuanJingBase>(DataInstance<Tab_HuanJingBase>.Instance, "Public/HuanJingBase.txt");
            // This is the 30th pause. 170 Public loads and 300 in total are done.
            yield return new WaitForEndOfFrame();


            // The eighteenth Public batch covers loads 301 to 310.
            LoadData<Tab_HuanJingEquip>(DataInstance<Tab_HuanJingEquip>.Instance, "Public/HuanJingEquip.txt");
            LoadData<Tab_HuanJingEquipSlot>(DataInstance<Tab_HuanJingEquipSlot>.Instance, "Public/HuanJingEquipSlot.txt");
            LoadData<Tab_HuanJingEquipStar>(DataInstance<Tab_HuanJingEquipStar>.Instance, "Public/HuanJingEquipStar.txt");
            LoadData<Tab_HuanJingJiBan>(DataInstance<Tab_HuanJingJiBan>.Instance, "Public/HuanJingJiBan.txt");
            LoadData<Tab_HuanJingLevel>(DataInstance<Tab_HuanJingLevel>.Instance, "Public/HuanJingLevel.txt");
            LoadData<Tab_HuanJingSkill>(DataInstance<Tab_HuanJingSkill>.Instance, "Public/HuanJingSkill.txt");
            LoadData<Tab_HuanJingType>(DataInstance<Tab_HuanJingType>.Instance, "Public/HuanJingType.txt");
            LoadData<Tab_HuLingBase>(DataInstance<Tab_HuLingBase>.Instance, "Public/HuLingBase.txt");
            LoadData<Tab_HunGeBase>(DataInstance<Tab_HunGeBase>.Instance, "Public/HunGeBase.txt");
            // Tab_HunJiangGongMing is the first of the Public HunJiang tables. The group continues
            // through the whole next batch and one call of the batch after it.
            LoadData<Tab_HunJiangGongMing>(DataInstance<Tab_HunJiangGongMing>.Instance, "Public/HunJiangGongMing.txt");
            // This is the 31st pause. 180 Public loads and 310 in total are done.
            yield return new WaitForEndOfFrame();


            // The nineteenth Public batch covers loads 311 to 320. All ten calls are HunJiang
            // tables.
            LoadData<Tab_HunJiangItemBase>(DataInstance<Tab_HunJiangItemBase>.Instance, "Public/HunJiangItemBase.txt");
            LoadData<Tab_HunJiangItemLevelUp>(DataInstance<Tab_HunJiangItemLevelUp>.Instance, "Public/HunJiangItemLevelUp.txt");
            LoadData<Tab_HunJiangJiBanBase>(DataInstance<Tab_HunJiangJiBanBase>.Instance, "Public/HunJiangJiBanBase.txt");
            LoadData<Tab_HunJiangJiBanLevelUp>(DataInstance<Tab_HunJiangJiBanLevelUp>.Instance, "Public/HunJiangJiBanLevelUp.txt");
            LoadData<Tab_HunJiangJiBanSkill>(DataInstance<Tab_HunJiangJiBanSkill>.Instance, "Public/HunJiangJiBanSkill.txt");
            LoadData<Tab_HunJiangJuHun>(DataInstance<Tab_HunJiangJuHun>.Instance, "Public/HunJiangJuHun.txt");
            LoadData<Tab_HunJiangRongLian>(DataInstance<Tab_HunJiangRongLian>.Instance, "Public/HunJiangRongLian.txt");
            LoadData<Tab_HunJiangShangZhen>(DataInstance<Tab_HunJiangShangZhen>.Instance, "Public/HunJiangShangZhen.txt");
            LoadData<Tab_HunJiangSkillBase>(DataInstance<Tab_HunJiangSkillBase>.Instance, "Public/HunJiangSkillBase.txt");
            LoadData<Tab_HunJiangSkillValue>(DataInstance<Tab_HunJiangSkillValue>.Instance, "Public/HunJiangSkillValue.txt");
            // This is the 32nd pause. 190 Public loads and 320 in total are done.
            yield return new WaitForEndOfFrame();


            // The twentieth Public batch covers loads 321 to 330.
            LoadData<Tab_HunJiangXunBao>(DataInstance<Tab_HunJiangXunBao>.Instance, "Public/HunJiangXunBao.txt");
            // Tab_IapGift, Tab_IapGift2, Tab_IapGiftReward and Tab_IapGiftReward2 are four types
            // with four files. The trailing 2 belongs to both the type and the path on each of its
            // lines.
            LoadData<Tab_IapGift>(DataInstance<Tab_IapGift>.Instance, "Public/IapGift.txt");
            LoadData<Tab_IapGift2>(DataInstance<Tab_IapGift2>.Instance, "Public/IapGift2.txt");
            LoadData<Tab_IapGiftReward>(DataInstance<Tab_IapGiftReward>.Instance, "Public/IapGiftReward.txt");
            LoadData<Tab_IapGiftReward2>(DataInstance<Tab_IapGiftReward2>.Instance, "Public/IapGiftReward2.txt");
            LoadData<Tab_Impact>(DataInstance<Tab_Impact>.Instance, "Public/Impact.txt");
            LoadData<Tab_ItemCompoundBase>(DataInstance<Tab_ItemCompoundBase>.Instance, "Public/ItemCompoundBase.txt");
            LoadData<Tab_ItemCompoundType>(DataInstance<Tab_ItemCompoundType>.Instance, "Public/ItemCompoundType.txt");
            LoadData<Tab_ItemGiftBase>(DataInstance<Tab_ItemGiftBase>.Instance, "Public/ItemGiftBase.txt");
            LoadData<Tab_ItemLocation>(DataInstance<Tab_ItemLocation>.Instance, "Public/ItemLocation.txt");
            // This is the 33rd pause. 200 Public loads and 330 in total are done, just under half
            // of all 673.
            yield return new WaitForEndOfFrame();


            // The 21st Public batch covers loads 331 to 340.
            LoadData<Tab_ItemStepUpBase>(DataInstance<Tab_ItemStepUpBase>.Instance, "Public/ItemStepUpBase.txt");
            LoadData<Tab_JiBanAttrLevelUp>(DataInstance<Tab_JiBanAttrLevelUp>.Instance, "Public/JiBanAttrLevelUp.txt");
            LoadData<Tab_JiBanBase>(DataInstance<Tab_JiBanBase>.Instance, "Public/JiBanBase.txt");
            LoadData<Tab_JieSoulStone>(DataInstance<Tab_JieSoulStone>.Instance, "Public/JieSoulStone.txt");
            // The JieYuan tables fill five calls here. Tab_JieSoulStone sorts just before them by
            // name.
            LoadData<Tab_JieYuanBase>(DataInstance<Tab_JieYuanBase>.Instance, "Public/JieYuanBase.txt");
            LoadData<Tab_JieYuanLevelUp>(DataInstance<Tab_JieYuanLevelUp>.Instance, "Public/JieYuanLevelUp.txt");
            LoadData<Tab_JieYuanSlotResonance>(DataInstance<Tab_JieYuanSlotResonance>.Instance, "Public/JieYuanSlotResonance.txt");
            LoadData<Tab_JieYuanSuit>(DataInstance<Tab_JieYuanSuit>.Instance, "Public/JieYuanSuit.txt");
            LoadData<Tab_JieYuanSuitInfo>(DataInstance<Tab_JieYuanSuitInfo>.Instance, "Public/JieYuanSuitInfo.txt");
            LoadData<Tab_JiLingAttrPercentLevelUp>(DataInstance<Tab_JiLingAttrPercentLevelUp>.Instance, "Public/JiLingAttrPercentLevelUp.txt");
            // This is the 34th pause. 210 Public loads and 340 in total are done, so more than
            // half of all tables have been passed to LoadData.
            yield return new WaitForEndOfFrame();


            // The 22nd Public batch covers loads 341 to 350. Every call here is a JiLing table.
            LoadData<Tab_JiLingDecompose>(DataInstance<Tab_JiLingDecompose>.Instance, "Public/JiLingDecompose.txt");
            LoadData<Tab_JiLingDestinyAddAttr>(DataInstance<Tab_JiLingDestinyAddAttr>.Instance, "Public/JiLingDestinyAddAttr.txt");
            LoadData<Tab_JiLingDestinyLevelUp>(DataInstance<Tab_JiLingDestinyLevelUp>.Instance, "Public/JiLingDestinyLevelUp.txt");
            LoadData<Tab_JiLingJingJie>(DataInstance<Tab_JiLingJingJie>.Instance, "Public/JiLingJingJie.txt");
            LoadData<Tab_JiLingMapBase>(DataInstance<Tab_JiLingMapBase>.Instance, "Public/JiLingMapBase.txt");
            LoadData<Tab_JiLingQiLingBase>(DataInstance<Tab_JiLingQiLingBase>.Instance, "Public/JiLingQiLingBase.txt");
            LoadData<Tab_JiLingQiLingGongMing>(DataInstance<Tab_JiLingQiLingGongMing>.Instance, "Public/JiLingQiLingGongMing.txt");
            LoadData<Tab_JiLingQiLingGongMingAddAttr>(DataInstance<Tab_JiLingQiLingGongMingAddAttr>.Instance, "Public/JiLingQiLingGongMingAddAttr.txt");
            LoadData<Tab_JiLingQiLingLevelUp>(DataInstance<Tab_JiLingQiLingLevelUp>.Instance, "Public/JiLingQiLingLevelUp.txt");
            LoadData<Tab_JiLingTransformationAttr>(DataInstance<Tab_JiLingTransformationAttr>.Instance, "Public/JiLingTransformationAttr.txt");
            // This is the 35th pause. 220 Public loads and 350 in total are done.
            yield return new WaitForEndOfFrame();


            // The 23rd Public batch covers loads 351 to 360.
            LoadData<Tab_JiLingWuHunLevelUp>(DataInstance<Tab_JiLingWuHunLevelUp>.Instance, "Public/JiLingWuHunLevelUp.txt");
            LoadData<Tab_JiLingWuHunNingHun>(DataInstance<Tab_JiLingWuHunNingHun>.Instance, "Public/JiLingWuHunNingHun.txt");
            LoadData<Tab_JiYiBase>(DataInstance<Tab_JiYiBase>.Instance, "Public/JiYiBase.txt");
            LoadData<Tab_JuBaoPenTreasure>(DataInstance<Tab_JuBaoPenTreasure>.Instance, "Public/JuBaoPenTreasure.txt");
            LoadData<Tab_JuHunAttr>(DataInstance<Tab_JuHunAttr>.Instance, "Public/JuHunAttr.txt");
            // Tab_JuhunBoxWeight has a lowercase h, while its neighbours Tab_JuHunAttr and
            // Tab_JuHunLevelUp use JuHun. Each line keeps its own spelling in both the type and
            // the path.
            LoadData<Tab_JuhunBoxWeight>(DataInstance<Tab_JuhunBoxWeight>.Instance, "Public/JuhunBoxWeight.txt");
            LoadData<Tab_JuHunLevelUp>(DataInstance<Tab_JuHunLevelUp>.Instance, "Public/JuHunLevelUp.txt");
            LoadData<Tab_JuLingCSbase>(DataInstance<Tab_JuLingCSbase>.Instance, "Public/JuLingCSbase.txt");
            LoadData<Tab_KaiFuPaiHang>(DataInstance<Tab_KaiFuPaiHang>.Instance, "Public/KaiFuPaiHang.txt");
            LoadData<Tab_KaiFuPaiHangType>(DataInstance<Tab_KaiFuPaiHangType>.Instance, "Public/KaiFuPaiHangType.txt");
            // This is the 36th pause. 230 Public loads and 360 in total are done.
            yield return new WaitForEndOfFrame();


            // Tab_KneadFaceOClothing is the only KneadFace table read from Public/. The Client
            // KneadFace tables have been available since the sixth and seventh Client slots.
            LoadData<Tab_KneadFaceOClothing>(DataInstance<Tab_KneadFaceOClothing>.Instance, "Public/KneadFaceOClothing.txt");
            LoadData<Tab_Ladder>(DataInstance<Tab_Ladder>.Instance, "Public/Ladder.txt");
            LoadData<Tab_LadderHonor>(DataInstance<Tab_LadderHonor>.Instance, "Public/LadderHonor.txt");
            LoadData<Tab_LadderMission>(DataInstance<Tab_LadderMission>.Instance, "Public/LadderMission.txt");
            LoadData<Tab_LevelCompensate>(DataInstance<Tab_LevelCompensate>.Instance, "Public/LevelCompensate.txt");
            // Tab_LevelExp sits among the Level tables and loads in the 24th Public batch.
            LoadData<Tab_LevelExp>(DataInstance<Tab_LevelExp>.Instance, "Public/LevelExp.txt");
            LoadData<Tab_LevelSealAddExpRate>(DataInstance<Tab_LevelSealAddExpRate>.Instance, "Public/LevelSealAddExpRate.txt");
            LoadData<Tab_LevelSealAttr>(DataInstance<Tab_LevelSealAttr>.Instance, "Public/LevelSealAttr.txt");
            LoadData<Tab_LevelSealBase>(DataInstance<Tab_LevelSealBase>.Instance, "Public/LevelSealBase.txt");
            LoadData<Tab_LevelSealCopyScene>(DataInstance<Tab_LevelSealCopyScene>.Instance, "Public/LevelSealCopyScene.txt");
            // This is the 37th pause. 240 Public loads and 370 in total are done.
            yield return new WaitForEndOfFrame();


            // The 25th Public batch covers loads 371 to 380 and includes the LingBao and LingGang
            // groups.
            LoadData<Tab_LimitActivityBroadcast>(DataInstance<Tab_LimitActivityBroadcast>.Instance, "Public/LimitActivityBroadcast.txt");
            LoadData<Tab_LingBaoBase>(DataInstance<Tab_LingBaoBase>.Instance, "Public/LingBaoBase.txt");
            LoadData<Tab_LingBaoLevelUp>(DataInstance<Tab_LingBaoLevelUp>.Instance, "Public/LingBaoLevelUp.txt");
            LoadData<Tab_LingBaoQiLing>(DataInstance<Tab_LingBaoQiLing>.Instance, "Public/LingBaoQiLing.txt");
            LoadData<Tab_LingGangBase>(DataInstance<Tab_LingGangBase>.Instance, "Public/LingGangBase.txt");
            LoadData<Tab_LingGangLingWuLevelUp>(DataInstance<Tab_LingGangLingWuLevelUp>.Instance, "Public/LingGangLingWuLevelUp.txt");
            LoadData<Tab_LingGangSkillBase>(DataInstance<Tab_LingGangSkillBase>.Instance, "Public/LingGangSkillBase.txt");
            LoadData<Tab_LingGangSkillLevelUp>(DataInstance<Tab_LingGangSkillLevelUp>.Instance, "Public/LingGangSkillLevelUp.txt");
            LoadData<Tab_LingGangStepBase>(DataInstance<Tab_LingGangStepBase>.Instance, "Public/LingGangStepBase.txt");
            LoadData<Tab_LingGangXuLing>(DataInstance<Tab_LingGangXuLing>.Instance, "Public/LingGangXuLing.txt");
            // This is the 38th pause. 250 Public loads and 380 in total are done.
            yield return new WaitForEndOfFrame();


            // The 26th Public batch covers loads 381 to 390.
            LoadData<Tab_LotteryMission>(DataInstance<Tab_LotteryMission>.Instance, "Public/LotteryMission.txt");
            LoadData<Tab_LuckyRollDailyMissions>(DataInstance<Tab_LuckyRollDailyMissions>.Instance, "Public/LuckyRollDailyMissions.txt");
            LoadData<Tab_LuckyRollMission>(DataInstance<Tab_LuckyRollMission>.Instance, "Public/LuckyRollMission.txt");
            LoadData<Tab_MaiDianPart>(DataInstance<Tab_MaiDianPart>.Instance, "Public/MaiDianPart.txt");
            LoadData<Tab_MaiDianSuit>(DataInstance<Tab_MaiDianSuit>.Instance, "Public/MaiDianSuit.txt");
            // The Marry tables span this batch and the next one, so they arrive across two
            // consecutive frames.
            LoadData<Tab_MarryActivityMission>(DataInstance<Tab_MarryActivityMission>.Instance, "Public/MarryActivityMission.txt");
            LoadData<Tab_MarryActivityMissionReward>(DataInstance<Tab_MarryActivityMissionReward>.Instance, "Public/MarryActivityMissionReward.txt");
            LoadData<Tab_MarryBaseInfo>(DataInstance<Tab_MarryBaseInfo>.Instance, "Public/MarryBaseInfo.txt");
            LoadData<Tab_MarryGiftInfo>(DataInstance<Tab_MarryGiftInfo>.Instance, "Public/MarryGiftInfo.txt");
            LoadData<Tab_MarrySceneInfo>(DataInstance<Tab_MarrySceneInfo>.Instance, "Public/MarrySceneInfo.txt");
            // This is the 39th pause. 260 Public loads and 390 in total are done.
            yield return new WaitForEndOfFrame();


            // The 27th Public batch covers loads 391 to 400 and finishes the Marry tables.
            LoadData<Tab_MarryShopItem>(DataInstance<Tab_MarryShopItem>.Instance, "Public/MarryShopItem.txt");
            LoadData<Tab_MarryShowItem>(DataInstance<Tab_MarryShowItem>.Instance, "Public/MarryShowItem.txt");
            LoadData<Tab_MarryTitleBase>(DataInstance<Tab_MarryTitleBase>.Instance, "Public/MarryTitleBase.txt");
            LoadData<Tab_MarryWuNvBase>(DataInstance<Tab_MarryWuNvBase>.Instance, "Public/MarryWuNvBase.txt");
            LoadData<Tab_MarryXinWuBase>(DataInstance<Tab_MarryXinWuBase>.Instance, "Public/MarryXinWuBase.txt");
            // Tab_MergeRankReward loads here, long after the Client table Tab_MergeRankShow. The
            // Merge recharge and TouZi tables follow in the same batch.
            LoadData<Tab_MergeRankReward>(DataInstance<Tab_MergeRankReward>.Instance, "Public/MergeRankReward.txt");
            LoadData<Tab_MergeRecharge>(DataInstance<Tab_MergeRecharge>.Instance, "Public/MergeRecharge.txt");
            LoadData<Tab_MergeTouZi>(DataInstance<Tab_MergeTouZi>.Instance, "Public/MergeTouZi.txt");
            LoadData<Tab_MergeTouZiType>(DataInstance<Tab_MergeTouZiType>.Instance, "Public/MergeTouZiType.txt");
            LoadData<Tab_MingGeBase>(DataInstance<Tab_MingGeBase>.Instance, "Public/MingGeBase.txt");
            // This is the 40th pause. 270 Public loads and 400 in total are done.
            yield return new WaitForEndOfFrame();


            // The 28th Public batch covers loads 401 to 410. After Tab_MiniMap, the Mission tables
            // start and run for 22 calls across three batches.
            LoadData<Tab_MiniMap>(DataInstance<Tab_MiniMap>.Instance, "Public/MiniMap.txt");
            LoadData<Tab_MissionBase>(DataInstance<Tab_MissionBase>.Instance, "Public/MissionBase.txt");
            LoadData<Tab_MissionBonus>(DataInstance<Tab_MissionBonus>.Instance, "Public/MissionBonus.txt");
            LoadData<Tab_MissionCollectItem>(DataInstance<Tab_MissionCollectItem>.Instance, "Public/MissionCollectItem.txt");
            LoadData<Tab_MissionCopyScene>(DataInstance<Tab_MissionCopyScene>.Instance, "Public/MissionCopyScene.txt");
            LoadData<Tab_MissionEnterArea>(DataInstance<Tab_MissionEnterArea>.Instance, "Public/MissionEnterArea.txt");
            LoadData<Tab_MissionFailedBase>(DataInstance<Tab_MissionFailedBase>.Instance, "Public/MissionFailedBase.txt");
            LoadData<Tab_MissionFailedCondition>(DataInstance<Tab_MissionFailedCondition>.Instance, "Public/MissionFailedCondition.txt");
            LoadData<Tab_MissionGuide>(DataInstance<Tab_MissionGuide>.Instance, "Public/MissionGuide.txt");
            LoadData<Tab_MissionKillMonster>(DataInstance<Tab_MissionKillMonster>.Instance, "Public/MissionKillMonster.txt");
            // This is the 41st pause. 280 Public loads and 410 in total are done.
            yield return new WaitForEndOfFrame();


            // The 29th Public batch covers loads 411 to 420. Every call here is a Mission table.
            LoadData<Tab_MissionLimit>(DataInstance<Tab_MissionLimit>.Instance, "Public/MissionLimit.txt");
            LoadData<Tab_MissionLootItem>(DataInstance<Tab_MissionLootItem>.Instance, "Public/MissionLootItem.txt");
            LoadData<Tab_MissionPuzzle>(DataInstance<Tab_MissionPuzzle>.Instance, "Public/MissionPuzzle.txt");
            LoadData<Tab_MissionRound>(DataInstance<Tab_MissionRound>.Instance, "Public/MissionRound.txt");
            LoadData<Tab_MissionRoundBonus>(DataInstance<Tab_MissionRoundBonus>.Instance, "Public/MissionRoundBonus.txt");
            LoadData<Tab_MissionRoundCommit>(DataInstance<Tab_MissionRoundCommit>.Instance, "Public/MissionRoundCommit.txt");
            LoadData<Tab_MissionRoundConfig>(DataInstance<Tab_MissionRoundConfig>.Instance, "Public/MissionRoundConfig.txt");
            LoadData<Tab_MissionRoundLevel>(DataInstance<Tab_MissionRoundLevel>.Instance, "Public/MissionRoundLevel.txt");
            LoadData<Tab_MissionSectionReward>(DataInstance<Tab_MissionSectionReward>.Instance, "Public/MissionSectionReward.txt");
            LoadData<Tab_MissionUseItem>(DataInstance<Tab_MissionUseItem>.Instance, "Public/MissionUseItem.txt");
            // This is the 42nd pause. 290 Public loads and 420 in total are done.
            yield return new WaitForEndOfFrame();


            // The 30th Public batch covers loads 421 to 430.
            LoadData<Tab_MondayLuckDrawBase>(DataInstance<Tab_MondayLuckDrawBase>.Instance, "Public/MondayLuckDrawBase.txt");
            LoadData<Tab_MondayLuckDrawItem>(DataInstance<Tab_MondayLuckDrawItem>.Instance, "Public/MondayLuckDrawItem.txt");
            LoadData<Tab_MondayLuckDrawMissions>(DataInstance<Tab_MondayLuckDrawMissions>.Instance, "Public/MondayLuckDrawMissions.txt");
            LoadData<Tab_MopUpBase>(DataInstance<Tab_MopUpBase>.Instance, "Public/MopUpBase.txt");
            LoadData<Tab_NpcDialog>(DataInstance<Tab_NpcDialog>.Instance, "Public/NpcDialog.txt");
            LoadData<Tab_OccupationBase>(DataInstance<Tab_OccupationBase>.Instance, "Public/OccupationBase.txt");
            LoadData<Tab_OfflineReward>(DataInstance<Tab_OfflineReward>.Instance, "Public/OfflineReward.txt");
            // The OldGod tables start here and continue into the next batch, which splits them
            // across two frames.
            LoadData<Tab_OldGodDiamondBase>(DataInstance<Tab_OldGodDiamondBase>.Instance, "Public/OldGodDiamondBase.txt");
            LoadData<Tab_OldGodDiamondLevelUp>(DataInstance<Tab_OldGodDiamondLevelUp>.Instance, "Public/OldGodDiamondLevelUp.txt");
            LoadData<Tab_OldGodItemBase>(DataInstance<Tab_OldGodItemBase>.Instance, "Public/OldGodItemBase.txt");
            // This is the 43rd pause. 300 Public loads and 430 in total are done.
            yield return new WaitForEndOfFrame();


            // The 31st Public batch covers loads 431 to 440 and finishes the OldGod tables.
            LoadData<Tab_OldGodItemLevelUp>(DataInstance<Tab_OldGodItemLevelUp>.Instance, "Public/OldGodItemLevelUp.txt");
            LoadData<Tab_OldGodSuitAttr>(DataInstance<Tab_OldGodSuitAttr>.Instance, "Public/OldGodSuitAttr.txt");
            LoadData<Tab_OldGodSuitBase>(DataInstance<Tab_OldGodSuitBase>.Instance, "Public/OldGodSuitBase.txt");
            LoadData<Tab_OldGodUnitBase>(DataInstance<Tab_OldGodUnitBase>.Instance, "Public/OldGodUnitBase.txt");
            LoadData<Tab_OperationActivityGift>(DataInstance<Tab_OperationActivityGift>.Instance, "Public/OperationActivityGift.txt");
            LoadData<Tab_OperationActivityList>(DataInstance<Tab_OperationActivityList>.Instance, "Public/OperationActivityList.txt");
            LoadData<Tab_OppoReward>(DataInstance<Tab_OppoReward>.Instance, "Public/OppoReward.txt");
            LoadData<Tab_PackageUnlock>(DataInstance<Tab_PackageUnlock>.Instance, "Public/PackageUnlock.txt");
            LoadData<Tab_ParamCollectionPublic>(DataInstance<Tab_ParamCollectionPublic>.Instance, "Public/ParamCollectionPublic.txt");
            LoadData<Tab_PassiveSkillBase>(DataInstance<Tab_PassiveSkillBase>.Instance, "Public/PassiveSkillBase.txt");
            // This is the 44th pause. 310 Public loads and 440 in total are done.
            yield return new WaitForEndOfFrame();


            // The 32nd Public batch covers loads 441 to 450.
            LoadData<Tab_PeiShiCompoundBase>(DataInstance<Tab_PeiShiCompoundBase>.Instance, "Public/PeiShiCompoundBase.txt");
            LoadData<Tab_PeiShiCompoundType>(DataInstance<Tab_PeiShiCompoundType>.Instance, "Public/PeiShiCompoundType.txt");
            LoadData<Tab_PetBase>(DataInstance<Tab_PetBase>.Instance, "Public/PetBase.txt");
            LoadData<Tab_PetBattleSkill>(DataInstance<Tab_PetBattleSkill>.Instance, "Public/PetBattleSkill.txt");
            LoadData<Tab_PetMount>(DataInstance<Tab_PetMount>.Instance, "Public/PetMount.txt");
            LoadData<Tab_PetSoulStone>(DataInstance<Tab_PetSoulStone>.Instance, "Public/PetSoulStone.txt");
            // Tab_PlayerLevelAttr loads in the same slot as the PlayerSkin tables.
            // Tab_PlayerSkinPart is cut off into the next batch by the ten-call limit.
            LoadData<Tab_PlayerLevelAttr>(DataInstance<Tab_PlayerLevelAttr>.Instance, "Public/PlayerLevelAttr.txt");
            LoadData<Tab_PlayerSkinBase>(DataInstance<Tab_PlayerSkinBase>.Instance, "Public/PlayerSkinBase.txt");
            LoadData<Tab_PlayerSkinColor>(DataInstance<Tab_PlayerSkinColor>.Instance, "Public/PlayerSkinColor.txt");
            LoadData<Tab_PlayerSkinLevelUp>(DataInstance<Tab_PlayerSkinLevelUp>.Instance, "Public/PlayerSkinLevelUp.txt");
            // This is the 45th pause. 320 Public loads and 450 in total are done.
            yield return new WaitForEndOfFrame();


            // The 33rd Public batch covers loads 451 to 460.
            LoadData<Tab_PlayerSkinPart>(DataInstance<Tab_PlayerSkinPart>.Instance, "Public/PlayerSkinPart.txt");
            LoadData<Tab_PoseBase>(DataInstance<Tab_PoseBase>.Instance, "Public/PoseBase.txt");
            LoadData<Tab_ProgressBase>(DataInstance<Tab_ProgressBase>.Instance, "Public/ProgressBase.txt");
            LoadData<Tab_PugongCut>(DataInstance<Tab_PugongCut>.Instance, "Public/PugongCut.txt");
            LoadData<Tab_PurchaseAndRestitut>(DataInstance<Tab_PurchaseAndRestitut>.Instance, "Public/PurchaseAndRestitut.txt");
            // The two Dorvera tables break the name order. They sit between
            // Tab_PurchaseAndRestitut and Tab_QQDaTingReward, so they load in this slot rather
            // than with the other D tables. Moving them would change only which frame they arrive
            // in.
            LoadData<Tab_DorveraKunDuoBaoBase>(DataInstance<Tab_DorveraKunDuoBaoBase>.Instance, "Public/DorveraKunDuoBaoBase.txt");
            LoadData<Tab_DorveraKunDuoBaoGetIntegral>(DataInstance<Tab_DorveraKunDuoBaoGetIntegral>.Instance, "Public/DorveraKunDuoBaoGetIntegral.txt");
            LoadData<Tab_QQDaTingReward>(DataInstance<Tab_QQDaTingReward>.Instance, "Public/QQDaTingReward.txt");
            // Tab_QQDaWanKaReward is the Public table that shares its prefix with the Client
            // tables Tab_QQDaWanKa and Tab_QQDaWanKaPrivilege.
            LoadData<Tab_QQDaWanKaReward>(DataInstance<Tab_QQDaWanKaReward>.Instance, "Public/QQDaWanKaReward.txt");
            LoadData<Tab_QuickChangeEquip>(DataInstance<Tab_QuickChangeEquip>.Instance, "Public/QuickChangeEquip.txt");
            // This is the 46th pause. 330 Public loads and 460 in total are done.
            yield return new WaitForEndOfFrame();


            // The 34th Public batch covers loads 461 to 470.
            LoadData<Tab_RankBase>(DataInstance<Tab_RankBase>.Instance, "Public/RankBase.txt");
            LoadData<Tab_RankBonus>(DataInstance<Tab_RankBonus>.Instance, "Public/RankBonus.txt");
            LoadData<Tab_RealmPracticeBase>(DataInstance<Tab_RealmPracticeBase>.Instance, "Public/RealmPracticeBase.txt");
            LoadData<Tab_RealmPracticeLevelUp>(DataInstance<Tab_RealmPracticeLevelUp>.Instance, "Public/RealmPracticeLevelUp.txt");
            LoadData<Tab_RebateRule>(DataInstance<Tab_RebateRule>.Instance, "Public/RebateRule.txt");
            LoadData<Tab_RechargeAndConsumeBase>(DataInstance<Tab_RechargeAndConsumeBase>.Instance, "Public/RechargeAndConsumeBase.txt");
            LoadData<Tab_RechargeGift>(DataInstance<Tab_RechargeGift>.Instance, "Public/RechargeGift.txt");
            LoadData<Tab_RechargeNew>(DataInstance<Tab_RechargeNew>.Instance, "Public/RechargeNew.txt");
            LoadData<Tab_Relation>(DataInstance<Tab_Relation>.Instance, "Public/Relation.txt");
            LoadData<Tab_RevivePrice>(DataInstance<Tab_RevivePrice>.Instance, "Public/RevivePrice.txt");
            // This is the 47th pause. 340 Public loads and 470 in total are done.
            yield return new WaitForEndOfFrame();


            // The 35th Public batch covers loads 471 to 480.
            LoadData<Tab_RewardSurvey>(DataInstance<Tab_RewardSurvey>.Instance, "Public/RewardSurvey.txt");
            LoadData<Tab_RewardSurveyConfig>(DataInstance<Tab_RewardSurveyConfig>.Instance, "Public/RewardSurveyConfig.txt");
            LoadData<Tab_RMB>(DataInstance<Tab_RMB>.Instance, "Public/RMB.txt");
            LoadData<Tab_RMBAttribute>(DataInstance<Tab_RMBAttribute>.Instance, "Public/RMBAttribute.txt");
            // Tab_RobotBase loads here from Public/. The Client tables Tab_Robot and
            // Tab_RobotAppearance came 39 pauses earlier.
            LoadData<Tab_RobotBase>(DataInstance<Tab_RobotBase>.Instance, "Public/RobotBase.txt");
            LoadData<Tab_RoleBaseAttr>(DataInstance<Tab_RoleBaseAttr>.Instance, "Public/RoleBaseAttr.txt");
            LoadData<Tab_RongYaoCollectionAwake>(DataInstance<Tab_RongYaoCollectionAwake>.Instance, "Public/RongYaoCollectionAwake.txt");
            LoadData<Tab_RongYaoCollectionUpdate>(DataInstance<Tab_RongYaoCollectionUpdate>.Instance, "Public/RongYaoCollectionUpdate.txt");
            LoadData<Tab_RongYaoSuit>(DataInstance<Tab_RongYaoSuit>.Instance, "Public/RongYaoSuit.txt");
            LoadData<Tab_RuneAttr>(DataInstance<Tab_RuneAttr>.Instance, "Public/RuneAttr.txt");
            // This is the 48th pause. 350 Public loads and 480 in total are done.
            yield return new WaitForEndOfFrame();


            // The 36th Public batch covers loads 481 to 490.
            LoadData<Tab_RuneBoxWeight>(DataInstance<Tab_RuneBoxWeight>.Instance, "Public/RuneBoxWeight.txt");
            LoadData<Tab_RuneJieExp>(DataInstance<Tab_RuneJieExp>.Instance, "Public/RuneJieExp.txt");
            LoadData<Tab_RuneLevelExp>(DataInstance<Tab_RuneLevelExp>.Instance, "Public/RuneLevelExp.txt");
            LoadData<Tab_RunesTreasureBase>(DataInstance<Tab_RunesTreasureBase>.Instance, "Public/RunesTreasureBase.txt");
            LoadData<Tab_SceneClass>(DataInstance<Tab_SceneClass>.Instance, "Public/SceneClass.txt");
            LoadData<Tab_SceneGroupPoint>(DataInstance<Tab_SceneGroupPoint>.Instance, "Public/SceneGroupPoint.txt");
            LoadData<Tab_SceneMirror>(DataInstance<Tab_SceneMirror>.Instance, "Public/SceneMirror.txt");
            LoadData<Tab_SceneNpc>(DataInstance<Tab_SceneNpc>.Instance, "Public/SceneNpc.txt");
            LoadData<Tab_ServerLevelExpExtra>(DataInstance<Tab_ServerLevelExpExtra>.Instance, "Public/ServerLevelExpExtra.txt");
            LoadData<Tab_SevenStartBase>(DataInstance<Tab_SevenStartBase>.Instance, "Public/SevenStartBase.txt");
            // This is the 49th pause. 360 Public loads and 490 in total are done.
            yield return new WaitForEndOfFrame();


            // The 37th Public batch covers loads 491 to 500 and is mostly ShengLing tables.
            LoadData<Tab_SevenStartBaseLevelUp>(DataInstance<Tab_SevenStartBaseLevelUp>.Instance, "Public/SevenStartBaseLevelUp.txt");
            LoadData<Tab_ShengLingBase>(DataInstance<Tab_ShengLingBase>.Instance, "Public/ShengLingBase.txt");
            LoadData<Tab_ShengLingCopyScene>(DataInstance<Tab_ShengLingCopyScene>.Instance, "Public/ShengLingCopyScene.txt");
            LoadData<Tab_ShengLingCopySceneLimit>(DataInstance<Tab_ShengLingCopySceneLimit>.Instance, "Public/ShengLingCopySceneLimit.txt");
            LoadData<Tab_ShengLingCopySceneType>(DataInstance<Tab_ShengLingCopySceneType>.Instance, "Public/ShengLingCopySceneType.txt");
            LoadData<Tab_ShengLingLevelUp>(DataInstance<Tab_ShengLingLevelUp>.Instance, "Public/ShengLingLevelUp.txt");
            LoadData<Tab_ShengLingSkill>(DataInstance<Tab_ShengLingSkill>.Instance, "Public/ShengLingSkill.txt");
            LoadData<Tab_ShenMoJiangYuBuyTimesCost>(DataInstance<Tab_ShenMoJiangYuBuyTimesCost>.Instance, "Public/ShenMoJiangYuBuyTimesCost.txt");
            LoadData<Tab_ShenQiRenZhuClass>(DataInstance<Tab_ShenQiRenZhuClass>.Instance, "Public/ShenQiRenZhuClass.txt");
            LoadData<Tab_ShenQiRenZhuType>(DataInstance<Tab_ShenQiRenZhuType>.Instance, "Public/ShenQiRenZhuType.txt");
            // This is the 50th pause. 370 Public loads and 500 in total are done, leaving 173.
            yield return new WaitForEndOfFrame();


            // The 38th Public batch covers loads 501 to 510.
            LoadData<Tab_ShenShiBase>(DataInstance<Tab_ShenShiBase>.Instance, "Public/ShenShiBase.txt");
            LoadData<Tab_ShenShiMaxLevel>(DataInstance<Tab_ShenShiMaxLevel>.Instance, "Public/ShenShiMaxLevel.txt");
            LoadData<Tab_ShenShouBase>(DataInstance<Tab_ShenShouBase>.Instance, "Public/ShenShouBase.txt");
            LoadData<Tab_ShenShouEquipBase>(DataInstance<Tab_ShenShouEquipBase>.Instance, "Public/ShenShouEquipBase.txt");
            LoadData<Tab_ShenShouEquipLevelUp>(DataInstance<Tab_ShenShouEquipLevelUp>.Instance, "Public/ShenShouEquipLevelUp.txt");
            LoadData<Tab_ShenShouSkill>(DataInstance<Tab_ShenShouSkill>.Instance, "Public/ShenShouSkill.txt");
            LoadData<Tab_ShenWangLiLian>(DataInstance<Tab_ShenWangLiLian>.Instance, "Public/ShenWangLiLian.txt");
            LoadData<Tab_ShenWangZhanJiaBase>(DataInstance<Tab_ShenWangZhanJiaBase>.Instance, "Public/ShenWangZhanJiaBase.txt");
            // Tab_ShenWangZhanJiaCsBase and Tab_ShenWangZhanJiaCsReward use Cs. The
            // ShenWangZhanJia group continues through most of the next batch.
            LoadData<Tab_ShenWangZhanJiaCsBase>(DataInstance<Tab_ShenWangZhanJiaCsBase>.Instance, "Public/ShenWangZhanJiaCsBase.txt");
            LoadData<Tab_ShenWangZhanJiaCsReward>(DataInstance<Tab_ShenWangZhanJiaCsReward>.Instance, "Public/ShenWangZhanJiaCsReward.txt");
            // This is the 51st pause. 380 Public loads and 510 in total are done.
            yield return new WaitForEndOfFrame();


            // The 39th Public batch covers loads 511 to 520.
            LoadData<Tab_ShenWangZhanJiaCsShop>(DataInstance<Tab_ShenWangZhanJiaCsShop>.Instance, "Public/ShenWangZhanJiaCsShop.txt");
            LoadData<Tab_ShenWangZhanJiaEquip>(DataInstance<Tab_ShenWangZhanJiaEquip>.Instance, "Public/ShenWangZhanJiaEquip.txt");
            LoadData<Tab_ShenWangZhanJiaLegendAttr>(DataInstance<Tab_ShenWangZhanJiaLegendAttr>.Instance, "Public/ShenWangZhanJiaLegendAttr.txt");
            LoadData<Tab_ShenWangZhanJiaMakeLevelUp>(DataInstance<Tab_ShenWangZhanJiaMakeLevelUp>.Instance, "Public/ShenWangZhanJiaMakeLevelUp.txt");
            LoadData<Tab_ShenWangZhanJiaPaintingMiss>(DataInstance<Tab_ShenWangZhanJiaPaintingMiss>.Instance, "Public/ShenWangZhanJiaPaintingMiss.txt");
            LoadData<Tab_ShenWangZhanJiaPaintingPay>(DataInstance<Tab_ShenWangZhanJiaPaintingPay>.Instance, "Public/ShenWangZhanJiaPaintingPay.txt");
            LoadData<Tab_ShenWangZhanJiaPaintingReward>(DataInstance<Tab_ShenWangZhanJiaPaintingReward>.Instance, "Public/ShenWangZhanJiaPaintingReward.txt");
            LoadData<Tab_ShenWangZhanJiaPracticeLevelUp>(DataInstance<Tab_ShenWangZhanJiaPracticeLevelUp>.Instance, "Public/ShenWangZhanJiaPracticeLevelUp.txt");
            // Tab_ShenYuFengHaoBase and Tab_ShenYuPointAddition share their prefix with the Client
            // table Tab_ShenYuRankBase.
            LoadData<Tab_ShenYuFengHaoBase>(DataInstance<Tab_ShenYuFengHaoBase>.Instance, "Public/ShenYuFengHaoBase.txt");
            LoadData<Tab_ShenYuPointAddition>(DataInstance<Tab_ShenYuPointAddition>.Instance, "Public/ShenYuPointAddition.txt");
            // This is the 52nd pause. 390 Public loads and 520 in total are done.
            yield return new WaitForEndOfFrame();


            // The 40th Public batch covers loads 521 to 530.
            LoadData<Tab_ShenZhiJingBase>(DataInstance<Tab_ShenZhiJingBase>.Instance, "Public/ShenZhiJingBase.txt");
            LoadData<Tab_ShenZhiJingItemLevelUp>(DataInstance<Tab_ShenZhiJingItemLevelUp>.Instance, "Public/ShenZhiJingItemLevelUp.txt");
            LoadData<Tab_ShenZhuangLevelUp>(DataInstance<Tab_ShenZhuangLevelUp>.Instance, "Public/ShenZhuangLevelUp.txt");
            LoadData<Tab_ShiLianBoss>(DataInstance<Tab_ShiLianBoss>.Instance, "Public/ShiLianBoss.txt");
            // Tab_ShopItem and Tab_ShopType load here. The Client table Tab_ShopClass has been
            // available since the tenth Client slot.
            LoadData<Tab_ShopItem>(DataInstance<Tab_ShopItem>.Instance, "Public/ShopItem.txt");
            LoadData<Tab_ShopType>(DataInstance<Tab_ShopType>.Instance, "Public/ShopType.txt");
            LoadData<Tab_ShouHuangXiLevelUp>(DataInstance<Tab_ShouHuangXiLevelUp>.Instance, "Public/ShouHuangXiLevelUp.txt");
            LoadData<Tab_ShouHuangXiSkill>(DataInstance<Tab_ShouHuangXiSkill>.Instance, "Public/ShouHuangXiSkill.txt");
            LoadData<Tab_ShouHuBase>(DataInstance<Tab_ShouHuBase>.Instance, "Public/ShouHuBase.txt");
            LoadData<Tab_SignInReward>(DataInstance<Tab_SignInReward>.Instance, "Public/SignInReward.txt");
            // This is the 53rd pause. 400 Public loads and 530 in total are done.
            yield return new WaitForEndOfFrame();


            // The 41st Public batch covers loads 531 to 540. The Skill tables fill most of it;
            // Tab_SkillCamAnim and Tab_SkillDemonstration came from Client/.
            LoadData<Tab_SignTotalReward>(DataInstance<Tab_SignTotalReward>.Instance, "Public/SignTotalReward.txt");
            LoadData<Tab_SkillAddValue>(DataInstance<Tab_SkillAddValue>.Instance, "Public/SkillAddValue.txt");
            LoadData<Tab_SkillBase>(DataInstance<Tab_SkillBase>.Instance, "Public/SkillBase.txt");
            LoadData<Tab_SkillCalculate>(DataInstance<Tab_SkillCalculate>.Instance, "Public/SkillCalculate.txt");
            LoadData<Tab_SkillDelay>(DataInstance<Tab_SkillDelay>.Instance, "Public/SkillDelay.txt");
            LoadData<Tab_SkillEx>(DataInstance<Tab_SkillEx>.Instance, "Public/SkillEx.txt");
            LoadData<Tab_SkillLevel>(DataInstance<Tab_SkillLevel>.Instance, "Public/SkillLevel.txt");
            LoadData<Tab_SkillList>(DataInstance<Tab_SkillList>.Instance, "Public/SkillList.txt");
            LoadData<Tab_SkillSkinBase>(DataInstance<Tab_SkillSkinBase>.Instance, "Public/SkillSkinBase.txt");
            LoadData<Tab_SoulPowerBase>(DataInstance<Tab_SoulPowerBase>.Instance, "Public/SoulPowerBase.txt");
            // This is the 54th pause. 410 Public loads and 540 in total are done.
            yield return new WaitForEndOfFrame();


            // The 42nd Public batch covers loads 541 to 550.
            LoadData<Tab_SoulPowerDecompose>(DataInstance<Tab_SoulPowerDecompose>.Instance, "Public/SoulPowerDecompose.txt");
            LoadData<Tab_SoulPowerJieUp>(DataInstance<Tab_SoulPowerJieUp>.Instance, "Public/SoulPowerJieUp.txt");
            LoadData<Tab_SoulPowerLevelUp>(DataInstance<Tab_SoulPowerLevelUp>.Instance, "Public/SoulPowerLevelUp.txt");
            LoadData<Tab_SpokesmanReward>(DataInstance<Tab_SpokesmanReward>.Instance, "Public/SpokesmanReward.txt");
            LoadData<Tab_StarAttribute>(DataInstance<Tab_StarAttribute>.Instance, "Public/StarAttribute.txt");
            LoadData<Tab_StarCraftFight>(DataInstance<Tab_StarCraftFight>.Instance, "Public/StarCraftFight.txt");
            LoadData<Tab_StarCraftMap>(DataInstance<Tab_StarCraftMap>.Instance, "Public/StarCraftMap.txt");
            LoadData<Tab_StarCraftSet>(DataInstance<Tab_StarCraftSet>.Instance, "Public/StarCraftSet.txt");
            LoadData<Tab_StarCraftTicket>(DataInstance<Tab_StarCraftTicket>.Instance, "Public/StarCraftTicket.txt");
            LoadData<Tab_StarmapBase>(DataInstance<Tab_StarmapBase>.Instance, "Public/StarmapBase.txt");
            // This is the 55th pause. 420 Public loads and 550 in total are done.
            yield return new WaitForEndOfFrame();


            // The 43rd Public batch covers loads 551 to 560. Its last call, Tab_SYHBonusByStage,
            // is the first Public SYH table.
            LoadData<Tab_StarmapRandom>(DataInstance<Tab_StarmapRandom>.Instance, "Public/StarmapRandom.txt");
            LoadData<Tab_StarmapSection>(DataInstance<Tab_StarmapSection>.Instance, "Public/StarmapSection.txt");
            LoadData<Tab_StarSoulLevel>(DataInstance<Tab_StarSoulLevel>.Instance, "Public/StarSoulLevel.txt");
            LoadData<Tab_StarSoulSkill>(DataInstance<Tab_StarSoulSkill>.Instance, "Public/StarSoulSkill.txt");
            LoadData<Tab_StarSoulUnitBase>(DataInstance<Tab_StarSoulUnitBase>.Instance, "Public/StarSoulUnitBase.txt");
            LoadData<Tab_StarSoulUnitLevel>(DataInstance<Tab_StarSoulUnitLevel>.Instance, "Public/StarSoulUnitLevel.txt");
            LoadData<Tab_StarWishItem>(DataInstance<Tab_StarWishItem>.Instance, "Public/StarWishItem.txt");
            LoadData<Tab_StrengthenBase>(DataInstance<Tab_StrengthenBase>.Instance, "Public/StrengthenBase.txt");
            LoadData<Tab_StrengthenSubClass>(DataInstance<Tab_StrengthenSubClass>.Instance, "Public/StrengthenSubClass.txt");
            LoadData<Tab_SYHBonusByStage>(DataInstance<Tab_SYHBonusByStage>.Instance, "Public/SYHBonusByStage.txt");
            // This is the 56th pause. 430 Public loads and 560 in total are done.
            yield return new WaitForEndOfFrame();


            // The 44th Public batch covers loads 561 to 570. The SYH tables continue through the
            // next two full batches and most of the one after.
            LoadData<Tab_SYHCangBaoHuiAward>(DataInstance<Tab_SYHCangBaoHuiAward>.Instance, "Public/SYHCangBaoHuiAward.txt");
            LoadData<Tab_SYHCangBaoMission>(DataInstance<Tab_SYHCangBaoMission>.Instance, "Public/SYHCangBaoMission.txt");
            LoadData<Tab_SYHFestivalActivityList>(DataInstance<Tab_SYHFestivalActivityList>.Instance, "Public/SYHFestivalActivityList.txt");
            LoadData<Tab_SYHFestivalCarnivalMission>(DataInstance<Tab_SYHFestivalCarnivalMission>.Instance, "Public/SYHFestivalCarnivalMission.txt");
            LoadData<Tab_SYHFestivalCarnivalReward>(DataInstance<Tab_SYHFestivalCarnivalReward>.Instance, "Public/SYHFestivalCarnivalReward.txt");
            LoadData<Tab_SYHFestivalMonster>(DataInstance<Tab_SYHFestivalMonster>.Instance, "Public/SYHFestivalMonster.txt");
            LoadData<Tab_SYHJianBaoGe>(DataInstance<Tab_SYHJianBaoGe>.Instance, "Public/SYHJianBaoGe.txt");
            LoadData<Tab_SYHJingXiXianGouBase>(DataInstance<Tab_SYHJingXiXianGouBase>.Instance, "Public/SYHJingXiXianGouBase.txt");
            LoadData<Tab_SYHJuBaoFuDaiBase>(DataInstance<Tab_SYHJuBaoFuDaiBase>.Instance, "Public/SYHJuBaoFuDaiBase.txt");
            LoadData<Tab_SYHJuBaoFuDaiItem>(DataInstance<Tab_SYHJuBaoFuDaiItem>.Instance, "Public/SYHJuBaoFuDaiItem.txt");
            // This is the 57th pause. 440 Public loads and 570 in total are done.
            yield return new WaitForEndOfFrame();


            // The 45th Public batch covers loads 571 to 580. All ten calls are SYH tables.
            LoadData<Tab_SYHJuBaoFuDaiReward>(DataInstance<Tab_SYHJuBaoFuDaiReward>.Instance, "Public/SYHJuBaoFuDaiReward.txt");
            LoadData<Tab_SYHJuBaoPen>(DataInstance<Tab_SYHJuBaoPen>.Instance, "Public/SYHJuBaoPen.txt");
            LoadData<Tab_SYHJuBaoPenPrize>(DataInstance<Tab_SYHJuBaoPenPrize>.Instance, "Public/SYHJuBaoPenPrize.txt");
            LoadData<Tab_SYHJuBaoPenRanking>(DataInstance<Tab_SYHJuBaoPenRanking>.Instance, "Public/SYHJuBaoPenRanking.txt");
            LoadData<Tab_SYHJuBaoPenReward>(DataInstance<Tab_SYHJuBaoPenReward>.Instance, "Public/SYHJuBaoPenReward.txt");
            LoadData<Tab_SYHNiuDanJi>(DataInstance<Tab_SYHNiuDanJi>.Instance, "Public/SYHNiuDanJi.txt");
            LoadData<Tab_SYHQiYuanBaoGe>(DataInstance<Tab_SYHQiYuanBaoGe>.Instance, "Public/SYHQiYuanBaoGe.txt");
            LoadData<Tab_SYHRechargeAndConsumeReward>(DataInstance<Tab_SYHRechargeAndConsumeReward>.Instance, "Public/SYHRechargeAndConsumeReward.txt");
            LoadData<Tab_SYHTianXingBaoGe>(DataInstance<Tab_SYHTianXingBaoGe>.Instance, "Public/SYHTianXingBaoGe.txt");
            LoadData<Tab_SYHXianShiBox>(DataInstance<Tab_SYHXianShiBox>.Instance, "Public/SYHXianShiBox.txt");
            // This is the 58th pause. 450 Public loads and 580 in total are done.
            yield return new WaitForEndOfFrame();


            // The 46th Public batch covers loads 581 to 590 and ends the SYH tables before
            // Tab_TaiGuRelicBase.
            LoadData<Tab_SYHXianShiQiangGou>(DataInstance<Tab_SYHXianShiQiangGou>.Instance, "Public/SYHXianShiQiangGou.txt");
            LoadData<Tab_SYHXianYuMission>(DataInstance<Tab_SYHXianYuMission>.Instance, "Public/SYHXianYuMission.txt");
            LoadData<Tab_SYHXianYuQmlh>(DataInstance<Tab_SYHXianYuQmlh>.Instance, "Public/SYHXianYuQmlh.txt");
            LoadData<Tab_SYHXianYuShengHuiAward>(DataInstance<Tab_SYHXianYuShengHuiAward>.Instance, "Public/SYHXianYuShengHuiAward.txt");
            LoadData<Tab_SYHXianYuShengHuiBase>(DataInstance<Tab_SYHXianYuShengHuiBase>.Instance, "Public/SYHXianYuShengHuiBase.txt");
            LoadData<Tab_SYHYuanBaoInvest>(DataInstance<Tab_SYHYuanBaoInvest>.Instance, "Public/SYHYuanBaoInvest.txt");
            LoadData<Tab_SYHYuanBaoInvestType>(DataInstance<Tab_SYHYuanBaoInvestType>.Instance, "Public/SYHYuanBaoInvestType.txt");
            LoadData<Tab_SYHZaDanPingGuo>(DataInstance<Tab_SYHZaDanPingGuo>.Instance, "Public/SYHZaDanPingGuo.txt");
            LoadData<Tab_SYHZaDanPingGuoNumReward>(DataInstance<Tab_SYHZaDanPingGuoNumReward>.Instance, "Public/SYHZaDanPingGuoNumReward.txt");
            LoadData<Tab_TaiGuRelicBase>(DataInstance<Tab_TaiGuRelicBase>.Instance, "Public/TaiGuRelicBase.txt");
            // This is the 59th pause. 460 Public loads and 590 in total are done.
            yield return new WaitForEndOfFrame();


            // The 47th Public batch covers loads 591 to 600.
            LoadData<Tab_TaiGuRelicShopItem>(DataInstance<Tab_TaiGuRelicShopItem>.Instance, "Public/TaiGuRelicShopItem.txt");
            LoadData<Tab_TaoZhuangAttr>(DataInstance<Tab_TaoZhuangAttr>.Instance, "Public/TaoZhuangAttr.txt");
            LoadData<Tab_TaoZhuangBase>(DataInstance<Tab_TaoZhuangBase>.Instance, "Public/TaoZhuangBase.txt");
            LoadData<Tab_TeamPlatform>(DataInstance<Tab_TeamPlatform>.Instance, "Public/TeamPlatform.txt");
            LoadData<Tab_TeamShip>(DataInstance<Tab_TeamShip>.Instance, "Public/TeamShip.txt");
            // Tab_teQuanEnum and Tab_teQuanGain start with a lowercase t. Ignoring case, they sort
            // between TeamShip and TheInherit, which is where they sit. Their literals must keep
            // that lowercase letter.
            LoadData<Tab_teQuanEnum>(DataInstance<Tab_teQuanEnum>.Instance, "Public/teQuanEnum.txt");
            LoadData<Tab_teQuanGain>(DataInstance<Tab_teQuanGain>.Instance, "Public/teQuanGain.txt");
            LoadData<Tab_TheInherit>(DataInstance<Tab_TheInherit>.Instance, "Public/TheInherit.txt");
            LoadData<Tab_TianCiHongFuBase>(DataInstance<Tab_TianCiHongFuBase>.Instance, "Public/TianCiHongFuBase.txt");
            LoadData<Tab_TianCiHongFuReward>(DataInstance<Tab_TianCiHongFuReward>.Instance, "Public/TianCiHongFuReward.txt");
            // This is the 60th pause. 470 Public loads and 600 in total are done.
            yield return new WaitForEndOfFrame();


            // The 48th Public batch covers loads 601 to 610.
            LoadData<Tab_TianDaoShengYuan>(DataInstance<Tab_TianDaoShengYuan>.Instance, "Public/TianDaoShengYuan.txt");
            LoadData<Tab_TianDaoShengYuanReward>(DataInstance<Tab_TianDaoShengYuanReward>.Instance, "Public/TianDaoShengYuanReward.txt");
            LoadData<Tab_TianFuBase>(DataInstance<Tab_TianFuBase>.Instance, "Public/TianFuBase.txt");
            LoadData<Tab_TianJiBaoGe>(DataInstance<Tab_TianJiBaoGe>.Instance, "Public/TianJiBaoGe.txt");
            LoadData<Tab_TiKuanJiAward>(DataInstance<Tab_TiKuanJiAward>.Instance, "Public/TiKuanJiAward.txt");
            LoadData<Tab_TimeLimitBag>(DataInstance<Tab_TimeLimitBag>.Instance, "Public/TimeLimitBag.txt");
            LoadData<Tab_TimingBox>(DataInstance<Tab_TimingBox>.Instance, "Public/TimingBox.txt");
            LoadData<Tab_TitleBase>(DataInstance<Tab_TitleBase>.Instance, "Public/TitleBase.txt");
            LoadData<Tab_TitleClass>(DataInstance<Tab_TitleClass>.Instance, "Public/TitleClass.txt");
            LoadData<Tab_Treasure>(DataInstance<Tab_Treasure>.Instance, "Public/Treasure.txt");
            // This is the 61st pause. 480 Public loads and 610 in total are done.
            yield return new WaitForEndOfFrame();


            // The 49th Public batch covers loads 611 to 620.
            LoadData<Tab_TreasureHuntMissions>(DataInstance<Tab_TreasureHuntMissions>.Instance, "Public/TreasureHuntMissions.txt");
            LoadData<Tab_TreasureHuntShopItem>(DataInstance<Tab_TreasureHuntShopItem>.Instance, "Public/TreasureHuntShopItem.txt");
            LoadData<Tab_TreasureShow>(DataInstance<Tab_TreasureShow>.Instance, "Public/TreasureShow.txt");
            LoadData<Tab_Vehicle>(DataInstance<Tab_Vehicle>.Instance, "Public/Vehicle.txt");
            // The Vip and VIP names mix their capitals, for example Tab_VipHaoLi next to
            // Tab_VIPInvestReward. The type and the path on each line must use the same form.
            LoadData<Tab_VipDayGift>(DataInstance<Tab_VipDayGift>.Instance, "Public/VipDayGift.txt");
            LoadData<Tab_VipEnjoyGift>(DataInstance<Tab_VipEnjoyGift>.Instance, "Public/VipEnjoyGift.txt");
            LoadData<Tab_VipHaoLi>(DataInstance<Tab_VipHaoLi>.Instance, "Public/VipHaoLi.txt");
            LoadData<Tab_VIPInvestReward>(DataInstance<Tab_VIPInvestReward>.Instance, "Public/VIPInvestReward.txt");
            LoadData<Tab_VIPLimit>(DataInstance<Tab_VIPLimit>.Instance, "Public/VIPLimit.txt");
            LoadData<Tab_VIPPower>(DataInstance<Tab_VIPPower>.Instance, "Public/VIPPower.txt");
            // This is the 62nd pause. 490 Public loads and 620 in total are done.
            yield return new WaitForEndOfFrame();


            // The 50th Public batch covers loads 621 to 630. All ten calls are WarPet tables.
            LoadData<Tab_WarPetArrayEffect>(DataInstance<Tab_WarPetArrayEffect>.Instance, "Public/WarPetArrayEffect.txt");
            LoadData<Tab_WarPetArrayTechniqueLevelUp>(DataInstance<Tab_WarPetArrayTechniqueLevelUp>.Instance, "Public/WarPetArrayTechniqueLevelUp.txt");
            LoadData<Tab_WarPetBase>(DataInstance<Tab_WarPetBase>.Instance, "Public/WarPetBase.txt");
            LoadData<Tab_WarPetCompound>(DataInstance<Tab_WarPetCompound>.Instance, "Public/WarPetCompound.txt");
            LoadData<Tab_WarPetEquip>(DataInstance<Tab_WarPetEquip>.Instance, "Public/WarPetEquip.txt");
            LoadData<Tab_WarPetEquipLevelUp>(DataInstance<Tab_WarPetEquipLevelUp>.Instance, "Public/WarPetEquipLevelUp.txt");
            LoadData<Tab_WarPetEquipStarLevelUp>(DataInstance<Tab_WarPetEquipStarLevelUp>.Instance, "Public/WarPetEquipStarLevelUp.txt");
            LoadData<Tab_WarPetItemDecompose>(DataInstance<Tab_WarPetItemDecompose>.Instance, "Public/WarPetItemDecompose.txt");
            LoadData<Tab_WarPetLevelUp>(DataInstance<Tab_WarPetLevelUp>.Instance, "Public/WarPetLevelUp.txt");
            LoadData<Tab_WarPetRandomStar>(DataInstance<Tab_WarPetRandomStar>.Instance, "Public/WarPetRandomStar.txt");
            // This is the 63rd pause. 500 Public loads and 630 in total are done.
            yield return new WaitForEndOfFrame();


            // The 51st Public batch covers loads 631 to 640. It finishes the WarPet tables, then
            // loads Tab_WingBase and Tab_WingTransmog.
            LoadData<Tab_WarPetSkill>(DataInstance<Tab_WarPetSkill>.Instance, "Public/WarPetSkill.txt");
            LoadData<Tab_WarPetSkillLevelUp>(DataInstance<Tab_WarPetSkillLevelUp>.Instance, "Public/WarPetSkillLevelUp.txt");
            LoadData<Tab_WarPetSkillLimit>(DataInstance<Tab_WarPetSkillLimit>.Instance, "Public/WarPetSkillLimit.txt");
            LoadData<Tab_WarPetStar>(DataInstance<Tab_WarPetStar>.Instance, "Public/WarPetStar.txt");
            LoadData<Tab_WarPetTalent>(DataInstance<Tab_WarPetTalent>.Instance, "Public/WarPetTalent.txt");
            LoadData<Tab_WingBase>(DataInstance<Tab_WingBase>.Instance, "Public/WingBase.txt");
            LoadData<Tab_WingTransmog>(DataInstance<Tab_WingTransmog>.Instance, "Public/WingTransmog.txt");
            LoadData<Tab_WishBase>(DataInstance<Tab_WishBase>.Instance, "Public/WishBase.txt");
            LoadData<Tab_WitCompete>(DataInstance<Tab_WitCompete>.Instance, "Public/WitCompete.txt");
            LoadData<Tab_WorldBoss>(DataInstance<Tab_WorldBoss>.Instance, "Public/WorldBoss.txt");
            // This is the 64th pause. 510 Public loads and 640 in total are done.
            yield return new WaitForEndOfFrame();


            // The 52nd Public batch covers loads 641 to 650.
            LoadData<Tab_WorldBossLike>(DataInstance<Tab_WorldBossLike>.Instance, "Public/WorldBossLike.txt");
            LoadData<Tab_WuXingYuanLi>(DataInstance<Tab_WuXingYuanLi>.Instance, "Public/WuXingYuanLi.txt");
            LoadData<Tab_XianYuZhiYiBase>(DataInstance<Tab_XianYuZhiYiBase>.Instance, "Public/XianYuZhiYiBase.txt");
            LoadData<Tab_XianYuZhiYiChapterBase>(DataInstance<Tab_XianYuZhiYiChapterBase>.Instance, "Public/XianYuZhiYiChapterBase.txt");
            LoadData<Tab_XianYuZhiYiLevelUp>(DataInstance<Tab_XianYuZhiYiLevelUp>.Instance, "Public/XianYuZhiYiLevelUp.txt");
            LoadData<Tab_XianYuZhiYiUnlockLevelUp>(DataInstance<Tab_XianYuZhiYiUnlockLevelUp>.Instance, "Public/XianYuZhiYiUnlockLevelUp.txt");
            // The XingHun tables start here and run into the next batch. The Client table
            // Tab_CharXingHun has been available since the second Client slot.
            LoadData<Tab_XingHunItemBase>(DataInstance<Tab_XingHunItemBase>.Instance, "Public/XingHunItemBase.txt");
            LoadData<Tab_XingHunLevelUp>(DataInstance<Tab_XingHunLevelUp>.Instance, "Public/XingHunLevelUp.txt");
            LoadData<Tab_XingHunTeZhiLevelUp>(DataInstance<Tab_XingHunTeZhiLevelUp>.Instance, "Public/XingHunTeZhiLevelUp.txt");
            LoadData<Tab_XingHunTeZhiPassiveSkill>(DataInstance<Tab_XingHunTeZhiPassiveSkill>.Instance, "Public/XingHunTeZhiPassiveSkill.txt");
            // This is the 65th pause. 520 Public loads and 650 in total are done.
            yield return new WaitForEndOfFrame();


            // The 53rd Public batch covers loads 651 to 660.
            LoadData<Tab_XingHunUnitBase>(DataInstance<Tab_XingHunUnitBase>.Instance, "Public/XingHunUnitBase.txt");
            LoadData<Tab_XingHunZhuanJingBase>(DataInstance<Tab_XingHunZhuanJingBase>.Instance, "Public/XingHunZhuanJingBase.txt");
            LoadData<Tab_XingHunZhuanJingEffect>(DataInstance<Tab_XingHunZhuanJingEffect>.Instance, "Public/XingHunZhuanJingEffect.txt");
            LoadData<Tab_XingHunZhuanJingLevelUp>(DataInstance<Tab_XingHunZhuanJingLevelUp>.Instance, "Public/XingHunZhuanJingLevelUp.txt");
            LoadData<Tab_XingYunBlessing>(DataInstance<Tab_XingYunBlessing>.Instance, "Public/XingYunBlessing.txt");
            LoadData<Tab_XingYunExtractBase>(DataInstance<Tab_XingYunExtractBase>.Instance, "Public/XingYunExtractBase.txt");
            LoadData<Tab_XingYunGuideEvent>(DataInstance<Tab_XingYunGuideEvent>.Instance, "Public/XingYunGuideEvent.txt");
            LoadData<Tab_XingYunMission>(DataInstance<Tab_XingYunMission>.Instance, "Public/XingYunMission.txt");
            LoadData<Tab_XingYuPaiHang>(DataInstance<Tab_XingYuPaiHang>.Instance, "Public/XingYuPaiHang.txt");
            LoadData<Tab_XingYuPingFen>(DataInstance<Tab_XingYuPingFen>.Instance, "Public/XingYuPingFen.txt");
            // This is the 66th pause. 530 Public loads and 660 in total are done.
            yield return new WaitForEndOfFrame();


            // The 54th and last full Public batch covers loads 661 to 670.
            LoadData<Tab_XingYuReward>(DataInstance<Tab_XingYuReward>.Instance, "Public/XingYuReward.txt");
            LoadData<Tab_XingYuTicketBonus>(DataInstance<Tab_XingYuTicketBonus>.Instance, "Public/XingYuTicketBonus.txt");
            LoadData<Tab_XingYuTicketMission>(DataInstance<Tab_XingYuTicketMission>.Instance, "Public/XingYuTicketMission.txt");
            LoadData<Tab_XueShiBaoKu>(DataInstance<Tab_XueShiBaoKu>.Instance, "Public/XueShiBaoKu.txt");
            // Tab_YingYanBase loads here, paired by name with the Client table Tab_YingYanItem.
            LoadData<Tab_YingYanBase>(DataInstance<Tab_YingYanBase>.Instance, "Public/YingYanBase.txt");
            LoadData<Tab_YuanShenBase>(DataInstance<Tab_YuanShenBase>.Instance, "Public/YuanShenBase.txt");
            LoadData<Tab_YuanShenShowExp>(DataInstance<Tab_YuanShenShowExp>.Instance, "Public/YuanShenShowExp.txt");
            LoadData<Tab_YueKa>(DataInstance<Tab_YueKa>.Instance, "Public/YueKa.txt");
            LoadData<Tab_YunGou>(DataInstance<Tab_YunGou>.Instance, "Public/YunGou.txt");
            LoadData<Tab_ZhanLingLibao>(DataInstance<Tab_ZhanLingLibao>.Instance, "Public/ZhanLingLibao.txt");
            // This is the 67th and last pause. 540 Public loads and 670 in total are done, and
            // three loads remain.
            yield return new WaitForEndOfFrame();


            // The final group has only three calls, loads 671 to 673. It runs in the same step as
            // the callback below, with no pause between the last load and readFinishDelegate.
            LoadData<Tab_ZheKouShangDian>(DataInstance<Tab_ZheKouShangDian>.Instance, "Public/ZheKouShangDian.txt");
            LoadData<Tab_ZhongShenDian>(DataInstance<Tab_ZhongShenDian>.Instance, "Public/ZhongShenDian.txt");
            LoadData<Tab_ZhuangBeiXunBao>(DataInstance<Tab_ZhuangBeiXunBao>.Instance, "Public/ZhuangBeiXunBao.txt");

            // The callback runs once, after every LoadData call above has returned. After it
            // returns the iterator ends and MoveNext reports false. If readFinishDelegate is null,
            // invoking it throws a NullReferenceException from that MoveNext. Likewise, if any
            // earlier LoadData throws, or the coroutine is stopped midway, the remaining loads and
            // this call are never reached.
            readFinishDelegate();
        }
    }
}
