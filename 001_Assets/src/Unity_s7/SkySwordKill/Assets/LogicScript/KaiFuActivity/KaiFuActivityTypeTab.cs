/*
 * Drives one left-side tab for an opening-activity type. Awake caches the prefab parts. Init(type)
 * then reads stage, lock state and name from the player's KaiFuActivityData and sets the time
 * sprite, both labels, the lock mark and the new icon, and resets the highlight. The panel can
 * then call UpdateShowActiveBg with the selected type, refresh or close the red point, and call
 * ShowNewIcon. ShowNewIcon acts only on the QiRiLiLian tab while its new icon is visible.
 */
using Shark;
using UnityEngine;

public class KaiFuActivityTypeTab : ComponentBase
{
    private UnityEngine.GameObject m_GrayBg;//灰色背景
    private UnityEngine.GameObject m_ActiveBg;//蓝色背景
    private UnityEngine.GameObject m_IsLock;//是否锁定
    private UnityEngine.GameObject m_RedPoint;//红点
    private UnityEngine.GameObject m_NewIcon;//new图标
    private UILabel m_GrayLabel;//灰色背景文字
    private UILabel m_ActiveLabel;//蓝色背景文字
    private UISprite m_TimeState;//时间状态

    private int m_Type;
    /// <summary>
    /// Reads the shared player data pool on every access instead of keeping a copy.
    /// </summary>
    private KaiFuActivityData KaiFuActivityData
    {
        get { return GameManager.gameManager.PlayerDataPool.KaiFuActivityData; }
    }

    public override void Awake()
    {
        InitAttr();
    }

    void InitAttr()
    {
        var attr = GetAttrList();
        // The order must match the prefab: objects 0–4 are gray bg, active bg, lock, red point and
        // new icon; labels 0–1 are gray and active text; sprite 0 is the time state.
        m_GrayBg = attr.m_lstGameObj[0];
        m_ActiveBg = attr.m_lstGameObj[1];
        m_IsLock = attr.m_lstGameObj[2];
        m_RedPoint = attr.m_lstGameObj[3];
        m_NewIcon = attr.m_lstGameObj[4];
        m_GrayLabel = attr.m_lstLabel[0];
        m_ActiveLabel = attr.m_lstLabel[1];
        m_TimeState = attr.m_lstSprite[0];
    }

    public void Init(int type)
    {
        m_Type = type;
        // A stage that GetStateName does not match gives an empty sprite name.
        int stage = KaiFuActivityData.GetSortActivityTagStage(m_Type);
        UIManager.SetSprite(m_TimeState, GetStateName(stage));
        // Both labels get the same name so the text matches whichever background shows. The gray
        // label may be masked below.
        string name = GetTabName();
        UIManager.SetLabel(m_GrayLabel, name);
        UIManager.SetLabel(m_ActiveLabel, name);

        bool isLock = KaiFuActivityData.IsLock(m_Type);
        m_IsLock.SetActive(isLock);
        // Hidden by default. Only the QiRiLiLian branch can turn it back on.
        m_NewIcon.SetActive(false);
        if (m_Type == (int)EKaiFuActvityType.EType_Daily)   //每日页签默认隐藏new图标
        {
            m_NewIcon.SetActive(false);
        }
        else if (m_Type == (int)EKaiFuActvityType.EType_QiRiLiLian)
        {

            // The icon shows only if the daycheckin row exists, its MFId lies within
            // functionmin..functionmax, IsShowNewIcon is set and the mission flag for that MFId is
            // true.
            FB_FunctionBase vfunction = FB_FunctionBaseProvider.Instance.GetDataById((int)EMissionFlagId.daycheckin);
            if (vfunction != null)
            {
                if (vfunction.MFId >= (int)EMissionFlagId.functionmin &&
                    vfunction.MFId <= (int)EMissionFlagId.functionmax &&
                    vfunction.IsShowNewIcon)
                {
                    //获取任务标记量
                    var isShow = GameManager.gameManager.MissionManager.Missions.GetMissionFlagById((EMissionFlagId)vfunction.MFId);
                    m_NewIcon.SetActive(isShow);
                }
            }

        }
        else
        {
            // Only the gray label is masked. The active label keeps the real name.
            if (isLock && !KaiFuActivityData.IsTomorrowDayOpen(m_Type))    //锁定页签未开放显示"?"
            {
                UIManager.SetLabel(m_GrayLabel, "？？？");
            }
            m_NewIcon.SetActive(false);
        }
        // Passing -1 selects nothing, so for any type other than -1 the gray background shows.
        UpdateShowActiveBg(-1);
    }

