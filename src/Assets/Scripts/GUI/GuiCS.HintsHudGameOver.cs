/*
 * Shows one-time tutorial hints, draws the in-game HUD with its day and fuel gauges, and builds
 * the game-over screen. EnableHint chooses a localized message for a hint and passes it to
 * SetUpPopUp. The popup's OK button then records the hint in displayedHT and resets currentHint,
 * so only one hint waits at a time and a recorded hint is skipped afterwards. The HUD and
 * game-over methods run on every OnGUI pass and place each element with rectangles scaled by
 * Screen.width and Screen.height. RenderGameOver computes the score and chips, unlocks
 * achievements and updates the stored high score; its crediting and stat submission run only once,
 * guarded by spaceCreditsAdded.
 */
using UnityEngine;

public partial class GuiCS : MonoBehaviour
{
    /// <summary>
    /// Hint identifiers, used both as currentHint and as keys in displayedHT; none means no hint is
    /// waiting to be dismissed.
    /// </summary>
    public enum HintType { none, welcome, pressMapOrTravel, mapHint, Map1, Map2, Map3, Map4,Map5, BeforeTravel1, BeforeTravel2, Drones, Event1, News1, News2,News3,News4, Encounter1, Encounter2, Encounter3, Encounter4, Encounter5, Monster1, Monster2, Monster3, Pirate1, Pirate2, Lose, SoldOut1,
                            SoldOut2, LowFuel,HangarFuel, Bank1, Bank2, Bank3,Bank4,Bank5, Broke, Damage, HangarRepair1,HangarRepair2,Shop1,Shop2,Shop3,FullCargo,FullCargo2, Shipselect1,Shipselect2,Shipselect3,Shipselect4,Shipselect5,
                            Colony1,Colony2,Colony3, shopNoCredits1, shopNoCredits2
                        };

