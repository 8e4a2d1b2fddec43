/*
 * Builds in code the object tree that the game's scripts expect, and gives the host lookups on it.
 * Start resets the engine, sets the screen size and network reachability, and registers Build
 * under both level names. It then loads a one-object boot scene and runs two frames; Engine.Frame
 * builds any level asked for at the end of a frame. Build makes the "sudoku" root that carries the
 * game scripts, and a UIRoot/Anchor tree with the menu, game screen, option screens and pop-ups.
 * It then wires the scripts' fields to those objects. Find, Tap and Board read that tree by
 * slash-separated paths under Anchor.
 */
using System;
using System.Text;
using UnityEngine;

/// <summary>
/// Builds the boot scene and the game scene of shared/scene.md in code, as the editor's scene files would,
/// and gives the host a few lookups. Positions are in the units of the NGUI layout, 720 by 1280.
/// </summary>
public static class Scene
{
	/// <summary>
	/// Starts the game as the phone does: screen size, network, the boot scene, then two frames so the
	/// level loads and runs its first frame.
	/// </summary>
	public static void Start(int width, int height, bool online)
	{
		// Resets first, so a second Start begins with no objects, scenes, timers or time.
		// PlayerPrefs are kept.
		Engine.Reset();
		Screen.width = width;
		Screen.height = height;
		// The online flag becomes local-network reachability, or none.
		Application.internetReachability = online ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
		// Both level names build the same scene, so whichever one is asked for gives this layout.
		Engine.RegisterScene("mainScreen", Build);
		Engine.RegisterScene("smallScreen", Build);
		// The boot object wakes only after this builder returns, since LoadScene activates the
		// roots last.
		Engine.LoadScene(() => new GameObject("boot").AddComponent<switchScenes>());
		// The first frame runs the boot scene's Start. A level asked for then is built at the end
		// of that frame, and the second frame runs the level's Start and Update.
		Engine.Frame();
		Engine.Frame();
	}

	/// <summary>The object at PATH below the Anchor, inactive too; null if there is none.</summary>
	public static GameObject Find(string path)
	{
		// Needs the game scene to be loaded, since Anchor() gives null before there is a UIRoot.
		// Inactive objects are found too, because FindChild does not check activity.
		Transform t = Anchor().FindChild(path);
		return t == null ? null : t.gameObject;
	}

	/// <summary>Touches the object at PATH and runs a frame; false, with a line said, if a finger could not reach it.</summary>
	public static bool Tap(string path)
	{
		GameObject go = Find(path);
		GameObject blocked = Find("BlockedTouch");
		// Checks in order: a missing object, then an object not active in the hierarchy, then
		// whether the BlockedTouch overlay is switched on. The overlay is checked by its own
		// activeSelf.
		string refused = go == null ? "no object " : !go.activeInHierarchy ? "not active: " : blocked.activeSelf ? "touch blocked: " : null;
		if (refused != null)
		{
			Console.WriteLine(refused + path);
			return false;
		}
		// OnClick goes only to the scripts on this object, not its children. DontRequireReceiver
		// keeps an object without OnClick from logging an error.
		go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		Engine.Frame();
		return true;
	}

	/// <summary>The board as the cells show it: nine rows of the digit of each shown Pen, '.' for none.</summary>
	public static string Board()
	{
		StringBuilder sb = new StringBuilder();
		// x is the board row and y the column. For row 4, column 7, the square is 4/3*3+7/3 = 5
		// and the cell is 4%3*3+7%3 = 4, so the path is "gameScreen/field/5/4/Pen".
		for (int x = 0; x < 9; x++)
		{
			for (int y = 0; y < 9; y++)
			{
				UISprite pen = Find("gameScreen/field/" + (x / 3 * 3 + y / 3) + "/" + (x % 3 * 3 + y % 3) + "/Pen").GetComponent<UISprite>();
				// A hidden Pen, or one with an empty sprite name, shows as '.'. Otherwise the
				// first character of the sprite name is shown.
				sb.Append(pen.enabled && pen.spriteName.Length > 0 ? pen.spriteName[0] : '.');
			}
			sb.Append('\n');
		}
		return sb.ToString();
	}

