/*
 * Wires the tab bar on the lootables page, loading the welcome and all-items scenes by build
 * index. The indices must match the build order, and the switch skips Loader's loading screen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TabListLootablesPage : MonoBehaviour
{
	[SerializeField] private Button welcomeTabButton;
	[SerializeField] private Button lootablesTabButton;
	[SerializeField] private Button allItemsTabButton;

	private void Awake()
	{
		Debug.Log("Lootables page");
		welcomeTabButton.onClick.AddListener(() =>
		{
			Debug.Log("WelcomeTab onClick");
			SceneManager.LoadScene(0);
		});
		allItemsTabButton.onClick.AddListener(() =>
		{
			Debug.Log("allItemsTab onClick");
			SceneManager.LoadScene(2);
		});
	}
}
