/*
 * Draws the game's menu screens with Unity's immediate-mode GUI, so each Render method both paints
 * its widgets and reacts to clicks in the same call, and must be called on every GUI pass. Moving
 * between screens works by assigning screenName, with beforePauseScreen recording where a paused
 * game should return. Ship selection, renting and chip purchases go through shipSelected and
 * puschaseStatus, which persist across frames. Save and load write and read PlayerPrefs keys
 * alongside GameStateCS's own save data. Rectangles are fractions of Screen.width and
 * Screen.height, so the layout scales with resolution.
 */
using UnityEngine;
using System.Xml.Serialization;
using System;

public partial class GuiCS : MonoBehaviour
{
    /// <summary>
    /// Main menu. Every button that leaves the screen or opens an external view hides the Admob
    /// banner first, since the banner is only shown here for the free app.
    /// </summary>
    void RenderMainScreen()
    {
        // The background array is indexed by the ScreenName enum value, so its order must follow
        // the enum.
        RenderAcceleratedBGFS(screenMenuBGs[(int)screenName]);

        GUI.Label(new Rect(0, 0, Screen.width * 0.2f, Screen.width * 0.2f),
           "Version: 15-11-12.010");

        // Invisible button over the version label. In debug builds each tap counts up dbgCount;
        // after five taps (dbgCount > 4) the Debug button appears in the menu list below.
        if (GUI.Button(new Rect(0, 0, Screen.width * 0.2f, Screen.width * 0.2f), "", "TransparantButton"))
        {
            if (debugGame)
            {
                dbgCount++;
            }
        }

        GUI.DrawTexture(new Rect(Screen.width * 0.6f, Screen.height * 0.0625f, Screen.width * 0.53333336f, Screen.height * 0.8f), logo);

        GUI.DrawTexture(new Rect(Screen.width * 0.65f, Screen.height * 0.853125f, Screen.width * 0.26666668f, Screen.height * 0.4f), veldelinLogo);
        // The button reuses the logo's exact rectangle, so tapping the logo itself unlocks the
        // logo achievement and opens the website.
        Rect veldelinLogoRect = new Rect(Screen.width * 0.65f, Screen.height * 0.853125f, Screen.width * 0.26666668f, Screen.height * 0.4f);

        if (GUI.Button(veldelinLogoRect, "", "TransparantButton"))
        {
            GameStateCS.achivements.unlockAchivement(Achivements.AchivementType.logo);
            openWebsite(false);
        }

        RenderMusicOnOffButtion(new Rect(Screen.width * 0.06458333f, Screen.height * 0.865625f, Screen.width * 0.06666667f, Screen.height * 0.1f));

        // The HD upgrade offer appears only when the game is not already HD and the kongregate
        // platform flag is off.
        if (!HD.isHD() && !PlatformDependent.kongregate && GUI.Button(new Rect(Screen.width * 0.03f, Screen.height * 0.7f, Screen.width * 0.25f, Screen.height * 0.13f), L("/UPGRADE_TO_HD/Upgrade to HD+")))
        {
            PlatformDependent.BuyHD();
        }
        if (HD.isFreeApp())
        {
            if (GUI.Button(new Rect(Screen.width * 0.03f, Screen.height * 0.5f, Screen.width * 0.25f, Screen.height * 0.13f), L("/BUY_FULL_GAME/Buy Full Game")))
            {
                // Where the noKongregateKreds flag is set, buying goes through the website instead
                // of the in-game purchase call.
                if (PlatformDependent.noKongregateKreds)
                    PlatformDependent.OpenWebsite();
                else
                    PlatformDependent.BuyFull();
            }

            Rect bottomBanner = new Rect(Screen.width * 0f, Screen.height * 0.5f, Screen.width * 0.7305f, Screen.height * 0.15f);
            // The banner rectangle's floats are truncated to ints and passed as x, y, height,
            // width, in that order.
            PlatformDependent.ShowAdmob((int)bottomBanner.x, (int)bottomBanner.y, (int)bottomBanner.height, (int)bottomBanner.width);
        }
        GUILayout.BeginArea(new Rect(Screen.width * 0.59583336f, Screen.height * 0.290625f, Screen.width * 0.35416666f, Screen.height * 0.6f));
        GUILayout.BeginVertical();

        // A paused game is in progress: resuming restores the screen stored at pause and clears
        // beforePauseScreen to ScreenName.last, the value meaning nothing is paused. Choosing Main
        // menu from the pause screen leaves beforePauseScreen set, which is why this button
        // appears then.
        if (beforePauseScreen != ScreenName.last)
        {
            if (GUILayout.Button(L("/RESUME_GAME/Resume Game")))
            {
                PlatformDependent.HideAdmob();

                if (beforePauseScreen != ScreenName.last)
                {
                    playRandomButtonSound();

                    screenName = beforePauseScreen;

                    beforePauseScreen = ScreenName.last;
                }
            }
        }
        else if (PlayerPrefs.GetString("SaveGame") == "Yes" && !HD.isFreeApp())
        {
            if (GUILayout.Button(L("/RESUME_GAME/Resume Game")))
            {
                PlatformDependent.HideAdmob();
                playRandomButtonSound();

                LoadGame();
            }
        }

        if (GUILayout.Button(L("/NEW_GAME/New Game")))
        {
            PlatformDependent.HideAdmob();
            playRandomButtonSound();

            startNewGame();
        }

        if (PlatformDependent.isLeaderboardsAvailable())
        {
            if (GUILayout.Button(L("/LEADERBOARDS/Leaderboards")))
            {
                PlatformDependent.HideAdmob();
                playRandomButtonSound();

                PlatformDependent.ShowLeaderBoards();
            }
        }

        int hs = PlayerPrefs.GetInt("High Score");
        // Challenging needs a stored high score above zero, which is passed along as the score to
        // beat.
        if ((hs > 0) && PlatformDependent.isLeaderboardsAvailable())
        {
            if (GUILayout.Button(L("/CHALLENGE_A_FRIEND/Challenge A Friend")))
            {
                PlatformDependent.HideAdmob();
                PlatformDependent.Challange(hs);
            }
        }

        if (dbgCount > 4 && debugGame && GUILayout.Button("Debug"))
        {
            PlatformDependent.HideAdmob();
            playRandomButtonSound();
            screenName = ScreenName.debugScreen;
        }

        if (GUILayout.Button(L("/MORE_GAMES/More games")))
        {
            PlatformDependent.HideAdmob();
            openWebsite(true);
        }

        if (HD.AllowQuit() && GUILayout.Button(L("/QUIT/Quit")))
        {
            Application.Quit();
        }

        GUILayout.EndVertical();
        GUILayout.EndArea();

        // The failure popup is drawn last so it sits over the menu widgets.
        if (puschaseStatus == PurchaseStatus.puchaseFailed)
            RenderPopUpBuyFail();
    }

    
    /// <summary>
    /// Resets per-run state before ship selection: quick game length, first ship, no pending
    /// purchase, no destination (-1) and fueling 1. Planets are randomized only in HD, using its
    /// resource prefix, while planet positions are randomized in every build.
    /// </summary>
    void startNewGame()
    {
        GameStateCS.Credits.FirstTime();
        GameStateCS.setGameLength(GameStateCS.GameLengthType.quickGame);
        shipSelected = GameStateCS.PlayerShipType.ship1;
        puschaseStatus = PurchaseStatus.noPurchase;
        destination = -1;
        fueling = 1;

        screenName = ScreenName.charSelect;
        shipUpgraded = false;

        GameStateCS.achivements.NewGame();

        if (HD.isHD())
        {
            RandomizePlanets(HD.getResourcesPrefix());
        }
        RandomizePlanetPos();
    }

