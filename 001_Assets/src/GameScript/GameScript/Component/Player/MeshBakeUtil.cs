using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public sealed class MeshBakeUtil
{
	public static Mesh BakeMesh(SkinnedMeshRenderer source, HashSet<Transform> boneFilter = null)
	{
		Mesh mesh = UnityEngine.Object.Instantiate<Mesh>(source.sharedMesh);
		int vertexCount = source.sharedMesh.vertexCount;
		int blendShapeCount = source.sharedMesh.blendShapeCount;
		Bounds bounds = source.sharedMesh.bounds;
		BoneWeight[] boneWeights = source.sharedMesh.boneWeights;
		Vector3[] vertices = source.sharedMesh.vertices;
		Vector3[] normals = source.sharedMesh.normals;
		Vector4[] tangents = source.sharedMesh.tangents;
		Vector3[] array = new Vector3[vertexCount];
		Vector3[] array2 = new Vector3[vertexCount];
		Vector4[] array3 = new Vector4[vertexCount];
		Matrix4x4[] bindposes = source.sharedMesh.bindposes;
		Transform[] bones = source.bones;
		int num = bones.Length;
		Dictionary<int, Matrix4x4> dictionary = null;
		if (boneFilter != null)
		{
			dictionary = new Dictionary<int, Matrix4x4>();
			for (int i = 0; i < num; i++)
			{
				dictionary[i] = bones[i].localToWorldMatrix;
			}
			MeshBakeUtil.ResetBones(source, boneFilter);
		}
		Matrix4x4[] array4 = new Matrix4x4[num];
		for (int j = 0; j < num; j++)
		{
			array4[j] = source.rootBone.worldToLocalMatrix * bones[j].localToWorldMatrix * bindposes[j];
		}
		for (int k = 0; k < vertexCount; k++)
		{
			Vector3 vector = default(Vector3);
			Vector3 vector2 = default(Vector3);
			Vector3 vector3 = default(Vector3);
			BoneWeight boneWeight = boneWeights[k];
			if (boneWeight.weight0 > 0f)
			{
				vector += array4[boneWeight.boneIndex0].MultiplyPoint3x4(vertices[k]) * boneWeight.weight0;
				vector2 += array4[boneWeight.boneIndex0].MultiplyVector(normals[k]) * boneWeight.weight0;
				vector3 += array4[boneWeight.boneIndex0].MultiplyVector(tangents[k]) * boneWeight.weight0;
			}
			if (boneWeight.weight1 > 0f)
			{
				vector += array4[boneWeight.boneIndex1].MultiplyPoint3x4(vertices[k]) * boneWeight.weight1;
				vector2 += array4[boneWeight.boneIndex1].MultiplyVector(normals[k]) * boneWeight.weight1;
				vector3 += array4[boneWeight.boneIndex1].MultiplyVector(tangents[k]) * boneWeight.weight1;
			}
			if (boneWeight.weight2 > 0f)
			{
				vector += array4[boneWeight.boneIndex2].MultiplyPoint3x4(vertices[k]) * boneWeight.weight2;
				vector2 += array4[boneWeight.boneIndex2].MultiplyVector(normals[k]) * boneWeight.weight2;
				vector3 += array4[boneWeight.boneIndex2].MultiplyVector(tangents[k]) * boneWeight.weight2;
			}
			if (boneWeight.weight3 > 0f)
			{
				vector += array4[boneWeight.boneIndex3].MultiplyPoint3x4(vertices[k]) * boneWeight.weight3;
				vector2 += array4[boneWeight.boneIndex3].MultiplyVector(normals[k]) * boneWeight.weight3;
				vector3 += array4[boneWeight.boneIndex3].MultiplyVector(tangents[k]) * boneWeight.weight3;
			}
			array[k] = vector;
			array2[k] = vector2;
			array3[k] = new Vector4(vector3.x, vector3.y, vector3.z, tangents[k].w);
		}
		mesh.vertices = array;
		mesh.normals = array2;
		mesh.tangents = array3;
		mesh.bounds = bounds;
		if (boneFilter != null)
		{
			HashSet<int> hashSet = null;
			hashSet = new HashSet<int>();
			for (int l = 0; l < num; l++)
			{
				if (boneFilter.Contains(bones[l]))
				{
					hashSet.Add(l);
				}
			}
			mesh.boneWeights = boneWeights;
		}
		else
		{
			mesh.boneWeights = null;
		}
		if (dictionary != null)
		{
			for (int m = 0; m < num; m++)
			{
				MeshBakeUtil.SetTransformMatrix(bones[m], dictionary[m]);
			}
		}
		return mesh;
	}

	private static void ApplyBoneMatrix(BoneWeight bw, Matrix4x4[] boneMatrixs, Vector3 vector, Vector3 normal, Vector4 tangent, out Vector3 newVector, out Vector3 newNormal, out Vector4 newTangent)
	{
		Vector3 b = default(Vector3);
		Vector3 b2 = default(Vector3);
		Vector3 b3 = default(Vector3);
		if (bw.weight0 > 0f)
		{
			b += boneMatrixs[bw.boneIndex0].MultiplyPoint3x4(vector) * bw.weight0;
			b2 += boneMatrixs[bw.boneIndex0].MultiplyVector(normal) * bw.weight0;
			b3 += boneMatrixs[bw.boneIndex0].MultiplyVector(tangent) * bw.weight0;
		}
		if (bw.weight1 > 0f)
		{
			b += boneMatrixs[bw.boneIndex1].MultiplyPoint3x4(vector) * bw.weight1;
			b2 += boneMatrixs[bw.boneIndex1].MultiplyVector(normal) * bw.weight1;
			b3 += boneMatrixs[bw.boneIndex1].MultiplyVector(tangent) * bw.weight1;
		}
		if (bw.weight2 > 0f)
		{
			b += boneMatrixs[bw.boneIndex2].MultiplyPoint3x4(vector) * bw.weight2;
			b2 += boneMatrixs[bw.boneIndex2].MultiplyVector(normal) * bw.weight2;
			b3 += boneMatrixs[bw.boneIndex2].MultiplyVector(tangent) * bw.weight2;
		}
		if (bw.weight3 > 0f)
		{
			b += boneMatrixs[bw.boneIndex3].MultiplyPoint3x4(vector) * bw.weight3;
			b2 += boneMatrixs[bw.boneIndex3].MultiplyVector(normal) * bw.weight3;
			b3 += boneMatrixs[bw.boneIndex3].MultiplyVector(tangent) * bw.weight3;
		}
		newVector = b;
		newNormal = b2;
		newTangent = new Vector4(b3.x, b3.y, b3.z, tangent.w);
	}

	private static void SetTransformMatrix(Transform trans, Matrix4x4 m)
	{
		trans.position = new Vector3(m.m03, m.m13, m.m23);
		trans.rotation = Quaternion.LookRotation(m.GetColumn(2), m.GetColumn(1));
		Vector3 lossyScale = new Vector3(m.GetColumn(0).magnitude, m.GetColumn(1).magnitude, m.GetColumn(2).magnitude);
		Vector3 lossyScale2 = trans.parent.lossyScale;
		trans.localScale = new Vector3(lossyScale.x / lossyScale2.x, lossyScale.y / lossyScale2.y, lossyScale.z / lossyScale2.z);
	}

	public static void ResetBones(SkinnedMeshRenderer smr, HashSet<Transform> exclude = null)
	{
		Transform[] bones = smr.bones;
		Matrix4x4[] bindposes = smr.sharedMesh.bindposes;
		int num = bones.Length;
		Dictionary<Transform, Matrix4x4> dictionary = new Dictionary<Transform, Matrix4x4>();
		for (int i = 0; i < num; i++)
		{
			dictionary.Add(bones[i], bindposes[i]);
		}
		for (int j = 0; j < num; j++)
		{
			Transform transform = bones[j];
			if (exclude == null || !exclude.Contains(transform))
			{
				Matrix4x4 m = smr.rootBone.localToWorldMatrix * bindposes[j].inverse;
				MeshBakeUtil.SetTransformMatrix(transform, m);
			}
		}
	}
}
