using Shark;
using Games.GlobeDefine;

namespace Games.LogicObj
{
	/// <summary>
	/// How a scene character stands to the main player: friendly (the main player, its camp/force), hostile (another
	/// force, a killer with PK value), or neutral (characters with no force). Targeting, name boards and the
	/// target head use it.
	/// </summary>
	public class Reputation
	{
		// the relation as the target head (TargetInfoBoardLogic_Other) names it
		public enum REPUTATION_TYPE
		{
			RT_FRIENDLY = 0,
			RT_NEUTRAL = 1,
			RT_HOSTILE = 2,
		}

		// a force at or below this belongs to no camp
		private const int NoForce = 0;

		// name outline colours (hex) of other players
		private const string HostileOutLineColor = "FF0000";
		private const string KillerOutLineColor = "FF5D6B";
		private const string NormalOutLineColor = "000000";

		private static Obj_MainPlayer MainPlayer
		{
			get { return Singleton<ObjManager>.Instance.MainPlayer; }
		}

		// nMapId, nMapPkType: the scene and its PK rule (-1: the current one); nMainPlayerForce: -1 reads the main player's
		public static CharacterDefine.REPUTATION_TYPE GetObjReputionType(Obj_Character obj, int nMapId, int nMapPkType, int nMainPlayerForce)
		{
			switch (GetState(obj, nMainPlayerForce))
			{
				case ReputationState.Enemy:
					return CharacterDefine.REPUTATION_TYPE.REPUTATION_HOSTILE;
				case ReputationState.Friend:
					return CharacterDefine.REPUTATION_TYPE.REPUTATION_FRIENDLY;
				default:
					return CharacterDefine.REPUTATION_TYPE.REPUTATION_NEUTRAL;
			}
		}

		public static ReputationState GetObjReputionType(Obj_Character obj)
		{
			return GetState(obj, -1);
		}

		public static REPUTATION_TYPE GetReputationType(Obj_Character obj)
		{
			switch (GetState(obj, -1))
			{
				case ReputationState.Enemy:
					return REPUTATION_TYPE.RT_HOSTILE;
				case ReputationState.Friend:
					return REPUTATION_TYPE.RT_FRIENDLY;
				default:
					return REPUTATION_TYPE.RT_NEUTRAL;
			}
		}

		private static ReputationState GetState(Obj_Character obj, int nMainPlayerForce)
		{
			Obj_MainPlayer mainPlayer = MainPlayer;
			if (obj == null || obj == mainPlayer)
			{
				return ReputationState.Friend;
			}
			if (nMainPlayerForce < 0 && mainPlayer != null)
			{
				nMainPlayerForce = mainPlayer.BaseAttr.Force;
			}
			int nForce = obj.BaseAttr.Force;
			Obj_OtherPlayer player = obj as Obj_OtherPlayer;
			if (player != null && player.BaseAttr.PkValue > 0)
			{
				return ReputationState.Enemy;
			}
			if (nForce <= NoForce)
			{
				return ReputationState.Neutral;
			}
			if (nForce == nMainPlayerForce)
			{
				return ReputationState.Friend;
			}
			return ReputationState.Enemy;
		}

		public static bool IsEnemy(Obj_Character obj)
		{
			return obj != null && GetState(obj, -1) == ReputationState.Enemy;
		}

		public static bool IsNeutral(Obj_Character obj)
		{
			return obj != null && GetState(obj, -1) == ReputationState.Neutral;
		}

		public static bool IsFriend(Obj_Character obj)
		{
			return obj != null && GetState(obj, -1) == ReputationState.Friend;
		}

		// in the QingXuan battle the camps are the forces: a player of the main player's camp is a friend
		public static bool IsFriendInQingXuan(Obj_Character obj)
		{
			Obj_MainPlayer mainPlayer = MainPlayer;
			return obj != null && mainPlayer != null && obj.BaseAttr.Force > NoForce && obj.BaseAttr.Force == mainPlayer.BaseAttr.Force;
		}

		public static GameDefine_Globe.ENameBoardType GetOtherPlayerNameBoardType(Obj_OtherPlayer player)
		{
			if (player == null)
			{
				return GameDefine_Globe.ENameBoardType.OtherPlayer;
			}
			if (player == MainPlayer)
			{
				return GameDefine_Globe.ENameBoardType.MainPlayer;
			}
			if (player.BaseAttr.PkValue > 0)
			{
				return GameDefine_Globe.ENameBoardType.Killer;
			}
			if (GetState(player, -1) == ReputationState.Enemy)
			{
				return GameDefine_Globe.ENameBoardType.Villain;
			}
			return GameDefine_Globe.ENameBoardType.OtherPlayer;
		}

		public static string GetOtherPlayerOutLineColor(Obj_OtherPlayer player)
		{
			if (player == null)
			{
				return NormalOutLineColor;
			}
			if (player.BaseAttr.PkValue > 0)
			{
				return KillerOutLineColor;
			}
			return GetState(player, -1) == ReputationState.Enemy ? HostileOutLineColor : NormalOutLineColor;
		}
	}
}
