/*
 * Reads the controller each frame to move through the game's menus and act on what is chosen.
 * NavigateMenu is the entry point: it edits shared fields such as Menu.Type, Menu.Selection,
 * GameMode, LevelStats and the Setting values, then starts fades, saves or tips. Direction input
 * and the B button are read only when QuickFlame is false. The A handler also runs when QuickFlame
 * or Pending.Selection is set. SetMenuPosition, StartNewGame and PauseToPlaying are helpers for
 * those branches, and DrawFlame is a separate sprite helper that draws one rotating flame with an
 * optional number.
 */
#region Usings
using System;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
#endregion

namespace Blow
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        #region Sequences Separated For Easier Reading

        /// <summary>
        /// Handles menu input for one frame and eases the menu's scroll toward the highlighted row;
        /// it does nothing unless the guard below holds.
        /// </summary>
        private void NavigateMenu()
            {
            // Menus respond only on the title screen, or while paused when no fade is running; in
            // both cases no ViewState screen may be open.
            if ((CurrentState == GameState.TitleScreen && CurrentView == ViewState.NA) ||
                ((Paused == true) && (CurrentView == ViewState.NA) && (Fade == 0)))
                {
                // Declared here because the left, right and A handlers each set it. A row that
                // changes nothing clears it so no move or click cue plays.
                bool PlaySound;
                #region Hold Timer For Pressing Direction Keys

                // When QuickFlame is true, all direction and B handling is skipped and only the A
                // handler below can run.
                if (QuickFlame == false)
                    {
                    // A held flag is cleared only when the D-pad button is up and the left stick
                    // is exactly at rest. A slightly tilted stick therefore counts as still held.
                    if (Controller.DPadUp == ButtonState.Released && Controller.ThumbSticksLeft == ZeroVector) Player.DPadUpPressed = false;
                    if (Controller.DPadDown == ButtonState.Released && Controller.ThumbSticksLeft == ZeroVector) Player.DPadDownPressed = false;
                    if (Controller.DPadLeft == ButtonState.Released && Controller.ThumbSticksLeft == ZeroVector) Player.DPadLeftPressed = false;
                    if (Controller.DPadRight == ButtonState.Released && Controller.ThumbSticksLeft == ZeroVector) Player.DPadRightPressed = false;

                    #endregion

                    #region Manage Up Key

                    // A fresh press acts at once. A held key acts again only once Menu.OverRide
                    // has counted down to 0 at the end of this method, giving an auto-repeat every
                    // OverRideMax frames.
                    if ((Controller.DPadUp == ButtonState.Pressed || Controller.ThumbSticksLeft.Y > 0) && (Player.DPadUpPressed == false || Menu.OverRide == 0))
                        {
                        Menu.Selection--;
                        // Wraps upward past the first row to the last row. With 5 choices, row 0
                        // goes to row 4.
                        if (Menu.Selection < 0) Menu.Selection = Menu.Choices - 1;
                        Player.DPadUpPressed = true;
                        // Every accepted move restarts the repeat delay, so holding a direction
                        // steps once per OverRideMax frames instead of once per frame.
                        Menu.OverRide = Menu.OverRideMax;
                        MySoundBank.PlayCue("soundmenumove");
                        }

                    #endregion

                    #region Manage Down Key

                    if ((Controller.DPadDown == ButtonState.Pressed || Controller.ThumbSticksLeft.Y < 0) && (Player.DPadDownPressed == false || Menu.OverRide == 0))
                        {
                        Menu.Selection++;
                        if (Menu.Selection > Menu.Choices - 1) Menu.Selection = 0;
                        Player.DPadDownPressed = true;
                        Menu.OverRide = Menu.OverRideMax;
                        MySoundBank.PlayCue("soundmenumove");
                        }

                    #endregion

                    #region Manage Left Key

                    // Left lowers the value on the current row: the replay level or month on the
                    // New/Continue menu, or a setting on the Settings menu.
                    if ((Controller.DPadLeft == ButtonState.Pressed || Controller.ThumbSticksLeft.X < 0) && (Player.DPadLeftPressed == false || Menu.OverRide == 0))
                        {
                        PlaySound = true;
                        if (Menu.Type == TypeOfMenu.NewOrContinue)
                            {
                            if (GameMode == TypeOfGameMode.Arcade)
                                {
                                // Choosing a level only works on row 2 once Highest_Level is above
                                // 27. Below that, nothing changes and the cue is muted.
                                if (Menu.Selection == 2 && LevelStats.Highest_Level > 27)
                                    {
                                    // Level steps down over 0, 26 and 52 up to Highest_Level - 1.
                                    // With Highest_Level 60: 52 goes to 51 and then 26, 26 goes to
                                    // 25 and then 0, and 0 goes to -1 and then 59.
                                    LevelStats.Level--;
                                    if (LevelStats.Level == -1)
                                        {
                                        // With Highest_Level below 53, no level at or above 52 is
                                        // reachable, so wrapping from 0 goes to 26 instead.
                                        if (LevelStats.Highest_Level >= 53) LevelStats.Level = LevelStats.Highest_Level - 1;
                                        else LevelStats.Level = 26;
                                        }
                                    if (LevelStats.Level == 51) LevelStats.Level = 26;// Never use 27-51
                                    if (LevelStats.Level == 25) LevelStats.Level = 0; // Skip Tutorial
                                    }
                                else PlaySound = false;
                                }
                            if (GameMode == TypeOfGameMode.Adventure)
                                {
                                // Month steps down from 0 and wraps to Highest_Month - 1. It only
                                // works on row 2 when more than one month is reached.
                                if (Menu.Selection == 2 && LevelStats.Highest_Month > 1)
                                    {
                                    LevelStats.Month--;
                                    if (LevelStats.Month == -1) LevelStats.Month = LevelStats.Highest_Month - 1;
                                    }
                                else PlaySound = false;
                                }
                            }
                        // Settings rows are 0 for reset, 1 for music, 2 for effects, 3 for tips
                        // and 4 for the border dim; rows 1 and 2 are the only ones left and right
                        // step in different directions.
                        if (Menu.Type == TypeOfMenu.Settings)
                            {
                            if (Menu.Selection == 1)
                                {
                                // Music level runs 0 to 10 and wraps, so left from 0 gives 10. The
                                // new value divided by 10 goes straight to the VolumeMusic
                                // category.
                                SettingMusic -= 1;
                                if (SettingMusic < 0) SettingMusic = 10;
                                this.VolumeMusic.SetVolume(SettingMusic / 10);
                                }
                            if (Menu.Selection == 2)
                                {
                                SettingFX -= 1;
                                if (SettingFX < 0) SettingFX = 10;
                                this.VolumeFX.SetVolume(SettingFX / 10);
                                }
                            if (Menu.Selection == 3)
                                {
                                // Tips and border dim are plain toggles, so left and right do the
                                // same thing here.
                                if (Help.ShowTips == true) Help.ShowTips = false; else Help.ShowTips = true;
                                }
                            if (Menu.Selection == 4)
                                {
                                if (LevelStats.Dim_Border == true) LevelStats.Dim_Border = false; else LevelStats.Dim_Border = true;
                                }
                            }
                        // These rows are not adjustable with left or right, so the move cue is
                        // muted for them.
                        if (Menu.Type == TypeOfMenu.NewOrContinue && GameMode == TypeOfGameMode.Arcade && Menu.Selection != 2) PlaySound = false;
                        if (Menu.Type == TypeOfMenu.NewOrContinue && GameMode == TypeOfGameMode.Adventure && Menu.Selection != 2) PlaySound = false;
                        if (Menu.Type == TypeOfMenu.Settings && Menu.Selection == 0) PlaySound = false;
                        if (PlaySound == true) MySoundBank.PlayCue("soundmenumove");
                        // Set even when nothing changed, so a held key still waits for OverRide
                        // before acting again.
                        Player.DPadLeftPressed = true;
                        Menu.OverRide = Menu.OverRideMax;
                        }

                    #endregion

                    #region Manage Right Key

                    // Mirrors the left handler with the direction reversed. Unlike the left
                    // handler, any game mode that is not Arcade takes the month branch.
                    if ((Controller.DPadRight == ButtonState.Pressed || Controller.ThumbSticksLeft.X > 0) && (Player.DPadRightPressed == false || Menu.OverRide == 0))
                        {
                        PlaySound = true;
                        if (Menu.Type == TypeOfMenu.NewOrContinue)
                            {
                            if (GameMode == TypeOfGameMode.Arcade)
                                {
                                if (Menu.Selection == 2 && LevelStats.Highest_Level > 27)
                                    {
                                    // Steps upward over the same set of levels as the left
                                    // handler. With Highest_Level 60: 0 goes to 1 and then 26, 26
                                    // goes to 27 and then 52, and 59 goes to 60, which is not
                                    // below 60, so it wraps to 0.
                                    LevelStats.Level++;
                                    if (LevelStats.Level == 1) LevelStats.Level = 26; // Never use 1-25
                                    if (LevelStats.Level == 27) LevelStats.Level = 52;// Never use 27-51
                                    // This check runs after the jumps, so with Highest_Level 30 a
                                    // step from 26 lands on 52 and wraps straight to 0.
                                    if (LevelStats.Level >= LevelStats.Highest_Level) LevelStats.Level = 0;
                                    }
                                else PlaySound = false;
                                }
                            else
                                {
                                // Month wraps to 0 either at 12 or at Highest_Month, whichever
                                // comes first.
                                if (Menu.Selection == 2 && LevelStats.Highest_Month > 1)
                                    {
                                    LevelStats.Month++;
                                    if (LevelStats.Month == 12) LevelStats.Month = 0;
                                    if (LevelStats.Month >= LevelStats.Highest_Month) LevelStats.Month = 0;
                                    }
                                else PlaySound = false;
                                }
                            }
                        if (Menu.Type == TypeOfMenu.Settings)
                            {
                            if (Menu.Selection == 1)
                                {
                                // Music level 10 wraps to 0 going right. The value divided by 10
                                // is passed to the volume category just as in the left handler.
                                SettingMusic += 1;
                                if (SettingMusic > 10) SettingMusic = 0;
                                this.VolumeMusic.SetVolume(SettingMusic / 10);
                                }
                            if (Menu.Selection == 2)
                                {
                                SettingFX += 1;
                                if (SettingFX > 10) SettingFX = 0;
                                this.VolumeFX.SetVolume(SettingFX / 10);
                                }
                            if (Menu.Selection == 3)
                                {
                                if (Help.ShowTips == true) Help.ShowTips = false; else Help.ShowTips = true;
                                }
                            if (Menu.Selection == 4)
                                {
                                if (LevelStats.Dim_Border == true) LevelStats.Dim_Border = false; else LevelStats.Dim_Border = true;
                                }
                            }
                        // Same muting rules as the left handler, so only changed values play the
                        // move cue.
                        if (Menu.Type == TypeOfMenu.NewOrContinue && GameMode == TypeOfGameMode.Arcade && Menu.Selection != 2) PlaySound = false;
                        if (Menu.Type == TypeOfMenu.NewOrContinue && GameMode == TypeOfGameMode.Adventure && Menu.Selection != 2) PlaySound = false;
                        if (Menu.Type == TypeOfMenu.Settings && Menu.Selection == 0) PlaySound = false;
                        if (PlaySound == true) MySoundBank.PlayCue("soundmenumove");
                        Player.DPadRightPressed = true;
                        Menu.OverRide = Menu.OverRideMax;
                        }

                    #endregion

                    // Manage B Button (Z Key)
                    if (Controller.ButtonsB == ButtonState.Released) Player.BPressed = false;
                    // B acts once per press and is ignored while a tip is on screen (Help.Tip is
                    // not None).
                    if (Controller.ButtonsB == ButtonState.Pressed && Player.BPressed == false && Help.Tip == TypeOfTip.None)
                        {
                        // B from the top title menu plays no cue and changes nothing;
                        // Player.BPressed is still set below.
                        if (Menu.Type != TypeOfMenu.TitleScreenMain) MySoundBank.PlayCue("soundmenuclick");
                        if (Menu.Type == TypeOfMenu.Pause)
                            {
                            PauseToPlaying();
                            }
                        else if (Menu.Type == TypeOfMenu.NewOrContinue)
                            {
                            // Backing out of New/Continue clears GameMode and returns to the title
                            // menu. The old row is restored from Menu.OldSelection, which was
                            // stored when the submenu was entered.
                            Menu.Type = TypeOfMenu.TitleScreenMain;
                            GameMode = TypeOfGameMode.None;
                            // SetMenuPosition also snaps the scroll to the restored row, so no
                            // easing is shown on return.
                            SetMenuPosition(Menu.OldSelection);
                            }
                        else if (Menu.Type == TypeOfMenu.HelpOptions)
                            {
                            // The Help menu is shared by the title screen and the pause menu, so
                            // the way back depends on which state opened it.
                            if (CurrentState == GameState.TitleScreen) Menu.Type = TypeOfMenu.TitleScreenMain;
                            else if (Paused == true) Menu.Type = TypeOfMenu.Pause;
                            SetMenuPosition(Menu.OldSelection);
                            }
                        else if (Menu.Type == TypeOfMenu.ReturnToTitle)
                            {
                            Menu.Type = TypeOfMenu.Pause;
                            SetMenuPosition(Menu.OldSelection);
                            }
                        else if (Menu.Type == TypeOfMenu.Settings)
                            {
                            // The originals were taken when Settings was entered from the Help
                            // menu. A save is requested only if at least one of the four values
                            // now differs.
                            if (SettingMusic != SettingMusic_Original || SettingFX != SettingFX_Original || Help.ShowTips != ShowTips_Original || LevelStats.Dim_Border != Dim_Border_Original)
                                {
                                HelpCallText(TypeOfTip.WARNING_Saving_Settings, 360, false);
                                // The warning tip is shown before the save request, so the player
                                // sees it while the save is queued.
                                RequestGameSave(TypeOfSave.Settings);
                                }
                            Menu.Type = TypeOfMenu.HelpOptions;
                            SetMenuPosition(Menu.OldSelection);
                            }
                        else if (Menu.Type == TypeOfMenu.DayInc)
                            {
                            Menu.Type = TypeOfMenu.NewOrContinue;
                            SetMenuPosition(Menu.OldSelection);
                            }
                        else if (Menu.Type == TypeOfMenu.NewGameWarning)
                            {
                            Menu.Type = TypeOfMenu.NewOrContinue;
                            // The warning is left at row 0 of New/Continue, the New Game row, not
                            // at a stored row.
                            SetMenuPosition(0);
                            }
                        Player.BPressed = true;
                        }
                }
                // Like B, A acts once per press. Here the release check sits outside the
                // QuickFlame block, so it always runs.
                if (Controller.ButtonsA == ButtonState.Released) Player.APressed = false;
                // Besides a real press, a selection is forced while QuickFlame is true or when
                // Pending.Selection has been set elsewhere.
                if ((Controller.ButtonsA == ButtonState.Pressed && Player.APressed == false) || QuickFlame == true || Pending.Selection == true)
                    {
                    PlaySound = true;
                    Pending.Selection = false;
                    // Pending.MenuSelection is reset to 99 on each selection. Only the
                    // profile-switch branch below replaces it with the row that was chosen.
                    Pending.MenuSelection = 99;
                    if (Menu.Type == TypeOfMenu.TitleScreenMain)
                        {
                        // Row 5 skips every branch below and always takes the Trial fade at the
                        // end of this block.
                        if (Menu.Selection != 5)
                            {
                            // Row 4 exits the game when not in trial mode. Exit is called before
                            // the profile check, so the rest of this block still runs this frame.
                            if (Menu.Selection == 4 && Guide.IsTrialMode != true) this.Exit();
                            // If a different controller made the choice, it becomes the active
                            // profile. The chosen row is stored in Pending.MenuSelection and is
                            // not acted on this frame.
                            if (Player.Controller != ActiveProfile)
                                {
                                ActiveProfile = Player.Controller;
                                Pending.MenuSelection = Menu.Selection;
                                // Data is reloaded only if that controller has a signed-in gamer.
                                // Otherwise only ActiveProfile and Pending.MenuSelection change.
                                if (Gamer.SignedInGamers[(PlayerIndex)Player.Controller] != null)
                                    {
                                    ActiveProfileName = Gamer.SignedInGamers[(PlayerIndex)ActiveProfile].Gamertag;
                                    DataLoaded = false;
                                    StorageDeviceSelected = false;
                                    DataAccess = TypeOfDataAccess.LoadOnly;
                                    // DataLoaded and StorageDeviceSelected are cleared and access
                                    // is set to LoadOnly, so a fresh load of this profile's data
                                    // takes place; Pending.Pause is set to 60.
                                    Pending.Pause = 60;
                                    HelpCallText(TypeOfTip.WARNING_LoadingData, 360, false);
                                    }
                                }
                            else
                                {
                                if (Menu.Selection == 0)
                                    {
                                    Menu.Type = TypeOfMenu.NewOrContinue;
                                    Menu.OldSelection = Menu.Selection;
                                    GameMode = TypeOfGameMode.Arcade;
                                    LevelStats.Level = 0;
                                    SetMenuPosition(0);
                                    }
                                else if (Menu.Selection == 1)
                                    {
                                    // While Highest_Level is below 51 and tips are on, Adventure
                                    // first shows a warning menu instead of New/Continue.
                                    if (LevelStats.Highest_Level < 51 && Help.ShowTips == true)
                                        {
                                        HelpCallText(TypeOfTip.WARNING_Adventure, 360, false);
                                        Menu.Type = TypeOfMenu.AdventureWarning;
                                        }
                                    else
                                        {
                                        Menu.Type = TypeOfMenu.NewOrContinue;
                                        Menu.OldSelection = Menu.Selection;
                                        GameMode = TypeOfGameMode.Adventure;
                                        }
                                    // Month and scroll are reset on both paths, so the warning
                                    // menu and New/Continue each open on row 0.
                                    LevelStats.Month = 0;
                                    SetMenuPosition(0);
                                    }
                                else if (Menu.Selection == 2)
                                    {
                                    InitViewFlames();
                                    }
                                else if (Menu.Selection == 3)
                                    {
                                    Menu.Type = TypeOfMenu.HelpOptions;
                                    Menu.OldSelection = Menu.Selection;
                                    SetMenuPosition(0);
                                    }
                                else if (Menu.Selection == 4)
                                    {
                                    if (Guide.IsTrialMode == true) UnlockFullGame(ActiveProfile);
                                    }
                                }
                            }
                        else
                            {
                            // The Trial path takes whichever controller pressed A as the profile
                            // without the data reload done above.
                            this.ActiveProfile = Player.Controller;
                            FadeTo(TypeOfFade.GameState, GameState.Trial, ViewState.NA);
                            }
                        }
                    else if (Menu.Type == TypeOfMenu.NewOrContinue)
                        {
                        if (Menu.Selection == 0)
                            {
                            // Works out the date the saved start would advance to. If Starting_Day
                            // is 1 - DayInc, as set when a new Adventure begins, then 1 - 7 + 7 =
                            // 1 in month 0, which counts as no progress.
                            float TempDay = LevelStats.Starting_Day;
                            float TempMonth = LevelStats.Starting_Month;
                            TempDay += DayInc;
                            // Passing the month's last day rolls over to day 1 of the next month,
                            // and month 12 wraps to 0. LastDays is indexed by month 0 to 11.
                            if (TempDay > LevelStats.LastDays[(int)TempMonth])
                                {
                                TempDay = 1;
                                TempMonth++;
                                if (TempMonth == 12) TempMonth = 0;
                                }
                            // A new game warning is shown only when progress exists: a saved
                            // Arcade level above 0, or an Adventure date other than month 0, day
                            // 1.
                            if ((GameMode == TypeOfGameMode.Arcade && LevelStats.Starting_Level > 0) ||
                                (GameMode == TypeOfGameMode.Adventure && (TempMonth != 0 || TempDay != 1)))
                                {
                                Menu.Type = TypeOfMenu.NewGameWarning;
                                HelpCallText(TypeOfTip.WARNING_NewGame, 330, false);
                                SetMenuPosition(0);
                                }
                            else StartNewGame();
                            }
                        else if (Menu.Selection == 1)
                            {
                            if (GameMode == TypeOfGameMode.Arcade)
                                {
                                // Continue needs saved progress. With none, nothing happens and
                                // the click cue is muted.
                                if (LevelStats.Starting_Level > 0)
                                    {
                                    LevelStats.Menu_Level = LevelStats.Starting_Level;
                                    FadeTo(TypeOfFade.GameState, GameState.InitLevel, ViewState.NA);
                                    }
                                else PlaySound = false;
                                }
                            else
                                {
                                // Adventure progress counts if the month is past 0, or if the day
                                // in month 0 is above 0. Starting_Day can be 1 - DayInc or less at
                                // the very start, which fails this test.
                                if (LevelStats.Starting_Month > 0 || (LevelStats.Starting_Month == 0 && LevelStats.Starting_Day > 0))
                                    {
                                    LevelStats.Menu_Month = LevelStats.Starting_Month;
                                    LevelStats.Menu_Day = LevelStats.Starting_Day;
                                    FadeTo(TypeOfFade.GameState, GameState.InitLevel, ViewState.NA);
                                    }
                                else PlaySound = false;
                                }
                            }
                        else
                            {
                            if (GameMode == TypeOfGameMode.Arcade)
                                {
                                if (LevelStats.Highest_Level > 0)
                                    {
                                    // Replay starts the level or month picked with left and right,
                                    // not the saved one.
                                    LevelStats.Replay = true;
                                    LevelStats.Menu_Level = LevelStats.Level;
                                    FadeTo(TypeOfFade.GameState, GameState.InitLevel, ViewState.NA);
                                    }
                                else PlaySound = false;
                                }
                            else
                                {
                                if (LevelStats.Highest_Month > 0)
                                    {
                                    LevelStats.Replay = true;
                                    LevelStats.Menu_Month = LevelStats.Month;
                                    // Uses the same 1 - DayInc offset as a new game, so the
                                    // month's first advance by DayInc lands on day 1. With DayInc
                                    // 7, Menu_Day becomes -6.
                                    LevelStats.Menu_Day = -DayInc + 1;
                                    FadeTo(TypeOfFade.GameState, GameState.InitLevel, ViewState.NA);
                                    }
                                else PlaySound = false;
                                }
                            }
                        }
                    else if (Menu.Type == TypeOfMenu.HelpOptions)
                        {
                        if (Menu.Selection == 0)
                            {
                            Help.HowToPlayPage = 0;
                            FadeTo(TypeOfFade.ViewState, GameState.NA, ViewState.HowToPlay);
                            }
                        else if (Menu.Selection == 1)
                            {
                            FadeTo(TypeOfFade.ViewState, GameState.NA, ViewState.Controls);
                            }
                        else if (Menu.Selection == 2)
                            {
                            // The current values are stored as the originals so that leaving
                            // Settings with B can tell whether anything changed and a save is
                            // needed.
                            SettingMusic_Original = SettingMusic;
                            SettingFX_Original = SettingFX;
                            ShowTips_Original = Help.ShowTips;
                            Dim_Border_Original = LevelStats.Dim_Border;
                            Menu.Type = TypeOfMenu.Settings;
                            Menu.OldSelection = Menu.Selection;
                            SetMenuPosition(0);
                            }
                        else
                            {
                            FadeTo(TypeOfFade.ViewState, GameState.NA, ViewState.Credits);
                            }
                        }
                    else if (Menu.Type == TypeOfMenu.Pause)
                        {
                        // Pause rows are 0 resume, 1 flames, 2 help and 3 return to title or
                        // unlock; any other row also asks to return to title.
                        if (Menu.Selection == 0)
                            {
                            PauseToPlaying();
                            }
                        else if (Menu.Selection == 1)
                            {
                            InitViewFlames();
                            }
                        else if (Menu.Selection == 2)
                            {
                            Menu.Type = TypeOfMenu.HelpOptions;
                            Menu.OldSelection = Menu.Selection;
                            SetMenuPosition(0);
                            }
                        else if (Menu.Selection == 3)
                            {
                            // In trial mode, row 3 offers the unlock instead of the
                            // return-to-title prompt.
                            if (Guide.IsTrialMode == false)
                                {
                                Menu.Type = TypeOfMenu.ReturnToTitle;
                                Menu.OldSelection = Menu.Selection;
                                SetMenuPosition(0);
                                HelpCallText(TypeOfTip.WARNING_ExitToTitle, 620, false);
                                }
                            else UnlockFullGame(ActiveProfile);
                            }
                        else
                            {
                            Menu.Type = TypeOfMenu.ReturnToTitle;
                            Menu.OldSelection = Menu.Selection;
                            SetMenuPosition(0);
                            HelpCallText(TypeOfTip.WARNING_ExitToTitle, 620, false);
                            }
                        }
                    else if (Menu.Type == TypeOfMenu.ReturnToTitle)
                        {
                        if (Menu.Selection == 0)
                            {
                            Menu.Type = TypeOfMenu.Pause;
                            SetMenuPosition(Menu.OldSelection);
                            }
                        else
                            {
                            FadeTo(TypeOfFade.GameState, GameState.InitTitle, ViewState.NA);
                            // Music is resumed here as well as in PauseToPlaying, since leaving
                            // for the title does not go through that helper.
                            if (Playlist.BackgroundMusic.IsPaused) Playlist.BackgroundMusic.Resume();
                            }
                        }
                    else if (Menu.Type == TypeOfMenu.Settings)
                        {
                        // Row 0 restores the defaults: full music and effects volume, tips on and
                        // border dim off. These values are not saved until the player leaves with
                        // B.
                        if (Menu.Selection == 0)
                            {
                            SettingMusic = 10;
                            this.VolumeMusic.SetVolume(SettingMusic / 10);
                            SettingFX = 10;
                            this.VolumeFX.SetVolume(SettingFX / 10);
                            Help.ShowTips = true;
                            LevelStats.Dim_Border = false;
                            }
                        if (Menu.Selection == 3)
                            {
                            if (Help.ShowTips == true) Help.ShowTips = false; else Help.ShowTips = true;
                            }
                        if (Menu.Selection == 4)
                            {
                            if (LevelStats.Dim_Border == true) LevelStats.Dim_Border = false; else LevelStats.Dim_Border = true;
                            }
                        // Row 5 reloads data only on the title screen. While playing, the same row
                        // number shows the release tip, and on the title screen that tip is on row
                        // 6.
                        if (CurrentState == GameState.TitleScreen && Menu.Selection == 5)
                            {
                            DataLoaded = false;
                            StorageDeviceSelected = false;
                            DataAccess = TypeOfDataAccess.LoadOnly;
                            Pending.Pause = 60;
                            HelpCallText(TypeOfTip.WARNING_LoadingData, 360, false);
                            }
                        // Rows 1 and 2 have no A action and only play the click cue.
                        if ((CurrentState == GameState.TitleScreen && Menu.Selection == 6) ||
                            (CurrentState == GameState.Playing && Menu.Selection == 5)) HelpCallText(TypeOfTip.ReleaseNumber, 620, true);
                        }
                    else if (Menu.Type == TypeOfMenu.DayInc)
                        {
                        if (Menu.Selection == 0)
                            {
                            // The step size sets the starting gold: 32 days gives StartingGold +
                            // 10, 7 days gives StartingGold and 1 day gives StartingGold - 10.
                            DayInc = 32;
                            Player.Gold = StartingGold + 10;
                            }
                        else if (Menu.Selection == 1)
                            {
                            DayInc = 7;
                            Player.Gold = StartingGold;
                            }
                        else
                            {
                            DayInc = 1;
                            Player.Gold = StartingGold - 10;
                            }
                        LevelStats.Starting_Month = 0;
                        // The start day is set one step before day 1 so the first advance by
                        // DayInc lands on it. With DayInc 32, Starting_Day is -31 and -31 + 32 =
                        // 1.
                        LevelStats.Starting_Day = -DayInc + 1;
                        LevelStats.Menu_Month = LevelStats.Starting_Month;
                        LevelStats.Menu_Day = LevelStats.Starting_Day;
                        FadeTo(TypeOfFade.GameState, GameState.InitLevel, ViewState.NA);
                        }
                    else if (Menu.Type == TypeOfMenu.NewGameWarning)
                        {
                        // Row 0 declines the warning and returns to New Game; any other row starts
                        // the new game anyway.
                        if (Menu.Selection == 0)
                            {
                            Menu.Type = TypeOfMenu.NewOrContinue;
                            SetMenuPosition(0);
                            }
                        else
                            {
                            StartNewGame();
                            }
                        }
                    else if (Menu.Type == TypeOfMenu.AdventureWarning)
                        {
                        if (Menu.Selection == 0)
                            {
                            // Declining the Adventure warning returns to the title menu with a tip
                            // offering the tutorial.
                            Menu.Type = TypeOfMenu.TitleScreenMain;
                            SetMenuPosition(0);
                            HelpCallText(TypeOfTip.PlayTutorial, 620, true);
                            // Restores Player.Controller to the active profile, so the title
                            // menu's next A press does not take the profile-switch path.
                            Player.Controller = ActiveProfile;
                            }
                        else
                            {
                            Menu.Type = TypeOfMenu.NewOrContinue;
                            Menu.OldSelection = Menu.Selection;
                            GameMode = TypeOfGameMode.Adventure;
                            SetMenuPosition(0);
                            }
                        }
                    else if (Menu.Type == TypeOfMenu.SkipTutorial)
                        {
                        // Row 0 skips the tutorial by starting at level 52; any other row starts
                        // at level 0. Both set the stored start and the menu level, then fade into
                        // the level.
                        if (Menu.Selection == 0)
                            {
                            LevelStats.Starting_Level = 52;
                            LevelStats.Menu_Level = 52;
                            FadeTo(TypeOfFade.GameState, GameState.InitLevel, ViewState.NA);
                            }
                        else
                            {
                            LevelStats.Starting_Level = 0;
                            LevelStats.Menu_Level = 0;
                            FadeTo(TypeOfFade.GameState, GameState.InitLevel, ViewState.NA);
                            }
                        }
                    // QuickFlame selections never play the click. Rows that found nothing to do
                    // have already cleared PlaySound.
                    if (QuickFlame == false && PlaySound == true) MySoundBank.PlayCue("soundmenuclick");
                    // QuickFlame is cleared only when the selection is on row 0, so on any other
                    // row it forces A again on the next call.
                    if (Menu.Selection == 0 && QuickFlame == true) QuickFlame = false;
                    Player.APressed = true;
                    }
                // Each row is one line of the BubbleGum font, measured with "H". With a line
                // height of 40, row 3 puts the target 120 pixels above Menu.Position.Y.
                Menu.TargetY = Menu.Position.Y - (Menu.Selection * BubbleGum.MeasureString("H").Y);
                // Menu.Y eases 5 pixels per call toward the target and clamps so it never
                // overshoots. A 120 pixel gap takes 24 calls.
                if (Menu.Y < Menu.TargetY)
                    {
                    Menu.Y += 5;
                    if (Menu.Y > Menu.TargetY) Menu.Y = Menu.TargetY;
                    }
                if (Menu.Y > Menu.TargetY)
                    {
                    Menu.Y -= 5;
                    if (Menu.Y < Menu.TargetY) Menu.Y = Menu.TargetY;
                    }
                // Counts the repeat delay down once per call, so a held direction repeats once it
                // reaches 0.
                if (Menu.OverRide > 0) Menu.OverRide--;
                }
            }
        /// <summary>
        /// Selects a row and snaps the scroll straight to it. Used whenever a menu opens or is
        /// returned to, so no easing is shown on a menu change.
        /// </summary>
        private void SetMenuPosition(int MenuSelection)
            {
            // SetMenuPosition uses MenuSelection for the center position, then adjusts menu accordingly
            Menu.Selection = MenuSelection;
            // Uses the same row-height formula as the easing in NavigateMenu. Setting Y and
            // TargetY to the same value leaves nothing to ease.
            Menu.Y = Menu.Position.Y - (Menu.Selection * BubbleGum.MeasureString("H").Y);
            Menu.TargetY = Menu.Y;
            }
        /// <summary>
        /// Leaves pause and restores the Help state through Help.Temp_To_Original. Background music
        /// is resumed only if it is currently paused.
        /// </summary>
        private void PauseToPlaying() 
            { 
            Paused = false;
            Help.Temp_To_Original();
            if (Playlist.BackgroundMusic.IsPaused) Playlist.BackgroundMusic.Resume();
            }
        /// <summary>
        /// Begins a new game for the current GameMode. It is reached from New Game when there is no
        /// progress, or after the player confirms the warning.
        /// </summary>
        private void StartNewGame()
            {
            if (GameMode == TypeOfGameMode.Arcade)
                {
                // Once level 51 has been reached, Arcade asks whether to skip the tutorial;
                // otherwise it starts at level 0 right away.
                if (LevelStats.Highest_Level >= 51)
                    {
                    Menu.Type = TypeOfMenu.SkipTutorial;
                    HelpCallText(TypeOfTip.SkipTutorial, 330, false);
                    SetMenuPosition(0);
                    }
                else
                    {
                    LevelStats.Starting_Level = 0;
                    LevelStats.Menu_Level = 0;
                    FadeTo(TypeOfFade.GameState, GameState.InitLevel, ViewState.NA);
                    }
                }
            else
                {
                Menu.Type = TypeOfMenu.DayInc;
                Menu.OldSelection = Menu.Selection;
                // Adventure goes to the day-step menu with row 1, the 7-day step, highlighted.
                SetMenuPosition(1);
                }
            }
        /// <summary>
        /// Must run between spriteBatch Begin and End, like any SpriteBatch draw call.
        /// </summary>
        private void DrawFlame(Texture2D Image, int Number, Vector2 Position, bool DrawNumber)
            {
            // The origin is half the texture's size, so the image rotates about its center at
            // Position. FlameRotate is in degrees and is converted to radians.
            spriteBatch.Draw(Image, Position, null, Color.White, MathHelper.ToRadians(FlameRotate), new Vector2(Image.Width / 2, Image.Height / 2), 1, SpriteEffects.None, 0);
            // The number is centered horizontally on Position, using its measured width, and drawn
            // 75 pixels above the flame's center.
            if (DrawNumber) spriteBatch.DrawString(BubbleGum, Number.ToString(), new Vector2(Position.X - (BubbleGum.MeasureString(Number.ToString()).X / 2), Position.Y - 75), Color.White, 0, ZeroVector, 1, SpriteEffects.None, 0);
            }
        #endregion
        }
    }
