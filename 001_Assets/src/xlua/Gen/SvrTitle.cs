/*
 * Data shapes that the hot-fix config JSON maps onto by field name.
 */
using UnityEngine;

public class SvrTitle
{
	public int ServerId;
	public string Pargma1;
	public string Pargma2;
	public string sprite;
	public int Mode;

	public int Width;
	public int Height;
	public int X;
	public int Y;
	public int Z;

    /// <summary>
    /// Each check matches one Mode value, 0 to 3 in order; any other Mode makes all four false.
    /// </summary>
    public bool IsCDNTex() { return Mode == 0; }
    public bool IsPkgTex() { return (Mode == 1); }
    public bool IsAtlas() { return (Mode == 2); }
    public bool IsAtlasAni() { return (Mode == 3); }    
}

public class HotFixCfg 
{
    public bool ClientDataByThread;
    public bool PublicDataByThread;
    public string MaintainSvrTime;
    public bool OpenLog;
    public bool OpenGM;
    public SvrTitle[] SvrTitles;
}
