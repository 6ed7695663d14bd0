/*
 * Drives one expandable entry in a team-platform category list. The entry has a title, an arrow,
 * an auto-match marker and a container of child buttons built from FB_TeamPlatform records. The
 * owner calls Init with the id, the callbacks and a default name, then adds children with
 * AddChild. Start, or the parameterless Init, then reads the record, hides the entry if its record
 * expects children but none were added, and sets the title. Children are named by their target id,
 * which SetAutoMatch parses to decide where the auto-match marker appears.
 */
using UnityEngine;
using System;
using Shark;

//平台玩法
public class TeamPlatformItemUILogic : ComponentBase
{
    private GameObject ChildPrefab;                              //子项
    private UILabel Title;                              //标题

    private GameObject AutoMatch;

    private UISprite Arrow;                              //箭头

    private float ActiveY = 7.0f;
    private bool m_Active = true;
    public bool Active { get { return m_Active; } }             //是否为激活分类
    /// <summary>
    /// Reads the child container's own active flag, which SetChildList toggles.
    /// </summary>
    public bool IsShowingChild { get { return ChildList.gameObject.activeSelf; } }     //是否已经显示子列表

    /// <summary>
    /// Stays -1 until Init assigns the id, and Start looks this id up.
    /// </summary>
    private int TargetId = -1;
    /// <summary>
    /// Title used when no record exists for TargetId; Init replaces it with strDefault.
    /// </summary>
    private string DefaultName = "xxxxx";

    private bool init = false;

    public Transform ChildList      //子分类列表
    {
        get;
        set;
    }

    //主按钮点击回调
    public delegate void MainClick(GameObject go);

    //子按钮点击回调
    public delegate void ChildClick(GameObject go);


    private MainClick MainBtnClick;

    private ChildClick ChildBtnClick;

    private float InActiveY = 0.0f;

    private const string MainBtnSelectColor = "2d303c";
    private const string MainBtnUnSelectColor = "B8D7FF";

    private const string SubBtnSelectColor = "2d303c";
    private const string SubBtnUnSelectColor = "B8D7FF";

    /// <summary>
    /// Cached AttributeList. A non-null value also stops InitAttr from running twice and adding the
    /// main click handler a second time.
    /// </summary>
    private AttributeList list;

    public override void Awake()
    {
        InitAttr();
    }

    private void InitAttr()
    {
        if (list != null)
            return;

        list = gameObject.GetComponent<AttributeList>();
        ChildPrefab = list.m_lstGameObj[0];
        ChildList = list.m_lstGameObj[1].transform;
        AutoMatch = list.m_lstGameObj[2];
        Title = list.m_lstLabel[0];
        Arrow = list.m_lstSprite[0];

        list.m_lstUIButton[0].onClick.Add(new EventDelegate(OnMainButtonClick));
    }

    public void Init()
    {
        // Runs the same setup as Unity's Start, so the title and visibility can be refreshed after
        // children are added.
        Start();
    }

    void Start()
    {
        FB_TeamPlatform plat = FB_TeamPlatformProvider.Instance.GetDataById(TargetId);
        // A record that expects children but has none hides the whole entry and marks it inactive.
        // Any other case, including a missing record, leaves it active.
        if (plat != null && plat.ContainChild && ChildList.childCount <= 0)
        {
            gameObject.SetActive(false);
            m_Active = false;
        }
        else
        {
            m_Active = true;
        }

        if (Arrow != null)
        {
            // The arrow is shown only for records that have children.
            Arrow.gameObject.SetActive(plat != null && plat.ContainChild);
        }

        string titleText = null;
        if (plat != null)
        {
            titleText = plat.Name;
        }
        else
        {
            titleText = DefaultName;
        }

        UIManager.SetLabel(Title, titleText);
    }

    public void Init(int nId, MainClick mainClick, ChildClick childClick, string strDefault)
    {
        TargetId = nId;
        MainBtnClick = mainClick;
        ChildBtnClick = childClick;
        DefaultName = strDefault;
    }

    public void AddChild(int nTargetId)
    {
        FB_TeamPlatform plat = FB_TeamPlatformProvider.Instance.GetDataById(nTargetId);
        // Ids without a record are ignored, so no child is created for them.
        if (plat == null)
        {
            return;
        }

        //实例化
        GameObject newChild = GameObject.Instantiate(ChildPrefab) as GameObject;
        if (newChild == null)
        {
            return;
        }

        // The child is named by its id, which SetAutoMatch parses later.
        newChild.name = nTargetId.ToString();
        Transform tf = newChild.transform;
        tf.parent = ChildList.transform;
        tf.localPosition = Vector3.zero;
        tf.localRotation = Quaternion.identity;
        tf.localScale = Vector3.one;

        UIButton button = newChild.GetComponent<UIButton>();
        if (button != null)
        {
            // The button's own handlers are cleared and replaced by a listener, so a click passes
            // the child object into OnChildBtnClick.
            button.onClick.Clear();
            UIEventListener.Get(newChild).onClick = OnChildBtnClick;
        }

        //设置标题
        tf = newChild.transform.Find("Title");
        if (tf != null)
        {
            UIManager.SetLabel(tf.GetComponent<UILabel>(), plat.Name);
        }
    }

    public void OnMainBtnClick()
    {
        // With children, the owner's main callback decides what happens. Without children, the
        // entry acts as its own selected child.
        if (ChildList.childCount > 0)
        {
            MainBtnClick(gameObject);
        }
        else
        {
            OnChildBtnClick(gameObject);
        }
    }

