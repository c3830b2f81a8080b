/*
 * Plays each job end to end the way a player would, starting from the scene that the Game
 * constructor rebuilds for every test instance. Host.Run advances simulated time, and Host.Click
 * and Host.Hover act on objects found by name. The assertions then read positions, texture and
 * sprite names, texts and audio state. The helpers' waits (Press's 0.3 s, each Step's seconds)
 * decide how far an action has gone before the next line runs, so changing one wait can break a
 * later step rather than the assertion right after it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job, played as a player would.
/// </summary>
public class JobTests : Game
{
	[Fact]
	public void LoadingShowsASpriteASecondThenTheMainMenuWithItsMusic()
	{
		// At 1.1 s only the first loading object exists. At 3.1 s the third exists but there is no
		// menu yet. At 4.1 s, the same wait ToMainMenu uses, the main menu has replaced them.
		Host.Run(1.1f);
		Assert.NotNull(Find("Loading 1"));
		Assert.Null(Find("Loading 2"));
		Host.Run(2f);
		Assert.NotNull(Find("Loading 3"));
		Assert.Null(Find("Main menu"));
		Host.Run(1f);
		Assert.NotNull(Find("Main menu"));
		Assert.Null(Find("Loading 1"));
		Assert.Equal("menu music", Find("Camera").audio.clip.name);
		Assert.True(Find("Camera").audio.isPlaying);
	}

	[Fact]
	public void MenuButtonsGrowOnHoverAndActOnceTheirClickSoundEnds()
	{
		// Hovering scales a button to 1.2, and moving the hover to another button puts the first
		// back to 1.0.
		ToMainMenu();
		Host.Hover(Find("Play"));
		Assert.Equal(1.2f, Find("Play").transform.localScale.x);
		Host.Hover(Find("Credits"));
		Assert.Equal(1.0f, Find("Play").transform.localScale.x);
		Assert.Equal(1.2f, Find("Credits").transform.localScale.x);
		// A bare click does not act at once: the main menu is still there until 0.2 s have run,
		// after which the mode menu's Evens button exists.
		Host.Click(Find("Play"));
		Assert.NotNull(Find("Main menu"));
		Host.Run(0.2f);
		Assert.Null(Find("Main menu"));
		Assert.NotNull(Find("Evens"));
		Press("Back");
		Assert.NotNull(Find("Play"));
		Assert.Null(Find("Mode menu"));
		// More Games is clicked without waiting, and the following Credits press is still expected
		// to open the credits menu.
		Host.Click(Find("More Games"));
		Press("Credits");
		Assert.NotNull(Find("Credits menu"));
	}

	[Theory]
	[InlineData("Evens", "even")]
	[InlineData("Odds", "odd")]
	[InlineData("Colours", "blue")]
	[InlineData("Shapes", "blue")]
	public void EachModeShowsItsRuleAndARightPathThenCountsTimeOnceTheCameraStops(string mode, string rule)
	{
		ToMainMenu();
		Press("Play");
		Press(mode);
		// The camera flight starts as soon as the mode is pressed, and 5.5 s later the camera has
		// stopped at height 8.
		Assert.True(Find("Camera").GetComponent<CameraPathBezierAnimator>().isPlaying);
		Host.Run(5.5f);
		Assert.Equal(8f, Find("Camera").transform.position.y);
		Assert.Equal("game music", Find("Camera").audio.clip.name);
		Assert.Equal(rule, Shown("Rule"));
		// The leaf is reached by taking the single right bubble at each level; in the colour and
		// shape modes the rule text must name what that leaf shows.
		PathBubble leaf = Right(Right(Right(Roots).m_childBubbles).m_childBubbles);
		if (mode == "Colours" || mode == "Shapes") {
			Assert.Equal(Shown(leaf.gameObject.name), Find("Rule text").GetComponent<TextMesh>().text);
		}
		GameTimer timer = Find("Timer").GetComponent<GameTimer>();
		timer.Display();
		// About 6.2 s have run since the mode press, yet the timer reads 0:03; TimeToString drops
		// fractions, so only 3 to 4 s were counted while the camera flew.
		Assert.Equal("0:03", timer.m_txtCurrentTime.text);
	}

	[Fact]
	public void TheRightPathMarchesTheChainToTheCheckpointAndDrawsTheWayBack()
	{
		StartMode("Evens");
		PathBubble root = Right(Roots);
		int fruit = Host.ScreenLines().Count(l => l.Contains("(Clone)"));
		Host.Click(root.gameObject);
		Host.Run(1f);
		Assert.True(Lead.IsMarching());
		// Ant 2 starts at z -1, so passing -0.9 while the lead is still marching shows the chain
		// follows it.
		Assert.True(Find("Ant 2").transform.position.z > -0.9f);
		Host.Run(2f);
		AssertAt(Find("Lead ant"), root.transform.position.x, 2f);
		Assert.Equal(fruit - 1, Host.ScreenLines().Count(l => l.Contains("(Clone)")));
		// The highlight moves up a row at each step, from z 4 to z 6.
		Assert.Equal(4f, Find("Highlight").transform.position.z);
		Step(Right(Middle), 3.5f);
		Assert.Equal(6f, Find("Highlight").transform.position.z);
		Step(Right(Leaves), 7f);
		AssertAt(Find("Lead ant"), 0f, 7f);
		// This reads the quaternion's y component, not an angle: a value near 1 is a half turn
		// about y, and about 0.707 after ResetRotation(false) is a quarter turn.
		Assert.InRange(Find("Sign 1").transform.rotation.y, 0.99f, 1f);
		Find("Sign 1").GetComponent<Sign>().ResetRotation(false);
		Assert.InRange(Find("Sign 1").transform.rotation.y, 0.70f, 0.71f);
		// Reaching the checkpoint reverses the bubbles, and the row still has exactly one right
		// leaf for the way back.
		Assert.True(Bubbles.IsReversed());
		Assert.Single(Leaves, b => b.IsCorrect());
	}

	[Fact]
	public void TheWayBackEndsTheGameWithTimesAndEveryLifeBack()
	{
		StartMode("Evens");
		Step(Wrong(Roots), 6f);
		// A mistake takes the last life first.
		Assert.Equal("life dead", Shown("Life 3"));
		Forward();
		WayBack();
		Assert.Contains(Find("Rule text").GetComponent<TextMesh>().text, Find("Rule text").GetComponent<SolvingText>().m_celebrateText);
		Assert.Contains(Host.ScreenLines(), l => l.StartsWith("Fireworks 1") && l.EndsWith("particles"));
		// Three seconds after the finish the camera has pulled back to z -12.
		Host.Run(3f);
		Assert.Equal(-12f, Find("Camera").transform.position.z);
		Assert.Matches("^0:[0-9][0-9]$", Text("Time"));
		// In the first finished game the best time equals the run's time.
		Assert.Equal(Text("Time"), Text("Best time"));
		Assert.Null(Find("Pause"));
		AssertHomeWithFullLives();
	}

	[Fact]
	public void AWrongBubbleTrapsTheLastAntAndThreeTrapTheLead()
	{
		StartMode("Evens");
		PathBubble wrong = Wrong(Roots);
		// After 1 s the lead marches toward the wrong bubble, and by 6 s it is back at home while
		// Ant 2 stays trapped at that bubble's x and z 2.
		Step(wrong, 1f);
		Assert.True(Lead.IsMarching());
		Host.Run(5f);
		AssertAt(Find("Lead ant"), 0f, 0f);
		AssertAt(Find("Ant 2"), wrong.transform.position.x, 2f);
		Assert.NotNull(Find("jelly trap(Clone)"));
		Assert.NotNull(Find("stars(Clone)"));
		Assert.Equal(new[] { "life alive", "life alive", "life dead" }, new[] { Shown("Life 1"), Shown("Life 2"), Shown("Life 3") });
		// A bubble that has already trapped an ant starts no new march.
		Step(wrong, 0.5f);
		Assert.False(Lead.IsMarching());
		Step(Right(Roots), 3f);
		Step(Wrong(Middle), 6.5f);
		Assert.Equal("life dead", Shown("Life 2"));
		Step(Right(Middle), 3.5f);
		// Two mistakes leave the retry menu hidden; the third, on the leaves, shows it and removes
		// the pause button.
		Assert.Null(Find("Retry menu"));
		Step(Wrong(Leaves), 3f);
		Assert.NotNull(Find("Retry menu"));
		Assert.Null(Find("Pause"));
	}

	[Fact]
	public void TheTutorialLetsOnlyTheHandsBubbleBeClickedUntilItsForcedMistake()
	{
		StartMode("Evens", "Tutorial");
		Assert.Equal("help 1", Shown("Help"));
		Assert.NotNull(Find("Hand"));
		// In the tutorial the wrong root is ignored.
		Step(Wrong(Roots), 0.5f);
		Assert.False(Lead.IsMarching());
		Step(Right(Roots), 3f);
		Assert.Equal("help 2", Shown("Help"));
		// At the middle row the right bubble is refused and only the wrong one, the forced
		// mistake, is taken.
		Step(Right(Middle), 0.5f);
		Assert.False(Lead.IsMarching());
		Step(Wrong(Middle), 6.5f);
		Assert.Equal("help 3", Shown("Help"));
		Assert.Null(Find("Hand"));
		Step(Right(Middle), 3.5f);
		// The right middle bubble after the mistake keeps help 3; only the checkpoint brings help
		// 4.
		Assert.Equal("help 3", Shown("Help"));
		Step(Right(Leaves), 7f);
		Assert.Equal("help 4", Shown("Help"));
		WayBack();
		Assert.False(Bubbles.IsTutorial());
		Assert.Null(Find("Help"));
	}

	[Fact]
	public void PauseStopsTimeBubblesAndTheTimerUntilResume()
	{
		StartMode("Evens");
		Host.Run(0.5f);
		Host.Click(Find("Pause"));
		// Pausing sets timeScale to 0, so the following 3 s run and the step's second move nothing
		// and the click starts no march.
		Assert.Equal(0f, Time.timeScale);
		Assert.NotNull(Find("Pause menu"));
		Host.Run(3f);
		Step(Right(Roots), 1f);
		Assert.False(Lead.IsMarching());
		Press("Resume");
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(Find("Pause menu"));
		Step(Right(Roots), 1f);
		Assert.True(Lead.IsMarching());
		GameTimer timer = Find("Timer").GetComponent<GameTimer>();
		timer.Display();
		// Since StartMode only 1.8 s ran unpaused, so 0:01 shows the four paused seconds were not
		// counted.
		Assert.Equal("0:01", timer.m_txtCurrentTime.text);
	}

	[Theory]
	[InlineData("Restart")]
	[InlineData("Retry")]
	[InlineData("Play again")]
	public void RestartFliesOutAndBackWithTheAntsHomeAndNewBubbles(string button)
	{
		StartMode("Evens");
		// Each case reaches its button another way: Restart from the pause menu during the run,
		// Retry after three mistakes, and Play again 3 s after finishing.
		if (button == "Restart") {
			Step(Wrong(Roots), 6f);
			Step(Right(Roots), 3f);
			Step(Right(Middle), 3.5f);
			Step(Right(Leaves), 3.5f);
			Host.Click(Find("Pause"));
		}
		else if (button == "Retry") {
			ThreeMistakes();
		}
		else {
			Forward();
			WayBack();
			Host.Run(3f);
		}
		float farthest = Find("Camera").transform.position.z;
		Press(button);
		// Samples the camera every 0.1 s for 10 s and keeps its lowest z, to catch the fly-out
		// before it comes back.
		for (int i = 0; i < 100; i++) {
			Host.Run(0.1f);
			farthest = System.Math.Min(farthest, Find("Camera").transform.position.z);
		}
		// The camera must go out to about -12 and then return to z 3 with the game reset: pause
		// button back, traps gone and ants home.
		Assert.InRange(farthest, -12f, -11.9f);
		Assert.Equal(3f, Find("Camera").transform.position.z);
		Assert.NotNull(Find("Pause"));
		Assert.Null(Find(button));
		Assert.Null(Find("jelly trap(Clone)"));
		AssertHomeWithFullLives();
		// New bubbles must accept a march again from the first row.
		PathBubble root = Right(Roots);
		Step(root, 3f);
		AssertAt(Find("Lead ant"), root.transform.position.x, 2f);
	}

	[Fact]
	public void QuitToMenuFliesBackToTheMainMenuWithItsMusicAndResetsTheBubbles()
	{
		StartMode("Colours");
		Step(Wrong(Roots), 6f);
		Host.Click(Find("Pause"));
		Press("Quit to menu");
		// 0.3 s after Quit to menu the main menu is not yet back; it returns within 2 more
		// seconds.
		Assert.Null(Find("Main menu"));
		Host.Run(2f);
		Assert.NotNull(Find("Main menu"));
		Assert.Null(Find("Pause menu"));
		Assert.Equal("menu music", Find("Camera").audio.clip.name);
		Assert.Null(Find("jelly trap(Clone)"));
		Assert.Single(Roots, b => b.IsCorrect());
		// The ants are checked only after a further 2 s.
		Host.Run(2f);
		AssertHomeWithFullLives();
	}

	[Fact]
	public void MuteButtonsToggleSoundAndMusicAndKeepTheirEmblems()
	{
		ToMainMenu();
		Host.Click(Find("Sound"));
		// The sound button mutes through AudioListener.volume, and the music button through the
		// camera source's mute flag.
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal("sound off", Shown("Sound"));
		Host.Click(Find("Music"));
		Assert.True(Find("Camera").audio.mute);
		Assert.Equal("music off", Shown("Music"));
		Press("Play");
		Press("Evens");
		Host.Run(2f);
		Host.Click(Find("Pause"));
		// The pause menu's emblems match the main menu's, and turning sound back on there is kept
		// when the main menu returns; music stays off.
		Assert.Equal("sound off", Shown("Pause sound"));
		Assert.Equal("music off", Shown("Pause music"));
		Host.Click(Find("Pause sound"));
		Assert.Equal(1f, AudioListener.volume);
		Press("Quit to menu");
		Host.Run(2f);
		Assert.Equal("sound on", Shown("Sound"));
		Assert.Equal("music off", Shown("Music"));
		Host.Click(Find("Music"));
		Assert.False(Find("Camera").audio.mute);
		Assert.Equal("music on", Shown("Music"));
	}

	[Fact]
	public void CreditsAreBuiltAndADragScrollsThemWithinTheirLimits()
	{
		ToMainMenu();
		Press("Credits");
		Assert.Null(Find("Main menu"));
		GameObject credits = Find("Credits");
		// The credits text is built from headings followed by tab-indented entries.
		Assert.StartsWith("Executive Producer\n\t", Text("Credits"));
		// The first drag of 120 moves the credits about 0.2. The later drags are far larger, so
		// their ranges near 0 and near 1 test the scroll limits.
		Host.Drag(credits, 120f);
		Assert.InRange(credits.transform.position.y, 0.19f, 0.21f);
		Host.Drag(credits, -600f);
		Assert.InRange(credits.transform.position.y, -0.11f, 0.01f);
		Host.Drag(credits, 1200f);
		Assert.InRange(credits.transform.position.y, 0.99f, 1.21f);
		Press("Credits back");
		Assert.NotNull(Find("Main menu"));
		Assert.Null(Find("Credits menu"));
	}

	[Fact]
	public void MoreGamesOpensTheStoreAndExitQuits()
	{
		ToMainMenu();
		Press("More Games");
		// More Games opens a web address without quitting; only Exit calls quit.
		Assert.StartsWith("https://", Host.OpenedUrl);
		Assert.False(Host.QuitCalled);
		Press("Exit");
		Assert.True(Host.QuitCalled);
	}
}
