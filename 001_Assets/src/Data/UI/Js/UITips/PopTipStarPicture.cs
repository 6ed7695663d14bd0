/*
 * Shows a pop-up tip for one star map entry. On Awake it binds its widgets, reads the star map id
 * the player data pool marks to pop, and fills the name, tips text and required-card labels from
 * the star map and card tables. It then sizes the background and frame to fit the card rows. On
 * its first LateUpdate it places itself beside the box position stored in the player data pool,
 * kept above the bottom of the UI root. A per-frame timer drives Update, which closes the tip
 * through the shared close animation when a click or touch starts outside its first child.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using System.Text;
using Games.GlobeDefine;
using Games.GeneralDefine;
using Games.Item;
using GCGame.Table;
using Games.LogicObj;
using DataCenter;
using GCGame;
using Games;
using ILRuntime.Runtime.Intepreter;
using Decode;
using Games.AchievementData;
using Shark;
using GCGame.Manager;
using SoylentGames.VacuumShaders.TerrainToMesh;
using Object = UnityEngine.Object;

public class PopTipStarPicture : ComponentBase
{
    // 背景
    UISprite m_bgSprite;
    // 边框
    UISprite m_frameSprite;
    // 名称
    UILabel m_nameLabel;
    // 说明容器
    GameObject m_descriptionContaier;
    // 说明名字
    UILabel m_descriptionNameLabel;
    // 卡牌需求容器
    GameObject m_cardNeedContainer;
    // 卡牌容器
    UIGrid m_cardContainer;

    // 星图id
    int m_starPictureId;
    // 是否更新位置
    bool m_isUpdatedPosit = false;

    // 设置属性
    void SetAttributes()
    {
        // Slots are read by index, so the attribute list must hold at least seven objects in this
        // order: background, frame, name, description container, description label, card-need
        // container and card grid.
        AttributeList attrList = GetAttrList();
        m_bgSprite = attrList.m_lstGameObj[0].GetComponent<UISprite>();
        m_frameSprite = attrList.m_lstGameObj[1].GetComponent<UISprite>();
        m_nameLabel = attrList.m_lstGameObj[2].GetComponent<UILabel>();
        m_descriptionContaier = attrList.m_lstGameObj[3];
        m_descriptionNameLabel = attrList.m_lstGameObj[4].GetComponent<UILabel>();
        m_cardNeedContainer = attrList.m_lstGameObj[5];
        m_cardContainer = attrList.m_lstGameObj[6].GetComponent<UIGrid>();
    }

    /// <summary>
    /// Runs from the frame timer created in Awake.
    /// </summary>
    public override void Update()//帧执行
    {
        CheckToClose();
    }

    public override void Awake()
    {
        // Widgets must be bound before Init writes to them.
        SetAttributes();
        // 初始化界面
        Init();
        // 添加UI动画
        UIAnimationUtil.AddPopUIAnimation((int)UIType.POPUI, gameObject, false);
        // 创建更新计时器
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    /// <summary>
    /// Positioning waits for LateUpdate so that Init has already set the background size
    /// UpdatePosition reads; the flag makes it run once.
    /// </summary>
    void LateUpdate()
    {
        if (!m_isUpdatedPosit)
        {
            // 更新位置
            UpdatePosition();
        }
    }

    #region PopTipStarPicture的UI界面

    // 初始化
    void Init()
    {
        // 获取收据库中星图id
        m_starPictureId = GameManager.gameManager.PlayerDataPool.StarPictureIdToPop;
        // 得到数据
        Shark.FB_StarmapBase data = FB_StarmapBaseProvider.Instance.GetDataById(m_starPictureId);
        // With no table row the labels keep their prefab values and nothing is resized.
        if (data == null)
        {
            return;
        }
        // 设置界面信息
        m_nameLabel.text = data.Name;
        // 通过品质设置品质颜色
        UIManager.Set3rdLevelUILabelColorByQuality(m_nameLabel, data.Quality);
        // The description label's height is read later to place the card-need block under it. The
        // card block height is rows × cellHeight; for example, RequireNum 5 with maxPerLine 2
        // gives ceil(2.5) = 3 rows, and the background becomes |cardNeedY − height| + 82.
        m_descriptionNameLabel.text = data.Tips;
        
        // The grid must already hold children named CardLabel_0 up to one less than the list
        // length, or Find returns null and GetComponent fails.
        for (int i = 0; i < data.RequireIDListLength; i++)
        {
            StringBuilder sb = MyStrBuilder.Get();
            sb.Append("CardLabel_");
            sb.Append(i);
            string name = sb.ToString();
            MyStrBuilder.Recycle(sb);
            UILabel cardLabel = m_cardContainer.transform.Find(name).GetComponent<UILabel>();
            // Only the first RequireNum slots are shown and the rest are hidden. A shown slot
            // whose card id has no table row keeps its previous active state and text.
            if (i < data.RequireNum)
            {
                int nCardId = data.GetRequireIDList(i);
                Shark.FB_CardBase cardData = FB_CardBaseProvider.Instance.GetDataById(nCardId);
                if (cardData != null)
                {
                    cardLabel.gameObject.SetActive(true);
                    cardLabel.text = cardData.CardName;
                    UIManager.Set3rdLevelUILabelColorByQuality(cardLabel, cardData.Quality);
                }
            }
            else
            {
                cardLabel.gameObject.SetActive(false);
            }
        }
        // 更新卡牌需求位置
        m_cardNeedContainer.transform.localPosition = new Vector3(m_cardNeedContainer.transform.localPosition.x, (m_descriptionContaier.transform.localPosition.y - m_descriptionNameLabel.height + 15), m_cardNeedContainer.transform.localPosition.z);
        // 计算高度
        float height = Mathf.CeilToInt(data.RequireNum * 1f / m_cardContainer.maxPerLine) * m_cardContainer.cellHeight;
        // 更新背景大小
        m_bgSprite.height = (int)Mathf.Abs(m_cardNeedContainer.transform.localPosition.y - height) + 82;
        // 更新边框大小
        m_frameSprite.height = m_bgSprite.height;
    }

    #endregion

    #region 点击关闭界面

    /// <summary>
    /// 更新位置
    /// </summary>
    public void UpdatePosition()
    {
        // Starts from the stored box position and shifts right by half the background width, so
        // the tip sits beside the box instead of centred on it.
        Vector3 trans = GameManager.gameManager.PlayerDataPool.StarPictureBoxPos;
        float width = m_bgSprite.width;
        float height = m_bgSprite.height;
        // 更新X值
        trans.x += width / 2;
        // 更新Y值
        UIRoot root = UIRoot.list[0];
        if (root == null)
        {
            LogModule.ErrorLog("UIRoot is null !");
        }
        // Half of manualHeight is the distance from the root centre to its bottom edge. If the
        // space below y is less than the tip height, y is raised; for example, 720 gives 360, and
        // y −300 with height 200 gives 60 < 200, so y becomes 200 − 360 = −160.
        float parentHeight = root.manualHeight / 2;
        if (trans.y + parentHeight < height)
        {
            trans.y = height - parentHeight;
        }

        // The flag set next stops LateUpdate from moving the tip again.
        transform.localPosition = trans;
        // 设置位置更新完成
        m_isUpdatedPosit = true;
    }

    // 检查是否关闭界面
    public void CheckToClose()
    {
        // Editor and standalone builds check the left mouse button, and all other platforms check
        // touches.
        if (EnvUtils.IsUnity_Editor()
            || EnvUtils.IsUNITY_STANDALONE())
        {
            if (Input.GetMouseButtonDown(0))
            {
                bool isClickGameObject = true;
                Vector3 mousePos = Input.mousePosition;
                RaycastHit[] hits = Physics.RaycastAll(UICamera.mainCamera.ScreenPointToRay(mousePos));
                foreach (RaycastHit item in hits)
                {
                    // Only the first child's collider counts as inside the tip. Any click that
                    // starts elsewhere closes it, including one whose ray hits nothing.
                    if (item.collider.gameObject == transform.GetChild(0).gameObject)
                    {
                        isClickGameObject = false;
                        break;
                    }
                }
                if (isClickGameObject == true)
                {
                    ClosePopStarPictureUI();
                }
            }
        }
        else
        {
            if (Input.touchCount > 0)
            {
                bool isClickGameObject = true;
                // While any touch is down, the tip closes unless a touch that began this frame
                // hits the first child. Touches in other phases are not raycast and leave the flag
                // true.
                for (int i = 0; i < Input.touchCount; i++)
                {
                    var touch = Input.GetTouch(i);
                    if (touch.phase == TouchPhase.Began)
                    {
                        RaycastHit[] hits = Physics.RaycastAll(UICamera.mainCamera.ScreenPointToRay(touch.position));
                        foreach (var item in hits)
                        {
                            if (item.collider.gameObject == transform.GetChild(0).gameObject)
                            {
                                isClickGameObject = false;
                                break;
                            }
                        }
                    }
                    if (!isClickGameObject)
                        break;
                }
                if (isClickGameObject == true)
                {
                    ClosePopStarPictureUI();
                }
            }
        }
    }

    // 关闭弹窗
    public void ClosePopStarPictureUI()
    {
        // The close animation plays first, and UIManager closes the UI only in its callback.
        UIAnimationUtil.CommonCloseUI(gameObject, OnCloseFinish);
    }

    // 关闭完成后执行
    void OnCloseFinish()
    {
        UIManager.CloseUI((int)UIInfo.POP_TIP_STAR_PICTURE);
    }

    #endregion

}
