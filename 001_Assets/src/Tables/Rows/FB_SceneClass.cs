/*
 * Holds one scene row as flat public fields of ints, floats, bools and strings, with no lists and
 * no methods, plus a nested EType enum.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the SceneClass table (002_Lib/Resources/Tables/FB_SceneClass.txt), filled by column name.</summary>
	public class FB_SceneClass
	{
		/// <summary>
		/// Until the row is filled, numeric fields are 0, bool fields are false and string fields
		/// are null, so code that reads Name or Path before filling must allow for null.
		/// </summary>
		public int ExitTextID;
		public int SceneID;
		public int ShaderParamID;
		public int AutoReliveTime;
		public int BGMusic;
		public bool CanBloodAwake;
		public bool CanEnterCopyScene;
		public bool CanShowDeathUI;
		public bool CanTransmit;
		public bool CanUseMedicine;
		public bool ChangeSceneFlyEffect;
		public int FirstLightMap;
		public float FlyHeightDefault;
		public float FlyHeightMax;
		public float FlyHeightMin;
		public float FlyPathMin;
		public int FogColorMoringOrDusk;
		public int FogColorNight;
		public int FogColorNoon;
		public bool IsArtifact;
		public bool IsCanFly;
		public bool IsCanMount;
		public bool IsShowBossMov;
		public float Length;
		public int LevelLimit;
		public string LevelRange;
		public string LoadingPath;
		public float MiniMapXOffset;
		public float MiniMapYOffset;
		public string Name;
		public int OffX;
		public int OffZ;
		public string Path;
		public int PkDefault;
		public int PkModeAutoChange;
		public int PowerLimit;
		public string PowerLimitShow;
		public bool RecoverCamera;
		public string ResName;
		public float SceneMapLogicDeltaX;
		public float SceneMapLogicHeight;
		public float SceneMapLogicWidth;
		public string SceneMapTexture;
		public int SecondLightMap;
		public float ShadowRotateX;
		public float ShadowRotateY;
		public bool TiredDeath;
		/// <summary>
		/// Type is a plain int, so comparing it with EType needs a cast, and values outside the
		/// enum's range are not rejected.
		/// </summary>
		public int Type;
		public float Width;
		public int WorldMap;
		public int YuanShenLevelLimit;
		public int ZoneSize;

		/// <summary>
		/// The members take the default values City 0, Event 1 and BossHome 2, so reordering them
		/// changes their numeric values.
		/// </summary>
		public enum EType
		{
			City,
			Event,
			BossHome,
		}
	}
}