	static Transform Anchor()
	{
		// Roots is a copy of the engine's root list. The first root named UIRoot is used.
		foreach (GameObject go in Engine.Roots)
			if (go.name == "UIRoot") return go.transform.FindChild("Anchor");
		return null;
	}

//	============================================================THE GAME SCENE============================================================
	static void Build()
	{
		// A root that carries every game script added at the end of Build. Many fields point back
		// to it.
		GameObject sd = Obj("sudoku", null, 0, 0);
		AudioSource music = Obj("Music", sd, 0, 0).AddComponent<AudioSource>();
		AudioSource effects = Obj("Effects", sd, 0, 0).AddComponent<AudioSource>();
		GameObject root = Obj("UIRoot", null, 0, 0);
		// Scales the layout so that its full height spans two units: with a height of 1280 the
		// scale is 1/640.
		root.transform.localScale = Vector3.one * (2f / Screen.height);
		GameObject anchor = Obj("Anchor", root, 0, 0);
		anchor.tag = "Anchor";
		UIAnchor uiAnchor = anchor.AddComponent<UIAnchor>();

		// main menu
		GameObject menu = Obj("mainMenu", anchor, 0, 0);
		menu.tag = "Menu";
		UISprite menuBackground = Sprite("background", menu, 0, 0, true);
		menuBackground.transform.localScale = new Vector3(720, 1280, 1);
		menuBackground.gameObject.AddComponent<autoScaleMainBackground>();
		// These names must match saveGame's arrayDifficult, which finds the buttons, their Lock
		// and their Bookmark by name.
		string[] levels = { "Elementary", "Easy", "Medium", "Hard", "Expert" };
		runButtonControl[] runs = new runButtonControl[5];
		for (int i = 0; i < 5; i++)
		{
			// Stacks the buttons 120 apart, from y 250 for Elementary down to -230 for Expert.
			GameObject b = Obj(levels[i], menu, 0, 250 - 120 * i);
			runs[i] = b.AddComponent<runButtonControl>();
			// The button sends pressOnStart to itself, where runButtonControl is attached.
			Message(b, "pressOnStart", b, false);
			// The Lock starts shown and the Bookmark hidden. saveGame.updateUnlockLevel and
			// setBookmark switch them later.
			Sprite("Lock", b, 180, 0, true);
			Sprite("Bookmark", b, -220, 0, false);
		}
		GameObject help = Obj("Help", menu, -240, -420);
		GameObject leader = Obj("LeaderBord", menu, -80, -420);
		GameObject settings = Obj("Settings", menu, 80, -420);
		GameObject stats = Obj("Stats", menu, 240, -420);
		GameObject turnOffAds = Obj("TurnOffAds", menu, 0, -540);
		// This button buys the removal of ads. It is also handed to GoogleIABEventListener and
		// HideTurnOffAds at the end of Build.
		turnOffAds.AddComponent<InAppBilling>().Buy = InAppBilling.Purchase.Ad;

		// game screen
		GameObject game = Obj("gameScreen", anchor, 0, 0);
		game.tag = "Menu";
		Sprite("background", game, 0, 0, true).transform.localScale = new Vector3(720, 1280, 1);
		UISprite difficult = Sprite("Difficult", game, 0, 560, true);
		GameObject score = Obj("Score", game, -250, 560);
		score.AddComponent<UIAnchor>();
		UILabel scoreLabel = score.AddComponent<UILabel>();
		GameObject watch = Obj("Watch", game, 250, 560);
		// The time script gets Watch, and the Clock label sits below it.
		Label("Label", Obj("Clock", watch, 0, 0), 0, 0);
		GameObject field = Obj("field", game, 0, 120);
		field.AddComponent<UIAnchor>();
		field.AddComponent<Sounds>();
		suondVar clips = field.AddComponent<suondVar>();
		clips.writePen = new AudioClip("writePen", 0.3f);
		clips.writePencil = new AudioClip("writePencil", 0.3f);
		clips.selectCell = new AudioClip("selectCell", 0.2f);
		clips.errorMove = new AudioClip("errorMove", 0.5f);
		clips.errorFail = new AudioClip("errorFail", 0.5f);
		for (int s = 0; s < 9; s++)
		{
			// square s holds rows s/3*3.., columns s%3*3..; its cell t lies at row t/3, column t%3 within it
			GameObject square = Obj(s.ToString(), field, (s % 3 - 1) * 210, (1 - s / 3) * 210);
			for (int t = 0; t < 9; t++)
			{
				// Spaces the cells 70 apart within a square: cell 0 at (-70, 70), cell 4 at the
				// centre, cell 8 at (70, -70).
				GameObject cell = Obj(t.ToString(), square, (t % 3 - 1) * 70, (1 - t / 3) * 70);
				cell.AddComponent<Coordinates>();
				// Every cell gets the sudoku root's transform, where the game scripts live.
				cell.AddComponent<CellsControl>().mysudoku = sd.transform;
				cell.AddComponent<mySpin>();
				Message(cell, "selectCells", cell, false);
				Sprite("Background", cell, 0, 0, true).transform.localScale = new Vector3(56, 56, 1);
				// The Pen starts hidden, and Board reads '.' until a script shows it.
				Sprite("Pen", cell, 0, 0, false);
				GameObject pencil = Obj("Pencil", cell, 0, 0);
				// Nine hidden note sprites named "1" to "9" on a 3x3 grid 20 apart: 1 at (-20,
				// 20), 5 at the centre, 9 at (20, -20).
				for (int d = 1; d <= 9; d++)
					Sprite(d.ToString(), pencil, ((d - 1) % 3 - 1) * 20, (1 - (d - 1) / 3) * 20, false);
				Sprite("Emphasis", cell, 0, 0, false).transform.localScale = new Vector3(70, 70, 1);
			}
		}
		GameObject numButtons = Obj("numButtons", game, 0, -300);
		for (int k = 1; k <= 9; k++)
		{
			// Spaces the buttons 76 apart: numButton1 at x -304, numButton5 at 0, numButton9 at
			// 304.
			GameObject b = Obj("numButton" + k, numButtons, (k - 5) * 76, 0);
			numButtonControl control = b.AddComponent<numButtonControl>();
			control.mysudoku = sd.transform;
			control.indexNumButton = k;
			b.AddComponent<UIButton>();
			Message(b, "pressNumButton", b, false);
			Sprite("Number", b, 0, 0, true);
			Sprite("WoodBackground", b, 0, 0, true);
		}
		UISprite notes = Sprite("Notes", game, -220, -420, true);
		// The Notes and Hint buttons send their messages to the sudoku root, so they reach its
		// scripts rather than the button's.
		Message(notes.gameObject, "switchNotesMode", sd, false);
		GameObject hint = Obj("Hint", game, 0, -420);
		hint.AddComponent<Sounds>().audioClip = new AudioClip("hint", 0.5f);
		Message(hint, "useHint", sd, false);
		UILabel hintsLabel = Label("HintsLabel", hint, 30, 30);
		hintsLabel.gameObject.AddComponent<flashing>();
		GameObject save = Obj("Save", game, 220, -420);
		save.AddComponent<saveButtonControl>().mySudoku = sd;
		Message(save, "save", save, false);
		GameObject tutorialPanel = Obj("TutorialPanel", game, 0, -540);
		// Starts inactive. saveGame.gameIsWin also switches it off through
		// FieldSudoku.TutorialPanel.
		tutorialPanel.SetActive(false);

		// win panel
		GameObject win = PopUp(anchor, "WinMenu");
		win.AddComponent<Sounds>().audioClip = new AudioClip("win", 4f);
		Transform winPop = win.transform.FindChild("PopUp");
		GameObject labels = Obj("Labels", winPop.gameObject, 0, 0);
		string[] texts = { "Time", "BestTime", "LevelScore", "BestScore", "Message" };
		for (int i = 0; i < 5; i++)
			Label(texts[i], labels, 0, 200 - 60 * i);
		Sprite("Rating", Obj("ScaleRating", labels, 0, -120), 0, 0, true).gameObject.AddComponent<rememberLocation>();
		UISprite again = Sprite("PlayAgain", winPop.gameObject, 0, -260, true);
		// Renamed after Sprite set the name to the object's name. saveGame.updateMessage may swap
		// it to "TryIt(Win)".
		again.spriteName = "PlayAgain(Win)";
		playAgainControl playAgain = again.gameObject.AddComponent<playAgainControl>();
		playAgain.mySudoku = sd;
		Message(again.gameObject, "pressAgain", again.gameObject, false);

		// options
		GameObject option = Obj("OptionMenu", anchor, 0, 0);
		option.tag = "Menu";
		GameObject switches = Obj("Game", option, 0, 200);
		string[] rows = { "ARNotes", "HNotes", "ShowTimer", "UASelect" };
		for (int i = 0; i < 4; i++)
		{
			GameObject row = Obj(rows[i], switches, 0, 150 - 100 * i);
			// Each switch sprite carries a SliderControl. optionVar gets the parent Game transform
			// below as switches.
			Sprite("Slider_" + rows[i], row, 200, 0, true).gameObject.AddComponent<SliderControl>();
			Sprite(rows[i] + "Icon", row, -250, 0, true);
		}
		GameObject volume = Obj("Sounds", option, 0, -250);
		// Both volume sliders start at 1.
		Obj("Slider_Melody", Obj("Melody", volume, 0, 50), 100, 0).AddComponent<UISlider>().sliderValue = 1f;
		Obj("Slider_Effects", Obj("Effect", volume, 0, -50), 100, 0).AddComponent<UISlider>().sliderValue = 1f;
		Obj("Restore", option, 0, -500).AddComponent<Restore>();
		// Build runs while the engine is loading, so nothing wakes here. Objects left inactive
		// wake only when they are first shown.
		option.SetActive(false);

		GameObject statistics = Obj("Statistics", anchor, 0, 0);
		statistics.tag = "Menu";
		statistics.SetActive(false);
		GameObject tutorial = Obj("Tutorial", anchor, 0, 0);
		tutorial.tag = "Menu";
		tutorial.SetActive(false);

		// pop-ups
		GameObject resume = PopUp(anchor, "ResumePopUp");
		resumeControl resumeCtl = resume.AddComponent<resumeControl>();
		resumeCtl.mysudoku = sd.transform;
		resumeCtl.gameScreen = game;
		foreach (string answer in new[] { "Yes", "No" })
		{
			// Yes sits at x -120 and No at 120. Each sends "pressYes" or "pressNo" to the resume
			// pop-up itself.
			GameObject b = Button(resume, answer, answer == "Yes" ? -120 : 120);
			b.AddComponent<reseterAnimationResumePanel>();
			Message(b, "press" + answer, resume, false);
		}

		GameObject unlocked = PopUp(anchor, "UnlockedPopUp");
		// Buy sits at -120 and buys a level; Close sits at 120.
		Button(unlocked, "Buy", -120).AddComponent<InAppBilling>().Buy = InAppBilling.Purchase.Level;
		Close(Button(unlocked, "Close", 120), unlocked);

		GameObject noConnection = PopUp(anchor, "NoConnectionPopUp");
		Close(Button(noConnection, "Close", 0), noConnection);

		GameObject quit = PopUp(anchor, "QuitPopUp");
		GameObject yes = Button(quit, "Yes", 0);
		// When the quit pop-up's Shadow fade finishes, it calls goInQuitPopUp on the Yes button.
		TweenAlpha quitAlpha = quit.transform.FindChild("Shadow").GetComponent<TweenAlpha>();
		quitAlpha.eventReceiver = yes;
		quitAlpha.callWhenFinished = "goInQuitPopUp";

		GameObject rateIt = PopUp(anchor, "RateItPopUp");
		// Kept in step with answerNames: No sits at x -200, Later at 0, and RateIt at 200. Each
		// button also closes the pop-up.
		rateit.button[] answers = { rateit.button.no, rateit.button.later, rateit.button.rateit };
		string[] answerNames = { "No", "Later", "RateIt" };
		for (int i = 0; i < 3; i++)
		{
			GameObject b = Button(rateIt, answerNames[i], (i - 1) * 200);
			b.AddComponent<rateit>().buttonControl = answers[i];
			Close(b, rateIt);
		}

		// Built after the pop-ups as the last child of Anchor and left inactive. Tap refuses every
		// touch while it is switched on.
		GameObject blockedTouch = Obj("BlockedTouch", anchor, 0, 0);
		blockedTouch.SetActive(false);
		yes.AddComponent<Quit>().blocedTouch = blockedTouch;

		// the menu buttons that point at screens and pop-ups
		for (int i = 0; i < 5; i++)
		{
			// Every difficulty button gets the same resume pop-up and unlocked pop-up.
			runs[i].resumeScreen = resume;
			runs[i].unlockedPopUp = unlocked;
		}
		// Each corner menu button gets both an OpenMenu for its screen and a menuNavigateContoll
		// with the matching state. The leaderboard gets GooglePlay instead of OpenMenu.
		help.AddComponent<OpenMenu>().openMenu = tutorial;
		help.AddComponent<menuNavigateContoll>().to = statusGame.inTutorial;
		GooglePlay googlePlay = leader.AddComponent<GooglePlay>();
		googlePlay.PopUp = noConnection;
		googlePlay.disableScreen = blockedTouch;
		leader.AddComponent<menuNavigateContoll>().to = statusGame.inLeaderboard;
		settings.AddComponent<OpenMenu>().openMenu = option;
		settings.AddComponent<menuNavigateContoll>().to = statusGame.inOption;
		stats.AddComponent<OpenMenu>().openMenu = statistics;
		stats.AddComponent<menuNavigateContoll>().to = statusGame.inStatistics;
		playAgain.resumeScreen = resume;

		root.AddComponent<iosAutoScale>().anchor = uiAnchor;

		// the game object's scripts, in the order the scene lists them
		globalVar global = sd.AddComponent<globalVar>();
		// The six fonts are empty UIFont objects made by name.
		global.bigBold = new UIFont("bigBold");
		global.bigRegular = new UIFont("bigRegular");
		global.bigBoldForPart2 = new UIFont("bigBoldForPart2");
		global.bigRegularForPart2 = new UIFont("bigRegularForPart2");
		global.smallBold = new UIFont("smallBold");
		global.smallRegular = new UIFont("smallRegular");
		// sudoku gets the screens and widgets it shows. saveGame reads its mainMenu to find the
		// difficulty buttons.
		sudoku main = sd.AddComponent<sudoku>();
		main.DifficultLable = difficult.gameObject;
		main.notesSprite = notes;
		main.hintsLabel = hintsLabel;
		main.winPanel = win;
		main.field = field.transform;
		main.bottomNumbers = numButtons;
		main.mainMenu = menu;
		main.gameScreen = game;
		sd.AddComponent<FieldSudoku>().TutorialPanel = tutorialPanel;
		sd.AddComponent<CheckFilled>();
		// ScoreCount and saveGame reach FieldSudoku, CheckFilled, sudoku and time through
		// GetComponent, so all of them must sit on this one object.
		sd.AddComponent<ScoreCount>().scoreLabel = scoreLabel;
		sd.AddComponent<time>().watch = watch.transform;
		sd.AddComponent<saveGame>();
		optionVar options = sd.AddComponent<optionVar>();
		options.switches = switches.transform;
		options.volume = volume.transform;
		options.audioMusic = music;
		options.audioEffect = effects;
		// CrossingsScreens gets a reference to every screen and pop-up, BlockedTouch included.
		CrossingsScreens crossings = sd.AddComponent<CrossingsScreens>();
		crossings.mainScreen = menu;
		crossings.winScreen = win;
		crossings.optionScreen = option;
		crossings.statisticsScreen = statistics;
		crossings.gameScreen = game;
		crossings.resumeScreen = resume;
		crossings.unlockedScreen = unlocked;
		crossings.tutorialScreen = tutorial;
		crossings.blockedTouch = blockedTouch;
		crossings.noConnectionPopUp = noConnection;
		crossings.quitPopUp = quit;
		crossings.rateItPopUp = rateIt;
		gameCycle cycle = sd.AddComponent<gameCycle>();
		cycle.audioSrc = effects;
		cycle.backVoice = new AudioClip("backVoice", 0.4f);
		sd.AddComponent<Flurry>();
		sd.AddComponent<ChartBoostManager>();
		sd.AddComponent<Achievement>();
		GoogleIABEventListener iab = sd.AddComponent<GoogleIABEventListener>();
		iab.turnOfAdsButton = turnOffAds;
		iab.mySudoku = sd;
		sd.AddComponent<HideTurnOffAds>().turnOfAdsButton = turnOffAds;
		sd.AddComponent<GPGSEventListener>().playServies = leader;
	}

