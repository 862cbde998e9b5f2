using UnityEngine;

/// <summary>
/// In-app purchases: product 0 removes ads, 1 and 2 are the second and third jetpack. A paid
/// product's key is stored as 1, the key the menu and the shop read.
/// </summary>
public class GSF_InAppController {

	public static readonly GSF_InAppController Instance = new GSF_InAppController();

	static readonly string[] products = {
		"jetman.police.simulator_rds",
		"jetman.police.simulator_jetpack2",
		"jetman.police.simulator_jetpack3"
	};

	public void BuyInAppProduct(int productIndex)
	{
		if (AppStore.Purchase(products[productIndex]))
		{
			PlayerPrefs.SetInt(products[productIndex], 1);
			if (productIndex == 0)
			{
				MainMenu.Instance.removeAddButtonDisable();
			}
		}
	}
}
