/*
 * Shows one mission row and lets the player claim its reward. Awake binds the row's widgets from
 * the attribute list by fixed index. InitItem stores the mission record and looks up its config by
 * id. It then fills in the reward icon, type label, description, progress bar and "current/target"
 * text, and calls UpdateState. UpdateState shows one of three buttons according to IsFinishState.
 * Clicking the get button sends a reward request, but only while the stored state is 1, so
 * InitItem must run before any click.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using Shark;
using Games.GlobeDefine;
using Games.LogicObj;
using Games.GlobeDefine;
using Games.Item;
using Module.Log;


public class QiYuanMissionItem : ComponentBase
{
    UIItemCtrl m_MssionCtrl;
    UILabel m_MissionType;
    UILabel m_MissionLimit;
    UIProgressBar m_Bar;
    UILabel m_BarLabel;
    GameObject m_DoneBtn;
    GameObject m_GetBtn;
    GameObject m_NoOpenBtn;

    SMDXingYunMissionData m_Data;

    int m_bitNum;
    GameObject m_BarEffect;

    void InitInspector()
    {
        // Computed once per row from the star show-type flag and passed to every ChangeItem call.
        m_bitNum = Utils.GetBitNumOfItemShowTypeList((uint)ItemShowTypeFlag.ITEM_SHOW_STAR);
        // Indices 0 to 8 are read in this order, so the prefab's attribute list needs at least
        // nine entries laid out the same way.
        List<GameObject> list = this.GetAttrList().m_lstGameObj;
        m_MssionCtrl = this.CheckAndAddComp<UIItemCtrl>(list[0]);
        m_MissionType = list[1].GetComponent<UILabel>();
        m_MissionLimit = list[2].GetComponent<UILabel>();
        m_Bar = list[3].GetComponent<UIProgressBar>();
        m_BarLabel = list[4].GetComponent<UILabel>();
        m_DoneBtn = list[5];
        m_GetBtn = list[6];
        m_NoOpenBtn = list[7];
        m_BarEffect = list[8];
        // Making the effect the bar's thumb lets it follow the fill position as the value changes.
        m_Bar.thumb = m_BarEffect.transform;

        // Only the get button gets a click handler; the done and not-open buttons are display
        // only.
        UIEventListener.Get(m_GetBtn).onClick = GetBtnOnClick;

    }
    public override void Awake()
    {
        InitInspector();
    }

    public void InitItem(SMDXingYunMissionData vData)
    {


        m_Data = vData;

        // If the id has no config, nothing on the row changes, although m_Data has already been
        // replaced.
        var fbmission = FB_XingYunMissionProvider.Instance.GetDataById(m_Data.XingYunMissionId);

        if (fbmission != null)
        {
            CItem rewardItem = new CItem();
            rewardItem.ItemId = fbmission.RewardID;
            rewardItem.ItemCount = fbmission.RewardNum;
            m_MssionCtrl.ChangeItem(rewardItem, m_bitNum);
            m_MssionCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();

            // Mission types other than 1 to 3 leave the label's previous text in place.
            switch(fbmission.MissionType)
            {
                case 1:
                    m_MissionType.text = StrDictionary.GetClientDictionaryString(1662285);
                    break;
                case 2:
                    m_MissionType.text = StrDictionary.GetClientDictionaryString(1662284);
                    break;
                case 3:
                    m_MissionType.text = StrDictionary.GetClientDictionaryString(1662283);
                    break;
            }

            m_MissionLimit.text = StrDictionary.GetClientDictionaryString(fbmission.MissionDesc, fbmission.MissionTargetNum);

            // For example, progress 3 against a target of 10 gives 0.3; at exactly 0 the thumb
            // effect is hidden.
            float vProgress = (float)m_Data.CurProgress / (float)fbmission.MissionTargetNum;
            m_Bar.value = vProgress;
            m_BarEffect.SetActive(m_Bar.value > 0);

            // The builder comes from a pool and is returned right after ToString, giving text such
            // as "3/10".
            StringBuilder sb = MyStrBuilder.Get();
            sb.Append(m_Data.CurProgress);
            sb.Append("/");
            sb.Append(fbmission.MissionTargetNum);
            string str = sb.ToString();
            MyStrBuilder.Recycle(sb);

            m_BarLabel.text = str;

            UpdateState();
        }
    }

    /// <summary>
    /// States 0, 1 and 2 each show exactly one button; any other value hides all three.
    /// </summary>
    public void UpdateState()
    {
        m_DoneBtn.SetActive(m_Data.IsFinishState == 2);
        m_GetBtn.SetActive(m_Data.IsFinishState == 1);
        m_NoOpenBtn.SetActive(m_Data.IsFinishState == 0);
    }


    public void GetBtnOnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SOUNDEFFECT.PUBLIC_SFX_216);

        // The sound plays on every click, but the claim request is sent only for state 1.
        if (m_Data.IsFinishState == 1)
        {
            CG_XingYunGetMissionReward_Ask vReq = new CG_XingYunGetMissionReward_Ask();
            vReq.MissionId = m_Data.XingYunMissionId;
            NetworkSystem.Instance.SendMessage(vReq);
        }
    }

}
