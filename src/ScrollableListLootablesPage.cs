/*
 * Works like the all-items list, but at Awake it spawns rows only for items whose count saved in
 * PlayerPrefs is above zero.
 */
using System.Collections.Generic;
using UnityEngine;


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


            // The saved count decides, so items counted in an earlier session are listed too.
            if (PlayerPrefs.GetInt(tarkovLootableObjectSO.lootableItemName) > 0)
			{
				GameObject listItemObject = Instantiate(this.listItemTemplate, listItemTemplateParent);
				listItemObject.SetActive(true);

				ListItemTemplate listItemTemplate = listItemObject.GetComponent<ListItemTemplate>();
				// Assigned before the row's Start reads it.
				listItemTemplate.tarkovLootableObjectSO = tarkovLootableObjectSO;
				
				Debug.Log(tarkovLootableObjectSO.lootableItemName);
			}

		}
	}
}
