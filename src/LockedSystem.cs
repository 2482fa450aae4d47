/*
 * Runs a shop of 35 locked modification items, seven categories of five, where each item has a
 * lock object, a PlayerPrefs key and a price at the same index. UI calls pick a category with
 * QueryControl and an item with QueryChoice, then request a buy with PurchaseSelected. The next
 * Update refreshes Money and the unlock flags from PlayerPrefs and checks the price. On success it
 * writes the unlock flag, the reduced balance and a selection value of 2 to 6 into the matching
 * selector component's key. QueryActivate then shows or hides each lock object from the stored
 * flags every frame.
 */
using UnityEngine;

public class LockedSystem : MonoBehaviour
{
	/// <summary>
	/// Lock overlays, one per item index; QueryActivate walks this array and reads Database at the
	/// same index, so Database needs at least as many entries.
	/// </summary>
	public GameObject[] Lockeds;

	/// <summary>
	/// PlayerPrefs keys holding each item's unlock flag, 1 for bought and 0 for locked; Start and
	/// Update read the first 35, so the array needs 35 entries.
	/// </summary>
	public string[] Database;

	/// <summary>
	/// Index 0 plays on a successful purchase and index 1 on a refused one, so at least two sources
	/// are needed.
	/// </summary>
	public AudioSource[] Audios;

	/// <summary>
	/// Object carrying the selector components whose Database keys receive a newly bought
	/// selection.
	/// </summary>
	public GameObject Modifications;

	/// <summary>
	/// Price per item index: category k (1 to 7) with choice c (0 to 4) uses Prices[5 * (k - 1) +
	/// c], so the serialized array must keep 35 entries.
	/// </summary>
	public int[] Prices = new int[35];

	public bool Reset;

	/// <summary>
	/// Copy of the stored balance, reread each Update before a purchase is checked.
	/// </summary>
	private int Money;

	/// <summary>
	/// Item within the current category, from 0 to 4; any other value makes the purchase fail.
	/// </summary>
	private int Choice;

	/// <summary>
	/// QueryControl sets at most one of these seven category flags, and QueryResults tests them in
	/// this order.
	/// </summary>
	private bool Color;

	private bool Wheel;

	private bool Spoiler;

	private bool Neon;

	private bool Hood;

	private bool Roof;

	private bool Glass;

	/// <summary>
	/// Set by PurchaseSelected and handled in the next Update; cleared by every attempt that
	/// reaches a category branch.
	/// </summary>
	private bool Purchase;

	private int[] LockedNumber = new int[35];

	private void Start()
	{
		for (int i = 0; i < LockedNumber.Length; i++)
		{
			// GetInt returns 0 for a missing key, so every item starts locked.
			LockedNumber[i] = PlayerPrefs.GetInt(Database[i]);
		}
		// Starts with no category chosen.
		QueryControl(0);
	}

	private void Update()
	{
		// While Reset is true, every unlock flag is cleared to 0 each frame and Money is not
		// refreshed.
		if (Reset)
		{
			for (int i = 0; i < LockedNumber.Length; i++)
			{
				PlayerPrefs.SetInt(Database[i], 0);
				LockedNumber[i] = PlayerPrefs.GetInt(Database[i]);
			}
		}
		else
		{
			for (int j = 0; j < LockedNumber.Length; j++)
			{
				LockedNumber[j] = PlayerPrefs.GetInt(Database[j]);
				// The balance is reread here, so a deduction written by QueryResults is seen in
				// the next frame.
				Money = PlayerPrefs.GetInt("Money");
			}
		}
		// Runs after the reload, so the price test uses the current stored balance.
		if (Purchase)
		{
			QueryResults();
		}
		// Runs after QueryResults, so a lock bought this frame is hidden from its stored flag in
		// the same frame.
		QueryActivate();
	}

