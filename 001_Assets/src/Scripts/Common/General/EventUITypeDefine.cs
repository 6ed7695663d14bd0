/// <summary>
/// 事件类型定义
/// </summary>
public enum EEventType
{
    Event_NONE = 0,  // 保留

    // 登录
    Event_LoginSuccess = 1,  // 登录成功

    // 战斗
    Event_UpdateMainPlayerHp, // 更新主玩家血量
    Event_UpdateMainPlayerLevel, // 更新主玩家等级
    Event_UpdateMainPlayerChangeJobName,//更新主玩家职业
    Event_UpdateExpLabel,//更新经验
    Event_UpdateTargetInfo,// 更新目标信息
    Event_UpdateTargetInfo_Other, //更新目标信息 玩法会用到
    Event_UpdateTargetLevel,// 更新目标等级
    Event_UpdateTargetHp,// 更新目标血量
    Event_UpdateTargetHp_Other,//更新目标血量 玩法会用到
    Event_AddTargetImpact,// 添加目标BUFF
    Event_DeleteTargetImpact,// 移除目标BUFF
    Event_CheckTargetInfo_Other,//刷新目标信息 玩法
    Event_LookTargetInfo_Other, //观察目标信息显示
    Event_SkillUse,                     //技能使用
    Event_AutoCombatStatus,         //自动战斗状态
    Event_TempManualStatus,         //临时手动状态
    Event_UpdateAp,                         //Ap改变
    Event_ResetApMax,                   //刷新Ap
    Event_CloseRelifeUI,                    //关闭复活UI

    // 小地图
    Event_UpdateMiniMap,//更新小地图
    Event_MainChatBtnOpt,//执行主城按钮功能
    Event_OnOpenMiniMap,//打开小地图
    Event_ChangeMiniMapTuTengEffect,//土腾是否开启

    // 技能升级道具
    Event_UpdateSkillLevelUpItem,
    Event_UpdateSTLevelUpItem,
    Event_UpdateSkillLevelUpPanelMoney,
    Event_UpdateSkillInfo,                     // 更新技能信息

    // 任务
    Event_UpdateMissionShortcut,//刷新MissionShortcutPanel显示的内容
    Event_UpdateMissionState,   //刷新任务状态
    Event_UpdateMissionParam,   //刷新任务显示参数信息
    Event_UpdateMissionList,    //刷新任务列表
    Event_SetOtherMissionParam, //设置别的任务参数
    Event_UpdateCSMission,      //更新传送站主界面
    Event_CloseCSMission,       //关闭传送站界面
    Event_MissionComplete,        //任务完成

    //传送站
    Event_CloseCS,// 关闭传送站
    Event_OpenCS,// 打开传送站

    //临时技能
    Event_AddTmpSkill,//添加临时技能
    Event_DeleteTmpSkill,//删除临时技能

    // 活动
    Event_CloseActivityMenuRedPoint,
    Event_InitLimitActivityOpen,//限时活动开启调用
    Event_AddPlayMethodChat,//通知聊天框添加一个内容

    //Fifa
    Event_InitFIFAExchange,//初始化FIFA交换

    Event_InitItemMissionByClass,//根据品阶初始化任务物品
    Event_InitItemMissionById,//根据品阶初始化任务物品

    // 角色
    Event_UpdateMainPropertyExp,                        //更新经验
    Event_UpdateMainPropertyPhysicPower,        //更新血量
    Event_UpdateMainPropertyNormalPropertis,   //更新基本属性
    Event_UpdateMainPropertyAdvancedPropertis, //更新高级属性
    Event_UpdateMainPropertyFiveElemPropertis, //更新五行属性
    Event_UpdateMainPropertyVitality,  //更新活力值

    // 剧情卡牌
    Event_AllCardsCacheUpdate,      // 更新所有卡牌的信息
    Event_CardItemInfoUpdate,       // 更新单个卡牌的信息
    Event_ChapterDetailInfoInit, // 章节详细信息初始化
    Event_UpdateCardScore, // 更新卡牌积分
    Event_UpdateMainCardCount, // 更新主卡牌数量
    Event_UpdateSingleCardCount, // 更新单独卡牌数量
    Event_UpdateSingleLightenState, // 更新单独卡牌点亮状态
    Event_UpdateStarPictureItemRedraw,  // 更新星图子条目
    Event_UpdateStarPictureDlgRedraw,  // 更新星图信息
    Event_UpdateStarPictureExtraProperty, // 更新星图附加属性
    Event_UpdateStarPictureChallengeInfo, // 更新星图挑战情况
    Event_UpdateChapterStarPictureLightenedCount, // 更新章节星图已点亮数目
    Event_UpdateCardGMCommand,       // 更新卡牌 GM命令信息
    Event_UpdateCardInfoInStarPicturePanel, // 更新星图面板中的卡牌信息

    // NPC脚本调用事件
    Event_SetNpcScriptRequst,//发送Npc脚本选中项

    Event_SetNpcData,//设置Npc信息

    Event_OpenMissionDialog,
    Event_OpenMissionStory,
    Event_ShowTxtStory,
    Event_ShowFubenStory,
    Event_USStoryPurseControl,

    // 星魂相关
    Event_StarSoulLevelUp,              // 星魂升级
    Event_ShowStarSoul,                     // 星魂面板
    Event_UpdateStarSoulTabRedPoint,
    Event_ShowStarSoulSkillTip,
    Event_ShowNormalPassiveSkill,
    Event_ShowNormalBloodSkill,
    Event_ShowBloodSkill,
    Event_ShowShenShouSkill,
    Event_ShowPassiveSkillPanel,
    Event_ShowShenPuJinHuaPanel,
    Event_UpdateHunJiangUI,                         // 更新魂匠系统
    Event_StarSoulCloseJiBanSkillTips,
    Event_UpdateStarSoulInfo,
    Event_OpenStarSoulPanel,
    Event_ResetStarSoulSC,
    Event_UpdateHunJiangYokeInfo,
    Event_UpdateHunJiangSoulInfo,
    Event_UpdateHunJiangSoulItemInfo,
    Event_UpdateHunJiangBattleInfo,
    Event_UpdateHunJiangBattleUnlockInfo,
    Event_FlyShowSkyUI,
    Event_UpdateFlySpeedup,//骑飞行器减速
    Event_FlyShowLandUI,

    Event_IsOpenlyBtn,
    Event_IsOpenFlyOffBtn,
    Event_IsOpenRideOffBtn,
    Event_RepositionSkillGrid,
    //货币
    Event_UpdateBindGold,   //绑定元宝
    Event_UpdateUnBindGold, //非绑定元宝
    Event_UpdateYuanBao,    //充值元宝
    Event_UpdateBindYuanBao,//绑定元宝

    Event_UpdateSense,              //感知
    Event_UpdatePetPoint,           //宠物

    Event_UpdateGuildMoney,         //公会
    Event_UpdataChivalrousMoney,    //侠义
    Event_UpdateRuneSpar,           //符石数
    Event_UpdateRuneExp,             //符石经验
    Event_UpdataPvpMoney,           // pvp币
    Event_UpdataTeamMoney,          //组队币
    Event_UpdataJuHunExp,           //聚魂等级
    Event_UpdataCopySceneScore,           //副本积分
    Event_UpdataJuHunStone,          //聚魂石
    Event_UpdataJuHunSpar,       //聚魂玲砂
    Event_UpdateWuHunNewPoint,   //武魂新点数
    //商帮货币
    Event_UpdateFuLingMoney,

    //背包
    Event_UpdateBagSize,                    //扩展背包容量
    Event_UpdateToAddBackPackCapacity,  //扩展物品显示容量
    Event_UpdateBackPackItem,           //更新背包道具的显示
    Event_UpdateEquipedEquip,           //更新装备的显示
    Event_UpdateEquipedAndUnEquiped,        //更新装备与卸载装备换位置(单个)
    Event_UpdateUnEquiped,                      //卸载后更新装备的显示
    Event_UpdateItemCD,                     //技能物品使用后刷新背包
    Event_AddItem,                        //添加道具
    Event_SortItemBag,                  //整理背包
    Event_UpdateTmpBagItem,         //添加物品实例到临时背包
    Event_UpdateItem,                   //修改物品的值
    Event_SplitItem,                    //拆分物品
    Event_ShowItemInBag,                //显示物品在背包

    //拖放
    Event_UpdateBagSetUpTempList,   //更新背包整理的临时列表
    Event_ClearBagSetUpTempList,        //清空背包整理的列表和展示

    //进度条
    Event_SetProgressBar,               // 进度条设置显示
    Event_SetProgressBarAlpha,      //透明度
    Event_InitProgressBtn,              //初始化按钮

    Event_BreakProgressBar,             // 进度条显示
    Event_SetProgressBarDelegate,   //设置进度条完成后委托

    Event_ProgressBarOpenNotify,        //主动打断进度条通知

    Event_FinishProgressBar,            // 进度条完成

    //战斗力
    Event_CombatPower,                  //战斗力

    // 境界
    Event_UpdateRealmLevel,             // 更新境界的等级
    Event_UpdateRealmExp,               // 更新境界的经验
    Event_UpdateRealmItemCost,   // 更新使用物品

    //Panel
    Event_PanelsCall,//Panels界面跳转
    Event_ShowRedPointOnSwitchUI,// 界面切换按钮管理
    Event_ShowSmeltBodyOnSwitchUI, // 界面切换按钮管理 显示淬体等级

    // 商城相关
    Event_ShopBuy,                          //商店购买
    Event_ExShopBuy,                            //装备商店购买
    Event_ExShopBuyTab,                     //装备商店点击标签
    Event_ExShopOpenTab,                    //装备商店打开标签
    Event_ExShopOpen,                       //装备商店打开页面
    Event_ShopRedPoint,                  //商店红点
    Event_ShopSell,                          //商店出售
    Event_ShopTypeBtnList,            //商店分类标签
    Event_ShopCheng,                    //商城 城主商店切换
    Event_ShopJifen,                    //商城 积分商店
    Event_ShopRefresh,                  //商城  根据商店id改变  刷新商城

    // 键盘输入
    Event_OpenKeyBoard,       //打开键盘
    Event_GetKeyBoardNum,  //获得键盘输入数
    Event_GetKeyBoardBack,  //返回输入数
    Event_GetKeyBoardSumbit,    //提交输入数

    //物品使用
    Event_MoneyChangeBox,   //货币或物品变化提示
    Event_MoneyCangePanel,  // 显示金币变化面板

    // 主界面中的红点
    Event_ShowRedPointOnRoleBtn, // 角色信息上的红点
    Event_ShowRedPointOnBlood, // 血脉上的红点
    Event_ShowRedPointOnRealmBtn, // 境界按钮上的红点
    Event_ShowRedPointOnSkillBtn, // 技能按钮上的红点
    Event_ShowRedPointOnGuildBtn , // 联盟按钮上的红点
    Event_ShowRedPointOnMailBtn, // 邮件栏上的红点
    Event_ShowRedPointOnTattooBtn, //纹印按钮上的红点
    Event_UpdatePetRedPoint, //宠物界面红点
    Event_ShowRedPointOnCardBtn, //剧情卡牌按钮上的红点
    Event_CheckChapterTabRedPoint, // 查检章节红点
    Event_ShowRedPointOnWingBtn, // 翅膀红点

    // 灵契
    Event_UpdateBreakInfoByBatchBreakOpr, // 根据批量突破操作更新灵契信息
    Event_DelPetMount,// 移除宠物坐骑
    //崔嵬洞府
    Event_SetCuiTiMoneys,//设置崔嵬等级对应所需货币变化

    //镶嵌光效
    Event_ShowCollectIcon,//显示拾取图标

    //淬体
    Event_SmeltBody,                        //淬体等级提升
    Event_SmeltBodyForQuenchLevel,  //淬体特定淬体等级

    Event_SmeltBodyCriticalTips,    //淬体暴击提示
    Event_SmeltBodyUpgrade,             //淬体提升服务器返回
    Event_SmeltBodyElementUpgrade,  //淬体五行提升服务器返回
    Event_SmeltBodyCloseAttrEx,     //淬体关闭详细弹框

    //神装培养
    Event_GodEquipStrengthen,//神装强化 左上
    Event_GodEquipStrengthenNew,//神装强化 左上
    Event_GodEquipStrSucc,//神装强化成功
    Event_GodEquipSop,//神装洗练
    Event_GodEquipSopSave,//神装洗练保存属性
    Event_GodEquipSopThree,//神装洗练三阶界面
    Event_GodEquipShopBackToSopThree,//神装洗练返回到三阶
    Event_GodEquipAddExAttr,//神装洗练增加额外属性
    Event_GodEquipShopCallBackToExtend,//神装洗练取消临时洗练，返回原来的强化属性
    Event_GodEquipChangeAttr,//神装洗练更换属性
    Event_GodEquipShowEquipsList,//神装显示可镶嵌装备列表  默认装备栏左侧
    Event_GodEquipCloseEquipsList,//培养装备界面关闭装备镶嵌界面
    Event_GodEquipChangeToExtend,//神装洗练  继续额外洗练
    Event_GodEquipShopChangeToExtend,//神装洗练  继续额外洗练 界面切换
    Event_BagToGodEquip,//装备栏的装备列表
    Event_EquipHandMade,//装备打造  装备栏中打造界面

    //翅膀
    Event_UpdateWingPromoteItemCost,    //更新翅膀升级消耗
    Event_UpdateWingPromoteLevel,           //更新翅膀升星，开始播放动画
    Event_UpdateWingPromoteExp,             //更新翅膀经验
    Event_UpdateWingChange,                     //更新翅膀换行为模式
    Event_UpdateWingPanelBindMoney,     //更行绑定宇宙币
    Event_UpdateWingPanelGoldMoney,     //更新金宇宙币
    Event_UpdateWingPanelBreakBtnState,     //更新突破按钮状态
    Event_UpdateWingPromoteProgress,            //更新升级提示

    //魂印 肌肤
    Event_TatooLevelUp,//魂印升星
    Event_TattooHandmadePanel,//打开打造界面
    Event_UpdateQuickCompoundPanelBindMoney, //更新快捷合成界面的绑定宇宙币
    Event_UpdateDiamondShopList, //更新钻石商城列表
    Event_UpdateQuickCompoundTargetDiamondInfo, //更新快捷合成界面的目标钻石信息
    Event_UpdateQuickCompoundMaterialInfo, //更新快捷合成界面的素材信息
    Event_UpdateQuickCompoundMoneyCost,
    Event_QuickCompoundRequestShopList, //快捷合成请求商店列表
    Event_UpdateQuickCompoundByResult, //更新快捷合成界面的结果
    Event_CloseTattooPanel, //关闭纹印系统面板
    Event_SopChangeTab,
    Event_SopThreeCallBackTab,
    Event_UpdateDiamondInlayInfo, //更新钻石镶嵌界面的镶嵌信息
    Event_UpdateDiamondTakeOffInfoForInlayPanel, //更行钻石镶嵌界面的拆卸信息
    Event_UpdateDiamondTakeOffInfoForQuickCompoundPanel, //更新快捷合成界面的拆卸信息
    Event_UpdateNormalCompoundInfo, //更新普通合成界面的结果信息
    Event_SetTattooPanelActiveTab, //设置纹印系统要选中的tab号
    Event_SetNormalCompoundPanelTarget, //设置普通合成的目标钻石
    Event_UpdateNormalCompoundMaterialInfo, //更新普通合成界面的素材信息
    Event_SelectSecondCompoundType,
    // 宠物
    Event_UpdatePetData,  //更新宠物数据
    Event_UpdatePetAttr,//更新宠物属性
    Event_PetGetNewMount,        //宠物获得新坐骑
    Event_PetChangeSelMoutIdx, //宠物改变坐骑选择
    Event_PetSkillLevelUp,    //宠物技能管理
    Event_GetNewPetSkill, // 获得新宠物技能
    Event_AddPetSoulStone, // 添加宠物魂石

    //生活技能
    Event_UpdateLifeSkillPanelMoney,                //更新内政面板的灵石数量
    Event_UpdateLifeSkillPanelGuildContribute,  //更新内政面板的结缘值
    Event_UpdateLifeSkillPanelByLearn,              //更新习得面板
    Event_UpdateLifeSkillPanelByMake,               //更新制作面板

    //货币兑换
    Event_ChangeToBindMoney,//交易绑定货币
    Event_ChangeToUnBindMoney,//交易非绑定货币
    Event_ChangeToBindMoneyAfter,//交易绑定货币成功后
    Event_ChangeToUnBindMoneyAfter,//交易非绑定货币成功后

    Event_ChangeShopMoney,//商城界面更新 宇宙币
    Event_ChangeShopBindMoney,//商城界面更新 绑定宇宙币
    Event_ChangeShopUnBindMoney,//商城界面更新 非绑定宇宙币
    Event_ChangeSHopYuanBao,//商城界面更新 元宝
    Event_ChangeTabToShopMoney,//切换到绑定充值页签


    //社交-好友
    Event_UpdateSearchFriend,//-好友查找
    Event_UpdateAddFreiendPanel,//-好友查找
    Event_UpdateFriend,//更新好友列表
    Event_UpdateRecent,//更新最近
    Event_UpdateBlackName,//更新黑名单
    Event_UpdateFriendMessage, //更新消息
    Event_UpdateSearchByNameOrGuid,//-通过名字和Guid查找好友
    Event_UpdateSearchByRecommend,//-推荐查找好友
    Event_DoSendMessageTroubleOperation,//一些三步烦UI的初始化工作
    Event_DoSendGiftTroubleOperation,//一些三步烦UI的初始化工作
    Event_JumoToSendGiftPanel,//提示XX节点刷新成功 跳往送礼物界面
    Event_JumoToFriendPanel,//提示XX节点刷新成功 跳往送礼物界面
    Event_UpdateAllGift,//请求查看所有的Gift

    Event_ClearCacheGift,//初始化礼物栏UI

