/*
 * Exercises the game's UI toolkit with xunit facts: the UI facts open a disposable Play scope,
 * drive input through Input.mousePosition and Input.mouseHeld or through FTouch arrays, step
 * objects with Update or update, and assert on positions, alpha, text and returned flags. The
 * Mouse helper lets every position be written in stage coordinates, the same frame buttons and
 * moves are placed in. The last two facts call static helpers and need no Play scope.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The UI toolkit and helpers the game uses and offers: FCon buttons, moving sprites, slides and
/// popups, burst, miscfunctions and values.
/// </summary>
public class ToolkitTests
{
	/// <summary>
	/// Puts the mouse at a stage point: the stage's origin is the 480x320 screen's centre.
	/// </summary>
	private static void Mouse(float x, float y, bool held)
	{
		// Adding 240 and 160 moves the stage origin to the screen centre, e.g. stage (124, 74)
		// becomes screen (364, 234).
		Input.mousePosition = new Vector2(x + 240f, y + 160f);
		Input.mouseHeld = held;
	}

	[Fact]
	public void ButtonsAreClickedWhereTheyShowAndTagsGiveTheirNumber()
	{
		using Play play = new Play();
		FCon layer = new FCon(true);
		// The asserts below put stage (126, 50) outside this half-scale button and (124, 74)
		// inside, so its hit area reaches past 24 but not 26 to the right of its centre.
		layer.AddBut("recbut", 100, 50, -1, "level12", true, 0.5f);
		Mouse(126f, 50f, true);
		Assert.False(layer.GetButton("level12"));
		Mouse(124f, 74f, true);
		Assert.True(layer.GetButton("level12", out bool over));
		Assert.True(over);
		// The prefix "level" matches and the trailing 12 comes back as the tag; the repeat call
		// fails while the mouse stays held, so one press is reported once.
		Assert.True(layer.GetButtonTag("level", out int tag, out string _));
		Assert.Equal(12, tag);
		Assert.False(layer.GetButtonTag("level", out tag, out string _));
		// Once turned off, the button no longer reports a click even with the pointer still on it.
		layer.TurnOffB("level12");
		Assert.False(layer.GetButton("level12"));
		// By touch, a tap is a touch begun and ended on the button; each tap clicks.
		Mouse(0f, 0f, false);
		layer.AddBut("recbut", -100, 50, -1, "tap3", true, 0.5f);
		// Builds a single touch at the button's centre in the given phase.
		FTouch[] Tap(TouchPhase phase) => new[] { new FTouch { position = new Vector2(-100f, 50f), phase = phase } };
		for (int i = 0; i < 2; i++)
		{
			Assert.False(layer.GetButtonTag("tap", out tag, out string _, Tap(TouchPhase.Began)));
			Assert.True(layer.GetButtonTag("tap", out tag, out string _, Tap(TouchPhase.Ended)));
		}
		// A text-only button's mouse-over is where its label shows, away from its sprite.
		layer.AddBut("recbut", 0, -100, -1, "label", true);
		// The label's offset of (200, 0) from the button at (0, -100) puts its mouse-over at stage
		// (200, -100).
		layer.AddButText(true, "Hi", "font", Color.white, FLabelAlignment.Center, 200, 0);
		Mouse(200f, -100f, false);
		Assert.True(layer.GenMo("label"));
		Mouse(0f, -100f, false);
		Assert.False(layer.GenMo("label"));
	}

	[Fact]
	public void SlidesMoveTheLayerBlockItsButtonsAndRunQueuedSlides()
	{
		using Play play = new Play();
		FCon layer = new FCon(true);
		layer.AddMove("white", 0f, 0f, "box");
		layer.AddBut("recbut", -100, 0, -1, "slider", false);
		Mouse(100f, 0f, false);
		layer.AddBut("recbut", 100, 0, -1, "still", false);
		// SetTargetTag slides only the tagged button up 100 at 0.25 per update; SetTargetTwo
		// queues a slide of the whole layer right by 50.
		layer.SetTargetTag("slider", 0, 100, 0.25f);
		layer.SetTargetTwo(50, 0, 1f);
		Mouse(-100f, 0f, true);
		// Pressing the slider before its slide has run still returns false.
		Assert.False(layer.GetButton("slider"));
		Mouse(-100f, 0f, false);
		layer.Update();
		// A button of a sliding layer does not take the pointer's mouse-over.
		Assert.False(layer.GetButtonMO("still", null));
		for (int i = 0; i < 3; i++)
		{
			layer.Update();
		}
		// Four updates at 0.25 finish the first slide; the box has not moved, since only the
		// tagged button slid.
		Assert.Equal(new Vector2(-100f, 100f), layer.GetBPos("slider"));
		layer.Update();
		layer.Update();
		// Two more updates run the queued slide, shifting both the box and the slider by 50.
		Assert.Equal(new Vector2(50f, 0f), layer.GetMPos("box"));
		Assert.Equal(new Vector2(-50f, 100f), layer.GetBPos("slider"));
		Assert.False(layer.ismoving);
		Mouse(0f, 0f, false);
	}

	[Fact]
	public void PopupsFadeTypeRiseAndEnd()
	{
		using Play play = new Play();
		FContainer container = new FContainer();
		Popuptext fading = new Popuptext(ref container, "Saved", "font", Color.white, 0, 0, 5, 1f, false, true);
		int updates = 1;
		while (!fading.update())
		{
			updates++;
			if (updates == 15)
			{
				// Halfway through the fade, by the 15th update, alpha is 0.5; update returns true
				// after 24 or 25 calls.
				Assert.Equal(0.5f, fading.mysprite.mytext.alpha, 2);
			}
		}
		Assert.InRange(updates, 24, 25);
		Popupimg star = new Popupimg(ref container, "bonusstar", Color.white, 0, 0, 60, 1f, false, true, 1f);
		for (int i = 0; i < 70; i++)
		{
			Assert.False(star.update());
		}
		// After 70 updates the star has risen one unit per update and faded to 0.45, yet update
		// still returns false.
		Assert.Equal(0.45f, star.mysprite.mysprite.alpha, 2);
		Assert.Equal(70f, star.mysprite.mysprite.y);
		Popuptext typed = new Popuptext(ref container, "abc", "font", Color.white, 0, 0, 1, 1f, true, false, true);
		typed.update();
		// Typing reveals one character per update, starting from alpha 0.05.
		Assert.Equal("a", typed.mysprite.mytext.text);
		Assert.Equal(0.05f, typed.mysprite.mytext.alpha, 3);
		typed.update();
		typed.update();
		Assert.Equal("abc", typed.mysprite.mytext.text);
		FCon layer = new FCon(true);
		layer.AddPop("+20", "font", Color.white, 0, 0, 100);
		Assert.True(layer.haspopup);
		layer.ClearPopUp();
		layer.Update();
		Assert.False(layer.haspopup);
	}

	[Fact]
	public void BurstFliesOutAndHides()
	{
		using Play play = new Play();
		burst pieces = new burst();
		pieces.DoBurst(new Vector2(10f, 20f));
		// Fragments keyfrag0 to keyfrag6 show at once and are still shown after 77 updates.
		Assert.True(play.Shows("[keyfrag6]"));
		for (int i = 0; i < 77; i++)
		{
			pieces.Update();
		}
		Assert.True(play.Shows("[keyfrag0]"));
		// 78 steps of 0.0125 from 0.025 reach 1, give or take a float's rounding.
		pieces.Update();
		pieces.Update();
		Assert.False(play.ShowsPart("[keyfrag"));
	}

	[Fact]
	public void WordWrapAndRotatePoint()
	{
		// "aaa bbb" fills the width of 7 exactly; a word longer than the width leaves an empty
		// first line.
		Assert.Equal(new[] { "aaa bbb", "ccc " }, miscfunctions.WordWrap("aaa bbb ccc", 7));
		Assert.Equal(new[] { "", "toolongword " }, miscfunctions.WordWrap("toolongword", 5));
		// The offset (1, 0) from the centre turns to (0, 1), so 90 means degrees counterclockwise.
		Vector2 turned = miscfunctions.RotatePoint(new Vector2(2f, 1f), new Vector2(1f, 1f), 90.0);
		Assert.Equal(1f, turned.x, 4);
		Assert.Equal(2f, turned.y, 4);
	}

	[Fact]
	public void NumbersAndNamesReadShort()
	{
		// Below 10000 the value is truncated; above, three significant digits with a suffix, and
		// past q an exponent.
		Assert.Equal("9999", values.pn(9999.9));
		Assert.Equal("12.3k", values.pn(12345));
		Assert.Equal("2.5m", values.pn(2500000));
		Assert.Equal("3.46b", values.pn(3456000000));
		Assert.Equal("4t", values.pn(4e12));
		Assert.Equal("5q", values.pn(5e15));
		Assert.Equal("1.23e20", values.pn(1.23456e20));
		Assert.Equal("Max!", values.pn(double.PositiveInfinity));
		// 0.156 rounds up to 16 while 0.125 gives 12, so this half goes down.
		Assert.Equal("16", values.pd(0.156));
		Assert.Equal("12", values.pd(0.125));
		Assert.Equal("Fleet Carrier", values.resrealname(allres.fleet));
		Assert.Equal("Could not find", values.resrealname(allres.unassigned));
		Assert.Equal("Moon Base", values.arearealname(allplaces.moonbase));
		Assert.Equal("eorr", values.arearealname(allplaces.everything));
	}
}
