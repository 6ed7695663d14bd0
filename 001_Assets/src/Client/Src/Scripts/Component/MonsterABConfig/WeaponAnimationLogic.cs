/*
 * Plays up to four weapon animation clips one after another, each stretched to a duration read
 * from a table. Play looks up the row, turns its millisecond durations into cumulative end times
 * in seconds and resets the clock. Update advances the clock, asks GetStateNum which segment the
 * time falls in, and starts that segment's clip if it isn't already playing. Playback stops once
 * the time passes the last end time.
 */
using Shark;
using UnityEngine;

public class WeaponAnimationLogic : ComponentBase
{
    /// <summary>
    /// Taken from the same object in Awake; without it Play returns without starting anything.
    /// </summary>
    Animation m_Animation;

    FB_WeaponAnimation m_CurWeaponAnimaData;

    bool m_IsPlay = false;

    //第一段动作结束时间
    float m_AnimTime1 = 0;

    //第二段动作结束时间
    float m_AnimTime2 = 0;

    //第三段动作结束时间
    float m_AnimTime3 = 0;

    //第四段动作结束时间
    float m_AnimTime4 = 0;

    float m_StartTime = 0;

    int m_CurStateNum = 0;
    //awake
    public override void Awake()
    {
        m_Animation = this.gameObject.GetComponent<UnityEngine.Animation>();
    }

    public void Play(int nId)
    {
        if (m_Animation == null)
        {
            return;
        }

        FB_WeaponAnimation weaponAnimaData = FB_WeaponAnimationProvider.Instance.GetDataById(nId);
        if (weaponAnimaData == null)
        {
            return;
        }

        m_IsPlay = true;
        m_CurWeaponAnimaData = weaponAnimaData;
        m_AnimTime2 = 0;
        m_AnimTime3 = 0;
        m_AnimTime4 = 0;

        if (m_CurWeaponAnimaData.AnimCount >= 1)
        {
            // With one clip the first end time stays 0, since GetStateNum treats that case as a
            // single segment with no end.
            m_AnimTime1 = 0;
            if (m_CurWeaponAnimaData.AnimCount > 1)
            {
                m_AnimTime1 = m_CurWeaponAnimaData.GetAnimTimeList(0) / 1000.0f;
            }
        }

        if (m_CurWeaponAnimaData.AnimCount >= 2)
        {
            // End times are cumulative: durations 500, 1000 and 250 ms give 0.5, 1.5 and 1.75
            // seconds, and the unused fourth stays 0.
            m_AnimTime2 = m_CurWeaponAnimaData.GetAnimTimeList(1) / 1000.0f + m_AnimTime1;
        }

        if (m_CurWeaponAnimaData.AnimCount >= 3)
        {
            m_AnimTime3 = m_CurWeaponAnimaData.GetAnimTimeList(2) / 1000.0f + m_AnimTime2;
        }

        if (m_CurWeaponAnimaData.AnimCount >= 4)
        {
            m_AnimTime4 = m_CurWeaponAnimaData.GetAnimTimeList(3) / 1000.0f + m_AnimTime3;
        }

        m_StartTime = 0;
        
    }

    public override void Update()
    {
        if (m_IsPlay)
        {
            m_StartTime += Time.deltaTime;
            GetStateNum(m_StartTime);
            // Checked again because GetStateNum clears the flag once the time passes the last
            // segment.
            if (m_IsPlay)
            {
                switch (m_CurStateNum)
                {
                    case 1:
                        PlayAnim(m_CurWeaponAnimaData.GetAnimNameList(0), m_CurWeaponAnimaData.GetAnimTimeList(0));
                        break;
                    case 2:
                        PlayAnim(m_CurWeaponAnimaData.GetAnimNameList(1), m_CurWeaponAnimaData.GetAnimTimeList(1));
                        break;
                    case 3:
                        PlayAnim(m_CurWeaponAnimaData.GetAnimNameList(2), m_CurWeaponAnimaData.GetAnimTimeList(2));
                        break;
                    case 4:
                        PlayAnim(m_CurWeaponAnimaData.GetAnimNameList(3), m_CurWeaponAnimaData.GetAnimTimeList(3));
                        break;
                    default:
                        break;
                }
            }            
        }
    }

    void PlayAnim(string nAnimName, int time)
    {
        if (m_Animation[nAnimName] == null)
        {
            return;
        }

        // Update calls this every frame, so the clip is started only when it isn't already
        // playing; otherwise it would restart each frame.
        if (false == m_Animation.IsPlaying(nAnimName))
        {
            if (time > 0)
            {
                // Speed is scaled so the clip lasts exactly the table time: a 1 second clip with
                // time 500 plays at speed 2.
                m_Animation[nAnimName].speed = m_Animation[nAnimName].length / (time / 1000.0f);
            }
            else
            {
                m_Animation[nAnimName].speed = 1.0f;
            }
            
            // A zero fade with StopAll switches to this clip at once and stops any other.
            m_Animation.CrossFade(nAnimName, 0.0f, PlayMode.StopAll);
        }
    } 

    //送入当前播放节点时间，返回当前动作编号
    void GetStateNum(float time)
    {       
        // A single-clip row never stops here, so its clip is started again whenever it stops
        // playing.
        if (m_CurWeaponAnimaData.AnimCount <= 1)
        {
            m_CurStateNum = 1;
            return;
        }

        if (time < m_AnimTime1)
        {
            m_CurStateNum = 1;
            return;
        }
        
        if (time >= m_AnimTime1 && time < m_AnimTime2)
        {
            m_CurStateNum = 2;
            return;
        }
        
        if (time >= m_AnimTime2 && time < m_AnimTime3)
        {
            m_CurStateNum = 3;
            return;
        }
        
        // Unused end times are 0, so with three clips and time 1.8 this test fails and play ends,
        // as it does past the fourth end time.
        if (time >= m_AnimTime3 && time < m_AnimTime4)
        {
            m_CurStateNum = 4;
            return;
        }

        m_IsPlay = false;
    }

   
}