    Event_UpdateSendItemCount,//更新送礼界面总数量
    Event_SetRedPointActive,//设置显示的
    Event_SetNotSelectFriend,//设置没有选择过
    Event_SetNotSelectPeople,//设置没有选择过
    Event_ShowSendMessageUI,//设置消息显示
    Event_SetInfoToSendMessagePanel,//设置信息的显示
    Event_SetSelectFriendGuid,//设置发送消息的Guid
    Event_SetSelectPeopleGuid,//设置发送消息的Guid
    Event_SetSysMsgNotSelect,//设置系统消息没有被选择过
    Event_SyncRecnetList,//同步RecnetList


    //社交
    Event_AddOrDelPanel,//添加好友的UI
    Event_SetOutLine,//设置是否在线
    Event_SetOutLineInfo,//设置在线玩家的信息
    Event_CloseBtnFalse,//拜访好友的权限取消
    Event_CloseBtnTrue,//拜访好友的权限打开
    Event_CloseSendMessagePanel,//关闭发消息界面
    Event_ShowSystemMessagePanel,//打开系统消息界面
    Event_ShowFriendNotice,//打开好友提示界面
    Event_CloseFriendNotice,//关闭好友提示界面
    Event_ClearSystemItemSelect,//清除好友之间的选择
    //邮件
    Event_CleanUpMailUI,   //关闭mail  UI
    Event_UpdateMails,      //更新邮件UI
    Event_ShowMails,        //显示邮件
    Event_ShowAttachment,   //显示附属物品
    Event_GetAllMails,      //获取所有邮件数据
    Event_OpenMail,         //打开邮件看内容数据
    Event_GetMailAttachment,  //提交获取附件

    Event_LeaveForMailNpc,  //从NPC处离开

    Event_SetMailPointActive,   //设置显示与否
    Event_RefreshChatMailPoint, // 刷新红点
    Event_RefreshFriendMailPoint, //刷新红点
    Event_SelectMail,    //点击邮件条目
    //联盟
    Event_GetAllGuilds,//获取所有联盟信息
    Event_GetAllGuildMems,//获取所有联盟成员信息
    Event_ShowGuildList,//显示联盟列表
    Event_CloseGuild,//关闭联盟界面
    Event_SwitchRightTabBtns, //右边的页签按钮响应
    Event_TeamPanelHaveExGroupClicked,//TeamPanel有组被点击
    Event_GuildRefreshForMemberAndTeam,
    Event_GuildMemberItemClickedGameobject,
    Event_GuildClickedGameObject,
    Event_CreateGuild,//创建联盟
    Event_RefreshChampionReward,  //刷新区服前三的礼包
    Event_CreateGuildAddMoney,//创建联盟钱不够
    Event_GuildInfo,    //打开联盟信息面板
    Event_GuildMember,//打开联盟成员界面
    Event_GetSearchGuild,//搜索联盟
    Event_ApplyGuild,//申请加入联盟
    Event_QuitGuild,//退出联盟
    Event_ChiefQuitGuild,//盟主退出联盟
    Event_QuickApplyGuild,//一键申请加入联盟
    Event_SetGuildWx,//设置微信
    Event_EneterScene,
    Event_SetGuildDesc,//修改简介
    Event_SetGuildName,//转让效果的设置
    Event_OnClickGuildListItem,//点击联盟列表的某个条目
    Event_OnClickGuildMemItem,//点击联盟成员的某个条目
    Event_OnClickGuildGroupItem,//点击战队列表的某个条目
    Event_ShowProposersList,//获取入盟申请列表
    Event_ClearProposersList,//清除入盟申请列表项
    Event_SetAutoAccept,//设置自动接受
    Event_ShowAnnouncementList,//获取公告列表
    Event_ChangeGuildPosition,//变更职位
    Event_ChangeGuildPositionForTeam,//请求战队长列表
    Event_DelelteGuildMember,
    Event_AddPlayerToGuild,//同意入盟申请
    Event_RefusePlayerToGuild,//拒绝入盟申请
    Event_OnClickGroupMemItem,//点击组成员的某个条目
    Event_ApplyPlayerGuildGroup,//申请加入战队
    Event_GetGuildGroups,//获取战队列表
    Event_QuitGuildGroup,//退出战队
    Event_GetGroupProposersList,//获取入组申请列表
    Event_AgreeJionGroup,//同意加入战队
    Event_RefuseJionGroup,//拒绝加入战队
    Event_ClearGroupProposer,//清除申请者列表
    Event_ChangeMemGroup,//修改战队成员所属战队
    Event_DisbandGuild,//解散工会
    Event_UpgradeGuild,//升级建筑
    Event_UpgradeGuildEffect,//升级效果播放
    Event_DonateGuildFood,//捐献食物
    Event_OpenGuildFoodDonateUI,//点击捐献食物按钮时
    Event_OnClickDonateFoodBtn,//点击捐食物食物品BTN时
    Event_UpgradeGuildFormation,// 升级公会阵法
    Event_UpdateGuildNameBoard,// 更新工会木牌
    Event_GuildTemporaryAttrList_Ret,//工会临时属性列表
    Event_GuildTemporaryAttrDonate_Ret,//工会临时属性列表
    Event_GuildTemporaryAttrRequest_Ret,//请求工会临时属性邮件
    Event_GuildTemporaryAttrMember_Ret,//工会临时属性贡献列表
    Event_GuildTemporaryAttrItemsTip,//工会临时属性贡献列表
    Event_ChangeGuildChooseTabRed,//工会引导物品Tab按钮红点
    Event_ChangeGuildSwitchRed,//工会切换按钮红点显示
    Event_ChangeGuildMemberApplyRed,//公会成员申请红点
    Event_ChangeGuildGroupRed,//战队申请显示红点
    Event_ChangeGuildWelfareRed,//公会福利引导界面红点
    Event_GetGuildSharedRed,

    Event_InvitedPlayerGuildGroup_Ret,// 被邀请结果
    Event_InviteGuildGroupToPlayer_Ret,//邀请结果

    Event_InvitedPlayerGuild_Ret,// 被邀请结果
    Event_InviteGuildToPlayer_Ret,//邀请结果
    //公会 精英妖兽
    Event_DonateGuildBossItem,                      //捐赠
    Event_StartGuildBoss,                               //开启挑战
    Event_SendGuildLuckyPacket,                     //发送红包
    Event_OpenGuildLuckyPacket,                     //打开红包
    Event_CheckGuildLuckyPacket,                    //查看红包历史
    Event_ShareGuildLuckyPacket,                    //分享红包
    Event_RefreshGuildBossAlert,                    //刷新精英妖兽红叹号状态
    Event_RefreshGuildFormationAlert,           //刷新公会阵法升级红叹号

    // 别的玩家下线
    Event_PlayerIsOnLine,//某个玩家是否在线  

    Event_SelectStarSkyIndex, // 选中的星空的序号

    //商行
    Event_UpdateAuctionBag,                     //刷新背包
    Event_SetRecommendPrices,                   //农场物品推荐价格设置
    Event_SetRecommendPricesForFurlItem,    //装备推荐价格设置
    Event_UpdateAuctionItemCount,               //农场物品选中个数更新
    Event_ChoseNumBoard,                          //打开数字键盘
    Event_SetRareItemStallPrices,              //农场神品物品推荐价格设置

    Event_UpdateMySaleItem,                         // 更新自己物品
    Event_UpdateAuctionBackPack,                 // 更新物品包
    Event_UpdateOtherPlayerSaleItem,        // 更新交易列表
    Event_UpdateOtherPlayerSellItem,       // 更新收购列表

    Event_SetSellCurrentItemOrEquipInfo,   // 设置寄售说明
    Event_SetSellFurlItemInfo, // 设置寄售继续

    Event_ChoseOtherSalePanel,  // 选择了查看别人物品
    Event_SetSoldOutFurlItemPrices,//一口价价格设置
    Event_SetSoldOutItemOrEquipPrices,
    Event_SetSoldOutRareItemOrEquipPrices,//神品一口价
    Event_ShowAfterSaleTitle, //显示picTitle的状态
    Event_SetPositionZero,    //使滑动到第零个
    Event_MoveOutBackPack,    //拖动物品把物品移出背包

    Event_InitAuctionItemTip,   //竞拍物品Tip
    Event_InitAuctionEquipTip,//竞拍装备Tip
    Event_InitAuctionBuyTip, //收购装备Tip
    //筛选
    Event_UpdateEquipSfit,          //筛选物品
    Event_UpdateItemSfit,          //筛选装备
    Event_UpdateEquipSfit_BenYuan,          //筛选装备
    Event_CloseSiftPanel,       //关闭筛选
    Event_SetFirstTypeSelectAllFalse,   //让第一分类都设置成没有被选中的状态
    Event_ResetFirstType,
    Event_SetSecondTypeSelectAllFalse,  //让第二分类都设置成没有被选中的状态
    Event_ShowSecondPanel,      //显示第二分类列表
    Event_ShowThirdPanel,      //显示第二分类列表

    Event_SetSecondTitle, // 设置第二分类的title
    Event_UpdateSecondList, //刷新第二分类列表
    Event_ShowSelect1Btn,   //显示一个二级分类
    Event_ShowSelect2Btn,   //显示两个二级分类
    Event_CloseAllSift,     //隐藏所有界面
    Event_UpdateSelectPanel, //刷新选择的分类列表
    Event_UpdateSelectBtName, //刷新选择的
    Event_UpdateSelectName,   //刷新选择的选项的名称
    Event_UpdateThirdList,   //刷新第三分类列表
    Event_MoveSelect1Panel, // 移动选择列表1
    Event_MoveSelect2Panel, // 移动选择列表2
    Event_UpdateSiftByEquip,//装备的筛选
    Event_UpdatePageInfo, //跟新页数信息
    Event_SetThirdAllSelectFase,//设置third是否被选择

    Event_SetBuyFurlItemPricesInfo,//设置心愿单物品出价

    Event_ShowCareBtn,  //显示关注的帐号栏
    Event_UpdateCareList, //更新关注列表
    Event_UpdateFirstList, //更新第一分类列表
    Event_UpdateFirstList2, //更新第一分类列表2
    Event_SetFasleByChannel,        //切换频道后，设置为建议物品的关闭
    Event_UpdateAfter,      //拍卖后拉取数据进行跟新
    Event_SetCareFirstItemSelectTrue,//设置选中第一个物品

    Event_NumBoardForPage,//翻页为数字键盘
    Event_ShowShoppingTitle,              // 显示购物车
    Event_CloseShoppingTitle,               // 关闭购物车
    Event_SetBuyRareItemInfo, //设置神器的购物车信息

    Event_SetSelectNoticeFalse,         //取消选择
    Event_SetSearchNoticeTrue,    //设置竞拍记录关闭
    Event_SetSearchNoticeFalse,   //设置竞拍记录显示

    Event_UpdateRecordList,             //更新竞拍记录
    Event_CloseAuctionSearchUI,          //关闭查看竞拍记录界面

    Event_UpdateByAuctionSearch,     //通过查看竞拍记录界面查看他人物品

    //成就
    Event_UpdatePanelByAchievementList, //刷新成就列表
    Event_UpdatePanelByAchievementReward,//刷新成就奖励
    Event_NewAchievement,  //成就完成
    Event_ShareAchievement, //分享完成后发送
    Event_AchievementTabShowRedPoint,   // 成就的红点
    Event_PlayFirstEnterAni, // 显示第一次进入成就的动画

    // 称号
    Event_TitleTabShowRedPoint, // 称号的红点

    // 聚魂
    Event_JuHunTabShowRedPoint, // 聚魂的红点

    // 组队
    Event_JointTeam,                    // 加入队伍
    Event_UpdateTeamUI,                 // 更新组队界面的信息
    Event_UpdateTeamShortCut,           // 更新组队界面的信息
    Event_UpdateTeamAllMembersInfo, // 更新整个队伍的信息
    Event_AddNewMember,                 // 有新队员加入
    Event_AddApplicant,         // 有申请者
    Event_ShowTeamPlayformUI,   // 显示组队大厅
    Event_UpdateTeamMemberInfo,// 更新队员信息
    Event_UpdateTeamInfo,  // 更新队伍信息
    Event_AutoGotoTarget,    // 自动前往自动匹配目标
    Event_TeamGotoCopyScene,// 组队前往副本
    Event_GetTeamInfoList,  // 获取队伍列表
    Event_UpdateUserAutoMatch,// 更新用户的自动匹配状态
    Event_GetAutoMatchTeamCount,// 获取自动匹配的人数
    Event_SetTeamPlayformTargetId, //设置目标场景
    Event_UpdateTeamShip, // 更新组队聊天框
    Event_GetTeamShip, // 获取组队聊天框
    Event_SelectTeamShip, // 选择要邀请的人
    Event_TeamShipTimeOut, // 邀请时间范围
    Event_GetSameSceneUserInfo, //刷新同一场景得玩家得红点

    // 阵法
    Event_LearnNewZhenFa, // 学习新阵法
    Event_ImproveZhenFa, // 提升阵法
    Event_ChangeZhenFa, // 切换阵法
    Event_OpenGoToCopyScene, // 打开是否前往副本界面
    Event_AgreeGoToCopyScene, // 玩家是否同意前往副本
    Event_GoToCopySceneChangeScene,//玩家切换场景
    Event_UpdateChatTeam,// 更新组队聊天框
    Event_GoToCopySceneTeamChange, // 组队前往副本的组队加人
    // 称号
    Event_UpdateMainTitlePanel,             // 更新称号界面
    Event_UpdateWareTitle_1,            // 更新已装备的称号
    Event_UpdateWareTitle_2,            // 更新已装备的称号
    Event_UpdateWareTitleByNewList_1,       // 根据列表更新已装备称号
    Event_UpdateWareTitleByNewList_2,       // 根据列表更新已装备称号
    Event_UpdatePlayerShowTitleSprite,
    // 封魔塔
    Event_UpdateGodWordCharm,       // 封魔塔神符属性更新
    Event_UpdateTowerData,          // 封魔塔数据更新
    Event_UpdateTowerBigRankingList,    // 封魔塔传出大排行榜
    Event_UpdateTowerSmallRankingList,  // 封魔塔传出小排行榜
    Event_UpdateTowerCountDownEnterPanel,   // 更新封魔塔倒计时进入面板
    Event_UpdateTowerCopyEndPanel,   // 封魔塔副本结束通知

    Event_UpdateShangJingEndPanel,   // 秘境结束显示
    Event_UpdateCardEndPanel,   // 降妖结束显示
    Event_UpdateModuoEndPanel,   // 役灵之争结束面板
    Event_UpdateJuLingEndPanel,   // 聚灵增益秘境结束面板
    Event_UpdateJuHunCSPanel,   // 聚魂挑战副本
    Event_UpdateBindCSPanel,   // 4.0赏金秘境面板

    Event_UpdateBoxInfo, // 更新宝箱信息
    Event_SelectYuanBao, // 选中的元宝物品

    Event_CloseBloodTips,//关闭血脉面板

    Event_UpdateShiLianBossCountDown, // 试炼更新Boss倒计时
    Event_EndShiLianBossCountDown, // 结束Boss倒计时
    Event_RewardByShiLianBox, // 试炼领取奖励
    Event_ChangeStageShiLianBoss, // 试炼面板切换阶段
    Event_ClearCSEvaluetion,                //玩家强制退出，清空传送站评价
    Event_ShiLianBossTips, // 试炼Boss开始Tips
    Event_CloseCSEvaluetion,    //清除传送站评价,试炼时点击面板倒数第二次
    Event_PrepareSLBox,                     //准备试炼宝箱
    Event_StartSLBox,                       // 开始试炼宝箱

    // 镶嵌
    Event_UpadeEquipSlotStoneList,                                  // 更新装备列表中快捷穿戴的装备, 镶嵌界面默认选择的装备
    Event_SetEquipAllFales,                         // 设置装备是否被选，（于界面切换）
    Event_UpdateEquipByInsertStone,                                 // 更新装备,在该装备所有孔位上镶嵌宝石
    Event_SetEquipHoleCItem,                                            // 设置孔位item项
    Event_ShowHoleList,                                     // 显示孔位列表
    Event_SetHoleSelectAllFasle,                                    // 设置孔洞是否被选
    Event_UpdateholeByInsertStone,                                  // 更新孔洞，选中的孔镶嵌宝石
    Event_SetStoneAllFalse,                                             // 设置所有的宝石都未被选中
    Event_UpdateStoneList,                                              // 更新宝石列表
    Event_UpdateStoneEffect,                                            // 更新宝石属性效果
    Event_ShowActivePanel,                                          // 显示激活面板
    Event_ShowLevelUpPanel,                                         // 显示升级面板
    Event_InitStoneEffectPanel,                                     // 初始化宝石属性效果面板
    Event_UpdateActiveEffect,                                       // 更新激活的属性效果

    Event_WorldTransferRespond,

    Event_ChangeMiniMapHeroSign,
    Event_UpdateMiniMapTeamerPosits,
    Event_HideAllMiniMapTeamerPoints,
    Event_ShowTargetInfoBoard,
    Event_CloseTargetInfoBoard,
    Event_ShowTargetInfoBoard_Player,
    Event_CloseTargetInfoBoard_Player,

    Event_ShowAutoFindWay,
    Event_CloseAutoFindWay,

    Event_UpdatePing,

    Event_LimitActivityTimeOutReset, // 限时活动时间重置
    Event_ActivityTip,
    Event_CheckAllRedPoint,  // 查询所有红点
    Event_CheckTimeLimitActRetPoint, // 查询限时红点

    Event_ShowPvpBtn,
    Event_ClosePvpBtn,