    /// <summary>
    /// Requests a hint popup. The request is ignored while hints is false, while another hint is
    /// still open, or when this hint was already dismissed. SetUpPopUp also refuses to replace a
    /// non-empty message, so the first request after a popup closes is the one shown.
    /// </summary>
    void EnableHint(HintType inHint)
    {
        if (!hints)
            return;

		// currentHint goes back to none only through the OK button in PopUpWindowFunction, so this
		// check keeps hints from stacking.
		if (currentHint != HintType.none)
			return;
		
        // The OK handler adds the hint to displayedHT, so a hint that comes up again later is not
        // shown a second time.
        if (displayedHT.Contains(inHint))
            return;

        // Set before the message is built so the OK handler knows which hint to record when the
        // player dismisses it.
        currentHint = inHint;
		string playerName = PlatformDependent.GetPlayerName();
		// The separator is added only when the platform returns a name, so with no name the
		// welcome text is left as it is.
		if (playerName != string.Empty)
			playerName = " ," + playerName;
		
        // Every message goes through L before it reaches SetUpPopUp, which stores it as popUpMsg
        // for RenderPopUp to draw.
        switch (currentHint)
        {
            case HintType.welcome:
                SetUpPopUp(L("/WELCOME/Welcome to Star Shipping Inc. ") + playerName);
                break;

            case HintType.pressMapOrTravel:
                SetUpPopUp(L("/HINT_0000/To Travel Press Map or Travel"));
                break;          
				
            case HintType.mapHint:
                SetUpPopUp(L("/HINT_0001/To Travel, choose a star on the map then hit continue"));
                break;

            case HintType.Map1:
                SetUpPopUp(L("/HINT_0002/This is the navigation map, from here you can travel between colonies\n" +
                           "To choose where you want to go, you should look at the commodity board at the bottom of the screen.\n" +
                           "You can see there are 3 commodities and their price varies between colonies."));
                break;

            case HintType.Map2:
                // An empty message leaves popUpMsg empty, and RenderPopUp draws nothing while
                // popUpMsg is empty.
                SetUpPopUp(string.Empty);
                break;

            case HintType.Map3:
                SetUpPopUp(string.Empty);
                break;

            case HintType.Map4:
                SetUpPopUp(L("/HINT_0003/Travel where you can buy in the lowest price and then travel where you can sell in highest price - thus making money"));
                break;

            case HintType.Map5:
                SetUpPopUp(L("/HINT_0004/To travel, simply tap the colony of your choosing and press travel."));
                break;

            case HintType.BeforeTravel1:
                SetUpPopUp(L("/HINT_0005/Space is full of monsters and pirates. If you have low firepower and lots of goods you should consider hiring drones.\n" +
                           "To hire drones, simply press the 'Hire drones' button on your left before tapping the travel button."));
                break;

            case HintType.BeforeTravel2:
                // Same as the empty-message cases above: no window appears for this hint.
                SetUpPopUp("");
                break;

            case HintType.Drones:
                SetUpPopUp(L("/HINT_0006/Use the slider on your right to set the amount of drones you want to hire\n" +
                    	   "When your done tap the button to confirm"));
                break;

            case HintType.Event1:
                SetUpPopUp(L("/HINT_0007/You have encountered something in space\nSome encounters can be good, some aren't as good, and some can even get you killed."));
                break;

            case HintType.News1:
                SetUpPopUp(L("/HINT_0008/You are currently refueling\n" +
                    "You can see the number of fuel packs left decreased when you are done.\n" +
                    "When the number of packs reaches 0 and you are our of fuel, the game ends.\n" +
                    "Get more fuel packs by winning fights against pirates and monsters."));
                break;

            case HintType.News2:
                SetUpPopUp(string.Empty);
                break;

            case HintType.News3:
                SetUpPopUp(string.Empty);
                break;

            case HintType.News4:
                SetUpPopUp(L("/HINT_0009/While refueling - Incoming messages are displayed\n" + 
					       "Some of these will be good and some will be... less good."));
                break;

            case HintType.Encounter1:
                SetUpPopUp(L("/HINT_0010/You are under attack!\n" +
                    "You have several options at your disposal.\n" +
                    "Before choosing, look at the bottom of the hud:\n" +
                    "The 'Difficulty' level will determine your ability to win the battle."));
                break;

            case HintType.Encounter2:
                SetUpPopUp(L("/HINT_0011/If you choose to fight, we hope you bought some drones or some weapons at shop, as they increase Fire power and improve your survival chances.\n" + 
					       "However you can always choose to flee.\n" 
					       ));
                break;

            case HintType.Encounter3:
                SetUpPopUp(L("/HINT_0012/If you thinking to flee, the faster your ship speed is vs. your enemy's, you stand a better chance at fleeing.\n" +
                         "But if it catches up to you, You'll pay dearly..."));
                break;

            case HintType.Encounter4:
                SetUpPopUp(string.Empty);
                break;

            case HintType.Encounter5:
                break;

            case HintType.Monster1:
                SetUpPopUp(L("/HINT_0013/Monsters will leave you alone if you sacrifice a few crew members\nIt is bad luck though, and use it as your last resort."));
                break;

            case HintType.Pirate1:
                SetUpPopUp(L("/HINT_0014/Pirates are only after loot.\nIf you think you can't win and can't flee, just surrender, it'll be less painful than losing."));
                break;

            case HintType.Lose:
                SetUpPopUp(L("/HINT_0015/You got damaged! Your ship armor is helping to reduce shield damage\nThe higest armor you have, the lesser the damage to your hull"));
                break;

            case HintType.SoldOut1:
                SetUpPopUp(L("/HINT_0016/Uh-oh. Seems like this planet has ran out of a commodity\n" +
                    "when that happens you will see the buy button saying 'Sold Out'. "));
                break;

            case HintType.SoldOut2:
                SetUpPopUp(L("/HINT_0017/This will usually mean the prices for that commodity will also be higher in this planet soon, due to supply and demand rules\n" +
				           "Check out the prices after refueling."));
                break;

            case HintType.LowFuel:
                SetUpPopUp(L("/HINT_0018/Looks like you need to refuel\nTo do so, Go to Star Shipping Inc. "));
                break;

            case HintType.HangarFuel:
                SetUpPopUp(L("/HINT_0019/Your fuel is low. This is your time to refuel\nJust click the button once you're ready."));
                break;

            case HintType.Bank1:
                SetUpPopUp(L("/HINT_0020/This is the bank screen\nYou can withdraw or deposit Star Bucks to your bank account\nPirates and bandits can't steal money from your bank account."));
                break;

            case HintType.Bank2:
                SetUpPopUp(L("/HINT_0021/However you need Star Bucks on you to buy and sell stuff, so you need to consider how much money to carry on you and how much to put in the bank."));
                break;

            case HintType.Bank3:
                SetUpPopUp(L("/HINT_0022/For example, you might get an offer to upgrade your ship, if you don't have Star Bucks on you when that happens, you might not be able to afford it."));
                break;

            case HintType.Bank4:
                SetUpPopUp(L("/HINT_0023/You can borrow money from the bank, with interest\nOther than an interest on the loan itself, the interest raises every time you refuel\n Your debt is subtracted from your final score."));
                break;

            case HintType.Bank5:
                SetUpPopUp(L("/HINT_0024/After selecting an option, use the slider on your right to set the amount\nWhen your done tap the middle button"));
                break;

            case HintType.Broke:
                SetUpPopUp(L("/HINT_0025/Oh no! You are broke! Hurry to the bank in the Star Shipping inc. to borrow some Star Bucks."));
                break;

            case HintType.Damage:
                SetUpPopUp(L("/HINT_0026/Your hull was damaged! You can always repair you hull at Star Shipping inc. If your hull get below 0%, the game is over."));
                break;

            case HintType.HangarRepair1:
                SetUpPopUp(L("/HINT_0027/You ship needs repair\n" +
                    "Don't forget to repair before leaving Star Shipping Inc."));
                break;

            case HintType.HangarRepair2:
                SetUpPopUp(L("/HINT_0028/Use the slider on your right to set up the amount you want to repair and tap middle button to confirm."));
                break;

            case HintType.Shop1:
                SetUpPopUp(L("/HINT_0029/In Shop you can buy various upgrades to increase your speed, fire power, cargo hold, and armor. "));
                break;

            case HintType.Shop2:
                SetUpPopUp(L("/HINT_0030/These upgrades cost space chips, which you gain by completing a session of the game, or by purchasing."));
                break;

            case HintType.Shop3:
                SetUpPopUp(L("/HINT_0031/You can buy more than one item from the same criteria, for example: 2 cargo items"));
                break;	

            case HintType.FullCargo:
                SetUpPopUp(L("/HINT_0032/You ship's cargo size determined how many commodities you can carry. "));
                break;

            case HintType.FullCargo2:
                SetUpPopUp(L("/HINT_0033/Sometimes you'll get a chance to upgrade your cargo\nAlso, you can always go to Shop and upgrade"));
                break;	

            case HintType.Shipselect1:
                // Uses the same welcome text and player-name suffix as the welcome hint.
                SetUpPopUp(L("/WELCOME/Welcome to Star Shipping Inc. ") + playerName);
                break;

            case HintType.Shipselect2:
                SetUpPopUp(L("/HINT_0034/To begin playing, you need to choose a ship. Each ship has 4 properties\n" +
                    "Speed, Fire power, Armor, and Cargo.\n" +
                    "You can also upgrade your ship later, at the shop in the hangar."));
                break;

            case HintType.Shipselect3:
                SetUpPopUp(string.Empty);
                break;

            case HintType.Shipselect4:
                SetUpPopUp(string.Empty);
                break;

            case HintType.Shipselect5:
                SetUpPopUp(L("/HINT_0035/Feel free to choose the Sparrow now and click the Play button to start playing."));
                break;
		
            case HintType.Colony1:
                // The colony name comes from GameStateCS.locationNames, indexed by
                // currentLocation, and sits between two localized fragments.
                SetUpPopUp(L("/HINT_0036/Welcome to ") + GameStateCS.locationNames[GameStateCS.currentLocation] 
                           + L("/HINT_0037/\nYou can buy and sell commodities here, just choose which one you want to buy or sell.\n" +
                           "You can see the commodity rates in all the colonies at the bottom of the screen."));
                break;

            case HintType.Colony2:
                SetUpPopUp(string.Empty);
                break;

            case HintType.Colony3:
                SetUpPopUp(L("/HINT_0038/After choosing an option, use the slider on your right to set up the amount you want and tap middle button to confirm."));
                break;	

            case HintType.shopNoCredits1:
                // Picks the text by in-app availability, so the store is mentioned only where the
                // platform reports it as available.
                if (PlatformDependent.isInAppAvailable())
                    SetUpPopUp(L("/HINT_0039/You do not have enough Space Chips to buy this ship upgrade. Space credits are earned when finishing a game of Star Shipping Inc. But you can also purchase them at the in game app store.\nClick 'Buy Chips' to access the appstore and buy more Space Chips."));
                else
                SetUpPopUp(L("/HINT_0040/You do not have enough Space Chips to buy this ship upgrade. Space credits are earned when finishing a game of Star Shipping Inc. "));
                break;        
        }
    }