	/// <summary>
	/// The new object starts as a root and is moved under its parent. Its position is (x, y, 0) and
	/// its scale is 1.
	/// </summary>
	static GameObject Obj(string name, GameObject parent, float x, float y)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, 0);
		go.transform.localScale = Vector3.one;
		return go;
	}

	/// <summary>
	/// The sprite name equals the object name, and shown false leaves the sprite disabled.
	/// </summary>
	static UISprite Sprite(string name, GameObject parent, float x, float y, bool shown)
	{
		UISprite s = Obj(name, parent, x, y).AddComponent<UISprite>();
		s.spriteName = name;
		s.enabled = shown;
		return s;
	}

	static UILabel Label(string name, GameObject parent, float x, float y)
	{
		UILabel l = Obj(name, parent, x, y).AddComponent<UILabel>();
		// Starts empty, so Program.Show skips the label until a script writes to it.
		l.text = string.Empty;
		return l;
	}

	/// <summary>
	/// On a click, function is called on target, which may be another object than the button.
	/// children is passed on as includeChildren.
	/// </summary>
	static void Message(GameObject button, string function, GameObject target, bool children)
	{
		UIButtonMessage m = button.AddComponent<UIButtonMessage>();
		m.target = target;
		m.functionName = function;
		m.includeChildren = children;
	}

	/// <summary>A pop-up, inactive: a Shadow that fades in to 0.7 and a PopUp panel that grows from half size.</summary>
	static GameObject PopUp(GameObject anchor, string name)
	{
		GameObject p = Obj(name, anchor, 0, 0);
		GameObject shadow = Sprite("Shadow", p, 0, 0, true).gameObject;
		shadow.transform.localScale = new Vector3(720, 1280, 1);
		// The Shadow fades from 0 to 0.7 over 0.3 seconds. The tween starts disabled, and
		// resetTweenAlpha resets it when enabled; the pop-up is passed to it as DisableWhenFinish.
		TweenAlpha alpha = shadow.AddComponent<TweenAlpha>();
		alpha.from = 0f;
		alpha.to = 0.7f;
		alpha.duration = 0.3f;
		alpha.enabled = false;
		resetTweenAlpha resetAlpha = shadow.AddComponent<resetTweenAlpha>();
		resetAlpha.resetOnEnable = true;
		resetAlpha.DisableWhenFinish = p;
		GameObject pop = Obj("PopUp", p, 0, 0);
		pop.AddComponent<UIPanel>();
		// The panel grows from half size to full over 0.3 seconds, with the same reset and disable
		// setup as the Shadow.
		TweenScale scale = pop.AddComponent<TweenScale>();
		scale.from = Vector3.one * 0.5f;
		scale.to = Vector3.one;
		scale.duration = 0.3f;
		scale.enabled = false;
		resetTweenScale resetScale = pop.AddComponent<resetTweenScale>();
		resetScale.resetOnEnable = true;
		resetScale.DisableWhenFinish = p;
		// Switched off last, so pop-ups start hidden and their scripts wake only when first shown.
		p.SetActive(false);
		return p;
	}

	static GameObject Button(GameObject popUp, string name, float x)
	{
		// Buttons go under the pop-up's PopUp panel at y -150, so popUp must come from PopUp.
		return Obj(name, popUp.transform.FindChild("PopUp").gameObject, x, -150);
	}

	/// <summary>A button that closes its pop-up the way the phone's does.</summary>
	static void Close(GameObject button, GameObject popUp)
	{
		// playInvertedTween goes to the pop-up with includeChildren set to true. This reaches the
		// tweens on both its Shadow and its PopUp panel.
		button.AddComponent<nativeGoToMainMenu>();
		Message(button, "playInvertedTween", popUp, true);
	}
}