    Event_OpenMenuBtn, // 打开详情按钮
    Event_SwicthTreasurePlacePanel, // 跳转部落领地
    Event_SwicthDuanWu, // 跳转端午活动
    Event_SwitchXianShiQiangGou,    //跳转限时抢购
    Event_SwitchTianXingBaoGe,  //天幸宝阁
    Event_SwitchJingCaiHuoDong,         //精彩活动
    Event_SwitchKuangHuan,      //狂欢
    Event_CloseSkillRoot,//关闭技能面板
    Event_ShowSkillRoot,//显示技能界面
    Event_CloseFlyRoot,//关闭飞行器界面
    Event_ShowFlyRoot,//显示飞行器界面
    Event_CloseChatUI,//关闭聊天界面侧边栏
    Event_ShowChatUI,//显示聊天界面侧边栏
    Event_ShowFlyTakeOff,//显示飞行器下坐骑
    Event_CloseFlyTakeOff,//关闭飞行器下坐骑
    Event_ShowAutoEquipUI, //显示自动穿戴
    Event_CloseAutoEquipUI, //关闭自动穿戴
    Event_ShowBossAttentionUI, //显示Boss关注
    Event_CloseBossAttentionUI, //关闭关注
    Event_MoveSpecialForMainUI,//特殊位移主界面
    Event_ResetSpecialForMainUI,//特殊位移重置
    Event_ResetgAnchor,         // 重置玩家血条位置
    Event_MoveSpecialForMainUICanSetTime,//特殊位移主界面
    Event_ResetSpecialForMainUICanSetTime,//特殊位移重置
    // 排行榜
    Event_SetRankTypeSelectFalse,   // 隐藏排行榜类型选中状态
    Event_SetRankTypeSubSelectFalse, // 隐藏子条目被选中状态
    Event_UpdateRankList,        // 更新排行列表
    Event_SetRankTypeSubItemFalse,   // 隐藏所有的子条目
    Event_UpdateRankPlayerInfo, //更新角色信息

    // pvp
    Event_UpdatePvpContestPanelByRequestMsg, //更新pvp排位赛主页
    Event_UpdatePvpMatchResultPanel,        //pvp匹配结果
    Event_UpdatePvpCopyEndPanel,            //pvp副本结束面板
    Event_PvpResetMatchBtn,             // 竞技场重置匹配按钮状态
    Event_UpdatePvpMoney,                   //更新荣誉
    Event_ShowPuzzleEnd,//拼图副本结束图
    //境界
    Event_UpdateMainPropertyPanelRealmExp,      // 更新境界界面的经验
    Event_UpdateMainPropertyPanelRealmLevel,    // 更新境界界面的等级

    Event_ShowFocusOtherPlayer,
    Event_ShowPose,
    Event_ClosePose,

    Event_UpdateActivityNum,

    // 引导
    Event_SetGuide,//设置引导
    Event_UIChangeNotify,

    // 主界面数据刷新
    Event_UpdatePlayerLevel,// 更新玩家等级

    // 场景管理相关事件
    Event_ShowLoadingFaceIn, // new loading face in
    Event_ShowLoadingFaceOut, // new loading face out
    Event_MainUIMaskFaceOut, // 主界面横向遮罩出现
    Event_LoadingBegin,
    Event_LoadingEnd,
    Event_SetLoadingProgress,//设置加载进度
    Event_MainUIMaskFaceIn, // 主界面横向遮罩消失

    // 技能Buff图片
    Event_AddImpact,        // 添加Buff时
    Event_DeleteImpact,     // 删除buff时
    Event_UpdateImpactList, // 刷新buff列表
    // 神体
    Event_UpdateZhuQueRankList,     // 更新朱雀副本排行榜
    Event_UpdateZhuQueTeamInfo,     // 更新朱雀副本队伍

    Event_CreateItemFlyEffect, //制造物品飞行特效
    Event_PlayItemFlyEffect,     //播放物品飞行特效
    Event_InlayTabShowRedPoint, //更新镶嵌界面红点

    Event_QuitCopySceneLabel,//离开副本的标记

    Event_SetCardGamePanelTab,// 切换页签  

    Event_CheckAchvPanelHints, // 查检成就发下面的成就是否已完成，但没有发起提示

    Event_ContinueShowNewAchv, // 继续显示新成就
    Event_ShowAutoCombatEffect,//显示 自动特效 

    Event_SetDailyDone,  // 设置日常run完成
    Event_SetLevelUpDone,  // 设置升级奖励领取完成
    Event_SetOnLineDone,  // 设置在线奖励领取完成
    Event_SetSevenDayDone,  // 设置七日奖励领取完成


    //骰子
    Event_UpdateDiceInfo,           // 更新心魔骰子
    Event_SetDicePoint,  // 等待骰子点数

    Event_SetCacheTipItem,                  //礼包子项的数据更新
    Event_UpdateFirstGift,                      //刷新充值礼包面板
    Event_UpdateFirstBtn,                       //刷新主界面领取首登奖励
    Event_UpdatePayGiftDone,                //刷新主界面充值奖励红点
    Event_UpdateConsumeGiftDone,            //刷新主界面消耗奖励红点
    Event_UpdateSignBtnState,               //取消主界面签到按钮红点
    Event_UpdatePrizeRedPoint,
    Event_CloseFirstEffect,         //首充券按钮闪光

    Event_UpdateOperationActivityRedPoint,  //限时活动


    Event_ChangeBloodAwaken,                //切换血脉觉醒的职业
    Event_BloodActive,                       //血脉领悟
    Event_BloodCD,

    Event_ChatShowEquip, //聊天栏显示
    Event_ChatShowItem,//聊天栏显示
    Event_ChatJoinGuild, //点击查看  是否加入某个公会
    // 公会对抗答题活动
    Event_RefreshGuildDinnerQuestion,//刷新公会聚餐答题题目
    Event_AnswerGuildDinnerQuestion,//公会聚餐答题
    Event_ShowGuildDinnerQuestionUI,//显示公会聚餐答题UI
    Event_ShowGuildLuckyPacket,     //显示公会红包

    //聊天
    Event_ChatSetSpeechState,//聊天状态设置
    Event_OpenChat,      //设置聊天界面显示
    Event_PlayChatSound,    //播放声音
    Event_OpenChatMissionPanel,    //显示任务界面
    Event_OnMainChatClose,      //系统聊天栏关闭
    Event_UpdateChatRedPoint,   // 聊天的红点
    Event_CleanChat, // 清空聊天记录
    Event_UpdateTeamChatBtn, // 聊天界面组队按钮更新

    Event_ClosePkPanel,    //关闭PK页面
    Event_InitPkModelName, //初始化PK模式

    Event_UpdateHpByEnterScen,             //由于血月的关系更新血气值  因为别的客户端无法更新血气值，只能通过如此方式

    Event_SDKLoginSuccess,//SDK玩家登陆成功  然后进行日志上报
    Event_SDKLoginFail,//玩家登陆失败  退出日志上报

    Event_StorySceneSelectAllFalse, //章节选择面板上章节全部设置为不选择状态
    Event_UpdateStorySceneInfo,  //更新章节面板

    Event_UpdateMainUIRideBtnState,  //启动更新主界面坐骑按钮红点
    Event_UpdateMainUIFlyBtnState,   //刷新主界面飞行器按钮上的红点
    Event_UpdateMainUIFuTiBtnState,  //刷新主界面福利按钮上的红点
    Event_UpdateMainUIActivityBtnState,    //刷新主界面活动按钮上的红点
    Event_UpdateMainUIJiFenBtnState,// 刷新主界面返利按钮上的红点

    Event_UpateTipIntegral,  //更新积分显示
    //CoinGo
    Event_RenderTip,             //显示积分变化Tip
    Event_FindEventUnit,      //查找Event结点
    Event_UpdateCurEvent,
    Event_UpdateNewCurEvent,

    //Vip
    Event_UpdateVipPanel,           //刷新VIP界面
    Event_VipDayGiftRedPoint,       //领取每日奖励界面
    Event_UpdatePkState,        //更新PK状态
    Event_UpdateBloodRed,           //更新血点提示
    Event_CheckPkState,//主角pk状态改变后检查周围人是否有需要改变pk状态的
    Event_OnOpenRechargeUI,     //打开充值界面

    //充值
    Event_UpdateRMBGift,                //刷新充值礼包
    Event_ClearRMBGiftRedPoint,           //清除充值红点

    //名称变色
    Event_UpdateNameEffectColor,

    // 地图物件创建
    Evnet_AddNewObj,

    // 境界红点
    Event_ShowRedPointOnRealmPanel,

    //心魔阵法                         
    Event_ShowFormation,
    Event_UpdateFormation,
    // 成长计划
    Event_GetGuideGrowUpData,//获取成长计划数据
    Event_GetGuideGrowUpAward,//获取成长计划领取奖励
    Event_GetChapterGuideGrowUpAward,//获取章节成长计划领取奖励

    //突破特效
    Event_UpdateRealmPanelRoleLevelLimit,  //更新渡劫突破特效

    //成长计划 提升境界Board定位控制
    Event_SwitchToAchievementPanel,        //成就界面
    Event_SwitchToZhuanJingPanel,          //切换到转经界面(服务器未开启)

    //公会战
    Event_GuildBattleUpdateInfo,     //更新公会战界面
    Event_GuildBattleFlagStateChange,//公会战旌旗状态切换
    Event_RetRequestGuildBattleInfo, //返回公会战相关信息
    Event_GuildBattleEnd,            //公会战结束
    Event_RefreshGuildBattleAssign,  //刷新公会战成员分配
    Event_GuildBattleTimeChange,     //公会战经过小时数变化        
    Event_ShowGuildBattleUI,         //显示公会战地区选择 
    Event_Guildbattletag,//血点策划完善公会战

    //时装
    Event_UpdateFittingView,           //更新模型
    Event_UpdateFittingNode,           //时装节点对换了

    //染色
    Event_UpdateAvatarDye,//更换染色
    //突破
    Event_WingPanelPlayBreakEffect,//进行突破


    //充值
    Event_GoldServerBox, //奖励非绑定钻石
    Event_SilverServerBox,  //奖励邦钻
    Event_PutongServerBox,    //奖励不同宝箱，颜色，数量
    Event_SetBoxSeat,//设置充值位置


    // 时装2
    Event_AddAvatarExp,//养成的Avatar添加经验
    Event_ShowAvatarDecomposePanel,//打开培养界面分解面板
    Event_UpdateAvatarRedPoint,//更新时装活动红点
    Event_ShowAvatarLevelUp,//捏脸界面显示升级特效
    Event_ShowVIPLevelUp,
    Event_ShowSpecialFittingPanel,//显示特殊的时装捏脸
    Event_CloseTakePhotoUI,

    //服务器
    Event_UpdateServerLevel,  //更换服务器显示

    // Tips
    Event_OnItemButtonClick,//点击Item按钮
    Event_InitBossTips,
    Event_InitSystemTips,

    //坐骑
    Event_ShowMountBtn,
    Event_CloseMountBtn,

    Event_UpdateVitality,
    Event_UpdateMainVitality,


    //小地图
    Event_OpenMiniMapPanel,
    Event_OpenCSRankUI,
    Event_OpenGBRankUI,
    Event_OpenGuildDefenceUI,
    Event_OpenGuildGasRefiningUI,
    Event_OpenGuildDinnerUI,
    Event_ChangeMinMapPanel,//改变小地图面板
    Event_OpenMiniMapBossScene, //开启世界boss时第一次开的

    Event_GetCSRank,                                //获取攻城排行榜
    Event_UpdateGuildDefence,               //更新帮会攻防
    Event_OnExitBtnClick,       //退出按钮一个特殊的处理

    //丧尸战攻城结束倒计时
    Event_OnAutoExitShow,//自动退出副本时显示倒计时
    Event_CloseAllCSRankPanel,//关闭攻城排行面板

    Event_ShowJoyStick,//显示虚拟按钮
    Event_HideJoyStick,//关闭虚拟按钮
    Event_ReleaseJoyStick, //释放虚拟摇杆

    Event_CopySceneFinish,//副本完成 以进度条形式进行打断，显示传送信息。

    // 合成道具
    Event_ShowPropsCompoundMsgBox,

    // 装备分解
    Event_ShowEquipDecomposeMsgBox,
    Event_ShowStepUpChaiJieMsgBox,

    //丧尸战公会结算
    Event_UpdateGuildDefenceBattleEndUI,//军团战结束更新UI
    Event_UpdateTianMengLinCopyEndUI,//天魔林副本结束
    Event_PvPWin,
    Event_PvPLose,

    //积分气泡显示
    Event_IntegralItemBtnClick,//积分item按钮被点击

    //自动战斗特效显示
    Event_ShowAutoCombatBtn,

    // 右上角下拉菜单 
    Event_OnMenuOpen,
    Event_IsOpenKaifu,
    Event_OnMenuClose,
    Event_UpdateTopRightMenu,
    Event_OnGCServerConfigBack,//“Event”服务器局部设置回复消息了。
    Event_TopRightDropListBtn,//打开菜单列表按钮
    Event_InitAutoEquip,
    Event_InitBossAttention,
    Event_ResetExitState,
    Event_OpenFuncInit,

    Event_SetPvpMatchBtnState,                     // 设置PVP匹配按钮状态

    Event_SetPvpRewardState,                     // 设置pvp面板奖励状态

    Event_SwitchToAchievementPage,

    Event_UpdateVitatlyLeftList,   //更新等级玩家排行面板

    Event_InlayEquip,              //镶嵌装备

    Event_UpdateAuctionUnBindGold,             //商行绑定货币快
    Event_MinimapAddObjPoint,
    Event_MinimapRemoveObjPoint,

    Event_JumpWantSaleUIStep0,  //只想出售引导第零步

    //好友邀请
    Event_CheckTipInvite,//检测是否有好友邀请
    Event_UpdateInviteList,//更新好友邀请列表
    Event_UpdateTipInviteList,//更新顶部邀请列表
    Event_SetMessageTipSpeed,//更新顶部邀请列表间距

    //红点监测
    Event_CheckTopLeftMenuRedPoint,//检测排行活动界面红点

    Event_WarehouseAddItem, //仓库添加
    Event_WarehouseDeleteItem,  //仓库删除
    Event_WarehouseDoubleClick,   //仓库双击
    Event_WarehouseSizeChange,//更新仓库容量

    Event_UpdateTowerPanelFirstTimeReward,  //刷新复活首杀奖励页面

    Event_UpdateEquipStone,//更新装备镶嵌宝石
    Event_CheckEquipSetStoneRedPoint, //检查装备镶嵌红点

    //小地图相关事件
    Event_MiniMapLogicInit,       // 小地图逻辑初始化
    Event_MiniMapLogicUpdateDestiny, // 更新天命之地

    //攻城旗臣相关事件
    Event_ConversionsCsStage,       //变更旗臣、攻城阶段
    Event_CsCountDownControl,       //旗臣副本计时控制
    Event_OpenCsMissionStage,   //打开攻城任务阶段
    Event_CsCountDownOpen,      //旗臣计时开启

    Event_UpdateCopySceneStage, //打开副本阶段面板
    Event_SetJuhunPanel,    //打开聚魂页面
    Event_SetJuHunTowerHint, // 聚魂封魔塔引导语flag

    //军团战相关事件
    Event_OpenGuildDefencePanel,    //打开军团战界面
    Event_OpenGuildBattlePanel,     //打开阅兵界面
    Event_OpenGuildGasRefiningPanel, //打开集气界面
    Event_LockSelectButton,   // 点击选中按钮时锁定，防止多次点击

    // 发送信件
    Event_SetBaseInfoToSendMessagePanel, // 从好友列表中带入信息

    // 初始引导
    Event_GreenHandDone,            // 初始引导结束

    //战斗开关
    Event_ShowHpAndSelectTargetBtn,
    Event_ShowBloodBtn,
    Event_ShowAttackBtn,
    Event_ShowSkillBtn,


    Event_UpdateOpenCSBoxReward,                //活动宝箱

    Event_SetDiamondCompoundPanelActiveTab, //设置钻石合成面板要选中的tab号
    Event_SetDiamondCompoundPanelDiamondId, //设置钻石合成面板的钻石id

    // 功能特效
    //成长
    Event_ControlMenuEffect,                          //菜单 控制
    //血点
    Event_ControlMenuEffect_Blood,                    //菜单 控制   下部分血点
    Event_ControlMenuEffect_FuncPer,                        // 菜单 控制  功能预告
    Event_ControlMenuEffect_ZhanJiaCS,                      //菜单  战甲传送功能
    Event_ControlChangeMainUIEffect,                        //转职功效

    // 卡牌相关
    Event_UpdateCardShopRefreshInfo,        //更新卡牌商店刷新信息
    Event_UpdateBuyCardPacketResult,        //更新购买卡牌礼包结果

    //装备列表
    Event_EquipListUpdate,                                // 更新装备列表
    Event_EquipItemUpdate,                              // 更新一个装备

    Event_EquipInfo,                                    // 设置装备详细信息
    Event_EquipLeftUpdate,                               // 更新手持装备和未装备装备列表
    Event_UpdateEquipTag, //切换页签
    //强化
    Event_EquipQHSuccess,                               // 强化成功


    //聊天
    Event_ChatWindowControl, // 坐标聊天窗体

    Event_CloseChatWindow, // 关闭聊天窗口

    //返回主界面
    Event_GetBackToCardMainPanel, //返回主界面

    // 血量
    Event_CloseHpEffect, // 关闭血量警戒
    Event_ShowHpEffect, // 显示血量警戒

    //声音
    Event_SceneSoundControl,               // 各个场景的声音控制

    // 战攻城公告栏
    Event_ClosePlacard,    // 关闭公告栏

    // 指定人Pk
    Event_CloseTopPKModelBtn,   // 关闭强制PK按钮
    Event_ShowTopPKModelBtn,   // 关闭强制PK按钮

    // 功能预告
    Event_InitFuncPer,   // 误入关卡的时候显示功能预告
    Event_ShowFuncPer,   //与功能预告面板交互
    Event_CloseFuncPer,   //与功能预告面板交互
    Event_InitFuncPerTip, // 当玩家还没有等级解Lock的功能的时候显示Tip

    //消息提示框
    Event_Update_MsgBox_Info,                   // 更改消息提示框的件

    //找回经验
    Event_UpdataFindRewardInfo,                //活动宝箱

