/*
 * Drives the pages the way the start does, but with assertions: each test builds the scenes
 * through Program.SetUpScenes, goes through Loader to a page, runs frames by hand and then reads
 * or clicks objects of the active scene by name. PlayerPrefs is static and backed by
 * PlayerPrefs.txt, so saved counts outlive a test, and each test therefore uses item names of its
 * own as keys. Each click is followed by a frame so that any scene load it asks for takes effect.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The tests share the stand-in's static state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    private static List<TarkovLootableObjectSO> Open(Loader.Scene scene, params string[] itemNames)
    {
        List<TarkovLootableObjectSO> items = Program.SetUpScenes(itemNames);
        Loader.Load(scene);
        // The first frame loads the loading screen and the second the target, as the first test
        // checks.
        PlayerLoop.RunFrame();
        PlayerLoop.RunFrame();
        return items;
    }

    private static IEnumerable<GameObject> Children(GameObject parent) =>
        Enumerable.Range(0, parent.transform.childCount).Select(i => parent.transform.GetChild(i).gameObject);

    private static GameObject Child(GameObject parent, string name) => Children(parent).First(child => child.name == name);

    /// <summary>
    /// Single throws unless the active scene has exactly one root object, which holds for every
    /// scene SetUpScenes builds.
    /// </summary>
    private static GameObject Page => SceneManager.GetActiveScene().GetRootGameObjects().Single();

    /// <summary>
    /// Skips the inactive template row, and is read afresh on each access, so it reflects the
    /// children after any click.
    /// </summary>
    private static List<GameObject> Rows => Children(Child(Page, "List")).Where(row => row.activeSelf).ToList();

    private static string Text(GameObject row, string name) => Child(row, name).GetComponent<TextMeshProUGUI>().text;

    private static void Click(GameObject parent, string button)
    {
        Child(parent, button).GetComponent<Button>().onClick.Invoke();
        PlayerLoop.RunFrame();
    }

    [Fact]
    public void LoaderShowsLoadingScreenForAFrameThenTheTarget()
    {
        Program.SetUpScenes();
        Loader.Load(Loader.Scene.AllItemsPage);
        PlayerLoop.RunFrame();
        Assert.Equal("LoadingScreen", SceneManager.GetActiveScene().name);
        PlayerLoop.RunFrame();
        Assert.Equal("AllItemsPage", SceneManager.GetActiveScene().name);
    }

    [Theory]
    [InlineData(Loader.Scene.WelcomePage, "Needed items", "LootablesPage")]
    [InlineData(Loader.Scene.WelcomePage, "All items", "AllItemsPage")]
    [InlineData(Loader.Scene.LootablesPage, "Welcome", "WelcomePage")]
    [InlineData(Loader.Scene.LootablesPage, "All items", "AllItemsPage")]
    [InlineData(Loader.Scene.AllItemsPage, "Welcome", "WelcomePage")]
    [InlineData(Loader.Scene.AllItemsPage, "Needed items", "LootablesPage")]
    public void TabLoadsItsPage(Loader.Scene page, string tab, string expected)
    {
        Open(page);
        Click(Page, tab);
        Assert.Equal(expected, SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void AllItemsPageShowsARowPerItemWithItsSavedCount()
    {
        PlayerPrefs.SetInt("ShownSaved", 3);
        // ShownNeverSaved has never been saved, so the expected 0 is GetInt's default for a
        // missing key.
        List<TarkovLootableObjectSO> items = Open(Loader.Scene.AllItemsPage, "ShownSaved", "ShownNeverSaved");
        Assert.Equal(2, Rows.Count);
        Assert.Equal(new[] { "ShownSaved", "ShownNeverSaved" }, Rows.Select(row => Text(row, "Name")));
        Assert.Equal(new[] { "3", "0" }, Rows.Select(row => Text(row, "Count")));
        Assert.Same(items[1].lootableItemIcon, Child(Rows[1], "Icon").GetComponent<Image>().sprite);
    }

    [Fact]
    public void CountingChangesOnlyItsRowStopsAtZeroAndIsSaved()
    {
        PlayerPrefs.SetInt("CountedFirst", 5);
        PlayerPrefs.SetInt("CountedSecond", 1);
        List<TarkovLootableObjectSO> items = Open(Loader.Scene.AllItemsPage, "CountedFirst", "CountedSecond");
        // Its count goes from 1 to 0, stays 0 on the second "-", then becomes 1 on "+"; the first
        // row keeps 5 throughout.
        GameObject second = Rows[1];
        Click(second, "-");
        Click(second, "-");
        Assert.Equal("0", Text(second, "Count"));
        Assert.Equal(0, PlayerPrefs.GetInt("CountedSecond"));
        Assert.Equal(0, items[1].lootableItemsNeeded);
        Click(second, "+");
        Assert.Equal("1", Text(second, "Count"));
        Assert.Equal(1, PlayerPrefs.GetInt("CountedSecond"));
        // The stub stores each pair as key, tab, value, so this line shows that the count reached
        // the file.
        Assert.Contains("CountedSecond\t1", File.ReadAllLines("PlayerPrefs.txt"));
        Assert.Equal(1, items[1].lootableItemsNeeded);
        Assert.Equal("5", Text(Rows[0], "Count"));
        Assert.Equal(5, items[0].lootableItemsNeeded);
    }

    [Fact]
    public void NeededItemsPageShowsOnlyItemsSavedAboveZero()
    {
        PlayerPrefs.SetInt("NeededOne", 2);
        // A key saved as 0 covers a count that exists but is not above zero.
        PlayerPrefs.SetInt("NeededNone", 0);
        Open(Loader.Scene.LootablesPage, "NeededOne", "NeededNone");
        Assert.Equal(new[] { "NeededOne" }, Rows.Select(row => Text(row, "Name")));
    }
}
