// Stand-in for PostProcessing's PostProcessVolume: holds a profile.
namespace UnityEngine.Rendering.PostProcessing
{
	public sealed class PostProcessVolume : MonoBehaviour
	{
		public PostProcessProfile sharedProfile;
		public bool isGlobal;
		public float weight = 1f;
		public float priority;

		PostProcessProfile m_Profile;

		public PostProcessProfile profile
		{
			get
			{
				// The shared profile itself is handed back, whereas the library gives each volume
				// its own copy.
				if (m_Profile == null) m_Profile = sharedProfile != null ? sharedProfile : new PostProcessProfile();
				return m_Profile;
			}
			set { m_Profile = value; }
		}
	}
}
