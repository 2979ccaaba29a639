/*
 * Draws the travel-phase screens with Unity's immediate-mode GUILayout: the player's ship stats,
 * the enemy encounter choice and its outcome, other travel events, the arrival screen with a tip
 * or trivia line, and the daily news and refuel screen. Screen flow is held in screenName and
 * encounterStage. startTravel switches to the travel screen, RenderGameEvent dispatches on the
 * current travelEvent's type, and the encounter buttons apply a choice and save. Every Continue
 * button calls PerformTravel, which picks the game-over, arrival or map screen. Backgrounds drift
 * with device tilt through currentBGPos, which is smoothed on each pass.
 */
using UnityEngine;

public partial class GuiCS : MonoBehaviour {
    /// <summary>
    /// Draws two parallel columns: labels in InfoPanelRight and left-aligned values in
    /// ShipInfoInventoryRect. The cargo flag adds a row to both columns at once, so labels and
    /// values stay on matching rows.
    /// </summary>
    void RenderShipInfoNoArmor(bool cargo)
    {

        GUILayout.BeginArea(InfoPanelRight());
        GUILayout.BeginVertical();
        GUILayout.Label(L("/INFO_SPEED/Ship Speed"), "ShipInfoLabelLeft");
        GUILayout.Label(L("/INFO_POWER/Fire Power"), "ShipInfoLabelLeft");
        GUILayout.Label(L("/INFO_ARMOR/Armor"), "ShipInfoLabelLeft");
        if (cargo)
            GUILayout.Label(L("/INFO_CARGO/Cargo"), "ShipInfoLabelLeft");

        GUILayout.EndVertical();
        GUILayout.EndArea();

        GUILayout.BeginArea(ShipInfoInventoryRect());
        GUILayout.BeginVertical();
        RenderSpeedStr(true);
        RenderFirePowerStr(true);
        RenderArmorStr("", true);
        if (cargo)
            RenderCargoStr(true);
        GUILayout.EndVertical();
        GUILayout.EndArea();

    }
    /// <summary>
    /// Builds the base shipArmor after an optional label, followed by a green "+N" for a positive
    /// affectedShipArmor bonus. For example, label "Armor: ", armor 10 and bonus 3 give "Armor:
    /// 10&lt;green&gt; +3&lt;/green&gt;". With no bonus, a green space is used instead. left picks
    /// the left-aligned layout with styles 85/83/84, or the centered one with 47/45/46.
    /// </summary>
    void RenderArmorStr(string label, bool left)
    {

        string ArmorAddition = "<green> </green>";
        int AffectedArmor = GameStateCS.playerShip.affectedShipValues.affectedShipArmor;
        // Only positive bonuses are shown; zero or negative values keep the placeholder.
        if (AffectedArmor > 0)
        {
            ArmorAddition = "<green> +" + AffectedArmor + "</green>";
        }
        if (left)
            multiColoredLabelLayout(label + GameStateCS.playerShip.shipArmor + ArmorAddition, GUI.skin.customStyles[85], GUI.skin.customStyles[83], GUI.skin.customStyles[84]);
        else
            multiColoredLabelLayoutCentered(label + GameStateCS.playerShip.shipArmor + ArmorAddition, GUI.skin.customStyles[47], GUI.skin.customStyles[45], GUI.skin.customStyles[46]);


    }
    /// <summary>
    /// Same pattern as the armor string, using shipSize with the affectedShipSize bonus and no
    /// label.
    /// </summary>
    void RenderCargoStr(bool left)
    {

        string CargoAddition = "<green> </green>";
        int AffectedSize = GameStateCS.playerShip.affectedShipValues.affectedShipSize;
        if (AffectedSize > 0)
        {
            CargoAddition = "<green> +" + AffectedSize + "</green>";
        }
        if (left)
            multiColoredLabelLayout("" + GameStateCS.playerShip.shipSize + CargoAddition, GUI.skin.customStyles[85], GUI.skin.customStyles[83], GUI.skin.customStyles[84]);
        else
            multiColoredLabelLayoutCentered("" + GameStateCS.playerShip.shipSize + CargoAddition, GUI.skin.customStyles[47], GUI.skin.customStyles[45], GUI.skin.customStyles[46]);

    }
    /// <summary>
    /// Shows base strength, then the strength bonus, then the escort count. For example, strength
    /// 5, bonus 2 and 3 escorts give "5&lt;green&gt; +2&lt;/green&gt;&lt;green&gt;
    /// +3&lt;/green&gt;". Each addition appears only when its value is positive.
    /// </summary>
    void RenderFirePowerStr(bool left)
    {

        string StrengthAddition = "<green></green>";
        string DroneAddition = "<green> </green>";
        if (GameStateCS.escorts > 0)
        {
            DroneAddition = "<green> +" + GameStateCS.escorts + "</green>";
        }
        int AffectedStrength = GameStateCS.playerShip.affectedShipValues.affectedShipStrength;
        if (AffectedStrength > 0)
        {
            StrengthAddition = "<green> +" + AffectedStrength + "</green>";
        }
        if (left)
            multiColoredLabelLayout("" + GameStateCS.playerShip.shipStrength + StrengthAddition + DroneAddition, GUI.skin.customStyles[85], GUI.skin.customStyles[83], GUI.skin.customStyles[84]);
        else
            multiColoredLabelLayoutCentered("" + GameStateCS.playerShip.shipStrength + StrengthAddition + DroneAddition, GUI.skin.customStyles[47], GUI.skin.customStyles[45], GUI.skin.customStyles[46]);

    }
    /// <summary>
    /// Shows base speed, a red penalty and a green bonus. GetSpeedAddition returns a positive
    /// number that is displayed as a subtraction.
    /// </summary>
    void RenderSpeedStr(bool left)
    {

        string SpeedAdditionSb = "<red></red>";
        string AffectedSpeedSb = "<green> </green>";
        int SpeedAddition = GameStateCS.playerShip.GetSpeedAddition();

        if (SpeedAddition > 0)
        {
            SpeedAdditionSb = "<red> -" + SpeedAddition + "</red>";
        }
        int AffectedSpeed = GameStateCS.playerShip.affectedShipValues.affectedShipSpeed;
        if (AffectedSpeed > 0)
        {
            // Appends to the placeholder rather than replacing it. For example, speed 8, penalty 2
            // and bonus 1 give "8<red> -2</red><green> </green><green> +1</green>".
            AffectedSpeedSb += "<green> +" + AffectedSpeed + "</green>";
        }

        if (left)
            multiColoredLabelLayout("" + GameStateCS.playerShip.shipSpeed + SpeedAdditionSb + AffectedSpeedSb, GUI.skin.customStyles[85], GUI.skin.customStyles[83], GUI.skin.customStyles[84]);
        else
            multiColoredLabelLayoutCentered("" + GameStateCS.playerShip.shipSpeed + SpeedAdditionSb + AffectedSpeedSb, GUI.skin.customStyles[47], GUI.skin.customStyles[45], GUI.skin.customStyles[46]);

    }
    /// <summary>
    /// Centered variant used on the encounter screen. Speed and fire power go in InfoPanelRight
    /// with each label above its value, while armor sits in its own rect with the label inline.
    /// </summary>
    void RenderShipInfo()
    {

        GUILayout.BeginArea(InfoPanelRight());
        GUILayout.BeginVertical();
        GUILayout.Label(L("/INFO_SPEED/Ship Speed"), "ShipInfoLabel");
        RenderSpeedStr(false);
        GUILayout.Label(L("/INFO_POWER/Fire Power"), "ShipInfoLabel");
        RenderFirePowerStr(false);
        GUILayout.EndVertical();
        GUILayout.EndArea();

        // Fixed bottom-right rect in screen fractions. On 1280x720 this is x 1036.8, y 655.2,
        // width 217.6 and height 56.16.
        GUILayout.BeginArea(new Rect(Screen.width * 0.81f, Screen.height * 0.91f, Screen.width * 0.17f, Screen.height * 0.078f));
        RenderArmorStr(L("/ARMOR/Armor: "), false);
        GUILayout.EndArea();

    }