    // 二倍找回
    Event_FindTwiceInfo, // 二倍找回信息
    Event_SetFindMaxNum, // 设置最大的找回次数 PS:因为 前端一开始不知道应该设置多少个，所以轮训了4下 先设置默认4个，防止进度条出现问题
    Event_UpdateFindMoneyInfo, // 更新找回元宝信息 

    Event_CheckEquipStrengthenRedPoint,   //装备强化红点
    Event_ShowHpUsed,

    //神童
    Event_ShenTongRed,

    //章节
    Event_InitEndStoryUI,//激活章节增益

    // 系统属性变化
    Event_PropertyChange,   // 动态属性效果处理
    Event_StopAllProperty,   // 动态属性效果处理
    Event_ShowGetExp,
    Event_UpdateStarSky,
    Event_ShowExpByMinute,

    //天赋
    Event_UpdateTianFu,
    Event_ShowResetTianFuPanel,

    //工会召集令
    Event_InitGuildZhaoJi,

    //洗练
    Event_QuestionSuc,
    Event_UpdateQuestionStage,
    Event_QuestionEnd,

    //注魂
    Event_UpdateAnswerInfo,

    Event_EquipQHCancel,                                    // 继续或取消强化
    Event_EquipZhuHun,

    //BOSS牌匾
    Event_PlayBossBoardTween, // 播长牌匾动画
    Event_InitBossTargetBoard, // 初始化BOSS牌匾上的信息
    Event_UpdateBossTargetBoard, // 更新BOSS牌匾信息
    Event_ShowTargetBossBoard, // 显示BOSS牌匾
    Event_CloseTargetBossBoard, // 关闭BOSS牌匾

    //主界面滚动推荐已镶嵌
    Event_InitCopyScenePanel,
    Event_InitCardCopyScenePanel,
    //主界面-扫荡按钮
    Event_InitMopUpPanel,
    //主界面-副本扫荡需要货币界面
    Event_InitMopUpNeedUI,
    Event_InitJuHunMopUpNeedUI,
    //主界面-副本扫荡界面
    Event_InitMopUpUI,
    Event_InitBuyCopySceneCountUI,
    Event_UpdateAfterBuyCopySceneCount,
    //聚灵挑战
    Event_InitJuLingChallenge,

    // 特效
    Event_OnModelLoadDone,      // 模型载入完成

    //3.5活动
    Event_ActivityJump,
    Event_SwitchFind,           //3.50 切换到玩法找回界面

    Event_UpdateAfterMopUp,    //副本刷取后更新UI信息
    Event_InitAfterMopUpUI,    //初始化以后神木
    Event_UpdateOffLineReward, //更新离线经验

    Event_DiamondLevelUp,   //钻石等级变化
    //公会仓库

    Event_UpdateGuildWarehouseMoney,    //[公会秘库] 更新仓库灵石
    Event_UpdateGuildWarehouseItem,     //[公会秘库] 更新装备或隐藏装备
    Event_UpdateGuildWarehouseRecord,   //[公会秘库] 更新记录
    Event_ExitGuildWareManage,              //[公会秘库] 退出管理器
    Event_UpdateDonationEquipList,          //更新捐赠界面列表
    Event_UpdateGuildWarehouseDonationBtn,  //[公会秘库] 更新捐赠按钮状态

    //总战力提升
    Event_SetCombatUpAllFalse,
    Event_SwitctCombatUpPanel,
    Event_InitCombatUpReward,
    Event_SelectCombatUpItem,

    //英灵试炼
    Event_YingYanOnLevelStart, // 英灵试炼 开始
    Event_YingYanOnLevelEnd, // 英灵试炼 结束
    Event_YingYanUpdateRewards, // 英灵试炼 更新奖励

    // 记忆挑战
    Event_OnMemoryChallengeStart, // 记忆挑战 开始
    Event_OnMemoryChallengeEnd, // 记忆挑战 结束
    Event_OnMemoryChallengeUpdateRewards, // 记忆挑战 更新奖励
    Event_MemoryCardOnClick, // 点击卡牌

    // 洗练
    Event_UpdateXiLianEquip, // 更新已洗练装备
    Event_UpdateWishInfo, //更新洗练许愿单 剔除装备中的愿仪
    Event_GuildWarehouseCleanUp,//整理

    //翅膀额外特效
    Event_ShowActivateWingPanel,

    Event_SetChangeRingItem,                //温泉洗练方案设置

    Event_UpdateXiLianList,                 //更新洗练方案列表
    //界面交互
    Event_CopySceneShopJie,

    Event_ShopSelect,                               //商店某个页签被选中

    //BOSS挑战副本
    Event_UpdateBossCopySceneInfo,                  //刷新UI信息


    Event_RefreshRandomShop,                        //刷新随机道具
    Event_RefreshCarnicalTop,                   //刷新嘉年华顶部信息
    Event_RefreshCarnicalBottom,                //刷新嘉年华底部信息

    Event_RefreshNumRandomShop,//刷新固定数量随机道具


    //新增一夜嗨翻界面
    Event_GotoTeamInfo,
    Event_RefreshDailyRecharge,//每日充值
    Event_GotoTeamPlatform,
    Event_SetScrollViewEnable,

    Event_UpdateBossState,                      //世界BOSS 更新界面
    Event_UpdateBossAttention,              //世界BOSS 更新关注列表
    Event_AddBossAttention,                     //世界BOSS 将当前BOSS加入关注列表


    Event_UpdateStarSoulAttr,                   //星魂技能属性更新

    Event_ShowPetSoulPanel,                     //显示宠物星魂面板

    Event_SetMopUpLimitAllFalse,                //扫荡界面整体置为flase
    Event_SetCardLimitAllFalse,                     //卡牌挑战界面整体置为flase
    Event_UpdateMopUpGift,                      //更新扫荡界面的赠送物品数量
    Event_UpdateCardGift,                        //更新卡牌界面的赠送物品数量

    Event_AutoFindTeam,                         //自动组队

    Event_CheckUnLockWing,                      //检测翅膀解锁

    Event_UpdateGodEngineryPanel,               //更新御灵主面板

    Event_InitGodEnginerySkill,   //初始化技能

    Event_UpdateGuaJiSet,                           //更新挂机设置
    Event_ShowArtifactUI,    ////显示神器培养总面板
    Event_ShowGetNewArtifactUI,  //显示新获得神器UI
    Event_ShowAttributeLessUI,  //显示属性分离UI
    Event_ShowArtifactUIEffect, //显示神器升级时上半部分特效
    Event_HideArtifactUIEffect,//隐藏神器升级时上半部分特效
    Event_ArtifactLevelUp, //神器升级
    Event_ArtifactExpUp, //神器吞噬
    Event_SetArtifactRedPoint, //设置神器红点
    Event_ShowArtifactLevelUpPanel,
    Event_SelectArtifact, //选中一项神器
    Event_SetJumpIdForReturn, //为功能预告界面返回绑定本界面

    //幻境试炼
    Event_OpenExpCSUI, // 幻镜试炼界面

    Event_OpenExpCSOpUI, // 幻镜试炼入口界面

    //聚魂对抗
    Event_OpenJuHunCSStartUI, // 开启ui
    Event_OpenJuHunCSTowerUI, // 开启ui
    Event_OpenJuHunCSDSUI, // 开启ui

    // 乱斗战场
    Event_RefreshBrawlRewardState,  // 更新领取状态
    Event_ShowBrawlCountDown, // 开启倒计时剩余准备时间

    Event_InitStarSoulMessage,                      //重置七杀烙印信息，用于轮回效果的播放

    //门票合成
    Event_UpdateMenPiaoCompoundResult,

    //转职优化
    Event_UpdateChangeJob,

    //装备提升界面
    Event_EquipStepUpSuccess,                     // 装备提升界面成功

    //符文升级界面
    Event_RuneLevelUp,                           // 符文升级成功
    Event_RuneEquip,                             // 装备符文
    Event_RuneDecompose,                          // 分解符文
    Event_RuneCompose,                           // 合成符文
    Event_RuneUpdateRedPoint,                     // 符文界面红点
    Event_RuneShowLevelUpPanenl,                  // 符文升级进阶界面
    Event_RuneDemount,                            // 符文卸载
    Event_RuneDemountRet,                          // 符文卸载返回
    Event_RuneShowJieUpPanel,                      // 符文界面显示进阶
    Event_RuneEquipOnDecompose,                    // 马赛克装备列表

    // 符文升级选择
    Event_SpecialRuneChange,                      // 兑换的时候刷新进度条


    Event_UpdateRuneExpAndSpar,                   // 更新符文经验和符文石

    //炒饭界面
    Event_UPdateTreasureShopItem,                       //刷新炒饭商店界面
    Event_UpdateTreasureWarehouse,                      //刷新炒饭总仓库界面
    Event_TreasureItemSelect,                           //炒饭界面中某个页签被选中
    Event_RunesTreasureItemSelect,
    Event_EquipTreasureItemSelect,
    Event_UpdateTreasureMoney,                  //兑换货币
    Event_UpdateTreasureValue,          //更新炒币界面
    Event_InitTreasureShowPanel,   //初始化炒币界面

    Event_CsShopEChange,                      //兑换
    Event_CollectShopEChange,                   //兑换
    Event_EChangeTreasure,                         //兑换
    Event_EDoubleTreasure,                  //兑换

    Event_ActivityAllPeopleUpdate,       //全民狂欢活动更新

    //烟花
    Event_SetBuyFireWorks,

    //刷新
    Event_RefreshTreasure,

    //聚灵经验特效
    Event_ShowBestRecord,
    Event_SwitchEncourageType,  //切换界面聚灵等级
    Event_CloseExpSubUI,     //关闭界面
    Event_UpdateExpPotion,   //更新聚灵丹
    Event_UpdateExpEncourage,   //更新聚灵激励
    Event_ClearExpQueue,   //清空经验特效内容
    Event_ShowMoNengFeiXuUI,         //聚灵祭坛显示摩诃卧佛界面
    Event_UpdateMoNengFeiXuStage,   //聚灵祭坛当前摩诃卧佛阶段

    //洗练
    Event_PlayXiLianEffect,             //播放洗练特效
    Event_PlayOpenXiLianEffect,     //播放开启洗练按钮特效

    //自动转职第二版
    Event_ChangeJobCopyEndUI,        //转职结算面板

    Event_ExpCSEndUI,    //副本结束面板

    Event_GotoCombatSetPanel,    //跳转到战斗设置
    Event_GotoAutoSellSet,    //     自动转职副本 跳转到自动出售

    //引导红点
    Event_CheckXiLianRedPoint,      //检测洗练红点

    Event_UpdateBestDamagePanel, //狗剩砸龙蛋界面
    Event_ShowBestDamagePanel, //狗剩砸龙蛋界面
    Event_ShowDamageRankPanel, //伤害排行
    Event_UpdateSettingState, //自动出售服务器配置

    //骑灵套装界面
    Event_UsedBtnOpt_QiLing_Set0, //操作操作原神通一键替换按钮
    Event_UsedBtnOpt_QiLing_Set1,//操作操作原神通一键替换按钮

    //装备QiLingItem打折套装界面
    Event_UseBtnOpt_QiLingItem_Set0,//操作操作原神通一键替换按钮
    Event_UseBtnOpt_QiLingItem_Set1,//操作操作原神通一键替换按钮

    //御灵主红点
    Event_UpdateGodEngineryRedPoint, //御灵主红点

    //副本评价引导
    Event_UpdateMissionSectionReward, //章节面板是否可升级领取提示状态修改

    //章节
    Event_UpdateSection,//更新章节
    Event_EnQueueActivateWing,//添加播放的队列
    Event_ClearCopySceneCD,//清除副本的cd时间
    Event_UpdateGuildWelfare, //查看公会福利
    Event_ShowGuildBoss, //开启精英妖兽后查看

    //初始商店
    Event_InitTipSellItem,//初始化活动初始界面

    Event_FlySectionProcEffect,
    Event_SetCurrentSection,
    Event_ShowSectionRewardEffect,


    Event_OnUIAdapt,
    //新UI
    Event_SelectEnterPanel,
    Event_SelectEnterPanel_NoActivity,     // 请求VIP活动一级页签上的红点显示(用于新版限时活动全天候)

    Event_UpdateShopValue,//更新商店购物车
    Event_UpdateXianYuRecharge,     // 更新鲜玉充值

    //血脉功能预告
    Event_UpdataBloodLevelUp,

    //星魂功能预告
    Event_UpdataStarSoulPanel,
    Event_UpdataStarSoulHuanHua,
    Event_UpdataStarSoulLevelUp,
    //血脉任务首礼
    Event_UpdataPlayLevelUpEff,

    Event_UpdataBloodMis,         //血脉任务首礼 接受任务
    Event_BloodMisOnClick,        //血脉任务首礼 初始化binditem
    Event_UpdataItemEff,          //血脉任务首礼 更新item数目刷新特效 
    Event_OpenBloodMixUp,           //血脉任务首礼 升级界面

    Event_SetMissionListSelect,  //设置选择对应的任务列表

    Event_ShowHideLeftMissionPanel, //显示切换右下角任务面板
    // 右手任务列表
    Event_ShowLeftMissionPanel, // 显示左手任务列表

    //传送站评价
    Event_ShowCSEvaluetion,     //传送站评价

    Event_SetQXGoToBossBtnActive,//棋心集合
    Event_SetQXZhenYingBtnActive,//棋心集合     主要控制活动开启关闭


    Event_MoveCSEvaluetion,     //传送站评价箭头表示

    //守护界面
    Event_UpdateShouHuPanel,    //守护界面
    Event_GotoShiZhuangRanSe,

    Event_PlayStarEffect,//播放天官赐福星星提示

    Event_OpenLevelGiftPanel,//打开等级礼包界面
    Event_ShowRedPointOnFantacyWingTabBtn, // 飞翼界面上的红点
    Event_SelectTag,    //切换界面
    Event_RunesTreasureRedPoint,//刷新符石红点
    Event_UnLockNewFuWen,       //解锁新符文

    //链接到其他活动红点
    Event_AddAndDeleteAutoCombatBtnEffect,

    Event_RefreshMissionRoundReward,    //刷新轮回任务进度条
    Event_JumpZuoJiShouHun,             //跳转坐骑的守护获得界面
    Event_JumpZuoJiJiNeng,              //跳转坐骑的技能界面

    Event_ShenQiRenZhuPanel,    //神器刻印主界面

    Event_ShenQiRenZhuTag,          //神器刻印标签

    Event_UpdateEquipRed,   //更新装备界面的强化按钮和神佑按钮红点

    //假玩家初始化
    Event_FakeObjLoadOver,

    //隐藏假玩家
    Event_OnHideFakeObj,
    //通用签到
    Event_UpdateSignPanel,//U补签
    Event_ShowVipTimeInfo,  // VIp时长信息
    Event_UpdateDropNoticeList,// 元宝抽卡刷新滚动栏信息
    Event_UpdatePushItem,// 添加滚动栏提示
    Event_UpdateVipUIPanel,// VIP界面刷新
    Event_UpdateEnjoyGiftInfo,// VIP畅享刷新
    Event_UpdateDailyGiftInfo,// VIP每日礼包刷新
    Event_Update3DView,// 模型展示刷新

    Event_InitSelectGiftPanel, //初始化赠送界面
    Event_InitBuyGiftPanel, //初始化购买界面

    Event_FuLiPos,//福利中心跳转
    Event_InitGetSkill, //获得技能界面

    //技能分析
    Event_SetAnalyzeBtnState,                   // 设置功能预告之一键打BOSS界面
    //释放技能界面按钮状态
    Event_SetSkillRootOtherBtnState,

    Event_TreasureWarehouseRedPoint, //符石红点
    Event_OnClickFindReward, //点击找回

    Event_UpdateGuildWelfareRed, // 更新公会福利的红点
    Event_ShenQiRenZhuTagRedPoint, //神器刻印界面红点
    Event_ChangeShader,//切换shader

    Event_GodEngineryEffect,    //播放御灵主升级特效

    Event_UpdateStarSoulRedPoint,//星魂红点更新

    Event_ReachTheTaskExecutionPoint, // 到达任务执行点

    Event_OnOpenTipWorldBossUI,         //打开入口提示
    Event_OnOpenTipWorldBossUIWithDel,  //打开入口提示并且关闭神秘礼物ui
    Event_ScenePointChanged,           //场景点变化
    Event_BossInfoChanged,             //boss信息变化
    Event_WorldBossRefresh,             //boss刷新 
    Event_InitBossInfo,                     //初始化boss信息
    Event_UpdateLevelScene,           //更新场景和层级
    Event_OnOpenWorldBossUI,            //打开详细信息
    Event_ShowWorldBossSelectEffect,    //选中场景层级时特效
    Event_OpenWorldBossDamagePanel,     //开启伤害面板
    Event_UpdateWorldBossDamage,         //更新伤害信息
    Event_CloseWorldBossRewardIcon,     //force close icon
    Event_RefreshTuTeng,  //刷新土腾标志
    Event_QuickExitScene,                      //快速退出场景

    Event_MXYPersonBossRefresh,    //人形BOSS刷新   梦幻岛
    Event_TuTengChange,            //土腾改变    梦幻岛

    Event_InitActivityItemList,//初始化锁魂塔item

    Event_CloseProgresSlider, //关闭进度条面板

    // 役界玲珑群升级界面
    Event_ShowXiLianFuBenUI,                // 显示役界玲珑群界面
    Event_UpdateXiLianFuBenStage,   // 役界玲珑群 更新阶段信息

    // 膜拜活动
    Event_ShowMoBaoPanel,                        // 显示主面板
    Event_ShowSkillPanel,                                // 显示技能面板
    Event_UpdateMoBaiFlower,                 // 更新献花数
    Event_UpdateMoBaiBomb,                       // 更新鼓舞度
    Event_UpdateKingMessage,       //更新王者祝福
    Event_GetAllDanMu,        //获得所有祝福
    Event_UpdateDanMu,       // 更新队友
    Event_SelectKing,         // 选择王者


