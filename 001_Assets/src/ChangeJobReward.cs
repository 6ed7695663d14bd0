/*
 * Base component for change-job reward panels; subclasses override the empty Init.
 */
using UnityEngine;
using Shark;
using CMD.Game.Item;
using CMD.Game;
using Module.Log;

public class ChangeJobReward : ComponentBase
{
    public virtual void Init(FB_ChangeJobBase vChangeJobBase)
    {

    }
}