    /// <summary>
    /// Vibrates at most once per screen value. vibrateOnce remembers the screen that last vibrated.
    /// Render methods run on every GUI pass, so without this check a losing outcome would vibrate
    /// on each pass.
    /// </summary>
    void VibrateOnce()
    {
        if (vibrateOnce == screenName)
            return;
        PlatformDependent.Vibrate();
        vibrateOnce = screenName;
    }

    /// <summary>
    /// Setting startScreen re-arms vibration for any other screen. While screenName itself is
    /// startScreen, VibrateOnce stays silent.
    /// </summary>
    void ResetVibrate()
    {
        vibrateOnce = ScreenName.startScreen;
    }
    
    /// <summary>
    /// Draws the result after a choice has set encounterStage. The cast to GameEventEnemy relies on
    /// RenderEncounter having already checked the event type.
    /// </summary>
    void RenderEncounterOutcome()
    {
        GameStateCS.GameEventEnemy enemyEvent = ((GameStateCS.GameEventEnemy)GameStateCS.travelEvent);
        RenderEncounterOverBG(enemyEvent.enemyType, enemyEvent.outcome);
        RenderHUDEncounter();
        RenderTimeLocattion("");
        renderMapUnavailableButton();
        RenderTravelFuel();

        GameStateCS.GameEventEnemy.Outcome outcome = enemyEvent.outcome;

        // Index 0 is the default for any stage not listed. Fight uses 1 for a win and 2 for a
        // loss. Flee uses 3 for a win, and for a loss 4 against pirates or 5 otherwise. Pay-up
        // uses 6 and sacrifice uses 7.
        Texture title = EncounterTitles[0];
        switch (encounterStage)
        {
            case EncounterStage.fight:
                if (enemyEvent.outcome.won)
                    title = EncounterTitles[1];
                else
                {
                    title = EncounterTitles[2];
                    // Only losing results vibrate, and only once per screen through VibrateOnce.
                    VibrateOnce();
                }
                break;
            case EncounterStage.flee:
                if (enemyEvent.outcome.won)
                    title = EncounterTitles[3];
                else
                {
                    if (enemyEvent.enemyType == GameStateCS.GameEventEnemy.EnemyType.Pirates)
                        title = EncounterTitles[4];
                    else
                        title = EncounterTitles[5];
                    VibrateOnce();
                }
                break;
            case EncounterStage.payUp:
                title = EncounterTitles[6];
                break;
            case EncounterStage.sacrifice:
                title = EncounterTitles[7];
                break;
        }

        GUI.DrawTexture(EncounterTitleArea(), title);
        // If the loot text is empty, RenderLootLose widens the outcome text to the full panel.
        RenderLootLose(enemyEvent.OutcomeText(outcome), enemyEvent.OutcomeLootLose(outcome));
        RenderCash(RenderInfoChanges.encounterChange, enemyEvent.getAffectedValues());
        RenderHudSeperator(HudSeperatorEventNoLoot);
        // PerformTravel resolves the trip and picks the next screen. encounterStage is not reset
        // here; RenderGameEvent resets it for the next enemy event.
        if (ActionButton(L("/CONTINUE/Continue")))
        {
            PerformTravel();
        }
        
        // These hint requests are made on every pass that draws the outcome.
        if (!enemyEvent.outcome.won)
        {
            EnableHint(HintType.Lose);
        }
        if (enemyEvent.enemyType == GameStateCS.GameEventEnemy.EnemyType.Pirates)
            EnableHint(HintType.Pirate1);
        else
            EnableHint(HintType.Monster1);
    }


