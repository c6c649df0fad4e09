using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// All of a game's data and state: the resources and their tools, the upgrades and rewards, the
/// unlock flags, counters and dates that SaveString writes and LoadText reads back.
/// </summary>
public class save
{
	public List<res> gameres = new List<res>();

	public List<upgrade> allupgrades = new List<upgrade>();

	public List<reward> allreward = new List<reward>();

	public List<int> helpdisplayed = new List<int>();

	public bool acreditsunlocked;

	public bool creditsunlocked;

	public bool rewardsshow;

	public bool upgradeunlocked;

	public bool scrollwarning;

	public bool offlinewarning;

	public bool firstadvbonus;

	public bool musicon = true;

	public int savever = 5;

	public int areaunlocked;

	public int areassold;

	public int advearned;

	public int advcountdown = values.advbonushour * 3600;

	public double ctoacd = values.advbase;

	public double allresowned;

	public double advancedbuff;

	public string datestarted = string.Empty;

	public string lastsavedate = string.Empty;

	/// <summary>
	/// Each area's six tools in order, six areas from the Workshop on.
	/// </summary>
	private static readonly allres[] tools = { allres.coil, allres.spanner, allres.zapper, allres.toaster, allres.bigmama, allres.light, allres.littlebuster, allres.refinery, allres.fan, allres.loworbit, allres.mplant, allres.probe, allres.cruiser, allres.nplant, allres.radio, allres.deepdig, allres.globex, allres.advstation, allres.esl, allres.spudlab, allres.batterbuilder, allres.bern, allres.borad, allres.basa, allres.sunprobe, allres.rover, allres.bigbuster, allres.ultraprobe, allres.negotiator, allres.deeplens, allres.vonb, allres.school, allres.gov, allres.army, allres.weapons, allres.spaceport };

	/// <summary>
	/// The resource each of those tools gives.
	/// </summary>
	private static readonly allres[] products = { allres.rivet, allres.cesplate, allres.fuelone, allres.specring, allres.sprocket, allres.bulb, allres.spacedebris, allres.proccessing, allres.proccessed, allres.barrel, allres.munition, allres.debris, allres.enriched, allres.pluton, allres.heated, allres.moonshard, allres.redcoil, allres.deut, allres.bulb2, allres.radiator, allres.battery, allres.fcapac, allres.circuit, allres.orange, allres.solarmass, allres.rarerock, allres.retrieved, allres.nugget, allres.borrowed, allres.brads, allres.heart, allres.pupil, allres.cit, allres.soldier, allres.aircraft, allres.fleet };

