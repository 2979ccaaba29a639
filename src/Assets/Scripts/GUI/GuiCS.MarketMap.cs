/*
 * Draws the trading, star-map, travel and drone-rental screens of the GUI, all from immediate-mode
 * OnGUI calls that rerun on every GUI event. Locations 0 to 2 are planets and index 3 is home. The
 * fields screenName, destination, selectCommodity, buySell, buySellValue, mymin, mymax, lowerRaise
 * and shipPos carry choices from one call to the next. A choice on one screen shows up on the
 * next: picking a planet on the map sets destination, and RenderTravelToButton or RenderEscort
 * then read it. The trade screen and the drone screen share the action button rectangle and the
 * vertical slider.
 */
using UnityEngine;

public partial class GuiCS : MonoBehaviour
{
   
    /// <summary>
    /// Plays one of the first three buttonClicks clips on the AudioSource of the "GUISFXObj"
    /// object. It returns quietly if the object or component is absent.
    /// </summary>
    void playRandomButtonSound()
    {
        
      GameObject soundObj= GameObject.Find("GUISFXObj");
      if (soundObj == null)
            return;
        
      AudioSource soundplayer =  (AudioSource)soundObj.GetComponent("AudioSource");
      if (soundplayer == null)
            return;
      
     
	  
     // Random.Range with int arguments excludes the upper bound, so indices 0 to 2 are drawn. The
     // loop redraws until the clip differs from the one played last, so the same click never plays
     // twice in a row.
     int i = Random.Range(0,3);
     AudioClip c1 = buttonClicks[i];
     while (soundplayer.clip == c1) {
		 i = Random.Range(0,3);
		  c1 = buttonClicks[i];
		  
	 }
	 soundplayer.clip = c1 ;  
	 
	 // The clip is still assigned when musicOff is 1, but playback is stopped instead of started.
	 if (musicOff == 1)
	       soundplayer.Stop();
     else
	   soundplayer.Play();
        
    }

  /// <summary>
  /// Single-argument form that puts the default "tap to confirm" caption under the button.
  /// </summary>
  bool ActionButton(string inStr)
   {
    return ActionButton(inStr, L ("/TAP_TO_CONFIRM/Tap Above To Confirm"));
   }

