namespace Shark
{
    public class GC_StartArtifactCopySceneHandler
    {
        public static void Execute(object msg)
        {
        }
    }
}