	/// <summary>
	/// Resolves a pending purchase for the current category, and only the branch whose choice
	/// equals Choice can succeed. Example: Wheel with Choice 3 tests Money &gt;= Prices[8], then
	/// stores flag 1 under Database[8], writes Money - Prices[8] to "Money" and writes 5 into the
	/// wheel selector's key. Category and Choice stay set after a success.
	/// </summary>
	private void QueryResults()
	{
		if (Color)
		{
			// Success path: hide the lock, save the unlock, charge the price and store choice + 2
			// as the body color selection, which ColorSelectedSystem reads at its next Start.
			if (Money >= Prices[0] && Choice == 0)
			{
				Lockeds[0].SetActive(value: false);
				PlayerPrefs.SetInt(Database[0], 1);
				PlayerPrefs.SetInt("Money", Money - Prices[0]);
				PlayerPrefs.SetInt(Modifications.GetComponent<ColorSelectedSystem>().Database, 2);
				Audios[0].Play();
				Purchase = false;
			}
			else if (Money >= Prices[1] && Choice == 1)
			{
				Lockeds[1].SetActive(value: false);
				PlayerPrefs.SetInt(Database[1], 1);
				PlayerPrefs.SetInt("Money", Money - Prices[1]);
				PlayerPrefs.SetInt(Modifications.GetComponent<ColorSelectedSystem>().Database, 3);
				Audios[0].Play();
				Purchase = false;
			}
			else if (Money >= Prices[2] && Choice == 2)
			{
				Lockeds[2].SetActive(value: false);
				PlayerPrefs.SetInt(Database[2], 1);
				PlayerPrefs.SetInt("Money", Money - Prices[2]);
				PlayerPrefs.SetInt(Modifications.GetComponent<ColorSelectedSystem>().Database, 4);
				Audios[0].Play();
				Purchase = false;
			}
			else if (Money >= Prices[3] && Choice == 3)
			{
				Lockeds[3].SetActive(value: false);
				PlayerPrefs.SetInt(Database[3], 1);
				PlayerPrefs.SetInt("Money", Money - Prices[3]);
				PlayerPrefs.SetInt(Modifications.GetComponent<ColorSelectedSystem>().Database, 5);
				Audios[0].Play();
				Purchase = false;
			}
			else if (Money >= Prices[4] && Choice == 4)
			{
				Lockeds[4].SetActive(value: false);
				PlayerPrefs.SetInt(Database[4], 1);
				PlayerPrefs.SetInt("Money", Money - Prices[4]);
				PlayerPrefs.SetInt(Modifications.GetComponent<ColorSelectedSystem>().Database, 6);
				Audios[0].Play();
				Purchase = false;
			}
			else
			{
				// Reached when the balance is short or Choice is outside 0 to 4: play the refusal
				// sound and clear choice and category so the next attempt starts fresh.
				Audios[1].Play();
				Choice = 0;
				Purchase = false;
				QueryControl(0);
			}
		}
		else if (Wheel)
		{
			// Wheel items use indexes 5 to 9 and write into the WheelSelectedSystem key.
			if (Money >= Prices[5] && Choice == 0)
			{
				Lockeds[5].SetActive(value: false);
				PlayerPrefs.SetInt(Database[5], 1);
				PlayerPrefs.SetInt("Money", Money - Prices[5]);
				PlayerPrefs.SetInt(Modifications.GetComponent<WheelSelectedSystem>().Database, 2);
				Audios[0].Play();
				Purchase = false;
			}
			else if (Money >= Prices[6] && Choice == 1)
			{
				Lockeds[6].SetActive(value: false);
				PlayerPrefs.SetInt(Database[6], 1);
				PlayerPrefs.SetInt("Money", Money - Prices[6]);
				PlayerPrefs.SetInt(Modifications.GetComponent<WheelSelectedSystem>().Database, 3);
				Audios[0].Play();
				Purchase = false;
			}
			else if (Money >= Prices[7] && Choice == 2)
			{
				Lockeds[7].SetActive(value: false);
				PlayerPrefs.SetInt(Database[7], 1);
				PlayerPrefs.SetInt("Money", Money - Prices[7]);
				PlayerPrefs.SetInt(Modifications.GetComponent<WheelSelectedSystem>().Database, 4);
				Audios[0].Play();
				Purchase = false;
			}
			else if (Money >= Prices[8] && Choice == 3)
			{
				Lockeds[8].SetActive(value: false);
				PlayerPrefs.SetInt(Database[8], 1);
				PlayerPrefs.SetInt("Money", Money - Prices[8]);
				PlayerPrefs.SetInt(Modifications.GetComponent<WheelSelectedSystem>().Database, 5);
				Audios[0].Play();
				Purchase = false;
			}
			else if (Money >= Prices[9] && Choice == 4)
			{
				Lockeds[9].SetActive(value: false);
				PlayerPrefs.SetInt(Database[9], 1);
				PlayerPrefs.SetInt("Money", Money - Prices[9]);
				PlayerPrefs.SetInt(Modifications.GetComponent<WheelSelectedSystem>().Database, 6);
				Audios[0].Play();
				Purchase = false;
			}
			else
			{
				Audios[1].Play();
				Choice = 0;
				Purchase = false;
				QueryControl(0);
			}
		}
		else if (Spoiler)
		{
			// Spoiler items use indexes 10 to 14.
			if (Money >= Prices[10] && Choice == 0)
			{
				Lockeds[10].SetActive(value: false);
				PlayerPrefs.SetInt(Database[10], 1);
				PlayerPrefs.SetInt("Money", Money - Prices[10]);
				PlayerPrefs.SetInt(Modifications.GetComponent<SpoilerSelectedSystem>().Database, 2);
				Audios[0].Play();
				Purchase = false;
			}
			else if (Money >= Prices[11] && Choice == 1)
			{
				Lockeds[11].SetActive(value: false);
				PlayerPrefs.SetInt(Database[11], 1);
				PlayerPrefs.SetInt("Money", Money - Prices[11]);
				PlayerPrefs.SetInt(Modifications.GetComponent<SpoilerSelectedSystem>().Database, 3);
				Audios[0].Play();
				Purchase = false;
			}
			else if (Money >= Prices[12] && Choice == 2)
			{
				Lockeds[12].SetActive(value: false);
				PlayerPrefs.SetInt(Database[12], 1);
				PlayerPrefs.SetInt("Money", Money - Prices[12]);
				PlayerPrefs.SetInt(Modifications.GetComponent<SpoilerSelectedSystem>().Database, 4);
				Audios[0].Play();
				Purchase = false;
			}
			else if (Money >= Prices[13] && Choice == 3)
			{
				Lockeds[13].SetActive(value: false);
				PlayerPrefs.SetInt(Database[13], 1);
				PlayerPrefs.SetInt("Money", Money - Prices[13]);
				PlayerPrefs.SetInt(Modifications.GetComponent<SpoilerSelectedSystem>().Database, 5);
				Audios[0].Play();
				Purchase = false;
			}
			else if (Money >= Prices[14] && Choice == 4)
			{
				Lockeds[14].SetActive(value: false);
				PlayerPrefs.SetInt(Database[14], 1);
				PlayerPrefs.SetInt("Money", Money - Prices[14]);
				PlayerPrefs.SetInt(Modifications.GetComponent<SpoilerSelectedSystem>().Database, 6);
				Audios[0].Play();
				Purchase = false;
			}
			else
			{
				Audios[1].Play();
				Choice = 0;
				Purchase = false;
				QueryControl(0);
			}
		}
		else if (Neon)
		{
			// Neon items use indexes 15 to 19 and write to the key of the NeonSelectedSystem
			// component on Modifications.
			if (Money >= Prices[15] && Choice == 0)
			{
				Lockeds[15].SetActive(value: false);
				PlayerPrefs.SetInt(Database[15], 1);
				PlayerPrefs.SetInt("Money", Money - Prices[15]);
				PlayerPrefs.SetInt(Modifications.GetComponent<NeonSelectedSystem>().Database, 2);
				Audios[0].Play();
				Purchase = false;
			}
			else if (Money >= Prices[16] && Choice == 1)
			{
				Lockeds[16].SetActive(value: false);
				PlayerPrefs.SetInt(Database[16], 1);
				PlayerPrefs.SetInt("Money", Money - Prices[16]);
				PlayerPrefs.SetInt(Modifications.GetComponent<NeonSelectedSystem>().Database, 3);
				Audios[0].Play();
				Purchase = false;
			}
			else if (Money >= Prices[17] && Choice == 2)
			{
				Lockeds[17].SetActive(value: false);
				PlayerPrefs.SetInt(Database[17], 1);
				PlayerPrefs.SetInt("Money", Money - Prices[17]);
				PlayerPrefs.SetInt(Modifications.GetComponent<NeonSelectedSystem>().Database, 4);
				Audios[0].Play();
				Purchase = false;
			}
			else if (Money >= Prices[18] && Choice == 3)
			{
				Lockeds[18].SetActive(value: false);
				PlayerPrefs.SetInt(Database[18], 1);
				PlayerPrefs.SetInt("Money", Money - Prices[18]);
				PlayerPrefs.SetInt(Modifications.GetComponent<NeonSelectedSystem>().Database, 5);
				Audios[0].Play();
				Purchase = false;
			}
			else if (Money >= Prices[19] && Choice == 4)
			{
				Lockeds[19].SetActive(value: false);
				PlayerPrefs.SetInt(Database[19], 1);
				PlayerPrefs.SetInt("Money", Money - Prices[19]);
				PlayerPrefs.SetInt(Modifications.GetComponent<NeonSelectedSystem>().Database, 6);
				Audios[0].Play();
				Purchase = false;
			}
			else
			{
				Audios[1].Play();
				Choice = 0;
				Purchase = false;
				QueryControl(0);
			}
		}
		else if (Hood)
		{
			// Hood items use indexes 20 to 24; the stored value of 2 to 6 becomes
			// HoodSelectedSystem's active hood index once it reloads.
			if (Money >= Prices[20] && Choice == 0)
			{
				Lockeds[20].SetActive(value: false);
				PlayerPrefs.SetInt(Database[20], 1);
				PlayerPrefs.SetInt("Money", Money - Prices[20]);
				PlayerPrefs.SetInt(Modifications.GetComponent<HoodSelectedSystem>().Database, 2);
				Audios[0].Play();
				Purchase = false;
			}
			else if (Money >= Prices[21] && Choice == 1)
			{
				Lockeds[21].SetActive(value: false);
				PlayerPrefs.SetInt(Database[21], 1);
				PlayerPrefs.SetInt("Money", Money - Prices[21]);
				PlayerPrefs.SetInt(Modifications.GetComponent<HoodSelectedSystem>().Database, 3);
				Audios[0].Play();
				Purchase = false;
			}
			else if (Money >= Prices[22] && Choice == 2)
			{
				Lockeds[22].SetActive(value: false);
				PlayerPrefs.SetInt(Database[22], 1);
				PlayerPrefs.SetInt("Money", Money - Prices[22]);
				PlayerPrefs.SetInt(Modifications.GetComponent<HoodSelectedSystem>().Database, 4);
				Audios[0].Play();
				Purchase = false;
			}
			else if (Money >= Prices[23] && Choice == 3)
			{
				Lockeds[23].SetActive(value: false);
				PlayerPrefs.SetInt(Database[23], 1);
				PlayerPrefs.SetInt("Money", Money - Prices[23]);
				PlayerPrefs.SetInt(Modifications.GetComponent<HoodSelectedSystem>().Database, 5);
				Audios[0].Play();
				Purchase = false;
			}
			else if (Money >= Prices[24] && Choice == 4)
			{
				Lockeds[24].SetActive(value: false);
				PlayerPrefs.SetInt(Database[24], 1);
				PlayerPrefs.SetInt("Money", Money - Prices[24]);
				PlayerPrefs.SetInt(Modifications.GetComponent<HoodSelectedSystem>().Database, 6);
				Audios[0].Play();
				Purchase = false;
			}
			else
			{
				Audios[1].Play();
				Choice = 0;
				Purchase = false;
				QueryControl(0);
			}
		}
		else if (Roof)
		{
			// Roof items use indexes 25 to 29.
			if (Money >= Prices[25] && Choice == 0)
			{
				Lockeds[25].SetActive(value: false);
				PlayerPrefs.SetInt(Database[25], 1);
				PlayerPrefs.SetInt("Money", Money - Prices[25]);
				PlayerPrefs.SetInt(Modifications.GetComponent<RoofSelectedSystem>().Database, 2);
				Audios[0].Play();
				Purchase = false;
			}
			else if (Money >= Prices[26] && Choice == 1)
			{
				Lockeds[26].SetActive(value: false);
				PlayerPrefs.SetInt(Database[26], 1);
				PlayerPrefs.SetInt("Money", Money - Prices[26]);
				PlayerPrefs.SetInt(Modifications.GetComponent<RoofSelectedSystem>().Database, 3);
				Audios[0].Play();
				Purchase = false;
			}
			else if (Money >= Prices[27] && Choice == 2)
			{
				Lockeds[27].SetActive(value: false);
				PlayerPrefs.SetInt(Database[27], 1);
				PlayerPrefs.SetInt("Money", Money - Prices[27]);
				PlayerPrefs.SetInt(Modifications.GetComponent<RoofSelectedSystem>().Database, 4);
				Audios[0].Play();
				Purchase = false;
			}
			else if (Money >= Prices[28] && Choice == 3)
			{
				Lockeds[28].SetActive(value: false);
				PlayerPrefs.SetInt(Database[28], 1);
				PlayerPrefs.SetInt("Money", Money - Prices[28]);
				PlayerPrefs.SetInt(Modifications.GetComponent<RoofSelectedSystem>().Database, 5);
				Audios[0].Play();
				Purchase = false;
			}
			else if (Money >= Prices[29] && Choice == 4)
			{
				Lockeds[29].SetActive(value: false);
				PlayerPrefs.SetInt(Database[29], 1);
				PlayerPrefs.SetInt("Money", Money - Prices[29]);
				PlayerPrefs.SetInt(Modifications.GetComponent<RoofSelectedSystem>().Database, 6);
				Audios[0].Play();
				Purchase = false;
			}
			else
			{
				Audios[1].Play();
				Choice = 0;
				Purchase = false;
				QueryControl(0);
			}
		}
		else
		{
			// With no category flag set, this returns before Purchase is cleared, so the request
			// stays pending and is retried each frame until a category is chosen or
			// NotPurchaseSelected runs.
			if (!Glass)
			{
				return;
			}
			// Glass items use indexes 30 to 34.
			if (Money >= Prices[30] && Choice == 0)
			{
				Lockeds[30].SetActive(value: false);
				PlayerPrefs.SetInt(Database[30], 1);
				PlayerPrefs.SetInt("Money", Money - Prices[30]);
				PlayerPrefs.SetInt(Modifications.GetComponent<GlassSelectedSystem>().Database, 2);
				Audios[0].Play();
				Purchase = false;
			}
			else if (Money >= Prices[31] && Choice == 1)
			{
				Lockeds[31].SetActive(value: false);
				PlayerPrefs.SetInt(Database[31], 1);
				PlayerPrefs.SetInt("Money", Money - Prices[31]);
				PlayerPrefs.SetInt(Modifications.GetComponent<GlassSelectedSystem>().Database, 3);
				Audios[0].Play();
				Purchase = false;
			}
			else if (Money >= Prices[32] && Choice == 2)
			{
				Lockeds[32].SetActive(value: false);
				PlayerPrefs.SetInt(Database[32], 1);
				PlayerPrefs.SetInt("Money", Money - Prices[32]);
				PlayerPrefs.SetInt(Modifications.GetComponent<GlassSelectedSystem>().Database, 4);
				Audios[0].Play();
				Purchase = false;
			}
			else if (Money >= Prices[33] && Choice == 3)
			{
				Lockeds[33].SetActive(value: false);
				PlayerPrefs.SetInt(Database[33], 1);
				PlayerPrefs.SetInt("Money", Money - Prices[33]);
				PlayerPrefs.SetInt(Modifications.GetComponent<GlassSelectedSystem>().Database, 5);
				Audios[0].Play();
				Purchase = false;
			}
			else if (Money >= Prices[34] && Choice == 4)
			{
				Lockeds[34].SetActive(value: false);
				PlayerPrefs.SetInt(Database[34], 1);
				PlayerPrefs.SetInt("Money", Money - Prices[34]);
				PlayerPrefs.SetInt(Modifications.GetComponent<GlassSelectedSystem>().Database, 6);
				Audios[0].Play();
				Purchase = false;
			}
			else
			{
				Audios[1].Play();
				Choice = 0;
				Purchase = false;
				QueryControl(0);
			}
		}
	}

