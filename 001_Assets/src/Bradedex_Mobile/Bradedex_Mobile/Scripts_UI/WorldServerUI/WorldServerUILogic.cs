/*
 * Fills a world-server ranking panel from the player data pool's world server list. The player's
 * own server goes into a separate highlighted row, and the other servers go into child rows under
 * a root object. Awake wires references and buttons, creates the id list, then builds the rows.
 * The sorted id list is shared with GetServerIcon, which maps a server id to an icon name. The
 * player's server also supplies the next-match time text, and the two buttons either request
 * boss-scene entry after level and scene checks or ask to go back.
 */
using Games.GlobeDefine;
using Shark;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class WorldServerUILogic : ComponentBase
{
    private OtherWorldItem m_MyRankItem;
    private OtherWorldItem m_MyNoRankItem;
    GameObject m_WorldServerRoot;
    UILabel m_NextMatchTime;

    /// <summary>
    /// Icon names are indexed either by a server's position in the sorted id list or, for ids not
    /// in it, by the id itself, so valid indices run from 0 to 8.
    /// </summary>
    string[] m_ServerIcons = new string[]{
        "WorldServer_00",
        "WorldServer_01",
        "WorldServer_02",
        "WorldServer_03",
        "WorldServer_04",
        "WorldServer_05",
        "WorldServer_06",
        "WorldServer_07",
        "WorldServer_08"
    };

    /// <summary>
    /// World ids of every listed server, including the player's own, sorted ascending;
    /// GetServerIcon reads it to pick icons.
    /// </summary>
    List<int> m_ServerIdList;

    /// <summary>
    /// Relies on attribute-list order: four game objects (own ranked row, own unranked row,
    /// server-row root, time label) and two buttons (boss entry, go back). It also makes sure every
    /// child of the root carries an OtherWorldItem before any data arrives.
    /// </summary>
    public void InitIspector()
    {
        List<GameObject> gos = GetAttrList().m_lstGameObj;
        List<UIButton> buts = GetAttrList().m_lstUIButton;
        m_MyRankItem = CheckAndAddComp<OtherWorldItem>(gos[0]);
        m_MyNoRankItem = CheckAndAddComp<OtherWorldItem>(gos[1]);
        m_WorldServerRoot = gos[2];
        m_NextMatchTime = gos[3].GetComponent<UILabel>();
        buts[0].onClick.Add(new EventDelegate(DaoBtnOnClick));
        buts[1].onClick.Add(new EventDelegate(GoBackBtnOnClick));

        for (int i = 0; i < m_WorldServerRoot.transform.childCount; i++)
        {
            CheckAndAddComp<OtherWorldItem>(m_WorldServerRoot.transform.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// Order matters: InitWorldServerList reads the references set by InitIspector and appends to
    /// m_ServerIdList, so both must come first.
    /// </summary>
    public override void Awake()
    {
        InitIspector();
        m_ServerIdList = new List<int>();
        InitWorldServerList();
    }

    public override void OnDestroy()
    {
        m_MyRankItem = null;
        m_MyNoRankItem = null;
        m_WorldServerRoot = null;
        m_NextMatchTime = null;
        m_ServerIdList.Clear();
    }

    private  void InitWorldServerList()
    {
        List<WorldServerInfo> vList = new List<WorldServerInfo>();
        // The data is copied into a new list because CheckMySelf removes the player's own entry
        // from it.
        vList.AddRange(GameManager.gameManager.PlayerDataPool.OtherWorldData.WorldServerList.ToArray());
        if (vList.Count == 0)
        {
            //服务器空数据显示
            InitNullData();
            LogModule.ErrorLog("數據有問題");
            return;
        }
        for (int i = 0; i < vList.Count; i++)
        {
            m_ServerIdList.Add(vList[i].WorldId);
        }
        // The ids are collected before CheckMySelf runs, so the player's server keeps its place in
        // the icon order. Example: ids 7, 3, 5 sort to 3, 5, 7, giving icon indices 0, 1, 2.
        m_ServerIdList.Sort((left, right) => { return left - right; });

        CheckMySelf(vList);

        for (int i = 0; i < m_WorldServerRoot.transform.childCount; i++)
        {
            OtherWorldItem vItem =  CheckAndAddComp<OtherWorldItem>(m_WorldServerRoot.transform.GetChild(i).gameObject);
            // vList now lacks the player's server, so rows beyond its count get no data and fall
            // back to the icon for i+1.
            if (i < vList.Count)
            {
                vItem.IniteItem(vList[i], GetServerIcon(vList[i].WorldId));
            }
            else
            {
                vItem.IniteItem(null, GetServerIcon(i+1));
            }
        }
    }

    private void InitNullData()
    {
        for (int i = 0; i < m_WorldServerRoot.transform.childCount; i++)
        {
            OtherWorldItem vItem = CheckAndAddComp<OtherWorldItem>(m_WorldServerRoot.transform.GetChild(i).gameObject);
            vItem.IniteItem(null, m_ServerIcons[i]);
        }
        // With no data, both own-server rows use the last icon.
        m_MyRankItem.IniteItem(null, m_ServerIcons[8]);
        m_MyNoRankItem.IniteItem(null, m_ServerIcons[8]);
    }

    /// <summary>
    /// Example with sorted ids 3, 5, 7: id 5 returns the icon at index 1, while id 2 is absent and
    /// returns the icon at index 2 directly.
    /// </summary>
    private  string GetServerIcon(int nId)
    {
        if (m_ServerIdList.Contains(nId))
        {
            for (int i = 0; i < m_ServerIdList.Count; i++)
            {
                if (m_ServerIdList[i] == nId)
                {
                   return   m_ServerIcons[i];
                }
            }
        }
        else
        {
            return m_ServerIcons[nId];
        }
        return string.Empty;
    }

    private  void CheckMySelf(List<WorldServerInfo> vList)
    {
        // If no server's internal IP matches the configured one, index 0 stays and the first entry
        // is treated as the player's own.
        int nIndex = 0;
        for (int i = 0; i < vList.Count; i++)
        {
            if (vList[i].InternalIp == GameManager.gameManager.ServerCfg.InternalServerIp)
            {
                nIndex = i;
                break;
            }
        }

        var MyWorldServer = vList[nIndex];
        vList.RemoveAt(nIndex);
        // RankNum below 3 shows the ranked row, otherwise the unranked row, so only one of the two
        // is active.
        if (MyWorldServer.RankNum < 3)
        {
            m_MyRankItem.gameObject.SetActive(true);
            m_MyNoRankItem.gameObject.SetActive(false);
            m_MyRankItem.IniteItem(MyWorldServer, GetServerIcon(MyWorldServer.WorldId));
        }
        else
        {
            m_MyRankItem.gameObject.SetActive(false);
            m_MyNoRankItem.gameObject.SetActive(true);
            m_MyNoRankItem.IniteItem(MyWorldServer, GetServerIcon(MyWorldServer.WorldId));
        }
       
        if (MyWorldServer.NextMatchTime>0)
        {
            // NextMatchTime packs day, hour, minute and second as decimal digit pairs. Example:
            // 3142530 gives day 3, time 14, fen 25, miao 30, each padded to two digits.
            int day = MyWorldServer.NextMatchTime / 1000000;
            int time = MyWorldServer.NextMatchTime % 1000000 / 10000;
            int fen = MyWorldServer.NextMatchTime % 10000 / 100;
            int miao = MyWorldServer.NextMatchTime % 100;
            StringBuilder str = MyStrBuilder.Get();
            if (day < 10)
            {
                str.Append("0");
            }
            str.Append(day);
            str.Append(StrDictionary.GetClientDictionaryString(1662041));
            if (time < 10)
            {
                str.Append("0");
            }
            str.Append(time);

            str.Append(StrDictionary.GetClientDictionaryString(1663083));
            if (fen < 10)
            {
                str.Append("0");
            }
            str.Append(fen);

            if (miao < 10)
            {
                str.Append("0");
            }
            str.Append(miao);
            // The string is taken before the builder is passed back to Recycle.
            string vStr = str.ToString();
            MyStrBuilder.Recycle(str);
            m_NextMatchTime.text = vStr;
        }
        else
        {
            LogModule.ErrorLog("這種情況就是配錯了");
        }
    }

    public void DaoBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)Games.GlobeDefine.GameDefine_Globe.Audio_ID.AudioID_Button);
        CEventManager.Instance.FireEvent(EEventType.Event_FinishProgressBar); //结束进度条
        // The checks run in order, and each failure shows a tip and stops: level, being in another
        // world, a missing entry 899, then the current scene.
        if (GameManager.gameManager.PlayerDataPool.AttrData.Level < 351)
        {
            MessageTipManager.ShowTips((int)StrDictTable.E_StrId.ENTER_NEED_LEVEL);
            return;
        }
        if (Utils.IsInOtherWorld())
        {
            if (GameManager.gameManager.RunningScene == 999)
            {
                MessageTipManager.ShowTips((int)StrDictTable.E_StrId.OUT_CROSS_WORLD_NO);
                return;
            }
            MessageTipManager.ShowTips((int)StrDictTable.E_StrId.CAN_NOT_THIS_SCENE);
            return; //檢查地圖
        }
        var vData = FB_WorldBossProvider.Instance.GetDataById(899);
        if (vData == null)
        {
            return;
        }
        int sceneId = GameManager.gameManager.PlayerDataPool.CurSceneClassId; //檢查地圖
        // This applies only when the player is outside that entry's scene or inside an instance of
        // it; then a scene class of Type 2 blocks entry.
        if (vData.SceneID != sceneId || (sceneId == vData.SceneID && GameManager.gameManager.PlayerDataPool.CurSceneInstId > 0))//檢查地圖
        {
            if (FB_SceneClassProvider.Instance.GetDataById(sceneId).Type == 2)//檢查地圖
            {
                MessageTipManager.ShowTips(10204);
                return;
            }
        }

        CG_GoToWanMoDao vPacket = new CG_GoToWanMoDao();
        vPacket.Type = 0;
        vPacket.BossId = 899;
        NetworkSystem.Instance.SendMessage(vPacket);
    }

    /// <summary>
    /// Sends the same entry request as DaoBtnOnClick after asking to quit the team, skipping its
    /// level and scene checks.
    /// </summary>
    public void LeaveTeamAndGoCopyScene()
    {
        GameManager.gameManager.TeamManager.RequestQuitTeam(Singleton<ObjManager>.Instance.MainPlayer.GUID);//离队通知
        CG_GoToWanMoDao vPacket = new CG_GoToWanMoDao();
        vPacket.Type = 0;
        vPacket.BossId = 899;
        NetworkSystem.Instance.SendMessage(vPacket);
    }

    public void GoBackBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)Games.GlobeDefine.GameDefine_Globe.Audio_ID.AudioID_Button);
        // The request is sent only when Utils.CanGoBack allows it; otherwise the click only plays
        // the sound.
        if (Utils.CanGoBack())
        {
            CG_OptOnCSEnd pak = new CG_OptOnCSEnd();
            NetworkSystem.Instance.SendMessage(pak);
        }
    }

    public void ServerBtnOnClick(GameObject vObj) {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)Games.GlobeDefine.GameDefine_Globe.Audio_ID.AudioID_Button);
    }
}
