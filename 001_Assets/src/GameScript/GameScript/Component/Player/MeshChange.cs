using System;
using Games.GlobeDefine;
using Shark;
using UnityEngine;

public class MeshChange : ComponentBase
{
	public GameDefine_Globe.OBJ_TYPE m_ObjType;

	public SMDKneadFaceFinalData m_OtherPlayerKneadFaceData;

	private MaterialPropertyBlock m_prop;

	public override void OnEnable()
	{
		this.Init(false);
	}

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

	public void ChangeFaceMesh()
	{
		SkinnedMeshRenderer component = base.gameObject.GetComponent<SkinnedMeshRenderer>();
		if(null != component)
        {
			Mesh mesh = GameManager.gameManager.PlayerDataPool.KneadFaceData.Mesh;
			if (mesh != null && component.sharedMesh.vertices.Length == mesh.vertices.Length && component.sharedMesh.normals.Length == mesh.normals.Length && component.sharedMesh.boneWeights.Length == mesh.boneWeights.Length)
			{
				mesh.bindposes = component.sharedMesh.bindposes;
				mesh.bounds = component.sharedMesh.bounds;
				mesh.colors = component.sharedMesh.colors;
				mesh.tangents = component.sharedMesh.tangents;
				mesh.triangles = component.sharedMesh.triangles;
				mesh.uv = component.sharedMesh.uv;
				component.sharedMesh = mesh;
			}
		}
		

		FB_KneadFaceOClothing dataById = FB_KneadFaceOClothingProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.KneadFaceData.PupilColor);
		if (dataById != null && dataById.PupilColor > 0)
		{
			Color color = this.ConvetIntToColor(dataById.PupilColor);
			if(null == this.m_prop)
            {
				LogModule.ErrorLog("m_prop == null");
			}
			component.GetPropertyBlock(this.m_prop);
			this.m_prop.SetColor(ShaderProp.Discoloration, color);
			component.SetPropertyBlock(this.m_prop);
		}