    Event_UpdateActivityMenu,   // 活动目录 更新界面按钮
    Event_UpdatePreActivityMenu, // 活动目录 开启更多界面
    Event_UpdateActivityMenuRedPoint,                           //活动目录 更新红点状态

    Event_OpenZhuanJuHua,  // 专聚花
    Event_CloseZhuanJuHua, // 关闭专聚花

    // vip
    Event_UpdateVIPInvestByBuy,       //专项投资刷新购买元宝信息
    Event_UpdateVIPInvestByGet,    //专项投资刷新领取奖励信息  
    Event_RefreshVIPRedPoint,      // 刷新vip的红点状态   整理vip代码刷新红点用到
    Event_BuyYuanBaoInvest, //元宝投资

    //运购
    Event_InitYunGou,                   //初始化运购界面
    Event_UpdateBuyYunGou,      //刷新运购界面
    Event_UpdateGetYunGou,      // 刷新运购界面上领取的celllist

    Event_UpdateDemoSubGrid,// 更新轮播表子表
    Event_CheckSevenDayRedPoint,//检测观测日红点

    Event_BottomRightBtnOnClick,//点击右下角的按钮
    Event_Update_Common_FunctionOpen, // 通知通用系统开启面板刷新
    Event_CommonUpdateMenuList, //查询功能开启发菜单刷新事件
    Event_UpdateBottomMenuRedPoint, //更新菜单红点
    Event_AvatarPaoPao, //换新头像冒泡特效
    Event_CloseBottomRightMenuByWorldBoss,//强制关闭右下角菜单
    Event_SetMenuOpenState,     //屏蔽状态下关闭菜单
    Event_ChangeBottomRightMenuByFly,//禁止飞行时的按钮显示

    // 福利中心红点
    EventCheckFuLiRedPoint,

    Event_ShowBottomMissionDesc,// 显示底部菜单描述
    Event_HideBottomMissionDesc,// 隐藏底部菜单描述
    Event_GetSkillEffect,       // 获取技能特效

    Event_UpdateEquipCompoundResult,// 更新装备合成结果

    Event_UpdateYueKaPanel,//月卡界面更新

    Event_ClearPathPoints,            //清除轨迹点

    // 假NPC说话特效
    Event_CloseOrOpenNpcPaoPaoRoot, // 关闭小NPC说话
    Event_ShowStoryPaoPao, // 显示NPC说话
    Event_CloseStoryPaoPao, // 关闭NPC说话

    Event_UpdateKaiFuActivity, //开服庆典活动

    Event_FirstFunOpenTower,    //首次触发封魔塔检测播放Tip

    Event_XiLianRedPoint,    // 洗练开启按钮处的红点
    //钻石投资 需要在打开礼包界面的时候调用这里的同样的事件
    Event_OpenYuanBaoTouZi, //结果领取，只显示1号
    Event_OpenYuanBaoTouZiPlus, //显示1和2号

    //每日一炮event
    Event_OpenFireWorks,    //召唤界面

    Event_OpenShop,  //打开商城
    Event_OpenShop3,

    Event_OpenDrop3,       //打开元宝抽卡UI

    // 引导 点击Npc
    Event_InitMiniMapTip,

    // 任务目录
    Event_UpdateOCTime,

    // 挑战秘法红点
    Event_CheckChongZhoRedPoint,

    //检测周围是否有Npc或者要挑战的英雄
    Event_CheckXianYuTag,//检测Npc或者目标是否打死
    Event_XianYuRedPoint,//主界面鲜玉按钮红点
    Event_YuanBanInestReq, //元宝投资错误回复

    Event_ChangeJobSkillTip, //转职技能预告

    Event_InitCardInfo,     // 初始化卡牌信息
    // 称号红点
    Event_UpdateTitleRedPoint,

    Event_UpdateFirstRecharge,// 刷新首充界面

    // 聚魂
    Event_AddNewJuHun,
    Event_EquipJuHun,
    Event_UnLockJuHunHole,
    Event_JuHunLevelUp,
    Event_UnEquipJuHun,
    Event_JuHunDecompose,
    Event_JuHunCompose,
    Event_ShowJuHunLevelUpPanel,         //显示符文升级界面
    Event_UpdateJuHunRedPoint,          //聚魂红点
    Event_ShowJuHunDecomposePanel,      //显示符文分解界面
    Event_JuHunSelectFirstItem,         //选择第一个符文
    Event_SetSelectAllFalse, //设置符文合成选中为false

    //封魔塔材料提升
    Event_UpdateZhuHun,
    Event_OnZhuHunLevelUp,

    //天赋
    Event_TianFuLevelUp,
    Event_TianFuReset,

    //封魔塔界面更新
    Event_UpdateTowerStageInfo,
    Event_UpdateTowerStageTargetInfo,
    //账户中我所拥有的账户
    Event_UpdateOwnedAccountList,
    //改变账户被绑定状态后，更新印记界面
    Event_UpdateOwnePlacardInfo,
    //Buff界面
    Event_UpdateRechargeFirstBuyFlag,

    Event_SkillTipsInit,
    Event_ShowFunctionInit,           // 正常显示Function开启显示
    Event_ShowFunctionInitStarSoul,   // 星魂初始化显示

    //合成
    Event_InitHunGeTips,
    Event_OpenRechargeUI,

    Event_UndateHunGeInfo,  //更新魂格信息

    Event_UpdateRechargeAndConsumePanel, //更新survey选项后，及时更新界面

    Event_ShowKaiFuJizi, // 显示开服集字界面

    //神器刻印
    Event_ShowShenQiRenZhu,
    Event_CloseSelectHunGe,
    //关闭充值界面
    Event_CloseRechargePanel,
    Event_UpdateKaiFuPaiHangRedPoint,    //开服活动排行嘉奖前台展示修改
    //角色界面T台展示
    Event_UpdateOnLineGiftList,
    Event_CancelAutoGodEnginery,// 取消自动御灵主并提示

    Event_OnFocusTargetChange, // 当选中的目标发生改变时，这这里处理需要屏蔽的问题
    //简爆
    Event_JianBao,                  //简爆

    Event_UpdateTianXingBaoGeRecord,
    Event_InitTipTreasurtePlace,    //初始部落领地
    Event_UpdateTreasurePlaceGift,      //部落领地 额外转盘
    Event_UpdateTreasurePlaceNextLayer, //部落领地 下一层
    Event_UpdateTreasurePlaceMission,       //部落领地 任务

    Event_SetAcvtivityAvatarAllFalse,       //养成界面所有项全部置空
    Event_ActivityAvatarBtnOnClick,         //养成界面选择Avatar
    Event_AfterAvatarLevelUp,               //Avatar升级特效操作
    Event_AfterAvatarChangeModel,               //Avatar升级模型跟踪
    Event_AfterAvatarHideModel, //隐藏模型
    Event_AfterAvatarUnLockNewModel,     //Avatar升级解锁部件特效操作

    Event_XianShiQiangGouItem,  //限时抢购界面的item



    //神兽
    Event_AddorDeleteShenShouItem,
    Event_EquipShenShouItem,
    Event_QuickUnEquipShenShou,
    Event_SelectShenShou,
    Event_AddShenShouSelectCount,
    Event_StrengthenShenShou,
    Event_UpdateShenShouRedPoint,
    Event_OpenShenShouStrengthenPanel,  //打开神兽加力界面
    Event_SelectShenShouUnit,   //神兽加力界面选择神兽框
    Event_ShowAddSelectCountPanel,   //神兽加力界面显示不够选择个数的提示界面
    Event_ShowAddShenShouSelectCountPanel,   //米字旗加力界面显示不够选择个数的提示界面

    //天狐
    Event_ShouHuangXiLevelUp,         //寿皇玺升级
    Event_ShouHuangXiSkillTip,     //寿皇玺技能Tip
    //巅峰狩猎
    Event_LadderMatchTimeOut,   //匹配时间超时 按钮刷新
    Event_SkillLadderMove,    // 狩猎界面上的嘉奖
    Event_UpdateLadderRedPoint,// 更新红点
    Event_UpdateLadderHonorPanel, // 更新玩家嘉奖信息
    Event_UpdateLadderMission,  // 更新任务
    Event_UpdateLadderTargetInfo,// 更新对手展示信息
    Event_ShowLadderMainUI,   //  主ui面板
    Event_CloseLadderMainUI, // 关闭ui 
    Event_ShowLadderRoundEffect,//开始播放 

    Event_UpdateRoundResult, //结算显示
    Event_ShowLadderEndUI,// 副本结束
    Event_RestLadderCountTime,// 斗者战倒计时 
    Event_UpdateLadderRank,// 更新排名和积分信息
    Event_Start30CountTime,//开始30倒计时计时
    Event_InitLadderSeasionPanel, //初始化赛季选择界面
    Event_OnChangeFlyUI,   // 当切换飞行时强制关闭某些按钮

    Event_UpdateChangeJob4RedPoint, // 更新转职4红点
    Event_FindRedPoint, // 更新转职4红点


    //御魂
    Event_UpdateEquipGhostItem,
    Event_SetEquipGhostSelectAllFalse,
    Event_UpdateCurGhost,
    Event_UpdateBottomMoney,
    Event_OnGhostLevelUp,   //御魂升级
    Event_OnGhostAttrEffectJieUp,   //御魂卡槽进化
    Event_OnHuLingLevelUp,              //护灵升级 
    Event_CheckEquipGhostRedPoint,// 御魂 检测装备红点
    Event_UpdateGhostLevelUpRedPoint,// 御魂 属性刷新时检测当前属性红点

    //材料提升
    Event_UpdateCompoundMaterial, // 更新材料提升界面

    //转换门派
    Event_ShowChangeMenPaiUI,                  //显示转换门派界面
    Event_OnChangeMenPai,  // 确定转门派技能洗练
    Event_OnChangeName, // 确定改名因为Map特殊的原因，通知基类进行处理。

    Event_SetGuideBeautyVisible, //引导美女出现

    Event_ShowRechargeRedPoint, //显示充值按钮和充值界面中的红点
    //卡牌提示界面
    Event_CloseCardTipsPanel,

    //聚魂副本
    Event_CloseChapterDetailPanel,

    //精选限购
    Event_ShowJingXiXianGouButton,
    Event_JingXiXianGouBuyOK,
    Event_JingXiXianGouAnimator,//精选限购 动画打开次


    //Oppo
    Event_UpdateOppoRewardState,
    Event_UpdateOppoVipInfo,
    Event_UpdateOppoLaunchState,
    Event_ShowHideGongGao,//公告界面 打开关闭


    Event_UpdateHuanTianShenDianStage,//幻天山巅阶段更新

    //世界杯
    Event_WorldCupBetSuccess,//投注成功
    Event_WorldCupKeyboardSubmit,//键盘提交
    Event_WorldCupKeyboardMaskClick,//点击遮罩
    Event_WorldCupHotGameRefresh,//更新热门赛事列表
    Event_WorldCupShopRefresh,//更新商城列表
    Event_WorldCupRankRefresh,//更新排行榜
    Event_WorldCupTabClick,//点击标签
    Event_WorldCupItemBuySuccess,//道具购买成功回包
    Event_ShowHuanTianShenDian, // 幻天神殿
    Event_ShowTianDaoShengYuan, // 天道圣源
    // 天道圣源
    Event_BenYuanRefreshEquipAndBag,    // 负责刷新装备列表与背包
    Event_BenYuanEquipEffect,           // 装备中装备圆羲激活特效动画
    Event_BenYuanUnEquipEffect,         // 装备中卸载装备特效动画
    Event_BenYuanQiangHuaInit,          // 圆羲进厍界面初刷新
    Event_BenYuanItemClick,             // 点击进厍中的装备项
    Event_UpdateBenYuanBagList,         // 背包列表刷新
    Event_UpdateJieYuanBagList,         // 分解列表刷新

    Event_SelectAuctionBagByType, // 商行根据筛选类型，控制显示商行装备列表
    Event_BenYuanItemLevelUpSuccess,    // 进阶界面装备进阶成功
    Event_BenYuanStepUpInit,            // 进阶界面的界面初始化

    Event_BenYuanItemStepUpSuccess, // 装备阶次提升成功
    Event_TianDaoShengYuanDropBox, // 天道圣源掉落的
    Event_TianDaoShengYuanRank,     // 圆羲排名更新
    Event_TianDaoShengYuanPanel,    // 圆羲进度界面

    Event_ActiveTianDaoShengYuan,   // 激活圆羲
    Event_BenYuanCompoundRefresh,   // 进阶合成界面的刷新
    Event_TianDaoShengYuanLvl,      // 圆羲等阶变化

    Event_ShouHuChangePanleInit,        // 守护进阶界面的初始化

    //灵宝的进阶
    Event_UpdateLingBaoPoint,   // 灵宝的红点
    Event_LingBaoUnLockSuccess, // 灵宝解锁
    Event_LingBaoLevelUpSuccess,// 灵宝进位
    Event_LingBaoQiLingSuccess, // 灵宝器灵
    Event_LingBaoLevelUpInit,// 灵宝进位界面
    Event_LingBaoQiLingInit,// 灵宝器灵宝
    Event_UpdateLingBaoRedPoint,
    Event_ReceiveFuLiDaTingReward,      //领取福利大厅的奖励 更新福利大厅的界面

    Event_UpdateHunLiStage,         //更新魂礼进度
    Event_XinHunDaJiPanelType, // 新婚大集界面
    Event_UpdateYaoQingBinKePanel,      //更新要请号的宾客列表数据
    Event_UpdateWedingPeopleMaxNum,     //更新仙缘值上限
    Event_UpdateMarrySceneValue,  //更新4个玫瑰红心属性
    Event_UpdateYuYueChengGongPanel,    //更新绑定成功界面
    Event_OpenMarrySceneUI,             //打开婚姻主界面
    Event_UpdateBinKeGuanLiPanel,   // 更新宾客管理界面的数据
    Event_UpdateMarryExp,   //  更新婚礼幸福值
    Event_UpdateMarryMeiShi,    //  更新婚礼上的魅力值
    Event_UpdateBaiTang,// 更新魅力值拜堂
    Event_UpdateXiTangTime,// 更新信息花费时间
    Event_UpdateMarryItem,// 更新专用道具限制
    Event_CloseMarryPlayer,// 关闭关闭人数表界面
    Event_UpdateMarryRedPoint,// 更新婚姻红点
    Event_UpdateMarryScene,// 更新夫妻场景专用label

    Event_UpdateShenWangLiLian,         //更新神王历练

    Event_SetGuildLuckyPacketBtnPos,    //设置公会红包按钮位置

    Event_SetAcRedBagBtnPos,//设置活动红包按钮位置
    Event_ShowAcRedBagBtnList,//显示活动红包按钮列表
    Event_SetAcRedBagNextStartTime,//设置下次开始时间
    Event_ShowAcRedBagEffect,//显示活动红包闪等图标按钮
    Event_StopAcRedBagEffect,//显示活动红包闪等图标按钮
    Event_ShowTipAcRedBag,//显示活动红包提示
    Event_PlayAcRedBagBtnItemBaoDian,//显示活动红包按钮加入新活动的爆点效果

    Event_OnShengLingUnLock,            //圣领解锁
    Event_OnShengLingLevelUp,           //圣领进阶
    Event_OnShengLingJieLvlUp,
    Event_ShowShengLingPanel,           //圣领栏右侧主面板
    Event_UpdateShengLingRedPoint,      //圣领管红点
    Event_InitShengLingSpecial,   //初始化特殊处理

    Event_UpdateShengLingBossList,    //刷新圣领BOSSListView
    Event_SetShengLingTarget,
    Event_InitShengLingAllDropList, //初始化圣领的创力之门

    //主界面圣领打开强化界面
    Event_QiLingQH_Step_0,  //穆灵强化
    Evnet_QiLingQH_Step_1,
    Event_SanShengQH_Step_0,    //三神
    Event_SanShengQH_Step_1,
    Event_ShengLingJie_Step_0,    //圣领打开阶界面
    Event_ShengLingJie_Step_1,

    Event_AddJieSoulStone, // 添加宠物魂石
    Event_JieYuanRefreshEquipAndBag,    // 装备列表与背包刷新
    Event_UpdateJieYuanPoint,           // 截圆羲红点显示
    Event_JieYuanLevelUpSuccess,        // 截圆养成节初化
    Event_JieYuanDecomposeSuccess,      // 截圆羲分界

    //洞天公告栏
    Event_ShowCardCompoundDlg,
    Event_SwitchServer, //检测是否触发切换服务器，否则进行服务器经验获取的显示

    // 浩天福利活动
    Event_UpdateDuoMaoMaoInfo,                  // 更新活动信息
    Event_UpdateDuoMaoMaoPanel,
    Event_ClearEvent,

    // 碎片合成界面
    Event_UpdatePeiShiCompoundInfo,

    Event_JieYuanCompoundRefresh,   // 截圆羲合成界面的刷新
    Event_InitPeiShiPanel,   // 初始化配饰界面
    Event_OnPeiShiSiftUpdate,   // 配饰界面筛选条件触发
    Event_SetSelectPeiShi, //配饰选择

    Event_OnPeiShiHeadChange,//配饰头变化
    Event_OnPeiShiChatChange, // 配饰聊天框变化

    //年度之战
    Event_InitTempCobat, // 年度之战：临时战力提升界面
    Event_UpdateSealCopyEndPanel, //打开副本结算界面
    Event_OpenSealCSUI, //打开副本界面
    Event_CloseSealSubUI, //关闭副本界面
    Event_SwitchSealEncourageType, //切换界面年度之战等级

    //特质
    Event_UpdateTeZhiBag,//特质背包物品集合
    Event_UpdateTeZhiComponent,//获取特质成分列表
    Event_InitTeZhiQiangHua,//初始化特质强化界面
    Event_OnTeZhiLevelUp,//特质升级后收到的返回
    Event_InitTeZhiSkillTip, //初始化特质技能提示
    Event_SelectTeZhiFenJieItem, //选择分解中的一个特质物品
    Event_CheckTeZhiFenJieRedPoint, //更新特质总的分解红点
    Event_CheckTeZhiBagRedPoint, //检测特质背包中的红点
    Event_CheckTeZhiRedPoint, //更新特质总的红点
    Event_CheckZhuanJingRedPoint, //更新特质转经界面的红点
    Event_CheckPeiYangRedPoint, //更新特质培养界面的红点
    Event_CheckHuanHuaRedPoint, //更新特质幻化界面的红点

