/*
 * Drives the themed background particles and the in-game help tips. CreateParticleSystem seeds
 * particles according to LevelStats.Theme. MoveParticles advances each active particle once per
 * call, using Friction damping, Gravity, wind from Weather, spin, and wrap-around inside the view
 * offset by View. HelpMove eases the help bar toward Help.TargetY. Once the bar arrives, it either
 * advances after leaving the screen, runs the paused press-B-to-dismiss handling, or hands over to
 * HelpActionTriggers. HelpActionTriggers branches on Help.Tip, polling each tutorial step or
 * warning until its condition holds, then usually closes the tip and calls up the next one.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace Blow
{
    //------------------------------------------------------------------------------

    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        //--------------------------------------------------
        // PARTICLES //
        //--------------------------------------------------

        void CreateParticleSystem()
        {
            // Titles

            if (LevelStats.Theme == TypeOfTheme.Winter)
            {
                int MyRandom;
                int Count;
                
                // The draw from GetRandomInteger(1, 3) gates the whole winter batch. Only a result
                // of 1 creates particles; any other result leaves this theme with none from this
                // call.
                MyRandom = MyMath.GetRandomInteger(1, 3);

                if (MyRandom == 1)
                {
                    // The batch size is drawn with bounds 25 and 100, and each iteration calls
                    // CreateParticle once.
                    Count = MyMath.GetRandomInteger(25, 100);
                    for (int x = 0; x < Count; x++)
                        CreateParticle();
                }
            }
            else if (LevelStats.Theme == TypeOfTheme.Spring)
            { 
                int MyRandom;
                int Count;

                // Spring uses the same gate as winter: particles are created only when the draw
                // comes out as 1.
                MyRandom = MyMath.GetRandomInteger(1, 3);

                if (MyRandom == 1)
                {
                    // Spring batches use the smaller bounds of 10 and 80.
                    Count = MyMath.GetRandomInteger(10, 80);
                    for (int x = 0; x < Count; x++)
                        CreateParticle();
                }
            }
            else if (LevelStats.Theme == TypeOfTheme.Summer)
                for (int x = 0; x < 12; x++)
                    CreateParticle();
            else
                for (int x = 0; x < 20; x++)
                    CreateParticle();
        }

        /// <summary>
        /// Runs over the whole Particles array and skips inactive slots. OldPosition is saved first
        /// because the spin and direction-of-travel tests below compare against it.
        /// </summary>
        void MoveParticles()
        {
            // The if below is the loop's only statement, so each inactive slot is skipped
            // entirely.
            for (int x = 0; x < Particles.Length; x++)

                if (Particles[x].Active == true)
                {
                    // Save Old Position

                    Particles[x].OldPosition = Particles[x].Position;

                    // Move Direction

                    if (LevelStats.Theme == TypeOfTheme.Spring)
                    {
                        // Spring damps only the horizontal speed. The vertical speed is then
                        // overwritten with a fixed 20 for front-layer particles or 10 for
                        // back-layer ones, so spring particles fall at a constant rate with no
                        // gravity build-up.
                        Particles[x].Direction.X /= Friction;

                        if (Particles[x].InFront == true)
                            Particles[x].Direction = new Vector2(Particles[x].Direction.X, 20f);
                        else
                            Particles[x].Direction = new Vector2(Particles[x].Direction.X, 10f);

                        // In spring only the X part of the wind is added, which leaves the fixed
                        // fall speed untouched.
                        Particles[x].Direction.X += Weather.DirectionActual.X;

                        Particles[x].Position = Particles[x].Position + Particles[x].Direction;
                    }
                    else
                    {
                        // Other themes damp both axes by dividing by Friction, then add Gravity
                        // (half for back-layer particles) and the full wind vector. Speed
                        // therefore settles where damping balances these pushes.
                        Particles[x].Direction = Particles[x].Direction / Friction;

                        if (Particles[x].InFront == true)
                            Particles[x].Direction.Y += Gravity;
                        else
                            Particles[x].Direction.Y += Gravity / 2f;

                        // Wind is added after damping, so it acts at full strength on this call's
                        // step.
                        Particles[x].Direction = Particles[x].Direction + Weather.DirectionActual;

                        // The new direction is applied to the position in the same call, with no
                        // delay of one frame.
                        Particles[x].Position = Particles[x].Position + Particles[x].Direction;
                    }
                    
                    // Spin

                    if (LevelStats.Theme == TypeOfTheme.Summer)
                        Particles[x].Rotation = (Particles[x].Position.X - Particles[x].OldPosition.X) * 10f;
                    else if (LevelStats.Theme == TypeOfTheme.Spring)
                        Particles[x].Rotation = (Particles[x].OldPosition.X - Particles[x].Position.X) * 5f;
                    else
                    {
                        // Summer and spring set rotation directly from the horizontal step (10
                        // times it, and 5 times with the opposite sign). Winter and any other
                        // theme accumulate it instead: moving right adds the distance travelled
                        // plus 0.1, and moving left subtracts it. For example, a particle moving 2
                        // pixels right gains 2.1 per call.
                        if (Particles[x].OldPosition.X < Particles[x].Position.X)
                            Particles[x].Rotation += Vector2.Distance(Particles[x].Position, Particles[x].OldPosition) + 0.1f;
                        else if (Particles[x].OldPosition.X > Particles[x].Position.X)
                            Particles[x].Rotation -= Vector2.Distance(Particles[x].Position, Particles[x].OldPosition) + 0.1f;
                        else
                        {
                            // With no horizontal movement, the particle's own Spin picks the sign.
                            // The particle still turns by at least 0.1 per call.
                            if (Particles[x].Spin == TypeOfDirection.Right)
                                Particles[x].Rotation += Vector2.Distance(Particles[x].Position, Particles[x].OldPosition) + 0.1f;
                            else
                                Particles[x].Rotation -= Vector2.Distance(Particles[x].Position, Particles[x].OldPosition) + 0.1f;
                        }
                    }

                    // Rotation is folded back toward the 0 to 360 range with one subtraction or
                    // addition per call.
                    if (Particles[x].Rotation > 360.0f)
                        Particles[x].Rotation -= 360f;

                    if (Particles[x].Rotation < 0.0f)
                        Particles[x].Rotation += 360.0f;

                    // Screen Wrap

                    if (Particles[x].Position.Y > 720 - View.Y)
                    {
                        // Wrap edges are in world coordinates shifted by View, so the visible band
                        // runs from -View.Y to 720 - View.Y. A particle falling past the bottom
                        // moves up one screen height and gets a new random X across the visible
                        // width. For example, with View.Y at 0, a particle at Y 725 reappears at Y
                        // 5.
                        Particles[x].Position.Y -= 720;
                        Particles[x].Position.X = MyMath.GetRandomInteger(-(int)View.X, (int)(1280 - View.X));
                    }
                    if (Particles[x].Position.Y < 0 - View.Y)
                    {
                        // Rising above the top mirrors this: the particle moves down by 720 and
                        // gets a fresh random X.
                        Particles[x].Position.Y += 720;
                        Particles[x].Position.X = MyMath.GetRandomInteger(-(int)View.X, (int)(1280 - View.X));
                    }
                    if (Particles[x].Position.X > 1280 - View.X)
                    {
                        // Leaving the right edge moves the particle back by the 1280 screen width
                        // and gives it a random Y inside the visible height.
                        Particles[x].Position.X -= 1280;
                        Particles[x].Position.Y = MyMath.GetRandomInteger(-(int)View.Y, (int)(720 - View.Y));
                    }
                    if (Particles[x].Position.X < 0 - View.X)
                    {
                        // The four edge checks run in sequence, not as else-ifs, so one particle
                        // can be wrapped on both axes in the same call.
                        Particles[x].Position.X += 1280;
                        Particles[x].Position.Y = MyMath.GetRandomInteger(-(int)View.Y, (int)(720 - View.Y));
                    }
                }
        }

        /// <summary>
        /// Tints the wheel at index Wheel from its Temperature. Each unit away from zero removes 51
        /// from the two channels other than red (hot) or blue (cold), so at 5 or -5 those channels
        /// reach 0. For example, Temperature 2 gives (255, 153, 153), and Temperature -1 gives
        /// (204, 204, 255).
        /// </summary>
        void FindWheelColour(int Wheel)
        {
            float Red;
            float Green;
            float Blue;

            if (Wheels[Wheel].Temperature > 0)
            { // Hot: fades towards red.
                Red = 255f;
                Green = 255f - Wheels[Wheel].Temperature * 51f;
                Blue = 255f - Wheels[Wheel].Temperature * 51f;
            }
            else if (Wheels[Wheel].Temperature < 0)
            { // Cold: fades towards blue.
                Red = 255f - Math.Abs(Wheels[Wheel].Temperature) * 51f;
                Green = 255f - Math.Abs(Wheels[Wheel].Temperature) * 51f;
                Blue = 255f;
            }
            else
            { // Neutral: white.
                Red = 255f;
                Green = 255f;
                Blue = 255f;
            }

            // Alpha is fixed at 64 in every case, and the float channels are cast to byte only
            // here.
            Wheels[Wheel].Colour = new Color((byte)Red, (byte)Green, (byte)Blue, (byte)64);
        }

        /// <summary>
        /// Claims the first inactive slot in Bursts. If every slot is active, no burst is created
        /// and nothing reports it.
        /// </summary>
        void CreateBurst()
        {
            for (int x = 0; x < Bursts.Length; x++)

                if (Bursts[x].Active == false)
                {
                    Bursts[x].Active = true;
                    // The burst starts at the ghost's position and takes the ghost's R, G and B as
                    // its colour, with Life 60 and Fade 255 as starting values.
                    Bursts[x].Position = Ghost.Position;
                    Bursts[x].Life = 60f;
                    Bursts[x].Colour = new Color((byte)Ghost.R, (byte)Ghost.G, (byte)Ghost.B);
                    Bursts[x].Fade = 255f;

                    // Returning here stops the scan after one slot, so each call creates at most
                    // one burst.
                    return;
                }
        }

        /// <summary>
        /// Puts the help bar back into an idle state below the screen, with no text, guide fan,
        /// arrow or tip.
        /// </summary>
        void HelpReset()
        {
            // Y starts half the bar's height below the 720-pixel bottom edge, and TargetY is set
            // to match. HelpMove therefore treats the bar as having already arrived off screen,
            // and with Tip set to None there it simply clears Pause.
            Help.Y = 720 + (imagehelpbar.Height / 2);
            Help.TargetY = Help.Y;

            // All three text lines are emptied so no stale tip text survives into the next tip.
            Help.Text[0] = "";
            Help.Text[1] = "";
            Help.Text[2] = "";

            Help.Fan.Active = false;

            Help.Arrow.Active = false;

            Help.Pause = false;
            Help.Display = false;

            Help.Tip = TypeOfTip.None;
        }

        /// <summary>
        /// Animates the help bar and dispatches the tip logic. Y is eased toward TargetY first, and
        /// the tip is acted on only once the gap is 1 pixel or less.
        /// </summary>
        void HelpMove()
        {
            // If Tip is moving into position or vanishing off-screen.

            if (Math.Abs(Help.TargetY - Help.Y) > 1)
            {
                // Each call closes one fifth of the remaining gap. For example, easing from 820
                // toward 620 goes 780, 748, 722.4 and so on, stopping once the gap is 1 or less,
                // so Y never lands exactly on TargetY.
                if (Help.Y < Help.TargetY)
                    Help.Y += (Help.TargetY - Help.Y) / 5f;
                if (Help.Y > Help.TargetY)
                    Help.Y -= (Help.Y - Help.TargetY) / 5f;
            }
            else // If tip has arrived to destination.
            {
                // A resting Y above 720 means the bar has finished leaving the screen; the reset
                // position also lies there.
                if (Help.Y > 720)
                { // When Tip has finished moving off screen.

                    // A pending tip is handed to HelpBAdvance. Pause is cleared only if Tip is
                    // still None afterwards.
                    if (Help.Tip != TypeOfTip.None)
                        HelpBAdvance();

                    // If there is no next tip, then resume game.

                    if (Help.Tip == TypeOfTip.None)
                        Help.Pause = false;
                }
                else
                { // When Tip has finished moving into position.

                    // Pause Game

                    if (Help.Pause == true)
                    {
                        // While a paused tip is on screen, PauseGame is called on every call.
                        PauseGame();

                        // BPressed works as an edge latch: it clears only when B is released, and
                        // a press counts only while it is clear. Holding B therefore dismisses
                        // just once.
                        if (Controller.ButtonsB == ButtonState.Released)
                            Player.BPressed = false;

                        if (Controller.ButtonsB == ButtonState.Pressed && Player.BPressed == false)
                        {
                            // The first sign-out warning is not closed. It switches to the second
                            // sign-out tip and unpauses, so HelpActionTriggers handles that tip
                            // from the next call on.
                            if (Help.Tip == TypeOfTip.WARNING_SignOutA)
                            {
                                Help.Tip = TypeOfTip.WARNING_SignOutB;
                                Help.Pause = false;
                            }
                            else
                                HelpClose();

                            // The click plays for both outcomes, and the latch is set so the same
                            // held press cannot act again.
                            MySoundBank.PlayCue("soundmenuclick");

                            Player.BPressed = true;
                        }

                        // If the profile is signed back in while the first sign-out warning shows,
                        // the earlier tip is restored without waiting for B.
                        if (Help.Tip == TypeOfTip.WARNING_SignOutA && Gamer.SignedInGamers[(PlayerIndex)ActiveProfile] != null)
                            HelpRestoreTip();
                    }
                    else
                    { // Action Tips

                        // Unpaused tips reach HelpActionTriggers on every call once the bar has
                        // settled, so their triggers are polled rather than event-driven.
                        HelpActionTriggers();
                    }
                }
            }
        }

        /// <summary>
        /// Polls the condition for the current Help.Tip. Tutorial steps share a pattern: when the
        /// condition holds, LevelStats.Level is incremented, HelpClose runs, and HelpCallText
        /// brings up the next tip, so each step completes once. Warning tips instead close or
        /// restore the earlier tip once their menu, profile or data state changes.
        /// </summary>
        void HelpActionTriggers()
        {
            // STEP 4, move fan
            if (Help.Tip == TypeOfTip.Move4)
            {
                // Bubbles[0].Scale is reset to 0 on every call while this step is active.
                Bubbles[0].Scale = 0;

                // TRIGGER: Move Fan In Position

                if (Vector2.Distance(Fans[PointerFan].Position, Help.Fan.Position) < 10)
                {
                    // Within 10 pixels, the pointer fan is snapped exactly onto the help fan's
                    // position. That is what lets later steps compare positions with ==.
                    Fans[PointerFan].Position.X = Help.Fan.Position.X;
                    Fans[PointerFan].Position.Y = Help.Fan.Position.Y;

                    MySoundBank.PlayCue("soundpadlockclose");

                    // Next

                    LevelStats.Level++;

                    HelpClose();
                    HelpCallText(TypeOfTip.Touching_Explain5, 620f, true);
                }
            }

            // STEP 6, move fan close to bubble
            else if (Help.Tip == TypeOfTip.Touching_Do6)
            {
                Bubbles[0].Scale = 0;

                // TRIGGER: Move Fan In Position

                if (Vector2.Distance(Fans[PointerFan].Position, Help.Fan.Position) < 10)
                {
                    // This is the same move-and-snap trigger as step 4, leading on to the LightUp7
                    // tip.
                    Fans[PointerFan].Position.X = Help.Fan.Position.X;
                    Fans[PointerFan].Position.Y = Help.Fan.Position.Y;

                    MySoundBank.PlayCue("soundpadlockclose");

                    // Next

                    LevelStats.Level++;

                    HelpClose();

                    HelpCallText(TypeOfTip.LightUp7, 620f, true); 
                }
            }

            // STEP 8, only fan 1 placed.
            else if (Help.Tip == TypeOfTip.Place8)
            {
                // This step waits only for Fans[0] to become active; where it was placed is not
                // checked.
                Bubbles[0].Scale = 0;

                // TRIGGER: Places another fan

                if (Fans[0].Active == true)
                {
                    LevelStats.Level++;

                    HelpClose();
                    HelpCallText(TypeOfTip.Remove_Explain9, 620f, true); 
                }
            }

            // STEP 10, remove fan. 
            else if (Help.Tip == TypeOfTip.Remove_Do10)
            {
                Bubbles[0].Scale = 0;

                // TRIGGER: Fan is Removed

                if (Fans[0].Active == false)
                {
                    // Removal is detected as Fans[0] going inactive again.
                    LevelStats.Level++;

                    HelpClose();
                    HelpCallText(TypeOfTip.MoveToRotate11, 620f, false);
                }
            }

            // STEP 11, get ready to rotate
            else if (Help.Tip == TypeOfTip.MoveToRotate11)
            {
                Bubbles[0].Scale = 0;
                
                // TRIGGER: Move Fan In Position

                if (Vector2.Distance(Fans[PointerFan].Position, Help.Fan.Position) < 10)
                {
                    // This step snaps position only; the angle is left for the Rotate12 step that
                    // follows.
                    Fans[PointerFan].Position.X = Help.Fan.Position.X;
                    Fans[PointerFan].Position.Y = Help.Fan.Position.Y;

                    MySoundBank.PlayCue("soundpadlockclose");

                    // Next

                    LevelStats.Level++;

                    HelpClose();
                    HelpCallText(TypeOfTip.Rotate12, 620f, false);
                }
            }

            // STEP 12, rotate
            else if (Help.Tip == TypeOfTip.Rotate12)
            {
                Bubbles[0].Scale = 0;

                // TRIGGER: Rotate Fan In Position

                if (Math.Abs(Fans[PointerFan].Angle - Help.Fan.Angle) < 5)
                {
                    // An angle within 5 of the help fan's angle is snapped exactly and completes
                    // the step. Position is not tested here.
                    Fans[PointerFan].Angle = Help.Fan.Angle;

                    MySoundBank.PlayCue("soundpadlockclose");
                    
                    // Next

                    LevelStats.Level++;

                    HelpClose();
                    HelpCallText(TypeOfTip.GhostA13, 620f, false);
                }
            }
            
            // STEP 13, ghost bubble discovery.
            else if (Help.Tip == TypeOfTip.GhostA13)
            {
                // Players need to know when the ghost bubble is active.
                if (Ghost.Active == false)
                {
                    // Until the ghost appears, the text is set only while Display is false, and
                    // the arrow stays hidden.
                    if (Help.Display == false)
                    {
                        // Tip
                        Help.Text[0] = "Here come the Bubbles!";
                        Help.Text[1] = "Watch what happens when the Bubbles touch the Guide.";
                    }

                    // Hide Arrow
                    Help.Arrow.Active = false;

                }
                else
                {
                    // Display flips to true on the first call where the ghost is active, so the
                    // help sound plays once.
                    if (Help.Display == false)
                    {
                        Help.Display = true;
                        MySoundBank.PlayCue("soundhelp");
                    }

                    // Tip
                    Help.Text[0] = "Notice this dotted circle moving on the screen?";
                    Help.Text[1] = "These dotted circles indicate where the Fan will blow your Bubbles.";

                    // Move Arrow
                    Help.Arrow.Position = new Vector2(Ghost.Position.X + 40, Ghost.Position.Y - 40);
                    // The arrow follows the ghost on every call, offset 40 right and 40 up.
                    Help.Arrow.Active = true;
                }

                // B is read straight from GamePad rather than through the BPressed latch, but only
                // once the ghost has been shown. Setting BPressed afterwards stops HelpMove's
                // paused handler from reading the same press as a new one.
                if (Help.Display == true && GamePad.GetState((PlayerIndex)Player.Controller).Buttons.B == ButtonState.Pressed)
                {
                    LevelStats.Level++;

                    HelpClose();
                    HelpCallText(TypeOfTip.GhostB14, 620f, true);

                    MySoundBank.PlayCue("soundmenuclick");
                    Player.BPressed = true;

                    // Display is cleared after HelpCallText so the next step starts with its own
                    // Display state.
                    Help.Display = false;
                }
            }

            // STEP 15, place second fan.
            else if (Help.Tip == TypeOfTip.PlaceSecondFan15)
            {
                // TRIGGER: Places a second fan
                
                if (Fans[0].Active == true)
                {

                    // As in step 8, only Fans[0] becoming active is checked.
                    LevelStats.Level++;
                    
                    HelpClose();
                    HelpCallText(TypeOfTip.BubblesAreBlowing16, 620f, true);
                }
            }

            // STEP 20, position a third fan.
            else if (Help.Tip == TypeOfTip.PlaceThirdFan20)
            {
                // The hint line is recomputed on every call. The move text is the default, and
                // each later matching if overwrites it, so the last true condition wins.
                Help.Text[1] = "Move the Guide into position using the Left Stick.";

                // TRIGGER: Rotate Fan In Position

                if (Fans[PointerFan].Position == Help.Fan.Position && Fans[PointerFan].Angle != Help.Fan.Angle)
                    Help.Text[1] = "Rotate the Guide into position using the Triggers.";

                // Exact == works because the snapping below sets the fan to the help fan's values.
                // The text uses state from before this call's snap and catches up on the next
                // call.
                if (Fans[PointerFan].Position == Help.Fan.Position && Fans[PointerFan].Angle == Help.Fan.Angle)
                    Help.Text[1] = "Place the Fan by pressing the [A] Button.";
                
                // Snapping happens in two stages: position first, then angle only once the
                // position matches exactly.
                if (Fans[PointerFan].Position != Help.Fan.Position)
                {
                    if (Vector2.Distance(Fans[PointerFan].Position, Help.Fan.Position) < 10)
                    {
                        Fans[PointerFan].Position = Help.Fan.Position;
                        MySoundBank.PlayCue("soundpadlockclose");
                    }
                }

                if (Fans[PointerFan].Position == Help.Fan.Position && Fans[PointerFan].Angle != Help.Fan.Angle)
                {
                    if (Math.Abs(Fans[PointerFan].Angle - Help.Fan.Angle) < 5)
                    {
                        Fans[PointerFan].Angle = Help.Fan.Angle;
                        MySoundBank.PlayCue("soundpadlockclose");
                    }
                }

                // Next

                if (Fans[PointerFan].Position == Help.Fan.Position && Fans[PointerFan].Angle == Help.Fan.Angle && Fans[1].Active == true)
                {
                    // The step advances only when the fan matches both position and angle and
                    // Fans[1] has been placed.
                    LevelStats.Level++;

                    HelpClose();
                    HelpCallText(TypeOfTip.Blossomed21, 620f, false);
                }
            }

            // STEP 21, Wait for flower to complete.
            else if (Help.Tip == TypeOfTip.Blossomed21)
            {
                // TRIGGER: Flower has fully blossomed
                if (Flowers[0].On == true && Flowers[0].Scale == 1.0f)
                {
                    // Blossom completion requires Flowers[0] to be on with its Scale exactly 1.0.
                    LevelStats.Level++;

                    HelpClose();
                    HelpCallText(TypeOfTip.ExitOpen22, 620f, true);
                }
            }

            // STEP 23, position fourth fan.
            else if (Help.Tip == TypeOfTip.PlaceFourthFan23)
            {
                // This uses the same hint logic as step 20, but writes to the third text line.
                Help.Text[2] = "Move the Guide into position using the Left Stick.";
                                
                // TRIGGER: Rotate Fan In Position

                if (Fans[PointerFan].Position == Help.Fan.Position && Fans[PointerFan].Angle != Help.Fan.Angle)
                    Help.Text[2] = "Rotate the Guide into position using the Triggers.";

                if (Fans[PointerFan].Position == Help.Fan.Position && Fans[PointerFan].Angle == Help.Fan.Angle)
                    Help.Text[2] = "Place the Fan by pressing the [A] Button.";
                
                if (Fans[PointerFan].Position != Help.Fan.Position)
                {
                    if (Vector2.Distance(Fans[PointerFan].Position, Help.Fan.Position) < 10)
                    {
                        Fans[PointerFan].Position = Help.Fan.Position;
                        MySoundBank.PlayCue("soundpadlockclose");
                    }
                }

                if (Fans[PointerFan].Position == Help.Fan.Position && Fans[PointerFan].Angle != Help.Fan.Angle)
                {
                    if (Math.Abs(Fans[PointerFan].Angle - Help.Fan.Angle) < 5)
                    {
                        Fans[PointerFan].Angle = Help.Fan.Angle;
                        MySoundBank.PlayCue("soundpadlockclose");
                    }
                }

                // Once Fans[2] is placed, the help fan is switched off. Testing Help.Fan.Active
                // first makes this a one-time change.
                if (Fans[2].Active == true && Help.Fan.Active == true)
                    Help.Fan.Active = false;

                // Any active bubble with Exit set advances the tip. The break ends the loop, so
                // the step completes once even if several bubbles are at the exit.
                for (int x = 0; x < Bubbles.Length; x++)
                    if (Bubbles[x].Active == true && Bubbles[x].Exit == true)
                    {
                        LevelStats.Level++;

                        HelpClose();
                        HelpCallText(TypeOfTip.ReachedExit24, 620f, true);

                        break;
                    }
            }
            
            // STEP 26, call King.
            else if (Help.Tip == TypeOfTip.CallKing25)
            {
                // TRIGGER: King Is Now Following.
                if (FollowKing == true)
                {
                    // FollowKing is polled, and the step moves on as soon as it turns true.
                    LevelStats.Level++;
                    
                    HelpClose();
                    HelpCallText(TypeOfTip.CancelKing26, 620f, false);
                }
            }

            // STEP 29, place fifth fan.
            else if (Help.Tip == TypeOfTip.PlaceFifthFan29)
            {
                // Hints and snapping mirror step 20, but advancing needs only Fans[0] to be
                // active.
                Bubbles[0].Scale = 0;

                Help.Text[1] = "Move the Guide into position using the Left Stick.";

                // TRIGGER: Rotate Fan In Position

                if (Fans[PointerFan].Position == Help.Fan.Position && Fans[PointerFan].Angle != Help.Fan.Angle)
                    Help.Text[1] = "Rotate the Guide into position using the Triggers.";

                if (Fans[PointerFan].Position == Help.Fan.Position && Fans[PointerFan].Angle == Help.Fan.Angle)
                    Help.Text[1] = "Place the Fan by pressing the [A] Button.";

                if (Fans[PointerFan].Position != Help.Fan.Position)
                {
                    if (Vector2.Distance(Fans[PointerFan].Position, Help.Fan.Position) < 10)
                    {
                        Fans[PointerFan].Position = Help.Fan.Position;
                        MySoundBank.PlayCue("soundpadlockclose");
                    }
                }

                if (Fans[PointerFan].Position == Help.Fan.Position && Fans[PointerFan].Angle != Help.Fan.Angle)
                {
                    if (Math.Abs(Fans[PointerFan].Angle - Help.Fan.Angle) < 5)
                    {
                        Fans[PointerFan].Angle = Help.Fan.Angle;
                        MySoundBank.PlayCue("soundpadlockclose");
                    }
                }

                // Next

                if (Fans[0].Active == true)
                {
                    LevelStats.Level++;

                    HelpClose();
                    HelpCallText(TypeOfTip.RemoveFifthFan30, 620f, false);

                    // Display is cleared so the next step can use it to guard its one-time
                    // effects.
                    Help.Display = false;
                }
            }

            // STEP 30, remove fifth fan.
            else if (Help.Tip == TypeOfTip.RemoveFifthFan30)
            {
                // Here Bubbles[1] is held at scale 0 instead of Bubbles[0].
                Bubbles[1].Scale = 0;

                // While Bubbles[0] is active, a help dot is created for it on every call. Once it
                // is gone, the text changes, and the burst-image dot and sound are created once,
                // guarded by Display.
                if (Bubbles[0].Active == false)
                {
                    Help.Text[1] = "Let's use Suction to make the bubble go farther.";
                    Help.Text[2] = "Remove the fan by pressing the [A] Button.";

                    if (Help.Display == false)
                    {
                        Help.Display = true;
                        CreateDot(0, imageburst);
                        MySoundBank.PlayCue("soundhelp");
                    }
                }
                else
                    CreateDot(0, imagehelpdot);

                // TRIGGER: Fan is Removed

                if (Fans[0].Active == false)
                {
                    LevelStats.Level++;
                    
                    HelpClose();
                    HelpCallText(TypeOfTip.PlaceSixthFan31, 620f, false);

                    // Display is reset so step 31 and later steps start with it cleared.
                    Help.Display = false;
                }
            }

            // STEP 31, place sixth fan behind bubble.
            else if (Help.Tip == TypeOfTip.PlaceSixthFan31)
            {
                // Both bubbles are held at scale 0 while the sixth fan is placed.
                Bubbles[0].Scale = 0;
                Bubbles[1].Scale = 0;

                Help.Text[1] = "Move the Guide into position using the Left Stick.";

                // TRIGGER: Rotate Fan In Position

                if (Fans[PointerFan].Position == Help.Fan.Position && Fans[PointerFan].Angle != Help.Fan.Angle)
                    Help.Text[1] = "Rotate the Guide into position using the Triggers.";

                if (Fans[PointerFan].Position == Help.Fan.Position && Fans[PointerFan].Angle == Help.Fan.Angle)
                    Help.Text[1] = "Place the Fan by pressing the [A] Button.";

                if (Fans[PointerFan].Position != Help.Fan.Position)
                {
                    if (Vector2.Distance(Fans[PointerFan].Position, Help.Fan.Position) < 10)
                    {
                        Fans[PointerFan].Position = Help.Fan.Position;
                        MySoundBank.PlayCue("soundpadlockclose");
                    }
                }

                if (Fans[PointerFan].Position == Help.Fan.Position && Fans[PointerFan].Angle != Help.Fan.Angle)
                {
                    if (Math.Abs(Fans[PointerFan].Angle - Help.Fan.Angle) < 5)
                    {
                        Fans[PointerFan].Angle = Help.Fan.Angle;
                        MySoundBank.PlayCue("soundpadlockclose");
                    }
                }
                
                // Next

                if (Fans[0].Active == true)
                {
                    LevelStats.Level++;

                    HelpClose();
                    HelpCallText(TypeOfTip.Suction32, 620f, false);
                }
            }

            // STEP 32, make bubble burst.
            else if (Help.Tip == TypeOfTip.Suction32)
            {
                Bubbles[0].Scale = 0;

                // This mirrors step 30 for Bubbles[1]: a help dot on every call while it is
                // active, then one burst dot and sound once it is gone.
                if (Bubbles[1].Active == true)
                    CreateDot(1, imagehelpdot);
                else
                {
                    if (Help.Display == false)
                    {
                        Help.Display = true;
                        CreateDot(1, imageburst);
                        MySoundBank.PlayCue("soundhelp");
                    }
                }

                // Go

                if (Bubbles[1].Active == false && GamePad.GetState((PlayerIndex)Player.Controller).Buttons.B == ButtonState.Pressed)
                {
                    // After bubble 1 is gone, a B press advances the step. A burst dot is created
                    // again, and BPressed is latched as in step 13.
                    CreateDot(1, imageburst);
                    LevelStats.Level++;

                    HelpClose();
                    HelpCallText(TypeOfTip.FanNotBurst33, 620f, true);

                    MySoundBank.PlayCue("soundmenuclick");
                    Player.BPressed = true;
                }

            }

            // STEP 34, sixth fan removed
            else if (Help.Tip == TypeOfTip.RemoveSixthFan34)
            {
                // TRIGGER: Fan is Removed

                if (Fans[0].Active == false)
                {
                    LevelStats.Level++;
                    
                    HelpClose();
                    HelpCallText(TypeOfTip.Speed35, 620f, false);
                }
            }

            // STEP 35, speed up fan
            else if (Help.Tip == TypeOfTip.Speed35)
            {
                // TRIGGER: Speed Adjusted To 3

                if (Fans[PointerFan].Speed == SpeedSetting.High)
                {
                    // The step advances once the pointer fan's Speed equals SpeedSetting.High.
                    LevelStats.Level++;
                    
                    HelpClose();
                    HelpCallText(TypeOfTip.SpeedsThree36, 620f, true);
                }
            }

            // STEP 38, place seventh fan.
            else if (Help.Tip == TypeOfTip.PlaceSeventhFan38)
            {
                // TRIGGER: "Fan has been moved into position".
                if (Vector2.Distance(Fans[PointerFan].Position, Help.Fan.Position) < 10)
                    Fans[PointerFan].Position = Help.Fan.Position;

                // TRIGGER: Fan has been rotated into position.
                if (Math.Abs(Fans[PointerFan].Angle - Help.Fan.Angle) < 5)
                    Fans[PointerFan].Angle = Help.Fan.Angle;

                // TRIGGER: Fan has been placed.

                if (Fans[0].Active == true)
                {
                    // Unlike the other placing steps, the snaps above run silently and
                    // independently of each other. This advance depends only on Fans[0] being
                    // active, whether or not any snap happened.
                    LevelStats.Level++;
                    
                    HelpClose();
                    HelpCallText(TypeOfTip.BankChanged39, 620f, true);
                }
            }

            // STEP 41, place eighth fan.
            else if (Help.Tip == TypeOfTip.PositionEighthFan41)
            {
                // The hint scheme is the same, except the last hint asks for speed 2 while Speed
                // is not SpeedSetting.Low, and there is no place-the-fan hint.
                Help.Text[1] = "Move the Guide into position using the Left Stick.";

                // TRIGGER: Rotate Fan In Position

                if (Fans[PointerFan].Position == Help.Fan.Position && Fans[PointerFan].Angle != Help.Fan.Angle)
                    Help.Text[1] = "Rotate the Guide into position using the Triggers.";

                if (Fans[PointerFan].Position == Help.Fan.Position && Fans[PointerFan].Angle == Help.Fan.Angle && Fans[PointerFan].Speed != SpeedSetting.Low)
                    Help.Text[1] = "Press the [Y] Button until you select a speed of 2";

                if (Fans[PointerFan].Position != Help.Fan.Position)
                {
                    if (Vector2.Distance(Fans[PointerFan].Position, Help.Fan.Position) < 10)
                    {
                        Fans[PointerFan].Position = Help.Fan.Position;
                        MySoundBank.PlayCue("soundpadlockclose");
                    }
                }

                if (Fans[PointerFan].Position == Help.Fan.Position && Fans[PointerFan].Angle != Help.Fan.Angle)
                {
                    if (Math.Abs(Fans[PointerFan].Angle - Help.Fan.Angle) < 5)
                    {
                        Fans[PointerFan].Angle = Help.Fan.Angle;
                        MySoundBank.PlayCue("soundpadlockclose");
                    }
                }

                // TRIGGER: Speed is set and fan is in position.

                if (Fans[PointerFan].Speed == SpeedSetting.Low && Fans[PointerFan].Position == Help.Fan.Position && Fans[PointerFan].Angle == Help.Fan.Angle)
                {
                    // The step advances on Low speed with exact position and angle; no fan needs
                    // to be placed.
                    LevelStats.Level++;

                    HelpClose();
                    HelpCallText(TypeOfTip.HeatCold42, 620f, true);
                }
            }

            // STEP 44, add heat to fan
            else if (Help.Tip == TypeOfTip.AddHeat44)
            {
                // The hint reads the pointer fan's Temperature, while the trigger below checks
                // Fans[1]. 5 is the value both compare against.
                if (Fans[PointerFan].Temperature != 5)
                    Help.Text[1] = "Press Up on the D-Pad to add Heat.";
                else
                    Help.Text[1] = "Place the Fan by pressing the [A] Button.";
                

                // TRIGGER: Heat is added and fan is placed.

                if (Fans[1].Active == true && Fans[1].Temperature == 5)
                {
                    LevelStats.Level++;

                    HelpClose();
                    HelpCallText(TypeOfTip.RiseUp45, 620f, false);
                }
            }

            // STEP 45, respin advice
            else if (Help.Tip == TypeOfTip.RiseUp45)
            {
                // Any call with B down advances the step, and BPressed is latched afterwards as in
                // the other B steps.
                if (GamePad.GetState((PlayerIndex)Player.Controller).Buttons.B == ButtonState.Pressed)
                {
                    LevelStats.Level++;

                    HelpClose();
                    HelpCallText(TypeOfTip.ScrollScreen46, 620f, false);

                    MySoundBank.PlayCue("soundmenuclick");
                    Player.BPressed = true;
                } 
            }

            // STEP46, Scroll the screen
            else if (Help.Tip == TypeOfTip.ScrollScreen46)
            {
                // The step advances only when the scroll position is exactly (384, 584).
                if (ScreenPosition.X == 384 && ScreenPosition.Y == 584)
                {
                    LevelStats.Level++;

                    HelpClose();
                    MySoundBank.PlayCue("soundhelp");
                    HelpCallText(TypeOfTip.PlaceNinthFan47, 620f, false);
                }
            }

            // STEP 47, place ninth fan.
            else if (Help.Tip == TypeOfTip.PlaceNinthFan47)
            {
                Help.Text[1] = "Move the Guide into position using the Left Stick.";

                // TRIGGER: Rotate Fan In Position

                if (Fans[PointerFan].Position == Help.Fan.Position && Fans[PointerFan].Angle != Help.Fan.Angle)
                    Help.Text[1] = "Rotate the Guide into position using the Triggers.";

                if (Fans[PointerFan].Position == Help.Fan.Position && Fans[PointerFan].Angle == Help.Fan.Angle)
                    Help.Text[1] = "Place the Fan by pressing the [A] Button.";

                // Changes Help Fan Location.

                Help.Fan.Position = new Vector2(ScreenPosition.X + 60, ScreenPosition.Y - 450);

                // Help.Fan.Position was just recomputed from ScreenPosition (60 right, 450 up), so
                // the target follows scrolling. At (384, 584) the target is (444, 134).
                if (Fans[PointerFan].Position != Help.Fan.Position)
                {
                    if (Vector2.Distance(Fans[PointerFan].Position, Help.Fan.Position) < 10)
                    {
                        Fans[PointerFan].Position = Help.Fan.Position;
                        MySoundBank.PlayCue("soundpadlockclose");
                    }
                }

                if (Fans[PointerFan].Position == Help.Fan.Position && Fans[PointerFan].Angle != Help.Fan.Angle)
                {
                    if (Math.Abs(Fans[PointerFan].Angle - Help.Fan.Angle) < 5)
                    {
                        Fans[PointerFan].Angle = Help.Fan.Angle;
                        MySoundBank.PlayCue("soundpadlockclose");
                    }
                }

                // Next

                if (Fans[2].Active == true)
                {
                    // Advancing needs only Fans[2] to be active.
                    LevelStats.Level++;

                    HelpClose();
                    HelpCallText(TypeOfTip.GotFlowerExit48, 620f, false);
                }
            }

            // STEP 48, King reached exit, he's got the flower.
            else if (Help.Tip == TypeOfTip.GotFlowerExit48)
            {
                // TRIGGER: King reaches exit.

                for (int x = 0; x < Bubbles.Length; x++)
                    if (Bubbles[x].Active == true && Bubbles[x].Exit == true)
                    {
                        // This is the same exit check as step 23, ending with the ReachedExit49
                        // tip.
                        LevelStats.Level++;

                        HelpClose();
                        HelpCallText(TypeOfTip.ReachedExit49, 620f, true);

                        break;
                    }
            }
            
            // STEP 49, call King.
            else if (Help.Tip == TypeOfTip.CallKing50)
            {
                // TRIGGER: King Is Now Following.
                if (FollowKing == true)
                {
                    // This uses the same FollowKing trigger as step 26, leading to the
                    // Basics2AlmostComplete51 tip.
                    LevelStats.Level++;
                    
                    HelpClose();
                    HelpCallText(TypeOfTip.Basics2AlmostComplete51, 620f, false);

                }
            }

            // STEP 75: WARNING, exit.
            else if (Help.Tip == TypeOfTip.WARNING_ExitToTitle)
            {
                // TRIGGER: Go back

                if (Menu.Type != TypeOfMenu.ReturnToTitle || TargetState == GameState.InitTitle)
                    HelpClose();
            }

            // STEP 76: WARNING, loading data section.
            else if (Help.Tip == TypeOfTip.WARNING_LoadingData)
            {
                // Load or save options
                if (DataAccess == TypeOfDataAccess.LoadSave)
                {
                    // TRIGGER: Load game

                    if (DataLoaded == false)
                        LoadData(savegamedata, ActiveProfile);
                    else
                    {
                        // LoadData is called on every call until DataLoaded is true. After that,
                        // load-and-save mode replaces the loading warning with a saving warning
                        // chosen from Pending.Type, passing 360f instead of the 620f the tutorial
                        // tips use.
                        if (Pending.Type == TypeOfSave.Settings)
                            HelpCallText(TypeOfTip.WARNING_Saving_Settings, 360f, false);
                        else
                            HelpCallText(TypeOfTip.WARNING_Saving_Game, 360f, false);

                        // SaveGameRequested is set to 120 (2 * 60) and SaveType is copied from
                        // Pending. The saving branch below moves on only once it reads
                        // SaveGameRequested as 0.
                        SaveGameRequested = 2 * 60;
                        SaveType = Pending.Type;
                    }
                }

                // This is a separate if, not an else. Load-only mode waits for the data, then
                // counts Pending.Pause down once per call before restoring the earlier tip.
                if (DataAccess == TypeOfDataAccess.LoadOnly)
                {
                    // TRIGGER: Load game

                    if (DataLoaded == false)
                        LoadData(savegamedata, ActiveProfile);
                    else
                    {
                        // TRIGGER: Data loaded, wait before restoring

                        Pending.Pause--;

                        if (Pending.Pause <= 0)
                        {
                            HelpRestoreTip();

                            // A MenuSelection of 99 is treated as no stored selection. Any other
                            // value is copied back into Menu.Selection and flagged through
                            // Pending.Selection.
                            if (Pending.MenuSelection != 99)
                            {
                                Pending.Selection = true;
                                Menu.Selection = Pending.MenuSelection;
                            }
                        }
                    }
                }

                // TRIGGER: Logo ended

                if (LogoStage == 3)
                    HelpClose();
            }

            // STEP 77: WARNING, Saved game section.
            else if (Help.Tip == TypeOfTip.WARNING_CreateDataFile || Help.Tip == TypeOfTip.WARNING_CorruptFile)
            {
                // TRIGGER: Data loaded

                if (DataLoaded == true)
                {
                    // The create-file and corrupt-file warnings use the same countdown and
                    // selection restore as the load-only case.
                    Pending.Pause--;

                    if (Pending.Pause <= 0)
                    {
                        HelpRestoreTip();

                        if (Pending.MenuSelection != 99)
                        {
                            Pending.Selection = true;
                            Menu.Selection = Pending.MenuSelection;
                        }
                    }
                }
            }

            // STEP 78: WARNING, Saving Game section.
            else if (Help.Tip == TypeOfTip.WARNING_Saving_Game || Help.Tip == TypeOfTip.WARNING_Saving_Settings || Help.Tip == TypeOfTip.WARNING_Saving_Flames)
            {
                // TRIGGER: Save Game Complete

                if (SaveGameRequested == 0)
                {
                    // After saving completes, LevelCompleteCounter counts down by one per call
                    // before anything else happens.
                    LevelCompleteCounter--;

                    if (LevelCompleteCounter <= 0)
                    {
                        // Settings and flames saves just close. Game saves at Level 26 or 51 bump
                        // Level and move on to a basics-complete tip, and any other level shows
                        // LevelComplete.
                        if (Help.Tip == TypeOfTip.WARNING_Saving_Settings)
                            HelpClose();
                        else if (Help.Tip == TypeOfTip.WARNING_Saving_Flames)
                            HelpClose();
                        else if (LevelStats.Level == 26)
                        {
                            // For example, Level 26 becomes 27 and the BasicsComplete27 tip is
                            // called.
                            LevelStats.Level += 1;
                            
                            MySoundBank.PlayCue("soundhelp");
                            HelpCallText(TypeOfTip.BasicsComplete27, 620f, false);
                        }
                        else if (LevelStats.Level == 51)
                        {
                            LevelStats.Level += 1;

                            MySoundBank.PlayCue("soundhelp");
                            HelpCallText(TypeOfTip.BasicsComplete52, 620f, false);
                        }
                        else
                        {
                            MySoundBank.PlayCue("soundhelp");
                            HelpCallText(TypeOfTip.LevelComplete, 620f, false);
                        }
                    }
                }
            }

            // STEP 79: WARNING - New Game
            else if (Help.Tip == TypeOfTip.WARNING_NewGame)
            {
                // TRIGGER: no selection made.

                if (Menu.Type != TypeOfMenu.NewGameWarning)
                    HelpClose();
            }

            // STEP 80: WARNING - Adventure Mode
            else if (Help.Tip == TypeOfTip.WARNING_Adventure)
            {
                // TRIGGER: no selection made.

                if (Menu.Type != TypeOfMenu.AdventureWarning)
                    HelpClose();
            }

            // STEP 80: WARNING - Profile Change
            else if (Help.Tip == TypeOfTip.WARNING_ProfileChange)
            {
                // TRIGGER: same profile
                if (Gamer.SignedInGamers[(PlayerIndex)ActiveProfile] != null && Gamer.SignedInGamers[(PlayerIndex)ActiveProfile].Gamertag == ActiveProfileName)
                    HelpRestoreTip();
            }

            // STEP 81: WARNING - Sign Out B
            else if (Help.Tip == TypeOfTip.WARNING_SignOutB)
            {
                // When the profile is signed in again, the earlier tip returns. Otherwise the
                // sign-in guide is opened with one pane and offline profiles allowed. This happens
                // only while the Guide is not already visible, so it is not reopened on every
                // call.
                if (Gamer.SignedInGamers[(PlayerIndex)ActiveProfile] != null)
                    HelpRestoreTip();
                else
                    if (Guide.IsVisible == false)
                            Guide.ShowSignIn(1, false);
            }

            // STEP 83: WARNING - Skip Tutorial
            else if (Help.Tip == TypeOfTip.SkipTutorial)
            {
                // TRIGGER: no selection made.

                if (Menu.Type != TypeOfMenu.SkipTutorial)
                    HelpClose();
            }
        }
    }
}