		FB_KneadFaceOfEyeBrow dataById2 = FB_KneadFaceOfEyeBrowProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.KneadFaceData.EyeBrowId);
		if (dataById2 != null)
		{
			if (GameManager.gameManager.ABManager.IsABMod)
			{
				GameManager.gameManager.ABManager.AddLoadTask(new TextureNotUITextureLoadTask(dataById2.EyeBrowResPath + ".png", new TextureNotUITextureLoadTask.OnTextureLoadDelegate(this.ChangeEyeBrowImplement), base.gameObject, component, dataById2.Id, null));
			}
			else
			{
				GameManager.gameManager.ABManager.AddLoadTask(new TextureNotUITextureLoadTask(dataById2.EyeBrowResPath, new TextureNotUITextureLoadTask.OnTextureLoadDelegate(this.ChangeEyeBrowImplement), base.gameObject, component, dataById2.Id, null));
			}
		}
		FB_KneadFaceOfTatto dataById3 = FB_KneadFaceOfTattoProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.KneadFaceData.TattoId);
		if (dataById3 != null)
		{
			if (GameManager.gameManager.ABManager.IsABMod)
			{
				GameManager.gameManager.ABManager.AddLoadTask(new TextureNotUITextureLoadTask(dataById3.TattoResPath + ".png", new TextureNotUITextureLoadTask.OnTextureLoadDelegate(this.ChangeTattoImplement), base.gameObject, component, dataById3.Id, null));
			}
			else
			{
				GameManager.gameManager.ABManager.AddLoadTask(new TextureNotUITextureLoadTask(dataById3.TattoResPath, new TextureNotUITextureLoadTask.OnTextureLoadDelegate(this.ChangeTattoImplement), base.gameObject, component, dataById3.Id, null));
			}
		}
		FB_KneadFaceOfLip dataById4 = FB_KneadFaceOfLipProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.KneadFaceData.LipId);
		if (dataById4 != null)
		{
			if (GameManager.gameManager.ABManager.IsABMod)
			{
				GameManager.gameManager.ABManager.AddLoadTask(new TextureNotUITextureLoadTask(dataById4.LipResPath + ".png", new TextureNotUITextureLoadTask.OnTextureLoadDelegate(this.ChangeLipImplement), base.gameObject, component, dataById4.Id, null));
			}
			else
			{
				GameManager.gameManager.ABManager.AddLoadTask(new TextureNotUITextureLoadTask(dataById4.LipResPath, new TextureNotUITextureLoadTask.OnTextureLoadDelegate(this.ChangeLipImplement), base.gameObject, component, dataById4.Id, null));
			}
		}
		FB_KneadFaceOfEye dataById5 = FB_KneadFaceOfEyeProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.KneadFaceData.EyeId);
		if (dataById5 != null)
		{
			if (GameManager.gameManager.ABManager.IsABMod)
			{
				GameManager.gameManager.ABManager.AddLoadTask(new TextureNotUITextureLoadTask(dataById5.EyeResPath + ".png", new TextureNotUITextureLoadTask.OnTextureLoadDelegate(this.ChangeEyeImplement), base.gameObject, component, dataById5.Id, null));
				return;
			}
			GameManager.gameManager.ABManager.AddLoadTask(new TextureNotUITextureLoadTask(dataById5.EyeResPath, new TextureNotUITextureLoadTask.OnTextureLoadDelegate(this.ChangeEyeImplement), base.gameObject, component, dataById5.Id, null));
		}
	}

	private void ChangeOtherPlayerFaceMesh(bool inScene = false)
	{
		SkinnedMeshRenderer component = base.gameObject.GetComponent<SkinnedMeshRenderer>();
		if (component != null && this.m_OtherPlayerKneadFaceData != null)
		{
			if (!inScene && component.sharedMesh.vertices.Length == this.m_OtherPlayerKneadFaceData.MeshVertices.Count && component.sharedMesh.normals.Length == this.m_OtherPlayerKneadFaceData.MeshNormals.Count && component.sharedMesh.boneWeights.Length == this.m_OtherPlayerKneadFaceData.MeshBoneWeights.Count)
			{
				Vector3[] array = new Vector3[this.m_OtherPlayerKneadFaceData.MeshVertices.Count];
				for (int i = 0; i < array.Length; i++)
				{
					array[i].x = this.m_OtherPlayerKneadFaceData.MeshVertices[i].x;
					array[i].y = this.m_OtherPlayerKneadFaceData.MeshVertices[i].y;
					array[i].z = this.m_OtherPlayerKneadFaceData.MeshVertices[i].z;
				}
				Vector3[] array2 = new Vector3[this.m_OtherPlayerKneadFaceData.MeshNormals.Count];
				for (int j = 0; j < array2.Length; j++)
				{
					array2[j].x = this.m_OtherPlayerKneadFaceData.MeshNormals[j].x;
					array2[j].y = this.m_OtherPlayerKneadFaceData.MeshNormals[j].y;
					array2[j].z = this.m_OtherPlayerKneadFaceData.MeshNormals[j].z;
				}
				BoneWeight[] array3 = new BoneWeight[this.m_OtherPlayerKneadFaceData.MeshBoneWeights.Count];
				for (int k = 0; k < array3.Length; k++)
				{
					array3[k].weight0 = this.m_OtherPlayerKneadFaceData.MeshBoneWeights[k].Weight0;
					array3[k].weight1 = this.m_OtherPlayerKneadFaceData.MeshBoneWeights[k].Weight1;
					array3[k].weight2 = this.m_OtherPlayerKneadFaceData.MeshBoneWeights[k].Weight2;
					array3[k].weight3 = this.m_OtherPlayerKneadFaceData.MeshBoneWeights[k].Weight3;
					array3[k].boneIndex0 = this.m_OtherPlayerKneadFaceData.MeshBoneWeights[k].BoneIndex0;
					array3[k].boneIndex1 = this.m_OtherPlayerKneadFaceData.MeshBoneWeights[k].BoneIndex1;
					array3[k].boneIndex2 = this.m_OtherPlayerKneadFaceData.MeshBoneWeights[k].BoneIndex2;
					array3[k].boneIndex3 = this.m_OtherPlayerKneadFaceData.MeshBoneWeights[k].BoneIndex3;
				}
				Mesh mesh = new Mesh();
				mesh.vertices = array;
				mesh.normals = array2;
				mesh.boneWeights = array3;
				mesh.bindposes = component.sharedMesh.bindposes;
				mesh.bounds = component.sharedMesh.bounds;
				mesh.colors = component.sharedMesh.colors;
				mesh.tangents = component.sharedMesh.tangents;
				mesh.triangles = component.sharedMesh.triangles;
				mesh.uv = component.sharedMesh.uv;
				component.sharedMesh = mesh;
			}
			FB_KneadFaceOClothing dataById = FB_KneadFaceOClothingProvider.Instance.GetDataById(this.m_OtherPlayerKneadFaceData.PupilColor);
			if (dataById != null && dataById.PupilColor > 0)
			{
				Color color = this.ConvetIntToColor(dataById.PupilColor);
				component.GetPropertyBlock(this.m_prop);
				this.m_prop.SetColor(ShaderProp.Discoloration, color);
				component.SetPropertyBlock(this.m_prop);
			}
			FB_KneadFaceOfEyeBrow dataById2 = FB_KneadFaceOfEyeBrowProvider.Instance.GetDataById(this.m_OtherPlayerKneadFaceData.EyeBrowId);
			if (dataById2 != null)
			{
				if (GameManager.gameManager.ABManager.IsABMod)
				{
					GameManager.gameManager.ABManager.AddLoadTask(new TextureNotUITextureLoadTask(dataById2.EyeBrowResPath + ".png", new TextureNotUITextureLoadTask.OnTextureLoadDelegate(this.ChangeEyeBrowImplement), base.gameObject, component, dataById2.Id, null));
				}
				else
				{
					GameManager.gameManager.ABManager.AddLoadTask(new TextureNotUITextureLoadTask(dataById2.EyeBrowResPath, new TextureNotUITextureLoadTask.OnTextureLoadDelegate(this.ChangeEyeBrowImplement), base.gameObject, component, dataById2.Id, null));
				}
			}
			FB_KneadFaceOfTatto dataById3 = FB_KneadFaceOfTattoProvider.Instance.GetDataById(this.m_OtherPlayerKneadFaceData.TattoId);
			if (dataById3 != null)
			{
				if (GameManager.gameManager.ABManager.IsABMod)
				{
					GameManager.gameManager.ABManager.AddLoadTask(new TextureNotUITextureLoadTask(dataById3.TattoResPath + ".png", new TextureNotUITextureLoadTask.OnTextureLoadDelegate(this.ChangeTattoImplement), base.gameObject, component, dataById3.Id, null));
				}
				else
				{
					GameManager.gameManager.ABManager.AddLoadTask(new TextureNotUITextureLoadTask(dataById3.TattoResPath, new TextureNotUITextureLoadTask.OnTextureLoadDelegate(this.ChangeTattoImplement), base.gameObject, component, dataById3.Id, null));
				}
			}
			FB_KneadFaceOfLip dataById4 = FB_KneadFaceOfLipProvider.Instance.GetDataById(this.m_OtherPlayerKneadFaceData.LipId);
			if (dataById4 != null)
			{
				if (GameManager.gameManager.ABManager.IsABMod)
				{
					GameManager.gameManager.ABManager.AddLoadTask(new TextureNotUITextureLoadTask(dataById4.LipResPath + ".png", new TextureNotUITextureLoadTask.OnTextureLoadDelegate(this.ChangeLipImplement), base.gameObject, component, dataById4.Id, null));
				}
				else
				{
					GameManager.gameManager.ABManager.AddLoadTask(new TextureNotUITextureLoadTask(dataById4.LipResPath, new TextureNotUITextureLoadTask.OnTextureLoadDelegate(this.ChangeLipImplement), base.gameObject, component, dataById4.Id, null));
				}
			}
			FB_KneadFaceOfEye dataById5 = FB_KneadFaceOfEyeProvider.Instance.GetDataById(this.m_OtherPlayerKneadFaceData.EyeId);
			if (dataById5 != null)
			{
				if (GameManager.gameManager.ABManager.IsABMod)
				{
					GameManager.gameManager.ABManager.AddLoadTask(new TextureNotUITextureLoadTask(dataById5.EyeResPath + ".png", new TextureNotUITextureLoadTask.OnTextureLoadDelegate(this.ChangeEyeImplement), base.gameObject, component, dataById5.Id, null));
					return;
				}
				GameManager.gameManager.ABManager.AddLoadTask(new TextureNotUITextureLoadTask(dataById5.EyeResPath, new TextureNotUITextureLoadTask.OnTextureLoadDelegate(this.ChangeEyeImplement), base.gameObject, component, dataById5.Id, null));
			}
		}
	}

	private void ChangeEyeBrowImplement(Texture tex, object param1, object param2, object param3)
	{
		SkinnedMeshRenderer skinnedMeshRenderer = param1 as SkinnedMeshRenderer;
		int id = (int)param2;
		FB_KneadFaceOfEyeBrow dataById = FB_KneadFaceOfEyeBrowProvider.Instance.GetDataById(id);
		if (dataById != null && tex != null)
		{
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

	public Color ConvetIntToColor(int nColor)
	{
		int num = 255 & nColor;
		int num2 = (65280 & nColor) >> 8;
		int num3 = (16711680 & nColor) >> 16;
		return new Color((float)num3 / 255f, (float)num2 / 255f, (float)num / 255f);
	}
}
