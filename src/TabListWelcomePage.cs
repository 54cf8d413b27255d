/*
 * Wires the tab bar on the welcome page: the lootables and all-items tabs open their scenes by
 * build index through SceneManager, with no loading screen in between.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class TabListWelcomePage : MonoBehaviour
{
    [SerializeField] private Button welcomeTabButton;
    [SerializeField] private Button lootablesTabButton;
    [SerializeField] private Button allItemsTabButton;

    private void Awake()
    {
        lootablesTabButton.onClick.AddListener(() =>
        {
            Debug.Log("WelcomeTab onClick");
            SceneManager.LoadScene(1);
        });
        allItemsTabButton.onClick.AddListener(() =>
        {
            Debug.Log("lootablesTab onClick");
            SceneManager.LoadScene(2);
        });
    }
}
