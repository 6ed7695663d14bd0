/*
 * Turns mouse and touch taps into world clicks for the main player. On each Update, when no camera
 * or joystick drag is running, a press is recorded for each pointer only if it did not land on
 * visible UI. On release, if the pointer moved less than drag pixels, a ray from the main camera
 * picks a collect item, a friendly NPC or a character. The same press position also goes to
 * TheDestinyManager and ShenWangDianManager. ReleaseTouch clears pending presses so that the next
 * release is not taken as a click.
 */
using System.Collections.Generic;
using UnityEngine;

public class ProcessInput
{

	public enum STICK_STATE
	{
		STICK_STATE_FORWARD = 0,
		STICK_STATE_BACKWARD,
		STICK_STATE_LEFT,
		STICK_STATE_RIGHT,

		STICK_STATE_NUM,
	}
	public enum MOUSE_BUTTON
	{
		MOUSE_BUTTON_LEFT	= 0,
		MOUSE_BUTTON_RIGHT,
		MOUSE_BUTTON_MIDDLE, 
	}

    /// <summary>
    /// Press record for one pointer: Pressed is set only when the press began off visible UI, and
    /// Pos is where it began.
    /// </summary>
    class ClientInput
    {
        public int FingerId;
        public bool Pressed;
        public Vector3 Pos;
    }

    /// <summary>
    /// Maximum movement in screen pixels between press and release for a tap; it is compared
    /// squared, so 20 becomes 400.
    /// </summary>
    private float drag = 20f;
    /// <summary>
    /// Keyed by pointer: the mouse uses key 0 and touches use fingerId, so finger 0 shares the
    /// mouse entry.
    /// </summary>
    private Dictionary<int, ClientInput> currentTouch = new Dictionary<int, ClientInput>();
    /// <summary>
    /// Reused buffer for RaycastNonAlloc in Object_Click; at most 8 hits are examined per click.
    /// </summary>
    private RaycastHit[] hitResult = new RaycastHit[8];



    public void Update()
    {
        ProcessClientInput();
    }
 

    void ProcessClientInput()
    {
        if (GfxLogicBrige.Instance.GoMainPlayer == null)
        {
            return;
        }

        if( CameraLogic.Instance != null && CameraLogic.Instance.IsOnDragCamera)
        {
            return;
        }
        // A joystick drag blocks clicks except while RunningScene is 1350.
        if(JoyStickLogic.Instance() != null && JoyStickLogic.Instance().IsOnDragMove && GameManager.gameManager.RunningScene != 1350)
        {
            return;
        }

        ProcessMounse();
        ProcessTouch();
    }

