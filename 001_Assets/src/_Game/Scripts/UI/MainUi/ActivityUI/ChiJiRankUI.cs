/*
 * Builds the ChiJi ranking list from PlayerDataPool.ChiJiPlayerList and shows the main player's
 * position. Awake takes the rank panel, grid and close sprite from the attribute list, makes an
 * empty node to hold row objects, wires the close click and fills the list once. UpdateRankPanel
 * walks the list twice, first adding a row for each player not marked dead and then one for each
 * dead player. Living players are therefore added ahead of dead ones, while every row keeps the
 * rank given by its list position. The grid is repositioned once, after both passes.
 */
using System.Collections.Generic;
using UnityEngine;


public class ChiJiRankUI : ComponentBase
{
    /// <summary>
    /// Holds the PlayerObj row template and the MyRank label, which UpdateRankPanel looks up by
    /// path.
    /// </summary>
    public GameObject m_RankPanel;
    private UIGrid m_RankGrid;

    /// <summary>
    /// Parent node passed with the grid to NGUITools.HideChildren and NGUITools.GetChild; it is
    /// created under this object only when it is not already set.
    /// </summary>
    private GameObject itemRoot01;      //Prefab所属父节点
    private GameObject CloseSprite;
    /// <summary>
    /// 初始化界面
    /// </summary>
    public override void Awake()
    {
        AttributeList attr_tList = GetAttrList();
        List<GameObject> objs = attr_tList.m_lstGameObj;
        m_RankPanel = objs[0];
        m_RankGrid = objs[1].GetComponent<UIGrid>();
        CloseSprite = objs[2];
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        UIEventListener.Get(CloseSprite).onClick = OnClickCloseRankUI;

        UpdateRankPanel();
    }

