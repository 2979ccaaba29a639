/*
 * Holds the GUI's assets and UI state. OnGUI is the per-frame entry: it picks a skin, calls the
 * render method for the current screenName, then draws any hint or chip popups on top. Other code
 * changes screens by assigning screenName, which takes effect on the next OnGUI pass. Also
 * includes a small parser that splits text on red and green tags into separately styled labels,
 * and the popup window functions whose buttons clear their own state.
 */
using UnityEngine;
using System.Collections;
public partial class GuiCS : MonoBehaviour {
	
	private bool debugGame = false;
	
	public GUISkin spaceSkin, spaceSkinHD;
	public GUISkin officeSkin, officeSkinHD;
	public GUISkin pizzaSkin, pizzaSkinHD;
	public GUISkin doodleSkin, doodleSkinHD;
	
	public float planetSizeRatio;
	public float shipSizeRatio;
	
	public Texture sliderActiveTexure;
	public Texture shieldOK;
	public Texture shieldRed;
	private const float labelDistanceFromPlanet = 0.33f;
	public Texture hud;
	public Texture hudEncounter;
	public Texture hudEvent;
	public Texture hudEscort;
	public Texture monsterSacrificeBG;
	public Texture StoreBG;
	
	public Texture headBoard;

	public Texture mapButton;
	public Texture backButton;
	
	public Texture mapUnavailable;
	
	public Texture packsLeft;
	public Texture packsLeftRed;
	
	public Texture fuelLevel;
	public Texture fuelLevelRed;
	
	public Texture fuelBar;
	public Texture fuelBarRed;
	public Texture fuelBarBlue;
	public Texture fuelBarBlack;
	
	public Texture emptySpace;
	
	public Texture AsteriodsLayover;
	public Texture buySellHeadboard;
	
	/// <summary>
	/// Checked first by EnableHint; it starts false and is set only when the popup's OK button
	/// copies enablehint into it.
	/// </summary>
	bool hints = false;
	
	bool openWebsiteState = false;
	bool openWebsiteWhichSite = false;// true for The more games site. 
	
	bool buySell = false;
	int mymin = 0;
	int price = 0;
	int mymax = 0;

	/// <summary>
	/// Both times are added to Time.time at game over to report session and total play time.
	/// </summary>
	float lastTime = 0.0f, totalTimePlayed;
	bool highScored = false;
			
	public AudioClip MusicTravel;
	public AudioClip MusicBattle;
	public AudioClip MusicMenu;
	
	int dbgCount = 0;
	
	ScreenName screenName = ScreenName.startScreen;
	HangarButton hangarButton;
	EncounterStage encounterStage;

	/// <summary>
	/// Static purchase state read by getPurchaseLabel and reset by the buy-fail popup's Close
	/// button.
	/// </summary>
	public static PurchaseStatus puschaseStatus;
	private Rect PopUpwindowRect;
	private bool renderBuyChips = false;
	
	HintType currentHint = HintType.none;
	
	/// <summary>
	/// Guards the once-per-game-over crediting block in RenderGameOver.
	/// </summary>
	bool spaceCreditsAdded = false;

	GameStateCS.PlayerShipType shipSelected = GameStateCS.PlayerShipType.ship1;
	
	float debugX;
	
	BankState bankState;
	int bankValue;
	int repairValue;
	int escortsToBuy;
	int musicOff;
	
	public Texture logo = new Texture();
	public Texture veldelinLogo = new Texture();
	
	public Texture[] planetSprites = new Texture[3];
	public Texture[] planetFocus = new Texture[3];
	public Texture[] planetGO = new Texture[3];
	public Texture[] planetBGs = new Texture[4];
	
	public Texture[] planetHud = new Texture[3];
		
	public Texture HudSeperatorCommodities = new Texture();
	public Texture HudSeperatorEventNoLoot = new Texture();
	public Texture HudSeperatorEncounter = new Texture();
	
	public Texture[] eventBGs = new Texture[10];
	public Texture[] encounterBGs = new Texture[4];
	public Texture[] encounterSuccessBGs = new Texture[4];
	public Texture[] encounterFleeBGs = new Texture[4];
	public Texture[] planetoidBGs = new Texture[3];
	public Texture[] screenMenuBGs = new Texture[23];
	
	public Texture mapBG = new Texture();
	
	public Texture speakerOn = new Texture();
	public Texture speakerOff = new Texture();
	
	public Texture[] fuelFrame = new Texture[3];
	
	public Texture[] EncounterTitles = new Texture[8];
	
	public Texture[] storeIcons = new Texture[19];
	
