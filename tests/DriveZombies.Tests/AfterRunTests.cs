/*
 * Drives the game's after-run flow end to end against a local Server: a crash, the revive offer,
 * achievement screens, the rate prompt, the name prompt and the closing screen. Each test checks
 * what is shown, what PlayerPreferences keeps and what the server holds. Each scenario begins with
 * Over, which starts a run with Drive and ends it with Crash. Then and Stats click through screens
 * and return the listing of the screen each click leads to. Game state is static, so most tests
 * set the preferences and HUD values they depend on after Over and before the screen that reads
 * them.
 */
using System;
using System.IO;
using DriveZombies.Host;
using UnityEngine;
using Xunit;

namespace DriveZombies.Tests
{
    public class AfterRunTests
    {
        // A run with the tutorial done, against the server at url, by a user named `name` (null: none chosen yet),
        // past its countdown on a road that spawns no hurdles.
        static void Drive(string url, string name = "Zed")
        {
            RunTests.Start(true, url);
            // The name is set after Start, so passing null leaves it as Start left it;
            // TheFirstRunAsksForANameThatIsFreeAndNotEmpty needs this to reach the name prompt.
            if (name != null)
                PlayerPreferences.userName = name;
            GUIMaker.numelem1 = 0;
            Game.Command("wait 190");
        }

        // Ends the run by crashing into a hurdle's centre.
        static string Crash()
        {
            CombatTests.Place(CombatTests.Spawning().damageCarPool, RunTests.Car().position.x, 25);
            // The returned listing covers the ten frames after the hurdle is placed, which is
            // where the revive test finds the offer.
            return Game.Command("wait 10");
        }

        static string Over(string url, string name = "Zed")
        {
            Drive(url, name);
            return Crash();
        }

        // A command, and the frame after it that shows the screen it leads to, with their log lines.
        static string Then(string command)
        {
            return Fresh.Logged(command) + Fresh.Logged("wait 1");
        }

        // The second button (Cancel on the revive offer, Continue on an achievement) until the run's closing screen shows.
        static string Stats()
        {
            // Each pass clicks once and stops as soon as a listing holds no achievement screen, so
            // the result is whatever screen comes next: the closing screen, or the rate prompt
            // when that is due.
            string listing = Then("click 1");
            while (listing.Contains("NEW ACHIEVEMENT:"))
                listing = Then("click 1");
            return listing;
        }

        static HUD Hud()
        {
            return GameObject.Find("HUD").GetComponent<HUD>();
        }

        static AfterLosingMenu Menu()
        {
            return GameObject.Find("AfterLosingDialog").GetComponent<AfterLosingMenu>();
        }