	/// <summary>
	/// A new game's data. Tool costs and the resource-count rewards' counts are placeholders that
	/// maingame.CostAdjust sets.
	/// </summary>
	public save()
	{
		foreach (allres type in Enum.GetValues(typeof(allres)))
		{
			if (type != allres.unassigned)
			{
				res entry = new res();
				entry.mytype = type;
				entry.location = allplaces.everything;
				entry.graphicname = type.ToString();
				gameres.Add(entry);
			}
		}
		Find(allres.credits).graphicname = "credit";
		Find(allres.acredits).graphicname = "acredit";
		Find(allres.littlebuster).graphicname = "buster";
		for (int i = 0; i < tools.Length; i++)
		{
			allplaces area = allplaces.workshop + i / 6;
			res tool = Find(tools[i]);
			res product = Find(products[i]);
			tool.myrestype = restype.provider;
			tool.location = area;
			product.location = area;
			tool.innertier = (byte)(i % 6 + 1);
			tool.AddGive(products[i], 1.0);
			// Paid in what the (up to four) tools before it give; the first one in rivets.
			for (int j = Math.Max(0, i - 4); j < Math.Max(1, i); j++)
			{
				tool.AddCost(products[j], 10.0);
			}
			tool.recneededtoshow = products[Math.Max(0, i - 1)];
			tool.Text = "Produces " + values.resrealname(products[i]);
			upgrade single = new upgrade();
			single.name = values.resrealname(products[i]) + " Upgrade";
			single.affectsresource = products[i];
			single.affectsarea = area;
			single.resreqtosee = products[i];
			single.graphicname = product.graphicname;
			single.AddCost(products[i], 100.0);
			allupgrades.Add(single);
			if (i % 6 == 5)
			{
				upgrade areabuff = new upgrade();
				areabuff.mytype = upgradetype.areabuff;
				areabuff.name = values.arearealname(area) + " Upgrade";
				areabuff.affectsarea = area;
				areabuff.resreqtosee = allres.credits;
				areabuff.graphicname = Find(tools[i - 5]).graphicname;
				areabuff.AddCost(allres.credits, 10.0);
				allupgrades.Add(areabuff);
			}
		}
		upgrade global = new upgrade();
		global.mytype = upgradetype.globaloutput;
		global.name = "Global Upgrade";
		global.affectsarea = allplaces.everything;
		global.resreqtosee = allres.credits;
		global.graphicname = "credit";
		global.AddCost(allres.credits, 25.0);
		allupgrades.Add(global);
		for (int k = 1; k <= 10; k++)
		{
			AddReward("Gatherer " + k, rewardreq.allresource, allres.unassigned, 0.0);
		}
		foreach (double count in new double[] { 10.0, 25.0, 50.0, 100.0, 200.0, 400.0 })
		{
			AddReward("Builder " + count, rewardreq.building, allres.unassigned, count);
		}
		foreach (double count in new double[] { 1.0, 3.0, 6.0 })
		{
			AddReward("Seller " + count, rewardreq.soldoff, allres.unassigned, count).rewardtype_ = rewardtype.soldoffbonus;
		}
		for (int l = 5; l < 30; l += 6)
		{
			AddReward(values.resrealname(products[l]) + " Hoard", rewardreq.specresource, products[l], 100.0);
		}
		// The final reward: an Empire of a thousand Fleet Carriers.
		AddReward("Galactic Empire", rewardreq.specresource, allres.fleet, -1000.0).bonus = -666.0;
	}

	/// <summary>
	/// The tools owned, over every provider.
	/// </summary>
	public int allbuildingsown
	{
		get
		{
			double owned = 0.0;
			foreach (res entry in gameres)
			{
				if (entry.myrestype == restype.provider)
				{
					owned += entry.amount;
				}
			}
			return (int)owned;
		}
	}

	/// <summary>
	/// Completes a new game: it starts now.
	/// </summary>
	public void FinalTouch()
	{
		datestarted = DateTime.UtcNow.ToString();
		SaveDate();
	}

	public void SaveDate()
	{
		lastsavedate = DateTime.UtcNow.ToString();
	}

	public void AddResProduced(double amount)
	{
		allresowned += amount;
	}

	/// <summary>
	/// Earns every reward whose requirement is met. A resource count is met by the amount held; the
	/// final reward's negative count by that many held.
	/// </summary>
	public void RewardCheck()
	{
		foreach (reward entry in allreward)
		{
			if (!entry.isearned && Progress(entry) >= Math.Abs(entry.reqcount))
			{
				entry.isearned = true;
				values.mm.Addreward(entry);
			}
		}
	}

	private double Progress(reward entry)
	{
		switch (entry.rewardreqtype)
		{
		case rewardreq.allresource:
			return allresowned;
		case rewardreq.building:
			return allbuildingsown;
		case rewardreq.soldoff:
			return areassold;
		}
		return Find(entry.requiresres).amount;
	}

	private reward AddReward(string name, rewardreq requirement, allres resource, double count)
	{
		reward entry = new reward();
		entry.name = name;
		entry.rewardreqtype = requirement;
		entry.requiresres = resource;
		entry.reqcount = count;
		allreward.Add(entry);
		return entry;
	}

	private res Find(allres type)
	{
		return gameres.Find((res x) => x.mytype == type);
	}
}
