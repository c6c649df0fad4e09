/*
 * Checks the numbers the jobs depend on, mostly by calling the game's methods directly on a fresh
 * Play rather than playing through the screen. These numbers are the tools' base prices, bonus
 * levels and LongTick catch-up, the GetRest sell-off payout, the order of unlocks, the end of the
 * Rewards list, and a SaveString and LoadText round trip. For the save text, one game writes it
 * and a second, fresh game loads it.
 */
using System;
using System.Linq;
using Xunit;

/// <summary>
/// The rules the jobs rest on: prices, bonus levels, catch-up, sell-off payouts, unlocks, the
/// Rewards list and the save text.
/// </summary>
public class RuleTests
{
	[Fact]
	public void CostsChainFromAreaToArea()
	{
		using Play play = new Play();
		// The first cost's base amount is the price the first tool of that type starts from.
		double Base(allres tool) => play[tool].costs[0].baseamount;
		Assert.Equal(10, Base(allres.coil));
		Assert.Equal(31250, Base(allres.light));
		// Each area's first tool starts at the last base before it times a step, here 31250 × 2.15
		// = 67187.5.
		double launchpad = 31250 * 2.15;
		Assert.Equal(launchpad, Base(allres.littlebuster), 6);
		Assert.Equal(launchpad * Math.Pow(3.45, 5), Base(allres.probe), 6);
		double moonbase = launchpad * Math.Pow(3.45, 5) * 6.5;
		Assert.Equal(moonbase, Base(allres.cruiser), 6);
		double labs = moonbase * Math.Pow(1.2, 5) * 1.25;
		Assert.Equal(labs, Base(allres.esl), 6);
		Assert.Equal(labs, Base(allres.sunprobe), 6);
		Assert.Equal(labs * Math.Pow(1.1, 5) * 2, Base(allres.vonb), 6);
		// Every cost of bigmama has the same base of 6250.
		Assert.All(play[allres.bigmama].costs, cost => Assert.Equal(6250, cost.baseamount));
		// Each Gatherer target is the last one times 5.75: 50, 287.5, 1653.125.
		Assert.Equal(new[] { 50, 287.5, 1653.125 }, play.S.allreward.Where(r => r.rewardreqtype == rewardreq.allresource).Take(3).Select(r => r.reqcount));
	}

	[Fact]
	public void ResourceLevelsAndCatchUp()
	{
		using Play play = new Play();
		res coil = play[allres.coil];
		coil.amount = 12;
		// Twelve zappers reach level 2, which is worth +10%, and UpdateBonus reports the change.
		Assert.True(coil.UpdateBonus());
		Assert.Equal((2, 1.1), (coil.bonustier, coil.bonusamount));
		Assert.Equal("Level 2! +10% production", coil.BonusText);
		coil.amount = 14;
		// Fourteen is still level 2, so UpdateBonus returns false.
		Assert.False(coil.UpdateBonus());
		coil.amount = 4;
		// Dropping below five clears the level and its text, yet UpdateBonus still returns false.
		Assert.False(coil.UpdateBonus());
		Assert.Equal((0, 0.0), (coil.bonustier, coil.bonusamount));
		Assert.Equal(string.Empty, coil.BonusText);
		res bulb = play[allres.bulb];
		bulb.lasttickadded = 0.8;
		bulb.LongTick(100);
		// A gain of 0.8 a tick adds nothing even over 100 seconds, and a gain of 2 adds nothing
		// over half a second.
		Assert.Equal(0, bulb.amount);
		bulb.lasttickadded = 2;
		bulb.LongTick(0.5);
		Assert.Equal(0, bulb.amount);
		bulb.LongTick(100);
		// A gain of 2 over 100 seconds adds 200 to both the amount and the total earned.
		Assert.Equal((200.0, 200.0), (bulb.amount, bulb.totalearned));
	}

	[Fact]
	public void PayoutFollowsTheRootOfEarningsTimesEachSellOffReward()
	{
		using Play play = new Play();
		play[allres.rivet].totalearned = 900;
		// 900 earned pays nothing, while 937.5 already pays 5.
		Assert.Equal(0, play.game.GetRest(allplaces.workshop));
		play[allres.rivet].totalearned = 937.5;
		Assert.Equal(5, play.game.GetRest(allplaces.workshop));
		play[allres.rivet].totalearned = 1000000;
		play[allres.bulb].totalearned = 500000;
		play[allres.spacedebris].totalearned = 500000;
		// The workshop payout counts the earnings of rivets, bulbs and space debris together.
		Assert.Equal(200, play.game.GetRest(allplaces.workshop));
		play.S.allreward.Find(r => r.name == "Seller 1").isearned = true;
		// Each Seller reward multiplies the payout by 1.1: 200 × 1.1 = 220, and then 220 × 1.1 =
		// 242 with Seller 2 not earned.
		Assert.Equal(220, play.game.GetRest(allplaces.workshop));
		play.S.allreward.Find(r => r.name == "Seller 3").isearned = true;
		Assert.Equal(242, play.game.GetRest(allplaces.workshop));
	}

