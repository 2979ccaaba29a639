/*
 * Draws the cockpit HUD (market prices per location, cargo, hull state and cash), loads every
 * texture under a folder prefix, and handles startup, music and quit for the GUI. RenderInfo picks
 * the changed values from today's news or the travel event and passes them to the Render methods,
 * which color each figure by the sign of its change. Start reads player preferences, then calls
 * HD.Init before LoadResources, because the HD class works out the resource prefix from the game
 * type and the stored HD setting. When HD is on, planet sprites and colony backgrounds are then
 * swapped for a random distinct set.
 */
using UnityEngine;
using System.Collections;
using System;

public partial class GuiCS : MonoBehaviour {

    enum HangarButton
    {
        none = 0,
        repair = 1,
        refuel = 2,
    }
	
	enum EncounterStage
	{
		start = 0,
		fight,
		flee,
		payUp,
		sacrifice
	}
	
	enum BankState
	{
		none=0,
		Deposit,
		Withdraw,
		Borrow,
		Repay,
	}

    /// <summary>
    /// Values are cast to int to index screenMenuBGs in LoadResourceTextures, so renumbering an
    /// entry changes which background that screen gets.
    /// </summary>
    enum ScreenName
    {
        mainScreen = 0,
        charSelect = 1,
        buySell = 2,
        map = 3,
        hangar = 4,
        repair = 5,
        gameEvent = 6,
        OBSOLETE = 7,
        encounter = 8,
        news = 9,
        bank = 10,
        dayStart = 11,
        gameTypeChoose = 12,
        debugScreen = 13,
        pauseMenu = 14,
        gameOver = 15,
        startScreen = 16,
        travel = 17,
        inGameStore = 18,
        escort = 19,
        arrived = 20,
        howToPlay = 21,
        website = 22,
        last               // Marks the last element
    }
	
	/// <summary>
	/// Draws the separator first so the labels render over it, then a column of commodity names,
	/// then a name and three prices for each of three locations, and finally the inventory column.
	/// The loops assume three locations and three commodities.
	/// </summary>
	private void RenderMarketInfo(RenderInfoChanges infoChange, GameStateCS.AffectedValues avs){
		RenderHudSeperator(HudSeperatorCommodities);
  		// Every rect here is a fraction of the screen size so the layout scales with resolution;
  		// at 1920 pixels wide this area starts about 76 pixels from the left.
  		GUILayout.BeginArea(new Rect(0.039583333f * Screen.width, 0.796875f * Screen.height, Screen.width*0.17916666f, Screen.height * 0.16875f));
    	GUILayout.BeginVertical();
    	
		foreach(string s in GameStateCS.commoditiesNames){
	        GUILayout.Label(s,GUI.skin.customStyles[17],GUILayout.Width(Screen.width*0.12f));
		}
		GUILayout.EndVertical();
		GUILayout.EndArea();
        for (int i = 0; i < 3; i++)
        {
            // The current location's name and prices use styles 15 and 13, and the other locations
            // use 16 and 14.
            GUI.Label(CommodityNameAreaInHud(i), GameStateCS.locationNames[i], (i == GameStateCS.currentLocation) ? GUI.skin.customStyles[15] : GUI.skin.customStyles[16]);
            GUILayout.BeginArea(CommodityPricesAreInHud(i));
            GUILayout.BeginVertical();
            for (int j = 0; j < 3; j++)
            {
                // The matrix is read as [location, commodity], and each price gets the same ‡
                // prefix that RenderCash puts on the cash figure.
                GUILayout.Label("‡" + GameStateCS.commoditiesPriceLocatoinMatrix[i, j], (i == GameStateCS.currentLocation) ? GUI.skin.customStyles[13] : GUI.skin.customStyles[14]);
            }
            GUILayout.EndVertical();
            GUILayout.EndArea();
        }
        RenderInventory(infoChange, avs);
	}

    Rect ShipInfoInventoryRect()
    {
        return (new Rect (Screen.width*0.7083333f, (Screen.height*0.751f), Screen.width*0.098f, Screen.height*0.23f));
    }