    void ProcessMounse()
    {
        bool bMouseDown = Input.GetMouseButtonDown(0);
        bool bMouseUp = Input.GetMouseButtonUp(0);
        Vector3 vPos = Input.mousePosition;

        if (bMouseDown)
        {
            ClientInput input = null;
            if (!currentTouch.TryGetValue(0, out input))
            {
                input = new ClientInput();
                currentTouch.Add(0, input);
            }

            // Cleared first, so a press on visible UI cannot reuse an older position.
            input.Pressed = false;
            input.Pos = Vector3.zero;
            if (AnalyseMousePos_Stay(vPos))
            {
                input.Pressed = true;
                input.Pos = vPos;
            }
            
        }
        if (bMouseUp)
        {
            ClientInput input = null;
            if (!currentTouch.TryGetValue(0, out input))
            {
                return;
            }
            if (input.Pressed)
            {
                // Example: a press at (100,100) and release at (112,115) give 144+225=369, below
                // 400, so it counts as a click; a release at (115,115) gives 450 and is treated as
                // a drag.
                if((input.Pos - vPos).sqrMagnitude < drag * drag)
                {
                    AnalyseMousePos_Click(input.Pos);
                    GameManager.gameManager.TheDestinyManager.AnalyseMousePos_Click(input.Pos);
                    GameManager.gameManager.ShenWangDianManager.AnalyseMousePos_Click(input.Pos);
                }
            }
            input.Pressed = false;   
        }
    }
    void ProcessTouch()
    {
        Touch[] touches = GameManager.gameManager.PhysicHelper.GetTouchs();
        for (int i = 0; i < touches.Length; i++)
        {
            Vector3 pos = touches[i].position;
            bool bBegin = touches[i].phase == TouchPhase.Began;
            // Ended or Canceled counts as the release, the same as mouse button up.
            bool DoubleTouch = touches[i].phase == TouchPhase.Ended || touches[i].phase == TouchPhase.Canceled;
            if (bBegin)
            {
                ClientInput input = null;
                if(!currentTouch.TryGetValue(touches[i].fingerId, out input))
                {
                    input = new ClientInput();
                    currentTouch.Add(touches[i].fingerId, input);
                }

                input.Pressed = false;
                input.Pos = GameManager.gameManager.NavHelper.GetVector3Zero();
                if (AnalyseMousePos_Stay(pos))
                {
                    input.Pressed = true;
                    input.Pos = pos;
                }
            }
            if (DoubleTouch)
            {
                ClientInput input = null;
                if (!currentTouch.TryGetValue(touches[i].fingerId, out input))
                {
                    return;
                }
                if (input.Pressed)
                {
                    if ((input.Pos - pos).sqrMagnitude < drag * drag)
                    {
                        AnalyseMousePos_Click(input.Pos);
                        GameManager.gameManager.TheDestinyManager.AnalyseMousePos_Click(input.Pos);
                        GameManager.gameManager.ShenWangDianManager.AnalyseMousePos_Click(input.Pos);
                    }
                }
                input.Pressed = false;
            }
        }
    }
    /// <summary>
    /// Casts from the UI camera up to 100 units against the given mask, and any hit that
    /// GfxUtils.IsHitVisibal accepts blocks the press. With no UI camera, every press is accepted.
    /// </summary>
    private bool AnalyseMousePos_Stay(Vector3 posPressed)
    {
        if (null != UICamera.mainCamera)
        {
            RaycastHit[] hitResults = Physics.RaycastAll(UICamera.mainCamera.ScreenPointToRay(posPressed), 100, 1048864);
            for (int i=0;i< hitResults.Length;i++)
            {
                if(GfxUtils.IsHitVisibal(hitResults[i].point, hitResults[i].collider.gameObject))
                {
                    return false;
                }
            }
        }
        return true;
    }
    private void Object_Click(Ray vRay)
    {
        if (null == GfxLogicBrige.Instance.GoMainPlayer)
        {
            return;
        }

        RaycastHit checkHit;
        // First pass: the single nearest hit is tried as a collect item, then as a friendly NPC;
        // either match ends the click.
        if (Physics.Raycast(vRay, out checkHit, 100, -2049))
        {
            if (GroupPointClick(checkHit))
            {
                return;
            }
            if (NpcClick(checkHit))
            {
                return;
            }
        }

        int hitCount = Physics.RaycastNonAlloc(vRay, hitResult, 100, -2049);
        if (hitCount > 0)
        {
            RaycastHit firstHit = hitResult[0];

            // Second pass: hits within 0.5 units of hitResult[0] are tried in turn. For example,
            // distances 10.0, 10.3 and 11.0 try the first two and stop at the third.
            for (int i = 0; i < hitCount; i++)
            {
                RaycastHit tempHit = hitResult[i];
                if (Mathf.Abs(firstHit.distance - tempHit.distance) < 0.5f)
                {
                    if (GroupPointClick(tempHit))
                    {
                        return;
                    }
                    if (NpcClick(tempHit))
                    {
                        return;
                    }
                }
                else
                {
                    break;
                }
            }

            // If no group point or NPC matched, a hit on layer 14 or 10 is preferred for character
            // selection; otherwise hitResult[0] is used.
            for (int i = 0; i < hitCount; i++)
            {
                if (hitResult[i].collider.gameObject.layer == 14 || hitResult[i].collider.gameObject.layer == 10)
                {
                    firstHit = hitResult[i];
                    break;
                }
            }

            CharacterClick(firstHit);
        }
    }
    private bool NpcClick(RaycastHit vRaycastHit)
    {

        Games.LogicObj.Obj_NPC vNPC = ObjFactory.Inst.GetComponent<Games.LogicObj.Obj_NPC>(vRaycastHit.collider.gameObject, null);
        // Only NPCs that Reputation.IsEnemy rejects are selected here; enemy NPCs fall through to
        // the character selection.
        if (vNPC != null && !Games.LogicObj.Reputation.IsEnemy(vNPC))
        {
            Singleton<ObjManager>.Instance.MainPlayer.OnSelectTarget(vNPC, true);
            return true;
        }
        return false;
    }
    private bool GroupPointClick(RaycastHit vRaycastHit)
    {
        if (vRaycastHit.collider.gameObject && vRaycastHit.collider.gameObject.CompareTag("CollectItem"))
        {
            GameManager.gameManager.GroupPointsManager.PickUpGroupPoint(vRaycastHit.collider.gameObject);
            return true;
        }
        return false;
    }

    void CharacterClick(RaycastHit vRaycastHitCharacter)
    {
        int nSeverObjId = -1;
        // The collider's GameObject name is read as the server object ID. Names that are not
        // integers are ignored, and clicking the main player's own object does nothing.
        if (int.TryParse(vRaycastHitCharacter.collider.gameObject.name, out nSeverObjId))
        {
            Games.LogicObj.Obj_MainPlayer player = Singleton<ObjManager>.GetInstance().MainPlayer;
            Games.LogicObj.Obj_Character target = Singleton<ObjManager>.Instance.FindObjCharacterInScene(nSeverObjId);

            if(target != null && player.gameObject != vRaycastHitCharacter.collider.gameObject)
            {
                //如果点击的对象不是角色自己
                player.OnSelectTarget(target, true);
                player.m_AutoCombatStarPos = vRaycastHitCharacter.collider.transform.position;
            }
        }
    }
    private void AnalyseMousePos_Click(Vector3 posPressed)
    {
        // Clicks are dropped while UIManager.IsFilterInput() is true or no main camera exists; the
        // ray here uses Camera.main, not the UI camera.
        if (false == UIManager.IsFilterInput() && Camera.main)
        {
            Ray vray = Camera.main.ScreenPointToRay(posPressed);

            Object_Click(vray);
        }
    }

    public void ReleaseTouch()
    {
        // Only clears Pressed; positions and entries stay, and the next press overwrites them.
        var etor = currentTouch.GetEnumerator();
        while (etor.MoveNext())
        {
            etor.Current.Value.Pressed = false;
        }
    }
}