	/// <summary>
	/// Converts a shipPositions entry, given as screen fractions, into pixels with z left at 0. For
	/// example, (0.5, 0.25) on 800x600 becomes (400, 150).
	/// </summary>
	Vector3 setPosVect(int planet){
		return new Vector3(0f, 0f, 0f){
			x = Screen.width * shipPositions[planet].x,
			y = Screen.height * shipPositions[planet].y};
	}

	/// <summary>
	/// FuelAfterTravel and the start position are read before GameStateCS.startTravel runs. They
	/// therefore reflect the current location and the state before departure.
	/// </summary>
	void startTravel(){
		FuelAfterTravel = GameStateCS.timeLeftAfterTravel(destination);
		shipPos = setPosVect(GameStateCS.currentLocation);
        startPos = shipPos;
        DestPos = setPosVect(destination);
        eventOccrance = Random.Range(0.4f, 0.7f); //get random value between 0.4 - 0.7
		GameStateCS.startTravel(destination);
        // startTravelTime records the departure moment so elapsed travel time can be measured
        // against Time.time.
        screenName = ScreenName.travel;
		startTravelTime = Time.time;
		displayAdInfoPane();
    }


    /// <summary>
    /// Runs only in the free build. It passes the left-and-middle panel's rect as integers in the
    /// order x, y, height, width.
    /// </summary>
    void displayAdInfoPane()
    {

        if (HD.isFreeApp())
        {

            Rect AdInfoRect = InfoPanelLeftAndMiddle();
            PlatformDependent.ShowAdmob((int)AdInfoRect.x, (int)AdInfoRect.y, (int)AdInfoRect.height, (int)AdInfoRect.width);
        }

    }

    /// <summary>
    /// A ship with health below zero ends the game; health of exactly 0 continues.
    /// </summary>
    void PerformTravel()
    {

        if (GameStateCS.playerShip.shipHealth < 0)
        {
            screenName = ScreenName.gameOver;
        }
        else
        {
            // travelTo runs first. Because of the short-circuit &&, TravelSuccess is checked only
            // when travelTo reports arrival; anything else returns to the map.
            bool arrived = GameStateCS.travelTo();
            if (arrived && GameStateCS.travelEvent.TravelSuccess())
            {

                PlayMusic(MusicMenu);
                displayAdInfoPane();
				screenName = ScreenName.arrived;
			}
			else screenName = ScreenName.map;
		}
    }

