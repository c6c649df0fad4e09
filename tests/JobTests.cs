/*
 * Plays each job end to end through a Play, which is a fresh game on its own prefs file. The game
 * is driven by the player's text commands (wait, click, key, wheel, swipe, focus, resize, type,
 * paste, quit) and checked against the labels the player reports on screen or against the save S
 * directly. Most tests first call Dismiss to close the opening help. Many write amounts straight
 * into S and then call BuyZapper, because a purchase is what runs the unlock checks. Amounts set
 * directly show on screen only after a tick, so a wait follows them where a label is checked.
 */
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
		// At the start the shop row reads price 12 with 22 rivets in hand, as the purchase test
		// below confirms by paying 12 of them.
		Assert.True(play.Shows("Simple Rivet 22"));
		Assert.True(play.Shows("Matter Zapper"));
		Assert.True(play.Shows("Simple Rivet - 12 (22)"));
		Assert.True(play.Shows("H.E.L.pE.R"));
		Assert.True(play.ShowsPart("Greetings, commander."));
		// Escape does nothing until the greeting has been open a while, so the help is still there
		// after it.
		play.Do("key Escape");
		Assert.True(play.ShowsPart("Greetings, commander."));
		// After half a second, a click anywhere on screen closes the greeting and opens the next
		// help in the chain.
		play.Do("wait 0.5", "click 0 0");
		Assert.False(play.ShowsPart("Greetings, commander."));
		Assert.True(play.ShowsPart("These Rivets can be used to buy simple tools."));
	}

	[Fact]
	public void ProductionAppliesEveryMultiplier()
	{
		using Play play = new Play();
		play.Dismiss();
		// Ten Matter Zappers each make one rivet a tick, and UpdateBonus raises their bonus level
		// for that count before the tick runs.
		res coil = play[allres.coil];
		coil.amount = 10;
		coil.UpdateBonus();
		// Two levels of the rivet upgrade at 15% each give the 1.3 factor below; every earned
		// reward adds 5% through the (1 + 0.05 × earned) factor.
		play.S.allupgrades.Find(u => u.affectsresource == allres.rivet).curlevel = 2;
		play.S.allupgrades.Find(u => u.mytype == upgradetype.areabuff && u.affectsarea == allplaces.workshop).curlevel = 1;
		play.S.allupgrades.Find(u => u.mytype == upgradetype.globaloutput).curlevel = 1;
		play.S.allreward[0].isearned = true;
		// The count is taken after marking the first reward, so it includes it and any reward the
		// start already holds.
		int earned = play.S.allreward.Count(r => r.isearned);
		double collected = play.S.allresowned;
		play.Do("wait 1");
		double gain = 10 * 1.3 * 1.1 * 1.06 * (1 + 0.05 * earned) * 1.1;
		res rivet = play[allres.rivet];
		Assert.Equal(gain, rivet.lasttickadded, 6);
		// The gain of one tick is added both to the rivets and to the running total of all
		// resources collected.
		Assert.Equal(collected + gain, play.S.allresowned, 6);
		Assert.True(play.Shows("Simple Rivet - " + values.pn(rivet.amount) + " (" + values.pn(gain) + ")"));
	}

	[Fact]
	public void BuyToolsPaysAndRaisesThePrice()
	{
		using Play play = new Play();
		play.Dismiss();
		// buy1 is the second tool, which 22 rivets can't pay for, so nothing changes.
		play.Click(play.game.workshopcon, "buy1");
		Assert.Equal(0, play[allres.spanner].amount);
		Assert.Equal(22, play[allres.rivet].amount);
		// The first Matter Zapper costs 12: 22 − 12 leaves the 10 asserted next, and the row then
		// shows the next price, 16.
		play.Click(play.game.workshopcon, "buy0");
		Assert.Equal(1, play[allres.coil].amount);
		Assert.Equal(10, play[allres.rivet].amount);
		Assert.True(play.Shows("Simple Rivet - 16 (10)"));
		// The next tool stays hidden until one of the tool before it is owned and a tick has run.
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
		// BuyZapper and buy0 together make two tools, which opens Upgrades and its help, dismissed
		// next.
		play.BuyZapper();
		play.Click(play.game.workshopcon, "buy0");
		play.Dismiss();
		// The buy10 button selects the 5x buy mode; buy50, further down, selects 15x.
		play.Click(play.game.scrollcon, "buy10");
		Assert.True(play.Shows("Buy 5x"));
		// 10 × (1.25³ + 1.25⁴ + ... + 1.25⁷) for the third to seventh Matter Zapper.
		double rivets = play[allres.rivet].amount;
		// With two owned, five more cost about 19.53 + 24.41 + 30.52 + 38.15 + 47.68 = 160.29,
		// shown as 160 next to the rivets in hand.
		Assert.True(play.Shows("Simple Rivet - 160 (" + values.pn(rivets) + ")"));
		play.Click(play.game.workshopcon, "buy0");
		Assert.Equal(7, play[allres.coil].amount);
		// The purchase takes the exact unrounded sum, not the 160 shown on the label.
		Assert.Equal(rivets - Enumerable.Range(3, 5).Sum(i => 10 * Math.Pow(1.25, i)), play[allres.rivet].amount, 6);
		play.Dismiss();
		// Space switches to the Upgrades panel, where the 5x mode also sums five levels' prices.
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
		// Four owned plus the one bought makes five, the count for bonus level 1.
		play.BuyZapper();
		Assert.True(play.Shows("[bonusstar]"));
		Assert.True(play.Shows("Level 1! +5% production"));
		Assert.True(play.ShowsPart("You have earned a production bonus!"));
		int earned = play.S.allreward.Count(r => r.isearned);
		play.Do("wait 1");
		// Five zappers at one rivet each, times 1.05 for level 1, times 5% per earned reward.
		Assert.Equal(5 * 1.05 * (1 + 0.05 * earned), play[allres.rivet].lasttickadded, 6);
	}

	[Fact]
	public void UpgradesOpenAtTwoToolsAndRaiseProduction()
	{
		using Play play = new Play();
		play.Dismiss();
		// The Upgrades button only shows once two tools are owned.
		Assert.False(play.Shows("Upgrades"));
		play.BuyZapper();
		play.Click(play.game.workshopcon, "buy0");
		Assert.True(play.Shows("Upgrades"));
		Assert.True(play.ShowsPart("Your tools can be upgraded"));
		play.Dismiss();
		play.Do("key Space");
		Assert.True(play.Shows("Simple Rivet Upgrade"));
		Assert.True(play.Shows("Each level increases Simple Rivet production by 15%"));
		// Only upgrades for tools the player has reached are listed.
		Assert.False(play.Shows("Meteorillium Plate Upgrade"));
		double rivets = play[allres.rivet].amount;
		play.Click(play.game.upgradecon, "buy0");
		// The first level of the rivet upgrade costs 125 rivets.
		Assert.Equal(rivets - 125, play[allres.rivet].amount);
		Assert.True(play.Shows("Simple Rivet Upgrade 1"));
		Assert.True(play.Shows("Increases Simple Rivet production by 15%"));
		int earned = play.S.allreward.Count(r => r.isearned);
		play.Do("wait 1");
		// Two zappers at 1.15 for one upgrade level, with the reward factor as before.
		Assert.Equal(2 * 1.15 * (1 + 0.05 * earned), play[allres.rivet].lasttickadded, 6);
		play.Do("key Space");
		Assert.True(play.Shows("Matter Zapper x2"));
	}

	[Fact]
	public void AreasOpenInTurnAndSwitchByButtonOrKey()
	{
		using Play play = new Play();
		play.Dismiss();
		// The Launchpad is locked, so the key leaves the view on the workshop.
		play.Do("key Alpha2");
		Assert.True(play.Shows("[workshop]"));
		// Upgrades open at the second tool with their own help: open already.
		play.S.upgradeunlocked = true;
		play[allres.bigmama].amount = 1;
		// Owning bigmama is what the purchase's unlock check looks for to open the Launchpad.
		play.BuyZapper();
		Assert.True(play.ShowsPart("You have gained access to the Launchpad!"));
		play.Dismiss();
		// The Moon Base is still locked, so Alpha3 changes nothing; the area button works once the
		// area is open.
		play.Do("key Alpha3");
		Assert.True(play.Shows("[workshop]"));
		play.Click(play.game.uppercon, "arealp");
		Assert.True(play.Shows("[launchpad]"));
		play[allres.bulb].amount = 1;
		// bulb is the Launchpad's first tool; owning one shows the next tool after a tick.
		play.Do("wait 1");
		Assert.True(play.Shows("Little Buster"));
		play[allres.mplant].amount = 1;
		play[allres.probe].amount = 1;
		// Back to the workshop, where the buy0 button for the Matter Zapper is.
		play.Do("key Alpha1");
		play.BuyZapper();
		Assert.True(play.ShowsPart("You can now access the Moon Base."));
		play.Dismiss();
		play.Do("key Alpha3");
		Assert.True(play.Shows("[moonbase]"));
		play[allres.advstation].amount = 1;
		play.Do("key Alpha1");
		play.BuyZapper();
		Assert.True(play.ShowsPart("The Earth and Space Laboratories are now open"));
		play.Dismiss();
		play.Do("key Alpha5");
		Assert.True(play.Shows("[solar-01]"));
		play.Do("key Alpha6");
		// The Empire is still locked, so Alpha6 leaves the view on solar-01.
		Assert.True(play.Shows("[solar-01]"));
		play.Click(play.game.uppercon, "areael");
		Assert.True(play.Shows("[scilab-01]"));
		foreach (allres tool in new[] { allres.negotiator, allres.borad, allres.basa, allres.deeplens })
		{
			play[tool].amount = 1;
		}
		play.Do("key Alpha1");
		play.BuyZapper();
		Assert.True(play.ShowsPart("You can now begin building an Empire."));
		play.Dismiss();
		play.Do("key Alpha6");
		Assert.True(play.Shows("[empire]"));
		// The Empire raises the count of unlocked areas to 4.
		Assert.Equal(4, play.S.areaunlocked);
	}

	[Fact]
	public void ScrollMovesTheShopByButtonWheelAndWarnsOnce()
	{
		using Play play = new Play();
		play.Dismiss();
		// Pre-opening upgrades keeps their help from coming before the scroll warning.
		play.S.upgradeunlocked = true;
		play[allres.spanner].amount = 1;
		play.BuyZapper();
		Assert.True(play.ShowsPart("you must scroll down"));
		play.Dismiss();
		Vector2 top = play.game.workshopcon.GetBPos("buy0");
		play.Click(play.game.scrollcon, "scrolldown");
		play.Do("wheel -1", "wait 0.2");
		// One button press and one wheel step each move the shop by 205, so two give 410.
		Assert.Equal(top.y + 410, play.game.workshopcon.GetBPos("buy0").y);
		play.Click(play.game.scrollcon, "scrolldown");
		play.Do("wait 0.2");
		// A third step changes nothing: 410 is as far as this list goes.
		Assert.Equal(top.y + 410, play.game.workshopcon.GetBPos("buy0").y);
		play.Do("wheel 1", "wait 0.2");
		// A wheel step up moves back one step of 205, and the scroll-up button returns to the top.
		Assert.Equal(top.y + 205, play.game.workshopcon.GetBPos("buy0").y);
		play.Click(play.game.scrollcon, "scrollup");
		play.Do("wait 0.2");
		Assert.Equal(top.y, play.game.workshopcon.GetBPos("buy0").y);
		// The wheel then scrolls whichever panel is showing, here Upgrades and after it Rewards.
		play.Do("key Space", "wheel -1", "wait 0.2");
		Assert.Equal(140 + 95, play.game.upgradecon.GetBPos("buy0").y);
		play.Click(play.game.scrollcon, "rewards");
		play.Do("wheel -1", "wait 0.2");
		Assert.Equal(new Vector2(0, 160 + 195), play.game.rewardcon.GetMPos("count"));
	}

	[Fact]
	public void RewardsAreEarnedShownAndListed()
	{
		using Play play = new Play();
		play.Dismiss();
		// Sixty collected passes the 50 needed for Gatherer 1, and the first reward opens its
		// help.
		play.S.allresowned = 60;
		play.Do("wait 1");
		Assert.True(play.ShowsPart("When you perform an outstanding feat"));
		play.Dismiss();
		Assert.True(play.Shows("Reward Earned!"));
		Assert.True(play.Shows("Gatherer 1"));
		Assert.True(play.Shows("All production increased by 5%"));
		play[allres.coil].amount = 10;
		play.S.areassold = 1;
		play[allres.bulb].amount = 100;
		// The fleet is one short of the 1000 that the last reward needs, so it earns nothing yet.
		play[allres.fleet].amount = 999;
		// Three ticks give time for the rewards to be earned.
		play.Do("wait 3");
		// The earned rewards come in the order of the reward list.
		Assert.Equal(new[] { "Gatherer 1", "Builder 10", "Seller 1", "Flux Isoawl Hoard" }, play.S.allreward.Where(r => r.isearned).Select(r => r.name));
		play.Click(play.game.scrollcon, "rewards");
		Assert.True(play.Shows("Rewards Earned: 4 / 25"));
		Assert.True(play.Shows("Earned 50 resources - All production increased by 5%"));
		Assert.True(play.Shows("Sold 1 areas - Credits gained by selling off increased 10%"));
		// The next Gatherer target, 287.5, is shown as 287 next to the total collected.
		Assert.True(play.Shows("Earn 287 resources (" + values.pn(play.S.allresowned) + ")"));
		Assert.True(play.Shows("Own 25 resource producers (10)"));
		// The thousandth Fleet Carrier earns the final reward, whose help is followed by the
		// closing message within a few seconds.
		play[allres.fleet].amount = 1000;
		play.Do("wait 1");
		Assert.True(play.ShowsPart("Due to the enormous size of your fleet"));
		play.Dismiss();
		Assert.True(play.ShowsWithin(12, "You did it! You created your own Galactic Empire!"));
	}

	[Fact]
	public void SellingAnAreaPaysCreditsAndResetsIt()
	{
		using Play play = new Play();
		play.Dismiss();
		play.S.upgradeunlocked = true;
		// The credits button stays hidden until a toaster is owned and a purchase runs the unlock
		// check.
		Assert.False(play.game.uppercon.GetButton("areac"));
		play[allres.toaster].amount = 1;
		play.BuyZapper();
		Assert.True(play.ShowsPart("You can now access the 'Credits' menu."));
		play.Dismiss();
		// The expected payout of 200 comes from these earnings, as RuleTests works through with
		// GetRest.
		play[allres.rivet].totalearned = 1500000;
		upgrade single = play.S.allupgrades.Find(u => u.affectsresource == allres.rivet);
		upgrade areabuff = play.S.allupgrades.Find(u => u.mytype == upgradetype.areabuff && u.affectsarea == allplaces.workshop);
		single.curlevel = 3;
		areabuff.curlevel = 2;
		play[allres.spacedebris].amount = 5;
		play[allres.acredits].amount = 3;
		play.Click(play.game.uppercon, "areac");
		Assert.True(play.Shows("Sell Off and gain: 200 credits"));
		play.Click(play.game.creditcon, "ws");
		Assert.Equal(200, play[allres.credits].amount);
		// The sell-off resets the area to one Matter Zapper and zero rivets and earnings. It
		// clears the rivet upgrade but keeps the area buff and space debris.
		Assert.Equal(1, play[allres.coil].amount);
		Assert.Equal(0, play[allres.toaster].amount);
		Assert.Equal(0, play[allres.rivet].amount);
		Assert.Equal(0, play[allres.rivet].totalearned);
		Assert.Equal(0, single.curlevel);
		Assert.Equal(2, areabuff.curlevel);
		Assert.Equal(5, play[allres.spacedebris].amount);
		Assert.Equal(1, play.S.areassold);
		// 16 credits for the first A. Credit, each after a little more (advscale).
		Assert.Equal(3 + play.S.advearned, play[allres.acredits].amount);
		Assert.True(play.S.advearned > 5);
		Assert.True(play.S.acreditsunlocked);
		// Straight after a sale nothing has been earned, so the payout is 0. Selling again then
		// changes neither the credits nor the count of areas sold.
		Assert.True(play.Shows("Sell Off and gain: 0 credits"));
		play.Click(play.game.creditcon, "ws");
		Assert.Equal(200, play[allres.credits].amount);
		Assert.Equal(1, play.S.areassold);
	}

	[Fact]
	public void AdvancedCreditsBuyTimeAndComeWithTimeAndAds()
	{
		using Play play = new Play();
		play.Dismiss();
		play.S.upgradeunlocked = true;
		play[allres.toaster].amount = 1;
		play.BuyZapper();
		play.Dismiss();
		play[allres.light].amount = 1;
		// Owning a light opens the A. Credits menu at the next purchase and grants 7 A. Credits.
		play.BuyZapper();
		Assert.True(play.ShowsPart("You unlocked the A. Credits menu!"));
		Assert.Equal(7, play[allres.acredits].amount);
		play.Dismiss();
		play.Click(play.game.uppercon, "areaac");
		// The 7 A. Credits don't cover buy1, so nothing is spent.
		play.Click(play.game.acreditcon, "buy1");
		Assert.Equal(7, play[allres.acredits].amount);
		res rivet = play[allres.rivet];
		res bulb = play[allres.bulb];
		double rivets = rivet.amount, bulbs = bulb.amount;
		// buy0 spends all 7 and adds 3600 ticks of each resource's last gain, checked to the
		// nearest whole unit.
		play.Click(play.game.acreditcon, "buy0");
		Assert.Equal(0, play[allres.acredits].amount);
		Assert.Equal(rivets + rivet.lasttickadded * 3600, rivet.amount, 0);
		Assert.Equal(bulbs + bulb.lasttickadded * 3600, bulb.amount, 0);
		// With 0 A. Credits left, an ad pays 20.
		play.Click(play.game.acreditcon, "ad");
		Assert.Equal(20, play[allres.acredits].amount);
		Assert.True(play.Shows("+20"));
		// Showing an ad that was never fetched reports the load failure on screen.
		HZIncentivizedAd.show("never fetched");
		Assert.True(play.Shows("Ad Failed to load. Try again soon."));
		// The hour's gain has earned rewards, whose help shows at the next tick.
		play.Do("wait 1");
		play.Dismiss();
		play.S.advcountdown = 2;
		// Once the countdown runs out, it grants one A. Credit and starts again at three hours,
		// 10800 seconds.
		play.Do("wait 2");
		Assert.Equal(21, play[allres.acredits].amount);
		Assert.Equal(3 * 3600, play.S.advcountdown);
		Assert.True(play.ShowsPart("To reward you for your loyalty, once every 3 hours"));
	}

	[Fact]
	public void SystemMenuSavesTogglesMusicBacksUpAndDeletes()
	{
		using Play play = new Play();
		play.Dismiss();
		play.BuyZapper();
		play.S.datestarted = DateTime.UtcNow.AddHours(-38).ToString();
		play.Click(play.game.scrollcon, "system");
		// 38 hours reads as 1 day and 14 hours.
		Assert.True(play.Shows("Time since first play: 1 days 14 hours 0 minutes"));
		Assert.True(play.Shows("Resources collected: " + values.pn(play.S.allresowned)));
		play.Click(play.game.systemcon, "save");
		Assert.True(play.Shows("Game Saved"));
		Assert.StartsWith("save=spsave ", File.ReadAllText(play.prefs));
		// Removing the prefs file shows that the autosave writes it again within 30 seconds.
		File.Delete(play.prefs);
		play.Do("wait 30");
		Assert.StartsWith("save=spsave ", File.ReadAllText(play.prefs));
		play.Dismiss();
		play.Click(play.game.systemcon, "music");
		Assert.True(play.Shows("Music: Off"));
		Assert.False(play.game.music.isPlaying);
		play.Click(play.game.systemcon, "export");
		Assert.True(play.Shows("Save Data copied to clipboard"));
		// Export puts the current saved string on the clipboard; that string already holds music
		// off.
		Assert.Equal(play.Saved, GUIUtility.systemCopyBuffer);
		play[allres.coil].amount = 5;
		play.Click(play.game.systemcon, "import");
		Assert.True(play.game.ImportBox.activeSelf);
		// Text that isn't a save shows Invalid Data and closes the import box.
		play.Do("type this is not a saved game", "key Return");
		Assert.True(play.Shows("Invalid Data"));
		Assert.False(play.game.ImportBox.activeSelf);
		play.Click(play.game.systemcon, "import");
		// Escape cancels the pasted import, so the 5 coils set above remain.
		play.Do("paste", "key Escape");
		Assert.False(play.game.ImportBox.activeSelf);
		Assert.Equal(5, play[allres.coil].amount);
		play.Click(play.game.systemcon, "import");
		play.Do("paste", "key Return");
		// Loading the exported save restores its one Matter Zapper and music off.
		Assert.Equal(1, play[allres.coil].amount);
		Assert.False(play.S.musicon);
		play.Click(play.game.scrollcon, "system");
		play.Click(play.game.systemcon, "delete");
		Assert.True(play.Shows("This will delete your save data. Are you sure?"));
		// Back closes the confirmation and keeps the save, as the unchanged coil count shows.
		play.Click(play.game.tutorialcon, "back");
		Assert.False(play.ShowsPart("Are you sure?"));
		Assert.Equal(1, play[allres.coil].amount);
		play.Click(play.game.systemcon, "delete");
		play.Click(play.game.tutorialcon, "okay");
		play.Do("wait 0.1");
		// Deleting leaves "x" as the stored save and restarts a new game with the greeting.
		Assert.Equal("x", play.Saved);
		Assert.Equal(0, play[allres.coil].amount);
		Assert.True(play.ShowsPart("Greetings, commander."));
	}

	[Fact]
	public void NextStartLoadsTheSaveAndAddsTheTimeAway()
	{
		using Play play = new Play();
		play.Dismiss();
		play.BuyZapper();
		play.S.acreditsunlocked = true;
		play.Do("wait 2");
		res rivet = play[allres.rivet];
		double rivets = rivet.amount, gain = rivet.lasttickadded;
		play.Do("quit");
		// Away for 3 hours 20 minutes: the save was written that long ago.
		string away = DateTime.UtcNow.AddSeconds(-12000).ToString().Replace(" ", "_");
		string[] save = File.ReadAllText(play.prefs).Split(' ');
		File.WriteAllText(play.prefs, string.Join(" ", save.Select(entry => entry.StartsWith("lastsavedate^") ? "lastsavedate^" + away : entry)));
		play.Restart();
		rivet = play[allres.rivet];
		Assert.Equal(1, play[allres.coil].amount);
		// The time away is replayed at the last tick's gain; the extra 10 ticks allow for real
		// time passing.
		Assert.InRange(rivet.amount, rivets + gain * 12000, rivets + gain * 12010);
		Assert.Equal(1, play[allres.acredits].amount);
		// Because A. Credits were unlocked, the long absence also brings one A. Credit, shown as
		// +1.
		Assert.True(play.Shows("+1"));
	}

	[Fact]
	public void FocusBackAfterThreeSecondsAddsTheTimeAway()
	{
		// A phone stops the game while it is away.
		using Play play = new Play(RuntimePlatform.Android);
		play.Dismiss();
		play.BuyZapper();
		play.S.acreditsunlocked = true;
		play.Do("wait 2");
		res rivet = play[allres.rivet];
		double rivets = rivet.amount, gain = rivet.lasttickadded;
		play.Do("focus off", "focus on");
		// Losing and regaining focus at once adds nothing.
		Assert.Equal(rivets, rivet.amount);
		play.S.advcountdown = 1;
		play.Do("focus off");
		Thread.Sleep(3100);
		play.Do("focus on");
		// After 3.1 seconds away the phone adds the missed time on focus, and the countdown set to
		// 1 pays one A. Credit and restarts near three hours.
		Assert.InRange(rivet.amount, rivets + gain * 3.5, rivets + gain * 8);
		Assert.Equal(1, play[allres.acredits].amount);
		Assert.InRange(play.S.advcountdown, 3 * 3600 - 3, 3 * 3600);
		// A desktop runs on while away, and the time is not added again.
		using Play desktop = new Play();
		desktop.Dismiss();
		desktop.BuyZapper();
		desktop.Do("wait 2");
		rivet = desktop[allres.rivet];
		(rivets, gain) = (rivet.amount, rivet.lasttickadded);
		// In real time the desktop ticks during the 3.2-second wait, so 2 to 4 ticks of gain mean
		// the time away was not added a second time.
		desktop.player.realtime = true;
		desktop.Do("focus off", "wait 3.2", "focus on");
		Assert.InRange(rivet.amount, rivets + gain * 2, rivets + gain * 4);
	}

	[Fact]
	public void WindowKeepsItsShapeAndScalesTheLayers()
	{
		using Play play = new Play();
		play.Dismiss();
		// The window is held to at least 480 × 320.
		play.Do("resize 300 200");
		Assert.Equal((480, 320), (Screen.width, Screen.height));
		play.Do("resize 960 1000");
		// A window that is too tall is cut to 960 × 720, and one that is too wide is narrowed to
		// 852.
		Assert.Equal((960, 720), (Screen.width, Screen.height));
		play.Do("resize 2000 640");
		Assert.Equal((852, 639), (Screen.width, Screen.height));
		play.Do("resize 960 640");
		Assert.Equal((960, 640), (Screen.width, Screen.height));
		// At 960 × 640 the layers draw at twice their size.
		Assert.Equal((2f, 2f), (play.game.workshopcon.mycon.scaleX, play.game.workshopcon.mycon.scaleY));
		Assert.True(play.Shows("Simple Rivet - 12 (22)"));
		Assert.Contains(play.player.ShowScreen(), line => line.StartsWith(" -1192    230  "));
		// Click converts the button's position to global coordinates, so it still hits buy0 at the
		// new scale.
		play.Click(play.game.workshopcon, "buy0");
		Assert.Equal(1, play[allres.coil].amount);
	}

	[Fact]
	public void AndroidQuitsByEscapeTapsAndSwipes()
	{
		using Play play = new Play(RuntimePlatform.Android);
		// On Android a tap anywhere after half a second closes the greeting.
		play.Do("wait 0.5", "click 300 100");
		Assert.False(play.ShowsPart("Greetings, commander."));
		play.Dismiss();
		Vector2 top = play.game.workshopcon.GetBPos("buy0");
		// A swipe moves the shop by one step of 205, as the scroll buttons do.
		play.Do("swipe down", "wait 0.2");
		Assert.Equal(top.y + 205, play.game.workshopcon.GetBPos("buy0").y);
		play.Do("swipe up", "wait 0.2");
		Assert.Equal(top.y, play.game.workshopcon.GetBPos("buy0").y);
		play.Click(play.game.scrollcon, "system");
		Assert.True(play.Shows("Save Now"));
		// On Android the system menu has no backup buttons.
		Assert.False(play.Shows("Save+Backup"));
		Assert.False(play.Shows("Load Backup"));
		play.Do("key Escape");
		Assert.True(play.Shows("Quit the game? Your progress will be saved."));
		play.Click(play.game.tutorialcon, "back");
		Assert.False(play.ShowsPart("Quit the game?"));
		play.Do("key Escape");
		play.Click(play.game.tutorialcon, "okay");
		// Confirming the quit ends the player after writing the save.
		Assert.True(play.player.ended);
		Assert.StartsWith("save=spsave ", File.ReadAllText(play.prefs));
	}

	[Fact]
	public void WebGLSavesLoadsAndDeletesThroughThePage()
	{
		// The page calls go out as ExternalCall lines on the console, so it is captured and
		// restored in finally.
		TextWriter console = Console.Out;
		StringWriter page = new StringWriter();
		Console.SetOut(page);
		try
		{
			using Play play = new Play(RuntimePlatform.WebGLPlayer);
			// Starting up calls startkong and then GetHTML.
			Assert.Contains("ExternalCall startkong()\nExternalCall GetHTML()", page.ToString().Replace("\r", ""));
			play.Dismiss();
			play.BuyZapper();
			play.Click(play.game.scrollcon, "system");
			Assert.False(play.Shows("Save+Backup"));
			play.Click(play.game.systemcon, "save");
			Assert.Contains("ExternalCall SaveHTML(spsave ", page.ToString());
			// The save goes to the page through SaveHTML, and nothing is stored in PlayerPrefs.
			Assert.Equal("", play.Saved);
			play.Restart();
			// The restart still comes back with the Matter Zapper bought and no greeting.
			Assert.Equal(1, play[allres.coil].amount);
			Assert.False(play.ShowsPart("Greetings, commander."));
			play.game.SetExport();
			play.game.GetExport();
			play.game.CloseImport();
			Assert.Contains("ExternalCall SetExport(spsave ", page.ToString());
			Assert.Contains("ExternalCall GetExport()\nExternalCall CloseImport()", page.ToString().Replace("\r", ""));
			play.Click(play.game.scrollcon, "system");
			play.Click(play.game.systemcon, "delete");
			play.Click(play.game.tutorialcon, "okay");
			// The delete ends with a DeleteSave call, after which a restart has no Matter Zapper.
			Assert.EndsWith("ExternalCall DeleteSave()", page.ToString().Trim());
			play.Restart();
			Assert.Equal(0, play[allres.coil].amount);
		}
		finally
		{
			Console.SetOut(console);
		}
	}
}
