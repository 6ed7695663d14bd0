/*
 * Marks one mission target area in the scene and tells the server when the main player comes
 * within one unit of it. AreaItemManager creates the GameObject and calls Init, which sets the
 * area id, position, trigger collider, kinematic body and optional effect. Update then polls the
 * player's distance every frame, and OnDestroy unregisters the component from GameManager.
 */
using UnityEngine;
using Shark;
using Games.LogicObj;
using Games.Scene;

public class AreaItem : ComponentBase
{
    /// <summary>
    /// Area id set by Init; it is -1 until then, and Update sends nothing while it is -1.
    /// </summary>
    private int m_nId = -1;
    /// <summary>
    /// Set only after a message goes out and cleared whenever the player is outside, so each visit
    /// sends at most one message; while the player is inside and the mission is not yet accepted,
    /// it stays false and the check repeats every frame.
    /// </summary>
    private bool m_bEnterSent = false;
    private EffectLogic m_EffectLogic;
    private Obj_MainPlayer mainPlayer;

    public override void Awake()
    {
        // MainPlayer is read only here, so Update stays idle if it was null when Awake ran.
        mainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
    }

    public override void Update()
    {
        if (mainPlayer != null)
        {
            // This is a full 3D distance, so height counts: a player 0.6 away across and 0.9 up is
            // about 1.08 away, which is outside.
            bool bInside = Vector3.Distance(mainPlayer.ObjTransform.position, transform.position) < 1;
            if (!bInside)
            {
                m_bEnterSent = false;
            }
            if (bInside && !m_bEnterSent)
            {
                if (m_nId != -1)
                {
                    int missionId = GameManager.gameManager.MissionManager.GetMissionByArea(GameManager.gameManager.RunningScene, m_nId);
                    if (missionId != -1)
                    {
                        MissionUnit vMissionUnit = GameManager.gameManager.MissionManager.GetMissionUnit(missionId);
                        if (vMissionUnit != null)
                        {
                            //接受的时候才去通知服务器
                            if (vMissionUnit.State == EMission_State.EMission_Accept)
                            {
                                CG_EnterArea_Ask vEnter = new CG_EnterArea_Ask();
                                vEnter.missionId = missionId;
                                vEnter.areaId = m_nId;
                                NetworkSystem.Instance.SendMessage(vEnter);
                                m_bEnterSent = true;
                            }
                        }
                    }
                }
            }
        }
    }

    public void Init(FB_MissionEnterArea vArea)
    {
        m_nId = vArea.TargetAreaId;
        Vector3 vPos = new Vector3(vArea.TargetPosX, 0f, vArea.TargetPosZ);
        // A Y of exactly 0 lets ActiveScene.GetTerrainPosition pick the position from X and Z; any
        // other Y is used with 0.5 added.
        if (vArea.TargetPosY == 0f)
        {
            gameObject.transform.localPosition = ActiveScene.GetTerrainPosition(vPos);
        }
        else
        {
            gameObject.transform.localPosition = new Vector3(vArea.TargetPosX, vArea.TargetPosY + 0.5f, vArea.TargetPosZ);
        }

        gameObject.layer = (int)Games.Scene.Layer.Trigger;
        BoxCollider trigger = gameObject.AddComponent<BoxCollider>();
        trigger.size = Vector3.one;
        trigger.isTrigger = true;

        Rigidbody rigidBody = gameObject.AddComponent<Rigidbody>();
        rigidBody.useGravity = false;
        rigidBody.isKinematic = true;
        // The effect is created at most once per component; an EffectID of -1 means no effect.
        if (vArea.EffectID != -1 && m_EffectLogic == null)
        {
            m_EffectLogic = ComponentFactory.Inst.CheckAndCreateComponent<EffectLogic>(gameObject);
            if (m_EffectLogic != null)
            {
                m_EffectLogic.InitEffect(gameObject, -1);
                m_EffectLogic.PlayEffect(vArea.EffectID, null, null, null);
            }
        }
    }

    public override void OnDestroy()
    {
        // Pairs with the AddComponentBase call that AreaItemManager makes when it creates the
        // item.
        GameManager.Instance.RemoveComponentBase<AreaItem>(this);
    }
}
