/*
 * Runs the per-frame input handling for the flame viewer, controls, credits, trial, ending and
 * how-to-play screens, plus the text for each how-to-play page. Each screen reads Controller
 * buttons and pairs each one with a Player.*Pressed latch, so one press acts once until the button
 * is released. Screens leave by calling FadeTo, and InitViewFlames must run before ViewFlames so
 * the scroll, pointer and skill level start fresh. ViewFlames trades Player.Flames against
 * Player.Gold and Bonus.AdventurePoints and calls FindSkillLevel after each change.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
namespace Blow {
    /// <summary>
    /// This is the main game class. 
    /// </summary>
    public partial class Game1 : Game {
        /// <summary>
        /// Prepares the flame viewer and starts the fade into ViewState.Flames. The pointer starts
        /// at Center with nothing selected, and the view starts unscrolled.
        /// </summary>
        private void InitViewFlames() {
            // A pending go-to-flames warning is cleared on entry, and the help bar's target is set
            // to 720 plus half the bar's height, starting from the fairy's current Y.
            if (Help.Temp_Tip == TypeOfTip.WARNING_GoToFlames) {
                Help.Temp_Tip = TypeOfTip.None;
                Help.Temp_TargetY = 720 + imagehelpbar.Height / 2;
                Help.Temp_FairyY = Help.Temp_Y;
            }
            FlameView.ViewY = 0f;
            Pointer.MoneyPointer = Center;
            Pointer.Overlap = Overlapping.None;
            FindSkillLevel();
            FadeTo(TypeOfFade.ViewState, GameState.NA, ViewState.Flames);
        }

        /// <summary>
        /// Called once per frame while the flame viewer is shown. It moves the pointer, scrolls the
        /// list, picks the flame under the pointer, and handles sell (A), buy (X), help (Y) and
        /// back (B).
        /// </summary>
        private void ViewFlames() {
            // The whole screen freezes while paused or while any of these storage, saving or
            // sign-out warnings is up. Other tips, such as the not-enough-bonus warning, still let
            // input through.
            if (Help.Pause == false &&
            Help.Tip != TypeOfTip.WARNING_CorruptFile &&
            Help.Tip != TypeOfTip.WARNING_CreateDataFile &&
            Help.Tip != TypeOfTip.WARNING_LoadingData &&
            Help.Tip != TypeOfTip.WARNING_MUMissing &&
            Help.Tip != TypeOfTip.WARNING_NoStorageDeviceSelected &&
            Help.Tip != TypeOfTip.WARNING_Saving_Flames &&
            Help.Tip != TypeOfTip.WARNING_Saving_Game &&
            Help.Tip != TypeOfTip.WARNING_Saving_Settings &&
            Help.Tip != TypeOfTip.WARNING_SignOutA &&
            Help.Tip != TypeOfTip.WARNING_SignOutB &&
            Help.Tip != TypeOfTip.WARNING_StorageDeviceRemoved) {
                if (GameMode != TypeOfGameMode.None) {
                    // Stick Y is negated because screen Y grows downward. The pointer moves 10
                    // pixels per frame at full tilt and stays still when no game mode is set.
                    Pointer.MoneyPointer += new Vector2(Controller.ThumbSticksLeft.X, -Controller.ThumbSticksLeft.Y) * 10;
                }
                // Keeps the pointer's whole image between X = 128 and X = 1152, measured from its
                // centre.
                if (Pointer.MoneyPointer.X - imagemoneypointer.Width / 2 < 128)
                    Pointer.MoneyPointer.X = 128 + imagemoneypointer.Width / 2;
                if (Pointer.MoneyPointer.X + imagemoneypointer.Width / 2 > 1024 + 128)
                    Pointer.MoneyPointer.X = 1024 + 128 - imagemoneypointer.Width / 2;
                // When the pointer is pushed against the top limit (Y = 72) or the bottom limit (Y
                // = 648), the left stick's Y scrolls the list at 10 per frame. Scrolling then goes
                // on without a separate input.
                if (Pointer.MoneyPointer.Y - imagemoneypointer.Height / 2 < 64 + 8) {
                    Pointer.MoneyPointer.Y = 64 + 8 + imagemoneypointer.Height / 2;
                    FlameView.ViewY += Controller.ThumbSticksLeft.Y * 10;
                }
                if (Pointer.MoneyPointer.Y + imagemoneypointer.Height / 2 > 648) {
                    Pointer.MoneyPointer.Y = 648 - imagemoneypointer.Height / 2;
                    FlameView.ViewY += Controller.ThumbSticksLeft.Y * 10;
                }
                // The right stick scrolls at twice the left stick's rate.
                FlameView.ViewY += Controller.ThumbSticksRight.Y * 20;
                if (FlameView.ViewY > 0f)
                    FlameView.ViewY = 0f;
                // ViewY ranges from 0 down to -((a quarter of the flame image count - 1) * 200 -
                // 320). For example, 40 images give a limit of -(9 * 200 - 320) = -1480.
                if (FlameView.ViewY < -((imageflames.Length / 4 - 1) * 200 - 320))
                    FlameView.ViewY = -((imageflames.Length / 4 - 1) * 200 - 320);
                Pointer.Overlap = Overlapping.None;
                // Selects the first flame whose position is within 50 pixels of the pointer. The
                // break means the lowest index wins where circles overlap.
                for (int Flame = 0; Flame < ViewFlamePositions.Length; Flame++) {
                    if ((Pointer.MoneyPointer - ViewFlamePositions[Flame]).Length() < 50) {
                        Pointer.SelectedFlame = Flame;
                        Pointer.Overlap = Overlapping.Flame;
                        break;
                    }
                }
                // SellCounter climbs by one per frame while a flame is hovered and stops at 5.
                // Leaving the flame resets it to 0.
                if (Pointer.Overlap == Overlapping.Flame) {
                    if (FlameView.SellCounter < 5) FlameView.SellCounter++;
                } else
                    FlameView.SellCounter = 0f;
                if (Controller.ButtonsA == ButtonState.Released)
                    Player.APressed = false;
                // Selling needs a flame under the pointer, at least one owned, and Adventure mode.
                // A flame at index i returns (i + 1) * 2 gold, so index 2 gives 6. That gold also
                // goes into Gold.Total.
                if (Controller.ButtonsA == ButtonState.Pressed &&
                Player.APressed == false &&
                Pointer.Overlap == Overlapping.Flame &&
                Player.Flames[Pointer.SelectedFlame] > 0 &&
                GameMode == TypeOfGameMode.Adventure) {
                    Player.Gold += (Pointer.SelectedFlame + 1) * 2;
                    Gold.Total += (Pointer.SelectedFlame + 1) * 2;
                    Player.Flames[Pointer.SelectedFlame]--;
                    FindSkillLevel();
                    Player.APressed = true;
                    MySoundBank.PlayCue("soundbonus");
                }
                if (Controller.ButtonsX == ButtonState.Released)
                    Player.XPressed = false;
                // Buying works in any mode except None and costs (i + 1) * FlameCost adventure
                // points. The check is done before subtracting, so the balance never goes below
                // zero here.
                if (Controller.ButtonsX == ButtonState.Pressed &&
                Player.XPressed == false &&
                Pointer.Overlap == Overlapping.Flame &&
                GameMode != TypeOfGameMode.None) {
                    if (Bonus.AdventurePoints - (Pointer.SelectedFlame + 1) * FlameCost >= 0) {
                        Bonus.AdventurePoints -= (Pointer.SelectedFlame + 1) * FlameCost;
                        Player.Flames[Pointer.SelectedFlame]++;
                        FindSkillLevel();
                        MySoundBank.PlayCue("soundbonus");
                        Player.XPressed = true;
                    } else {
                        HelpCallText(TypeOfTip.WARNING_NotEnoughBonus, 450, true);
                        MySoundBank.PlayCue("sounderror");
                    }
                }
                if (Controller.ButtonsY == ButtonState.Released)
                    Player.YPressed = false;
                // Help opens only when no other tip is showing, which stops it from replacing a
                // warning.
                if (Controller.ButtonsY == ButtonState.Pressed &&
                Player.YPressed == false &&
                Help.Tip == TypeOfTip.None) {
                    HelpCallText(TypeOfTip.FlameView1, 620, true);
                    Player.YPressed = true;
                    MySoundBank.PlayCue("soundmenuclick");
                }
                if (Controller.ButtonsB == ButtonState.Released)
                    Player.BPressed = false;
                if (Controller.ButtonsB == ButtonState.Pressed &&
                Player.BPressed == false &&
                Help.Tip == TypeOfTip.None) {
                    // ViewState.NA fades out of the viewer. Pointer state is reset so that the
                    // next visit starts with no selection.
                    FadeTo(TypeOfFade.ViewState, GameState.NA, ViewState.NA);
                    Pointer.Overlap = Overlapping.None;
                    Pointer.SelectedFlame = 0;
                    // When the viewer was opened by the quick shortcut, the menu cursor is put
                    // back on its first entry.
                    if (QuickFlame == true)
                        SetMenuPosition(0);
                    Player.BPressed = true;
                    MySoundBank.PlayCue("soundmenuclick");
                }
                // Turns the displayed flames by 0.5 degrees per frame and keeps the angle in the
                // range [0, 360).
                FlameRotate -= 0.5f;
                if (FlameRotate < 0f) FlameRotate += 360f;
            }
        }

        /// <summary>
        /// Per-frame handler for the controls screen. B is its only input, and it fades back out.
        /// </summary>
        private void Controls() {
            if (Controller.ButtonsB == ButtonState.Released)
                Player.BPressed = false;
            if (Controller.ButtonsB == ButtonState.Pressed && Player.BPressed == false) {
                FadeTo(TypeOfFade.ViewState, GameState.NA, ViewState.NA);
                Player.BPressed = true;
                MySoundBank.PlayCue("soundmenuclick");
            }
        }

        /// <summary>
        /// Per-frame handler for the credits screen. It pins CreditsStart at 145 so the credits
        /// stay in their resting position, and B leaves.
        /// </summary>
        private void Credits() {
            CreditsStart = 145;
            if (Controller.ButtonsB == ButtonState.Released)
                Player.BPressed = false;
            if (Controller.ButtonsB == ButtonState.Pressed && Player.BPressed == false) {
                FadeTo(TypeOfFade.ViewState, GameState.NA, ViewState.NA);
                Player.BPressed = true;
                MySoundBank.PlayCue("soundmenuclick");
            }
        }

        /// <summary>
        /// Per-frame handler for the trial screen. A unlocks the full game, X quits the game, and B
        /// returns to the title.
        /// </summary>
        private void Trial() {
            if (Help.Tip == TypeOfTip.None) {
                if (Controller.ButtonsA == ButtonState.Released)
                    Player.APressed = false;
                // A queued Pending.Selection counts as a press, so a choice cut short by the
                // sign-in warning is tried again once Help.Tip returns to None.
                if ((Controller.ButtonsA == ButtonState.Pressed &&
                Player.APressed == false) ||
                Pending.Selection == true) {
                    Pending.Selection = false;
                    Pending.MenuSelection = 99;
                    // Unlocking needs a signed-in gamer on ActiveProfile. Without one, the
                    // selection is queued again and a sign-in warning is shown.
                    if (Gamer.SignedInGamers[(PlayerIndex)ActiveProfile] != null) {
                        FadeTo(TypeOfFade.GameState, GameState.InitTitle, ViewState.NA);
                        UnlockFullGame(ActiveProfile);
                    } else {
                        Pending.Selection = true;
                        Pending.MenuSelection = 1;
                        HelpCallText(TypeOfTip.WARNING_SignOutA, 360, true);
                    }
                    Player.APressed = true;
                    MySoundBank.PlayCue("soundmenuclick");
                }
            }
            if (Controller.ButtonsX == ButtonState.Released)
                Player.XPressed = false;
            // X exits even while a tip is showing, because this check is not gated on Help.Tip.
            if (Controller.ButtonsX == ButtonState.Pressed &&
            Player.XPressed == false) {
                Exit();
            }
            if (Controller.ButtonsB == ButtonState.Released)
                Player.BPressed = false;
            if (Controller.ButtonsB == ButtonState.Pressed &&
            Player.BPressed == false && Help.Tip == TypeOfTip.None) {
                FadeTo(TypeOfFade.GameState, GameState.InitTitle, ViewState.NA);
                Player.BPressed = true;
                MySoundBank.PlayCue("soundmenuclick");
            }
        }

        /// <summary>
        /// Per-frame handler for the ending screen. It scrolls the credits and cross-fades through
        /// the flame images.
        /// </summary>
        private void Ending() {
            // Input and scrolling wait until the screen fade has finished.
            if (Fade == 0) {
                // CreditsStart drops 0.25 per frame until it reaches 145, and B is accepted only
                // after that. Starting from 245, for example, this takes 400 frames.
                if (CreditsStart > 145)
                    CreditsStart -= 0.25f;
                else {
                    if (Controller.ButtonsB == ButtonState.Released)
                        Player.BPressed = false;
                    if (Controller.ButtonsB == ButtonState.Pressed && Player.BPressed == false) {
                        FadeTo(TypeOfFade.GameState, GameState.InitTitle, ViewState.NA);
                        Player.BPressed = true;
                        MySoundBank.PlayCue("soundmenuclick");
                    }
                }
            }
            // FIN.Fade counts one per frame. After 255 frames it steps the pair forward.
            FIN.Fade += 1;
            if (FIN.Fade == 255) {
                // Flame1 takes the old Flame2 and Flame2 moves to the next image, going back to 0
                // past the last one. Hold only keeps the old value across the increment.
                FIN.Hold = FIN.Flame2;
                FIN.Flame2 += 1;
                if (FIN.Flame2 > imageflames.Length - 1)
                    FIN.Flame2 = 0;
                FIN.Flame1 = FIN.Hold;
                FIN.Fade = 0;
            }
        }

        /// <summary>
        /// Per-frame how-to-play pager. A goes forward, X goes back and B leaves, all blocked while
        /// a storage or sign-out warning is up.
        /// </summary>
        private void HowToPlay() {
            if (Help.Tip != TypeOfTip.WARNING_CorruptFile &&
            Help.Tip != TypeOfTip.WARNING_CreateDataFile &&
            Help.Tip != TypeOfTip.WARNING_LoadingData &&
            Help.Tip != TypeOfTip.WARNING_MUMissing &&
            Help.Tip != TypeOfTip.WARNING_NoStorageDeviceSelected &&
            Help.Tip != TypeOfTip.WARNING_Saving_Flames &&
            Help.Tip != TypeOfTip.WARNING_Saving_Game &&
            Help.Tip != TypeOfTip.WARNING_Saving_Settings &&
            Help.Tip != TypeOfTip.WARNING_SignOutA &&
            Help.Tip != TypeOfTip.WARNING_SignOutB &&
            Help.Tip != TypeOfTip.WARNING_StorageDeviceRemoved) {
                if (Controller.ButtonsA == ButtonState.Released)
                    Player.APressed = false;
                if (Controller.ButtonsA == ButtonState.Pressed && Player.APressed == false) {
                    // Adventure and None have pages 0–16, and Arcade stops at 15, so Arcade never
                    // reaches the final "all about Relaxation" page. For example, Arcade on page
                    // 15 plus A gives 16, which wraps to 0.
                    Help.HowToPlayPage += 1;
                    if (Help.HowToPlayPage > 16 && (GameMode == TypeOfGameMode.Adventure || GameMode == TypeOfGameMode.None))
                        Help.HowToPlayPage = 0;
                    if (Help.HowToPlayPage > 15 && GameMode == TypeOfGameMode.Arcade)
                        Help.HowToPlayPage = 0;
                    Change_HTP_Text();
                    Player.APressed = true;
                    MySoundBank.PlayCue("soundmenuclick");
                }
                if (Controller.ButtonsX == ButtonState.Released)
                    Player.XPressed = false;
                if (Controller.ButtonsX == ButtonState.Pressed && Player.XPressed == false) {
                    // Going back from page 0 wraps to the mode's last page: 16 for Adventure or
                    // None, 15 for Arcade.
                    Help.HowToPlayPage -= 1;
                    if (Help.HowToPlayPage < 0 && (GameMode == TypeOfGameMode.Adventure || GameMode == TypeOfGameMode.None))
                        Help.HowToPlayPage = 16;
                    if (Help.HowToPlayPage < 0 && GameMode == TypeOfGameMode.Arcade)
                        Help.HowToPlayPage = 15;
                    Change_HTP_Text();
                    Player.XPressed = true;
                    MySoundBank.PlayCue("soundmenuclick");
                }
                if (Controller.ButtonsB == ButtonState.Released)
                    Player.BPressed = false;
                if (Controller.ButtonsB == ButtonState.Pressed && Player.BPressed == false) {
                    // The help state is reset before fading out, so the next visit starts clean.
                    HelpReset();
                    FadeTo(TypeOfFade.ViewState, GameState.NA, ViewState.NA);
                    Player.BPressed = true;
                    MySoundBank.PlayCue("soundmenuclick");
                }
            }
        }

        /// <summary>
        /// Fills the three help text lines for Help.HowToPlayPage. Each page sets all three lines,
        /// using "" for unused ones, so no text is left over from the previous page.
        /// </summary>
        private void Change_HTP_Text() {
            // Only pages 0, 15 and the final branch set Help.TargetY. The pages in between keep
            // whatever position was set last.
            if (Help.HowToPlayPage == 0) {
                Help.Text[0] = "The object of the game is to blow your Bubbles to the Exit.";
                Help.Text[1] = "You do this by placing Fans around the environment.";
                Help.Text[2] = "";
                Help.TargetY = 573;
            } else if (Help.HowToPlayPage == 1) {
                Help.Text[0] = "This is your Guide.";
                Help.Text[1] = "You can move the Guide using the Left Stick.";
                Help.Text[2] = "";
            } else if (Help.HowToPlayPage == 2) {
                Help.Text[0] = "Notice the dotted line surrounding your Guide?";
                Help.Text[1] = "This must be touching the environment to place a Fan.";
                Help.Text[2] = "";
            } else if (Help.HowToPlayPage == 3) {
                Help.Text[0] = "Notice how the bush is glowing?";
                Help.Text[1] = "This means the dotted line is touching it.";
                Help.Text[2] = "You can place a Fan on any object that glows.";
            } else if (Help.HowToPlayPage == 4) {
                Help.Text[0] = "Place a Fan by pressing the [A] Button.";
                Help.Text[1] = "Remove your Fan by placing your Guide over it and pressing [A].";
                Help.Text[2] = "Removing a fan will allow you to change it's settings.";
            } else if (Help.HowToPlayPage == 5) {
                Help.Text[0] = "You can rotate the Guide using the Left and Right Triggers.";
                Help.Text[1] = "";
                Help.Text[2] = "";
            } else if (Help.HowToPlayPage == 6) {
                Help.Text[0] = "These dotted circles indicate where the Fan will blow your Bubbles.";
                Help.Text[1] = "Remember that this is only a preview.";
                Help.Text[2] = "You must place the fan down to begin blowing Bubbles";
            } else if (Help.HowToPlayPage == 7) {
                Help.Text[0] = "This is a Flower bud.";
                Help.Text[1] = "The Flower blossoms when the Bubbles pass through it.";
                Help.Text[2] = "";
            } else if (Help.HowToPlayPage == 8) {
                Help.Text[0] = "This is the Exit.";
                Help.Text[1] = "The Exit will open when all the Flowers have blossomed.";
                Help.Text[2] = "";
            } else if (Help.HowToPlayPage == 9) {
                Help.Text[0] = "The Flower blossoms when the Bubbles pass through it.";
                Help.Text[1] = "Notice how all Flowers on the stage have blossomed?";
                Help.Text[2] = "The Exit will now open.";
            } else if (Help.HowToPlayPage == 10) {
                Help.Text[0] = "Your Bubbles have reached the Exit.";
                Help.Text[1] = "Press the [Back] Button to call the King Bubble.";
                Help.Text[2] = "";
            } else if (Help.HowToPlayPage == 11) {
                Help.Text[0] = "The level is complete when the King Bubble has reached the Exit.";
                Help.Text[1] = "You can cancel the King Bubble at anytime.";
                Help.Text[2] = "Just press the [Back] Button.";
            } else if (Help.HowToPlayPage == 12) {
                Help.Text[0] = "You can suck Bubbles in through the back of the Fan.";
                Help.Text[1] = "This will dramatically increase the distance they travel.";
                Help.Text[2] = "Your Fans will never burst your Bubbles.";
            } else if (Help.HowToPlayPage == 13) {
                Help.Text[0] = "Press the [Y] Button to change the speed of your Fan.";
                Help.Text[1] = "Fans have three Speeds.";
                Help.Text[2] = "The faster the Fan, the more Gold it costs.";
            } else if (Help.HowToPlayPage == 14) {
                Help.Text[0] = "The number at the top shows you how much Gold you have.";
                Help.Text[1] = "You'll get the Gold back if you remove the Fan.";
                Help.Text[2] = "";
            } else if (Help.HowToPlayPage == 15) {
                Help.Text[0] = "You can Heat up or Cool down your Bubbles.";
                Help.Text[1] = "Press Up on the D-Pad to add Heat.";
                Help.Text[2] = "Press Down on the D-Pad to add Cold.";
                Help.TargetY = 573;
            } else {
                Help.Text[0] = "Blow is all about Relaxation and Casual play.";
                Help.Text[1] = "This game has a very detailed tutorial.";
                Help.Text[2] = "Select 'Play' from the Main menu then 'New Game' to begin.";
                Help.TargetY = 360;
            }
        }
    }
}