    /// <summary>
    /// Returns the fuel packs left as text. GameTime is divided by 60 and then by DayLength, with
    /// integer division, to get a day number that starts at 1; that day is subtracted from
    /// GameLength. Example: GameTime 7200, DayLength 60 and GameLength 30 give day 7200/60/60+1 = 3
    /// and the text "27".
    /// </summary>
    string timeString()
    {
        int day = GameStateCS.GameTime / 60 / GameStateCS.DayLength + 1;
        // Concatenating with string.Empty turns the int into its text form.
        return (GameStateCS.GameLength - day) + string.Empty;
    }

    #region Rendering

    void RenderHangarBG(bool Blurred)
    {
        // The blurred variant is chosen by the caller's flag; both textures go through the same
        // accelerated background path.
        RenderAcceleratedBG(Blurred ? homeBGBBlurred : homeBG);
    }

    void RenderMenuButton()
    {
        // A fixed button in the top-right corner, sized as fractions of the screen so it scales
        // with resolution.
        if (GUI.Button( new Rect(Screen.width * 0.88f, Screen.height * 0.01875f, Screen.width * 0.1333333f, Screen.height * 0.2f), string.Empty, "MenuButton" ))
        {
            // Saves the current screen in beforePauseScreen so the pause menu can return to it,
            // then switches to the pause menu and calls PlatformDependent.HideAdmob.
            beforePauseScreen = screenName;
            screenName = ScreenName.pauseMenu;
            PlatformDependent.HideAdmob();
        }
    }

