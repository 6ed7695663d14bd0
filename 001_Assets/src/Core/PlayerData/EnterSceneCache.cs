using UnityEngine;

/// <summary>
/// 进入场景时服务器下发的主角信息（GC_ENTER_SCENE 等），场景加载完后据此创建主角。
/// </summary>
public class EnterSceneCache
{
	public Vector3 EnterScenePos = Vector3.zero;
	public int EnterSceneServerID = -1;
	public int EnterSceneSceneID = -1;
	public int EnterSceneRoleBaseID = -1;
	public int EnterSceneCharModelID = -1;
	public int PkModelId = 0;
	public bool IsFlying = false;
	public bool Die = false;
	public float FaceDir = 0f;
	public long Guid = -1;
	public int Level = 0;
}
