/*
 * Execute accepts any message and does nothing with it.
 */
using Shark;
using UnityEngine;
using Games.GlobeDefine;
using Games.Network;
 
 


public class GC_ExtraTitleBroadCastHandler  
{ 	
	public static void Execute(object msg)
	{ 
	}
}