  void ActionLabel(string smallLabel)
  {

      // Caption strip just below the action button area returned by GetBuysellButtonArea, so both
      // stay lined up at any resolution.
      GUI.Label(new Rect(Screen.width *   .40625f, Screen.height  *  .634375f, Screen.width *   .1875f, Screen.height  *  .0375f), smallLabel, "ActionButtonInfoLabel");
 
  }
  
  
 /// <summary>
 /// Draws the caption and the shared action button, and returns true only on the event where the
 /// button is clicked. Side effects on a click are sound, a vibration reset, dropping keyboard
 /// focus and saving the game, so every caller's action is followed by a save.
 /// </summary>
 bool ActionButton(string inStr, string smallLabel)
 {
      ActionLabel(smallLabel);
    bool ret = GUI.Button(GetBuysellButtonArea(), inStr );
    
    if (ret)
    {   
        Debug.Log("Action Button Pressed");
        playRandomButtonSound();
      
        ResetVibrate();
        // Focusing a control name that is not otherwise assigned in this code takes focus off
        // whatever control held it.
        GUI.FocusControl("null");
       SaveGame();
    }
    
    
    return ret;
 }

/// <summary>
/// The rectangle used by both ActionButton and the trade confirmation panel, as fractions of the
/// screen size.
/// </summary>
Rect GetBuysellButtonArea()
{
   return  new Rect(Screen.width * .25f,  Screen.height * .53f,   Screen.width * .51f, Screen.height * .12f);   
}


/// <summary>
/// Market screen for the current planet: a row per commodity with Buy and Sell controls, then a
/// confirmation panel and slider once a commodity is picked.
/// </summary>
void RenderLocation()
{
  
      // Index 3 and above is not a planet, so there is no market. The screen switches to the map
      // and the map is drawn in this same call so the frame is not blank.
      if (GameStateCS.currentLocation >= 3) // HOME
      {
  
          Debug.Log("location isn't a planet");
          
          // not at a location
          screenName = ScreenName.map;   
          RenderMap();
          return;
      
      }
      
      
      RenderPlanetBG();
      
       GUI.DrawTexture(new Rect(Screen.width * .27708333f, Screen.height * .13125f, Screen.width * .53333333f,  Screen.height * .800f),  buySellHeadboard); 
       
       RenderHUD();
      
       RenderTimeLocattion(GameStateCS.locationNames[GameStateCS.currentLocation]);
       
       renderMapButton();
       
          // Set when any commodity is shown as sold out, and checked after the loop to fire the
          // sold-out hints and achievement.
          bool sold_out = false;
          GUILayout.BeginArea(mainAreaRect());
          GUILayout.BeginVertical();
          for  ( int i = 0 ; i < 3; i++) // commodities
         {
             
            GUILayout.BeginHorizontal();
            
             GUILayout.Label(GameStateCS.commoditiesNames[i],   GUI.skin.customStyles[6]); 
              
             
             // In the free build the third commodity row becomes an upsell button. The horizontal
             // group must be closed before continue, or GUILayout's Begin/End pairs would be
             // unbalanced.
             if (HD.isFreeApp() && i==2)
             {
                if (GUILayout.Button(L("/AVAILABLE_IN_FULL_GAME/Available in Full Game"), GUI.skin.customStyles[21], GUILayout.ExpandWidth(true)))
                   PlatformDependent.BuyFull();
   

                 GUILayout.EndHorizontal();
                  
                 continue;
             }
             
              int commodityPrice = GameStateCS.commoditiesPriceLocatoinMatrix[GameStateCS.currentLocation, i];
              int commodityQuantity = GameStateCS.commoditiesQuantitiesLocatoinMatrix[GameStateCS.currentLocation, i];
              // The buy limit is the smallest of what cash pays for, free hold space and the
              // planet's stock. Example: cash 1000 at price 30 gives 33; with 20 free slots it
              // drops to 20; with 50 in stock it stays 20.
              int youCanAfford =  (int)Mathf.Floor(GameStateCS.playerShip.cash/commodityPrice); 
              int shipRoom  = GameStateCS.playerShip.totalSize - GameStateCS.getTotalInv() ; 
               
                   youCanAfford = Mathf.Min(shipRoom, youCanAfford);
                 youCanAfford = Mathf.Min(commodityQuantity, youCanAfford);
	              
                string BuyText = L("/BUY/Buy"); 
                if (youCanAfford > 0) 
                {      
      	              // Clicking Buy does not trade yet. It records the commodity, unit price and
      	              // slider range, and the confirmation panel below does the trade.
      	              if ( GUILayout.Button(BuyText, GUI.skin.customStyles[7],  GUILayout.ExpandWidth(false),GUILayout.ExpandHeight(false), GUILayout.Width (Screen.width * .146f), GUILayout.Height (Screen.height * .125f)))
                      {  
                            
                          
                                mymin = 0;
                                price = commodityPrice;
                                mymax = Mathf.Min(commodityQuantity, youCanAfford);
                                // The slider starts at the maximum amount, so confirming at once
                                // buys as much as possible.
                                buySellValue = mymax;                        
                                if (buySellValue < 0)
	                              buySellValue = 0;
                                
                                selectCommodity = i;
                                buySell = true;
                                playRandomButtonSound();
                            
                             EnableHint(HintType.Colony3);
                      }
                      
	             }
               else 
               {
                
                 // Buy is shown as a plain label when nothing is affordable. It reads "Sold Out"
                 // only when the planet's stock is zero or less; otherwise it keeps the Buy text
                 // because cash or hold space is what is short.
                 if ( commodityQuantity <= 0)
                 {
                   BuyText = L ("/SOLD_OUT/Sold Out"); 
                   sold_out = true;
                 }
                
                  GUILayout.Label(BuyText, GUI.skin.customStyles[21],  GUILayout.ExpandWidth(false),GUILayout.ExpandHeight(false), GUILayout.Width (Screen.width * .146f), GUILayout.Height (Screen.height * .125f));
                   
              }
                
	          string sellText = L ("/SELL/Sell");
	              // Selling is offered only while the player holds some of this commodity, and the
	              // slider maximum is the whole holding.
	              if (GameStateCS.inventoryCommodities[i] >  0) 
	              {      
	                
		                if ( GUILayout.Button(sellText, GUI.skin.customStyles[7],  GUILayout.ExpandWidth(false),GUILayout.ExpandHeight(false), GUILayout.Width (Screen.width * .146f), GUILayout.Height (Screen.height * .125f)))
		                {  
		                    mymin = 0;
		                    price = commodityPrice;
		                    mymax = GameStateCS.inventoryCommodities[i];
		                    buySellValue = mymax 	;
		                    selectCommodity = i;
		                    buySell = false;
		                    playRandomButtonSound();
		                    
		                    EnableHint(HintType.Colony3);
		                }     
	                
		      }  else
	          {
		         
		         GUILayout.Label(sellText, GUI.skin.customStyles[21],  GUILayout.ExpandWidth(false),GUILayout.ExpandHeight(false), GUILayout.Width (Screen.width * .146f), GUILayout.Height (Screen.height * .125f));
		        
		      }
		      

	           GUILayout.EndHorizontal();
                  
	          
	              
		                  
         }
        
         
         GUILayout.EndVertical();
         GUILayout.EndArea();
         
         
         
         Rect buysellButtonArea = GetBuysellButtonArea();
         
         // A selectCommodity of -1 means nothing is picked. Any other value shows the confirmation
         // panel, a summary label and the amount slider.
         if (selectCommodity >= 0) 
         {  
           
             ActionLabel( L("/TAP_TO_CONFIRM/Tap Above To Confirm"));
             
             GUILayout.BeginArea(buysellButtonArea);
            
             if ( buySell) 
             {
        
                   // An empty-text button styled to fill the action area acts as the confirm
                   // control. The trade uses the slider value truncated to an int, and the early
                   // return skips the slider and hints for this frame after closing the open area.
                   if (GUILayout.Button(string.Empty, GUI.skin.customStyles[10]))
                   {   
                            GameStateCS.buyCommodity(selectCommodity,(int)buySellValue);
                            selectCommodity = -1;
                            SaveGame();
                            playRandomButtonSound();
                            GUILayout.EndArea();
                            return;
                   }
                 
                  // The area is closed and reopened on the same rectangle so the summary label is
                  // drawn on top of the confirm button.
                  GUILayout.EndArea();
               
                 
                  GUILayout.BeginArea(buysellButtonArea);
                  // Summary text is quantity, name and total price. Example: 5 units at price 12
                  // read "Buy 5 … for ‡60".
                  GUILayout.Label(L("/BUY/Buy") + " " +(int)buySellValue  + " " + GameStateCS.commoditiesNames[selectCommodity] + " " + L("/FOR/for")+ " " + L("/CASH_SIGN/‡") + price * (int)buySellValue +   string.Empty, GUI.skin.customStyles[11]);
               
                  
             }
             else
             {
                               
                    if (GUILayout.Button(string.Empty, GUI.skin.customStyles[10]))
                   {   
                            GameStateCS.sellCommodity(selectCommodity,(int)buySellValue);
                            selectCommodity = -1;
                            SaveGame();
                            playRandomButtonSound();
                            GUILayout.EndArea();
                            return;
                            }
                
                 GUILayout.EndArea();
                 GUILayout.BeginArea(buysellButtonArea);
            
              	GUILayout.Label(L("/SELL/Sell") + " " +(int)buySellValue  + " " + GameStateCS.commoditiesNames[selectCommodity] + " " + L("/FOR/for") + " " + L("/CASH_SIGN/‡") + price * (int)buySellValue +   string.Empty, GUI.skin.customStyles[11]);
                
           }
            
           GUILayout.EndArea();
            renderSliderActiveBackground();
            
          
            // The slider's result is stored back as a float, so it moves smoothly, and is
            // truncated only where an amount is used.
            buySellValue = renderSlider(buySellValue, mymax , mymin);
         }
            
        
         
         if (sold_out)
         {
            EnableHint(HintType.SoldOut1);
            EnableHint(HintType.SoldOut2);
            GameStateCS.achivements.unlockAchivement(Achivements.AchivementType.sellot);
         }
         
         EnableHint(HintType.Colony1);
         
}


/// <summary>
/// Highlight strip behind the slider, drawn by both the trade screen and the drone-rental screen.
/// </summary>
void renderSliderActiveBackground()
{
          
 GUI.DrawTexture(new Rect(Screen.width * .875f, Screen.height * .23125f, Screen.width * .03333f, Screen.height * .425f),  sliderActiveTexure); 
 
}

Rect sliderArea()
{
return new Rect(Screen.width * .80625f , Screen.height * .203125f, Screen.width * .133f, Screen.height  *  .48125f);
}

/// <summary>
/// Vertical slider in sliderArea with the maximum labelled at the top and the minimum at the
/// bottom. GUILayout.VerticalSlider takes the top value before the bottom one, so larger amounts
/// are toward the top.
/// </summary>
float renderSlider(float Value, int mymax, int mymin = 0)
{
            // These lines change the shared GUI skin itself: the thumb size and the label offset
            // of custom style 9 are rescaled to the current screen on every call.
            GUI.skin.verticalSliderThumb.fixedWidth = Screen.width * .133333333f;
            GUI.skin.verticalSliderThumb.fixedHeight = Screen.height * .2f;
            
            
            Vector2 tmpSliderLblOffset =  GUI.skin.customStyles[9].contentOffset;
			tmpSliderLblOffset.x = Screen.width * .02f;                
             GUI.skin.customStyles[9].contentOffset =  tmpSliderLblOffset;
            
            
            
            GUILayout.BeginArea(sliderArea());
            GUILayout.Label("" + mymax + "",  GUI.skin.customStyles[9]); 
             float tmpbuySellValue =  GUILayout.VerticalSlider(Value, mymax , mymin );
            
            
                                       
            GUILayout.Label("" + mymin + "",  GUI.skin.customStyles[9]);
            GUILayout.EndArea();
            
            return tmpbuySellValue;
}


