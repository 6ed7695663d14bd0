/*
 * Applies character-customisation face data to the SkinnedMeshRenderer on this GameObject whenever
 * the component is enabled. Init chooses a source by m_ObjType: the main player and role-select
 * types read the global player data pool, other players read m_OtherPlayerKneadFaceData, and any
 * other type is left untouched. Both paths replace the renderer's shared mesh only when vertex,
 * normal and bone-weight counts match the current one, tint the pupil through a property block
 * colour, then queue asynchronous loads for eyebrow, tattoo, lip and eye textures. Each load
 * callback writes its texture and placement floats into the same m_prop block, reading the
 * renderer's block first so values set earlier are kept.
 */
using System;
using Games.GlobeDefine;
using Shark;
using UnityEngine;

public class MeshChange : ComponentBase
{
	/// <summary>
	/// Selects the branch Init takes; types other than main player, role select and other player
	/// get no changes.
	/// </summary>
	public GameDefine_Globe.OBJ_TYPE m_ObjType;

	/// <summary>
	/// Face data for another player, read only when m_ObjType is OBJ_OTHER_PLAYER; if it is null
	/// nothing is applied.
	/// </summary>
	public SMDKneadFaceFinalData m_OtherPlayerKneadFaceData;

	/// <summary>
	/// One property block reused for every write on this component; it is created in Init, so Init
	/// must run before the other-player path or any load callback uses it.
	/// </summary>
	private MaterialPropertyBlock m_prop;

	/// <summary>
	/// Reapplies the face on every enable, with inScene false so the other-player path may rebuild
	/// the mesh.
	/// </summary>
	public override void OnEnable()
	{
		this.Init(false);
	}

	/// <summary>
	/// inScene matters only for other players: when true the mesh is left as is and only the colour
	/// and textures are applied.
	/// </summary>
	public void Init(bool inScene = false)
	{
		if (this.m_prop == null)
		{
			this.m_prop = new MaterialPropertyBlock();
		}
		if (this.m_ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_MAIN_PLAYER || this.m_ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_SElECTROLE)
		{
			this.ChangeFaceMesh();
		}
		else if (this.m_ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_OTHER_PLAYER)
		{
			this.ChangeOtherPlayerFaceMesh(inScene);
		}
	}

	/// <summary>
	/// Applies the local player's stored face: mesh from PlayerDataPool.KneadFaceData, then pupil
	/// colour, then the four texture loads.
	/// </summary>
	public void ChangeFaceMesh()
	{
		SkinnedMeshRenderer faceRenderer = base.gameObject.GetComponent<SkinnedMeshRenderer>();
		if(null != faceRenderer)
        {
			Mesh mesh = GameManager.gameManager.PlayerDataPool.KneadFaceData.Mesh;
			// Matching vertex, normal and bone-weight counts keep the renderer's triangles, UVs
			// and bind poses valid for the stored mesh; if any differ, the renderer keeps its
			// current mesh.
			if (mesh != null && faceRenderer.sharedMesh.vertices.Length == mesh.vertices.Length && faceRenderer.sharedMesh.normals.Length == mesh.normals.Length && faceRenderer.sharedMesh.boneWeights.Length == mesh.boneWeights.Length)
			{
				// These writes change the pool's Mesh object itself, copying topology, UVs,
				// colours, tangents and bind poses from the current shared mesh onto it before it
				// is assigned.
				mesh.bindposes = faceRenderer.sharedMesh.bindposes;
				mesh.bounds = faceRenderer.sharedMesh.bounds;
				mesh.colors = faceRenderer.sharedMesh.colors;
				mesh.tangents = faceRenderer.sharedMesh.tangents;
				mesh.triangles = faceRenderer.sharedMesh.triangles;
				mesh.uv = faceRenderer.sharedMesh.uv;
				faceRenderer.sharedMesh = mesh;
			}
		}
		

		// The PupilColor id selects a row in the clothing table; a row value of 0 or less means no
		// tint is applied.
		FB_KneadFaceOClothing dataById = FB_KneadFaceOClothingProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.KneadFaceData.PupilColor);
		if (dataById != null && dataById.PupilColor > 0)
		{
			Color color = this.ConvetIntToColor(dataById.PupilColor);
			if(null == this.m_prop)
            {
				LogModule.ErrorLog("m_prop == null");
			}
			faceRenderer.GetPropertyBlock(this.m_prop);
			this.m_prop.SetColor(ShaderProp.Discoloration, color);
			faceRenderer.SetPropertyBlock(this.m_prop);
		}

