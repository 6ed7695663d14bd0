using UnityEngine;

/// <summary>
/// 挂在特效物体上的标记：试衣时换装只处理模型的渲染部件，带这个组件的是特效，跳过。
/// </summary>
public class EffectSetting : MonoBehaviour
{
}
