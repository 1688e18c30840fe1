/*
 * These tests drive the game through a GameDriver and check the XML save file kept under the
 * driver's save folder. ReadSave and WriteSave use an XmlSerializer for Game1.SaveGameData, so the
 * tests can seed a file before start-up or inspect it afterwards. FirstA and ToAdventurePlay are
 * fixed sequences of pad presses, each ending in a wait for a known state. Saves finish
 * asynchronously, so a test waits for SaveGameRequested to reach 0 before reading the file. Trial
 * mode and sign-in are static Guide and Gamer members, so they carry over from one step to the
 * next.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Microsoft.Xna.Framework.GamerServices;
using Xunit;

namespace Blow.Tests
{
    // Save and load, trial and upsell, sign-out and profile change
    public class SaveTests
    {
        /// <summary>
        /// Every helper and test builds the path here, so seeding and reading always use the same
        /// file.
        /// </summary>
        static string SaveFile(GameDriver driver)
        {
            return Path.Combine(driver.SaveFolder, "BlowSave", "collection.sav");
        }

        /// <summary>
        /// Throws if the file is missing or is not valid XML for SaveGameData, so call it only
        /// after a save has finished.
        /// </summary>
        static Game1.SaveGameData ReadSave(GameDriver driver)
        {
            using (FileStream stream = File.OpenRead(SaveFile(driver)))
                return (Game1.SaveGameData)new XmlSerializer(typeof(Game1.SaveGameData)).Deserialize(stream);
        }

        static void WriteSave(GameDriver driver, Game1.SaveGameData data)
        {
            // A fresh save folder may lack the subfolder, and File.Create fails when the directory
            // does not exist. File.Create also truncates any existing file.
            Directory.CreateDirectory(Path.GetDirectoryName(SaveFile(driver)));
            using (FileStream stream = File.Create(SaveFile(driver)))
                new XmlSerializer(typeof(Game1.SaveGameData)).Serialize(stream, data);
        }

        static ClassHelp Help(GameDriver driver)
        {
            return driver.Get<ClassHelp>("Help");
        }

        // The first A on the title links pad 1's profile, loads its data, then carries out the selection
        static void FirstA(GameDriver driver)
        {
            driver.Press(VirtualPad.A);
            // Waiting on DataLoaded alone could leave a tip on screen or a save still pending, and
            // the next press would land on the wrong thing.
            driver.Until(() => driver.Get<bool>("DataLoaded") && Help(driver).Tip == TypeOfTip.None && driver.Get<int>("SaveGameRequested") == 0);
        }

        static void ToAdventurePlay(GameDriver driver)
        {
            // The press counts match the current menu layouts. Changing the order of the title
            // menu or the warning menu changes where this path ends.
            driver.Press(VirtualPad.DPadDown);
            driver.Press(VirtualPad.A);
            driver.Until(() => driver.Menu.Type == TypeOfMenu.AdventureWarning);
            driver.Press(VirtualPad.DPadDown);
            driver.Press(VirtualPad.A);
            driver.Press(VirtualPad.A);
            driver.Press(VirtualPad.A);
            driver.Until(() => driver.State == GameState.Playing && driver.Get<int>("Fade") == 0);
        }

        [Fact]
        public void FirstAOnTheTitleCreatesTheDefaultFileOrLoadsTheOneThere()
        {
            using (GameDriver driver = new GameDriver())
            {
                driver.ToTitle();
                driver.Press(VirtualPad.A);
                // The test expects the create-data warning, so it depends on a new driver starting
                // without a save file.
                driver.Until(() => Help(driver).Tip == TypeOfTip.WARNING_CreateDataFile);
                // The file is written only after the request clears, so reading earlier could find
                // no file.
                driver.Until(() => driver.Get<int>("SaveGameRequested") == 0);
                Game1.SaveGameData saved = ReadSave(driver);
                Assert.Equal(driver.Get<int>("StartingGold"), saved.PlayerGold);
                Assert.Equal(10f, saved.SettingMusic);
                Assert.True(saved.HelpShowTips);
                Assert.Equal(96, saved.Flames.Length);
            }
            using (GameDriver driver = new GameDriver())
            {
                // None of these values are defaults (gold is not StartingGold, music is not 10).
                // The asserts below therefore prove the values came from the file. Flames is
                // indexed without being assigned, so the constructor must already create the
                // array.
                Game1.SaveGameData data = new Game1.SaveGameData { PlayerGold = 777, SettingMusic = 3, HelpShowTips = true };
                data.Flames[5] = 2;
                WriteSave(driver, data);
                driver.ToTitle();
                FirstA(driver);
                Assert.Equal(777, driver.Get<ClassPlayer>("Player").Gold);
                Assert.Equal(3f, driver.Get<float>("SettingMusic"));
                Assert.Equal(2, driver.Get<ClassPlayer>("Player").Flames[5]);
                // When a save file exists, the first A leads to NewOrContinue.
                Assert.Equal(TypeOfMenu.NewOrContinue, driver.Menu.Type);
            }
        }

        [Fact]
        public void ACorruptFileIsReplacedWithTheDefaultsAndReported()
        {
            using (GameDriver driver = new GameDriver())
            {
                Directory.CreateDirectory(Path.GetDirectoryName(SaveFile(driver)));
                // The XML is cut off inside an element, so deserialization fails.
                File.WriteAllText(SaveFile(driver), "<SaveGameData><PlayerGold>lots");
                driver.ToTitle();
                driver.Press(VirtualPad.A);
                driver.Until(() => Help(driver).Tip == TypeOfTip.WARNING_CorruptFile);
                Assert.Equal("Your Data File Cannot Be Read!", Help(driver).Text[0]);
                driver.Until(() => driver.Get<int>("SaveGameRequested") == 0);
                // After the corrupt-file warning, the file has been rewritten with the default
                // starting gold.
                Assert.Equal(driver.Get<int>("StartingGold"), ReadSave(driver).PlayerGold);
            }
        }

        [Fact]
        public void TrialRefusesSavesAndUnlockAndExitLeadToTheUpsell()
        {
            using (GameDriver driver = new GameDriver())
            {
                driver.ToTitle();
                // The four Down presses move the selection before the first A carries it out. The
                // test expects the game to be in trial mode and back on the title afterwards.
                for (int i = 0; i < 4; i++) driver.Press(VirtualPad.DPadDown);
                FirstA(driver);
                Assert.True(Guide.IsTrialMode);
                Assert.Equal(GameState.TitleScreen, driver.State);
                driver.Press(VirtualPad.DPadDown);
                driver.Press(VirtualPad.A);
                driver.Until(() => driver.State == GameState.Trial && driver.Get<int>("Fade") == 0);
                driver.Press(VirtualPad.B);
                driver.Until(() => driver.State == GameState.TitleScreen && driver.Get<int>("Fade") == 0);
                Assert.Equal(TypeOfMenu.TitleScreenMain, driver.Menu.Type);

                // A won level asks for a full save
                ToAdventurePlay(driver);
                // Snapshot taken so the test can show that the refused save changed no bytes.
                byte[] before = File.ReadAllBytes(SaveFile(driver));
                driver.Get<ClassPlayer>("Player").Gold = 321;
                driver.Call("SaveGame_All");
                // Five frames give the refusal text time to reach the help box.
                driver.Frames(5);
                Assert.Equal("Cannot Save Data in Trial Mode.", Help(driver).Text[0]);
                // The request still clears in trial mode even though nothing is written.
                driver.Until(() => driver.Get<int>("SaveGameRequested") == 0);
                Assert.Equal(before, File.ReadAllBytes(SaveFile(driver)));

                // With trial simulation off, the same call writes the file, including the gold set
                // above.
                Guide.SimulateTrialMode = false;
                driver.Call("SaveGame_All");
                driver.Until(() => driver.Get<int>("SaveGameRequested") == 0);
                Game1.SaveGameData saved = ReadSave(driver);
                Assert.Equal(321, saved.PlayerGold);
                Assert.Equal(1f, saved.Starting_Day);
            }
        }

        [Fact]
        public void SignOutPausesUntilSignedInAndAProfileChangeInPlayReturnsToTheTitle()
        {
            using (GameDriver driver = new GameDriver())
            {
                driver.ToTitle();
                ToAdventurePlay(driver);
                // The tip showing now is recorded so the test can check that it comes back after
                // the sign-out warning.
                driver.Frames(30);
                TypeOfTip tip = Help(driver).Tip;
                Gamer.SignedInGamers.SignedIn = false;
                // Signing out must both show the warning and set Pause.
                driver.Until(() => Help(driver).Tip == TypeOfTip.WARNING_SignOutA && Help(driver).Pause);
                driver.Frames(30);
                // After B, the test expects the earlier tip back, the gamer signed in again, and
                // play still running.
                driver.Press(VirtualPad.B);
                driver.Until(() => Help(driver).Tip == tip);
                Assert.True(Gamer.SignedInGamers.SignedIn);
                Assert.Equal(GameState.Playing, driver.State);

                // Changing the local gamertag counts as a profile change. After its warning, B
                // leads back to the title.
                Gamer.SignedInGamers.Local.Gamertag = "Someone Else";
                driver.Until(() => Help(driver).Tip == TypeOfTip.WARNING_ProfileChange);
                driver.Frames(30);
                driver.Press(VirtualPad.B);
                driver.Until(() => driver.State == GameState.TitleScreen);
            }
        }
    }
}
