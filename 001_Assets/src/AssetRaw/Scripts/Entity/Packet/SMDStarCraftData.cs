/*
 * Declares eleven protobuf-net contract classes, each tagged with its own Message number from 2129
 * through 2139. SMDStarCraftData is the largest: it holds lists of user rank rows, two lists of
 * server rank rows and per-star units, and each star unit in turn holds a list of
 * SMDStarCraftStarShareData. SMDChangeJobEightUserData likewise nests a list of
 * SMDChangeJobEightMissionData. Every scalar member uses the same pattern: a private presence
 * flag, a public underscore backing field, a property whose setter stores the value and raises the
 * flag, and an XSpecified property. protobuf-net consults XSpecified when deciding whether to
 * write that member. List members have no flag and start as empty lists.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
namespace Shark
{
    /// <summary>
    /// Server-level progress record. Tags 1–5 are required and tags 7–9 optional; tag 6 is the
    /// SuccessIDList declared at the end of the class. Its scalar members match
    /// SMDStarCraftServerRankUnit by name, but tags 8 and 9 are paired with different properties in
    /// the two classes, so values must be copied between them by property and never by tag number.
    /// </summary>
    [Message(2129)]
    [ProtoContract]
    public class SMDStarCraftServerData
    {
        /// <summary>
        /// Presence flag for ServerID. Only the ServerID setter raises it and nothing in this class
        /// lowers it, so once a value has been assigned the member counts as specified for the life
        /// of the instance.
        /// </summary>
        private bool ServerIDHasVal;
        /// <summary>
        /// Public backing field. Assigning _ServerID directly bypasses the setter, so
        /// ServerIDHasVal stays false. For example, _ServerID = 5 on a fresh instance leaves
        /// ServerIDSpecified false. Go through the property whenever the value has to be
        /// serialized.
        /// </summary>
        public int _ServerID;


        private bool ServerNameHasVal;
        public string _ServerName;


        private bool CurTotalScoreHasVal;
        public int _CurTotalScore;


        private bool MaxScoreHasVal;
        public int _MaxScore;


        private bool ProgressHasVal;
        public string _Progress;


        private bool CenterCurScoreHasVal;
        public int _CenterCurScore;


        private bool CenterSuccessTimeHasVal;
        public Int64 _CenterSuccessTime;


        private bool AllSuccessUseTimeHasVal;
        public Int64 _AllSuccessUseTime;



        /// <summary>
        /// 服务器ID
        /// </summary>
        [ProtoMember(1, IsRequired = true)]
        public int ServerID { get { return _ServerID; } set { _ServerID = value; ServerIDHasVal = true; } }
        /// <summary>
        /// The result depends only on the flag; the property read is discarded. An explicitly
        /// assigned zero therefore reports true (ServerID = 0 gives true), while a fresh instance
        /// reports false even though its value is also 0. This separates "set to default" from
        /// "never set".
        /// </summary>
        public bool ServerIDSpecified { get { var __unused = this.ServerID; return ServerIDHasVal; } }

        /// <summary>
        /// 服务器名
        /// </summary>
        [ProtoMember(2, IsRequired = true)]
        public string ServerName { get { return _ServerName; } set { _ServerName = value; ServerNameHasVal = true; } }
        /// <summary>
        /// Reference-typed members also require a non-null value. ServerName = null raises the flag
        /// but still makes this false, so assigning null is treated the same as never assigning a
        /// name.
        /// </summary>
        public bool ServerNameSpecified { get { return this.ServerName != null && ServerNameHasVal; } }

        /// <summary>
        /// 当前用户总得分
        /// </summary>
        [ProtoMember(3, IsRequired = true)]
        public int CurTotalScore { get { return _CurTotalScore; } set { _CurTotalScore = value; CurTotalScoreHasVal = true; } }
        public bool CurTotalScoreSpecified { get { var __unused = this.CurTotalScore; return CurTotalScoreHasVal; } }

        /// <summary>
        /// 最大可能得分
        /// </summary>
        [ProtoMember(4, IsRequired = true)]
        public int MaxScore { get { return _MaxScore; } set { _MaxScore = value; MaxScoreHasVal = true; } }
        public bool MaxScoreSpecified { get { var __unused = this.MaxScore; return MaxScoreHasVal; } }
        /// <summary>
        /// 五个星球开启进度
        /// </summary>
        [ProtoMember(5, IsRequired = true)]
        public string Progress { get { return _Progress; } set { _Progress = value; ProgressHasVal = true; } }
        public bool ProgressSpecified { get { return this.Progress != null && ProgressHasVal; } }
         /// <summary>
        /// 四星星球中心星的得分
        /// </summary>
        [ProtoMember(7, IsRequired = false)]
        public int CenterCurScore { get { return _CenterCurScore; } set { _CenterCurScore = value; CenterCurScoreHasVal = true; } }
        public bool CenterCurScoreSpecified { get { var __unused = this.CenterCurScore; return CenterCurScoreHasVal; } }
        /// <summary>
        /// Optional Int64 at tag 8 with no doc comment. In SMDStarCraftServerRankUnit the property
        /// with this name sits at tag 9, and tag 8 there carries AllSuccessUseTime.
        /// </summary>
        [ProtoMember(8, IsRequired = false)]
        public Int64 CenterSuccessTime { get { return _CenterSuccessTime; } set { _CenterSuccessTime = value; CenterSuccessTimeHasVal = true; } }
        public bool CenterSuccessTimeSpecified { get { var __unused = this.CenterSuccessTime; return CenterSuccessTimeHasVal; } }
        /// <summary>
        /// 通关时间，★
        /// </summary>
        [ProtoMember(9, IsRequired = false)]
        public Int64 AllSuccessUseTime { get { return _AllSuccessUseTime; } set { _AllSuccessUseTime = value; AllSuccessUseTimeHasVal = true; } }
        /// <summary>
        /// AllSuccessUseTime occupies tag 9 here. The SuccessIDList below uses tag 6 and fills the
        /// gap between Progress (5) and CenterCurScore (7). Declaration order has no effect on the
        /// wire layout; only the tag numbers do. As a list, it has no presence flag, and on a new
        /// instance it is an empty list, never null.
        /// </summary>
        public bool AllSuccessUseTimeSpecified { get { var __unused = this.AllSuccessUseTime; return AllSuccessUseTimeHasVal; } }

        ///// <summary>
        ///// 通关的站点ID
        ///// </summary>
        [ProtoMember(6, TypeName = "Shark.int")]
        public List<int> SuccessIDList = new List<int>();





    }

    /// <summary>
    /// Ranking row for one server. It is stored in both JingSuRankData and AllMapRankData of
    /// SMDStarCraftData. Unlike SMDStarCraftServerData, only ServerID and ServerName are required
    /// here; CurTotalScore, MaxScore and Progress are optional, so their XSpecified values stay
    /// false unless the setters run.
    /// </summary>
    [Message(2130)]
    [ProtoContract]
    public class SMDStarCraftServerRankUnit
    {
        /// <summary>
        /// Each flag/field pair here behaves like the matching pair in SMDStarCraftServerData. Only
        /// the setter raises the flag, and writing the underscore field directly leaves it lowered.
        /// </summary>
        private bool ServerIDHasVal;
        public int _ServerID;


        private bool ServerNameHasVal;
        public string _ServerName;


        private bool CurTotalScoreHasVal;
        public int _CurTotalScore;


        private bool MaxScoreHasVal;
        public int _MaxScore;


        private bool ProgressHasVal;
        public string _Progress;


        private bool CenterCurScoreHasVal;
        public int _CenterCurScore;


        private bool AllSuccessUseTimeHasVal;
        public Int64 _AllSuccessUseTime;


        private bool CenterSuccessTimeHasVal;
        public Int64 _CenterSuccessTime;



        /// <summary>
        /// 服务器ID
        /// </summary>
        [ProtoMember(1, IsRequired = true)]
        public int ServerID { get { return _ServerID; } set { _ServerID = value; ServerIDHasVal = true; } }
        public bool ServerIDSpecified { get { var __unused = this.ServerID; return ServerIDHasVal; } }

        /// <summary>
        /// 服务器名
        /// </summary>
        [ProtoMember(2, IsRequired = true)]
        public string ServerName { get { return _ServerName; } set { _ServerName = value; ServerNameHasVal = true; } }
        /// <summary>
        /// As with the server record, a null name counts as unspecified even after the setter has
        /// run.
        /// </summary>
        public bool ServerNameSpecified { get { return this.ServerName != null && ServerNameHasVal; } }

        /// <summary>
        /// 当前用户总得分
        /// </summary>
        [ProtoMember(3, IsRequired = false)]
        public int CurTotalScore { get { return _CurTotalScore; } set { _CurTotalScore = value; CurTotalScoreHasVal = true; } }
        /// <summary>
        /// CurTotalScore is optional in this class. A row built without calling the setter
        /// therefore reports false here, even though the field reads 0.
        /// </summary>
        public bool CurTotalScoreSpecified { get { var __unused = this.CurTotalScore; return CurTotalScoreHasVal; } }

        /// <summary>
        /// 最大可能得分
        /// </summary>
        [ProtoMember(4, IsRequired = false)]
        public int MaxScore { get { return _MaxScore; } set { _MaxScore = value; MaxScoreHasVal = true; } }
        public bool MaxScoreSpecified { get { var __unused = this.MaxScore; return MaxScoreHasVal; } }
        /// <summary>
        /// 五个星球开启进度
        /// </summary>
        [ProtoMember(5, IsRequired = false)]
        public string Progress { get { return _Progress; } set { _Progress = value; ProgressHasVal = true; } }
        public bool ProgressSpecified { get { return this.Progress != null && ProgressHasVal; } }
         /// <summary>
        /// 四星星球中心星的得分
        /// </summary>
        [ProtoMember(7, IsRequired = false)]
        public int CenterCurScore { get { return _CenterCurScore; } set { _CenterCurScore = value; CenterCurScoreHasVal = true; } }
        public bool CenterCurScoreSpecified { get { var __unused = this.CenterCurScore; return CenterCurScoreHasVal; } }
        /// <summary>
        /// 通关时间，★
        /// </summary>
        [ProtoMember(8, IsRequired = false)]
        public Int64 AllSuccessUseTime { get { return _AllSuccessUseTime; } set { _AllSuccessUseTime = value; AllSuccessUseTimeHasVal = true; } }
        /// <summary>
        /// Tag 8 here is AllSuccessUseTime, whereas SMDStarCraftServerData puts it at tag 9. A
        /// payload from one class therefore cannot be parsed as the other without the two
        /// timestamps swapping.
        /// </summary>
        public bool AllSuccessUseTimeSpecified { get { var __unused = this.AllSuccessUseTime; return AllSuccessUseTimeHasVal; } }
        /// <summary>
        /// 五个星球中心星的通关时间
        /// </summary>
        [ProtoMember(9, IsRequired = false)]
        public Int64 CenterSuccessTime { get { return _CenterSuccessTime; } set { _CenterSuccessTime = value; CenterSuccessTimeHasVal = true; } }
        /// <summary>
        /// CenterSuccessTime takes tag 9 here. The SuccessIDList below fills tag 6, which leaves no
        /// gap between tags 1 and 9.
        /// </summary>
        public bool CenterSuccessTimeSpecified { get { var __unused = this.CenterSuccessTime; return CenterSuccessTimeHasVal; } }

        ///// <summary>
        ///// 通关的星球ID
        ///// </summary>
        [ProtoMember(6, TypeName = "Shark.int")]
        public List<int> SuccessIDList = new List<int>();





    }

    /// <summary>
    /// Aggregate payload for one period. Tags 1–4 are lists of nested contracts: user ranks, two
    /// independent server-rank lists that share one row type, and star units. Tags 5–7 are scalars,
    /// with SeasonStartDate and GroupID required. A fresh instance serializes empty lists, and it
    /// writes no scalars until their setters run.
    /// </summary>
    [Message(2131)]
    [ProtoContract]
    public class SMDStarCraftData
    {
        /// <summary>
        /// SeasonStartDate and AllSuccessDate are Int64 values. This code neither converts them nor
        /// gives them a unit; their meaning is set wherever they are produced or read.
        /// </summary>
        private bool SeasonStartDateHasVal;
        public Int64 _SeasonStartDate;


        private bool AllSuccessDateHasVal;
        public Int64 _AllSuccessDate;


        private bool GroupIDHasVal;
        public int _GroupID;



        /// <summary>
        /// 本期开始时间
        /// </summary>
        [ProtoMember(5, IsRequired = true)]
        public Int64 SeasonStartDate { get { return _SeasonStartDate; } set { _SeasonStartDate = value; SeasonStartDateHasVal = true; } }
        public bool SeasonStartDateSpecified { get { var __unused = this.SeasonStartDate; return SeasonStartDateHasVal; } }

        /// <summary>
        /// 全部通关的时间戳（为了显示的时侯按时间排序，注意不是每日的）
        /// </summary>
        [ProtoMember(6, IsRequired = false)]
        public Int64 AllSuccessDate { get { return _AllSuccessDate; } set { _AllSuccessDate = value; AllSuccessDateHasVal = true; } }
        /// <summary>
        /// AllSuccessDate is optional. It reports true only after its setter runs, so a reader can
        /// tell "not completed" (false) apart from an explicit 0 (true).
        /// </summary>
        public bool AllSuccessDateSpecified { get { var __unused = this.AllSuccessDate; return AllSuccessDateHasVal; } }

        /// <summary>
        /// 当前客户端分组，因为一期分为四组，客户端需要服务器进行分组
        /// 所以这里添加客户端当前分组
        /// </summary>
        [ProtoMember(7, IsRequired = true)]
        public int GroupID { get { return _GroupID; } set { _GroupID = value; GroupIDHasVal = true; } }
        /// <summary>
        /// GroupID is required and is an int. An explicit 0 still reports as specified, because the
        /// result comes from the flag and not from the value.
        /// </summary>
        public bool GroupIDSpecified { get { var __unused = this.GroupID; return GroupIDHasVal; } }

        ///// <summary>
        ///// 用户排行数据
        ///// </summary>
        [ProtoMember(1, TypeName = "Shark.SMDStarCraftUserRankUnit")]
        public List<SMDStarCraftUserRankUnit> UserRankData = new List<SMDStarCraftUserRankUnit>();

        ///// <summary>
        ///// 竞速星球服务器排行数据
        ///// </summary>
        [ProtoMember(2, TypeName = "Shark.SMDStarCraftServerRankUnit")]
        public List<SMDStarCraftServerRankUnit> JingSuRankData = new List<SMDStarCraftServerRankUnit>();

        ///// <summary>
        ///// 全图通关服务器排行数据
        ///// </summary>
        [ProtoMember(3, TypeName = "Shark.SMDStarCraftServerRankUnit")]
        public List<SMDStarCraftServerRankUnit> AllMapRankData = new List<SMDStarCraftServerRankUnit>();

        ///// <summary>
        ///// 星球数据
        ///// </summary>
        [ProtoMember(4, TypeName = "Shark.SMDStarCraftStarUnit")]
        public List<SMDStarCraftStarUnit> StarUnit = new List<SMDStarCraftStarUnit>();





    }

    /// <summary>
    /// One user's ranking row, made of three required members: an Int64 identifier, a display name
    /// and an int score. Rows are collected in SMDStarCraftData.UserRankData, and this class does
    /// not enforce any ordering among them.
    /// </summary>
    [Message(2132)]
    [ProtoContract]
    public class SMDStarCraftUserRankUnit
    {
        private bool UserGuidHasVal;
        public Int64 _UserGuid;


        private bool UserNameHasVal;
        public string _UserName;


        private bool ScoreHasVal;
        public int _Score;



        /// <summary>
        /// 用户ID
        /// </summary>
        [ProtoMember(1, IsRequired = true)]
        public Int64 UserGuid { get { return _UserGuid; } set { _UserGuid = value; UserGuidHasVal = true; } }
        public bool UserGuidSpecified { get { var __unused = this.UserGuid; return UserGuidHasVal; } }

        /// <summary>
        /// 用户昵称
        /// </summary>
        [ProtoMember(2, IsRequired = true)]
        public string UserName { get { return _UserName; } set { _UserName = value; UserNameHasVal = true; } }
        /// <summary>
        /// An empty string counts as specified; only null is excluded.
        /// </summary>
        public bool UserNameSpecified { get { return this.UserName != null && UserNameHasVal; } }

        /// <summary>
        /// 总计得分
        /// </summary>
        [ProtoMember(3, IsRequired = true)]
        public int Score { get { return _Score; } set { _Score = value; ScoreHasVal = true; } }
        public bool ScoreSpecified { get { var __unused = this.Score; return ScoreHasVal; } }
      





    }

    /// <summary>
    /// State of one star within SMDStarCraftData.StarUnit. Tags 1–4 are required, while 5, 7 and 8
    /// are optional scalars. Tag 6 is the ShareData list at the end of the class, and each of its
    /// entries is an SMDStarCraftStarShareData.
    /// </summary>
    [Message(2133)]
    [ProtoContract]
    public class SMDStarCraftStarUnit
    {
        private bool StarIDHasVal;
        public int _StarID;


        private bool CurScoreHasVal;
        public int _CurScore;


        private bool MaxScoreHasVal;
        public int _MaxScore;


        /// <summary>
        /// Power is carried as a string rather than a number. Any parsing into a numeric value has
        /// to happen in the code that reads it.
        /// </summary>
        private bool PowerHasVal;
        public string _Power;


        private bool SuccessDateHasVal;
        public Int64 _SuccessDate;


        private bool StarCraftFightIndexHasVal;
        public int _StarCraftFightIndex;


        private bool RewardStatusHasVal;
        public int _RewardStatus;



        /// <summary>
        /// 星球ID
        /// </summary>
        [ProtoMember(1, IsRequired = true)]
        public int StarID { get { return _StarID; } set { _StarID = value; StarIDHasVal = true; } }
        public bool StarIDSpecified { get { var __unused = this.StarID; return StarIDHasVal; } }

        /// <summary>
        /// 当前得分
        /// </summary>
        [ProtoMember(2, IsRequired = true)]
        public int CurScore { get { return _CurScore; } set { _CurScore = value; CurScoreHasVal = true; } }
        public bool CurScoreSpecified { get { var __unused = this.CurScore; return CurScoreHasVal; } }

        /// <summary>
        /// 满分值
        /// </summary>
        [ProtoMember(3, IsRequired = true)]
        public int MaxScore { get { return _MaxScore; } set { _MaxScore = value; MaxScoreHasVal = true; } }
        public bool MaxScoreSpecified { get { var __unused = this.MaxScore; return MaxScoreHasVal; } }

        /// <summary>
        /// 战力，当通关之后服务器会自动刷一次
        /// </summary>
        [ProtoMember(4, IsRequired = true)]
        public string Power { get { return _Power; } set { _Power = value; PowerHasVal = true; } }
        /// <summary>
        /// Because Power is a string, a null value makes this false even after the setter has run,
        /// and the member is then left unwritten despite IsRequired.
        /// </summary>
        public bool PowerSpecified { get { return this.Power != null && PowerHasVal; } }

        /// <summary>
        /// 通关时间，★
        /// </summary>
        [ProtoMember(5, IsRequired = false)]
        public Int64 SuccessDate { get { return _SuccessDate; } set { _SuccessDate = value; SuccessDateHasVal = true; } }
        public bool SuccessDateSpecified { get { var __unused = this.SuccessDate; return SuccessDateHasVal; } }
        /// <summary>
        /// 当前是第几场战斗
        /// </summary>
        [ProtoMember(7, IsRequired = false)]
        public int StarCraftFightIndex { get { return _StarCraftFightIndex; } set { _StarCraftFightIndex = value; StarCraftFightIndexHasVal = true; } }
        /// <summary>
        /// Optional fight counter at tag 7, placed after the list at tag 6.
        /// </summary>
        public bool StarCraftFightIndexSpecified { get { var __unused = this.StarCraftFightIndex; return StarCraftFightIndexHasVal; } }

        /// <summary>
        /// 是否领取奖励表示状态
        /// </summary>
        [ProtoMember(8, IsRequired = false)]
        public int RewardStatus { get { return _RewardStatus; } set { _RewardStatus = value; RewardStatusHasVal = true; } }
        /// <summary>
        /// RewardStatus is a plain int. This class defines no named values for it, so its encoding
        /// belongs to the code that reads it.
        /// </summary>
        public bool RewardStatusSpecified { get { var __unused = this.RewardStatus; return RewardStatusHasVal; } }

        ///// <summary>
        ///// 挑战名鉴生物列表
        ///// </summary>
        [ProtoMember(6, TypeName = "Shark.SMDStarCraftStarShareData")]
        public List<SMDStarCraftStarShareData> ShareData = new List<SMDStarCraftStarShareData>();





    }

    /// <summary>
    /// Snapshot of one challenger shown on a star. Guid, RoleName and ShareScore are required; the
    /// rest are optional. It nests the externally defined types SMDKneadFaceFinalData,
    /// ChatShowEquip and AvatarColorInfo. Tags 6 and 11 are lists declared at the end; the scalar
    /// tags otherwise run from 1 to 17.
    /// </summary>
    [Message(2134)]
    [ProtoContract]
    public class SMDStarCraftStarShareData
    {
        private bool GuidHasVal;
        public Int64 _Guid;


        private bool RoleNameHasVal;
        public string _RoleName;


        private bool WingHasVal;
        public int _Wing;


        private bool OccupationHasVal;
        public int _Occupation;


        private bool HorseHasVal;
        public int _Horse;


        private bool FightingHasVal;
        public Int64 _Fighting;


		/// <summary>
		/// These members are indented with tabs rather than spaces, but they follow the same
		/// flag/field/setter/XSpecified pattern as the rest of the class.
		/// </summary>
		private bool StarSoulHasVal;
		public int _StarSoul;


		private bool OnlineStateHasVal;
        public int _OnlineState;


		/// <summary>
		/// The only nested single message in this file. The setter stores the reference it is
		/// given, so a caller that keeps the same instance and modifies it also changes what this
		/// object holds.
		/// </summary>
		private bool KneadFaceFinalDataHasVal;
		public SMDKneadFaceFinalData _KneadFaceFinalData;


		private bool ClothModelIDHasVal;
		public int _ClothModelID;


		private bool WeaponModelIDHasVal;
		public int _WeaponModelID;


		private bool HairModelIDHasVal;
		public int _HairModelID;


		private bool SexHasVal;
		public int _Sex;


		private bool WarPetTableIdHasVal;
		public int _WarPetTableId;


		private bool ShareScoreHasVal;
		public int _ShareScore;



		/// <summary>
		/// 挑战的玩家ID
		/// </summary>
		[ProtoMember(1, IsRequired = true)]
        public Int64 Guid { get { return _Guid; } set { _Guid = value; GuidHasVal = true; } }
        public bool GuidSpecified { get { var __unused = this.Guid; return GuidHasVal; } }

        /// <summary>
        /// 挑战的角色名
        /// </summary>
        [ProtoMember(2, IsRequired = true)]
        public string RoleName { get { return _RoleName; } set { _RoleName = value; RoleNameHasVal = true; } }
        public bool RoleNameSpecified { get { return this.RoleName != null && RoleNameHasVal; } }

        /// <summary>
        /// 挑战的角色翅膀
        /// </summary>
        [ProtoMember(3, IsRequired = false)]
        public int Wing { get { return _Wing; } set { _Wing = value; WingHasVal = true; } }
        public bool WingSpecified { get { var __unused = this.Wing; return WingHasVal; } }

        /// <summary>
        /// 挑战的角色职业
        /// </summary>
        [ProtoMember(4, IsRequired = false)]
        public int Occupation { get { return _Occupation; } set { _Occupation = value; OccupationHasVal = true; } }
        public bool OccupationSpecified { get { var __unused = this.Occupation; return OccupationHasVal; } }

        /// <summary>
        /// 挑战
        /// </summary>
        [ProtoMember(5, IsRequired = false)]
        public int Horse { get { return _Horse; } set { _Horse = value; HorseHasVal = true; } }
        public bool HorseSpecified { get { var __unused = this.Horse; return HorseHasVal; } }

        /// <summary>
        /// 战斗力
        /// </summary>
        [ProtoMember(7, IsRequired = false)]
        public Int64 Fighting { get { return _Fighting; } set { _Fighting = value; FightingHasVal = true; } }
        public bool FightingSpecified { get { var __unused = this.Fighting; return FightingHasVal; } }
        /// <summary>
        /// 星魂
        /// </summary>
        [ProtoMember(8, IsRequired = false)]
        public int StarSoul { get { return _StarSoul; } set { _StarSoul = value; StarSoulHasVal = true; } }
        public bool StarSoulSpecified { get { var __unused = this.StarSoul; return StarSoulHasVal; } }

        /// <summary>
        /// 是否在线
        /// </summary>
        [ProtoMember(9, IsRequired = false)]
        public int OnlineState { get { return _OnlineState; } set { _OnlineState = value; OnlineStateHasVal = true; } }
        public bool OnlineStateSpecified { get { var __unused = this.OnlineState; return OnlineStateHasVal; } }
 		
		/// <summary>
		/// 脸部揉捏最终值
		/// </summary>
		[ProtoMember(10, IsRequired = false)]
		public SMDKneadFaceFinalData KneadFaceFinalData { get { return _KneadFaceFinalData; } set { _KneadFaceFinalData = value; KneadFaceFinalDataHasVal = true; } }
		/// <summary>
		/// Like the strings, this nested message counts as specified only when it is non-null and
		/// was assigned through the setter.
		/// </summary>
		public bool KneadFaceFinalDataSpecified { get { return this.KneadFaceFinalData != null && KneadFaceFinalDataHasVal; } }
 		
		/// <summary>
		/// 服装模型ID
		/// </summary>
		[ProtoMember(12, IsRequired = false)]
		public int ClothModelID { get { return _ClothModelID; } set { _ClothModelID = value; ClothModelIDHasVal = true; } }
		/// <summary>
		/// ClothModelID, WeaponModelID and HairModelID are optional ints at tags 12–14. An unset
		/// member reads 0 and reports false here.
		/// </summary>
		public bool ClothModelIDSpecified { get { var __unused = this.ClothModelID; return ClothModelIDHasVal; } }

		/// <summary>
		/// 武器模型ID
		/// </summary>
		[ProtoMember(13, IsRequired = false)]
		public int WeaponModelID { get { return _WeaponModelID; } set { _WeaponModelID = value; WeaponModelIDHasVal = true; } }
		public bool WeaponModelIDSpecified { get { var __unused = this.WeaponModelID; return WeaponModelIDHasVal; } }

		/// <summary>
		/// 头发模型ID
		/// </summary>
		[ProtoMember(14, IsRequired = false)]
		public int HairModelID { get { return _HairModelID; } set { _HairModelID = value; HairModelIDHasVal = true; } }
		public bool HairModelIDSpecified { get { var __unused = this.HairModelID; return HairModelIDHasVal; } }

		/// <summary>
		/// 性别
		/// </summary>
		[ProtoMember(15, IsRequired = false)]
		public int Sex { get { return _Sex; } set { _Sex = value; SexHasVal = true; } }
		public bool SexSpecified { get { var __unused = this.Sex; return SexHasVal; } }

        /// <summary>
        /// 战宠表ID  和属相战宠无关
        /// </summary>
        [ProtoMember(16, IsRequired = false)]
        public int WarPetTableId { get { return _WarPetTableId; } set { _WarPetTableId = value; WarPetTableIdHasVal = true; } }
        public bool WarPetTableIdSpecified { get { var __unused = this.WarPetTableId; return WarPetTableIdHasVal; } }

        /// <summary>
        /// ShareScore is the only required member after RoleName and has no doc comment. Its flag
        /// pattern matches the others, so a fresh instance reports false until the setter runs.
        /// </summary>
        [ProtoMember(17, IsRequired = true)]
        public int ShareScore { get { return _ShareScore; } set { _ShareScore = value; ShareScoreHasVal = true; } }
        /// <summary>
        /// The two lists that follow use tags 6 and 11, which fill the gaps in the scalar
        /// numbering. AvatarColorInfo is both the field name and its element type name; inside this
        /// class the bare name refers to the field.
        /// </summary>
        public bool ShareScoreSpecified { get { var __unused = this.ShareScore; return ShareScoreHasVal; } }
        /// <summary>
        /// 其他装备
        /// </summary>
        [ProtoMember(6, TypeName = "Shark.ChatShowEquip")]
		public List<ChatShowEquip> OtherEquipList = new List<ChatShowEquip>();

		/// <summary>
		/// avatar染色信息
		/// </summary>
		[ProtoMember(11, TypeName = "Shark.AvatarColorInfo")]
		public List<AvatarColorInfo> AvatarColorInfo = new List<AvatarColorInfo>();
	}

    /// <summary>
    /// A record with three required scalars: an Int64 user identifier, an int star identifier and
    /// an Int64 time. This file does not link it to SMDStarCraftData; the link exists only through
    /// matching identifier values.
    /// </summary>
    [Message(2135)]
    [ProtoContract]
    public class SMDStarCraftJiJieInfo
    {
        private bool UserGuidHasVal;
        public Int64 _UserGuid;


        private bool StarIDHasVal;
        public int _StarID;


        private bool TimeHasVal;
        public Int64 _Time;



        /// <summary>
        /// Required Int64. As in every class here, an explicit 0 still counts as specified.
        /// </summary>
        [ProtoMember(1, IsRequired = true)]
        public Int64 UserGuid { get { return _UserGuid; } set { _UserGuid = value; UserGuidHasVal = true; } }
        public bool UserGuidSpecified { get { var __unused = this.UserGuid; return UserGuidHasVal; } }

        /// <summary>
        /// StarID shares its name and int type with SMDStarCraftStarUnit.StarID. A consumer can
        /// match records by that value.
        /// </summary>
        [ProtoMember(2, IsRequired = true)]
        public int StarID { get { return _StarID; } set { _StarID = value; StarIDHasVal = true; } }
        public bool StarIDSpecified { get { var __unused = this.StarID; return StarIDHasVal; } }

        /// <summary>
        /// The time is a raw Int64 with no unit stated in this class.
        /// </summary>
        [ProtoMember(3, IsRequired = true)]
        public Int64 Time { get { return _Time; } set { _Time = value; TimeHasVal = true; } }
        public bool TimeSpecified { get { var __unused = this.Time; return TimeHasVal; } }
      





    }

    /// <summary>
    /// 天机宝阁数据
    /// </summary>
    [Message(2136)]
    [ProtoContract]
    public class SMDTianJiBaoGeData
    {
        /// <summary>
        /// All seven scalars in this contract are required, at tags 1–7. The only list, BoxStatus,
        /// takes tag 8.
        /// </summary>
        private bool TableIDHasVal;
        public int _TableID;


        private bool ResetTimesHasVal;
        public int _ResetTimes;


        /// <summary>
        /// Confirm is an int, not a bool. Its meaning depends on the values that the sending side
        /// assigns.
        /// </summary>
        private bool ConfirmHasVal;
        public int _Confirm;


        private bool CurrentSetHasVal;
        public int _CurrentSet;


        private bool RefreshDayHasVal;
        public int _RefreshDay;


        private bool PrizeItemHasVal;
        public int _PrizeItem;


        private bool PrizePositionHasVal;
        public int _PrizePosition;



        /// <summary>
        /// 表ID
        /// </summary>
        [ProtoMember(1, IsRequired = true)]
        public int TableID { get { return _TableID; } set { _TableID = value; TableIDHasVal = true; } }
        public bool TableIDSpecified { get { var __unused = this.TableID; return TableIDHasVal; } }

        /// <summary>
        /// 次数
        /// </summary>
        [ProtoMember(2, IsRequired = true)]
        public int ResetTimes { get { return _ResetTimes; } set { _ResetTimes = value; ResetTimesHasVal = true; } }
        public bool ResetTimesSpecified { get { var __unused = this.ResetTimes; return ResetTimesHasVal; } }

        /// <summary>
        /// 状态
        /// </summary>
        [ProtoMember(3, IsRequired = true)]
        public int Confirm { get { return _Confirm; } set { _Confirm = value; ConfirmHasVal = true; } }
        public bool ConfirmSpecified { get { var __unused = this.Confirm; return ConfirmHasVal; } }

        /// <summary>
        /// 当前套装
        /// </summary>
        [ProtoMember(4, IsRequired = true)]
        public int CurrentSet { get { return _CurrentSet; } set { _CurrentSet = value; CurrentSetHasVal = true; } }
        public bool CurrentSetSpecified { get { var __unused = this.CurrentSet; return CurrentSetHasVal; } }

        /// <summary>
        /// 刷新
        /// </summary>
        [ProtoMember(5, IsRequired = true)]
        public int RefreshDay { get { return _RefreshDay; } set { _RefreshDay = value; RefreshDayHasVal = true; } }
        public bool RefreshDaySpecified { get { var __unused = this.RefreshDay; return RefreshDayHasVal; } }

        /// <summary>
        /// 领取道具
        /// </summary>
        [ProtoMember(6, IsRequired = true)]
        public int PrizeItem { get { return _PrizeItem; } set { _PrizeItem = value; PrizeItemHasVal = true; } }
        public bool PrizeItemSpecified { get { var __unused = this.PrizeItem; return PrizeItemHasVal; } }

        /// <summary>
        /// 道具位置
        /// </summary>
        [ProtoMember(7, IsRequired = true)]
        public int PrizePosition { get { return _PrizePosition; } set { _PrizePosition = value; PrizePositionHasVal = true; } }
        public bool PrizePositionSpecified { get { var __unused = this.PrizePosition; return PrizePositionHasVal; } }

        /// <summary>
        /// BoxStatus has no presence flag. An empty list is the default state, so an instance that
        /// was never filled still carries a list rather than null.
        /// </summary>
        [ProtoMember(8, TypeName = "Shark.int")]
        public List<int> BoxStatus = new List<int>();





    }

    /// <summary>
    /// 六道涅槃数据
    /// </summary>
    [Message(2137)]
    [ProtoContract]
    public class SMDChangeJobEightUserData
    {
        /// <summary>
        /// Player data with two lists at tags 1 and 2 and one required Int64 at tag 3.
        /// ChangeJobMissionList nests SMDChangeJobEightMissionData defined below, while
        /// ComprehendDataIdList holds plain ints.
        /// </summary>
        private bool PlayerCombatPowerHasVal;
        public Int64 _PlayerCombatPower;



        /// <summary>
        /// 存储以领取过的任务配表ID
        /// </summary>
        [ProtoMember(1, TypeName = "Shark.int")]
        public List<int> ComprehendDataIdList = new List<int>();

        /// <summary>
        /// The mission list has no doc comment. Each element carries its own required MissionId,
        /// IsFinishState and CurProgress, and nothing here enforces unique mission IDs within the
        /// list.
        /// </summary>
        [ProtoMember(2, TypeName = "Shark.SMDChangeJobEightMissionData")]
        public List<SMDChangeJobEightMissionData> ChangeJobMissionList = new List<SMDChangeJobEightMissionData>();

        /// <summary>
        /// 玩家当前总战斗力
        /// </summary>
        [ProtoMember(3, IsRequired = true)]
        public Int64 PlayerCombatPower { get { return _PlayerCombatPower; } set { _PlayerCombatPower = value; PlayerCombatPowerHasVal = true; } }
        /// <summary>
        /// PlayerCombatPower is an Int64, so it can hold values beyond the int range used by most
        /// other counters in this file.
        /// </summary>
        public bool PlayerCombatPowerSpecified { get { var __unused = this.PlayerCombatPower; return PlayerCombatPowerHasVal; } }





    }

    /// <summary>
    /// One mission entry inside SMDChangeJobEightUserData.ChangeJobMissionList. Each of its three
    /// members is required.
    /// </summary>
    [Message(2138)]
    [ProtoContract]
    public class SMDChangeJobEightMissionData
    {
        private bool MissionIdHasVal;
        public int _MissionId;


        private bool IsFinishStateHasVal;
        public int _IsFinishState;


        private bool CurProgressHasVal;
        public Int64 _CurProgress;



        [ProtoMember(1, IsRequired = true)]
        public int MissionId { get { return _MissionId; } set { _MissionId = value; MissionIdHasVal = true; } }
        public bool MissionIdSpecified { get { var __unused = this.MissionId; return MissionIdHasVal; } }

        /// <summary>
        /// IsFinishState is an int rather than a bool. The meaning of each value is decided by the
        /// code that sets and reads it.
        /// </summary>
        [ProtoMember(2, IsRequired = true)]
        public int IsFinishState { get { return _IsFinishState; } set { _IsFinishState = value; IsFinishStateHasVal = true; } }
        public bool IsFinishStateSpecified { get { var __unused = this.IsFinishState; return IsFinishStateHasVal; } }

        /// <summary>
        /// Progress is held as an Int64 while the mission ID and state are ints. A large progress
        /// value therefore survives the trip without truncation.
        /// </summary>
        [ProtoMember(3, IsRequired = true)]
        public Int64 CurProgress { get { return _CurProgress; } set { _CurProgress = value; CurProgressHasVal = true; } }
        public bool CurProgressSpecified { get { var __unused = this.CurProgress; return CurProgressHasVal; } }


    }

    /// <summary>
    /// 神明待选数据
    /// </summary>
    [Message(2139)]
    [ProtoContract]
    public class SMDOldGodData
    {
        /// <summary>
        /// Three required int counters followed by three lists of externally defined unit types at
        /// tags 4–6. The lists have no presence flags and start empty, so a message carrying only
        /// the counters still gives readers three non-null lists.
        /// </summary>
        private bool SelectGodIdHasVal;
        public int _SelectGodId;


        private bool ItemPointHasVal;
        public int _ItemPoint;


        private bool DiamondPointHasVal;
        public int _DiamondPoint;



        /// <summary>
        /// 选择的神明ID
        /// </summary>
        [ProtoMember(1, IsRequired = true)]
        public int SelectGodId { get { return _SelectGodId; } set { _SelectGodId = value; SelectGodIdHasVal = true; } }
        public bool SelectGodIdSpecified { get { var __unused = this.SelectGodId; return SelectGodIdHasVal; } }

        /// <summary>
        /// 背包次数
        /// </summary>
        [ProtoMember(2, IsRequired = true)]
        public int ItemPoint { get { return _ItemPoint; } set { _ItemPoint = value; ItemPointHasVal = true; } }
        public bool ItemPointSpecified { get { var __unused = this.ItemPoint; return ItemPointHasVal; } }

        /// <summary>
        /// 钻石次数
        /// </summary>
        [ProtoMember(3, IsRequired = true)]
        public int DiamondPoint { get { return _DiamondPoint; } set { _DiamondPoint = value; DiamondPointHasVal = true; } }
        /// <summary>
        /// Like ItemPoint above, DiamondPoint is a plain int, and an explicit 0 still counts as
        /// specified.
        /// </summary>
        public bool DiamondPointSpecified { get { var __unused = this.DiamondPoint; return DiamondPointHasVal; } }

        /// <summary>
        /// 背包神明信息列表
        /// </summary>
        [ProtoMember(4, TypeName = "Shark.SMDOldGodItemUnit")]
        public List<SMDOldGodItemUnit> BagList = new List<SMDOldGodItemUnit>();

        /// <summary>
        /// 获得钻石神明信息列表
        /// </summary>
        [ProtoMember(5, TypeName = "Shark.SMDOldGodDiamondUnit")]
        public List<SMDOldGodDiamondUnit> DiamondList = new List<SMDOldGodDiamondUnit>();

        /// <summary>
        /// 全部的神明信息列表
        /// </summary>
        [ProtoMember(6, TypeName = "Shark.SMDOldGodUnit")]
        public List<SMDOldGodUnit> GodList = new List<SMDOldGodUnit>();





    }
}
