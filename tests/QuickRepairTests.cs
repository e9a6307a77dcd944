/*
 * Checks the repair offer after damage. A bought repair is spent and frees the car, an unpaid
 * purchase lets the countdown reload the level, and the fourth countdown to run out shows one
 * interstitial.
 */
using UnityEngine;
using Xunit;

public class QuickRepairTests : GameTest
{
	[Fact]
	public void RepairInStockIsSpentDuringTheOfferAndReleasesTheCar()
	{
		Open(2);
		GoogleIAB.pays = true;
		Run("frames 1");
		// With purchases set to pay, buying the repair product puts one in stock, shown as "x 1".
		GoogleIAB.purchaseProduct("com.parkinghd.qickrepair", "1");
		Rigidbody car = Get<Rigidbody>("Player");
		Run("hit Player Damage", "send Hud ShowQuickRepair", "frames 1");
		// While the offer is up, the car is frozen.
		Assert.Equal((RigidbodyConstraints.FreezeAll, "x 1"), (car.constraints, Get<UILabel>("QuickRepairLabel").text));
		Run("send Hud QuickRepair", "frames 200");
		Assert.Equal((0, 3, RigidbodyConstraints.None), (PlayerPrefs.GetInt("QuickRepair"), HealthScript.Lifes, car.constraints));
		Assert.NotNull(GameObject.Find("Controls"));
		// Only one load: the repair kept the level going.
		Assert.Equal(1, Count("Loaded scene 2 "));
	}

	[Fact]
	public void UnpaidAnswerLetsTimeRunAndTheCountdownReloadsTheLevel()
	{
		Open(2);
		Run("frames 1", "send Hud ShowQuickRepair", "send Hud QuickRepair");
		Assert.Equal((1f, false), (Time.timeScale, InGame.InGameRepir));
		Assert.Contains("failed, unpaid", output.ToString());
		Run("frames 160");
		Assert.Equal(2, Count("Loaded scene 2 "));
	}

	[Fact]
	public void FourthCountdownRunningOutShowsTheInterstitialOnce()
	{
		Open(2);
		for (int i = 0; i < 5; i++)
			Run("frames 1", "send Hud ShowQuickRepair", "frames 160");
		Assert.Equal(6, Count("Loaded scene 2 "));
		Assert.Equal(1, Count("HZInterstitialAd.show default"));
	}

	[Fact]
	public void RepairOnLevels24To28PutsTheCarOnItsResetSpot()
	{
		Open(25);
		GoogleIAB.pays = true;
		Run("frames 1", "hit Player Damage", "send Hud ShowQuickRepair", "send Hud QuickRepair", "frames 1");
		Assert.Equal(2, HealthScript.Lifes);
		// On level 24 (scene 25), the repaired car lands at (-50.98, 3.93, -4.12).
		Assert.Equal("(-50.98, 3.93, -4.12)", GameObject.Find("Player").transform.position.ToString());
	}
}