    /// <summary>
    /// Called once the chosen ship has been paid for; GameStateCS initialises the run for that ship
    /// and the player goes to the news screen.
    /// </summary>
    void startGame(GameStateCS.PlayerShipType inShip)
    {
        spaceCreditsAdded = false;

        GameStateCS.InitGame(inShip);
 
        screenName = ScreenName.news;
    }

    /// <summary>
    /// Ship selection and rental. The lower panel has three states: enough chips to rent or play, a
    /// buy-chips offer, or a purchase in progress or failed.
    /// </summary>
    void RenderCharSelect()
    {
        // shipSelected's enum value is used as an index into availablePlayerShips, so the list
        // order must match PlayerShipType.
        GameStateCS.PlayerShip currentShip = GameStateCS.availablePlayerShips[(int)shipSelected];

        RenderBG(shipSelectBG[(int)shipSelected]);
        if (GUI.Button(StoreExitButtonRect(), L("/BACK/Back"), "ShopExitButton"))
        {
            shipSelected = GameStateCS.PlayerShipType.ship1;
            GUI.FocusControl("null");
            screenName = ScreenName.mainScreen;

            playRandomButtonSound();
            // Returns at once so nothing else on this screen is drawn or handled after leaving it.
            return;
        }

        float offset = 0.0f;
        // On HD devices without 3:4 textures the header and ship list move up by 5% of the screen
        // height, and the list area grows by the same amount so its bottom edge stays put.
        if (HD.isHD() && !HD.isHDTextures3x4())
        {
            offset = Screen.height * 0.05f;
        }

        GUI.Label(new Rect(Screen.width * 0.060416665f, Screen.height * 0.090625f - offset, Screen.width * 0.25f, Screen.height * 0.053125f),
          L("/CHOOSE_YOUR_SHIP/Choose Your Ship"),
           "shipSelectHeader");

          GUILayout.BeginArea(new Rect(Screen.width * 0.060416665f, Screen.height * 0.153125f - offset, Screen.width * 0.25f, Screen.height * 0.625f + offset));
          GUILayout.BeginVertical();
              
              foreach (GameStateCS.PlayerShip ps in GameStateCS.availablePlayerShips)
              {
                  // Builds that are not HD list only the first three ship types.
                  if (!HD.isHD() && (ps.shipType > GameStateCS.PlayerShipType.ship3))
                      continue;

                  GUI.SetNextControlName("Button" + ps.shipName);


                  if (GUILayout.Button(ps.shipName))
                  {
                      shipSelected = ps.shipType;
                      playRandomButtonSound();
                      GUI.FocusControl("Button" + ps.shipName);
                  }
                  // Focus is reapplied to the selected ship's button every frame, keeping it
                  // highlighted even when the player has not clicked it this frame.
                  if (shipSelected == ps.shipType)
                      GUI.FocusControl("Button" + ps.shipName);
              }
          GUILayout.EndVertical();
          GUILayout.EndArea();

          GUILayout.BeginArea(new Rect(Screen.width * 0.7083333f, Screen.height * 0.1875f, Screen.width * 0.14583333f, Screen.height * 0.203125f));
          GUILayout.BeginVertical();
          GUILayout.Label(L("/SPEED/Speed"), "shipSelectStat");
          GUILayout.Label(L("/FIREPOWER/Fire Power:"), "shipSelectStat");
          GUILayout.Label(L("/ARMOR/Armor:"), "shipSelectStat");
          GUILayout.Label(L("/CARGO/Cargo:"), "shipSelectStat");
          GUILayout.EndVertical();
          GUILayout.EndArea();

          GUILayout.BeginArea(new Rect(Screen.width * 0.86041665f, Screen.height * 0.1875f, Screen.width * 0.054166667f, Screen.height * 0.203125f));
          GUILayout.BeginVertical();
          GUILayout.Label("" + currentShip.shipSpeed, "shipSelectStat");
          GUILayout.Label("" + currentShip.shipStrength, "shipSelectStat"); 
          GUILayout.Label("" + currentShip.shipArmor, "shipSelectStat"); 
          GUILayout.Label("" + currentShip.shipSize, "shipSelectStat");
          GUILayout.EndVertical();
          GUILayout.EndArea();

          GUILayout.BeginArea(new Rect(Screen.width * 0.7083333f, Screen.height * 0.434375f, Screen.width * 0.25f, Screen.height * 0.0625f));
          GUILayout.BeginHorizontal();
          GUILayout.Label(L("/COST_00/Cost: "), "shipSelectStat");
          GUILayout.Label(credsIcon, "shipSelectStat", GUILayout.Height(Screen.height * 0.06f), GUILayout.Width(Screen.width * 0.035f));
          // Any cost of zero or less is shown as Free. The balance line below shows "-cost" only
          // when the cost is non-zero, so for a cost of 25 the player sees their chips followed by
          // -25.
          string ShipCost = currentShip.costCredits <= 0 ? L("/FREE/Free") : "" + currentShip.costCredits;
          GUILayout.Label(ShipCost, "shipSelectStat");
          GUILayout.EndHorizontal();
          GUILayout.EndArea();

          GUILayout.BeginArea(StoreCreditsArea());
          GUILayout.Label(L("/SPACE_CHIPS/Space Chips: "), "inGameStoreCreditsLabel");
          GUILayout.BeginHorizontal();
          // The "000" format pads the balance to at least three digits, so 7 chips display as 007.
          GUILayout.Label("" + GameStateCS.Credits.credits.ToString("000"), "inGameStoreCredits");
          GUILayout.Label((currentShip.costCredits != 0) ? "-" + currentShip.costCredits : "", "inGameStoreCreditsAdd");
          GUILayout.EndHorizontal();
          GUILayout.EndArea();

          // The button reads Play for free ships and Rent otherwise. hasCredits only decides which
          // state is shown; buy does the actual deduction, and the game starts only if it
          // succeeds.
          if (GameStateCS.Credits.hasCredits(currentShip.costCredits))
          {
              GUI.Label(inGameStoreRect(), currentShip.shipDescription, "inGameStoreInfo");

              if (GUI.Button(BuyButtonArea(), currentShip.costCredits != 0 ? L("/RENT/Rent") : L("/PLAY/Play"), "inGameStoreBuyButton"))
              {
                  if (GameStateCS.Credits.buy(currentShip.costCredits))
                  {
                      GUI.FocusControl("null");
                      playRandomButtonSound();
                      
                      startGame(currentShip.shipType);
                      if (currentShip.shipType == GameStateCS.PlayerShipType.ship2)
                          GameStateCS.achivements.unlockAchivement(Achivements.AchivementType.Moth);
                      if (currentShip.shipType == GameStateCS.PlayerShipType.ship3)
                          GameStateCS.achivements.unlockAchivement(Achivements.AchivementType.Komodo);

                      // Chips spent count toward the spend100cred achievement, even when the ship
                      // is free and the amount is zero.
                      GameStateCS.achivements.updateAchivementCriteria(Achivements.AchivementType.spend100cred, currentShip.costCredits);
                      // Stops here so the hint calls at the end are skipped on the frame the game
                      // starts.
                      return;
                  }
              }
          }
          else if (puschaseStatus == PurchaseStatus.noPurchase)
          {
              GUI.Label(inGameStoreRect(), currentShip.shipDescription, "inGameStoreInfoRed");

              if (GUI.Button(BuyButtonArea(), PlatformDependent.isInAppAvailable() ? L("/BUY_CHIPS/Buy Chips") : L("/RENT/Rent"), "inGameStoreBuyButton"))
              {
                  PlatformDependent.BuyCredits();
                  // Setting pending moves the screen into the third state on the next frame, which
                  // shows "Hold on.." until the status becomes puchaseFailed.
                  puschaseStatus = PurchaseStatus.purchasePending;
              }
          }
          else
          {
              GUI.Label(inGameStoreRect(), getPurchaseLabel(), "inGameStoreInfo");

              if (puschaseStatus == PurchaseStatus.puchaseFailed)
              {
                  if (GUI.Button(BuyButtonArea(), L("/OK_001/Ok."), "inGameStoreBuyButton"))
                  {
                      // Acknowledging a failure returns to noPurchase, so the buy offer is shown
                      // again.
                      puschaseStatus = PurchaseStatus.noPurchase;
                  }
              }
              else
              {
                  GUI.Label(BuyButtonArea(), L("/HOLD_ON_001/Hold on.."), "inGameStoreBuyButtonIdle");
              }
          }

          // The three ship-select hints are enabled on every frame this screen is drawn, as long
          // as it did not return early.
          EnableHint(HintType.Shipselect1);
          EnableHint(HintType.Shipselect2);
          EnableHint(HintType.Shipselect5);
    }