 /// <summary>
 /// Three stacked fuel bars while travelling: black for the full starting ratio, blue for fuel
 /// still to be burnt, and the normal bar for what remains on arrival.
 /// </summary>
 void RenderTravelFuel()
 {
    // Fraction of the trip still ahead: 1 at the start, falling toward 0 as shipPos reaches
    // DestPos.
    float totalLenth = Vector3.Distance(DestPos, shipPos)/ Vector3.Distance(DestPos, startPos);
   
     float  totalFuelCost =  GameStateCS.timeLeftTillDayInRatio() - FuelAfterTravel;
     
     // The trip's total cost scaled by the distance left. Example: start ratio 0.8, arrival ratio
     // 0.5, halfway there gives 0.15, so the blue bar ends at 0.65 and shrinks to the arrival bar
     // as the ship moves.
     float currDist =   totalFuelCost * totalLenth;
     
           
     RenderFuel(GameStateCS.timeLeftTillDayInRatio() ,  fuelBarBlack);
    
 	RenderFuel(FuelAfterTravel + currDist, fuelBarBlue);

    RenderFuel(FuelAfterTravel,  fuelBar);
 	RenderFuelFrame();
 }
 
     
 /// <summary>
 /// Travel animation screen. Returns true on the call where it switches screenName to the game
 /// event screen, and false otherwise.
 /// </summary>
 bool RenderTravel()
 { 
 	RenderMapBG();
 	
 	
 	RenderHUD();
 	
 	
 	lowerRaiseDronesButton();
 	 // The drones button keeps sliding but is drawn as a label, so it cannot be pressed while
 	 // travelling.
 	 GUI.Label(dronesButtonRect(),string.Empty,( GUIStyle) "DronesButton");
 	
      renderMapUnavailableButton();
      //draw map
    
      GUI.DrawTexture(new Rect(Screen.width * homePos.x, Screen.height * homePos.y, (float) planetSize() , (float) planetSize()),destination != 3? homeSprite: homeSpriteFocus);
      GUI.Label(new Rect(Screen.width * homePos.x, Screen.height * homePos.y + planetSize() *labelDistanceFromPlanet , (float) planetSize() , (float) planetSize()), GameStateCS.homeName, GUI.skin.customStyles[5]);	
     
      for (int i = 0; i < 3;i++)
      {   
         GUI.DrawTexture(new Rect(Screen.width * planetPos[i].x, Screen.height * planetPos[i].y, (float) planetSize() , (float) planetSize()), planetGO[i]);
         GUI.Label(new Rect(Screen.width * planetPos[i].x, Screen.height * planetPos[i].y + planetSize() *labelDistanceFromPlanet , (float) planetSize() , (float) planetSize()), GameStateCS.locationNames[i], (GUIStyle) "PlanetNameMapLabel");	
      }
      
      // Each call moves the ship a fraction deltaTime/5 of the remaining way, so it slows as it
      // nears the target and never lands exactly on it; the arrival check below uses a distance
      // threshold instead.
      shipPos = Vector3.Slerp(shipPos, DestPos,  Time.deltaTime / 5);
      

      // Unlike the planets, shipPos is used directly as pixels and not multiplied by the screen
      // size.
      GUI.DrawTexture(new Rect(shipPos.x , shipPos.y, (float) shipSize() , (float) shipSize()), shipSprite);
      
      float trevaDistToSlerp = Vector3.Distance(DestPos, shipPos);
      GameObject particleEmmit = GameObject.Find("ParticleSrc") ;
      
      if (particleEmmit)
      { 
        ParticleAnimator animator =  (ParticleAnimator) particleEmmit.GetComponent("ParticleAnimator");
        
        if (animator)
        { 
            Vector3 xyz = animator.force;
            // Particle force along z follows the pixel distance left. Example: 100 pixels away
            // gives (100 - 0.035) / -10 ≈ -9.9965, and it tends toward zero on arrival.
            xyz.z = (trevaDistToSlerp - 0.035f) /-10;
            animator.force = xyz;
            
        }   
        
      }
      
      GameObject trevalPlane = GameObject.Find("Sphere") ;
      
      if (trevalPlane )
      {
          Vector3 xyz = trevalPlane.transform.position;
          // Sphere depth follows the distance left as a share of screen width. Example: half a
          // screen away gives -8 + 0.5 × 60 = 22, and it moves toward -8 on arrival.
          float percentage = trevaDistToSlerp / Screen.width;
          xyz.z = -8 + percentage * 60;
          trevalPlane.transform.position = xyz;
      }
      
      RenderTimeLocattion(L("/TRAVELLING/Traveling..."));
      
      RenderTravelFuel();
      
    bool showContinueButton = true;  
      
      // The free build shows an ad and hides Continue until five seconds after startTravelTime.
      if ( HD.isFreeApp())
          {  
            showContinueButton = startTravelTime < (Time.time - 5) ;
            PlatformDependent.ShowAdmob();
          }
	   
      // These two event types end the animation at once, whatever the ship's progress.
      if (GameStateCS.travelEvent.eventType == GameStateCS.GameEventType.takeOffProblems || GameStateCS.travelEvent.eventType == GameStateCS.GameEventType.noTravelTime )
      {
          Debug.Log("changing scree");
          PlatformDependent.HideAdmob();
          screenName = ScreenName.gameEvent;
          return true;
      }
      
      //  roll one for events
      if (GameStateCS.travelEvent.eventType != GameStateCS.GameEventType.noEvent && 
              GameStateCS.travelEvent.eventType != GameStateCS.GameEventType.turbulance  && !HD.isFreeApp() && Vector3.Distance(startPos, shipPos)/Vector3.Distance(DestPos, startPos) > eventOccrance)
	     {
          PlatformDependent.HideAdmob();     
	      screenName = ScreenName.gameEvent;
          return true;
	     }
	  
	  // In the full build the trip ends when the ship is within 3% of the screen width of its
	  // target. The free build skips this and the event check above, so it leaves through Continue
	  // or the two immediate events.
	  if ( Vector3.Distance(DestPos, shipPos) < Screen.width * 0.03f && ! HD.isFreeApp() )
	     {
	        PlatformDependent.HideAdmob(); 
	        screenName = ScreenName.gameEvent;   
	        return true;       
	     }
	   
	      if (showContinueButton)
	      {
          if (ActionButton(L("/CONTINUE/Continue")))
	      {
	         PlatformDependent.HideAdmob(); 
	          screenName = ScreenName.gameEvent;   
	          return true;      
	      }
	      }
      
     return false;
    
 }
 
