using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the game with the example's scene and plays it through the stand-in's host.
/// </summary>
public abstract class Game
{
	protected Game()
	{
		Host.Reset();
		Scene.Build();
	}

	protected static GameObject Find(string name)
	{
		return Host.Find(name);
	}

	protected static string Shown(string name)
	{
		GameObject o = Find(name);
		return o.GetComponent<GUITexture>() != null ? o.GetComponent<GUITexture>().texture.name : o.GetComponent<SpriteRenderer>().sprite?.name;
	}

	protected static string Text(string name)
	{
		return Find(name).GetComponent<GUIText>().text;
	}

	/// <summary>A button that waits for its click sound.</summary>
	protected static void Press(string name)
	{
		Host.Click(Find(name));
		Host.Run(0.3f);
	}

	protected static void ToMainMenu()
	{
		Host.Run(4.1f);
	}

	/// <summary>Chooses the mode from the main menu and waits for the camera to reach the board.</summary>
	protected static void StartMode(string mode, string start = "Play")
	{
		ToMainMenu();
		Press(start);
		Press(mode);
		Host.Run(2.0f);
	}

	protected static PathBubbleManager Bubbles
	{
		get { return Find("Bubbles").GetComponent<PathBubbleManager>(); }
	}

	protected static PathBubble[] Roots
	{
		get { return Bubbles.m_childBubbles; }
	}

	protected static PathBubble[] Middle
	{
		get { return Roots[0].m_childBubbles; }
	}

	protected static PathBubble[] Leaves
	{
		get { return Middle[0].m_childBubbles; }
	}

	protected static LeadAntAI Lead
	{
		get { return Find("Lead ant").GetComponent<LeadAntAI>(); }
	}

	protected static PathBubble Right(PathBubble[] row)
	{
		return row.Single(b => b.IsCorrect());
	}

	protected static PathBubble Wrong(PathBubble[] row)
	{
		return row.First(b => !b.IsCorrect());
	}

	protected static void Step(PathBubble bubble, float seconds)
	{
		Host.Click(bubble.gameObject);
		Host.Run(seconds);
	}

	/// <summary>Right bubbles root to leaf, on to the checkpoint and back.</summary>
	protected static void Forward()
	{
		Step(Right(Roots), 3f);
		Step(Right(Middle), 3.5f);
		Step(Right(Leaves), 7f);
	}

	/// <summary>Right bubbles leaf to root, on to the finish.</summary>
	protected static void WayBack()
	{
		Step(Right(Leaves), 3f);
		Step(Right(Middle), 3.5f);
		Step(Right(Roots), 8f);
	}

	/// <summary>A wrong bubble in each row: the last ant, the middle one, then the lead is trapped.</summary>
	protected static void ThreeMistakes()
	{
		Step(Wrong(Roots), 6f);
		Step(Right(Roots), 3f);
		Step(Wrong(Middle), 6.5f);
		Step(Right(Middle), 3.5f);
		Step(Wrong(Leaves), 3f);
	}

	protected static void AssertAt(GameObject o, float x, float z)
	{
		Assert.InRange(o.transform.position.x, x - 0.1f, x + 0.1f);
		Assert.InRange(o.transform.position.z, z - 0.1f, z + 0.1f);
	}

	protected static void AssertHomeWithFullLives()
	{
		AssertAt(Find("Lead ant"), 0f, 0f);
		AssertAt(Find("Ant 1"), 0f, -0.5f);
		AssertAt(Find("Ant 2"), 0f, -1f);
		Assert.All(new[] { "Life 1", "Life 2", "Life 3" }, life => Assert.Equal("life alive", Shown(life)));
	}
}
