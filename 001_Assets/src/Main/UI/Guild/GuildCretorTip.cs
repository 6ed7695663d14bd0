/*
 * Shows a small guild-creator tip whose three labels Init fills, and closes it when a click or
 * touch lands anywhere except its first child. Update calls CheckToClose on each run, which
 * raycasts from the UI camera. UpdatePosition shifts the tip sideways by half its background width
 * and keeps it from sitting too low.
 */
using Games.GlobeDefine;
using Shark;
using UnityEngine;

public class GuildCretorTip : ComponentBase
{
    public UILabel _GuildName;                             //名称(帮会名称，帮派名称，帮派创建者，创建时间，区服)

    public UILabel _PopEquipmentName;
    public UILabel _PopEquipmentLevel;

    public override void Awake()
    {
        // AttributeList slots 0 to 2 hold the guild name, creator name and chief id labels, in
        // that order.
        AttributeList attribute = this.GetComponent<AttributeList>();
        _GuildName = attribute.m_lstGameObj[0].GetComponent<UILabel>();     //名称(帮会名称，帮派名称，帮派创建者，创建时间，区服)
        _PopEquipmentName = attribute.m_lstGameObj[1].GetComponent<UILabel>();
        _PopEquipmentLevel = attribute.m_lstGameObj[2].GetComponent<UILabel>();
        CreateUpdateTimer(UpdateTimerType.FRAME); 
    }

    public void Init(GuildMemberUnit guildMember)
    {
        _GuildName.text = guildMember.GuildName;
        _PopEquipmentName.text = guildMember.CreatorName;
        // The chief's guid is shown as uppercase hexadecimal, e.g. 255 becomes FF.
        _PopEquipmentLevel.text = string.Format("{0:X}", guildMember.GuildChiefGuidId);
    }
    public override void Update()
    {
        CheckToClose();
    }

    /// <summary>
    /// 检测UI是否需要关闭
    /// </summary>
    public void CheckToClose()
    {
        // Editor and standalone builds test the left mouse press; all other platforms test the
        // active touches.
        if (EnvUtils.IsUnity_Editor() || EnvUtils.IsUNITY_STANDALONE())
        {
            if (Input.GetMouseButtonDown(0))
            {
                bool isClose = true;
                Vector3 pos = Input.mousePosition;
                // RaycastAll collects every collider along the ray, so the tip stays open if its
                // first child is among them, even when other colliders lie in front.
                RaycastHit[] hits = Physics.RaycastAll(UICamera.mainCamera.ScreenPointToRay(pos));
                foreach (RaycastHit hit in hits)
                {
                    if (hit.collider.gameObject == transform.GetChild(0).gameObject)
                    {
                        isClose = false;
                        break;
                    }
                }

                if (isClose)
                {
                    ClosePopEquipUI();
                }
            }
        }
        else
        {
            if (Input.touchCount > 0)
            {
                bool isClose = true;
                for (int i = 0; i < Input.touchCount; i++)
                {
                    Touch touch = Input.GetTouch(i);
                    RaycastHit[] hits = Physics.RaycastAll(UICamera.mainCamera.ScreenPointToRay(touch.position));
                    foreach (RaycastHit hit in hits)
                    {
                        if (hit.collider.gameObject == transform.GetChild(0).gameObject)
                        {
                            isClose = false;
                            break;
                        }
                    }
                    // A touch that hits the first child stops the loop; a touch that misses calls
                    // ClosePopEquipUI before the next touch is checked.
                    if (!isClose)
                    {
                        break;
                    }
                    if (isClose)
                    {
                        ClosePopEquipUI();
                    }
                }
            }
        }
    }

    //關閉介面
    public void ClosePopEquipUI()
    {
        UIManager.CloseUI(156);
    }

    /// <summary>
    /// 根据设置方向修改位置
    /// </summary>
    /// <param name="nIsRight">true is right, false is left</param>
    public void UpdatePosition(bool nIsRight)
    {
        Vector3 vecPos = this.transform.localPosition;
        float width = this.transform.GetChild(0).GetComponent<UISprite>().width;
        float height = this.transform.GetChild(0).GetComponent<UISprite>().height;

        if (nIsRight)
        {
            // Moves by half the first child's sprite width, e.g. a width of 300 shifts x by 150
            // right or left.
            vecPos.x += width / 2;
        }
        else
        {
            vecPos.x -= width / 2;
        }

        UIRoot root = UIRoot.list[0];
        if (null == root)
        {
            LogModule.ErrorLog("UIRoot is null !");
        }
        float halfRootHeight = root.manualHeight / 2;

        // Keeps y at least height above -halfRootHeight: with manualHeight 720 and height 200, y =
        // -300 gives 60 < 200, so y becomes -160.
        if (vecPos.y + halfRootHeight < height)
        {
            vecPos.y = height - halfRootHeight;
        }

        this.transform.localPosition = vecPos;
    }
}
