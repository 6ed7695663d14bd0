/*
 * Groups artifact ids from the artifact table by their class id, so callers can look up every
 * artifact of a class or of the same class as a given artifact. InitDic builds the lookup from the
 * table provider and must run before the query methods, which all read ArtifactDic.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Tordetix.Tools;
using Shark;

/// <summary>
/// 神器管理器
/// </summary>
public class ArtifactManager : Singleton<ArtifactManager>
{
    public int JumpIdForReturn = -1;

    /// <summary>
    /// Class id to artifact ids, in the table's row order and without duplicate ids within a class.
    /// </summary>
    private Dictionary<int, List<int>> ArtifactDic;
    public void InitDic()
    {
        ArtifactDic = new Dictionary<int, List<int>>();
        List<FB_ArtifactBase> listData = FB_ArtifactBaseProvider.Instance.ListData;
        for (int i = 0; i < listData.Count; i++)
        {
            int classId = listData[i].Class;
            var list = new List<int>();
            // An existing class only gets the id appended, and the loop moves on before the new
            // list is stored.
            if (ArtifactDic.ContainsKey(classId))
            {
                if (!ArtifactDic[classId].Contains(listData[i].Id))
                {
                    ArtifactDic[classId].Add(listData[i].Id);
                }
                continue;
            }

            if (!list.Contains(listData[i].Id))
            {
                list.Add(listData[i].Id);
            }
            ArtifactDic.Add(classId, list);
        }

    }

    /// <summary>
    /// Returns the stored list itself, so changes a caller makes to it change the lookup; an
    /// unknown class gets a new empty list.
    /// </summary>
    public List<int> GetArtifactListByClass(int nClass)
    {
        List<int> curList = new List<int>();
        if (ArtifactDic.ContainsKey(nClass))
            curList = ArtifactDic[nClass];

        return curList;

    }

    /// <summary>
    /// Returns null both when the id has no table row and when its class has no entry.
    /// </summary>
    public List<int> GetSameTypeArtifactListById(int nId)
    {
        FB_ArtifactBase artifactBase = FB_ArtifactBaseProvider.Instance.GetDataById(nId);
        if (artifactBase == null)
            return null;

        if (ArtifactDic.ContainsKey(artifactBase.Class))
            return ArtifactDic[artifactBase.Class];

        return null;
    }

    public bool HasThisClass(int nClass)
    {
        if (ArtifactDic.ContainsKey(nClass))
        {
            return true;
        }
        else
            return false;
    }
}