	[Fact]
	public void UnlocksWaitWhileAHelpIsOpenAndEachComesWithItsHelp()
	{
		using Play play = new Play();
		play.Dismiss();
		// The reward and bonus-level helps are seen already, so only the unlocks open helps.
		play.S.helpdisplayed.AddRange(new[] { 2, 15 });
		foreach (allres tool in new[] { allres.toaster, allres.light, allres.bigmama, allres.mplant, allres.probe, allres.advstation, allres.negotiator, allres.borad, allres.basa, allres.deeplens })
		{
			play[tool].amount = 1;
		}
		foreach (int help in new[] { 1, 5, 6, 7, 8, 9, 11 })
		{
			// Every tool is owned from the start, but each purchase opens only the next unlock and
			// its help, so seven purchases are needed.
			play.BuyZapper();
			Assert.Equal(help, play.S.helpdisplayed.Last());
		}
		Assert.Equal(4, play.S.areaunlocked);
	}

	[Fact]
	public void RewardsListStopsOnItsLastRowAndShowsTheFinalCount()
	{
		using Play play = new Play();
		play.Dismiss();
		play.Click(play.game.scrollcon, "rewards");
		for (int i = 0; i < 10; i++)
		{
			// Ten steps of the wheel go past the end of the list, so the view has to stop at the
			// last row.
			play.Do("wheel -1", "wait 0.3");
		}
		// The panel lies between the bars at 191 and -310.
		Assert.InRange(play.game.rewardcon.GetMPos("buyname24").y, -310, 191);
		Assert.True(play.Shows("Earn 1000 Fleet Carrier"));
	}

	[Fact]
	public void SaveTextLoadsBackWhatItHolds()
	{
		string text;
		using (Play play = new Play())
		{
			play.Dismiss();
			save S = play.S;
			S.acreditsunlocked = S.creditsunlocked = S.rewardsshow = S.scrollwarning = S.offlinewarning = S.firstadvbonus = true;
			S.musicon = false;
			(S.areaunlocked, S.areassold, S.advearned, S.advcountdown) = (2, 1, 3, 1234);
			(S.ctoacd, S.allresowned, S.advancedbuff) = (5.5, 40.25, 1.5);
			S.datestarted = DateTime.UtcNow.AddDays(-2).ToString();
			// Stamped ahead, so the load adds no time away.
			S.lastsavedate = DateTime.UtcNow.AddHours(1).ToString();
			S.allreward.Find(r => r.name == "Seller 1").isearned = true;
			S.allupgrades.Find(u => u.name == "Moon Base Upgrade").curlevel = 4;
			res fleet = play[allres.fleet];
			(fleet.amount, fleet.bonusamount, fleet.bonustier, fleet.lastbonusfound) = (321, 1.05, 1, 1);
			// A load replays each resource's last gain once, so that is left at none here.
			(fleet.isshown, fleet.totalearned) = (true, 654.5);
			text = play.game.SaveString();
		}
		using (Play play = new Play())
		{
			// Loading into a fresh game and saving again must give the same text, field for field.
			play.game.LoadText(text);
			Assert.Equal(text, play.game.SaveString());
			// The help list is not loaded from the save: only helps 0 and 10 are left, whatever
			// the first game had seen.
			Assert.Equal(new[] { 0, 10 }, play.S.helpdisplayed);
			Assert.Equal(321, play[allres.fleet].amount);
		}
	}

	[Fact]
	public void OldOrBadSaveTextChangesNothing()
	{
		using Play play = new Play();
		play.Dismiss();
		play[allres.coil].amount = 3;
		string text = play.game.SaveString();
		play[allres.coil].amount = 1;
		play[allres.rivet].amount = 500;
		// A save with an older version number is ignored without any message.
		play.game.LoadText(text.Replace("savever^5", "savever^4"));
		Assert.Equal(1, play[allres.coil].amount);
		Assert.False(play.Shows("Invalid Data"));
		// Text that holds no save shows Invalid Data.
		play.game.LoadText("no saved game in here");
		Assert.True(play.Shows("Invalid Data"));
		// The rivets come before the broken Matter Zappers: undone, as the load is, bar its ticks.
		play.game.LoadText(text.Replace("res^coil!3!", "res^coil!three!"));
		Assert.True(play.Shows("Invalid Data"));
		Assert.Equal(1, play[allres.coil].amount);
		Assert.InRange(play[allres.rivet].amount, 500, 510);
	}
}
