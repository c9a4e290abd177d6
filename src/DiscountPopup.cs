/*
 * Starts hidden and publishes itself as Instance. Open sets both texts and then shows it, and
 * Close hides it. BuyNow hides it and then starts a purchase of GirlGameConfigs.discountID.
 */
using UnityEngine;
using UnityEngine.UI;

public class DiscountPopup : MonoBehaviour
{
	public static DiscountPopup Instance;
	public Text HeadLine;
	public Text Description;

	void Awake()
	{
		Instance = this;
		this.gameObject.SetActive(false);
	}

	public void Open(string headlines, string _description)
	{
		HeadLine.text = headlines;
		Description.text = _description;
		this.gameObject.SetActive(true);
	}

	public void Close()
	{
		this.gameObject.SetActive(false);
	}

	public void BuyNow()
	{
		this.gameObject.SetActive(false);
		Prime31.GoogleIAB.purchaseProduct(GirlGameConfigs.discountID);
	}
}
