/*
 * Builds one list row per item asset at Awake, cloning the row template under the given parent and
 * handing each clone its asset.
 */
using System.Collections.Generic;
using UnityEngine;


public class ScrollableListAllItemsPage : MonoBehaviour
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


            GameObject listItemObject = Instantiate(this.listItemTemplate, listItemTemplateParent);
            listItemObject.SetActive(true);

            ListItemTemplate listItemTemplate = listItemObject.GetComponent<ListItemTemplate>();
            // The asset is assigned before the row's Start runs, and Start reads it to fill in the
            // name, icon and saved count; the clone's Awake has already run but does not touch the
            // asset.
            listItemTemplate.tarkovLootableObjectSO = tarkovLootableObjectSO;

            Debug.Log(tarkovLootableObjectSO.lootableItemName);


        }
    }
}
