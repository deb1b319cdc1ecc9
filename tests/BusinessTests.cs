/*
 * Plays the office and sourcing menus through a Session, then checks notifications, the values
 * saved in Main.ini and the player's money and wanted level. Each test builds its own Session, so
 * it starts from a fresh copy of the shipped data plus the Main.ini values it passes. Those values
 * are written before start-up, so the program loads them as saved progress. Menu items are picked
 * by their text with Choose, and world changes are driven by Play commands. Mission tests count
 * the vehicles, tasks and blips that the host prints.
 */
using System.Linq;
using Xunit;

namespace SmugglersRunBusiness.Tests
{
    public class BusinessTests
    {
        /// <summary>
        /// Standing at Office brings up the business-menu prompt, and standing at Sourcing brings
        /// up the sourcing prompt. Both are sent to Play as "at x y z" commands.
        /// </summary>
        private const string Office = "at -1243.65 -3018.09 -44";
        private const string Sourcing = "at -1293.48 -3022.18 -49.5";

        /// <summary>
        /// Parses with the invariant culture so the saved value reads the same on any machine
        /// locale. A missing key gives null, and float.Parse then throws.
        /// </summary>
        private static float Stocks(Session s)
        {
            return float.Parse(s.Read("Main.ini", "Setup", "StocksValue"), System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Takes the second space-separated word of a host line, e.g. "vehicle 6 created: Cuban800
        /// at ..." gives 6.
        /// </summary>
        private static int Id(string created)
        {
            return int.Parse(created.Split(' ')[1]);
        }

        [Fact]
        public void StartUpLoadsTheScriptsAndSavedProgress()
        {
            // Saved level 3 gives Max Stocks 60. With level 1 giving 20 and level 2 giving 40 in
            // other tests, capacity is 20 per level.
            using (var s = new Session("Setup/BuisnessLevel=3", "Setup/StocksValue=5000"))
            {
                // Lines are read right after start-up, before any command, so these creations come
                // from Host.Start alone, in this order.
                Assert.Equal(new[] { "script BusinessStuff created", "script CustomizeHanger created", "script Hanger created" },
                    s.Host.Lines.Where(l => l.StartsWith("script")));
                Assert.Contains("help: Press E to Open the Business Menu", s.Play(Office));
                Assert.Contains("help: Press E to Source a plane or heli", s.Play(Sourcing));
                s.Play(Office, "key E");
                var shown = s.Choose("Product Options", "Buy/Sell Product", "Show Product Value/Count");
                Assert.Contains("notify: Level: 3/20", shown);
                Assert.Contains("notify: Max Stocks: 60", shown);
                Assert.Contains("notify: Stock Value: $5000", shown);
            }
        }

        [Fact]
        public void ConfigThatFailsToLoadGivesTheNotice()
        {
            using (var s = new Session())
            {
                // Replacing Main.ini with a folder of the same name makes reading it fail. That
                // failure is what brings up the notice, which calls the file Config.ini.
                System.IO.File.Delete(Session.Data + "Main.ini");
                System.IO.Directory.CreateDirectory(Session.Data + "Main.ini");
                s.Play(Office, "key E");
                Assert.Contains("notify: ~r~Error~w~: Config.ini Failed To Load.", s.Host.Lines);
            }
        }

        [Fact]
        public void BuyAndSellTheBusiness()
        {
            using (var s = new Session())
            {
                // With 1000000 the purchase is refused and the level stays 0. With 2000000 it
                // succeeds and leaves 1000000, so the price is 1000000 and the player needs more
                // than that.
                s.Play("money 1000000", Office, "key E");
                s.Choose("Purchase Options", "Buy/Sell Smuggler's Run Business", "Buy");
                Assert.Equal("0", s.Read("Main.ini", "Setup", "BuisnessLevel"));
                s.Play("money 2000000");
                Assert.Contains("notify: Max Stocks: 20", s.Choose("Buy"));
                Assert.Equal("1", s.Read("Main.ini", "Setup", "BuisnessLevel"));
                Assert.Equal(1000000, GTA.Game.Player.Money);
                // Once the level is 1, Buy is refused instead of charging again.
                Assert.Contains("notify: Ron: Get out of here!, you already own this business", s.Choose("Buy"));
                s.Choose("Sell");
                Assert.Equal("0", s.Read("Main.ini", "Setup", "BuisnessLevel"));
            }
        }

        [Fact]
        public void SellNeedsASavedBusinessAndClearsItsSavedStock()
        {
            using (var s = new Session())
            {
                s.Play(Office, "key E");
                s.Choose("Purchase Options", "Buy/Sell Smuggler's Run Business");
                Assert.Contains("notify: Ron: Get out of here!, you dont own any of these buisnesses ", s.Choose("Sell"));
            }
            // Selling with saved progress resets BuisnessLevel, stockslevel and StocksValue to 0.
            // The earlier block shows Sell is refused when the level is 0.
            using (var s = new Session("Setup/BuisnessLevel=3", "Setup/stockslevel=4", "Setup/StocksValue=700000"))
            {
                s.Play(Office, "key E");
                s.Choose("Purchase Options", "Buy/Sell Smuggler's Run Business", "Sell");
                Assert.Equal("0", s.Read("Main.ini", "Setup", "BuisnessLevel"));
                Assert.Equal("0", s.Read("Main.ini", "Setup", "stockslevel"));
                Assert.Equal(0, Stocks(s));
            }
        }

        [Fact]
        public void UpgradesGoInOrderAndNeedMoreMoneyThanThePrice()
        {
            using (var s = new Session("Setup/BuisnessLevel=1"))
            {
                // Upgrade 2 is refused first because the level is 1. Upgrade 1 is refused at
                // exactly 350000, and after it succeeds at 350001 one dollar is left, so its price
                // is 350000 and money must exceed it.
                s.Play("money 350000", Office, "key E");
                s.Choose("Purchase Options", "Expand Business");
                Assert.Contains("notify: Ron: Sorry Boss you will have to purchase the previous upgrade before puchasing this one",
                    s.Choose("Upgrade 2 :"));
                Assert.Contains("notify: Ron: Sorry Boss you dont have enough money to purchase this upgrade", s.Choose("Upgrade 1 :"));
                s.Play("money 350001");
                Assert.Contains("notify: Max Stocks: 40", s.Choose("Upgrade 1 :"));
                Assert.Equal("2", s.Read("Main.ini", "Setup", "BuisnessLevel"));
                Assert.Equal(1, GTA.Game.Player.Money);
                Assert.Contains("notify: Next Level: 2/20", s.Choose("Show Payouts"));
            }
        }

        [Fact]
        public void TradeProductWithinCapacityAndMoney()
        {
            using (var s = new Session("Setup/BuisnessLevel=1"))
            {
                // Buy X1 with 250000 is refused and stockslevel stays 0.
                s.Play("money 250000", Office, "key E");
                s.Choose("Product Options", "Buy/Sell Product", "Buy X1:");
                Assert.Equal("0", s.Read("Main.ini", "Setup", "stockslevel"));
                // Each unit costs 250000: two Buy X10 take 5000000 of the 6000000 and leave
                // 1000000. Level 1 holds 20 units, so both later buys are refused as full.
                s.Play("money 6000000");
                s.Choose("Buy X10:");
                s.Choose("Buy X10:");
                Assert.Contains("notify: Ron: Sorry Boss, were full, we canot store any more stocks, please sell stocks or upgrade ",
                    s.Choose("Buy X1:"));
                Assert.Contains("notify: Ron: Sorry Boss, were full, we canot store any more stocks, please sell stocks or upgrade ",
                    s.Choose("Buy X10:"));
                Assert.Equal("20", s.Read("Main.ini", "Setup", "stockslevel"));
                // The 20 units are valued at 3500000, which is 175000 each. Selling all adds that
                // value to the remaining 1000000 and zeroes both saved values.
                Assert.Equal(3500000, Stocks(s));
                Assert.Contains("notify: Stock Value: $3500000", s.Choose("Show Product Value/Count"));
                s.Choose("Sell - All Stocks");
                Assert.Equal(1000000 + 3500000, GTA.Game.Player.Money);
                Assert.Equal("0", s.Read("Main.ini", "Setup", "stockslevel"));
                Assert.Equal(0, Stocks(s));
            }
        }

        [Fact]
        public void BuyTheGunLockerOnce()
        {
            using (var s = new Session())
            {
                // Unlike the business and the upgrades, exactly 1000000 is enough here: 999999 is
                // refused and 1000000 leaves 0. The flag is saved under Extra/GunLockerBought and
                // blocks a second purchase.
                s.Play("money 999999", Office, "key E");
                s.Choose("Extra", "Extra Additions");
                Assert.Contains("notify: Ron: You Dont Have Enought Money For a gun locker", s.Choose("Gun Locker"));
                s.Play("money 1000000");
                s.Choose("Gun Locker");
                Assert.Equal("1", s.Read("Main.ini", "Extra", "GunLockerBought"));
                Assert.Equal(0, GTA.Game.Player.Money);
                Assert.Contains("notify: Ron: Sorry boss you have allready bought this upgrade", s.Choose("Gun Locker"));
            }
        }

        [Theory]
        [InlineData(8, 1250000)]
        [InlineData(12, 2450000)]
        public void PayoutAddsTheLevelsGainEveryWaitTimeFrames(int level, float gain)
        {
            // WaitTime=5 with DisplayWait=1 makes the first five ticks show a countdown from 5 to
            // 1 and pay nothing. The sixth tick adds the level's gain to StocksValue: 1250000 at
            // level 8 and 2450000 at level 12.
            using (var s = new Session("Setup/BuisnessLevel=" + level, "Setup/WaitTime=5", "Setup/DisplayWait=1"))
            {
                var shown = s.Play("tick 5");
                Assert.Equal(new[] { "notify: Time Until Next Pay: 5", "notify: Time Until Next Pay: 4", "notify: Time Until Next Pay: 3",
                    "notify: Time Until Next Pay: 2", "notify: Time Until Next Pay: 1" }, shown);
                Assert.Equal(0, Stocks(s));
                Assert.Contains("notify: Annual Gain: $" + gain, s.Play("tick 1"));
                Assert.Equal(gain, Stocks(s));
            }
        }

        [Fact]
        public void SourceTheAircraftShownInTheList()
        {
            using (var s = new Session())
            {
                s.Play(Sourcing, "key E");
                s.Choose("Source Civilian", "Aircraft");
                // Right moves the selection in the aircraft list. The created vehicle's model is
                // then compared with the hash expected for that entry.
                s.Play("key Right");
                var shown = s.Choose("Source Vehicle");
                Assert.Contains("notify: Ron : ok the vehicle has been located at Trevor Phillip's Airfield ", shown);
                var plane = shown.Single(l => l.StartsWith("vehicle "));
                Assert.StartsWith("vehicle 1 created: " + unchecked((int)0x97E55D11), plane);
                Assert.Contains("blip 2 created: Retreive Air Vehicle at (1558.32, 3205.76, 41)", shown);
                // Moving vehicle 1 moves its blip with it. Destroying the vehicle deletes both the
                // vehicle and blip 2.
                s.Play("place 1 10 20 30");
                Assert.Contains("blip 2: Retreive Air Vehicle at (10, 20, 30)", s.Play("world"));
                shown = s.Play("destroy 1");
                Assert.Contains("vehicle 1 deleted: " + unchecked((int)0x97E55D11), shown);
                Assert.Contains("blip 2 removed: Retreive Air Vehicle", shown);
            }
        }

        [Fact]
        public void MovingConvoyLoopsAndPaysWhenAllThreeAreDestroyed()
        {
            using (var s = new Session("Setup/BuisnessLevel=1"))
            {
                s.Play(Office, "key E");
                // The mission creates three vehicles, each with a driver told to shoot at the
                // player. Only the first listed vehicle's route is checked.
                var shown = s.Choose("Moving Convoy (Missions)", "Moving Convoy", "Mission 1 (HalfTrack)");
                var ids = shown.Where(l => l.StartsWith("vehicle ")).Select(Id).ToList();
                Assert.Equal(3, ids.Count);
                Assert.Equal(3, shown.Count(l => l.Contains("shoot from the vehicle at the player")));
                Assert.Contains("task: ped 1 drive vehicle " + ids[0] + " to (261.56, 6566.24, 31) (radius 20, speed 160)", shown);
                // Placing the lead vehicle on its first point makes it drive to the next point,
                // and the speed drops from 160 to 140.
                shown = s.Play("place " + ids[0] + " 261.56 6566.24 31");
                Assert.Contains("task: ped 1 drive vehicle " + ids[0] + " to (-2161.85, -365.01, 13) (radius 20, speed 140)", shown);
                // Destroying two of the three pays nothing. Only the third destruction adds 101000
                // at level 1.
                s.Play("destroy " + ids[0], "destroy " + ids[1]);
                Assert.Equal(0, Stocks(s));
                shown = s.Play("destroy " + ids[2]);
                Assert.Contains("notify: Ron : ok good enemy vehicle Destroyed ", shown);
                Assert.Equal(101000, Stocks(s));
            }
        }

        [Fact]
        public void SmugglingCargoDeliveredWithoutWantedLevelPays()
        {
            using (var s = new Session("Setup/BuisnessLevel=1"))
            {
                s.Play(Office, "key E");
                // Mission 2 creates the Mogul with a Retrieve Aircraft blip on it. Getting in
                // raises the wanted level to 4.
                var shown = s.Choose("Smuggling Cargo (Missions)", "Smuggling Cargo", "Mission 2 (Mogul)");
                Assert.Contains("vehicle 1 created: Mogul at (-979.49, -3340.52, 14)", shown);
                Assert.Contains("blip 3 created: Retrieve Aircraft at (-979.49, -3340.52, 14)", shown);
                Assert.Contains("notify: Ron: Boss Lose the cops before delivering the plane", s.Play("enter 1"));
                Assert.Equal(4, GTA.Game.Player.WantedLevel);
                // Arriving at the drop point while wanted is refused. Clearing the wanted level
                // there delivers: 101000 is added, the Drop Point blip is removed and the player
                // is left on foot.
                Assert.Contains("notify: Ron: Lose the cops before delivering the plane", s.Play("at 1678.99 3238.1 40"));
                Assert.Equal(0, Stocks(s));
                shown = s.Play("wanted 0");
                Assert.Contains("notify: Ron: ok good shipment delivered", shown);
                Assert.Contains("blip 2 removed: Drop Point", shown);
                Assert.Equal(101000, Stocks(s));
                Assert.Contains("player at (1678.99, 3238.1, 40), money 0, wanted 0, on foot", s.Play("world"));
            }
        }

        [Fact]
        public void SmugglingCargoFailsWhenTheAircraftIsDestroyed()
        {
            using (var s = new Session())
            {
                s.Play(Office, "key E");
                s.Choose("Smuggling Cargo (Missions)", "Smuggling Cargo", "Mission 1 (Cuban 800)");
                // Choosing Mission 1 again while it runs deletes vehicles 1 to 3 and creates three
                // new ones. The new aircraft is vehicle 6.
                var shown = s.Choose("Mission 1 (Cuban 800)");
                Assert.Equal(new[] { 1, 2, 3 }, shown.Where(l => l.StartsWith("vehicle ") && l.Contains(" deleted: ")).Select(Id).OrderBy(i => i));
                Assert.Equal(3, shown.Count(l => l.StartsWith("vehicle ") && l.Contains(" created: ")));
                Assert.Contains("vehicle 6 created: Cuban800 at (-979.49, -3340.52, 14)", shown);
                s.Play("at -979 -3340 14");
                // Reaching the aircraft's spot does not make anything invincible.
                Assert.DoesNotContain("invincible True", string.Join("\n", s.Play("world")));
                // Destroying the aircraft fails the mission: vehicle 4 and the Drop Point blip are
                // removed and StocksValue stays 0.
                shown = s.Play("destroy 6");
                Assert.Contains("notify: Ron: Boss we needed that vehicle", shown);
                Assert.Contains("vehicle 4 deleted: " + unchecked((int)0x8FD54EBB), shown);
                Assert.Contains("blip 4 removed: Drop Point", shown);
                Assert.Equal(0, Stocks(s));
            }
        }

        [Fact]
        public void AirAssaultPaysWhenAllThreeAreDestroyed()
        {
            // At level 12 there are three hostile vehicles, each with a fight task and a blip.
            // Destroying the third adds 121000.
            using (var s = new Session("Setup/BuisnessLevel=12"))
            {
                s.Play(Office, "key E");
                var shown = s.Choose("Air Assault (Missions)", "Air Assault", "Mission 1 (Havok)");
                Assert.Equal(3, shown.Count(l => l.StartsWith("vehicle ")));
                Assert.Equal(3, shown.Count(l => l.Contains("fight against the player")));
                Assert.Equal(3, shown.Count(l => l.StartsWith("blip ")));
                s.Play("destroy 1", "destroy 2");
                Assert.Equal(0, Stocks(s));
                shown = s.Play("destroy 3");
                Assert.Contains("notify: Ron : ok good enemy vehicle Destroyed ", shown);
                Assert.Equal(121000, Stocks(s));
            }
        }
    }
}
