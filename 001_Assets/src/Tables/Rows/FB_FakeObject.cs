/*
 * Plain field holder for one row with no methods: ids for animation and character model, a
 * background path, camera values, shadow and player flags, and position, rotation and scale
 * floats.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the FakeObject table (002_Lib/Resources/Tables/FB_FakeObject.txt), filled by column name.</summary>
	public class FB_FakeObject
	{
		public int Id;
		public int AnimaId;
		public int CharModelId;
		public string BGPath;
		public float CamFieldOfView;
		public float CameraRotationX;
		public bool HasShadow;
		public bool IsPlayer;
		public float SCamSize;
		public float SCamXOffset;
		public float SCamYRota;
		public float SCamZOffset;
		public float Scale;
		public float XOffSet;
		public float XRotation;
		public float YOffSet;
		public float YRotation;
		public float ZOffset;
		public float ZRotation;
	}
}
