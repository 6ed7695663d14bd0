/*
 * Shows the attribute gains of a job change. While the player is still within the job's phases,
 * each attribute row pairs the previous phase's value with the current phase's value. Once past
 * the final phase or at the maximum change-job level, that section is hidden and a final-state
 * object is shown instead. In both cases the final phase's values are written into a second
 * container, whose existing child rows are matched by index and filled through
 * ChangeJobAttrItem.Init.
 */
using System;
using Shark;
using UnityEngine;

public class ChangeJobReward3 : ChangeJobReward
{
    public GameObject m_NextAttrsContainer;
    public GameObject m_FinalAttrsContainer;
    public GameObject m_FinalObj;

    public override void Awake()
    {
        base.Awake();

        InitInspector();
    }

    private void InitInspector()
    {
        // Game objects 0, 1 and 2 in the prefab list are the next-attribute container, the
        // final-attribute container and the final-state object.
        AttributeList mAttrList = GetAttrList();
        m_NextAttrsContainer = mAttrList.m_lstGameObj[0];
        m_FinalAttrsContainer = mAttrList.m_lstGameObj[1];
        m_FinalObj = mAttrList.m_lstGameObj[2];
    }

    public override void Init(FB_ChangeJobBase vChangeJobBase)
    {
        base.Init(vChangeJobBase);

        int iCurPhaseId = GameManager.gameManager.PlayerDataPool.ProcessingChangeJobStage;
        int iCurLevel = ObjManager.Instance.m_MainPlayer.BaseAttr.ChangeJobLevel;

        //最后一级了，直接按照最终属性进行计算
        if (iCurPhaseId > vChangeJobBase.FinalPhase || iCurLevel >= (int)ChangeJob.ChangeJobMaxLevel)
        {
            m_NextAttrsContainer.gameObject.SetActive(false);
            m_FinalObj.gameObject.SetActive(true);
        }
        else
        {
            m_NextAttrsContainer.gameObject.SetActive(true);
            m_FinalObj.gameObject.SetActive(false);
       
            // The previous phase is taken as the one whose ID is one less. With a current phase ID
            // of 7, phase 6 supplies the current values and phase 7 the next ones; if phase 6 has
            // no record, every current value shows 0.
            int iAttrPhaseId = iCurPhaseId;
            int iNormalAttrPhaseId = iCurPhaseId - 1;
        
            FB_ChangeJobPhase attrInfo = FB_ChangeJobPhaseProvider.Instance.GetDataById(iAttrPhaseId);
            FB_ChangeJobPhase normalInfo = FB_ChangeJobPhaseProvider.Instance.GetDataById(iNormalAttrPhaseId);

            if (attrInfo != null)
            {
                Transform nextTransform = m_NextAttrsContainer.transform;
                for (int i = 0; i < attrInfo.AttrIDListLength; i++)
                {
                    if (i < attrInfo.AttrValueListLength)
                    {
                        int attrId = attrInfo.GetAttrIDList(i);
                        //获得下一级属性值
                        int attrvalue = attrInfo.GetAttrValueList(i);
                        //获得当前级属性值
                        int attrvalueNormal = 0;
                        if (normalInfo != null)
                        {
                            // A stored -1 in the previous phase is shown as 0.
                            attrvalueNormal = normalInfo.GetAttrValueList(i) == -1 ? 0 : normalInfo.GetAttrValueList(i);
                        }

                        // Attributes beyond the container's child count are skipped, so the prefab
                        // must hold enough rows; extra rows keep whatever they showed before.
                        if (i < nextTransform.childCount)
                        {
                            GameObject attrItemObj = nextTransform.GetChild(i).gameObject;
                            if (attrItemObj)
                            {
                                ChangeJobAttrItem item = this.CheckAndAddComp<ChangeJobAttrItem>(attrItemObj, true, null);
                                if (item != null)
                                {
                                    item.Init(attrId, Convert.ToString(attrvalueNormal), Convert.ToString(attrvalue));
                                }
                            }
                        }
                    }
                }
            }
        }
        // Runs regardless of the branch above, so the final container is filled even while the
        // next-attribute section is visible.
        FB_ChangeJobPhase finalInfo = FB_ChangeJobPhaseProvider.Instance.GetDataById(vChangeJobBase.FinalPhase);

        if (finalInfo != null)
        {
            Transform finalTransform = m_FinalAttrsContainer.transform;
            for (int i = 0; i < finalInfo.AttrIDListLength; i++)
            {
                if (i < finalInfo.AttrValueListLength)
                {
                    int attrId = finalInfo.GetAttrIDList(i);
                    int attrvalue = finalInfo.GetAttrValueList(i);

                    if (i < finalTransform.childCount)
                    {
                        GameObject attrItemObj = finalTransform.GetChild(i).gameObject;
                        if (attrItemObj)
                        {
                            ChangeJobAttrItem item = this.CheckAndAddComp<ChangeJobAttrItem>(attrItemObj, true, null);
                            if (item != null)
                            {
                                item.Init(attrId, Convert.ToString(attrvalue));
                            }
                        }
                    }
                }
            }
        }
    }
}
