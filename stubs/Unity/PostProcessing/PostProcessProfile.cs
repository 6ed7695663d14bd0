// Stand-in for PostProcessing's PostProcessProfile: the effects' settings, one of each kind, made on first request.
using System.Collections.Generic;

namespace UnityEngine.Rendering.PostProcessing
{
	public sealed class PostProcessProfile : Object
	{
		public List<PostProcessEffectSettings> settings = new List<PostProcessEffectSettings>();

		public bool HasSettings<T>() where T : PostProcessEffectSettings
		{
			foreach (PostProcessEffectSettings s in settings)
				if (s is T) return true;
			return false;
		}

		public T GetSetting<T>() where T : PostProcessEffectSettings
		{
			foreach (PostProcessEffectSettings s in settings)
				if (s is T t) return t;
			return null;
		}

		/// <summary>
		/// A second instance is added when the type is already present, whereas the library throws
		/// InvalidOperationException.
		/// </summary>
		public T AddSettings<T>() where T : PostProcessEffectSettings, new()
		{
			T s = new T();
			settings.Add(s);
			return s;
		}

		public bool TryGetSettings<T>(out T outSetting) where T : PostProcessEffectSettings
		{
			outSetting = GetSetting<T>();
			return outSetting != null;
		}
	}
}