	private void QueryActivate()
	{
		for (int i = 0; i < Lockeds.Length; i++)
		{
			// A stored value other than 0 or 1 leaves the lock's active state unchanged.
			if (PlayerPrefs.GetInt(Database[i]) == 1)
			{
				Lockeds[i].SetActive(value: false);
			}
			else if (PlayerPrefs.GetInt(Database[i]) == 0)
			{
				Lockeds[i].SetActive(value: true);
			}
		}
	}

	/// <summary>
	/// Maps 1 to 7 onto Color, Wheel, Spoiler, Neon, Hood, Roof and Glass and sets only that flag;
	/// any other value, including 0, clears all seven so no purchase can go through.
	/// </summary>
	public void QueryControl(int LockQuery)
	{
		if (LockQuery == 1)
		{
			Color = true;
			Wheel = false;
			Spoiler = false;
			Neon = false;
			Hood = false;
			Roof = false;
			Glass = false;
		}
		else if (LockQuery == 2)
		{
			Color = false;
			Wheel = true;
			Spoiler = false;
			Neon = false;
			Hood = false;
			Roof = false;
			Glass = false;
		}
		else if (LockQuery == 3)
		{
			Color = false;
			Wheel = false;
			Spoiler = true;
			Neon = false;
			Hood = false;
			Roof = false;
			Glass = false;
		}
		else if (LockQuery == 4)
		{
			Color = false;
			Wheel = false;
			Spoiler = false;
			Neon = true;
			Hood = false;
			Roof = false;
			Glass = false;
		}
		else if (LockQuery == 5)
		{
			Color = false;
			Wheel = false;
			Spoiler = false;
			Neon = false;
			Hood = true;
			Roof = false;
			Glass = false;
		}
		else if (LockQuery == 6)
		{
			Color = false;
			Wheel = false;
			Spoiler = false;
			Neon = false;
			Hood = false;
			Roof = true;
			Glass = false;
		}
		else if (LockQuery == 7)
		{
			Color = false;
			Wheel = false;
			Spoiler = false;
			Neon = false;
			Hood = false;
			Roof = false;
			Glass = true;
		}
		else
		{
			Color = false;
			Wheel = false;
			Spoiler = false;
			Neon = false;
			Hood = false;
			Roof = false;
			Glass = false;
		}
	}

	/// <summary>
	/// Stored as given; QueryResults treats values outside 0 to 4 as a refusal.
	/// </summary>
	public void QueryChoice(int _Choice)
	{
		Choice = _Choice;
	}

	/// <summary>
	/// Only flags the request; the price check and payment happen in the next Update.
	/// </summary>
	public void PurchaseSelected()
	{
		Purchase = true;
	}

	/// <summary>
	/// Cancels a pending request and returns to the no-category state.
	/// </summary>
	public void NotPurchaseSelected()
	{
		QueryControl(0);
		Choice = 0;
		Purchase = false;
	}

	public void DatabaseModifySave()
	{
		if (Audios[0].isPlaying)
		{
		}
	}
}