    void RenderHUD()
    {
        Texture inTex = hud;
        // Locations 0 to 2 use their own entry in the three-element planetHud; any other location
        // falls back to the generic hud texture.
        if (GameStateCS.currentLocation < 3)
           inTex = planetHud[GameStateCS.currentLocation];
        
        RenderBG(inTex);            
        RenderMenuButton();
    }

    void RenderHUDEncounter()
    {
        // The encounter, event and escort HUDs differ only in their background; each draws the
        // same menu button on top.
        RenderBG(hudEncounter);
        RenderMenuButton();
    }

    void RenderHUDEvent()
    {
        RenderBG(hudEvent);
        RenderMenuButton();
    }

    void RenderHUDEscort()
    {
        RenderBG(hudEscort);
        RenderMenuButton();
    }

    void RenderPlanetBG()
    {
        // Locations above 3 draw no planet background; indices 0 to 3 select one of the four
        // planetBGs.
        if (GameStateCS.currentLocation > 3)
            return;
        
        RenderAcceleratedBG(planetBGs[GameStateCS.currentLocation]);
    }

    void RenderMapBG()
    {
        RenderBG(mapBG);
    }
        
    void RenderTimeLocattion()
    {
        // The overloads chain together: the first supplies the current location name, the next
        // adds timeString(), and the last one draws.
        RenderTimeLocattion(GameStateCS.GetLocationName());
    }

    void RenderTimeLocattion(string locStr)
    {
        RenderTimeLocattion(locStr, timeString());
    }

