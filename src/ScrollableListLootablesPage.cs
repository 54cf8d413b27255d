using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Builds rows only for items whose needed count is above zero.
/// </summary>
public class ScrollableListLootablesPage : MonoBehaviour
{
	 [SerializeField] private GameObject listItemTemplate;
    [SerializeField] private Transform scrollableList;
	[SerializeField] private List<TarkovLootableObjectSO> tarkovLootableItemsList;
	[SerializeField] private Transform listItemTemplateParent;

	private void Awake()
	{
		GenerateAllListItems();
	}


	private void GenerateAllListItems()
	{
		foreach (TarkovLootableObjectSO tarkovLootableObjectSO in tarkovLootableItemsList)
		{

            Debug.Log("current item- " + tarkovLootableObjectSO.lootableItemName);


            // The count is whatever the asset holds when this page loads. Items whose rows have
            // not run Start this session still read their asset's stored value, not PlayerPrefs.
            if (tarkovLootableObjectSO.lootableItemsNeeded > 0)
			{
				GameObject listItemObject = Instantiate(this.listItemTemplate, listItemTemplateParent);
				listItemObject.SetActive(true);

				ListItemTemplate listItemTemplate = listItemObject.GetComponent<ListItemTemplate>();
				listItemTemplate.tarkovLootableObjectSO = tarkovLootableObjectSO;
				
				Debug.Log(tarkovLootableObjectSO.lootableItemName);
			}

		}
	}
}