    /// <summary>
    /// An empty rightText lets the left text use InfoPanelFull and returns before the right panel.
    /// Otherwise the two texts split into InfoPanelLeftAndMiddle and InfoPanelRightBig. A null
    /// rightText does not equal string.Empty, so it takes the two-panel path.
    /// </summary>
    void RenderLootLose(string leftText, string rightText)
    {
        Rect leftStuff = InfoPanelLeftAndMiddle();
        if (rightText == string.Empty)
        {
            leftStuff = InfoPanelFull();
        }
        GUILayout.BeginArea(leftStuff);
        multiColoredLabelLayout(leftText, GUI.skin.customStyles[48], GUI.skin.customStyles[49], GUI.skin.customStyles[50]);
        GUILayout.EndArea();
        if (rightText == string.Empty)
        {
            return;
        }
        GUILayout.BeginArea(InfoPanelRightBig());
        multiColoredLabelLayout(rightText, GUI.skin.customStyles[48], GUI.skin.customStyles[49], GUI.skin.customStyles[50]);
        GUILayout.EndArea();
    }
    Rect EncounterTitleArea()
    {
        return new Rect(Screen.width * 0.2625f, Screen.height * 0.04375f, Screen.width * 0.533333f, Screen.height * 0.8f);
    }
    /// <summary>
    /// Handles only enemy events; any other type is logged and skipped. Once a choice has set
    /// encounterStage away from start, the outcome view is drawn instead.
    /// </summary>
    void RenderEncounter()
    {
        if (GameStateCS.travelEvent.eventType != GameStateCS.GameEventType.enemy)
        {
            Debug.Log("Not a encounter event!");
            return;
        }
        if (encounterStage != EncounterStage.start)
        {
            RenderEncounterOutcome();
            return;
        }
        GameStateCS.GameEventEnemy enemyEvent = ((GameStateCS.GameEventEnemy)GameStateCS.travelEvent);
        RenderEncounterBG(enemyEvent.enemyType);
        RenderHUDEncounter();
        RenderTimeLocattion("");
        renderMapUnavailableButton();
        RenderTravelFuel();
        RenderHudSeperator(HudSeperatorEncounter);
        GUI.DrawTexture(EncounterTitleArea(), EncounterTitles[0]);
        RenderShipInfo();
        GUILayout.BeginArea(InfoPanelMiddle());
        GUILayout.BeginVertical();
        GUILayout.Label(enemyEvent.EnemyName(), "ShipInfoLabelEnemyName");
        multiColoredLabelLayoutCentered(enemyEvent.Difficulty(), GUI.skin.customStyles[47], GUI.skin.customStyles[45], GUI.skin.customStyles[46]);


        GUILayout.EndVertical();
        GUILayout.EndArea();

        GUILayout.BeginArea(InfoPanelLeft());
        GUILayout.BeginVertical();
        GUILayout.Label(L("/ENCOUNTER_ENEMY_SPEED/Enemy Speed"), "ShipInfoLabel");
        GUILayout.Label("" + enemyEvent.enemySpeed, "ShipInfoLabel");
        GUILayout.Label(L("/ENCOUNTER_ENEMY_POWER/Enemy Power"), "ShipInfoLabel");
        GUILayout.Label("" + enemyEvent.enemyStrength, "ShipInfoLabel");
        GUILayout.EndVertical();
        GUILayout.EndArea();
        ActionLabel(L("/WHAT_DO_WE_DO/What do we do, Sir?"));
        GUILayout.BeginArea(GetBuysellButtonArea());
        GUILayout.BeginHorizontal();
        // Each button applies its choice to the event, sets the stage, saves and plays a sound.
        // The new stage makes the next pass draw RenderEncounterOutcome.
        if (GUILayout.Button(L("/FIGHT/Fight"), fightButtonWidth(), fightButtonHeight()))
        {
            enemyEvent.Fight();
            encounterStage = EncounterStage.fight;
            SaveGame();
            playRandomButtonSound();
        }
        if (GUILayout.Button(L("/FLEE/Flee"), fightButtonWidth(), fightButtonHeight()))
        {
            enemyEvent.Flee();
            encounterStage = EncounterStage.flee;
            SaveGame();
            playRandomButtonSound();
        }
        // Pirates and competitors offer Pay Up; every other enemy type offers Sacrifice, so
        // exactly three buttons are drawn.
        if (enemyEvent.enemyType == GameStateCS.GameEventEnemy.EnemyType.Pirates || enemyEvent.enemyType == GameStateCS.GameEventEnemy.EnemyType.Competitor)
        {
            if (GUILayout.Button(L("/PAY_UP/Pay Up"), fightButtonWidth(), fightButtonHeight()))
            {
                enemyEvent.PayUp();
                encounterStage = EncounterStage.payUp;
                SaveGame();
                playRandomButtonSound();
            }
        }
        else
        {
            if (GUILayout.Button(L("/SACRIFICE/Sacrifice"), fightButtonWidth(), fightButtonHeight()))
            {
                enemyEvent.Sacrifice();
                encounterStage = EncounterStage.sacrifice;
                SaveGame();
                playRandomButtonSound();
            }
        }
        GUILayout.EndHorizontal();
        GUILayout.EndArea();
        EnableHint(HintType.Encounter1);
        EnableHint(HintType.Encounter2);
        EnableHint(HintType.Encounter3);
    }
    /// <summary>
    /// Each button is a third of the button area's width, so the three buttons fill one row.
    /// </summary>
    GUILayoutOption fightButtonWidth()
    {
        return GUILayout.Width((GetBuysellButtonArea().width) / 3f);
    }
    GUILayoutOption fightButtonHeight()
    {
        return GUILayout.Height(GetBuysellButtonArea().height);
    }
    /// <summary>
    /// Limits for the tilt drift of the background: a third of screen width here and an eighth of
    /// screen height below. For example, width 960 gives 319, because the cast truncates 319.9968.
    /// </summary>
    int maxMoveX()
    {
        return (int)(Screen.width * 0.33333f);
    }
    int maxMoveY()
    {
        return (int)(Screen.height * 0.125f);
    }
    /// <summary>
    /// Device acceleration y drives horizontal movement and x drives vertical movement. The
    /// acceleration is read twice, once for each axis.
    /// </summary>
    void getAcceleratedPos()
    {
        Vector3 accelPos = PlatformDependent.GetAcceleration();
        float xMove = accelPos.y;
        // Scales by maxMoveX, then clamps to plus or minus maxMoveX. For example, acceleration y
        // of 0.5 at width 960 gives 159.5.
        float xMoveInPix = Mathf.Min(xMove * maxMoveX(), maxMoveX());
        xMoveInPix = Mathf.Max(xMoveInPix, -1 * maxMoveX());
        float zAxeDiscount = 0.6f;
        // The vertical offset is 0.6, or -1.5 for HD 3x4 textures and the kongregate build.
        if (HD.isHDTextures3x4() || PlatformDependent.kongregate)
            zAxeDiscount = -1.5f;
        float yMove = PlatformDependent.GetAcceleration().x;
        // For example, height 640 gives maxMoveY 80. Acceleration x of 0.1 with offset 0.6 gives
        // (0.2 + 0.6) × 80 = 64, which is within the ±80 clamp.
        float yMoveInPix = Mathf.Min(((yMove * 2) + zAxeDiscount) * maxMoveY(), maxMoveY());
        yMoveInPix = Mathf.Max(yMoveInPix, -1 * maxMoveY());
        Vector3 nextPos = new Vector3(xMoveInPix, yMoveInPix, 0);
        // Eases toward the target instead of jumping. At 60 fps, t is about 0.05, so each pass
        // covers about 5% of the gap. Vector3.Lerp clamps t at 1 on long frames.
        currentBGPos = Vector3.Lerp(currentBGPos, nextPos, Time.deltaTime * 3);

    }

