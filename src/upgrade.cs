/*
 * Describes a buyable upgrade with a level, a list of resource costs and the text shown for it.
 * BoughtMe reprices the next purchase from the upgrade's own costscale and current level.
 * UpdateCanbuy then compares those prices with balances in the game's resource list. Subtract
 * deducts them from those balances.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class upgrade
{
	public bool isshown;

	public int curlevel;

	public upgradetype mytype;

	public allres resreqtosee;

	public allres affectsresource;

	public allplaces affectsarea;

	public upgradeveryspec specupgrade;

	public string name = "not entered";

	public string graphicname = "none";

	public Color graphicco = Color.yellow;

	public bool canbuy;

	public double costscale = 1.25;

	public List<resexam> costs = new List<resexam>();

	public int tobuy = 1;

	public string GetDesc
	{
		get
		{
			// A set affectsresource takes priority over mytype. Level 0 states the per-level gain,
			// level 1 the single step, and higher levels the running total: singlebuffs 0.1 at
			// level 3 shows 30%.
			if (affectsresource != allres.unassigned)
			{
				if (curlevel == 0)
				{
					return "Each level increases " + values.resrealname(affectsresource) + " production by " + values.pd(values.singlebuffs) + "%";
				}
				if (curlevel == 1)
				{
					return "Increases " + values.resrealname(affectsresource) + " production by " + values.pd(values.singlebuffs) + "%";
				}
				return "Increases " + values.resrealname(affectsresource) + " production by " + Math.Round(values.singlebuffs * curlevel * 100.0, 0) + "%";
			}
			if (mytype == upgradetype.areabuff)
			{
				if (curlevel == 0)
				{
					return "Each level permanently increases all " + values.arearealname(affectsarea) + " production by " + values.pd(values.areabuffs) + "%";
				}
				if (curlevel == 1)
				{
					return "Permanently increases all " + values.arearealname(affectsarea) + " production by " + values.pd(values.areabuffs) + "%";
				}
				return "Permanently increases all " + values.arearealname(affectsarea) + " production by " + Math.Round(values.areabuffs * curlevel * 100.0, 0) + "%";
			}
			if (mytype == upgradetype.globaloutput)
			{
				if (curlevel == 0)
				{
					return "Each level permanently increases all production by " + values.pd(values.globalbuffs) + "%";
				}
				if (curlevel == 1)
				{
					return "Permanently increases all production by " + values.pd(values.globalbuffs) + "%";
				}
				return "Permanently increases all production by " + Math.Round(values.globalbuffs * curlevel * 100.0, 0) + "%";
			}
			return "error";
		}
	}

	public string GetName
	{
		get
		{
			if (curlevel == 0)
			{
				return name;
			}
			return name + " " + curlevel;
		}
	}

	public void AddCost(allres r, double c)
	{
		costs.Add(new resexam(r, c));
	}

	public void Subtract()
	{
		// Deducts each current price without checking balances or clamping at zero, so canbuy
		// should be true beforehand. UpdateCount then refreshes the resource's text.
		foreach (resexam cost in costs)
		{
			res costres = values.mm.S.gameres.Find((res x) => x.mytype == cost.mres);
			costres.amount -= cost.amount;
			costres.UpdateCount();
		}
	}

	public void BoughtMe()
	{
		tobuy = values.mm.buyamount;
		// With the default costscale 1.25, base 100 and level 0, one item costs round(125) = 125.
		// Two cost 125 + 156.25 = 281.25, unrounded. A tobuy of zero or less takes the multi-item
		// branch and prices just one step.
		if (tobuy == 1)
		{
			foreach (resexam cost in costs)
			{
				cost.amount = Math.Round(cost.baseamount * Math.Pow(costscale, curlevel + 1), 0);
			}
		}
		else
		{
			foreach (resexam cost in costs)
			{
				double total = cost.baseamount * Math.Pow(costscale, curlevel + 1);
				for (int i = 1; i < tobuy; i++)
				{
					total += cost.baseamount * Math.Pow(costscale, curlevel + 1 + i);
				}
				cost.amount = total;
			}
		}
		UpdateCanbuy();
	}

	public void UpdateCanbuy()
	{
		// Unlike res, there is no tobuy guard here, so canbuy depends on balances alone.
		canbuy = true;
		foreach (resexam cost in costs)
		{
			res costres = values.mm.S.gameres.Find((res x) => x.mytype == cost.mres);
			if (costres.amount < cost.amount)
			{
				canbuy = false;
				break;
			}
		}
	}
}
