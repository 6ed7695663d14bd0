using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the KneadFaceFakeObjMovePos table (002_Lib/Resources/Tables/FB_KneadFaceFakeObjMovePos.txt), filled by column name.</summary>
	public class FB_KneadFaceFakeObjMovePos
	{
		public float FarPosX;
		public float FarPosY;
		public float FarPosZ;
		public float FarRotateX;
		public float FarRotateY;
		public float FarRotateZ;
		public float NearPosX;
		public float NearPosY;
		public float NearPosZ;
		public float NearRotateX;
		public float NearRotateY;
		public float NearRotateZ;
	}
}
