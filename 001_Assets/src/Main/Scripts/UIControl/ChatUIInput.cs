/// <summary>
/// 聊天、私信、问卷填空用的输入框：就是 NGUI 的输入框（文字 value、显示它的 label、选中状态、改动时的 onChange），
/// 挂在输入框物体上代替 UIInput，界面按 ChatUIInput 取它。
/// </summary>
public class ChatUIInput : UIInput
{
}
