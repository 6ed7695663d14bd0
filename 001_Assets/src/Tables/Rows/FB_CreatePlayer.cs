/*
 * Holds one row of plain int and float columns, with no methods; the KFCamera floats come as a Far
 * set and a Near set, each holding PosY, PosZ and RotateX.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the CreatePlayer table (002_Lib/Resources/Tables/FB_CreatePlayer.txt), filled by column name.</summary>
	public class FB_CreatePlayer
	{
		public int ID;
		public int BloodSoundID;
		public int ChangeMenPaiItemId;
		public int CharModelID;
		public int SoundID;
		public int UISpecialHideID;
		public float KFCameraFarPosY;
		public float KFCameraFarPosZ;
		public float KFCameraFarRotateX;
		public float KFCameraNearPosY;
		public float KFCameraNearPosZ;
		public float KFCameraNearRotateX;
		public int KneadfaceUIPosIndex;
		public int MenPai;
		public int Sex;
	}
}
