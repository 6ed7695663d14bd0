using UnityEngine;

/// <summary>
/// 挂在翅膀、神器等模型上的一组特效的根：界面按显示设置打开或关闭整组特效。
/// </summary>
public class EffectSettingCollection : MonoBehaviour
{
}