  void RenderEmptySpaceBG()
 {
   RenderAcceleratedBG(emptySpace);
 }
 
 /// <summary>
 /// Topmost y the drones button may slide up to, with a different value for the HD 3:4 layout.
 /// </summary>
 static float dronesButtonRectHighest()
 {
   
	if (HD.isHDTextures3x4())
		return Screen.height * 	.14f ;
	
	return Screen.height * .13f;
 }
 
  /// <summary>
  /// Drones button rectangle at its resting, lowest position. Only its y is replaced by
  /// dronesButtonRect.
  /// </summary>
  static Rect dronesButtonRectLowest()
  {
    if (HD.isHDTextures3x4())
	return new Rect(Screen.width * 0.0703125f, Screen.height * .23f,Screen.width * .25f, Screen.height * .0833333333f);
	
	
	return new Rect(Screen.width * .075f, Screen.height * .21875f,Screen.width * 0.266666666f, Screen.height * .1f);
}
 
 Rect dronesButtonRect()
 {
    Rect drobesButtonArea = dronesButtonRectLowest();
    drobesButtonArea.y = dronesButtonRecty;
    return drobesButtonArea; 
 }
 
 /// <summary>
 /// Moves the drones button one pixel per call. lowerRaise true moves y down toward
 /// dronesButtonRectHighest, which is up on screen; false moves it back down to its resting
 /// position.
 /// </summary>
 void  lowerRaiseDronesButton(){
 
	 if (lowerRaise == true) {
	 
		 if ( dronesButtonRecty > dronesButtonRectHighest())
	      dronesButtonRecty--;
		 
	 } else {
		 
	   if ( dronesButtonRecty < dronesButtonRectLowest().y)
	      dronesButtonRecty++;
	 }
 }
 
 
 /// <summary>
 /// Star map: choose a destination, open drone rental or start the trip, and show hints for the
 /// player's situation.
 /// </summary>
 void RenderMap()
 {
     
      PlayMusic(MusicTravel);   
     RenderPlanetBG();


  	RenderMapBG();
  	
  	
  	RenderHUD();
  	
  	lowerRaiseDronesButton(); 
  
    if ( GUI.Button(dronesButtonRect(), string.Empty, (GUIStyle) "DronesButton"))
   {

     // Drone rental opens only when a planet other than the current location is picked. Home (3)
     // and "stay here" ignore the press.
     if (destination >=0 && destination < 3 && destination != GameStateCS.currentLocation )
     {
          playRandomButtonSound();
          screenName = ScreenName.escort;
     }
    
    }
        
      
   
      RenderTimeLocattion(string.Empty);
    
      GUI.DrawTexture(new Rect(Screen.width * homePos.x, Screen.height * homePos.y, (float) planetSize() , (float) planetSize()), destination != 3? homeSprite: homeSpriteFocus);
      
      if (
              GUI.Button( new Rect(Screen.width * homePos.x, Screen.height * homePos.y, (float) planetSize() , (float) planetSize()), string.Empty, (GUIStyle) "TransparantButtonStrech") ||
              GUI.Button( new Rect(Screen.width * homePos.x, Screen.height * homePos.y + planetSize() *labelDistanceFromPlanet , (float) planetSize() , (float) planetSize()), GameStateCS.homeName, GUI.skin.customStyles[5])
         )
      {   
         // Picking home slides the drones button up, since drones are rented only for planet
         // trips.
         destination = 3;
         lowerRaise= true;
      }
          
      
      for (int i = 0; i < 3;i++)
      {
           
            // A planet whose default travel time cannot be added is drawn with the planetGO
            // texture and no button, so it cannot be picked.
            if (! GameStateCS.canAddTime(GameStateCS.defaultTravelTime(i)))
            {
               
                GUI.DrawTexture(new Rect(Screen.width * planetPos[i].x, Screen.height * planetPos[i].y, (float) planetSize() , (float) planetSize()), planetGO[i]);
                GUI.Label(new Rect(Screen.width * planetPos[i].x, Screen.height * planetPos[i].y + planetSize() * labelDistanceFromPlanet, (float) planetSize() , (float) planetSize()), GameStateCS.locationNames[i], (GUIStyle) "PlanetNameMapLabel");	
            }
            else 
           {
               GUI.DrawTexture(new Rect(Screen.width * planetPos[i].x, Screen.height * planetPos[i].y, (float) planetSize() , (float) planetSize()),destination != i? planetSprites[i]: planetFocus[i]);
               if (  
                   GUI.Button( new Rect(Screen.width * planetPos[i].x, Screen.height * planetPos[i].y, (float) planetSize() , (float) planetSize()), string.Empty, (GUIStyle) "TransparantButtonStrech") ||
                   GUI.Button( new Rect(Screen.width * planetPos[i].x, Screen.height * planetPos[i].y + planetSize() *labelDistanceFromPlanet , (float) planetSize() , (float) planetSize()), GameStateCS.locationNames[i], (GUIStyle) "TransparantButton")
                  )
               {   
                 destination = i;
                 
                 // Picking the current planet means staying, so the drones button slides up;
                 // picking another planet brings it down.
                 if (destination != GameStateCS.currentLocation)
                 {
                     
                      lowerRaise  = false;
                      
                 }
                 else
                 {
                     lowerRaise = true;
                 }
                 
               }
            }
      }
      

       
      // The ship is drawn at the fixed map spot for the current location, indexed 0 to 3.
      GUI.DrawTexture(new Rect(Screen.width * shipPositions[GameStateCS.currentLocation].x, Screen.height * shipPositions[GameStateCS.currentLocation].y, (float) shipSize() , (float) shipSize()), shipSprite);
      
           
      renderMapBackButton();
      
      // -1 means nothing is picked yet, so the prompt takes the caption spot under the action
      // button.
      if (destination == -1)
        ActionLabel(L("/WHERE_TO_CAPTAIN/Where to, Captain?"));
    
      
      
      RenderTravelToButton();
      
      EnableHint(HintType.Map1);
		EnableHint(HintType.Map5);
		if (destination >=0) 
		{
            EnableHint(HintType.BeforeTravel1);
		}
		
       if (GameStateCS.timeLeftTillDayInRatio() < .2f)
       {
           EnableHint(HintType.LowFuel);
       }
       
	   if (GameStateCS.playerShip.shipHealth < 100)
  	   {
  		 EnableHint(HintType.Damage);
  	   }
  	   
  	   // The broke hint needs both little cash and fewer than two items of inventory.
  	   if (GameStateCS.TotalCash.totalcash < 100 && GameStateCS.getTotalInv() < 2)
  	   {
	       EnableHint(HintType.Broke);   
       }
       
 }
 
 
 /// <summary>
 /// Drone slider on the rental screen, shown only for a planet destination.
 /// </summary>
 void rednderMapSlider()
 {
               
    if (destination < 0 || destination == 3)
    {
        return;
    }
       renderSliderActiveBackground();
	    // Price per drone is a thirtieth of net worth, at least 100. Example: net worth 6000 gives
	    // 200, and 1500 gives 100.
	    GameStateCS.escortPrice = Mathf.Max(100, GameStateCS.NetWorth()/30) ;  
	    
		// Capped by cash and by the drones already owned, so the total never exceeds 5. Example:
		// cash 450 at price 100 with 3 drones gives min(4, 2) = 2.
		int possibleToBuy = Mathf.Min(GameStateCS.playerShip.cash/GameStateCS.escortPrice, 5-GameStateCS.escorts);
        escortsToBuy =  (int)renderSlider(escortsToBuy, possibleToBuy,0);
 }
 
