/*
 * Simulates two launches on one data folder. StartProcess resets the statics, points
 * persistentDataPath at the folder and runs PlayerPreferences.Main, then Load. The first launch
 * shows the starting profile, the changes are saved, and the second launch must read each of them
 * back.
 */
using UnityEngine;
using Xunit;

namespace DriveZombies.Tests
{
    public class ProfileTests
    {
        static void StartProcess(string data)
        {
            Fresh.Process();
            // Set before Main and Load run, so both use this folder.
            Application.persistentDataPath = data;
            new PlayerPreferences().Main();
            PlayerPreferences.Load();
        }

        [Fact]
        public void FirstLaunchProfileThenSavedChangesComeBackAfterARestart()
        {
            string data = Fresh.Data();
            StartProcess(data);
            Assert.Equal(0, PlayerPreferences.coinCount);
            Assert.False(PlayerPreferences.JeepLock || PlayerPreferences.PickupLock);
            Assert.False(PlayerPreferences.PistolLock || PlayerPreferences.SMGLock || PlayerPreferences.AK47Lock);
            Assert.True(PlayerPreferences.SportsCarLock && PlayerPreferences.Formula1Lock && PlayerPreferences.SportyTruckLock
                && PlayerPreferences.AmericanClassicLock && PlayerPreferences.CopCarLock);

            PlayerPreferences.coinCount = 45;
            PlayerPreferences.SportsCarLock = false;
            PlayerPreferences.updateCarsPurchased(PlayerPreferences.stringtointConvertor("gtspeedster"));
            PlayerPreferences.userName = "Zed";
            PlayerPreferences.sound = 3f;
            System.DateTime played = PlayerPreferences.lastGameDateTime;
            PlayerPreferences.Save();

            StartProcess(data);
            Assert.Equal(45, PlayerPreferences.coinCount);
            Assert.False(PlayerPreferences.SportsCarLock);
            Assert.True(PlayerPreferences.Formula1Lock);
            // Three cars: the Jeep and the Pickup, unlocked from the start, plus the sports car
            // bought above.
            Assert.Equal(3, PlayerPreferences.carsAvailable);
            Assert.Equal("Zed", PlayerPreferences.userName);
            Assert.Equal(3f, PlayerPreferences.sound);
            // Compared as strings because the default DateTime format drops fractions of a second.
            Assert.Equal(played.ToString(), PlayerPreferences.lastGameDateTime.ToString());
        }
    }
}