	public Texture credsIcon = new Texture();
	
	public Texture GameLost = new Texture();
	
	public Texture shipSprite = new Texture();
	
	public Vector2[] shipPositions = new Vector2[4];
	public Vector2[] planetPos = new Vector2[3];
	
	public Texture[] shipSelectBG = new Texture[6];
		
	public Texture homeSprite = new Texture();
	public Texture homeSpriteFocus = new Texture();
	
	public Texture homeBG = new Texture();
	public Texture homeBGBBlurred = new Texture();
			
	public Texture bankBG = new Texture();
	public Texture newsBG = new Texture();
		
	public Vector2 homePos = new Vector2(0.5f, 0.2f);
	
	public Texture ShopSeperator = new Texture();
	
	bool enablehint = true;
	
	public AudioClip[] buttonClicks = new AudioClip[4];
	
	string popUpMsg = string.Empty;
	
	int destination = -1;// -1 means no destination selected. 
	int selectCommodity = -1;
	float buySellValue = 50.0f;
	float fueling = 1.0f;
	
		
	/// <summary>
	/// Keys are HintType values added by the OK button. Hashtable.Add throws if the key is already
	/// present, and EnableHint's Contains check keeps a hint from being opened again after it is
	/// recorded.
	/// </summary>
	Hashtable displayedHT = new Hashtable();	
	
	/// <summary>
	/// Filled by RenderMenuButton with the screen that was active before the pause menu opened.
	/// </summary>
	ScreenName beforePauseScreen = GuiCS.ScreenName.last;
	ScreenName vibrateOnce = GuiCS.ScreenName.startScreen;
	
	private Vector3 currentBGPos = new Vector3(0,0,0);
	
	Vector3 shipPos = new Vector3(0,0,0);
	Vector3 startPos = new Vector3(0,0,0);
	Vector3 DestPos = new Vector3(0,0,0);
	
	float eventOccrance = 0.5f;
	
	int shipSize() {
		// The sprite size is a fraction of the screen width; for example, shipSizeRatio 0.1 on an
		// 800 px screen gives 80.
		return (int)(Screen.width * shipSizeRatio);
	}
	
	int planetSize() {
		return (int)(Screen.width * planetSizeRatio);
	}

	public Vector2[] planetLabelPos = new Vector2[4];
	
	Vector2 storeScrollViewVector = Vector2.zero;
	
	float dronesButtonRecty = dronesButtonRectHighest(); 
	bool lowerRaise = true;
	
	float FuelAfterTravel;
	
	float startTravelTime;
	
	bool shipUpgraded = false;
	GameStateCS.StoreItem selectedStoreItem;
	
	/// <summary>
	/// Every UI string goes through StringManager.ExpandString, including the hint texts.
	/// </summary>
	public static string L(string inStr) {
	
		return StringManager.ExpandString(inStr);
	}		
	
