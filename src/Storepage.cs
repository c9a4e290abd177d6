/*
 * Hidden at Awake and published as Obj. Purchaseitem forwards its index to
 * GirlGameConfigs.mee.PurchaseItem, and Closestore hides it.
 */
using UnityEngine;

public class Storepage : MonoBehaviour
{
	public static Storepage Obj;

	void Awake()
	{
		Obj = this;
		this.gameObject.SetActive(false);
	}

	public void Purchaseitem(int Index)
	{
		GirlGameConfigs.mee.PurchaseItem(Index);
	}

	public void Closestore()
	{
		this.gameObject.SetActive(false);
	}
}
