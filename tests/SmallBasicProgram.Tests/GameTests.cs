/*
 * End-to-end tests of the trading game, each driving a fresh process through Game. A test clicks
 * Play, then moves between shops by clicking their buttons, and answers the console prompts by
 * typing lines. It checks the result in two ways: by the printed lines it waits for, and by the
 * captions of the money and inventory labels, which xdotool finds as windows by exact name. Tests
 * run one at a time because they share a display.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

// Each test starts a game of its own, and all share one display: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SmallBasicProgram.Tests
{
    public class GameTests
    {
        [Fact]
        public void StartPrintsTheRulesAndShowsTheMapWithOnlyPlay()
        {
            // Dispose kills the process if it is still running and waits up to twenty seconds, so
            // a failing test leaves no game behind for the next one.
            using (var game = new Game())
            {
                game.Expect("Welcome To Trader!");
                game.Expect("Each time you visit a shop it will cost 100 money!");
                game.Expect("Good luck!");
                string window = Game.Window("Graphics Window");
                Assert.Contains("Geometry: 700x500", Game.Xdotool("getwindowgeometry " + window));
                // Reads the single pixel at 690,490, near the bottom right of the 700x500 window.
                // Until retries this because the map can be drawn after the window has reached its
                // size.
                Game.Until(() => Game.Run("import", "-window " + window + " -depth 8 -crop 1x1+690+490 txt:-").Contains("#CFE3C8"),
                    "the map's colour in the window");
                // Find does not wait, so this checks only that no shop button is shown at this
                // moment.
                Assert.Null(Game.Find("Shop 1"));
            }
        }

        [Fact]
        public void PlayGivesWayToTheShopsAndTheStartingLabels()
        {
            using (var game = new Game())
            {
                game.Click("Play");
                foreach (string caption in new[] { "Shop 1", "Shop 2", "Shop 3", "Shop 4", "Money: 1000",
                    "Wood In Inventory: 0", "Iron In Inventory: 0", "Oil In Inventory: 0" })
                {
                    Game.Window(caption);
                }
                // Passes only if Play has already gone by the time the last label has appeared.
                Assert.Null(Game.Find("Play"));
            }
        }

        [Fact]
        public void MovingToAShopTakesTheFeeAndShowsNewPrices()
        {
            using (var game = new Game())
            {
                game.Click("Play");
                var prices = game.Visit("Shop 3");
                // The game starts with 1000, and the move costs 100.
                Game.Window("Money: 900");
                Game.Window("You Are Here");
                AssertPrice(prices["wood"], 2, 20, 10);
                AssertPrice(prices["iron"], 5, 40, 20);
                AssertPrice(prices["oil"], 9, 80, 40);
            }
        }

        /// <summary>
        /// The label follows from the price against the midpoint: wood at 15 is above 10, so "Good
        /// price for selling"; exactly 10 gives "Neutral Price".
        /// </summary>
        static void AssertPrice((int Price, string Label) price, int lowest, int highest, int midpoint)
        {
            Assert.InRange(price.Price, lowest, highest);
            Assert.Equal(price.Price > midpoint ? "Good price for selling"
                : price.Price < midpoint ? "Good price for buying" : "Neutral Price", price.Label);
        }

        [Fact]
        public void BuyingPaysPriceTimesAmountAndNeverMoreThanTheMoneyNorBelowZero()
        {
            using (var game = new Game())
            {
                game.Click("Play");
                int wood = game.Visit("Shop 1")["wood"].Price;
                game.Type("buy", "wood", "3");
                game.Expect("Thank you for buying 3 wood");
                // With wood at 7, for example: 900 - 3 * 7 = 879.
                Game.Window("Money: " + (900 - 3 * wood));
                Game.Window("Wood In Inventory: 3");

                game.Visit("Shop 2");
                // 100 oil at 9 or more costs at least 900, more than the money left after two
                // fees.
                game.Type("buy", "oil", "100");
                game.Expect("You don't have enough money");
                // Clicking the shop the player stands at asks straight for the item and costs no
                // fee, so money stays at 800 less the wood.
                game.Click("Shop 2");
                game.Expect("Please type in 'wood', 'oil' or 'iron'");
                // A negative amount is refused with the same message, and money and oil stay
                // unchanged.
                game.Type("oil", "-5");
                game.Expect("You don't have enough money");
                Game.Window("Money: " + (800 - 3 * wood));
                Game.Window("Oil In Inventory: 0");
            }
        }

        [Fact]
        public void SellingAddsAmountTimesPriceAndNeverMoreThanTheStockNorBelowZero()
        {
            using (var game = new Game())
            {
                game.Click("Play");
                int bought = game.Visit("Shop 1")["iron"].Price;
                game.Type("buy", "iron", "2");
                game.Expect("Thank you for buying 2 iron");

                int sold = game.Visit("Shop 2")["iron"].Price;
                // Only 2 iron are held, so selling 3 is refused, and so is selling -1 wood.
                game.Type("sell", "iron", "3");
                game.Expect("You don't have enough iron");
                game.Click("Shop 2");
                game.Expect("Please type in 'wood', 'oil' or 'iron'");
                game.Type("wood", "-1");
                game.Expect("You don't have enough wood");
                game.Click("Shop 2");
                game.Expect("Please type in 'wood', 'oil' or 'iron'");
                game.Type("iron", "2");
                game.Expect("Thank you for selling 2 iron");
                // Two fees take 200 from the 1000 start, hence 800.
                Game.Window("Money: " + (800 - 2 * bought + 2 * sold));
                Game.Window("Iron In Inventory: 0");
            }
        }

        [Fact]
        public void CancellingAsksForAnotherShop()
        {
            using (var game = new Game())
            {
                game.Click("Play");
                game.Visit("Shop 4");
                game.Type("cancel");
                game.Expect("Please pick another shop");
            }
        }

        [Fact]
        public void ClickingTheShopYouStandAtKeepsPricesAndAnswerWithNoFee()
        {
            using (var game = new Game())
            {
                game.Click("Play");
                int wood = game.Visit("Shop 2")["wood"].Price;
                game.Type("buy", "wood", "1");
                game.Expect("Thank you for buying 1 wood");
                game.Click("Shop 2");
                game.Expect("Please type in 'wood', 'oil' or 'iron'");
                game.Type("wood", "1");
                game.Expect("Thank you for buying 1 wood");
                Game.Window("Money: " + (900 - 2 * wood));
                // The second click on Shop 2 printed no welcome line, so it did not count as a
                // visit.
                Assert.Single(game.Lines, line => line.StartsWith("Welcome To Shop"));
            }
        }

        [Fact]
        public void AnAmountThatIsNotANumberIsNotTaken()
        {
            using (var game = new Game())
            {
                game.Click("Play");
                game.Visit("Shop 1");
                // ReadNumber skips the line "a few" and takes the next line, 2.
                game.Type("buy", "oil", "a few", "2");
                game.Expect("Thank you for buying 2 oil");
                Game.Window("Oil In Inventory: 2");
            }
        }

        [Fact]
        public void TheClickAfterMoneyRunsOutLosesAndEndsTheProgram()
        {
            using (var game = new Game())
            {
                game.Click("Play");
                // Ten fees of 100 bring 1000 down to 0. The shops alternate so that each click is
                // a paid move, not a repeat click on the shop the player stands at.
                for (int move = 0; move < 10; move++)
                {
                    game.Visit(move % 2 == 0 ? "Shop 1" : "Shop 2");
                    game.Type("cancel");
                    game.Expect("Please pick another shop");
                }
                Game.Window("Money: 0");
                game.Click("Shop 3");
                game.CloseMessageAndExpectTheEnd();
                // The losing click printed no welcome line.
                Assert.Equal(10, game.Lines.Count(line => line.StartsWith("Welcome To Shop")));
            }
        }

        [Fact]
        public void TheClickAfterAMillionWinsAndEndsTheProgram()
        {
            // A trader can go bankrupt before the first good sale: then a new game is started.
            for (int attempt = 0; attempt < 5; attempt++)
            {
                using (var game = new Game())
                {
                    // A false result means the game ran low on money. Disposing the game ends its
                    // process, and the next attempt starts a new one.
                    if (TradeToAMillion(game))
                    {
                        int visits = game.Lines.Count(line => line.StartsWith("Welcome To Shop"));
                        game.Click("Shop 1");
                        game.CloseMessageAndExpectTheEnd();
                        Assert.Equal(visits, game.Lines.Count(line => line.StartsWith("Welcome To Shop")));
                        return;
                    }
                }
            }
            Assert.Fail("five games in a row went bankrupt");
        }

        /// <summary>
        /// Buys all it can of the item that is cheapest beside its highest price, and sells it once
        /// the price has risen by half, or when the money would not pay the next move. Returns
        /// whether the money reached a million; false where it is about to run out.
        /// </summary>
        static bool TradeToAMillion(Game game)
        {
            // These are the top prices that AssertPrice allows for each item.
            var highest = new Dictionary<string, double> { ["wood"] = 20, ["iron"] = 40, ["oil"] = 80 };
            // The money is tracked here alongside the game's own count, because the labels are
            // only waited for, never read.
            double money = 1000;
            string held = null;
            int amount = 0, boughtAt = 0;
            game.Click("Play");
            // Stops after 200 moves, or when nothing is held and 200 or less is left.
            for (int move = 0; move < 200 && (held != null || money > 200); move++)
            {
                // Cycles through Shop 1 to Shop 4, so each click is a paid move.
                var prices = game.Visit("Shop " + (move % 4 + 1));
                money -= 100;
                // Ranks items by price over highest price: wood 4/20 = 0.2 beats iron 20/40 = 0.5.
                string cheapest = highest.Keys.OrderBy(item => prices[item].Price / highest[item]).First();
                int price = prices[held ?? cheapest].Price;
                // Sells once the price is 1.5 times the buying price (bought at 4, sells at 6), or
                // when 100 or less is left for the next fee.
                if (held != null && (price >= 1.5 * boughtAt || money <= 100))
                {
                    game.Type("sell", held, amount.ToString());
                    game.Expect("Thank you for selling");
                    money += amount * price;
                    held = null;
                    if (money >= 1000000)
                    {
                        Game.Window("Money: " + money);
                        return true;
                    }
                }
                else if (held == null && price / highest[cheapest] <= 0.4 && money - 300 >= price)
                {
                    // With 900 money and a price of 4: (900 - 300) / 4 = 150 units, leaving 300.
                    amount = (int)((money - 300) / price);
                    game.Type("buy", cheapest, amount.ToString());
                    game.Expect("Thank you for buying");
                    money -= amount * price;
                    held = cheapest;
                    boughtAt = price;
                }
                else
                {
                    game.Type("cancel");
                    game.Expect("Please pick another shop");
                }
            }
            // Also returned when 200 moves pass without reaching a million.
            return false;
        }
    }
}
