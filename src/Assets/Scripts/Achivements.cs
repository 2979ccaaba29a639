/*
 * Keeps achievement progress. It holds a flag and an int counter for each achievement type, using
 * the enum value as the index into EarnedAchievements and criteriaStanding, plus five public flag
 * arrays for enemy types and four store groups. updateAchivementCriteria adds to a counter and
 * setAchivementCriteria raises it; both save and then call checkAchivementCriteria. If the type
 * now holds, unlockAchivement sets its flag once and saves again. Reset must run before any other
 * method, because the arrays stay null until it sizes them.
 */
using System.Collections.Generic;
using UnityEngine;

public class Achivements
{
    public enum AchivementType
    {
        logo,
        Moth,
        Komodo,
        Cardboard,
        buyShop,
        pirates,
        monster1,
        monster2,
        pirates5,
        pirates10,
        monsters5,
        monsters10,
        winImpossibleFight,
        allEnemies,
        /// <summary>
        /// The 14 is the value this member already gets by coming after allEnemies (13); the
        /// members after it count on from there, so spend100cred is 15 and Finished is 37.
        /// </summary>
        earnMoreThan1000Credits = 14, // criteriaStanding[14] is the chips earned over all games
        spend100cred,
        flee5times,
        sacrifice5times,
        wormholes3,
        fuelpacks,
        NoNews3times,
        buyexpensiveCommodity,
        spentalot,
        getalot,
        easterEgg,
        sellot,
        norepair,
        notloseanybattle,
        noUpgrade,
        cargoo200,
        highFirePower,
        ownall,
        cargo,
        speed,
        firepower,
        armor,
        allitem,
        Finished,
        // 39 + rank, for the ranks 0 to 12 of the game over screen
        turbulance = 52, // + the event of the arrival
        mutinee = turbulance + (int)GameStateCS.GameEventType.last, // + the news of the day
        /// <summary>
        /// last sizes both per-type arrays in Reset, so they cover mutinee plus news values 0
        /// through firstNews.
        /// </summary>
        last = mutinee + (int)GameStateCS.NewsType.firstNews + 1
    }

    // The goal of each counted achievement.
    static readonly Dictionary<AchivementType, int> goals = new Dictionary<AchivementType, int>
    {
        { AchivementType.wormholes3, 3 },
        { AchivementType.pirates5, 5 },
        { AchivementType.pirates10, 10 },
        { AchivementType.monsters5, 5 },
        { AchivementType.monsters10, 10 },
        { AchivementType.flee5times, 5 },
        { AchivementType.sacrifice5times, 5 },
        { AchivementType.NoNews3times, 3 },
        { AchivementType.spend100cred, 100 },
        { AchivementType.earnMoreThan1000Credits, 1000 },
        { AchivementType.cargoo200, 200 },
        { AchivementType.fuelpacks, 3 },
        { AchivementType.buyexpensiveCommodity, 50 },
        { AchivementType.spentalot, 10000 },
        { AchivementType.getalot, 10000 },
        { AchivementType.highFirePower, 20 },
        { AchivementType.ownall, 19 }, // every item of the shop
    };

    public static int version = 1;

    public int myversion;
    public bool[] EarnedAchievements;
    public int[] criteriaStanding;
    public bool[] enemyTypes;
    public bool[] storeCargo;
    public bool[] storeSpeed;
    public bool[] storeStr;
    public bool[] storeArmor;

    /// <summary>
    /// Wipes all progress: every counter becomes 0 and every flag false, and the store arrays get
    /// 5, 5, 4 and 4 entries.
    /// </summary>
    public void Reset()
    {
        myversion = version;
        EarnedAchievements = new bool[(int)AchivementType.last];
        criteriaStanding = new int[(int)AchivementType.last];
        enemyTypes = new bool[(int)GameStateCS.GameEventEnemy.EnemyType.last];
        storeCargo = new bool[5];
        storeSpeed = new bool[5];
        storeStr = new bool[4];
        storeArmor = new bool[4];
    }

    /// <summary>
    /// These two types hold only while their counter is still 0. NewGame clears them but does not
    /// check them, so they unlock only when a later check finds the counter still at 0.
    /// </summary>
    public void NewGame()
    {
        criteriaStanding[(int)AchivementType.norepair] = 0;
        criteriaStanding[(int)AchivementType.notloseanybattle] = 0;
        Save();
    }

    public void Save()
    {
        GameStateCS.XMLSerialize(this, "Achivements_XML", typeof(Achivements));
    }

    public void unlockAchivement(AchivementType t)
    {
        if (EarnedAchievements[(int)t])
            return;
        Debug.Log("Achivement unlocked: " + t);
        EarnedAchievements[(int)t] = true;
        Save();
    }

    public void updateAchivementCriteria(AchivementType t, int amount)
    {
        // Example: flee5times stands at 4; adding 1 gives 5, which meets its goal of 5 and unlocks
        // it.
        criteriaStanding[(int)t] += amount;
        Save();
        checkAchivementCriteria(t);
    }

    public void setAchivementCriteria(AchivementType t, int value)
    {
        // The counter never falls. With highFirePower at 25, setting 20 keeps 25; from 18, setting
        // 22 gives 22, which meets the goal of 20.
        criteriaStanding[(int)t] = Mathf.Max(criteriaStanding[(int)t], value);
        Save();
        checkAchivementCriteria(t);
    }

    public void checkAchivementCriteria(AchivementType t)
    {
        bool holds = false;
        switch (t)
        {
            case AchivementType.norepair:
            case AchivementType.notloseanybattle:
                holds = criteriaStanding[(int)t] == 0;
                break;
            case AchivementType.allEnemies:
                holds = All(enemyTypes);
                break;
            case AchivementType.cargo:
                holds = All(storeCargo);
                break;
            case AchivementType.speed:
                holds = All(storeSpeed);
                break;
            case AchivementType.firepower:
                holds = All(storeStr);
                break;
            case AchivementType.armor:
                holds = All(storeArmor);
                break;
            case AchivementType.allitem:
                holds = All(storeCargo) && All(storeSpeed) && All(storeStr) && All(storeArmor);
                break;
            default:
                int goal;
                // A type with no goal and no case above, such as logo, easterEgg or a rank or
                // event value, never holds here; it unlocks only through unlockAchivement.
                holds = goals.TryGetValue(t, out goal) && criteriaStanding[(int)t] >= goal;
                break;
        }
        if (holds)
            unlockAchivement(t);
    }

    static bool All(bool[] flags)
    {
        // Array.TrueForAll gives true for an empty array.
        return System.Array.TrueForAll(flags, flag => flag);
    }
}