		FB_KneadFaceOfEyeBrow eyeBrowData = FB_KneadFaceOfEyeBrowProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.KneadFaceData.EyeBrowId);
		if (eyeBrowData != null)
		{
			// In asset-bundle mode ".png" is appended to the resource path; otherwise the path is
			// used as stored. The renderer and row id go into the task as the callback's param1
			// and param2.
			if (GameManager.gameManager.ABManager.IsABMod)
			{
				GameManager.gameManager.ABManager.AddLoadTask(new TextureNotUITextureLoadTask(eyeBrowData.EyeBrowResPath + ".png", new TextureNotUITextureLoadTask.OnTextureLoadDelegate(this.ChangeEyeBrowImplement), base.gameObject, faceRenderer, eyeBrowData.Id, null));
			}
			else
			{
				GameManager.gameManager.ABManager.AddLoadTask(new TextureNotUITextureLoadTask(eyeBrowData.EyeBrowResPath, new TextureNotUITextureLoadTask.OnTextureLoadDelegate(this.ChangeEyeBrowImplement), base.gameObject, faceRenderer, eyeBrowData.Id, null));
			}
		}
		FB_KneadFaceOfTatto tattooData = FB_KneadFaceOfTattoProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.KneadFaceData.TattoId);
		if (tattooData != null)
		{
			if (GameManager.gameManager.ABManager.IsABMod)
			{
				GameManager.gameManager.ABManager.AddLoadTask(new TextureNotUITextureLoadTask(tattooData.TattoResPath + ".png", new TextureNotUITextureLoadTask.OnTextureLoadDelegate(this.ChangeTattoImplement), base.gameObject, faceRenderer, tattooData.Id, null));
			}
			else
			{
				GameManager.gameManager.ABManager.AddLoadTask(new TextureNotUITextureLoadTask(tattooData.TattoResPath, new TextureNotUITextureLoadTask.OnTextureLoadDelegate(this.ChangeTattoImplement), base.gameObject, faceRenderer, tattooData.Id, null));
			}
		}
		FB_KneadFaceOfLip lipData = FB_KneadFaceOfLipProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.KneadFaceData.LipId);
		if (lipData != null)
		{
			if (GameManager.gameManager.ABManager.IsABMod)
			{
				GameManager.gameManager.ABManager.AddLoadTask(new TextureNotUITextureLoadTask(lipData.LipResPath + ".png", new TextureNotUITextureLoadTask.OnTextureLoadDelegate(this.ChangeLipImplement), base.gameObject, faceRenderer, lipData.Id, null));
			}
			else
			{
				GameManager.gameManager.ABManager.AddLoadTask(new TextureNotUITextureLoadTask(lipData.LipResPath, new TextureNotUITextureLoadTask.OnTextureLoadDelegate(this.ChangeLipImplement), base.gameObject, faceRenderer, lipData.Id, null));
			}
		}
		FB_KneadFaceOfEye eyeData = FB_KneadFaceOfEyeProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.KneadFaceData.EyeId);
		if (eyeData != null)
		{
			if (GameManager.gameManager.ABManager.IsABMod)
			{
				// The eye load is the final step, so returning here ends the method the same way
				// the non-bundle branch does.
				GameManager.gameManager.ABManager.AddLoadTask(new TextureNotUITextureLoadTask(eyeData.EyeResPath + ".png", new TextureNotUITextureLoadTask.OnTextureLoadDelegate(this.ChangeEyeImplement), base.gameObject, faceRenderer, eyeData.Id, null));
				return;
			}
			GameManager.gameManager.ABManager.AddLoadTask(new TextureNotUITextureLoadTask(eyeData.EyeResPath, new TextureNotUITextureLoadTask.OnTextureLoadDelegate(this.ChangeEyeImplement), base.gameObject, faceRenderer, eyeData.Id, null));
		}
	}

	/// <summary>
	/// Applies another player's face from m_OtherPlayerKneadFaceData; the renderer and that data
	/// must both be present, or nothing happens.
	/// </summary>
	private void ChangeOtherPlayerFaceMesh(bool inScene = false)
	{
		SkinnedMeshRenderer faceRenderer = base.gameObject.GetComponent<SkinnedMeshRenderer>();
		if (faceRenderer != null && this.m_OtherPlayerKneadFaceData != null)
		{
			// A new mesh is built only outside the scene and only when all three counts match the
			// renderer's current mesh, so the copied triangles and bind poses still index
			// correctly.
			if (!inScene && faceRenderer.sharedMesh.vertices.Length == this.m_OtherPlayerKneadFaceData.MeshVertices.Count && faceRenderer.sharedMesh.normals.Length == this.m_OtherPlayerKneadFaceData.MeshNormals.Count && faceRenderer.sharedMesh.boneWeights.Length == this.m_OtherPlayerKneadFaceData.MeshBoneWeights.Count)
			{
				// Each element is copied field by field from the data's own vector and weight
				// types into Unity's Vector3 and BoneWeight arrays.
				Vector3[] meshVertices = new Vector3[this.m_OtherPlayerKneadFaceData.MeshVertices.Count];
				for (int i = 0; i < meshVertices.Length; i++)
				{
					meshVertices[i].x = this.m_OtherPlayerKneadFaceData.MeshVertices[i].x;
					meshVertices[i].y = this.m_OtherPlayerKneadFaceData.MeshVertices[i].y;
					meshVertices[i].z = this.m_OtherPlayerKneadFaceData.MeshVertices[i].z;
				}
				Vector3[] meshNormals = new Vector3[this.m_OtherPlayerKneadFaceData.MeshNormals.Count];
				for (int j = 0; j < meshNormals.Length; j++)
				{
					meshNormals[j].x = this.m_OtherPlayerKneadFaceData.MeshNormals[j].x;
					meshNormals[j].y = this.m_OtherPlayerKneadFaceData.MeshNormals[j].y;
					meshNormals[j].z = this.m_OtherPlayerKneadFaceData.MeshNormals[j].z;
				}
				BoneWeight[] meshBoneWeights = new BoneWeight[this.m_OtherPlayerKneadFaceData.MeshBoneWeights.Count];
				for (int k = 0; k < meshBoneWeights.Length; k++)
				{
					meshBoneWeights[k].weight0 = this.m_OtherPlayerKneadFaceData.MeshBoneWeights[k].Weight0;
					meshBoneWeights[k].weight1 = this.m_OtherPlayerKneadFaceData.MeshBoneWeights[k].Weight1;
					meshBoneWeights[k].weight2 = this.m_OtherPlayerKneadFaceData.MeshBoneWeights[k].Weight2;
					meshBoneWeights[k].weight3 = this.m_OtherPlayerKneadFaceData.MeshBoneWeights[k].Weight3;
					meshBoneWeights[k].boneIndex0 = this.m_OtherPlayerKneadFaceData.MeshBoneWeights[k].BoneIndex0;
					meshBoneWeights[k].boneIndex1 = this.m_OtherPlayerKneadFaceData.MeshBoneWeights[k].BoneIndex1;
					meshBoneWeights[k].boneIndex2 = this.m_OtherPlayerKneadFaceData.MeshBoneWeights[k].BoneIndex2;
					meshBoneWeights[k].boneIndex3 = this.m_OtherPlayerKneadFaceData.MeshBoneWeights[k].BoneIndex3;
				}
				// Vertices are assigned before triangles, because Unity checks triangle indices
				// against the vertex count already on the mesh.
				Mesh mesh = new Mesh();
				mesh.vertices = meshVertices;
				mesh.normals = meshNormals;
				mesh.boneWeights = meshBoneWeights;
				// Everything except positions, normals and weights is taken from the renderer's
				// current mesh.
				mesh.bindposes = faceRenderer.sharedMesh.bindposes;
				mesh.bounds = faceRenderer.sharedMesh.bounds;
				mesh.colors = faceRenderer.sharedMesh.colors;
				mesh.tangents = faceRenderer.sharedMesh.tangents;
				mesh.triangles = faceRenderer.sharedMesh.triangles;
				mesh.uv = faceRenderer.sharedMesh.uv;
				faceRenderer.sharedMesh = mesh;
			}
			// Same pupil tint rule as the local player: row PupilColor must be above 0.
			FB_KneadFaceOClothing dataById = FB_KneadFaceOClothingProvider.Instance.GetDataById(this.m_OtherPlayerKneadFaceData.PupilColor);
			if (dataById != null && dataById.PupilColor > 0)
			{
				Color color = this.ConvetIntToColor(dataById.PupilColor);
				faceRenderer.GetPropertyBlock(this.m_prop);
				this.m_prop.SetColor(ShaderProp.Discoloration, color);
				faceRenderer.SetPropertyBlock(this.m_prop);
			}
			FB_KneadFaceOfEyeBrow eyeBrowData = FB_KneadFaceOfEyeBrowProvider.Instance.GetDataById(this.m_OtherPlayerKneadFaceData.EyeBrowId);
			if (eyeBrowData != null)
			{
				if (GameManager.gameManager.ABManager.IsABMod)
				{
					GameManager.gameManager.ABManager.AddLoadTask(new TextureNotUITextureLoadTask(eyeBrowData.EyeBrowResPath + ".png", new TextureNotUITextureLoadTask.OnTextureLoadDelegate(this.ChangeEyeBrowImplement), base.gameObject, faceRenderer, eyeBrowData.Id, null));
				}
				else
				{
					GameManager.gameManager.ABManager.AddLoadTask(new TextureNotUITextureLoadTask(eyeBrowData.EyeBrowResPath, new TextureNotUITextureLoadTask.OnTextureLoadDelegate(this.ChangeEyeBrowImplement), base.gameObject, faceRenderer, eyeBrowData.Id, null));
				}
			}
			FB_KneadFaceOfTatto tattooData = FB_KneadFaceOfTattoProvider.Instance.GetDataById(this.m_OtherPlayerKneadFaceData.TattoId);
			if (tattooData != null)
			{
				if (GameManager.gameManager.ABManager.IsABMod)
				{
					GameManager.gameManager.ABManager.AddLoadTask(new TextureNotUITextureLoadTask(tattooData.TattoResPath + ".png", new TextureNotUITextureLoadTask.OnTextureLoadDelegate(this.ChangeTattoImplement), base.gameObject, faceRenderer, tattooData.Id, null));
				}
				else
				{
					GameManager.gameManager.ABManager.AddLoadTask(new TextureNotUITextureLoadTask(tattooData.TattoResPath, new TextureNotUITextureLoadTask.OnTextureLoadDelegate(this.ChangeTattoImplement), base.gameObject, faceRenderer, tattooData.Id, null));
				}
			}
			FB_KneadFaceOfLip lipData = FB_KneadFaceOfLipProvider.Instance.GetDataById(this.m_OtherPlayerKneadFaceData.LipId);
			if (lipData != null)
			{
				if (GameManager.gameManager.ABManager.IsABMod)
				{
					GameManager.gameManager.ABManager.AddLoadTask(new TextureNotUITextureLoadTask(lipData.LipResPath + ".png", new TextureNotUITextureLoadTask.OnTextureLoadDelegate(this.ChangeLipImplement), base.gameObject, faceRenderer, lipData.Id, null));
				}
				else
				{
					GameManager.gameManager.ABManager.AddLoadTask(new TextureNotUITextureLoadTask(lipData.LipResPath, new TextureNotUITextureLoadTask.OnTextureLoadDelegate(this.ChangeLipImplement), base.gameObject, faceRenderer, lipData.Id, null));
				}
			}
			FB_KneadFaceOfEye eyeData = FB_KneadFaceOfEyeProvider.Instance.GetDataById(this.m_OtherPlayerKneadFaceData.EyeId);
			if (eyeData != null)
			{
				if (GameManager.gameManager.ABManager.IsABMod)
				{
					// Last load queued, so the return only skips the non-bundle branch.
					GameManager.gameManager.ABManager.AddLoadTask(new TextureNotUITextureLoadTask(eyeData.EyeResPath + ".png", new TextureNotUITextureLoadTask.OnTextureLoadDelegate(this.ChangeEyeImplement), base.gameObject, faceRenderer, eyeData.Id, null));
					return;
				}
				GameManager.gameManager.ABManager.AddLoadTask(new TextureNotUITextureLoadTask(eyeData.EyeResPath, new TextureNotUITextureLoadTask.OnTextureLoadDelegate(this.ChangeEyeImplement), base.gameObject, faceRenderer, eyeData.Id, null));
			}
		}
	}

	/// <summary>
	/// Load callback: param1 must be the SkinnedMeshRenderer and param2 a boxed int row id, as the
	/// load tasks pass them; param3 is not read. Nothing is written if the row is missing or the
	/// texture failed to load.
	/// </summary>
	private void ChangeEyeBrowImplement(Texture tex, object param1, object param2, object param3)
	{
		SkinnedMeshRenderer skinnedMeshRenderer = param1 as SkinnedMeshRenderer;
		int id = (int)param2;
		FB_KneadFaceOfEyeBrow dataById = FB_KneadFaceOfEyeBrowProvider.Instance.GetDataById(id);
		if (dataById != null && tex != null)
		{
			// Reading the renderer's block first keeps the pupil colour and other textures already
			// set; SetPropertyBlock replaces the whole block.
			skinnedMeshRenderer.GetPropertyBlock(this.m_prop);
			this.m_prop.SetTexture(ShaderProp.EyeBrowTex, tex);
			this.m_prop.SetFloat(ShaderProp.EyeBrowOffX, dataById.EyeBrowOffX);
			this.m_prop.SetFloat(ShaderProp.EyeBrowOffY, dataById.EyeBrowOffY);
			this.m_prop.SetFloat(ShaderProp.EyeBrowScaleX, dataById.EyeBrowScaleX);
			this.m_prop.SetFloat(ShaderProp.EyeBrowScaleY, dataById.EyeBrowScaleY);
			this.m_prop.SetFloat(ShaderProp.EyeBrowXLimitMin, dataById.EyeBrowXLimitMin);
			this.m_prop.SetFloat(ShaderProp.EyeBrowXLimitMax, dataById.EyeBrowXLimitMax);
			this.m_prop.SetFloat(ShaderProp.EyeBrowYLimitMin, dataById.EyeBrowYLimitMin);
			this.m_prop.SetFloat(ShaderProp.EyeBrowYLimitMax, dataById.EyeBrowYLimitMax);
			skinnedMeshRenderer.SetPropertyBlock(this.m_prop);
		}
	}

	/// <summary>
	/// Same pattern as the eyebrow callback, writing the tattoo texture with its offset, scale and
	/// UV limits.
	/// </summary>
	private void ChangeTattoImplement(Texture tex, object param1, object param2, object param3)
	{
		SkinnedMeshRenderer skinnedMeshRenderer = param1 as SkinnedMeshRenderer;
		int id = (int)param2;
		FB_KneadFaceOfTatto dataById = FB_KneadFaceOfTattoProvider.Instance.GetDataById(id);
		if (dataById != null && tex != null)
		{
			skinnedMeshRenderer.GetPropertyBlock(this.m_prop);
			this.m_prop.SetTexture(ShaderProp.TattoTex, tex);
			this.m_prop.SetFloat(ShaderProp.TattoOffX, dataById.TattoOffX);
			this.m_prop.SetFloat(ShaderProp.TattoOffY, dataById.TattoOffY);
			this.m_prop.SetFloat(ShaderProp.TattoScaleX, dataById.TattoScaleX);
			this.m_prop.SetFloat(ShaderProp.TattoScaleY, dataById.TattoScaleY);
			this.m_prop.SetFloat(ShaderProp.TattoXLimitMin, dataById.TattoXLimitMin);
			this.m_prop.SetFloat(ShaderProp.TattoXLimitMax, dataById.TattoXLimitMax);
			this.m_prop.SetFloat(ShaderProp.TattoYLimitMin, dataById.TattoYLimitMin);
			this.m_prop.SetFloat(ShaderProp.TattoYLimitMax, dataById.TattoYLimitMax);
			skinnedMeshRenderer.SetPropertyBlock(this.m_prop);
		}
	}

	/// <summary>
	/// Same pattern again, but lips get offset and limits only, with no scale values.
	/// </summary>
	private void ChangeLipImplement(Texture tex, object param1, object param2, object param3)
	{
		SkinnedMeshRenderer skinnedMeshRenderer = param1 as SkinnedMeshRenderer;
		int id = (int)param2;
		FB_KneadFaceOfLip dataById = FB_KneadFaceOfLipProvider.Instance.GetDataById(id);
		if (dataById != null && tex != null)
		{
			skinnedMeshRenderer.GetPropertyBlock(this.m_prop);
			this.m_prop.SetTexture(ShaderProp.LipTex, tex);
			this.m_prop.SetFloat(ShaderProp.LipOffX, dataById.LipOffX);
			this.m_prop.SetFloat(ShaderProp.LipOffY, dataById.LipOffY);
			this.m_prop.SetFloat(ShaderProp.LipXLimitMin, dataById.LipXLimitMin);
			this.m_prop.SetFloat(ShaderProp.LipXLimitMax, dataById.LipXLimitMax);
			this.m_prop.SetFloat(ShaderProp.LipYLimitMin, dataById.LipYLimitMin);
			this.m_prop.SetFloat(ShaderProp.LipYLimitMax, dataById.LipYLimitMax);
			skinnedMeshRenderer.SetPropertyBlock(this.m_prop);
		}
	}

	/// <summary>
	/// Same pattern for the eye texture, with offset, scale and UV limits.
	/// </summary>
	private void ChangeEyeImplement(Texture tex, object param1, object param2, object param3)
	{
		SkinnedMeshRenderer skinnedMeshRenderer = param1 as SkinnedMeshRenderer;
		int id = (int)param2;
		FB_KneadFaceOfEye dataById = FB_KneadFaceOfEyeProvider.Instance.GetDataById(id);
		if (dataById != null && tex != null)
		{
			skinnedMeshRenderer.GetPropertyBlock(this.m_prop);
			this.m_prop.SetTexture(ShaderProp.EyeTex, tex);
			this.m_prop.SetFloat(ShaderProp.EyeOffX, dataById.EyeOffX);
			this.m_prop.SetFloat(ShaderProp.EyeOffY, dataById.EyeOffY);
			this.m_prop.SetFloat(ShaderProp.EyeScaleX, dataById.EyeScaleX);
			this.m_prop.SetFloat(ShaderProp.EyeScaleY, dataById.EyeScaleY);
			this.m_prop.SetFloat(ShaderProp.EyeXLimitMin, dataById.EyeXLimitMin);
			this.m_prop.SetFloat(ShaderProp.EyeXLimitMax, dataById.EyeXLimitMax);
			this.m_prop.SetFloat(ShaderProp.EyeYLimitMin, dataById.EyeYLimitMin);
			this.m_prop.SetFloat(ShaderProp.EyeYLimitMax, dataById.EyeYLimitMax);
			skinnedMeshRenderer.SetPropertyBlock(this.m_prop);
		}
	}

	/// <summary>
	/// Unpacks a 0xRRGGBB integer into a Color with alpha 1; bits above the low 24 are ignored.
	/// Example: 0x3366CC gives red 51/255 = 0.2, green 102/255 = 0.4, blue 204/255 = 0.8.
	/// </summary>
	public Color ConvetIntToColor(int nColor)
	{
		int blue = 255 & nColor;
		int green = (65280 & nColor) >> 8;
		int red = (16711680 & nColor) >> 16;
		return new Color((float)red / 255f, (float)green / 255f, (float)blue / 255f);
	}
}