    private void UpdateRankPanel()
    {
        // Called before any row is fetched, with the same grid and node that GetChild uses below.
        NGUITools.HideChildren(m_RankGrid, itemRoot01);       

        // Stays 0 when the main player's GUID is not in the list, and the MyRank label then shows
        // 0.
        int myRank = 0;
        //处理排名刷新问题
        for (int i = 0; i < GameManager.gameManager.PlayerDataPool.ChiJiPlayerList.Count; i++)
        {
            // myRank is the list index plus one, so list order is taken as the ranking; the second
            // pass repeats this match with the same result.
            if(GameManager.gameManager.PlayerDataPool.ChiJiPlayerList[i].PlayerGuid == Singleton<ObjManager>.Instance.MainPlayer.GUID)
            {
                myRank = i + 1;
            }
            if (!GameManager.gameManager.PlayerDataPool.ChiJiPlayerList[i].IsDie)
            {
                // Each row is fetched with the PlayerObj child of m_RankPanel as the template and
                // made active before it is filled.
                var playerObj = NGUITools.GetChild(m_RankGrid.gameObject, itemRoot01, m_RankPanel.transform.Find("PlayerObj").gameObject);
                playerObj.SetActive(true);
                // Indexes 0 to 2 show a medal sprite instead of a number, each with its own
                // background; index 0 pairs paiming_01 with bg4, and so on through index 2.
                if (i < 3)
                {
                    playerObj.transform.Find("Rank/sprite").gameObject.SetActive(true);
                    playerObj.transform.Find("Rank/label").gameObject.SetActive(false);
                    if (i == 0)
                    {
                        playerObj.transform.Find("Rank/sprite").GetComponent<UISprite>().spriteName = "paiming_01";
                        playerObj.transform.Find("Bg").GetComponent<UISprite>().spriteName = "bg4";
                    }
                    else if (i == 1)
                    {
                        playerObj.transform.Find("Rank/sprite").GetComponent<UISprite>().spriteName = "paiming_02";
                        playerObj.transform.Find("Bg").GetComponent<UISprite>().spriteName = "bg5";
                    }
                    else
                    {
                        playerObj.transform.Find("Rank/sprite").GetComponent<UISprite>().spriteName = "paiming_03";
                        playerObj.transform.Find("Bg").GetComponent<UISprite>().spriteName = "bg6";
                    }
                }
                else
                {
                    playerObj.transform.Find("Rank/sprite").gameObject.SetActive(false);
                    playerObj.transform.Find("Rank/label").gameObject.SetActive(true);
                    // Later rows show the number and alternate backgrounds by index parity: index
                    // 4 (rank 5) gets bg1 and index 5 (rank 6) gets bg2.
                    if (i % 2 == 0)
                    {
                        playerObj.transform.Find("Rank/label").GetComponent<UILabel>().text = (i + 1).ToString();
                        playerObj.transform.Find("Bg").GetComponent<UISprite>().spriteName = "bg1";
                    }
                    else
                    {
                        playerObj.transform.Find("Rank/label").GetComponent<UILabel>().text = (i + 1).ToString();
                        playerObj.transform.Find("Bg").GetComponent<UISprite>().spriteName = "bg2";
                    }
                }
                // WorldName is shown as its ToString text.
                string worldid = GameManager.gameManager.PlayerDataPool.ChiJiPlayerList[i].WorldName.ToString();
                playerObj.transform.Find("Name").GetComponent<UILabel>().text = GameManager.gameManager.PlayerDataPool.ChiJiPlayerList[i].PlayerName;
                playerObj.transform.Find("CombatPower").GetComponent<UILabel>().text = GameManager.gameManager.PlayerDataPool.ChiJiPlayerList[i].CombatPower.ToString();
                playerObj.transform.Find("KillNum").GetComponent<UILabel>().text = GameManager.gameManager.PlayerDataPool.ChiJiPlayerList[i].KillNum.ToString();
                playerObj.transform.Find("WorldName").GetComponent<UILabel>().text = worldid;
                // Stage text is chosen in the order dead, then IsRuMo, then the remaining case, so
                // a player who is both dead and IsRuMo gets the dead text.
                if (GameManager.gameManager.PlayerDataPool.ChiJiPlayerList[i].IsDie)
                {
                    playerObj.transform.Find("Stage").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1663201);
                }
                else if (GameManager.gameManager.PlayerDataPool.ChiJiPlayerList[i].IsRuMo)
                {
                    playerObj.transform.Find("Stage").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1663199);
                }
                else
                {
                    playerObj.transform.Find("Stage").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1663200);
                }
            }
           
        }

        // The second pass adds the dead players with the same row layout. Their rank still comes
        // from the list index, so a dead player at index 1 gets the second medal even though its
        // row is added after every living player.
        for (int i = 0; i < GameManager.gameManager.PlayerDataPool.ChiJiPlayerList.Count; i++)
        {
            if (GameManager.gameManager.PlayerDataPool.ChiJiPlayerList[i].PlayerGuid == Singleton<ObjManager>.Instance.MainPlayer.GUID)
            {
                myRank = i + 1;
            }
            if (GameManager.gameManager.PlayerDataPool.ChiJiPlayerList[i].IsDie)
            {
                var playerObj = NGUITools.GetChild(m_RankGrid.gameObject, itemRoot01, m_RankPanel.transform.Find("PlayerObj").gameObject);
                playerObj.SetActive(true);
                if (i < 3)
                {
                    playerObj.transform.Find("Rank/sprite").gameObject.SetActive(true);
                    playerObj.transform.Find("Rank/label").gameObject.SetActive(false);
                    if (i == 0)
                    {
                        playerObj.transform.Find("Rank/sprite").GetComponent<UISprite>().spriteName = "paiming_01";
                        playerObj.transform.Find("Bg").GetComponent<UISprite>().spriteName = "bg4";
                    }
                    else if (i == 1)
                    {
                        playerObj.transform.Find("Rank/sprite").GetComponent<UISprite>().spriteName = "paiming_02";
                        playerObj.transform.Find("Bg").GetComponent<UISprite>().spriteName = "bg5";
                    }
                    else
                    {
                        playerObj.transform.Find("Rank/sprite").GetComponent<UISprite>().spriteName = "paiming_03";
                        playerObj.transform.Find("Bg").GetComponent<UISprite>().spriteName = "bg6";
                    }
                }
                else
                {
                    playerObj.transform.Find("Rank/sprite").gameObject.SetActive(false);
                    playerObj.transform.Find("Rank/label").gameObject.SetActive(true);
                    if (i % 2 == 0)
                    {
                        playerObj.transform.Find("Rank/label").GetComponent<UILabel>().text = (i + 1).ToString();
                        playerObj.transform.Find("Bg").GetComponent<UISprite>().spriteName = "bg1";
                    }
                    else
                    {
                        playerObj.transform.Find("Rank/label").GetComponent<UILabel>().text = (i + 1).ToString();
                        playerObj.transform.Find("Bg").GetComponent<UISprite>().spriteName = "bg2";
                    }
                }
                string worldid = GameManager.gameManager.PlayerDataPool.ChiJiPlayerList[i].WorldName.ToString();
                playerObj.transform.Find("Name").GetComponent<UILabel>().text = GameManager.gameManager.PlayerDataPool.ChiJiPlayerList[i].PlayerName;
                playerObj.transform.Find("CombatPower").GetComponent<UILabel>().text = GameManager.gameManager.PlayerDataPool.ChiJiPlayerList[i].CombatPower.ToString();
                playerObj.transform.Find("KillNum").GetComponent<UILabel>().text = GameManager.gameManager.PlayerDataPool.ChiJiPlayerList[i].KillNum.ToString();
                playerObj.transform.Find("WorldName").GetComponent<UILabel>().text = worldid;
                if (GameManager.gameManager.PlayerDataPool.ChiJiPlayerList[i].IsDie)
                {
                    playerObj.transform.Find("Stage").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1663201);
                }
                else if (GameManager.gameManager.PlayerDataPool.ChiJiPlayerList[i].IsRuMo)
                {
                    playerObj.transform.Find("Stage").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1663199);
                }
                else
                {
                    playerObj.transform.Find("Stage").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1663200);
                }
            }
        }
        // Reposition runs once after both passes, so the grid lays out every fetched row together.
        m_RankGrid.Reposition();
        // The MyRank label is found by path under m_RankPanel and receives the index-based rank.
        m_RankPanel.transform.Find("MyRank/Label").GetComponent<UILabel>().text = myRank.ToString();
    }
    public void OnClickCloseRankUI(GameObject m_Go)
    {
        // Closes this view through UIManager by its UI id; the clicked object is not used.
        UIManager.CloseUI(450);
    }
}
