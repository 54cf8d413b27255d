/*
 * On its first Update, hands control back to Loader to open the stored target scene; the flag
 * keeps that to a single call.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoaderCallback : MonoBehaviour
{
    private bool isFirstUpdate = true;

    private void Update()
	{

        if (isFirstUpdate)
		{
			isFirstUpdate = false;
            Loader.LoaderCallback();
			
		}
	}
}
