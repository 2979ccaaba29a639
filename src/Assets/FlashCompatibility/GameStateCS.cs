/*
 * Keeps all state for a turn-based space trading game in static fields: day clock, goods prices
 * and stock per location, cargo, the player's ship and store items. A trip runs startTravel, which
 * picks a random GameEvent and calls applyEvent to roll its effects and fill destination and
 * travelTime. travelTo then moves the ship and advances GameTime. NewDay adds interest, restocks
 * and reprices; generateNews then picks and applies a GameNews. Saving writes the ship as XML and
 * the static tables through a throwaway GameStateCS instance, both as PlayerPrefs strings.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using UnityEngine;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Reflection;

/// <summary>
/// Has no instance fields; an instance only carries the static tables through BinaryFormatter, via
/// GetObjectData and the matching serialization constructor.
/// </summary>
[Serializable]
public class GameStateCS : ISerializable
{
	/// <summary>
	/// SaveGame uses this constructor to get an object whose GetObjectData reads the static fields.
	/// </summary>
	public GameStateCS(){
	}
	/// <summary>
	/// BinaryFormatter calls this on load, and it writes straight into the static fields. Only
	/// time, game length, location, cargo, names and the two matrices are restored this way. Each
	/// key must match the one GetObjectData writes, character for character.
	/// </summary>
	public GameStateCS(SerializationInfo info, StreamingContext context){ 
				
		Debug.Log("called Deserizlize!");
		GameTime= (int)info.GetValue("GameTime",typeof(int));
		GameLength=(int)info.GetValue("GameLength",typeof(int));
		currentLocation=(int)info.GetValue("currentLocation",typeof(int));
		
		// Keys carry the index as a suffix, so with three commodities the keys run from
		// inventoryCommodities_0 to inventoryCommodities_2.
		for(int i=0;i<NumCommodities;i++){
			inventoryCommodities[i]=(int)info.GetValue("inventoryCommodities_"+i,typeof(int));
		}
		for(int i=0;i<NumCommodities;i++){
			commoditiesNames[i]=info.GetString("commoditiesNames_"+i);
		}
		// This key has no underscore before the index, the same as in GetObjectData; both sides
		// must change together.
		for(int i=0;i<NumLocations;i++){
			locationNames[i]=info.GetString("locationNames"+i);
		}
		
		for(int i=0;i<NumCommodities;i++){
			for(int j=0;j<NumLocations;j++){
				commoditiesPriceLocatoinMatrix[i,j]=(int)info.GetValue("commoditiesPriceLocatoinMatrix_"+i+"_"+j,typeof(int));
			}
		}
		for(int i=0;i<NumCommodities;i++){
			for(int j=0;j<NumLocations;j++){
				// Quantity keys also lack the underscore before the first index, matching
				// GetObjectData.
				commoditiesQuantitiesLocatoinMatrix[i,j]=(int)info.GetValue("commoditiesQuantitiesLocatoinMatrix"+i+"_"+j,typeof(int));
			}
		}
			
	}
	/// <summary>
	/// Game length counts days, which the texts call fuel packs. setGameLength sets it, fuel packs
	/// won in fights add to it, and fuel-pack store items add to it through
	/// UpdateAffectedShipValues.
	/// </summary>
	public static int GameLength=8;
	public const int NumCommodities = 3;
	public const int NumLocations = 3;
	/// <summary>
	/// One day is DayLength*60 = 720 GameTime units, and every day and clock calculation divides by
	/// this.
	/// </summary>
	public const int DayLength = 12;
	public static string[] commoditiesNames={ "Electriods","Positivium","Corbomite"};
	public static String[] locationNames={"Seti Alpha IV","Antares","Melmak"};
	/// <summary>
	/// Home is not in locationNames; it is location index NumLocations (3), and GetLocationName
	/// maps that index to this name.
	/// </summary>
	public static String homeName=GameStateCS.L("/HOME_NAME0000/Star Shipping Inc.");
	/// <summary>
	/// Filled by InitGame from StringManager; the game picks three distinct entries from these
	/// pools.
	/// </summary>
	public static string[] possibleLocations;
	public static string[] possiblecommoditiesNames;
	/// <summary>
	/// Per-commodity inputs to calculatePriceLocation: minimum price, the margin that scarcity can
	/// add (capped at twice the margin), and the stock level at which the scarcity part equals one
	/// margin.
	/// </summary>
	private static int[] commoditiesPriceMin={35,400,1850};
	private static int[] commoditiesPriceMargin={50,100,150};
	private static int[] commoditiesAvgQuantity={500,150,10};
	/// <summary>
	/// Current prices. calculatePriceLocation writes them as [location, commodity], and
	/// buyCommodity and sellCommodity read them the same way.
	/// </summary>
	public static int[,] commoditiesPriceLocatoinMatrix= new int[3,3];
	public static int[,] commoditiesPriceLocatoinMatrixInitial={{60,300,2000},{100,100,1500},{100,300,3000}};
	public static int[,] commoditiesQuantitiesLocatoinMatrix= new int[3,3];
	public static int[,] commoditiesQuantitiesLocatoinMatrixInitial={{500,300,10},{550,100,20},{600,170,5}};
	/// <summary>
	/// Travel distances in day hours. The 4×4 table includes home as row and column 3; for example
	/// home to location 0 is 2 hours, or 120 GameTime units at base speed.
	/// </summary>
	public static int[,] travelTimeMatrix={{0,4,6,2},{4,0,6,2},{6,6,0,4},{2,2,4,0}};
	public static int[] inventoryCommodities = new int[3];
	public static int[] inventoryCommoditiesInitial = new int[3] {0,0,0};
	/// <summary>
	/// Reference cargo sizes used to scale goods found in wreckage and on planetoids, and goods won
	/// in fights.
	/// </summary>
	public static int[] inventoryCommoditiesTypical = {15,10,3};
	/// <summary>
	/// Counts GameTime units since the start; day number is GameTime/720 and time of day is
	/// GameTime%720.
	/// </summary>
	public static int GameTime = 0;
	/// <summary>
	/// Starts at NumLocations (home). defaultTravelTime uses it as the row into travelTimeMatrix,
	/// so it must still hold the origin while the trip's time is worked out.
	/// </summary>
	public static int currentLocation = 3;
	/// <summary>
	/// Set by a Sacrifice outcome; the next CreateRandomNews may turn it into a mutiny and then
	/// clears it.
	/// </summary>
	public static bool sacrificesLastTurn = false;
	public static bool gameOver=false;
	public static bool lastDay = false;
	private void doNothing() { }
	
	/// <summary>
	/// All player-facing text in this file goes through this wrapper to StringManager.ExpandString.
	/// </summary>
	public static String L(String inStr){
	return StringManager.ExpandString(inStr);
	}
	
	[Serializable]
	public abstract class GameEvent{
		protected GameEventType _et;
		public int destination;
		public int travelTime;
		public GameEvent(GameEventType inet){
			_et=inet;
		}
		abstract public string eventText{get;}
		abstract public string eventName{get;}
		abstract public string LootLossText{get;}
		abstract public GameEventType eventType{get;}
		abstract public void applyEvent(int inLoc);
		abstract public AffectedValues getAffectedValues();
		abstract public bool TravelSuccess();
		
	}
	[Serializable]
	public class GameEventNoEvent:GameEvent{
		public GameEventNoEvent(GameEventType inet):base(inet){
		}
		public override string eventText{
			get{return L("/EVENT_TEXT_NO_EVENT0000/Safely arrived at destination.\n");}
		}
		public override string LootLossText{
			get{return string.Empty;}
		}
		public override string eventName{
			get{return GameStateCS.L("/EVENT_NAME_NO_EVENT/Arrived");}
		}
		public override GameEventType eventType{
			get{return GameEventType.noEvent;}
		}
		/// <summary>
		/// A plain trip: the destination is kept and the trip takes the ship's default travel time.
		/// </summary>
		public override void applyEvent(int inLoc){			
			destination=inLoc;
			travelTime=defaultTravelTime(destination);
		}
		public override AffectedValues getAffectedValues(){
			return new AffectedValues();
		}
		public override bool TravelSuccess(){
			return true;
		}
	}
	[Serializable]
	public class GameEventWreckage:GameEvent{
		CommodityVec[] comWreckFound=new CommodityVec[3];
		int cashFound;
		public GameEventWreckage(GameEventType inet):base(inet){
		}
		public override string eventText{
		get{
			string ret=L("/EVENT_TEXT_WRECKAGE0001/Found some space wreckage on the way.");
			return ret;
		}
		}
		override public string eventName{
			get{return GameStateCS.L("/EVENT_NAME_WRECKAGE/Ship Wreckage");}
		}
		public override string LootLossText{
			get{
				string ret=string.Empty;
				// Lists the goods rolled in applyEvent. These amounts are the rolled values, not
				// the amounts actually stowed after the cargo space limit.
				string comodityText=commodityText(comWreckFound);
				ret+=comodityText;
				
				
				if(cashFound>0){
					ret+="<green>"+L("/CASH_SIGN/‡")+cashFound+"</green> "+L("/CASH_NAME/Star Bucks");
				}
				return ret;
			}
		}
		public override GameEventType eventType{
			get{return _et;}
		}
		/// <summary>
		/// Money and cargo are added here, when the event is applied. getAffectedValues only
		/// reports what happened.
		/// </summary>
		public override void applyEvent(int inLoc){
			destination=inLoc;
			travelTime=defaultTravelTime(destination);
			// Float range, truncated: the cash found is 0 to 25% of net worth. With net worth 4000
			// it can be up to 1000.
			cashFound=(int)UnityEngine.Random.Range(0f,NetWorth()*0.25f);
			playerShip.cash+=cashFound;
			for(int i=0; i<NumCommodities;i++){
				comWreckFound[i]=new CommodityVec();
				comWreckFound[i].commodity=i;
				// Range(0,100) gives 0..99, so the test passes for 76..99, a 24% chance for each
				// commodity. For the first commodity (typical 15) the amount is Range(1,3), so 1
				// or 2.
				if(UnityEngine.Random.Range(0,100)>75){
					comWreckFound[i].amount=UnityEngine.Random.Range(1,inventoryCommoditiesTypical[i]/4);
				}
				else{
					comWreckFound[i].amount=0;
				}
				// Free space is read again for each commodity, so goods added for an earlier index
				// lower the room left for later ones.
				int avalibleSpace=playerShip.totalSize-getTotalInv();
				int amountToAdd= Mathf.Min(avalibleSpace,comWreckFound[i].amount);
				inventoryCommodities[i]+=amountToAdd;
			}
					
		}
		/// <summary>
		/// Returns fresh CommodityVec copies, so callers can change the result without touching the
		/// event's own array.
		/// </summary>
		public override AffectedValues getAffectedValues(){
			AffectedValues ret=new AffectedValues();
			ret.moneyChange=cashFound;
			ret.shipDamage=0;
			ret.timeChange=0;
			ret.inventoryComodityVec=new CommodityVec[comWreckFound.Length];
			for(int i=0; i<comWreckFound.Length;i++){
				ret.inventoryComodityVec[i]=new CommodityVec();
				ret.inventoryComodityVec[i].amount=comWreckFound[i].amount;
				ret.inventoryComodityVec[i].commodity=comWreckFound[i].commodity;
			}
			return ret;
		}
		public override bool TravelSuccess(){
			return true;
		}
	}
	[Serializable]
	public class GameEventPlanetoid:GameEvent{
		CommodityVec[] comWreckFound=new CommodityVec[1];
		public int commodityFound;
		public GameEventPlanetoid(GameEventType inet):base(inet){
		}
		public override string eventText{
		get{
			string ret=L("/EVENT_TEXT_PLANETIOD/A planetoid with a deposit of ")+commoditiesNames[commodityFound]+".";
			return ret;
		}
		}
		override public string eventName{
			get{return GameStateCS.L("/EVENT_NAME_PLANETOID/Rare Commet");}
		}
		public override string LootLossText{
				get{
				string ret=L("/YOU_FOUND/You found:\n");
					string comodityText=commodityText(comWreckFound);
					ret+=comodityText;
			
				return ret;
				}
		}
		public override GameEventType eventType{
			get{return _et;}
		}
		/// <summary>
		/// Picks one commodity with Range(0,3), so index 0 to 2. Only that commodity's stock
		/// changes, limited by free cargo space.
		/// </summary>
		public override void applyEvent(int inLoc){
			destination=inLoc;
			travelTime=defaultTravelTime(destination);
			commodityFound=UnityEngine.Random.Range(0,NumCommodities);
			comWreckFound[0]=new CommodityVec();
			comWreckFound[0].commodity=commodityFound;
			// For commodity 0 (typical 15) the range is Range(8,30), so 8 to 29 units before the
			// cargo space limit.
			comWreckFound[0].amount=UnityEngine.Random.Range(inventoryCommoditiesTypical[commodityFound]/2+1,inventoryCommoditiesTypical[commodityFound]*2);
			
			int avalibleSpace=playerShip.totalSize-getTotalInv();
			int amountToAdd= Mathf.Min(avalibleSpace,comWreckFound[0].amount);
			inventoryCommodities[commodityFound]+=amountToAdd;
		}
		public override AffectedValues getAffectedValues(){
			AffectedValues ret=new AffectedValues();
			ret.moneyChange=0;
			ret.shipDamage=0;
			ret.timeChange=0;
			ret.inventoryComodityVec=new CommodityVec[comWreckFound.Length];
			for(int i=0; i<comWreckFound.Length;i++){
				ret.inventoryComodityVec[i]=new CommodityVec();
				ret.inventoryComodityVec[i].amount=comWreckFound[i].amount;
				ret.inventoryComodityVec[i].commodity=comWreckFound[i].commodity;
			}
			return ret;
		}
		public override bool TravelSuccess(){
			return true;
		}
	}
	[Serializable]
	public class GameEventTurbulance:GameEvent{
		float timeDiff;
		public GameEventTurbulance(GameEventType inet):base(inet){
		}
		public override string eventText{
		get{
				string ret=L("/EVENT_TEXT_TURBULANCE/Space Turbulence along the way.\n");
				// Shows a factor of at least one either way. A timeDiff of 0.5 reads as 2.0 times
				// faster, and 1.25 reads as 1.3 times slower.
				if(timeDiff<1){
				ret+=L("/EVENT_TEXT_TURBULANCE_01/You got there <green>")+((1.0f/timeDiff).ToString("0.0"))+L("/EVENT_TEXT_TURBULANCE_02/</green>times faster");
				}
				else{
				ret+=L("/EVENT_TEXT_TURBULANCE_03/You got there <red>")+((timeDiff).ToString("0.0"))+L("/EVENT_TEXT_TURBULANCE_04/</red> times slower");
				}
				return ret;
		}
		}
		public override string LootLossText{
			get{return string.Empty;}
		}
		override public string eventName{
			get{return GameStateCS.L("/EVENT_NAME_TURBULANCE/Space Turbulence");}
		}
		public override GameEventType eventType{
			get{return _et;}
		}
		public override void applyEvent(int inLoc){
			destination=inLoc;
			travelTime=defaultTravelTime(destination);
			
			// The float range includes both ends. A 120-unit trip becomes between 60 and 180 units
			// after the int cast.
			timeDiff=UnityEngine.Random.Range(0.5f,1.5f);
			travelTime=(int)(travelTime*timeDiff);
		}
		public override AffectedValues getAffectedValues(){
			return new AffectedValues();
		}
		public override bool TravelSuccess(){
			return true;
		}
	}
	[Serializable]
	public class GameEventNoTravelTime:GameEvent{
		public GameEventNoTravelTime(GameEventType inet):base(inet){
		}
		public override string eventText{
			get{
			string ret=L("/EVENT_TEXT_WORMHOLE/You've encountered a wormhole.\nYou reached your destination in <green> no time</green>!");
			return ret;
			}
		}
		public override string LootLossText{
			get{return string.Empty;}
		}
		override public string eventName{
			get{return GameStateCS.L("/EVENT_NAME_WORMHOLE_00/Wormhole");}
		}
		public override GameEventType eventType{
			get{return _et;}
		}
		public override void applyEvent(int inLoc){
			destination=inLoc;
			// Zero travel time. travelTo then adds no time, and canAddTime(0) still fails when no
			// time is left in the day.
			travelTime=0;
			achivements.updateAchivementCriteria(Achivements.AchivementType.wormholes3,1);
		}
		public override AffectedValues getAffectedValues(){
			return new AffectedValues();
		}
		public override bool TravelSuccess(){
			return true;
		}
	}
	[Serializable]
	public class GameEventDifferentPort:GameEvent{
		public GameEventDifferentPort(GameEventType inet):base(inet){
		}
		public override string eventText{
		get{
			string ret=L("/EVENT_TEXT_DIFF_PORT/You've encountered a wormhole.\nYou reached another destination!");
			return ret;
		}
		}
		public override string LootLossText{
			get{return string.Empty;}
		}
		override public string eventName{
			get{return GameStateCS.L("/EVENT_NAME_WORMHOLE_01/Wormhole");}
		}
		public override GameEventType eventType{
			get{return _et;}
		}
		/// <summary>
		/// Rerolls until the target differs from the requested one. Range(0, NumLocations+1) can
		/// return 0 to 3, so home may be chosen. The travel time is then taken from the current
		/// location to the new target.
		/// </summary>
		public override void applyEvent(int inLoc){
			destination=inLoc;
			while(destination==inLoc){
				destination=UnityEngine.Random.Range(0,NumLocations+1);
			}
			travelTime=defaultTravelTime(destination);
			achivements.updateAchivementCriteria(Achivements.AchivementType.wormholes3,1);
		}
		public override AffectedValues getAffectedValues(){
			return new AffectedValues();
		}
		public override bool TravelSuccess(){
			// Returns false because the ship ends somewhere other than where the player asked to
			// go.
			return false;
		}
	}
	[Serializable]
	public class GameEventAsteroids:GameEvent{
		public int OrigLocation;
		public GameEventAsteroids(GameEventType inet):base(inet){
		}
		public override string eventText{
		get{
			string ret=L("/EVENT_TEXT_ASTEROIDS_00/Asteroids blocking planet.\n");
			ret+= L("/EVENT_TEXT_ASTEROIDS_01/returned to ")+GameStateCS.homeName+".\n";
			return ret;
			}
		}
		public override string LootLossText{
			get{return string.Empty;}
		}
		override public string eventName{
			get{return GameStateCS.L("/EVENT_NAME_CLOSED_PORT/Closed Port");}
		}
		public override GameEventType eventType{
			get{return _et;}
		}
		/// <summary>
		/// The failed trip's time is charged at once to GameTime, using the time to the intended
		/// location. travelTime is 0, so travelTo moves the ship home without adding more time.
		/// </summary>
		public override void applyEvent(int inLoc){
			OrigLocation=inLoc;
			destination=NumLocations;
			GameTime+=defaultTravelTime(inLoc);
			travelTime=0;
		}
		public override AffectedValues getAffectedValues(){
			return new AffectedValues();
		}
		public override bool TravelSuccess(){
			return false;
		}
	}
	[Serializable]
	public class GameEventDebris:GameEvent{
		int damage;
		public GameEventDebris(GameEventType inet):base(inet){
		}
		public override string eventText{
				get{
				string ret=L("/EVENT_TEXT_DEBRIS_00/You had to travel through a thick astroids belt.\nYou barely manged with your lives...");
				return ret;
				}
		}
		public override string LootLossText{
				get{
				string ret=L("/EVENT_TEXT_DEBRIS_01/Damage:\n");
				ret+="<red>"+L("/EVENT_TEXT_DEBRIS_02/Hull")+" -"+damage+"%</red>\n";
				return ret;
				}
		}
		public override GameEventType eventType{
			get{return _et;}
		}
		override public string eventName{
			get{return GameStateCS.L("/EVENT_NAME_ASTEROIDS/Asteroids");}
		}
		/// <summary>
		/// Same travel time as a normal trip, plus hull damage.
		/// </summary>
		public override void applyEvent(int inLoc){
			destination=inLoc;
			travelTime=defaultTravelTime(inLoc);
			// Damage is up to a quarter of current health, so at health 100 it is 0 to 25.
			// Repeated hits therefore shrink as health falls.
			damage=(int)UnityEngine.Random.Range(0,playerShip.shipHealth*0.25f);
			playerShip.shipHealth-=damage;
			
		}
		public override AffectedValues getAffectedValues(){
			AffectedValues ret=new AffectedValues();
			ret.moneyChange=0;
			ret.shipDamage=damage;
			ret.timeChange=0;
			return ret;
		}
		public override bool TravelSuccess(){
			return true;
		}
	}
	
	[Serializable]
	public class GameEventEnemy:GameEvent{
		/// <summary>
		/// last is a count marker; the constructor draws Range(0,(int)last), so only the four real
		/// types occur.
		/// </summary>
		public enum EnemyType{
			Pirates=0,
			Monster1=1,
			Monster2=2,
			Competitor=3,
			last=4
		}
		public enum SituationType{
			Fight,
			Flee,
			Sacrifice,
			PayUp
		}
		[Serializable]
		public class Outcome{
			public SituationType situation;
			public bool won;
			public CommodityVec[] cVec=new CommodityVec[NumCommodities];
			public int cash;
			public int damage;
			public int inventory;
			public int fuelPacks;
			
			public Outcome(){
				for(int i=0;i<NumCommodities;i++){
					cVec[i]=new CommodityVec();
				}
			}
		}
		public EnemyType enemyType;
		public int enemyStrength;
		public int enemySpeed;
		
		
		public Outcome outcome;
		
		/// <summary>
		/// Enemy type is drawn from 0 to 3, and strength and speed each from 5 to 14. The outcome
		/// stays null until Fight, Flee, Sacrifice or PayUp runs.
		/// </summary>
		public GameEventEnemy(GameEventType inet):base(inet){
			enemyType=(EnemyType)(UnityEngine.Random.Range(0,(int)EnemyType.last));
			enemyStrength=UnityEngine.Random.Range(5,15);
			enemySpeed=UnityEngine.Random.Range(5,15);
			outcome=null;
		}
		
		public override string eventText{
			get{
			string ret="You encountered "+EnemyName()+"!\n";
			ret+="Strength You: "+playerShip.shipStrength+" Enemy: "+enemyStrength+"\n";
			ret+="Speed You:"+playerShip.shipSpeed+" Enemy: "+enemySpeed;
			return ret;
			}
		}
		public override string LootLossText{
				get{
				return string.Empty;
				}
		}
		override public string eventName{
			get{return string.Empty;}
		}
		/// <summary>
		/// Compares the player's total strength (base, items and hired escorts) with the enemy's,
		/// using a 1.5× band. For example c=16 and d=10 gives Piece of cake, since 16 &gt; 15. c=10
		/// and d=14 gives Hard, since 15 is not below 14. c=10 and d=16 gives Impossible.
		/// </summary>
		public string Difficulty(){
			string ret=string.Empty;
			int c = playerShip.shipStrength+playerShip.affectedShipValues.affectedShipStrength + escorts;
			int d = enemyStrength;
			if(c == d)
				ret=L("/ENEMY_STR_NORMAL/Normal");
			if(c > d)
			{ 
				if(c > d*1.5f)
					ret=L("/ENEMY_STR_CAKE/<green>Piece of cake!</green>");
				else
					ret=L("/ENEMY_STR_EASY/<green>Easy</green>");
			}
			if(c < d)
			{
				if(c*1.5f < d)					
					ret=L("/ENEMY_STR_IMPOSSIBLE/<red>Impossible</red>");
				else
					ret=L("/ENEMY_STR_HARD/<red>Hard</red>");
			}				
			return ret;
		}
		public string EnemyName(){
			string ret="UNKONWN ENEMY";
			switch(enemyType){
				case EnemyType.Pirates: ret=L("/PIRATES/Pirates");break;
				case EnemyType.Monster1: ret=L("/MONSTER1/Space Monster");break;
				case EnemyType.Monster2: ret=L("/MONSTER2/Space Monster");break;
				case EnemyType.Competitor: ret=L("/RIVAL/Rival Star Shipper");break;
			}
			return ret;
			}
		public override GameEventType eventType{
			get{return _et;}
		}
		public override void applyEvent(int inLoc){
			destination=inLoc;
			travelTime=defaultTravelTime(inLoc);
					
		}
		public override AffectedValues getAffectedValues(){
			if(outcome == null)
				return new AffectedValues();
			AffectedValues ret=new AffectedValues();
			ret.moneyChange=outcome.cash;
			ret.shipDamage=outcome.damage;
			ret.timeChange=outcome.fuelPacks*DayLength*60;
			ret.inventoryComodityVec=new CommodityVec[outcome.cVec.Length];
			for(int i=0; i<outcome.cVec.Length;i++){
				ret.inventoryComodityVec[i]=new CommodityVec();
				ret.inventoryComodityVec[i].amount=outcome.cVec[i].amount;
				ret.inventoryComodityVec[i].commodity=outcome.cVec[i].commodity;
			}
			return ret;
		}
		public override bool TravelSuccess(){
			return true;
		}
		/// <summary>
		/// Both sides add 0..9 at random, and the player wins only with a strictly higher total. A
		/// tie counts as a loss. GetOucome then applies the rewards or losses to game state.
		/// </summary>
		public bool Fight(){
			int youstr=(playerShip.shipStrength+playerShip.affectedShipValues.affectedShipStrength + escorts+UnityEngine.Random.Range(0,10));
			int needstr=enemyStrength+UnityEngine.Random.Range(0,10);
			bool won=youstr>needstr;
			outcome=GetOucome(SituationType.Fight, won);
			
			return won;
		}
		public bool Flee(){
			// Speed is lowered by the cargo penalty from GetSpeedAddition, so a full hold makes
			// fleeing harder. Escorts do not count here.
			int youspd=(playerShip.shipSpeed+playerShip.affectedShipValues.affectedShipSpeed-playerShip.GetSpeedAddition()+UnityEngine.Random.Range(0,10));
			int needspd=enemySpeed+UnityEngine.Random.Range(0,10);
			bool won=youspd>needspd;
			outcome=GetOucome(SituationType.Flee, won);
			
			return won;
			
		}
		public bool Sacrifice(){
			//escorts give some bonus here
			int youspd=(playerShip.shipSpeed+playerShip.affectedShipValues.affectedShipSpeed+escorts+UnityEngine.Random.Range(5,10));
			int needspd=enemySpeed+UnityEngine.Random.Range(0,10);
			bool won=youspd>needspd;
			outcome=GetOucome(SituationType.Sacrifice, won);
			
			return won;
			
		}
		/// <summary>
		/// Always goes to the PayUp branch, which charges cash and goods no matter how strong the
		/// player is.
		/// </summary>
		public void PayUp(){
			//escorts dont give any bonus here!
			outcome=GetOucome(SituationType.PayUp, false);
		}
		
		public string FailureText(Outcome outcome){
			string ret=L("/ENEMY_FAILURE/Failure!\n");
			switch(outcome.situation){
				case SituationType.Fight: ret= L("/FAIL_FIGHT/You have lost the battle to the enemy!");break;
				case SituationType.Flee: ret=L("/FAIL_FLEE/You tried your best, but the enemy has bested you...");break;
				case SituationType.Sacrifice: ret=L("/FAIL_SACRIFICE/You tried feeding the monster some of your crew, but it didn't work.\nThe monster was too hungry.");break;
				case SituationType.PayUp: ret=L("/FAIL_PAYUP/Better safe than sorry. You gave them some goods, and they went away.\nAt least you are still alive.");break;
			}
			return ret;
		}
		
		public string SuccessText(Outcome outcome){
			string ret=L("/ENEMY_SUCCESS/Success!");
			switch(outcome.situation){
				case SituationType.Fight: ret=L("/SUCCESS_FIGHT/You fought gloriously and defeated the enemy!");break;
				case SituationType.Flee: ret=L("/SUCCESS_FLEE/You were quick and clever, or maybe just lucky.\nAnyway, you got away this time.");break;
				case SituationType.Sacrifice: ret=L("/SUCCESS_SACRIFICE/You fed the monster some of your crew, is the life of your crew less valuable than your valuables?\nDon't say we didn't warn you from an upcoming insurrection."); break;
				case SituationType.PayUp: ret=L("/SUCCESS_PAYUP/Better safe than sorry. You gave them some goods, and they went away.\nAt least you are still alive.");break;
			}
			
			if(outcome.inventory>0){
				ret+=L("/INV_ADD/Captured enemy ship added")+" <green>"+outcome.inventory+"</green> "+L("/INV_ADD_01/spaces to yours!\n");
			}
			return ret;
		}
		
		public string OutcomeText(Outcome outcome){
			if(outcome.won){
				return SuccessText(outcome);
			}
			
			return FailureText(outcome);
		}
		
		/// <summary>
		/// On a win this lists goods gained, cash and fuel packs. On a loss it lists goods lost,
		/// cash lost and damage. The cash line starts with "and" when goods were already listed.
		/// </summary>
		public string OutcomeLootLose(Outcome outcome){
			string ret=string.Empty;
			string commodityText=GameStateCS.commodityText(outcome.cVec);
			
			if(outcome.won){
				
				ret+=commodityText;
				
				string cashText=string.Empty;
				if(outcome.cash>0) cashText="<green> +"+L("/CASH_SIGN/‡")+outcome.cash+"</green> "+L("/CASH_NAME/Star Bucks")+"\n";
				ret+=cashText;
				if(outcome.fuelPacks>0) ret+="<green>+"+outcome.fuelPacks+"</green> "+L("/FUEL_PACKS/fuel packs")+"\n";
			}
			else{
				ret+=commodityText;
				if(outcome.cash<0){
					// The cash is shown as a positive number after a minus sign, so -500 reads as
					// -‡500.
					ret+=(commodityText!=string.Empty?L("/ENEYY_AND/and "):L("/ENEMY_LOST/Lost "))+"<red> -"+L("/CASH_SIGN/‡")+Mathf.Abs(outcome.cash)+"</red>\n"; //local currency sign is as "-‡"
				}
				if(outcome.damage!=0){
					ret+=L("/ENEMY_DAMAGE/Damage:")+" <red> "+outcome.damage+"%</red>"; 
				}
			}
			return ret;
		}
		
		/// <summary>
		/// Handles the first numToGet commodities, each with a 75% chance of a non-zero change. The
		/// change is the truncated float Range(Limit1, Limit2*commArr[i]); negative limits remove
		/// goods. The change is applied to inventoryCommodities at once and recorded in cVec for
		/// display.
		/// </summary>
		public void RandomizeCommodityVec(CommodityVec[] cVec, float Limit1, float Limit2, int[] commArr, int numToGet){
			for(int i=0; i<NumCommodities;i++){
				if(i>=numToGet) break;
				CommodityVec cv=new CommodityVec();		
				cv.commodity=i;
				Debug.Log("l1 "+Limit1+" l2 "+Limit2+" arr[i] "+commArr[i]);
				// For a fight won against pirates (Limit2 = 2/4) and commodity 0 with typical 15,
				// this is Range(1, 7.5).
				if(UnityEngine.Random.Range(0,100)<75 )  cv.amount=(int)UnityEngine.Random.Range(Limit1,Limit2*commArr[i]);
				else cv.amount=0;
				Debug.Log("cv1 = "+cv.amount);
				
				// Only gains are capped to free cargo space; losses pass through.
				if(cv.amount>0){
					int avalibleSpace=playerShip.totalSize-getTotalInv();
					cv.amount= Mathf.Min(avalibleSpace,cv.amount);
				}
				
				// A loss larger than the stock leaves the inventory at zero, while cv.amount keeps
				// the full rolled value.
				inventoryCommodities[i]+=cv.amount;
				if(inventoryCommodities[i]<0) inventoryCommodities[i]=0;
				Debug.Log("cv = "+cv.amount);
				cVec[i]=cv;
				
			}
		}
		/// <summary>
		/// Applies a lost encounter: hull damage, plus cash for pirates and rivals, plus goods. The
		/// values go into res and into game state at the same time.
		/// </summary>
		public void outComeLost(Outcome res){
			float cashMultiplierForBad=0.5f;
			int effectiveArmor=playerShip.shipArmor+playerShip.affectedShipValues.affectedShipArmor;
			// Enemy strength plus 4 minus effective armor, clamped to 0..7. Enemy 14 against armor
			// 10 gives 8, which is clamped to 7. Enemy 8 against armor 10 gives 2.
			int strDiff=Mathf.Max(enemyStrength+4-effectiveArmor,0);
			strDiff=Mathf.Min(strDiff,7);
			Debug.Log("effectiveArmor "+effectiveArmor +" strDiff "+strDiff); 
			if(enemyType == EnemyType.Pirates || enemyType==EnemyType.Competitor) {
				// An int range divided by armor/10. With strDiff 2 and armor 10 the damage is 20
				// to 29; armor 20 halves it.
				res.damage=(int)(UnityEngine.Random.Range(10+5*strDiff,20+7*strDiff)/(effectiveArmor/10.0f));
				// Takes 50–80% of cash plus bank, but never more than the cash on hand. With 2000
				// in total and 500 on hand, the loss is capped at -500.
				res.cash=(int)UnityEngine.Random.Range(TotalCash.totalcash*-0.5f,TotalCash.totalcash*-0.8f);
				res.cash=Mathf.Max(res.cash,-playerShip.cash);
				cashMultiplierForBad=1f;
			}
			else{
				res.damage=(int)(UnityEngine.Random.Range(15+3*strDiff,30+10*strDiff)/(effectiveArmor/10.0f));
			}
			playerShip.shipHealth-=res.damage;
			Cash.Add(res.cash);
			// When cash was lost, only the first two commodities can be lost. When no cash was
			// lost (monsters), all three can be.
			RandomizeCommodityVec(res.cVec,-1f,-1f*cashMultiplierForBad,inventoryCommodities, res.cash==0?3:2);	
			
			achivements.updateAchivementCriteria(Achivements.AchivementType.notloseanybattle,1);
						
		}
		/// <summary>
		/// Turns a choice and its success into an Outcome and applies the effects to game state:
		/// cash, goods, damage, game length and achievements.
		/// </summary>
		public Outcome GetOucome(SituationType situationType, bool won){
			float cashMultiplier=0.5f;
			// Difficulty reads escorts, so it must run before escorts are reset. After this line
			// hired escorts are used up for this encounter.
			string difficulty=this.Difficulty();
			escorts=0;
			Outcome ret=new Outcome();
			ret.situation=situationType;
			ret.won=won;
			switch(situationType){
				case SituationType.Fight:
					if(won){
						// Range(0,10) < 5 is a 50% chance. A fuel pack adds one day to GameLength
						// and is reported as 720 time units in getAffectedValues.
						if(UnityEngine.Random.Range(0,10)<5){
							//fuelpacs
							ret.fuelPacks=1;
						}
						GameLength+=ret.fuelPacks;
						if(ret.fuelPacks>0){
							achivements.updateAchivementCriteria(Achivements.AchivementType.fuelpacks,ret.fuelPacks);
						}
						if(enemyType==EnemyType.Pirates){
							// Pirates pay 10–20% of net worth, and rivals 20–40%. Both set
							// cashMultiplier to 2, so goods won scale with half the typical cargo.
							ret.cash=(int)UnityEngine.Random.Range(NetWorth()*0.1f,NetWorth()*0.2f);
							cashMultiplier=2f;
							if(UnityEngine.Random.Range(0,100)<5){
								ret.inventory=10;
								playerShip.shipSize+=ret.inventory;
							}	
							achivements.unlockAchivement(Achivements.AchivementType.pirates);
							achivements.updateAchivementCriteria(Achivements.AchivementType.pirates5,1);
							achivements.updateAchivementCriteria(Achivements.AchivementType.pirates10,1);
						}

						else if(enemyType==EnemyType.Competitor){
							ret.cash=(int)UnityEngine.Random.Range(NetWorth()*0.2f,NetWorth()*0.4f);
							cashMultiplier=2f;
							if(UnityEngine.Random.Range(0,100)<5){
								ret.inventory=20;
								playerShip.shipSize+=ret.inventory;
							}	
						}
						else{
							achivements.unlockAchivement(enemyType==EnemyType.Monster1?Achivements.AchivementType.monster1:Achivements.AchivementType.monster2);
							achivements.updateAchivementCriteria(Achivements.AchivementType.monsters5,1);
							achivements.updateAchivementCriteria(Achivements.AchivementType.monsters10,1);
							if(UnityEngine.Random.Range(0,100)<5){
								ret.cash+=(int)UnityEngine.Random.Range(NetWorth()*0.5f,NetWorth()*0.75f);
								playerShip.shipSize+=ret.inventory;
							}	
						}
						// Compares against the same localized string that Difficulty returns, so
						// both must keep the same key and text.
						if(difficulty == L("/ENEMY_STR_IMPOSSIBLE/<red>Impossible</red>"))						
							achivements.unlockAchivement(Achivements.AchivementType.winImpossibleFight);
						// The bounds check keeps an enemy type beyond the length of
						// achivements.enemyTypes from indexing past the array.
						if((int)enemyType<achivements.enemyTypes.Length)
							achivements.enemyTypes[(int)enemyType]=true;
						achivements.checkAchivementCriteria(Achivements.AchivementType.allEnemies);
						Debug.Log("cash "+ret.cash);
						
						Cash.Add(ret.cash);
						// Goods are won here with positive limits. When cash was gained, only the
						// first two commodities are rolled.
						RandomizeCommodityVec(ret.cVec,1f,cashMultiplier/4f,inventoryCommoditiesTypical, ret.cash==0?3:2);	
					}
					else{
						//lose
						outComeLost(ret);
					}
				break;
				case SituationType.Flee:
					if(!won){
						//you tried to run away, but you lost
						outComeLost(ret);
					}
					else{
						achivements.updateAchivementCriteria(Achivements.AchivementType.flee5times,1);
					}
				break;
				case SituationType.Sacrifice:
					achivements.updateAchivementCriteria(Achivements.AchivementType.sacrifice5times,1);
					if(!won){
						//you sacrificed and still lost
						outComeLost(ret);
					}
					sacrificesLastTurn=true;
				break;
				case SituationType.PayUp:
					achivements.updateAchivementCriteria(Achivements.AchivementType.sacrifice5times,1);
					// Costs 20–40% of cash plus bank, capped at the cash on hand. Goods loss uses
					// a multiplier of 2, so a roll can exceed the stock; RandomizeCommodityVec
					// then clamps the inventory at zero.
					ret.cash=(int)UnityEngine.Random.Range(TotalCash.totalcash*-0.2f,TotalCash.totalcash*-0.4f);
					ret.cash=Mathf.Max(ret.cash,-playerShip.cash);
					cashMultiplier=2f;
					Cash.Add(ret.cash);
					RandomizeCommodityVec(ret.cVec,-1f,-1f*cashMultiplier,inventoryCommodities, ret.cash==0?3:2);	
				break;
			}
			return ret;
		}
			
	}
	
	/// <summary>
	/// Chooses and builds trip events. lastEvent is kept in a static field so the same event does
	/// not come twice in a row.
	/// </summary>
	public class GameEventFactory{
		static GameEventType lastEvent;
		/// <summary>
		/// Maps a roll in 0..chancesSum()-1 onto cumulative weights that follow GameEventType
		/// order. With the current weights (total 90), rolls 0–24 give noEvent, 60–84 give enemy
		/// and 85–89 give planetoid.
		/// </summary>
		public static GameEventType GetRandEventType(){
			int randomChance=UnityEngine.Random.Range(0,chancesSum());
			int sum=0;
			for(int i=0;i<(int)GameEventType.last;i++){
				sum+=eventChances[i];
				if(randomChance<sum){
					return (GameEventType) i;
				}
			}
			return GameEventType.noEvent;
		}
		
		public static GameEvent CreateEvent(GameEventType inType){
			Debug.Log("Event = "+inType);
			switch(inType){
			case GameEventType.enemy:
				return new GameEventEnemy(inType);
			case GameEventType.debris:
				return new GameEventDebris(inType);
			case GameEventType.differentPort:
				return new GameEventDifferentPort(inType);
			case GameEventType.wreckage:
				return new GameEventWreckage(inType);	
			case GameEventType.planetoid:
				return new GameEventPlanetoid(inType);	
			case GameEventType.asteroids:
				return new GameEventAsteroids(inType);
			case GameEventType.turbulance:
				return new GameEventTurbulance(inType);
			case GameEventType.takeOffProblems:
				return new GameEventTakeOffProblems(inType);
			case GameEventType.noTravelTime:
				return new GameEventNoTravelTime(inType);
			case GameEventType.noEvent:
			default:
				return new GameEventNoEvent(inType);
				
				
			}
		}
		/// <summary>
		/// Rerolls while the result equals the previous event. noEvent and enemy are exempt and may
		/// repeat.
		/// </summary>
		public static GameEvent CreateRandomEvent(){
			GameEventType event1=GetRandEventType();
			for(;event1==lastEvent;event1=GetRandEventType()){
				if(event1==GameEventType.noEvent || event1==GameEventType.enemy) break;
			}
			lastEvent=event1;
			return CreateEvent(event1);
		}
	}

	[Serializable]
	public class GameEventTakeOffProblems:GameEvent{
		int fuelLost;
		int damage;
		public GameEventTakeOffProblems(GameEventType inet):base(inet){
		}
		public override string eventText{
			get{
			string ret=L("/EVENT_TEXT_TAKEOFF/Takeoff problems.\nYou couldn't take off properly.");
			return ret;
			}
		}
		public override string LootLossText{
				get{
				string ret=L("/LOST/Lost ");
				// Shows lost time as a share of a day. 72 units out of 720 is 10%.
				ret+="<red> "+(fuelLost*100/(DayLength*60))+"%</red> "+L("/FUEL/fuel")+",\n";
				ret+=L("/TAKEOFF_SHIP_SUSTAINED/ship sustained")+"\n<red>"+damage+"%</red> "+L("/DAMAGE_TAKEOFF/damage");
				return ret;		
				}
		}
		
		override public string eventName{
			get{return GameStateCS.L("/EVENT_NAME_LAUNCH_FAILRE/Launch Failure!");}
		}
		public override GameEventType eventType{
			get{return _et;}
		}
		/// <summary>
		/// Time is charged at once, so travelTime is 0. fuelLost is 60 to 89 units, capped so that
		/// at least 5 units of the day remain.
		/// </summary>
		public override void applyEvent(int inLoc){
			destination=currentLocation;
			fuelLost=60+UnityEngine.Random.Range(0,30);
			fuelLost=Mathf.Min(fuelLost,timeLeftUntilEndOfDay()-5);
			GameTime+=fuelLost;
			travelTime=0;
			damage=(int)UnityEngine.Random.Range(0,playerShip.shipHealth*0.5f);
			playerShip.shipHealth-=damage;						
		}
		public override AffectedValues getAffectedValues(){
			AffectedValues ret=new AffectedValues();
			ret.shipDamage=damage;
			ret.timeChange=fuelLost;
			return ret;
		}
		public override bool TravelSuccess(){
			return false;
		}
	}
	/// <summary>
	/// An effect of a store item: which ship value it changes, and by how much.
	/// </summary>
	[Serializable]
	public struct AffectedShipValue{
		public AffectedShipValueType vType;
		public int amount;
	}
	public enum AffectedShipValueType{
		shipSize,
		shipStrength,
		shipSpeed,
		shipArmor,
		gameTime,
		
	}
	
	[Serializable]
	public class PlayerShip{
		
		[Serializable]
		public class AffectedShipValues{
			public int affectedShipSize;
			
			public int affectedShipHealth;
			public int affectedShipStrength;
			public int affectedShipSpeed;
			public int affectedShipArmor;
			public int affectedGameTime;
			
			public AffectedShipValues(){
				initVals();
			}
			
			public void initVals(){
				affectedShipSize=0;

				affectedShipHealth=0;
				affectedShipStrength=0;
				affectedShipSpeed=0;
				affectedShipArmor=0;
				affectedGameTime=0;
			}
			
			/// <summary>
			/// Rebuilds all totals from itemsInventory and storeTable. Removing the old game-time
			/// bonus from GameLength before recounting keeps repeated calls from adding it twice.
			/// Example: GameLength 8 and one fuel pack: the first call gives 8-0+1=9, and a later
			/// call gives 9-1+1=9.
			/// </summary>
			public void UpdateAffectedShipValues(){
				
				
				if(playerShip==null || playerShip.itemsInventory==null) return;
				Debug.Log("init vals ");
				GameLength-=affectedGameTime;
				initVals();
				
				int[] myArray=playerShip.itemsInventory.myArray;
				for(int idxinMyArray=0;idxinMyArray<myArray.Length;idxinMyArray++){
					int i=myArray[idxinMyArray];
					// Hashtable returns null for a missing key, so unknown indices are skipped
					// instead of failing the cast.
					StoreItem st=(StoreItem)storeTable[i];
					if(st==null){
						continue;
					}
					Debug.Log("item = "+st+"name =  "+st.name+"idx = "+st.storeIDX);
					
					foreach(AffectedShipValue value in st.avalues){
						Debug.Log("item type "+value.vType+" amount= "+value.amount);
						switch(value.vType){
							case AffectedShipValueType.shipArmor:
								affectedShipArmor+=value.amount;
							break;
							case AffectedShipValueType.shipSize:
								affectedShipSize+=value.amount;
							break;
							case AffectedShipValueType.shipSpeed:
								affectedShipSpeed+=value.amount;
							break;
							case AffectedShipValueType.shipStrength:
								affectedShipStrength+=value.amount;
							break;
							case AffectedShipValueType.gameTime:
								affectedGameTime+=value.amount;
							break;
							}
						}
					}
				GameLength+=affectedGameTime;
				}
			}
		
		public string shipName;
		public PlayerShipType shipType;
		public string shipDescription;
		public int shipSize;
		public int cash;
		public int cashInBank;
		public int debt;
		public int shipHealth;
		public int shipStrength;
		public int shipSpeed;
		public int shipArmor;
		/// <summary>
		/// Cargo capacity: the hull size plus item bonuses. Buying, found goods and fight rewards
		/// are all limited by it.
		/// </summary>
		public int totalSize{
			get{return shipSize+affectedShipValues.affectedShipSize;}
		}
		public MyArrayListStoreItem itemsInventory;
		public AffectedShipValues affectedShipValues;
		public int costCredits;
		
		/// <summary>
		/// XmlSerializer needs a public parameterless constructor. Loading builds a ship1 first and
		/// then overwrites its fields from the XML.
		/// </summary>
		public PlayerShip():this(PlayerShipType.ship1){
		}
		
		/// <summary>
		/// Sets the base stats for the chosen hull, then starts with no items and zero bonuses. An
		/// unknown type leaves the stats at default values.
		/// </summary>
		public PlayerShip(PlayerShipType inType){
			switch(inType){
			case PlayerShipType.ship1:
				initShip1();break;
			case PlayerShipType.ship2:
				initShip2();break;
			case PlayerShipType.ship3:
				initShip3();break;
			case PlayerShipType.ship4:
				initShip4();break;
			case PlayerShipType.ship5:
				initShip5();break;
			case PlayerShipType.ship6:
				initShip6();break;
			}	
			itemsInventory=new MyArrayListStoreItem();
			affectedShipValues=new AffectedShipValues();
		}
		
		
		/// <summary>
		/// Every hull starts with 1000 cash, no bank balance, no debt and full health. costCredits
		/// is the credit price of the hull.
		/// </summary>
		private void initShip1(){
			shipName=L("/SHIP_NAME_00/Sparrow");
			shipDescription=L("/SHIP_DESC_00/An all round avarage ship.");
			shipType=PlayerShipType.ship1;
			shipSize=50;
			
			cash=1000;
			cashInBank=0;
			debt=0;
			
			shipStrength=10;
			shipSpeed=10;
			shipArmor=10;
			shipHealth=100;

			costCredits=0;
			
					
		}
		
		private void initShip2(){
			shipName=L("/SHIP_NAME_01/Moth");
			shipDescription=L("/SHIP_DESC_01/A small, but fast ship.");
			shipType=PlayerShipType.ship2;
			shipSize=40;
			
			cash=1000;
			cashInBank=0;
			debt=0;
			
			shipStrength=8;
			shipSpeed=14;
			shipArmor=11;
			shipHealth=100;

			costCredits=10;	
		}
		
		private void initShip3(){
			shipName=L("/SHIP_NAME_02/Komodo");
			shipDescription=L("/SHIP_DESC_02/A large, heavy and well fortified vessel.");
			shipType=PlayerShipType.ship3;
			shipSize=60;
			
			cash=1000;
			cashInBank=0;
			debt=0;
			
			shipStrength=13;
			shipSpeed=7;
			shipArmor=10;
			shipHealth=100;

			costCredits=15;	
					
		}
		
		private void initShip4(){
			shipName=L("/SHIP_NAME_03/Sparrow MK II");
			shipDescription=L("/SHIP_DESC_03/A large and heavily fortified freighter that can both defend itself and carry lots of cargo.");
			shipType=PlayerShipType.ship4;
			shipSize=100;
			
			cash=1000;
			cashInBank=0;
			debt=0;
			
			shipStrength=12;
			shipSpeed=10;
			shipArmor=20;
			shipHealth=100;

			costCredits=40;	
					
		}
		
		private void initShip5(){
			shipName=L("/SHIP_NAME_04/Warthog");
			shipDescription=L("/SHIP_DESC_04/A Strong and powerful vessel, but very slow.");
			shipType=PlayerShipType.ship5;
			shipSize=75;
			
			cash=1000;
			cashInBank=0;
			debt=0;
			
			shipStrength=17;
			shipSpeed=5;
			shipArmor=10;
			shipHealth=100;

			costCredits=80;	
					
		}
		
		private void initShip6(){
			shipName=L("/SHIP_NAME_05/Mosquito");
			shipDescription=L("/SHIP_DESC_05/A very small, and very fast ship, that can out run enemies quickly.");
			shipType=PlayerShipType.ship6;
			shipSize=30;
			
			cash=1000;
			cashInBank=0;
			debt=0;
			
			shipStrength=5;
			shipSpeed=20;
			shipArmor=7;
			shipHealth=100;
						
			costCredits=95;	
					
		}
		
		/// <summary>
		/// The share of the hold that is full, from 0 to 1 when the cargo fits the hold.
		/// </summary>
		public float GetSpeedMultipler(){
			return (float)getTotalInv()/(float)totalSize;
		}
		
		/// <summary>
		/// A full hold with base speed 10 gives (int)(1*0.6*10)=6; half full gives 3. Travel time
		/// and fleeing subtract this value.
		/// </summary>
		public int GetSpeedAddition(){
			return (int)(GetSpeedMultipler()*0.6f*shipSpeed);
		}
		/// <summary>
		/// Adding an item recomputes all bonuses at once, so storeTable must already hold the index
		/// being added.
		/// </summary>
		public void AddItem(int idx){
			itemsInventory.Add(idx);
			affectedShipValues.UpdateAffectedShipValues();			
		}
		
		
		
		
	}
	
	/// <summary>
	/// The current trip event; travelTo() reads its destination and travelTime after startTravel
	/// has applied it.
	/// </summary>
	public static GameEvent travelEvent;
	public static GameNews todaysNews;
	public static PlayerShip playerShip;
    public static PlayerShip[] availablePlayerShips;
	
	/// <summary>
	/// Weights indexed by GameEventType value, from noEvent to planetoid. The array must keep one
	/// entry per event type, in enum order.
	/// </summary>
	public static int[] eventChances={25,5,5,5,5,5,5,5,25,5};
	/// <summary>
	/// Maps a store index to a StoreItem. populateStore fills it, and the ship upgrade news adds
	/// index 999.
	/// </summary>
	public static Hashtable storeTable;
	public static int storeCargoStartIdx=0;
	public static int storeStrStartIdx=0;
	public static int storeSpeedStartIdx=0;
	public static int storeArmorStartIdx=0;
	public static int storeCargoNum=0;
	public static int storeStrNum=0;
	public static int storeSpeedNum=0;
	public static int storeArmorNum=0;
		
	/// <summary>
	/// Any other value leaves GameLength unchanged.
	/// </summary>
	public static void setGameLength(GameLengthType inType){
		switch(inType){
			case GameLengthType.tutorial: GameLength=1; break;
			case GameLengthType.quickGame: GameLength=4;break;
			case GameLengthType.longGame: GameLength=10;break;
		}
	}
	
	/// <summary>
	/// Index NumLocations means home, which has its own name and is not in locationNames.
	/// </summary>
	public static string GetLocationName(){
		if(currentLocation==NumLocations) return GameStateCS.homeName;
		return locationNames[currentLocation];
	}
	
	public static int chancesSum(){
		int ret=0;
		for(int i=0;i<eventChances.Length;i++){
			ret+=eventChances[i];
		}
		return ret;
	}
	
	/// <summary>
	/// Builds one line per non-zero entry. A gain of 5 shows as a green "+5" and a loss of 3 as a
	/// red "-3", each followed by the commodity name.
	/// </summary>
	public static string commodityText(CommodityVec[] cVec){
		string ret=string.Empty;
		foreach(CommodityVec c in cVec){
			if(c.amount!=0){
				string colorStr=(c.amount>=0?"green":"red");
				ret+="<"+colorStr+">";
				ret+=c.amount>=0?"+":"-";
				ret+=Mathf.Abs(c.amount)+string.Empty;
				ret+="</"+colorStr+">";
				
				ret+=" "+commoditiesNames[c.commodity];
				ret+="\n";
			}
		}
		return ret;
	}

	
	/// <summary>
	/// Builds one ship of each hull type, six in all, for the selection screen.
	/// </summary>
	public static void initizalisePlayerShipsArray(){
		availablePlayerShips=new PlayerShip[(int)PlayerShipType.last];
		for(int i=0; i< availablePlayerShips.Length; i++){
			availablePlayerShips[i]=new PlayerShip((PlayerShipType)i);
		}
	}
	
	public static int getTotalInv(){
		int ret=0;
		for(int i=0;i<NumCommodities;i++){
			ret+=inventoryCommodities[i];
		}
		return ret;	
	}
	
	
	/// <summary>
	/// Price and stock are read at the current location. The quantity is first cut to free cargo
	/// space, so asking for 30 with 20 free buys 20.
	/// </summary>
	public static void buyCommodity(int inCommodity,int inQuantity){
		int commodityPrice=commoditiesPriceLocatoinMatrix[currentLocation,inCommodity];
		if(inQuantity>(playerShip.totalSize-getTotalInv())){
			Debug.Log("Error tried buying more than can have");
			inQuantity=playerShip.totalSize-getTotalInv();
		}
		int cost=commodityPrice*inQuantity;
		if(playerShip.cash>=cost){
			playerShip.cash-=cost;
		}
		else{
			Debug.Log("Error tried buying without enough cash");
			playerShip.cash=0;
		}
		commoditiesQuantitiesLocatoinMatrix[currentLocation,inCommodity]-=inQuantity;
		inventoryCommodities[inCommodity]+=inQuantity;
		if(inCommodity==2){
			achivements.updateAchivementCriteria(Achivements.AchivementType.buyexpensiveCommodity,inQuantity);
		}
		achivements.setAchivementCriteria(Achivements.AchivementType.spentalot,cost);
		
		// Compares against the plain text of a commodity name, which can only match if the chosen
		// localized name is exactly that text.
		if(GameStateCS.commoditiesNames[inCommodity]=="Easter eggs")		
			achivements.unlockAchivement(Achivements.AchivementType.easterEgg);
	}
		/// <summary>
		/// The quantity is cut to what the player holds, and the sold goods go back into the
		/// location's stock.
		/// </summary>
		public static void sellCommodity(int inCommodity,int inQuantity){
		int commodityPrice=commoditiesPriceLocatoinMatrix[currentLocation,inCommodity];
		if(inventoryCommodities[inCommodity]<inQuantity){
			Debug.Log("Error tried selling with not enough inv");
			inQuantity=inventoryCommodities[inCommodity];
		}
		int cost=commodityPrice*inQuantity;
		playerShip.cash+=cost;
		commoditiesQuantitiesLocatoinMatrix[currentLocation,inCommodity]+=inQuantity;
		inventoryCommodities[inCommodity]-=inQuantity;
		achivements.setAchivementCriteria(Achivements.AchivementType.getalot,cost);
	}
	
	/// <summary>
	/// Requires time to remain after the trip: 100 units left with a 100-unit trip returns false.
	/// </summary>
	public static bool canAddTime(int timeToAdd){
		if(timeLeftUntilEndOfDay()<=timeToAdd) return false;
		
		return true;
	}
	
	/// <summary>
	/// True during the first 10 units of a day. NewDay sets GameTime to one unit past midnight, so
	/// it is true right after a new day.
	/// </summary>
	public static bool isStartOfDay(){
		return ((GameTime % (DayLength * 60)) <10);
	}
	
	/// <summary>
	/// At GameTime 700 this returns 20. At an exact day boundary it returns a full 720.
	/// </summary>
	public static int timeLeftUntilEndOfDay(){
		return ( (DayLength *60)-(GameTime%(DayLength *60)));
		
	}
	
	public static float timeLeftTillDayInRatio(){
		return timeLeftUntilEndOfDay()/((float)(DayLength *60));
		
	}
	/// <summary>
	/// The share of the day left after a default trip to location i; this can go below zero when
	/// the trip does not fit.
	/// </summary>
	public static float timeLeftAfterTravel(int i){
		return (timeLeftUntilEndOfDay()- defaultTravelTime(i))/((float)(DayLength *60));
	}
	
	/// <summary>
	/// Needs at least 60 units left, and at least one non-home location other than the current one
	/// that is reachable before the day ends.
	/// </summary>
	public static bool stilTime(){
		if(timeLeftUntilEndOfDay()<60) return false;
		for(int i=0; i< NumLocations; i++){
			if (i == currentLocation) continue;
			if(timeLeftUntilEndOfDay()>defaultTravelTime(i))
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Escorts add to strength in fights and to speed in Sacrifice. GetOucome and NewDay reset
	/// them, so they last for one encounter or one day.
	/// </summary>
	public static int escorts = 0;
	public static int escortPrice = 0;
	
	/// <summary>
	/// Charges escortPrice for each escort.
	/// </summary>
	public static	void HireEscorts(int inEscorts)
	{
		escorts += inEscorts;
		playerShip.cash -= escortPrice * inEscorts;
		
	}
	
	/// <summary>
	/// Trips home always use noEvent. Other trips draw a random event, which is applied before
	/// returning, so the event's results are in place before travelTo runs.
	/// </summary>
	public static bool startTravel(int inLoc){
		if(inLoc==NumLocations){
			//no wormholes while going home
			travelEvent= GameEventFactory.CreateEvent(GameEventType.noEvent);
		}
		else	travelEvent=GameEventFactory.CreateRandomEvent();
		travelEvent.applyEvent(inLoc);
		return travelEvent.TravelSuccess();
	}
	
	/// <summary>
	/// Base speed 10 with no items or cargo gives 20/20 = 1. Home to location 0 then takes 2*60 =
	/// 120 units. With a full hold the divisor becomes 14 and the trip takes 171 units.
	/// </summary>
	public static int defaultTravelTime(int destination){
		return (int)(20.0f/(10+(playerShip.shipSpeed+playerShip.affectedShipValues.affectedShipSpeed-playerShip.GetSpeedAddition()))*(travelTimeMatrix[currentLocation,destination]*60));
	}
	
	
	/// <summary>
	/// Uses the destination and time already set by the applied travelEvent.
	/// </summary>
	public static bool travelTo() {
		return travelTo(travelEvent.destination);
	}
	
	 public static bool travelTo(int inLoc) {
		return travelTo(inLoc,travelEvent.travelTime);
	}
	/// <summary>
	/// Moves the ship and charges time only if the trip fits in the day.
	/// </summary>
	public static bool travelTo(int inLoc,int travelTime) {
		Debug.Log("travelTo("+inLoc+") travelTime "+travelTime+" canAddTime(travelTime) "+ canAddTime(travelTime)+"Game Time = "+GameTime+" timeLeftUntilEndOfDay() "+timeLeftUntilEndOfDay());
		if(!canAddTime(travelTime )) {
			// A trip home that does not fit still succeeds: the clock is set 2 units before day
			// end. With 100 units left, GameTime grows by 98.
			if(inLoc==NumLocations){
				//for homepage only
				int ret=timeLeftUntilEndOfDay()-2;
				Debug.Log("Game Time = "+GameTime+" addition "+ret);
				GameTime+=ret;
				currentLocation=inLoc;
				return true;
			}
			return false;
		}
		currentLocation=inLoc;
		if(travelTime>=timeLeftUntilEndOfDay()){
			travelTime=timeLeftUntilEndOfDay()-2;	
		}
		GameTime+=travelTime;
		// The achievement is chosen as an offset from turbulance by the event type.
		achivements.unlockAchivement((Achivements.AchivementType)((int)Achivements.AchivementType.turbulance+(int)travelEvent.eventType));
		return true;
			
	}
	
	/// <summary>
	/// Stock 500 of commodity 0 gives 500*50/500 = 50 as the scarcity part, so 85 before noise.
	/// Stock 100 gives 250, which is capped at 100, so 135. Stock 0 is treated as 1 to avoid
	/// dividing by zero.
	/// </summary>
	public static void calculatePriceLocation(int location, int commodity){
		int margin=commoditiesPriceMargin[commodity];
		int avgQuantity=commoditiesAvgQuantity[commodity];
		int quant=Mathf.Max(1,commoditiesQuantitiesLocatoinMatrix[location,commodity]);
		int price=avgQuantity*margin/quant;
		price=Mathf.Min(price, margin*2);
		int calcPrice= price+ commoditiesPriceMin[commodity];
		// The random factor runs from 0.95 to debtStandingInterest (1.05), so 85 becomes 80 to 89.
		commoditiesPriceLocatoinMatrix[location, commodity]=(int)(calcPrice*UnityEngine.Random.Range(0.95f,GameStateCS.debtStandingInterest));
	}
	
	
	public static void calculatePrices(){

		for(int i=0;i<GameStateCS.NumLocations;i++){
			for(int j=0;j<GameStateCS.NumCommodities;j++){
				calculatePriceLocation(i,j);
			}
		}
	}
	
	/// <summary>
	/// Each stock grows by 0–20% and then by one more, so stock never stays at zero. 500 becomes
	/// 501 to 601.
	/// </summary>
	public static void addComodities(){
		for(int i=0;i<GameStateCS.NumLocations;i++){
			for(int j=0;j<GameStateCS.NumCommodities;j++){
				commoditiesQuantitiesLocatoinMatrix[i,j]=(int)(commoditiesQuantitiesLocatoinMatrix[i,j] * UnityEngine.Random.Range(1f,1.2f))+1;
			}
		}
	}
	
	/// <summary>
	/// Integer average over the three locations, so prices of 80, 85 and 90 give 85. This is the
	/// value net worth uses for cargo.
	/// </summary>
	public static int avgPrice(int commodity){
		int sum=0;
		for(int i=0;i<GameStateCS.NumLocations;i++){
			sum+=commoditiesPriceLocatoinMatrix[i,commodity];
		}
		return sum/NumLocations;
	}
	
	public static int minPrice(int commodity){
		int min=commoditiesPriceLocatoinMatrix[0,commodity];
		for(int i=1;i<GameStateCS.NumLocations;i++){
			min=Mathf.Min(min,commoditiesPriceLocatoinMatrix[i,commodity]);
		}
		return min;
	}
	
	
	/// <summary>
	/// Price per health point: net worth/300, with a floor of 15. Net worth 3000 gives 15, and 9000
	/// gives 30.
	/// </summary>
	public static int repairUnitPrice(){
		return Mathf.Max(15,NetWorth()/300);
	}
	
	public static int repairPrice() {
		return repairPrice(100-playerShip.shipHealth);
	}
		public static int repairPrice(int repairAmount){

		return repairAmount*repairUnitPrice();
	}

	public static void repairShip() {
		int repairAmount=100-playerShip.shipHealth;
		repairShip(repairAmount);
	}
	public static int maxRepairAmount(){
		int maxRepairAmount=100-playerShip.shipHealth;
		int affordableAmount=(playerShip.cash)/repairUnitPrice();
		return (affordableAmount>=maxRepairAmount  ? maxRepairAmount : affordableAmount );
	}
	
	/// <summary>
	/// When the repair is not affordable, the amount is cut to what the cash pays for. At 15 a
	/// point, 200 cash repairs 13 points.
	/// </summary>
	public static void repairShip(int repairAmount){
		if(playerShip.cash<repairPrice(repairAmount)){
			repairAmount=(playerShip.cash/repairUnitPrice());
		}
		playerShip.cash-=repairPrice(repairAmount);
		if(playerShip.cash<0) playerShip.cash=0;
		playerShip.shipHealth+=repairAmount;
		
		achivements.updateAchivementCriteria(Achivements.AchivementType.norepair,1);
	}
	
	
	/// <summary>
	/// Banking and loan constants: a debt ceiling, daily and starting interest factors, and the
	/// fraction kept on withdrawal or deposit.
	/// </summary>
	public const int MaxDebt=30000;
	public const float debtStandingInterest=1.05f;
	public const float debtInitialInterest=1.15f;
	public const float bankWithdrawComission=0.995f;
	public const float bankDepositComission=0.98f;
	/// <summary>
	/// The amount is capped at the bank balance, and 99.5% of it arrives as cash: 1000 withdrawn
	/// gives 995.
	/// </summary>
	public static void Withdraw(int amount){
		if(amount>playerShip.cashInBank) amount=playerShip.cashInBank;
		playerShip.cashInBank-=amount;
		playerShip.cash+=(int)(amount*bankWithdrawComission);
	}
	
	/// <summary>
	/// The amount is capped at cash on hand, and 98% of it is credited: 1000 deposited gives 980 in
	/// the bank.
	/// </summary>
	public static void Deposit(int amount){
		if(amount>playerShip.cash) amount=playerShip.cash;
		playerShip.cash-=amount;
		playerShip.cashInBank+=(int)(amount*bankDepositComission);
	}
	
	/// <summary>
	/// The starting factor grows with existing debt: 1.15 with no debt, 1.25 at 20000.
	/// </summary>
	public static float DebtMultiplier(){
		float ret=debtInitialInterest;
		ret+=playerShip.debt/10000.0f*.05f;
		return ret;
	}
	
	/// <summary>
	/// Loans stop once debt is above MaxDebt, and each loan is capped at 10000. With no debt,
	/// borrowing 10000 adds 11500 to debt and 10000 to cash.
	/// </summary>
	public static void Borrow(int amount){
		if(playerShip.debt>MaxDebt) return;
		if(amount>10000) amount=10000;
		playerShip.debt+=(int)(amount*DebtMultiplier());
		playerShip.cash+=amount;
	}
	
	public static void Repay(int amount){
		if(amount>playerShip.cash) amount=playerShip.cash;
		if(amount>playerShip.debt) amount=playerShip.debt;
		playerShip.cash-=amount;
		playerShip.debt-=amount;
	}
	/// <summary>
	/// Called once a day from NewDay; a debt of 11500 becomes 12075.
	/// </summary>
	public static void debtInterest(){
		playerShip.debt=(int)(playerShip.debt*debtStandingInterest);
	}
	
	public static void applyNews(){
		todaysNews.applyNews();
	}
	
	
	
	/// <summary>
	/// Builds the store in fixed index order: cargo items 0–4, speed 5–9, armor 10–13, strength
	/// 14–17, then the fuel pack at 18. The start-index and count fields record each group for
	/// display.
	/// </summary>
	public static void populateStore(){
		storeTable=new Hashtable();
		int idx=0;
		
		StoreItem item=new StoreItem();
		storeCargoStartIdx=idx;

		item.name=L("/ITEM_NAME_00/Cardboard boxes");
		item.costCredits=1;
		item.description=L("/ITEM_DESC_0000/Oraganizing stuff in these wonderful boxes will give you an additional +1 storage space");
		// avalues is an array of structs, so assigning through the index changes the stored
		// element in place.
		item.avalues[0].vType=AffectedShipValueType.shipSize;
		item.avalues[0].amount=1;
		item.storeIDX=idx;
		storeTable.Add(idx++,item);
		storeCargoNum++;
		
		item=new StoreItem();
		item.name=L("/ITEM_NAME_01/Storage Faciliating Program");
		item.costCredits=10;
		item.description=L("/ITEM_DESC_0001/+5 storage spaces");
		item.avalues[0].vType=AffectedShipValueType.shipSize;
		item.avalues[0].amount=5;
		item.storeIDX=idx;
		storeTable.Add(idx++,item);
		storeCargoNum++;
		
		item=new StoreItem();
		item.name=L("/ITEM_NAME_02/Anti-Matter Compressing Containers");
		item.costCredits=15;
		item.description=L("/ITEM_DESC_0002/+10 storage spaces");
		item.avalues[0].vType=AffectedShipValueType.shipSize;
		item.avalues[0].amount=10;
		item.storeIDX=idx;
		storeTable.Add(idx++,item);
		storeCargoNum++;
		
		item=new StoreItem();
		item.name=L("/ITEM_NAME_03/Zip Compressor Installment");
		item.costCredits=20;
		item.description=L("/ITEM_DESC_0003/+25 storage spaces");
		item.avalues[0].vType=AffectedShipValueType.shipSize;
		item.avalues[0].amount=25;
		item.storeIDX=idx;
		storeTable.Add(idx++,item);
		storeCargoNum++;
		
		item=new StoreItem();
		item.name=L("/ITEM_NAME_04/Nano Cargo Crates");
		item.costCredits=30;
		item.description=L("/ITEM_DESC_0004/+40 storage spaces");
		item.avalues[0].vType=AffectedShipValueType.shipSize;
		item.avalues[0].amount=40;
		item.storeIDX=idx;
		storeTable.Add(idx++,item);
	storeCargoNum++;

	
	/////speed col 2
	storeSpeedStartIdx=idx;
		// Speed items start at index 5.
		item=new StoreItem();
		item.name=L("/ITEM_NAME_05/Rocket Fuel Mixture");
		item.costCredits=10;
		item.description=L("/ITEM_DESC_0005/+1 ship speed");
		item.avalues[0].vType=AffectedShipValueType.shipSpeed;
		item.avalues[0].amount=1;
		item.storeIDX=idx;
		storeTable.Add(idx++,item);
		storeSpeedNum++;
		
		item=new StoreItem();
		item.name=L("/ITEM_NAME_06/Jet Engines");
		item.costCredits=15;
		item.description=L("/ITEM_DESC_0006/+2 ship speed");
		item.avalues[0].vType=AffectedShipValueType.shipSpeed;
		item.avalues[0].amount=2;
		item.storeIDX=idx;
		storeTable.Add(idx++,item);
		storeSpeedNum++;
		
		item=new StoreItem();
		item.name=L("/ITEM_NAME_07/Turbo Boosters");
		item.costCredits=20;
		item.description=L("/ITEM_DESC_0007/+3 ship speed");
		item.avalues[0].vType=AffectedShipValueType.shipSpeed;
		item.avalues[0].amount=3;
		item.storeIDX=idx;
		storeTable.Add(idx++,item);
		storeSpeedNum++;
		
		item=new StoreItem();
		item.name=L("/ITEM_NAME_08/Spice Convertor");
		item.costCredits=30;
		item.description=L("/ITEM_DESC_0008/+4 ship speed");
		item.avalues[0].vType=AffectedShipValueType.shipSpeed;
		item.avalues[0].amount=4;
		item.storeIDX=idx;
		storeTable.Add(idx++,item);
		storeSpeedNum++;
		
		item=new StoreItem();
		item.name=L("/ITEM_NAME_09/Hyper Drive");
		item.costCredits=40;
		item.description=L("/ITEM_DESC_0009/+5 ship speed");
		item.avalues[0].vType=AffectedShipValueType.shipSpeed;
		item.avalues[0].amount=5;
		item.storeIDX=idx;
		storeTable.Add(idx++,item);
		
		storeSpeedNum++;
	/////armor col 3
	storeArmorStartIdx=idx;	
		// Armor items start at index 10.
		item=new StoreItem();
		item.name=L("/ITEM_NAME_10/Fortified hull");
		item.costCredits=10;
		item.description=L("/ITEM_DESC_0010/+1 ship armor");
		item.avalues[0].vType=AffectedShipValueType.shipArmor;
		item.avalues[0].amount=1;
		item.storeIDX=idx;
		storeTable.Add(idx++,item);
		storeArmorNum++;
		
		item=new StoreItem();
		item.name=L("/ITEM_NAME_11/Corbomite Armor Coating");
		item.costCredits=15;
		item.description=L("/ITEM_DESC_0011/+2 ship armor");
		item.avalues[0].vType=AffectedShipValueType.shipArmor;
		item.avalues[0].amount=2;
		item.storeIDX=idx;
		storeTable.Add(idx++,item);
		storeArmorNum++;
		
		item=new StoreItem();
		item.name=L("/ITEM_NAME_12/Indestructium Plating");
		item.costCredits=25;
		item.description=L("/ITEM_DESC_0012/+3 ship armor");
		item.avalues[0].vType=AffectedShipValueType.shipArmor;
		item.avalues[0].amount=3;
		item.storeIDX=idx;
		storeTable.Add(idx++,item);
		storeArmorNum++;
		
		item=new StoreItem();
		item.name=L("/ITEM_NAME_13/Organic Metal Hull");
		item.costCredits=40;
		item.description=L("/ITEM_DESC_0013/+4 ship armor");
		item.avalues[0].vType=AffectedShipValueType.shipArmor;
		item.avalues[0].amount=4;
		item.storeIDX=idx;
		storeTable.Add(idx++,item);
		
		storeArmorNum++;
	/////str col1
	storeStrStartIdx=idx;
		// Strength items start at index 14.
		item=new StoreItem();
		item.name=L("/ITEM_NAME_14/Personal Battle Drone");
		item.costCredits=10;
		item.description=L("/ITEM_DESC_0014/+1 fire power");
		item.avalues[0].vType=AffectedShipValueType.shipStrength;
		item.avalues[0].amount=1;
		item.storeIDX=idx;
		storeTable.Add(idx++,item);
		storeStrNum++;
		
		item=new StoreItem();
		item.name=L("/ITEM_NAME_15/Neutron Torpedoes");
		item.costCredits=15;
		item.description=L("/ITEM_DESC_0015/+2 fire power");
		item.avalues[0].vType=AffectedShipValueType.shipStrength;
		item.avalues[0].amount=2;
		item.storeIDX=idx;
		storeTable.Add(idx++,item);
		storeStrNum++;
		
		item=new StoreItem();
		item.name=L("/ITEM_NAME_16/Mulecular Distruptors");
		item.costCredits=20;
		item.description=L("/ITEM_DESC_0016/+3 fire power");
		item.avalues[0].vType=AffectedShipValueType.shipStrength;
		item.avalues[0].amount=3;
		item.storeIDX=idx;
		storeTable.Add(idx++,item);
		storeStrNum++;
		
		item=new StoreItem();
		item.name=L("/ITEM_NAME_17/The Corbomite Maneuver Device");
		item.costCredits=40;
		item.description=L("/ITEM_DESC_0017/+4 fire power");
		item.avalues[0].vType=AffectedShipValueType.shipStrength;
		item.avalues[0].amount=4;
		item.storeIDX=idx;
		storeTable.Add(idx++,item);
			storeStrNum++;
	////row 4
		item=new StoreItem();
		// The fuel pack is counted in storeStrNum, so the strength range covers indices 14 to 18.
		// Its gameTime effect adds one day to GameLength.
		item.name=L("/ITEM_NAME_18/Fuel Pack");
		item.costCredits=10;
		item.description=L("/ITEM_DESC_0018/Get an additional fuel pack");
		item.avalues[0].vType=AffectedShipValueType.gameTime;
		item.avalues[0].amount=1;
		item.storeIDX=idx;
		storeTable.Add(idx++,item);
		storeStrNum++;
		
	}
	
	/// <summary>
	/// Cargo valued at average prices, plus cash, plus bank. Debt is not subtracted here, unlike in
	/// calculateScore.
	/// </summary>
	public static int NetWorth(){
		return calculateCommoditiesValues()+playerShip.cash+playerShip.cashInBank;
	}
	public static int calculateCommoditiesValues(){
			int comVal=0;
			for(int comm=0;comm<NumCommodities;comm++){
				comVal+=inventoryCommodities[comm]*avgPrice(comm);
			}
			return comVal;
	}
	
	/// <summary>
	/// Score counts debt at 120% and subtracts the current repair bill and the 1000 starting cash,
	/// with a floor of 0. Cash 3000 with debt 1000 and a sound hull scores 800.
	/// </summary>
	public static int calculateScore(){
			float ret=(playerShip.cash+playerShip.cashInBank)-playerShip.debt*1.2f+calculateCommoditiesValues()-repairPrice();
			ret-=1000;
			return (int)Mathf.Max(0,ret);
	}
	
	/// <summary>
	/// Jumps to one unit after the next midnight: GameTime 1000 (day 1) becomes 2*720+1 = 1441.
	/// With GameLength 8, lastDay is set from 5040 on.
	/// </summary>
	public static void NewDay(){
		int gameTimeDays=GameTime/(DayLength*60);
		GameTime=(gameTimeDays+1)*(DayLength*60)+1;
		if(GameTime >= (GameLength-1)*DayLength*60){
			GameStateCS.lastDay=true;
		}
		debtInterest();
		addComodities();
		calculatePrices();
		escorts=0;
	}
	
	public static bool IsLastDay(){
		return (GameTime >= (GameLength-1)*DayLength*60);
	}
	
	/// <summary>
	/// From the start of the last day the game ends with empty news and no achievement update.
	/// Otherwise a random news item is built and applied immediately.
	/// </summary>
	public static void generateNews(){
		Debug.Log(GameStateCS.GameTime+" , "+((GameLength-1)*DayLength*60));
		if(GameTime >= (GameLength-1)*DayLength*60){
			gameOver=true;
			todaysNews=GameNewsFactory.CreateNews(NewsType.noNews);
			return;
		}
		else{
			todaysNews=GameNewsFactory.CreateRandomNews();
			applyNews();
		}
		
		// The achievement is chosen by offset from mutinee by the NewsType value.
		achivements.unlockAchivement((Achivements.AchivementType)((int)Achivements.AchivementType.mutinee+(int)todaysNews.newsType));
		
		//3 times no news
		if(todaysNews.newsType==NewsType.noNews){
			achivements.updateAchivementCriteria(Achivements.AchivementType.NoNews3times,1);
		}
		
	}
	
	public static Achivements achivements;
	
	/// <summary>
	/// Copies a 3×3 table element by element, so the target keeps its own storage.
	/// </summary>
	public static void myArrayCopyMatrix(int[,] toArray, int[,] fromArray){
		for(int i=0;i<NumCommodities;i++){
			for(int j=0;j<NumLocations;j++){
				toArray[i,j]=fromArray[i,j];		
			}
		}
	}
	
	public static void myArrayCopy(int[] toArray, int[] fromArray){
		for(int i=0;i<fromArray.Length;i++){
				toArray[i]=fromArray[i];		
		}
	}
	
	public static void myArrayCopy(StoreItem[] toArray, StoreItem[] fromArray){
		for(int i=0;i<fromArray.Length;i++){
				toArray[i]=fromArray[i];		
		}
	}
	
	/// <summary>
	/// Resets flags, the clock and home location, rebuilds the store and ship list, and loads or
	/// resets achievements. InitGame calls it before setting up a new run.
	/// </summary>
	public static void Init(){
		gameOver=false;
		lastDay=false;
		GameTime=0;
		currentLocation=NumLocations;
		populateStore();
		
		initizalisePlayerShipsArray();
		
		travelEvent= GameEventFactory.CreateEvent(GameEventType.noEvent);
		
		// Returns null when no achievements were saved, and a fresh reset set is then used.
		Achivements ao=(Achivements)GameStateCS.XMLDeSerialize("Achivements_XML",typeof(Achivements));
		Debug.Log("a = "+ao);
		
		if(ao!=null) achivements=ao;
		else{
			achivements=new Achivements();
			achivements.Reset();
		}
		Debug.Log("achivements = "+achivements);
		
		Debug.Log("Checking for achivements verion");
		// A saved set from another version, or with another achievement count, is reset.
		if(achivements.myversion!=Achivements.version){
			Debug.Log("Achivement Reset: Different version "+ao.myversion);
			achivements.Reset();
		}
		
		Debug.Log("Checking for achivements length");
		if(achivements.EarnedAchievements.Length!=(int)Achivements.AchivementType.last){
			Debug.Log(ao.EarnedAchievements.Length+"!="+(int)Achivements.AchivementType.last);
			achivements.Reset();
		}
		Debug.Log(achivements.EarnedAchievements+" "+achivements.EarnedAchievements[0]+" "+achivements.EarnedAchievements[1]);
		
		
	}
	
	/// <summary>
	/// Needs at least three distinct names in each pool; otherwise the reroll loops never end. Name
	/// length checks only log.
	/// </summary>
	public static void InitGame(PlayerShipType inShipType){
		Init();
		
		possiblecommoditiesNames=StringManager.GetArrayOfStrings("COMMODITY_NAME_");
		foreach(string commName in possiblecommoditiesNames){
			if(commName.Length>11){
				Debug.Log("commodity "+commName+" is too long "+ commName.Length+" chars");
			}
		}
		possibleLocations=StringManager.GetArrayOfStrings("LOCATION_NAME_");
		foreach(string locationName in possibleLocations){
			if(locationName.Length>14){
				Debug.Log("locatoin "+locationName+" is too long "+ locationName.Length+" chars");
			}
		}		
		// Each further pick is redrawn until it differs from the ones before, so all three
		// commodities, and likewise all three locations, are distinct.
		commoditiesNames[0]=possiblecommoditiesNames[UnityEngine.Random.Range(0,possiblecommoditiesNames.Length)] ;
		
		commoditiesNames[1]=commoditiesNames[0];
		while(commoditiesNames[1]==commoditiesNames[0]) commoditiesNames[1]=possiblecommoditiesNames[UnityEngine.Random.Range(0,possiblecommoditiesNames.Length)] ;
		commoditiesNames[2]=commoditiesNames[0];
		while(commoditiesNames[2]==commoditiesNames[0] || commoditiesNames[2]==commoditiesNames[1]) commoditiesNames[2]=possiblecommoditiesNames[UnityEngine.Random.Range(0,possiblecommoditiesNames.Length)] ;
		
		locationNames[0]=possibleLocations[UnityEngine.Random.Range(0,possibleLocations.Length)] ;
		locationNames[1]=locationNames[0];
		while(locationNames[1]==locationNames[0]) locationNames[1]=possibleLocations[UnityEngine.Random.Range(0,possibleLocations.Length)] ;
		locationNames[2]=locationNames[0];
		while(locationNames[2]==locationNames[0] || locationNames[2]==locationNames[1]) locationNames[2]=possibleLocations[UnityEngine.Random.Range(0,possibleLocations.Length)] ;
		
		
		
		// Resets cargo and tables by copying the starting data, so the starting arrays are never
		// changed.
		myArrayCopy(inventoryCommodities, inventoryCommoditiesInitial);
		myArrayCopyMatrix(commoditiesPriceLocatoinMatrix,commoditiesPriceLocatoinMatrixInitial);
		myArrayCopyMatrix(commoditiesQuantitiesLocatoinMatrix,commoditiesQuantitiesLocatoinMatrixInitial);
		
		playerShip=new PlayerShip(inShipType);
		
		// Replaces the copied starting prices with prices derived from the starting stock.
		calculatePrices();
		
		todaysNews=GameNewsFactory.CreateNews(NewsType.firstNews);
		applyNews();
	}
	
	private void Start(){
	}
	
	private void Update(){
	}
	
	/// <summary>
	/// Writes the three location names as consecutive text nodes.
	/// </summary>
	public void WriteXml(XmlWriter writer){
		Debug.Log("XML Writer");
		for(int i=0;i<NumLocations;i++){
			writer.WriteString(locationNames[i]);
		}
	}
	
	public void ReadXml(XmlReader reader){
		for(int i=0;i<NumLocations;i++){
			locationNames[i]=reader.ReadString();
		}
		Debug.Log("XML Reader , gametime = "+GameTime);
	}
	
	public XmlSchema GetSchema(){
		return null;
	}
	
	/// <summary>
	/// Writes the static state under string keys that the serialization constructor reads back.
	/// </summary>
	public void GetObjectData(SerializationInfo info, StreamingContext context){
		Debug.Log("called Serialize!");
		info.AddValue("GameTime",GameTime);
		info.AddValue("GameLength",GameLength);
		info.AddValue("currentLocation",currentLocation);
		
		for(int i=0;i<NumCommodities;i++){
			info.AddValue("inventoryCommodities_"+i,inventoryCommodities[i]);
		}
		for(int i=0;i<NumCommodities;i++){
			info.AddValue("commoditiesNames_"+i,commoditiesNames[i]);
		}
		for(int i=0;i<NumLocations;i++){
			info.AddValue("locationNames"+i,locationNames[i]);
		}
		
		for(int i=0;i<NumCommodities;i++){
			for(int j=0;j<NumLocations;j++){
				info.AddValue("commoditiesPriceLocatoinMatrix_"+i+"_"+j,commoditiesPriceLocatoinMatrix[i,j]);
			}
		}
		for(int i=0;i<NumCommodities;i++){
			for(int j=0;j<NumLocations;j++){
				info.AddValue("commoditiesQuantitiesLocatoinMatrix"+i+"_"+j,commoditiesQuantitiesLocatoinMatrix[i,j]);
			}
		}
	}
	
	/// <summary>
	/// Serializes obj with XmlSerializer into UTF-8 bytes and stores the text under the given
	/// PlayerPrefs key.
	/// </summary>
	public static void XMLSerialize(object obj, string prefSTR, Type type){
		MemoryStream memoryStream=new MemoryStream();
		XmlSerializer serializer=new XmlSerializer(type);
		XmlTextWriter xmlWriter=new XmlTextWriter(memoryStream,Encoding.UTF8);
		serializer.Serialize(xmlWriter,obj);
		memoryStream=(MemoryStream)xmlWriter.BaseStream;
		string xmlString=Encoding.UTF8.GetString(memoryStream.ToArray());
		Debug.Log("XML String "+xmlString);
		PlayerPrefs.SetString(prefSTR,xmlString);
	}
	
	private static void XMLSerializeGE(GameEvent obj, string prefSTR){
		MemoryStream memoryStream=new MemoryStream();
		XmlSerializer serializer=new XmlSerializer(typeof(GameEvent));
		XmlTextWriter xmlWriter=new XmlTextWriter(memoryStream,Encoding.UTF8);
		serializer.Serialize(xmlWriter,obj);
		memoryStream=(MemoryStream)xmlWriter.BaseStream;
		string xmlString=Encoding.UTF8.GetString(memoryStream.ToArray());
		Debug.Log("XML String "+xmlString);
		PlayerPrefs.SetString(prefSTR,xmlString);
	}
	
	/// <summary>
	/// Returns null when the key is absent, using the same "no string" default value. XmlResolver
	/// is null, so the reader does not fetch any external resources.
	/// </summary>
	private static object XMLDeSerialize(string prefSTR, Type type){
		string xmlString=PlayerPrefs.GetString(prefSTR,"no string");
		if(xmlString=="no string") return null;
		MemoryStream memoryStream=new MemoryStream(Encoding.UTF8.GetBytes(xmlString));
		XmlSerializer serializer=new XmlSerializer(type);
		Debug.Log("XML String "+xmlString);
		XmlTextReader xmlReader=new XmlTextReader(memoryStream);
		xmlReader.WhitespaceHandling=WhitespaceHandling.Significant;
		xmlReader.Normalization=true;
		xmlReader.XmlResolver=null;
		return serializer.Deserialize(xmlReader);
	}
	
	/// <summary>
	/// BinaryFormatter output is stored as Base64 text, because PlayerPrefs keeps strings.
	/// </summary>
	public static void DoSerialize(object obj, string prefSTR){
		MemoryStream memoryStream=new MemoryStream();
		BinaryFormatter formatter=new BinaryFormatter();
		formatter.Binder=new VersionDeserializationBinder();
		formatter.Serialize(memoryStream,obj);
		memoryStream.Flush();
		memoryStream.Position=0;
		byte[] buffer=new byte[memoryStream.Length];
		int length=(int)memoryStream.Length;
		memoryStream.Read(buffer,0,length);
		string base64String=Convert.ToBase64String(buffer);
		PlayerPrefs.SetString(prefSTR,base64String);
		memoryStream.Close();
	}
	
	/// <summary>
	/// The ship goes out as XML and the static tables through a GameStateCS instance. The SaveGame
	/// marker is set to Yes after both writes.
	/// </summary>
	public static void SaveGame(){
		GameStateCS gameState=new GameStateCS();
		XMLSerialize(playerShip,"SaveGame_playerShipXML",typeof(PlayerShip));
		DoSerialize(gameState,"SaveGame_GameStateCS");
		Debug.Log("doneCS");
		Debug.Log("donePS");
		Debug.Log("doneTE");
		achivements.Save();
		PlayerPrefs.SetString("SaveGame","Yes");
		PlayerPrefs.SetString("SaveGameVersion","1.0");
	}
	
	/// <summary>
	/// Returns null if the key is missing. Otherwise it decodes Base64 and deserializes, with the
	/// binder limiting which types may be created.
	/// </summary>
	public static object doDeSerialize(string prefStr){
		string base64String=PlayerPrefs.GetString(prefStr,"none");
		if(base64String=="none") return null;
		MemoryStream memoryStream=new MemoryStream(Convert.FromBase64String(base64String));
		memoryStream.Flush();
		memoryStream.Position=0;
		BinaryFormatter formatter=new BinaryFormatter();
		formatter.Binder=new VersionDeserializationBinder();
		return formatter.Deserialize(memoryStream);
	}
	
	/// <summary>
	/// Expects both keys written by SaveGame. The result of doDeSerialize is used without a null
	/// check, and deserializing it has already restored the static tables.
	/// </summary>
	public static void LoadGame(){
		GameStateCS gameState=(GameStateCS)doDeSerialize("SaveGame_GameStateCS");
		gameState.doNothing();
		playerShip=(PlayerShip)XMLDeSerialize("SaveGame_playerShipXML",typeof(PlayerShip));
		Debug.Log(playerShip.shipName);
		Debug.Log(playerShip.shipHealth);
		Debug.Log(playerShip.affectedShipValues.affectedShipSize);
		Debug.Log(playerShip.itemsInventory.myArray.Length);
		// Events and news are not saved, so loading starts with a blank event and no news.
		travelEvent=GameEventFactory.CreateEvent(GameEventType.noEvent);
		todaysNews=GameNewsFactory.CreateNews(NewsType.noNews);
	}
	
	/// <summary>
	/// Only clears the marker; the saved data stays in PlayerPrefs.
	/// </summary>
	public static void ResetSaveGame(){
		PlayerPrefs.SetString("SaveGame","No");
	}
	
	/// <summary>
	/// A signed change or holding of one commodity, by index into the commodity tables.
	/// </summary>
	[Serializable]
	public class CommodityVec{
		public int commodity;
		public int amount;
	}
	[Serializable]
	public class PriceChangeVec:CommodityVec{
		public int location;
	}
	[Serializable]
	public class AffectedValues{
		public CommodityVec[] inventoryComodityVec;
		public int timeChange;
		public int moneyChange;
		public int shipDamage;
	}
	public enum AffectedType{
		cash,
		locationPrice,
		time,
		inventory,
		shipSize,
		health,
		last
	}
	[Serializable]
	public abstract class GameNews{
		abstract public string newsText{get;}
		abstract public NewsType newsType{get;}
		abstract public void applyNews();
		abstract public AffectedValues getAffectedValues();
		
	}
	[Serializable]
	public class GameNewsNoNews: GameNews{
		public GameNewsNoNews(){
		}
		
		override public string newsText{
			get { return L("/NEWS_EVENT_NO_NEWS/No news is good news");}
		}
		override public NewsType newsType{
			get {return NewsType.noNews;}
		}
		override public void applyNews(){
		}
		public override AffectedValues getAffectedValues(){
			return new AffectedValues();
		}
		
	}
	
	[Serializable]
	public class GameNewsFirstNews: GameNews{
		public GameNewsFirstNews(){
		}
		
		override public string newsText{
			get{
				string ret=L("/NEWS_EVENT_NO_NEWS_TEXT_0001/Welcome to Star Shipping Inc.\nBuy and sell items, and trade them between stars systems, before you run out of fuel.\nYou only have ");
				ret+="<green>"+GameStateCS.GameLength+"</green> ";
				ret+=L("/NEWS_EVENT_NO_NEWS_TEXT_000/fuel packs.\nYour rank is determined by your profits.");	
				return ret;
			}
		}
		override public NewsType newsType{
			get {return NewsType.firstNews;}
		}
		override public void applyNews(){
		}
		public override AffectedValues getAffectedValues(){
			return new AffectedValues();
		}
		
	}
	[Serializable]
	public class GameNewsUpgrade: GameNews{
		
		public bool upgradedToday;
		public int offer1;
		public int offer2;
		public int price1;
		public int price2;
		public GameNewsUpgrade(){
			upgradedToday=false;
			offer1=10;
			offer2=25;
			price1=(int)((playerShip.cashInBank+playerShip.cash)*0.2f);
			price2=(int)((playerShip.cashInBank+playerShip.cash)*0.5f);
		}
		
		override public string newsText{
			get{
				string ret=L("/NEWS_EVENT_UPGRADE/You get an offer to upgrade your ship\n");
				return ret;
			}
		}
		override public NewsType newsType{
			get {return NewsType.upgrade;}
		}
		override public void applyNews(){
			
		}
		public override AffectedValues getAffectedValues(){
			return new AffectedValues();
		}
		/// <summary>
		/// Builds the offer as store item 999 and puts it in storeTable before buying, because Buy
		/// calls AddItem, which looks the index up there. If the cash is short, the item is
		/// registered but not bought.
		/// </summary>
		public void upgradeShip(bool one){
			StoreItem si=new StoreItem();
			si.storeIDX=999;
			si.name= L("/UPGRADE_ITEM_NAME/Ship Inventory Upgrade");
			si.costCash=one?price1:price2;
			si.costCredits=0;
			si.description=L("/UPGRADE_ITEM_DESC/You get an offer to upgrade your ship");
			si.avalues[0].vType=AffectedShipValueType.shipSize;
			si.avalues[0].amount=one?offer1:offer2;
			
			//following conditomal actually adds new or modifies the old entry
			// "so you don't keep adding the same item to the hastable over and over
			if(GameStateCS.storeTable[999] == null)				
				GameStateCS.storeTable.Add(999,si);
			else
				GameStateCS.storeTable[999] = si;
			if(!si.CanBuy()) return;
			Debug.Log("Buying upgrade");
			si.Buy();
			upgradedToday=true;
		}
		
	}
	
	[Serializable]
	public abstract class GameNewsInventory:GameNews{
		public CommodityVec[] inventoryComodityVec;
		public int timeChange;
		public int moneyChange;
		public int shipDamage;
		/// <summary>
		/// Money, damage and goods are random from 0 up to a signed share of net worth, health and
		/// each stock, so a negative share means a loss. With net worth 4000 and -0.25 the bound is
		/// -1000. The two time arguments are not read, and timeChange stays 0.
		/// </summary>
		public void Randomize(int timeRand1, int timeRand2, float cashRandPerc, float commondityRandPerc, float shipDamageRandPerc){
			timeChange=0;
			moneyChange=(UnityEngine.Random.Range(0,(int)(NetWorth()*cashRandPerc)));
			if(moneyChange<0){
				// A loss cannot exceed the cash on hand.
				moneyChange=Mathf.Max(moneyChange,-playerShip.cash);
			}
			
			shipDamage=(UnityEngine.Random.Range(0,(int)(playerShip.shipHealth*shipDamageRandPerc)));
			inventoryComodityVec=new CommodityVec[NumCommodities];
			for(int i=0;i<NumCommodities;i++){
				CommodityVec cv=new CommodityVec();		
				cv.commodity=i;
				cv.amount=UnityEngine.Random.Range(0,(int)(inventoryCommodities[i]*commondityRandPerc));
				inventoryComodityVec[i]=cv;
			}
		}
		/// <summary>
		/// Adds the signed values as they are: a negative shipDamage lowers health, and negative
		/// commodity amounts remove goods.
		/// </summary>
		override public void applyNews(){
			GameStateCS.Cash.Add(moneyChange);
			GameStateCS.GameTime+=timeChange;
			GameStateCS.playerShip.shipHealth+=shipDamage;
			foreach(CommodityVec cv in inventoryComodityVec){
				inventoryCommodities[cv.commodity]+=cv.amount;
			}
		}
		override public AffectedValues getAffectedValues(){
			AffectedValues ret=new AffectedValues();
			ret.moneyChange=moneyChange;
			ret.shipDamage=shipDamage;
			ret.timeChange=timeChange;
			ret.inventoryComodityVec=new CommodityVec[inventoryComodityVec.Length];
			for(int i=0; i<inventoryComodityVec.Length;i++){
				ret.inventoryComodityVec[i]=new CommodityVec();
				ret.inventoryComodityVec[i].amount=inventoryComodityVec[i].amount;
				ret.inventoryComodityVec[i].commodity=inventoryComodityVec[i].commodity;
			}
			return ret;
		}
	}
	[Serializable]
	public class GameNewsMutinee: GameNewsInventory{
		public GameNewsMutinee(){
			// Loses up to a quarter of net worth in cash and of each stock, with no damage.
			Randomize(5,10,-0.25f,-0.25f,0f);
		}
		
		override public string newsText{
			get{
				bool hasText=false;
				string ret=L("/NEWS_EVENT_MUTINY/<red>Mutiny!</red>\n");
				ret+=L("/NEWS_EVENT_MUTINY_2/Your ex-crew stole some goods!\n");
				foreach(CommodityVec cv in inventoryComodityVec){
					if(cv.amount!=0){						
						ret+=hasText?",":string.Empty;
						ret+="<red>";
						ret+=cv.amount;
						ret+="</red>";
						ret+=" "+commoditiesNames[cv.commodity];
						hasText=true;
					}
				}
				if(moneyChange!=0){
					ret+=hasText?"\n":string.Empty;
					ret+="<red>-"+L("/CASH_SIGN/‡")+Mathf.Abs(moneyChange)+"</red> "+L("/CASH_NAME/Star Bucks")+".";
				}
				return ret;
			}
		}
		override public NewsType newsType{
			get {return NewsType.mutinee;}
		}

	}
	[Serializable]
	public class GameNewsHarborAttack: GameNewsInventory{
		public GameNewsHarborAttack(){
			// Cash is positive here (insurance, up to 75% of net worth); goods loss is up to 15%
			// and health loss up to 25%.
			Randomize(1,5,0.75f,-0.15f,-0.25f);
		}
		
		override public string newsText{
			get{
				bool hasText=false;
				string ret=L("/NEWS_EVENT_HARBOR_00/<red>Harbor Attack!</red>\n");
				ret+=L("/NEWS_EVENT_HARBOR_01/You lost some goods:\n");
				foreach(CommodityVec cv in inventoryComodityVec){
				if(cv.amount!=0){
					ret+=hasText?",":string.Empty;
					ret+="<red>";
					ret+=cv.amount;
					ret+="</red>";
					ret+=" "+commoditiesNames[cv.commodity];
					hasText=true;
				}
				}
				ret+=hasText?"\n":string.Empty;
				ret+="<red>"+shipDamage+"%</red> "+L("/NEWS_EVENT_HARBOR_02/damage\n");
				if(moneyChange!=0){
					ret+=L("/NEWS_EVENT_HARBOR_03/Your insurance covered")+" <green>+"+L("/CASH_SIGN/‡")+Mathf.Abs(moneyChange)+"</green>\n";
				}
				return ret;
			}
		}
		override public NewsType newsType{
			get {return NewsType.harborAttack;}
		}
	
	}
	[Serializable]
	public class GameNewsBandits: GameNewsInventory{
		public GameNewsBandits(){
			// Loses up to 35% of net worth in cash and of each stock.
			Randomize(1,2,-0.35f,-0.35f,0f);
		}
		
		override public string newsText{
			get{
				bool hasText=false;
				string ret=L("/NEWS_EVENT_BANDITS_00/<red>Bandits</red>!\n");
				ret+=L("/NEWS_EVENT_BANDITS_01/The bandits stole some goods\n");
				foreach(CommodityVec cv in inventoryComodityVec){
				if(cv.amount!=0){
					ret+=hasText?",":string.Empty;
					ret+="<red>";
					ret+=cv.amount;
					ret+="</red>";
					ret+=" "+commoditiesNames[cv.commodity];
					hasText=true;
				}
				}
				if(moneyChange!=0){
					ret+=hasText?"\n":string.Empty;
					ret+="<red>-"+L("/CASH_SIGN/‡")+Mathf.Abs(moneyChange)+"</red> "+L("/CASH_NAME/Star Bucks")+".";
				}
				return ret;
			}
		}
		override public NewsType newsType{
			get {return NewsType.bandits;}
		}
	
	}	
	[Serializable]
	public class GameNewsFailedBandits: GameNewsInventory{
		/// <summary>
		/// Only gains cash, up to 20% of net worth.
		/// </summary>
		public GameNewsFailedBandits(){
			//give cash back
			Randomize(0,0,0.2f,0f,0f);
		}
		
		override public string newsText{
			get{
				string ret=L("/NEWS_EVENT_FAILED_BANDITS_00/<green>Failed Bandits</green>!\n");
				ret+=L("/NEWS_EVENT_FAILED_BANDITS_01/You caught a group of bandits and got a reward when turning them in to the authorities.\n");
				if(moneyChange!=0){
					ret+="<green>+"+L("/CASH_SIGN/‡")+Mathf.Abs(moneyChange)+"</green>"+L("/CASH_NAME/Star Bucks");
				}
				return ret;
			}
		}
		override public NewsType newsType{
			get {return NewsType.failedBandits;}
		}
	
	}
	
	/// <summary>
	/// The first six values are the ones GetRandNewsType can draw. The order also decides the
	/// achievement offset in generateNews.
	/// </summary>
	public enum NewsType{
		noNews,
		upgrade,
		mutinee,
		harborAttack,
		bandits,
		failedBandits,
		priceDiff,
		closedPort,
		pirates,
		guards,
		commet,
		firstNews
	}
	
	[Serializable]
	public class GameNewsFactory{
		static NewsType lastnews;
		/// <summary>
		/// Range(0,6) returns noNews through failedBandits.
		/// </summary>
		public static NewsType GetRandNewsType(){
			return (NewsType) UnityEngine.Random.Range(0,6);
		}
		
		public static GameNews CreateNews(NewsType inType){
			switch(inType){
			case NewsType.mutinee:
				return new GameNewsMutinee();
			case NewsType.upgrade:
				return new GameNewsUpgrade();
			case NewsType.harborAttack:
				return new GameNewsHarborAttack();
			case NewsType.bandits:
				return new GameNewsBandits();
			case NewsType.failedBandits:
				return new GameNewsFailedBandits();
				
			case NewsType.firstNews:
				return new GameNewsFirstNews();
			case NewsType.noNews:
				return new GameNewsNoNews();
			}
			return new GameNewsNoNews();
		}
		
		public static GameNews CreateRandomNews(){
			// After a sacrifice there is a 6 in 10 chance (rolls 4–9) of a mutiny, which also
			// clears the flag. The mutiny path does not update lastnews.
			if(GameStateCS.sacrificesLastTurn){			
				if(UnityEngine.Random.Range(0,10)>3) {
					GameStateCS.sacrificesLastTurn=false;
					 return CreateNews(NewsType.mutinee);
				}
			}
			NewsType news=GetRandNewsType();
			// Redraws until the type differs from the previous random news. lastnews starts at
			// noNews, so the first random draw is never noNews.
			for(;news==lastnews;news=GetRandNewsType()){
				
			}
			lastnews=news;
				
			return CreateNews(news);
			
		}
		}
	
	public enum PlayerShipType{
		ship1,
		ship2,
		ship3,
		ship4,
		ship5,
		ship6,
		last
	}
	[Serializable]
	public class MyArrayListStoreItem{
		public int[] myArray=new int[0];
		public MyArrayListStoreItem(){
		}
		
		/// <summary>
		/// Copies into an array one longer and puts obj at the end; each add costs time in
		/// proportion to the count.
		/// </summary>
		public void Add(int obj){
			int oldLength=myArray.Length;
			int[] oldArray=new int[oldLength];
			GameStateCS.myArrayCopy(oldArray,myArray);
			myArray=new int[oldLength+1];
			GameStateCS.myArrayCopy(myArray,oldArray);
			myArray[oldLength]=obj;
		}
		
		public bool Contains(int obj){
			bool ret=false;
			foreach(int ss in myArray){
				if(ss==obj) return true;
			}
			return ret;
		}
	}
	
	/// <summary>
	/// Resolves saved type names only inside the running assembly and ignores the assembly name in
	/// the data.
	/// </summary>
	public sealed class VersionDeserializationBinder : SerializationBinder 
	{ 
	    public override System.Type BindToType( string assemblyName, string typeName ) 
	    { 
	        Type typeToDeserialize = null; 
	         
	        Assembly executingAssembly = Assembly.GetExecutingAssembly(); 
	         
	        // The following line of code returns the type. 
	        if ( !string.IsNullOrEmpty( typeName ) ) 
	        { 
	            typeToDeserialize = executingAssembly.GetType( typeName ); 
	        } 
	         
	        // Unknown, foreign or non-serializable types raise SerializationException, so loading
	        // stops instead of creating them.
	        if ( typeToDeserialize == null || typeToDeserialize.Assembly != executingAssembly || !typeToDeserialize.IsSerializable ) 
	        { 
	            throw new SerializationException( "Type not allowed in save data: " + typeName ); 
	        } 
	         
	        return typeToDeserialize; 
	    } 
	} 
	
/// <summary>
/// Credits live in PlayerPrefs under their own key. They survive new games, and a missing key reads
/// as 0.
/// </summary>
public class Credits{
	public static int credits{
			get{ return PlayerPrefs.GetInt("Space Chips");}
			set{PlayerPrefs.SetInt("Space Chips", value);}			
		}
	
	public static bool hasCredits(int amount){	
			return (credits >= amount);
		}
	
	public static bool buy(int amount){
			if(!hasCredits(amount)) return false;
			credits -= amount;
			return true;
		
	}
	public static void Add(int amount){
		credits+=amount;
	}
	
	/// <summary>
	/// Grants the starting credits once: 10 when HD.isFreeApp() returns true, otherwise 20. The
	/// flag key keeps the grant from repeating.
	/// </summary>
	public static void FirstTime(){
		int isFirstTime=PlayerPrefs.GetInt("Space Chips FirstTime",0);
		if(isFirstTime==0){
			PlayerPrefs.SetInt("Space Chips FirstTime",1);
			credits+=HD.isFreeApp()?10:20;
		}
	}
}

/// <summary>
/// A view of the ship's cash on hand; playerShip must exist before use.
/// </summary>
public class Cash{
	public static int cash{
			get{ return GameStateCS.playerShip.cash;}
			set{ GameStateCS.playerShip.cash=value;}			
		}
	
	public static bool hasCash(int amount){	
			return (cash >= amount);
		}
	
	public static bool buy(int amount){
			if(!hasCash(amount)) return false;
			cash -= amount;
			return true;
		
	}
	/// <summary>
	/// Adding a negative amount never leaves cash below zero.
	/// </summary>
	public static void Add(int amount){
		cash+=amount;
		if(cash<0) cash=0;
	}
}
/// <summary>
/// Unlike Cash, Add here does not clamp at zero. totalcash counts cash plus bank.
/// </summary>
public class TotalCash{
	public static int playercash{
			get{ return GameStateCS.playerShip.cash;}
			set{ GameStateCS.playerShip.cash=value;}			
		}
	public static int totalcash{
		get{ return GameStateCS.playerShip.cash+GameStateCS.playerShip.cashInBank;}
		// Assigning a total changes only cash on hand, so that cash plus bank equals the value.
		set{ GameStateCS.playerShip.cash= value-GameStateCS.playerShip.cashInBank;}
	}
	
	
	
	public static bool hasCash(int amount){	
			return (playercash >= amount);
		}
	
	public static bool buy(int amount){
			if(!hasCash(amount)) return false;
			playercash -= amount;
			return true;
		
	}
	public static void Add(int amount){
		playercash+=amount;
	}
}
public enum GameLengthType{
	tutorial,
	quickGame,
	longGame
}
/// <summary>
/// Order matters: eventChances is indexed by these values, and travelTo selects achievements by
/// offset from turbulance.
/// </summary>
public enum GameEventType{
	noEvent,
	turbulance,
	asteroids,
	wreckage,
	debris,
	differentPort,
	noTravelTime,
	takeOffProblems,
	enemy,
	planetoid,
	last
}
	[Serializable]
	public class StoreItem{
		public string name;
		public int costCash;
		public int costCredits;
		public string description;
		public int storeIDX;
		public AffectedShipValue[] avalues;
		public StoreItem(){
			avalues=new AffectedShipValue[1];
		}
		
		public bool CanBuy(){
			return Credits.hasCredits(costCredits)&&Cash.hasCash(costCash);
		}
		
		public bool HasItem(){
			return GameStateCS.playerShip.itemsInventory.Contains((storeIDX));
		}
		
		/// <summary>
		/// Credits are charged first, and cash is charged only if that succeeds. CanBuy has already
		/// checked both, so the item is added after both payments.
		/// </summary>
		public bool Buy(){
			if(!CanBuy()) return false;
			bool bought=Credits.buy(costCredits)&& Cash.buy(costCash);
			if(!bought) return false;
			
			Debug.Log("AddItem"+storeIDX);
			GameStateCS.playerShip.AddItem(storeIDX);
			return true;
		}
	}
}
