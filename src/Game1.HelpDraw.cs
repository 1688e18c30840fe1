/*
 * Draws the help bar as it slides on or off the screen, along with a fairy that moves in from the
 * left edge or back out. The bar carries up to three centred lines of tip text, a pulsing button
 * prompt and an optional arrow. While the game is not paused it also draws a controller picture
 * under the help. Pulsing circles on that picture mark the input to use, chosen by level number
 * and, on fan levels, by comparing the pointed-at fan with Help.Fan. HelpClose and HelpRestoreTip
 * only set Help's target and saved fields, and HelpDraw reads Help.Y against TargetY each frame to
 * decide what to show. Every Draw call here goes through spriteBatch, so these methods must run
 * between its Begin and End.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace Blow
{
    public partial class Game1 : Game
    {
        void HelpDraw()        // draw the help bar - tips, position indicators, etc. - if it's open or being lowered/raised
        {
            // The bar draws while it is still more than 1 pixel from TargetY, or once it has
            // settled with its centre above y=720. A closed bar settles at 720 + half its height,
            // which is past 720, so it stops drawing once it has slid fully off.
            if (Math.Abs(Help.TargetY - Help.Y) > 1 || (Math.Abs(Help.TargetY - Help.Y) < 1 && Help.Y < 720))
            {
                // The controller picture is left out while paused, but the bar and its text still
                // draw.
                if (!Paused)
                    HelpDrawController();
                // The origin is the texture centre, so Help.Y is the bar's vertical centre and
                // x=640 centres it horizontally.
                spriteBatch.Draw(imagehelpbar, new Vector2(640, Help.Y), null, Color.White, 0, new Vector2(imagehelpbar.Width / 2, imagehelpbar.Height / 2), 1.0f, SpriteEffects.None, 0);
                // When opening or moving to a new spot, the lerp amount is the remaining distance
                // divided by the whole distance from the closed position. For example, with a bar
                // 100 high (closed at 770) and a target of 600, Y=770 gives 1 and puts the fairy
                // at -width/2, off the left edge. Y=685 gives 0.5, halfway in, and arrival gives
                // 0, which puts the fairy at x=128.
                if (Help.TargetY != 720 + imagehelpbar.Height / 2)
                    spriteBatch.Draw(imagefairy, new Vector2(MathHelper.Lerp(128, -imagefairy.Width / 2, Math.Abs(Help.TargetY - Help.Y) / Math.Abs(Help.TargetY - (720 + imagehelpbar.Height / 2))), Help.Y + 20), null, Color.White, 0, new Vector2(imagefairy.Width / 2, imagefairy.Height / 2), 1.0f, SpriteEffects.None, 0);
                else
                    spriteBatch.Draw(imagefairy, new Vector2(MathHelper.Lerp(-imagefairy.Width / 2, 128, Math.Abs(Help.TargetY - Help.Y) / Math.Abs(Help.TargetY - Help.FairyY)), Help.Y + 20), null, Color.White, 0, new Vector2(imagefairy.Width / 2, imagefairy.Height / 2), 1.0f, SpriteEffects.None, 0);
                // An empty string marks an unused line, so the second and third lines decide the
                // layout. Line height is taken from measuring "H", and each string's origin is
                // half its own width so it centres on x=640; the +2 nudges text slightly down.
                if (Help.Text[1] == "" && Help.Text[2] == "")       // one line of text, vertically center it on the help bar
                {
                    spriteBatch.DrawString(ArialNarrow, Help.Text[0], new Vector2(640, Help.Y + 2), Color.White, 0, new Vector2(ArialNarrow.MeasureString(Help.Text[0]).X / 2, ArialNarrow.MeasureString("H").Y / 2), 1.0f, SpriteEffects.None, 0);
                }
                else if (Help.Text[2] == "")        // two lines of text
                {
                    // The two lines sit half a line height above and below the bar's centre.
                    spriteBatch.DrawString(ArialNarrow, Help.Text[0], new Vector2(640, Help.Y - ArialNarrow.MeasureString("H").Y / 2 + 2), Color.White, 0, new Vector2(ArialNarrow.MeasureString(Help.Text[0]).X / 2, ArialNarrow.MeasureString("H").Y / 2), 1.0f, SpriteEffects.None, 0);
                    spriteBatch.DrawString(ArialNarrow, Help.Text[1], new Vector2(640, Help.Y + ArialNarrow.MeasureString("H").Y / 2 + 2), Color.White, 0, new Vector2(ArialNarrow.MeasureString(Help.Text[1]).X / 2, ArialNarrow.MeasureString("H").Y / 2), 1.0f, SpriteEffects.None, 0);
                }
                else                                                 // three lines of text
                {
                    // The three lines are spaced one full line height apart, with the middle line
                    // on the bar's centre.
                    spriteBatch.DrawString(ArialNarrow, Help.Text[0], new Vector2(640, Help.Y - ArialNarrow.MeasureString("H").Y + 2), Color.White, 0, new Vector2(ArialNarrow.MeasureString(Help.Text[0]).X / 2, ArialNarrow.MeasureString("H").Y / 2), 1.0f, SpriteEffects.None, 0);
                    spriteBatch.DrawString(ArialNarrow, Help.Text[1], new Vector2(640, Help.Y + 2), Color.White, 0, new Vector2(ArialNarrow.MeasureString(Help.Text[1]).X / 2, ArialNarrow.MeasureString("H").Y / 2), 1.0f, SpriteEffects.None, 0);
                    spriteBatch.DrawString(ArialNarrow, Help.Text[2], new Vector2(640, Help.Y + ArialNarrow.MeasureString("H").Y + 2), Color.White, 0, new Vector2(ArialNarrow.MeasureString(Help.Text[2]).X / 2, ArialNarrow.MeasureString("H").Y / 2), 1.0f, SpriteEffects.None, 0);
                }
                // The B prompt shows when the tip pauses the game, on certain level states, or for
                // the profile-change warning. It is placed with its right edge at x=1152 and its
                // bottom 7 pixels above the bar's bottom edge. Its scale pulses between 0.95 and
                // 1.05 through sin(PulseCounter)/20.
                if ((Help.Pause) || (LevelStats.Level == 13 && Help.Display) || (LevelStats.Level == 32 && !Bubbles[1].Active) || (LevelStats.Level == 45) || Help.Tip == TypeOfTip.WARNING_ProfileChange)
                    spriteBatch.Draw(imagebuttonb, new Vector2(1152 - imagebuttonb.Width / 2, Help.Y + imagehelpbar.Height / 2 - imagebuttonb.Height / 2 - 7), null, Color.White, 0, new Vector2(imagebuttonb.Width / 2, imagebuttonb.Height / 2), 1.0f + (float)Math.Sin(PulseCounter) / 20, SpriteEffects.None, 0);
                // The A prompt uses the same spot and pulse as the B prompt, and appears only for
                // these three tip types.
                if (Help.Tip == TypeOfTip.BasicsComplete27 || Help.Tip == TypeOfTip.BasicsComplete52 || Help.Tip == TypeOfTip.LevelComplete)
                    spriteBatch.Draw(imagebuttona, new Vector2(1152 - imagebuttona.Width / 2, Help.Y + imagehelpbar.Height / 2 - imagebuttona.Height / 2 - 7), null, Color.White, 0, new Vector2(imagebuttona.Width / 2, imagebuttona.Height / 2), 1.0f + (float)Math.Sin(PulseCounter) / 20, SpriteEffects.None, 0);
                // The X prompt, again in the same spot, appears only for this one warning.
                if (Help.Tip == TypeOfTip.WARNING_GoToFlames)
                    spriteBatch.Draw(imagebuttonx, new Vector2(1152 - imagebuttonx.Width / 2, Help.Y + imagehelpbar.Height / 2 - imagebuttonx.Height / 2 - 7), null, Color.White, 0, new Vector2(imagebuttonx.Width / 2, imagebuttonx.Height / 2), 1.0f + (float)Math.Sin(PulseCounter) / 20, SpriteEffects.None, 0);
                // The arrow uses its own stored position and angle and shares the same pulsing
                // scale.
                if (Help.Arrow.Active)
                    spriteBatch.Draw(imagehelparrow, Help.Arrow.Position, null, Color.White, Help.Arrow.Angle, new Vector2(imagehelparrow.Width / 2, imagehelparrow.Height / 2), 1.0f + (float)Math.Sin(PulseCounter) / 20, SpriteEffects.None, 0);
            }
        }

        /// <summary>
        /// Draws the controller picture centred at Help.Position, plus one or two help circles
        /// placed at ControllerOffset values relative to that centre. Each circle is tinted
        /// Help.Colour and spun by PulseCounter/2 radians. Levels not listed below draw nothing,
        /// and Help.Position is reset on every call.
        /// </summary>
        void HelpDrawController()
        {
            // The later checks override this default, so level 20 stays at (400,175), level 30
            // moves to (640,175) and level 50 moves to (254,465).
            Help.Position = new Vector2(400, 175);
            if (LevelStats.Level > 28)      // position the controller correctly on-screen
                Help.Position = new Vector2(640, 175);
            if (LevelStats.Level > 45)
                Help.Position = new Vector2(254, 465);
            if (LevelStats.Level == 4)
            {
                // From here on, each level branch draws the controller and then the circle or
                // circles for the input that level teaches.
                spriteBatch.Draw(imagecontroller, Help.Position, null, Color.White, 0, new Vector2(imagecontroller.Width / 2, imagecontroller.Height / 2), 1.0f, SpriteEffects.None, 0);
                spriteBatch.Draw(imagehelpcircle, Help.Position + ControllerOffset.LeftStick, null, Help.Colour, PulseCounter / 2, new Vector2(imagehelpcircle.Width / 2, imagehelpcircle.Height / 2), 1.0f, SpriteEffects.None, 0);
            }
            else if (LevelStats.Level == 6)
            {
                spriteBatch.Draw(imagecontroller, Help.Position, null, Color.White, 0, new Vector2(imagecontroller.Width / 2, imagecontroller.Height / 2), 1.0f, SpriteEffects.None, 0);
                spriteBatch.Draw(imagehelpcircle, Help.Position + ControllerOffset.LeftStick, null, Help.Colour, PulseCounter / 2, new Vector2(imagehelpcircle.Width / 2, imagehelpcircle.Height / 2), 1.0f, SpriteEffects.None, 0);
            }
            else if (LevelStats.Level == 8)
            {
                spriteBatch.Draw(imagecontroller, Help.Position, null, Color.White, 0, new Vector2(imagecontroller.Width / 2, imagecontroller.Height / 2), 1.0f, SpriteEffects.None, 0);
                spriteBatch.Draw(imagehelpcircle, Help.Position + ControllerOffset.A, null, Help.Colour, PulseCounter / 2, new Vector2(imagehelpcircle.Width / 2, imagehelpcircle.Height / 2), 1.0f, SpriteEffects.None, 0);
            }
            else if (LevelStats.Level == 10)
            {
                spriteBatch.Draw(imagecontroller, Help.Position, null, Color.White, 0, new Vector2(imagecontroller.Width / 2, imagecontroller.Height / 2), 1.0f, SpriteEffects.None, 0);
                spriteBatch.Draw(imagehelpcircle, Help.Position + ControllerOffset.A, null, Help.Colour, PulseCounter / 2, new Vector2(imagehelpcircle.Width / 2, imagehelpcircle.Height / 2), 1.0f, SpriteEffects.None, 0);
            }
            else if (LevelStats.Level == 11)
            {
                spriteBatch.Draw(imagecontroller, Help.Position, null, Color.White, 0, new Vector2(imagecontroller.Width / 2, imagecontroller.Height / 2), 1.0f, SpriteEffects.None, 0);
                spriteBatch.Draw(imagehelpcircle, Help.Position + ControllerOffset.LeftStick, null, Help.Colour, PulseCounter / 2, new Vector2(imagehelpcircle.Width / 2, imagehelpcircle.Height / 2), 1.0f, SpriteEffects.None, 0);
            }
            else if (LevelStats.Level == 12)
            {
                spriteBatch.Draw(imagecontroller, Help.Position, null, Color.White, 0, new Vector2(imagecontroller.Width / 2, imagecontroller.Height / 2), 1.0f, SpriteEffects.None, 0);
                // Level 12 marks both triggers together.
                spriteBatch.Draw(imagehelpcircle, Help.Position + ControllerOffset.LeftTrigger, null, Help.Colour, PulseCounter / 2, new Vector2(imagehelpcircle.Width / 2, imagehelpcircle.Height / 2), 1.0f, SpriteEffects.None, 0);
                spriteBatch.Draw(imagehelpcircle, Help.Position + ControllerOffset.RightTrigger, null, Help.Colour, PulseCounter / 2, new Vector2(imagehelpcircle.Width / 2, imagehelpcircle.Height / 2), 1.0f, SpriteEffects.None, 0);
            }
            else if (LevelStats.Level == 15)
            {
                spriteBatch.Draw(imagecontroller, Help.Position, null, Color.White, 0, new Vector2(imagecontroller.Width / 2, imagecontroller.Height / 2), 1.0f, SpriteEffects.None, 0);
                spriteBatch.Draw(imagehelpcircle, Help.Position + ControllerOffset.A, null, Help.Colour, PulseCounter / 2, new Vector2(imagehelpcircle.Width / 2, imagehelpcircle.Height / 2), 1.0f, SpriteEffects.None, 0);
            }
            else if (LevelStats.Level == 20)
            {
                // The levels that use HelpDrawMoveIntoPosition get its step-by-step stick, trigger
                // and A guidance.
                HelpDrawMoveIntoPosition();
            }
            else if (LevelStats.Level == 23)
            {
                // On this level the guidance only shows while Fans[2] is inactive.
                if (!Fans[2].Active)
                {
                    HelpDrawMoveIntoPosition();
                }
            }
            else if (LevelStats.Level == 25)
            {
                spriteBatch.Draw(imagecontroller, Help.Position, null, Color.White, 0, new Vector2(imagecontroller.Width / 2, imagecontroller.Height / 2), 1.0f, SpriteEffects.None, 0);
                spriteBatch.Draw(imagehelpcircle, Help.Position + ControllerOffset.Back, null, Help.Colour, PulseCounter / 2, new Vector2(imagehelpcircle.Width / 2, imagehelpcircle.Height / 2), 1.0f, SpriteEffects.None, 0);
            }
            else if (LevelStats.Level == 29)
            {
                HelpDrawMoveIntoPosition();
            }
            else if (LevelStats.Level == 30)
            {
                // On this level the controller only shows while Bubbles[0] is inactive.
                if (!Bubbles[0].Active)
                {
                    spriteBatch.Draw(imagecontroller, Help.Position, null, Color.White, 0, new Vector2(imagecontroller.Width / 2, imagecontroller.Height / 2), 1.0f, SpriteEffects.None, 0);
                    spriteBatch.Draw(imagehelpcircle, Help.Position + ControllerOffset.A, null, Help.Colour, PulseCounter / 2, new Vector2(imagehelpcircle.Width / 2, imagehelpcircle.Height / 2), 1.0f, SpriteEffects.None, 0);
                }               
            }
            else if (LevelStats.Level == 31)
            {
                HelpDrawMoveIntoPosition();
            }
            else if (LevelStats.Level == 34)
            {
                spriteBatch.Draw(imagecontroller, Help.Position, null, Color.White, 0, new Vector2(imagecontroller.Width / 2, imagecontroller.Height / 2), 1.0f, SpriteEffects.None, 0);
                spriteBatch.Draw(imagehelpcircle, Help.Position + ControllerOffset.A, null, Help.Colour, PulseCounter / 2, new Vector2(imagehelpcircle.Width / 2, imagehelpcircle.Height / 2), 1.0f, SpriteEffects.None, 0);
            }
            else if (LevelStats.Level == 35)
            {
                spriteBatch.Draw(imagecontroller, Help.Position, null, Color.White, 0, new Vector2(imagecontroller.Width / 2, imagecontroller.Height / 2), 1.0f, SpriteEffects.None, 0);
                spriteBatch.Draw(imagehelpcircle, Help.Position + ControllerOffset.Y, null, Help.Colour, PulseCounter / 2, new Vector2(imagehelpcircle.Width / 2, imagehelpcircle.Height / 2), 1.0f, SpriteEffects.None, 0);
            }
            else if (LevelStats.Level == 38)
            {
                spriteBatch.Draw(imagecontroller, Help.Position, null, Color.White, 0, new Vector2(imagecontroller.Width / 2, imagecontroller.Height / 2), 1.0f, SpriteEffects.None, 0);
                spriteBatch.Draw(imagehelpcircle, Help.Position + ControllerOffset.A, null, Help.Colour, PulseCounter / 2, new Vector2(imagehelpcircle.Width / 2, imagehelpcircle.Height / 2), 1.0f, SpriteEffects.None, 0);
            }
            else if (LevelStats.Level == 41)
            {
                spriteBatch.Draw(imagecontroller, Help.Position, null, Color.White, 0, new Vector2(imagecontroller.Width / 2, imagecontroller.Height / 2), 1.0f, SpriteEffects.None, 0);
                // The circles walk through steps in order. The stick is marked while the
                // pointed-at fan's position differs from Help.Fan's, then the triggers until its
                // angle matches too. After that Y is marked while its speed is not Low, and A once
                // it is Low. The comparisons are exact, so a marker changes only on an exact
                // match.
                if (Fans[PointerFan].Position != Help.Fan.Position)
                    spriteBatch.Draw(imagehelpcircle, Help.Position + ControllerOffset.LeftStick, null, Help.Colour, PulseCounter / 2, new Vector2(imagehelpcircle.Width / 2, imagehelpcircle.Height / 2), 1.0f, SpriteEffects.None, 0);
                if (Fans[PointerFan].Position == Help.Fan.Position && Fans[PointerFan].Angle != Help.Fan.Angle)
                    spriteBatch.Draw(imagehelpcircle, Help.Position + ControllerOffset.LeftTrigger, null, Help.Colour, PulseCounter / 2, new Vector2(imagehelpcircle.Width / 2, imagehelpcircle.Height / 2), 1.0f, SpriteEffects.None, 0);
                if (Fans[PointerFan].Position == Help.Fan.Position && Fans[PointerFan].Angle != Help.Fan.Angle)
                    spriteBatch.Draw(imagehelpcircle, Help.Position + ControllerOffset.RightTrigger, null, Help.Colour, PulseCounter / 2, new Vector2(imagehelpcircle.Width / 2, imagehelpcircle.Height / 2), 1.0f, SpriteEffects.None, 0);
                if (Fans[PointerFan].Position == Help.Fan.Position && Fans[PointerFan].Angle == Help.Fan.Angle && Fans[PointerFan].Speed != SpeedSetting.Low)
                    spriteBatch.Draw(imagehelpcircle, Help.Position + ControllerOffset.Y, null, Help.Colour, PulseCounter / 2, new Vector2(imagehelpcircle.Width / 2, imagehelpcircle.Height / 2), 1.0f, SpriteEffects.None, 0);
                if (Fans[PointerFan].Position == Help.Fan.Position && Fans[PointerFan].Angle == Help.Fan.Angle && Fans[PointerFan].Speed == SpeedSetting.Low)
                    spriteBatch.Draw(imagehelpcircle, Help.Position + ControllerOffset.A, null, Help.Colour, PulseCounter / 2, new Vector2(imagehelpcircle.Width / 2, imagehelpcircle.Height / 2), 1.0f, SpriteEffects.None, 0);
            }
            else if (LevelStats.Level == 44)
            {
                spriteBatch.Draw(imagecontroller, Help.Position, null, Color.White, 0, new Vector2(imagecontroller.Width / 2, imagecontroller.Height / 2), 1.0f, SpriteEffects.None, 0);
                // A is marked when the fan's Temperature is exactly 5, and the D-pad otherwise, so
                // only one of the two circles shows at a time.
                if (Fans[PointerFan].Temperature == 5)
                    spriteBatch.Draw(imagehelpcircle, Help.Position + ControllerOffset.A, null, Help.Colour, PulseCounter / 2, new Vector2(imagehelpcircle.Width / 2, imagehelpcircle.Height / 2), 1.0f, SpriteEffects.None, 0);
                if (Fans[PointerFan].Temperature != 5)
                    spriteBatch.Draw(imagehelpcircle, Help.Position + ControllerOffset.DPad, null, Help.Colour, PulseCounter / 2, new Vector2(imagehelpcircle.Width / 2, imagehelpcircle.Height / 2), 1.0f, SpriteEffects.None, 0);
            }
            else if (LevelStats.Level == 46)
            {
                spriteBatch.Draw(imagecontroller, Help.Position, null, Color.White, 0, new Vector2(imagecontroller.Width / 2, imagecontroller.Height / 2), 1.0f, SpriteEffects.None, 0);
                spriteBatch.Draw(imagehelpcircle, Help.Position + ControllerOffset.RightStick, null, Help.Colour, PulseCounter / 2, new Vector2(imagehelpcircle.Width / 2, imagehelpcircle.Height / 2), 1.0f, SpriteEffects.None, 0);
            }
            else if (LevelStats.Level == 47)
            {
                HelpDrawMoveIntoPosition();
            }
            else if (LevelStats.Level == 50)
            {
                spriteBatch.Draw(imagecontroller, Help.Position, null, Color.White, 0, new Vector2(imagecontroller.Width / 2, imagecontroller.Height / 2), 1.0f, SpriteEffects.None, 0);
                spriteBatch.Draw(imagehelpcircle, Help.Position + ControllerOffset.Back, null, Help.Colour, PulseCounter / 2, new Vector2(imagehelpcircle.Width / 2, imagehelpcircle.Height / 2), 1.0f, SpriteEffects.None, 0);
            }
        }

        /// <summary>
        /// Shares the fan-guiding pattern used on several levels. The stick is marked until
        /// Fans[PointerFan] sits exactly at Help.Fan.Position. After that both triggers are marked
        /// until the angles match, and then A is marked. Only one step's markers can show at a time
        /// because the conditions exclude each other.
        /// </summary>
        void HelpDrawMoveIntoPosition()
        {
            spriteBatch.Draw(imagecontroller, Help.Position, null, Color.White, 0, new Vector2(imagecontroller.Width / 2, imagecontroller.Height / 2), 1.0f, SpriteEffects.None, 0);
            if (Fans[PointerFan].Position != Help.Fan.Position)
                spriteBatch.Draw(imagehelpcircle, Help.Position + ControllerOffset.LeftStick, null, Help.Colour, PulseCounter / 2, new Vector2(imagehelpcircle.Width / 2, imagehelpcircle.Height / 2), 1.0f, SpriteEffects.None, 0);
            if (Fans[PointerFan].Position == Help.Fan.Position && Fans[PointerFan].Angle == Help.Fan.Angle)
                spriteBatch.Draw(imagehelpcircle, Help.Position + ControllerOffset.A, null, Help.Colour, PulseCounter / 2, new Vector2(imagehelpcircle.Width / 2, imagehelpcircle.Height / 2), 1.0f, SpriteEffects.None, 0);
            if (Fans[PointerFan].Position == Help.Fan.Position && Fans[PointerFan].Angle != Help.Fan.Angle)
                spriteBatch.Draw(imagehelpcircle, Help.Position + ControllerOffset.LeftTrigger, null, Help.Colour, PulseCounter / 2, new Vector2(imagehelpcircle.Width / 2, imagehelpcircle.Height / 2), 1.0f, SpriteEffects.None, 0);
            if (Fans[PointerFan].Position == Help.Fan.Position && Fans[PointerFan].Angle != Help.Fan.Angle)
                spriteBatch.Draw(imagehelpcircle, Help.Position + ControllerOffset.RightTrigger, null, Help.Colour, PulseCounter / 2, new Vector2(imagehelpcircle.Width / 2, imagehelpcircle.Height / 2), 1.0f, SpriteEffects.None, 0);
        }

        void HelpClose()                    // close the help, moving it down off the screen
        {
            // The bar's origin is its centre, so 720 + half its height puts its top edge on the
            // screen's bottom edge, fully out of view.
            Help.TargetY = 720 + imagehelpbar.Height / 2;
            // Saving the current Y lets HelpDraw's closing branch work out what fraction of the
            // closing trip remains, and so how far out the fairy has slid.
            Help.FairyY = Help.Y;
        }

        void HelpRestoreTip()               // restore a pushed back helpbar, for level complete or level retry tips
        {
            // A saved tip exists only when PlaceHolderTip is not None. Restoring it brings back
            // the pause flag, tip type, target height, all three text lines and the arrow state.
            if (Help.PlaceHolderTip != TypeOfTip.None)
            {
                Help.Pause = Help.PlaceHolderPause;
                Help.Tip = Help.PlaceHolderTip;
                // The bar then slides back to its saved height from wherever it is now, and the
                // fairy animation follows HelpDraw's opening branch.
                Help.TargetY = Help.PlaceHolderY;
                Help.Text[0] = Help.PlaceHolderText[0];
                Help.Text[1] = Help.PlaceHolderText[1];
                Help.Text[2] = Help.PlaceHolderText[2];
                Help.Arrow.Active = Help.PlaceHolderHelpArrowActive;
                // Clearing the saved tip makes a restore happen only once, so the next call with
                // nothing saved closes the bar.
                Help.PlaceHolderTip = TypeOfTip.None;
            }
            else
                HelpClose();
        }
    }
}
