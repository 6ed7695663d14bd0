/// <summary>
/// 项目用的循环列表：NGUI 的 UIWrapContent，子物体是复用的格子，由 UIWrapContentHelper 按数据条数刷新。
/// </summary>
public class UICustomWrapContent : UIWrapContent
{
}