	Rect PartialInventoryRect ()
	{	
		return (new Rect (Screen.width*0.69375f, (Screen.height*0.796875f), Screen.width*0.125f, Screen.height*0.16875f));
	}
	
	/// <summary>
	/// Returns without drawing when there is no player ship. Otherwise it shows used cargo over
	/// total capacity, then one count per commodity, styled by how the current news or encounter
	/// changed it.
	/// </summary>
	private void RenderInventory(RenderInfoChanges infoChange, GameStateCS.AffectedValues avs)
	{
        GameStateCS.PlayerShip ps = GameStateCS.playerShip;
        if(ps == null) return;
        
        
        string totalSize = "" + ps.totalSize;
        {
			GUI.Label (new Rect (Screen.width*0.69375f, (Screen.height*0.75f), Screen.width*0.125f, Screen.height*0.04375f),"" + GameStateCS.getTotalInv() + "/" + totalSize,GUI.skin.customStyles[16]);
			
			GUILayout.BeginArea(PartialInventoryRect ());
			        	
        	GUILayout.BeginVertical();
            GUIStyle loseStyle = GUI.skin.customStyles[26];
            GUIStyle buyStyle = GUI.skin.customStyles[2];
            GUIStyle invStyle = GUI.skin.customStyles[14];
            GUIStyle usedStyle = invStyle;
        	// Fixed at three commodities, the same count RenderMarketInfo uses for prices.
        	for (int i = 0; i < 3; i ++)
            {
                // Reset on every row so one commodity's highlight does not carry over to the next.
                usedStyle = invStyle;
                if(infoChange != RenderInfoChanges.noInfoChange && (avs != null) && (avs.inventoryComodityVec != null))
                {
                    // Every entry is scanned, and a nonzero amount overwrites the style, so the
                    // last nonzero entry for a commodity decides it. For example, entries of -2
                    // and then +3 give buyStyle, and an amount of 0 leaves the style as it was.
                    foreach(GameStateCS.CommodityVec cv in avs.inventoryComodityVec)
                    {
                        if(cv.commodity == i)
                        {
                            if (cv.amount < 0)
                                usedStyle = loseStyle;
                            if(cv.amount > 0)
                                usedStyle = buyStyle;
                        }
                    }
                }
                GUILayout.Label("" + GameStateCS.inventoryCommodities[i],usedStyle);
                
            }
        	
        	GUILayout.EndVertical();
        	GUILayout.EndArea();
		}
		
	}

    /// <summary>
    /// noInfoChange leaves avs null, so nothing is highlighted. MarketInfo draws market, inventory,
    /// hull and cash, shipInfo draws only the hull, and noInfo draws nothing.
    /// </summary>
    void RenderInfo(RenderInfoType infoType, RenderInfoChanges infoChange)
    {
        GameStateCS.AffectedValues avs = null;
        switch (infoChange)
        {
            case RenderInfoChanges.newsChange:
                avs = GameStateCS.todaysNews.getAffectedValues();
                break;
            case RenderInfoChanges.encounterChange:
                avs = GameStateCS.travelEvent.getAffectedValues();
                break;
        }
        switch (infoType) {
        	case RenderInfoType.MarketInfo :
        		RenderMarketInfo(infoChange,avs);
		   		RenderHealth(infoChange, avs);
		   		RenderCash(infoChange,avs);
				break;
			case RenderInfoType.shipInfo :
				RenderHealth(infoChange,avs);
				break;
		}
    }

	/// <summary>
	/// The rect starts 60% of the way down and is 1.6 screen heights tall and slightly wider than
	/// the screen, so only the top part of the texture is on screen.
	/// </summary>
	Rect hudSeperatorRect()
	{
		return new Rect(0.0f*Screen.width, 0.6f*Screen.height, 1.06666667f*Screen.width, 1.6f*Screen.height);
	}
	
	void RenderHudSeperator(Texture tex)
	{
		GUI.DrawTexture(hudSeperatorRect(), tex);
	}
	
