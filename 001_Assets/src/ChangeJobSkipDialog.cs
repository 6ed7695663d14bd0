/*
 * Dialog offering to skip a job change for money. Init shows the cost text and the final phase's
 * attributes. OnSkipClick sends the skip request and hides the dialog without waiting for the
 * server's answer.
 */
using UnityEngine;
using System;
using Shark;

public class ChangeJobSkipDialog : ComponentBase
{
    public UILabel m_Text;

    public GameObject m_AttrConatiner;

    public int ChangeJobId
    {
        get;
        set;
    }

    public override void Awake()
    {
        base.Awake();

        InitInspector();
    }

    private void InitInspector()
    {
        AttributeList mAttrList = GetAttrList();
        m_AttrConatiner = mAttrList.m_lstGameObj[0];
        m_Text = mAttrList.m_lstLabel[0];
    }

    public void Init(FB_ChangeJobBase vChangeJobBase)
    {
        ChangeJobId = vChangeJobBase.ID;
        m_Text.text = StrDictionary.GetClientDictionaryString_WithNameSex(19009, vChangeJobBase.SkipMoney);
        FB_ChangeJobPhase info = FB_ChangeJobPhaseProvider.Instance.GetDataById(vChangeJobBase.FinalPhase);

        if (info != null)
        {
            Transform tran = m_AttrConatiner.transform;
            for (int i = 0; i < tran.childCount; i++)
            {
                Transform child = tran.GetChild(i);
                if (child)
                {
                    // Child i is shown only when attribute slot i exists and its ID is not -1. If
                    // the value list is shorter, the row is shown but its item is not initialised
                    // and keeps its old text. When the final phase has no record, no child is
                    // touched.
                    if (i < info.AttrIDListLength && info.GetAttrIDList(i) != -1)
                    {
                        if (i < info.AttrValueListLength)
                        {
                            int attr_id = info.GetAttrIDList(i);
                            int attr_value = info.GetAttrValueList(i);

                            ChangeJobAttrItem item = this.CheckAndAddComp<ChangeJobAttrItem>(child.gameObject, true, null);
                            item.Init(attr_id, Convert.ToString(attr_value));
                        }

                        child.gameObject.SetActive(true);
                    }
                    else
                    {
                        child.gameObject.SetActive(false);
                    }
                }
            }
        }
    }

    public void OnCloseClick()
    {
        this.gameObject.SetActive(false);
    }

    public void OnSkipClick()
    {
        CG_SkipChangeJob_Ask req = new CG_SkipChangeJob_Ask();
        // The request carries the player's processing change-job level, not the ChangeJobId stored
        // by Init.
        req.ChangeJobLevel = GameManager.gameManager.PlayerDataPool.ProcessingChangeJobLevel;
        NetworkSystem.Instance.SendMessage(req);
        this.gameObject.SetActive(false);
    }
}