    //转经
    Event_UpdateZhuanJingItem, //更新转经列表         
    Event_ResetZhuanJingList,//重置转经列表
    Event_SetSelectZhuanJingItem,//选择一个转经指定栏
    Event_SelectZhuanJingFenJieItem,//选择一个转经物品进行分解
    Event_UpdateZhuanJingCost,//获取消耗分解的特质
    Event_OnItemZhuanJingClick, //当转经条目栏被点击后进行相应的显示
    Event_OnItemZhuanJingResetClick, //当转经条目栏被点击【书的重置按钮后】进行相应的显示
    Event_UpdateTeZhiPoint,//更新特质积分

    Event_UpdateZhuanJingDownRedPoint, //下部分转经的红点

    Event_OnOpenWorldServerUI,      //界面打开


    //祝福
    Event_Blessing, //祝福界面
    Event_BlessingTips, //祝福
    Event_BlessingRed, //祝福红点
    Event_ExpBlessingRedPoint, //经验祝福红点
    Event_MainBlessingRed, //神王祝福主界面红点
    Event_SetSealEffect, //激活印特效
    Event_BlessingRoleRed,//印上角色红点

    //神王游乐场
    Event_UpdateShenWangYouLeChangStage,//神王游乐场阶段更新

    // 命格
    Event_UndateMingGeInfo,  //更新当前命格属性信息
    Event_UpdateChangeJob5RedPoint, // 更新转职5红点
    Event_CloseSelectMingGe, // 关闭界面
    Event_InitMingGeTips, // 命格提示开始
    Event_InitMingGeAllAttrTips, // 初始化命格所有属性
    //迁发堂
    Event_UpdateDorveraFaRank,//更新排位,
    Event_UpdateDorveraFaBoss,//更新boss位置
    Event_ShowChiJiMainUI,  //打开界面
    Event_CloseChiJiMainUI,  //打开界面
    Event_InitKuaFuChiJi,   //初始化跨服界面
    Event_KuaFuChiJiStart, //进入图

    Event_UpdateChiJiGameStage,//更新阶段阶数
    Event_InitChiJiEndPingJiaInfo,//初始化结算评级标签
    Event_ChiJiRuMoTime,    //炽迹如魔计时
    Event_UpdateChijiSuoQuan,//炽迹之权更新
    Event_UpdateDorveraFaStage,//迁发堂通用场景  更新阶段信息
    Event_CloseChiJiUI,//关闭界面
    Event_OnOpenStarSoulSkill,//打开属性技能界面
    Event_OnLearnStarSoulSkill, //学习星魂技能
    Event_UpdateDorveraFaEndPanel,//迁发堂结算
    Event_CleanDorveraFaStage,//清楚
    Event_ShowDorveraFaSceneUI,//通用迁发堂布局
    Event_ChijiTips,//界面打开提示



    //表情
    Event_ShowEmotinTip, //显示表情tip
    Event_GetEmotion, //获取表情

    Event_UpdateShouHuInfo, // 任务守护护送更新信息
    Event_InitDonationEquipList, // 初始化捐赠列表信息
    //攻城.
    Event_SetGongChengOpen, // 设置攻城是否开启
    Event_UpdateGoldEndPanel, //更新灵晶结算界面
    Event_UpdateXiLianEndPanel, //更新洗练结算界面

    //Kneadface 捏脸
    Event_SelectKneadFaceItem,
    Event_SelectKneadFaceItemShow,
    Event_SelectKneadFaceSelectItem,
    Event_ChangeKneadFaceData,
    Event_ChangeClothing,
    Event_ChangeInitClothing,
    Event_ChangeEyeBrow,
    Event_ChangeTatto,
    Event_ChangePupilColor,
    Event_ChangeLip,
    Event_ChangeEye,
    Event_BackCreateRoleUI,//涅槃捏脸返回
    Event_ChangeKneadFaceTitleText,//捏脸标题改变
    Event_SaveKneadFaceDataOnServer,//捏脸确定面板设置
    Event_ChangeFaceMesh,//捏脸面板设置
    Event_KneadFaceItem,    //捏脸初始界面
    Event_KneadFaceItemSaveStartState,  //修改老玩家捏脸状态为已修改
    Event_KneadFaceItemResetStartState, //退出修改老玩家捏脸界面 状态为未修改

    //捏脸点击选项设置人物位置和镜头
    Event_KneadFaceSetPrefab,
    Event_Pillar_Rising, //石柱升起  地面摇晃
    Event_AxeEffect, //选择斧头
    Event_CloseTheurgySetting,

    //关闭捏脸界面->镜头角度、人物坐标还原
    Event_CloseKneadFaceRoot,

    //时装界面加载完毕
    Event_LoadedFaceModel,

    //现在大招时间
    Event_BigSkillShowTime,
    //天狐剧情时触发设置钻石标签的位置
    Event_OnDiamondTabSelect,

    // 星图设置钻石标签
    Event_SelectDiamondTab,
    Event_SetDiamondTabRedPoint,

    // 星图串场特效管理
    Event_SelectShutWeatherMgr,

    Event_SetWeatherSystemState,   //设定跨屏BOSS状态

    // 二级密码
    Event_UpdateLevel2PwdPanel,

    //打开获取到新模型的界面
    Event_ShowGetNewModelUI,

    Event_OpenChatMissionPanelInFriendUI, // 更新聊天界面任务

    Event_ShowDiamondEffect, //钻石合成完成启用光效
    //神魂罗盘
    Event_UpdateFirstRechargeBtn, //更新罗盘按钮界面
    Event_UpdateFirstRechargeUIModel, //更新罗盘界面模型

    Event_UpdateBOSSInvestPanel,  // 更新BOSS投资界面

    Event_ResetRuneTreasureEffect,

    Event_SetMissionTypeSelect, //恢复任务跟踪j界面默认选项
    Event_SceneChange, //场景切换事件
    Event_Back2Login,
    Event_LoginSDK,
    // 功能开启刷新
    Event_OnChangeFunctionOpen,


    Event_ShowFuliSign,//福利大厅 打开签到界面
    Event_ShowLevelGift, //福利大厅 打开等级礼包界面

    Event_SetUiModelFalse, //创角 官网 恢复人物的显示

    // 创建角色界面
    Event_MoveSpecialForCreateRoleUICanSetTime,
    Event_ResetMoveSpecialForCreateRoleUICanSetTime,
    Event_ResetGuaDianForRotateCamera,//重置拖拽的脚位置


    Event_UpdateQuickChangeEquip,   //刷新快速切换装备
    Event_UpdateUnlockQuickChangeEquip, //刷新快速切换装备解锁状态
    Event_UpdateEquipQuickChangeItemUnlock, //刷新快速切换装备解锁
    Event_ShowEquipQuickChangeItemUnlockTip, //显示快速切换装备解锁项的tip

    //同屏修仙-角色界面的基本信息中-个人详情界面
    // ---begin
    Event_InitCardTrainInfo,

    // 同屏修仙-卡牌
    Event_UpdateCardTrainInfo,
    Event_UpdateJiBanTableItemInfo,
    Event_UpdateJiBanTableItemBtn,
    Event_UpdateJiBanPanel,
    Event_ShowRedPointForCardPanel,
    Event_UpdateCardExpanedTabRedPoint, //芥子空间红点
    Event_UpdateCardExpanedMoney,
    Event_UpdateBookItemChain,//卡簿章节
    Event_UpdateCardGamePanel,//刷新卡牌游戏界面
    Event_UpdateLockExpandPanel,//刷新锁定中的界面
    Event_UpdateUnLockExpandPanel,//刷新解锁中的界面
    Event_UpdateLockExpandItem,//刷新某个锁定中的卡牌
    Event_CardExpandIDecomposeSuccess, //卡牌衍化分解成功
    // ---end

    // 珍宝阁购买成功
    Event_BuyItemSuccess,
    Event_RefreshShopBtn,

    //键盘
    Event_KeyBoardValueChange,

    Event_PicturePuzzle, // 拼图
    Event_GetQuestionData, //题目更新
    Event_UpdateDaTiAnswerInfo, // 答题人数信息更新
    Event_UpdateDaTiRankInfo, // 答题榜信息更新

    //二级密码
    Event_UpdateLevel2PwdSelectUIType,
    Event_Level2PwdRet,

    //武神传
    Event_TheInherit,
    //武神传界面进程中断重连
    Event_UpdateInheritMission,
    //武神传任务是否进入
    Event_UpdateInheritEnterState,


    Event_ShowRechargeBtn,  //查看充值面板

    Event_UpdateTipUpBtns,  //提示界面排序

    Event_SetBottomDescDel, //底部功能预告说明

    Event_BossCopySceneItemSelect, //BOSS挑战界面某个item被选中

    Event_CheckAllRedPoint_RightNow, // 立刻查询所有红点

    Event_CheckOtherMissionIsNull,  // 主界面框最下边的更换任务，当该任务被全部刷取后，调用该事件

    Event_UpdateCurSelectedMissionDiamondId, //当钻石合成完成后，通知界面更新当前选中的钻石id，不然会引起混乱

    Event_UpdateGuildDinnerStagePanel,  //更新聚宴界面
    Event_UpdateGuildDinnerStageCount,  //更新聚宴界面

    Event_AttrTabShowRedPoint,// 属性

    Event_FlowerUIOpen,// 鲜花

    Event_FlowerRetOpen,// 赠花回调

    Event_GetFlowerOpen,// 收花

    //功能开启道具特效
    Event_ShowSpecialTipItem, // 显示功能开启提示


    Event_OnOpenBatchTip, //充值礼包批量购买提示

    Event_SwitchPanel,            //切换界面 斗者战结束按钮->编年群英战评价

    //静默修仙礼包界面当前购买页面btn标记
    Event_ChangeJingXiXianGouYPos,

    //切换界面打开装备界面并切换到对应的栏目
    Event_SwitchEquipPanelSelect,

    //新年版本
    Event_OnSceneLoadEnd, // 场景加载完成

    Event_UpdateDingShiBaoXiang,    //定时宝箱刷新
    //昕瑞
    Event_InitXinRuiSeasonPanel, //初始化赛季选择界面
    Event_UpdateXinRuiRank, // 更新排名和积分信息

    Event_UpdateZhongShenDianPanel, //服侍中神殿
    Event_UpdateAnalyzeItemState, // 更新功能预告一键秒杀状态

    Event_LadderResetTargetHp,  // 斗者战恢复对手血量
    Event_UpdateAllTargetAnalyzeItem,// 更新所有对手的功能预告状态

    Event_SetRechargeTipsLabel, //微创赠送
    Event_ShowFunctionQiPao,   //显示功能开启气泡
    Event_FirstRechargeData, // 首充界面
    //调查问卷
    Event_SurveyOptionClick,
    Event_SurveyAnswerReply,
    Event_SurveyGetReward,
    Event_SurveyInputSelect,
    EventCheckSurveyRedPoint,
    Event_PurchaseAndRestitut, // 洗诈系统  购买、退礼界面

    //灵罡
    Event_LingGangTabRedPoint,
    Event_LingGangValueChange,
    Event_UpdateTargetLingGang,
    Event_UpdateLingGangModelShow,
    Event_AddLingGangExp,
    Event_LingGangLevelUp,
    Event_UpdateLingGangCombat,
    Event_LingGangDecompose,
    Event_LingGangStepLevelUp,
    Event_LingGangSkillLevelUp,
    Event_LingGangSkillReset,
    Event_LingGangFenJieSuccess,
    Event_UpdateLingGangZhiYuanRedPoint, // 灵纲之源红点
    Event_LingGangAccPageRefresh, //灵刚等阶变化
    Event_LingGangXLingLvUp,//灵刚系灵升级


    //虚灵现阵
    Event_XuLingXianZhen,       //进入虚灵现阵副本显示UI
    Event_XuLingXianZhenBossEnter,      //进入领地场，boss活动开始
    Event_XuLingXianZhenBossEnterTip,           //boss活动开始 BanneCutScene显示
    Event_XuLingXianZhenBossLeave,      //boss活动结束场景
    Event_XuLingXianZhenEndPanel,       //虚灵现阵结束结算面板


    Event_UpdateStrengthenEquipInfo,                    //装备强化UI刷新

    // 关闭占卜屋NPC
    Event_OnClosePlacardUI,


    //周一 幸运抽奖
    Event_MondayLuckDrawMissionUpdate,//更新幸运抽奖进度条
    Event_MondayLuckDrawItemsUpdate,    //更新幸运抽奖奖池
    Event_InitMondayLuckDrawShowPanel, //初始化幸运抽奖界面
    //周一 幸运抽奖 选择 start
    Event_MondayLuckDrawRollItem, //选择幸运抽奖
    Event_UpdateMLDNoticeList,   //更新幸运抽奖结果公告Notices
    Event_MondayLuckDrawRollFail, //幸运抽奖挂机抽奖
    Event_MondayLuckDrawRollNewIcon, //周一幸运抽奖的抽奖轨迹的New提示刷新
    Event_MondayLuckDrawSelectItemNewIcon,//周一幸运抽奖的挂机抽奖选择的New提示处理
    // 周一 幸运抽奖 选择 end

    //供SDK调用的
    Event_StartSDKLogin,//启动SDK的登陆过程

    Event_UpdateGuildWarehouseBagSizeShow,

    //仆从养成
    Event_UpdateJinYongData,

    // 晋庸 停止数据服务器发送
    Event_StopJinYongData,

    Event_YunGouResetRewardShowPanel,       //运购领取奖励

    Event_YunGouSwitchPanel,            //运购切换界面

    Event_SpecialBeginWeatherToMOV,//播放影片前
    Event_SpecialFinalWeatherToMOV,//播放影片后

    //魂匠寻宝
    Event_InitHunJiangXunBaoPanel,
    Event_ShowHunJiangXunBaoItem,
    Event_ShowTreasureShowPanel,
    Event_ShowHunJiangXunBaoFreeCount,

    // 命格引导
    Event_DestinyClickObj,  // 激活Obj
    Event_DestinyBloodUpdate,  // 命格和血脉之间切换刷新
    Event_DestinyBloodRedPoint,  // 血脉红点
    Event_DestinyHideTab,    // tag面板隐藏

    Event_DestinyNatalChartRedPoint, //本命红点
    Event_DestinyNatalUpdateLevel,  //本命等级变化  通知界面更新今日状态和heroIcon
    Event_DestinyNatalUnLock,  // 本命解锁最高属性

    Event_DestinyTemperLevelUp, // 炼体升级刷界面表现
    Event_DestinyCultureLevelUp, //  栽培升级界面刷新

    Event_DestinyUpdateRedPoint, // 检测命格IconRP是否开启
    Event_DestinyInitRedPointFunc, // 开启检测命格IconRP注册
    Event_DestinyMainUIRedPoint, // 首次进入主界面开启检测并刷新
    Event_DestinyUpRedPoint,    // 升级刷一次红点

    Event_DestinyUpdateCombat,  //  升级/获得新天命 刷新战力

    Event_DestinyHideOtherUI,  // 命格剧情播放时关闭其他的界面
    Event_DestinyStoryEnd,     // 命格逍遥宫剧情结束

    Event_DestinyGalaxyStoryEnd,   // 银河剧情结束通知他界面

    Event_DestinyGalaxyUnlock,  // 银河战域解锁时下发      

    Event_DestinyCuiLianTipsBtnClick,  //点击炼体按钮后通知命格主界面

    Event_DestinyCloseTips, // 点击空白关闭Tips

    Event_DestinyCloseCommonItemTips, // 关闭通用提示框

    Event_DestinyTemperRedPoint, // 炼体红点

    //快递NPC

    //主界面刷新快递NPC
    Event_UpdateEasterEggPanel,

    //界面刷新奖励显示
    Event_UpdateLastYunGouOnLastPanel,


    //命格新灵进度和剧情
    Event_DestinySpiritUnlock,
    Event_DestinySpiritStoryEnd,

    //境界红点
    Event_RealmRedPoint,

    Event_SwitchToChapterTabInRealm, //境界界面切换到章节

    Event_JumpToCurentChapter,  //跳转到当前章节

    Event_UpdateTargetTaiGuYiBaoItem, //更新目标的太古遗宝
    Event_OnTaiGuYiBaoItemMissTime, //遥控水晶遥控结束

    //月卡礼包
    Event_UpdateIapGiftUI,  //更新添加月卡礼包界面显示

    //幸运大转盘
    Event_InitLuckyRollShowPanel, //初始化转盘界面
    Event_InitLuckyRollShowPanelNoType, // 无限制类型转盘
    Event_StartOneRoll, // 单抽
    Event_StartTenRoll, // 十连
    Event_OpenLuckyRoll, // 打开幸运转盘商城界面
    Event_OpenShenQiRenZhuTip,
    Event_OpenKaiFuActivityTip,
    Event_OpenKaiFuActivityZheKouShop,  //开服折扣商店 需要跳到对应的页签，因为不能发送礼包

    //世界BOSS点击首杀奖励
    Event_UpdateBossFirstKill,
    Event_UpdateBossFirstKillTabRedPoint,
    Event_InitBossFirstKillLikeOpen,
    Event_InitBossFirstKillLikeTimeOut,

    //传送任务玩法框询问队伍
    Event_HideMissionTeamUI, // 隐藏队伍界面
    Event_ShowMissionTeamUI, // 显示队伍界面
    Event_ShowMissionPanelByTween, // 显示任务主界面和队伍组队框

