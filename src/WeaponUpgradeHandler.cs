/*
 * Runs one shop row for weapon WeaponId, whose level is saved in PlayerPrefs and capped at 3. Each
 * frame, Update rereads the level and gear total, redraws the price, label and stat bars, and
 * caches the values that UpdateWeaponStats uses.
 */
using UnityEngine;

public class WeaponUpgradeHandler : MonoBehaviour {

	public int WeaponId;
	public tk2dTextMesh ButtonText;
	public tk2dTextMesh PriceText;
	public tk2dUIProgressBar RateOfFireProgressBar;
	public tk2dUIProgressBar RangeProgressBar;
	public tk2dUIItem Button;
	public tk2dTextMesh LevelText;
	public float OriginalRof;
	public float OriginalRange;
	private float WeaponLvl;
	private float Price;
	private int TotalScore;
	
	void OnEnable()
	{
		Button.OnClick += UpdateWeaponStats;
	}

	void OnDisable()
	{
		Button.OnClick -= UpdateWeaponStats;
	}
	
	void Update () 
	{
		WeaponLvl = PlayerPrefs.GetFloat ("Weapon" + WeaponId + "LVL");
		TotalScore = PlayerPrefs.GetInt ("TotalGearsCollected");
		// For example, WeaponId 2 at level 1 costs (1 + 1) * (500 + 600) = 2200.
		Price = (WeaponLvl + 1) * (500 + (WeaponId * 300));
		PriceText.text = Price.ToString();
		PriceText.Commit();
		
		if(WeaponLvl == 0)
		{
			ButtonText.text = "BUY";
			ButtonText.Commit();
			RateOfFireProgressBar.Value = 1 - OriginalRof;
			RangeProgressBar.Value = OriginalRange;
		}
		else if(WeaponLvl == 3)
		{
			ButtonText.text = "MAX";
			ButtonText.Commit();
			PriceText.text = string.Empty;
			PriceText.Commit ();
			// At level 3, the fire-rate bar shows 1 - OriginalRof / 2 and the range bar shows
			// OriginalRange * 1.3.
			RateOfFireProgressBar.Value = 1 - (OriginalRof / (1 + ((WeaponLvl - 1) * 0.5f)));
			RangeProgressBar.Value = (OriginalRange * (1 + ((WeaponLvl - 1) * 0.15f)));
		}
		else
		{
			ButtonText.text = "UPGRADE";
			ButtonText.Commit();
			RateOfFireProgressBar.Value = 1 -(OriginalRof/(1 + ((WeaponLvl - 1) * 0.5f)));
			RangeProgressBar.Value = (OriginalRange *(1 + ((WeaponLvl - 1) * 0.15f)));
		}

		if(PlayerPrefs.GetFloat("Weapon" + WeaponId + "LVL") > 0)
		{
			LevelText.text = "LV." + PlayerPrefs.GetFloat("Weapon" + WeaponId + "LVL");
		}
		else
		{
			LevelText.text = string.Empty;
		}
	}

	void UpdateWeaponStats()
	{
		// Uses the values cached by the last Update. A purchase needs a level below 3 and enough
		// gears, and it is saved immediately.
		if(WeaponLvl < 3 && TotalScore - Price >= 0)
		{
			PlayerPrefs.SetFloat("Weapon" + WeaponId + "LVL", WeaponLvl + 1);
			PlayerPrefs.SetInt ("TotalGearsCollected", TotalScore - (int)Price);
			PlayerPrefs.Save();
		}
	}
}
