/*
 * Creates a sphere primitive at the message's posX and posZ, at a fixed height of 40.
 */
using Games.LogicObj;
using UnityEngine;

namespace Shark
{
    public class GC_SYNC_POS_Handler
    {
        public static void Execute(object msg)
        {
            GC_SYNC_POS gcmsg = msg as GC_SYNC_POS;
            GameObject go = GameObject.CreatePrimitive(PrimitiveType.Sphere);
            go.transform.position = new Vector3(gcmsg.posX, 40, gcmsg.posZ);
        }
    }
}
