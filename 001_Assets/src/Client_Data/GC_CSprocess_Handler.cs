using Shark;
using Games.GlobeDefine;
using Games.LogicObj;
using AssetPipeline;
using Google.ProtocolBuffers;

public class GC_CSprocess_Handler
{
    public static void Execute(object msg)
    {
    }
}