    /// <summary>
    /// musicOff is stored as an int, with 0 meaning music on. Each click flips it between 0 and 1,
    /// saves it under "MusicOff", and starts or stops the audio source on the scene object named
    /// "MusicObj".
    /// </summary>
    void RenderMusicOnOffButtion(Rect inRect)
    {
        Texture speakerImage = musicOff != 0 ? speakerOff : speakerOn;
        if (GUI.Button(inRect, speakerImage, "TransparantButton"))
        {
            musicOff = musicOff != 0 ? 0 : 1;
            PlayerPrefs.SetInt("MusicOff", musicOff);

            GameObject musicObj = GameObject.Find("MusicObj");
            AudioSource aSource = (AudioSource)musicObj.GetComponent("AudioSource");
            if (musicOff == 0)
                aSource.Play();
            else
                aSource.Stop();
        }

    }

    void RenderTipsOnOffButton()
    {
        // The label names the action a click will take, not the current state: with hints off it
        // reads "Turn Tips On".
        if (GUILayout.Button(L("/TURN_TIPS/Turn Tips ") + (!hints ? L("/ON/On") : L("/OFF/Off"))))
        {
            hints = !hints;
        }
    }

    /// <summary>
    /// Debug screen with tools for ads, stored scores, credits, platform flags, store calls and
    /// save data. It is reached only through the hidden counter on the main menu.
    /// </summary>
    void RenderDebug()
    {
        RenderScreenBG();

        GUILayout.BeginArea(mostOfTheScreen());
        GUILayout.BeginVertical();
     
        // lastTime carries the play time restored from a save, so adding Time.time gives this
        // game's time. For example, 125.7 seconds shows as 02:05, from (int)(125.7/60)=2 and
        // (int)(125.7%60)=5.
        float realTime = lastTime + Time.time;
        float realTotalTime = totalTimePlayed + Time.time;
        GUILayout.Label("time:" + ((int)(realTime / 60)).ToString("00") + ":" + ((int)(realTime % 60)).ToString("00") + " total time: " + ((int)(realTotalTime / 60)).ToString("00") + ":" + ((int)(realTotalTime % 60)).ToString("00"));

        if (GUILayout.Button("Back"))
        {
            screenName = ScreenName.mainScreen;
        }
        GUILayout.BeginHorizontal();
        if (GUILayout.Button("show ad"))
        {
            PlatformDependent.ShowAd();
        }
        if (GUILayout.Button("hide ad"))
        {
            PlatformDependent.HideAd();
        }
        if (GUILayout.Button("show admob " + debugX))
        {
            // Passes only debugX as the x position, with zeros for the other values.
            PlatformDependent.ShowAdmob((int)debugX, 0, 0, 0);
        }

        if (GUILayout.Button("hide admob"))
        {
            PlatformDependent.HideAdmob();
        }
        GUILayout.EndHorizontal();

        GUILayout.BeginHorizontal();
        if (GUILayout.Button("Reset High Score"))
        {
            PlayerPrefs.SetInt("High Score", 0);
        }
        
        if (GUILayout.Button("Reset Achi"))
        {
            GameStateCS.achivements.Reset();
            GameStateCS.achivements.Save();
        }

        if (GUILayout.Button("Gamelevn=1"))
        {
            // Sets the game length field directly instead of going through setGameLength.
            GameStateCS.GameLength = 1;
        }

        GUILayout.EndHorizontal();

        GUILayout.BeginHorizontal();
        if (GUILayout.Button("Reset credits"))
        {
            GameStateCS.Credits.credits = 0;
        }

        if (GUILayout.Button("Add credits"))
        {
            GameStateCS.Credits.Add(100);
        }
        
        if (GUILayout.Button("Reset HD"))
        {
            PlayerPrefs.DeleteKey("HD");
        }
        if (GUILayout.Button("add HD"))
        {
            PlayerPrefs.SetInt("HD", 1);
        }

        if (GUILayout.Button("Reset Full"))
        {
            PlayerPrefs.DeleteKey("Full");
        }


        GUILayout.EndHorizontal();

        GUILayout.BeginHorizontal();
        if (GUILayout.Button("InitStore"))
        {
            PlatformDependent.InitStore();
        }
        if (GUILayout.Button("Get Product List"))
        {
            PlatformDependent.ListStore();
        }
        if (GUILayout.Button("First Time Playing"))
        {
            PlayerPrefs.SetInt("NotFirstTimePlaying", 0);
            PlayerPrefs.SetInt("TimePlaying", 0);
        }
        if (GUILayout.Button("Ask Review"))
        {
            PlatformDependent.AskForReviewForced();
        }
        GUILayout.EndHorizontal();

        GUILayout.BeginHorizontal();
        if (GUILayout.Button("Save"))
        {
            SaveGame();
        }

        if (GUILayout.Button("Load"))
        {
            LoadGame();
        }

        if (GUILayout.Button("Reset"))
        {
            GameStateCS.ResetSaveGame();
        }
        GUILayout.EndHorizontal();

        if (PlatformDependent.kongregate)
        {
            if (GUILayout.Button("Score 100"))
            {
                PlatformDependent.SubmitScore(100);
            }
        }
        string str = PlayerPrefs.GetString("sb_command");
        GUILayout.Label("command: " + str);

        str = PlayerPrefs.GetString("sb_result");
        GUILayout.Label("Result: " + str);

        GUILayout.Label("Time playing: " + PlayerPrefs.GetInt("TimePlaying", 0));

        if (PlatformDependent.kongregate)
        {
            GUILayout.Label("Kongregate: " + Kongregate.isKongregate + Kongregate.isConnected + Kongregate.username + " , " + Kongregate.username1 + " purchsase" + Kongregate.purchaseOK);
        }

        // Prints the same text with and without localisation tags next to the system language, so
        // lookup results can be compared on the device.
        string str1 = StringManager.ExpandString("hello");
        string str2 = StringManager.ExpandString("/LOCHELLO/hello");
        string str3 = StringManager.ExpandString("/LOCHELLO2/hello");

        GUILayout.Label(System.Enum.GetName(typeof(SystemLanguage), Application.systemLanguage) + " str1 = '" + str1 + "' str2 = '" + str2 + "' str3 = '" + str3 + "'");

        GUILayout.EndVertical();
        GUILayout.EndArea();
    }

