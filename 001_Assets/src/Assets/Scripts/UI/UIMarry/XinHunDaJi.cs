/*
 * Shows two newlyweds' portraits, names and ceremony start time, filled when
 * Event_XinHunDaJiPanelType fires with a panel type. Type 1 shows the player's own ceremony
 * (MyHunLiId), with player and partner placed by the player's sex. Type 2 shows another ceremony
 * (HunLiId) from the XinRen_1 and XinRen_2 data, and any other type closes the panel. Button 1
 * asks to join the shown ceremony; button 2 asks to move to its scene, and only while the current
 * server time lies inside the ceremony's StartTime–EndTime window. The buttons depend on vTab,
 * vType and HunLiId, which only InitPanel sets.
 */
using System;
using UnityEngine;

using Shark;

public class XinHunDaJi : ComponentBase
{
    public UISprite TouXiang_1;
    public UISprite TouXiang_2;
    public UILabel Name_1;
    public UILabel Name_2;
    public UILabel m_Label_1;
    public UILabel m_Label_Time;
    public UILabel m_Label_2;

    /// <summary>
    /// Ceremony id sent by button 2; it stays -1 until InitPanel handles type 1 or 2.
    /// </summary>
    int HunLiId = -1;

    int vType = -1;

    /// <summary>
    /// Scene row for the shown ceremony; it stays null until InitPanel finds a row, and both
    /// buttons read it.
    /// </summary>
    FB_MarrySceneInfo vTab;

