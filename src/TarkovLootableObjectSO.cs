/*
 * Data asset for one lootable item; its name also serves as the PlayerPrefs key for that item's
 * count.
 */
using UnityEngine;

[CreateAssetMenu]
public class TarkovLootableObjectSO : ScriptableObject
{
    public string lootableItemName;
    public Sprite lootableItemIcon;
    public int lootableItemsNeeded;

}