    /// <summary>
    /// Nothing is saved while on the news, encounter, game event or main screens.
    /// </summary>
    void SaveGame()
    {
        if (screenName == ScreenName.news ||
            screenName == ScreenName.encounter ||
            screenName == ScreenName.gameEvent ||
            screenName == ScreenName.mainScreen)
        {
            return;
        }
        

        PlayerPrefs.SetInt("SaveGame_destination", destination);

        // While paused, the screen from before the pause is stored, so loading a save never lands
        // on the pause menu.
        if (screenName == ScreenName.pauseMenu)
        {
            PlayerPrefs.SetInt("SaveGame_screenName", (int)beforePauseScreen);
        }
        else
        {
            PlayerPrefs.SetInt("SaveGame_screenName", (int)screenName);
        }

        PlayerPrefs.SetInt("SaveGame_encounterStage", (int)encounterStage);
        // Stores the play time accumulated so far. LoadGame reads it back into lastTime, so time
        // keeps adding up across saves and loads.
        PlayerPrefs.SetFloat("SaveGame_lastTime", (lastTime + Time.time));

        GameStateCS.SaveGame();
    }

    public void LoadGame()
    {
        // Loads only when the "SaveGame" flag is "Yes" and the stored version is exactly "1.0";
        // otherwise it returns without changing anything.
        if ((PlayerPrefs.GetString("SaveGame") != "Yes") || (PlayerPrefs.GetString("SaveGameVersion") != "1.0"))
        {
            return;
        }

        GameStateCS.LoadGame();

        lastTime = PlayerPrefs.GetFloat("SaveGame_lastTime");
        destination = PlayerPrefs.GetInt("SaveGame_destination");
        encounterStage = (EncounterStage)PlayerPrefs.GetInt("SaveGame_encounterStage");
        // The screen is restored last, after GameStateCS and the fields this screen needs have
        // been loaded.
        screenName = (ScreenName)PlayerPrefs.GetInt("SaveGame_screenName");
    }

