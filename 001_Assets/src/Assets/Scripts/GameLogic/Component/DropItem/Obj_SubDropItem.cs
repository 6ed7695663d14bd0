/*
 * Drives one item of a monster's drop pile from spawn to pickup. Init stores the ids and the
 * parent pile, fills the quality-coloured name label and loads the drop model asynchronously under
 * the offset object. When the load finishes, either the fall and slide coroutines play or the
 * quality effect starts at once. Update ticks the effect and billboard each frame and runs
 * ExeFixUpdate, which sends a pickup request when the player stands close. After EnterBag is
 * called, Update waits out the delay, hides the model and starts MoveToPlayer, which flies the
 * item to the player and deletes the parent pile.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using Shark;
using Games.GlobeDefine;
using Games.LogicObj;
using Games.Item;

public class Obj_SubDropItem : ComponentBase
{
    public UILabel m_NameBoard;
    public BillBoard m_BillBoard;
    /// <summary>
    /// Effect id picked from quality in the load callback or in WaitBorn; Update stops it again
    /// when the item starts flying to the player.
    /// </summary>
    private int m_nSelfEffectId = -1;
    /// <summary>
    /// Chooses between the fall-and-slide animation and showing the model in place; set by the
    /// public Init.
    /// </summary>
    private bool isNeedPlayAnim = true;

    /// <summary>
    /// Server object id, sent as objId in the pickup request.
    /// </summary>
    private int m_nServerId = 0;
    /// <summary>
    /// Slot of this item in the parent's SubDropItems; it is also sent with the pickup request and
    /// staggers the spawn delay.
    /// </summary>
    private int m_nIndex = 0;
    /// <summary>
    /// Item count of the whole pile, read only to lengthen the auto pickup delay.
    /// </summary>
    private int m_nTotalCount = 0;
    /// <summary>
    /// Set true only at the end of WaitBornHorizontal; until then, sibling items skip this one in
    /// the name-board overlap test.
    /// </summary>
    public bool isInit = false;

    /// <summary>
    /// Stays zero until the flight starts, and Update checks it so MoveToPlayer starts at most
    /// once; nothing in this class resets it.
    /// </summary>
    private float m_fTimeBeginMove = 0.0f;                  // 掉落物开始移动的时间


    private Obj_DropItem m_DropItem = null;
    public int ItemId { get; set; }

    /// <summary>
    /// True once a pickup request went out; ExeFixUpdate clears it after 0.5 s if EnterBag has not
    /// followed, which allows a retry.
    /// </summary>
    public bool IsSendMsg { get; set; }                     //拾取、
    /// <summary>
    /// Set by EnterBag; while it is true, Update counts toward the delay and then starts the
    /// flight.
    /// </summary>
    public bool IsEnterBag { get; set; }


    private float m_fLastPickUpTime = 0.0f;                 // 上次拾取时间
    private float m_fEnterBagDelayTime = 0.0f;              // 进入背包的延迟时间
    private float m_fCurrentWaitTime = 0.0f;                // 已经等待的时间

    private EffectLogic m_EffectLogic = null;
    private GameObject m_ModelObj = null;
    /// <summary>
    /// Parent of the loaded model; the fall and slide animate its local position toward the origin.
    /// </summary>
    private GameObject m_OffsetObj = null;


    /// <summary>
    /// Fall duration computed in WaitBorn and used by WaitBornHorizontal, so the horizontal slide
    /// takes as long as the fall.
    /// </summary>
    private float dropTime = 0;
    private int quality = 0;
    private AttributeList m_AttriList;



    /// <summary>
    /// Reads the prefab's attribute lists, then calls Start directly so the effect component is set
    /// up during Awake.
    /// </summary>
    public override void Awake()
    {
        InitAttr();
        Start();
    }
    /// <summary>
    /// Requires the attribute list to hold at least one label and two game objects: label 0 is the
    /// name board, object 0 carries the billboard and object 1 is the offset object that holds the
    /// model.
    /// </summary>
    private void InitAttr()
    {
        m_AttriList = GetAttrList();
        m_NameBoard = m_AttriList.m_lstLabel[0];
        m_OffsetObj = m_AttriList.m_lstGameObj[1];
        m_BillBoard = m_AttriList.m_lstGameObj[0].AddComponent<BillBoard>();

        // The camera is assigned only when the scene has one; InitCameraPos runs either way.
        if (GameManager.gameManager.ActiveScene.MainCamera != null)
        {
            m_BillBoard.MainCarmra = GameManager.gameManager.ActiveScene.MainCamera;
        }

        m_BillBoard.InitCameraPos();
        m_BillBoard.BindObj = m_AttriList.m_lstGameObj[0];
        m_BillBoard.fDeltaHeight = 0.0f;
    }

    void Start()
    {
        // The null check makes a second call skip the effect setup; the offset object is hidden in
        // every case, so the model stays invisible until an animation or the load callback shows
        // it.
        if (m_EffectLogic == null)
        {
            // Child placed at the item's origin, created before InitEffect runs.
            GameObject EffectPoint = new GameObject("EffectPoint");
            EffectPoint.transform.parent = gameObject.transform;
            EffectPoint.transform.localPosition = Vector3.zero;
            m_EffectLogic = CheckAndAddComp<EffectLogic>(gameObject);
            if (m_EffectLogic != null)
            {
                m_EffectLogic.InitEffect(gameObject);
            }
        }
        if (m_OffsetObj.activeSelf)
        {
            m_OffsetObj.SetActive(false);
        }
    }

    /// <summary>
    /// The name is shown first, so the label is filled even when no drop model is configured and
    /// the load is skipped.
    /// </summary>
    private void Init()
    {
        ShowNameBoard();
        
        string modelName = Games.Item.ItemTool.GetDropModel(ItemId);
        if (!string.IsNullOrEmpty(modelName))
        {
            ObjManager.ReloadModel(m_OffsetObj, modelName, this, ItemId, -1, AsycReloadDropItemModelOver);
        }
    }

     /// <summary>
     /// Load callback. A null result leaves the item without a model and without an effect. param2
     /// is read as the item id to look up quality, and the model is scaled to 1.5 times.
     /// </summary>
     private void AsycReloadDropItemModelOver(string modelName, GameObject resObj, object param1, object param2, object param3 = null)
    {
        if (resObj == null)
        {
            return;
        }

        int nItemId = (int)param2;

        m_ModelObj = resObj;
        m_ModelObj.transform.localScale = Vector3.one * 1.5f;
        quality = ItemTool.GetItemQuality(nItemId);

        //掉落物位置
        Transform offestObjTr = m_OffsetObj.transform;
        // With animation, both coroutines start together and each waits the same index-based
        // delay; without it, the effect and the offset object appear at once.
        if (isNeedPlayAnim)
        {
            //将掉落物的初始位置设置成父物体的位置
            offestObjTr.position = m_DropItem.ObjTransform.localPosition;
            AddAndProcessCoroutine(WaitBorn(ItemId, quality));
            AddAndProcessCoroutine(WaitBornHorizontal());
        }
        else
        {
            offestObjTr.position = new Vector3(offestObjTr.position.x, offestObjTr.position.y, offestObjTr.position.z);

            // Item id 150000010 gets no quality effect or sound, here and in WaitBorn.
            if (ItemId != 150000010)
            {
                m_nSelfEffectId = GetItemDropEffectId(quality);

                if (quality == 4)
                {
                    GameManager.gameManager.SoundManager.PlaySoundEffect(22011, 1);
                }

                m_EffectLogic.PlayEffect(m_nSelfEffectId);
                if (m_OffsetObj != null && m_OffsetObj != null && !m_OffsetObj.activeSelf)
                {                    
                    m_OffsetObj.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Euclidean distance between two screen points, in pixels.
    /// </summary>
    float GetScreenPosDistance(float x1, float y1, float x2, float y2)
    {
        return Mathf.Sqrt((x1 - x2) * (x1 - x2) + (y1 - y2) * (y1 - y2));
    }

    /// <summary>
    /// Horizontal half of the spawn animation: it slides the offset object in X and Z back to local
    /// zero while WaitBorn handles Y, then separates overlapping name boards and marks the item
    /// initialised.
    /// </summary>
    IEnumerator WaitBornHorizontal()
    {
        float totalwaittime = 0.1f;                         //折射时间总长
        //随机间隔，获得不同的洒落时间
        totalwaittime += 0.07f * m_nIndex / 10.0f;

        yield return new WaitForSeconds(totalwaittime);

        Transform offestObjTr;

        //最终的位置在本地坐标系的原点，模型也是从那里出来的
        if (m_OffsetObj != null && m_OffsetObj.gameObject != null)
        {
            if (!m_OffsetObj.activeSelf) m_OffsetObj.SetActive(true);

            offestObjTr = m_OffsetObj.transform;

            float fDestX = 0;
            float fCurrentX = offestObjTr.localPosition.x;
            bool isXPlus = fDestX > fCurrentX;

            float fDestZ = 0;
            float fCurrentZ = offestObjTr.localPosition.z;
            bool isZPlus = fDestZ > fCurrentZ;

            // 计算X轴的滚动速度

            float speedX = Mathf.Abs(fCurrentX / dropTime);
            // Each speed covers its current offset in dropTime seconds: with X at 1.2 and dropTime
            // 0.4 the X speed is 3 units per second. Because the speeds are proportional, X and Z
            // reach zero together.
            float speedZ = Mathf.Abs(fCurrentZ / dropTime);

            // The branch only fixes the X direction, and the loop ends when X reaches zero; if X
            // already starts at zero, neither loop body runs and Z is not moved either.
            if (isXPlus)
            {
                // 动画还未结束
                while (fCurrentX < fDestX)
                {
                    // Each step waits for the frame end, then advances by deltaTime and clamps, so
                    // the final position lands exactly on zero.
                    yield return new WaitForEndOfFrame();
                    fCurrentX += Time.deltaTime * speedX;
                    if (fCurrentX > fDestX)
                    {
                        fCurrentX = fDestX;
                    }
                    
                    //左右移动，交给代表Z的x
                    if (isZPlus && fCurrentZ < fDestZ)
                    {
                        fCurrentZ += Time.deltaTime * speedZ;
                        if (fCurrentZ > fDestZ)
                        {
                            fCurrentZ = fDestZ;
                        }
                    }else if (!isZPlus && fCurrentZ > fDestZ)
                    {
                        fCurrentZ -= Time.deltaTime * speedZ;
                        if (fCurrentZ < fDestZ)
                        {
                            fCurrentZ = fDestZ;
                        }
                    }
                    offestObjTr.localPosition = new Vector3(fCurrentX, offestObjTr.localPosition.y, fCurrentZ);
                }
            }
            else
            {
                while(fCurrentX > fDestX)
                {
                    yield return new WaitForEndOfFrame();
                    fCurrentX -= Time.deltaTime * speedX;
                    if(fCurrentX < fDestX)
                    {
                        fCurrentX = fDestX;
                    }

                    //左右移动，交给代表Z的x
                    if (isZPlus && fCurrentZ < fDestZ)
                    {
                        fCurrentZ += Time.deltaTime * speedZ;
                        if (fCurrentZ > fDestZ)
                        {
                            fCurrentZ = fDestZ;
                        }
                    }
                    else if (!isZPlus && fCurrentZ > fDestZ)
                    {
                        fCurrentZ -= Time.deltaTime * speedZ;
                        if (fCurrentZ < fDestZ)
                        {
                            fCurrentZ = fDestZ;
                        }
                    }

                    offestObjTr.localPosition = new Vector3(fCurrentX, offestObjTr.localPosition.y, fCurrentZ);
                }
            }            

            // Overlap handling only runs when the pile is within 6 units of the main player on the
            // ground plane.
            if (m_DropItem != null && MyUtility.GetDistance2D(m_DropItem.ObjTransform.position, ObjManager.Instance.MainPlayer.ObjTransform.position) < 6.0f)
            {
                //标牌重合处理
                if (m_DropItem.SubDropItems != null)
                {
                    Transform thNameBoardTr = m_NameBoard.transform;
                    for (int i = 0; i < m_DropItem.SubDropItems.Length; i++)
                    {
                        //自己的不比较
                        if (i != m_nIndex)
                        {
                            Obj_SubDropItem sameSubDropItem = m_DropItem.SubDropItems[i];
                            //同个父物体之中，同个子级别已经初始化过的
                            if (sameSubDropItem != null
                                && sameSubDropItem.isInit
                                && sameSubDropItem.m_NameBoard != null)
                            {
                                // Two boards count as overlapping when their screen positions are
                                // less than 70 pixels apart.
                                if (GetScreenPosDistance(Camera.main.WorldToScreenPoint(thNameBoardTr.position).x,
                                                         Camera.main.WorldToScreenPoint(thNameBoardTr.position).y,
                                                         Camera.main.WorldToScreenPoint(sameSubDropItem.m_NameBoard.transform.position).x,
                                                         Camera.main.WorldToScreenPoint(sameSubDropItem.m_NameBoard.transform.position).y) < 70.0f)
                                {
                                    // Positive when this board sits higher on screen than the
                                    // other one.
                                    float thPosScreenOffsetY = Camera.main.WorldToScreenPoint(thNameBoardTr.position).y - Camera.main.WorldToScreenPoint(sameSubDropItem.m_NameBoard.transform.position).y;
                                    Vector3 v = Camera.main.WorldToScreenPoint(thNameBoardTr.position);
                                    // By default the board keeps its own position, round-tripped
                                    // through screen space.
                                    Vector3 screenPos = Camera.main.ScreenToWorldPoint(new Vector3(v.x, v.y, v.z));

                                    // 同时Offest的y轴偏移减少
                                    if (Mathf.Abs(thPosScreenOffsetY) < 25.0f && Mathf.Abs(thPosScreenOffsetY) > 10.0f)
                                    {
                                        // If this board is already above the other, it moves up 10
                                        // pixels; if it is below, it moves up by the gap plus 20.
                                        // Example: a gap of -15 moves it 35 pixels up, ending 20
                                        // above the other.
                                        if (thPosScreenOffsetY > 0.0f)
                                        {
                                            //向上偏移10
                                            screenPos = Camera.main.ScreenToWorldPoint(new Vector3(v.x, v.y + 10.0f, v.z));
                                        }
                                        else
                                        {
                                            screenPos = Camera.main.ScreenToWorldPoint(new Vector3(v.x, v.y + Mathf.Abs(thPosScreenOffsetY) + 20.0f, v.z));
                                        }
                                    }
                                    else if (Mathf.Abs(thPosScreenOffsetY) < 10.0f)
                                    {
                                        // The under-10 branch applies the same shifts; a gap of
                                        // exactly 10, or of 25 and more, keeps the screen
                                        // position.
                                        if (thPosScreenOffsetY > 0.0f)
                                        {
                                            //向上偏移10
                                            screenPos = Camera.main.ScreenToWorldPoint(new Vector3(v.x, v.y + 10.0f, v.z));
                                        }
                                        else
                                        {
                                            screenPos = Camera.main.ScreenToWorldPoint(new Vector3(v.x, v.y + Mathf.Abs(thPosScreenOffsetY) + 20.0f, v.z));
                                        }
                                    }

                                    // Only this item's board moves; the sibling's board stays
                                    // where it is.
                                    thNameBoardTr.position = screenPos;
                                }
                            }
                        }
                    }
                }

            }


            // Set even when the player was too far away for the overlap check.
            isInit = true;
        }
    }

    //补充物体边缘失真的效果，但不会修复大幅度拉动。大幅度视角拉动需要实时修复
    Vector3 UIToWorldMapDistance(GameObject go)
    {
        // Returns the object's screen point with z replaced by an estimated camera distance. The
        // estimate uses camera height, camera pitch (eulerAngles.x), half the vertical field of
        // view and how far the point lies from the vertical centre of the screen; the upper half
        // adds that angle and the lower half subtracts it.
        Transform camTransform = Camera.main.transform;
        float h = camTransform.position.y;

        Vector3 v = Camera.main.WorldToScreenPoint(go.transform.position);
        bool uporunder = v.y > Screen.height * 0.5f ? true : false;

        float percent = Mathf.Abs((v.y - Screen.height * 0.5f)/(Screen.height * 0.5f));
        float cosrotationX = h / Mathf.Cos(Mathf.Deg2Rad * (90 - camTransform.eulerAngles.x));
        float angle = Mathf.Atan(cosrotationX * Mathf.Tan(Mathf.Deg2Rad * Camera.main.fieldOfView * 0.5f) * percent / cosrotationX);
        float distance = h / Mathf.Cos(Mathf.Deg2Rad * (90 - camTransform.eulerAngles.x) + (uporunder ? angle : -angle)) * Mathf.Cos(angle);
        v.z = distance;
        return v;
    }

    //等待刚被击杀怪物爆出物品之前的停顿直到竖直运动的结束
    IEnumerator WaitBorn(int itemId, int nQuality)
    {
        //洒落怪物掉落物品的方向停顿总时间默认
        float totalwaittime = 0.1f;
        //随机间隔，获得不同的洒落时间
        totalwaittime += 0.07f * m_nIndex / 10.0f;

        yield return new WaitForSeconds(totalwaittime);

        if (m_OffsetObj != null)
        {
            Transform offestObjTr = m_OffsetObj.transform;
            if (!m_OffsetObj.activeSelf) m_OffsetObj.SetActive(true);
            //改变本地坐标
            //初始的偏移是父物体的物体的位置
            float fDestY = 0f;
            // The object first jumps 4 units above its current height, then falls to local Y 0
            // with constant acceleration deltaSpeed.
            float fCurrentY = offestObjTr.localPosition.y+4.0f;

            // 开始运动速度
            float speed = 0;
            float deltaSpeed = Random.Range(30.0f, 80.0f);
            // Fall time for 4 units under acceleration a is sqrt(2 * 4 / a); for a = 50 this gives
            // sqrt(0.16) = 0.4 s. WaitBornHorizontal uses this value so its slide lasts as long as
            // the fall.
            dropTime = Mathf.Sqrt(8.0f / deltaSpeed);

            // 动画还未结束
            while (fCurrentY > fDestY)
            {
                yield return new WaitForEndOfFrame();
                // Speed grows each frame before the move, so the real fall time only approximates
                // dropTime.
                speed += Time.deltaTime * deltaSpeed;
                fCurrentY -= Time.deltaTime * speed;
  
                if (fCurrentY < fDestY)
                {
                    fCurrentY = fDestY;
                }
                offestObjTr.localPosition = new Vector3(offestObjTr.localPosition.x, fCurrentY, offestObjTr.localPosition.z);
            }

            // Rotation is reset once the object has landed.
            offestObjTr.localRotation = Quaternion.Euler(0, 0, 0);

        }

        // Effect and sound play only after the fall, and they still play when the offset object
        // was missing.
        if (itemId != 150000010)
        {
            m_nSelfEffectId = GetItemDropEffectId(quality);

            if (nQuality == 4)
            {
                GameManager.gameManager.SoundManager.PlaySoundEffect(22011, 1);
            }

            m_EffectLogic.PlayEffect(m_nSelfEffectId);
        }
    }

    //特效和品质对应获得effectID
    private int GetItemDropEffectId(int quality)
    {
        // Qualities without a case return 0.
        int nEffectID = 0;

        switch ((EEquipQuality)quality)
        {
            case EEquipQuality.GREEN:
                nEffectID = 1021;            //绿色
                break;
            case EEquipQuality.BLUE:
                nEffectID = 1022;            //蓝色
                break;
            case EEquipQuality.YELLOW:
                nEffectID = 1016;            //橙色
                break;
            case EEquipQuality.PURPLE:
                nEffectID = 1017;            //紫色
                break;
            case EEquipQuality.RED:
                nEffectID = 1018;        //红色
                break;
            case EEquipQuality.SUITE:
                nEffectID = 1023;        //银色
                break;
            case EEquipQuality.PURPLE_SUITE:
                nEffectID = 1024;        //金色
                break;
            case EEquipQuality.ORANGE_SUITE:
                nEffectID = 1025;            //白金色
                break;
        }

        return nEffectID;
    }

    /// <summary>
    /// Clearing IsEnterBag stops Update's countdown; a flight that is already running is not
    /// touched here.
    /// </summary>
    public override void OnDisable()
    {
        IsEnterBag = false;
    }

    public override void OnDestroy()
    {
        // Reuses the OnDisable reset.
        OnDisable();
    }

    public override void Update()
    {
        if (m_EffectLogic != null)
            m_EffectLogic.MyUpdate();

        if (IsEnterBag)             // 掉落物开始向玩家移动, 进入背包
        {
            m_fCurrentWaitTime += Time.deltaTime;

            // Starts the flight once the wait reaches the delay set by EnterBag; because
            // m_fTimeBeginMove is then above zero, a second start is blocked.
            if (m_fCurrentWaitTime >= m_fEnterBagDelayTime && m_fTimeBeginMove <= 0.0f)
            {
                m_fTimeBeginMove = Time.realtimeSinceStartup;   // 记录动画开始的时间

                if (m_EffectLogic != null)
                {
                    // Client config entry 19 supplies the effect id played when the item is picked
                    // up.
                    FB_ClientConfig clientConfig = FB_ClientConfigProvider.Instance.GetDataById(19);
                    if (clientConfig != null)
                    {
                        m_EffectLogic.PlayEffect(clientConfig.Param);        //结束爆物品特效
                    }
                }

                // Model, billboard and quality effect are hidden only when a model was loaded.
                if (m_ModelObj)
                {
                    if (m_ModelObj.activeSelf) m_ModelObj.SetActive(false);
                    if (m_BillBoard.gameObject.activeSelf) m_BillBoard.gameObject.SetActive(false);
                    m_EffectLogic.StopEffect(m_nSelfEffectId, true, false);     //关闭物体上粒子状态下的特效
                }

                AddAndProcessCoroutine(MoveToPlayer());         // 开始移动
            }
        }

        // 下面的两个都必须在一起写
        LateUpdate();
        // LateUpdate and ExeFixUpdate are called here by hand, after the effect and bag logic.
        ExeFixUpdate();
    }

    public void LateUpdate()
    {
        if (m_BillBoard != null)
            m_BillBoard.RunUpdate();
    }

    IEnumerator MoveToPlayer()
    {
        // Fixed speed of 10 units per second toward a point one unit above the player's position.
        float speed = 10.0f;

        bool move = true;
        while (move)
        {
            Obj_MainPlayer mainPlayer = ObjManager.Instance.MainPlayer;
            // If the player is gone, the loop ends early; the item is still hidden and the pile
            // deleted below.
            if (mainPlayer == null || gameObject == null) break;
            Vector3 targetPosition = mainPlayer.ObjTransform.position + Vector3.up;

            //玩家低头看掉落物飞舞过程，虚位移和掉落物的相对位置
            float oriDistance = Vector3.Distance(transform.position, targetPosition);
            // Each frame the item faces the target again, then tilts by -dotRange degrees around
            // local X; dotRange is at most 10.
            transform.LookAt(targetPosition);
            float dotRange = Mathf.Min(1.0f, Vector3.Distance(transform.position, targetPosition) / oriDistance) * 10.0f;
            transform.rotation = transform.rotation * Quaternion.Euler(Mathf.Clamp(-dotRange, -42f, 42f), 0f, 0f);

            // 与目标的距离
            float newDistance = Vector3.Distance(transform.position, targetPosition);
            // Below 0.5 units, the loop ends after this last step.
            if (newDistance < 0.5f) move = false;
            // The step is capped at the remaining distance, so the item never passes the target.
            transform.Translate(Vector3.forward * Mathf.Min(speed * Time.deltaTime, newDistance));
            yield return null;
        }

        if (gameObject != null && gameObject.activeSelf == true)
            gameObject.SetActive(false);

        // Clearing the id and the bag flag after the flight leaves the component idle before the
        // parent pile is deleted.
        ItemId = -1;
        IsEnterBag = false;

        if (m_DropItem != null)
            m_DropItem.Delete();
    }

    /// <summary>
    /// Called every frame from Update; it decides whether to request a pickup or to allow a resend.
    /// </summary>
    public void ExeFixUpdate()
    {
        Obj_MainPlayer mainPlayer = ObjManager.Instance.MainPlayer;
        if (mainPlayer != null)
        {
            if (IsSendMsg == false)
            {
                // 如果没有发拾取消息，那么就发拾取物品的消息
                if (Time.realtimeSinceStartup - m_fLastPickUpTime > 1.0f)
                {
                    // Attempts are throttled to one per second, and the timer only restarts when
                    // the player is on the ground and within 0.8 units.
                    if (mainPlayer.IsFlying || MyUtility.GetDistance2D(mainPlayer.Position, transform.position) >= 0.8f)
                        return;

                    m_fLastPickUpTime = Time.realtimeSinceStartup;

                    // 背包满的话
                    if (mainPlayer.BackPackIsFull(ItemId))
                    {
                        // With a full bag, an ongoing auto pick is stopped; IsSendMsg stays false,
                        // so the check repeats a second later.
                        if (DropItemManager.Instance.IsPicking)
                            DropItemManager.Instance.StopPick();

                        return;
                    }

                    // A missing parent, or one marked as not pickable, shows tip 11656 instead of
                    // sending.
                    if (m_DropItem == null || m_DropItem.IsCanPick == false)
                    {
                        // 不可选中拾取
                        MessageTipManager.ShowTips(11656);
                        return;
                    }
                    SendDropItem();
                    IsSendMsg = true;
                }

            }
            else            // 消息已经发送但是消息没有及时得到回复，在非拾取状态下，
            {
                // A sent request that EnterBag does not follow is cleared after 0.5 s; combined
                // with the one-second throttle above, a retry goes out about a second after the
                // previous send.
                if (IsEnterBag == false && Time.realtimeSinceStartup - m_fLastPickUpTime > 0.5f)
                {
                    IsSendMsg = false;
                }
            }
        }
    }

    // ------------------------------
    public void Init(int nItemId, int nServerId, int nIndex, Vector3 vPosition, Obj_DropItem vDropItem, int totalCount, bool isNeedPlay = true)
    {
        // Cleared first, so siblings ignore this item's name board until its slide completes.
        isInit = false;

        ItemId = nItemId;
        m_nServerId = nServerId;
        m_nIndex = nIndex;
        m_nTotalCount = totalCount;
        // Position and rotation are set relative to the parent transform.
        transform.localPosition = vPosition;
        transform.localRotation = Quaternion.identity;
        m_DropItem = vDropItem;

        isNeedPlayAnim = isNeedPlay;
        Init();
    }

    public void ShowNameBoard()
    {
        string strName;
        int nQuailty = 1;

        // nQuailty is used as an index into ColorManager.ItemQualityColor, so the returned quality
        // must fall within that table.
        ItemTool.GetItemNameAndQuality(ItemId, out strName, out nQuailty);

        if (null != m_NameBoard && !string.IsNullOrEmpty(strName))
        {
            m_NameBoard.text = strName;
            //根据品质确定颜色
            UIManager.SetLabelColor(m_NameBoard, ColorManager.ItemQualityColor[nQuailty]);
        }

    }

    public void SendDropItem()
    {
        CG_ASK_PICKUP_ITEM send = new CG_ASK_PICKUP_ITEM();
        send.objId = m_nServerId;
        send.index = m_nIndex;
        // Marks the request as sent here too, so direct callers also keep ExeFixUpdate from
        // sending a duplicate.
        IsSendMsg = true;
        NetworkSystem.Instance.SendMessage(send);
    }

    public void EnterBag(bool bAuto, int nDelayCount)
    {
        IsEnterBag = true;
        // 自动拾取的延迟时间计算
        m_fEnterBagDelayTime = bAuto ? 2.0f + 0.2f * m_nTotalCount / 10.0f : 0.0f;
        // Resetting the counter restarts the wait if EnterBag is called again before the flight
        // begins.
        m_fCurrentWaitTime = 0.0f;
    }
}