    Event_UpdateCommonActivityMenu, // 刷新通用的活动菜单
    Event_SetGetPathItemTuiJianState,//设置寻路物品合成推荐状态
    Event_CheckTuiJianStateAfterBuyItem,//购买道具后推荐合成状态避免瞬间消失
    Event_RefreshSevenStarEnterBtn, // 刷新七星入口按钮
    Event_RefreshSevenStarUI, // 刷新七星界面
    Event_RefreshSevenStarBtnItem, // 刷新七星界面奖励
    Event_RefreshSevenStarSelectBtn, // 当选中某个七曜彼岸的时候
    Event_SevenStarTabShowRedPoint, // 七曜彼岸

    // 断魂天溟复活
    Event_BreakDestinyCopySceneCollectCameraAnim, // 打断天溟摄像机动画
    Event_DestinyCopySceneCollectCameraAnimOnEnd, // 天溟摄像机动画结束
    //云购
    Event_UpdateYunGouQiangGouCount,  // 更新可使用的售出次数
    Event_UpdateRenewShouHu,//更新守护
    Event_ArtifactSwitchLevelUpPanel, //切换界面
    //乾坤夺宝
    Event_DorveraKunDuoBaoData,                   //更新乾坤夺宝数据
    Event_UpdateNeedItemInformation,           //更新乾坤夺宝需要的道具信息
    Event_ShowCardTreasureResult,              //展示乾坤夺宝结果
    //乾坤夺宝子功能娱乐汇翻牌
    Event_UpdateCardRankData,
    Event_UpdateCardRankRedPoint,
    Event_CardChangeTabToFanPai,
    Event_UpdateCardJiBanGetReward,
    Event_UpdateCardJiBanRedPoint,
    Event_UpdateCardFanPanState, // 抽卡完成
    Event_UpdateGuildGasRefiningStage,  // 更新公会集气节点
    Event_RequestGuildGasRefiningRank,  // 请求公会集气排名
    Event_HideGuildGasRefiningUI, // 隐藏公会集气UI
    Event_GuildGasRefiningCountDown, // 开始公会集气倒计时
    Event_HideGuildGasRefiningCountDown, // 隐藏公会集气倒计时

    Event_UpdateBagEffectQueue,// 加入一个新的背包特效队列
    Event_PlayBigSkillEffect,// 播放技能特效
    Event_CloseBigSkilEffect,// 关闭大招动画
    Event_PlaySnapShotEffect,// 播放大招前效果
    Event_OnAuctionPasswordUIOpen, //商行密码打开界面

    Event_OpenSkillEffectRoot,
    Event_CheckTunShiEvent,  // 吞噬界面开启吞噬特效
    Event_RecyleActivityMenu,//回收主界面 右下角活动按钮  针对跨图活动的关闭
    //顶部右侧新菜单红点
    Event_AddTopRightFirstOpenDataId,
    Event_UpdateStarSoulAddExpIcon,

    Event_UpdateInfoAfterLingBaoDecompose,//灵宝分解成功后更新界面item
    Event_AddNewPassiveSkill,    //新增被动技能

    //消费活动.婚礼
    Event_UpdateMarryGiftPanelInfo,
    Event_UpdateMarryXinWuData,  // 贺喜界面更新礼物信息
    Event_OnceShoutTeamTarget, // 玩家点击立刻前往
    Event_UpdateMarryCopyScenePanelInfo, // 副本界面更新
    Event_UpdateMarryTestIconPanel, // 婚礼答题界面更新部落点击选项
    Event_UpdateMarryFubenEndPanel, // 更新婚礼副本结束信息可以供排行榜界面进入的时候刷新排名数据
    Event_UpdateMarryTabRedPoint, //更新婚姻系统红点
    Event_UpdateMarryInfoPartnerInfo, // 显示另一半信息
    Event_UpdateMarryShopItemList,  //更新婚礼折扣商店显示
    Event_UpdateMarryMissionItemList,   //感言商店任务红点
    Event_ShowYinYuanPanelBtn, // 显示结姻缘面板 BTN

    Event_CoinSelectSceneEndPanel,      //结算界面红点
    Event_UpdateCoinSceneEndPanel,      //刷新界面

    Event_UpdateShenTongSelect,     //更新神通选择
    Event_OpenChatRobot, //打开龙傲天聊天窗口

    //配置动态效果
    Event_SetDymaticSceneEffect,
    Event_SetDymaticSceneEffectBoss,

    // 小地图传送站
    Event_RemoveMonsterLine, // 删除多个场景

    Event_UpdateAutoEquipUIAfterDeletItem, //删除自动穿戴物品后刷新界面
    Event_InheritBtnOnClick,
    Event_ResetInheritBtn,

    Event_PlaySnowEffectInBingPoYuan,//播放冰珀园的场景特效
    Event_PlayDestinyCopySceneCameraEffect,//播放脱离天命之地的摄像机特效
    Event_SetProgressBarShowByDestinyCopyScene,// 天命之地断魂摄像机动画
    Event_MoveSpecialForMainUICanSetTime_DestinyCopyScene,//断魂天命之地入口特殊位置
    Event_MoveSpecialForMainUIEnd_DestinyCopyScene,

    Event_UpdateRealmPracticePanel, //刷新历练面板
    Event_UpdateRealmPracticeRedPoint, // 更新历练红点
    //寻宝
    Event_AcTreasHuntCheckAndAddShowHunt,
    Event_AcTreasHuntCheckAndAddShowHuntEnter,  //添加宝物进入
    Event_GC_BuyAncientSealShop,//对于解封封印兑换界面的回复
    Event_GC_BuyAncientSealShopCostItem,
    Event_AcTreasHuntCheckIsExitPoint,//检查是否存在点
    Event_GC_RewardAncientSeal,//关于封印更新领取
    Event_AcTreasHuntItemExplosionEffect,
    Event_AcTreasHuntSetRedShow,
    Event_AcTreasHuntSetRedItemShow,

    //钻石成功返回事件
    Event_SetDiamondCzEffectActive,

    //日常鲜花随机显示
    Event_PlayFlowerEffect,

    // 公会商行切换
    Event_InitGuildShopSwitchInfo,

    // 活动红点
    Event_SetActivityRedPointFlag,

    //外部机器人更新信息
    Event_SetRobotMemberData,
    //经验装备融合
    Event_EquipFusionLeftSelect,
    Event_EquipFusionCenterItemUpdate,
    Event_EquipFusionBottomSelect,
    Event_UpdateFusionData,
    Event_CheckEquipFusionRedPoint,
    Event_LimitActivityClose, // 跨服活动开启时关闭限时活动面板。

    // 红点检测
    Event_GetChickenLittleGiftReward,
    Event_GetChickenLittleMissionReward,

    // 跨服活动
    Event_ShowKuaFuActivityMainUI,
    Event_CloseKuaFuActivityMainUI,
    Event_OpenKuaFuUI,
    Event_CloseKuaFuUI,
    Event_UpdateKuaFuPoint,
    Event_UpdateChickenLittleWaitRoomNum,
    Event_InitKuaFuActivityPanel,
    Event_GetChickenLittleGuardData,// chicken
    Event_UpdateKuaFuSkill,//绝地求生技能信息
    Event_StopChickenFittleMatchSound, //停止绝地求生匹配条件播放
    Event_ChickenLittleGameOver, // 绝地求生不能在活动时退出场景Message


    Event_SingleStarWishUpdate,//单星愿望
    Event_TenStarWishUpdate,  //十星愿望
    Event_InitStarWishShowPanel, //初始化星愿界面
    Event_UpdateStarWishNoticeList, //更新星愿公告

    Event_InitBottleReward, // 绝地求生结束界面更新
    Event_UpdateCount, // 绝地求生倒计时更新

    Event_UpdateBottleData, // 绝地求生数据更新

    Event_SetFindExpBallActive,//设置主界面聚灵图标
    Event_GetFindExpBallData, // 获取聚灵球数据

    Event_UpdateActivityRedPoint,//刷新活动红点

    Event_UpdateEquipStrengthenTagInfo,//更新装备强化界面信息

    Event_RequestOtherPlayerFaceInfo,//通知更换其他玩家模型数据

    Event_UpdateGuildInfoTabRed,//公会界面红点

    Event_UpdateChickenLittleHp_Other,

    Event_PlayXiLianOpenRightPanelEffect,       //播放特效 开启右侧面板
    // 活动引导特效
    Event_RefreshChickenLittleDailyMissionRedPoint,
    Event_RefreshChickenLittleMysteriousGiftRedPoint,

    // 贺卡
    Event_UpdateGreetingCardPanel, //刷新贺卡
    Event_UpdateGreetingCardGetReward, //领取奖励后
    Event_UpdateCheckCardPanelForDelete, //批量删除邮件后刷新
    Event_UpdateCheckCardPanelForOpen, //批量打开邮件后刷新
    Event_ShowSendCardUI, //发送贺卡
    Event_GreetingCardSelect, //贺卡被选中
    Event_UpdateGreetingCardRedPoint, //贺卡红点

    //进化
    Event_ChangeShenTongName,

    Event_CloseNpcPaoPaoUi, //通知关闭npc说话的面板

    // 吃鸡活动结束界面
    Event_UpdateChickenLittleEndUi,

    Event_MergeXianShiBoxBuy,//购买限时抢购盲盒

    //装备庭
    Event_ZhanJiaDecomposeSuccess,                           //分解成功
    Event_ZhanJiaSellSuccess,                                 //出售后成功

    Event_ZhanJiaLeftSelect,                                //切换左侧界面
    Event_ZhanJiaHistroyLeftSelect,                         //切换左侧历史界面

    Event_ZhanJiaActive,                                    //激活战甲
    Event_EquipZhanJiaItem,                                 //装备战甲

    Event_ShowZhanJiaTrainPanel,                            //显示战插入界面
    Event_ShowZhanJiaBagPanel,                              //显示战插入界面
    Event_ShowZhanJiaHistroyPanel,                          //显示战插入界面

    Event_AddorDeleteZhanJiaItem,                           //添加或者删除战甲子

    Event_CheckZhanJiaMainIconRedPoint,                     // 检查主界面战甲按钮红点

    Event_ZhanJiaTrainUpdateMain,                       //主界面战甲刷新
    Event_ZhanJiaTrainUpdate,                           //战甲培养刷新

    Event_CheckZhanJiaRedPoint,                             //战甲界面红点
    //战宠
    Event_CombatPetCopySceneUnitItem,   //选中Item的时候刷新item状态
    Event_UpdateCombatPetEndPanel,       //战宠结算面板
    Event_CombatPetEndShowStar,             //战宠结算展示星级
    Event_CombatPetCSUpdate,                //战宠副本界面刷新

    Event_WarPetDecomposeSuccess,           //分解
    Event_AddWarPet,                        //添加战宠
    Event_WarPetLevelUpGold,                //提交金币
    Event_WarPetLevelUp,                    //进阶
    Event_UpdateWarPetSkill,                // 升级战宠技能
    Event_UpdateWarPetSkill_Sound,          //升级战宠技能Sound
    Event_GetWarPetTianFu,                  //领悟天赋
    Event_UpdateTianFuPanel,                //刷新天赋界面
    Event_UpdateWarPetAddExpIcon, //战宠界面加经验提升

    Event_SelectWarPet,                     //选中战宠，刷新界面展示
    Event_UpdateLeftWarPetInherit,          //左侧传递的刷新
    Event_UpdateRightWarPetInherit,         //右侧传递的刷新

    Event_ShowWarPet,                                   // 展示主界面战宠按钮

    Event_UpdateSkillLevelUp,                           //升级战宠或人技能
    Event_UpdateMainUIWarPetSkillIcon,                  //展示主界面UI技能按钮图片

    Event_Effect_SkillLevelUp,                  //技能面板的技能升级特效
    Event_Effect_UseSkill,                      //技能面板的使用技能特效
    Event_RedPoint_SkillLevelUp,                //技能面板的技能升级红点
    Event_RedPoint_WarPetTab,                   //战宠繁育tab标签红点
    Event_ShowTianFuTab,                        // 展示天赋界面
    Event_UpDateDecomposesRedPoint,//更新分解界面红点
    Event_AutoAnchorSkillBar, //跳转特效
    Event_ActiveMainSkillBtn,//查升级账激活技能条
    Event_CheckLevelUpRedPoint,//角色升级钱看升级面板增益

    Event_UpdateEvolvePanel,//更新战宠进化界面

    Event_GetWarPetModelShowStarCount,//战宠界面选中战宠的星级战宠模型界面刷新

    Event_UpdateSwallowPanel,       // 刷新吞噬界面
    Event_ShowSwallowSuccessPanel, //显示吞噬成功界面
    Event_WarPetCompoundSuccess,            //合成成功返回结果

    //节日活动 七夕战法系统
    Event_UpdateTacticalLeftPanel,  //更新左侧战法技能
    Event_UpdateTacticalRightPanel, //更新右侧玩法技能

    Event_UpdateAcQBStepMissionRed, //刷新长阶任务红点
    Event_UpdateAcQBStepMissionAwList, //刷新长阶任务可领取的list

    Event_UpdateAcQBPropExpRed,//刷新道具解锁经验红点
    Event_UpdateAcQBPropRewardRed, //刷新道具解锁红点
    Event_UpdateAcQBPropExp,//均衡道具经验值刷新
    Event_UpdateAcQBPropReward,//均衡道具详细

    // 战甲密境商店
    Event_SetShopId, // 当某个商店点击的时候
    Event_UpdateZhanJiaCSEndPanel, // 更新密境界面
    Event_RefreshZhanJiaRank, // 更新密境排行榜

    Event_SetZhanJiaShopCSShop, // 设置当前战甲密境界面
    // 战甲密境商店
    Event_RefreshZhanJiaCSShop, // 刷新战甲密境商店
    Event_RefreshLSShopItemBtn, // 刷新炼识商店

    // 商行太古珍宝

    Event_RefreshTaiGuRelicPanel, // 刷新太古珍宝界面

    Event_UpdatePaintMissionItemState, // 更新经验画任务状态
    Event_UpdatePaintLevelExp, // 更新经验画经验进度
    Event_UpdatePaintRewardList, // 更新经验画奖励列表
    Event_UpdatePaintBuyPanel, //更新经验画经验购买物品单价列表
    Event_InitPaintShowPanel, //初始化经验画面板
    Event_UpdateBuyLevelPanel, //更新经验画购买经验面板
    Event_CheckPaintRedPoint,//经验画红点
    Event_ResortMissionList,   //重新排序任务列表

    Event_ResetPaintPanelFakeObj,//重置经验画界面模型位置

    Event_SetNeedShowScene,  //设置指定要显示的场景

    // 水世界
    Event_GC_SyncBattlefield, // 同步阵营站队信息
    Event_GC_BattlefieldCampData, // 比例数据UI更新
    // 清玄误
    Event_QXuanJoinSuccess,//玩家加入清玄误活动之后，宣布这个事件
    Event_TipQingXuanCtrl, //清玄误TIP遮罩控制器
    Event_QXuanRedBtnGoBattle, // 清玄误红色按钮

    Event_QXuanUpdateZhenYingPanel,
    Event_QXuanUpdateBossInfoPanel,


    // 装备缔魂
    Event_UpdateCombatPetEquipPanel,

    Event_CombatPetEquipDecomposeSuccess, //分解成功刷新
    Event_CombatPetEquipStrengthenOrStarUpgradeSuccess,//强化或者升星后刷新
    Event_OpenComatPetStarUpgradePanel,//打开升星界面

    Event_CloseWarPetEquipBagUI,//关闭缔魂界面的时候，影响红点

    // 奇遇
    Event_UpdateQiYuanMission,

    #region
    Event_XingYunExtraData,                     //活动周期内幸运奖励数据。Byte摇一摇功能
    Event_XingYunRollDraw, //摇一摇结果。
    Event_UpdateXingYunMissionState, //幸运活动配置表状态变化。
    Event_UpdateRewardState, //更新领取状态。
    Event_UpdateXingYunSlider, //更新滑动条。
    Event_UpdateQiYuanRedPoint, //更新红点
    #endregion

    #region  灵池吞噬
    Event_UpdateSoulPowerPanel, //更新灵池吞噬界面
    Event_SoulPowerDecomposeSuccess, //分解
    Event_UpdateSoulPowerGold, //灵池变化后，更新界面
    Event_UpdateSoulPowerWood, //灵池变化后，更新界面
    Event_UpdateSoulPowerWater, //灵池变化后，更新界面
    Event_UpdateSoulPowerFire, //灵池变化后，更新界面
    Event_UpdateSoulPowerSoil, //灵池变化后，更新界面
    Event_SetSoulPowerPanel, //切换灵池吞噬界面返回到灵池界面
    #endregion

    Event_UpdateChangeJob6RedPoint, // 更新转职6红点
    Event_CloseSelectChangeJob6Tips, // 关闭界面
    Event_UpdateChangeJob6Info, // 更新战纹属性信息
    Event_InitChangeJob6Tips, // 战纹提示开始

    //诸天宝轮
    Event_ZhuTianBaoLunUpdateMoneyAndDrawCount,  //诸天宝轮货币更新或次数变更
    Event_ZhuTianBaoLunUpdatePanelAfterBuy, //购买次数后刷新panel

    //寂灵觉醒
    Event_UpdateJLAttrPer,    //更新寂灵觉醒的属性提升比
    #region 机灵寻宝
    Event_JiLingGetReward,                          //机灵获得道具
    Event_JiLingChangeTreasureScene,            //机灵选择场景
    Event_JiLingUpdateRewardList,               //机灵刷新奖励物品层级
    Event_JiLingUpdateMapTips,                  //机灵更新当前地图点Tips
    #endregion

    #region  魂之再造    
    Event_JLUpdateQiLing,                      // 更新穆灵
    Event_JLUpdateQiLingMoney,                 // 更新穆灵时荣誉币
    Event_JLUpdateQiLingDecompose,             // 穆灵分解
    Event_JLUpdateTianmingMoney,
    Event_JLUpdateTianming,                    // 更新命之纹
    Event_JLUpdateTianmingRedPoint,            // 命之纹界面红点
    Event_JLUpdateQiLingRedPoint,              // 穆灵解界面升级面板红点
    Event_JLUpdateTianMingDecompose,

