// The start: does the Unity player's part. It makes the item assets, builds the four scenes in
// code, opens the app through the loading screen, runs frames and prints the screen after each,
// and clicks the shown button whose number is read from standard input.
using System;
using System.Collections.Generic;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Buttons of the last printed screen in print order, so entry n-1 is the one shown as [n].
    /// </summary>
    private static readonly List<Button> shownButtons = new List<Button>();

    public static void Main(string[] args)
    {
        // Each command-line argument becomes one item.
        SetUpScenes(args);
        Loader.Load(Loader.Scene.WelcomePage);
        // Runs frames until no scene load is pending, so a settled page is printed before any
        // input is read.
        RunFrames();
        // With three buttons shown, "3" clicks the third, while "0", "4" or "x" are ignored with
        // no frame run; the loop ends at end of input.
        for (string line; (line = Console.ReadLine()) != null;)
        {
            if (int.TryParse(line, out int number) && number > 0 && number <= shownButtons.Count)
            {
                // A scene load that the listeners ask for waits for the next frame, which
                // RunFrames supplies.
                shownButtons[number - 1].onClick.Invoke();
                RunFrames();
            }
        }
    }

    /// <summary>Makes one asset per item name and builds the scenes in build order, as a scene file would.</summary>
    public static List<TarkovLootableObjectSO> SetUpScenes(params string[] itemNames)
    {
        var items = new List<TarkovLootableObjectSO>();
        foreach (string itemName in itemNames)
        {
            var item = ScriptableObject.CreateInstance<TarkovLootableObjectSO>();
            item.lootableItemName = itemName;
            item.lootableItemIcon = new Sprite { name = "blank" };
            items.Add(item);
        }
        // Cleared so that repeated calls, as in the tests, add no duplicates; list position gives
        // the build index, from WelcomePage 0 through LoadingScreen 3.
        SceneManager.scenesInBuild.Clear();
        // Builders run after the scene switch, so their new GameObjects join the new scene; the
        // welcome page must be activated here because Page leaves it inactive.
        SceneManager.scenesInBuild.Add(("WelcomePage", () => Page<TabListWelcomePage>("Welcome").SetActive(true)));
        SceneManager.scenesInBuild.Add(("LootablesPage", () => ListPage<TabListLootablesPage, ScrollableListLootablesPage>("Needed items", items)));
        SceneManager.scenesInBuild.Add(("AllItemsPage", () => ListPage<TabListAllItemsPage, ScrollableListAllItemsPage>("All items", items)));
        SceneManager.scenesInBuild.Add(("LoadingScreen", () => new GameObject("Loading...").AddComponent<LoaderCallback>()));
        return items;
    }

    /// <summary>A page with its tab bar, left inactive so that its fields are set before Awake.</summary>
    private static GameObject Page<TTabs>(string title) where TTabs : MonoBehaviour, new()
    {
        var page = new GameObject(title);
        page.SetActive(false);
        TTabs tabs = page.AddComponent<TTabs>();
        // These children are active themselves but inactive in the hierarchy, so their Buttons do
        // not wake yet either.
        Set(tabs, "welcomeTabButton", Child(page, "Welcome").AddComponent<Button>());
        Set(tabs, "lootablesTabButton", Child(page, "Needed items").AddComponent<Button>());
        Set(tabs, "allItemsTabButton", Child(page, "All items").AddComponent<Button>());
        return page;
    }

    private static void ListPage<TTabs, TList>(string title, List<TarkovLootableObjectSO> items)
        where TTabs : MonoBehaviour, new() where TList : MonoBehaviour, new()
    {
        GameObject page = Page<TTabs>(title);
        GameObject list = Child(page, "List");
        GameObject row = Child(list, "Row");
        // Inactive template: never printed, updated or woken; its listItemTemplate points at the
        // row itself, which the stub's Instantiate redirects to each copy.
        row.SetActive(false);
        ListItemTemplate template = row.AddComponent<ListItemTemplate>();
        Set(template, "listItemTemplate", row);
        Set(template, "listItemSprite", Child(row, "Icon").AddComponent<Image>());
        Set(template, "listItemNameText", Child(row, "Name").AddComponent<TextMeshProUGUI>());
        Set(template, "subtractCountButton", Child(row, "-").AddComponent<Button>());
        Set(template, "addCountButton", Child(row, "+").AddComponent<Button>());
        Set(template, "currentCountText", Child(row, "Count").AddComponent<TextMeshProUGUI>());
        TList scrollableList = page.AddComponent<TList>();
        Set(scrollableList, "listItemTemplate", row);
        Set(scrollableList, "scrollableList", list.transform);
        Set(scrollableList, "tarkovLootableItemsList", items);
        Set(scrollableList, "listItemTemplateParent", list.transform);
        // Wakes the tab bar, then the list, while the inactive row stays asleep.
        page.SetActive(true);
    }

    private static GameObject Child(GameObject parent, string name)
    {
        var child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }

    /// <summary>
    /// Private fields of a base class are not found; an unknown name makes GetField return null and
    /// SetValue throw.
    /// </summary>
    private static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);

    /// <summary>
    /// Runs at least one frame, printing after each.
    /// </summary>
    private static void RunFrames()
    {
        do
        {
            PlayerLoop.RunFrame();
            PrintScreen();
        }
        while (SceneManager.isLoading);
    }

    private static void PrintScreen()
    {
        shownButtons.Clear();
        Console.WriteLine("== " + SceneManager.GetActiveScene().name);
        foreach (GameObject root in SceneManager.GetActiveScene().GetRootGameObjects()) Print(root, 0);
    }

    private static void Print(GameObject gameObject, int depth)
    {
        // An inactive object hides its whole subtree, so template rows get no number.
        if (!gameObject.activeSelf) return;
        Button button = gameObject.GetComponent<Button>();
        TextMeshProUGUI text = gameObject.GetComponent<TextMeshProUGUI>();
        if (button != null) shownButtons.Add(button);
        // Buttons are numbered from 1, depth-first over the whole screen, and shown by name; a
        // text shows its string.
        string shown = button != null ? "[" + shownButtons.Count + "] " + gameObject.name : text != null ? text.text : gameObject.name;
        Console.WriteLine(new string(' ', 2 * depth) + shown);
        for (int i = 0; i < gameObject.transform.childCount; i++) Print(gameObject.transform.GetChild(i).gameObject, depth + 1);
    }
}
