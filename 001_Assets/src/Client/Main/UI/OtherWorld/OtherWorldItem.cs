/*
 * Drives one slot in a grid of game servers. Awake binds the slot's widgets by fixed
 * attribute-list indices and hooks the slot's button. IniteItem fills the slot from a
 * WorldServerInfo or grays it out through SetNullData when there is none. Ranks 0 to 2 get a rank
 * sprite and a matching background, and the client's own server is marked by comparing internal
 * IPs. A click places an anchor at the icon's inner edge in UI-root space and opens TipWorldServer
 * with that position, a side flag and the slot's data.
 */
using UnityEngine;
using Shark;

/// <summary>
/// 服务器Item的逻辑脚本
/// </summary>
public class OtherWorldItem : ComponentBase
{
    //精灵对象（服务器类别Icon）
    public GrayUISprite m_ServerIcon;
    //排名图标标记
    public GameObject m_RankNum;
    //服务器名Label
    public UILabel m_ServerName;
    //服务器状态根节点
    public GameObject m_ServerStateRoot;
    //入侵图标
    public GameObject m_RuQinObj;
    //其他状态Label
    public UILabel m_OtherState;
    //背景图标
    public UISprite m_BgIcon;
    //排名图标名
    private string[] m_RanIcons = new string[3]
    {
        "WorldServer_17",
        "WorldServer_18",
        "WorldServer_19"
    };
 
    /// <summary>
    /// Indices 0 to 2 are the backgrounds for ranks 0 to 2, and index 3 serves every other rank and
    /// empty slots.
    /// </summary>
    private string[] m_BgIcons = new string[4]
    {
        "WorldServer_10",
        "WorldServer_11",
        "WorldServer_12",
        "WorldServer_13"
    };

    //数据
    private WorldServerInfo m_Data;


    #region 初始化代码
    /// <summary>
    /// 绑定控件
    /// </summary>
    public override void Awake()
    {
        AttributeList attrList = GetAttrList();

        m_ServerIcon = attrList.m_lstGameObj[0].GetComponent<GrayUISprite>();
        m_RankNum = attrList.m_lstGameObj[1];
        m_ServerName = attrList.m_lstGameObj[2].GetComponent<UILabel>();
        m_ServerStateRoot = attrList.m_lstGameObj[3];
        m_RuQinObj = attrList.m_lstGameObj[4];
        m_OtherState = attrList.m_lstGameObj[5].GetComponent<UILabel>();
        m_BgIcon = attrList.m_lstGameObj[6].GetComponent<UISprite>();
        
        attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(ItemBtnOnClick));
    }

    /// <summary>
    /// 回收方法
    /// </summary>
    public override void OnDestroy()
    {
        // 清理空间
        m_ServerIcon = null;
        m_RankNum = null;
        m_ServerName = null;
        m_ServerStateRoot = null;
        m_RuQinObj = null;
        m_OtherState = null;
        m_BgIcon = null;

        m_Data = null;
    }
    #endregion
    
    /// <summary>
    /// 初始化物品面板逻辑
    /// </summary>
    /// <param name="vInfo">服务器数据</param>
    /// <param name="strIcon">服务器类别图标</param>
    public void IniteItem(WorldServerInfo vInfo, string strIcon)
    {
        // The category icon is set before the null check, so an empty slot still shows it, grayed
        // by SetNullData.
        m_ServerIcon.spriteName = strIcon;
        // 设置数据
        if (vInfo == null)
        {
            SetNullData();
            return;
        }
        m_Data = vInfo;

        m_ServerIcon.SetNormal();

        m_ServerName.text = m_Data.ServerName;

        //防止上一个Item显示错误
        m_ServerStateRoot.SetActive(false);

        // RankNum is zero-based and must not be negative. Rank 1 gets "WorldServer_18" and
        // "WorldServer_11", while rank 5 hides the rank marker and uses "WorldServer_13".
        if (vInfo.RankNum < 3)
        {
            m_RankNum.SetActive(true);

            m_RankNum.GetComponent<UISprite>().spriteName = m_RanIcons[vInfo.RankNum];

            m_BgIcon.spriteName = m_BgIcons[vInfo.RankNum];
        }
        else
        {
            m_RankNum.SetActive(false);
            m_BgIcon.spriteName = m_BgIcons[3];
        }
        m_ServerStateRoot.SetActive(true);

        //隐藏状态Icon
        m_RuQinObj.SetActive(false);
        // This method always hides the invasion marker. The other-state label appears only for the
        // server whose internal IP matches the client's configured one.
        m_OtherState.gameObject.SetActive(false);

        //如果是当前的服务器，需要显示当前服务器标识
        if (vInfo.InternalIp == GameManager.gameManager.ServerCfg.InternalServerIp)
        {
            m_OtherState.gameObject.SetActive(true);
            m_OtherState.text =
                StrDictionary.GetClientDictionaryString(1662470);
        }
    }


    /// <summary>
    /// 刷新Item
    /// </summary>
    public void SetNullData()
    {
        // With m_Data null, ItemBtnOnClick ignores clicks on this slot.
        m_Data = null;

        m_ServerIcon.SetGray();
        m_ServerName.text= string.Empty;
        m_RankNum.SetActive(false);
        m_ServerStateRoot.SetActive(false);
        m_BgIcon.spriteName = m_BgIcons[3];
    }
    public void ItemBtnOnClick()
    {
        // The click sound plays even when the click is then ignored.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        //没有被激活，不允点击
        if (!gameObject.activeSelf)
            return;

        // 没有数据返回
        if (m_Data == null)
            return;

        // 计算出相对屏幕中心点位置
        bool bIsRight = false;
        float fSizeX = m_ServerIcon.width * m_ServerIcon.transform.localScale.x;
        float fSizeY = m_ServerIcon.height * m_ServerIcon.transform.localScale.y;
        // The icon's position is expressed in the first UIRoot's local space, where x > 0 means
        // right of centre. The anchor moves half the scaled icon width toward the centre and up by
        // half the scaled height, and bIsRight is true when the icon sits left of centre. For
        // example, with width 100 and scale 1, x = 200 becomes 150 and bIsRight is false.
        Vector3 vPos = UIRoot.list[0].transform.InverseTransformPoint(m_ServerIcon.transform.position);
        if (vPos.x > 0)
        {
            vPos.x -= fSizeX / 2;
            bIsRight = false;
        }
        else
        {
            vPos.x += fSizeX / 2;
            bIsRight = true;
        }
        vPos.y += fSizeY / 2;

        // 打开提示界面
        UIManager.ShowUI(UIInfo.TipWorldServer, (bool bSucc, object[] vParam) =>
        {
            // The callback captures vPos and bIsRight, but reads m_Data only when it runs.
            GameObject tipObj = UIManager.GetUIByUIInfo(UIInfo.TipWorldServer);
            if (tipObj != null)
            {
                TipWorldServer comp = CheckAndAddComp<TipWorldServer>(tipObj);
                if (comp != null)
                {
                    comp.InitPanel(vPos, bIsRight, m_Data);
                }
            }
        });
    }
}
