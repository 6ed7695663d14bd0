/*
 * Fills one row of a ranking list from a player record and, when the row is clicked, sends a
 * network request carrying that player's guid. Awake binds the row's labels, sprites, backgrounds
 * and click button from the attribute list by fixed index, so InitItem must run after Awake.
 * InitItem can be called again to reuse the row for another record.
 */
using System.Collections.Generic;
using System.Text;
using Shark;
using UnityEngine;

public class ZhanJiaRankItem : ComponentBase
{
    private UILabel m_RankNum;
    private UISprite m_RankIcon;
    private UILabel m_VIPNum;
    private UILabel m_NameLabel;
    private UILabel m_MenpaiLabel;
    private UISprite m_MenpaiIcon;
    private UILabel m_ServerName;
    private UILabel m_CombatPowerNum;
    private UILabel m_TowerLabel;
    private UISprite m_JingJieIcon;
    private List<GameObject> m_Bgs;
    private UISprite m_DaWanKaIcon;

    private SMDZhanJiaPlayerData m_Data;
    private string[] m_NumIcons;

    public override void Awake()
    {
        InitInspector();
    }

    public override void OnDestroy()
    {
    }

    void InitInspector()
    {
        m_NumIcons = new string[] { "paiming_01", "paiming_02", "paiming_03"};
        AttributeList attrList = GetAttrList();
        // The widgets are fetched by position, so these indices must match the order of entries in
        // the attribute list or the wrong widgets get filled.
        m_RankNum = attrList.m_lstLabel[0];
        m_RankIcon = attrList.m_lstSprite[0];
        m_VIPNum = attrList.m_lstLabel[1];
        m_NameLabel = attrList.m_lstLabel[2];
        m_MenpaiLabel = attrList.m_lstLabel[3];
        m_MenpaiIcon = attrList.m_lstSprite[1];
        m_JingJieIcon = attrList.m_lstSprite[2];
        m_DaWanKaIcon = attrList.m_lstSprite[3];
        m_ServerName = attrList.m_lstLabel[4];
        m_CombatPowerNum = attrList.m_lstLabel[5];
        m_TowerLabel = attrList.m_lstLabel[6];
        // Three backgrounds, indexed by zero-based rank, so only the top three rows can show one.
        m_Bgs = new List<GameObject>();
        m_Bgs.Add(attrList.m_lstGameObj[0]);
        m_Bgs.Add(attrList.m_lstGameObj[1]);
        m_Bgs.Add(attrList.m_lstGameObj[2]);

        attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(ItemBtnOnClick));
    }

    /// <summary>
    /// nIndex is the zero-based rank and bMin suppresses the top-three decoration.
    /// </summary>
    public void InitItem(SMDZhanJiaPlayerData vData,int nIndex,bool bMin=false)
    {
        m_Data = vData;
        // Ranks below 1000 display as nIndex + 1, e.g. 0 shows "1". From 1000 on, a mission record
        // value above 101000 gives "1000+", otherwise a dictionary string.
        if (nIndex < 1000)
        {
            m_RankNum.text = (nIndex + 1).ToString();
        }
        else
        {
            if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionRankRecord) > 101000)
            {
                m_RankNum.text = "1000+";
            }
            else
            {
                m_RankNum.text = StrDictionary.GetClientDictionaryString(1669185);
            }
        }
        
        // For nIndex 0 to 2 the icon name becomes "paiming_0" plus nIndex + 1, e.g. 2 gives
        // "paiming_03", and only m_Bgs[nIndex] stays active; other rows hide the icon and every
        // background, so a reused row drops earlier decoration.
        if (nIndex <= 2 && !bMin)
        {
            m_RankIcon.gameObject.SetActive(true);
            StringBuilder builder = MyStrBuilder.Get();
            builder.Append("paiming_0");
            builder.Append(nIndex + 1);
            var spriteName = builder.ToString();
            MyStrBuilder.Recycle(builder);
            m_RankIcon.spriteName = spriteName;

            for (int i = 0; i < m_Bgs.Count; i++ )
            {
                if (i == nIndex)
                {
                    m_Bgs[i].SetActive(true);
                }
                else
                {
                    m_Bgs[i].SetActive(false);
                }
            }
        }
        else
        {
            m_RankIcon.gameObject.SetActive(false);
            for (int i = 0; i < m_Bgs.Count; i++)
            {
                m_Bgs[i].SetActive(false);
            }
        }


        // VIP level 3 shows "V3"; zero or less clears the label.
        if (vData.VipLvl > 0)
        {
            StringBuilder builder = MyStrBuilder.Get();
            builder.Append("V");
            builder.Append(vData.VipLvl);
            string vipName = builder.ToString();
            MyStrBuilder.Recycle(builder);
            m_VIPNum.text = vipName;
        }
        else
        {
            m_VIPNum.text = string.Empty;
        }

       

        m_NameLabel.text = vData.char_name;
        FB_ChangeJobBase jobInfo = FB_ChangeJobBaseProvider.Instance.GetDataById(vData.ChangeJobId);
        // With no job entry, the sect label and icon keep whatever the row showed before.
        if (jobInfo != null)
        {
            m_MenpaiLabel.text = jobInfo.MenPaiName;
            StringBuilder builder = MyStrBuilder.Get();
            builder.Append("role_0");
            // Integer division picks the icon, e.g. ChangeJobId 23 gives "role_02".
            builder.Append(vData.ChangeJobId / 10);
            var spriteName = builder.ToString();
            MyStrBuilder.Recycle(builder);
            m_MenpaiIcon.spriteName = spriteName;
        }

        m_ServerName.text = vData.World;
        m_CombatPowerNum.text = Utils.GetCombatString(vData.FightPower);
        m_JingJieIcon.spriteName = UITool.GetJingJieSprite(vData.WingId);

        GameManager.gameManager.PlayerDataPool.QQGameData.SetDaWanKaIcon(m_DaWanKaIcon,vData.QQData);
        // Only the last three digits of the tower level are shown, e.g. 2015 gives 15.
        m_TowerLabel.text = StrDictionary.GetClientDictionaryString(1160067, vData.TowerLevel % 1000);
    }

    public void ItemBtnOnClick()
    {
        // Before InitItem has run, m_Data is null and a click sends nothing.
        if (m_Data != null)
        {
            CG_ZhanJiaLadderData data = new CG_ZhanJiaLadderData();
            data.TargetGuid = m_Data.charguid;
            NetworkSystem.Instance.SendMessage(data);
        }
    }
}
