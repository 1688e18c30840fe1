using System;
using System.Reflection;
using Microsoft.Xna.Framework.Audio;
using Xunit;

namespace Blow.Tests
{
    public class MenuTests
    {
        [Fact]
        public void TitleMenuWrapsAndHelpOptionsLeadsToHowToPlayAndSettings()
        {
            using (GameDriver driver = new GameDriver())
            {
                driver.ToTitle();
                driver.Press(VirtualPad.DPadDown);
                Assert.Equal(1, driver.Menu.Selection);
                // Five more presses (six in all) come back to 0, so the title menu has six entries
                // and wraps.
                for (int i = 1; i < 6; i++) driver.Press(VirtualPad.DPadDown);
                Assert.Equal(0, driver.Menu.Selection);
                // Three presses select entry 3, which leads to Help & Options.
                for (int i = 0; i < 3; i++) driver.Press(VirtualPad.DPadDown);
                driver.Press(VirtualPad.A);
                driver.Until(() => driver.Menu.Type == TypeOfMenu.HelpOptions, 600);
                // The first A acts once the save is loaded; a new A counts only after the game has seen A up
                driver.Frames(5);

                // How To Play: A next page, X previous, B out
                driver.Press(VirtualPad.A);
                // Fade at 0 means the page has finished fading in and reads input.
                driver.Until(() => View(driver) == ViewState.HowToPlay && driver.Get<int>("Fade") == 0);
                ClassHelp help = driver.Get<ClassHelp>("Help");
                driver.Press(VirtualPad.A);
                driver.Press(VirtualPad.A);
                Assert.Equal(2, help.HowToPlayPage);
                driver.Press(VirtualPad.X);
                Assert.Equal(1, help.HowToPlayPage);
                driver.Press(VirtualPad.B);
                driver.Until(() => View(driver) == ViewState.NA && driver.Get<int>("Fade") == 0);
                Assert.Equal(TypeOfMenu.HelpOptions, driver.Menu.Type);

                // Settings: the music volume goes through the Music category; leaving saves only a change
                driver.Press(VirtualPad.DPadDown);
                driver.Press(VirtualPad.DPadDown);
                driver.Press(VirtualPad.A);
                Assert.Equal(TypeOfMenu.Settings, driver.Menu.Type);
                driver.Press(VirtualPad.DPadDown);
                // Left lowers the music setting from 10 to 9; the Music category follows at a
                // tenth of it, 0.9.
                driver.Press(VirtualPad.DPadLeft);
                Assert.Equal(9f, driver.Get<float>("SettingMusic"));
                Assert.Equal(0.9f, MusicVolume(driver), 3);
                driver.Press(VirtualPad.DPadRight);
                Assert.Equal(10f, driver.Get<float>("SettingMusic"));
                Assert.Equal(1f, MusicVolume(driver), 3);
                driver.Press(VirtualPad.B);
                Assert.Equal(TypeOfMenu.HelpOptions, driver.Menu.Type);
                // The volume went back to 10, so leaving requests no save.
                Assert.Equal(0, driver.Get<int>("SaveGameRequested"));
                // The selection is still on Settings, so A opens it again; this time the change is
                // kept.
                driver.Press(VirtualPad.A);
                driver.Press(VirtualPad.DPadDown);
                driver.Press(VirtualPad.DPadLeft);
                driver.Press(VirtualPad.B);
                Assert.Equal(TypeOfMenu.HelpOptions, driver.Menu.Type);
                Assert.True(driver.Get<int>("SaveGameRequested") > 0);
                Assert.Equal(TypeOfTip.WARNING_Saving_Settings, help.Tip);
            }
        }

