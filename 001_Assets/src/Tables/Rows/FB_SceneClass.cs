using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the SceneClass table (002_Lib/Resources/Tables/FB_SceneClass.txt), filled by column name.</summary>
	public class FB_SceneClass
	{
		public int ExitTextID;
		public int SceneID;
		public int ShaderParamID;
		public float AutoReliveTime;
		public int BGMusic;
		public bool CanBloodAwake;
		public bool CanEnterCopyScene;
		public int CanShowDeathUI;
		public bool CanTransmit;
		public int EType;
		public int FirstLightMap;
		public int FlyHeightDefault;
		public int FlyHeightMax;
		public int FlyHeightMin;
		public int FlyPathMin;
		public int FogColorMoringOrDusk;
		public int FogColorNight;
		public int FogColorNoon;
		public bool IsArtifact;
		public bool IsCanFly;
		public bool IsCanMount;
		public int Length;
		public int LevelLimit;
		public float LevelRange;
		public string LoadingPath;
		public float MiniMapXOffset;
		public float MiniMapYOffset;
		public string Name;
		public int OffX;
		public int OffZ;
		public string Path;
		public int PkModeAutoChange;
		public int PowerLimit;
		public string PowerLimitShow;
		public bool RecoverCamera;
		public string ResName;
		public int SceneMapLogicDeltaX;
		public float SceneMapLogicHeight;
		public float SceneMapLogicWidth;
		public string SceneMapTexture;
		public int SecondLightMap;
		public bool TiredDeath;
		public int Type;
		public float Width;
		public int WorldMap;
		public int YuanShenLevelLimit;
	}
}