    Event_JiLingJingJieLevelUpSuccess,        //穆灵界面进阶成功
    Event_JiLingUpdataBagItems,               // 显示的物品

    Event_JiLingWuHunLevelUpSuccess,          // 五行元素 升级成功

    Event_JiLingOnMapTipsClose,

    Event_JiLingAttrShowType,                        //通知切换显示属性
    Event_JiLingRedPoint,                             //通知刷新寂灵觉醒的红点显示

    Event_JLTreeIconState,

    #endregion


    // 化神强化
    Event_UpdateShenShiRedPoint,// 化神强化红点
    Event_SwitchShenShiPanel,// 切换强化/化神界面
    Event_ShowResetShenShiPanel,// 显示重置化神界面
    Event_SwitchYuanShenPanel, // 转发到切换化神/元神界面
    Event_UpdateHuaShenInfo,// 更新化神信息
    Event_ShenShiLevelUp, // 化神升级
    Event_ShenShiReset, // 化神重置
    Event_ChangeExpBar, //化神经验条随着倒计时下降

    Event_ClearYuanShenExp, //元神领业数量改变
    Event_YuanShenOpen,   //元神开启

    Event_UpdateChangeJob7RedPoint, // 更新转职7红点

    Event_ShowYuanShenExp, // 开始计时
    Event_ShowYuanShenExpByMinute, // 按时间计算结果

    Event_UpdateShenZhiJingUnit,
    Event_ChangePanelShow, // 切换战纹显示界面
    Event_UpdateYuanShenInfo, //更新元神信息
    Event_CloseSelectYuanShen, // 关闭界面
    Event_InitYuanShenTips, // 战纹提示开始

    #region 神装系统
    Event_UpdateCollectionEquip, // 更新仓纳戒
    Event_UpdateReplaceCollectionEquip, // 更新仓纳戒的替换界面
    Event_UpdateShenZhuangStrengthenInfo, // 更新神装强化
    Event_UpdateShenZhuangCompound,//更新神装合成
    Event_UpdateQuickChangeFavEquip,   //刷新快速切换神装
    Event_UpdateUnlockQuickChangeFavEquip, //刷新快速切换神装解锁状态
    Event_UpdateCollectRedPoint, //神装红点更新
    Event_UpdateShenZhuangPoint, //更新神装点数
    #endregion

    // 体魄系统
    Event_DiamondCuiLianSuccess, //qiatup
    Event_DiamondCuiLianMain,

    Event_DiamondChaiJieSuccess, //catch
    Event_UpdateDiamondRedPoint,  //red

    Event_DiamondGongZhenSuccess,//joint

    Event_DiamondGongZhenRedPoint,//joint
    Event_DiamondCuiLianRedPoint,//qiatup
    Event_DiamondRedPoint,

    Event_ChaoFanTreasureSelectItem,// 选择某一个商品
    Event_UpdateChaoFanTreasureInfo,//刷新某一个商品信息

    Event_TreasureCheckLevel2Pwd,

    //命定相关
    Event_UpdateShenYuFlag, //更新旗子
    Event_UpdateShenYuPanel, //跨服 命运
    Event_UpdateShenYuScoreRewardPanel,  //更新积分
    Event_UpdateShenYuRankList, //更新排行榜
    Event_UpdateShenYuRedPoint, //更新红点
    Event_UpdateShenYuSCCount,
    Event_OnOpenShenYuServerPanel,
    Event_UpdateOccupyStar, //占领星球
    Event_SetXingYuTuStarInfo,

    // 命星界面
    Event_OpenShenWangUIByOuter,
    Event_ShowShenWangUIByOuter,

    Event_ShenWangDianMainObjClick,   // 主节点点击
    Event_ShenWangDianSubObjClick,    // 普通节点点击

    Event_ShenWangMainItemSelect,     // 命星界面 主Item被选中
    Event_ShenWangSecondItemSelect,       //强制切换Item

    Event_ShenWangSecondItemSelectRes,//命星界面 服务器回应 主界面对应节点解锁

    Event_ShenWangInterludeTween,     // 命星界面 动画控制。

    Event_ShowShenWangMainAttrPanel,      // 显示主节点属性面板

    Event_ShowShenWangEquipOptTips,        // 命星界面 装备操作面板TIP

    Event_ShenWangMemberActive,         //命星界面  成员激活

    Event_ShenWangEquipActive,          //命星界面  装备激活

    Event_ShenWangEquipLevelUp,         // 命星界面装备升级/强化

    Event_ShenWangEquiped,              //命星界面 有装备/卸载装备

    Event_ShenWangAnimationOver,        //命星界面 动画播放结束。

    Event_UpdateShenWangAttrView,       // 命星界面 属性界面更新
    // 命星界面 S 星图界面刷新
    Event_UpdateShenWangLegendSkillInfo, // 更新解锁技能的数量
    Event_UpdateShenWangEquipSlot, // 更新装备数量槽
    Event_UpdateShenWangFetterView, // 更新羁绊列表
    Event_UpdateShenWangFetterCondition,// 更新羁绊、钻石条件
    Event_UpdateShenWangFetterRedPoint, // 更新羁绊红点
    Event_UpdateShenWangDetailTabRedPoint, // 命星界面 星图界面刷新
    Event_ChengZhangLiBaoUpdate,//成长礼包


    Event_ZhanDouLiBaoUpdate,//战斗炼包

    Event_ChengZhangLiBaoExtraRewardUpdate, //成长礼包

    //命星功能预告
    Event_WuShuangZhanLingUpdate,
    Event_ShenWangZhanLingUpdate, //命星之主
    Event_ShenWangZhanLingRedPoint,//命星之王红点

    // 跨服命银之逐
    Event_UpdateXingYuData,     // 跨服命银之逐 更新命星资源点状态
    Event_UpdateXingYuRankData,  // 跨服命银之逐 更新命星排行表单
    //小地图上指引铜矿和宝箱的面板数据显示
    Event_ShowMineCountInfo,
    Event_CloseMineCountInfo,
    Event_ShowChestCountInfo,
    Event_CloseChestCountInfo,
    Event_SyncAllGroupPointObjPos,
    Event_BigMineCollectComplete,  //大铜矿采集完毕
    Event_SmallMineCollectComplete, //小铜矿采集完毕
    Event_BigChestCollectComplete,  //大宝箱采集完毕
    Event_SmallChestCollectComplete, //小宝箱采集完毕

    Event_XingYuCopySceneEndPanel,          // 跨服 命运 6活动结束

    Event_TianJiBaoHe_Sync,             //天机宝盒同步信息
    Event_TianJiBaoHe_Refresh,          //天机宝盒刷新位置
    Event_TianJiBaoHe_Confirm,        //天机宝盒 领取报名
    Event_TianJiBaoHe_Reset, //天机宝盒 立即重置
    Event_TianJiBaoHe_OpenCell,      //天机宝盒 玩家领取
    Event_XingYuFanPaiAfterClick,       //命星外域 翻牌被点击 召唤特效
    Event_XingYuCopySceneUpdateDamage,

    Event_InitChangeJob8TipPanel, // 炽界之刻提示
    Event_UpdateChangeJob8MissionTipPanel, //更新炽界提示界面

    Event_UpdateChangeJob8Panel,   // 更新炽界主界面
    Event_UpdateChangeJob8StagePanel, // 更新炽界柱界面
    Event_UpdateChangeJob8RedPoint, // 更新炽界之刻的红点

    Event_Change8StageAutoPatrol, // 切换自迷者巡游状态

    Event_InitShenMoJiangYuBuyCountUI, //打开神魔疆域选择面板
    //3.0月卡礼包
    Event_ShowGetVipDayGifts,   //显示领取三十日月卡的奖励 显示vip界面 打开领奖界面

    Event_UpdateRechargeModel, //充值礼包模型更新
    Event_UpdateTreasureActivityUI,
    Event_UpdateAllPeopleTreasurePanel, //更新十一活动的全民炒饭 界面
    Event_UpdateTimeLimitedTreasurePanel, //更新十一活动的限时宝藏 界面
    Event_UpdateTreasureHunterPanel, //更新十一活动的寻宝达人 界面

    Event_GuShenOpenTab, //古神切换Tab

    Event_UpdateGuShenPoint, //更新古神点数
    Event_UpdateGuShenTabRedPoint, //更新古神红点

    Event_GuShenZhuZhanRedPoint,//古神助战红点

    //古神
    Event_GuShenRefreshEquipAndBag,  //装备列表与背包刷新
    Event_GuShenEquipItemUpdate,  //装备列表刷新
    Event_GuShenUnLockUpdate,  //装备列表刷新
    Event_GuShenSelectItem, //装备选择个性化处理
    Event_GuShenEquipEffect,//古神装备特效
    Event_GuShenLevelUpSuccess,//古神进阶成功后
    Event_GuShenDecomposeSuccess,//分解成功后

    //古神自动装备
    Event_ShowGuShenAutoEquipUI,//自动打开界面
    Event_CloseGuShenAutoEquipUI,//统一关闭自动穿戴界面

    //带魂
    Event_GuShenZhuZhanOpen,
    Event_GuShenZhuZhanUpdate,
    Event_CloseGuShenZhuZhanTip,

    //钻石
    //复用是帮装备复用界面的东西，drag那些
    Event_DiamondBagUpdate, //更新背包钻石
    Event_DiamondInlayUpdate,   //更新镶嵌界面
    Event_DiamondInlayEffect,   //点击镶嵌界面镶嵌或卸载后播放特效
    Event_DiamondDecomposeSuccess,//分解成功返回
    Event_DiamondLevelUpSuccess,
    Event_UpdateEquipSfit_GuShenDiamond,
    Event_UpdateGuShenEquipCompound,    //更新古神 装备 合成
    Event_UpdateGuShenDiamondCompound,  //更新古神 钻石 合成
    Event_InitGuShenAutoEquip,
    Event_UpdateOldGoldItemPoint, //更新废弃的灵晶系统前台表现  ——除旧表现     

    //气运宝阁
    Event_QiYuanBaoGe_PlayRewardsAnim,// 开始抽奖
    Event_QiYuanBaoGe_AwardRecord,    // 更新历史记录

    //黑卡
    Event_BlackCard_Sync,
    Event_BlackCard_GetTaskRewards, //领取黑卡积分任务奖励
    Event_BlackCard_GetFreeRewards, //领取黑卡积分免费奖励
    Event_BlackCard_GetPaidRewards, //领取黑卡积分付费奖励
    Event_BlackCard_GetTotalFreeRewards,
    Event_BlackCard_GetTotalPaidRewards,
    Event_BlackCard_VipCardUpdate, //黑卡界面更新

    //祈愿
    Event_ActivityPrayRecordUpdate,//祈愿记录
    Event_ActivityPrayDrawOne,//单次祈愿
    Event_ActivityPrayDrawTen,//十次祈愿
    Event_UpdateActivityPrayPoint,//祈愿点更新
    Event_InitActivityPrayShowPanel, //初始化祈愿界面
    Event_ActivityPrayShopUpdate,   //祈愿商店更新
    Event_CommunityActivity,   //社区开启关闭

    Event_CloseChatPanel_Shot, // 关闭聊天窗口        

    //进化 举报笔
    Event_JuBaoPen_SyncData, //同步数据
    Event_JuBaoPen_DrawResult,//抽奖返回
    Event_JuBaoPen_GlobalList,//全球播报

    Event_UpdateTianYu, // 我的 更新天育 

    // 天玑 开服计划及数据中心红点
    // 开服计划
    Event_ShowTianYuRechargeRedPoint,
    Event_CloseServerUI, // 关闭菜单创角
    Event_CloseQualitySetPanel, // 关闭画质设置服务器
    Event_CloseChatingSetPanel, // 关闭菜单设置服务器

    //大富豪
    Event_OpenDaZhiGouUI,                           //打开大富豪UI
    Event_DaZhiGouDailyUpdate,              //大富豪限购更新

    //飘天鉴宝
    Event_JianBaoGe,                // 飘天鉴宝奖池刷新
    Event_JianBaoGeResult,      // 飘天鉴宝抽奖结果

    // 牛蛋机
    Event_NiuDanJi,                 //牛蛋机奖池刷新
    Event_OpenNiuDanJi,               // 牛蛋机开启
    //卡库
    Event_MaiDianStarSoulMessageRet, // 星魂消息发回
    Event_MaiDianStarSoulShowPartUnlockInfo,                    //显示连接信息
    Event_MaiDianStarSoulChuZhanUpdate,                         // 曜灵进位星魂
    Event_MaiDianStarSoulChuZhanInit,                           // 曜灵进位界面初始化

    Event_UpdateGZLYPanel,
    Event_UpdateGZLYActivate,
    Event_UpdateGZLYJump,
    Event_GZLYPlayEffect,


    Event_ShowMaiDianStarSoul,  // 进位界面

    Event_InitNewRecharge,      //充值大礼初始化
    Event_UpdateNewRecharge,    //充值大礼包UI刷新

    Event_OpenMergeRankUI,              //打开福利排行榜
    Event_MergeConsumeRankUpdate,       //更新消费排行
    Event_OpenMergeRankTip,             //打开排行榜tip

    //中秋赏月活动
    Event_Change2DMode,
    //查询汇集数据
    Event_UpdateHuiJiPanel,
    //汇集红点更新
    Event_UpdateHuiJiRedPoint,
    Event_RefHuiJiBtn,  //汇集按钮更新
    //初始化界面的更新操作
    Event_RefreshPenRewardItemBtnState, //初始化举报笔界面的红点提示
    Event_RefreshFuDaiRewardItemBtnState, //初始化福袋界面的红点提示
    Event_InitFuDaiShowPanel, //初始化福袋界面
    Event_UpdateJuBaoRedPoint,// 举报笔界面红点显示 按钮显示
    Event_UpdateJFuDaiReward, //福袋界面奖励更新
    Event_UpdateJWarehouseList, //更新仓库界面列表
    Event_UpdateFuDaiPanel,// 福袋界面按键状态变更
    Event_UpdateJuBaoPenPanel,// 举报笔奖励状态
    Event_RecvPrivilegeData,        //通知更新贵族特权界面
    Event_RecvVipHaoliData,//通知更新资深玩家活动界面
    Event_TakeVipHaoliTaskRewards,  //领取任务奖励
    Event_TakeVipHaoliStageRewards, //领取阶段奖励

    //砸蛋物品
    Event_ActivityZaDanList,// 砸蛋物品列表
    Event_ActivityZaDanRecordUpdate,
    Event_ActivityZaDanFreeUpdate,
    Event_ActivityZaDanAwardUpdate,
    Event_ActivityZaDanRedPointUpdate,

    Event_UpdateBaiWanState,                    //刷新百万变更为百万嘉年华    变为百万界面

    //阶次培养
    Event_RongYaoAwakeLevelUp,
    Event_CloseNewSkillTips,                    //关闭新技能解锁界面
    Event_CollectSuitJiHuo, //套装激活
    //龙魂
    Event_UpdateLongHunPanel,
    Event_UpdateLongHunActivate,
    Event_UpdateLongHunJump,
    Event_LongHunPlayEffect,

    //跨服竞技
    Event_OfflineCompetitionGetKeyBoardNum,  //获得键盘输入数
    Event_OfflineCompetitionGetKeyBoardBack,  //返回输入数
    Event_OfflineCompetitionGetKeyBoardSumbit,    //提交输入数
    Event_OfflineCompetitionSyncData,//离线排行榜同步信息
    Event_OfflineCompetitionTopThreeData,//离线排行榜前三信息
    Event_OfflineCompetitionRewardShowPanel, //离线排行榜奖励面板初始化
    Event_OfflineCompetitionEndPanel, //离线排行榜发奖面板
    Event_OfflineCompetitionBuyTicketRet,    //购买门票

    Event_RestOfflineCompetitionCountTime,              // 跨服竞技场倒计时废弃
    Event_OfflineCompetitionResetTargetHp,      // 跨服对手血量 废弃
    Event_ShowOfflineCompetitionMainUI,        //开越跨服界面
    Event_CloseOfflineCompetitionMainUI,       //关闭跨服界面
    Event_OfflineCompetitionUpdatePanelAfterGetReward, //领取奖励后刷新页面  奖励展示需要的
    // 新首充
    Event_NewFirstSwitchTab, // 切换界面刷新界面
    Event_NewFirstRechargeUIModelUpdate, // 切换界面模型问题
    Event_ChongJiGiftBtnUpdate, //刷新冲击礼包按钮红点

    Event_UpdateBaiWanState2,                   //刷新百万变为2

    Event_MissionChange, //切换任务
    Event_SelectStarSoulSZId, //选择武魂的Id
    Event_SendParagmaTokeInfo, //发送名牌带入的commonIteminfo
    Event_SendParamToStarSoulUnlockPanel,

    Event_UpdateStarSoulGM,//星魂更新

    Event_ShowOrHideRightMenu,
    Event_ShowOrHideMoBai,      //保护式关闭膜拜面板

    //观测日分享
    Event_QQDaTingRewardInit, //QQ福利大厅
    Event_CheckQQGameRedPoint, //检测QQ游戏红点
    Event_QQBlueVipLingquSuccess, //领取QQ蓝钻成功
    Event_UpDateQQGameUserInfo, //更新QQ游戏个人信息

    Event_QQDaWanKaLingquSuccess, //领取QQ大玩家奖励成功
    Event_UpDateDaWanKaUserInfo, //更新QQ游戏的DaWanKa个人信息
    Event_OnRequestDaWanKaInfo, //请求大玩家信息

    Event_RequestBuyGoods, //购买道具

    Event_UpdateKneadFaceKeyDown,

    Event_SwitchVipMainPanelTab, //切换vip主界面的页签
    Event_Update_MainYuanBaoTouZi,        //更新常规钻石投资界面
    Event_OpenMoYuUITab,    // 专项投资选择魔羽跳转
    //黄金争霸
    Event_StarCraftOccupyNoticeUpdate,                      //关于区域管辖变化

    Event_CreateCharError_SameName,

    Event_OnLeftMenuOpen,
    Event_OnLeftMenuClose,
}