        [Fact]
        public void PauseResumesOpensViewFlamesAndExitsToTheTitle()
        {
            using (GameDriver driver = new GameDriver())
            {
                StartAdventure(driver);
                driver.Press(VirtualPad.A);
                driver.Until(() => driver.Menu.Type == TypeOfMenu.DayInc);
                driver.Press(VirtualPad.A);
                driver.Until(() => driver.State == GameState.Playing && driver.Get<int>("Fade") == 0);
                // Start is read once the level's first tip has come up
                ClassHelp help = driver.Get<ClassHelp>("Help");
                driver.Until(() => Math.Abs(help.TargetY - help.Y) <= 1);
                driver.Press(VirtualPad.Start);
                Assert.True(driver.Get<bool>("Paused"));
                Assert.Equal(TypeOfMenu.Pause, driver.Menu.Type);
                Assert.True(driver.Get<ClassPlaylist>("Playlist").BackgroundMusic.IsPaused);

                // View Flames: move the pointer onto flame 6 (index 5) and buy it with bonus points
                driver.Press(VirtualPad.DPadDown);
                driver.Press(VirtualPad.A);
                driver.Until(() => View(driver) == ViewState.Flames && driver.Get<int>("Fade") == 0);
                ClassBonus bonus = driver.Get<ClassBonus>("Bonus");
                int[] flames = driver.Get<ClassPlayer>("Player").Flames;
                bonus.AdventurePoints = 1000;
                // A full second group (flames 17 to 32) counts each flame's square alone, in its row and in its group
                int group = 0;
                for (int flame = 16; flame < 32; flame++)
                {
                    flames[flame] = 1;
                    // Flames 17 to 32 add up to 9944, so the total below is 3 × 9944 + 36 +
                    // ArcadePoints.
                    group += (flame + 1) * (flame + 1);
                }
                // Left for 13 frames, then down for 4 (positive Y is down in SDL), leaves the
                // pointer on flame 6.
                Stick(driver, VirtualPad.LeftX, -1f, 13);
                Stick(driver, VirtualPad.LeftY, 1f, 4);
                Assert.Equal(5, driver.Get<ClassPointer>("Pointer").SelectedFlame);
                driver.Press(VirtualPad.X);
                // Buying flame 6 costs 300 of the 1000 points.
                Assert.Equal(700, bonus.AdventurePoints);
                Assert.Equal(1, flames[5]);
                Assert.Equal(3 * group + 6 * 6 + bonus.ArcadePoints, driver.Get<int>("PointTotal"));
                bonus.AdventurePoints = 100;
                // With only 100 points, the second X changes neither the points nor the flame.
                driver.Press(VirtualPad.X);
                Assert.Equal(100, bonus.AdventurePoints);
                Assert.Equal(1, flames[5]);

                // B closes the tip, then leaves for the pause menu; Resume plays on
                CloseTips(driver);
                driver.Press(VirtualPad.B);
                driver.Until(() => View(driver) == ViewState.NA && driver.Get<int>("Fade") == 0);
                Assert.Equal(TypeOfMenu.Pause, driver.Menu.Type);
                // Up from View Flames returns to Resume.
                driver.Press(VirtualPad.DPadUp);
                driver.Press(VirtualPad.A);
                Assert.False(driver.Get<bool>("Paused"));
                Assert.Equal(GameState.Playing, driver.State);

                // B in play (once the level's tips are closed) opens the flames and leaving them resumes play
                CloseTips(driver);
                driver.Press(VirtualPad.B);
                driver.Until(() => View(driver) == ViewState.Flames && driver.Get<int>("Fade") == 0);
                driver.Press(VirtualPad.B);
                driver.Until(() => View(driver) == ViewState.NA && !driver.Get<bool>("Paused"));
                // That pause left Start marked held: the game must see it up once
                driver.Frames(2);

                // Exit asks No/Yes; Yes fades to the title
                driver.Press(VirtualPad.Start);
                // Up from the first entry reaches Exit.
                driver.Press(VirtualPad.DPadUp);
                driver.Press(VirtualPad.A);
                Assert.Equal(TypeOfMenu.ReturnToTitle, driver.Menu.Type);
                // The No/Yes question opens on No; down selects Yes.
                driver.Press(VirtualPad.DPadDown);
                driver.Press(VirtualPad.A);
                driver.ToTitle();
                Assert.Equal(TypeOfMenu.TitleScreenMain, driver.Menu.Type);
            }
        }

        [Fact]
        public void EndingReturnsToTheTitleWithBOnceTheCreditsHaveRolled()
        {
            using (GameDriver driver = new GameDriver())
            {
                StartAdventure(driver);
                // The last day of the last month was played: Continue goes past month 12
                ClassLevelStats stats = driver.Get<ClassLevelStats>("LevelStats");
                stats.Starting_Month = 11;
                stats.Starting_Day = 29;
                driver.Press(VirtualPad.DPadDown);
                driver.Press(VirtualPad.A);
                driver.Until(() => driver.State == GameState.Ending && driver.Get<int>("Fade") == 0);
                driver.Press(VirtualPad.B);
                // B does not leave the ending while the credits are still rolling.
                Assert.Equal(GameState.Ending, driver.Get<GameState>("TargetState"));
                // Roll the rest of the credits on quickly
                driver.Set("CreditsStart", 150f);
                // Reaching 145 shows the credits move on from the shortened start before B is
                // tried.
                driver.Until(() => driver.Get<float>("CreditsStart") == 145f);
                driver.Press(VirtualPad.B);
                driver.ToTitle();
                Assert.Equal(TypeOfMenu.TitleScreenMain, driver.Menu.Type);
            }
        }

        // Title, Adventure (the first A loads the save), through the warning to its New/Continue menu
        static void StartAdventure(GameDriver driver)
        {
            driver.ToTitle();
            driver.Press(VirtualPad.DPadDown);
            driver.Press(VirtualPad.A);
            driver.Until(() => driver.Menu.Type == TypeOfMenu.AdventureWarning, 600);
            driver.Press(VirtualPad.DPadDown);
            driver.Press(VirtualPad.A);
            Assert.Equal(TypeOfMenu.NewOrContinue, driver.Menu.Type);
        }

        static void Stick(GameDriver driver, int axis, float value, int frames)
        {
            VirtualPad.Axis(axis, value);
            driver.Frames(frames);
            VirtualPad.Axis(axis, 0f);
            // Two centred frames let the game see the stick released before the next input.
            driver.Frames(2);
        }

        // Closes each tip with B once it is up, till none follows
        static void CloseTips(GameDriver driver)
        {
            ClassHelp help = driver.Get<ClassHelp>("Help");
            driver.Until(() =>
            {
                // B is pressed only when the tip has slid into place and is on screen (Y below
                // 720); a press takes six frames inside the wait.
                if (Math.Abs(help.TargetY - help.Y) <= 1 && help.Y < 720) driver.Press(VirtualPad.B);
                return help.Tip == TypeOfTip.None;
            });
        }

        static ViewState View(GameDriver driver)
        {
            return driver.Get<ViewState>("CurrentView");
        }

        static float MusicVolume(GameDriver driver)
        {
            AudioCategory music = driver.Get<AudioCategory>("VolumeMusic");
            Assert.Equal("Music", music.Name);
            // The category's volume is read from the first element of its private array.
            return ((float[])typeof(AudioCategory).GetField("_volume", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(music))[0];
        }
    }
}
