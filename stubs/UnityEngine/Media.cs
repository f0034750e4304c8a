// Stand-in for the Unity engine (UnityEngine): sound and the camera. Nothing is heard or drawn.
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public AudioClip clip;

		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = clip != null;
		}
	}

	public class Camera : Component
	{
		public const float screenWidth = 800, screenHeight = 480;

		public float orthographicSize = 5;

		/// <summary>Orthographic: orthographicSize world units from the screen's centre to its top.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 point)
		{
			float unit = orthographicSize / (screenHeight / 2);
			return transform.position + new Vector3((point.x - screenWidth / 2) * unit, (point.y - screenHeight / 2) * unit, point.z);
		}
	}
}
