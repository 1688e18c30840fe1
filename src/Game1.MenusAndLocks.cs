/*
 * Builds and draws the game's menus, spawns trail dots behind moving bubbles, and clears
 * controller input. MenuTitle and MenuPause fill the shared Menu.Text array and Menu.Choices for
 * the current Menu.Type, then hand off to DrawMenu. DrawMenu renders the rows between a back and a
 * front frame, fading and shrinking rows by their vertical distance from the menu position. The
 * Unlock and Lock methods write released or zero values into the shared Controller fields, leaving
 * only the named button and Start (or nothing) as they were.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Blow
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {

        /// <summary>
        /// Clears every Controller field except ButtonsB and ButtonsStart, setting buttons to
        /// Released and sticks and triggers to zero, so only those two keep their current state.
        /// </summary>
        void Unlock_B()
        {
            Controller.ButtonsA = ButtonState.Released;
            Controller.ButtonsBack = ButtonState.Released;
            Controller.ButtonsLeftShoulder = ButtonState.Released;
            Controller.ButtonsRightShoulder = ButtonState.Released;
            Controller.ButtonsX = ButtonState.Released;
            Controller.ButtonsY = ButtonState.Released;
            Controller.DPadDown = ButtonState.Released;
            Controller.DPadUp = ButtonState.Released;
            Controller.DPadLeft = ButtonState.Released;
            Controller.DPadRight = ButtonState.Released;
            Controller.ThumbSticksLeft = Vector2.Zero;
            Controller.ThumbSticksRight = Vector2.Zero;
            Controller.TriggerLeft = 0;
            Controller.TriggerRight = 0;
        }

        /// <summary>
        /// Same reset as Unlock_B, except ButtonsA and ButtonsStart are left as they are instead of
        /// ButtonsB.
        /// </summary>
        void Unlock_A()
        {
            Controller.ButtonsB = ButtonState.Released;
            Controller.ButtonsBack = ButtonState.Released;
            Controller.ButtonsLeftShoulder = ButtonState.Released;
            Controller.ButtonsRightShoulder = ButtonState.Released;
            Controller.ButtonsX = ButtonState.Released;
            Controller.ButtonsY = ButtonState.Released;
            Controller.DPadDown = ButtonState.Released;
            Controller.DPadUp = ButtonState.Released;
            Controller.DPadLeft = ButtonState.Released;
            Controller.DPadRight = ButtonState.Released;
            Controller.ThumbSticksLeft = Vector2.Zero;
            Controller.ThumbSticksRight = Vector2.Zero;
            Controller.TriggerLeft = 0;
            Controller.TriggerRight = 0;
        }

        /// <summary>
        /// Same reset, leaving only ButtonsX and ButtonsStart untouched; A and B are both cleared
        /// here.
        /// </summary>
        void Unlock_X()
        {
            Controller.ButtonsA = ButtonState.Released;
            Controller.ButtonsB = ButtonState.Released;
            Controller.ButtonsBack = ButtonState.Released;
            Controller.ButtonsLeftShoulder = ButtonState.Released;
            Controller.ButtonsRightShoulder = ButtonState.Released;
            Controller.ButtonsY = ButtonState.Released;
            Controller.DPadDown = ButtonState.Released;
            Controller.DPadUp = ButtonState.Released;
            Controller.DPadLeft = ButtonState.Released;
            Controller.DPadRight = ButtonState.Released;
            Controller.ThumbSticksLeft = Vector2.Zero;
            Controller.ThumbSticksRight = Vector2.Zero;
            Controller.TriggerLeft = 0;
            Controller.TriggerRight = 0;
        }

        /// <summary>
        /// Unlike the Unlock methods, also clears ButtonsStart, so no Controller button, stick or
        /// trigger keeps its state.
        /// </summary>
        void Lock_ALL()
        {
            Controller.ButtonsA = ButtonState.Released;
            Controller.ButtonsB = ButtonState.Released;
            Controller.ButtonsBack = ButtonState.Released;
            Controller.ButtonsStart = ButtonState.Released;
            Controller.ButtonsLeftShoulder = ButtonState.Released;
            Controller.ButtonsRightShoulder = ButtonState.Released;
            Controller.ButtonsX = ButtonState.Released;
            Controller.ButtonsY = ButtonState.Released;
            Controller.DPadDown = ButtonState.Released;
            Controller.DPadUp = ButtonState.Released;
            Controller.DPadLeft = ButtonState.Released;
            Controller.DPadRight = ButtonState.Released;
            Controller.ThumbSticksLeft = Vector2.Zero;
            Controller.ThumbSticksRight = Vector2.Zero;
            Controller.TriggerLeft = 0;
            Controller.TriggerRight = 0;
        }

        /// <summary>
        /// Finds a Dot to create on a bubble given the texture
        /// </summary>
        void CreateDot(int Bubble, Texture2D Image)
        {
            // Help.DotDistance is a single accumulator shared by all bubbles: it adds the distance
            // this bubble moved since OldPosition.
            Help.DotDistance += Vector2.Distance(Bubbles[Bubble].Position, Bubbles[Bubble].OldPosition);
            // A dot is placed only after more than 10 units of travel have built up, except the
            // burst image, which always places one.
            if (Help.DotDistance > 10 || Image == imageburst)
            {

                // The distance resets even when the pool has no free dot, so no dot is placed for
                // that stretch of travel.
                Help.DotDistance = 0;
                // Takes the first inactive slot in the fixed Dots pool; when every slot is active,
                // nothing is added.
                for (int i = 0; i < Dots.Length; i++)
                {
                    if (!Dots[i].Active)
                    {
                        Dots[i].Active = true;
                        Dots[i].Position = Bubbles[Bubble].Position;
                        Dots[i].Image = Image;

                        // Bubble index 0 gets coral dots and every other index gets green ones.
                        if (Bubble == 0)
                            Dots[i].Colour = Color.LightCoral;
                        else
                            Dots[i].Colour = Color.LightGreen;

                        break;
                    }
                }
            }
        }

        void MenuPause()
        {

            // Builds and draws a menu only while paused with no other view open; otherwise nothing
            // is drawn.
            if (Paused && CurrentView == ViewState.NA)
            {
                if (Menu.Type == TypeOfMenu.Pause)
                {
                    Menu.Text[0] = "Resume";
                    Menu.Text[1] = "View Flames";
                    Menu.Text[2] = "Help & Options";
                    // In trial mode "Unlock Full Game" is added at index 3, which moves Exit from
                    // index 3 to 4 and raises the count to 5.
                    if (!Guide.IsTrialMode)
                    {
                        Menu.Text[3] = "Exit";
                        Menu.Choices = 4;
                    }
                    else
                    {
                        Menu.Text[3] = "Unlock Full Game";
                        Menu.Text[4] = "Exit";
                        Menu.Choices = 5;
                    }
                    Menu.Position = Center;
                }
                else if (Menu.Type == TypeOfMenu.HelpOptions)
                {
                    Menu.Text[0] = "How To Play";
                    Menu.Text[1] = "Controls";
                    Menu.Text[2] = "Settings";
                    Menu.Text[3] = "Credits";
                    Menu.Choices = 4;
                    Menu.Position = Center;
                } 
                else if (Menu.Type == TypeOfMenu.ReturnToTitle)
                {
                    Menu.Text[0] = "No";
                    Menu.Text[1] = "Yes";
                    Menu.Choices = 2;
                    Menu.Position = Center;
                }
                else if (Menu.Type == TypeOfMenu.Settings)
                {
                    Menu.Text[0] = "Default Settings";
                    // Volumes are cast to int for display, so a value like 7.9 shows as 7.
                    Menu.Text[1] = "Music Volume (" + ((int)SettingMusic).ToString() + ")";
                    Menu.Text[2] = "Sound FX Volume (" + ((int)SettingFX).ToString() + ")";

                    if (Help.ShowTips)
                        Menu.Text[3] = "Show Help Tips (YES)";
                    else
                        Menu.Text[3] = "Show Help Tips (NO)";

                    if (LevelStats.Dim_Border)
                        Menu.Text[4] = "Dim Border (YES)";
                    else
                        Menu.Text[4] = "Dim Border (NO)";

                    // The pause Settings menu has six rows; the title-screen version adds "Load
                    // Game" before "Release Number".
                    Menu.Text[5] = "Release Number";

                    Menu.Choices = 6;
                    Menu.Position = Center;
                } 

                // With QuickFlame set the text is still filled in but nothing is drawn. Menu types
                // not handled above are drawn with whatever Text and Choices were left from
                // before.
                if (!QuickFlame)
                    DrawMenu(Menu.Choices, Menu.Position);
            } 
        }


        void MenuTitle()
        {

            if (Menu.Type == TypeOfMenu.TitleScreenMain)
            {
                Menu.Text[0] = "Play";
                Menu.Text[1] = "Adventure";
                Menu.Text[2] = "View Flames";
                Menu.Text[3] = "Help & Options";
                // As in the pause menu, trial mode places "Unlock Full Game" at index 4 and moves
                // Exit to index 5.
                if (!Guide.IsTrialMode)
                {
                    Menu.Text[4] = "Exit";
                    Menu.Choices = 5;
                }
                else
                {
                    Menu.Text[4] = "Unlock Full Game";
                    Menu.Text[5] = "Exit";
                    Menu.Choices = 6;
                }
                Menu.Position = new Vector2(640, 525);
            }
            else if (Menu.Type == TypeOfMenu.NewOrContinue)
            {
                float day, month;
                if (GameMode == TypeOfGameMode.Arcade)
                {
                    Menu.Text[0] = "New Game";
                    // Maps the stored starting level to a displayed number: 0 means no progress,
                    // 26 and 51 show as levels 2 and 3, and any other value shows as value minus
                    // 49, so 55 shows as "Continue Level 6".
                    if (LevelStats.Starting_Level == 0)
                        Menu.Text[1] = "Continue --";
                    else if (LevelStats.Starting_Level == 26)
                        Menu.Text[1] = "Continue Level 2";
                    else if (LevelStats.Starting_Level == 51)
                        Menu.Text[1] = "Continue Level 3";
                    else
                        Menu.Text[1] = "Continue Level " + (LevelStats.Starting_Level - 49).ToString();
                    // Replay is offered only once a highest level is recorded; the replay level
                    // shown uses the same mapping on LevelStats.Level.
                    if (LevelStats.Highest_Level == 0)
                        Menu.Text[2] = "Replay Level --";
                    else
                    {
                        if (LevelStats.Level == 0)
                            Menu.Text[2] = "Replay Level 1";
                        else if (LevelStats.Level == 26)
                            Menu.Text[2] = "Replay Level 2";
                        else if (LevelStats.Level == 51)
                            Menu.Text[2] = "Replay Level 3";
                        else
                            Menu.Text[2] = "Replay Level " + (LevelStats.Level - 49).ToString();
                    }
                    Menu.Choices = 3;
                }
                else
                {
                    Menu.Text[0] = "New Game";

                    // Adventure mode works in day and month, with months indexed 0 to 11 into
                    // LastDays and Months.
                    day = LevelStats.Starting_Day;
                    month = LevelStats.Starting_Month;

                    // Steps one increment past the saved date. If that passes the month's last
                    // day, it moves to day 1 of the next month, wrapping 11 to 0. For example, day
                    // 28 of month 1 with DayInc 7 gives 35, which is more than LastDays[1], so the
                    // date becomes day 1 of month 2.
                    day += DayInc;
                    if (day > LevelStats.LastDays[(int)month])
                    {
                        day = 1;
                        month += 1;
                        if (month == 12)
                            month = 0;
                    }

                    // Day 1 of month 0 is shown as no saved progress.
                    if (month == 0 && day == 1)
                        Menu.Text[1] = "Continue --";
                    else
                        Menu.Text[1] = "Continue " + LevelStats.Months[(int)month] + " " + ((int)day).ToString();
                    if (LevelStats.Highest_Month == 0)
                        Menu.Text[2] = "Replay --";
                    else
                        Menu.Text[2] = "Replay " + LevelStats.Months[(int)LevelStats.Month];
                    Menu.Choices = 3;

                }
                Menu.Position = new Vector2(640, 525);
            }
            else if (Menu.Type == TypeOfMenu.HelpOptions)
            {
                Menu.Text[0] = "How To Play";
                Menu.Text[1] = "Controls";
                Menu.Text[2] = "Settings";
                Menu.Text[3] = "Credits";
                Menu.Choices = 4;
                Menu.Position = new Vector2(640, 525);
            }
            else if (Menu.Type == TypeOfMenu.Settings)
            {
                Menu.Text[0] = "Default Settings";
                Menu.Text[1] = "Music Volume (" + ((int)SettingMusic).ToString() + ")";
                Menu.Text[2] = "Sound FX Volume (" + ((int)SettingFX).ToString() + ")";

                if (Help.ShowTips)
                    Menu.Text[3] = "Show Help Tips (YES)";
                else
                    Menu.Text[3] = "Show Help Tips (NO)";

                if (LevelStats.Dim_Border)
                    Menu.Text[4] = "Dim Border (YES)";
                else
                    Menu.Text[4] = "Dim Border (NO)";

                // Load Game sits at index 5 here, so Release Number is at index 6, not 5 as in the
                // pause menu.
                Menu.Text[5] = "Load Game";

                Menu.Text[6] = "Release Number";

                Menu.Choices = 7;
                Menu.Position = new Vector2(640, 525);
            }
            else if (Menu.Type == TypeOfMenu.DayInc)
            {
                Menu.Text[0] = "Quick (Month)";
                Menu.Text[1] = "Normal (Week)";
                Menu.Text[2] = "Epic (Day)";
                Menu.Choices = 3;
                Menu.Position = new Vector2(640, 525);
            }
            else if (Menu.Type == TypeOfMenu.NewGameWarning)
            {
                Menu.Text[0] = "No";
                Menu.Text[1] = "Yes";
                Menu.Choices = 2;
                Menu.Position = new Vector2(640, 525);
            }
            else if (Menu.Type == TypeOfMenu.AdventureWarning)
            {
                Menu.Text[0] = "No";
                Menu.Text[1] = "Yes";
                Menu.Choices = 2;
                Menu.Position = new Vector2(640, 525);
            }
            else if (Menu.Type == TypeOfMenu.SkipTutorial)
            {
                // Yes comes first in this menu, while the other two-choice menus put No at index
                // 0, so index 0 means the opposite here.
                Menu.Text[0] = "Yes";
                Menu.Text[1] = "No";
                Menu.Choices = 2;
                Menu.Position = new Vector2(640, 525);
            }

            // Drawn for every Menu.Type, including ones not handled above, which keep the Text and
            // Choices from the previous menu.
            DrawMenu(Menu.Choices, Menu.Position);
        }

        void DrawMenu(int MenuChoices, Vector2 MenuPosition)
        {
            // The back frame is centred on Menu.Position and drawn before the text, so the rows
            // appear on top of it.
            spriteBatch.Draw(imagemenuframeback, Menu.Position, null, Color.White, 0f, new Vector2(imagemenuframeback.Width / 2, imagemenuframeback.Height / 2), 1f, SpriteEffects.None, 0f);

            for (int i = 0; i < MenuChoices; i++)
            {
                // Each row sits one "H" height below the last, starting at Menu.Y. Opacity drops
                // by 3 per pixel of distance from MenuPosition.Y, so with 40-pixel rows a row 40
                // pixels away gets alpha 135, and any row 85 or more pixels away is fully
                // transparent.
                Menu.Fade = 255f - Math.Abs(MenuPosition.Y - (Menu.Y + i * BubbleGum.MeasureString("H").Y)) * 3;
                if (Menu.Fade < 0) Menu.Fade = 0;
                // Scale drops by 1/250 per pixel, so the same row 40 pixels away draws at 0.84
                // size. Both values are clamped at zero, and Menu.Fade and Menu.Scale keep the
                // last row's values after the loop.
                Menu.Scale = 1f - Math.Abs(MenuPosition.Y - (Menu.Y + i * BubbleGum.MeasureString("H").Y)) / 250;
                if (Menu.Scale < 0) Menu.Scale = 0;

                // The origin is half the text width and half the line height, so each row is
                // centred on the menu's X and on its own row line.
                spriteBatch.DrawString(BubbleGum, Menu.Text[i], new Vector2(MenuPosition.X, Menu.Y + i * BubbleGum.MeasureString("H").Y), new Color(ColorBrown.R, ColorBrown.G, ColorBrown.B, (byte)Menu.Fade), 0f, new Vector2(BubbleGum.MeasureString(Menu.Text[i]).X / 2, BubbleGum.MeasureString("H").Y / 2), Menu.Scale, SpriteEffects.None, 0f);
            }

            // The front frame is drawn after the text so it covers the rows' edges.
            spriteBatch.Draw(imagemenuframefront, Menu.Position, null, Color.White, 0f, new Vector2(imagemenuframefront.Width / 2, imagemenuframefront.Height / 2), 1f, SpriteEffects.None, 0f);


            // Side arrows appear on the Replay row of NewOrContinue and on Settings rows 1 to 4
            // (music, sound, tips and border).
            if (((Menu.Type == TypeOfMenu.NewOrContinue && Menu.Selection == 2)) ||
                ((Menu.Type == TypeOfMenu.Settings && (Menu.Selection > 0 && Menu.Selection < 5))))
            {
                // The arrows sit 200 pixels either side of the menu centre and shift with
                // sin(PulseCounter), which moves them at most one pixel. The left arrow is flipped
                // so the two point opposite ways.
                spriteBatch.Draw(imagemenuarrow, new Vector2(Menu.Position.X - 200 - (float)(Math.Sin(PulseCounter)), Menu.Position.Y), null, Color.White, 0f, new Vector2(imagemenuarrow.Width / 2, imagemenuarrow.Height / 2), 1f, SpriteEffects.FlipHorizontally, 0f);
                spriteBatch.Draw(imagemenuarrow, new Vector2(Menu.Position.X + 200 + (float)(Math.Sin(PulseCounter)), Menu.Position.Y), null, Color.White, 0f, new Vector2(imagemenuarrow.Width / 2, imagemenuarrow.Height / 2), 1f, SpriteEffects.None, 0f);
            }

        }

    }
}
