/*
 * Holds one reward's unlock condition and builds its two display strings: what it grants and what
 * is needed to earn it.
 */
using UnityEngine;

public class reward
{
	public bool isearned;

	public allres effectsresource;

	public allplaces effectsarea;

	public allres requiresres;

	public double reqcount;

	public string name = string.Empty;

	public double bonus = 1.0;

	public rewardreq rewardreqtype = rewardreq.allresource;

	public rewardtype rewardtype_ = rewardtype.allresource;

	public string GetText
	{
		get
		{
			// A bonus below -665 marks the final reward and swaps in the closing message.
			if (bonus < -665.0)
			{
				return "You did it! You created your own Galactic Empire!";
			}
			if (rewardreqtype == rewardreq.soldoff)
			{
				return "Credits gained by selling off increased " + values.pd(values.selloffbonus) + "%";
			}
			return "All production increased by " + values.pd(values.rewardbuffs) + "%";
		}
	}

	public string GetRequirement
	{
		get
		{
			// A required resource gives resource-specific text whatever the requirement type. The
			// final reward's count is negative only to mark it: the count to reach is its size.
			if (requiresres != allres.unassigned)
			{
				return "Earn " + values.pn(System.Math.Abs(reqcount)) + " " + values.resrealname(requiresres);
			}
			if (rewardreqtype == rewardreq.allresource)
			{
				// An unearned requirement appends current progress from the game state, e.g. "Earn
				// 1000 resources (250)".
				if (!isearned)
				{
					return "Earn " + values.pn(reqcount) + " resources (" + values.pn(values.mm.S.allresowned) + ")";
				}
				return "Earned " + values.pn(reqcount) + " resources";
			}
			if (rewardreqtype == rewardreq.building)
			{
				if (!isearned)
				{
					return "Own " + values.pn(reqcount) + " resource producers (" + values.mm.S.allbuildingsown + ")";
				}
				return "Owned " + values.pn(reqcount) + " resource producers";
			}
			if (rewardreqtype == rewardreq.soldoff)
			{
				if (!isearned)
				{
					return "Sell off " + values.pn(reqcount) + " areas (" + values.mm.S.areassold + ")";
				}
				return "Sold " + values.pn(reqcount) + " areas";
			}
			// Reached only for other requirement types with no required resource, so the name
			// comes from resrealname of unassigned.
			return "Earn " + values.pn(reqcount) + " " + values.resrealname(requiresres);
		}
	}
}
