using UnityEngine;
using UnityEngine.SceneManagement;

// Goes to a scene through the "loading" scene, where this component loads it in the background.
public class CustomLevelLoader : MonoBehaviour
{
	public static CustomLevelLoader Instance;
	public static float Progress;
	static string nextLevel = "menu";
	public AsyncOperation levelAsync;

	public static void LoadLevel(string name)
	{
		Time.timeScale = 1f;
		nextLevel = name;
		SceneManager.LoadScene("loading");
	}

	void Awake()
	{
		Instance = this;
		Progress = 0f;
		levelAsync = SceneManager.LoadSceneAsync(nextLevel);
		levelAsync.allowSceneActivation = false;
	}

	void Update()
	{
		Progress = levelAsync.progress;
	}
}