    public void OnMainButtonClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);

        OnMainBtnClick();
    }

    public void OnChildBtnClick(GameObject go)
    {
        // The owner's callback runs first, and the styling below runs only for objects that carry
        // a UIButton.
        if (ChildBtnClick != null)
        {
            ChildBtnClick(go);
        }

        UIButton button = go.GetComponent<UIButton>();
        if (button != null)
        {
            // A direct child named ChildList marks a main entry. Without one, go is treated as a
            // child button.
            Transform tf = go.transform.Find("ChildList");
            if (tf != null)
            {
                //有子列表 是主按钮
                tf = go.transform.Find("Title");
                if (tf != null)
                {
                    UILabel label = tf.GetComponent<UILabel>();
                    if (label != null)
                    {
                        label.color = Utils.GetColorByString(MainBtnSelectColor);
                    }

                }

            }
            else
            {
                //没有子列表 是子按钮
                tf = go.transform.Find("Title");
                if (tf != null)
                {
                    UILabel label = tf.GetComponent<UILabel>();
                    if (label != null)
                    {
                        label.color = Utils.GetColorByString(SubBtnSelectColor);
                    }
                }


                //其他子按钮要设置为未选中
                for (int i = 0; i < ChildList.childCount; ++i)
                {
                    Transform child = ChildList.GetChild(i);
                    if (child == go.transform)
                    {
                        continue;
                    }

                    tf = child.transform.Find("Title");
                    if (tf != null)
                    {
                        UILabel label = tf.GetComponent<UILabel>();
                        if (label != null)
                        {
                            label.color = Utils.GetColorByString(SubBtnUnSelectColor);
                        }
                    }
                }

                //主按钮要设置为选中
                Transform mainButton = go.transform.parent;
                // Only a child that sits inside a ChildList container steps up to its owning
                // entry. That entry shows its ChildSelectSp marker and takes the selected title
                // colour.
                if (mainButton.name == "ChildList")
                {
                    mainButton = mainButton.transform.parent;

                    Transform childFlag = mainButton.Find("ChildSelectSp");
                    if (childFlag != null)
                    {
                        childFlag.gameObject.SetActive(true);
                    }

                    tf = mainButton.Find("Title");
                    if (tf != null)
                    {
                        UILabel label = tf.GetComponent<UILabel>();
                        if (label != null)
                        {
                            label.color = Utils.GetColorByString(MainBtnSelectColor);
                        }
                    }
                }
            }

            // The chosen button is disabled, so it cannot be clicked again until SetChildFalse
            // re-enables it.
            button.isEnabled = false;
        }
    }

    public void SetChildList(bool bActive)
    {
        if (ChildList.childCount <= 0)
            return;

        // Passing true toggles the list, and passing false always collapses it. For example, true
        // with the list open closes it. Entries without children are left unchanged.
        bool isActive = (bActive ? !ChildList.gameObject.activeSelf : false);
        ChildList.gameObject.SetActive(isActive);
        if (Arrow != null)
        {
            // The open list uses a horizontal flip and the closed list a vertical flip.
            Arrow.flip = (isActive ? UIBasicSprite.Flip.Horizontally : UIBasicSprite.Flip.Vertically);
        }

        if (isActive)
        {
            UIGrid grid = ChildList.GetComponent<UIGrid>();
            if (grid != null)
            {
                // The grid is laid out only when the list opens, so its children are arranged
                // before they are seen.
                grid.Reposition();
            }
        }
    }

    public void SetAutoMatch(int nTargetId, bool bActive)
    {
        if (AutoMatch == null)
            return;


        Transform child = null;
        Transform autoMatch = null;
        Int32 curValue = -1;
        if (Int32.TryParse(gameObject.name, out curValue))
        {
            // The entry's own marker appears only if its name parses to nTargetId, nTargetId is
            // not negative and bActive is true.
            AutoMatch.SetActive(bActive && curValue == nTargetId && nTargetId >= 0);
        }

        for (int i = 0; i < ChildList.childCount; ++i)
        {
            child = ChildList.GetChild(i);
            // Children whose names do not parse as numbers keep their marker state unchanged.
            if (Int32.TryParse(child.name, out curValue))
            {
                autoMatch = child.Find("AutoMatch");
                if (autoMatch != null)
                {
                    autoMatch.gameObject.SetActive(bActive && curValue == nTargetId);
                }
            }
        }
    }

    public void SetChildFalse()
    {
        // Clears a selection made by OnChildBtnClick: the main button and all children are
        // re-enabled, their titles return to the unselected colour, and the selection marker is
        // hidden.
        UIButton button = gameObject.GetComponent<UIButton>();
        if (button != null)
        {
            button.isEnabled = true;
        }

        Transform tf = transform.Find("Title");
        if (tf != null)
        {
            UILabel lable = tf.GetComponent<UILabel>();
            {
                if (lable != null)
                {
                    lable.color = Utils.GetColorByString(MainBtnUnSelectColor);
                }

            }

        }

        tf = transform.Find("ChildSelectSp");    //选中显示出来的特效
        if (tf != null)
        {
            tf.gameObject.SetActive(false);
        }

        //子项必须还原到None
        for (int i = 0; i < ChildList.childCount; ++i)
        {
            Transform child = ChildList.GetChild(i);
            tf = child.Find("Title");
            if (tf != null)
            {
                UILabel lable = tf.GetComponent<UILabel>();
                if (lable != null)
                {
                    lable.color = Utils.GetColorByString(SubBtnUnSelectColor);
                }
            }

            button = child.GetComponent<UIButton>();
            if (button != null)
            {
                button.isEnabled = true;
            }
        }
    }
}
