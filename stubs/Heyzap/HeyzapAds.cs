// Stand-in for the Heyzap ad SDK: not the SDK, and no ad network is reached. A fetched ad is always
// there to show, and showing it tells the listener it was watched to its end.
using System.Collections.Generic;

namespace Heyzap
{
	public class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;

		public static void start(string publisherId, int options)
		{
		}
	}

	public class HZIncentivizedAd
	{
		public delegate void AdDisplayListener(string adState, string adTag);

		private static AdDisplayListener listener;

		private static HashSet<string> fetched = new HashSet<string>();

		public static void setDisplayListener(AdDisplayListener displayListener)
		{
			listener = displayListener;
		}

		public static void fetch(string tag)
		{
			fetched.Add(tag);
			listener("available", tag);
		}

		public static bool isAvailable(string tag)
		{
			return fetched.Contains(tag);
		}

		/// <summary>
		/// An ad never fetched fails; a fetched one shows, is watched to its end and hides.
		/// </summary>
		public static void show(string tag)
		{
			if (!fetched.Contains(tag))
			{
				listener("failed", tag);
				return;
			}
			listener("show", tag);
			listener("incentivized_result_complete", tag);
			listener("hide", tag);
		}
	}
}
