// Does the part of the engine's scene: creates the game's objects with their components and sets
// the fields a scene would set. Art and sound are placeholders: named assets, nothing more.
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds the whole scene in one call: local helpers create each object (which the GameObject
/// constructor adds to Host's scene), set its parent, position and active state, and attach
/// components whose public fields are then filled in by hand. An object must exist before any field
/// can point at it, so the steps follow the references: the camera path, timer, bubble manager,
/// lives and ants come before the checkpoints, bubbles and menus that hold them. Templates from
/// Host.Template are kept out of the scene, so frames, Find and tag searches pass them by, while
/// Instantiate copies them in. Most menus start inactive, and their buttons show only while their
/// menu is active in hierarchy.
/// </summary>
public static class Scene
{
	/// <summary>
	/// Lays the board out along z, rows about 2 apart: Finish, the ants, roots, Bs, leaves, Checkpoint.
	/// </summary>
	public static void Build()
	{
		// These two clips are shared by every button made through Button.
		AudioClip hover = new AudioClip("hover", 0.2f);
		AudioClip click = new AudioClip("click", 0.2f);
		Sprite bubbleSprite = new Sprite("bubble");
		// Index order matters to Mute: sound on and off at 0 and 1, music on and off at 2 and 3.
		Texture[] soundTextures = { new Texture("sound on"), new Texture("sound off"), new Texture("music on"), new Texture("music off") };

		// y is always 0, so the board lies in the x-z plane; a child made inactive here, or under
		// an inactive parent, is skipped by frames and ScreenLines.
		GameObject Make(string name, GameObject parent = null, bool active = true, float x = 0f, float z = 0f) {
			GameObject o = new GameObject(name);
			o.transform.parent = parent == null ? null : parent.transform;
			o.transform.position = new Vector3(x, 0f, z);
			o.SetActive(active);
			return o;
		}
		// A null name leaves the renderer with no sprite, which ScreenLines prints as "sprite
		// none".
		SpriteRenderer Art(GameObject o, string sprite) {
			SpriteRenderer renderer = o.AddComponent<SpriteRenderer>();
			renderer.sprite = sprite == null ? null : new Sprite(sprite);
			return renderer;
		}
		// Menus default to inactive; each gets a texture of its own name and an AudioSource.
		GameObject Menu(string name, GameObject parent = null, bool active = false) {
			GameObject menu = Make(name, parent, active);
			menu.AddComponent<GUITexture>().texture = new Texture(name);
			menu.AddComponent<AudioSource>();
			return menu;
		}
		// Each button is itself an active menu object under the given menu, so its visibility
		// follows that menu; when selected it scales to 1.2 on x and y.
		T Button<T>(string name, GameObject menu) where T : BaseButton, new() {
			GameObject o = Menu(name, menu, true);
			T button = o.AddComponent<T>();
			button.m_acMouseEnterAudio = hover;
			button.m_acMouseClickAudio = click;
			button.m_bScaleButton = true;
			button.m_v3SelectedSize = new Vector3(1.2f, 1.2f, 1.0f);
			return button;
		}
		// With no mute buttons passed, params gives an empty array, not null.
		void Manage(GameObject menu, BaseButton[] buttons, params Mute_Button[] muteButtons) {
			ButtonManager manager = menu.AddComponent<ButtonManager>();
			manager.m_arrMenuButtons = buttons;
			manager.m_arMuteButtons = muteButtons;
		}
		// Names are the prefix plus 0 to count minus 1: Sprites("colour ", 5) gives "colour 0" to
		// "colour 4".
		Sprite[] Sprites(string prefix, int count) {
			return Enumerable.Range(0, count).Select(i => new Sprite(prefix + i)).ToArray();
		}

		GameObject camera = Make("Camera");
		AudioSource music = camera.AddComponent<AudioSource>();
		// 600 seconds long and looping, so isPlaying stays true until Stop.
		music.clip = new AudioClip("menu music", 600f);
		music.loop = true;
		GameMusic gameMusic = camera.AddComponent<GameMusic>();
		gameMusic.m_acMenuMusic = music.clip;
		gameMusic.m_acGameMusic = new AudioClip("game music", 600f);
		CameraPathBezierAnimator path = camera.AddComponent<CameraPathBezierAnimator>();
		path.m_v3Points = new[] { new Vector3(0f, 10f, -12f), new Vector3(0f, 12f, -6f), new Vector3(0f, 10f, 0f), new Vector3(0f, 8f, 3f) };
		// Puts the camera at the curve's start, matching the animator's progress of 0 before its
		// first Play.
		camera.transform.position = path.m_v3Points[0];

		GameObject loadingObject = Make("Loading");
		Loading loading = loadingObject.AddComponent<Loading>();
		// Range(1, 3) yields 1, 2, 3: three inactive children "Loading 1" to "Loading 3", each
		// showing a sprite of its own name.
		loading.m_loadingSprites = Enumerable.Range(1, 3).Select(i => Art(Make("Loading " + i, loadingObject, false), "Loading " + i).gameObject).ToArray();
		loading.m_camera = camera;

		// The board.
		SpriteManager sprites = Make("Sprites").AddComponent<SpriteManager>();
		// With an empty prefix the names are "0" to "9", so each index equals its digit.
		sprites.m_numbers = Sprites("", 10);
		sprites.m_colors = Sprites("colour ", 5);
		sprites.m_shapes = Sprites("shape ", 7);
		// Rule and Rule text sit at z 4, on the same row as the B bubbles.
		GameObject ruleObject = Make("Rule", null, true, 0f, 4f);
		Art(ruleObject, null);
		Solving solving = ruleObject.AddComponent<Solving>();
		solving.m_even = new Sprite("even");
		solving.m_odd = new Sprite("odd");
		solving.m_blue = new Sprite("blue");
		solving.m_red = new Sprite("red");
		GameObject ruleText = Make("Rule text", null, true, 0f, 4f);
		ruleText.AddComponent<TextMesh>();
		solving.m_text = ruleText.AddComponent<SolvingText>();
		// The texts are the sprites' names, so m_colorText[i] and m_shapeText[i] match m_colors[i]
		// and m_shapes[i].
		solving.m_text.m_colorText = sprites.m_colors.Select(s => s.name).ToArray();
		solving.m_text.m_shapeText = sprites.m_shapes.Select(s => s.name).ToArray();
		solving.m_text.m_celebrateText = new[] { "Well done!", "The ants are home!" };
		GameObject highlightObject = Make("Highlight");
		highlightObject.AddComponent<Light>();
		Highlight highlight = highlightObject.AddComponent<Highlight>();
		// Lifts the light to y 1 after Make placed it at y 0.
		highlight.transform.position = new Vector3(0f, 1f, 0f);
		GameObject[] fireworks = { Make("Fireworks 1", null, true, -2f, 8f), Make("Fireworks 2", null, true, 2f, 8f) };
		foreach (GameObject firework in fireworks) {
			firework.AddComponent<ParticleSystem>();
		}
		// The signs stand at z 7, between the leaves at 6 and the checkpoint at 8.
		Sign[] signs = { Make("Sign 1", null, true, -2f, 7f).AddComponent<Sign>(), Make("Sign 2", null, true, 2f, 7f).AddComponent<Sign>() };
		foreach (Sign sign in signs) {
			Art(sign.gameObject, "sign");
			sign.m_fTurnAngle = 90.0f;
			sign.m_fMaxAngle = 180.0f;
		}
		GameObject help = Make("Help", null, false);
		HelpText helpText = help.AddComponent<HelpText>();
		// Five textures, "help 0" to "help 4"; the GUITexture starts on the first.
		helpText.m_helpText = Enumerable.Range(0, 5).Select(i => new Texture("help " + i)).ToArray();
		help.AddComponent<GUITexture>().texture = helpText.m_helpText[0];
		GameObject handObject = Make("Hand", null, false);
		Art(handObject, "hand");
		TutorialHand hand = handObject.AddComponent<TutorialHand>();
		hand.m_v3Offset = new Vector3(0.0f, 0.5f, -0.5f);
		hand.m_v3Velocity = new Vector3(0.0f, -0.3f, 0.3f);
		GameTimer timer = Make("Timer").AddComponent<GameTimer>();
		timer.m_pathAnimatorA = path;
		PathBubbleManager bubbleManager = Make("Bubbles").AddComponent<PathBubbleManager>();

		AudioClip cheer = new AudioClip("cheer", 1f);
		// Every checkpoint stands at x 0, plays the shared cheer clip and reports to the one
		// bubble manager.
		Checkpoint Point(string name, float z) {
			GameObject o = Make(name, null, true, 0f, z);
			o.AddComponent<Animation>();
			o.AddComponent<AudioSource>().clip = cheer;
			Checkpoint point = o.AddComponent<Checkpoint>();
			point.m_bubbleManager = bubbleManager;
			return point;
		}
		Checkpoint checkpoint = Point("Checkpoint", 8f);
		// Finish at z -2 lies behind the ants at 0, -0.5 and -1; only it is the finish and gets
		// the path, timer, pause button and victory menu.
		Checkpoint finish = Point("Finish", -2f);
		finish.m_bFinish = true;
		finish.m_pathAnimatorA = path;
		finish.m_gameTimer = timer;

		GameObject livesObject = Make("Lives");
		Lives lives = livesObject.AddComponent<Lives>();
		// Three Life children under Lives, each showing its alive texture at first.
		lives.m_lives = Enumerable.Range(1, 3).Select(i => Make("Life " + i, livesObject).AddComponent<Life>()).ToArray();
		foreach (Life life in lives.m_lives) {
			life.m_tAlive = new Texture("life alive");
			life.m_tDead = new Texture("life dead");
			life.gameObject.AddComponent<GUITexture>().texture = life.m_tAlive;
		}

		// The tag is copied by Instantiate, so clones of a Jelly template are found by
		// FindGameObjectsWithTag while the template itself never is.
		GameObject Template(string name, string tag) {
			GameObject template = Host.Template(name);
			template.tag = tag;
			Art(template, name);
			return template;
		}
		GameObject jellyTrap = Template("jelly trap", "Jelly");
		GameObject stars = Template("stars", "Jelly");
		// Points at its own object; Instantiate remaps fields that point at the original to the
		// copy, so each clone's m_parent is the clone.
		stars.AddComponent<Stars>().m_parent = stars;
		GameObject[] fruits = { Template("apple", "Untagged"), Template("pear", "Untagged") };
		AudioClip stuck = new AudioClip("stuck", 1f);
		AudioClip getStuck = new AudioClip("get stuck", 1f);
		// Every ant shares the lives, both templates and the stuck clips.
		T Ant<T>(string name, float z) where T : AntAI, new() {
			GameObject o = Make(name, null, true, 0f, z);
			Art(o, "ant");
			o.AddComponent<Animation>();
			o.AddComponent<AudioSource>();
			T ant = o.AddComponent<T>();
			ant.m_lives = lives;
			ant.m_jellyTrap = jellyTrap;
			ant.m_stars = stars;
			ant.m_acStuck = stuck;
			ant.m_acGetStuck = getStuck;
			return ant;
		}
		// A chain lead to Ant 1 to Ant 2, linked both ways through m_children and m_parent.
		LeadAntAI lead = Ant<LeadAntAI>("Lead ant", 0f);
		AntAI ant1 = Ant<AntAI>("Ant 1", -0.5f);
		AntAI ant2 = Ant<AntAI>("Ant 2", -1f);
		lead.m_children = new[] { ant1 };
		ant1.m_parent = lead;
		ant1.m_children = new[] { ant2 };
		ant2.m_parent = ant1;
		lead.m_acMarching = new AudioClip("march", 1f);
		lead.m_acJustDoinThePanic = new AudioClip("panic", 1f);
		lead.m_signs = signs;
		lead.m_v2CheckpointReturnOffset = new Vector2(0f, -1f);

		// The number child is made at the same x and z as its bubble. Every bubble points at the
		// lead ant, so this must come after the ants.
		PathBubble Bubble(string name, float x, float z) {
			GameObject o = Make(name, null, true, x, z);
			o.AddComponent<SpriteRenderer>().sprite = bubbleSprite;
			PathBubble bubble = o.AddComponent<PathBubble>();
			GameObject number = Make(name + " number", o, true, x, z);
			Art(number, null);
			bubble.m_number = number.AddComponent<Number>();
			bubble.m_normalSprite = bubbleSprite;
			bubble.m_v3FruitOffset = new Vector3(0f, 0.5f, 0f);
			bubble.m_spriteManager = sprites;
			bubble.m_leadAnt = lead;
			bubble.m_light = highlight;
			bubble.m_hand = hand;
			bubble.m_fruits = fruits;
			return bubble;
		}
		// Three rows of two at x -1 and 1, z 2, 4 and 6; each bubble links to the whole row before
		// and after it.
		PathBubble[] roots = { Bubble("A0", -1f, 2f), Bubble("A1", 1f, 2f) };
		PathBubble[] middle = { Bubble("B0", -1f, 4f), Bubble("B1", 1f, 4f) };
		PathBubble[] leaves = { Bubble("C0", -1f, 6f), Bubble("C1", 1f, 6f) };
		foreach (PathBubble root in roots) {
			root.m_childBubbles = middle;
			// Roots lead back to Finish; leaves, below, lead to Checkpoint.
			root.m_checkpoint = finish;
		}
		foreach (PathBubble bubble in middle) {
			bubble.m_parentBubbles = roots;
			bubble.m_childBubbles = leaves;
		}
		foreach (PathBubble leaf in leaves) {
			leaf.m_parentBubbles = middle;
			leaf.m_checkpoint = checkpoint;
		}
		bubbleManager.m_childBubbles = roots;
		bubbleManager.m_solving = solving;
		bubbleManager.m_particleEmitters = fireworks;
		bubbleManager.m_hand = hand;
		bubbleManager.m_helpMenu = help;
		bubbleManager.m_helpText = helpText;

		// The menus.
		Mute_Button Mute(string name, GameObject menu, bool sound) {
			GameObject o = Menu(name, menu, true);
			Mute_Button mute = o.AddComponent<Mute_Button>();
			mute.m_bSound = sound;
			mute.m_bMusic = !sound;
			mute.m_musicSource = camera;
			// Sound takes textures 0 and 1, music 2 and 3; the object starts showing its on
			// texture.
			mute.m_tOnTexture = soundTextures[sound ? 0 : 2];
			mute.m_tOffTexture = soundTextures[sound ? 1 : 3];
			o.GetComponent<GUITexture>().texture = mute.m_tOnTexture;
			return mute;
		}
		GameObject mainMenu = Menu("Main menu");
		loading.m_mainMenu = mainMenu;
		Play_Button play = Button<Play_Button>("Play", mainMenu);
		// Same type as Play; the tutorial differs only by m_bStartTutorial, set below.
		Play_Button tutorial = Button<Play_Button>("Tutorial", mainMenu);
		Open_Menu_Button credits = Button<Open_Menu_Button>("Credits", mainMenu);
		Mute_Button[] mainMuteButtons = { Mute("Sound", mainMenu, true), Mute("Music", mainMenu, false) };
		Manage(mainMenu, new BaseButton[] { play, tutorial, credits, Button<URL_Button>("More Games", mainMenu), Button<Exit_Button>("Exit", mainMenu) }, mainMuteButtons);

		// Made at the root with no menu; Button leaves it active, so it is hidden right away.
		Pause_Button pauseButton = Button<Pause_Button>("Pause", null);
		GameObject pause = pauseButton.gameObject;
		pause.SetActive(false);
		lead.m_HUD = pause;
		finish.m_pauseButton = pause;

		GameObject modeMenu = Menu("Mode menu");
		string[] modes = { "Evens", "Odds", "Colours", "Shapes" };
		// One slot more than the modes, for Back at the last index; the option numbers 0 to 3
		// follow the modes' order.
		BaseButton[] modeButtons = new BaseButton[modes.Length + 1];
		for (int i = 0; i < modes.Length; i++) {
			User_Choice_Button choice = Button<User_Choice_Button>(modes[i], modeMenu);
			choice.m_nOptionNumber = i;
			choice.m_bubbleManager = bubbleManager;
			choice.m_menu = modeMenu;
			choice.m_otherMenu = pause;
			choice.m_pathAnimatorA = path;
			choice.m_gameTimer = timer;
			choice.m_gameMusic = gameMusic;
			modeButtons[i] = choice;
		}
		Open_Menu_Button back = Button<Open_Menu_Button>("Back", modeMenu);
		back.m_menu = modeMenu;
		back.m_newMenu = mainMenu;
		modeButtons[modes.Length] = back;
		Manage(modeMenu, modeButtons);
		foreach (Play_Button start in new[] { play, tutorial }) {
			start.m_menu = mainMenu;
			start.m_newMenu = modeMenu;
			start.m_bubbleManager = bubbleManager;
		}
		tutorial.m_bStartTutorial = true;

		GameObject creditsMenu = Menu("Credits menu");
		GameObject creditsText = Make("Credits", creditsMenu);
		creditsText.AddComponent<GUIText>();
		creditsText.AddComponent<GUIText_Color>().labelColor = new Color(1f, 1f, 1f, 1f);
		creditsText.AddComponent<AboutText>();
		creditsText.AddComponent<CreditScroll>();
		Open_Menu_Button creditsBack = Button<Open_Menu_Button>("Credits back", creditsMenu);
		creditsBack.m_menu = creditsMenu;
		creditsBack.m_newMenu = mainMenu;
		credits.m_menu = mainMenu;
		credits.m_newMenu = creditsMenu;

		Restart_Button Restart(string name, GameObject menu) {
			Restart_Button restart = Button<Restart_Button>(name, menu);
			restart.m_menu = menu;
			restart.m_pauseButton = pause;
			restart.m_pathAnimatorA = path;
			restart.m_leadAnt = lead;
			restart.m_bubbleManager = bubbleManager;
			restart.m_gameTimer = timer;
			return restart;
		}
		// Every quit button gets the main menu's mute buttons, whichever menu it sits on.
		Return_to_MainMenu Quit(string name, GameObject menu) {
			Return_to_MainMenu quit = Button<Return_to_MainMenu>(name, menu);
			quit.m_menu = menu;
			quit.m_mainMenu = mainMenu;
			quit.m_pauseButton = pause;
			quit.m_helpText = help;
			quit.m_pathAnimatorA = path;
			quit.m_leadAnt = lead;
			quit.m_bubbleManager = bubbleManager;
			quit.m_muteButtons = mainMuteButtons;
			quit.m_gameMusic = gameMusic;
			return quit;
		}
		// Unlike the other menus, the pause menu is created active.
		GameObject pauseMenu = Menu("Pause menu", null, true);
		Resume_Button resume = Button<Resume_Button>("Resume", pauseMenu);
		resume.m_menu = pauseMenu;
		resume.m_gameTimer = timer;
		pauseButton.m_pauseMenu = pauseMenu;
		pauseButton.m_muteButtons = new[] { Mute("Pause sound", pauseMenu, true), Mute("Pause music", pauseMenu, false) };
		pauseButton.m_gameTimer = timer;
		Manage(pauseMenu, new BaseButton[] { resume, Restart("Restart", pauseMenu), Quit("Quit to menu", pauseMenu) }, pauseButton.m_muteButtons);

		lead.m_retryMenu = Menu("Retry menu");
		Manage(lead.m_retryMenu, new BaseButton[] { Restart("Retry", lead.m_retryMenu), Quit("Retry quit", lead.m_retryMenu) });

		GameObject victoryMenu = Menu("Victory menu");
		finish.m_mainMenu = victoryMenu;
		// The time texts are children of the victory menu, so they show only with it.
		timer.m_txtCurrentTime = Make("Time", victoryMenu).AddComponent<GUIText>();
		timer.m_txtBestTime = Make("Best time", victoryMenu).AddComponent<GUIText>();
		// Only Play again sets m_bResetSwap.
		Restart("Play again", victoryMenu).m_bResetSwap = true;
		Quit("Victory quit", victoryMenu);
	}
}
