// Stand-in for Unity (not here): the UI and scene-loading members the scripts call.
namespace UnityEngine.UI
{
	public class Image : Component
	{
		public Color color = Color.white;
		public float fillAmount = 1f;

		public Transform rectTransform { get { return transform; } }
	}

	public class Text : Component
	{
		public string text = "";
	}

	public class Button : Component
	{
		public bool interactable = true;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(int sceneBuildIndex) { Application.LoadLevel(sceneBuildIndex); }
	}
}
