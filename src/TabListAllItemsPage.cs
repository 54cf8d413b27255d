/*
 * Wires the tab bar on the all-items page: the welcome and lootables tabs load scenes by build
 * index, so the build order must match the tabs. These loads call SceneManager directly rather
 * than going through Loader's loading screen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TabListAllItemsPage : MonoBehaviour
{
    [SerializeField] private Button welcomeTabButton;
    [SerializeField] private Button lootablesTabButton;
    [SerializeField] private Button allItemsTabButton;

    private void Awake()
    {
        welcomeTabButton.onClick.AddListener(() =>
        {
            Debug.Log("WelcomeTab onClick");
            SceneManager.LoadScene(0);
        });
        lootablesTabButton.onClick.AddListener(() =>
        {
            Debug.Log("lootablesTab onClick");
            SceneManager.LoadScene(1);
        });
    }
}