        [Fact]
        public void ReviveSpendsItsCoinsAndCarriesTheRunOnTooFewAskBillingCancelOrTimeOutShowTheAdATutorialRunGetsNone()
        {
            using (Server server = new Server())
            {
                // Reviving costs 10 of these 15 coins, leaving 5 (see the coinCount asserts),
                // which is too few for the second crash's offer.
                ShopTests.Earn(server, 15);
                Drive(server.Url);
                RunTests.Car().position += new Vector3(0, 0, 3000);
                Game.Command("wait 1");
                Assert.Contains("Label \"Almost there...go for the record!\"\nLabel texture=ImageReviveTexture\nLabel \"Revive\"\nLabel \" Now !\"\nLabel \"10\"", Crash());
                Assert.Equal("carCrashTexture", Menu().crashPictureStyle.normal.background.name);
                // Button 0 is Revive and button 1 is Cancel; the countdown label reads 10 at the
                // crash, 9 here and 1 after 270 frames in the third scenario.
                Assert.Contains("Label \"9\"\n[0] Button \"\" style=reviveBtnStyle\n[1] Button \"\" style=reviveCancelStyle", Game.Command("wait 30"));
                // These are set after the crash and before reviving, so the asserts below show
                // that reviving keeps this run's miles and kills instead of resetting them.
                Hud().milesDriven = 31.4f;
                Hud().zombiesKilled = 4;
                Assert.Contains(" state Ready\n", Game.Command("click 0"));
                // The prefs file already holds 5 coins (15 - 10) right after the click, so
                // reviving saves the store at once.
                Assert.Contains("int\tcoinCount\t5", File.ReadAllText(Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt")));
                Assert.True(PlayerPreferences.isRevived);
                Assert.Equal(31.4f, Hud().milesDriven);
                Assert.Equal(4, Hud().zombiesKilled);
                Game.Command("wait 190");
                Assert.Equal(5, PlayerPreferences.coinCount);
                Assert.Contains("<TotalCoins>5</TotalCoins>", ShopTests.ServerCoins(server));
                Assert.Equal(1, CombatTests.Private(CombatTests.Spawning(), "Level"));
                Assert.True(Hud().milesDriven > 31.4f);

                // Second crash, with only 5 coins: Revive asks billing for coinspkg1, which the
                // stub answers unpaid, leaving coins and isRevived unchanged; Cancel then shows
                // the ad.
                Over(server.Url);
                Assert.Contains("log: billing: BuyProduct coinspkg1 unpaid", Fresh.Logged("click 0"));
                Assert.Equal(5, PlayerPreferences.coinCount);
                Assert.False(PlayerPreferences.isRevived);
                Assert.Contains("log: ad shown", Fresh.Logged("click 1"));
                Assert.DoesNotContain("Revive", Game.Command("wait 1"));

                // Third crash, left to run out: 270 frames bring the countdown to 1, and 30 more
                // close the offer with the ad, as Cancel does.
                Over(server.Url);
                Assert.Contains("Label \"1\"", Game.Command("wait 270"));
                string listing = Fresh.Logged("wait 30");
                Assert.Contains("log: ad shown", listing);
                Assert.DoesNotContain("Revive", listing);

                // Start(false) begins a tutorial run; tilting ends it within 400 frames, and it
                // sets reviveFromTutorial without ever offering a revive.
                RunTests.Start(false, server.Url);
                Game.Command("wait 200");
                Game.Command("tilt 0.6 0");
                listing = Game.Command("wait 400");
                Assert.Contains("state GameOver", listing);
                Assert.True(PlayerPreferences.reviveFromTutorial);
                Assert.DoesNotContain("Revive", listing);
            }
        }

        [Fact]
        public void TotalsStreakCarFlagAndBestsAreAddedShownSavedAndKeptAfterARestart()
        {
            using (Server server = new Server())
            {
                Over(server.Url);
                // 104 on the HUD is 10.4 miles, so total miles become 3 + 10.4 = 13.4, total kills
                // 10 + 7 = 17 and dtm 1 + 10.4 = 11.4; best miles rises to 10.4, while best kills
                // stays 9 because 7 is less.
                PlayerPreferences.totalMiles = 3;
                PlayerPreferences.totalKills = 10;
                PlayerPreferences.bestMiles = 4;
                PlayerPreferences.bestKills = 9;
                PlayerPreferences.dtm = 1;
                // isReviewed keeps the rate prompt, which is due from 2.5 miles, from stopping
                // Stats before it reaches the closing screen.
                PlayerPreferences.isReviewed = true;
                Hud().milesDriven = 104;
                Hud().zombiesKilled = 7;
                string listing = Stats();
                Assert.Contains("Label \"\\n 10.4 MILES\"", listing);
                Assert.Contains("Label \" 7 ZOMBIES!\"", listing);
                Assert.Contains("Label \"\\n 10.4 Miles\"\nLabel \"\\n and\"\nLabel \"\\n 9 Kills\"", listing);
                Assert.Equal(13.4f, PlayerPreferences.totalMiles, 3);
                Assert.Equal(17, PlayerPreferences.totalKills);
                Assert.Equal(11.4f, PlayerPreferences.dtm, 3);
                Assert.False(PlayerPreferences.joatSportsCarLock);
                Assert.True(PlayerPreferences.joatJeepLock);
                Assert.InRange((DateTime.Now - PlayerPreferences.lastGameDateTime).TotalSeconds, 0, 5);
                Assert.Equal(10.4f, PlayerPreferences.bestMiles, 3);
                Assert.Equal(9, PlayerPreferences.bestKills);

                // The game restarts with the same persistentDataPath, so the values below must be
                // read back from what was saved.
                Fresh.Start(Application.persistentDataPath, "--server", server.Url);
                Assert.Equal(13.4f, PlayerPreferences.totalMiles, 3);
                Assert.Equal(17, PlayerPreferences.totalKills);
                Assert.Equal(10.4f, PlayerPreferences.bestMiles, 3);
                Assert.Equal(9, PlayerPreferences.bestKills);
                Assert.False(PlayerPreferences.joatSportsCarLock);
                Assert.InRange((DateTime.Now - PlayerPreferences.lastGameDateTime).TotalSeconds, 0, 5);
            }
        }

        [Fact]
        public void TheFirstRunAsksForANameThatIsFreeAndNotEmpty()
        {
            using (Server server = new Server())
            {
                // Another device takes Ann first; the server compares names ignoring case, so the
                // Ann typed later is refused.
                ShopTests.Post(server, "IMEI", "another-device", "PageName", "registeruser.aspx", "USER_NAME", "Ann");
                // With no name set, Cancel on the revive offer leads to the name prompt.
                Over(server.Url, null);
                string listing = Then("click 1");
                Assert.Contains("Label \"Please choose your username.\\nUse your Twitter handle if you have one (i.e. @johnsmith).\"\n[0] TextField \"\"\nLabel \"Enter Name\"", listing);
                Game.Command("type 0 Ann");
                Assert.Contains("Label \"Please Wait...\"", Game.Command("click 1"));
                // The server's "User With this name Alreday exist" status is shown as "Name
                // already exists" one frame after Please Wait.
                Assert.Contains("Label \"Name already exists\"", Game.Command("wait 1"));
                Assert.Contains("Label \"Re-enter Name\"", Then("click 1"));
                Game.Command("type 0 Zed");
                Game.Command("click 1");
                Assert.DoesNotContain("TextField", Game.Command("wait 1"));
                Assert.Equal("Zed", PlayerPreferences.userName);
                // The server now refuses Zed for the other device, which shows the accepted name
                // was registered there.
                Assert.Contains("Alreday exist", ShopTests.Post(server, "IMEI", "another-device", "PageName", "registeruser.aspx", "USER_NAME", "Zed"));
            }
        }

        [Fact]
        public void TheRunsScoreGoesToTheServerAndTheLeaderboardShowsIt()
        {
            using (Server server = new Server())
            {
                Over(server.Url);
                // 23 on the HUD is 2.3 miles, the score the leaderboard row shows.
                Hud().milesDriven = 23;
                Hud().zombiesKilled = 6;
                Stats();
                // Button 1 on the closing screen loads MainMenu (see the share test), and button 3
                // there opens the leaderboard, where this device's only run ranks first.
                Game.Command("click 1");
                Game.Command("click 3");
                Assert.Contains("Label \"\\t\\t1. \"\nLabel \" 2.3\"\nLabel \" - Zed\"", Game.Command("wait 1"));
            }
        }

        [Fact]
        public void EachMetAchievementIsShownUnlockedPaidThroughTheServerAndSharingOnceEarnsShareMaster()
        {
            using (Server server = new Server())
            {
                Over(server.Url);
                // Cancel on the revive offer leads, with the tutorial done, to the License to Kill
                // achievement worth 5 coins, which are paid on both the device and the server.
                string listing = Then("click 1");
                Assert.Contains("Label \"NEW ACHIEVEMENT:\"\nLabel texture=icon11\nLabel \"\\nLicense to Kill\"\nLabel \"5 COINS\"\nLabel \"\\nYou have completed the Tutorial and have earned the License to Kill achievement.\"\nLabel \"\\nYou've also earned 5 Coins!\"", listing);
                Assert.False(PlayerPreferences.ACH1Lock);
                Assert.Equal(5, PlayerPreferences.coinCount);
                Assert.Contains("<TotalCoins>5</TotalCoins>", ShopTests.ServerCoins(server));
                // Sharing (button 0) posts to the wall and earns ShareMaster, shown next; its 5
                // coins bring both totals to 10 and the done count to 2.
                Assert.Contains("log: Facebook wall I have completed the Tutorial and have earned the License to Kill achievement in Drive with Zombies on Android.", Fresh.Logged("click 0"));
                Assert.Contains("Label \"\\nShareMaster\"", Then("click 1"));
                Assert.False(PlayerPreferences.ACH24Lock);
                Assert.Contains("YOU DROVE", Then("click 1"));
                Assert.Equal(10, PlayerPreferences.coinCount);
                Assert.Contains("<TotalCoins>10</TotalCoins>", ShopTests.ServerCoins(server));
                Assert.Equal(2, PlayerPreferences.doneAchievements);
                Assert.Equal(8, PlayerPreferences.progress);
            }
        }

        [Fact]
        public void AfterTwoAndAHalfMilesRateOpensTheStoreAndRateOrSkipMarkTheReviewDone()
        {
            using (Server server = new Server())
            {
                // Both buttons are tried on the same server, each after a fresh crash; 25 on the
                // HUD is 2.5 miles, enough for the prompt to show.
                foreach (string button in new[] { "click 0", "click 1" })
                {
                    Over(server.Url);
                    Hud().milesDriven = 25;
                    Assert.Contains("Label \"\\nPlease show us some love by giving us a 5 star review :)\"\n[0] Button \"\" style=rateApp\n[1] Button \"\" style=skip", Then("click 1"));
                    string output = Then(button);
                    // Only Rate (button 0) opens the store page; both buttons mark the review done
                    // and lead on to an achievement.
                    Assert.Equal(button == "click 0", output.Contains("log: open URL https://market.android.com/details?id=com.brilaro.drivingwithzombies"));
                    Assert.True(PlayerPreferences.isReviewed);
                    Assert.Contains("NEW ACHIEVEMENT:", output);
                }
            }
        }

        [Fact]
        public void ShareProgressPostsTheBestsAndEachWayOnClearsTheReviveFlags()
        {
            using (Server server = new Server())
            {
                // Each pair is a closing-screen button and the scene it loads.
                foreach (string[] way in new[] { new[] { "2", "Main Scene" }, new[] { "3", "GarageMenu" }, new[] { "4", "ArsenalMenu" }, new[] { "1", "MainMenu" } })
                {
                    Over(server.Url);
                    PlayerPreferences.bestMiles = 12.5f;
                    PlayerPreferences.bestKills = 40;
                    Stats();
                    // The flags are set after Stats, so only the navigation below can clear them.
                    PlayerPreferences.isRevived = PlayerPreferences.reviveFromTutorial = true;
                    // Button 0 posts the stored bests, 12.5 miles and 40 kills, not this run's
                    // figures, and the way button is still clickable after it.
                    Assert.Contains("log: Facebook wall I drove 12.5 miles and killed 40 zombies in Drive with Zombies on Android.", Fresh.Logged("click 0"));
                    Game.Command("click " + way[0]);
                    Assert.Equal(way[1], PlayerLoop.sceneName);
                    Assert.False(PlayerPreferences.isRevived || PlayerPreferences.reviveFromTutorial);
                }
            }
        }

        [Fact]
        public void AnAchievementQueuedWithTheServerDownIsSentWhenTheNextRunOpensAndTheServerTotalTaken()
        {
            Server server = new Server();
            string url = server.Url;
            // Disposing the server before the run leaves nothing answering at the address, so the
            // achievement's payment is queued in pendingCallRequest inside a Game element.
            server.Dispose();
            Over(url);
            Then("click 1");
            Game.Command("wait 1");
            Assert.True(PlayerPreferences.pendingCall);
            Assert.EndsWith("<Achievement><pageName>availAchievement.aspx</pageName><achievid>1</achievid><gainedCoins>5</gainedCoins></Achievement></Game>", PlayerPreferences.pendingCallRequest);
            // A new server on the same port holds 20 coins for the device; button 2 loads Main
            // Scene, and the new run sends the queued Achievement, whose 5 gainedCoins the server
            // adds (20 + 5 = 25); the device then takes that total and empties the queue.
            using (server = new Server(new Uri(url).Port))
            {
                ShopTests.Earn(server, 20);
                Stats();
                Game.Command("click 2");
                Game.Command("wait 1");
                Assert.Equal("<Game></Game>", PlayerPreferences.pendingCallRequest);
                Assert.False(PlayerPreferences.pendingCall);
                Assert.Equal(25, PlayerPreferences.coinCount);
                Assert.Contains("<TotalCoins>25</TotalCoins>", ShopTests.ServerCoins(server));
            }
        }

        [Fact]
        public void AchievementsComeInTheirOrderEachAtItsThresholdAndNoneJustBelowThem()
        {
            using (Server server = new Server())
            {
                // These are the coins for achievements 1 to 24 in order; they add up to 645 (145 +
                // 190 + 190 + 105 + 15), the final total on both the device and the server.
                int[] coins = { 5, 5, 10, 25, 100, 5, 10, 25, 50, 100, 5, 5, 10, 20, 50, 100, 20, 25, 10, 25, 25, 5, 5, 5 };
                Over(server.Url);
                // 1000 on the HUD is 100 miles; this and the values below are set to reach every
                // achievement's threshold.
                Hud().milesDriven = 1000;
                PlayerPreferences.totalMiles = 2351;
                PlayerPreferences.totalKills = 200000;
                PlayerPreferences.allGunsEmpty = true;
                PlayerPreferences.joatJeepLock = PlayerPreferences.joatFormula1Lock = PlayerPreferences.joatPickupLock = PlayerPreferences.joatSportyTruckLock = PlayerPreferences.joatAmericanClassicLock = PlayerPreferences.joatCopCarLock = false;
                PlayerPreferences.minigunKillCount = 5000;
                PlayerPreferences.lgdtDiff = 7;
                PlayerPreferences.lgdtDiffFive = 5;
                PlayerPreferences.driveOverCount = 1000;
                PlayerPreferences.fbLike = PlayerPreferences.twLike = PlayerPreferences.shareMaster = PlayerPreferences.isReviewed = true;
                string listing = Then("click 1");
                for (int i = 1; i <= 24; i++)
                {
                    // Each screen is matched by the UserPrefs field achName1 to achName24, read by
                    // reflection, together with its coin figure.
                    Assert.Contains("Label \"\\n" + typeof(UserPrefs).GetField("achName" + i).GetValue(null) + "\"\nLabel \"" + coins[i - 1] + " COINS\"", listing);
                    listing = Then("click 1");
                }
                Assert.Contains("YOU DROVE", listing);
                Assert.Equal(645, PlayerPreferences.coinCount);
                Assert.Contains("<TotalCoins>645</TotalCoins>", ShopTests.ServerCoins(server));
                Assert.Equal(100, PlayerPreferences.progress);

                // The same counters are now one step short: 4.9 miles this run and as best, 4999
                // minigun kills, streaks of 6 and 4, and 999 drive-overs; with ACH1Lock false as
                // after the first achievement, the closing screen follows directly.
                Over(server.Url);
                Hud().milesDriven = 49;
                PlayerPreferences.ACH1Lock = false;
                PlayerPreferences.totalMiles = 5;
                PlayerPreferences.totalKills = 49;
                PlayerPreferences.bestMiles = 4.9f;
                PlayerPreferences.joatSportsCarLock = PlayerPreferences.joatFormula1Lock = PlayerPreferences.joatPickupLock = PlayerPreferences.joatSportyTruckLock = PlayerPreferences.joatAmericanClassicLock = PlayerPreferences.joatCopCarLock = false;
                PlayerPreferences.minigunKillCount = 4999;
                PlayerPreferences.lgdtDiff = 6;
                PlayerPreferences.lgdtDiffFive = 4;
                PlayerPreferences.driveOverCount = 999;
                PlayerPreferences.isReviewed = true;
                Assert.Contains("YOU DROVE", Then("click 1"));
            }
        }

        [Fact]
        public void StreaksCountTheDayAfterTheLastGameFiveMileDaysOnlyAtFiveMilesAndBothEndAfterTwoDaysOff()
        {
            using (Server server = new Server())
            {
                // days since the last game and since the last five-mile day, miles so far that day; then lgdtDiff, lgdtDiffFive, miles so far
                double[,] cases = { { 0.5, 0.5, 1, 3, 2, 2 }, { 1.5, 1.5, 4, 4, 3, 0 }, { 1.5, 1.5, 3, 4, 2, 4 }, { 2.5, 2.5, 4, 0, 0, 5 } };
                // Each run adds 1 mile (10 on the HUD) starting from lgdtDiff 3 and lgdtDiffFive
                // 2. In the second row a new day and 4 + 1 = 5 miles raise the streaks to 4 and 3
                // and reset dtm to 0. In the third row 3 + 1 = 4 miles raises only lgdtDiff. In
                // the fourth row, 2.5 days off drop both streaks to 0 and dtm stays at 5.
                for (int i = 0; i < cases.GetLength(0); i++)
                {
                    Over(server.Url);
                    Hud().milesDriven = 10;
                    PlayerPreferences.lastGameDateTime = DateTime.Now.AddDays(-cases[i, 0]);
                    DateTime five = PlayerPreferences.lastGameDateTimeFive = DateTime.Now.AddDays(-cases[i, 1]);
                    PlayerPreferences.dtm = (float)cases[i, 2];
                    PlayerPreferences.lgdtDiff = 3;
                    PlayerPreferences.lgdtDiffFive = 2;
                    Then("click 1");
                    Assert.Equal(new[] { cases[i, 3], cases[i, 4], cases[i, 5] }, new double[] { PlayerPreferences.lgdtDiff, PlayerPreferences.lgdtDiffFive, PlayerPreferences.dtm });
                    Assert.InRange((DateTime.Now - PlayerPreferences.lastGameDateTime).TotalSeconds, 0, 5);
                    // The five-mile date moves only in the row whose dtm resets to 0.
                    Assert.Equal(cases[i, 5] == 0, PlayerPreferences.lastGameDateTimeFive != five);
                }
            }
        }
    }
}
