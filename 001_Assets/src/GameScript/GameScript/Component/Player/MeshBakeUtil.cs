/*
 * Bakes the current pose of a SkinnedMeshRenderer into a static copy of its mesh by skinning
 * vertices, normals and tangents on the CPU into the root bone's local space. BakeMesh builds one
 * matrix per bone and sums each vertex's up to four weighted bone transforms, the same math
 * ApplyBoneMatrix does for a single vertex. With a bone filter, BakeMesh first saves every bone's
 * world matrix, calls ResetBones to put the unfiltered bones into bind pose, and afterwards writes
 * the saved matrices back through SetTransformMatrix. ResetBones derives each bone's world
 * placement from the root bone and the inverse bind pose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public sealed class MeshBakeUtil
{
	/// <summary>
	/// Returns a new Mesh made with Instantiate, leaving source.sharedMesh as it was;
	/// source.rootBone must be set and the mesh must have one bind pose per bone and normals,
	/// tangents and bone weights for every vertex, since each is indexed without checks.
	/// </summary>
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
		Vector3[] bakedVertices = new Vector3[vertexCount];
		Vector3[] bakedNormals = new Vector3[vertexCount];
		Vector4[] bakedTangents = new Vector4[vertexCount];
		Matrix4x4[] bindposes = source.sharedMesh.bindposes;
		Transform[] bones = source.bones;
		int boneCount = bones.Length;
		Dictionary<int, Matrix4x4> savedBoneMatrices = null;
		// Each bone's world matrix is recorded before ResetBones moves it, so the scene pose can
		// be put back once baking is done.
		if (boneFilter != null)
		{
			savedBoneMatrices = new Dictionary<int, Matrix4x4>();
			for (int i = 0; i < boneCount; i++)
			{
				savedBoneMatrices[i] = bones[i].localToWorldMatrix;
			}
			// The filter is passed as ResetBones' exclusion set: bones in boneFilter keep their
			// current pose and all other bones snap to bind pose before the matrices below are
			// read.
			MeshBakeUtil.ResetBones(source, boneFilter);
		}
		Matrix4x4[] boneMatrices = new Matrix4x4[boneCount];
		for (int j = 0; j < boneCount; j++)
		{
			// Bind pose takes a vertex from mesh space into the bone's local space, the bone's
			// localToWorld then places it in the world, and the root's worldToLocal brings it
			// back, so the baked mesh is expressed relative to rootBone.
			boneMatrices[j] = source.rootBone.worldToLocalMatrix * bones[j].localToWorldMatrix * bindposes[j];
		}
		for (int k = 0; k < vertexCount; k++)
		{
			// The sums start at zero, so a vertex whose four weights are all 0 ends up at the root
			// bone's origin with a zero normal.
			Vector3 skinnedVertex = default(Vector3);
			Vector3 skinnedNormal = default(Vector3);
			Vector3 skinnedTangent = default(Vector3);
			BoneWeight boneWeight = boneWeights[k];
			// Weights of 0 are skipped. Example: weight0 0.75 on a bone that moves the vertex to
			// (1,0,0) plus weight1 0.25 on one that moves it to (0,0,0) gives (0.75,0,0).
			if (boneWeight.weight0 > 0f)
			{
				skinnedVertex += boneMatrices[boneWeight.boneIndex0].MultiplyPoint3x4(vertices[k]) * boneWeight.weight0;
				skinnedNormal += boneMatrices[boneWeight.boneIndex0].MultiplyVector(normals[k]) * boneWeight.weight0;
				// The Vector4 tangent converts to a Vector3 here, dropping w, which is restored
				// when the baked tangent is stored.
				skinnedTangent += boneMatrices[boneWeight.boneIndex0].MultiplyVector(tangents[k]) * boneWeight.weight0;
			}
			if (boneWeight.weight1 > 0f)
			{
				skinnedVertex += boneMatrices[boneWeight.boneIndex1].MultiplyPoint3x4(vertices[k]) * boneWeight.weight1;
				skinnedNormal += boneMatrices[boneWeight.boneIndex1].MultiplyVector(normals[k]) * boneWeight.weight1;
				skinnedTangent += boneMatrices[boneWeight.boneIndex1].MultiplyVector(tangents[k]) * boneWeight.weight1;
			}
			if (boneWeight.weight2 > 0f)
			{
				skinnedVertex += boneMatrices[boneWeight.boneIndex2].MultiplyPoint3x4(vertices[k]) * boneWeight.weight2;
				skinnedNormal += boneMatrices[boneWeight.boneIndex2].MultiplyVector(normals[k]) * boneWeight.weight2;
				skinnedTangent += boneMatrices[boneWeight.boneIndex2].MultiplyVector(tangents[k]) * boneWeight.weight2;
			}
			if (boneWeight.weight3 > 0f)
			{
				skinnedVertex += boneMatrices[boneWeight.boneIndex3].MultiplyPoint3x4(vertices[k]) * boneWeight.weight3;
				skinnedNormal += boneMatrices[boneWeight.boneIndex3].MultiplyVector(normals[k]) * boneWeight.weight3;
				skinnedTangent += boneMatrices[boneWeight.boneIndex3].MultiplyVector(tangents[k]) * boneWeight.weight3;
			}
			bakedVertices[k] = skinnedVertex;
			bakedNormals[k] = skinnedNormal;
			// The original w is kept because it holds the tangent's handedness sign, which
			// skinning does not change.
			bakedTangents[k] = new Vector4(skinnedTangent.x, skinnedTangent.y, skinnedTangent.z, tangents[k].w);
		}
		mesh.vertices = bakedVertices;
		mesh.normals = bakedNormals;
		mesh.tangents = bakedTangents;
		// Bounds are copied from the source rather than recomputed from the baked vertices, so
		// culling uses the original extents.
		mesh.bounds = bounds;
		// With a filter the copy keeps the source's bone weights; without one they are set to
		// null.
		if (boneFilter != null)
		{
			HashSet<int> filteredBoneIndices = null;
			filteredBoneIndices = new HashSet<int>();
			for (int l = 0; l < boneCount; l++)
			{
				if (boneFilter.Contains(bones[l]))
				{
					filteredBoneIndices.Add(l);
				}
			}
			mesh.boneWeights = boneWeights;
		}
		else
		{
			mesh.boneWeights = null;
		}
		if (savedBoneMatrices != null)
		{
			// Restores every bone, in bone order, to the world matrix saved before ResetBones ran.
			for (int m = 0; m < boneCount; m++)
			{
				MeshBakeUtil.SetTransformMatrix(bones[m], savedBoneMatrices[m]);
			}
		}
		return mesh;
	}

	/// <summary>
	/// Skins one vertex with the same weighted sum BakeMesh uses: bone indices must be valid in
	/// boneMatrixs, weights of 0 are skipped, and the tangent's w passes through unchanged.
	/// </summary>
	private static void ApplyBoneMatrix(BoneWeight bw, Matrix4x4[] boneMatrixs, Vector3 vector, Vector3 normal, Vector4 tangent, out Vector3 newVector, out Vector3 newNormal, out Vector4 newTangent)
	{
		Vector3 bakedVector = default(Vector3);
		Vector3 bakedNormal = default(Vector3);
		Vector3 bakedTangent = default(Vector3);
		if (bw.weight0 > 0f)
		{
			bakedVector += boneMatrixs[bw.boneIndex0].MultiplyPoint3x4(vector) * bw.weight0;
			bakedNormal += boneMatrixs[bw.boneIndex0].MultiplyVector(normal) * bw.weight0;
			bakedTangent += boneMatrixs[bw.boneIndex0].MultiplyVector(tangent) * bw.weight0;
		}
		if (bw.weight1 > 0f)
		{
			bakedVector += boneMatrixs[bw.boneIndex1].MultiplyPoint3x4(vector) * bw.weight1;
			bakedNormal += boneMatrixs[bw.boneIndex1].MultiplyVector(normal) * bw.weight1;
			bakedTangent += boneMatrixs[bw.boneIndex1].MultiplyVector(tangent) * bw.weight1;
		}
		if (bw.weight2 > 0f)
		{
			bakedVector += boneMatrixs[bw.boneIndex2].MultiplyPoint3x4(vector) * bw.weight2;
			bakedNormal += boneMatrixs[bw.boneIndex2].MultiplyVector(normal) * bw.weight2;
			bakedTangent += boneMatrixs[bw.boneIndex2].MultiplyVector(tangent) * bw.weight2;
		}
		if (bw.weight3 > 0f)
		{
			bakedVector += boneMatrixs[bw.boneIndex3].MultiplyPoint3x4(vector) * bw.weight3;
			bakedNormal += boneMatrixs[bw.boneIndex3].MultiplyVector(normal) * bw.weight3;
			bakedTangent += boneMatrixs[bw.boneIndex3].MultiplyVector(tangent) * bw.weight3;
		}
		newVector = bakedVector;
		newNormal = bakedNormal;
		newTangent = new Vector4(bakedTangent.x, bakedTangent.y, bakedTangent.z, tangent.w);
	}

	/// <summary>
	/// Sets world position from the translation column and world rotation from the z (forward) and
	/// y (up) columns, then rebuilds local scale from the column lengths; trans must have a parent,
	/// because its lossyScale is read.
	/// </summary>
	private static void SetTransformMatrix(Transform trans, Matrix4x4 m)
	{
		trans.position = new Vector3(m.m03, m.m13, m.m23);
		trans.rotation = Quaternion.LookRotation(m.GetColumn(2), m.GetColumn(1));
		Vector3 lossyScale = new Vector3(m.GetColumn(0).magnitude, m.GetColumn(1).magnitude, m.GetColumn(2).magnitude);
		Vector3 parentScale = trans.parent.lossyScale;
		// Example: column lengths (2,2,2) under a parent with lossyScale (2,1,1) give localScale
		// (1,2,2); a parent scale component of 0 divides by zero.
		trans.localScale = new Vector3(lossyScale.x / parentScale.x, lossyScale.y / parentScale.y, lossyScale.z / parentScale.z);
	}

	/// <summary>
	/// Moves each bone not in exclude to its bind pose in world space, taking rootBone as where
	/// mesh space sits; a null exclude resets every bone.
	/// </summary>
	public static void ResetBones(SkinnedMeshRenderer smr, HashSet<Transform> exclude = null)
	{
		Transform[] bones = smr.bones;
		Matrix4x4[] bindposes = smr.sharedMesh.bindposes;
		int boneCount = bones.Length;
		Dictionary<Transform, Matrix4x4> bindposeByBone = new Dictionary<Transform, Matrix4x4>();
		for (int i = 0; i < boneCount; i++)
		{
			// Dictionary.Add throws ArgumentException if the same Transform appears twice in
			// smr.bones.
			bindposeByBone.Add(bones[i], bindposes[i]);
		}
		for (int j = 0; j < boneCount; j++)
		{
			Transform bone = bones[j];
			if (exclude == null || !exclude.Contains(bone))
			{
				// The inverse bind pose places the bone in mesh space, and the root's localToWorld
				// carries that into world space.
				Matrix4x4 m = smr.rootBone.localToWorldMatrix * bindposes[j].inverse;
				MeshBakeUtil.SetTransformMatrix(bone, m);
			}
		}
	}
}