    /// <summary>
    /// Needs GameStateCS.playerShip to be set, because it is read without a null check. The hull
    /// shows red when health is below 20 or when the shown change damages the ship, so health 50
    /// with shipDamage 5 still shows red.
    /// </summary>
    private void RenderHealth(RenderInfoChanges infoChange, GameStateCS.AffectedValues avs)
	{
        GameStateCS.PlayerShip ps = GameStateCS.playerShip;
        bool damaged = false;
        if(avs != null)
            if(avs.shipDamage > 0)
                damaged = true;

		Texture hullLevelTexture = (ps.shipHealth >= 20 && !damaged) ? shieldOK : shieldRed;
		GUI.DrawTexture (new Rect(0.8958333f*Screen.width,0.78125f *Screen.height, 0.06666667f*Screen.width,0.1f*Screen.height), hullLevelTexture);
		int healthStyle = (ps.shipHealth >= 20 && !damaged) ? 71 : 70;
        GUI.Label(new Rect(0.8229167f * Screen.width, 0.78125f * Screen.height, 0.06666667f * Screen.width, 0.02812500f * Screen.height), "Hull", GUI.skin.customStyles[healthStyle]);
		int percentStyle = (ps.shipHealth >= 20 && !damaged) ? 20 : 19;
		GUI.Label (new Rect(0.825f *Screen.width, 0.831f *Screen.height, 0.17f *Screen.width, 0.052f * Screen.height), "" + ps.shipHealth + "%",GUI.skin.customStyles[percentStyle]);
        // VibrateOnce runs on every call made while damage is being shown.
        if (damaged)
          VibrateOnce();
   	}

    /// <summary>
    /// A gain in money draws the figure with customStyles[3], a loss with customStyles[25], and no
    /// change or no values with customStyles[18].
    /// </summary>
    void RenderCash(RenderInfoChanges infoType, GameStateCS.AffectedValues avs = null)
    {
        GUIStyle bankPositiveStyle = GUI.skin.customStyles[25];
        GUIStyle bankStyle = GUI.skin.customStyles[3];
        GUIStyle normalStyle = GUI.skin.customStyles[18];

        GUIStyle cashStyle = normalStyle;
        GameStateCS.PlayerShip ps = GameStateCS.playerShip;
		if((infoType != RenderInfoChanges.noInfoChange ) && (avs != null))
        {
			if(avs.moneyChange > 0)
            	cashStyle = bankStyle;
			if(avs.moneyChange < 0)
				cashStyle = bankPositiveStyle;
		}
        GUI.Label(new Rect(0.81f * Screen.width, 0.91f * Screen.height, 0.17f * Screen.width, 0.078f * Screen.height), "‡" + ps.cash,cashStyle); 
    }

    /// <summary>
    /// Looks up the music object by name on each call and does nothing if it or its AudioSource is
    /// missing. Passing the clip already assigned returns early, so the track is not restarted.
    /// With music off the clip is still assigned but stopped, ready for when music is turned back
    /// on.
    /// </summary>
    private void PlayMusic(AudioClip inClip)
    {
        GameObject g = GameObject.Find("MusicObj");
        if (g == null)
            return;
        AudioSource audioSource =  ( AudioSource ) g.GetComponent("AudioSource");
        if (audioSource == null)
            return;

        if (audioSource.clip == inClip)
            return;
        audioSource.clip = inClip;
        if (musicOff == 1)
            audioSource.Stop();
        else
            audioSource.Play();
    }

    /// <summary>
    /// Depends on HD.Init having run, because the prefix comes from the stored HD setting and the
    /// game type.
    /// </summary>
    void LoadResources()
    {
        LoadResourceTextures(HD.getResourcesPrefix());
    }

