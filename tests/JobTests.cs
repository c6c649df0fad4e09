using System;
using System.IO;
using System.Linq;
using System.Threading;
using Heyzap;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job of ../shared/JOBS.md, played through the player as a person plays it.
/// </summary>
public class JobTests
{
	[Fact]
	public void NewGameStarts()
	{
		using Play play = new Play();
		Assert.True(play.Shows("Simple Rivet 22"));
		Assert.True(play.Shows("Matter Zapper"));
		Assert.True(play.Shows("Simple Rivet - 12 (22)"));
		Assert.True(play.Shows("H.E.L.pE.R"));
		Assert.True(play.ShowsPart("Greetings, commander."));
		play.Do("key Escape");
		Assert.True(play.ShowsPart("Greetings, commander."));
		play.Do("wait 0.5", "click 0 0");
		Assert.False(play.ShowsPart("Greetings, commander."));
		Assert.True(play.ShowsPart("These Rivets can be used to buy simple tools."));
	}

	[Fact]
	public void ProductionAppliesEveryMultiplier()
	{
		using Play play = new Play();
		play.Dismiss();
		res coil = play[allres.coil];
		coil.amount = 10;
		coil.UpdateBonus();
		play.S.allupgrades.Find(u => u.affectsresource == allres.rivet).curlevel = 2;
		play.S.allupgrades.Find(u => u.mytype == upgradetype.areabuff && u.affectsarea == allplaces.workshop).curlevel = 1;
		play.S.allupgrades.Find(u => u.mytype == upgradetype.globaloutput).curlevel = 1;
		play.S.allreward[0].isearned = true;
		int earned = play.S.allreward.Count(r => r.isearned);
		double collected = play.S.allresowned;
		play.Do("wait 1");
		double gain = 10 * 1.3 * 1.1 * 1.06 * (1 + 0.05 * earned) * 1.1;
		res rivet = play[allres.rivet];
		Assert.Equal(gain, rivet.lasttickadded, 6);
		Assert.Equal(collected + gain, play.S.allresowned, 6);
		Assert.True(play.Shows("Simple Rivet - " + values.pn(rivet.amount) + " (" + values.pn(gain) + ")"));
	}

	[Fact]
	public void BuyToolsPaysAndRaisesThePrice()
	{
		using Play play = new Play();
		play.Dismiss();
		play.Click(play.game.workshopcon, "buy1");
		Assert.Equal(0, play[allres.spanner].amount);
		Assert.Equal(22, play[allres.rivet].amount);
		play.Click(play.game.workshopcon, "buy0");
		Assert.Equal(1, play[allres.coil].amount);
		Assert.Equal(10, play[allres.rivet].amount);
		Assert.True(play.Shows("Simple Rivet - 16 (10)"));
		Assert.False(play.Shows("Subspace Aeropliers"));
		play[allres.spanner].amount = 1;
		play.Do("wait 1");
		Assert.True(play.Shows("Subspace Aeropliers"));
	}

	[Fact]
	public void BuyModeSumsPricesInShopAndUpgrades()
	{
		using Play play = new Play();
		play.Dismiss();
		play.BuyZapper();
		play.Click(play.game.workshopcon, "buy0");
		play.Dismiss();
		play.Click(play.game.scrollcon, "buy10");
		Assert.True(play.Shows("Buy 5x"));
		// 10 × (1.25³ + 1.25⁴ + ... + 1.25⁷) for the third to seventh Matter Zapper.
		double rivets = play[allres.rivet].amount;
		Assert.True(play.Shows("Simple Rivet - 160 (" + values.pn(rivets) + ")"));
		play.Click(play.game.workshopcon, "buy0");
		Assert.Equal(7, play[allres.coil].amount);
		Assert.Equal(rivets - 160.29, play[allres.rivet].amount, 2);
		play.Dismiss();
		play.Do("key Space");
		Assert.True(play.Shows("Buy 5x"));
		Assert.True(play.ShowsPart("Simple Rivet - 1025 ("));
		play.Click(play.game.scrollcon, "buy50");
		Assert.True(play.Shows("Buy 15x"));
	}

	[Fact]
	public void FifthToolGivesABonusLevel()
	{
		using Play play = new Play();
		play.Dismiss();
		play[allres.coil].amount = 4;
		play.BuyZapper();
		Assert.True(play.Shows("[bonusstar]"));
		Assert.True(play.Shows("Level 1! +5% production"));
		Assert.True(play.ShowsPart("You have earned a production bonus!"));
		int earned = play.S.allreward.Count(r => r.isearned);
		play.Do("wait 1");
		Assert.Equal(5 * 1.05 * (1 + 0.05 * earned), play[allres.rivet].lasttickadded, 6);
	}

	[Fact]
	public void UpgradesOpenAtTwoToolsAndRaiseProduction()
	{
		using Play play = new Play();
		play.Dismiss();
		Assert.False(play.Shows("Upgrades"));
		play.BuyZapper();
		play.Click(play.game.workshopcon, "buy0");
		Assert.True(play.Shows("Upgrades"));
		Assert.True(play.ShowsPart("Your tools can be upgraded"));
		play.Dismiss();
		play.Do("key Space");
		Assert.True(play.Shows("Simple Rivet Upgrade"));
		Assert.True(play.Shows("Each level increases Simple Rivet production by 15%"));
		Assert.False(play.Shows("Meteorillium Plate Upgrade"));
		double rivets = play[allres.rivet].amount;
		play.Click(play.game.upgradecon, "buy0");
		Assert.Equal(rivets - 125, play[allres.rivet].amount);
		Assert.True(play.Shows("Simple Rivet Upgrade 1"));
		Assert.True(play.Shows("Increases Simple Rivet production by 15%"));
		int earned = play.S.allreward.Count(r => r.isearned);
		play.Do("wait 1");
		Assert.Equal(2 * 1.15 * (1 + 0.05 * earned), play[allres.rivet].lasttickadded, 6);
		play.Do("key Space");
		Assert.True(play.Shows("Matter Zapper x2"));
	}
}
