/*
 * Checks the achievement tracker in two ways: directly on a fresh Achivements object, and through
 * the whole game driven by Game. The direct tests cover counted goals, the no-repair goal and the
 * cargo goals. The other tests check that an unlocked achievement comes back through
 * GameStateCS.Init after Save. They also check that a repair count made during play is back to 0
 * once a new game is started.
 */
using Xunit;
using T = Achivements.AchivementType;

public class AchivementsTests
{
    /// <summary>
    /// A new Achivements put through Reset, the starting point for every direct test.
    /// </summary>
    static Achivements Fresh()
    {
        Achivements a = new Achivements();
        a.Reset();
        return a;
    }

    [Fact]
    public void CountedGoalUnlocksAtItsNumber()
    {
        Achivements a = Fresh();
        // Three updates of 1 each: after two the goal is still unearned and the third earns it, so
        // updateAchivementCriteria adds to the standing.
        a.updateAchivementCriteria(T.wormholes3, 1);
        a.updateAchivementCriteria(T.wormholes3, 1);
        Assert.False(a.EarnedAchievements[(int)T.wormholes3]);
        a.updateAchivementCriteria(T.wormholes3, 1);
        Assert.True(a.EarnedAchievements[(int)T.wormholes3]);
        // setAchivementCriteria keeps the higher value: 150 and then 60 leaves 150, still short of
        // the goal.
        a.setAchivementCriteria(T.cargoo200, 150);
        a.setAchivementCriteria(T.cargoo200, 60);
        Assert.Equal(150, a.criteriaStanding[(int)T.cargoo200]);
        Assert.False(a.EarnedAchievements[(int)T.cargoo200]);
    }

    [Fact]
    public void NoRepairHoldsAtGameOverOnlyWithoutRepairsThisGame()
    {
        Achivements a = Fresh();
        // A repair counted this game keeps norepair from being earned at the check; after NewGame
        // the same check earns it, so NewGame clears that count.
        a.updateAchivementCriteria(T.norepair, 1);
        a.checkAchivementCriteria(T.norepair);
        Assert.False(a.EarnedAchievements[(int)T.norepair]);
        a.NewGame();
        a.checkAchivementCriteria(T.norepair);
        Assert.True(a.EarnedAchievements[(int)T.norepair]);
    }

    [Fact]
    public void CargoNeedsEveryCargoItemAndAllItemEveryKind()
    {
        Achivements a = Fresh();
        // The cargo goal stays unearned until the last storeCargo flag is set; allitem is expected
        // to stay unearned with the cargo items alone.
        for (int i = 0; i < a.storeCargo.Length; i++)
        {
            a.checkAchivementCriteria(T.cargo);
            Assert.False(a.EarnedAchievements[(int)T.cargo]);
            a.storeCargo[i] = true;
        }
        a.checkAchivementCriteria(T.cargo);
        a.checkAchivementCriteria(T.allitem);
        Assert.True(a.EarnedAchievements[(int)T.cargo]);
        Assert.False(a.EarnedAchievements[(int)T.allitem]);
    }

    [Fact]
    public void InitLoadsTheSavedAchivementsBack()
    {
        // NewPrefs gives an empty prefs file. Setting achivements to null before the second Init
        // means the logo flag can only come back from what Save wrote.
        Game.NewPrefs();
        GameStateCS.Init();
        GameStateCS.achivements.unlockAchivement(T.logo);
        GameStateCS.achivements.Save();
        GameStateCS.achivements = null;
        GameStateCS.Init();
        Assert.True(GameStateCS.achivements.EarnedAchievements[(int)T.logo]);
        Assert.False(GameStateCS.achivements.EarnedAchievements[(int)T.Moth]);
    }

    [Fact]
    public void WhatChangedSinceTheLastSaveOutlivesTheNextGamesStart()
    {
        // Two start-screen buttons unlock logo, and two 5% repairs raise the norepair count. A new
        // game from the pause menu must then bring that count back to 0.
        Game.Start();
        Game.Click("(TransparantButton)");
        Game.Click("(TransparantButton)", 1);
        Game.Click("Back");
        Game.ToHangar();
        Assert.True(GameStateCS.achivements.EarnedAchievements[(int)T.logo]);
        Game.Ship.shipHealth = 80;
        for (int i = 0; i < 2; i++)
        {
            Game.Click("Repair");
            Game.Slide(5);
            Game.Click("Repair 5% of the ship for ‡75");
        }
        Game.Click("(MenuButton)");
        Game.Click("Main menu");
        Game.Click("New Game");
        Game.Click("Play");
        Assert.Equal(0, GameStateCS.achivements.criteriaStanding[(int)T.norepair]);
    }
}