    /// <summary>
    /// The pizza build draws a static background. Otherwise the drift rect is scaled by 0.75, with
    /// the x offset halved again. For example, currentBGPos.x 0 and maxMoveX 319 give x = 0.375 ×
    /// (0 − 319) ≈ −119.6.
    /// </summary>
    void RenderAcceleratedBG(Texture tex)
    {

        if (HD.isPizza())
        {
            GUI.DrawTexture(new Rect(0f, 0f, Screen.width * 1f, Screen.height * 1.3333f), tex);
            return;
        }
        getAcceleratedPos();
        Rect BGPos = new Rect(0.75f * 0.5f * (currentBGPos.x - maxMoveX()),
                              0.75f * (currentBGPos.y - maxMoveY()),
                              0.75f * (Screen.width + (maxMoveX() * 2)),
                              0.75f * (Screen.height + (maxMoveY() * 2)));

        GUI.DrawTexture(BGPos, tex);

    }

    /// <summary>
    /// Unscaled version. The texture overhangs the screen by maxMove on each side. While
    /// currentBGPos stays within the clamped ±maxMove range, the shifted texture still covers the
    /// whole screen.
    /// </summary>
    void RenderAcceleratedBGFS(Texture tex)
    {

        if (HD.isPizza())
        {
            GUI.DrawTexture(new Rect(0f, 0f, Screen.width * 1f, Screen.height * 1.3333f), tex);
            return;
        }
        getAcceleratedPos();
        Rect BGPos = new Rect(currentBGPos.x - maxMoveX(),
                              currentBGPos.y - maxMoveY(),
                              Screen.width + (maxMoveX() * 2),
                              Screen.height + (maxMoveY() * 2));

        GUI.DrawTexture(BGPos, tex);

    }

    /// <summary>
    /// Planetoids use the background of the commodity found, and asteroids use the origin planet's
    /// background with AsteriodsLayover drawn on top. Any other event indexes eventBGs by its enum
    /// value, so that array must follow GameEventType's order.
    /// </summary>
    void RenderEventBG()
    {
        Debug.Log("event " + (int)GameStateCS.travelEvent.eventType);
        if (GameStateCS.travelEvent.eventType == GameStateCS.GameEventType.planetoid)
        {
            int index = ((GameStateCS.GameEventPlanetoid)GameStateCS.travelEvent).commodityFound;
            RenderAcceleratedBG(planetoidBGs[index]);
        }
        else if (GameStateCS.travelEvent.eventType == GameStateCS.GameEventType.asteroids)
        {
            int bgIndex = ((GameStateCS.GameEventAsteroids)GameStateCS.travelEvent).OrigLocation;
            RenderAcceleratedBG(planetBGs[bgIndex]);
            RenderBG(AsteriodsLayover);
        }
        else
        {
            RenderAcceleratedBG(eventBGs[(int)GameStateCS.travelEvent.eventType]);
        }

    }

