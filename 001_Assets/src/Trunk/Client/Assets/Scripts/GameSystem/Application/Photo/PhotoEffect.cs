/*
 * PhotoEffectManager keeps, for each PhotoEffectType, the effect IDs read from the
 * FB_PhotoTabEffect table and one cached (chosen) effect ID, where -1 means none. Init adds types
 * 1 through 4 to the cache with -1, then rebuilds the ID lists, returning replaced lists to
 * MyListPool. Reset writes -1 for every type that has an ID list. SetCaheEffectID changes only
 * types already in the cache, and GetCaheEffectID returns -1 for unknown types.
 */
using UnityEngine;
using System.Collections.Generic;
using Shark;
using hotfix.FB;
public class PhotoEffectManager:Singleton<PhotoEffectManager>
{
    Dictionary<PhotoEffectType, int> effectDic = new Dictionary<PhotoEffectType, int>();

    Dictionary<PhotoEffectType, List<int>> photoDic = new Dictionary<PhotoEffectType, List<int>>();

    public static int InvaildID =9999;

    public PhotoEffectManager()
    {
        // Both maps are still empty at construction, so this changes nothing here.
        Reset();
    }

    public void Reset()
    {
        foreach (PhotoEffectType tmpType in photoDic.Keys)
        {
            // The indexer also adds a cache entry for any listed type missing from effectDic.
            effectDic[tmpType] = -1;
        }
    } 

    public void Init()
    {
        //缓存特效默认为-1
        InitCaheEffectDic();
        //初始化PEid
        InitDic();
    }
    private void InitCaheEffectDic()
    {

        // Existing entries keep their value, so calling Init again does not clear a chosen effect.
        for (int i = 1; i <= 4; i++)
        {
            if (!effectDic.ContainsKey((PhotoEffectType)i))
            {
                effectDic.Add((PhotoEffectType)i, -1);
            }
        }
    }
    //初始化PE效果ID字典
    private void InitDic()
    {
        List<FB_PhotoTabEffect> list = FB_PhotoTabEffectProvider.Instance.ListData;
        for (int i = 0; i < list.Count; i++)
        {
            // Each table row's ID becomes the type, and -1 entries in its effect list are dropped.
            PhotoEffectType tmpType = (PhotoEffectType)list[i].ID;
            List<int> effectIds = FBTools.GetListInt(list[i].GetPhotoEffectIdList, list[i].PhotoEffectIdListLength);

            List<int> tmpList = MyListPool<int>.Get();
            for (int j = 0; j < effectIds.Count; j++)
            {
                if (effectIds[j] != -1)
                {
                    tmpList.Add(effectIds[j]);
                }
            }

            if (!photoDic.ContainsKey(tmpType))
            {
                photoDic.Add((PhotoEffectType)list[i].ID, tmpList);
            }
            else
            {
                // A repeated type replaces its earlier list, which goes back to the pool.
                MyListPool<int>.Recycle(photoDic[tmpType]);
                photoDic[tmpType] = tmpList;
            }

        }
    }
    /// <summary>
    /// 获取当前类别的特效ID
    /// </summary>
    /// <param name="curEffectType"></param>
    /// <returns></returns>
    public List<int> GetEffectListId(PhotoEffectType curEffectType)
    {
        // Returns the stored list itself, or null for a type with no list.
        if (photoDic.ContainsKey(curEffectType))
        {
            return photoDic[curEffectType];
        }
        return null;
    }
    /// <summary>
    /// 赋值PE特效
    /// </summary>
    /// <param name="curEffectType"></param>
    public void SetCaheEffectID(PhotoEffectType curEffectType,int photoEffectId)
    {
        // Unknown types are ignored rather than added.
        if (effectDic.ContainsKey(curEffectType))
        {
            effectDic[curEffectType] = photoEffectId;
        }
    }
    public int GetCaheEffectID(PhotoEffectType curEffectType)
    {
        int retValue = -1;
        if (effectDic.TryGetValue(curEffectType,out retValue))
        {
            return retValue;
        }
        return -1;
    }

}