    //显示new图标
    public void ShowNewIcon()
    {
        // Every other tab type returns at once.
        if (m_Type != (int)EKaiFuActvityType.EType_QiRiLiLian)
        {
            return;
        }

        // Acts only while the icon is visible, so once it is hidden, later calls do nothing.
        if (m_NewIcon.activeSelf)
        {
            FB_FunctionBase vfunction = FB_FunctionBaseProvider.Instance.GetDataById((int)EMissionFlagId.daycheckin);
            if (vfunction == null)
            {
                // A missing row returns early and leaves the icon shown.
                return;
            }
            // These are the same checks as in Init, plus the flag still being set. The cancel
            // request goes out only then.
            if (vfunction.MFId >= (int)EMissionFlagId.functionmin &&
                    vfunction.MFId <= (int)EMissionFlagId.functionmax &&
                    vfunction.IsShowNewIcon &&
                        GameManager.gameManager.MissionManager.Missions.GetMissionFlagById((EMissionFlagId)vfunction.MFId))
            {
                //发送一个协议，设置new图标消失
                CG_CancelNewIcon_Ask vMsg1 = new CG_CancelNewIcon_Ask();
                vMsg1.MFId = vfunction.MFId;
                NetworkSystem.Instance.SendMessage(vMsg1);
            }
            // The icon is hidden even when the checks fail and no request is sent.
            m_NewIcon.SetActive(false);
        }
    }

    //是否显示蓝色背景
    public void UpdateShowActiveBg(int selectId)
    {
        // Exactly one of the two backgrounds is active, picked by comparing against this tab's
        // type.
        m_GrayBg.SetActive(selectId != m_Type);
        m_ActiveBg.SetActive(selectId == m_Type);
    }

    //更新是否显示红点
    public void UpdateShowRedPoint()
    {
        // The data pool decides the red point. This tab only reflects the result.
        bool redPoint = KaiFuActivityData.CheckTabRedPoint(m_Type);
        m_RedPoint.SetActive(redPoint);
    }

    //关闭红点显示
    public void CloseRedPoint()
    {
        m_RedPoint.SetActive(false);
    }

    //获取左侧图片的名字
    string GetStateName(int stage)
    {
        // A stage outside wait, End and Ing returns the empty string.
        string name="";
        if (stage == (int)EKaiFuPaiHang_Tag_Stage.EType_wait)
        {
            name = "1_public_CommonPic15";
        }
        else if (stage == (int)EKaiFuPaiHang_Tag_Stage.EType_End)
        {
            name = "1_public_CommonPic17";
        }
        else if (stage == (int)EKaiFuPaiHang_Tag_Stage.EType_Ing)
        {
            name = "1_public_CommonPic16";
        }
        return name;
    }

    //获取页签名称
    string GetTabName()
    {
        // A type with no case below leaves both labels empty.
        string name="";
        switch(m_Type)
        {
            case (int)EKaiFuActvityType.EType_QiRiLiLian:
            {
                // Each case maps an activity type to a client dictionary string ID.
                name = StrDictionary.GetClientDictionaryString(30001205);
                break;
            }
            //限时抢购
            case (int)EKaiFuActvityType.EType_Flash_sale:
            {
                name = StrDictionary.GetClientDictionaryString(13003);
                break;
            }
            // 连连看小游戏
            case (int)EKaiFuActvityType.EType_LinkGame:
            {
                name=StrDictionary.GetClientDictionaryString(13005);
                break;
            }
            // 蕴灵对决
            case (int)EKaiFuActvityType.EType_DuanWu_YunLingDuiJue:
            {
                name=StrDictionary.GetClientDictionaryString(13007);
                break;
            }
            // 端午猜灯谜
            case (int)EKaiFuActvityType.EType_DuanWu_DengMi:
            {
                name=StrDictionary.GetClientDictionaryString(13008);
                break;
            }
            // 端午积分兑换
            case (int)EKaiFuActvityType.EType_DuanWu_DengJifenduihuan:
            {
                name=StrDictionary.GetClientDictionaryString(13012);
                break;
            }
            // 端午转珠
            case (int)EKaiFuActvityType.EType_DuanWu_zhuanzhu:
            {
                name=StrDictionary.GetClientDictionaryString(13004);
                break;
            }
            // 仲夏星劫
            case (int)EKaiFuActvityType.EType_ZhongXiaXingJie:
            {
                name=StrDictionary.GetClientDictionaryString(13009);
                break;
            }
            // 仲夏夺宝
            case (int)EKaiFuActvityType.EType_ZhongXiaDuoBao:
            {
                name=StrDictionary.GetClientDictionaryString(13010);
                break;
            }
            // 庆生祈福
            case (int)EKaiFuActvityType.EType_QingShengQiFu:
            {
                name=StrDictionary.GetClientDictionaryString(13011);
                break;
            }
            //达标排行
            case (int)EKaiFuActvityType.EType_DaBiaoPaiHang:
            {
                name=StrDictionary.GetClientDictionaryString(13008);
                break;
            }
            case (int)EKaiFuActvityType.EType_Daily:
            {
                name = StrDictionary.GetClientDictionaryString(30001204);
                break;
            }
        }
        return name;
    }
}
