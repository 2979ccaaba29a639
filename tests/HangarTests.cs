/*
 * Checks the hangar's services, through on-screen clicks and, for the bank, through direct
 * GameStateCS calls. Each test starts from Game.Start and ToHangar, which leave a new game in the
 * hangar with cash 1000. The bank tests pin down its fees, interest and limits with worked
 * numbers. The shop test covers buying with chips and asking the unpaid store for more.
 */
using UnityEngine;
using Xunit;

public class HangarTests
{
    [Fact]
    public void RepairTravelRefuelShopAndMap()
    {
        Game.Start();
        Game.ToHangar();
        // Health 80 caps the repair slider at 20. A 5% repair costs ‡75, 15 a percent, and takes
        // health to 85 and cash to 925.
        Game.Ship.shipHealth = 80;
        Game.Click("Repair");
        Assert.True(Game.Shows("slider 20 (0 to 20)"));
        Game.Slide(5);
        Game.Click("Repair 5% of the ship for ‡75");
        Assert.Equal(85, Game.Ship.shipHealth);
        Assert.Equal(925, Game.Ship.cash);
        Game.Click("Travel");
        Assert.True(Game.Shows("Where to, Captain?"));
        // The customStyles[23] button leads back from the map to the hangar.
        Game.Click("(customStyles[23])");
        // With GameTime set to 100, Travel is gone and Refuel is offered.
        GameStateCS.GameTime = 100;
        Player.Do("");
        Assert.False(Game.HasButton("Travel"));
        Game.Click("Refuel");
        Assert.True(Game.HasButton("Are you sure you're ready to refuel?"));
        // The customStyles[22] button leaves the refuel question, and the map shows next.
        Game.Click("(customStyles[22])");
        Assert.True(Game.Shows("Where to, Captain?"));
        Game.Click("(customStyles[23])");
        Game.Click("Shop");
        Assert.True(Game.Shows("Please select an item."));
    }

    [Fact]
    public void BankDepositWithdrawLoanRepayAndClosing()
    {
        Game.Start();
        Game.ToHangar();
        Game.Click("Bank");
        Game.Click("Deposit");
        // Depositing 500 of 1000 puts 490 in the bank, a 2% fee.
        Game.Slide(500);
        Game.Click("Deposit ‡500");
        Assert.Equal(500, Game.Ship.cash);
        Assert.Equal(490, Game.Ship.cashInBank);
        Game.Click("Withdraw");
        Game.Slide(200);
        Game.Click("Withdraw ‡200");
        // Withdrawing 200 gives cash 699, so 1 is kept as a fee, while the bank drops by the full
        // 200.
        Assert.Equal(699, Game.Ship.cash);
        Assert.Equal(290, Game.Ship.cashInBank);
        Game.Click("Loan");
        Game.Slide(1000);
        Game.Click("Borrow ‡1000");
        // Borrowing 1000 adds 1000 cash and 1150 debt, 15% up front; repaying 300 cuts both cash
        // and debt by 300.
        Assert.Equal(1699, Game.Ship.cash);
        Assert.Equal(1150, Game.Ship.debt);
        Game.Click("Repay");
        Game.Slide(300);
        Game.Click("Repay ‡300");
        Assert.Equal(1399, Game.Ship.cash);
        Assert.Equal(850, Game.Ship.debt);
        // At GameTime 680 the bank is closed and its buttons are gone.
        GameStateCS.GameTime = 680;
        Player.Do("");
        Assert.True(Game.Shows("Bank is closed. Come back after refueling."));
        Assert.False(Game.HasButton("Deposit"));
        Game.Click("(customStyles[23])");
        Assert.True(Game.HasButton("Repair"));
    }

    [Fact]
    public void BankKeepsToWhatThereIs()
    {
        Game.Start();
        Game.ToHangar();
        // Asking for more than there is moves all there is. A 5000 deposit takes the whole 1000,
        // 980 after the fee. A 5000 withdrawal takes all 980, and 975 arrives after a fee of 5.
        GameStateCS.Deposit(5000);
        Assert.Equal(0, Game.Ship.cash);
        Assert.Equal(980, Game.Ship.cashInBank);
        GameStateCS.Withdraw(5000);
        Assert.Equal(975, Game.Ship.cash);
        Assert.Equal(0, Game.Ship.cashInBank);
        // Borrowing 50000 gives 10000 cash and 11500 debt, so one loan is capped at 10000. After
        // two more loans of 30000, a further 1000 adds no debt, so total debt has a ceiling too.
        GameStateCS.Borrow(50000);
        Assert.Equal(10975, Game.Ship.cash);
        Assert.Equal(11500, Game.Ship.debt);
        GameStateCS.Borrow(30000);
        GameStateCS.Borrow(30000);
        int debt = Game.Ship.debt;
        GameStateCS.Borrow(1000);
        Assert.Equal(debt, Game.Ship.debt);
        Game.Ship.cash = 100;
        // Repayment is limited by cash: 5000 asked with 100 in hand pays 100.
        GameStateCS.Repay(5000);
        Assert.Equal(0, Game.Ship.cash);
        Assert.Equal(debt - 100, Game.Ship.debt);
    }

    [Fact]
    public void ShopBuysWithChipsAndAsksForChipsUnpaid()
    {
        Game.Start();
        Game.ToHangar();
        Game.Click("Shop");
        // The fuel pack adds one day to GameLength. The storage program spends the remaining chips
        // down to 0, adds 5 space (55), earns buyShop and sets storeCargo[1].
        int days = GameStateCS.GameLength;
        Game.Click("Fuel Pack");
        Game.Click("Buy");
        Assert.Equal(days + 1, GameStateCS.GameLength);
        Game.Click("Storage Faciliating Program");
        Assert.True(Game.Shows("+5 storage spaces"));
        Game.Click("Buy");
        Assert.Equal(0, GameStateCS.Credits.credits);
        Assert.Equal(55, Game.Ship.totalSize);
        Assert.Equal(days + 1, GameStateCS.GameLength);
        Assert.True(GameStateCS.achivements.EarnedAchievements[(int)Achivements.AchivementType.buyShop]);
        Assert.True(GameStateCS.achivements.storeCargo[1]);
        Assert.True(Game.HasButton("V"));
        Game.Click("Storage Faciliating Program");
        Assert.True(Game.Shows("Already Purchased Item."));
        Assert.True(Game.Shows("Owned"));
        Game.Click("Nano Cargo Crates");
        // With no chips left the item offers Buy Chips. The purchase fails, so the store message
        // shows and chips stay at 0.
        Game.Click("Buy Chips");
        Assert.True(Game.Shows("Unable to connect to App Store."));
        Game.Click("Ok.");
        Assert.Equal(0, GameStateCS.Credits.credits);
        Game.Click("Exit");
        Assert.True(Game.Shows("Storage Faciliating Program"));
        Assert.True(Game.HasButton("Repair"));
    }
}