	string getPurchaseLabel()
	{
		switch(puschaseStatus)
		{
			// A pending purchase shows a no-store message when in-app purchases are unavailable,
			// and a please-wait message otherwise.
			case PurchaseStatus.purchasePending:			
				// Check if it is in one of the No inapp countries
				if (!PlatformDependent.isInAppAvailable())
					return L("/ACCESSING_APP_STORE_NO_INAPP/Not enough Space Chips. Finish more games to earn chips.");
				
				return L("/ACCESSING_APP_STORE/Accessing App Store. Please Wait.");
			case PurchaseStatus.puchaseFailed:
				return L("/UNABLE_TO_CONNECT_TO_APPSTORE/Unable to connect to App Store. Please try again later. Note - You must be online to purchase chips.");
			default :
				return string.Empty;
		}
	}
	
void multiColoredLabelLayout(string instring, GUIStyle normStyle, GUIStyle redStyle, GUIStyle greenStyle)
{
	// Each line separated by '\n' gets its own horizontal row, so color tags must open and close
	// within a single line.
	string[] multiLines = instring.Split('\n');
	foreach (string line in multiLines)
	{
		GUILayout.BeginHorizontal();
		multiColoredLabelLayoutOneLine(line, normStyle, redStyle, greenStyle);
		GUILayout.EndHorizontal();
		
	}
	

}

void multiColoredLabelLayoutCentered(string instring, GUIStyle normStyle, GUIStyle redStyle, GUIStyle greenStyle)
{
	// Stretch labels on both sides center the colored line.
	GUILayout.BeginHorizontal();
	GUILayout.Label(string.Empty, "StrechSpace");
	multiColoredLabelLayoutOneLine(instring, normStyle, redStyle, greenStyle);
	GUILayout.Label(string.Empty, "StrechSpace");
	GUILayout.EndHorizontal();
}

/// <summary>
/// Splits on '&lt;', so odd pieces begin with an opening tag and even pieces after the first begin
/// with a closing tag. Example: "a&lt;red&gt;b&lt;/red&gt;c" gives "a", "red&gt;b" and "/red&gt;c".
/// Piece 0 draws "a" plainly, piece 1 draws "b" in redStyle and remembers "red", and piece 2 checks
/// "/red" against it and draws "c" plainly. Text with no '&lt;' becomes one plain label.
/// </summary>
void multiColoredLabelLayoutOneLine(string instring, GUIStyle normStyle, GUIStyle redStyle, GUIStyle greenStyle)
{
	string[] splitText = instring.Split('<');
	if (splitText.Length <= 1)
	{
		GUILayout.Label(instring, normStyle);
		return;
	}
	string prevToken = string.Empty;
	
	// Try to parse tokens of the form <red>xxxxxx</red><green>yyyyyyy</green>
	// Starts off and ends with non-token
	for (int i = 0; i < splitText.Length; i++)
	{
		string[] subSplitToken = splitText[i].Split('>');
		if (subSplitToken.Length == 1)
		{
			GUILayout.Label(subSplitToken[0], normStyle);
		}
		// There are going to be two types of splits of the form
		// A) blah1<token>blah2</token>blah3
		else if (i % 2 == 0)
		{
			if (subSplitToken.Length != 2)
				Debug.Log("Split error in multiColoredLabelLayout 1:" + splitText[i] + " 2(" + subSplitToken.Length + ") " + subSplitToken[0]);
			// A closing tag that does not match only writes a log line; the text after it is still
			// drawn.
			if ( i != 0 && string.Compare("/" + prevToken, subSplitToken[0]) != 0)
				Debug.Log("error in closing tag " + prevToken + " , " + subSplitToken[0] + " instring :'" + instring + "'");
				
			if (subSplitToken[1] != string.Empty)
				GUILayout.Label(subSplitToken[1], normStyle);
		}
		// and B) <token>blah2</token>non-token
		else
		{
			if(subSplitToken.Length != 2)
				Debug.Log("Split error in multiColoredLabelLayout 2");
			// Tag names other than red and green draw nothing for that piece but are still
			// remembered for the closing-tag check.
			switch(subSplitToken[0])
			{
			case "red":
				if (subSplitToken[1] != string.Empty)
					GUILayout.Label(subSplitToken[1], redStyle);
				break;
			case "green":
				if (subSplitToken[1] != string.Empty)
					GUILayout.Label(subSplitToken[1], greenStyle);
				break;
			}
			prevToken = subSplitToken[0];
		}
	}
}
		
