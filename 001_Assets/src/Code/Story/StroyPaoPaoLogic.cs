/*
 * Pools story chat bubbles and drives them from events. Enabling registers handlers for showing a
 * bubble, closing bubbles by server id and toggling the bubble root. Disabling or destroying the
 * component unregisters them. Shown bubbles sit in m_ShowList until they expire in Update or are
 * closed by id. They are then cleaned up and moved to m_CacheList, which GetPaoPaoGo draws from
 * before cloning the prefab.
 */
using System.Collections.Generic;
using UnityEngine;
using WellFired;
using Shark;

public class StroyPaoPaoLogic : ComponentBase
{
    private GameObject m_PaoPaoRoot;
    private GameObject m_PaoPaoPrefab;
    private List<StroryChatBubble> m_ShowList;
    private List<StroryChatBubble> m_CacheList;

    /// <summary>
    /// Expects the attribute list to hold the bubble root at index 0 and the bubble prefab at index
    /// 1.
    /// </summary>
    private void InitInspector()
    {
        this.m_ShowList = new List<StroryChatBubble>();
        this.m_CacheList = new List<StroryChatBubble>();
        List<GameObject> lstGameObj = base.transform.GetComponent<AttributeList>().m_lstGameObj;
        this.m_PaoPaoRoot = lstGameObj[0];
        this.m_PaoPaoPrefab = lstGameObj[1];
    }

    public override void Awake()
    {
        this.InitInspector();
        this.OnEnable();
        base.CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_CloseOrOpenNpcPaoPaoRoot, new System.Action<bool>(this.CloseOrOpenNpcPaoPaoRoot));
        CEventManager.Instance.RegisterEvent<string, float, int, GameObject, float>(EEventType.Event_ShowStoryPaoPao, new System.Action<string, float, int, GameObject, float>(this.ShowPaoPao));
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_CloseStoryPaoPao, new System.Action<int>(this.ClosePaoPao));
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_CloseOrOpenNpcPaoPaoRoot, new System.Action<bool>(this.CloseOrOpenNpcPaoPaoRoot));
        CEventManager.Instance.UnRegisterEvent<string, float, int, GameObject, float>(EEventType.Event_ShowStoryPaoPao, new System.Action<string, float, int, GameObject, float>(this.ShowPaoPao));
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_CloseStoryPaoPao, new System.Action<int>(this.ClosePaoPao));
    }

    /// <summary>
    /// Walks backwards so RemoveAt does not skip the next entry. Bubbles whose absolute expiry has
    /// passed are recycled.
    /// </summary>
    public override void Update()
    {
        for (int i = this.m_ShowList.Count - 1; i >= 0; i--)
        {
            StroryChatBubble bubble = this.m_ShowList[i];
            if (bubble.LifeTime < Time.time)
            {
                this.m_ShowList.RemoveAt(i);
                bubble.CleanUp();
                this.m_CacheList.Add(bubble);
            }
        }
    }

    public override void OnDestroy()
    {
        this.OnDisable();
    }

    /// <summary>
    /// SetActive is called only when the requested state differs from the current one.
    /// </summary>
    private void CloseOrOpenNpcPaoPaoRoot(bool bOpt)
    {
        if (this.m_PaoPaoRoot.activeSelf != bOpt)
        {
            this.m_PaoPaoRoot.SetActive(bOpt);
        }
    }

    /// <summary>
    /// At most two bubbles show at once; a request made while two are visible is dropped, not
    /// queued. Each bubble tracks root through the main camera.
    /// </summary>
    private void ShowPaoPao(string text, float lifeTime, int serverId, GameObject root, float fHeight)
    {
        if (this.m_ShowList.Count < 2)
        {
            StroryChatBubble paoPaoGo = this.GetPaoPaoGo();
            paoPaoGo.InitChatBubble(text, lifeTime, serverId, Camera.main.transform, root, fHeight);
            this.m_ShowList.Add(paoPaoGo);
            paoPaoGo.transform.parent = this.m_PaoPaoRoot.transform;
            paoPaoGo.SetRootObjActive(true);
        }
    }

    /// <summary>
    /// Reuses the most recently cached bubble. Otherwise it clones the prefab under the root and
    /// adds the bubble component if it is missing.
    /// </summary>
    private StroryChatBubble GetPaoPaoGo()
    {
        StroryChatBubble behavior = null;
        if (this.m_CacheList.Count > 0)
        {
            int index = this.m_CacheList.Count - 1;
            behavior = this.m_CacheList[index];
            this.m_CacheList.RemoveAt(index);
        }
        if (behavior == null)
        {
            GameObject paoPaoObj = Object.Instantiate(this.m_PaoPaoPrefab, this.m_PaoPaoRoot.transform) as GameObject;
            behavior = base.CheckAndAddComp<StroryChatBubble>(paoPaoObj, true, null);
        }
        return behavior;
    }

    /// <summary>
    /// Recycles every shown bubble with this server id, walking backwards for the same reason as
    /// Update.
    /// </summary>
    private void ClosePaoPao(int serverId)
    {
        for (int i = this.m_ShowList.Count - 1; i >= 0; i--)
        {
            StroryChatBubble bubble = this.m_ShowList[i];
            if (bubble.ServerId == serverId)
            {
                this.m_ShowList.RemoveAt(i);
                bubble.CleanUp();
                this.m_CacheList.Add(bubble);
            }
        }
    }
}