    void RenderPause()
    {
        RenderAcceleratedBGFS(screenMenuBGs[(int)screenName]);
       
        RenderMusicOnOffButtion(new Rect(Screen.width * 0f, Screen.height * 0.85625f, Screen.width * 1f, Screen.height * 0.1f));

        GUI.Label(new Rect(Screen.width * 0f, Screen.height * 0.109375f, Screen.width * 1f, Screen.height * 0.075f),
            "Pause", "VeryBigOrangeLabel");

       

        GUILayout.BeginArea(new Rect(Screen.width * 0.30833334f, Screen.height * 0.25f, Screen.width * 0.38541666f, Screen.height * 0.546875f));
        GUILayout.BeginVertical();

        // Returns to the paused screen and clears the marker. Main menu below does not clear it,
        // which is what lets the main menu offer Resume Game.
        if (GUILayout.Button(L("/BACK_TO_GAME/Back to Game")))
        {
            screenName = beforePauseScreen;
            beforePauseScreen = ScreenName.last;
        }

        if (GUILayout.Button(L("/MAIN_MENU/Main menu")))
        {
            screenName = ScreenName.mainScreen;
        }

        RenderTipsOnOffButton();

        if (PlatformDependent.isLeaderboardsAvailable())
        {
            if (GUILayout.Button(L("/LEADERBOARDS/Leaderboards")))
            {
                PlatformDependent.ShowLeaderBoards();
            }
        }


        GUILayout.EndVertical();
        GUILayout.EndArea();
    }

