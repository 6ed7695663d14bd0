/// <summary>
/// 珍宝阁寻宝
/// </summary>
internal class AcTreasUIHuntEnter : ComponentBase
{
    /// <summary>
    /// One entry component for each slot, always four, made in InitInspector.
    /// </summary>
    private AcTreasUIHuntEnterItem[] m_HuntEnterItemCS;
    public override void Awake()
    {
        InitInspector();
        InitVar();
        OnEnable();
    }

    public override void OnEnable()
    {
    }

    public override void OnDisable()
    {
    }

    public override void OnDestroy()
    {
        ResetInspector();
        ResetVar();
    }

    public void Init()
    {
        // Slots ask for hunt ids with 1-based indexes, so entry i shows the hunt returned for i +
        // 1.
        for (int i = 0; i < m_HuntEnterItemCS.Length; i++)
        {
            m_HuntEnterItemCS[i].Init(GameManager.gameManager.PlayerDataPool.AcTreasureHuntDataList.GetHuntId(i + 1));
        }
    }

    //初始化Inspector界面组件
    private void InitInspector()
    {
        var gameObjectList = this.GetAttrList().m_lstGameObj;

        if (m_HuntEnterItemCS == null)
        {
            m_HuntEnterItemCS = new AcTreasUIHuntEnterItem[4];
        }

        // Game objects 0 to 3 are the four slot parents, and 4 is the entry template cloned under
        // each.
        var itemGo = gameObjectList[4];
        for (int i = 0; i < 4; i++)
        {
            var go = NGUITools.AddChild(gameObjectList[i], itemGo);
            m_HuntEnterItemCS[i] = CheckAndAddComp<AcTreasUIHuntEnterItem>(go);
        }
    }

    //初始化变量
    private void InitVar()
    {
    }

    //释放Inspector界面组件
    private void ResetInspector()
    {
        // Init needs this array, so Init can be used only between Awake and OnDestroy.
        m_HuntEnterItemCS = null;
    }

    //释放变量
    private void ResetVar()
    {
    }

}
