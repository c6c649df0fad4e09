/*
 * Runs an idle building game on Unity with the Futile 2D framework. Start builds every screen as
 * an FCon container, the MainGame coroutine loads the save and then ticks production once a
 * second, and Update polls clicks, taps, swipes and keys each frame, turning them into purchases,
 * area switches and menu changes. All game state lives in the save object S, which the tick, the
 * menus, the sell-off and the save string all read and write. The integer menulayer picks the
 * visible screen, and mouseup makes a held press act once rather than every frame. Saves go to
 * PlayerPrefs, or on WebGL out to the page through ExternalCall, every 30 seconds and on quit, and
 * loading replays the time away.
 */
using UnityEngine;
using Heyzap;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The single driver component. Awake stores it in values.mm, and the ad listener reaches
/// AddSuccess and AddFailed through that reference. Its public members are the entry points other
/// classes can call.
/// </summary>
public class maingame : MonoBehaviour
{
	/// <summary>
	/// Lowest savever that LoadText accepts. A save whose savever is below this is ignored and the
	/// current state is kept. The constructor sets it to 5.
	/// </summary>
	public int minsavever;
	/// <summary>
	/// Version text shown on the System screen after the word "Version".
	/// </summary>
	private string gamever;
	/// <summary>
	/// When true, Start keeps the unlock flags as the save object set them, and the shop and
	/// upgrade menus leave buy buttons enabled whatever the player can afford. Awake forces it off
	/// outside the editor.
	/// </summary>
	public bool testmode;
	/// <summary>
	/// Gates OpenHelp and Addreward. With it off, no help panel opens, and earned rewards are
	/// neither queued for the popup nor make the Rewards button appear.
	/// </summary>
	public bool tutorialon;
	/// <summary>
	/// Played or stopped by MusicSet according to S.musicon.
	/// </summary>
	public AudioSource music;
	/// <summary>
	/// Save object created in Start. It holds every resource, upgrade, reward and unlock flag, and
	/// it is what SaveString writes and LoadText overwrites.
	/// </summary>
	public save S;
	/// <summary>
	/// Top bar holding the area picture named "top", one tab per area and the two credit tabs.
	/// Update clears the tab selection as a group with ClearBTag("area") before selecting one.
	/// </summary>
	public FCon uppercon;
	public FCon backcon;
	public FCon rcountcon;
	/// <summary>
	/// Shop list with six rows of provider buttons and labels named by row index, such as "buy3" or
	/// "costt3_1". Row i pairs with resthisarea[i] wherever the code builds these names.
	/// </summary>
	public FCon workshopcon;
	public FCon buybuttons;
	public FCon scrollcon;
	/// <summary>
	/// Upgrade list with twelve rows whose index matches upgradesthisarea.
	/// </summary>
	public FCon upgradecon;
	/// <summary>
	/// Rewards list, with one row per entry of S.allreward in the same order.
	/// </summary>
	public FCon rewardcon;
	/// <summary>
	/// System screen with the save, delete, music and backup buttons and the play statistics. It is
	/// shown as menulayer 3.
	/// </summary>
	public FCon systemcon;
	/// <summary>
	/// Sell-off screen, shown as menulayer 5.
	/// </summary>
	public FCon creditcon;
	/// <summary>
	/// Advanced Credits screen, shown as menulayer 6. It holds the four time-skip buttons buy0 to
	/// buy3 and the ad button.
	/// </summary>
	public FCon acreditcon;
	public FCon popupcon;
	/// <summary>
	/// Reward popup box. RewardPopup replaces it with a new container on each run.
	/// </summary>
	public FCon infocon;
	/// <summary>
	/// Shared modal container. OpenHelp, OpenDelete and mobilequit each clear it and build a new
	/// one, so help, the delete confirmation and the quit confirmation never exist at the same
	/// time.
	/// </summary>
	public FCon tutorialcon;
	/// <summary>
	/// Modal state that Update checks first. exportopen routes keys to the import box, harddelete
	/// and mobilequit read the dialog's okay and back buttons, and normal runs the game's own
	/// input.
	/// </summary>
	[HideInInspector]
	public menustate mstate;
	/// <summary>
	/// Palette set in the Inspector. Labels, bands and cost lines pick their colors from these
	/// fields.
	/// </summary>
	public Color lightblue;
	public Color notwhite;
	public Color notblack;
	public Color notblack2;
	public Color darkishblue;
	public Color bgcolorone;
	public Color somegreen;
	public Color lightgreen;
	public Color lessred;
	public Color lesswhite;
	public Color lessgreen;
	public Color lessyellow;
	public Color lightgray;
	public Color purple;
	public Color secondgray;
	[HideInInspector]
	private allplaces curarea;
	[HideInInspector]
	public bool gamegoing;
	/// <summary>
	/// Providers shown in the shop, in S.gameres order. Start first points it at all of S.gameres,
	/// and Swaptoarea narrows it to the current area's providers.
	/// </summary>
	private List<res> resthisarea;
	/// <summary>
	/// Upgrades whose affectsarea is the current area or everything. Start, SwitchMenu(1) and each
	/// UpdateUpgradeMenu call refilter it, and only the first twelve get rows.
	/// </summary>
	private List<upgrade> upgradesthisarea;
	/// <summary>
	/// Buy-mode quantity of 1, 5 or 15, chosen by the buttons named buy1, buy10 and buy50.
	/// ShowBuyMore reselects the matching button from this value.
	/// </summary>
	[HideInInspector]
	public int buyamount;
	[HideInInspector]
	public bool mouseup;
	/// <summary>
	/// Touch manager used only to detect a tap that closes the help panel on mobile.
	/// </summary>
	private FTouchManager touchhandle;
	/// <summary>
	/// Set false when a help panel opens and set true by HelpClose half a second later. Update does
	/// not close help before then.
	/// </summary>
	private bool helpcanbeclosed;
	/// <summary>
	/// Import panel object and its text field. GetExport, CloseImport and the Return key handler
	/// use them on every platform except WebGL.
	/// </summary>
	public GameObject ImportBox;
	public InputField importbox;
	/// <summary>
	/// Number of steps the current list is scrolled down, where zero is the top. SwitchMenu and
	/// Swaptoarea reset it, and HandleScroll changes it.
	/// </summary>
	private int scrolllevel;
	/// <summary>
	/// Screen shown: 0 is the shop, 1 upgrades, 2 rewards, 3 system, 5 credits and 6 advanced
	/// credits.
	/// </summary>
	private int menulayer;
	/// <summary>
	/// Rewards waiting for the popup. Addreward appends to it and RewardPopup removes entries from
	/// the front.
	/// </summary>
	private List<reward> rewardtopop;
	/// <summary>
	/// True while RewardPopup runs, so Addreward does not start a second copy.
	/// </summary>
	private bool rewardpopupstarted;
	/// <summary>
	/// Set once MainGame has done its first load. Until then OnApplicationFocus ignores focus
	/// changes.
	/// </summary>
	private bool canbepaused;
	/// <summary>
	/// Layer to return to when the credits screen closes, with -1 meaning none is pending.
	/// LeaveCredits restores menulayer from it and resets it.
	/// </summary>
	private int menubeforereset;
	/// <summary>
	/// Advanced-credit price of each time skip. Index i matches button "buy"+i on the advanced
	/// credits screen and advskip[i].
	/// </summary>
	private List<int> advcosts;
	/// <summary>
	/// Hours each time skip advances, in the same order as advcosts: 1, 2, 4 or 8.
	/// </summary>
	private List<int> advskip;
	/// <summary>
	/// Ad callback, built in the constructor and registered in Awake.
	/// </summary>
	private HZIncentivizedAd.AdDisplayListener listener;
	/// <summary>
	/// UTC time at which the window last lost focus.
	/// </summary>
	private DateTime pausetime;
	/// <summary>
	/// True between a focus loss and the focus gain that acts on it, so one absence is credited
	/// once.
	/// </summary>
	private bool pausetimeisfresh;
	/// <summary>
	/// Cleared on focus loss. While it is true, a focus gain adds no offline resources. It is
	/// public, so other code can mark the time away as already covered.
	/// </summary>
	public bool resadded;
	/// <summary>
	/// Swipe tracking for mobile. These fields hold the start time and position of the latest
	/// touch, whether it is still a swipe candidate, and the limits: at least 50 pixels of travel
	/// within at most 0.5 seconds.
	/// </summary>
	private float fingerStartTime;
	private Vector2 fingerStartPos;
	private bool isSwipe;
	private float minSwipeDist;
	private float maxSwipeTime;
	/// <summary>
	/// Sets defaults before Unity calls Awake. testmode starts true here, and Awake turns it off
	/// outside the editor.
	/// </summary>
	public maingame()
	{
		this.menubeforereset = -1;
		this.advcosts = new List<int> { 7, 12, 22, 42 };
		this.advskip = new List<int> { 1, 2, 4, 8 };
		// Receives ad events as state strings. Only two states act: "failed" shows a popup through
		// AddFailed, and "incentivized_result_complete" grants the ad reward through AddSuccess.
		// Both go through values.mm, so Awake must have run first.
		this.listener = new HZIncentivizedAd.AdDisplayListener(delegate(string adState, string adTag)
		{
			if (adState.Equals("show"))
			{
			}
			if (adState.Equals("hide"))
			{
			}
			if (adState.Equals("click"))
			{
			}
			if (adState.Equals("failed"))
			{
				values.mm.AddFailed();
			}
			if (adState.Equals("available"))
			{
			}
			if (adState.Equals("fetch_failed"))
			{
			}
			if (adState.Equals("incentivized_result_complete"))
			{
				values.mm.AddSuccess();
			}
			if (adState.Equals("incentivized_result_incomplete"))
			{
			}
		});
		this.fingerStartPos = Vector2.zero;
		this.minSwipeDist = 50f;
		this.maxSwipeTime = 0.5f;
		this.minsavever = 5;
		this.gamever = "1.0.2";
		this.testmode = true;
		this.tutorialon = true;
		this.curarea = allplaces.workshop;
		this.gamegoing = true;
		this.buyamount = 1;
		this.mouseup = true;
		this.rewardtopop = new List<reward>();
	}
	private static readonly string PasswordHash = "PASSWORD_HASH_PLACEHOLDER";
	private static readonly string SaltKey = "SALT_KEY_PLACEHOLDER";
	private static readonly string VIKey = "IV_KEY_PLACEHOLDER";
	private void Awake()
	{
		// The quality level is raised to at least 5, and a higher level is left alone.
		if (QualitySettings.GetQualityLevel() < 5)
		{
			QualitySettings.SetQualityLevel(5);
		}
		if (!Application.isEditor)
		{
			this.testmode = false;
			this.tutorialon = true;
		}
		// runInBackground keeps the one-second loop running while the window is unfocused.
		// OnApplicationFocus checks this flag and skips its catch-up on desktop, because the loop
		// already covered the time away.
		Application.runInBackground = true;
		Application.targetFrameRate = 30;
		// Registers this instance globally before the ad listener or anything else can call back
		// into it.
		values.mm = this;
		HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
		HZIncentivizedAd.setDisplayListener(this.listener);
		// Fetches the "default" incentivized ad early, so that HZIncentivizedAd.isAvailable can
		// already be true when the Watch button is pressed.
		HZIncentivizedAd.fetch("default");
	}
	private void Start()
	{
		// The save object is built and finished before any container reads it. The workshop rows
		// below take their names from S.gameres.
		this.S = new save();
		this.S.FinalTouch();
		// A single resolution level and a centered origin put (0,0) at the screen center. Every
		// position below is therefore an offset from the middle, from about y 338 for the top tabs
		// to -350 for the bottom bar.
		FutileParams futileParams = new FutileParams(true, true, false, false);
		futileParams.shouldLerpToNearestResolutionLevel = false;
		futileParams.AddResolutionLevel(480f, 1f, 1f, string.Empty);
		futileParams.origin = new Vector2(0.5f, 0.5f);
		Futile.instance.Init(futileParams);
		// 8192 is 1 << 13, the layer the stage is put on two lines later, so this camera draws
		// only the Futile stage. Clearing depth only lets it draw over whatever was rendered
		// before it.
		Futile.instance.camera.cullingMask = 8192;
		Futile.instance.camera.clearFlags = CameraClearFlags.Depth;
		Futile.stage.layer = 13;
		// The atlas and both fonts must be loaded before any container names a sprite or a font.
		Futile.atlasManager.LoadAtlas("art/ui");
		Futile.atlasManager.LoadFont("font", "font", "art/font", 0f, 0f);
		Futile.atlasManager.LoadFont("fonto", "fonto", "art/font", 0f, 0f);
		this.touchhandle = new FTouchManager();
		// Each tab adds a button, its sprite and its label in both fonts. The two credit tabs
		// start disabled until SetBasic unlocks them, and workshop starts selected.
		this.uppercon = new FCon(true);
		this.uppercon.AddMove("workshop", 0f, 350f, "top", 1f, 1f, 1300f, 0f);
		this.uppercon.AddBut("7side", -560, 338, 0, "areaws", true, 0.6f, -1, -1);
		this.uppercon.AddButText(false, "Workshop", "fonto", Color.white, FLabelAlignment.Center, 0, 0, 0.4f);
		this.uppercon.AddMoreSprite("rivet", 0.45f, string.Empty);
		this.uppercon.AddMoreText("font");
		this.uppercon.SelectBut("areaws", true);
		this.uppercon.AddBut("7side", -410, 338, 0, "arealp", true, 0.6f, -1, -1);
		this.uppercon.AddMoreSprite("buster", 0.45f, string.Empty);
		this.uppercon.AddButText(false, "Launchpad", "fonto", Color.white, FLabelAlignment.Center, 0, 0, 0.4f);
		this.uppercon.AddMoreText("font");
		this.uppercon.AddBut("7side", -250, 338, 0, "areamb", true, 0.6f, -1, -1);
		this.uppercon.AddMoreSprite("cruiser", 0.55f, string.Empty);
		this.uppercon.AddButText(false, "Moon Base", "fonto", Color.white, FLabelAlignment.Center, 0, 0, 0.4f);
		this.uppercon.AddMoreText("font");
		this.uppercon.AddBut("7side", -100, 338, 0, "areael", true, 0.6f, -1, -1);
		this.uppercon.AddMoreSprite("bulb2", 0.5f, string.Empty);
		this.uppercon.AddButText(false, "Earth Lab", "fonto", Color.white, FLabelAlignment.Center, 0, 0, 0.4f);
		this.uppercon.AddMoreText("font");
		this.uppercon.AddBut("7side", 50, 338, 0, "areasl", true, 0.6f, -1, -1);
		this.uppercon.AddMoreSprite("deeplens", 0.4f, string.Empty);
		this.uppercon.AddButText(false, "Space Lab", "fonto", Color.white, FLabelAlignment.Center, 0, 0, 0.4f);
		this.uppercon.AddMoreText("font");
		this.uppercon.AddBut("7side", 200, 338, 0, "areae", true, 0.6f, -1, -1);
		this.uppercon.AddMoreSprite("vonb", 0.38f, string.Empty);
		this.uppercon.AddButText(false, "Empire", "fonto", Color.white, FLabelAlignment.Center, 0, 0, 0.4f);
		this.uppercon.AddMoreText("font");
		this.uppercon.AddBut("7side", 400, 338, 0, "areac", true, 0.6f, -1, -1);
		this.uppercon.AddMoreSprite("credit", 0.45f, string.Empty);
		this.uppercon.AddButText(false, "Credits", "fonto", Color.white, FLabelAlignment.Center, 0, 0, 0.4f);
		this.uppercon.AddMoreText("font");
		this.uppercon.TurnOffB("areac");
		this.uppercon.AddBut("7side", 550, 338, 0, "areaac", true, 0.6f, -1, -1);
		this.uppercon.AddMoreSprite("acredit", 0.45f, string.Empty);
		this.uppercon.AddButText(false, "A. Credits", "fonto", Color.white, FLabelAlignment.Center, 0, 0, 0.4f);
		this.uppercon.AddMoreText("font");
		this.uppercon.TurnOffB("areaac");
		// Full-screen background, which ToBack further down puts behind every other container.
		this.backcon = new FCon(true);
		this.backcon.AddMove("white", 0f, 0f, "top", 1f, 1f, 1400f, 900f);
		this.backcon.AddMoveC(this.lesswhite);
		this.workshopcon = new FCon(true);
		// Start points resthisarea at all of S.gameres, so the first six entries supply the
		// initial row labels. Swaptoarea(workshop), called later in Start, replaces them with the
		// workshop's own providers. S.gameres needs at least six entries here.
		this.resthisarea = this.S.gameres;
		int posx = -600;
		int posy = 130;
		// Six rows 150 apart, from y 130 down to y -620. Rows below the visible area are reached
		// by HandleScroll moving the whole container, and even rows get a darker band behind them.
		for (int i = 0; i < 6; i++)
		{
			if (i % 2 == 0)
			{
				this.workshopcon.AddMove("white", 0f, posy - 14, "bg" + i, 1f, 0.1f, 1400f, 150f);
				this.workshopcon.AddMoveC(this.notblack2);
			}
			this.workshopcon.AddBut("5side", posx + 4, posy - 15, 0, "buy" + i, true, 0.525f, -1, -1);
			this.workshopcon.AddMove(this.resthisarea[i].CountName, "fonto", Color.white, posx + 50, posy + 40, "buynameo" + i, 0.37f, FLabelAlignment.Left);
			this.workshopcon.AddMove(this.resthisarea[i].CountName, "font", Color.white, posx + 50, posy + 40, "buyname" + i, 0.37f, FLabelAlignment.Left);
			this.workshopcon.AddMove(this.resthisarea[i].Text, "fonto", this.lessyellow, posx + 50, posy + 15, "buytexto" + i, 0.35f, FLabelAlignment.Left);
			this.workshopcon.AddMove(this.resthisarea[i].Text, "font", this.lessyellow, posx + 50, posy + 15, "buytext" + i, 0.35f, FLabelAlignment.Left);
			this.workshopcon.AddMove("bonusstar", 250f, posy + 42, "star" + i, 0.2f, 1f, 0f, 0f);
			this.workshopcon.AddMove("bonustext", "fonto", this.purple, 275, posy + 42, "bonustexto" + i, 0.325f, FLabelAlignment.Left);
			this.workshopcon.AddMove("bonustexto", "font", this.purple, 275, posy + 42, "bonustext" + i, 0.325f, FLabelAlignment.Left);
			this.workshopcon.HideM("star" + i);
			this.workshopcon.HideM("bonustexto" + i);
			this.workshopcon.HideM("bonustext" + i);
			this.workshopcon.AddMove("Buy 1x", "fonto", this.lessgreen, posx + 4, posy - 51, "buycounto" + i, 0.325f, FLabelAlignment.Center);
			this.workshopcon.AddMove("Buy 1x", "font", this.lessgreen, posx + 4, posy - 51, "buycount" + i, 0.325f, FLabelAlignment.Center);
			this.workshopcon.AddMove("Gives: ", "fonto", this.lessgreen, posx + 50, posy - 11, "givetitlex" + i, 0.35f, FLabelAlignment.Left);
			this.workshopcon.AddMove("Gives: ", "font", this.lessgreen, posx + 50, posy - 11, "givetitle" + i, 0.35f, FLabelAlignment.Left);
			// One "gives" slot per row. Swaptoarea hides it when a provider gives nothing.
			for (int j = 0; j < 1; j++)
			{
				this.workshopcon.AddMove(" x", "fonto", this.notwhite, posx + 160 + j * 500, posy - 11, "givestx" + i + "_" + j, 0.35f, FLabelAlignment.Left);
				this.workshopcon.AddMove(" x", "font", this.notwhite, posx + 160 + j * 500, posy - 11, "givest" + i + "_" + j, 0.35f, FLabelAlignment.Left);
				this.workshopcon.AddMove("rivet", posx + 141 + j * 500, posy - 11, "give" + i + "_" + j, 0.24f, 1f, 0f, 0f);
			}
			this.workshopcon.AddMove("Costs: ", "fonto", this.lessred, posx + 50, posy - 40, "costtitlex" + i, 0.35f, FLabelAlignment.Left);
			this.workshopcon.AddMove("Costs: ", "font", this.lessred, posx + 50, posy - 40, "costtitle" + i, 0.35f, FLabelAlignment.Left);
			for (int k = 0; k < 2; k++)
			{
				this.workshopcon.AddMove(" x(x)", "fonto", this.notwhite, posx + 160 + k * 550, posy - 40, "costtx" + i + "_" + k, 0.35f, FLabelAlignment.Left);
				this.workshopcon.AddMove(" x (x)", "font", this.notwhite, posx + 160 + k * 550, posy - 40, "costt" + i + "_" + k, 0.35f, FLabelAlignment.Left);
				this.workshopcon.AddMove("rivet", posx + 141 + k * 550, posy - 40, "cost" + i + "_" + k, 0.24f, 1f, 0f, 0f);
			}
			for (int l = 2; l < 4; l++)
			{
				this.workshopcon.AddMove(" x (x)", "fonto", this.notwhite, posx + 160 + (l - 2) * 550, posy - 71, "costtx" + i + "_" + l, 0.35f, FLabelAlignment.Left);
				this.workshopcon.AddMove(" x(x)", "font", this.notwhite, posx + 160 + (l - 2) * 550, posy - 71, "costt" + i + "_" + l, 0.35f, FLabelAlignment.Left);
				this.workshopcon.AddMove("rivet", posx + 141 + (l - 2) * 550, posy - 71, "cost" + i + "_" + l, 0.24f, 1f, 0f, 0f);
			}
			posy -= 150;
		}
		if (this.upgradecon != null)
		{
			this.upgradecon.ClearAll();
		}
		this.upgradecon = new FCon(true);
		// Uses the same filter as UpdateUpgradeMenu, so row indices match between the two.
		this.upgradesthisarea = this.S.allupgrades.FindAll((upgrade x) => x.affectsarea == this.curarea || x.affectsarea == allplaces.everything);
		posx = -600;
		posy = 140;
		// Twelve rows 95 apart, from y 140 down to y -905, with odd rows banded. Twelve is the
		// most upgrades an area can list.
		for (int m = 0; m < 12; m++)
		{
			if (m % 2 != 0)
			{
				this.upgradecon.AddMove("white", 0f, posy, "bg" + m, 1f, 0.1f, 1400f, 97f);
				this.upgradecon.AddMoveC(this.notblack2);
			}
			this.upgradecon.AddBut("3side", posx + 4, posy, 0, "buy" + m, true, 0.525f, -1, -1);
			this.upgradecon.AddMoreSprite("upplus", 0.65f, string.Empty);
			this.upgradecon.AddMove("x", "fonto", Color.white, posx + 50, posy + 30, "buynameo" + m, 0.4f, FLabelAlignment.Left);
			this.upgradecon.AddMove("x", "font", Color.white, posx + 50, posy + 30, "buyname" + m, 0.4f, FLabelAlignment.Left);
			this.upgradecon.AddMove("x", "fonto", this.lessyellow, posx + 50, posy + 2, "desco" + m, 0.35f, FLabelAlignment.Left);
			this.upgradecon.AddMove("x", "font", this.lessyellow, posx + 50, posy + 2, "desc" + m, 0.35f, FLabelAlignment.Left);
			this.upgradecon.AddMove("Buy 1x", "fonto", this.lessgreen, posx + 4, posy - 33, "buycounto" + m, 0.325f, FLabelAlignment.Center);
			this.upgradecon.AddMove("Buy 1x", "font", this.lessgreen, posx + 4, posy - 33, "buycount" + m, 0.325f, FLabelAlignment.Center);
			this.upgradecon.AddMove("Costs: ", "fonto", this.lessred, posx + 50, posy - 27, "costtitlex" + m, 0.35f, FLabelAlignment.Left);
			this.upgradecon.AddMove("Costs: ", "font", this.lessred, posx + 50, posy - 27, "costtitle" + m, 0.35f, FLabelAlignment.Left);
			for (int n = 0; n < 2; n++)
			{
				this.upgradecon.AddMove(" x", "fonto", this.notwhite, posx + 165 + n * 500, posy - 27, "costtx" + m + "_" + n, 0.35f, FLabelAlignment.Left);
				this.upgradecon.AddMove(" x", "font", this.notwhite, posx + 165 + n * 500, posy - 27, "costt" + m + "_" + n, 0.35f, FLabelAlignment.Left);
				this.upgradecon.AddMove("rivet", posx + 145 + n * 500, posy - 27, "cost" + m + "_" + n, 0.23f, 1f, 0f, 0f);
			}
			posy -= 95;
		}
		this.rcountcon = new FCon(true);
		// The counter bar is centered at y 235, between two divider bars above and below it.
		int bary = 255;
		this.rcountcon.AddMove("white", 0f, bary - 20, "mid", 1f, 1f, 1400f, 88f);
		this.rcountcon.AddMoveC(this.bgcolorone);
		this.rcountcon.AddMove("divbar", 0f, bary + 24, "top", 1f, 1f, 1300f, 12f);
		this.rcountcon.AddMoveC(this.darkishblue);
		this.rcountcon.AddMove("divbar", 0f, bary - 64, "top", 1f, 1f, 1300f, 12f);
		this.rcountcon.AddMoveC(this.darkishblue);
		posx = -615;
		posy = bary;
		// Six resource slots in two rows of three, 430 apart. Slots 0 to 2 sit at x -615, -185 and
		// 245 on y 255, and after slot 2 the next three wrap onto y 219. UpdateResourceCount fills
		// or hides them.
		for (int slot = 0; slot < 6; slot++)
		{
			this.rcountcon.AddMove("rivet", posx, posy, "res" + slot, 0.262f, 1f, 0f, 0f);
			this.rcountcon.AddMove("Resource zzzzzzzz", "fonto", this.notwhite, posx + 20, posy, "resnbg" + slot, 0.325f, FLabelAlignment.Left);
			this.rcountcon.AddMove("Resource zzzzzzzz", "font", this.notwhite, posx + 20, posy, "resn" + slot, 0.325f, FLabelAlignment.Left);
			posx += 430;
			if (slot == 2)
			{
				posx = -615;
				posy -= 36;
			}
		}
		// Bottom bar at y -350 holding the buy-mode buttons, the scroll arrows and the menu
		// buttons.
		this.scrollcon = new FCon(true);
		this.scrollcon.AddMove("white", 0f, -355f, "mid", 1f, 1f, 1400f, 95f);
		this.scrollcon.AddMoveC(this.bgcolorone);
		this.scrollcon.AddMove("divbar", 0f, -310f, "top", 1f, 1f, 1350f, 12f);
		this.scrollcon.AddMoveC(this.darkishblue);
		this.scrollcon.AddMove("divbar", 0f, -392f, "top", 1f, 1f, 1350f, 12f);
		this.scrollcon.AddMoveC(this.darkishblue);
		this.scrollcon.AddMove("Buy Mode", "fonto", this.lessyellow, -565, -350, "buytitleo", 0.425f, FLabelAlignment.Center);
		this.scrollcon.AddMove("Buy Mode", "font", this.lessyellow, -565, -350, "buytitle", 0.425f, FLabelAlignment.Center);
		// The buttons named buy10 and buy50 carry 5x and 15x. Update maps them to buyamount 5 and
		// 15, and ShowBuyMore maps those values back.
		this.scrollcon.AddBut("sqbut", -460, -350, 0, "buy1", true, 0.45f, -1, -1);
		this.scrollcon.AddButText(false, "1x", "font", this.notblack2, FLabelAlignment.Center, 0, 0, 0.4f);
		this.scrollcon.ButSelCo(this.lessgreen);
		this.scrollcon.AddBut("sqbut", -385, -350, 0, "buy10", true, 0.45f, -1, -1);
		this.scrollcon.AddButText(false, "5x", "font", this.notblack2, FLabelAlignment.Center, 0, 0, 0.4f);
		this.scrollcon.ButSelCo(this.lessgreen);
		this.scrollcon.AddBut("sqbut", -310, -350, 0, "buy50", true, 0.45f, -1, -1);
		this.scrollcon.AddButText(false, "15x", "font", this.notblack2, FLabelAlignment.Center, 0, 0, 0.325f);
		this.scrollcon.ButSelCo(this.lessgreen);
		this.scrollcon.SelectBut("buy1", true);
		this.scrollcon.AddMove("Scroll", "fonto", this.lessyellow, -190, -350, "scrollt", 0.425f, FLabelAlignment.Center);
		this.scrollcon.AddMove("Scroll", "font", this.lessyellow, -190, -350, "scrollto", 0.425f, FLabelAlignment.Center);
		this.scrollcon.AddBut("downarrow", -110, -350, 0, "scrolldown", true, 0.45f, -1, -1);
		this.scrollcon.AddBut("uparrow", -40, -350, 0, "scrollup", true, 0.45f, -1, -1);
		// Desktop shows a mouse-wheel icon and mobile a finger icon, in the same spot.
		if (!Application.isMobilePlatform)
		{
			this.scrollcon.AddMove("scrollmouse", 15f, -350f, "scrollicon", 0.55f, 1f, 0f, 0f);
		}
		else
		{
			this.scrollcon.AddMove("scrollfinger", 15f, -350f, "scrollicon", 0.55f, 1f, 0f, 0f);
		}
		// Shop and Upgrades share x 200 and act as one toggle, with one hidden while the other
		// shows. Shop starts hidden because the game opens on the shop.
		this.scrollcon.AddBut("recbut", 200, -350, 0, "buy", true, 0.45f, -1, -1);
		this.scrollcon.AddButText(false, "Shop", "font", this.notblack2, FLabelAlignment.Center, 0, 0, -1f);
		this.scrollcon.HideB("buy");
		this.scrollcon.AddBut("recbut", 200, -350, 0, "upgrade", true, 0.45f, -1, -1);
		this.scrollcon.AddButText(false, "Upgrades", "font", this.notblack2, FLabelAlignment.Center, 0, 0, 0.4f);
		this.scrollcon.AddBut("recbut", 370, -350, 0, "rewards", true, 0.45f, -1, -1);
		this.scrollcon.AddButText(false, "Rewards", "font", this.notblack2, FLabelAlignment.Center, 0, 0, 0.4f);
		this.scrollcon.ButSelCo(this.lessyellow);
		this.scrollcon.AddBut("recbut", 540, -350, 0, "system", true, 0.45f, -1, -1);
		this.scrollcon.AddButText(false, "System", "font", this.notblack2, FLabelAlignment.Center, 0, 0, 0.4f);
		this.scrollcon.ButSelCo(this.lessyellow);
		posx = 0;
		posy = 160;
		this.rewardcon = new FCon(true);
		this.rewardcon.AddMove("white", 0f, posy, "bg-1", 1f, 0.1f, 1400f, 75f);
		this.rewardcon.AddMoveC(this.notblack2);
		// Starts as total over total. SwitchMenu(2) rewrites it with the earned count before the
		// screen is shown.
		this.rewardcon.AddMove("Rewards Earned: " + this.S.allreward.Count + " / " + this.S.allreward.Count, "fonto", Color.white, posx, posy, "count", 0.5f, FLabelAlignment.Center);
		this.rewardcon.AddMove("Rewards Earned: " + this.S.allreward.Count + " / " + this.S.allreward.Count, "font", Color.white, posx, posy, "counto", 0.5f, FLabelAlignment.Center);
		posy -= 75;
		// One row per reward, 75 apart below the header, with odd rows banded. The list can run
		// far below the screen, and HandleScroll steps it by 195.
		for (int rewardindex = 0; rewardindex < this.S.allreward.Count; rewardindex++)
		{
			if (rewardindex % 2 != 0)
			{
				this.rewardcon.AddMove("white", 0f, posy, "bg" + rewardindex, 1f, 0.1f, 1400f, 75f);
				this.rewardcon.AddMoveC(this.notblack2);
			}
			this.rewardcon.AddMove(this.S.allreward[rewardindex].name, "fonto", Color.white, posx, posy + 14, "buynameo" + rewardindex, 0.4f, FLabelAlignment.Center);
			this.rewardcon.AddMove(this.S.allreward[rewardindex].name, "font", Color.white, posx, posy + 14, "buyname" + rewardindex, 0.4f, FLabelAlignment.Center);
			this.rewardcon.AddMove(this.S.allreward[rewardindex].GetText, "fonto", this.lessyellow, posx, posy - 17, "desco" + rewardindex, 0.375f, FLabelAlignment.Center);
			this.rewardcon.AddMove(this.S.allreward[rewardindex].GetText, "font", this.lessyellow, posx, posy - 17, "desc" + rewardindex, 0.375f, FLabelAlignment.Center);
			posy -= 75;
		}
		this.rewardcon.HideAll();
		this.systemcon = new FCon(true);
		posx = 0;
		posy = 160;
		// Background bands for the System screen, 125 apart. The number of bands reuses the number
		// of rewards.
		for (int row = 0; row < this.S.allreward.Count; row++)
		{
			if (row % 2 != 0)
			{
				this.systemcon.AddMove("white", 0f, posy, "bg" + row, 1f, 0.1f, 1400f, 125f);
				this.systemcon.AddMoveC(this.notblack2);
			}
			posy -= 125;
		}
		this.systemcon.AddMove("Spaceport Command", "fonto", Color.white, 0, 155, "title", 0.7f, FLabelAlignment.Center);
		this.systemcon.AddMove("Spaceport Command", "font", Color.white, 0, 155, "titleo", 0.7f, FLabelAlignment.Center);
		this.systemcon.AddMove("Version " + this.gamever, "fonto", Color.white, 0, 110, "v", 0.5f, FLabelAlignment.Center);
		this.systemcon.AddMove("Version " + this.gamever, "font", Color.white, 0, 110, "vo", 0.5f, FLabelAlignment.Center);
		this.systemcon.AddMove("Game and art by Jane Doe (janedoe.example)", "fonto", Color.cyan, 0, 75, "v", 0.5f, FLabelAlignment.Center);
		this.systemcon.AddMove("Game and art by Jane Doe (janedoe.example)", "font", Color.cyan, 0, 75, "v", 0.5f, FLabelAlignment.Center);
		this.systemcon.AddMove("Music by - John Roe (johnroe.example)", "fonto", Color.cyan, 0, 35, "v", 0.45f, FLabelAlignment.Center);
		this.systemcon.AddMove("Music by - John Roe (johnroe.example)", "font", Color.cyan, 0, 35, "v", 0.45f, FLabelAlignment.Center);
		this.systemcon.AddBut("recbut", -520, -10, 0, "export", true, 0.6f, -1, -1);
		this.systemcon.AddButText(false, "Save+Backup", "font", this.notblack2, FLabelAlignment.Center, 0, 0, 0.38f);
		this.systemcon.AddBut("recbut", -520, -110, 0, "import", true, 0.6f, -1, -1);
		this.systemcon.AddButText(false, "Load Backup", "font", this.notblack2, FLabelAlignment.Center, 0, 0, 0.38f);
		// The backup export and import buttons are hidden on WebGL and Android.
		if (Application.platform == RuntimePlatform.WebGLPlayer || Application.platform == RuntimePlatform.Android)
		{
			this.systemcon.HideB("export");
			this.systemcon.HideB("import");
		}
		this.systemcon.AddBut("recbut", 170, -60, 0, "music", true, 0.6f, -1, -1);
		this.systemcon.AddButText(false, "Music: On", "font", this.notblack2, FLabelAlignment.Center, 0, 0, 0.5f);
		this.systemcon.AddBut("recbut", -185, -60, 0, "save", true, 0.6f, -1, -1);
		this.systemcon.AddButText(false, "Save Now", "font", this.notblack2, FLabelAlignment.Center, 0, 0, 0.45f);
		this.systemcon.AddMove("(Auto-save every 30 seconds)", "fonto", Color.white, -185, -120, "title", 0.4f, FLabelAlignment.Center);
		this.systemcon.AddMove("(Auto-save every 30 seconds)", "font", Color.white, -185, -120, "titleo", 0.4f, FLabelAlignment.Center);
		this.systemcon.AddBut("recbut", 520, -60, 0, "delete", true, 0.6f, -1, -1);
		this.systemcon.AddButText(false, "Delete Save", "font", this.notblack2, FLabelAlignment.Center, 0, 0, 0.425f);
		// Keyboard hints appear only on non-mobile platforms.
		if (!Application.isMobilePlatform)
		{
			this.systemcon.AddMove("Keys 1-6 to swap between areas", "fonto", this.lightblue, 0, -180, "title", 0.45f, FLabelAlignment.Center);
			this.systemcon.AddMove("Keys 1-6 to swap between areas", "font", this.lightblue, 0, -180, "titleo", 0.45f, FLabelAlignment.Center);
			this.systemcon.AddMove("Use Space to switch between Shop/Upgrades", "fonto", this.lightblue, 0, -212, "title", 0.45f, FLabelAlignment.Center);
			this.systemcon.AddMove("Use Space to switch between Shop/Upgrades", "font", this.lightblue, 0, -212, "titleo", 0.45f, FLabelAlignment.Center);
		}
		this.systemcon.AddMove("Time since first play:", "fonto", Color.white, -625, -261, "dateo", 0.45f, FLabelAlignment.Left);
		this.systemcon.AddMove("Time since first play:", "font", Color.white, -625, -261, "date", 0.45f, FLabelAlignment.Left);
		this.systemcon.AddMove("Resources earned:", "fonto", Color.white, 625, -261, "reso", 0.45f, FLabelAlignment.Right);
		this.systemcon.AddMove("Time since first play:", "font", Color.white, 625, -261, "res", 0.45f, FLabelAlignment.Right);
		this.systemcon.HideAll();
		// Sell-off screen with one button per area and a label that openreset fills with the sale
		// value. The left column holds the workshop, moon base and space lab; the right holds the
		// launchpad, earth lab and empire.
		this.creditcon = new FCon(true);
		this.creditcon.AddMove("Credits", "fonto", Color.white, -125, 155, "title", 0.7f, FLabelAlignment.Center);
		this.creditcon.AddMove("Credits", "font", Color.white, -125, 155, "titleo", 0.7f, FLabelAlignment.Center);
		this.creditcon.AddMove("credit", 25f, 155f, "cc", 0.5f, 1f, 0f, 0f);
		this.creditcon.AddMove("Credits: x", "fonto", this.lessgreen, 75, 155, "counto", 0.6f, FLabelAlignment.Left);
		this.creditcon.AddMove("Credits: x", "font", this.lessgreen, 75, 155, "count", 0.6f, FLabelAlignment.Left);
		this.creditcon.AddBut("recbut", -550, 90, 0, "ws", true, 0.45f, -1, -1);
		this.creditcon.AddMoreSprite("rivet", 0.5f, string.Empty);
		this.creditcon.AddButText(false, "Workshop", "fonto", Color.white, FLabelAlignment.Center, 0, 0, 0.38f);
		this.creditcon.AddMoreText("font");
		this.creditcon.AddMove("Credits", "fonto", this.lightgreen, -460, 90, "wstext", 0.45f, FLabelAlignment.Left);
		this.creditcon.AddMove("Credits", "font", this.lightgreen, -460, 90, "wstexto", 0.45f, FLabelAlignment.Left);
		this.creditcon.AddBut("recbut", -550, -20, 0, "mb", true, 0.45f, -1, -1);
		this.creditcon.AddMoreSprite("cruiser", 0.6f, string.Empty);
		this.creditcon.AddButText(false, "Moon Base", "fonto", Color.white, FLabelAlignment.Center, 0, 0, 0.38f);
		this.creditcon.AddMoreText("font");
		this.creditcon.AddMove("Credits", "fonto", this.lightgreen, -460, -20, "mbtext", 0.45f, FLabelAlignment.Left);
		this.creditcon.AddMove("Credits", "font", this.lightgreen, -460, -20, "mbtexto", 0.45f, FLabelAlignment.Left);
		this.creditcon.AddBut("recbut", -550, -130, 0, "sl", true, 0.45f, -1, -1);
		this.creditcon.AddMoreSprite("solarmass", 0.5f, string.Empty);
		this.creditcon.AddButText(false, "Space Lab", "fonto", Color.white, FLabelAlignment.Center, 0, 0, 0.38f);
		this.creditcon.AddMoreText("font");
		this.creditcon.AddMove("Credits", "fonto", this.lightgreen, -460, -130, "sltext", 0.45f, FLabelAlignment.Left);
		this.creditcon.AddMove("Credits", "font", this.lightgreen, -460, -130, "sltexto", 0.45f, FLabelAlignment.Left);
		this.creditcon.AddBut("recbut", 550, 50, 0, "lp", true, 0.45f, -1, -1);
		this.creditcon.AddMoreSprite("buster", 0.45f, string.Empty);
		this.creditcon.AddButText(false, "Launchpad", "fonto", Color.white, FLabelAlignment.Center, 0, 0, 0.38f);
		this.creditcon.AddMoreText("font");
		this.creditcon.AddMove("Credits", "fonto", this.lightgreen, 460, 60, "lptext", 0.45f, FLabelAlignment.Right);
		this.creditcon.AddMove("Credits", "font", this.lightgreen, 460, 60, "lptexto", 0.45f, FLabelAlignment.Right);
		this.creditcon.AddBut("recbut", 550, -60, 0, "el", true, 0.45f, -1, -1);
		this.creditcon.AddMoreSprite("bulb2", 0.45f, string.Empty);
		this.creditcon.AddButText(false, "Earth Lab", "fonto", Color.white, FLabelAlignment.Center, 0, 0, 0.38f);
		this.creditcon.AddMoreText("font");
		this.creditcon.AddMove("Credits", "fonto", this.lightgreen, 460, -50, "eltext", 0.45f, FLabelAlignment.Right);
		this.creditcon.AddMove("Credits", "font", this.lightgreen, 460, -50, "eltexto", 0.45f, FLabelAlignment.Right);
		this.creditcon.AddBut("recbut", 550, -170, 0, "emp", true, 0.45f, -1, -1);
		this.creditcon.AddMoreSprite("vonb", 0.45f, string.Empty);
		this.creditcon.AddButText(false, "Empire", "fonto", Color.white, FLabelAlignment.Center, 0, 0, 0.38f);
		this.creditcon.AddMoreText("font");
		this.creditcon.AddMove("Credits", "fonto", this.lightgreen, 460, -170, "emptext", 0.45f, FLabelAlignment.Right);
		this.creditcon.AddMove("Credits", "font", this.lightgreen, 460, -170, "emptexto", 0.45f, FLabelAlignment.Right);
		this.creditcon.AddMove("Selling an area turns over ALL resources, equipment and non-permanent upgrades tied to", "fonto", this.lessred, 0, -240, "warning", 0.43f, FLabelAlignment.Center);
		this.creditcon.AddMove("Selling an area turns over ALL resources, equipment and non-permanent upgrades tied to", "font", this.lessred, 0, -240, "warning", 0.43f, FLabelAlignment.Center);
		this.creditcon.AddMove("that area to the Galactic Empire. There's no confirmation box. All sales are final!", "fonto", this.lessred, 0, -280, "warning", 0.43f, FLabelAlignment.Center);
		this.creditcon.AddMove("that area to the Galactic Empire. There's no confirmation box. All sales are final!", "font", this.lessred, 0, -280, "warningo", 0.43f, FLabelAlignment.Center);
		this.creditcon.HideAll();
		// Four rows 90 apart. Row i's button is buy{i}, its price is advcosts[i] and its skip is
		// advskip[i], matching the index useadv receives.
		this.acreditcon = new FCon(true);
		this.acreditcon.AddMove("Advanced Credits", "fonto", Color.white, 100, 155, "title", 0.7f, FLabelAlignment.Right);
		this.acreditcon.AddMove("Advanced Credits", "font", Color.white, 100, 155, "titleo", 0.7f, FLabelAlignment.Right);
		this.acreditcon.AddMove("acredit", 158f, 155f, "cc", 0.5f, 1f, 0f, 0f);
		this.acreditcon.AddMove("Credits: x", "fonto", this.lessgreen, 201, 155, "counto", 0.6f, FLabelAlignment.Left);
		this.acreditcon.AddMove("Credits: x", "font", this.lessgreen, 201, 155, "count", 0.6f, FLabelAlignment.Left);
		this.acreditcon.AddMove("white", 0f, 90f, "bg", 1f, 0.1f, 1300f, 75f);
		this.acreditcon.AddMoveC(this.notblack2);
		this.acreditcon.AddBut("recbut", -550, 90, 0, "buy0", true, 0.45f, -1, -1);
		this.acreditcon.AddButText(false, "+1 Hour", "fonto", Color.white, FLabelAlignment.Center, 0, 0, 0.38f);
		this.acreditcon.AddMoreText("font");
		this.acreditcon.AddMove("Gain 1 hour worth of resources in an instant.", "fonto", this.lightgreen, 625, 90, "text0", 0.45f, FLabelAlignment.Right);
		this.acreditcon.AddMove("Gain 1 hour worth of resources in an instant.", "font", this.lightgreen, 625, 90, "text0o", 0.45f, FLabelAlignment.Right);
		this.acreditcon.AddMove("acredit", -430f, 90f, "cc", 0.4f, 1f, 0f, 0f);
		this.acreditcon.AddMove("x" + this.advcosts[0].ToString(), "fonto", this.lessred, -395, 90, "text0", 0.45f, FLabelAlignment.Left);
		this.acreditcon.AddMove("x" + this.advcosts[0].ToString(), "font", this.lessred, -395, 90, "text0", 0.45f, FLabelAlignment.Left);
		this.acreditcon.AddMove("white", 0f, 0f, "bg", 1f, 0.1f, 1300f, 75f);
		this.acreditcon.AddMoveC(this.notblack2);
		this.acreditcon.AddBut("recbut", -550, 0, 0, "buy1", true, 0.45f, -1, -1);
		this.acreditcon.AddButText(false, "+2 Hours", "fonto", Color.white, FLabelAlignment.Center, 0, 0, 0.38f);
		this.acreditcon.AddMoreText("font");
		this.acreditcon.AddMove("Gain 2 hours worth of resources in an instant.", "fonto", this.lightgreen, 625, 0, "text1", 0.45f, FLabelAlignment.Right);
		this.acreditcon.AddMove("Gain 2 hours worth of resources in an instant.", "font", this.lightgreen, 625, 0, "text1o", 0.45f, FLabelAlignment.Right);
		this.acreditcon.AddMove("acredit", -430f, 0f, "cc", 0.4f, 1f, 0f, 0f);
		this.acreditcon.AddMove("x" + this.advcosts[1].ToString(), "fonto", this.lessred, -395, 0, "text0", 0.45f, FLabelAlignment.Left);
		this.acreditcon.AddMove("x" + this.advcosts[1].ToString(), "font", this.lessred, -395, 0, "text0", 0.45f, FLabelAlignment.Left);
		this.acreditcon.AddMove("white", 0f, -90f, "bg", 1f, 0.1f, 1300f, 75f);
		this.acreditcon.AddMoveC(this.notblack2);
		this.acreditcon.AddBut("recbut", -550, -90, 0, "buy2", true, 0.45f, -1, -1);
		this.acreditcon.AddButText(false, "+4 Hours", "fonto", Color.white, FLabelAlignment.Center, 0, 0, 0.38f);
		this.acreditcon.AddMoreText("font");
		this.acreditcon.AddMove("Gain 4 hours worth of resources in an instant.", "fonto", this.lightgreen, 625, -90, "text2", 0.45f, FLabelAlignment.Right);
		this.acreditcon.AddMove("Gain 4 hours worth of resources in an instant.", "font", this.lightgreen, 625, -90, "text2o", 0.45f, FLabelAlignment.Right);
		this.acreditcon.AddMove("acredit", -430f, -90f, "cc", 0.4f, 1f, 0f, 0f);
		this.acreditcon.AddMove("x" + this.advcosts[2].ToString(), "fonto", this.lessred, -395, -90, "text0", 0.45f, FLabelAlignment.Left);
		this.acreditcon.AddMove("x" + this.advcosts[2].ToString(), "font", this.lessred, -395, -90, "text0", 0.45f, FLabelAlignment.Left);
		this.acreditcon.AddMove("white", 0f, -180f, "bg", 1f, 0.1f, 1300f, 75f);
		this.acreditcon.AddMoveC(this.notblack2);
		this.acreditcon.AddBut("recbut", -550, -180, 0, "buy3", true, 0.45f, -1, -1);
		this.acreditcon.AddButText(false, "+8 Hours", "fonto", Color.white, FLabelAlignment.Center, 0, 0, 0.38f);
		this.acreditcon.AddMoreText("font");
		this.acreditcon.AddMove("Gain 8 hours worth of resources in an instant.", "fonto", this.lightgreen, 625, -180, "text3", 0.45f, FLabelAlignment.Right);
		this.acreditcon.AddMove("Gain 8 hours worth of resources in an instant.", "font", this.lightgreen, 625, -180, "text3o", 0.45f, FLabelAlignment.Right);
		this.acreditcon.AddMove("acredit", -430f, -180f, "cc", 0.4f, 1f, 0f, 0f);
		this.acreditcon.AddMove("x" + this.advcosts[3].ToString(), "fonto", this.lessred, -395, -180, "text0", 0.45f, FLabelAlignment.Left);
		this.acreditcon.AddMove("x" + this.advcosts[3].ToString(), "font", this.lessred, -395, -180, "text0", 0.45f, FLabelAlignment.Left);
		// The gap in the sentence is filled by the Watch button, placed at x -300 on the same
		// line.
		this.acreditcon.AddMove("You can also                        an advertisement video and gain 20 Advanced Credits.", "fonto", this.lightgreen, 0, -260, "text3", 0.45f, FLabelAlignment.Center);
		this.acreditcon.AddMove("You can also                        an advertisement video and gain 20 Advanced Credits.", "font", this.lightgreen, 0, -260, "text3o", 0.45f, FLabelAlignment.Center);
		this.acreditcon.AddBut("recbut", -300, -260, 0, "ad", true, 0.45f, -1, -1);
		this.acreditcon.AddButText(false, "Watch", "font", this.notblack, FLabelAlignment.Center, 0, 0, 0.38f);
		this.acreditcon.HideAll();
		// The order of these calls sets how the containers layer. backcon goes behind all of them,
		// and popupcon is created and raised last.
		this.workshopcon.ToFront();
		this.upgradecon.ToFront();
		this.rewardcon.ToFront();
		this.systemcon.ToFront();
		this.backcon.ToBack();
		this.scrollcon.ToFront();
		this.uppercon.ToFront();
		this.rcountcon.ToFront();
		this.popupcon = new FCon(true);
		this.popupcon.ToFront();
		this.infocon = new FCon(true);
		this.tutorialcon = new FCon(true);
		// Created hidden. OpenHelp builds its real content.
		this.tutorialcon.HideAll();
		FutileAspect.SetDefaults();
		// Fills the shop with workshop providers and sets the scroll and menu controls for layer
		// 0, before any save is loaded.
		this.Swaptoarea(allplaces.workshop);
		// Gives the rivet resource its starting stock through Tick, then zeroes lasttickadded. The
		// catch-up code advances resources by that value per second, so the 22 is not counted as
		// an income.
		res rivet = this.S.gameres.Find((res x) => x.mytype == allres.rivet);
		rivet.Tick(22.0);
		rivet.Tick(0.0);
		rivet.lasttickadded = 0.0;
		// Outside test mode every unlock flag is reset and SetBasic hides the locked tabs.
		// LoadText, run from MainGame, restores the saved flags and calls SetBasic again.
		if (!this.testmode)
		{
			this.scrollcon.HideB("upgrade");
			this.S.areaunlocked = 0;
			this.S.rewardsshow = false;
			this.S.upgradeunlocked = false;
			this.S.creditsunlocked = false;
			this.S.acreditsunlocked = false;
			this.S.scrollwarning = false;
			this.SetBasic();
		}
		// Costs are rescaled before the first counters and cost labels are drawn. MainGame is
		// started by name, so renaming that method silently stops the game loop.
		this.CostAdjust();
		this.UpdateResourceCount(false);
		base.StartCoroutine("MainGame");
	}
	private void Update()
	{
		// Detects the release of the press that set mouseup false: the mouse button on desktop, or
		// all fingers lifted on mobile.
		if (!this.mouseup)
		{
			if (!Application.isMobilePlatform)
			{
				if (!Input.GetMouseButton(0))
				{
					this.mouseup = true;
					FutileAspect.ClearTouchDown();
				}
			}
			else if (Input.touchCount == 0)
			{
				FutileAspect.ClearTouchDown();
				this.mouseup = true;
			}
		}
		// While the import box is open, only Escape and Return are handled. Return loads the
		// pasted text, empties the field and closes the box, which also restores Time.timeScale.
		if (this.mstate == menustate.exportopen)
		{
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				this.CloseImport();
			}
			if (Input.GetKeyDown(KeyCode.Return))
			{
				this.LoadText(this.importbox.text);
				this.importbox.text = string.Empty;
				this.CloseImport();
			}
		}
		else
		{
			// While a help panel is open in normal state, all game input below is skipped. After
			// the half-second guard, Escape, a click or a tap closes it and asks for help 10.
			// OpenHelp shows that message only once, so it follows the opening message and is
			// ignored on later closes.
			if (this.tutorialcon.isvisible && this.mstate == menustate.normal)
			{
				if (this.mouseup && this.helpcanbeclosed)
				{
					if (Input.GetKey(KeyCode.Escape))
					{
						this.tutorialcon.ClearAll();
						this.tutorialcon.HideAll();
						this.OpenHelp(10);
					}
					if (!Application.isMobilePlatform)
					{
						if (Input.GetMouseButtonDown(0))
						{
							this.tutorialcon.ClearAll();
							this.tutorialcon.HideAll();
							this.OpenHelp(10);
						}
					}
					else
					{
						FTouch[] touchesdown = this.touchhandle.Update();
						if (touchesdown.Length > 0)
						{
							this.tutorialcon.ClearAll();
							this.tutorialcon.HideAll();
							this.OpenHelp(10);
						}
					}
				}
			}
			else if (this.mstate == menustate.harddelete)
			{
				if (this.mouseup)
				{
					if (this.tutorialcon.GetButton("back", false) || Input.GetKeyDown(KeyCode.Escape))
					{
						Time.timeScale = 1f;
						this.mstate = menustate.normal;
						this.tutorialcon.HideAll();
						this.mouseup = false;
					}
					// On platforms other than WebGL the save becomes a one-character string, which
					// LoadText ignores on the next start because it is under 15 characters. WebGL
					// asks the page to delete its copy instead. Either way the scene then reloads.
					if (this.tutorialcon.GetButton("okay", false))
					{
						this.mouseup = false;
						Time.timeScale = 1f;
						if (Application.platform == RuntimePlatform.WebGLPlayer)
						{
							Application.ExternalCall("DeleteSave");
						}
						else
						{
							PlayerPrefs.SetString("save", "x");
							PlayerPrefs.Save();
						}
						Application.LoadLevel(0);
					}
				}
			}
			else
			{
				// Mobile-only input is handled before the shared handlers.
				if (Application.isMobilePlatform)
				{
					// While the quit dialog is up, the method returns after reading its buttons,
					// so nothing else reacts. Okay saves without a popup before quitting.
					if (this.mstate == menustate.mobilequit)
					{
						if (this.tutorialcon.GetButton("back", false) || Input.GetKeyDown(KeyCode.Escape))
						{
							Time.timeScale = 1f;
							this.mstate = menustate.normal;
							this.tutorialcon.HideAll();
							this.mouseup = false;
						}
						if (this.tutorialcon.GetButton("okay", false))
						{
							this.SaveGame(false);
							Application.Quit();
						}
						return;
					}
					// Swipe detection for each touch. Began starts a candidate and Canceled drops
					// it. Ended accepts the swipe if it took under 0.5 seconds and moved more than
					// 50 pixels.
					if (Input.touchCount > 0)
					{
						foreach (Touch touch in Input.touches)
						{
							switch (touch.phase)
							{
							case TouchPhase.Began:
								this.isSwipe = true;
								this.fingerStartTime = Time.time;
								this.fingerStartPos = touch.position;
								break;
							case TouchPhase.Canceled:
								this.isSwipe = false;
								break;
							case TouchPhase.Ended:
							{
								float elapsed = Time.time - this.fingerStartTime;
								Vector2 delta = touch.position - this.fingerStartPos;
								float magnitude = delta.magnitude;
								if (this.isSwipe && elapsed < this.maxSwipeTime && magnitude > this.minSwipeDist)
								{
									Vector2 swipe = touch.position - this.fingerStartPos;
									Vector2 direction = Vector2.zero;
									// The larger axis decides the direction, and only vertical
									// swipes act. Example: a touch from (300, 200) to (310, 400)
									// in 0.3 seconds moves about 200 pixels, mostly up, so the
									// list steps back through HandleScroll(-1) if it is scrolled
									// at all. A downward swipe steps it forward.
									if (Mathf.Abs(swipe.x) > Mathf.Abs(swipe.y))
									{
										direction = Vector2.right * Mathf.Sign(swipe.x);
									}
									else
									{
										direction = Vector2.up * Mathf.Sign(swipe.y);
									}
									if (direction.y != 0f)
									{
										if (direction.y > 0f)
										{
											if (this.scrolllevel > 0)
											{
												this.mouseup = false;
												this.HandleScroll(-1);
											}
										}
										else
										{
											this.HandleScroll(1);
										}
									}
								}
								break;
							}
							}
						}
					}
					// Escape, which is also the system back key on Android, opens the quit dialog
					// and ends the frame.
					if (Input.GetKeyDown(KeyCode.Escape))
					{
						this.mobilequit();
						return;
					}
				}
				// Area tabs and number keys. Each block is skipped for the area already shown
				// unless a non-list screen is open (menulayer 2 or more), in which case the same
				// tab returns to its shop. Keys need the area unlocked: key 2 needs areaunlocked
				// above 0, key 3 above 1, keys 4 and 5 above 2, and key 6 above 3.
				if (this.mouseup)
				{
					if (this.curarea != allplaces.workshop || this.menulayer >= 2)
					{
						if (this.uppercon.GetButton("areaws", false) || Input.GetKeyDown(KeyCode.Alpha1))
						{
							this.mouseup = false;
							this.Swaptoarea(allplaces.workshop);
							this.uppercon.ClearBTag("area");
							this.uppercon.SelectBut("areaws", true);
							// setMpicture swaps the top banner to the chosen area's picture.
							this.uppercon.setMpicture("top", "workshop", false);
						}
					}
					if (this.curarea != allplaces.launchpad || this.menulayer >= 2)
					{
						if (this.uppercon.GetButton("arealp", false) || (Input.GetKeyDown(KeyCode.Alpha2) && this.S.areaunlocked > 0))
						{
							this.mouseup = false;
							this.Swaptoarea(allplaces.launchpad);
							this.uppercon.ClearBTag("area");
							this.uppercon.SelectBut("arealp", true);
							this.uppercon.setMpicture("top", "launchpad", false);
						}
					}
					if (this.curarea != allplaces.moonbase || this.menulayer >= 2)
					{
						if (this.uppercon.GetButton("areamb", false) || (Input.GetKeyDown(KeyCode.Alpha3) && this.S.areaunlocked > 1))
						{
							this.mouseup = false;
							this.Swaptoarea(allplaces.moonbase);
							this.uppercon.ClearBTag("area");
							this.uppercon.SelectBut("areamb", true);
							this.uppercon.setMpicture("top", "moonbase", false);
						}
					}
					if (this.curarea != allplaces.earthlab || this.menulayer >= 2)
					{
						if (this.uppercon.GetButton("areael", false) || (Input.GetKeyDown(KeyCode.Alpha4) && this.S.areaunlocked > 2))
						{
							this.mouseup = false;
							this.Swaptoarea(allplaces.earthlab);
							this.uppercon.ClearBTag("area");
							this.uppercon.SelectBut("areael", true);
							this.uppercon.setMpicture("top", "scilab-01", false);
						}
					}
					if (this.curarea != allplaces.spacelab || this.menulayer >= 2)
					{
						if (this.uppercon.GetButton("areasl", false) || (Input.GetKeyDown(KeyCode.Alpha5) && this.S.areaunlocked > 2))
						{
							this.mouseup = false;
							this.Swaptoarea(allplaces.spacelab);
							this.uppercon.ClearBTag("area");
							this.uppercon.SelectBut("areasl", true);
							this.uppercon.setMpicture("top", "solar-01", false);
						}
					}
					if (this.curarea != allplaces.empire || this.menulayer >= 2)
					{
						if (this.uppercon.GetButton("areae", false) || (Input.GetKeyDown(KeyCode.Alpha6) && this.S.areaunlocked > 3))
						{
							this.mouseup = false;
							this.Swaptoarea(allplaces.empire);
							this.uppercon.ClearBTag("area");
							this.uppercon.SelectBut("areae", true);
							this.uppercon.setMpicture("top", "empire", false);
						}
					}
					// Credits tab: stores the current layer for LeaveCredits, hides the bottom
					// controls, opens the sell-off screen as layer 5 and deselects every area tab.
					if (this.menulayer != 5 && this.uppercon.GetButton("areac", false))
					{
						this.menubeforereset = this.menulayer;
						this.scrollcon.ClearButtonSel();
						this.uppercon.ClearBTag("area");
						this.uppercon.SelectBut("areac", true);
						this.HideScroll();
						this.HideBuyMore();
						this.openreset();
						this.uppercon.SelectBut("areaws", false);
						this.uppercon.SelectBut("arealp", false);
						this.uppercon.SelectBut("areamb", false);
						this.uppercon.SelectBut("areael", false);
						this.uppercon.SelectBut("areasl", false);
						this.uppercon.SelectBut("areae", false);
					}
					// The Advanced Credits tab opens layer 6 through openadv, which also deselects
					// the area tabs.
					if (this.menulayer != 6 && this.uppercon.GetButton("areaac", false))
					{
						this.menubeforereset = this.menulayer;
						this.scrollcon.ClearButtonSel();
						this.uppercon.ClearBTag("area");
						this.uppercon.SelectBut("areaac", true);
						this.openadv();
					}
				}
				// Bottom menu buttons. Each one is ignored when its screen is already open.
				if (this.menulayer != 1 && this.mouseup && this.scrollcon.GetButton("upgrade", false))
				{
					this.SwitchMenu(1);
					this.mouseup = false;
				}
				if (this.menulayer != 0 && this.mouseup && this.scrollcon.GetButton("buy", false))
				{
					this.SwitchMenu(0);
					this.mouseup = false;
				}
				if (this.mouseup && this.menulayer != 2 && this.scrollcon.GetButton("rewards", false))
				{
					this.mouseup = false;
					this.SwitchMenu(2);
				}
				if (this.mouseup && this.menulayer != 3 && this.scrollcon.GetButton("system", false))
				{
					this.mouseup = false;
					this.SwitchMenu(3);
				}
				// Sell buttons act only on the credits screen, and each sale takes effect at once
				// with no confirmation.
				if (this.menulayer == 5)
				{
					if (this.mouseup && this.creditcon.GetButton("ws", false))
					{
						this.mouseup = false;
						this.SellArea(allplaces.workshop);
					}
					if (this.mouseup && this.creditcon.GetButton("lp", false))
					{
						this.mouseup = false;
						this.SellArea(allplaces.launchpad);
					}
					if (this.mouseup && this.creditcon.GetButton("mb", false))
					{
						this.mouseup = false;
						this.SellArea(allplaces.moonbase);
					}
					if (this.mouseup && this.creditcon.GetButton("el", false))
					{
						this.mouseup = false;
						this.SellArea(allplaces.earthlab);
					}
					if (this.mouseup && this.creditcon.GetButton("sl", false))
					{
						this.mouseup = false;
						this.SellArea(allplaces.spacelab);
					}
					if (this.mouseup && this.creditcon.GetButton("emp", false))
					{
						this.mouseup = false;
						this.SellArea(allplaces.empire);
					}
				}
				// Scroll arrows. Stepping back requires being scrolled down, because HandleScroll
				// does not check the lower bound itself.
				if (this.mouseup && this.scrollcon.GetButton("scrollup", false) && this.scrolllevel > 0)
				{
					this.mouseup = false;
					this.HandleScroll(-1);
				}
				if (this.mouseup && this.scrollcon.GetButton("scrolldown", false))
				{
					this.mouseup = false;
					this.HandleScroll(1);
				}
				// The mouse wheel does not clear mouseup, so each frame with wheel movement steps
				// once. A positive axis, wheel up, steps back.
				if (!Application.isMobilePlatform)
				{
					float axis = Input.GetAxis("Mouse ScrollWheel");
					if (axis > 0f && this.scrolllevel > 0)
					{
						this.HandleScroll(-1);
					}
					if (axis < 0f)
					{
						this.HandleScroll(1);
					}
				}
				if (this.menulayer == 3)
				{
					if (this.mouseup && this.systemcon.GetButton("save", false))
					{
						this.mouseup = false;
						this.SaveGame(true);
					}
					if (this.mouseup && this.systemcon.GetButton("delete", false))
					{
						// Ends the frame once the delete dialog is built, so no later handler runs
						// on the same press.
						this.mouseup = false;
						this.OpenDelete();
						return;
					}
					if (this.mouseup && this.systemcon.GetButton("music", false))
					{
						this.S.musicon = !this.S.musicon;
						this.MusicSet();
						this.mouseup = false;
					}
					if (this.mouseup && this.systemcon.GetButton("export", false))
					{
						this.mouseup = false;
						this.SetExport();
					}
					// Import does not clear mouseup. GetExport sets the exportopen state and
					// pauses time, so later frames go to the import branch at the top of Update.
					if (this.mouseup && this.systemcon.GetButton("import", false))
					{
						this.GetExport();
					}
				}
				// On the shop screen, Space jumps to upgrades once they are unlocked.
				if (this.menulayer == 0)
				{
					if (!Application.isMobilePlatform && this.S.upgradeunlocked && Input.GetKeyDown(KeyCode.Space))
					{
						this.SwitchMenu(1);
						return;
					}
					if (this.mouseup)
					{
						// Buying row j adds its tobuy count and subtracts each cost from the
						// resource that cost names. Reaching a new bonus tier puts a star over the
						// button and opens help 15. BoughtMe then recomputes tobuy and costs, and
						// SetBasic runs because a purchase can cross an unlock threshold.
						for (int j = 0; j < this.resthisarea.Count; j++)
						{
							if (this.workshopcon.GetButton("buy" + j, false))
							{
								this.mouseup = false;
								this.resthisarea[j].amount += this.resthisarea[j].tobuy;
								for (int k = 0; k < this.resthisarea[j].costs.Count; k++)
								{
									// The lambda reads j and k while Find runs, so it sees this
									// iteration's values.
									res costres = this.S.gameres.Find((res x) => x.mytype == this.resthisarea[j].costs[k].mres);
									costres.amount -= this.resthisarea[j].costs[k].amount;
								}
								if (this.resthisarea[j].UpdateBonus())
								{
									Vector2 bpos = this.workshopcon.GetBPos("buy" + j);
									this.popupcon.AddPopImg("bonusstar", Color.white, (int)bpos.x, (int)bpos.y, 60, 0.15f, false, true, 1f);
									this.OpenHelp(15);
								}
								this.resthisarea[j].BoughtMe();
								this.UpdateResourceCount(false);
								this.UpdateBuyMenu();
								this.SetBasic();
							}
						}
					}
				}
				// Buy-mode buttons, active on the shop and upgrade screens.
				if (this.menulayer < 2 && this.mouseup)
				{
					if (this.scrollcon.GetButton("buy1", false))
					{
						this.buyamount = 1;
						this.scrollcon.ClearBTag("buy");
						this.scrollcon.SelectBut("buy1", true);
						this.mouseup = false;
					}
					if (this.scrollcon.GetButton("buy10", false))
					{
						this.buyamount = 5;
						this.scrollcon.ClearBTag("buy");
						this.scrollcon.SelectBut("buy10", true);
						this.mouseup = false;
					}
					if (this.scrollcon.GetButton("buy50", false))
					{
						this.buyamount = 15;
						this.scrollcon.ClearBTag("buy");
						this.scrollcon.SelectBut("buy50", true);
						this.mouseup = false;
					}
					// This block is entered with mouseup true, so it is false here only if one of
					// the three buttons above was pressed this frame. Every row's tobuy and its
					// "Buy Nx" label are then recomputed for both lists.
					if (!this.mouseup)
					{
						for (int l = 0; l < this.resthisarea.Count; l++)
						{
							this.resthisarea[l].BoughtMe();
							this.workshopcon.SetMoveText("buycount" + l, "Buy " + this.resthisarea[l].tobuy + "x", false);
							this.workshopcon.SetMoveText("buycounto" + l, "Buy " + this.resthisarea[l].tobuy + "x", false);
						}
						if (this.menulayer == 0)
						{
							this.UpdateBuyMenu();
						}
						for (int m = 0; m < this.upgradesthisarea.Count; m++)
						{
							this.upgradesthisarea[m].BoughtMe();
							this.upgradecon.SetMoveText("buycount" + m, "Buy " + this.upgradesthisarea[m].tobuy + "x", false);
							this.upgradecon.SetMoveText("buycounto" + m, "Buy " + this.upgradesthisarea[m].tobuy + "x", false);
						}
						if (this.menulayer == 1)
						{
							this.UpdateUpgradeMenu(false);
						}
					}
				}
				// On the upgrade screen, Space goes back to the shop.
				if (this.menulayer == 1)
				{
					if (!Application.isMobilePlatform && Input.GetKeyDown(KeyCode.Space))
					{
						this.SwitchMenu(0);
					}
					if (this.mouseup)
					{
						// Buying upgrade n: Subtract takes the cost, the level rises by tobuy,
						// tobuy is recomputed, and the name and description are read again after
						// the level change.
						for (int n = 0; n < this.upgradesthisarea.Count; n++)
						{
							if (this.upgradecon.GetButton("buy" + n, false))
							{
								this.mouseup = false;
								this.upgradesthisarea[n].Subtract();
								this.UpdateResourceCount(false);
								this.upgradesthisarea[n].curlevel += this.upgradesthisarea[n].tobuy;
								this.upgradesthisarea[n].BoughtMe();
								this.UpdateUpgradeMenu(false);
								this.upgradecon.SetMoveText("desco" + n, this.upgradesthisarea[n].GetDesc, false);
								this.upgradecon.SetMoveText("desc" + n, this.upgradesthisarea[n].GetDesc, false);
								this.upgradecon.SetMoveText("buyname" + n, this.upgradesthisarea[n].GetName, false);
								this.upgradecon.SetMoveText("buynameo" + n, this.upgradesthisarea[n].GetName, false);
							}
						}
					}
				}
				// Advanced credits screen. The Watch button only shows an ad the SDK reports as
				// available, and the reward arrives later through the listener. The time-skip
				// buttons go to useadv.
				if (this.acreditcon.isvisible)
				{
					if (HZIncentivizedAd.isAvailable("default") && this.acreditcon.GetButton("ad", false))
					{
						HZIncentivizedAd.show("default");
					}
					for (int advindex = 0; advindex < 4; advindex++)
					{
						if (this.mouseup && this.acreditcon.GetButton("buy" + advindex, false))
						{
							this.useadv(advindex);
							this.mouseup = false;
						}
					}
				}
			}
		}
	}
	private void CostAdjust()
	{
		// Rewards for total resources get thresholds that grow 5.75 times per step, in list order:
		// 50, 287.5, 1653.125 and so on.
		List<reward> rewards = this.S.allreward.FindAll((reward x) => x.rewardreqtype == rewardreq.allresource);
		double threshold = 50.0;
		for (int i = 0; i < rewards.Count; i++)
		{
			rewards[i].reqcount = threshold;
			threshold *= 5.75;
		}
		// Workshop providers: every cost of a provider gets the same base amount, basecost times
		// multiplier raised to innertier minus 1. With base 10 and multiplier 5, a tier 1 provider
		// costs 10 of each resource and a tier 3 provider costs 250.
		double basecost = 10.0;
		double multiplier = 5.0;
		// lastcost carries the last value computed into the next area's base, so each area's
		// prices start from the area before it. It changes only when innertier is above 1.
		double lastcost = 0.0;
		// Results depend on the order of S.gameres, because FindAll keeps that order and lastcost
		// is whatever value was computed last.
		List<res> providers = this.S.gameres.FindAll((res x) => x.myrestype == restype.provider && x.location == allplaces.workshop);
		foreach (res provider in providers)
		{
			foreach (resexam cost in provider.costs)
			{
				cost.baseamount = basecost;
				for (int j = 0; j < provider.innertier - 1; j++)
				{
					cost.baseamount *= multiplier;
					lastcost = cost.baseamount;
				}
			}
			// BoughtMe runs after the loop so the current cost amounts follow the new base
			// amounts.
			provider.BoughtMe();
		}
		// Launchpad: the base is 2.15 times the last workshop value, growing 3.45 times per tier.
		// Example: if the last workshop value was a tier 6 cost, 10 × 5^5 = 31250, the launchpad
		// base is 67187.5.
		multiplier = 3.45;
		basecost = lastcost * 2.15;
		providers = this.S.gameres.FindAll((res x) => x.myrestype == restype.provider && x.location == allplaces.launchpad);
		foreach (res provider in providers)
		{
			foreach (resexam cost in provider.costs)
			{
				cost.baseamount = basecost;
				for (int k = 0; k < provider.innertier - 1; k++)
				{
					cost.baseamount *= multiplier;
					lastcost = cost.baseamount;
				}
			}
			provider.BoughtMe();
		}
		// Moon base: the base is 6.5 times the last launchpad value, growing 1.2 times per tier.
		multiplier = 1.2;
		basecost = lastcost * 6.5;
		providers = this.S.gameres.FindAll((res x) => x.myrestype == restype.provider && x.location == allplaces.moonbase);
		foreach (res provider in providers)
		{
			foreach (resexam cost in provider.costs)
			{
				cost.baseamount = basecost;
				for (int l = 0; l < provider.innertier - 1; l++)
				{
					cost.baseamount *= multiplier;
					lastcost = cost.baseamount;
				}
			}
			provider.BoughtMe();
		}
		// Both labs share one chain: the base is 1.25 times the last moon base value, growing 1.1
		// times per tier, taken in S.gameres order.
		multiplier = 1.1;
		basecost = lastcost * 1.25;
		providers = this.S.gameres.FindAll((res x) => (x.myrestype == restype.provider && x.location == allplaces.spacelab) || (x.myrestype == restype.provider && x.location == allplaces.earthlab));
		foreach (res provider in providers)
		{
			foreach (resexam cost in provider.costs)
			{
				cost.baseamount = basecost;
				if (provider.innertier > 1)
				{
					for (int m = 0; m < provider.innertier - 1; m++)
					{
						cost.baseamount *= multiplier;
						lastcost = cost.baseamount;
					}
				}
			}
			provider.BoughtMe();
		}
		// Empire: the base is double the last lab value, doubling per tier.
		multiplier = 2.0;
		basecost = lastcost * 2.0;
		providers = this.S.gameres.FindAll((res x) => x.myrestype == restype.provider && x.location == allplaces.empire);
		foreach (res provider in providers)
		{
			foreach (resexam cost in provider.costs)
			{
				cost.baseamount = basecost;
				for (int n = 0; n < provider.innertier - 1; n++)
				{
					cost.baseamount *= multiplier;
					lastcost = cost.baseamount;
				}
			}
			provider.BoughtMe();
		}
	}
	private IEnumerator MainGame()
	{
		// Waits until the end of the first frame, so Start has finished building the containers
		// that LoadText and OpenHelp use.
		yield return new WaitForEndOfFrame();
		// WebGL asks the page for the save. Other platforms read the "save" key; a missing key
		// gives an empty string, which LoadText ignores as shorter than 15 characters.
		if (Application.platform == RuntimePlatform.WebGLPlayer)
		{
			Application.ExternalCall("startkong");
			Application.ExternalCall("GetHTML");
		}
		else
		{
			this.LoadText(PlayerPrefs.GetString("save"));
		}
		// Music and the opening help (id 0, shown once per save) come after the load, so they
		// reflect the loaded state.
		this.MusicSet();
		this.OpenHelp(0);
		yield return new WaitForEndOfFrame();
		// From here on, focus changes may add offline time, and the 30-second autosave starts.
		this.canbepaused = true;
		bool isgame = true;
		base.StartCoroutine("SaveCor");
		// The loop runs for the life of the object. WaitForSeconds uses scaled time, so while a
		// dialog has set Time.timeScale to 0, no ticks or countdown steps happen.
		while (isgame)
		{
			if (this.gamegoing)
			{
				this.Tick();
				if (this.S.acreditsunlocked)
				{
					// Advanced-credit countdown, in seconds, with one step per tick. At zero it
					// resets to advbonushour hours and grants one advanced credit. It also
					// refreshes the advanced screen if that screen is open, and opens help 13 the
					// first time.
					this.S.advcountdown--;
					if (this.S.advcountdown <= 0)
					{
						this.S.advcountdown = values.advbonushour * 3600;
						res acredits = this.S.gameres.Find((res x) => x.mytype == allres.acredits);
						acredits.amount += 1.0;
						if (this.menulayer == 6)
						{
							this.openadv();
						}
						this.popupcon.AddPop("+1", "fonto", this.lessgreen, 25, 0, 90, 0.7f, false, false, false, 0.5f, FLabelAlignment.Left);
						this.popupcon.AddPop("+1", "font", this.lessgreen, 25, 0, 90, 0.7f, false, false, false, 0.5f, FLabelAlignment.Left);
						this.popupcon.AddPopImg("acredit", Color.white, -20, 0, 90, 0.2f, false, false, 0.5f);
						this.OpenHelp(13);
					}
				}
				yield return new WaitForSeconds(1f);
			}
		}
	}
	private void Tick()
	{
		// One second of production. Every provider with a positive amount feeds each resource it
		// gives, then the rows, counters and rewards are refreshed.
		double globalmult = 1.0;
		double rewardmult = 1.0;
		// Needs an upgrade of type globaloutput in S.allupgrades. Without one, Find returns null
		// and reading curlevel throws.
		int curlevel = this.S.allupgrades.Find((upgrade xx) => xx.mytype == upgradetype.globaloutput).curlevel;
		// Global output is additive per level. Level 3 with globalbuffs 0.05 gives a multiplier
		// of 1.15, not 1.05³.
		for (int i = 0; i < curlevel; i++)
		{
			globalmult += values.globalbuffs;
		}
		// Every earned reward adds rewardbuffs to the multiplier, whatever that reward is for.
		int earnedcount = this.S.allreward.FindAll((reward x) => x.isearned).Count;
		for (int j = 0; j < earnedcount; j++)
		{
			rewardmult += values.rewardbuffs;
		}
		for (int k = 0; k < this.S.gameres.Count; k++)
		{
			if (this.S.gameres[k].myrestype == restype.provider)
			{
				if (this.S.gameres[k].amount > 0.0)
				{
					// Output per product is: amount owned × (1 + normal upgrade level for the
					// provider's first product × singlebuffs) × (1 + area buff level × areabuffs)
					// × the global and reward multipliers × bonusamount once a bonus tier is
					// reached. Example with singlebuffs of 0.1: 10 owned at upgrade level 2, with
					// no area buff and both multipliers at 1, gives 10 × 1.2 = 12. The upgrade is
					// looked up by gives[0] for every product.
					for (int l = 0; l < this.S.gameres[k].gives.Count; l++)
					{
						res product = this.S.gameres.Find((res z) => z.mytype == this.S.gameres[k].gives[l].mres);
						double output = this.S.gameres[k].amount;
						curlevel = this.S.allupgrades.Find((upgrade xx) => xx.affectsresource == this.S.gameres[k].gives[0].mres && xx.mytype == upgradetype.normal).curlevel;
						output *= 1.0 + curlevel * values.singlebuffs;
						curlevel = this.S.allupgrades.Find((upgrade xx) => xx.affectsarea == this.S.gameres[k].location && xx.mytype == upgradetype.areabuff).curlevel;
						output *= 1.0 + curlevel * values.areabuffs;
						output *= globalmult;
						output *= rewardmult;
						if (this.S.gameres[k].bonustier > 0)
						{
							output *= this.S.gameres[k].bonusamount;
						}
						// product.Tick receives the per-second output computed above.
						product.Tick(output);
					}
				}
				// A provider becomes visible once it is owned or once the resource named in
				// recneededtoshow is above zero. After that it stays shown and is saved that way.
				// The rows on screen are left to UpdateBuyMenu, which shows a row as it marks it.
				if (!this.S.gameres[k].isshown && !this.resthisarea.Contains(this.S.gameres[k]) && this.S.gameres[k].myrestype == restype.provider && (this.S.gameres[k].amount > 0.0 || this.S.gameres.Find((res hh) => hh.mytype == this.S.gameres[k].recneededtoshow).amount > 0.0))
				{
					this.S.gameres[k].isshown = true;
				}
			}
		}
		// UpdateCanbuy runs on each row before the menus redraw, so the buttons reflect the
		// amounts after this second.
		for (int m = 0; m < this.resthisarea.Count; m++)
		{
			this.resthisarea[m].UpdateCanbuy();
		}
		this.UpdateBuyMenu();
		this.UpdateResourceCount(false);
		if (this.workshopcon.isvisible)
		{
			this.UpdateBuyMenu();
		}
		if (this.upgradecon.isvisible)
		{
			this.UpdateUpgradeMenu(false);
		}
		// RewardCheck runs last so reward conditions see this second's totals.
		this.S.RewardCheck();
	}
	private void UpdateResourceCount(bool anddisplay = false)
	{
		// Only items of type resource in the current area appear, in S.gameres order, and only the
		// first six fit. With anddisplay true, each slot's UpdateCount runs first; useadv passes
		// true after its jump.
		List<res> resources = this.S.gameres.FindAll((res x) => x.location == this.curarea && x.myrestype == restype.resource);
		for (int i = 0; i < 6; i++)
		{
			if (anddisplay && i < resources.Count)
			{
				resources[i].UpdateCount();
			}
			// Slots past the area's count, and resources not yet shown, are hidden.
			if (i < resources.Count)
			{
				if (resources[i].isshown)
				{
					this.rcountcon.SetMoveText("resn" + i, resources[i].DisplayText, true);
					this.rcountcon.SetMoveText("resnbg" + i, resources[i].DisplayText, true);
					this.rcountcon.setMpicture("res" + i, resources[i].graphicname, true);
				}
				else
				{
					this.rcountcon.HideM("resn" + i);
					this.rcountcon.HideM("resnbg" + i);
					this.rcountcon.HideM("res" + i);
				}
			}
			else
			{
				this.rcountcon.HideM("resn" + i);
				this.rcountcon.HideM("resnbg" + i);
				this.rcountcon.HideM("res" + i);
			}
		}
	}
	private void UpdateBuyMenu()
	{
		// The first pass reveals locked rows. A row is marked shown for good once the resource in
		// recneededtoshow is strictly above reccounttoshow, so a reccounttoshow of 0 needs any
		// positive amount. Rows whose condition is not yet met are hidden on every call.
		for (int i = 0; i < this.resthisarea.Count; i++)
		{
			if (!this.resthisarea[i].isshown)
			{
				res needed = this.S.gameres.Find((res z) => z.mytype == this.resthisarea[i].recneededtoshow);
				if (needed.amount > this.resthisarea[i].reccounttoshow)
				{
					this.resthisarea[i].isshown = true;
					this.workshopcon.ShowB("buy" + i);
					this.workshopcon.ShowM("buynameo" + i, null, null);
					this.workshopcon.ShowM("buyname" + i, null, null);
					this.workshopcon.ShowM("buytexto" + i, null, null);
					this.workshopcon.ShowM("buytext" + i, null, null);
					this.workshopcon.ShowM("buycount" + i, null, null);
					this.workshopcon.ShowM("buycounto" + i, null, null);
					this.workshopcon.ShowM("costtitlex" + i, null, null);
					this.workshopcon.ShowM("costtitle" + i, null, null);
					for (int j = 0; j < this.resthisarea[i].costs.Count; j++)
					{
						this.workshopcon.ShowM("costtx" + i + "_" + j, null, null);
						this.workshopcon.ShowM("costt" + i + "_" + j, null, null);
						this.workshopcon.ShowM("cost" + i + "_" + j, null, null);
					}
					this.workshopcon.ShowM("givetitlex" + i, null, null);
					this.workshopcon.ShowM("givetitle" + i, null, null);
					for (int k = 0; k < this.resthisarea[i].gives.Count; k++)
					{
						this.workshopcon.ShowM("givestx" + i + "_" + k, null, null);
						this.workshopcon.ShowM("givest" + i + "_" + k, null, null);
						this.workshopcon.ShowM("give" + i + "_" + k, null, null);
					}
				}
				else
				{
					this.workshopcon.HideB("buy" + i);
					this.workshopcon.HideM("buynameo" + i);
					this.workshopcon.HideM("buyname" + i);
					this.workshopcon.HideM("buytexto" + i);
					this.workshopcon.HideM("buytext" + i);
					this.workshopcon.HideM("buycount" + i);
					this.workshopcon.HideM("buycounto" + i);
					this.workshopcon.HideM("costtitlex" + i);
					this.workshopcon.HideM("costtitle" + i);
					for (int l = 0; l < this.resthisarea[i].costs.Count; l++)
					{
						this.workshopcon.HideM("costtx" + i + "_" + l);
						this.workshopcon.HideM("costt" + i + "_" + l);
						this.workshopcon.HideM("cost" + i + "_" + l);
					}
					this.workshopcon.HideM("givetitlex" + i);
					this.workshopcon.HideM("givetitle" + i);
					for (int m = 0; m < this.resthisarea[i].gives.Count; m++)
					{
						this.workshopcon.HideM("givestx" + i + "_" + m);
						this.workshopcon.HideM("givest" + i + "_" + m);
						this.workshopcon.HideM("give" + i + "_" + m);
					}
				}
			}
		}
		// The second pass refreshes shown rows: tobuy through BoughtMe, the counted name, the
		// bonus star and each cost line as "name - cost (owned)", greyed when unaffordable.
		for (int n = 0; n < this.resthisarea.Count; n++)
		{
			if (this.resthisarea[n].isshown)
			{
				this.resthisarea[n].BoughtMe();
				this.workshopcon.SetMoveText("buyname" + n, this.resthisarea[n].CountName, false);
				this.workshopcon.SetMoveText("buynameo" + n, this.resthisarea[n].CountName, false);
				if (this.resthisarea[n].bonustier > 0)
				{
					this.workshopcon.ShowM("star" + n, null, null);
					this.workshopcon.ShowM("bonustext" + n, this.resthisarea[n].BonusText, null);
					this.workshopcon.ShowM("bonustexto" + n, this.resthisarea[n].BonusText, null);
				}
				else
				{
					this.workshopcon.HideM("star" + n);
					this.workshopcon.HideM("bonustext" + n);
					this.workshopcon.HideM("bonustexto" + n);
				}
				for (int ci = 0; ci < this.resthisarea[n].costs.Count; ci++)
				{
					res costres = this.S.gameres.Find((res z) => z.mytype == this.resthisarea[n].costs[ci].mres);
					this.workshopcon.SetMoveText("costtx" + n + "_" + ci, costres.GetRealName + " - " + values.pn(this.resthisarea[n].costs[ci].amount) + " (" + values.pn(costres.amount) + ")", false);
					this.workshopcon.SetMoveText("costt" + n + "_" + ci, costres.GetRealName + " - " + values.pn(this.resthisarea[n].costs[ci].amount) + " (" + values.pn(costres.amount) + ")", false);
					if (costres.amount < this.resthisarea[n].costs[ci].amount)
					{
						this.workshopcon.setMcolor("costtx" + n + "_" + ci, this.secondgray);
						this.workshopcon.setMcolor("costt" + n + "_" + ci, this.secondgray);
					}
					else
					{
						this.workshopcon.setMcolor("costtx" + n + "_" + ci, this.notwhite);
						this.workshopcon.setMcolor("costt" + n + "_" + ci, this.notwhite);
					}
					// Outside test mode the buy button follows canbuy. The check sits inside the
					// cost loop, so it runs once per cost.
					if (!this.testmode)
					{
						if (this.resthisarea[n].canbuy)
						{
							this.workshopcon.TurnOnB("buy" + n);
						}
						else
						{
							this.workshopcon.TurnOffB("buy" + n);
						}
					}
				}
			}
		}
	}
	private void UpdateUpgradeMenu(bool freshopen = false)
	{
		// Refilters on each call, so the rows follow curarea even right after an area switch.
		this.upgradesthisarea = this.S.allupgrades.FindAll((upgrade x) => x.affectsarea == this.curarea || x.affectsarea == allplaces.everything);
		// freshopen recomputes tobuy for every listed upgrade. Swaptoarea passes true.
		if (freshopen)
		{
			foreach (upgrade current in this.upgradesthisarea)
			{
				current.BoughtMe();
			}
		}
		for (int i = 0; i < 12; i++)
		{
			// An upgrade is revealed for good once its resreqtosee resource is above zero.
			// Upgrades past the twelfth are never reached.
			if (i < this.upgradesthisarea.Count && !this.upgradesthisarea[i].isshown)
			{
				res needed = this.S.gameres.Find((res z) => z.mytype == this.upgradesthisarea[i].resreqtosee);
				if (needed.amount > 0.0)
				{
					this.upgradesthisarea[i].isshown = true;
					this.upgradecon.ShowB("buy" + i);
					this.upgradecon.ShowM("buynameo" + i, null, null);
					this.upgradecon.ShowM("buyname" + i, null, null);
					this.upgradecon.ShowM("desco" + i, null, null);
					this.upgradecon.ShowM("desc" + i, null, null);
					this.upgradecon.ShowM("costtitlex" + i, null, null);
					this.upgradecon.ShowM("costtitle" + i, null, null);
					this.upgradecon.ShowM("buycount" + i, null, null);
					this.upgradecon.ShowM("buycounto" + i, null, null);
					for (int j = 0; j < 2; j++)
					{
						if (j < this.upgradesthisarea[i].costs.Count)
						{
							res costres = this.S.gameres.Find((res z) => z.mytype == this.upgradesthisarea[i].costs[j].mres);
							this.upgradecon.ShowM("costtx" + i + "_" + j, null, costres.graphicname);
							this.upgradecon.ShowM("costt" + i + "_" + j, null, null);
							this.upgradecon.ShowM("cost" + i + "_" + j, null, null);
						}
						else
						{
							this.upgradecon.HideM("costtx" + i + "_" + j);
							this.upgradecon.HideM("costt" + i + "_" + j);
							this.upgradecon.HideM("cost" + i + "_" + j);
						}
					}
				}
			}
		}
		// For every listed row, canbuy drives the button outside test mode. Shown rows get their
		// cost lines rewritten and greyed when unaffordable, and a missing second cost slot is
		// hidden.
		for (int k = 0; k < 12; k++)
		{
			if (k < this.upgradesthisarea.Count)
			{
				this.upgradesthisarea[k].UpdateCanbuy();
				if (!this.testmode)
				{
					if (this.upgradesthisarea[k].canbuy)
					{
						this.upgradecon.TurnOnB("buy" + k);
					}
					else
					{
						this.upgradecon.TurnOffB("buy" + k);
					}
				}
				if (this.upgradesthisarea[k].isshown)
				{
					for (int l = 0; l < 2; l++)
					{
						if (l < this.upgradesthisarea[k].costs.Count)
						{
							res costres = this.S.gameres.Find((res z) => z.mytype == this.upgradesthisarea[k].costs[l].mres);
							this.upgradecon.SetMoveText("costtx" + k + "_" + l, costres.GetRealName + " - " + values.pn(this.upgradesthisarea[k].costs[l].amount) + " (" + values.pn(costres.amount) + ")", false);
							this.upgradecon.SetMoveText("costt" + k + "_" + l, costres.GetRealName + " - " + values.pn(this.upgradesthisarea[k].costs[l].amount) + " (" + values.pn(costres.amount) + ")", false);
							if (costres.amount < this.upgradesthisarea[k].costs[l].amount)
							{
								this.upgradecon.setMcolor("costtx" + k + "_" + l, this.lightgray);
								this.upgradecon.setMcolor("costt" + k + "_" + l, this.lightgray);
							}
							else
							{
								this.upgradecon.setMcolor("costtx" + k + "_" + l, this.notwhite);
								this.upgradecon.setMcolor("costt" + k + "_" + l, this.notwhite);
							}
						}
						else
						{
							this.upgradecon.HideM("costtx" + k + "_" + l);
							this.upgradecon.HideM("costt" + k + "_" + l);
							this.upgradecon.HideM("cost" + k + "_" + l);
						}
					}
				}
			}
		}
	}
	private void SaveGame(bool popup = false)
	{
		// SaveDate runs first, so any date it records goes into the string.
		this.S.SaveDate();
		string text = this.SaveString();
		// WebGL hands the string to the page's SaveHTML function. Elsewhere it goes under the
		// PlayerPrefs key "save", and PlayerPrefs.Save writes it to disk at once.
		if (Application.platform == RuntimePlatform.WebGLPlayer)
		{
			Application.ExternalCall("SaveHTML", text);
		}
		else
		{
			PlayerPrefs.SetString("save", text);
			PlayerPrefs.Save();
		}
		if (popup)
		{
			this.popupcon.ToFront();
			this.popupcon.AddPop("Game Saved", "fonto", Color.cyan, 0, -350, 60, 0.5f, false, false, false, 0.25f, FLabelAlignment.Center);
			this.popupcon.AddPop("Game Saved", "font", Color.cyan, 0, -350, 60, 0.5f, false, false, false, 0.25f, FLabelAlignment.Center);
		}
	}
	private IEnumerator SaveCor()
	{
		// Autosaves every 30 seconds of scaled time with a popup, except in the editor. It pauses
		// while Time.timeScale is 0, so an open dialog delays it.
		if (!Application.isEditor)
		{
			bool gameon = true;
			while (gameon)
			{
				yield return new WaitForSeconds(30f);
				this.SaveGame(true);
			}
		}
	}
	private void OnApplicationQuit()
	{
		// Final save without a popup, skipped in the editor just as the autosave is.
		if (Application.isEditor)
		{
			return;
		}
		this.SaveGame(false);
	}
	private void SwitchMenu(int toid)
	{
		// Records the layer being left. When leaving the credits screen, the bottom controls come
		// back and LeaveCredits restores menulayer from this value and resets it to -1. The
		// SelectUpper calls further down are then skipped, and LeaveCredits's own call stands.
		this.menubeforereset = this.menulayer;
		if (this.menulayer == 5)
		{
			this.ShowScroll();
			this.ShowBuyMore();
			this.LeaveCredits();
		}
		// The list goes back to the top. HandleScroll(0) only updates the up arrow, and the
		// content containers are reset with RestoreDefault.
		this.scrolllevel = 0;
		this.HandleScroll(0);
		int previouslayer = this.menulayer;
		this.menulayer = toid;
		this.scrollcon.ClearButtonSel();
		this.workshopcon.RestoreDefault();
		this.upgradecon.RestoreDefault();
		this.rewardcon.RestoreDefault();
		// Going to any layer other than 6 hides the advanced screen and deselects its tab.
		if (this.menulayer != 6)
		{
			this.acreditcon.HideAll();
			this.uppercon.SelectBut("areaac", false);
		}
		// Shop: the Upgrades toggle appears only once upgrades are unlocked.
		if (this.menulayer == 0)
		{
			this.workshopcon.ShowAll();
			this.upgradecon.HideAll();
			this.scrollcon.HideB("buy");
			if (this.S.upgradeunlocked)
			{
				this.scrollcon.ShowB("upgrade");
			}
			this.UpdateBuyMenu();
			this.ShowBuyMore();
			if (this.menubeforereset > -1)
			{
				this.SelectUpper();
			}
		}
		else
		{
			this.workshopcon.HideAll();
		}
		// Upgrades: all twelve rows are rewritten for the current area's list, with name,
		// description, icon and up to two cost lines. Rows beyond the list or not yet revealed are
		// hidden, and UpdateUpgradeMenu then applies reveal and affordability.
		if (this.menulayer == 1)
		{
			if (this.menubeforereset > -1)
			{
				this.SelectUpper();
			}
			this.upgradesthisarea = this.S.allupgrades.FindAll((upgrade x) => x.affectsarea == this.curarea || x.affectsarea == allplaces.everything);
			this.workshopcon.HideAll();
			this.upgradecon.ShowAll();
			this.upgradecon.ClearExtras();
			this.scrollcon.ShowB("buy");
			this.scrollcon.HideB("upgrade");
			this.scrollcon.HideB("buy1");
			this.scrollcon.HideB("buy10");
			this.scrollcon.HideB("buy50");
			this.scrollcon.HideM("buytitle");
			this.scrollcon.HideM("buytitleo");
			for (int i = 0; i < 12; i++)
			{
				if (i < this.upgradesthisarea.Count)
				{
					this.upgradecon.SetMoveText("buyname" + i, this.upgradesthisarea[i].GetName, false);
					this.upgradecon.SetMoveText("buynameo" + i, this.upgradesthisarea[i].GetName, false);
					this.upgradecon.SetMoveText("desc" + i, this.upgradesthisarea[i].GetDesc, false);
					this.upgradecon.SetMoveText("desco" + i, this.upgradesthisarea[i].GetDesc, false);
					// Adds the upgrade's icon to button buy{i}. ClearExtras above removed the
					// previous area's icons first.
					this.upgradecon.AddMoreSprite(this.upgradesthisarea[i].graphicname, 0.4f, this.upgradesthisarea[i].graphicco, "buy" + i);
					for (int j = 0; j < 2; j++)
					{
						if (j < this.upgradesthisarea[i].costs.Count)
						{
							res costres = this.S.gameres.Find((res z) => z.mytype == this.upgradesthisarea[i].costs[j].mres);
							this.upgradecon.SetMoveText("costtx" + i + "_" + j, costres.GetRealName + " x" + values.pn(this.upgradesthisarea[i].costs[j].amount) + " (" + values.pn(costres.amount) + ")", false);
							this.upgradecon.SetMoveText("costt" + i + "_" + j, costres.GetRealName + " x" + values.pn(this.upgradesthisarea[i].costs[j].amount) + " (" + values.pn(costres.amount) + ")", false);
							this.upgradecon.setMpicture("cost" + i + "_" + j, costres.graphicname, false);
							if (costres.amount < this.upgradesthisarea[i].costs[j].amount)
							{
								this.upgradecon.setMcolor("costtx" + i + "_" + j, this.lightgray);
								this.upgradecon.setMcolor("costt" + i + "_" + j, this.lightgray);
							}
							else
							{
								this.upgradecon.setMcolor("costtx" + i + "_" + j, this.notwhite);
								this.upgradecon.setMcolor("costt" + i + "_" + j, this.notwhite);
							}
						}
						else
						{
							this.upgradecon.HideM("costtx" + i + "_" + j);
							this.upgradecon.HideM("costt" + i + "_" + j);
							this.upgradecon.HideM("cost" + i + "_" + j);
						}
					}
					if (this.upgradesthisarea[i].isshown)
					{
						this.upgradecon.ShowB("buy" + i);
						this.upgradecon.ShowM("buynameo" + i, null, null);
						this.upgradecon.ShowM("buyname" + i, null, null);
						this.upgradecon.ShowM("desc" + i, null, null);
						this.upgradecon.ShowM("desco" + i, null, null);
						this.upgradecon.ShowM("costtitlex" + i, null, null);
						this.upgradecon.ShowM("costtitle" + i, null, null);
						this.upgradecon.ShowM("buycount" + i, null, null);
						this.upgradecon.ShowM("buycounto" + i, null, null);
						for (int k = 0; k < 2; k++)
						{
							this.upgradecon.ShowM("costtx" + i + "_" + k, null, null);
							this.upgradecon.ShowM("costt" + i + "_" + k, null, null);
							this.upgradecon.ShowM("cost" + i + "_" + k, null, null);
						}
					}
					else
					{
						this.upgradecon.HideB("buy" + i);
						this.upgradecon.HideM("buynameo" + i);
						this.upgradecon.HideM("buyname" + i);
						this.upgradecon.HideM("desc" + i);
						this.upgradecon.HideM("desco" + i);
						this.upgradecon.HideM("costtitlex" + i);
						this.upgradecon.HideM("costtitle" + i);
						this.upgradecon.HideM("buycount" + i);
						this.upgradecon.HideM("buycounto" + i);
						for (int l = 0; l < 2; l++)
						{
							this.upgradecon.HideM("costtx" + i + "_" + l);
							this.upgradecon.HideM("costt" + i + "_" + l);
							this.upgradecon.HideM("cost" + i + "_" + l);
						}
					}
				}
				else
				{
					this.upgradecon.HideB("buy" + i);
					this.upgradecon.HideM("buynameo" + i);
					this.upgradecon.HideM("buyname" + i);
					this.upgradecon.HideM("desc" + i);
					this.upgradecon.HideM("desco" + i);
					this.upgradecon.HideM("costtitlex" + i);
					this.upgradecon.HideM("costtitle" + i);
					this.upgradecon.HideM("buycount" + i);
					this.upgradecon.HideM("buycounto" + i);
					for (int m = 0; m < 2; m++)
					{
						this.upgradecon.HideM("costtx" + i + "_" + m);
						this.upgradecon.HideM("costt" + i + "_" + m);
						this.upgradecon.HideM("cost" + i + "_" + m);
					}
				}
			}
			this.UpdateUpgradeMenu(false);
		}
		else
		{
			this.upgradecon.HideAll();
		}
		// Rewards: the Shop and Upgrades toggle keeps pointing back to the list just left. Earned
		// rewards show in white with requirement and effect; the others show in grey with the
		// requirement only.
		if (this.menulayer == 2)
		{
			this.uppercon.ClearButtonSel();
			this.scrollcon.SelectBut("rewards", true);
			if (previouslayer == 0)
			{
				this.scrollcon.HideB("upgrade");
				this.scrollcon.ShowB("buy");
			}
			if (previouslayer == 1)
			{
				this.scrollcon.ShowB("upgrade");
				this.scrollcon.HideB("buy");
			}
			int earnedcount = this.S.allreward.FindAll((reward x) => x.isearned).Count;
			this.rewardcon.SetMoveText("count", "Rewards Earned: " + earnedcount + " / " + this.S.allreward.Count, false);
			this.rewardcon.SetMoveText("counto", "Rewards Earned: " + earnedcount + " / " + this.S.allreward.Count, false);
			for (int n = 0; n < this.S.allreward.Count; n++)
			{
				if (this.S.allreward[n].isearned)
				{
					this.rewardcon.setMcolor("buynameo" + n, Color.white);
					this.rewardcon.setMcolor("buyname" + n, Color.white);
					this.rewardcon.setMcolor("desco" + n, Color.white);
					this.rewardcon.setMcolor("desc" + n, Color.white);
					this.rewardcon.SetMoveText("desco" + n, this.S.allreward[n].GetRequirement + " - " + this.S.allreward[n].GetText, false);
					this.rewardcon.SetMoveText("desc" + n, this.S.allreward[n].GetRequirement + " - " + this.S.allreward[n].GetText, false);
				}
				else
				{
					this.rewardcon.setMcolor("buynameo" + n, this.lightgray);
					this.rewardcon.setMcolor("buyname" + n, this.lightgray);
					this.rewardcon.setMcolor("desco" + n, this.lightgray);
					this.rewardcon.setMcolor("desc" + n, this.lightgray);
					this.rewardcon.SetMoveText("desco" + n, this.S.allreward[n].GetRequirement, false);
					this.rewardcon.SetMoveText("desc" + n, this.S.allreward[n].GetRequirement, false);
				}
			}
			this.rewardcon.ShowAll();
			this.workshopcon.HideAll();
			this.upgradecon.HideAll();
		}
		else
		{
			this.rewardcon.HideAll();
		}
		// System: the resource total and the time since first play are refreshed each time the
		// screen opens.
		if (this.menulayer == 3)
		{
			this.uppercon.ClearButtonSel();
			this.scrollcon.SelectBut("system", true);
			if (previouslayer == 0)
			{
				this.scrollcon.HideB("upgrade");
				this.scrollcon.ShowB("buy");
			}
			if (previouslayer == 1)
			{
				this.scrollcon.ShowB("upgrade");
				this.scrollcon.HideB("buy");
			}
			this.workshopcon.HideAll();
			this.upgradecon.HideAll();
			this.rewardcon.HideAll();
			this.systemcon.ShowAll();
			this.systemcon.SetMoveText("res", "Resources collected: " + values.pn(this.S.allresowned), false);
			this.systemcon.SetMoveText("reso", "Resources collected: " + values.pn(this.S.allresowned), false);
			// datestarted must parse with DateTime.Parse. Only whole days are shown, so 1 day and
			// 14 hours reads 1 days 14 hours.
			TimeSpan timeSpan = DateTime.UtcNow.Subtract(DateTime.Parse(this.S.datestarted));
			this.systemcon.SetMoveText("date", "Time since first play: " + timeSpan.Days + " days " + timeSpan.Hours + " hours " + timeSpan.Minutes + " minutes", false);
			this.systemcon.SetMoveText("dateo", "Time since first play: " + timeSpan.Days + " days " + timeSpan.Hours + " hours " + timeSpan.Minutes + " minutes", false);
		}
		else
		{
			this.systemcon.HideAll();
		}
		// Bottom-bar visibility by layer: the shop and upgrades show scroll and buy mode, rewards
		// shows scroll only, and system shows neither. Layers above 3 hide buy mode, and layers
		// above 4 also hide scroll.
		if (this.menulayer == 0)
		{
			this.ShowScroll();
			this.ShowBuyMore();
		}
		if (this.menulayer == 1)
		{
			this.ShowScroll();
			this.ShowBuyMore();
		}
		if (this.menulayer == 2)
		{
			this.ShowScroll();
			this.HideBuyMore();
		}
		if (this.menulayer == 3)
		{
			this.HideScroll();
			this.HideBuyMore();
		}
		if (this.menulayer > 3)
		{
			this.HideBuyMore();
		}
		if (this.menulayer > 4)
		{
			this.HideScroll();
		}
		// scrolldown is re-enabled, and the next HandleScroll(1) disables it if there is nothing
		// further down.
		this.scrollcon.TurnOnB("scrolldown");
	}
	private void HandleScroll(int dir)
	{
		// Step back. Sizes match the forward steps: 205 for the shop, 95 for upgrades and 195 for
		// rewards. There is no lower-bound check here, so callers test scrolllevel > 0 first.
		if (dir == -1)
		{
			if (this.menulayer == 0)
			{
				this.workshopcon.SetTarget(0, -205, 0.25f, false, 0);
			}
			if (this.menulayer == 1)
			{
				this.upgradecon.SetTarget(0, -95, 0.25f, false, 0);
			}
			if (this.menulayer == 2)
			{
				this.rewardcon.SetTarget(0, -195, 0.25f, false, 0);
			}
			this.scrolllevel--;
			this.scrollcon.TurnOnB("scrolldown");
		}
		if (dir == 1)
		{
			// Shop: stepping stops once four more rows fill the view. With six providers, levels 0
			// and 1 can step forward, so the deepest level is 2.
			if (this.menulayer == 0)
			{
				if (this.scrolllevel + 4 < this.resthisarea.Count)
				{
					this.workshopcon.SetTarget(0, 205, 0.25f, false, 0);
					this.scrolllevel++;
				}
				if (this.scrolllevel + 4 < this.resthisarea.Count)
				{
					this.scrollcon.TurnOnB("scrolldown");
				}
				else
				{
					this.scrollcon.TurnOffB("scrolldown");
				}
			}
			if (this.menulayer == 1)
			{
				// Upgrades: stepping stops once five rows remain. With twelve upgrades the deepest
				// level is 7.
				if (this.scrolllevel + 5 < this.upgradesthisarea.Count)
				{
					this.upgradecon.SetTarget(0, 95, 0.25f, false, 0);
					this.scrolllevel++;
				}
				if (this.scrolllevel + 5 < this.upgradesthisarea.Count)
				{
					this.scrollcon.TurnOnB("scrolldown");
				}
				else
				{
					this.scrollcon.TurnOffB("scrolldown");
				}
			}
			if (this.menulayer == 2)
			{
				// Steps of 195 over rows of 75, 5 of them visible: the list stops once its last row is
				// on screen.
				if (this.scrolllevel * 195 < (this.S.allreward.Count - 5) * 75)
				{
					this.rewardcon.SetTarget(0, 195, 0.25f, false, 0);
					this.scrolllevel++;
				}
				if (this.scrolllevel * 195 < (this.S.allreward.Count - 5) * 75)
				{
					this.scrollcon.TurnOnB("scrolldown");
				}
				else
				{
					this.scrollcon.TurnOffB("scrolldown");
				}
			}
		}
		// The up arrow is enabled whenever the list is scrolled. A dir of 0 changes nothing but
		// this arrow.
		if (this.scrolllevel == 0)
		{
			this.scrollcon.TurnOffB("scrollup");
		}
		else
		{
			this.scrollcon.TurnOnB("scrollup");
		}
	}
	private void Swaptoarea(allplaces totar)
	{
		// scrolllevel is set to 0 around HandleScroll(0), so the up arrow goes off.
		this.curarea = totar;
		this.scrolllevel = 0;
		this.HandleScroll(0);
		this.scrolllevel = 0;
		this.workshopcon.RestoreDefault();
		// The shop list becomes this area's providers in S.gameres order, and only the first six
		// get rows.
		this.resthisarea = this.S.gameres.FindAll((res x) => x.location == this.curarea && x.myrestype == restype.provider);
		// The previous area's extra sprites are cleared before each row's icon is added.
		this.workshopcon.ClearExtras();
		for (int i = 0; i < 6; i++)
		{
			if (i < this.resthisarea.Count)
			{
				this.workshopcon.AddMoreSprite(this.resthisarea[i].graphicname, 0.4f, "buy" + i);
				this.workshopcon.AdjustFriends("buy" + i);
				// Shown rows display every label, including the star and bonus text. UpdateBuyMenu
				// at the end of this method hides the star again for rows with no bonus tier.
				if (this.resthisarea[i].isshown)
				{
					this.workshopcon.ShowB("buy" + i);
					this.workshopcon.ShowM("costtitle" + i, null, null);
					this.workshopcon.ShowM("costtitlex" + i, null, null);
					this.workshopcon.ShowM("givetitle" + i, null, null);
					this.workshopcon.ShowM("givetitlex" + i, null, null);
					this.workshopcon.ShowM("buycount" + i, null, null);
					this.workshopcon.ShowM("buycounto" + i, null, null);
					this.workshopcon.ShowM("buyname" + i, null, null);
					this.workshopcon.ShowM("buynameo" + i, null, null);
					this.workshopcon.ShowM("buytext" + i, null, null);
					this.workshopcon.ShowM("buytexto" + i, null, null);
					this.workshopcon.ShowM("star" + i, null, null);
					this.workshopcon.ShowM("bonustext" + i, null, null);
					this.workshopcon.ShowM("bonustexto" + i, null, null);
				}
				else
				{
					this.workshopcon.HideB("buy" + i);
					this.workshopcon.HideM("costtitle" + i);
					this.workshopcon.HideM("costtitlex" + i);
					this.workshopcon.HideM("givetitle" + i);
					this.workshopcon.HideM("givetitlex" + i);
					this.workshopcon.HideM("buycount" + i);
					this.workshopcon.HideM("buycounto" + i);
					this.workshopcon.HideM("buyname" + i);
					this.workshopcon.HideM("buynameo" + i);
					this.workshopcon.HideM("buytext" + i);
					this.workshopcon.HideM("buytexto" + i);
					this.workshopcon.HideM("star" + i);
					this.workshopcon.HideM("bonustext" + i);
					this.workshopcon.HideM("bonustexto" + i);
				}
				this.workshopcon.SetMoveText("buynameo" + i, this.resthisarea[i].CountName, this.resthisarea[i].isshown);
				this.workshopcon.SetMoveText("buyname" + i, this.resthisarea[i].CountName, this.resthisarea[i].isshown);
				this.workshopcon.SetMoveText("buytexto" + i, this.resthisarea[i].Text, this.resthisarea[i].isshown);
				this.workshopcon.SetMoveText("buytext" + i, this.resthisarea[i].Text, this.resthisarea[i].isshown);
				// Gives line: one slot showing "name xN" with the product's icon.
				for (int j = 0; j < 1; j++)
				{
					if (j < this.resthisarea[i].gives.Count)
					{
						res product = this.S.gameres.Find((res z) => z.mytype == this.resthisarea[i].gives[j].mres);
						this.workshopcon.SetMoveText("givestx" + i + "_" + j, product.GetRealName + " x" + values.pn(this.resthisarea[i].gives[j].amount), this.resthisarea[i].isshown);
						this.workshopcon.SetMoveText("givest" + i + "_" + j, product.GetRealName + " x" + values.pn(this.resthisarea[i].gives[j].amount), this.resthisarea[i].isshown);
						this.workshopcon.setMpicture("give" + i + "_" + j, product.graphicname, this.resthisarea[i].isshown);
					}
					else
					{
						this.workshopcon.HideM("givestx" + i + "_" + j);
						this.workshopcon.HideM("givest" + i + "_" + j);
						this.workshopcon.HideM("give" + i + "_" + j);
					}
				}
				// Up to four cost lines showing "name xcost (owned)". Unused slots are hidden.
				for (int k = 0; k < 4; k++)
				{
					if (k < this.resthisarea[i].costs.Count)
					{
						res costres = this.S.gameres.Find((res z) => z.mytype == this.resthisarea[i].costs[k].mres);
						this.workshopcon.SetMoveText("costtx" + i + "_" + k, costres.GetRealName + " x" + values.pn(this.resthisarea[i].costs[k].amount) + " (" + values.pn(costres.amount) + ")", this.resthisarea[i].isshown);
						this.workshopcon.SetMoveText("costt" + i + "_" + k, costres.GetRealName + " x" + values.pn(this.resthisarea[i].costs[k].amount) + " (" + values.pn(costres.amount) + ")", this.resthisarea[i].isshown);
						this.workshopcon.setMpicture("cost" + i + "_" + k, costres.graphicname, this.resthisarea[i].isshown);
					}
					else
					{
						this.workshopcon.HideM("costtx" + i + "_" + k);
						this.workshopcon.HideM("costt" + i + "_" + k);
						this.workshopcon.HideM("cost" + i + "_" + k);
					}
				}
				continue;
			}
			// Row slots beyond the area's providers are hidden entirely.
			this.workshopcon.HideB("buy" + i);
			this.workshopcon.HideM("costtitle" + i);
			this.workshopcon.HideM("costtitlex" + i);
			this.workshopcon.HideM("givetitle" + i);
			this.workshopcon.HideM("givetitlex" + i);
			this.workshopcon.HideM("buycount" + i);
			this.workshopcon.HideM("buycounto" + i);
			this.workshopcon.HideM("buyname" + i);
			this.workshopcon.HideM("buynameo" + i);
			this.workshopcon.HideM("buytext" + i);
			this.workshopcon.HideM("buytexto" + i);
			for (int l = 0; l < 1; l++)
			{
				this.workshopcon.HideM("givestx" + i + "_" + l);
				this.workshopcon.HideM("givest" + i + "_" + l);
				this.workshopcon.HideM("give" + i + "_" + l);
			}
			for (int m = 0; m < 4; m++)
			{
				this.workshopcon.HideM("costtx" + i + "_" + m);
				this.workshopcon.HideM("costt" + i + "_" + m);
				this.workshopcon.HideM("cost" + i + "_" + m);
			}
		}
		// The credits and advanced screens are closed. Any screen other than the two lists falls
		// back to the shop, while the upgrade screen stays open and is rebuilt for the new area.
		if (this.menulayer == 5)
		{
			this.LeaveCredits();
		}
		if (this.menulayer == 6)
		{
			this.acreditcon.HideAll();
			this.uppercon.SelectBut("areaac", false);
		}
		if (this.menulayer > 1)
		{
			this.menulayer = 0;
			this.SelectUpper();
		}
		if (this.menulayer == 1)
		{
			this.SwitchMenu(1);
			this.UpdateUpgradeMenu(false);
		}
		this.rewardcon.HideAll();
		this.systemcon.HideAll();
		this.creditcon.HideAll();
		this.scrollcon.ClearButtonSel();
		if (this.menulayer == 0)
		{
			this.ShowScroll();
			this.ShowBuyMore();
			this.scrollcon.HideB("buy");
			this.scrollcon.ShowB("upgrade");
		}
		if (this.menulayer == 1)
		{
			this.ShowScroll();
			this.ShowBuyMore();
			this.scrollcon.ShowB("buy");
			this.scrollcon.HideB("upgrade");
		}
		if (this.menulayer == 2)
		{
			this.ShowScroll();
		}
		if (this.menulayer == 3)
		{
			this.HideScroll();
			this.HideBuyMore();
		}
		if (this.menulayer == 0)
		{
			this.workshopcon.ShowAll();
		}
		else
		{
			this.workshopcon.HideAll();
		}
		if (this.menulayer == 1)
		{
			this.upgradecon.ShowAll();
		}
		else
		{
			this.upgradecon.HideAll();
		}
		// Final refresh of the rows, the upgrades with tobuy recomputed, and the counters.
		this.UpdateBuyMenu();
		this.UpdateUpgradeMenu(true);
		this.UpdateResourceCount(false);
		if (!this.S.upgradeunlocked)
		{
			this.scrollcon.HideB("upgrade");
		}
		// This provider's description is set on every area switch.
		res esl = this.S.gameres.Find((res x) => x.mytype == allres.esl);
		esl.Text = "Earth and Science combine their powers to form one of the greatest laboratories ever seen.";
		this.scrollcon.TurnOnB("scrolldown");
	}
	private void SetBasic()
	{
		// Runs in Start, after purchases and after loading. Every unlock below waits until no help
		// is visible, because OpenHelp would drop its message while another shows. Once a check
		// passes, its help opens and blocks the remaining unlocks in this call until it is closed.
		// With tutorialon off no help appears, so several unlocks can pass in one call.
		if (!this.S.upgradeunlocked && !this.tutorialcon.isvisible)
		{
			// Upgrades unlock once two buildings are owned in total, as counted by
			// allbuildingsown.
			if (this.S.allbuildingsown >= 2)
			{
				this.scrollcon.ShowB("upgrade");
				this.S.upgradeunlocked = true;
				this.OpenHelp(1);
			}
			else
			{
				this.scrollcon.HideB("upgrade");
			}
		}
		// The scroll hint opens once a spanner or a zapper is owned.
		if (!this.S.scrollwarning && !this.tutorialcon.isvisible)
		{
			res spanner = this.S.gameres.Find((res x) => x.mytype == allres.spanner);
			res zapper = this.S.gameres.Find((res x) => x.mytype == allres.zapper);
			if (spanner.amount > 0.0 || zapper.amount > 0.0)
			{
				this.S.scrollwarning = true;
				this.OpenHelp(4);
			}
		}
		// The offline-production hint opens at 20 buildings owned.
		if (!this.S.offlinewarning && !this.tutorialcon.isvisible && this.S.allbuildingsown >= 20)
		{
			this.S.offlinewarning = true;
			this.OpenHelp(12);
		}
		if (this.S.rewardsshow)
		{
			this.scrollcon.ShowB("rewards");
		}
		// The credits tab unlocks when a toaster or a light is owned; an amount above 0.5 counts
		// as owned.
		if (!this.S.creditsunlocked)
		{
			res toaster = this.S.gameres.Find((res x) => x.mytype == allres.toaster);
			res light = this.S.gameres.Find((res x) => x.mytype == allres.light);
			if ((toaster.amount > 0.5 || light.amount > 0.5) && !this.tutorialcon.isvisible)
			{
				this.S.creditsunlocked = true;
				this.uppercon.TurnOnB("areac");
				this.OpenHelp(5);
			}
			else
			{
				this.uppercon.TurnOffB("areac");
			}
		}
		else
		{
			this.uppercon.TurnOnB("areac");
		}
		// Advanced credits need both a toaster and a light. The unlock grants advcosts[0], 7
		// credits, which is enough for the first skip.
		if (!this.S.acreditsunlocked)
		{
			res toaster = this.S.gameres.Find((res x) => x.mytype == allres.toaster);
			res light = this.S.gameres.Find((res x) => x.mytype == allres.light);
			if (toaster.amount > 0.5 && light.amount > 0.5 && !this.tutorialcon.isvisible)
			{
				this.S.acreditsunlocked = true;
				this.uppercon.TurnOnB("areaac");
				this.OpenHelp(6);
				res acredits = this.S.gameres.Find((res x) => x.mytype == allres.acredits);
				acredits.amount += this.advcosts[0];
			}
			else
			{
				this.uppercon.TurnOffB("areaac");
			}
		}
		else
		{
			this.uppercon.TurnOnB("areaac");
		}
		// Area ladder: each step needs the previous value plus certain items owned. Step 1 needs
		// bigmama, step 2 mplant and probe, step 3 advstation, and step 4 negotiator, borad, basa
		// and deeplens.
		if (this.S.areaunlocked == 0 && !this.tutorialcon.isvisible)
		{
			res bigmama = this.S.gameres.Find((res x) => x.mytype == allres.bigmama);
			if (bigmama.amount > 0.0)
			{
				this.S.areaunlocked = 1;
				this.OpenHelp(7);
			}
		}
		// The launchpad tab is never hidden; it is only enabled once areaunlocked is above 0.
		if (this.S.areaunlocked > 0)
		{
			this.uppercon.TurnOnB("arealp");
		}
		else
		{
			this.uppercon.TurnOffB("arealp");
		}
		if (this.S.areaunlocked == 1 && !this.tutorialcon.isvisible)
		{
			res mplant = this.S.gameres.Find((res x) => x.mytype == allres.mplant);
			res probe = this.S.gameres.Find((res x) => x.mytype == allres.probe);
			if (mplant.amount > 0.0 && probe.amount > 0.0)
			{
				this.S.areaunlocked = 2;
				this.OpenHelp(8);
			}
		}
		// A tab becomes visible but disabled one step before its area unlocks. Example: at
		// areaunlocked 1 the moon base tab shows disabled and the lab tabs stay hidden; at 2 the
		// moon base works and the labs show disabled.
		if (this.S.areaunlocked > 1)
		{
			this.uppercon.TurnOnB("areamb");
			this.uppercon.ShowB("areamb");
		}
		else
		{
			this.uppercon.TurnOffB("areamb");
			if (this.S.areaunlocked < 1)
			{
				this.uppercon.HideB("areamb");
			}
			else
			{
				this.uppercon.ShowB("areamb");
			}
		}
		if (this.S.areaunlocked == 2 && !this.tutorialcon.isvisible)
		{
			res advstation = this.S.gameres.Find((res x) => x.mytype == allres.advstation);
			if (advstation.amount > 0.0)
			{
				this.S.areaunlocked = 3;
				this.OpenHelp(9);
			}
		}
		if (this.S.areaunlocked > 2)
		{
			this.uppercon.TurnOnB("areael");
			this.uppercon.ShowB("areael");
			this.uppercon.TurnOnB("areasl");
			this.uppercon.ShowB("areasl");
		}
		else
		{
			this.uppercon.TurnOffB("areael");
			this.uppercon.TurnOffB("areasl");
			if (this.S.areaunlocked < 2)
			{
				this.uppercon.HideB("areael");
				this.uppercon.HideB("areasl");
			}
			else
			{
				this.uppercon.ShowB("areael");
				this.uppercon.ShowB("areasl");
			}
		}
		if (this.S.areaunlocked == 3 && !this.tutorialcon.isvisible)
		{
			res negotiator = this.S.gameres.Find((res x) => x.mytype == allres.negotiator);
			res borad = this.S.gameres.Find((res x) => x.mytype == allres.borad);
			res basa = this.S.gameres.Find((res x) => x.mytype == allres.basa);
			res deeplens = this.S.gameres.Find((res x) => x.mytype == allres.deeplens);
			if (negotiator.amount > 0.0 && borad.amount > 0.0 && basa.amount > 0.0 && deeplens.amount > 0.0)
			{
				this.S.areaunlocked = 4;
				this.OpenHelp(11);
			}
		}
		if (this.S.areaunlocked > 3)
		{
			this.uppercon.TurnOnB("areae");
			this.uppercon.ShowB("areae");
		}
		else
		{
			this.uppercon.TurnOffB("areae");
			if (this.S.areaunlocked < 3)
			{
				this.uppercon.HideB("areae");
			}
			else
			{
				this.uppercon.ShowB("areae");
			}
		}
	}
	/// <summary>
	/// Hides the scroll label, its icon and both arrows.
	/// </summary>
	private void HideScroll()
	{
		this.scrollcon.HideM("scrollt");
		this.scrollcon.HideM("scrollto");
		this.scrollcon.HideM("scrollicon");
		this.scrollcon.HideB("scrolldown");
		this.scrollcon.HideB("scrollup");
	}
	private void ShowScroll()
	{
		this.scrollcon.ShowM("scrollt", null, null);
		this.scrollcon.ShowM("scrollto", null, null);
		this.scrollcon.ShowM("scrollicon", null, null);
		this.scrollcon.ShowB("scrolldown");
		this.scrollcon.ShowB("scrollup");
	}
	private void HideBuyMore()
	{
		this.scrollcon.HideB("buy1");
		this.scrollcon.HideB("buy10");
		this.scrollcon.HideB("buy50");
		this.scrollcon.HideM("buytitle");
		this.scrollcon.HideM("buytitleo");
	}
	/// <summary>
	/// Reselects the button matching buyamount, because SwitchMenu clears the bottom bar's
	/// selection with ClearButtonSel before calling this.
	/// </summary>
	private void ShowBuyMore()
	{
		this.scrollcon.ShowB("buy1");
		this.scrollcon.ShowB("buy10");
		this.scrollcon.ShowB("buy50");
		this.scrollcon.ShowM("buytitle", null, null);
		this.scrollcon.ShowM("buytitleo", null, null);
		if (this.buyamount == 1)
		{
			this.scrollcon.SelectBut("buy1", true);
		}
		if (this.buyamount == 5)
		{
			this.scrollcon.SelectBut("buy10", true);
		}
		if (this.buyamount == 15)
		{
			this.scrollcon.SelectBut("buy50", true);
		}
	}
	/// <summary>
	/// Highlights the tab for curarea and unhighlights the credits tab. Other area tabs keep their
	/// state.
	/// </summary>
	private void SelectUpper()
	{
		switch (this.curarea)
		{
		case allplaces.workshop:
			this.uppercon.SelectBut("areaws", true);
			break;
		case allplaces.launchpad:
			this.uppercon.SelectBut("arealp", true);
			break;
		case allplaces.moonbase:
			this.uppercon.SelectBut("areamb", true);
			break;
		case allplaces.earthlab:
			this.uppercon.SelectBut("areael", true);
			break;
		case allplaces.spacelab:
			this.uppercon.SelectBut("areasl", true);
			break;
		case allplaces.empire:
			this.uppercon.SelectBut("areae", true);
			break;
		}
		this.uppercon.SelectBut("areac", false);
	}
	public void playsound(int id)
	{
	}
	public void Addreward(reward tar)
	{
		if (!this.tutorialon)
		{
			return;
		}
		// A reqcount below -100 opens help 20.
		if (tar.reqcount < -100.0)
		{
			this.OpenHelp(20);
		}
		// The Rewards button shows from the first earned reward on, and the flag is saved.
		this.scrollcon.ShowB("rewards");
		this.S.rewardsshow = true;
		// An open rewards screen is rebuilt so the new reward appears as earned.
		if (this.rewardcon.isvisible)
		{
			this.SwitchMenu(2);
		}
		this.rewardtopop.Add(tar);
		// A coroutine runs synchronously up to its first yield, so rewardpopupstarted is already
		// true when StartCoroutine returns. A second reward in the same frame therefore only joins
		// the queue.
		if (!this.rewardpopupstarted)
		{
			base.StartCoroutine("RewardPopup");
		}
	}
	private IEnumerator RewardPopup()
	{
		if (this.rewardpopupstarted)
		{
			yield break;
		}
		// Help 2 explains rewards the first time. The popup then waits until no help is visible.
		this.OpenHelp(2);
		this.rewardpopupstarted = true;
		while (this.tutorialcon.isvisible)
		{
			yield return new WaitForEndOfFrame();
		}
		this.infocon = new FCon(true);
		this.infocon.AddMove("rewardbut", 0f, 0f, "bg", 0.7f, 1f, 0f, 0f);
		this.infocon.AddMove("Reward Earned!", "fonto", Color.green, 0, 60, "titleo", 0.65f, FLabelAlignment.Center);
		this.infocon.AddMove("Reward Earned!", "font", Color.green, 0, 60, "title", 0.65f, FLabelAlignment.Center);
		this.infocon.AddMove(this.rewardtopop[0].name, "fonto", Color.white, 0, 0, "name", 0.5f, FLabelAlignment.Center);
		this.infocon.AddMove(this.rewardtopop[0].name, "font", Color.white, 0, 0, "nameo", 0.5f, FLabelAlignment.Center);
		this.infocon.AddMove(this.rewardtopop[0].GetText, "fonto", Color.white, 0, -60, "text", 0.5f, FLabelAlignment.Center);
		this.infocon.AddMove(this.rewardtopop[0].GetText, "font", Color.white, 0, -60, "texto", 0.5f, FLabelAlignment.Center);
		// Each reward shows for 2 seconds, with a 0.5-second blank gap before the next, so three
		// queued rewards take about 7 seconds. Rewards added meanwhile join the queue and are
		// shown in the same run.
		while (this.rewardtopop.Count > 0)
		{
			yield return new WaitForSeconds(2f);
			this.rewardtopop.RemoveAt(0);
			if (this.rewardtopop.Count == 0)
			{
				break;
			}
			this.infocon.HideAll();
			yield return new WaitForSeconds(0.5f);
			this.infocon.SetMoveText("name", this.rewardtopop[0].name, false);
			this.infocon.SetMoveText("nameo", this.rewardtopop[0].name, false);
			this.infocon.SetMoveText("text", this.rewardtopop[0].GetText, false);
			this.infocon.SetMoveText("texto", this.rewardtopop[0].GetText, false);
			this.infocon.ShowAll();
		}
		// Clears and hides the box, so the next Addreward starts a new run.
		this.infocon.ClearAll();
		this.infocon.HideAll();
		this.rewardpopupstarted = false;
	}
	private void openreset()
	{
		// The header shows the current credits, and each area row shows its GetRest value.
		res credits = this.S.gameres.Find((res x) => x.mytype == allres.credits);
		this.creditcon.SetMoveText("count", values.pn(credits.amount), false);
		this.creditcon.SetMoveText("counto", values.pn(credits.amount), false);
		double rest = this.GetRest(allplaces.workshop);
		this.creditcon.SetMoveText("wstext", "Sell Off and gain: " + values.pn(rest) + " credits", false);
		this.creditcon.SetMoveText("wstexto", "Sell Off and gain: " + values.pn(rest) + " credits", false);
		// Buttons are disabled below 1 credit. Since GetRest turns anything under 5 into 0, an
		// area must be worth at least 5 to be sold.
		if (rest < 1.0)
		{
			this.creditcon.TurnOffB("ws");
		}
		else
		{
			this.creditcon.TurnOnB("ws");
		}
		// Rows for areas not yet unlocked are hidden. The earth lab and space lab rows both appear
		// at areaunlocked 3.
		if (this.S.areaunlocked > 0)
		{
			rest = this.GetRest(allplaces.launchpad);
			this.creditcon.ShowB("lp");
			this.creditcon.ShowM("lptext", "Sell Off and gain: " + values.pn(rest) + " credits", null);
			this.creditcon.ShowM("lptexto", "Sell Off and gain: " + values.pn(rest) + " credits", null);
			if (rest < 1.0)
			{
				this.creditcon.TurnOffB("lp");
			}
			else
			{
				this.creditcon.TurnOnB("lp");
			}
		}
		else
		{
			this.creditcon.HideB("lp");
			this.creditcon.HideM("lptext");
			this.creditcon.HideM("lptexto");
		}
		if (this.S.areaunlocked > 1)
		{
			rest = this.GetRest(allplaces.moonbase);
			this.creditcon.ShowB("mb");
			this.creditcon.ShowM("mbtext", "Sell Off and gain: " + values.pn(rest) + " credits", null);
			this.creditcon.ShowM("mbtexto", "Sell Off and gain: " + values.pn(rest) + " credits", null);
			if (rest < 1.0)
			{
				this.creditcon.TurnOffB("mb");
			}
			else
			{
				this.creditcon.TurnOnB("mb");
			}
		}
		else
		{
			this.creditcon.HideB("mb");
			this.creditcon.HideM("mbtext");
			this.creditcon.HideM("mbtexto");
		}
		if (this.S.areaunlocked > 2)
		{
			rest = this.GetRest(allplaces.earthlab);
			this.creditcon.ShowB("el");
			this.creditcon.ShowM("eltext", "Sell Off and gain: " + values.pn(rest) + " credits", null);
			this.creditcon.ShowM("eltexto", "Sell Off and gain: " + values.pn(rest) + " credits", null);
			if (rest < 1.0)
			{
				this.creditcon.TurnOffB("el");
			}
			else
			{
				this.creditcon.TurnOnB("el");
			}
		}
		else
		{
			this.creditcon.HideB("el");
			this.creditcon.HideM("eltext");
			this.creditcon.HideM("eltexto");
		}
		if (this.S.areaunlocked > 2)
		{
			rest = this.GetRest(allplaces.spacelab);
			this.creditcon.ShowB("sl");
			this.creditcon.ShowM("sltext", "Sell Off and gain: " + values.pn(rest) + " credits", null);
			this.creditcon.ShowM("sltexto", "Sell Off and gain: " + values.pn(rest) + " credits", null);
			if (rest < 1.0)
			{
				this.creditcon.TurnOffB("sl");
			}
			else
			{
				this.creditcon.TurnOnB("sl");
			}
		}
		else
		{
			this.creditcon.HideB("sl");
			this.creditcon.HideM("sltext");
			this.creditcon.HideM("sltexto");
		}
		if (this.S.areaunlocked > 3)
		{
			rest = this.GetRest(allplaces.empire);
			this.creditcon.ShowB("emp");
			this.creditcon.ShowM("emptext", "Sell Off and gain: " + values.pn(rest) + " credits", null);
			this.creditcon.ShowM("emptexto", "Sell Off and gain: " + values.pn(rest) + " credits", null);
			if (rest < 1.0)
			{
				this.creditcon.TurnOffB("emp");
			}
			else
			{
				this.creditcon.TurnOnB("emp");
			}
		}
		else
		{
			this.creditcon.HideB("emp");
			this.creditcon.HideM("emptext");
			this.creditcon.HideM("emptexto");
		}
		// Switches to layer 5 and hides every other content screen.
		this.menulayer = 5;
		this.acreditcon.HideAll();
		this.workshopcon.HideAll();
		this.rewardcon.HideAll();
		this.upgradecon.HideAll();
		this.systemcon.HideAll();
		this.creditcon.ShowAll();
	}
	public double GetRest(allplaces tar)
	{
		// Sums totalearned over the resource-type items located in the area. Providers do not
		// count toward the sale value.
		double total = 0.0;
		List<res> resources = this.S.gameres.FindAll((res x) => x.location == tar && x.myrestype == restype.resource);
		for (int i = 0; i < resources.Count; i++)
		{
			total += resources[i].totalearned;
		}
		List<reward> bonuses = this.S.allreward.FindAll((reward x) => x.rewardtype_ == rewardtype.soldoffbonus && x.isearned);
		// The payout grows with the square root of everything the area earned. Worked example:
		// 1,500,000 earned gives 200 × √1 = 200 credits, and 375,000 earned gives 200 × √0.25 =
		// 100.
		double payout = 200.0 * Math.Sqrt(total / 1500000.0);
		// Each earned sell-off bonus reward multiplies the payout once more, so the bonuses
		// compound rather than add. With two such rewards and a selloffbonus of 0.1, the payout
		// is scaled by 1.1 × 1.1 = 1.21.
		for (int j = 0; j < bonuses.Count; j++)
		{
			payout *= 1.0 + values.selloffbonus;
		}
		// Results under 5 are forced to 0. Callers disable the sell button when this returns
		// under 1, so any area in that range cannot be sold.
		if (payout < 5.0)
		{
			payout = 0.0;
		}
		return Math.Round(payout, 0);
	}
	public void SellArea(allplaces tar)
	{
		// Adds the sale value to credits, then resets every item in the area, providers and
		// resources alike: amount, lifetime total, last tick gain and bonus state. It then runs
		// UpdateBonus, Tick(0) and BoughtMe on each item.
		double rest = this.GetRest(tar);
		res credits = this.S.gameres.Find((res x) => x.mytype == allres.credits);
		credits.amount += rest;
		List<res> resources = this.S.gameres.FindAll((res x) => x.location == tar);
		foreach (res current in resources)
		{
			current.amount = 0.0;
			current.totalearned = 0.0;
			current.lasttickadded = 0.0;
			current.lastbonusfound = 0;
			current.bonustier = 0;
			current.UpdateBonus();
			current.Tick(0.0);
			current.BoughtMe();
		}
		this.UpdateResourceCount(false);
		// Upgrades for this area that are tied to a specific resource drop to level 0. Upgrades
		// whose affectsresource is unassigned keep their level.
		List<upgrade> upgrades = this.S.allupgrades.FindAll((upgrade x) => x.affectsarea == tar && x.affectsresource != allres.unassigned);
		foreach (upgrade current in upgrades)
		{
			current.curlevel = 0;
			current.BoughtMe();
		}
		// Selling the workshop leaves one coil after the reset.
		if (tar == allplaces.workshop)
		{
			res coil = this.S.gameres.Find((res x) => x.mytype == allres.coil);
			coil.amount += 1.0;
		}
		this.UpdateResourceCount(false);
		this.openreset();
		this.popupcon.ToFront();
		this.popupcon.AddPop("+" + values.pn(rest), "fonto", Color.white, 90, 160, 90, 0.7f, false, false, false, 0.5f, FLabelAlignment.Left);
		this.popupcon.AddPop("+" + values.pn(rest), "font", Color.white, 90, 160, 90, 0.7f, false, false, false, 0.5f, FLabelAlignment.Left);
		this.popupcon.AddPopImg("credit", Color.white, 45, 160, 90, 0.2f, false, false, 0.5f);
		this.S.areassold++;
		// ctoacd counts down credits to the next advanced credit. Each credit from the sale lowers
		// it by 1; when it goes below 0, one advanced credit is earned and it resets to advbase ×
		// advscale^advearned. Example: with ctoacd at 3, a sale of 10 takes it to -1 on the fourth
		// credit, earns one, and the other six count down from the new threshold. The loop runs
		// once per credit.
		int earned = 0;
		double remaining = rest;
		while (remaining > 0.0)
		{
			remaining -= 1.0;
			this.S.ctoacd -= 1.0;
			if (this.S.ctoacd < 0.0)
			{
				earned++;
				this.S.advearned++;
				this.S.ctoacd = values.advbase * Math.Pow(values.advscale, this.S.advearned);
			}
		}
		// Any advanced credit earned here also unlocks the advanced credits screen and its tab.
		if (earned > 0)
		{
			res acredits = this.S.gameres.Find((res x) => x.mytype == allres.acredits);
			acredits.isshown = true;
			acredits.amount += earned;
			this.popupcon.AddPop("+" + earned, "fonto", this.lessgreen, 385, 160, 90, 0.7f, false, false, false, 0.5f, FLabelAlignment.Left);
			this.popupcon.AddPop("+" + earned, "font", this.lessgreen, 385, 160, 90, 0.7f, false, false, false, 0.5f, FLabelAlignment.Left);
			this.popupcon.AddPopImg("acredit", Color.white, 345, 160, 90, 0.2f, false, false, 0.5f);
			this.S.acreditsunlocked = true;
			this.uppercon.TurnOnB("areaac");
		}
	}
	private void LeaveCredits()
	{
		// Returns to the stored layer and its area tab. The caller redraws the screen for that
		// layer.
		this.creditcon.HideAll();
		this.menulayer = this.menubeforereset;
		this.SelectUpper();
		this.menubeforereset = -1;
	}
	private void openadv()
	{
		// Also serves as a refresh. SwitchMenu(6) hides the other screens, the header shows the
		// balance, and each skip is enabled when the balance covers its cost.
		this.SwitchMenu(6);
		this.uppercon.SelectBut("areaws", false);
		this.uppercon.SelectBut("arealp", false);
		this.uppercon.SelectBut("areamb", false);
		this.uppercon.SelectBut("areael", false);
		this.uppercon.SelectBut("areasl", false);
		this.uppercon.SelectBut("areae", false);
		res acredits = this.S.gameres.Find((res x) => x.mytype == allres.acredits);
		this.acreditcon.SetMoveText("count", values.pn(acredits.amount), false);
		this.acreditcon.SetMoveText("counto", values.pn(acredits.amount), false);
		for (int i = 0; i < 4; i++)
		{
			if (acredits.amount >= this.advcosts[i])
			{
				this.acreditcon.TurnOnB("buy" + i);
			}
			else
			{
				this.acreditcon.TurnOffB("buy" + i);
			}
		}
		this.acreditcon.ShowAll();
	}
	/// <summary>
	/// Spends the cost, clamping to 0, and advances every resource by advskip[id] hours of its
	/// last per-second gain in one step. The button is enabled only when the balance covers the
	/// cost.
	/// </summary>
	private void useadv(int id)
	{
		res acredits = this.S.gameres.Find((res x) => x.mytype == allres.acredits);
		acredits.amount -= this.advcosts[id];
		if (acredits.amount < 0.0)
		{
			acredits.amount = 0.0;
		}
		// Example: id 2 costs 22 credits and skips 4 hours, 14400 seconds. Only resource-type
		// items advance; providers keep their amounts.
		double totalSeconds = this.advskip[id] * 3600;
		foreach (res current in this.S.gameres)
		{
			if (current.myrestype == restype.resource)
			{
				current.LongTick(totalSeconds);
			}
		}
		// Counters recompute through UpdateCount, the open list redraws, and openadv updates the
		// balance and buttons.
		this.UpdateResourceCount(true);
		if (this.menulayer == 0)
		{
			this.UpdateBuyMenu();
		}
		if (this.menulayer == 1)
		{
			this.UpdateUpgradeMenu(false);
		}
		this.openadv();
	}
	private void OpenDelete()
	{
		// Sets timeScale to 0, which pauses the tick, the autosave and the help guard. It then
		// replaces tutorialcon with the confirmation dialog that Update's harddelete branch reads.
		this.mstate = menustate.harddelete;
		Time.timeScale = 0f;
		this.tutorialcon.ClearAll();
		this.tutorialcon = new FCon(true);
		this.tutorialcon.AddMove("rewardbut", 0f, 0f, "bg", 0.8f, 1f, 0f, 0f);
		this.tutorialcon.AddMove("Delete", "fonto", Color.green, 0, 70, "x", 0.6f, FLabelAlignment.Center);
		this.tutorialcon.AddMove("Delete", "font", Color.green, 0, 70, "xo", 0.6f, FLabelAlignment.Center);
		this.tutorialcon.AddMove("This will delete your save data. Are you sure?", "fonto", Color.white, 0, 30, "x", 0.55f, FLabelAlignment.Center);
		this.tutorialcon.AddMove("This will delete your save data. Are you sure?", "font", Color.white, 0, 30, "x", 0.55f, FLabelAlignment.Center);
		this.tutorialcon.AddBut("recbut", -250, -55, 0, "okay", true, 0.5f, -1, -1);
		this.tutorialcon.AddButText(false, "Delete", "font", Color.red, FLabelAlignment.Center, 0, 0, -1f);
		this.tutorialcon.AddBut("recbut", 250, -55, 0, "back", true, 0.5f, -1, -1);
		this.tutorialcon.AddButText(false, "Cancel", "font", this.somegreen, FLabelAlignment.Center, 0, 0, -1f);
	}
	private void MusicSet()
	{
		// The button label and the AudioSource both follow S.musicon.
		if (this.S.musicon)
		{
			this.systemcon.SetButtonText("music", "Music: On");
			this.music.Play();
			return;
		}
		this.systemcon.SetButtonText("music", "Music: Off");
		this.music.Stop();
	}
	public void OpenHelp(int id)
	{
		// Each id shows at most once per save, because helpdisplayed is saved. A request made
		// while another help is visible is dropped, not queued.
		if (!this.tutorialon)
		{
			return;
		}
		if (this.S.helpdisplayed.Contains(id))
		{
			return;
		}
		if (this.tutorialcon.isvisible)
		{
			return;
		}
		// The id is recorded when its panel is built, so a reload after closing it does not show
		// it again.
		this.S.helpdisplayed.Add(id);
		if (this.tutorialcon != null)
		{
			this.tutorialcon.ClearAll();
		}
		this.tutorialcon = new FCon(true);
		this.tutorialcon.AddMove("rewardbut", 0f, 0f, "bg", 1.1f, 1f, 0f, 0f);
		this.tutorialcon.AddMove("H.E.L.pE.R", "fonto", Color.green, -575, 120, "x", 0.55f, FLabelAlignment.Left);
		this.tutorialcon.AddMove("H.E.L.pE.R", "font", Color.green, -575, 120, "x", 0.55f, FLabelAlignment.Left);
		this.tutorialcon.AddMove("line0", "fonto", Color.white, -570, 80, "line0o", 0.5f, FLabelAlignment.Left);
		this.tutorialcon.AddMove("line0", "font", Color.white, -570, 80, "line0", 0.5f, FLabelAlignment.Left);
		this.tutorialcon.AddMove("line1", "fonto", Color.white, -570, 35, "line1o", 0.5f, FLabelAlignment.Left);
		this.tutorialcon.AddMove("line1", "font", Color.white, -570, 35, "line1", 0.5f, FLabelAlignment.Left);
		this.tutorialcon.AddMove("line2", "fonto", Color.white, -570, -10, "line2o", 0.5f, FLabelAlignment.Left);
		this.tutorialcon.AddMove("line2", "font", Color.white, -570, -10, "line2", 0.5f, FLabelAlignment.Left);
		this.tutorialcon.AddMove("line3", "fonto", Color.white, -570, -55, "line3o", 0.5f, FLabelAlignment.Left);
		this.tutorialcon.AddMove("line3", "font", Color.white, -570, -55, "line3", 0.5f, FLabelAlignment.Left);
		this.tutorialcon.AddMove("line4", "fonto", Color.white, -570, -100, "line4o", 0.5f, FLabelAlignment.Left);
		this.tutorialcon.AddMove("line4", "font", Color.white, -570, -100, "line4", 0.5f, FLabelAlignment.Left);
		if (!Application.isMobilePlatform)
		{
			this.tutorialcon.AddMove("clickwarning", 0f, -160f, "xx", 0.6f, 1f, 0f, 0f);
		}
		else
		{
			this.tutorialcon.AddMove("tapwarning", 0f, -160f, "xx", 0.6f, 1f, 0f, 0f);
		}
		this.tutorialcon.AddMove("mascot", 450f, 0f, "port", 1f, 1f, 300f, 300f);
		string text = string.Empty;
		// An id with no case leaves the text empty, which gives five blank lines.
		switch (id)
		{
		case 0:
			text = "Greetings, commander. I have been sent here by the Galactic Empire to help you with your mission: expanding the Empire's reach. In the future you will have access to amazing technology, but for now, you'll have to survive with this handful of Simple Rivets.";
			break;
		case 1:
			text = "Your tools can be upgraded by engaging the 'Upgrades' button near the bottom right corner of your screen. The fate of your mission depends on your ability to engage the 'Upgrades' button.";
			break;
		case 2:
			text = "When you perform an outstanding feat, the Galactic Empire will reward you. These rewards increase your productivity. You can find out more by engaging the 'Rewards' button near the bottom right corner of your screen.";
			break;
		case 3:
			text = "You have unlocked an additional area. It is critical that use make us of these areas and the technology they supply. You can access them by engaging the various buttons located along the top of your screen.";
			break;
		case 4:
			if (!Application.isMobilePlatform)
			{
				text = "This area has several technologies you can access. In order to view them, you must scroll down, either by interacting with your mouse's scroll wheel or by engaging the 'Scroll' buttons near the bottom of your screen.";
			}
			else
			{
				text = "This area has several technologies you can access. In order to view them, you must scroll down, either by swiping at your screen or by engaging the 'Scroll' buttons near the bottom of your screen.";
			}
			break;
		case 5:
			text = "You can now access the 'Credits' menu. Doing so will allow you to sell your tools to the Galactic Empire for credits. These credits allow you to buy very potent upgrades.";
			break;
		case 6:
			text = "You unlocked the A. Credits menu! This is where you can spend Advanced Credits and access time-warping technology. Under normal circumstances you would earn Advanced Credits as a bonus for selling areas, but the Galactic Empire has given you a free sample.";
			break;
		case 7:
			text = "You have gained access to the Launchpad! This new area will give you access to even more powerful technology. You can view its tools by engaging the 'Launchpad' button on the top of the screen.";
			break;
		case 8:
			text = "You can now access the Moon Base. I hope you are as excited about this new technology as I am.";
			break;
		case 9:
			text = "The Earth and Space Laboratories are now open to your use. Navigating these intertwined areas will be difficult, but I believe in you.";
			break;
		case 10:
			text = "These Rivets can be used to buy simple tools. Those simple tools will then produce resources which you can use to purchase more advanced tools. ";
			break;
		case 11:
			text = "You can now begin building an Empire. This will be your greatest challenge yet, but I am confidence you will succeed.";
			break;
		case 12:
			text = "Did you know that your tools will continue to produce resources even while your terminal is offline? Technology is remarkable!";
			break;
		case 13:
			text = "To reward you for your loyalty, once every " + values.advbonushour + " hours the Galactic Empire will grant you an Advanced Credit. This gift will be received even if your terminal is offline.";
			break;
		case 15:
			text = "You have earned a production bonus! Similar to how adding more chefs to a kitchen will allow them to cook faster, purchasing additional tools increases production speed. These bonuses occur every 5 tools.";
			break;
		case 20:
		{
			// datestarted must parse with DateTime.Parse. The day count is printed through
			// values.pn.
			TimeSpan timeSpan = DateTime.UtcNow.Subtract(DateTime.Parse(this.S.datestarted));
			text = "Due to the enormous size of your fleet, the Galactic Empire has officially recognized you as your own Empire. I have been dreaming of this day ever I met you exactly " + values.pn(timeSpan.TotalDays) + " days ago! I am very proud of you.";
			break;
		}
		}
		// The text wraps at 55 characters and only the first five lines fit. Both fonts get each
		// line, and unused lines are blanked.
		List<string> lines = miscfunctions.WordWrap(text, 55);
		for (int i = 0; i < 5; i++)
		{
			if (i < lines.Count)
			{
				this.tutorialcon.SetMoveText("line" + i, lines[i], false);
				this.tutorialcon.SetMoveText("line" + i + "o", lines[i], false);
			}
			else
			{
				this.tutorialcon.SetMoveText("line" + i, string.Empty, false);
				this.tutorialcon.SetMoveText("line" + i + "o", string.Empty, false);
			}
		}
		this.tutorialcon.ShowAll();
		// Closing is blocked again; HelpClose re-enables it after half a second of scaled time.
		this.helpcanbeclosed = false;
		base.StartCoroutine("HelpClose");
	}
	private IEnumerator HelpClose()
	{
		yield return new WaitForSeconds(0.5f);
		this.helpcanbeclosed = true;
	}
	private void mobilequit()
	{
		// Pauses time and builds the quit dialog in tutorialcon. Update's mobilequit branch reads
		// its buttons, and okay saves before quitting.
		this.mstate = menustate.mobilequit;
		Time.timeScale = 0f;
		this.tutorialcon.ClearAll();
		this.tutorialcon = new FCon(true);
		this.tutorialcon.AddMove("rewardbut", 0f, 0f, "bg", 0.8f, 1f, 0f, 0f);
		this.tutorialcon.AddMove("Quit", "fonto", Color.green, 0, 70, "x", 0.6f, FLabelAlignment.Center);
		this.tutorialcon.AddMove("Quit", "font", Color.green, 0, 70, "xo", 0.6f, FLabelAlignment.Center);
		this.tutorialcon.AddMove("Quit the game? Your progress will be saved.", "fonto", Color.white, 0, 30, "x", 0.55f, FLabelAlignment.Center);
		this.tutorialcon.AddMove("Quit the game? Your progress will be saved.", "font", Color.white, 0, 30, "x", 0.55f, FLabelAlignment.Center);
		this.tutorialcon.AddBut("recbut", -250, -55, 0, "okay", true, 0.5f, -1, -1);
		this.tutorialcon.AddButText(false, "Quit", "font", Color.red, FLabelAlignment.Center, 0, 0, -1f);
		this.tutorialcon.AddBut("recbut", 250, -55, 0, "back", true, 0.5f, -1, -1);
		this.tutorialcon.AddButText(false, "Cancel", "font", this.somegreen, FLabelAlignment.Center, 0, 0, -1f);
		this.tutorialcon.ShowAll();
	}
	public void AddSuccess()
	{
		// Called from the ad listener when an incentivized ad completes. It adds 20 advanced
		// credits and opens or refreshes the advanced screen through openadv.
		res acredits = this.S.gameres.Find((res x) => x.mytype == allres.acredits);
		acredits.amount += 20.0;
		this.openadv();
		this.popupcon.AddPop("+20", "fonto", this.lessgreen, 25, 200, 120, 0.7f, false, false, false, 0.4f, FLabelAlignment.Left);
		this.popupcon.AddPop("+20", "font", this.lessgreen, 25, 200, 120, 0.7f, false, false, false, 0.4f, FLabelAlignment.Left);
		this.popupcon.AddPopImg("acredit", Color.white, -20, 200, 120, 0.2f, false, false, 0.4f);
	}
	public void AddFailed()
	{
		// Shown when the ad listener reports a failed ad.
		this.popupcon.AddPop("Ad Failed to load. Try again soon.", "fonto", this.lessyellow, 25, 0, 90, 0.7f, false, false, false, 0.5f, FLabelAlignment.Left);
		this.popupcon.AddPop("Ad Failed to load. Try again soon.", "font", this.lessyellow, 25, 0, 90, 0.7f, false, false, false, 0.5f, FLabelAlignment.Left);
	}
	/// <summary>
	/// Unity passes true when the window gains focus and false when it loses it; losing it is
	/// when the time is stamped.
	/// </summary>
	private void OnApplicationFocus(bool hasfocus)
	{
		// Focus events before the first load are ignored.
		if (!this.canbepaused)
		{
			return;
		}
		if (!hasfocus)
		{
			this.pausetime = DateTime.UtcNow;
			this.pausetimeisfresh = true;
			this.resadded = false;
			return;
		}
		// Only the first focus gain after a loss acts, and only if resadded has not been set in
		// between.
		if (!this.pausetimeisfresh || this.resadded)
		{
			return;
		}
		this.pausetimeisfresh = false;
		TimeSpan timeSpan = DateTime.UtcNow.Subtract(this.pausetime);
		// Gaps under 3 seconds are ignored. The one-second MainGame loop already covers them, and
		// short alt-tabs would otherwise double-count. A desktop player adds nothing either: it
		// runs on in the background, so the loop made the time away already.
		if (timeSpan.TotalSeconds < 3.0 || (Application.runInBackground && !Application.isMobilePlatform && Application.platform != RuntimePlatform.WebGLPlayer))
		{
			return;
		}
		foreach (res current in this.S.gameres)
		{
			if (current.myrestype == restype.resource)
			{
				// Resources advance by their last per-second gain for the full time away in one
				// step. Tick(lasttickadded) then pushes one more second through the normal path.
				current.LongTick(timeSpan.TotalSeconds);
				current.Tick(current.lasttickadded);
			}
		}
		// Counters and the open list are redrawn after the catch-up.
		this.UpdateResourceCount(false);
		if (this.menulayer == 0)
		{
			this.UpdateBuyMenu();
		}
		if (this.menulayer == 1)
		{
			this.UpdateUpgradeMenu(false);
		}
		if (this.S.acreditsunlocked)
		{
			// Spends one countdown second per elapsed second and, as the load path does, grants a
			// credit each time the countdown runs out.
			for (double seconds = timeSpan.TotalSeconds; seconds > 0.0; seconds -= 1.0)
			{
				if (this.S.advcountdown < 1)
				{
					this.S.advcountdown = values.advbonushour * 3600;
					this.S.gameres.Find((res x) => x.mytype == allres.acredits).amount += 1.0;
				}
				this.S.advcountdown--;
			}
		}
	}
	public string SaveString()
	{
		// Builds space-separated key^value entries after the marker "spsave", which LoadText
		// requires. Values must contain no spaces, so spaces in names and dates become
		// underscores.
		string text = "spsave";
		text = text + " savever^" + this.S.savever;
		text = text + " acreditsunlocked^" + this.S.acreditsunlocked;
		text = text + " advancedbuff^" + this.S.advancedbuff;
		text = text + " allresowned^" + this.S.allresowned;
		text = text + " areassold^" + this.S.areassold;
		text = text + " areaunlocked^" + this.S.areaunlocked;
		text = text + " creditsunlocked^" + this.S.creditsunlocked;
		text = text + " ctoacd^" + this.S.ctoacd;
		text = text + " advearned^" + this.S.advearned;
		text = text + " datestarted^" + this.S.datestarted.Replace(" ", "_");
		text = text + " lastsavedate^" + this.S.lastsavedate.Replace(" ", "_");
		text = text + " musicon^" + this.S.musicon;
		text = text + " rewardsshow^" + this.S.rewardsshow;
		text = text + " scrollwarning^" + this.S.scrollwarning;
		text = text + " upgradeunlocked^" + this.S.upgradeunlocked;
		text = text + " offlinewarning^" + this.S.offlinewarning;
		text = text + " firstadvbonus^" + this.S.firstadvbonus;
		text = text + " advcountdown^" + this.S.advcountdown;
		// Help ids are joined with "!": ids 0, 10 and 4 give help^!0!10!4.
		string helps = " help^";
		for (int i = 0; i < this.S.helpdisplayed.Count; i++)
		{
			helps = helps + "!" + this.S.helpdisplayed[i];
		}
		text += helps;
		for (int j = 0; j < this.S.allreward.Count; j++)
		{
			// Rewards and upgrades are keyed by name and resources by their type name. Reward
			// values are True or False; upgrade values are the level.
			text = text + " reward^" + this.S.allreward[j].name.Replace(" ", "_") + "!" + this.S.allreward[j].isearned;
		}
		for (int k = 0; k < this.S.allupgrades.Count; k++)
		{
			text = text + " upgrade^" + this.S.allupgrades[k].name.Replace(" ", "_") + "!" + this.S.allupgrades[k].curlevel;
		}
		for (int l = 0; l < this.S.gameres.Count; l++)
		{
			// Resource fields in order: type, amount, bonusamount, bonustier, lastbonusfound,
			// isshown, totalearned and lasttickadded, followed by a trailing "!". LoadText reads
			// them by position, so this order must stay in step with it.
			text = text + " res^" + this.S.gameres[l].mytype + "!" + this.S.gameres[l].amount + "!" + this.S.gameres[l].bonusamount + "!" + this.S.gameres[l].bonustier + "!" + this.S.gameres[l].lastbonusfound + "!" + this.S.gameres[l].isshown + "!" + this.S.gameres[l].totalearned + "!" + this.S.gameres[l].lasttickadded + "!";
		}
		// Encrypt returns the text as given.
		return Encrypt(text);
	}
	public void LoadText(string text)
	{
		// Short strings are ignored silently. An empty PlayerPrefs value and the one-character
		// string the delete path writes both end here.
		if (text.Length < 15)
		{
			return;
		}
		// If Decrypt throws, the popup shows and the text is still checked as it was.
		try
		{
			text = Decrypt(text);
		}
		catch
		{
			this.popupcon.AddPop("Invalid Data", "fonto", Color.red, 0, -350, 60, 0.55f, false, false, false, 0.3f, FLabelAlignment.Center);
			this.popupcon.AddPop("Invalid Data", "font", Color.red, 0, -350, 60, 0.55f, false, false, false, 0.3f, FLabelAlignment.Center);
		}
		// Text without the marker is rejected with a popup, and nothing changes.
		if (!text.Contains("spsave"))
		{
			this.popupcon.AddPop("Invalid Data", "fonto", Color.red, 0, -350, 60, 0.55f, false, false, false, 0.3f, FLabelAlignment.Center);
			this.popupcon.AddPop("Invalid Data", "font", Color.red, 0, -350, 60, 0.55f, false, false, false, 0.3f, FLabelAlignment.Center);
			return;
		}
		// Split with no separators breaks on any whitespace. That is why the saver
		// turns spaces inside names and dates into underscores, and why values themselves must
		// never contain spaces.
		string[] entries = text.Split();
		bool versionfound = false;
		// The first entry containing "savever" decides. If its number is below minsavever, or no
		// such entry exists, the method returns without a message and without touching state.
		foreach (string entry in entries)
		{
			if (entry.Contains("savever"))
			{
				string spaced = entry.Replace("^", " ");
				string[] versionparts = spaced.Split();
				int version = Convert.ToInt16(versionparts[1]);
				if (version < this.minsavever)
				{
					return;
				}
				versionfound = true;
				break;
			}
		}
		if (!versionfound)
		{
			return;
		}
		// The current state is captured as a save string before any field is overwritten, dated
		// now. A parse failure part-way through can then reload this snapshot and undo a
		// half-applied load, with no time away to add.
		this.S.SaveDate();
		string backup = this.SaveString();
		text = text.Replace("spsave ", string.Empty);
		try
		{
			// Each entry is split at "^" into key and value, and keys with no case, including the
			// marker and savever, are skipped. Any exception stops the parse: a bad number, a name
			// with no match making Find return null, or an Int16 value over 32767.
			foreach (string entry in entries)
			{
				string spaced = entry.Replace("^", " ");
				string[] pair = spaced.Split();
				string key = pair[0];
				switch (key)
				{
				case "acreditsunlocked":
					this.S.acreditsunlocked = Convert.ToBoolean(pair[1]);
					break;
				case "advancedbuff":
					this.S.advancedbuff = Convert.ToDouble(pair[1]);
					break;
				case "allresowned":
					this.S.allresowned = Convert.ToDouble(pair[1]);
					break;
				case "areassold":
					this.S.areassold = Convert.ToInt16(pair[1]);
					break;
				case "areaunlocked":
					this.S.areaunlocked = Convert.ToInt16(pair[1]);
					break;
				case "creditsunlocked":
					this.S.creditsunlocked = Convert.ToBoolean(pair[1]);
					break;
				case "ctoacd":
					this.S.ctoacd = Convert.ToDouble(pair[1]);
					break;
				case "advearned":
					this.S.advearned = Convert.ToInt16(pair[1]);
					break;
				case "datestarted":
					this.S.datestarted = pair[1].Replace("_", " ");
					break;
				// "!0!10" becomes " 0 10"; the empty first piece is skipped, giving ids 0 and 10.
				case "help":
				{
					this.S.helpdisplayed.Clear();
					string idtext = pair[1].Replace("!", " ");
					string[] ids = idtext.Split();
					for (int k = 0; k < ids.Length; k++)
					{
						if (ids[k].Length > 0)
						{
							this.S.helpdisplayed.Add(Convert.ToInt16(ids[k]));
						}
					}
					break;
				}
				case "lastsavedate":
					this.S.lastsavedate = pair[1].Replace("_", " ");
					break;
				case "musicon":
					this.S.musicon = Convert.ToBoolean(pair[1]);
					break;
				case "rewardsshow":
					this.S.rewardsshow = Convert.ToBoolean(pair[1]);
					break;
				case "scrollwarning":
					this.S.scrollwarning = Convert.ToBoolean(pair[1]);
					break;
				case "upgradeunlocked":
					this.S.upgradeunlocked = Convert.ToBoolean(pair[1]);
					break;
				case "offlinewarning":
					this.S.offlinewarning = Convert.ToBoolean(pair[1]);
					break;
				case "firstadvbonus":
					this.S.firstadvbonus = Convert.ToBoolean(pair[1]);
					break;
				case "advcountdown":
					this.S.advcountdown = Convert.ToInt16(pair[1]);
					break;
				case "reward":
				{
					string rewardtext = pair[1].Replace("!", " ");
					string[] rewardparts = rewardtext.Split();
					string rewardtar = rewardparts[0].Replace("_", " ");
					reward reward = this.S.allreward.Find((reward x) => x.name == rewardtar);
					reward.isearned = Convert.ToBoolean(rewardparts[1]);
					break;
				}
				// Resource fields are read by position, matching SaveString. The type is matched
				// through its name string.
				case "res":
				{
					string restext = pair[1].Replace("!", " ");
					string[] resparts = restext.Split();
					res target = this.S.gameres.Find((res xx) => xx.mytype.ToString() == resparts[0]);
					target.amount = Convert.ToDouble(resparts[1]);
					target.bonusamount = Convert.ToDouble(resparts[2]);
					target.bonustier = Convert.ToInt16(resparts[3]);
					target.lastbonusfound = Convert.ToInt16(resparts[4]);
					target.isshown = Convert.ToBoolean(resparts[5]);
					target.totalearned = Convert.ToDouble(resparts[6]);
					target.lasttickadded = Convert.ToDouble(resparts[7]);
					break;
				}
				case "upgrade":
				{
					string upgradetext = pair[1].Replace("!", " ");
					string[] upgradeparts = upgradetext.Split();
					string upgradetar = upgradeparts[0].Replace("_", " ");
					upgrade upgrade = this.S.allupgrades.Find((upgrade x) => x.name == upgradetar);
					upgrade.curlevel = Convert.ToInt16(upgradeparts[1]);
					break;
				}
				}
			}
		}
		catch
		{
			this.popupcon.AddPop("Invalid Data", "fonto", Color.red, 0, -350, 60, 0.55f, false, false, false, 0.3f, FLabelAlignment.Center);
			this.popupcon.AddPop("Invalid Data", "font", Color.red, 0, -350, 60, 0.55f, false, false, false, 0.3f, FLabelAlignment.Center);
			// The reload of the snapshot does the ticks and the time away itself.
			this.LoadText(backup);
			return;
		}
		// One tick runs with the loaded amounts before the offline catch-up.
		this.Tick();
		try
		{
			// Time away is measured in UTC from lastsavedate. Resources jump by LongTick and then
			// take one normal tick, the same way OnApplicationFocus does it.
			TimeSpan timeSpan = DateTime.UtcNow.Subtract(DateTime.Parse(this.S.lastsavedate));
			foreach (res current in this.S.gameres)
			{
				if (current.myrestype == restype.resource)
				{
					current.LongTick(timeSpan.TotalSeconds);
					current.Tick(current.lasttickadded);
				}
			}
			if (this.S.acreditsunlocked)
			{
				// Replays the countdown one step per elapsed second. Each time it is below 1, one
				// credit is granted and the countdown restarts at advbonushour hours. Example:
				// with the countdown at 100 and 250 seconds away, it reaches 0 after 100 steps,
				// and the 101st step grants one credit and restarts it.
				double secondsleft = timeSpan.TotalSeconds;
				int granted = 0;
				while (secondsleft > 0.0)
				{
					if (this.S.advcountdown < 1)
					{
						granted++;
						this.S.advcountdown = values.advbonushour * 3600;
					}
					this.S.advcountdown--;
					secondsleft -= 1.0;
				}
				if (granted > 0)
				{
					this.popupcon.AddPop("+" + granted, "fonto", this.lessgreen, 25, 200, 120, 0.7f, false, false, false, 0.4f, FLabelAlignment.Left);
					this.popupcon.AddPop("+" + granted, "font", this.lessgreen, 25, 200, 120, 0.7f, false, false, false, 0.4f, FLabelAlignment.Left);
					this.popupcon.AddPopImg("acredit", Color.white, -20, 200, 120, 0.2f, false, false, 0.4f);
					res acredits = this.S.gameres.Find((res x) => x.mytype == allres.acredits);
					acredits.amount += granted;
				}
			}
		}
		catch
		{
			// A bad date skips only the catch-up; the load itself stands.
			Debug.Log("date error");
		}
		// Every resource and upgrade recomputes tobuy and costs from the loaded levels. Unlocks
		// are then applied and the view returns to the workshop shop.
		foreach (res current in this.S.gameres)
		{
			current.BoughtMe();
		}
		foreach (upgrade current in this.S.allupgrades)
		{
			current.BoughtMe();
		}
		this.SetBasic();
		this.menulayer = 0;
		this.Swaptoarea(allplaces.workshop);
		this.SelectUpper();
	}
	public void SetExport()
	{
		// WebGL sends the save string to the page. Elsewhere the game is saved and the same string
		// is copied to the system clipboard through TextEditor.
		if (Application.platform == RuntimePlatform.WebGLPlayer)
		{
			Application.ExternalCall("SetExport", this.SaveString());
			return;
		}
		this.SaveGame(false);
		TextEditor textEditor = new TextEditor();
		textEditor.content = new GUIContent(this.SaveString());
		textEditor.SelectAll();
		textEditor.Copy();
		this.popupcon.AddPop("Save Data copied to clipboard", "fonto", Color.cyan, 0, -350, 60, 0.55f, false, false, false, 0.3f, FLabelAlignment.Center);
		this.popupcon.AddPop("Save Data copied to clipboard", "font", Color.cyan, 0, -350, 60, 0.55f, false, false, false, 0.3f, FLabelAlignment.Center);
	}
	public void GetExport()
	{
		// Opens the import input and pauses time. Update's exportopen branch then handles Return
		// and Escape; on WebGL the page's own input is used instead.
		this.mstate = menustate.exportopen;
		if (Application.platform == RuntimePlatform.WebGLPlayer)
		{
			Application.ExternalCall("GetExport");
		}
		else
		{
			this.importbox.text = string.Empty;
			this.ImportBox.SetActive(true);
			this.importbox.Select();
		}
		Time.timeScale = 0f;
	}
	public void CloseImport()
	{
		// Closes whichever import input was opened and resumes time with the normal state.
		if (Application.platform == RuntimePlatform.WebGLPlayer)
		{
			Application.ExternalCall("CloseImport");
		}
		else
		{
			this.ImportBox.SetActive(false);
		}
		this.mstate = menustate.normal;
		Time.timeScale = 1f;
	}
	public void submitscore(string name, int value)
	{
	}
	/// <summary>
	/// Returns the text as given. SaveString and LoadText both pass through this pair, so Decrypt
	/// must undo whatever Encrypt does.
	/// </summary>
	public static string Encrypt(string plainText)
	{
		return plainText;
	}
	public static string Decrypt(string encryptedText)
	{
		return encryptedText;
	}
}
