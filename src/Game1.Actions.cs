/*
 * Turns the current controller state into game actions: zooming, leaving a won level, placing,
 * removing and adjusting fans, selecting flames, calling the king bubble and scrolling the camera.
 * Player's ...Pressed flags act as edge detectors, so a held button acts once and must be released
 * before it acts again. While zoom is active, most Controller fields are overwritten to released
 * or zero, so every later check in the same call sees them idle. The pointer fan Fans[PointerFan]
 * is in screen coordinates and placed objects are in world coordinates, so each comparison between
 * them adds or subtracts View. The Pointer.Overlap value rebuilt in the pointer section decides
 * which of the later buttons may act.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
namespace Blow
{
    public partial class Game1 : Game
    {
        /// <summary>
        /// Section order matters: zoom input is handled and then masked before any other section
        /// reads Controller, so the masking reaches every later check. The pointer section
        /// recomputes Pointer.Overlap before the button handlers that depend on it.
        /// </summary>
        void Actions()
        {
            PauseGame();
            // Clearing the flag only on release means a held shoulder button triggers the zoom
            // toggle once, not on every call.
            if (Controller.ButtonsRightShoulder == ButtonState.Released) Player.RSPressed = false;
            // A toggle is accepted only when zoom is off or the current zoom has reached its
            // target, so Scale == ScaleTarget serves as the "animation finished" test and a press
            // during a transition is ignored.
            if (Controller.ButtonsRightShoulder == ButtonState.Pressed && !Player.RSPressed && (!Zoom.Active || (Zoom.Active && Zoom.Scale == Zoom.ScaleTarget)))
            {
                if (Zoom.Active)
                {
                    // The current scale is remembered so that the next zoom-out resumes at the
                    // last scale used (full or half) instead of recomputing it.
                    Zoom.LastZoom = Zoom.Scale;
                    Zoom.ScaleTarget = 1;
                    MySoundBank.PlayCue("soundmenuclick");
                }
                else
                {
                    // Scale starts at 1 and moves toward ScaleTarget from there, so the zoom
                    // begins from the normal view.
                    Zoom.Active = true;
                    Zoom.Scale = 1;
                    // Compares how many 1024-wide screens the level is across with how many
                    // 576-high screens it is down, and fits the larger one; for example a level
                    // 2048 wide and 576 high gives 2 against 1, so the target becomes 1024 / 2048
                    // = 0.5.
                    if ((Right - Left) / 1024 > (Bottom - Top) / 576)
                    {
                        Zoom.ScaleTarget = 1024 / (Right - Left);
                    }
                    else
                    {
                        Zoom.ScaleTarget = 576 / (Bottom - Top);
                    }
                    Zoom.ScaleFull = Zoom.ScaleTarget;
                    // ScaleHalf lies midway between the fitted scale and 1; with ScaleTarget 0.5
                    // it is (1 - 0.5) / 2 + 0.5 = 0.75.
                    Zoom.ScaleHalf = ((1 - Zoom.ScaleTarget) / 2) + Zoom.ScaleTarget;
                    // A remembered zoom overrides the fitted target, but ScaleFull and ScaleHalf
                    // are still recomputed from the level bounds first.
                    if (Zoom.LastZoom != 0) Zoom.ScaleTarget = Zoom.LastZoom;
                    // When the target equals the starting scale of 1, the level already fits the
                    // view, so zoom is switched back off at once and, if tips are enabled, a
                    // warning with an error sound is given instead of the click.
                    if (Zoom.Scale == Zoom.ScaleTarget)
                    {
                        Zoom.Active = false;
                        if (Help.ShowTips)
                        {
                            HelpCallText(TypeOfTip.WARNING_Zoom, 360, true);
                            MySoundBank.PlayCue("sounderror");
                        }
                    }
                    else MySoundBank.PlayCue("soundmenuclick");
                }
                // Set in both branches, so the press is consumed whether the zoom turned on,
                // turned off or was refused.
                Player.RSPressed = true;
            }
            // Once zoom has settled, the left shoulder switches between the full fit and the
            // halfway scale; LSPressed is set here before the fine-tuning handler further down
            // reads it, so the same press is not handled twice.
            if (Zoom.Active && Zoom.Scale == Zoom.ScaleTarget)
            {            
                if (Controller.ButtonsLeftShoulder == ButtonState.Released) Player.LSPressed = false;
                if (Controller.ButtonsLeftShoulder == ButtonState.Pressed && !Player.LSPressed)
                {
                    // Any settled scale other than ScaleFull, including ScaleHalf, leads to
                    // ScaleFull, so the two presses alternate.
                    if (Zoom.Scale == Zoom.ScaleFull) Zoom.ScaleTarget = Zoom.ScaleHalf; else Zoom.ScaleTarget = Zoom.ScaleFull;
                    MySoundBank.PlayCue("soundmenumove");
                    Player.LSPressed = true;
                }
            }
            // While zoomed, these inputs are forced idle so that no later section can place fans,
            // rotate, change settings, move the pointer or call the king. The shoulder buttons and
            // right stick are left untouched, so zoom control and scrolling still work.
            if (Zoom.Active)
            {
                Controller.ButtonsA = ButtonState.Released;
                Controller.ButtonsB = ButtonState.Released;
                Controller.ButtonsBack = ButtonState.Released;
                Controller.ButtonsStart = ButtonState.Released;
                Controller.ButtonsX = ButtonState.Released;
                Controller.ButtonsY = ButtonState.Released;
                Controller.DPadDown = ButtonState.Released;
                Controller.DPadUp = ButtonState.Released;
                Controller.ThumbSticksLeft = Vector2.Zero;
                Controller.TriggerLeft = 0;
                Controller.TriggerRight = 0;
            }
            // After a win, A leaves the level. The placement handler below also checks !WonLevel,
            // so the same press cannot place a fan.
            if (WonLevel)
            {
                if (Controller.ButtonsA == ButtonState.Released) Player.APressed = false;
                if (Controller.ButtonsA == ButtonState.Pressed && !Player.APressed)
                {
                    HelpClose();
                    // Copies the current level, month and day into the Menu_ fields before the
                    // fade, so the menu opens on the level just finished.
                    LevelStats.Menu_Level = LevelStats.Level;
                    LevelStats.Menu_Month = LevelStats.Month;
                    LevelStats.Menu_Day = LevelStats.Day;
                    // A replayed level goes back to the title and resumes music that is paused;
                    // otherwise play goes straight on to initialising the next level.
                    if (LevelStats.Replay)
                    {
                        FadeTo(TypeOfFade.GameState, GameState.InitTitle, ViewState.NA);
                        if (Playlist.BackgroundMusic.IsPaused) Playlist.BackgroundMusic.Resume();
                    }
                    else FadeTo(TypeOfFade.GameState, GameState.InitLevel, ViewState.NA);
                    MySoundBank.PlayCue("soundmenuclick");
                    Player.APressed = true;
                }
            }
            // While the "go to flames" tip is shown, X closes it and sets QuickFlame, the same
            // flag B sets further down.
            if (Help.Tip == TypeOfTip.WARNING_GoToFlames)
            {
                if (Controller.ButtonsX == ButtonState.Released) Player.XPressed = false;
                if (Controller.ButtonsX == ButtonState.Pressed && !Player.XPressed)
                {
                    HelpClose();
                    QuickFlame = true;
                    MySoundBank.PlayCue("soundmenuclick");
                    Player.XPressed = true;
                }
            }
            // Normal pointer control runs only while the camera is not following the king bubble;
            // the else branch at the end handles that mode.
            if (!FollowKing)
            {
                // While X is held over a selected flame, the whole pointer block is skipped. The
                // pointer is frozen in place, and the flame selection below does not run again, so
                // its click sound plays once per hold.
                if (Pointer.Overlap != Overlapping.Flame || Controller.ButtonsX != ButtonState.Pressed)
                {
                    // Fine tuning makes the pointer ten times slower in both movement and rotation
                    // (0.5 against 5 pixels, 0.25 against 2.5 degrees per full stick or trigger).
                    if (Pointer.FineTuningOn)
                    {
                        Pointer.Movement = 0.5F;
                        Pointer.Rotation = 0.25F;
                    }
                    else
                    {
                        Pointer.Movement = 5;
                        Pointer.Rotation = 2.5F;
                    }
                    if (Controller.ThumbSticksRight != ZeroVector)
                    {
                        // The right stick scrolls the view at up to 25 units per axis, with X
                        // negated so the view moves in the direction the stick is pushed.
                        TempDirection = new Vector2(-Controller.ThumbSticksRight.X, Controller.ThumbSticksRight.Y) * 25;
                        ScreenScroll(TempDirection);
                        // Each check computes how far ScreenPosition has passed one limit and
                        // scrolls back by that amount. 640 - 128 = 512 and 360 - 72 = 288 are half
                        // of 1024 and 576, so the limits keep a 1024×576 window inside Left..Right
                        // and Top..Bottom; for example with Right 2000 the X limit is 1488, and a
                        // position of 1500 is scrolled back by 12.
                        if (ScreenPosition.X > Right - 640 + 128) ScreenScroll(new Vector2(-Math.Abs(ScreenPosition.X - (Right - 640 + 128)), 0));
                        if (ScreenPosition.X < Left + 640 - 128) ScreenScroll(new Vector2(Math.Abs(ScreenPosition.X - (Left + 640 - 128)), 0));
                        if (ScreenPosition.Y > Bottom - 360 + 72) ScreenScroll(new Vector2(0, -Math.Abs(ScreenPosition.Y - (Bottom - 360 + 72))));
                        if (ScreenPosition.Y < Top + 360 - 72) ScreenScroll(new Vector2(0, Math.Abs(ScreenPosition.Y - (Top + 360 - 72))));
                    }
                    // The pointer fan moves in screen space; Y is negated because stick up is
                    // positive while screen Y grows downward.
                    Fans[PointerFan].Position += new Vector2(Controller.ThumbSticksLeft.X, -Controller.ThumbSticksLeft.Y) * Pointer.Movement;
                    // The screen-space limits are applied only when the stick moved, so a pointer
                    // placed outside them some other way is left where it is until moved.
                    if (Controller.ThumbSticksLeft != Vector2.Zero)
                    {
                        if (Fans[PointerFan].Position.X < 128) Fans[PointerFan].Position.X = 128;
                        if (Fans[PointerFan].Position.X > 1152) Fans[PointerFan].Position.X = 1152;
                        if (Fans[PointerFan].Position.Y < 72) Fans[PointerFan].Position.Y = 72;
                        if (Fans[PointerFan].Position.Y > 640) Fans[PointerFan].Position.Y = 640;
                    }
                    // Overlap and the border flag are rebuilt from scratch below on each call;
                    // later steps may raise Overlap to Scene, then Fan or Flame.
                    Pointer.Overlap = Overlapping.None;
                    Pointer.IsTouchingBorder = false;
                    for (int i = 0; i < MaxLog; i++)
                    {
                        // Logs are in world coordinates, so View is added to bring them into the
                        // pointer's screen space. Touch range is PlacementRadius plus the log's
                        // scaled half width.
                        if (Vector2.Distance(Fans[PointerFan].Position, Logs[i].Position + View) < PlacementRadius + (imagelog.Width / 2) * Logs[i].Scale)
                        {
                            Logs[i].IsBeingTouched = true;
                            Pointer.Overlap = Overlapping.Scene;
                            Pass = true;
                        }
                        else Logs[i].IsBeingTouched = false;
                    }
                    for (int i = 0; i < MaxShrub; i++)
                    {
                        if (Vector2.Distance(Fans[PointerFan].Position, Shrubs[i].Position + View) < PlacementRadius + (imagebouncy.Width / 2) * Shrubs[i].Scale)
                        {
                            Shrubs[i].IsBeingTouched = true;
                            Pointer.Overlap = Overlapping.Scene;
                            Pass = true;
                        }
                        else Shrubs[i].IsBeingTouched = false;
                    }
                    // Wheels count only within a ring: closer than the gear and fan half widths
                    // added together, but at least 35 from the gear centre, so the pointer cannot
                    // sit on the hub.
                    for (int i = 0; i < Wheels.Length; i++)
                    {
                        if (Wheels[i].Active && Vector2.Distance(Fans[PointerFan].Position, Wheels[i].PositionGear + View) < (imagegear.Width / 2) + (imagefan.Width / 2) && Vector2.Distance(Fans[PointerFan].Position, Wheels[i].PositionGear + View) >= 35)
                        {
                            Wheels[i].IsBeingTouched = true;
                            Pointer.Overlap = Overlapping.Scene;
                            Pass = true;
                        }
                        else Wheels[i].IsBeingTouched = false;
                    }
                    // In Adventure mode, being within PlacementRadius of any of the four level
                    // edges, worked out from ScreenPosition and the bounds with 640 and 360 as the
                    // half-screen offsets, also counts as a valid surface.
                    if (GameMode == TypeOfGameMode.Adventure)
                    {
                        if (ScreenPosition.Y + (Bottom - 360) - Fans[PointerFan].Position.Y <= PlacementRadius ||
                            Fans[PointerFan].Position.Y - (ScreenPosition.Y - (360 - Top)) <= PlacementRadius ||
                            ScreenPosition.X + (Right - 640) - Fans[PointerFan].Position.X <= PlacementRadius ||
                            Fans[PointerFan].Position.X - (ScreenPosition.X - (640 - Left)) <= PlacementRadius)
                        {
                            Pointer.IsTouchingBorder = true;   
                            Pointer.Overlap = Overlapping.Scene;
                            Pass = true;
                        }
                    }
                    // 9999 is a start value larger than any real distance, so the first eligible
                    // fan always becomes the nearest.
                    Pointer.MinFanDistance = 9999;
                    // Only indices below PointerFan are scanned, and enemy fans are skipped, so
                    // only the player's own placed fans can be picked up.
                    for (int i = 0; i < PointerFan; i++)
                    {
                        if (Fans[i].Active && !Fans[i].Enemy)
                        {
                            // Fan positions are in world space, so View is added before measuring
                            // against the screen-space pointer.
                            Pointer.DistanceToFan = Vector2.Distance(Fans[PointerFan].Position, Fans[i].Position + View);
                            if (Pointer.DistanceToFan < Pointer.MinFanDistance)
                            {
                                Pointer.MinFanDistance = Pointer.DistanceToFan;
                                Pointer.SelectedFan = i;
                            }
                        }
                    }
                    // Within 50 units the nearest fan is selected and fine tuning is turned off.
                    // Overlap was reset above and is never Fan at this point, so ClearGlowing runs
                    // on every call while the pointer stays near a fan.
                    if (Pointer.MinFanDistance < 50)
                    {
                        if (Pointer.Overlap != Overlapping.Fan) ClearGlowing();
                        Pointer.Overlap = Overlapping.Fan;
                        Pointer.FineTuningOn = false;
                    }                    
                    Pointer.IsCloseToFlame = false; 
                    // Flames are compared in world space by subtracting View from the pointer.
                    // Only active flames with no current action qualify, and the loop stops at the
                    // first one within 75, so with overlapping ranges the lowest index wins.
                    for (int i = 0; i < Flames.Length; i++)
                    {
                        if (Flames[i].Active && Flames[i].Action == TypeOfAction.Nothing)
                        {
                            if (Vector2.Distance(Fans[PointerFan].Position - View, Flames[i].Position) < 75)
                            {
                                // Holding X next to a flame selects it; from the next call the
                                // skip test at the top of this block holds for as long as X stays
                                // held.
                                if (Controller.ButtonsX == ButtonState.Pressed)
                                {
                                    Pointer.Overlap = Overlapping.Flame;
                                    Pointer.SelectedFlame = i;
                                    MySoundBank.PlayCue("soundmenuclick");
                                }
                                Pointer.IsCloseToFlame = true;
                                Pointer.CloseToFlameNumber = i;
                                break;
                            }
                        }
                    }                    
                    // The placement guide fades out (target 0) when nothing is under the pointer
                    // and in (target 255) otherwise.
                    if (Pointer.Overlap == Overlapping.None) Pointer.FadeGuideTarget = 0; else Pointer.FadeGuideTarget = 255;
                    if (Controller.ButtonsA == ButtonState.Released) Player.APressed = false;
                    // A either picks up a fan (Overlap Fan), places one (Overlap Scene) or shows a
                    // tip (Overlap None); when Overlap is Flame it only consumes the press.
                    if (Controller.ButtonsA == ButtonState.Pressed && !Player.APressed && !WonLevel)
                    {
                        if (Pointer.Overlap == Overlapping.Scene || Pointer.Overlap == Overlapping.Fan)
                        {
                            if (Pointer.Overlap == Overlapping.Fan)
                            {
                                // Picking up moves the pointer onto the removed fan (world to
                                // screen by adding View) and copies its angle, temperature and
                                // speed into the pointer fan, so the same setup can be placed
                                // again nearby.
                                Fans[PointerFan].Position = Fans[Pointer.SelectedFan].Position + View;
                                Fans[PointerFan].Angle = Fans[Pointer.SelectedFan].Angle;
                                Fans[PointerFan].Temperature = Fans[Pointer.SelectedFan].Temperature;
                                Fans[PointerFan].Speed = Fans[Pointer.SelectedFan].Speed;
                                Fans[PointerFan].OriginalSpeed = Fans[PointerFan].Speed;
                                SetFanSpeed(PointerFan);                               
                                // The refund matches the price paid: WheelCost for a wheel-blowing
                                // fan, which also frees the wheel, otherwise the fan's speed as an
                                // integer plus 2; a speed whose integer value is 1 refunds 3 gold.
                                if (Fans[Pointer.SelectedFan].IsBlowingWheel)
                                {
                                    Wheels[Fans[Pointer.SelectedFan].MyWheel].IsBeingBlown = false;
                                    Gold.Total += WheelCost;
                                    Gold.Timer = 10;
                                }
                                else
                                {
                                    Gold.Total += (int)Fans[Pointer.SelectedFan].Speed + 2;
                                    Gold.Timer = 10;
                                }
                                Fans[Pointer.SelectedFan].Active = false;
                                // Overlap becomes Scene so the pointer fan is made visible at the
                                // pickup spot at the end of this block.
                                Pointer.Overlap = Overlapping.Scene;
                                LevelStats.FansInPlay--;
                                MySoundBank.PlayCue("sounderase");
                            }
                            else if ((!Pointer.IsBlowingWheel && Gold.Total - ((int)Fans[PointerFan].Speed + 2) >= 0) || (Pointer.IsBlowingWheel && Gold.Total - WheelCost >= 0))
                            {
                                if (LevelStats.FansInPlay < LevelStats.MaxFans)
                                {
                                    // The first inactive slot in Fans receives the new fan; if
                                    // none is inactive, nothing is placed, yet the press is still
                                    // consumed.
                                    for (int i = 0; i < Fans.Length; i++)
                                    {
                                        if (Fans[i].Active == false)
                                        {
                                            Fans[i].Active = true;
                                            // Stored in world space by subtracting View, matching
                                            // how placed fans are compared elsewhere.
                                            Fans[i].Position = Fans[PointerFan].Position - View;
                                            Fans[i].Angle = Fans[PointerFan].Angle;
                                            Fans[i].Frame = 1;
                                            Fans[i].Temperature = Fans[PointerFan].Temperature;
                                            Fans[i].Enemy = false;
                                            Fans[i].Speed = Fans[PointerFan].Speed;
                                            Fans[i].OriginalSpeed = Fans[i].Speed;
                                            SetFanSpeed(i);
                                            Fans[i].JustPlaced = true;
                                            // A wheel fan is linked both ways, fan to wheel
                                            // through MyWheel and wheel to fan through BlownBy,
                                            // and costs WheelCost; any other fan costs its speed
                                            // as an integer plus 2, the same amounts refunded on
                                            // pickup.
                                            if (Pointer.IsBlowingWheel)
                                            {
                                                Fans[i].IsBlowingWheel = true;
                                                Fans[i].MyWheel = Pointer.MyWheel;
                                                Wheels[Pointer.MyWheel].IsBeingBlown = true;
                                                Wheels[Pointer.MyWheel].BlownBy = i;
                                                Gold.Total -= WheelCost;
                                                Gold.Timer = 10;
                                            }
                                            else
                                            {
                                                Fans[i].IsBlowingWheel = false;
                                                Gold.Total -= (int)Fans[i].Speed + 2;
                                                Gold.Timer = 10;
                                            }
                                            // When gold runs low (5 or less), in Adventure mode
                                            // with enough AdventurePoints for FlameCost, the
                                            // player is prompted to go to the flames; that tip is
                                            // what enables the X shortcut handled above.
                                            if (Gold.Total <= 5 && Bonus.AdventurePoints >= FlameCost && GameMode == TypeOfGameMode.Adventure && Help.ShowTips) HelpCallText(TypeOfTip.WARNING_GoToFlames, 360, false);
                                            // The pointer now counts as over the fan just placed,
                                            // so a second A press in a later call picks it
                                            // straight back up unless the pointer moves away.
                                            Pointer.Overlap = Overlapping.Fan;
                                            Pointer.SelectedFan = i;
                                            Pointer.FineTuningOn = false;
                                            // The pointer fan is reset to temperature 0 and medium
                                            // speed after each placement, so settings do not carry
                                            // over to the next fan.
                                            Fans[PointerFan].Temperature = 0;
                                            Fans[PointerFan].Speed = SpeedSetting.Medium;
                                            Fans[PointerFan].OriginalSpeed = Fans[PointerFan].Speed;
                                            SetFanSpeed(PointerFan);
                                            Ghost.Active = false;
                                            ClearGlowing();     
                                            LevelStats.FansInPlay++;
                                            MySoundBank.PlayCue("soundplace");
                                            break;
                                        }
                                    }
                                }
                                else if (Help.ShowTips)
                                {
                                    HelpCallText(TypeOfTip.WARNING_NoFansLeft, 360, true);
                                    MySoundBank.PlayCue("sounderror");
                                }
                            }
                            else if (Help.ShowTips)
                            {
                                // Tips appear 150 above the pointer on the lower half of the
                                // 720-high screen and 150 below it on the upper half, so the text
                                // does not cover the pointer.
                                if (Fans[PointerFan].Position.Y > 360) HelpCallText(TypeOfTip.WARNING_NotEnoughGold, Fans[PointerFan].Position.Y - 150, true); else HelpCallText(TypeOfTip.WARNING_NotEnoughGold, Fans[PointerFan].Position.Y + 150, true);
                                // FlashCounter is set to 30 with the not-enough-gold tip.
                                Pointer.FlashCounter = 30;
                                MySoundBank.PlayCue("sounderror");
                            }
                        }
                        else if (Help.ShowTips && Pointer.Overlap == Overlapping.None)
                        {
                            if (Fans[PointerFan].Position.Y > 360) HelpCallText(TypeOfTip.WARNING_CannotPlace, Fans[PointerFan].Position.Y - 150, true); else HelpCallText(TypeOfTip.WARNING_CannotPlace, Fans[PointerFan].Position.Y + 150, true);
                            MySoundBank.PlayCue("sounderror");
                        }
                        Player.APressed = true;
                    }                    
                    if (Controller.ButtonsB == ButtonState.Released) Player.BPressed = false;
                    // !FollowKing always holds inside this branch; the B shortcut to the flames is
                    // further restricted by NotTutorial().
                    if (Controller.ButtonsB == ButtonState.Pressed && !Player.BPressed && !FollowKing && NotTutorial())
                    {
                        QuickFlame = true;
                        MySoundBank.PlayCue("soundmenuclick");
                        Player.BPressed = true;
                    }
                    if (Controller.ButtonsY == ButtonState.Released) Player.YPressed = false;
                    // Y cycles speed Low, Medium, High, then back to Low, and any other value also
                    // goes to Low. It applies only when the pointer is not over a fan or flame.
                    if (Controller.ButtonsY == ButtonState.Pressed && !Player.YPressed && (Pointer.Overlap == Overlapping.Scene || Pointer.Overlap == Overlapping.None))
                    {
                        if (Fans[PointerFan].Speed == SpeedSetting.Low) Fans[PointerFan].Speed = SpeedSetting.Medium; else if (Fans[PointerFan].Speed == SpeedSetting.Medium) Fans[PointerFan].Speed = SpeedSetting.High; else Fans[PointerFan].Speed = SpeedSetting.Low;
                        Fans[PointerFan].OriginalSpeed = Fans[PointerFan].Speed;
                        SetFanSpeed(PointerFan);
                        MySoundBank.PlayCue("soundmenumove");
                        Player.YPressed = true;
                    }
                    if (Controller.TriggerLeft > 0 && (Pointer.Overlap == Overlapping.None || Pointer.Overlap == Overlapping.Scene))
                    {                      
                        // Rotation is the trigger amount (0 to 1) times the degrees per call, at
                        // most 2.5, so one wrap of 360 is enough to keep Angle in [0, 360); for
                        // example 1 - 2.5 = -1.5 becomes 358.5.
                        Fans[PointerFan].Angle -= Controller.TriggerLeft * Pointer.Rotation;
                        if (Fans[PointerFan].Angle < 0) Fans[PointerFan].Angle += 360;
                    }
                    if (Controller.TriggerRight > 0 && (Pointer.Overlap == Overlapping.None || Pointer.Overlap == Overlapping.Scene))
                    {
                        Fans[PointerFan].Angle += Controller.TriggerRight * Pointer.Rotation;
                        if (Fans[PointerFan].Angle >= 360) Fans[PointerFan].Angle -= 360;
                    }                   
                    // Both D-pad flags are cleared only when both directions are released, so
                    // switching direction while one is held does not step again.
                    if (Controller.DPadUp == ButtonState.Released && Controller.DPadDown == ButtonState.Released)
                    {
                        Player.DPadUpPressed = false;
                        Player.DPadDownPressed = false;
                    }
                    // Temperature steps by one per press within -5 to 5; when both directions are
                    // pressed together the two steps cancel out.
                    if ((Controller.DPadUp == ButtonState.Pressed || Controller.DPadDown == ButtonState.Pressed) && !Player.DPadUpPressed && !Player.DPadDownPressed && (Pointer.Overlap == Overlapping.Scene || Pointer.Overlap == Overlapping.None))
                    {
                        if (Controller.DPadUp == ButtonState.Pressed)
                        {
                            if (Fans[PointerFan].Temperature < 5)
                            {
                                Fans[PointerFan].Temperature++;
                                MySoundBank.PlayCue("soundmenumove");
                            }
                        }
                        if (Controller.DPadDown == ButtonState.Pressed)
                        {
                            if (Fans[PointerFan].Temperature > -5)
                            {
                                Fans[PointerFan].Temperature--;
                                MySoundBank.PlayCue("soundmenumove");
                            }
                        }
                        Player.DPadUpPressed = true;
                        Player.DPadDownPressed = true;
                    }
                    if (Controller.ButtonsBack == ButtonState.Released) Player.BackPressed = false;
                    // Back calls the king bubble only during GameState.Playing and only when
                    // AllFlowersOn holds; otherwise a warning tip is shown.
                    if (Controller.ButtonsBack == ButtonState.Pressed && !Player.BackPressed && CurrentState == GameState.Playing)
                    {
                        if (AllFlowersOn)
                        {
                            FollowKing = true;
                            // Saves the bonus points of the current mode so that cancelling the
                            // king can restore them exactly.
                            if (GameMode == TypeOfGameMode.Adventure) TempBonusPoints = Bonus.AdventurePoints; else TempBonusPoints = Bonus.ArcadePoints;
                            for (int i = 0; i < Bubbles.Length; i++)
                            {
                                // The first active bubble that has entered becomes the king; every
                                // active fey is sent to follow it. If no bubble qualifies,
                                // FollowKing is still set and the sound still plays, but no fey is
                                // redirected.
                                if (Bubbles[i].Active && Bubbles[i].Enter)
                                {
                                    KingBubble = i;
                                    for (int j = 0; j < Feys.Length; j++)
                                    {
                                        if (Feys[j].Active)
                                        {
                                            Feys[j].Action = TypeOfAction.FollowingBubble;
                                            Feys[j].TargetBubble = KingBubble;
                                        }
                                    }
                                    ClearGlowing();
                                    BonusInit();
                                    Pointer.Overlap = Overlapping.None;
                                    break;
                                }
                            }
                            MySoundBank.PlayCue("soundking");
                            // The bonus tip is shown once per mode: on Adventure month 0 day 1 or
                            // Arcade level 53, and only while its Showed_ flag is still false.
                            if (Help.ShowTips && ((GameMode == TypeOfGameMode.Adventure && LevelStats.Month == 0 && LevelStats.Day == 1 && !Help.Showed_AdventureBonus) || (GameMode == TypeOfGameMode.Arcade && LevelStats.Level == 53 && !Help.Showed_ArcadeBonus)))
                            {
                                if (GameMode == TypeOfGameMode.Adventure) Help.Showed_AdventureBonus = true; else Help.Showed_ArcadeBonus = true;
                                HelpCallText(TypeOfTip.Bonus, 360, true);
                            }
                        }
                        else if (Help.ShowTips)
                        {
                            HelpCallText(TypeOfTip.WARNING_CannotCallKing, 360, true);
                            MySoundBank.PlayCue("sounderror");
                        }
                        Player.BackPressed = true;
                    }
                    if (Controller.ButtonsLeftShoulder == ButtonState.Released) Player.LSPressed = false;
                    // Fine tuning toggles only when the pointer is not over a fan or flame;
                    // closing and opening padlock sounds mark on and off.
                    if (Controller.ButtonsLeftShoulder == ButtonState.Pressed && !Player.LSPressed && (Pointer.Overlap == Overlapping.None || Pointer.Overlap == Overlapping.Scene))
                    {                 
                        if (Pointer.FineTuningOn)
                        {
                            Pointer.FineTuningOn = false;
                            MySoundBank.PlayCue("soundpadlockopen");
                        }
                        else
                        {   
                            Pointer.FineTuningOn = true;
                            MySoundBank.PlayCue("soundpadlockclose");
                        }
                        Player.LSPressed = true;
                    }
                    // The pointer fan is active only when it sits on a valid placement surface,
                    // which also re-enables it after a pickup.
                    if (Pointer.Overlap == Overlapping.Scene) Fans[PointerFan].Active = true; else Fans[PointerFan].Active = false;
                }
                // While X is held the flame info panel slides by an amount that shrinks to 0.81 of
                // itself on each call: 10, 8.1, about 6.56, approaching a total of about 52.6.
                // Releasing X resets the panel.
                if (Controller.ButtonsX == ButtonState.Pressed)
                {
                    Pointer.FlameInfoYPosition += Pointer.FlameInfoMoveAmount;
                    Pointer.FlameInfoMoveAmount *= 0.81f;
                }
                else
                {
                    Pointer.FlameInfoYPosition = 0;
                    Pointer.FlameInfoMoveAmount = 10;
                }
            }
            else
            {
                if (Controller.ButtonsBack == ButtonState.Released) Player.BackPressed = false;
                // Cancelling the king pops its bubble, restores the saved bonus points, releases
                // feys held by active flames, and bursts feys still following the bubble.
                if (Controller.ButtonsBack == ButtonState.Pressed && !Player.BackPressed)
                {
                    Bubbles[KingBubble].Active = false;
                    Bubbles[KingBubble].Enter = false;
                    FollowKing = false;
                    if (GameMode == TypeOfGameMode.Adventure) Bonus.AdventurePoints = TempBonusPoints; else Bonus.ArcadePoints = TempBonusPoints;
                    for (int i = 0; i < Flames.Length; i++) if (Flames[i].Active) ReleaseAttachedFeys(i);
                    for (int i = 0; i < Feys.Length; i++)
                    {
                        if (Feys[i].Active && Feys[i].Action == TypeOfAction.FollowingBubble) FeyBurstOutOfFlower(i);
                    }
                    MySoundBank.PlayCue("soundpop");
                    // Twenty burst drops are spawned at the bubble in its own colour, with each
                    // float component cast to a byte.
                    for (int i = 0; i < 20; i++) CreateDrop(Bubbles[KingBubble].Position, new Color((byte)Bubbles[KingBubble].R, (byte)Bubbles[KingBubble].G, (byte)Bubbles[KingBubble].B), TypeOfDrop.BubbleBurst);               
                    Player.BackPressed = true;
                }
                // The camera moves to bring the king bubble to screen centre (640, 360) at no more
                // than 15 per axis per call; for example a bubble 100 right of centre scrolls by
                // -15 on X.
                Vector2 KingScroll = ZeroVector;
                KingScroll.X = MathHelper.Clamp(640 - Bubbles[KingBubble].Position.X - View.X, -15, 15);
                KingScroll.Y = MathHelper.Clamp(360 - Bubbles[KingBubble].Position.Y - View.Y, -15, 15);
                ScreenScroll(KingScroll);
                // The same bounds correction as the right-stick scroll keeps the 1024×576 window
                // inside the level while following the king.
                if (ScreenPosition.X > Right - 640 + 128) ScreenScroll(new Vector2(-Math.Abs(ScreenPosition.X - (Right - 640 + 128)), 0));
                if (ScreenPosition.X < Left + 640 - 128) ScreenScroll(new Vector2(Math.Abs(ScreenPosition.X - (Left + 640 - 128)), 0));
                if (ScreenPosition.Y > Bottom - 360 + 72) ScreenScroll(new Vector2(0, -Math.Abs(ScreenPosition.Y - (Bottom - 360 + 72))));
                if (ScreenPosition.Y < Top + 360 - 72) ScreenScroll(new Vector2(0, Math.Abs(ScreenPosition.Y - (Top + 360 - 72))));
            }
        }
    }
}