 /// <summary>
 /// Fuel bars for the chosen destination: blue for the current ratio, the normal bar for what is
 /// left after the trip.
 /// </summary>
 void RenderDestinationFuel()
 {
     // For home, a negative result from timeLeftAfterTravel is drawn as an empty bar and the usual
     // bars are skipped.
     if ( destination == 3 && GameStateCS.timeLeftAfterTravel(destination) < 0 ) // crashed
     {
         RenderFuel(0,  fuelBarBlue);
         RenderFuelFrame();

         return;
     }

     if (destination >= 0)
     {
         
         RenderFuel(GameStateCS.timeLeftTillDayInRatio(), fuelBarBlue);
         RenderFuel(GameStateCS.timeLeftAfterTravel(destination), fuelBar);
         RenderFuelFrame();

     }
 }
 
 /// <summary>
 /// Action button for the chosen destination. Its text reads "Stay at" for the current location and
 /// "Travel to" otherwise.
 /// </summary>
 void RenderTravelToButton()
 {
     
   // Render transvel to info
   if ( destination >= 0 )
   {
       
       RenderDestinationFuel();
       
       string ButtonStr = L("/TRAVEL_TO/Travel to ");   
       
       if (destination == GameStateCS.currentLocation)
       {
          ButtonStr = L("/STAY_AT/Stay at "); 
       }
       
       if (destination == 3) // HOME
       {
               
             // At home, staying opens the hangar. Otherwise startTravel is called, and destination
             // keeps the value 3.
             if (ActionButton(ButtonStr + GameStateCS.homeName))  
             {
                     
                     if (destination == GameStateCS.currentLocation) // stay at
                      screenName = ScreenName.hangar;
    	            else
		             startTravel();
             }
       }
    	else if (ActionButton( ButtonStr +  GameStateCS.locationNames[destination] )) 
		{
         
        Debug.Log("destination = " + destination + " currentLocation= " + GameStateCS.currentLocation );

  		  // For a planet, staying opens that planet's market. Travelling calls startTravel while
  		  // destination still holds the chosen index and clears it only afterwards.
  		  if (destination == GameStateCS.currentLocation) // stay at
  		  {     
  		        screenName = ScreenName.buySell;
  		        destination = -1;
  		        lowerRaise = true;
		  }
  		  else
  		  {
  		      lowerRaise = true;
  		      startTravel();
  		      destination = -1;
		  }
  	  }
   }
}




/// <summary>
/// Drone rental screen shown before a trip to a planet. Without a planet destination it falls back
/// to the map.
/// </summary>
void RenderEscort()
{
  
    if ( destination >= 3 || destination < 0  )
    {
        screenName = ScreenName.map;
        return; 
    }

    // The background is chosen by indexing screenMenuBGs with the numeric value of the current
    // screenName.
    RenderAcceleratedBG(screenMenuBGs[(int)screenName]);
	
	RenderHeadboard();

 	RenderHUDEscort();
 	
 	// The drones button is named and then given keyboard focus on every call, so it stays the
 	// focused control on this screen.
 	GUI.SetNextControlName("droneBurron");
  GUI.Button(dronesButtonRect(),string.Empty,( GUIStyle) "DronesButton"); 
 	GUI.FocusControl("droneBurron");
 	
    RenderTimeLocattion(string.Empty);	

    renderMapUnavailableButton();
 	
 	RenderDestinationFuel();
 		
 	RenderHudSeperator( HudSeperatorEventNoLoot );

  GUILayout.BeginArea(HeadTitleRect());
    GUILayout.Label(L("/SETTING_COUSE_TO/Setting Course To"),(GUIStyle) "BigLabel");
    GUILayout.Label(GameStateCS.locationNames[destination],(GUIStyle) "OrangeBigLabel");
  GUILayout.EndArea();

   RenderShipInfoNoArmor(false);
   RenderCash(GuiCS.RenderInfoChanges.noInfoChange, null);
   
   GUILayout.BeginArea(InfoPanelLeftAndMiddle());
    GUILayout.Label(L("/DRONE_LABEL_1/Sir, space is risky, and is filled with pirates and monsters. We should ready ourselves"),(GUIStyle) "Escorttext");
    GUILayout.Label(L("/DRONE_LABEL_2/Use slider to rent some defense drones."),(GUIStyle) "OrangeLabelLeft");
    
   GUILayout.EndArea();
  
   
	renderMapButton();
	 rednderMapSlider();
    string RentDronesStr = L("/NO_THANKS/No thanks...");   
   // With no drones chosen the same button reads "No thanks" and hires zero.
   if (escortsToBuy > 0 )
       RentDronesStr = L("/RENT_DRONE_BUTTON_00/Rent ") + escortsToBuy + L("/RENT_DRONE_BUTTON_01/ drones for") + L("/CASH_SIGN/‡") + GameStateCS.escortPrice * escortsToBuy;
   
       
   // Hiring, clearing the count and returning to the map all happen in the one click, and the
   // early return skips the hint for that frame.
   if (ActionButton(RentDronesStr))
   {
          GameStateCS.HireEscorts(escortsToBuy);
          
          escortsToBuy = 0 ;
          screenName = ScreenName.map;  
          return;
   }
  
  EnableHint(HintType.Drones);
}

Rect HeadTitleRect()
{
          return new Rect(Screen.width * .3f, Screen.height * .025f, Screen.width * .458F, Screen.height * .13f);
}

/// <summary>
/// Top-right corner slot shared by the map, hangar, back and "map unavailable" buttons; only one of
/// them is drawn per screen.
/// </summary>
Rect mapButtonRect()
{
    return new Rect(Screen.width * .77f, 0 , Screen.width *  .133333333f, Screen.height * .200f); 

}

/// <summary>
/// Leaving for the map also clears the trade selection and hangar state and saves the game.
/// </summary>
void renderMapButton()
{
      GUILayout.BeginArea(mapButtonRect());
      
      if (GUILayout.Button(string.Empty,GUI.skin.customStyles[22]))
      {   
            PlayMusic(MusicTravel);   
            selectCommodity = -1;
            screenName = ScreenName.map;  
            clearHangarState();
            SaveGame();
            playRandomButtonSound();
      }   
  			  
	  GUILayout.EndArea();  
}
void renderMapUnavailableButton()
{
	GUI.DrawTexture(mapButtonRect(),  mapUnavailable);
}
void renderHangarButton()
{

  GUILayout.BeginArea(mapButtonRect());
    
      if (GUILayout.Button(string.Empty,GUI.skin.customStyles[23]))
      {   
            bankState = BankState.none;   
            screenName = ScreenName.hangar;  
            
            SaveGame();
            playRandomButtonSound();
      }   
  			  
	  GUILayout.EndArea();  
    
}

/// <summary>
/// Returns to the screen the map was opened from: the hangar when the current location is home (3),
/// otherwise the planet's market. It also clears the pending destination.
/// </summary>
void renderMapBackButton()
{

    GUILayout.BeginArea(mapButtonRect());
    ScreenName screenRet = ScreenName.buySell;
    if (GameStateCS.currentLocation == 3)
       screenRet = ScreenName.hangar;


    if (GUILayout.Button(string.Empty,GUI.skin.customStyles[23]))
      {   
          screenName = screenRet;   
          destination = -1;  
        
          
          SaveGame();
          playRandomButtonSound();
      }   
  			  
	  GUILayout.EndArea();  
}

/// <summary>
/// HUD price box for a commodity column. Indices 0 and 1 each have their own x, and any other value
/// gets the third column.
/// </summary>
Rect CommodityPricesAreInHud(int loc)
{
    
  if (loc == 0)
    return new Rect(Screen.width * 0.23125f , Screen.height * .796875f, Screen.width *.152083333f, Screen.height  *  .16875f); 
 	else if (loc == 1)
	return new Rect(Screen.width * 0.38958332f , Screen.height * .796875f, Screen.width *.152083333f, Screen.height  *  .16875f); 
  else
	return new Rect(Screen.width * 0.55f , Screen.height * .796875f, Screen.width *.152083333f, Screen.height  *  .16875f); 
}

/// <summary>
/// Name strip above the matching price box from CommodityPricesAreInHud, using the same x for each
/// column.
/// </summary>
Rect CommodityNameAreaInHud(int loc)
{
    
  if (loc == 0)
    return  new Rect(Screen.width * .23125f , Screen.height * .75f, Screen.width * .152083333f, Screen.height  *  .04375f); 
	else if (loc == 1)
    return  new Rect(Screen.width * .38958332f , Screen.height * .75f, Screen.width * .152083333f, Screen.height  *  .04375f); 
    
    return  new Rect(Screen.width * .55f , Screen.height * .75f, Screen.width * .152083333f, Screen.height  *  .04375f); 
}


void RenderInfo()
{
    RenderInfo(RenderInfoType.MarketInfo, RenderInfoChanges.noInfoChange);
}

}