    /// <summary>
    /// Each asset path is the prefix plus a path under Resources, and a missing asset loads as
    /// null. screenMenuBGs needs at least 23 slots, since it is indexed up to ScreenName.website.
    /// Many slots share one texture instead of loading it again.
    /// </summary>
    void LoadResourceTextures(string Prefix)
    {
		
		logo = (Texture) Resources.Load (Prefix + "Menu/MenuLogo");
		veldelinLogo = (Texture) Resources.Load (Prefix + "Menu/MenuVeldelin");
        speakerOn = (Texture)Resources.Load(Prefix + "Menu/SpeakerOn");
        speakerOff =  (Texture) Resources.Load(Prefix + "Menu/SpeakerOff");
        Debug.Log("first batch resources loaded");
		credsIcon = (Texture) Resources.Load (Prefix + "Credit");
		shipSprite = (Texture) Resources.Load (Prefix + "Map/ShipPrivateer");
		screenMenuBGs[(int)ScreenName.mainScreen] = (Texture) Resources.Load(Prefix + "Menu/Menu");
		screenMenuBGs[(int)ScreenName.pauseMenu] = (Texture) Resources.Load(Prefix +  "pause");
		// The website screen reuses the pause background.
		screenMenuBGs[(int)ScreenName.website] = screenMenuBGs[(int)ScreenName.pauseMenu];
		
        planetBGs[3] = (Texture) Resources.Load(Prefix +"Colonies/SpaceStation1");

        shieldOK = (Texture)Resources.Load(Prefix + "Shields/Hull_Normal");
        shieldRed = (Texture)Resources.Load(Prefix + "Shields/Hull_Low");

        Debug.Log("ShieldOK = " + shieldOK);
        
        // Loads ChooseScreen/Ship1 to Ship6 into slots 0 to 5.
        for(int i =0; i < 6; i++)
            shipSelectBG[i] = (Texture) Resources.Load(Prefix + "ChooseScreen/Ship" + (i+1)  );
        
        // A single cockpit texture serves every planet, encounter, escort and event HUD slot
        // below.
        hud = (Texture) Resources.Load(Prefix + "Cockpits/Cockpit-Normal");
        
		planetHud [0] = hud;
		planetHud [1] = hud;
		planetHud [2] = hud;
    	
    	hudEncounter = hud;
        hudEscort = hud;
    	hudEvent = hud;
    	
    	HudSeperatorCommodities = (Texture) Resources.Load(Prefix + "Cockpits/Seperator-Commodities");
    	HudSeperatorEncounter = (Texture) Resources.Load(Prefix + "Cockpits/Seperator-Monster-Fight");
    	HudSeperatorEventNoLoot = (Texture) Resources.Load(Prefix + "Cockpits/Seperator-Event-NoLoot");
		
		bankBG = (Texture) Resources.Load(Prefix +"Earth/BankBG");
		newsBG = (Texture) Resources.Load(Prefix +"Earth/EventBG");
		homeBG = (Texture) Resources.Load(Prefix +"Earth/Earth");
		homeBGBBlurred = (Texture) Resources.Load(Prefix +"Earth/EarthBlured");

        StoreBG = (Texture)Resources.Load(Prefix + "Shop/ShopBG2");
        mapButton = (Texture) Resources.Load(Prefix + "Buttons/Map");
        mapUnavailable = (Texture) Resources.Load(Prefix + "Buttons/Map_Unavaliable");
        mapBG = (Texture) Resources.Load(Prefix + "Map/MapOverlay");
        backButton = (Texture) Resources.Load(Prefix + "Buttons/Back");
        // All three fuel frame slots share one texture.
        fuelFrame[0] = (Texture)Resources.Load(Prefix + "Cockpits/FuelFrameNew");
     	fuelFrame[1] = fuelFrame[0];
     	fuelFrame[2] = fuelFrame[0];
        packsLeft = (Texture)Resources.Load(Prefix + "packsLeft/packsLeft_Normal");
        packsLeftRed = (Texture)Resources.Load(Prefix + "packsLeft/packsLeft_Low");
		fuelLevel = (Texture)Resources.Load(Prefix + "FuelLevel/FuelLevel_Normal");
    	fuelLevelRed = (Texture) Resources.Load(Prefix + "FuelLevel/FuelLevel_Low");
    	
    	// Encounter types 0 to 3 are parallel across three arrays, giving the normal, won and fled
    	// background for the same index.
    	encounterBGs[0] = (Texture) Resources.Load(Prefix + "Encounters/Pirates");
    	encounterSuccessBGs[0] = (Texture) Resources.Load(Prefix + "Encounters/PiratesLose");
    	encounterFleeBGs[0] = (Texture) Resources.Load(Prefix + "Encounters/PiratesFlee");
    	
    	encounterBGs[1] = (Texture) Resources.Load(Prefix + "Encounters/SpaceMonster1");
    	encounterSuccessBGs[1] = (Texture) Resources.Load(Prefix + "Encounters/SpaceMonsterDead1");
    	encounterFleeBGs[1] = (Texture) Resources.Load(Prefix + "Encounters/SpaceMonster1Flee");
    	
    	encounterBGs[2] = (Texture) Resources.Load(Prefix + "Encounters/SpaceMonster2");
    	encounterSuccessBGs[2] = (Texture) Resources.Load(Prefix + "Encounters/SpaceMonsterDead2");
    	encounterFleeBGs[2] = (Texture) Resources.Load(Prefix + "Encounters/SpaceMonster2Flee");
    	
    	encounterBGs[3] = (Texture) Resources.Load(Prefix + "Encounters/RivalShipper");
    	encounterSuccessBGs[3] = (Texture) Resources.Load(Prefix + "Encounters/RivalShipperDead");
    	encounterFleeBGs[3] = (Texture) Resources.Load(Prefix + "Encounters/RivalShipperFlee");
    	
		sliderActiveTexure = (Texture) Resources.Load (Prefix + "Slider/Slider_Active_Crooped");     	

		planetoidBGs[0] = (Texture) Resources.Load(Prefix + "Encounters/FoundElectroids");
		planetoidBGs[1] = (Texture) Resources.Load (Prefix +"Encounters/FoundWonderflonium");
		planetoidBGs[2] = (Texture) Resources.Load(Prefix + "Encounters/FoundVeldelin");
		 
		
		// The planetoid find images are reused as the game type and debug screen backgrounds.
		screenMenuBGs[(int)ScreenName.gameTypeChoose] = planetoidBGs[1];
		screenMenuBGs[(int)ScreenName.debugScreen] = planetoidBGs[0];
		
		EncounterTitles[0] = (Texture) Resources.Load(Prefix + "EncounterTitles/MonsterPirateWarning");
		EncounterTitles[1] = (Texture) Resources.Load(Prefix + "EncounterTitles/MonsterPirateWeWon");
		EncounterTitles[2] = (Texture) Resources.Load(Prefix + "EncounterTitles/MonsterPirateYouLose");
		EncounterTitles[3] = (Texture) Resources.Load(Prefix + "EncounterTitles/MonsterPirateGotAway");
		EncounterTitles[4] = (Texture) Resources.Load(Prefix + "EncounterTitles/PiratesDidn'tGetAway");
		EncounterTitles[5] = (Texture) Resources.Load(Prefix + "EncounterTitles/MonsterDidn'tGetAway");
		EncounterTitles[6] = (Texture) Resources.Load(Prefix + "EncounterTitles/PiratesBribe");
		EncounterTitles[7] = (Texture) Resources.Load(Prefix + "EncounterTitles/MonsterSacrifice");
		 
		AsteriodsLayover = (Texture) Resources.Load(Prefix +"Encounters/ClosedPort");
		screenMenuBGs[(int)ScreenName.inGameStore] = (Texture) Resources.Load(Prefix +"Escort/Escort");
		screenMenuBGs[(int)ScreenName.escort] = screenMenuBGs[(int)ScreenName.inGameStore];
		screenMenuBGs[(int)ScreenName.arrived] = screenMenuBGs[(int)ScreenName.inGameStore];
		screenMenuBGs[(int)ScreenName.howToPlay] = screenMenuBGs[(int)ScreenName.inGameStore];
		 
		// Event backgrounds start at index 1. Slot 4 shares slot 2's texture and slot 7 shows the
		// blurred Earth image.
		eventBGs[1] = (Texture) Resources.Load (Prefix +"Encounters/Wormhole2");
		eventBGs[2] = (Texture) Resources.Load (Prefix +"Encounters/Astoids");
		eventBGs[3] = (Texture) Resources.Load (Prefix +"Encounters/SpaceDebris");
		eventBGs[4] = eventBGs[2];
		eventBGs[5] = (Texture) Resources.Load (Prefix +"Encounters/Wormhole1");
		eventBGs[6] = (Texture) Resources.Load (Prefix +"Encounters/Wormhole3");
		eventBGs[7] = homeBGBBlurred;
		
		
		 // Has to come after eventBGs is filled, because the character select screen takes slot
		 // 4's texture.
		 screenMenuBGs[(int)ScreenName.charSelect] = eventBGs[4];

		monsterSacrificeBG = (Texture) Resources.Load (Prefix +"Encounters/MonsterSacrificeBG");
		screenMenuBGs[(int)ScreenName.gameOver] = (Texture) Resources.Load(Prefix +"TheEnd");
		
		GameLost = (Texture) Resources.Load (Prefix + "GameOver");
	
        homeSprite = (Texture) Resources.Load(Prefix + "map/Base");
        homeSpriteFocus = (Texture) Resources.Load(Prefix + "map/Base_Focus");
        
        // Loads the default planets in order, so i = 0 gives Planet1, Planet1_Focus, Planet1_Gray
        // and Colony1. planetBGs[3] keeps the space station loaded earlier.
        for(int i = 0; i < 3; i ++)
		{
			int spriteNumber = (i+1);
	        planetSprites[i] = (Texture) Resources.Load(Prefix + "map/Planet" + spriteNumber);
	        planetFocus [i] = (Texture) Resources.Load(Prefix + "map/Planet" + spriteNumber + "_Focus");
	        planetGO [i] = (Texture) Resources.Load(Prefix + "map/Planet" + spriteNumber + "_Gray");
	        planetBGs[i] = (Texture) Resources.Load(Prefix +"Colonies/Colony"+ spriteNumber);
        }
        
        
        // In HD the random set overwrites the three planet slots just loaded.
        if(HD.isHD())
        {
            RandomizePlanets(Prefix);
        }
    }

