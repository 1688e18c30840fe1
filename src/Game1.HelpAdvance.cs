/*
 * Advances the on-screen help by one step. It reads the current tip and shows the next one through
 * HelpCallText, passing a vertical position and a boolean flag. Each step of the numbered tutorial
 * chain also raises LevelStats.Level by one. The flame-view tips branch on GameMode or on where
 * the first flame is, without touching the level. The storage warnings reset the data-loading
 * state and queue a loading message, and any tip not handled clears Help.Tip to None.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Xml.Serialization;


namespace Blow
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// The else-if chain stops at the first match, so each call moves forward exactly one tip.
        /// A tip that is not a key here, such as Move4 or Touching_Do6, falls to the final else and
        /// ends the help display.
        /// </summary>
        private void HelpBAdvance()
        {
            // Each tutorial step raises the level before showing its successor, so advancing from
            // Welcome1 to Object2 adds one to Level. In this chain the flag is true exactly where
            // the next tip is itself handled by another branch, and false where it is not.
            if (Help.Tip == TypeOfTip.Welcome1) { LevelStats.Level++; HelpCallText(TypeOfTip.Object2, 620f, true); }
            else if (Help.Tip == TypeOfTip.Object2) { LevelStats.Level++; HelpCallText(TypeOfTip.Cursor3, 620f, true); }
            else if (Help.Tip == TypeOfTip.Cursor3) { LevelStats.Level++; HelpCallText(TypeOfTip.Move4, 620f, false); }

            else if (Help.Tip == TypeOfTip.Touching_Explain5) { LevelStats.Level++; HelpCallText(TypeOfTip.Touching_Do6, 620f, false); }

            else if (Help.Tip == TypeOfTip.LightUp7) { LevelStats.Level++; HelpCallText(TypeOfTip.Place8, 620f, false); }

            else if (Help.Tip == TypeOfTip.Remove_Explain9) { LevelStats.Level++; HelpCallText(TypeOfTip.Remove_Do10, 620f, false); }

            else if (Help.Tip == TypeOfTip.GhostB14) { LevelStats.Level++; HelpCallText(TypeOfTip.PlaceSecondFan15, 620f, false); }

            else if (Help.Tip == TypeOfTip.BubblesAreBlowing16) { LevelStats.Level++; HelpCallText(TypeOfTip.Flower17, 620f, true); }
            else if (Help.Tip == TypeOfTip.Flower17) { LevelStats.Level++; HelpCallText(TypeOfTip.ExitA18, 620f, true); }
            else if (Help.Tip == TypeOfTip.ExitA18) { LevelStats.Level++; HelpCallText(TypeOfTip.ExitB19, 620f, true); }
            else if (Help.Tip == TypeOfTip.ExitB19) { LevelStats.Level++; HelpCallText(TypeOfTip.PlaceThirdFan20, 620f, false); }

            else if (Help.Tip == TypeOfTip.ExitOpen22) { LevelStats.Level++; HelpCallText(TypeOfTip.PlaceFourthFan23, 620f, false); }

            else if (Help.Tip == TypeOfTip.ReachedExit24) { LevelStats.Level++; HelpCallText(TypeOfTip.CallKing25, 620f, false); }

            else if (Help.Tip == TypeOfTip.WelcomeBack28) { LevelStats.Level++; HelpCallText(TypeOfTip.PlaceFifthFan29, 620f, false); }

            else if (Help.Tip == TypeOfTip.FanNotBurst33) { LevelStats.Level++; HelpCallText(TypeOfTip.RemoveSixthFan34, 620f, false); }

            else if (Help.Tip == TypeOfTip.SpeedsThree36) { LevelStats.Level++; HelpCallText(TypeOfTip.Gold37, 620f, true); }
            else if (Help.Tip == TypeOfTip.Gold37) { LevelStats.Level++; HelpCallText(TypeOfTip.PlaceSeventhFan38, 620f, false); }
            else if (Help.Tip == TypeOfTip.BankChanged39) { LevelStats.Level++; HelpCallText(TypeOfTip.GetGoldBack40, 620f, true); }
            else if (Help.Tip == TypeOfTip.GetGoldBack40) { LevelStats.Level++; HelpCallText(TypeOfTip.PositionEighthFan41, 620f, false); }

            else if (Help.Tip == TypeOfTip.HeatCold42) { LevelStats.Level++; HelpCallText(TypeOfTip.TempHowTo43, 620f, true); }
            else if (Help.Tip == TypeOfTip.TempHowTo43) { LevelStats.Level++; HelpCallText(TypeOfTip.AddHeat44, 620f, false); }

            else if (Help.Tip == TypeOfTip.ReachedExit49) { LevelStats.Level++; HelpCallText(TypeOfTip.CallKing50, 620f, false); }

            else if (Help.Tip == TypeOfTip.Adventure_Flame) HelpCallText(TypeOfTip.Adventure_Gold, 620f, true);
            else if (Help.Tip == TypeOfTip.Adventure_Border)
            {
                // The flame tip is placed 150 units from the first flame. A flame at Y 500 is past
                // 360, so the text goes to 350; a flame at Y 200 puts it at 350 as well. Flames
                // must hold at least one element.
                if (Flames[0].Position.Y > 360f) HelpCallText(TypeOfTip.Adventure_Flame, Flames[0].Position.Y - 150f, true); else HelpCallText(TypeOfTip.Adventure_Flame, Flames[0].Position.Y + 150f, true);
            }
            else if (Help.Tip == TypeOfTip.FlameView1)
            {
                // With any game mode set, the sequence continues at FlameView2; with none, it
                // skips straight to FlameView5.
                if (GameMode != TypeOfGameMode.None) HelpCallText(TypeOfTip.FlameView2, 620f, true); else HelpCallText(TypeOfTip.FlameView5, 620f, true);
            }
            else if (Help.Tip == TypeOfTip.FlameView2)
            {
                // Arcade goes to FlameView4 and every other mode to FlameView3, and both of those
                // lead on to FlameView5.
                if (GameMode == TypeOfGameMode.Arcade) HelpCallText(TypeOfTip.FlameView4, 620f, true); else HelpCallText(TypeOfTip.FlameView3, 620f, true);
            }
            else if (Help.Tip == TypeOfTip.FlameView3) { HelpCallText(TypeOfTip.FlameView5, 620f, true); }
            else if (Help.Tip == TypeOfTip.FlameView4) HelpCallText(TypeOfTip.FlameView5, 620f, true);
            else if (Help.Tip == TypeOfTip.FlameView5)
            {
                // Only Adventure gets the closing FlameView6 tip, placed at 450 rather than 620;
                // the other modes end the help here.
                if (GameMode == TypeOfGameMode.Adventure) HelpCallText(TypeOfTip.FlameView6, 450, true); else Help.Tip = TypeOfTip.None;
            }
            else if (Help.Tip == TypeOfTip.Wheel1) HelpCallText(TypeOfTip.Wheel2, 620f, true);
            else if (Help.Tip == TypeOfTip.Wheel2) HelpCallText(TypeOfTip.Wheel3, 620f, true);

            else if (Help.Tip == TypeOfTip.WARNING_MUMissing)
            {
                // Clearing both flags makes the data reload and the storage device be chosen
                // again.
                DataLoaded = false; StorageDeviceSelected = false;
                // This warning always asks for LoadSave, unlike the storage warnings below, which
                // may ask for LoadOnly.
                DataAccess = TypeOfDataAccess.LoadSave;
                // The loading message sits at 360 instead of the usual 620.
                HelpCallText(TypeOfTip.WARNING_LoadingData, 360f, false);
            }
            else if (Help.Tip == TypeOfTip.WARNING_NoStorageDeviceSelected || Help.Tip == TypeOfTip.WARNING_StorageDeviceRemoved)
            {
                DataLoaded = false; StorageDeviceSelected = false;
                // With no pending save only loading is requested; otherwise saving is requested as
                // well.
                if (Pending.Type == TypeOfSave.None) DataAccess = TypeOfDataAccess.LoadOnly; else DataAccess = TypeOfDataAccess.LoadSave;
                // Pending.Pause is set to 60 only on this path, not for the missing-data warning.
                Pending.Pause = 60;
                HelpCallText(TypeOfTip.WARNING_LoadingData, 360f, false);
            }
            
            else Help.Tip = TypeOfTip.None;
        }
    }
}
