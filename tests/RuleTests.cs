/*
 * Calls the managers and helpers straight from tests to check the rules that the played jobs rely
 * on. These rules are how bubble values are drawn, when clicks are ignored, how buttons, lives and
 * help screens behave, and how the timer formats and keeps its best time. Each test reaches into
 * public members and methods such as ReadOption, SelectButton, RemoveLife and TimeToString instead
 * of only playing.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules and branches the jobs rest on.
/// </summary>
public class RuleTests : Game
{
	[Fact]
	public void BubbleValuesFollowTheRuleInEveryMode()
	{
		// Indexed by the number after the six characters "shape " in the rule; in mode 3 no wrong
		// bubble may show the entry for the rule's number.
		string[] lookAlikes = { "shape 1", "shape 0", null, "shape 6", "shape 5", "shape 4", "shape 3" };
		Host.Run(0.1f);
		// The draws cycle modes 0 to 3, so each mode is drawn 25 times.
		for (int draw = 0; draw < 100; draw++) {
			int mode = draw % 4;
			Bubbles.ReadOption(mode);
			// The ?. gives a null rule when no rule text object is found; only modes 2 and 3 read
			// it.
			string rule = Find("Rule text")?.GetComponent<TextMesh>().text;
			foreach (PathBubble bubble in Roots.Concat(Middle).Concat(Leaves)) {
				// Every bubble in the three rows shares the first root's scale.
				Assert.Equal(Roots[0].transform.localScale.x, bubble.transform.localScale.x);
				if (mode < 2) {
					int value = int.Parse(bubble.m_number.GetComponent<SpriteRenderer>().sprite.name);
					Assert.InRange(value, 0, 9);
					// Mode 0 wants even numbers and mode 1 odd. For example, in mode 1 a 3 is odd,
					// so IsCorrect must be true for the two sides to match.
					Assert.Equal(bubble.IsCorrect() == (mode == 0), value % 2 == 0);
				}
				else if (bubble.IsCorrect()) {
					Assert.Equal(rule, Shown(bubble.gameObject.name));
				}
				else {
					Assert.NotEqual(rule, Shown(bubble.gameObject.name));
					Assert.True(mode == 2 || lookAlikes[int.Parse(rule.Substring(6))] != Shown(bubble.gameObject.name));
				}
			}
		}
	}

	[Fact]
	public void BubblesTakeNoClickBeforeTheirTurnOrWhileTheLeadMarches()
	{
		StartMode("Odds");
		// A middle bubble clicked before any root is ignored.
		Step(Right(Middle), 0.5f);
		Assert.False(Lead.IsMarching());
		Step(Right(Roots), 0.5f);
		// Clicked half a second into the lead's march, the middle bubble is not selected; after
		// the march it is taken.
		Step(Right(Middle), 3.5f);
		Assert.False(Right(Middle).IsSelected());
		Step(Right(Middle), 3.5f);
		Step(Right(Leaves), 7f);
		// At the checkpoint the order is reversed, so a middle click is ignored and only a leaf
		// starts the march.
		Step(Right(Middle), 0.5f);
		Assert.False(Lead.IsMarching());
		Step(Right(Leaves), 0.5f);
		Assert.True(Lead.IsMarching());
	}

	[Fact]
	public void ATutorialSubtreeLockedAfterAllowAllTakesNoClick()
	{
		StartMode("Evens", "Tutorial");
		Bubbles.AllowAll();
		// Middle is always read from Roots[0]'s children, and the test expects no march after
		// locking the wrong root's subtree.
		Wrong(Roots).SetAllowedForAll(false);
		Step(Right(Roots), 3f);
		Step(Right(Middle), 0.5f);
		Assert.False(Lead.IsMarching());
	}

	[Fact]
	public void ButtonManagerIgnoresBadSelectionsFreezesOnAClickAndCanHideItsMenu()
	{
		ToMainMenu();
		ButtonManager manager = Find("Main menu").GetComponent<ButtonManager>();
		manager.SelectButton(1);
		// Out-of-range indexes 5 and -1 leave index 1's Tutorial button enlarged.
		manager.SelectButton(5);
		manager.SelectButton(-1);
		Assert.Equal(1.2f, Find("Tutorial").transform.localScale.x);
		manager.AllowInput(false);
		Host.Click(Find("Credits"));
		Host.Run(0.5f);
		Assert.Null(Find("Credits menu"));
		// With true as the second argument, AllowInput also hides or shows the menu's textures.
		manager.AllowInput(false, true);
		Assert.All(new[] { "Main menu", "Play", "Exit", "Sound" }, name => Assert.False(Find(name).GetComponent<GUITexture>().enabled));
		manager.AllowInput(true, true);
		Assert.All(new[] { "Main menu", "Play", "Exit", "Sound" }, name => Assert.True(Find(name).GetComponent<GUITexture>().enabled));
		GameObject credits = Find("Credits");
		// After a click the manager ignores hover, so Credits stays at 1.0 while Play's action
		// runs.
		Host.Click(Find("Play"));
		Host.Hover(credits);
		Host.Run(0.3f);
		Assert.Equal(1.0f, credits.transform.localScale.x);
		Assert.NotNull(Find("Mode menu"));
	}

	[Fact]
	public void LivesGoFromTheEndAndComeBackFromTheFrontWithinTheRowAndHelpTwoNeverReplacesThree()
	{
		Host.Run(0.1f);
		Lives lives = Find("Lives").GetComponent<Lives>();
		// Trace: three lives, two removals leave one, and one addition fills the front gap, giving
		// true, true, false.
		lives.RemoveLife();
		lives.RemoveLife();
		lives.AddLife();
		Assert.Equal(new[] { true, true, false }, lives.m_lives.Select(l => l.IsActive()));
		// Removing past zero and adding past three are absorbed, so four extra removals then one
		// addition leave just the first life.
		for (int i = 0; i < 4; i++) {
			lives.RemoveLife();
		}
		lives.AddLife();
		Assert.Equal(new[] { true, false, false }, lives.m_lives.Select(l => l.IsActive()));
		for (int i = 0; i < 4; i++) {
			lives.AddLife();
		}
		Assert.All(lives.m_lives, l => Assert.Equal("life alive", l.GetComponent<GUITexture>().texture.name));
		HelpText help = Bubbles.m_helpText;
		help.SwapText(3);
		help.SwapText(2);
		Assert.Equal("help 3", help.GetComponent<GUITexture>().texture.name);
		// SwapText(2) does not replace help 3, but it does replace help 4.
		help.SwapText(4);
		help.SwapText(2);
		Assert.Equal("help 2", help.GetComponent<GUITexture>().texture.name);
	}

	[Fact]
	public void TheTimerWritesMinutesAndTwoDigitSecondsAndKeepsTheBestTime()
	{
		GameTimer timer = Find("Timer").GetComponent<GameTimer>();
		// Seconds are truncated (65.7 gives 1:05), and minutes are not padded (605 gives 10:05).
		Assert.Equal("1:05", timer.TimeToString(65.7f));
		Assert.Equal("10:05", timer.TimeToString(605f));
		Assert.Equal("0:42", timer.TimeToString(42f));
		timer.SetPaused(false);
		Host.Run(3.5f);
		timer.Display();
		Assert.Equal("0:03", timer.m_txtBestTime.text);
		Host.Run(5.5f);
		// The best time is replaced only by a lower one: 0:05 leaves 0:03, and the later 0:02
		// replaces it.
		timer.Display();
		Assert.Equal("0:05", timer.m_txtCurrentTime.text);
		Assert.Equal("0:03", timer.m_txtBestTime.text);
		Host.Run(2.5f);
		timer.Display();
		Assert.Equal("0:02", timer.m_txtBestTime.text);
	}
}