    /// <summary>
    /// Drawn from the top-left corner at more than screen size, so the excess falls off the right
    /// and bottom edges: 1×1.3333 for HD 3x4 textures, otherwise 1.066666×1.6.
    /// </summary>
    void RenderBG(Texture tex)
    {
        if (HD.isHDTextures3x4())
        {
            GUI.DrawTexture(new Rect(0f, 0f, Screen.width * 1f, Screen.height * 1.3333f), tex);
            return;
        }
        GUI.DrawTexture(new Rect(0f, 0f, Screen.width * 1.066666f, Screen.height * 1.6f), tex);
    }

    /// <summary>
    /// Indexed by ScreenName's integer value, so screenMenuBGs must follow that enum's order.
    /// </summary>
    void RenderScreenBG()
    {
        RenderBG(screenMenuBGs[(int)screenName]);
    }

    void RenderEncounterBG(GameStateCS.GameEventEnemy.EnemyType inEenemyType)
    {
        RenderAcceleratedBG(encounterBGs[(int)inEenemyType]);
    }

    /// <summary>
    /// Starts from the enemy's base background. A fight win uses the success image and a flee win
    /// uses the flee image; losses and pay-up keep the base. Sacrifice draws monsterSacrificeBG
    /// over it.
    /// </summary>
    void RenderEncounterOverBG(GameStateCS.GameEventEnemy.EnemyType inEenemyType, GameStateCS.GameEventEnemy.Outcome inOutcome)
    {
        Texture tex = encounterBGs[(int)inEenemyType];
        if (encounterStage == EncounterStage.fight)
        {
            if (inOutcome.won)
                tex = encounterSuccessBGs[(int)inEenemyType];
            else
                tex = encounterBGs[(int)inEenemyType];
        }
        else if (encounterStage == EncounterStage.flee)
        {
            if (inOutcome.won)
                tex = encounterFleeBGs[(int)inEenemyType];
        }
        RenderAcceleratedBG(tex);
        if (encounterStage == EncounterStage.sacrifice)
        {
            RenderBG(monsterSacrificeBG);
        }
    }


    void RenderGameEvent()
    {

        if (GameStateCS.travelEvent.eventType == GameStateCS.GameEventType.enemy)
        {
            // Sets encounterStage back to start, so a later call would discard a choice already
            // made. Setting screenName moves later passes onto the encounter screen.
            screenName = ScreenName.encounter;
            encounterStage = EncounterStage.start;

            PlayMusic(MusicBattle);
            RenderEncounter();
        }
        else if (GameStateCS.travelEvent.eventType == GameStateCS.GameEventType.noEvent)
        { //run travel to

            // With no event, the trip is resolved at once in the same pass. The event text then
            // gets a tip or trivia line appended.
            PerformTravel();
            RenderArrived(GameStateCS.travelEvent.eventText + ArrivedStr());
        }
        else //like event commodity sent to GUI does the money add/lose stuff
        {
            // Success and failure show the same information; the branch only selects which layout
            // method draws it.
            if (GameStateCS.travelEvent.TravelSuccess())
            {
                RenderGameEventSuccess();
            }
            else
            {
                RenderGameEventFailure();
            }
        }
    }

    /// <summary>
    /// Failure layout. Continue resolves travel through PerformTravel, which again checks health
    /// and arrival.
    /// </summary>
    void RenderGameEventFailure()
    {
        RenderEventBG();
        RenderHUDEvent();
        RenderHeadboard();
        RenderTimeLocattion(GameStateCS.travelEvent.eventName);
        renderMapUnavailableButton();
        RenderTravelFuel();
        RenderLootLose(GameStateCS.travelEvent.eventText, GameStateCS.travelEvent.LootLossText);
        RenderCash(RenderInfoChanges.encounterChange, GameStateCS.travelEvent.getAffectedValues());
        RenderHudSeperator(HudSeperatorEventNoLoot);
        if (ActionButton("Continue"))
        {
            PerformTravel();
        }
    }

    /// <summary>
    /// Success layout. It draws the headboard before the HUD, and the fuel bar before the map
    /// button.
    /// </summary>
    void RenderGameEventSuccess()
    {
        RenderEventBG();
        RenderHeadboard();
        RenderHUDEvent();
        RenderTimeLocattion(GameStateCS.travelEvent.eventName);
        RenderTravelFuel();
        renderMapUnavailableButton();
        RenderLootLose(GameStateCS.travelEvent.eventText, GameStateCS.travelEvent.LootLossText);
        RenderCash(RenderInfoChanges.encounterChange, GameStateCS.travelEvent.getAffectedValues());
        RenderHudSeperator(HudSeperatorEventNoLoot);
        if (ActionButton("Continue"))
        {
            PerformTravel();
        }
    }


