/*
 * Switches scenes in two steps: Load stores the target and opens the loading scene, and that
 * scene's LoaderCallback component then calls LoaderCallback here to open the stored target.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Loader
{
	public enum Scene
	{
		WelcomePage,
		LootablesPage,
		AllItemsPage,
		LoadingScreen,
	}

	private static Scene targetScene;

	public static void Load(Scene targetScene)
	{
		Loader.targetScene = targetScene;

		// Scenes are loaded by enum name, so each name must match a scene in the build.
		SceneManager.LoadScene(Scene.LoadingScreen.ToString());
        Debug.Log("Here");
    }
    
    
	public static void LoaderCallback()
	{
        Debug.Log("Here2");
        SceneManager.LoadScene(targetScene.ToString());
        Debug.Log("Here3");

    }
}
