using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class sudoku : MonoBehaviour
{
	#region Variables
	private ScoreCount Scoring;			// Controls the scoring
	public  GameObject DifficultLable;	// Difficulty label on the desktop
	private string strDifficult;		// String representation of difficulty
	private bool cellIsSelect;			// Flag of the cell being selected
	private int cellSelectX;			// X-coordinate of the cell selected
	private int cellSelectY;			// Y-coordinate of the cell selected
	private GameObject objectCellSelect;// The cell, which is selected
	private bool notesMode;				// Flag pencil / pen
	public  UISprite notesSprite;		// Pen / pencil switch picture
	private int countFilledCells;		// The number of filled cells
	private int errorCount;				// The number of mistakes made in the pass
	private int supScore;				// Maximum score for completion of this level
	private GameObject highlightHintObject;
	private int countHints;				// The number of tips
	public UILabel hintsLabel;			// The number of tips on the desktop	
	public GameObject winPanel;			// Pop-up window to win
	public Transform field;
	public DifficultTypes Difficulty;	// Class for storing the difficulty
	private FlurryControll flurry;		// Controls the sending of events Flurry
	private bool OptionAutoRemoveNotes;	// Flag of automatic removal of the pencil
	private bool OptionAutoSelect;		// Flag of the mark with the same numbers
	private bool OptionHighlightLines;	// Flag of lines crossing highlight
	private bool OptionShowTimer;		// Flag timer on the board
	public GameObject bottomNumbers;	// Buttons to enter a number
	//-------Flying Button-------
	private GameObject flyingButton;
	private Vector3 sPosFlyingButton;
	//---------------------------
	public GameObject mainMenu;
	public GameObject gameScreen;
	private GameObject[][] objectCells = new GameObject[9][];
	private List<int>[][] notes = new List<int>[9][];
	private List<UISprite> highlightEqualNumbers = new List<UISprite>();
	private List<UISprite> highlightEqualNotes = new List<UISprite>();
	private int highlightNumbers = -1;
	private int hintCellX, hintCellY;
	private bool animationIsPlay;
	private bool animationEnds;
	
	#endregion
	
	#region MonoBehaviour
	/// <summary>
	/// Before the first frame update.
	/// </summary>
	void Awake()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;		//Not dimming the display
		flurry = new FlurryControll();
		animationEnds = false;
		for(int i = 0 ; i < 9 ; i++) {
			Transform temp = bottomNumbers.transform.GetChild(i);
			temp.gameObject.AddComponent("TweenRotation");
			temp.gameObject.AddComponent("tweenControler");
			temp.gameObject.GetComponent<TweenRotation>().enabled = false;
			notes[i] = new List<int>[9];
			objectCells[i] = new GameObject[9];
			for(int j = 0 ; j < 9 ; j++) {
				notes[i][j] = new List<int>();
			}
		}
		for(int k = 0 ; k < field.childCount ; k++) {
			if(field.GetChild(k).name.Length == 1) {
				Transform square = field.GetChild(k);
				for(int l = 0 ; l < square.childCount ; l++) {
					int x1 = square.GetChild(l).GetComponent<Coordinates>().getX();
					int y1 = square.GetChild(l).GetComponent<Coordinates>().getY();
					objectCells[x1][y1] = square.GetChild(l).gameObject;
				}
			}
		}
	}
	#endregion

	#region Accessors
	/// <summary>Sets the flag of the mark with the same numbers</summary>
	public void setOptionAutoSelect(bool flag)
	{
		OptionAutoSelect = flag;
	}
	/// <summary>Gets the animation flag</summary>
	public bool getAnimationIsPlay()
	{
		return animationIsPlay;
	}
	#endregion

	#region main battle methods
	/// <summary>
	/// Ultimately, Controls the logic of the game.
	/// Generates a new field and / or loading files to save
	/// </summary>
	/// <param name="difficulty">Game Mode</param>
	/// <param name="loadGame">Flag loading level</param>
	public void runGame(string difficulty, bool loadGame)
	{
		globalVar.stGame = statusGame.inGameMode;		// Flag game mode on
		flurry.beginGame(difficulty, loadGame);			// Sends the event start to Flurry
		// clearCells resets countFilledCells to 0. Both branches below then count the given cells
		// again, so it must run before filledStartCells.
		clearCells();									// Clear field
		strDifficult = difficulty;

		switch(difficulty){
		case "Elementary" :
			DifficultLable.GetComponent<UISprite>().spriteName = "Elementary(GameMode)";	//Set the rate h1
			Difficulty = new ElementaryDif();			// Initialize class difficulty
			break;
		case "Easy" :
			DifficultLable.GetComponent<UISprite>().spriteName = "Easy(GameMode)";			//Set the rate h1
			Difficulty = new EasyDif();					// Initialize class difficulty
			break;
		case "Medium" :
			DifficultLable.GetComponent<UISprite>().spriteName = "Medium(GameMode)";		//Set the rate h1
			Difficulty = new MediumDif();				// Initialize class difficulty
			break;
		case "Hard" :
			DifficultLable.GetComponent<UISprite>().spriteName = "Hard(GameMode)";			//Set the rate h1
			Difficulty = new HardDif();					// Initialize class difficulty
			break;
		case "Expert" :
			DifficultLable.GetComponent<UISprite>().spriteName = "Expert(GameMode)";		//Set the rate h1
			Difficulty = new ExpertDif();				// Initialize class difficulty
			break;
		}
		DifficultLable.GetComponent<UISprite>().MakePixelPerfect();

		Scoring = GetComponent<ScoreCount>();			// Gets an instance of the class

		// The save loader is expected to fill countHints, errorCount and supScore through the
		// setters. Scoring and the timer are not re-initialized on this path.
		if(loadGame) {									// If you should upload a file object
			GetComponent<saveGame>().load(Difficulty, strDifficult);
			filledStartCells();							// Allocate cells
		}
		else {											// Generating a new field
			gameObject.GetComponent<FieldSudoku>().generationGameField(difficulty);
			filledStartCells();							// Allocate cells
			// The empty-cell count, 81 - countFilledCells, is only valid after filledStartCells
			// has counted the given cells. That is why this line must follow the call above.
			Difficulty.RecalculateRate(81 - countFilledCells);//Re-estimates the complexity of
			// Each empty cell is worth at most 170 points. For example, 30 given cells leave 51
			// empty, so supScore = 51 * 170 = 8670. A loaded game does not set it here;
			// setSupScore is expected to supply it.
			supScore = (81 - countFilledCells) * 170;	// Define the maximum number of points that you can get
			Scoring.Initialization(Difficulty);			// Initialize Scorecount
			GetComponent<time>().init();				// Initialize time
			GetComponent<saveGame>().gameStarted(strDifficult);			// Records the start of the game
		}
		OptionAutoRemoveNotes = GetComponent<optionVar>().getAutoRemoveNotes();	// Sets the flag of automation notes
		OptionAutoSelect = GetComponent<optionVar>().getAutoSelect();			// Sets the flag of automation of the same numbers
		OptionHighlightLines = GetComponent<optionVar>().getHighlightLines();	// Sets the flag illuminating intersecting lines
		OptionShowTimer = GetComponent<optionVar>().getShowTimer();				// Sets the flag show timer

		// countHints was set either by clearCells (5) or by the loaded save. A zero count shows an
		// empty label instead of "0".
		hintsLabel.text = countHints.ToString();								// Displays the number of prompts on the desktop
		if(countHints == 0) {
			hintsLabel.text = string.Empty;
		}
		Scoring.UpdateLable();													// Displays rate on your desktop
		
		if (OptionShowTimer) {										// Show the timer on the desktop according to the settings
			GetComponent<time>().watch.GetChild(0).GetChild(0).GetComponent<UILabel>().enabled = true;
		} else {
			GetComponent<time>().watch.GetChild(0).GetChild(0).GetComponent<UILabel>().enabled = false;
		}

		// A digit already placed nine times, whether given or loaded, has its input button hidden.
		// Notes are kept here because deleteNotes is false.
		for(int i = 0 ; i < 9 ; i++) {							// Hide the buttons that will no longer be used in the game
			if(Scoring.getSymbolCount()[i] == 9) {
				disableBottomNumber(i + 1, false);
			}
		}

		hintsLabel.GetComponent<flashing>().updateTimer();		// If you can, sets the flag flashing
		AdController.Show();									// Show ad
	}
	private void filledStartCells()
	{
		for(int i = 0 ; i < 9 ; i++) {
			NGUITools.SetActive(bottomNumbers.transform.GetChild(i).gameObject, true);
			for(int j = 0 ; j < 9 ; j++) {
				int curentCell = getCurentCells()[i][j];
				if(curentCell != -1) {
					countFilledCells++;
					Transform trans = objectCells[i][j].transform.FindChild("Background");
					trans.GetComponent<UISprite>().spriteName = "ButtomNumber(GameMode)";
					if(globalVar.scene == globalVar.runningScene.big) {
						trans.localScale = new Vector3(70f, 70f, 1f);
					} else {
						trans.localScale = new Vector3(33f, 33f, 1f);
					}
					trans.GetComponent<UISprite>().enabled = true;
					trans = objectCells[i][j].transform.FindChild("Pen");
					trans.GetComponent<UISprite>().spriteName = curentCell.ToString() + "Pen(GameMode)";
					trans.GetComponent<UISprite>().enabled = true;
					// A given cell is marked only for counting and display; it is then overwritten
					// with the solution value. For given cells the two values are expected to be
					// equal.
					getCurentCells()[i][j] =  getSolutionCells()[i][j];	// Field of logic fills
				}
			}
		}
	}
	#endregion
	
	#region Highlight and select cell
	public void selectedCell(GameObject oj, bool playingAudio = true)
	{
		// animationEnds is set only by the completion spins in fillingCell. While those spins run,
		// selection is still allowed; any other running animation blocks it.
		if(!animationEnds && animationIsPlay) {
			return;
		}
		Sounds local = field.GetComponent<Sounds>();
		suondVar sound = field.GetComponent<suondVar>();
		if(playingAudio) {
			local.audioClip = sound.selectCell;
			local.play();
		}
		Coordinates temp = oj.GetComponent<Coordinates>();
		int x = temp.getX();
		int y = temp.getY();
		int curentCell = getCurentCells()[x][y];
		// A digit highlight set by highlightAllNumbers is cleared fully when a cell with a
		// different value is picked. The normal cancel functions do nothing here because
		// cellIsSelect was turned off.
		if(highlightNumbers != -1 && highlightNumbers != getCurentCells()[x][y]) {
			cancelSpecAllHighlight();
		}
		highlightNumbers = -1;
		if(cellIsSelect) {													// If you have a selected cell
			if(objectCellSelect == oj) {									// When pressed the selected cell, then disable the selection
				cancelEqualeNotesHighlight();
				cancelEqualeNumberHighlight();
				cancelIntersectionHighlight();
				cellIsSelect = false;
				Transform trans = oj.transform.FindChild("Emphasis");
				trans.GetComponent<UISprite>().enabled = false;
				objectCellSelect = null;
				return;
			}
			// Only the first highlighted sprite is checked, because of the break. If it shows the
			// same value as the new cell, the same-number highlights are kept and only the
			// selection and cross lines move.
			foreach(UISprite sd in highlightEqualNumbers) {
				Coordinates ss = sd.transform.parent.GetComponent<Coordinates>();
				if(getCurentCells()[ss.getX()][ss.getY()] == curentCell) {
					cancelIntersectionHighlight();						// Turn off intersection highlight
					cellIsSelect = true;
					objectCellSelect = oj;								// Change cell active
					cellSelectX = oj.GetComponent<Coordinates>().getX();// Change cell active
					cellSelectY = oj.GetComponent<Coordinates>().getY();// Change cell active
					activeIntersectionHighlight();						// Turn on intersection highlight
					return;												// Otherwise we go to the next if
				}
				break;
			}
		}
		// Note highlights for cells that do not hold the new value as a note are turned off here.
		// The list itself is emptied just below.
		foreach(UISprite cs in highlightEqualNotes) {
			Coordinates ss = cs.transform.parent.GetComponent<Coordinates>();
			if(!notes[ss.getX()][ss.getY()].Contains(curentCell)) {
				cs.enabled = false;
			}
		}
		cancelOldHintHighlight();
		cancelEqualeNumberHighlight();
		cancelIntersectionHighlight();
		if(cellIsSelect){														// Previous selected is highlighted differently
			Transform trs = objectCellSelect.transform.FindChild("Emphasis");
			trs.GetComponent<UISprite>().enabled = false;
		}
		cellIsSelect = true;
		objectCellSelect = oj;
		cellSelectX = oj.GetComponent<Coordinates>().getX();	// Change cell active
		cellSelectY = oj.GetComponent<Coordinates>().getY();	// Change cell active
		Transform tempTran = oj.transform.FindChild("Emphasis");
		tempTran.GetComponent<UISprite>().enabled = true;		// Highlights the cell
		// An empty cell gets a red frame and a filled cell a green one.
		if(getCurentCells()[cellSelectX][cellSelectY] == -1) {
			tempTran.GetComponent<UISprite>().spriteName = "RedEmphasis(GameMode)";
		} else {
			tempTran.GetComponent<UISprite>().spriteName = "GreenEmphasis(GameMode)";
		}
		activeEqualeNotesHighlight();							// Highlight like notes
		activeEqualeNumberHighlight();							// Highlight numbers as a
		activeIntersectionHighlight();							// Turn on intersection highlight
	}
	
	public void activeEqualeNotesHighlight(){												//Highlight on
		if(cellIsSelect && OptionAutoSelect) {
			for(int i = 0 ; i < 9 ; i++) {
				for(int j = 0 ; j < 9 ; j++) {
					// If the selected cell is empty its value is -1, which no note holds, so
					// nothing is highlighted.
					if(notes[i][j].Contains(getCurentCells()[cellSelectX][cellSelectY])) {
						Transform trans = objectCells[i][j].transform.FindChild("Emphasis");
						highlightEqualNotes.Add(trans.GetComponent<UISprite>());
						trans.GetComponent<UISprite>().spriteName = "RedEmphasis(GameMode)";
						trans.GetComponent<UISprite>().enabled = true;
					}
				}
			}
		}
	}
	
	public void activeEqualeNumberHighlight(){												//Highlight on
		if(cellIsSelect && OptionAutoSelect) {
			for(int i = 0 ; i < 9 ; i++) {
				for(int j = 0 ; j < 9 ; j++) {
					// When the selected cell is empty, every empty cell matches -1. They are
					// skipped because -1 never equals the solution.
					if(getCurentCells()[i][j] == getCurentCells()[cellSelectX][cellSelectY]) {
						Transform trans = objectCells[i][j].transform.FindChild("Emphasis");
						if(getCurentCells()[i][j] == getSolutionCells()[i][j]) {
							highlightEqualNumbers.Add(trans.GetComponent<UISprite>());
							trans.GetComponent<UISprite>().spriteName = "GreenEmphasis(GameMode)";
							trans.GetComponent<UISprite>().enabled = true;
						}
					}
				}
			}
		}
	}
	public void activeIntersectionHighlight(){											//Highlight on
		int x = cellSelectX, y = cellSelectY;
		if(cellIsSelect && OptionHighlightLines)
		{
			for(int i = 0; i < 9 ; i++)
			{
				// Column index i runs along row x and the row index runs along column y. Only the
				// default sprites are swapped to red, so other looks are left as they are.
				// cancelIntersectionHighlight must later run with the same cellSelectX and
				// cellSelectY to undo it.
				Transform trans = objectCells[x][i].transform.FindChild("Background");
				string tempString = trans.GetComponent<UISprite>().spriteName;
				if(tempString == "ButtomNumber(GameMode)") {
					trans.GetComponent<UISprite>().spriteName = "RedNumberButtom(GameMode)";
				} else 
				if(tempString == "BrownCell(GameMode)") {
					trans.GetComponent<UISprite>().spriteName = "RedCell(GameMode)";
				}
				trans = objectCells[i][y].transform.FindChild("Background");
				tempString = trans.GetComponent<UISprite>().spriteName;
				if(tempString == "ButtomNumber(GameMode)") {
					trans.GetComponent<UISprite>().spriteName = "RedNumberButtom(GameMode)";
				} else 
				if(tempString == "BrownCell(GameMode)") {
					trans.GetComponent<UISprite>().spriteName = "RedCell(GameMode)";
				}
			}
		}
	}
	public void cancelOldHintHighlight(){
		if(highlightHintObject != null) {
			highlightHintObject.transform.GetComponent<UISprite>().enabled = false;
			highlightHintObject = null;
		}
	}
	public void cancelEqualeNotesHighlight(){											//Highlight off
		// These cancels do nothing once cellIsSelect is false or the option is off. Any highlights
		// left then are cleared by cancelSpecAllHighlight.
		if(cellIsSelect && OptionAutoSelect) {
			for(int i = 0; i < highlightEqualNotes.Count ; i++) {
				highlightEqualNotes[i].enabled = false;
			}
			highlightEqualNotes.Clear();
		}
	}
	public void cancelEqualeNumberHighlight(){											//Highlight off
		if(cellIsSelect && OptionAutoSelect) {
			for(int i = 0; i < highlightEqualNumbers.Count ; i++) {
				highlightEqualNumbers[i].enabled = false;
			}
			highlightEqualNumbers.Clear();
		}
	}
	public void cancelIntersectionHighlight(){											//Highlight off
		if(cellIsSelect && OptionHighlightLines)
		{
			int x = cellSelectX, y = cellSelectY;
			for(int i = 0; i < 9 ; i++)
			{
				Transform trans = objectCells[x][i].transform.FindChild("Background");
				string tempString = trans.GetComponent<UISprite>().spriteName;
				if(tempString == "RedNumberButtom(GameMode)") {
					trans.GetComponent<UISprite>().spriteName = "ButtomNumber(GameMode)";
				} else 
				if(tempString == "RedCell(GameMode)") {
					trans.GetComponent<UISprite>().spriteName = "BrownCell(GameMode)";
				}
				trans = objectCells[i][y].transform.FindChild("Background");
				tempString = trans.GetComponent<UISprite>().spriteName;
				if(tempString == "RedNumberButtom(GameMode)") {
					trans.GetComponent<UISprite>().spriteName = "ButtomNumber(GameMode)";
				} else 
				if(tempString == "RedCell(GameMode)") {
					trans.GetComponent<UISprite>().spriteName = "BrownCell(GameMode)";
				}
			}
		}
	}
	private void cancelSpecAllHighlight()
	{
		for(int i = 0; i < highlightEqualNotes.Count ; i++) {
			highlightEqualNotes[i].enabled = false;
		}
		highlightEqualNotes.Clear();
		for(int i = 0; i < highlightEqualNumbers.Count ; i++) {
			highlightEqualNumbers[i].enabled = false;
		}
		highlightEqualNumbers.Clear();
	}
	#endregion

	#region Cells and buttons input
	///<summary>When you click on a button active entry numbers</summary>
	///<param name = "num"> input number (1, .., 9) </param>
	public void inputNumber(int num)
	{
		if(!cellIsSelect || animationIsPlay) {										// If unmarked cell, or handle cell
			return;
		}
		int x = cellSelectX;
		int y = cellSelectY;
		Transform child;
		Sounds local = field.GetComponent<Sounds>();
		suondVar sound = field.GetComponent<suondVar>();
		if(notesMode) {																// If the input notes
			// A note can only be toggled when the solution at this cell is not 0. The sprite is
			// found by its child name, which is the digit itself.
			if(getSolutionCells()[x][y] != 0) {										// If a filled cell
				child = objectCellSelect.transform.FindChild("Pencil");
				foreach(UISprite tempSprite in child.GetComponentsInChildren<UISprite>()) {
					if(tempSprite.transform.name == num.ToString()) {
						if(notes[x][y].Contains(num)) {
							notes[x][y].Remove(num);
						} else {
							notes[x][y].Add(num);
						}
						tempSprite.enabled = !tempSprite.enabled;
						local.audioClip = sound.writePencil;
						local.play();
						break;
					}
				}
			}
		}
		else if (num == getSolutionCells()[x][y]){	// Check the number entered	
			flyingButton = bottomNumbers.transform.FindChild("numButton"+num.ToString()).gameObject;
			sPosFlyingButton = flyingButton.transform.position;
			animationIsPlay = true;
			Vector3 translation = objectCells[x][y].transform.position - flyingButton.transform.position;
			// Travel time is the 2D distance divided by 1500 units per second, so a 750-unit move
			// takes 0.5 s. The big scene is 2.3 times slower.
			float translationLen = Mathf.Pow(Mathf.Pow(translation.x,2) + Mathf.Pow(translation.y,2),0.5f);
			float time = translationLen/(1500f);
			time = (globalVar.scene == globalVar.runningScene.big)?time*2.3f:time;
			TweenPosition tp = TweenPosition.Begin(flyingButton, time , objectCells[x][y].transform.position - flyingButton.transform.parent.localPosition);
			tp.method = UITweener.Method.EaseIn;
			tp.eventReceiver = gameObject;
			tp.callWhenFinished = "completionFillingCell";
		} else {
			// A wrong digit plays the error animation on its button and counts one mistake. The
			// cell is never filled with a wrong digit.
			flyingButton = bottomNumbers.transform.FindChild("numButton"+num.ToString()).gameObject;
			var tc = flyingButton.GetComponent<tweenControler>();
			tc.setCellObject(objectCells[x][y]);
			tc.setRotateDuration(0.3f);
			animationIsPlay = true;
			tc.setMusic(local, sound);
			tc.playingErrorAnimation();
			errorCount++;
			Scoring.UpdateFromField("Error");						// Please add an extra point to errors
		}
	}
	public void highlightAllNumbers(int num) {
		if(!OptionAutoSelect) {
			return;
		}
		if(highlightNumbers == num) {
			return;
		}
		bool found = false;
		// The first cell holding num is selected so its equal numbers light up. The selection is
		// then dropped, which leaves only the highlight. If num is nowhere on the board, nothing
		// changes.
		for(int i = 0; i < 9 && !found; i++) {
			for(int j = 0; j < 9 && !found; j++) {
				if(getCurentCells()[i][j] == num) {
					if(objectCellSelect != objectCells[i][j]) {
						selectedCell(objectCells[i][j]);
					}
					found = true;
				}
			}
		}
		if(!found) {
			return;
		}
		highlightNumbers = num;
		cancelIntersectionHighlight();						// Turn off intersection highlight
		cellIsSelect = false;
	}
	public void stopTweenTransform() {						//This method stops TweenPosition,
		animationIsPlay = false;							//which is called when the button is pressed
	}
	public void completionFillingCell() {					//This method is called after the button has flown to the cell
		animationIsPlay = false;
		// The target is taken from the current selection. The selection must not change while the
		// button flies, which the animationIsPlay checks prevent.
		fillingCell(cellSelectX, cellSelectY, objectCellSelect);
		flyingButton.transform.position = sPosFlyingButton;
		flyingButton.GetComponent<numButtonControl>().activeTweenAlpha();
		Transform trans = objectCellSelect.transform.FindChild("Emphasis");
		trans.GetComponent<UISprite>().spriteName = "GreenEmphasis(GameMode)";
		Sounds local = field.GetComponent<Sounds>();
		suondVar sound = field.GetComponent<suondVar>();
		local.audioClip = sound.writePen;
		local.play();
		// Notes must be removed before the highlight is turned back on, so that removed notes are
		// not highlighted again.
		removeNotes(cellSelectX, cellSelectY);								// remove all similar pencils
		activeEqualeNotesHighlight();										// Highlight movement
		activeEqualeNumberHighlight();										// Highlight movement
		activeIntersectionHighlight();										// Highlight movement
		checkSolution();
	}
	#endregion

	#region Cell filling
	/// <summary>if cell is select and he was empty, function return true, else return false</summary>
	public bool cellIsSelectAndEmpty()
	{
		return cellIsSelect && getCurentCells()[cellSelectX][cellSelectY] == -1;
	}
	/// <summary> Change pen or pencil mode</summary>
	public void switchNotesMode()
	{
		if(animationIsPlay) {
			return;
		}
		notesMode = !notesMode;
		// Change picture
		if(!notesMode) {
			notesSprite.spriteName = "Pen(GameMode)";
			notesSprite.MakePixelPerfect();
		} else {
			notesSprite.spriteName = "Pencil(GameMode)";
			notesSprite.MakePixelPerfect();
		}

		for(int i = 0 ; i < bottomNumbers.transform.childCount ; i++) {
			float duration = 0.25f;
			Transform transN = bottomNumbers.transform.GetChild(i);
			UISprite numB = transN.FindChild("Number").GetComponent<UISprite>();
			UISprite backB = transN.FindChild("WoodBackground").GetComponent<UISprite>();
			var tAlpha = backB.GetComponent<TweenAlpha>();
			var tColor = numB.GetComponent<TweenColor>();
			// The first time, a fade tween is created. Switching back to pen attaches
			// destroyTweens, so the fade component is removed when the reverse play ends.
			if(tAlpha == null) {
				tAlpha = TweenAlpha.Begin(backB.gameObject, duration, 0f);
			} else {
				if(notesMode) {
					tAlpha = TweenAlpha.Begin(backB.gameObject, duration, 0f);
				} else {
					tAlpha.eventReceiver = gameObject;
					tAlpha.callWhenFinished = "destroyTweens";
				}
			}
			// Sets the starting alpha for the direction about to play. Play(true) fades to 0 in
			// pencil mode; Play(false) fades back toward 1.
			tAlpha.GetComponent<UISprite>().alpha = notesMode ? 1f : 0f;
			tAlpha.from = 1f;
			tAlpha.to = 0f;
			if(tColor == null) {
				tColor = TweenColor.Begin(numB.gameObject, duration, new Color32(27,9,0,255));
			}
			// Number buttons do not respond as UIButtons in pencil mode.
			transN.GetComponent<UIButton>().enabled = !notesMode;
			tAlpha.Play(notesMode);
			tColor.Play(notesMode);
		}
	}
	private void destroyTweens()
	{
		for(int i = 0 ; i < bottomNumbers.transform.childCount ; i++) {
			Transform transN = bottomNumbers.transform.GetChild(i);
			UISprite backB = transN.FindChild("WoodBackground").GetComponent<UISprite>();
			var tAlpha = backB.GetComponent<TweenAlpha>();
			Destroy(tAlpha);
		}
	}
	/// <summary> Use hint</summary>
	public void useHint()
	{
		// An empty hint count raises the global flag that the wallet toolbar reads, even when the
		// request was only refused because an animation is playing.
		if(countHints == 0 || animationIsPlay) {
			globalVar.hintsCountIsEmpty = true;							// It loads ToolBar in GWallet.cs
			return;
		}
		// In pencil mode the switch back to pen is animated first. The hint then runs again after
		// 0.3 s, which matches the 0.25 s tween. Touch is blocked in between.
		if(notesMode) {
			switchNotesMode();
			Invoke("useHint", 0.3f);								// Again call after tweening pen back
			NGUITools.SetActive(GetComponent<CrossingsScreens>().blockedTouch, true);
			return;
		} else {
			NGUITools.SetActive(GetComponent<CrossingsScreens>().blockedTouch, false);
		}
		cancelOldHintHighlight();
		cancelEqualeNotesHighlight();
		cancelEqualeNumberHighlight();
		cancelIntersectionHighlight();
		countHints--;
		Flurry.EventUseHint();
		hintsLabel.text = countHints.ToString();									// Displays the number of prompts on the desktop
		if(countHints == 0) {
			hintsLabel.text = string.Empty;
		}
		hintsLabel.transform.parent.GetComponent<Sounds>().play();
		// Picks the r-th still-empty cell in row-major order. 81 - countFilledCells is the number
		// of empty cells, so r is in 0 .. empties-1 and the walk below stops on an empty cell. For
		// example, with 3 empty cells r is 0, 1 or 2, and r = 2 lands on the third empty cell
		// found.
		int r = Random.Range(0, ( 81 - countFilledCells ));							// Select the current cell at random
		int x = 0, y = -1;
		// The loop starts at y = -1 so the first y++ gives cell [0][0]. It ends when r drops to
		// -1, which happens on the (r+1)-th empty cell. This relies on countFilledCells matching
		// the board; if it counts more empties than exist, x runs past 8.
		while(r != -1) {
			y++;
			if(y == 9) {
				y = 0;
				x++;
			}
			if(getCurentCells()[x][y] == -1) {
				r--;
			}
		}
		// The hint fills a random cell, not the selected one. The selection is dropped so
		// completionUseHint can select the hinted cell.
		if(cellIsSelect) {															//Disable selected cell
			objectCellSelect.transform.FindChild("Emphasis").GetComponent<UISprite>().enabled = false;
			cellIsSelect = false;
		}
		hintCellX = x;
		hintCellY = y;
		flyingButton = bottomNumbers.transform.FindChild("numButton" + getSolutionCells()[x][y]).gameObject;
		sPosFlyingButton = flyingButton.transform.position;
		animationIsPlay = true;
		Vector3 translation = objectCells[x][y].transform.position - flyingButton.transform.position;
		float translationLen = Mathf.Pow(Mathf.Pow(translation.x,2) + Mathf.Pow(translation.y,2),0.5f);
		float time = translationLen/(1500f);
		time = (globalVar.scene == globalVar.runningScene.big)?time*2.3f:time;
		TweenPosition tp = TweenPosition.Begin(flyingButton, time , objectCells[x][y].transform.position - flyingButton.transform.parent.localPosition);
		tp.method = UITweener.Method.EaseIn;
		tp.eventReceiver = gameObject;
		tp.callWhenFinished = "completionUseHint";
	}
	public void completionUseHint()													//This method is called after anime move the button to the desired field
	{
		flyingButton.GetComponent<numButtonControl>().activeTweenAlpha();
		flyingButton.transform.position = sPosFlyingButton;
		animationIsPlay = false;
		int x = hintCellX;
		int y = hintCellY;

		Sounds local = field.GetComponent<Sounds>();
		suondVar sound = field.GetComponent<suondVar>();
		local.audioClip = sound.writePen;
		local.play();
		// A filled hint cell awards no points because updateScore is false.
		fillingCell(x, y, objectCells[x][y], false);									// Fills the cell
		removeNotes(x, y);																// remove all similar pencils
		Transform cellTranform = objectCells[x][y].transform.FindChild("Emphasis");
		cellTranform.GetComponent<UISprite>().spriteName = "GreenEmphasis(GameMode)";
		cellTranform.GetComponent<UISprite>().enabled = true;
		// This frame stays on until cancelOldHintHighlight runs on the next selection or hint.
		highlightHintObject = cellTranform.gameObject;
		selectedCell(objectCells[x][y]);
		checkSolution();
	}
	/// <summary>This is a common place for filling the field</summary>
	/// <param name="x">filled cell's abscissa</param>
	/// <param name="y">filled cell's ordinate</param>
	/// <param name="oj">Game object filled cell</param>
	/// <param name="updateScore">install the update score</param>
	private void fillingCell(int x, int y, GameObject oj, bool updateScore = true)
	{
		hintsLabel.GetComponent<flashing>().updateTimer();						// The stop of the vortex behind requests hints
		int curentSolution = getSolutionCells()[x][y];
		// Each call counts one more filled cell, and checkSolution ends the game at 81. The cell
		// must be empty when this is called, or the count overshoots.
		countFilledCells++;
		Transform trans = oj.transform.FindChild("Pencil");
		foreach(UISprite tempSprite in trans.GetComponentsInChildren<UISprite>()) {
			tempSprite.enabled = false;
		}
		notes[x][y].Clear();
		trans = oj.transform.FindChild("Background");
		trans.GetComponent<UISprite>().spriteName = "ButtomNumber(GameMode)";
		if(globalVar.scene == globalVar.runningScene.big) {
			trans.localScale = new Vector3(70f, 70f, 1f);
		} else {
			trans.localScale = new Vector3(33f, 33f, 1f);
		}
		trans.GetComponent<UISprite>().enabled = true;
		trans = oj.transform.FindChild("Pen");
		trans.GetComponent<UISprite>().spriteName = curentSolution.ToString() + "Pen(GameMode)";
		trans.GetComponent<UISprite>().enabled = true;
		getCurentCells()[x][y] =  curentSolution;								// In the logical desktop number set solution

		Scoring.numberInputEvent(x,y);											// Notification Scorecount about the input, to
																								// update information in its structures
		if(updateScore) {
			Scoring.CheckField(x, y);											// Recalculate the points for filling a sub-frame (square, row, column)
		}
		// The counts are indexed from 0, so digit d is at [d - 1]. When a digit reaches nine, its
		// button is disabled and its notes are removed everywhere.
		if(Scoring.getSymbolCount()[curentSolution - 1] == 9) {					// If done 9 of a kind number
			disableBottomNumber(curentSolution);								// Disable number
			for(int i = 0 ; i < 9 ; i++) {
				for(int j = 0 ; j < 9 ; j++) {
					// The break only leaves the inner loop. Only the first cell with this digit in
					// each row spins.
					if(getCurentCells()[i][j] == curentSolution){
						animationIsPlay = true;
						animationEnds = true;
						objectCells[i][j].GetComponent<mySpin>().activeRotate();
						break;
					}
				}
			}
		}
		CheckFilled check = GetComponent<CheckFilled>();					// Get an instance of the class
		if(check.rowIsFilled(x,y)){
			for(int i = 0 ; i < 9 ; i++){
				animationEnds = true;
				animationIsPlay = true;
				objectCells[x][i].GetComponent<mySpin>().activeRotate();
			}
		}
		if(check.columnIsFilled(x,y)){
			for(int i = 0 ; i < 9 ; i++){
				animationEnds = true;
				animationIsPlay = true;
				objectCells[i][y].GetComponent<mySpin>().activeRotate();
			}
		}
		if(check.squareIsFilled(x,y)){
			// The cell's parent is its 3x3 square, and its nine children are the cells spun here.
			Transform temp = objectCells[x][y].transform.parent;
			for(int i = 0 ; i < 9 ; i++){
				animationEnds = true;
				animationIsPlay = true;
				temp.GetChild(i).GetComponent<mySpin>().activeRotate();
			}
		}
		// Any completion spin unlocks input again after 1 s through disableAnimation.
		if(animationIsPlay) {													// If the animation has begun when you enter a number
			Invoke("disableAnimation",1f);
		}
	}
	#endregion

	#region Notes
	/// <summary>
	/// Delete all the same numbers notes
	/// v.0.1.6.5
	/// </summary>
	/// <param name="x">abscissa filled cell</param>
	/// <param name="y">ordinate filled cell</param>
	public void removeNotes(int x, int y)
	{
		if(OptionAutoRemoveNotes) {
			int num = getCurentCells()[x][y];										// Number in the cell
			// The parent object's name is a single digit naming the 3x3 square, and subtracting 48
			// turns that character into its number. row and column are then the top-left cell of
			// that square. For example, b = 5 gives row 3 and column 6.
			int b = objectCells[x][y].transform.parent.name[0] - 48;				// The square in which we input the number
			int row = b / 3 * 3;
			int column = b % 3 * 3;
			Transform child;
			for(int i = 0; i < 9; i++) {
				if(notes[x][i].Contains(num)) {												// Delete a row of notes
					notes[x][i].Remove(num);												// Delete note
					child = objectCells[x][i].transform.FindChild("Pencil");				// Find a pencil, which is the child object cell
					foreach(UISprite tempSprite in child.GetComponentsInChildren<UISprite>()) {	// Pull up all the pencils
						if(tempSprite.name == num.ToString()) {
							tempSprite.enabled = false;										// Delete the pencil image
							break;
						}
					}
				}
				if(notes[i][y].Contains(num)) {												// Delete column notes
					notes[i][y].Remove(num);
					child = objectCells[i][y].transform.FindChild("Pencil");
					foreach(UISprite tempSprite in child.GetComponentsInChildren<UISprite>()) {
						if(tempSprite.name == num.ToString()) {
							tempSprite.enabled = false;
							break;
						}
					}
				}									
				// i runs 0..8 over the nine cells of the square. For example, with row 3 and
				// column 6, i = 4 gives the cell [4][7].
				int x2 = row + i/3 , y2 = column + i % 3;
				if(notes[x2][y2].Contains(num)) {											// Delete the pencils subframe
					notes[x2][y2].Remove(num);
					child = objectCells[x2][y2].transform.FindChild("Pencil");
					foreach(UISprite tempSprite in child.GetComponentsInChildren<UISprite>()) {
						if(tempSprite.name == num.ToString()) {
							tempSprite.enabled = false;
							break;
						}
					}
				}
			}
		}
	}
	#endregion

	#region Game completion
	/// <summary>Checks whether the whole field is filled and finishes the game</summary>
	private void checkSolution()
	{
		// The game is won once all 81 cells are filled. Because the board only accepts correct
		// digits, this is the only check needed.
		if(countFilledCells == 81) {
			Scoring.UpdateFromEndGame(countHints);
			// The save flag is cleared and the bookmark removed, so a finished game cannot be
			// resumed.
			PlayerPrefs.SetInt("HaveSave", 0);
			GetComponent<time>().freeze();
			GetComponent<saveGame>().clearBookmark();
			AdController.Hide();
			gameObject.GetComponent<ChartBoostManager>().ShowChartBoost();
			Invoke("showWinPanel", 1f);
		}
	}
	/// <summary>Fills and shows the pop-up window to win</summary>
	private void showWinPanel()
	{
		PlayerPrefs.SetInt("HaveSave", 0);
		globalVar.stGame = statusGame.inWinPanel;
		flurry.endGame(strDifficult);
		if(winPanel) {
			UIFont boldFont, regularFont;
			if(globalVar.scene == globalVar.runningScene.big) {
				boldFont = GetComponent<globalVar>().bigBold;
				regularFont = GetComponent<globalVar>().bigRegular;
			} else {
				boldFont = GetComponent<globalVar>().smallBold;
				regularFont = GetComponent<globalVar>().smallRegular;
			}
			int seconds = GetComponent<time>().getSeconds();
			int score = GetComponent<ScoreCount>().getScore();
			Transform labels = winPanel.transform.FindChild("PopUp").FindChild("Labels");
			labels.FindChild("Time").GetComponent<UILabel>().text = "Time: " + GetComponent<time>().intToString(seconds);
			int bestTime = GetComponent<saveGame>().getBestTime(strDifficult);
			UILabel bestTimeLabel = labels.FindChild("BestTime").GetComponent<UILabel>();
			// -1 means no best time has been stored yet. Lower times are better.
			if(bestTime == -1 || bestTime > seconds) {								// New best time
				bestTimeLabel.text = "Best Time: " + GetComponent<time>().intToString(seconds);
				bestTimeLabel.font = boldFont;
			} else {
				bestTimeLabel.text = "Best Time: " + GetComponent<time>().intToString(bestTime);
				bestTimeLabel.font = regularFont;
			}
			if(globalVar.scene == globalVar.runningScene.big) {
				bestTimeLabel.MakePixelPerfect();
			}
			labels.FindChild("LevelScore").GetComponent<UILabel>().text = "Level Score: " + score.ToString();
			int bestScore = GetComponent<saveGame>().getBestScore(strDifficult);
			UILabel bestScoreLabel = labels.FindChild("BestScore").GetComponent<UILabel>();
			if(bestScore < score) {													// New best score
				bestScoreLabel.text = "Best Score: " + score.ToString();
				bestScoreLabel.font = boldFont;
			} else {
				bestScoreLabel.text = "Best Score: " + bestScore.ToString();
				bestScoreLabel.font = regularFont;
			}
			if(globalVar.scene == globalVar.runningScene.big) {
				bestScoreLabel.MakePixelPerfect();
			}
			// The new result is stored only after the best values above are read, so the labels
			// compare against the old record.
			GetComponent<saveGame>().gameIsWin(strDifficult, score, GetComponent<time>().getSeconds());
			Transform popUp = winPanel.transform.FindChild("PopUp");
			UISprite playAgain = popUp.FindChild("PlayAgain").GetComponent<UISprite>();
			UILabel message = labels.FindChild("Message").GetComponent<UILabel>();
			GetComponent<saveGame>().updateMessage(message, playAgain, strDifficult);
			UISprite rating = labels.FindChild("ScaleRating").FindChild("Rating").GetComponent<UISprite>();
			GetComponent<saveGame>().updateRating(rating, score, supScore, errorCount);
			TweenAlpha shadowAlpha = winPanel.transform.FindChild("Shadow").GetComponent<TweenAlpha>();
			TweenScale popUpScale = popUp.GetComponent<TweenScale>();
			shadowAlpha.Reset();
			shadowAlpha.Play(true);
			popUpScale.Reset();
			popUpScale.Play(true);
			optionVar options = GetComponent<optionVar>();
			float musicVolume = options.audioMusic.audio.volume;					// Remember the music volume
			// The music is lowered to 40% of the effects volume, and only when it is above that
			// level. SoundDown restores the saved volume.
			if(options.audioMusic.audio.volume > 0f) {								// Turn the music down while the win sound plays
				float lowVolume = 0.4f * options.audioEffect.audio.volume;
				if(options.audioMusic.audio.volume > options.audioEffect.audio.volume) {
					options.audioMusic.audio.volume = lowVolume;
				} else if(options.audioMusic.audio.volume > lowVolume) {
					options.audioMusic.audio.volume = lowVolume;
				}
			}
			winPanel.GetComponent<Sounds>().play();
			NGUITools.SetActive(winPanel, true);
			StartCoroutine(SoundDown(musicVolume));
			rating.GetComponent<rememberLocation>().loadPosition();
			// With no message, the rating is moved down to fill the gap left by the empty label.
			if(message.text == string.Empty) {
				Vector3 pos = rating.transform.position;
				rating.transform.position = new Vector3(pos.x, 20f, pos.z);
			}
		} else {
			Debug.LogError("no include winMenu pop-up");
		}
	}
	/// <summary>Restores the music volume when the win sound is nearly over</summary>
	private IEnumerator SoundDown(float vol)
	{
		float length = winPanel.GetComponent<Sounds>().audioClip.length;
		// The volume is restored 1.153 s before the clip ends. A clip shorter than that restores
		// it at once.
		yield return new WaitForSeconds(length - 1.153f);
		GetComponent<optionVar>().audioMusic.audio.volume = vol;
	}
	#endregion
	
	#region Cell Clearing
	/// <summary>Playing field cleared from the previous game </summary>
	private void clearCells()
	{
		cancelEqualeNotesHighlight();														// If highlighted forbidden function highlight
		cancelEqualeNumberHighlight();														// If highlighted forbidden function highlight
		cancelIntersectionHighlight();														// If highlighted forbidden function highlight
		cancelOldHintHighlight();
		cancelSpecAllHighlight();
		notesSprite.spriteName = "Pen(GameMode)";
		notesSprite.GetComponent<UISprite>().MakePixelPerfect();
		for(int i = 0; i < 9; i++) {
			for(int j = 0; j < 9; j++) {
				Transform trans = objectCells[i][j].transform.FindChild("Background");
				trans.GetComponent<UISprite>().spriteName = "BrownCell(GameMode)";
				if(globalVar.scene == globalVar.runningScene.big) {
					trans.localScale = new Vector3(56f, 56f, 1f);
				} else {
					trans.localScale = new Vector3(26f, 26f, 1f);
				}
				trans.GetComponent<UISprite>().enabled = true;
				trans = objectCells[i][j].transform.FindChild("Pen");
				trans.GetComponent<UISprite>().enabled = false;
				if(notes[i][j].Count != 0) {
					trans = objectCells[i][j].transform.FindChild("Pencil");
					for(int k = 0 ; k < 9 ; k++) {											// Rather they disable all the notes
						trans.GetChild(k).GetComponent<UISprite>().enabled = false;
					}
					notes[i][j].Clear();													// Clears the list notes
				}
			}
		}
		animationIsPlay = false;
		countHints = 5;
		hintsLabel.text = countHints.ToString();											// Sets the number of hints on the desktop (5)
		highlightNumbers = -1;
		errorCount = 0;																		// The count of errors
		countFilledCells = 0;																// The count of filled cells
		// The cancels above need cellIsSelect set, so the selection is cleared only after they
		// run.
		if(cellIsSelect) {																	//deselect cell
			objectCellSelect.transform.FindChild("Emphasis").GetComponent<UISprite>().enabled = false;
			cellIsSelect = false;
		}
		notesMode = false;																	//Transfers App to a pen
		for(int i = 0 ; i < bottomNumbers.transform.childCount ; i++) {						// Re-enable all the button numbers at the bottom of the desktop
			Transform transN = bottomNumbers.transform.GetChild(i);
			UISprite numB = transN.FindChild("Number").GetComponent<UISprite>();
			UISprite backB = transN.FindChild("WoodBackground").GetComponent<UISprite>();
			var tAlpha = backB.GetComponent<TweenAlpha>();
			var tColor = numB.GetComponent<TweenColor>();
			// Destroying the tweens here lets switchNotesMode create fresh ones, and the colours
			// are reset by hand.
			Destroy(tAlpha);
			Destroy(tColor);
			numB.color = Color.white;
			backB.alpha = 1f;
		}
		objectCellSelect = null;
	}
	#endregion
	
	#region Checking and autofilling cell
	/// <summary>
	/// Сheck the same cell objects.
	/// </summary>
	/// <returns><c>true</c>, if object cells are the same number, <c>false</c> otherwise.</returns>
	/// <param name='oj1'>first object cell</param>
	/// <param name='oj2'>second object cell</param>
	private bool selectedSameNumber(GameObject oj1, GameObject oj2)
	{
		Coordinates tempSelect1 = oj1.transform.GetComponent<Coordinates>();
		Coordinates tempSelect2 = oj2.transform.GetComponent<Coordinates>();
		if(getCurentCells()[tempSelect1.getX()][tempSelect1.getY()] == -1) {
			return false;
		}
		if(getCurentCells()[tempSelect1.getX()][tempSelect1.getY()] == getCurentCells()[tempSelect2.getX()][tempSelect2.getY()]) {
			return true;
		}
		return false;
	}
	/// Current cells - such in solution cells, but some element is empty cell (-1)
	private int[][] getCurentCells()
	{
		return gameObject.GetComponent<FieldSudoku>().currentCells;
	}
	/// Solution cells - cells puzzle with the correct sudoku solution
	private int[][] getSolutionCells()
	{
		return gameObject.GetComponent<FieldSudoku>().solutionCells;
	}
	#endregion

	#region secondary methods
	/// <summary>
	/// Disables key modes, when all 9 numbers were introduced to cells
	/// v.0.1.6.5
	/// </summary>
	/// <param name="num">Dissolved number</param>
	private void disableBottomNumber(int num, bool deleteNotes = true)
	{
		NGUITools.SetActive(bottomNumbers.transform.FindChild("numButton" + num.ToString()).gameObject, false);
		if(deleteNotes) {
			for(int i = 0; i < 9; i++) {
				for(int j = 0; j < 9; j++) {
					if(notes[i][j].Contains(num)) {
						Transform trans = objectCells[i][j].transform.FindChild("Pencil").FindChild(num.ToString());
						trans.GetComponent<UISprite>().enabled = false;
						notes[i][j].Remove(num);
					}
				}
			}
		}
	}
	#endregion

	#region buttons checking
	/// <summary>
	/// Toggles the desktop on the main menu
	/// </summary>
	public void goToMainMenu()
	{
		if(animationIsPlay) {
			return;
		}
		globalVar.stGame = statusGame.other;			// Back and the Save button both leave the game here
		GetComponent<CrossingsScreens>().inverseCrossing(gameScreen, mainMenu);
		AdController.Hide();
		// Progress is saved when leaving to the menu. Notes are saved along with the board so they
		// can be restored with writesNotes.
		GetComponent<saveGame>().save(getCurentCells(), getSolutionCells(), notes, strDifficult, countHints, Scoring.getScore(), GetComponent<time>().getSeconds(), Scoring.getRate(), supScore, errorCount);
		GetComponent<saveGame>().showBookmark();
	}
	#endregion
	
	#region Platform implementation

	private void OnApplicationPause()
	{
		// Progress is saved only during play, not while the win panel is showing.
		if(globalVar.stGame == statusGame.inGameMode) {
			GetComponent<saveGame>().save(getCurentCells(), getSolutionCells(), notes, strDifficult, countHints, Scoring.getScore(), GetComponent<time>().getSeconds(), Scoring.getRate(), supScore, errorCount);
		}
	}
	#endregion

	#region setter and getter
	/// <summary>Sets the number hints</summary>
	public void setCountHints(int h){
		countHints = h;
	}
	/// <summary>Sets the number of errors</summary>
	public void setCountError(int CountErr){
		errorCount = CountErr;	
	}
	/// <summary>Sets the maximum possible score for the loading</summary>
	public void setSupScore(int supScr){
		supScore = supScr;	
	}
	/// <summary>Sets the pencil from the original file</summary>
	public void writesNotes(string strNotes){
		// Each '.' ends one cell, so k only advances on a dot. Each digit before a dot is a note
		// for cell k, at row k/9 and column k%9. For example, "3.." puts note 3 in cell [0][0] and
		// leaves cell [0][1] empty. The string must hold no more than 81 cells and only the digits
		// 1-9 and '.'.
		int k = 0;//k-Count of cells
		for(int j = 0 ; j < strNotes.Length ; j++) {
			if(strNotes[j] == '.') {
				k++;
				continue;
			}
			// Subtracting 48 turns a character digit into its number. The same character is also
			// used as the child name under "Pencil".
			int num = strNotes[j] - 48;
			notes[k/9][k%9].Add(num);
			objectCells[k/9][k%9].transform.FindChild("Pencil").FindChild(strNotes[j].ToString()).GetComponent<UISprite>().enabled = true;
		}
	}
	/// <summary>Gets a string representation of the current level of difficulty</summary>
	public string getCurentDifficult(){
		return strDifficult;
	}
	/// <summary>Get the animation flag</summary>
	public bool getStatusAnimation()
	{
		return animationIsPlay;
	}
	/// <summary>Disables the flag animation</summary>
	public void disableAnimation()
	{
		animationEnds = false;
		animationIsPlay = false;
	}
	#endregion
}
