/*
 * Drives one row of an item list: it shows an item asset's name and icon, and keeps a count for
 * that item that the plus and minus buttons change. The count is stored in PlayerPrefs under the
 * item's name and copied onto the asset's lootableItemsNeeded field. Awake only wires up the
 * buttons. Start runs after the spawning list has assigned the asset, and it fills in the visuals
 * and loads the saved count.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;


public class ListItemTemplate : MonoBehaviour
{
	public static ListItemTemplate Instance { get; private set; }

	[SerializeField] private GameObject listItemTemplate;
	[SerializeField] private Image listItemSprite;
    [SerializeField] private TextMeshProUGUI listItemNameText;
    [SerializeField] private Button subtractCountButton;
    [SerializeField] private Button addCountButton;
    [SerializeField] private TextMeshProUGUI currentCountText;
    [SerializeField] public TarkovLootableObjectSO tarkovLootableObjectSO;

    private int currentCount;

    private void Awake()
    {
        subtractCountButton.onClick.AddListener(() =>
        {
            Debug.Log("Clicked-");
            currentCount = SubtractCount();
            UpdateVisuals();
            // The shared asset is updated after every click, so it stays in step with the saved
            // count.
            tarkovLootableObjectSO.lootableItemsNeeded = currentCount;
        });
        addCountButton.onClick.AddListener(() =>
        {
            Debug.Log("Clicked+");
            currentCount = AddCount();
            UpdateVisuals();
            tarkovLootableObjectSO.lootableItemsNeeded = currentCount;
        });
    }

    private void Start()
    {
        Debug.Log("Start");
        SetDefaults();
        // currentCount is still 0 at this point, so this sets it to the saved value; GetInt gives
        // 0 for an item that was never saved.
        currentCount += GetLootablesAmount();
        // Copying the count onto the asset keeps it in step with the saved count.
        tarkovLootableObjectSO.lootableItemsNeeded = currentCount;
        UpdateVisuals();
    }

    private void UpdateVisuals()
    {
        currentCountText.text = currentCount.ToString();
    }

    private int AddCount()
    {
        currentCount++;
        SaveLootablesAmount();
        return currentCount;
    }

    private int SubtractCount()
    {
        // Floors the count at zero: at 0 it returns without saving, so a minus click never stores
        // a negative value.
        if (currentCount == 0)
        {
            return 0;
        }
        currentCount--;
        SaveLootablesAmount();
        return currentCount;
    }

  

    public void SetLootableObject(TarkovLootableObjectSO lootableObject)
    {
        tarkovLootableObjectSO = lootableObject;
    }


    private void SaveLootablesAmount()
    {
        // The item name is the key, so two assets with the same name share one stored count; for
        // example, a saved 2 plus one click stores 3.
        PlayerPrefs.SetInt(tarkovLootableObjectSO.lootableItemName, currentCount);
        PlayerPrefs.Save();
    }

    private int GetLootablesAmount()
    {
        return PlayerPrefs.GetInt(tarkovLootableObjectSO.lootableItemName);
    }

    private void SetDefaults()
    {
        if (tarkovLootableObjectSO != null)
        {
            Debug.Log("Not null");
            listItemNameText.text = tarkovLootableObjectSO.lootableItemName;
            listItemSprite.sprite = tarkovLootableObjectSO.lootableItemIcon;
        }
        else
        {
            Debug.Log("Null");
        }
    }

}