    /// <summary>
    /// Integer division makes the tip change every 60 GameTime units and cycle through six entries.
    /// For example, GameTime 150 gives 150 / 60 = 2, and 2 % 6 = 2. A negative GameTime gives a
    /// negative remainder that matches no case, leaving only the prefix.
    /// </summary>
    string RandomTip()
    {
        string tip = L("/TIP/Tip: ");
        switch (GameStateCS.GameTime / 60 % 6)
        {
            case 0:
                tip += L("/HQ_TIP_00/To make the most money, travel to where you can buy in the lowest price and then travel to where you can sell in highest price");
                break;
            case 1:
                tip += L("/HQ_TIP_01/The space is full of monster, and if you have low firepower and lots of goods you should consider hiring drones");
                break;
            case 2:
                tip += L("/HQ_TIP_02/In your travels you will encounter things in space. Some encounters can be good, some aren't as good, and some can even get you killed.");
                break;
            case 3:
                tip += L("/HQ_TIP_03/Cargo inventory amount effects your speed. The more you carry, the slower you are.");
                break;
            case 4:
                tip += L("/HQ_TIP_04/Cargo inventory amount effects your speed. The more you carry, the slower you are.");
                break;
            case 5:
                tip += L("/HQ_TIP_05/You can loan some money from the bank. Do it when you need to, but be weary - you pay a high interest rate.");
                break;
        }
        return tip;
    }
    /// <summary>
    /// Location 3 gets a tip instead of trivia. Other locations cycle through five trivia lines
    /// every 60 GameTime units.
    /// </summary>
    string ArrivedStr()
    {
        if (GameStateCS.currentLocation == 3)
            return RandomTip(); //don't have trivia for that location

        int val;
        string[] birds = {
            L("/TRIVIA_BIRD_00/Konkrateeka"),
            L("/TRIVIA_BIRD_01/Wakachoochoo"),
            L("/TRIVIA_BIRD_02/Gonzo")
        };
        string[] colors =
        {
            L("/TRIVIA_COLOR_00/Magenta, Yellow, and Cyan"),
            L("/TRIVIA_COLOR_01/Orange and Black"),
            L("/TRIVIA_COLOR_02/Pink, Purple, and Violet")
        };
        string sb = L("/TRIVIA_PREFIX/Trivia: Did you know that ");
        switch (GameStateCS.GameTime / 60 % 5)
        {
            case 0:
                // Derived from the location. Location 0 gives 45, 1 gives 58 and 2 gives 71.
                val = 45 + (GameStateCS.currentLocation * 13);
                sb += L("/TRIVIA_00_00/the population of ") + GameStateCS.GetLocationName() + L("/TRIVIA_00_01/ are ") + val + L("/TRIVIA_00_02/ % female");
                break;
            case 1:
                // Location 0 gives 13 and location 2 gives 19.
                val = 13 + (GameStateCS.currentLocation * 3);
                sb += L("/TRIVIA_01_00/in the native language of ") + GameStateCS.GetLocationName() + L("/TRIVIA_01_01/ there are ") + val + L("/TRIVIA_01_02/ words for rain");
                break;
            case 2:
                // birds and colors hold three entries and are indexed directly by currentLocation.
                sb += L("/TRIVIA_02_00/the most common bird on ") + GameStateCS.GetLocationName() + L("/TRIVIA_02_01/ is called ") + birds[GameStateCS.currentLocation];
                break;
            case 3:
                sb += L("/TRIVIA_03_00/there is a fruit on ") + GameStateCS.GetLocationName() + L("/TRIVIA_03_01/ that looks like a common apple but is deadly poisonous");
                break;
            case 4:
                sb += L("/TRIVIA_04_00/the colors of planet ") + GameStateCS.GetLocationName() + L("/TRIVIA_04_01/'s flags are ") + colors[GameStateCS.currentLocation];
                break;
        }
        sb += "?";

        return sb;
    }

    /// <summary>
    /// Passing string.Empty makes RenderLootLose use the full-width panel. The ad is requested on
    /// every pass in the free build and hidden on Continue, which leads to the hangar at location 3
    /// and to buy/sell elsewhere.
    /// </summary>
    void RenderArrived(string inText)
    {
        RenderPlanetBG();
        RenderHeadboard();
        RenderHUDEvent();
        RenderTimeLocattion();
        renderMapUnavailableButton();
        RenderHudSeperator(HudSeperatorEventNoLoot);
        RenderLootLose(inText, string.Empty);
        RenderCash(RenderInfoChanges.noInfoChange, null);
        if (HD.isFreeApp())
            PlatformDependent.ShowAdmob();
        if (ActionButton(L("/CONTINUE/Continue")))
        {
            PlatformDependent.HideAdmob();
            if (GameStateCS.currentLocation == 3)
                screenName = ScreenName.hangar;
            else
                screenName = ScreenName.buySell;
        }
    }

