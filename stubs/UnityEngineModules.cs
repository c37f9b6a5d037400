// Stand-in for the Unity engine's modules that the scripts use: audio, camera, animator, collider,
// UI (Image, Text, Scrollbar), scene loading and the navigation agent (which here walks straight to
// its destination, with no navmesh).
using System.Linq;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public AudioClip played;
		public void Play() => played = clip;
		public override string Shown => played == null ? null : $"played={played.name} volume={volume}";
	}

	public class Camera : Behaviour
	{
		// The active camera tagged MainCamera.
		public static Camera main => EngineHost.objects.FirstOrDefault(o => o.activeInHierarchy && o.CompareTag("MainCamera"))?.GetComponent<Camera>();
	}

	public class Animator : Behaviour
	{
		readonly System.Collections.Generic.Dictionary<string, float> floats = new System.Collections.Generic.Dictionary<string, float>();
		public float GetFloat(string name) => floats.TryGetValue(name, out var value) ? value : 0;
		public void SetFloat(string name, float value) => floats[name] = value;
	}

	public class Collider : Component { }
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public float fillAmount = 1;
		public override string Shown => $"fill={fillAmount}";
	}

	public class Text : Behaviour
	{
		public string text = "";
		public override string Shown => $"text=\"{text}\"";
	}

	public class Scrollbar : Behaviour
	{
		public float value;
		public override string Shown => $"value={value}";
	}
}

namespace UnityEngine.SceneManagement
{
	// Loads at the end of the frame from the builder that the host registered for the index.
	public static class SceneManager
	{
		public static void LoadScene(int sceneBuildIndex) => EngineHost.pendingScene = sceneBuildIndex;

		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
		{
			LoadScene(sceneBuildIndex);
			return EngineHost.pendingLoad = new AsyncOperation();
		}
	}
}

namespace UnityEngine.AI
{
	public class NavMeshAgent : MonoBehaviour
	{
		public float speed = 3.5f;
		Vector3? destination;

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			return true;
		}

		void Update()
		{
			if (!(destination is Vector3 target)) return;
			Vector3 way = target - transform.position;
			float step = speed * Time.deltaTime;
			transform.position = way.magnitude <= step ? target : transform.position + way * (step / way.magnitude);
		}
	}
}
