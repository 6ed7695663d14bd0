/*
 * Tags a renderer part with a PlayerSkinType, which defaults to the body.
 */
using UnityEngine;
using Shark;

/// <summary>
/// 挂在角色模型的渲染部件上，标明它是身体、头发等哪一部分（试衣换装时按它找部件）。
/// </summary>
public class SetSkinRenderType : MonoBehaviour
{
	public PlayerSkinType SkinType = PlayerSkinType.SkinType_Body;
}