    void RenderFuelFrame()
    {
        Texture backgroundImage = fuelFrame[0];
        // Uses the same location rule as RenderHUD: locations 0 to 2 pick their own frame, others
        // use frame 0.
        if (GameStateCS.currentLocation < 3)
           backgroundImage = fuelFrame[GameStateCS.currentLocation];            
        
        Rect myRect = new Rect(Screen.width * 0.0f, Screen.height * 0.125f, Screen.width * .53333336f, Screen.height * 0.1f);
        // Layouts with 3:4 HD textures use a taller frame set slightly lower.
        if (HD.isHDTextures3x4())
            myRect = new Rect(Screen.width * 0.0f, Screen.height * 0.138f, Screen.width * .5f, Screen.height * 0.33333334f);

        GUI.DrawTexture(myRect, backgroundImage);
    }
    
    /// <summary>
    /// Draws a bar whose width is inRatio times 20.2% of the screen width. Example: a 1000 px wide
    /// screen gives a full width of 202, and inRatio 0.5 draws 101 px. A ratio of 0.2 or less swaps
    /// in the red texture in place of inTex.
    /// </summary>
    void RenderFuel(float inRatio, Texture inTex)
    {
        int width = (int)(Screen.width * 0.202f);
        float left = width * inRatio;
        
        Rect myRect2 = new Rect(Screen.width * 0.075f, Screen.height * 0.125f, left, Screen.height * 0.0625f);
        if (HD.isHDTextures3x4())
            myRect2 = new Rect(Screen.width * 0.075f, Screen.height * 0.138f, left, Screen.height * 0.0625f);

        GUI.DrawTexture(myRect2, inRatio > 0.2 ? inTex : fuelBarRed);
    }
    
    void RenderTimeLocattion(string locStr, string Timestr)
    {
        Rect myRect = new Rect(Screen.width * 0.041666668f, Screen.height * 0.03125f, Screen.width * 0.13333334f, Screen.height * 0.2f);
        Rect myRect2 = new Rect(Screen.width * 0.041666668f, Screen.height * 0.078125f, Screen.width * 0.13333334f, Screen.height * 0.2f);
        
        // The packs icon turns red on the last day, and the fuel icon turns red once
        // GameStateCS.stilTime() returns false.
        GUI.DrawTexture(myRect, !GameStateCS.lastDay ? packsLeft : packsLeftRed);        
        GUI.Label(new Rect(Screen.width * 0.2083f, Screen.height * 0.04375f, Screen.width * 0.03333f, Screen.height * 0.0375f), Timestr, "PacksLeft");
        GUI.DrawTexture(myRect2, !GameStateCS.stilTime() ? fuelLevelRed : fuelLevel);

        // Order matters because later draws cover earlier ones: first the full black track, then
        // the fraction of the day that is left, then the frame over both.
        RenderFuel(1.0f, fuelBarBlack);
        RenderFuel(GameStateCS.timeLeftTillDayInRatio(), fuelBar);

        RenderFuelFrame();
        GUI.Label(HeadTitleRect(), locStr, "OrangeBigLabel");
    }

    #endregion

    #region Game Over code

