/*
 * Tests the coin shops, the vehicle and weapon menus, the leaderboard and the queued purchase
 * against a real server process, checking coins and locks both in the profile and on the server
 * ledger. Post sends form fields straight to the server as another client would, and Earn and
 * ServerCoins use it to credit coins and read the total. Synced seeds a fresh data folder with
 * server coins through CoinMenu, then restarts into the scene under test, so every purchase starts
 * from a known balance. Anything the balance cannot cover goes to billing, which here logs the
 * product as unpaid and leaves coins and locks as they were.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Http;
using DriveZombies.Host;
using UnityEngine;
using Xunit;

namespace DriveZombies.Tests
{
    public class ShopTests
    {
        /// <summary>
        /// One client is shared by all posts. Each call blocks on Result, so the tests stay
        /// sequential.
        /// </summary>
        static readonly HttpClient client = new HttpClient();

        // A form posted to the server stand-in as another client would; answers its XML.
        public static string Post(Server server, params string[] fields)
        {
            List<KeyValuePair<string, string>> form = new List<KeyValuePair<string, string>>();
            // Fields come as name, value pairs. The i + 1 bound drops a trailing name that has no
            // value.
            for (int i = 0; i + 1 < fields.Length; i += 2)
                form.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
            return client.PostAsync(server.Url, new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
        }

        // The server's coin ledger for this device gains coins, as an achievement earned on it would.
        internal static void Earn(Server server, int coins)
        {
            // The device's IMEI keys the ledger, so coins earned here are what a sync from this
            // device receives.
            Post(server, "pageName", "availAchievement.aspx", "imei", RRSocialNetworkPluginKit.getIMEI(), "gainedCoins", coins.ToString());
        }

        public static string ServerCoins(Server server)
        {
            // The reply is the server's XML for this device, including the TotalCoins element the
            // tests match.
            return Post(server, "pageName", "syncCall.aspx", "imei", RRSocialNetworkPluginKit.getIMEI());
        }


        // A new start of the program whose coin shop has taken the coins the server holds for this device.
        static string Synced(Server server, int coins, string scene)
        {
            Earn(server, coins);
            // A new data folder starts the profile empty, so the coin count checked below can only
            // have come from the server.
            string data = Fresh.Data();
            Fresh.Start(data, "--server", server.Url, "--scene", "CoinMenu");
            // One frame in CoinMenu is enough for the profile to hold the server total.
            Game.Command("wait 1");
            Assert.Equal(coins, PlayerPreferences.coinCount);
            // Restarting on the same folder keeps the synced coins. The folder is returned so a
            // test can restart once more and check what was saved.
            Fresh.Start(data, "--server", server.Url, "--scene", scene);
            return data;
        }

        [Fact]
        public void GarageBuysWithCoinsTellsTheServerSavesAndAsksBillingForWhatIsMissing()
        {
            using (Server server = new Server())
            {
                string data = Synced(server, 200, "GarageMenu");
                string listing = Game.Command("show");
                foreach (string vehicle in new[] { "The Defender", "GT Speedster", "Transporter Turbo", "Cop Car", "Transporter", "F1", "American Classic" })
                    Assert.Contains("Label \"" + vehicle + "\"", listing);

                // The first purchase takes 165 of the 200 coins, leaving 35. After it, the four
                // locks checked all read false.
                Assert.Contains("Label texture=vehicle4a\n", Game.Command("click 1"));
                Assert.Equal(35, PlayerPreferences.coinCount);
                Assert.False(PlayerPreferences.MerchandisedPackageLock || PlayerPreferences.Formula1Lock || PlayerPreferences.SportsCarLock || PlayerPreferences.SportyTruckLock);
                // Button 9 costs 15, so 35 − 15 = 20, and it unlocks American Classic.
                Game.Command("click 9");
                Assert.Equal(20, PlayerPreferences.coinCount);
                Assert.False(PlayerPreferences.AmericanClassicLock);

                // Twenty coins do not cover button 5, so the menu asks billing for coins package
                // 1. The failure is logged to Flurry, and the Cop Car lock, the balance and the
                // server total all stay as they were.
                string output = Fresh.Logged("click 5");
                Assert.Contains("log: billing: BuyProduct coinspkg1 unpaid", output);
                Assert.Contains("log: Flurry logEvent Purchase, Error (Error: no store on this machine: coinspkg1 not paid)", output);
                Assert.True(PlayerPreferences.CopCarLock);
                Assert.Equal(20, PlayerPreferences.coinCount);
                Assert.Contains("<TotalCoins>20</TotalCoins>", ServerCoins(server));

                // A restart from the same data shows the purchases were saved in the profile, not
                // only held in memory.
                Fresh.Start(data, "--server", server.Url, "--scene", "GarageMenu");
                Assert.Equal(20, PlayerPreferences.coinCount);
                Assert.False(PlayerPreferences.AmericanClassicLock || PlayerPreferences.Formula1Lock);
                Assert.True(PlayerPreferences.CopCarLock);
                Game.Command("click 3");
                Assert.Equal("StartClickingWeaponMenu", PlayerLoop.sceneName);
            }
        }

        [Fact]
        public void StartClickingMenuBrowsesTheSevenVehiclesBuysOneAndSelectsAnUnlockedOne()
        {
            using (Server server = new Server())
            {
                Synced(server, 50, "StartClickingMenu");
                // Five presses of next reach vehicle 5, which is shown as locked.
                for (int i = 0; i < 5; i++)
                    Game.Command("click 1");
                Assert.Contains("Label texture=vehicleLocked5\n", Game.Command("show"));
                // Buying it takes 15 of the 50 coins, leaving 35.
                Assert.Contains("Label texture=vehicle5\n", Game.Command("click 2"));
                Assert.Equal(35, PlayerPreferences.coinCount);
                Assert.False(PlayerPreferences.AmericanClassicLock);

                // One more press of next reaches the seventh of seven. Its price is beyond 35
                // coins, so button 2 asks billing instead.
                Assert.Contains("( 7 / 7 )", Game.Command("click 1"));
                Assert.Contains("log: billing: BuyProduct coinspkg1 unpaid", Fresh.Logged("click 2"));
                Assert.True(PlayerPreferences.CopCarLock);
                Assert.Equal(35, PlayerPreferences.coinCount);
                Assert.Contains("<TotalCoins>35</TotalCoins>", ServerCoins(server));

                // Next wraps from 7 back to 1, an unlocked vehicle, so button 2 selects it and
                // moves on.
                Assert.Contains("( 1 / 7 )", Game.Command("click 1"));
                Game.Command("click 2");
                Assert.Equal("StartClickingWeaponMenu", PlayerLoop.sceneName);
            }
        }

        [Fact]
        public void WeaponMenuTakesThreeWeaponsRefusesADuplicateBuysALockedOneAndStarts()
        {
            using (Server server = new Server())
            {
                Synced(server, 40, "StartClickingWeaponMenu");
                // A fresh profile starts with three weapons selected.
                Assert.Contains("Label \"(3 selected)\"", Game.Command("show"));
                // Button 1 is on a locked weapon that 40 coins cannot pay for, so billing is asked
                // for coins package 3.
                Assert.Contains("log: billing: BuyProduct coinspkg3 unpaid", Fresh.Logged("click 1"));
                Assert.True(PlayerPreferences.MiniGunLock);

                // After two presses of button 2, its select button shows as locked and the count
                // stays at three. Button 5 drops the count to two, button 2 brings it back to
                // three, and pressing it again does not raise it.
                Game.Command("click 2");
                Assert.Contains("[2] Button \"\" style=selectbtnlocked", Game.Command("click 2"));
                Assert.Contains("Label \"(3 selected)\"", Game.Command("click 2"));
                Assert.Contains("Label \"(2 selected)\"", Game.Command("click 5"));
                Assert.Contains("Label \"(3 selected)\"", Game.Command("click 2"));
                Assert.Contains("Label \"(3 selected)\"", Game.Command("click 2"));

                // Paging three times shows weapon 4 locked. Button 3 buys it for 30, leaving 10
                // here and on the server, and the presses that follow put it third in the
                // selection, so element 2 holds 4.
                Game.Command("click 1");
                Game.Command("click 1");
                Assert.Contains("[1] Button texture=weapon4locked", Game.Command("click 1"));
                Game.Command("click 3");
                Assert.Equal(10, PlayerPreferences.coinCount);
                Assert.False(PlayerPreferences.M16NLock);
                Assert.Contains("<TotalCoins>10</TotalCoins>", ServerCoins(server));
                Game.Command("click 3");
                Game.Command("click 2");
                Assert.Equal(3, StartClickingWeaponMenu.WeaponCollection.length);
                Assert.Equal(4, StartClickingWeaponMenu.WeaponCollection[2]);

                // Button 6 starts the run in Main Scene.
                Game.Command("click 6");
                Assert.Equal("Main Scene", PlayerLoop.sceneName);
            }
        }

        [Fact]
        public void ArsenalBuysALockedWeaponOnceAndAsksBillingForWhatIsMissing()
        {
            using (Server server = new Server())
            {
                Synced(server, 40, "ArsenalMenu");
                // Button 1 buys weapon 4 for 30 of the 40 coins. A second press on the now owned
                // weapon charges nothing, and the purchase count stays at 1.
                Assert.Contains("[1] Button texture=weapon4 ", Game.Command("click 1"));
                Assert.Equal(10, PlayerPreferences.coinCount);
                Assert.False(PlayerPreferences.M16NLock);
                Game.Command("click 1");
                Assert.Equal(10, PlayerPreferences.coinCount);
                Assert.Equal(1, PlayerPreferences.weaponsPurchased);

                // Button 3 costs more than the 10 coins left, so billing is asked for coins
                // package 2 and nothing changes.
                Assert.Contains("log: billing: BuyProduct coinspkg2 unpaid", Fresh.Logged("click 3"));
                Assert.True(PlayerPreferences.SniperLock);
                Assert.Equal(10, PlayerPreferences.coinCount);
                Assert.Contains("<TotalCoins>10</TotalCoins>", ServerCoins(server));
            }
        }

        [Fact]
        public void CoinShopShowsTheServerTotalAndAddsCoinsOnlyOnASuccessTheTestRaises()
        {
            using (Server server = new Server())
            {
                // Coins are earned on the server before the profile exists, so the shop's first
                // frame shows the server's 55.
                Earn(server, 55);
                Fresh.Start(Fresh.Data(), "--server", server.Url, "--scene", "CoinMenu");
                Assert.Contains("Label \"YOU HAVE 55 COINS.\"", Game.Command("wait 1"));
                // Each of the five packages goes to billing unpaid, and none of them changes the
                // balance.
                for (int i = 1; i <= 5; i++)
                    Assert.Contains("log: billing: BuyProduct coinspkg" + i + " unpaid", Fresh.Logged("click " + i));
                Assert.Equal(55, PlayerPreferences.coinCount);
                // Button 6 asks AppCircle for free coins. With no offers, the shop scene is
                // reloaded and still shows 55.
                string freeCoins = Fresh.Logged("click 6");
                Assert.Contains("log: AppCircle: no offers are available on this machine", freeCoins);
                Assert.Contains("-- scene CoinMenu", freeCoins);
                Assert.Contains("Label \"YOU HAVE 55 COINS.\"", Game.Command("wait 1"));

                // Calling the success callback directly is how this test completes a payment.
                // Package 1 adds 30, so 55 + 30 = 85, and one more frame brings the server total
                // to 85.
                GameObject.Find("CoinMenu").GetComponent<CoinMenu>().purchaseSuccessful("coinspkg1,GPA.0001");
                Assert.Equal(85, PlayerPreferences.coinCount);
                Game.Command("wait 1");
                Assert.Contains("<TotalCoins>85</TotalCoins>", ServerCoins(server));
            }
        }

        [Fact]
        public void APurchaseWithTheServerDownIsQueuedAndSentByTheNextSync()
        {
            // Not in a using block, because the server is stopped mid-test and restarted on the
            // same port.
            Server server = new Server();
            string url = server.Url;
            Synced(server, 100, "GarageMenu");
            // With the server gone, the Garage purchase still spends 30 of 100 coins locally. The
            // request, with its product and cost, is queued in pendingCallRequest.
            server.Dispose();
            Game.Command("click 3");
            Assert.Equal(70, PlayerPreferences.coinCount);
            Assert.False(PlayerPreferences.SportsCarLock);
            Assert.True(PlayerPreferences.pendingCall);
            Assert.Contains("<productIdenitifer>gtspeedster</productIdenitifer><coins>30</coins></Product></Game>", PlayerPreferences.pendingCallRequest);

            // The same port is needed because the running game still holds the old URL.
            using (server = new Server(new Uri(url).Port))
            {
                Earn(server, 120);
                // Escape and then button 2 lead to a sync. After one frame the queue is empty, and
                // both sides hold the 120 earned less the 30 queued, which is 90.
                Game.Command("key Escape");
                Game.Command("click 2");
                Game.Command("wait 1");
                Assert.Equal("<Game></Game>", PlayerPreferences.pendingCallRequest);
                Assert.False(PlayerPreferences.pendingCall);
                Assert.Equal(90, PlayerPreferences.coinCount);
                Assert.Contains("<TotalCoins>90</TotalCoins>", ServerCoins(server));
            }
        }

        [Fact]
        public void LeaderboardRanksTheStoredScoresByTabAndEraAndWaitsThenEmptiesWithTheServerDown()
        {
            string url;
            using (Server server = new Server())
            {
                url = server.Url;
                // Two scores are for this device and one is for another. Miles rank 20.0, 12.5,
                // 3.0 and kills put 90 first, so the device is 2 of 3 on miles and 1 of 3 on
                // kills, with its bests shown as 12.5 Miles and 90 Kills.
                Post(server, "IMEI", RRSocialNetworkPluginKit.getIMEI(), "PageName", "UpdateScore.aspx", "USER_NAME", "Zed", "MILES_COUNT", "12.5", "KILLS_COUNT", "40");
                Post(server, "IMEI", RRSocialNetworkPluginKit.getIMEI(), "PageName", "UpdateScore.aspx", "USER_NAME", "Zed", "MILES_COUNT", "3.0", "KILLS_COUNT", "90");
                Post(server, "IMEI", "another-device", "PageName", "UpdateScore.aspx", "USER_NAME", "Ann", "MILES_COUNT", "20.0", "KILLS_COUNT", "10");
                Fresh.Start(Fresh.Data(), "--server", url);
                Game.Command("click 3");
                string miles = Game.Command("wait 1");
                Assert.Contains("\"\\t\\t1. \"\nLabel \" 20.0\"\nLabel \" - Ann\"\nLabel \"\\t\\t2. \"\nLabel \" 12.5\"\nLabel \" - Zed\"\nLabel \"\\t\\t3. \"\nLabel \" 3.0\"", miles);
                Assert.Contains("\"\\t\\t2 of 3\"", miles);
                Assert.Contains("\"\\t\\t12.5 Miles\\n\"", miles);

                string kills = Game.Command("click 2");
                Assert.Contains("\"\\t\\t1. \"\nLabel \" 90\"\nLabel \" - Zed\"\nLabel \"\\t\\t2. \"\nLabel \" 40\"", kills);
                Assert.Contains("\"\\t\\t1 of 3\"", kills);
                Assert.Contains("\"\\t\\t90 Kills\\n\"", kills);
                // Buttons 4 to 6 switch era, and each leaves the device 1 of 3 on the kills tab.
                for (int era = 4; era <= 6; era++)
                    Assert.Contains("\"\\t\\t1 of 3\"", Game.Command("click " + era));

                // Pressing both buttons within the first two frames still ends on the kills view
                // after three more frames.
                Fresh.Start(Fresh.Data(), "--server", url);
                PlayerLoop.Click(3);
                PlayerLoop.Frame();
                PlayerLoop.Click(2);
                Assert.Contains("\"\\t\\t90 Kills\\n\"", Game.Command("wait 3"));

                // Number text follows the current culture, so under de-DE 12.5 shows as 12,5. The
                // finally block restores the culture for later tests.
                CultureInfo culture = CultureInfo.CurrentCulture;
                CultureInfo.CurrentCulture = new CultureInfo("de-DE");
                try
                {
                    Fresh.Start(Fresh.Data(), "--server", url, "--scene", "Leaderboard");
                    Assert.Contains("\"\\t\\t12,5 Miles\\n\"", Game.Command("wait 1"));
                }
                finally
                {
                    CultureInfo.CurrentCulture = culture;
                }
            }

            // With the server stopped, the leaderboard first shows its waiting picture and then an
            // empty 0 of 0, without adding to the host's error count.
            int errors = PlayerLoop.errors;
            Assert.Contains("Label texture=itemTexture0", Fresh.Start(Fresh.Data(), "--server", url, "--scene", "Leaderboard"));
            Assert.Contains("\"\\t\\t0 of 0\"", Game.Command("wait 1"));
            Assert.Equal(errors, PlayerLoop.errors);
        }

        [Fact]
        public void EachShopsLogoOrEscapeReturnsToMainMenu()
        {
            // Every scene is left both by button 0 and by Escape, each from its own fresh start
            // against one shared server: 12 starts in all.
            using (Server server = new Server())
                foreach (string scene in new[] { "GarageMenu", "StartClickingMenu", "StartClickingWeaponMenu", "ArsenalMenu", "CoinMenu", "Leaderboard" })
                    foreach (string back in new[] { "click 0", "key Escape" })
                    {
                        Fresh.Start(Fresh.Data(), "--server", server.Url, "--scene", scene);
                        Game.Command(back);
                        Assert.Equal("MainMenu", PlayerLoop.sceneName);
                    }
        }
    }
}