    /// <summary>
    /// Each choice sets the game length, resets the purchase status and goes to ship selection.
    /// Only the tutorial turns hints on; the other two turn them off.
    /// </summary>
    void RenderGameTypeChoose()
    {
        RenderScreenBG();

        GUILayout.BeginArea(mostOfTheScreen());
        GUILayout.BeginVertical();
        GUILayout.Label("Game Type");
        if (GUILayout.Button("Tutorial"))
        {
            GameStateCS.setGameLength(GameStateCS.GameLengthType.tutorial);
            hints = true;
            puschaseStatus = PurchaseStatus.noPurchase;
            screenName = ScreenName.charSelect;
        }

        if (GUILayout.Button("Quick Game"))
        {
            GameStateCS.setGameLength(GameStateCS.GameLengthType.quickGame);
            hints = false;
            puschaseStatus = PurchaseStatus.noPurchase;
            screenName = ScreenName.charSelect;
        }

        if (GUILayout.Button("Long Game"))
        {
            GameStateCS.setGameLength(GameStateCS.GameLengthType.longGame);
            hints = false;
            puschaseStatus = PurchaseStatus.noPurchase;
            screenName = ScreenName.charSelect;
        }
        GUILayout.EndVertical();
        GUILayout.EndArea();
    }

    /// <summary>
    /// Base panel in the lower-right area. The other panel helpers copy it and change only x or
    /// width, so they all share its y position and height.
    /// </summary>
    Rect InfoPanelRight()
    {
        return new Rect(Screen.width * 0.52f, Screen.height * 0.751f, Screen.width * 0.21458334f, Screen.height * 0.23f);
    }