    public override void Awake()
    {
        AttributeList al = transform.GetComponent<AttributeList>();

        TouXiang_1 = al.m_lstGameObj[0].GetComponent<UISprite>();
        TouXiang_2 = al.m_lstGameObj[1].GetComponent<UISprite>();
        Name_1 = al.m_lstGameObj[2].GetComponent<UILabel>();
        Name_2 = al.m_lstGameObj[3].GetComponent<UILabel>();
        m_Label_1 = al.m_lstGameObj[4].GetComponent<UILabel>();
        m_Label_Time = al.m_lstGameObj[5].GetComponent<UILabel>();
        m_Label_2 = al.m_lstGameObj[6].GetComponent<UILabel>();

        al.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickClose));
        al.m_lstUIButton[1].onClick.Add(new EventDelegate(OnClickBtn_1));
        al.m_lstUIButton[2].onClick.Add(new EventDelegate(OnClickBtn_2));
        // The panel fills only when the event fires; registration here is paired with removal in
        // OnDisable, which OnDestroy also calls.
        OnEnable();
    }


    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_XinHunDaJiPanelType, InitPanel);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_XinHunDaJiPanelType, InitPanel);
    }

    public override void OnDestroy()
    {
        OnDisable();
    }

    public void InitPanel(int nType)
    {
        vType = nType;
        if (nType == 1)
        {
            // Type 1 uses the player's own ceremony id.
            HunLiId = GameManager.gameManager.PlayerDataPool.MyHunLiId;
            vTab = FB_MarrySceneInfoProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.MyHunLiId);
            if (vTab == null)
            {
                OnClickClose();
                return;
            }

            // When the player's Sex is 1, the player goes in slot 1 and the partner in slot 2;
            // otherwise the slots are swapped. The player's icon suffix follows their own sex
            // ("01" for Sex 1, else "02"), and the partner always gets the other suffix.
            if (GameManager.gameManager.PlayerDataPool.AttrData.Sex == 1)
            {
                string vStr = string.Empty;
                string vStr1 = string.Empty;
                if (GameManager.gameManager.PlayerDataPool.AttrData.Sex == 1)
                {
                    vStr = "01";
                    vStr1 = "02";
                }
                else
                {
                    vStr = "02";
                    vStr1 = "01";
                }
                // MenPai / 10 * 10 rounds down to a multiple of ten, so MenPai 23 with Sex 1 gives
                // "touxiang_icon_20_01". The partner's school from GetParnetMenPai is used as
                // returned. A result of -1 leaves the partner slot's sprite and name unchanged.
                TouXiang_1.spriteName = string.Format("touxiang_icon_{0}_{1}", (GameManager.gameManager.PlayerDataPool.AttrData.MenPai) / 10 * 10, vStr);
                Name_1.text = GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.RoleName;
                int vParnetSchool = GameManager.gameManager.MarryManager.GetParnetMenPai();
                if (vParnetSchool != -1)
                {
                    TouXiang_2.spriteName = string.Format("touxiang_icon_{0}_{1}", vParnetSchool, vStr1);
                    Name_2.text = GameManager.gameManager.PlayerDataPool.PartnerName;
                }
            }
            else
            {
                string vStr = string.Empty;
                string vStr1 = string.Empty;
                if (GameManager.gameManager.PlayerDataPool.AttrData.Sex == 1)
                {
                    vStr = "01";
                    vStr1 = "02";
                }
                else
                {
                    vStr = "02";
                    vStr1 = "01";
                }
                TouXiang_2.spriteName = string.Format("touxiang_icon_{0}_{1}", (GameManager.gameManager.PlayerDataPool.AttrData.MenPai) / 10 * 10, vStr);
                Name_2.text = GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.RoleName;

                int vParnetSchool = GameManager.gameManager.MarryManager.GetParnetMenPai();
                if (vParnetSchool != -1)
                {
                    TouXiang_1.spriteName = string.Format("touxiang_icon_{0}_{1}", vParnetSchool, vStr1);
                    Name_1.text = GameManager.gameManager.PlayerDataPool.PartnerName;
                }
            }
        }
        else if(nType == 2)
        {
            // Type 2 uses HunLiId instead of MyHunLiId.
            vTab = FB_MarrySceneInfoProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.HunLiId);
            if (vTab == null)
            {
                OnClickClose();
                return;
            }
            string vStr = string.Empty;
            string vStr1 = string.Empty;

            // In type 2 each newlywed's suffix comes from their own Sex, not from the player's.
            if (GameManager.gameManager.PlayerDataPool.XinRen_1.Sex == 1 )
            {
                vStr = "01";
            }
            else
            {
                vStr = "02";
            }
            if (GameManager.gameManager.PlayerDataPool.XinRen_2.Sex == 1)
            {
                vStr1 = "01";
            }
            else
            {
                vStr1 = "02";
            }

            HunLiId = GameManager.gameManager.PlayerDataPool.HunLiId;
            TouXiang_1.spriteName = string.Format("touxiang_icon_{0}_{1}", GameManager.gameManager.PlayerDataPool.XinRen_1.MenPai / 10 * 10, vStr);
            TouXiang_2.spriteName = string.Format("touxiang_icon_{0}_{1}", GameManager.gameManager.PlayerDataPool.XinRen_2.MenPai / 10 * 10, vStr1);
            Name_1.text = GameManager.gameManager.PlayerDataPool.XinRen_1.Name;
            Name_2.text = GameManager.gameManager.PlayerDataPool.XinRen_2.Name;
        }
        else
        {
            OnClickClose();
            return;
        }

        // Runs after either branch, so the sentence uses whatever names are now in the two name
        // labels.
        m_Label_1.text = StrDictionary.GetClientDictionaryString(34526, Name_1.text, Name_2.text);
        m_Label_2.text = StrDictionary.GetClientDictionaryString(34527);

        // Server milliseconds times 10000 give DateTime ticks.
        DateTime vDateTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);

        // The date is today's server month and day; StartTime is read as HHMMSS, so 193000 gives
        // 193000 / 10000 = 19 and 193000 / 100 % 100 = 30, shown as "19:30".
        m_Label_Time.text = vDateTime.Month.ToString() + StrDictionary.GetClientDictionaryString(1662041) + vDateTime.Day.ToString() + StrDictionary.GetClientDictionaryString(1662012) + (vTab.StartTime / 10000).ToString("00") + ":" + (vTab.StartTime/100 % 100).ToString("00");
    }

    public void OnClickClose()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SystemSoundType.Button_Common_Close);
        UIManager.CloseUI(UIInfo.XinHunDaJi);
    }

    public void OnClickBtn_1()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SystemSoundType.Button_Common_Close);

        // Joining is refused on the player's own ceremony, whether it was shown as type 1 or
        // HunLiId equals MyHunLiId.
        if (vType == 1 || GameManager.gameManager.PlayerDataPool.HunLiId == GameManager.gameManager.PlayerDataPool.MyHunLiId)
        {
            MessageTipManager.ShowTips(34528);
            return;
        }

        // Players below level 110 get tip 34582 and no request is sent.
        if (GameManager.gameManager.PlayerDataPool.AttrData.Level < 110)
        {
            MessageTipManager.ShowTips(34582);
            return;
        }
        

        CG_ApplyJoinHunLi_Ask vNetData = new CG_ApplyJoinHunLi_Ask();
        vNetData.HunLiId = vTab.ID;
        NetworkSystem.Instance.SendMessage(vNetData);
    }

    public void OnClickBtn_2()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SystemSoundType.Button_Common_Close);

        DateTime vDateTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        // Current time is packed as HHMMSS to match the table, so 19:45:10 becomes 194510. Both
        // bounds are exclusive, and a window that crosses midnight never matches.
        if (vTab.StartTime < vDateTime.Hour * 10000 + vDateTime.Minute * 100 + vDateTime.Second && vTab.EndTime > vDateTime.Hour * 10000 + vDateTime.Minute * 100 + vDateTime.Second)
        {
            // While the running scene id is 116, tip 34568 is shown and no scene change is
            // requested.
            if (GameManager.gameManager.RunningScene == 116)
            {
                MessageTipManager.ShowTips(34568);
                return;
            }

            CG_ChangeMarryScene_Ask vNetData = new CG_ChangeMarryScene_Ask();
            // Sends the id stored by InitPanel rather than vTab.ID.
            vNetData.HunLiId = this.HunLiId;
            NetworkSystem.Instance.SendMessage(vNetData);
        }
        else
        {
            MessageTipManager.ShowTips(34531);
        }
    }
}