	void OnGUI() 
	{
		// If no player ship exists, such as on a pass before any game has started, a default game
		// is set up with ship1 and the main screen is shown.
		if (GameStateCS.playerShip == null)
		{
			GameStateCS.InitGame(GameStateCS.PlayerShipType.ship1);
			screenName = ScreenName.mainScreen;
		}
		
		// Fix the hand held orientation can be flipped
		PlatformDependent.fixFlippedOrientation();

		// Each flavor check overwrites GUI.skin, so if more than one returns true the last one
		// wins. The HD font flag picks the HD variant of the skin.
		if (HD.isStarShipping())
			GUI.skin = !HD.isHDFonts() ? spaceSkin : spaceSkinHD; 

		if (HD.isOffice())
			GUI.skin = !HD.isHDFonts() ? officeSkin : officeSkinHD; 

		if (HD.isDoodle())
			GUI.skin = !HD.isHDFonts() ? doodleSkin : doodleSkinHD; 

		if (HD.isPizza())
			GUI.skin = !HD.isHDFonts() ? pizzaSkin : pizzaSkinHD; 
		
		CheckIfAddCredits();
		
		
		GUI.SetNextControlName("null");
		GUI.Button(new Rect(0,0,0,0),string.Empty);
		
		// Most gameplay screens pair their main renderer with a RenderInfo panel showing either
		// ship or market data.
		switch(screenName)
		{
		case ScreenName.map:
			RenderMap();
			RenderInfo(RenderInfoType.MarketInfo, RenderInfoChanges.noInfoChange);
			break;
			
		case ScreenName.escort:
			RenderEscort();
			RenderInfo(RenderInfoType.shipInfo, RenderInfoChanges.noInfoChange);
			break;
			
		case ScreenName.buySell:
			RenderLocation();
			RenderInfo(RenderInfoType.MarketInfo, RenderInfoChanges.noInfoChange);
			break;
			
		case ScreenName.hangar:
			RenderHangar();
			RenderInfo(RenderInfoType.shipInfo, RenderInfoChanges.noInfoChange);
			RenderCash(RenderInfoChanges.noInfoChange);
			break;
			
		case ScreenName.inGameStore:
			RenderInGameStore();
			break;
		
		case ScreenName.mainScreen:
			RenderMainScreen();
			break;
		case ScreenName.charSelect:
			RenderCharSelect();
			break;
			
		case ScreenName.encounter:
			RenderEncounter();
			RenderInfo(RenderInfoType.shipInfo, RenderInfoChanges.noInfoChange);
			break;
				
		case ScreenName.arrived:
			RenderArrived(L("/ARRIVED_AT_DEST/Arrived at destination.") + "\n" + ArrivedStr());
			RenderInfo(RenderInfoType.shipInfo, RenderInfoChanges.noInfoChange);
			break;
		case ScreenName.gameEvent:
			RenderGameEvent();
			RenderInfo(RenderInfoType.shipInfo, RenderInfoChanges.encounterChange);
			// Called on every frame of this screen; EnableHint drops the repeats.
			EnableHint(HintType.Event1);
			break;
		case ScreenName.travel:
			// When RenderTravel returns true, the rest of the pass is skipped, including the info
			// panel and both popups.
			if (RenderTravel())
			{
				Debug.Log("returning true");
				return;
			}
			RenderInfo(RenderInfoType.MarketInfo, RenderInfoChanges.noInfoChange);
			break;
		case ScreenName.news:
			RenderNews();
			RenderInfo(RenderInfoType.MarketInfo, RenderInfoChanges.newsChange);
			break;
		case ScreenName.dayStart:
			break;
		case ScreenName.bank:
			RenderBank();
			RenderInfo(RenderInfoType.shipInfo, RenderInfoChanges.noInfoChange);
			RenderCash(RenderInfoChanges.noInfoChange);
			break;
		
		case ScreenName.gameOver:
			RenderGameOver();
			break;
			
		case ScreenName.gameTypeChoose:
			RenderGameTypeChoose();
			break;
		case ScreenName.debugScreen:
			RenderDebug();
			break;
		case ScreenName.pauseMenu:
			RenderPause();
			break;
		case ScreenName.startScreen:
			RenderStartScreen();
			break;
		case ScreenName.website:
			RenderWebsite();
			break;
			
		default:
			break;
		}
		
		// Drawn after the screen so the hint and chip popups appear on top of it.
		RenderPopUp();
		RenderPopUpChips();		
	}
	