    /// <summary>
    /// Randomizes one coordinate for each of the first two planets and the third, and the matching
    /// ship position follows it. Planet 0's x falls between 0.15 and 0.25, planet 1's x is fixed at
    /// 0.31, and the third ship sits 0.04 past its planet's random y.
    /// </summary>
    private void RandomizePlanetPos()
    {
        planetPos[0].x = UnityEngine.Random.Range(0.15f, 0.25f);
        shipPositions[0].x = planetPos[0].x;
        planetPos[1].x = 0.31f;
        shipPositions[1].x = planetPos[1].x;
        planetPos[2].y = UnityEngine.Random.Range(0.15f, 0.35f);
        shipPositions[2].y = planetPos[2].y + 0.04f;
    }

    /// <summary>
    /// Draws three distinct planet numbers from 1 to 10, since the upper bound of the int Range is
    /// exclusive, by retrying until a number is not yet a key in the table. Then it draws three
    /// distinct colony numbers from 1 to 8 the same way. Both loops end because there are more
    /// choices than slots.
    /// </summary>
    private void RandomizePlanets(string Prefix)
    {
        Hashtable hashPlanets = new Hashtable();
        for (int i = 0; i < 3; i++)
        {
			int planetIndex = 0;
            do
            {
               planetIndex = UnityEngine.Random.Range(1, 11);
                
            } while (hashPlanets.Contains(planetIndex));
            hashPlanets.Add(planetIndex, string.Empty);
            planetSprites[i] = (Texture) Resources.Load(Prefix + "map/Planet" + planetIndex);
        	planetFocus [i] = (Texture) Resources.Load(Prefix + "map/Planet" + planetIndex + "_Focus");
        	
        	int planetIndex2 = planetIndex;
        	// Only Planet1 and Planet2 get their own gray sprite, so drawing 7 loads Planet7 and
        	// Planet7_Focus but Planet1_Gray.
        	if(planetIndex2 > 2) planetIndex2 = 1;
        	planetGO [i] = (Texture) Resources.Load(Prefix + "map/Planet" + planetIndex2 + "_Gray");
        	
        }

        // Cleared so the colony draw is independent of the planet numbers already chosen.
        hashPlanets.Clear();
        for (int i = 0; i < 3; i++)
        {
			int planetBGIndex = 0;
            do
            {
                planetBGIndex = UnityEngine.Random.Range(1, 9);
            } while (hashPlanets.Contains(planetBGIndex));
            hashPlanets.Add(planetBGIndex, string.Empty);
            planetBGs[i] = (Texture) Resources.Load(Prefix +"Colonies/Colony"+ planetBGIndex);

        }
    }


