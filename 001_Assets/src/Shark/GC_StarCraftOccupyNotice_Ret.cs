/*
 * Reply message 1803 holding a repeated list of SMDStarCraftOccupy entries as field 1.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Shark
{
	/// <summary>
	/// 发送星际争霸信息
	/// </summary>
	[global::MessageAttribute((ushort)1803)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_StarCraftOccupyNotice_Ret 
	{

        /// <summary>
        /// Created empty with each instance.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, TypeName = "Shark.SMDStarCraftOccupy")]
		public List<SMDStarCraftOccupy> StarCraftOccupyList = new List<SMDStarCraftOccupy>();
	}
}
