/*
 * Shows passive skills as pop-up items, one at a time, from a pool of items that already sit under
 * AnchorRoot/SkillParent. Skill ids arrive through the show-panel event and wait in a queue. Every
 * 0.4 s, while a pooled item is free, Update takes one, fills an item with it and plays a move
 * tween on the shown items. This class creates no items, so when the pool is empty, waiting skills
 * stay queued. Disabling clears the queue and resets the shown items.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Shark;


public class PassiveSkillPanelLogic : ComponentBase
{
    private GameObject m_SkillParent;         //所有技能列表父节点
    private Transform m_SkillParentTr;


    public Queue<GameObject> m_ItemsPool;
    Queue<FB_PassiveSkillBase> m_PlayingSkill = new Queue<FB_PassiveSkillBase>();     //正在播放或即将播放的被动技能

    private bool m_IsNeedUpdate;
    private float fTime;

    public override void Awake()
    {
        m_ItemsPool = new Queue<GameObject>();

        m_SkillParent = transform.Find("AnchorRoot/SkillParent").gameObject;
        m_SkillParentTr = m_SkillParent.transform;

        //把已有的Item全部缓存起来
        for (int i = m_SkillParentTr.childCount - 1; i >= 0; i--)
        {
            GameObject go = m_SkillParentTr.GetChild(i).gameObject;
            PassiveSkillItem item = CheckAndAddComp<PassiveSkillItem>(go);
            item.SetLogic(this);
            go.SetActive(false);
            m_ItemsPool.Enqueue(go);
        }

        OnEnable();

        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_ShowPassiveSkillPanel, AddNewSkillToQueue);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_ShowPassiveSkillPanel, AddNewSkillToQueue);
        // Pending skills are dropped, so skills queued before disabling never show.
        m_PlayingSkill.Clear();
        for (int i = 0; i < m_SkillParentTr.childCount; i++)
        {
            GameObject skillItem = m_SkillParentTr.GetChild(i).gameObject;
            if (skillItem.activeSelf)
            {
                PassiveSkillItem item = CheckAndAddComp<PassiveSkillItem>(skillItem);
                if (item != null && item.gameObject != null)
                {
                    item.ResetItem();
                }
            }
        }
    }

    private void AddNewSkillToQueue(int nSkillId)
    {
        FB_PassiveSkillBase skill = FB_PassiveSkillBaseProvider.Instance.GetDataById(nSkillId);

        if (skill == null)
            return;

        // A skill already waiting is not queued twice. The check covers only the queue, not items
        // already showing.
        if (!m_PlayingSkill.Contains(skill))
        {
            m_PlayingSkill.Enqueue(skill);
            m_IsNeedUpdate = true;
        }
    }

    public override void Update()
    {
        if (!m_IsNeedUpdate) return;
        // With no free item the wait timer does not advance and m_IsNeedUpdate stays set, so the
        // queue resumes once an item is back in the pool.
        if (m_ItemsPool.Count == 0) return;
        if (m_PlayingSkill.Count > 0)
        {
            fTime += Time.deltaTime;
            // Three skills queued in the same frame appear at about 0.4, 0.8 and 1.2 s.
            if (fTime > 0.4f)
            {
                fTime = 0f;
                GameObject skillItem = m_ItemsPool.Dequeue();
                PassiveSkillItem item = CheckAndAddComp<PassiveSkillItem>(skillItem);
                skillItem.SetActive(true);

                FB_PassiveSkillBase skill = m_PlayingSkill.Dequeue();
                skillItem.name = skill.ID.ToString();
                item.InitItem(skill);
                item.PlayScaleTween();

                //把其他现有的Item进行移动播放动画
                for (int i = m_SkillParentTr.childCount - 1; i >= 0; i--)
                {
                    GameObject go = m_SkillParentTr.GetChild(i).gameObject;
                    // The item just shown is also active and out of the pool, so it receives
                    // PlayTween too.
                    if (go.activeSelf == true && !m_ItemsPool.Contains(go))
                    {
                        PassiveSkillItem itemEx =
                            CheckAndAddComp<PassiveSkillItem>(go);
                        itemEx.PlayTween();
                    }
                }
            }
        }
        else
        {
            // Update idles until the next event queues a skill.
            m_IsNeedUpdate = false;
        }
    }


}
