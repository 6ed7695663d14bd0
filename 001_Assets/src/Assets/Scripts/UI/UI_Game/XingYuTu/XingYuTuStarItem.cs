/*
 * Draws one star on the star map and opens the star info panel when clicked. SetUI looks up the
 * star's config row and server data, derives a capped score percentage and picks which reward box
 * to show. It then switches between the default-centre look and the normal icon look. Clicking the
 * icon opens UI 633 and fires Event_SetXingYuTuStarInfo with the stored star id, which
 * XingYuTuStarInfoPanel handles in its SetUI.
 */
using DG.Tweening;
using Games.GlobeDefine;
using Shark;
using System;
using UnityEngine;

public class XingYuTuStarItem : ComponentBase
{
    /// <summary>
    /// 默認配置表中星域IsDefaultCenterStar=true
    /// 所以IsDefaultCenterStar作爲標示符
    /// （開啓擺脫該表限制，如果加入其他帶有約定功能的IsDefaultCenterStar=true,擴展列IsDefaultCenterStar配置爲false）
    /// </summary>
    public bool IsDefaultCenterStar = true;

    private UISprite m_Icon;
    private UISprite m_Quality;
    private UILabel m_StarName;
    private UILabel m_Combatplan;
    private UnityEngine.GameObject m_Box1;
    private UnityEngine.GameObject m_Box2;
    private UnityEngine.GameObject m_CenterDefaultObj;
    private UnityEngine.GameObject m_DaoTweenObj;
    /// <summary>
    /// Stored by SetUI; nothing in this class reads it.
    /// </summary>
    public bool IsOccupy = false;
    private int m_StarId;


    /// <summary>
    /// 初始化
    /// </summary>
    public override void Awake()
    {
        {
            InitVariables();
            OnEnable();
        }
    }