    void RenderNews()
    {
        // The game-over check comes first, so that screen is drawn in this same pass.
        if (GameStateCS.gameOver) {
            screenName = ScreenName.gameOver;
            RenderGameOver();
            return;
        }
        RenderHangarBG(true);
        RenderBG(newsBG);
        RenderHUD();
        RenderTimeLocattion("");
        renderMapUnavailableButton();
        // Fills by a tenth per second, reaching 1 after about 10 seconds. The last step can carry
        // slightly past 1.
        if (fueling < 1f)
        {
            fueling += (Time.deltaTime) / 10f;
        }
        RenderFuel(fueling, fuelBar);
        RenderFuelFrame();

        GUILayout.BeginArea(mainNewsBankRect());
        GUILayout.BeginVertical();
        multiColoredLabelLayout(GameStateCS.todaysNews.newsText, GUI.skin.customStyles[27], GUI.skin.customStyles[29], GUI.skin.customStyles[28]);
        // Offers appear only for upgrade news not yet used today. Only price1 is compared with
        // cash; when it is affordable, both offers are drawn.
        if (GameStateCS.todaysNews.newsType == GameStateCS.NewsType.upgrade)
        {
            GameStateCS.GameNewsUpgrade upgradeNewsItem = ((GameStateCS.GameNewsUpgrade)GameStateCS.todaysNews);
            if (!(upgradeNewsItem.upgradedToday))
            {
                if (upgradeNewsItem.price1 > GameStateCS.playerShip.cash)
                {
                    GUILayout.Label(L("/CANT_UPGRADE_00/minimal upgrade cost ") + upgradeNewsItem.price1 + L("/CANT_UPGRADE_01/,\nand you don't have enough Star Bucks."));
                }
                else
                {
                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button(upgradeNewsItem.offer1 + " " + L("/FOR/for") + " " + L("/CASH_SIGN/‡") + upgradeNewsItem.price1))
                    {
                        // true applies the first offer and false the second. shipUpgraded later
                        // decides the noUpgrade achievement.
                        upgradeNewsItem.upgradeShip(true);
                        shipUpgraded = true;
                    }
                    if (GUILayout.Button(upgradeNewsItem.offer2 + " " + L("/FOR/for") + " " + L("/CASH_SIGN/‡") + upgradeNewsItem.price2))
                    {
                        upgradeNewsItem.upgradeShip(false);
                        shipUpgraded = true;
                    }
                    GUILayout.EndHorizontal();
                }
            }
        }
        GUILayout.EndVertical();
        GUILayout.EndArea();

        // On day zero, Embark leaves without calling NewDay.
        if (GameStateCS.GameTime == 0)
        {
            ScreenName nextScreen = ScreenName.hangar;
            if (GameStateCS.GameTime != 0)
            {
                nextScreen = ScreenName.map;
            }
            if (ActionButton(L("/EMBARK/Embark")))
            {
                screenName = nextScreen;
            }
        }
        else
        {
            // Starts the next day and reshuffles planet positions before returning to the hangar.
            if (ActionButton(L("/FINISH_REFUEL/Finish Refueling. Back to Hangar.")))
            {
                GameStateCS.NewDay();
                RandomizePlanetPos();
                screenName = ScreenName.hangar;
                // Unlocks the achievement when the news is an upgrade offer and shipUpgraded is
                // still false.
                if (GameStateCS.todaysNews.newsType == GameStateCS.NewsType.upgrade && !shipUpgraded)
                    GameStateCS.achivements.unlockAchivement(Achivements.AchivementType.noUpgrade);
            }
        }

        // News hints are requested for every news type except the first one.
        if (GameStateCS.todaysNews.newsType != GameStateCS.NewsType.firstNews)
        {
            EnableHint(HintType.News1);
            EnableHint(HintType.News4);
        }
    }

    /// <summary>
    /// Store layout rects in screen fractions. The product strip runs along the bottom-left, the
    /// credits sit at about 66% of the width, and the buy button fills the right-hand fifth.
    /// </summary>
    Rect inGameStoreRect()
    {
        return new Rect(Screen.width * 0.03f, Screen.height * 0.865f, Screen.width * 0.62f, Screen.height * 0.10f);
    }
    Rect BuyButtonArea()
    {
        return new Rect(Screen.width * 0.8f, Screen.height * 0.86f, Screen.width * 0.2f, Screen.height * 0.11f);
    }
    Rect StoreCreditsArea()
    {
        return new Rect(Screen.width * 0.65833336f, Screen.height * 0.852f, Screen.width * 0.13f, Screen.height * 0.11f);
    }

    /// <summary>
    /// The exit button sits near the top-right corner.
    /// </summary>
    Rect StoreExitButtonRect()
    {
        return new Rect(Screen.width * 0.85f, Screen.height * 0.016f, Screen.width * 0.09583333f, Screen.height * 0.09f);
    }
}