	private void RenderWebsite()
	{
		RenderAcceleratedBGFS(screenMenuBGs[(int)screenName]);
		// The caption depends on PlatformDependent.WaitForWebsite(), and the raw value stored
		// under "sb_result" is also printed.
		GUI.Label(new Rect(0,0,Screen.width, Screen.height), (!PlatformDependent.WaitForWebsite()) ? L("/WEBSITE_OPENING/Opening Website...\nPress Back when done.") : L("/WEBSITE_LOADGING/Loading..."), "VeryBigOrangeLabel");
		
		string stateString = PlayerPrefs.GetString("sb_result");
		
		GUILayout.Label(string.Empty + stateString);
		
		// openWebsiteState is set by openWebsite and cleared here, so the site is opened once
		// rather than every frame.
		if (openWebsiteState)
		{
			if (openWebsiteWhichSite == false)
				PlatformDependent.OpenWebsite();
			else
				PlatformDependent.OpenWebsiteMoreGames();
			openWebsiteState = false;
		}
		
		// The Back button sets only the local string, which then matches the same value a stored
		// "webViewDone" would, so both routes return to the main screen.
		if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height*0.75f, Screen.width * 0.25f, Screen.height*0.15f), 
			L("/BACK/Back"))) 
		{
			stateString = "webViewDone";
			
		}	
		
		if (stateString == "webViewDone")
			screenName = ScreenName.mainScreen;
		
	}
	
	
	/// <summary>
	/// An open message is never replaced. A new popup resets the window rectangle to its initial
	/// placement.
	/// </summary>
	private void SetUpPopUp(string inStr)
	{
		if (popUpMsg != string.Empty)
			return;
		
		PopUpwindowRect = PopUpwindowInitialRect();
		popUpMsg = inStr;
	}
	
	Rect PopUpwindowInitialRect() {
		return new Rect(Screen.width * 0.2f, Screen.height * 0.15f, Screen.width * 0.6f, Screen.height * 0.6f);
	}
	
	private void RenderPopUp()
	{
		if (popUpMsg == string.Empty)
			return;
		// Window id 0 belongs to hints; the chip and buy-fail popups use id 1 and share
		// PopUpwindowRect.
		PopUpwindowRect = GUILayout.Window(0, PopUpwindowRect, PopUpWindowFunction, 
		string.Empty);
	}
	
	void PopUpWindowFunction(int windowID) {
		// The toggle flips only enablehint; the change reaches hints when OK is pressed, so
		// turning tips off stops later EnableHint calls.
		if (GUILayout.Button(enablehint == false ? L("/ENABLE_TIPS/Enable Tips") : 
			L("/DISABLE_TIPS/Disable Tips"), enablehint == false ? 
			"HintEnableLabel" : "HintDisableLabel"))
			enablehint = !enablehint;
		
		GUILayout.Label(popUpMsg, "HintContent");
		GUILayout.BeginHorizontal();
		GUILayout.Label(string.Empty);
		// OK must run before the next hint can appear: it records currentHint, empties popUpMsg
		// and resets currentHint to none. The empty labels on either side center the button.
		if (GUILayout.Button("OK", "HintButton", GUILayout.Width(PopUpwindowInitialRect().width/2))) {
			displayedHT.Add(currentHint, true);
			popUpMsg = string.Empty;
			currentHint = HintType.none;
			hints = enablehint;
		}
		GUILayout.Label(string.Empty);
		GUILayout.EndHorizontal();
	}
	private void SetupPopUpChips() {
		renderBuyChips = true;
		PopUpwindowRect = PopUpwindowInitialRect();
	}
	private void RenderPopUpChips()
	{
		if (renderBuyChips == false)
			return;
		PopUpwindowRect = GUILayout.Window(1, PopUpwindowRect, PopUpWindowChipsFunction, 
		string.Empty);
	}
	
	void PopUpWindowChipsFunction(int windowID) {
		
		if(PlatformDependent.isInAppAvailable())
			GUILayout.Label(L("/NOT_ENOUGH_SPACECHIPS_00/Not enough Space Chips.\nYou can earn more Space Chips by completing a game of starshipping. The higher your score, the more chips you get.\nYou can also click \"Buy Chips\" to buy 100 Space Chips."), "HintContent");
		else
			GUILayout.Label(L("/NOT_ENOUGH_SPACECHIPS_01/Not enough Space Chips.\nYou can earn more Space Chips by completing a game of starshipping. The higher your score, the more chips you get.\n"), "HintContent");
		GUILayout.BeginHorizontal();
		GUILayout.Label(string.Empty);
		
		// Buy Chips appears only where in-app purchases are available; it starts the purchase,
		// marks it pending and closes this popup.
		if(PlatformDependent.isInAppAvailable())
		if (GUILayout.Button("Buy Chips", "HintButton", GUILayout.Width(PopUpwindowInitialRect().width/3))) 
		{
				PlatformDependent.BuyCredits();	
				puschaseStatus = PurchaseStatus.purchasePending;
				renderBuyChips = false;
		}
		

		if (GUILayout.Button(L("/CLOSE/Close"), "HintButton", GUILayout.Width(PopUpwindowInitialRect().width/3))) 
		{
			renderBuyChips = false;
		}


		GUILayout.Label(string.Empty);
		GUILayout.EndHorizontal();
	}
	
	/// <summary>
	/// Uses the same window id and rectangle as the chip popup; its Close button resets
	/// puschaseStatus to noPurchase.
	/// </summary>
	private void RenderPopUpBuyFail()
	{
		PopUpwindowRect = GUILayout.Window(1, PopUpwindowRect, RenderPopUpBuyFailFunction, string.Empty);
	}
	
	void RenderPopUpBuyFailFunction(int windowID) {
		
		if(PlatformDependent.isInAppAvailable())
			GUILayout.Label(L("/UNABLE_TO_CONNECT_TO_APPSTORE_00/Unable to connect to App Store. Please try again later. Note - You must be online to upgrade"), "HintContent");
		else
			GUILayout.Label(L("/ERROR/Error"), "HintContent");
		GUILayout.BeginHorizontal();
		GUILayout.Label(string.Empty);
		if (GUILayout.Button(L("/CLOSE/Close"), "HintButton", GUILayout.Width(PopUpwindowInitialRect().width/3))) {
			puschaseStatus = PurchaseStatus.noPurchase;
		}
		GUILayout.Label(string.Empty);
		GUILayout.EndHorizontal();
	}
	
}