    Rect InfoPanelRightBig()
    {
        Rect back = InfoPanelRight();
        // Keeps the base x and widens the panel to 31% of the screen width.
        back.width =  Screen.width * 0.31f;
        return back;
    }

    Rect InfoPanelMiddle()
    {
        Rect back = InfoPanelRight();
        // For example, on a 1000-pixel-wide screen this moves the panel from x=520 to x=280 and
        // keeps its width of about 215 pixels.
        back.x = Screen.width * 0.28f;
        return back;
    }

    Rect InfoPanelLeft()
    {
        Rect back = InfoPanelRight();
        back.x = Screen.width * 0.05625f;
        return back;
    }


    Rect InfoPanelLeftAndMiddle()
    {
        Rect back = InfoPanelRight();
        back.x = Screen.width * 0.05625f;
        // Starts at the left panel's x and spans 45% of the width, covering roughly the left and
        // middle panel positions.
        back.width = Screen.width * 0.45f; 
        return back;
    }

    Rect InfoPanelFull()
    {
        Rect back = InfoPanelRight();
        back.x = Screen.width * 0.041666f;
        // Starts slightly left of the left panel, at about 4.2% of the width, and spans 64% of the
        // screen width.
        back.width  = Screen.width * 0.64f; 
        return back;
    }
}