	// Use this for initialization
	void Start () {
        Debug.Log("Start!");
        // musicOff is read before PlayMusic so the menu music starts stopped when the player has
        // turned it off.
        musicOff = PlayerPrefs.GetInt("MusicOff", 0);
        Debug.Log("Music Off " + musicOff);
        PlayMusic(MusicMenu); 
        // Hints are shown until the NotFirstTimePlaying preference is set to a nonzero value, and
        // a missing key counts as 0.
        hints = PlayerPrefs.GetInt("NotFirstTimePlaying",0) == 0;
		
		// Must run before LoadResources, because it sets HDOn and the language that the resource
		// prefix depends on.
		HD.Init(); 
        Debug.Log("called HD .Init()");
        Debug.Log("calling GameStateCS.Init()");
       	GameStateCS.InitGame(GameStateCS.PlayerShipType.ship1);
        totalTimePlayed = PlayerPrefs.GetInt("TotalTimePlayed", 0);
        
        Debug.Log("called GameStateCS.Init()");
        LoadResources();
        PlatformDependent.ListStore();
        PopUpwindowRect = PopUpwindowInitialRect();
        // Editor runs always turn debug mode on.
        if(Application.isEditor)
        {
        	debugGame = true;
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void  OnApplicationQuit (){
		Debug.Log("Called OnApplicationQuit()");
 		SaveGame();
 		// Time.time counts seconds since startup and is added to the stored total, so 3600 stored
 		// plus 120.5 saves 3720.
 		PlayerPrefs.SetInt("TotalTimePlayed", (int)(totalTimePlayed + Time.time));
    	PlatformDependent.SubmitSessionTime((int)(lastTime + Time.time));
    	PlatformDependent.SubmitTime((int)(totalTimePlayed + Time.time));
  	}

	
	/// <summary>
	/// Lays out the same text twice, first in the given style and then in customStyles[1], as two
	/// separate layout labels.
	/// </summary>
	void  ContourLabel (String intext, GUIStyle inStyle){
    		GUILayout.Label(intext, inStyle);
				GUILayout.Label(intext, GUI.skin.customStyles[1]);
	}
	
	
	public enum PurchaseStatus
	{
		noPurchase = 0,
		purchasePending,
		puchaseFailed,
	}

	/// <summary>
	/// Chooses where RenderInfo takes its changed values from, the news or the travel event.
	/// </summary>
	enum RenderInfoChanges
	{
		noInfoChange = 0,
		newsChange,
		encounterChange,
		last
	}

	enum RenderInfoType
	{
		noInfo = 0,
		shipInfo,
		MarketInfo,
		last
	}
	
}










[Serializable]
public class HD {
	
	 public static bool HDOn = true;
    public static bool HDOnTextues = true;
    public static bool Textues3x4Format = true;
    public static bool ForceHDFonts = true;
    public static bool ForceHDTextures = true;
    public static bool ForceHDTextures3x4 = true;
    public static bool HDAPP = true;
    public static bool Fullgame = true;
    public static bool FreeApp = false;
    
    public static GameType.GameTypes gameType
    {
    	// Evaluated again on every access, so the family checks below always follow
    	// GameType.GetGameType.
    	get {return GameType.GetGameType();}
    }
    
    /// <summary>
    /// Each family check accepts its paid, free and HD variants, and any other game type returns
    /// false.
    /// </summary>
    public static bool isStarShipping()
    {
    	switch (gameType)
    	{
    		case GameType.GameTypes.StarShipping:
    		case GameType.GameTypes.StarShippingFree:
    		case GameType.GameTypes.StarShippingHD:
    			return true;
    		default:
    			return false;
    	}
    }
    
    public static bool isPizza()
    {
		switch (gameType)
		{
			case GameType.GameTypes.PizzaShipping:
			case GameType.GameTypes.PizzaShippingFree:
			case GameType.GameTypes.PizzaShippingHD:
				return true;
			default:
				return false;
		}
    }
    
    public static bool isDoodle()
    {
		switch (gameType)
		{
			case GameType.GameTypes.DoodleShippingFree:
			case GameType.GameTypes.DoodleShipping:
			case GameType.GameTypes.DoodleShippingHD:
				return true;
			default:
				return false;
		}
    }


    public static bool isOffice()
    {
        switch (gameType)
        {
            case GameType.GameTypes.Office:
            case GameType.GameTypes.OfficeFree:
            case GameType.GameTypes.OfficeHD:
                return true;
            default:
                return false;
        }
    }
    
    public static void Init()
    {
        Debug.Log("HD.Init with gametype"+gameType);
    	Debug.Log("Screen:" + Screen.width + "," + Screen.height);
    	// The HD preference defaults to 1 only when HDAPP is set, and only a stored value of
    	// exactly 1 turns HD on.
    	int HDTurn = !HDAPP? 0 : 1;
        int HDint =  PlayerPrefs.GetInt("HD", HDTurn);
        if (HDint == 1)
            HDOn = true;
        else
            HDOn = false;
        
        // The Full preference defaults to 1 unless HDAPP and Fullgame are both false.
        int Fulltunr = (!HDAPP && !Fullgame)? 0: 1;
        int Fullint = PlayerPrefs.GetInt("Full",  Fulltunr);
        if (Fullint == 1)
            Fullgame = true;
        else
            Fullgame = false;

		// Called last because the language folder uses the prefix, and that prefix depends on the
		// HDOn value set above.
		StringManager.LoadLanguage(getResourcesPrefix());
    }

    public static bool isHD()
    {
        return HDOn;
    }

    public static bool isHDFonts()
    {
		
		// Kongregate builds never use HD fonts. Elsewhere, screens wider than 900 pixels always
		// do, and narrower ones follow ForceHDFonts.
		if(PlatformDependent.kongregate == true)
			return false;
		
        if (Screen.width > 900)
            return true;
        return ForceHDFonts;
    }
    
    public static bool isHDTextures()
    {
        // While ForceHDTextures is true this returns true whatever the screen width.
        return ForceHDTextures || (HDOn && HDOnTextues && Screen.width > 900);
    }
    
    public static bool isHDTextures3x4()
    {
        return ForceHDTextures3x4 || (HDOn && HDOnTextues && Textues3x4Format && Screen.width > 900)  ;
    }

    public static bool isFreeApp()
    {
        // True only when the build is marked free, HD is off and the full game is not unlocked.
        return FreeApp && !isHD() && !Fullgame;
    }

    public static string getResourcesPrefix()
    {
		// Only the StarShipping family chooses between HD and SD folders, and the other families
		// each have one fixed folder. A type outside all four families gets an empty prefix, so
		// paths are used as given.
		if(isStarShipping()){
	        if (HD.isHDTextures())
	            return "HD/";
	        else
	            return "SD/";
		}
		if(isDoodle()){
			return "DoodleHD/";
		}
		if(isOffice()){
			return "OfficeHD/";
		}
		if(isPizza()){
			return "PizzaHD/";
		}
		
        return string.Empty;
    }
    
    public static bool AllowQuit()
    {
    	// Quitting is allowed only in the Windows, macOS and Linux standalone players.
    	if((Application.platform == RuntimePlatform.WindowsPlayer)    ||
		(Application.platform == RuntimePlatform.OSXPlayer) ||
    	(Application.platform == RuntimePlatform.LinuxPlayer))
			return true;
    	
    	return false;
    }
}
