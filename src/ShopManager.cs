/*
 * Runs the shop. PurchaseItem buys item 1 with in-game points and hands every other unowned item
 * to PurchaseHandler. ItemPurchased marks an item as owned, applies its effect, saves, reloads and
 * refreshes the buy buttons and price labels. Coin packs are reset to unowned after they are
 * applied, so they can be bought again.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopManager : MonoBehaviour
{
	public Text TotalCash_Text;
	public GameObject[] allItemsObject;
	public GameObject[] BuyButtons;
	public Text[] PriceText;
	public int ballSwingPrice = 500;
	public GameObject coinIcon,coinText;
	public GameObject notEnoughCoins,watchVideoPanel;

	public static ShopManager instance;
	public bool	isTestInapp;

	// Use this for initialization
	void Start ()
	{
		instance = this;
		Data_Utility.currentItemToPurchase=0;
		ShowCash();
		UpdateItems();

		if(isTestInapp)
		{
			Debug.LogError("TestInapp");
		}
	}

	void DisablenotEnoughCoins()
	{
		if(notEnoughCoins)
		{
			notEnoughCoins.SetActive(false);
		}
		if(watchVideoPanel)
		{
			watchVideoPanel.SetActive(true);
		}
	}

	public void PurchaseItem(int itemNumber)
	{
		for(int i=0; i<allItemsObject.Length ; i++)
		{
			// Only an unowned item is handled. An index outside allItemsObject matches nothing, so
			// the call does nothing.
			if(i == itemNumber && Data_Utility.allItems[i] == 0)
			{
				if(i==1) // Only for ball swing
				{
					// With 650 points, buying costs 500 and leaves 150, and the item is applied at
					// once.
					if(Data_Utility.totalPoints >= ballSwingPrice)
					{
						Data_Utility.totalPoints-=ballSwingPrice;
						ItemPurchased(i);
						SaveData();
					}
					else
					{
						if(notEnoughCoins)
						{
							notEnoughCoins.SetActive(true);
						}
						// The warning shows for one second, then is hidden and the watch-video
						// panel opens.
						Invoke("DisablenotEnoughCoins",1);
					}
					break;
				}
				Data_Utility.currentItemToPurchase=i;
				Purchase(i);
				break;
			}
		}
	}

	public void Purchase(int currentItem)
	{
		PurchaseHandler.instance.Purchase(Data_Utility.ItemBundles[currentItem]);
	}

	/// <summary>
	/// The item is marked owned before SetValues runs, so the coin-pack cases can set it back to 0.
	/// </summary>
	public void ItemPurchased(int itemNumber)
	{
		for(int i=0; i<allItemsObject.Length;i++)
		{
			if(i == itemNumber)
			{
				Data_Utility.allItems[itemNumber]=1;
				SetValues(i);
				break;
			}
		}
		Data_Utility.currentItemToPurchase=0;
		SaveData();
		UpdateItems();
	}

	void SetValues(int item)
	{
		switch(item)
		{
		case 0:
			Data_Utility.isShowAds=false;
			break;
		case 1:
			Data_Utility.isCurveControl=true;
			break;
		// Coin packs add points and go back to unowned. For example, 200 points become 900 with
		// item 2.
		case 2:
			Data_Utility.totalPoints+=700;
			Data_Utility.allItems[2]=0;
			break;
		case 3:
			Data_Utility.totalPoints+=1500;
			Data_Utility.allItems[3]=0;
			break;
		// The bundle adds 1500 points and also marks item 0, ad removal, as owned.
		case 4:
			Data_Utility.totalPoints+=1500;
			Data_Utility.isShowAds=false;
			Data_Utility.allItems[4]=1;
			Data_Utility.allItems[0]=1;
			break;
		}
	}

	public void UpdateItems()
	{
		// The loop uses the BuyButtons index for allItems, PriceText and ItemPrice as well, so all
		// of them must be at least as long as BuyButtons.
		for(int i=0; i<BuyButtons.Length; i++)
		{
			if(Data_Utility.allItems[i]==1)
			{
				if(BuyButtons[i])
				{
				BuyButtons[i].SetActive(false);
				}
				ShowText(PriceText[i],string.Empty);

				if(i==1)
				{
					if(coinIcon)
					{
						coinIcon.SetActive(false);
					}
					if(coinText)
					{
						coinText.SetActive(false);
					}
				}
			}
			else{
				if(BuyButtons[i])
				{
				BuyButtons[i].SetActive(true);
				}
				ShowText(PriceText[i],Data_Utility.ItemPrice[i]);
				if(i==1)
				{
					if(coinIcon)
					{
						coinIcon.SetActive(true);
					}
					if(coinText)
					{
						coinText.SetActive(true);
						coinText.GetComponent<Text>().text=ballSwingPrice+string.Empty;
					}
				}
			}
		}
	}

	void SaveData()
	{
		Data_Utility.instance.SaveData_IntoFile();
		Data_Utility.instance.LoadData_FromFile();
		ShowCash();
	}

	void ShowText(Text textComponent , string stringVal)
	{
		if(textComponent)
		{
			textComponent.text=stringVal;
		}
		else{
			Debug.LogError("Text Component Not Found!");
		}
	}

	public void ShowCash()
	{
		ShowText(TotalCash_Text,Data_Utility.totalPoints+string.Empty );
	}
}
