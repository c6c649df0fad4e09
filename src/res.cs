/*
 * Tracks one game resource: how many are owned, what buying more costs, the bonus earned per five
 * owned, and the text shown for it. Costs grow geometrically with the owned amount using the
 * shared values.costscale. canbuy is refreshed after each repricing by checking balances in the
 * game's resource list. Tick applies each period's gain and remembers it, so UpdateCount and
 * LongTick can reuse that last rate for display and for catching up over elapsed seconds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class res
{
	public allres mytype;

	public bool isshown;

	public restype myrestype;

	public allplaces location = allplaces.workshop;

	public double lasttickadded;

	public double amount;

	public double totalearned;

	public int reccounttoshow;

	public allres recneededtoshow = allres.rivet;

	public int bonustier;

	public int lastbonusfound;

	public List<resexam> gives = new List<resexam>();

	public List<resexam> costs = new List<resexam>();

	public string graphicname = string.Empty;

	public string Text = string.Empty;

	private string displayname = string.Empty;

	public bool canbuy = true;

	public int tobuy = 1;

	public byte innertier = 1;

	public byte outertier = 1;

	public double bonusamount = 1.0;

	public string DisplayText = string.Empty;

	public void AddGive(allres r, double c)
	{
		gives.Add(new resexam(r, c));
	}

	public void AddCost(allres r, double c)
	{
		costs.Add(new resexam(r, c));
	}

	public void BoughtMe()
	{
		tobuy = values.mm.buyamount;
		// The price of the next n items adds one geometric step per item. Owning 2 and buying 3
		// costs base·s³ + base·s⁴ + base·s⁵, where s is values.costscale. Only the single-item
		// price is rounded.
		if (tobuy == 1)
		{
			foreach (resexam cost in costs)
			{
				cost.amount = Math.Round(cost.baseamount * Math.Pow(values.costscale, amount + 1.0), 0);
			}
		}
		else
		{
			foreach (resexam cost in costs)
			{
				double total = cost.baseamount * Math.Pow(values.costscale, amount + 1.0);
				for (int i = 1; i < tobuy; i++)
				{
					total += cost.baseamount * Math.Pow(values.costscale, amount + 1.0 + i);
				}
				cost.amount = total;
			}
		}
		UpdateCanbuy();
	}

	public void UpdateCanbuy()
	{
		// A tobuy of zero or less, whatever buyamount supplied, means nothing can be bought.
		if (tobuy <= 0)
		{
			canbuy = false;
			return;
		}
		canbuy = true;
		foreach (resexam cost in costs)
		{
			// Assumes every cost resource exists in gameres; a missing one leaves costres null and
			// the next line throws.
			res costres = values.mm.S.gameres.Find((res x) => x.mytype == cost.mres);
			if (costres.amount < cost.amount)
			{
				canbuy = false;
				break;
			}
		}
	}

	public bool UpdateBonus()
	{
		if (amount < 5.0)
		{
			lastbonusfound = 0;
			bonusamount = 0.0;
			bonustier = 0;
			return false;
		}
		// One tier per five owned: 12 gives tier 2 and a multiplier of 1 + 2·values.bonustier. It
		// returns true only when the tier changes, so a repeat call at the same tier returns
		// false.
		bonustier = (int)amount / 5;
		if (lastbonusfound != bonustier)
		{
			lastbonusfound = bonustier;
			bonusamount = 1.0 + values.bonustier * bonustier;
			return true;
		}
		return false;
	}

	public string BonusText
	{
		get
		{
			if (bonustier == 0)
			{
				return string.Empty;
			}
			return "Level " + bonustier + "! +" + Math.Round((bonusamount - 1.0) * 100.0, 0) + "% production";
		}
	}

	public void Tick(double toadd)
	{
		DisplayText = GetRealName;
		// A zero or negative gain only refreshes the text; amount and lasttickadded keep their
		// values.
		if (toadd <= 0.0)
		{
			if (amount > 0.5)
			{
				DisplayText = DisplayText + " " + values.pn(amount);
			}
			else
			{
				DisplayText += " - 0";
			}
			return;
		}
		isshown = true;
		amount += toadd;
		// The owned count is rounded to a whole number, while totalearned keeps the exact gain.
		amount = Math.Round(amount, 0);
		totalearned += toadd;
		if (amount < 0.0)
		{
			amount = 0.0;
		}
		DisplayText = DisplayText + " - " + values.pn(amount) + " (" + values.pn(toadd) + ")";
		values.mm.S.AddResProduced(toadd);
		lasttickadded = toadd;
	}

	public void UpdateCount()
	{
		DisplayText = GetRealName;
		if (lasttickadded <= 0.0)
		{
			DisplayText = DisplayText + " " + values.pn(amount);
			return;
		}
		isshown = true;
		DisplayText = DisplayText + " - " + values.pn(amount) + " (" + values.pn(lasttickadded) + ")";
	}

	public void LongTick(double seconds)
	{
		// Gains only when the last rate was at least 0.9 and at least one second passed. A rate of
		// 3 over 60 seconds adds 180, unrounded.
		if (!(lasttickadded < 0.9) && !(seconds < 1.0))
		{
			double gain = lasttickadded * seconds;
			amount += gain;
			totalearned += gain;
			if (amount < 0.0)
			{
				amount = 0.0;
			}
			values.mm.S.AddResProduced(gain);
		}
	}

	public string GetRealName => values.resrealname(mytype);

	public string CountName
	{
		get
		{
			if (amount == 0.0)
			{
				return GetRealName;
			}
			return GetRealName + " x" + values.pn(amount);
		}
	}
}
