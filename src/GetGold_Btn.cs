/*
 * Swaps the prepare screen for the gold shop, queuing the prepare screen to reappear and volume to
 * reset when the shop closes.
 */
using UnityEngine;



public class GetGold_Btn : MonoBehaviour 
{
	
	public void OpenBuyGoldUI(){
		
		StartUp.Instance.prepareUI.gameObject.SetActive(false);
		StartUp.Instance.buyGoldUI.GetComponent<buygoldUI>().CloseToShow.Add(StartUp.Instance.prepareUI.gameObject);
		StartUp.Instance.buyGoldUI.GetComponent<buygoldUI>().CloseVolume = true;
		StartUp.Instance.buyGoldUI.SetActive (true);
	}	
}