    void RenderHeadboard()
    {
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), headBoard);
    }

    /// <summary>
    /// Maps a score to a rank from 0 to 14. Each lower bound is inclusive and each upper bound
    /// exclusive. Examples: 49 gives 0, 250 gives 3, 1999 gives 6, and 50000 or more gives 14.
    /// Negative scores give 0.
    /// </summary>
    int GetRank(int score)
    {
        if (score < 50)
            return 0;

        if (score >= 50 && score < 100)
            return 1;

        if (score >= 100 && score < 250)
            return 2;

        if (score >= 250 && score < 500)
            return 3;

        if (score >= 500 && score < 1000)
            return 4;

        if (score >= 1000 && score < 1500)
            return 5;

        if (score >= 1500 && score < 2000)
            return 6;

        if (score >= 2000 && score < 3000)
            return 7;

        if (score >= 3000 && score < 5000)
            return 8;

        if (score >= 5000 && score < 7500)
            return 9;

        if (score >= 7500 && score < 10000)
            return 10;

        if (score >= 10000 && score < 15000)
            return 11;

        if (score >= 15000 && score < 20000)
            return 12;

        if (score >= 20000 && score < 50000)
            return 13;
        else
            return 14;// over 50,000
    }


    /// <summary>
    /// Draws the total, then a breakdown row in parentheses. A stretch label pushes the parts
    /// right, and each part is a value with its caption below it.
    /// </summary>
    void renderScore(int score)
    {
        GUI.Label(new Rect(Screen.width * 0.42916667f, Screen.height * 0.28875f, Screen.width * 0.41666666f, Screen.height * 0.046875f), L("/TOTAL_SCORE/Total Score: "), "GameOverLabel");
        GUI.Label(new Rect(Screen.width * 0.42916667f, Screen.height * 0.338125f, Screen.width * 0.41666666f, Screen.height * 0.075f), score.ToString(), "ScoreData");
        GUILayout.BeginArea(new Rect(Screen.width * 0.37916666f, Screen.height * 0.415f, Screen.width * 0.52666664f, Screen.height * 0.075f));
        GUILayout.BeginHorizontal();
        GUILayout.Label(string.Empty, "StrechSpace");
        renderScorePart("(", " ", "ScoreData");

        // repair is positive whenever health is below 100; in that case the damage part shows
        // GameStateCS.repairPrice().
        int repair = 100 - GameStateCS.playerShip.shipHealth;

        // Cash, bank balance, inventory and debt are shown only when positive. The -1000
        // start-cash part is always shown.
        if (GameStateCS.playerShip.cash > 0)
            renderScorePart(GameStateCS.playerShip.cash.ToString(), "Cash", "ScoreDataGreen");

        renderScorePart("-1000", "Start Cash", "ScoreDataRed");
        
        if (GameStateCS.playerShip.cashInBank > 0)
            renderScorePart(" + " + GameStateCS.playerShip.cashInBank, "Cash in bank", "ScoreDataGreen");
        
        // Debt is shown multiplied by 1.2 and truncated; for example, a debt of 500 shows as " -
        // 600".
        if (GameStateCS.playerShip.debt > 0)
            renderScorePart(" - " + (int)(GameStateCS.playerShip.debt * 1.2f), "Debt", "ScoreDataRed");
        
        int inventory = GameStateCS.calculateCommoditiesValues();
        if (inventory > 0)
            renderScorePart(" + " + inventory, "Inventory", "ScoreDataGreen");

        if (repair > 0)
            renderScorePart(" - " + GameStateCS.repairPrice(), "Damagae", "ScoreDataRed");

        renderScorePart(")", " ", "ScoreData");
        
        GUILayout.EndHorizontal();
        GUILayout.EndArea();
    }

    /// <summary>
    /// Stacks the value over its caption in a vertical group, so each part takes up one column of
    /// the horizontal row.
    /// </summary>
    void renderScorePart(string scorePart, string scorePartName, string style)
    {
        GUILayout.BeginVertical();
        GUILayout.Label(scorePart, style);
        GUILayout.Label(scorePartName, "ScoreDataLabel");
        GUILayout.EndVertical();
    }

    /// <summary>
    /// The array fetched with the "SCORE_RANK_" prefix is indexed by GetRank, so it needs an entry
    /// for every rank from 0 to 14 or indexing throws.
    /// </summary>
    string GetRankString(int score)
    {
        string[] rankStrings = StringManager.GetArrayOfStrings("SCORE_RANK_");        
        return rankStrings[GetRank(score)];
    }

    /// <summary>
    /// Runs on every OnGUI pass while on the game-over screen. The reset, score and chip
    /// computations therefore repeat each frame, while crediting and stats sit behind
    /// spaceCreditsAdded. Chips are GameLength/2 plus the truncated natural log of score/100,
    /// floored at 1. Example: GameLength 30 and score 5000 give 15 + (int)ln(50) = 15 + 3 = 18. The
    /// free app divides this by 4 with integer division, so 18 becomes 4.
    /// </summary>
    void RenderGameOver()
    {
        GameStateCS.ResetSaveGame();
        
        int score = GameStateCS.calculateScore();
        // Mathf.Max keeps the log argument at 1 or more, so scores under 200, including negative
        // ones, add 0.
        int chips = GameStateCS.GameLength / 2 + (int)Mathf.Log(Mathf.Max(score / 100, 1));

        if (HD.isFreeApp())
            chips /= 4;

        Rect headerRect = new Rect(Screen.width * 0.42916667f, Screen.height * 0.1f, Screen.width * 0.41666666f, Screen.height * 0.046875f);
        
        // Health below zero counts as a death: it shows the GameLost background, forces chips to 1
        // and unlocks no achievements.
        if (GameStateCS.playerShip.shipHealth < 0)
        {
            RenderBG(GameLost);
            GUI.Label(headerRect, L("/YOU_DIED/You died."), "GameOverLabel");   
            chips = 1;
        }
        else
        {
            RenderScreenBG();                                               

            GUI.Label(headerRect, L("/OUT_OF_FUEL/Out of fuel packs."), "GameOverLabel");
            GameStateCS.achivements.checkAchivementCriteria(Achivements.AchivementType.norepair);
            GameStateCS.achivements.checkAchivementCriteria(Achivements.AchivementType.notloseanybattle);
            GameStateCS.achivements.unlockAchivement(Achivements.AchivementType.Finished);

            // For ranks 0 to 12, the achievement index is 39 plus the rank; for example, rank 4
            // casts 43 to AchivementType.
            if (GetRank(score) < 13)
            {
                int  mi = 39 + GetRank(score);
                GameStateCS.achivements.unlockAchivement((Achivements.AchivementType)mi);
            }
        }

        renderScore(score);

        if (GameStateCS.playerShip.shipHealth > 0)
        {
            GUI.Label(new Rect(Screen.width * 0.42916667f, Screen.height * 0.505f, Screen.width * 0.41666666f, Screen.height * 0.046875f), L("/YOUR_RANK/Your Rank: "), "GameOverLabel");
            GUI.Label(new Rect(Screen.width * 0.42916667f, Screen.height * 0.55125f, Screen.width * 0.41666666f, Screen.height * 0.0625f), GetRankString(score), "GameOverData");        
        }
        
        // PlayerPrefs.GetInt returns 0 for a missing key, so the first positive score becomes the
        // high score. Once saved, later frames no longer pass the comparison, so the score is
        // submitted once.
        int highScore = PlayerPrefs.GetInt("High Score");
        if (score > highScore)
        {
            highScore = score;
            PlayerPrefs.SetInt("High Score", highScore);
            PlatformDependent.SubmitScore(score);
            // highScored lets TryToAskForReview lower its games-played threshold.
            highScored = true;
        }

        GUI.Label(new Rect(Screen.width * 0.06458333f, Screen.height * 0.1f, Screen.width * 0.28125f, Screen.height * 0.046875f), L("/HIGH_SCORE/High Score: ") + highScore, "GameOverHighScore");
        GUI.Label(new Rect(Screen.width * 0.42916667f, Screen.height * 0.6375f, Screen.width * 0.41666666f, Screen.height * 0.046875f), L("/SPACE_CHIPS_EARNED/Space Chips Earned: "), "GameOverLabel");
        GUI.Label(new Rect(Screen.width * 0.42916667f, Screen.height * 0.696875f, Screen.width * 0.41666666f, Screen.height * 0.0625f), "+" + chips.ToString(), "GameOverData");

        // Everything in this block runs only while spaceCreditsAdded is false, and the flag is set
        // first, so chips are credited and stats submitted once rather than every frame.
        if (!spaceCreditsAdded)
        {
            spaceCreditsAdded = true;
            GameStateCS.Credits.credits += chips;
            GameStateCS.achivements.updateAchivementCriteria(Achivements.AchivementType.earnMoreThan1000Credits, chips);
            PlatformDependent.SubmitChips(GameStateCS.Credits.credits); 
            PlatformDependent.SubmitAllTimeChips(GameStateCS.achivements.criteriaStanding[(int)Achivements.AchivementType.earnMoreThan1000Credits]);
            Debug.Log("Criteria standging earned chips" + GameStateCS.achivements.criteriaStanding[(int)Achivements.AchivementType.earnMoreThan1000Credits]);
            PlayerPrefs.SetInt("NotFirstTimePlaying", 1);
            // A missing TimePlaying key counts as 0; the incremented count is stored and also
            // submitted.
            int timesPlayed = PlayerPrefs.GetInt("TimePlaying", 0);
            PlayerPrefs.SetInt("TimePlaying", timesPlayed + 1);
            PlatformDependent.SubmitGamesPlayed(timesPlayed + 1);
            // Session time adds Time.time to lastTime, and total time adds Time.time to
            // totalTimePlayed; the total is also saved to PlayerPrefs.
            PlatformDependent.SubmitSessionTime((int)(Time.time + lastTime));
            PlatformDependent.SubmitTime((int)(Time.time + totalTimePlayed));
            PlayerPrefs.SetInt("TotalTimePlayed", (int)(totalTimePlayed + Time.time));

            PlatformDependent.CheckChallange(score);
        }
        
        GUILayout.BeginArea( new Rect(Screen.width * 0.31458333f, Screen.height * 0.8125f, Screen.width * 0.62916666f, Screen.height * 0.125f));        
        GUILayout.BeginHorizontal();
        
        // Share and Challenge appear only when PlatformDependent reports leaderboards as
        // available; both pass the current score.
        if (PlatformDependent.isLeaderboardsAvailable() && GUILayout.Button(L("/SHARE/Share") ))
            PlatformDependent.ShareScore(score, GetRankString(score));

            if (PlatformDependent.isLeaderboardsAvailable() && GUILayout.Button(L("/CHALLANGE/Challenge")))
            PlatformDependent.Challange(score);
        
        // New Game calls startNewGame, while Main Menu only switches screenName.
        if (GUILayout.Button(L("/NEW_GAME/New Game")))
            startNewGame();
        
        if (GUILayout.Button(L("/MAIN_MENU/Main Menu")))
            screenName = ScreenName.mainScreen;        
        
        GUILayout.EndHorizontal();
        GUILayout.EndArea();
    }

    /// <summary>
    /// Asks for a review after more than three games, or after more than two games when this
    /// session set a high score. Example: three games with highScored true asks, while three games
    /// without it does not.
    /// </summary>
    void TryToAskForReview()
    {
        int timesPlayed = PlayerPrefs.GetInt("TimePlaying", 0);
        if ( timesPlayed > 3 || (timesPlayed > 2 && highScored) )        
           PlatformDependent.AskForReview();
    }	
	
    #endregion

    #region smallHelperFunctions

    /// <summary>
    /// Sets the flags that RenderWebsite reads on later frames, where it opens the chosen site once
    /// and clears openWebsiteState. In this frame it draws only a loading overlay before switching
    /// to the website screen.
    /// </summary>
    void openWebsite(bool site1)
    {
        openWebsiteState = true;
        openWebsiteWhichSite = site1;
        // The background width is twice the screen height, not the screen width.
        GUI.DrawTexture( new Rect( 0, 0, Screen.height * 2, Screen.height ), screenMenuBGs[ (int)ScreenName.pauseMenu ]);
        GUI.Label(new Rect(0, 0, Screen.width, Screen.height), L("/LOADING_00/Loading..."), "VeryBigOrangeLabel");
        screenName = ScreenName.website;
    }

    Rect mostOfTheScreen()
    { 
        // A centered rectangle with a 10% margin on every side.
        return new Rect(Screen.width*0.1f,Screen.height*0.1f, Screen.width*0.8f, Screen.height*0.8f);
    }

    #endregion

    #region start screen

    void RenderStartScreen()
    {                
        RenderScreenBG();       

        // A full-screen transparent button, so a tap anywhere starts store setup through InitStore
        // and ListStore and moves to the main screen.
        if (GUI.Button(new Rect(0, 0, Screen.width, Screen.height), string.Empty, "TransparantButton"))
        {
            PlatformDependent.InitStore();
            PlatformDependent.ListStore();
                    
            screenName = ScreenName.mainScreen;
        }
    }

    #endregion

}
