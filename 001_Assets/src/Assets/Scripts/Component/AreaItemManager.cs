/*
 * Creates and tracks one AreaItem for each enter-area mission whose target scene is the running
 * scene, keyed by mission id. InitSceneAreaItem passes every enter-area mission through
 * AddAreaItem, and RemoveAreaItem and ClearAreaItem undo that. The id list keeps insertion order
 * for the walk in ClearAreaItem.
 */
using System.Collections.Generic;
using UnityEngine;
using Shark;
using Games.LogicObj;

public class AreaItemManager
{
    private Dictionary<int, AreaItem> m_dictAreaItem = new Dictionary<int, AreaItem>();
    private List<int> m_AreaItemId = new List<int>();

    public void InitSceneAreaItem()
    {
        List<int> missions = GameManager.gameManager.MissionManager.GetMissionsEnterArea();
        for (int i = 0; i < missions.Count; i++)
        {
            int nMissionId = missions[i];
            if (FB_MissionBaseProvider.Instance.GetDataById(nMissionId) != null)
            {
                AddAreaItem(nMissionId);
            }           
        }

        // The list comes from a pool and is returned to it here, so it must not be kept or used
        // after this point.
        MyListPool<int>.Recycle(missions);
    }

    public void AddAreaItem(int nMissionId)
    {
        FB_MissionBase vBase = FB_MissionBaseProvider.Instance.GetDataById(nMissionId);
        if (vBase != null)
        {
            FB_MissionEnterArea vInfo = FB_MissionEnterAreaProvider.Instance.GetDataById(vBase.LogicID);
            // A mission that is already present is skipped, so calling AddAreaItem twice with one
            // id creates only one item.
            if (vInfo != null && vInfo.TargetSceneID == GameManager.gameManager.RunningScene && !m_dictAreaItem.ContainsKey(nMissionId))
            {
                GameObject item = new GameObject(string.Format("AreaItem_{0}", vInfo.TargetAreaId));
                GameObject effectPoint = new GameObject("EffectPoint");
                effectPoint.transform.parent = item.transform;
                // Parenting must happen before Init, because Init sets localPosition, which is
                // then taken relative to the scene's AreaItem root.
                item.transform.parent = GameManager.gameManager.ActiveScene.AreaItem.transform;
                AreaItem vArea = ComponentFactory.Inst.CheckAndCreateComponent<AreaItem>(item);
                GameManager.Instance.AddComponentBase<AreaItem>(vArea);
                vArea.Init(vInfo);
                m_dictAreaItem.Add(nMissionId, vArea);
                m_AreaItemId.Add(nMissionId);
            }
        }
    }

    public void ClearAreaItem()
    {
        for (int i = 0; i < m_AreaItemId.Count; ++i)
        {
            if (m_dictAreaItem.ContainsKey(m_AreaItemId[i]))
            {
                AreaItem vArea = m_dictAreaItem[m_AreaItemId[i]];
                ComponentFactory.Inst.RemoveComponent(vArea);
            }
        }
        m_dictAreaItem.Clear();
        m_AreaItemId.Clear();
    }

    public void RemoveAreaItem(int nId)
    {
        if (m_dictAreaItem.ContainsKey(nId))
        {
            // Removes the component through the factory, then destroys its GameObject and drops
            // the id from both collections; an unknown id does nothing.
            ComponentFactory.Inst.RemoveComponent(m_dictAreaItem[nId]);
            Object.Destroy(m_dictAreaItem[nId].gameObject);
            m_dictAreaItem.Remove(nId);
            m_AreaItemId.Remove(nId);
        }
    }
}