    /// <summary>
    /// 初始化变量
    /// </summary>
    private void InitVariables()
    {
        AttributeList attrList = GetAttrList();
        m_Icon = attrList.m_lstSprite[0];
        m_Quality = attrList.m_lstSprite[1];

        m_StarName = attrList.m_lstLabel[0];
        m_Combatplan = attrList.m_lstLabel[1];

        m_Box1 = attrList.m_lstGameObj[0];
        m_Box2 = attrList.m_lstGameObj[1];
        m_CenterDefaultObj = attrList.m_lstGameObj[2];
        m_DaoTweenObj = attrList.m_lstGameObj[3];

        attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(IconBtnOnClick));
        attrList.m_lstUIButton[1].onClick.Add(new EventDelegate(CenterDefaultBtnOnClick));
    }

    /// <summary>
    /// 點擊星球按鈕
    /// </summary>
    private void IconBtnOnClick()
    {
        // Blocked while the player's current scene passes Utils.IsInShenYu; tip 99244 shows
        // instead.
        if (Utils.IsInShenYu(GameManager.gameManager.PlayerDataPool.CurSceneClassId))
        {
            MessageTipManager.ShowTips(99244);
            return;
        }
        // The event is fired inside the ShowUI callback rather than before the call, so it comes
        // after the panel is shown.
        UIManager.ShowUI(633, (bSync, vParam) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_SetXingYuTuStarInfo, m_StarId);
        });
    }

    private void CenterDefaultBtnOnClick()
    {
        MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(1662821));
    }

    public void SetUI(bool _IsOccupy, bool isDefaultCenterStar, int starId)
    {
        // Once an item has been set as non-default, a later call asking for the default-centre
        // look returns early and changes nothing. Every other combination continues.
        if (!IsDefaultCenterStar & isDefaultCenterStar) { return; }
        m_StarId = starId;
        IsOccupy = _IsOccupy;
        IsDefaultCenterStar = isDefaultCenterStar;
        var mapData = FB_StarCraftMapProvider.Instance.GetDataById(m_StarId);
        // A quality outside the listed ones makes GetColorNameByQuality return an empty string, so
        // the name label goes blank.
        m_StarName.text = GetColorNameByQuality(mapData.Quality, mapData.Name);


        var starDatadic = GameManager.gameManager.XingYuRacingManager.GetStarDataDic();
        SMDStarCraftStarUnit smdstarUint = null;
        var starRewardDatadic = GameManager.gameManager.XingYuRacingManager.GetStarCraftUserRewardDic();
        SMDStarCraftStarStatus smdstarRewardUint = null;
        // A missing key leaves the local null, which skips the score and box block below.
        if (starDatadic.ContainsKey(m_StarId))
        {
            smdstarUint = starDatadic[m_StarId];
        }
        if (starRewardDatadic.ContainsKey(m_StarId))
        {
            smdstarRewardUint = starRewardDatadic[m_StarId];
        }

        // The tween object is switched on only here, when the stored JiJie star matches this star.
        if (GameManager.gameManager.XingYuRacingManager.JiJieInfo != null && GameManager.gameManager.XingYuRacingManager.JiJieInfo.StarID == m_StarId)
        {
            m_DaoTweenObj.SetActive(true);
        }

        float scorePrecentValue = 0f;  //百分比
        if (smdstarUint != null && smdstarRewardUint != null)
        {
            int curScore = smdstarUint.CurScore;
            int maxScore = smdstarUint.MaxScore;
            // Current over max score times 100, capped at 100. Values between 0 and 1 are raised
            // to 1 so a small nonzero score never reads 0%, then the result is floored: 3/500
            // gives 0.6 then 1, 249/1000 gives 24, and 1200/1000 gives 100.
            scorePrecentValue = (float)curScore / (float)maxScore * 100;

            if (scorePrecentValue > 100)
            {
                scorePrecentValue = 100;
            }

            if (scorePrecentValue > 0 && scorePrecentValue < 1)
            {
                scorePrecentValue = 1;
            }
            scorePrecentValue = Mathf.Floor(scorePrecentValue);

            //宝箱设置
            m_Box1.SetActive(false);
            // Both boxes are hidden first, so only status 1 shows one: Box1 for map Type 9, Box2
            // for any other type. Without server data this block is skipped and the boxes keep
            // their earlier state.
            m_Box2.SetActive(false);
            if (smdstarRewardUint.StarIDRewardStatus == 1)  // 1:可領取  0 以領取
            {
                if (mapData.Type == 9)
                {
                    m_Box1.SetActive(true);
                }
                else
                {
                    m_Box2.SetActive(true);
                }
            }
        }

        if (IsDefaultCenterStar)
        {
            // The default-centre look hides the percentage and icon and shows the centre object
            // instead; that object's button only shows a tip.
            m_Combatplan.gameObject.SetActive(false);
            m_Icon.gameObject.SetActive(false);
            m_CenterDefaultObj.SetActive(true);
        }
        else
        {
            m_Combatplan.gameObject.SetActive(true);
            m_CenterDefaultObj.SetActive(false);
            m_Icon.gameObject.SetActive(true);
            m_Icon.spriteName = mapData.Icon;
            m_Icon.MakePixelPerfect();
            m_Combatplan.text = string.Format("{0}%", scorePrecentValue);
            // At 100 or more, the percent text is replaced by dictionary string 1662974.
            if (scorePrecentValue >= 100)
            {
                m_Combatplan.text = StrDictionary.GetClientDictionaryString(1662974);
            }

            if (mapData.Quality != -1)
            {
                m_Quality.gameObject.SetActive(true);
            }
            m_Quality.spriteName = GetSpriteByQuality(mapData.Quality);
        }
        m_Quality.gameObject.SetActive(false);
    }

    /// <summary>
    /// 根据品质返回不同颜色
    /// </summary>
    /// <param name="quality"></param>
    /// <returns></returns>
    private string GetColorNameByQuality(int quality, string value)
    {
        // Wraps the name in an NGUI colour tag, such as [5aa7e9]name[-]. Qualities outside the six
        // listed return an empty string.
        string result = "";
        switch ((XingYuTuPanel.StarQuality)quality)
        {
            case XingYuTuPanel.StarQuality.None://普通星球
                result = string.Format("[d5e5f0]{0}[-]", value);
                break;
            case XingYuTuPanel.StarQuality.BuleStar://蓝色星球
                result = string.Format("[5aa7e9]{0}[-]", value);
                break;
            case XingYuTuPanel.StarQuality.PurpleStar://紫色星球
                result = string.Format("[c27bff]{0}[-]", value);
                break;
            case XingYuTuPanel.StarQuality.OrangeStar://橙色星球
                result = string.Format("[ffa956]{0}[-]", value);
                break;
            case XingYuTuPanel.StarQuality.RedStar://红色星球
                result = string.Format("[ff5365]{0}[-]", value);
                break;
            case XingYuTuPanel.StarQuality.GoldStar://金色星球
                result = string.Format("[f1de5f]{0}[-]", value);
                break;
            default:
                break;
        }
        return result;
    }
    /// <summary>
    /// 根据品质返回Sprite
    /// </summary>
    /// <param name="quality"></param>
    /// <returns></returns>
    private string GetSpriteByQuality(int quality)
    {
        // None and BuleStar share the blue sprite. A value outside the listed cases gives an empty
        // sprite name.
        string result = "";
        switch ((XingYuTuPanel.StarQuality)quality)
        {
            case XingYuTuPanel.StarQuality.None:
                result = "xingyuquality_blue";
                break;
            case XingYuTuPanel.StarQuality.BuleStar:
                result = "xingyuquality_blue";
                break;
            case XingYuTuPanel.StarQuality.PurpleStar:
                result = "xingyuquality_purple";
                break;
            case XingYuTuPanel.StarQuality.OrangeStar:
                result = "xingyuquality_orange";
                break;
            case XingYuTuPanel.StarQuality.RedStar:
                result = "xingyuquality_red";
                break;
            case XingYuTuPanel.StarQuality.GoldStar:
                result = "xingyuquality_gold";
                break;
            default:
                break;
        }
        return result;
    }
}
