/*
 * Filters the gamepad state held in Controller by forcing buttons to Released and sticks and
 * triggers to zero, so that only the inputs allowed in the current situation get through.
 * ControlFilter takes no arguments and returns nothing. It reads game state (Paused, FollowKing,
 * GameMode, CurrentState, LevelStats.Level, WonLevel, Help.Tip, the pointer fan and Help.Fan) and
 * rewrites Controller fields in place. The steps run in a fixed order, and a later step acts on
 * whatever the earlier ones left: the wheel rule, the tutorial tips, the follow rule, the
 * per-level rules for arcade levels 1 to 51, the level-complete tip, and last the saving and
 * warning tips. Along the way it calls Unlock_A, Unlock_B, Unlock_X and Lock_ALL.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.GamerServices;

namespace Blow
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        //Modifies the controller to control the pointer and visuals
        private void ControlFilter()
        {
            // This check runs ahead of the follow rule and the level rules, and whatever the level
            // is. So while the pointer is blowing the wheel, Y is cut even on levels whose branch
            // leaves Y live, such as 35, or gates it, such as 41.
            if (Pointer.IsBlowingWheel == true && Paused == false) Controller.ButtonsY = ButtonState.Released;

            // These two tip checks run whether or not the game is paused, and before the level
            // rules. On an arcade level, the branch below runs after Unlock_B or Unlock_X, so its
            // release lines take effect last for the inputs they cover.
            if (Help.Tip == TypeOfTip.PlayTutorial) Unlock_B();
            // The X unlock here is the only call to Unlock_X in this method, and it depends only
            // on this single tip value.
            if (Help.Tip == TypeOfTip.WARNING_GoToFlames) Unlock_X();

            // Everything in this block is skipped while paused, including the follow rule, the
            // level rules and the level-complete unlock. In a paused game only the tip-driven
            // steps at the top and bottom of the method touch Controller.
            if (Paused == false)
            {
                // Following mode releases A, both shoulders, X, Y, all four D-pad directions, both
                // sticks and both triggers, and leaves B and Back as read. It does not end the
                // filtering: the arcade level rules below still run afterwards, so a level branch
                // can also release B or Back or call Unlock_B.
                if (FollowKing == true)
                {
                    Controller.ButtonsA = ButtonState.Released;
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
                    Controller.TriggerLeft = 0.0f;
                    Controller.TriggerRight = 0.0f;
                }

                // Per-level rules apply only on an arcade level that is being played and is not
                // yet won. The bound of 52 leaves level 52 and above unfiltered here. A level
                // number with no branch below, such as 0, also falls through with no level rule
                // applied. The chain is else-if, so at most one level branch runs per call.
                if (GameMode == TypeOfGameMode.Arcade &&
                CurrentState == GameState.Playing &&
                LevelStats.Level < 52 && WonLevel == false)
                {
                    // Levels 1, 2, 3, 5, 7, 9, 14, 16, 17, 18, 19, 22, 24, 28, 33, 36, 37, 39, 40,
                    // 42, 43 and 49 only call Unlock_B and release nothing themselves. On those
                    // levels, Controller keeps what the earlier steps left, apart from what
                    // Unlock_B changes.
                    if (LevelStats.Level == 1) // Level 1 Controller Control
                    {
                        Unlock_B();
                    }

                    // Level 2 Controller Control
                    else if (LevelStats.Level == 2) { Unlock_B(); }

                    // Level 3 Controller Control
                    else if (LevelStats.Level == 3) { Unlock_B(); }

                    // Level 4 Controller Control
                    else if (LevelStats.Level == 4) 
                    {
                        // Level 4 releases every button listed, D-pad up and down, the right stick
                        // and both triggers. Among the inputs this method touches, only the left
                        // stick and D-pad left and right pass on this level. Level 6 applies
                        // exactly the same set, so a change here usually needs the same change
                        // there.
                        Controller.ButtonsA = ButtonState.Released;
                        Controller.ButtonsB = ButtonState.Released;
                        Controller.ButtonsBack = ButtonState.Released;
                        Controller.ButtonsLeftShoulder = ButtonState.Released;
                        Controller.ButtonsRightShoulder = ButtonState.Released;
                        Controller.ButtonsX = ButtonState.Released;
                        Controller.ButtonsY = ButtonState.Released;
                        Controller.DPadDown = ButtonState.Released;
                        Controller.DPadUp = ButtonState.Released;
                        Controller.ThumbSticksRight = Vector2.Zero;
                        Controller.TriggerLeft = 0.0f;
                        Controller.TriggerRight = 0.0f;
                    }

                    // Level 5 Controller Control
                    else if (LevelStats.Level == 5) { Unlock_B(); }

                    // Level 6 Controller Control
                    else if (LevelStats.Level == 6) 
                    {
                        // Same set as level 4: the left stick and D-pad left and right are the
                        // only handled inputs that pass.
                        Controller.ButtonsA = ButtonState.Released;
                        Controller.ButtonsB = ButtonState.Released;
                        Controller.ButtonsBack = ButtonState.Released;
                        Controller.ButtonsLeftShoulder = ButtonState.Released;
                        Controller.ButtonsRightShoulder = ButtonState.Released;
                        Controller.ButtonsX = ButtonState.Released;
                        Controller.ButtonsY = ButtonState.Released;
                        Controller.DPadDown = ButtonState.Released;
                        Controller.DPadUp = ButtonState.Released;
                        Controller.ThumbSticksRight = Vector2.Zero;
                        Controller.TriggerLeft = 0.0f;
                        Controller.TriggerRight = 0.0f;
                    }

                    // Level 7 Controller Control
                    else if (LevelStats.Level == 7) { Unlock_B(); }

                    // Level 8 Controller Control
                    else if (LevelStats.Level == 8) 
                    {
                        // Unlike level 4, A is kept and the left stick is zeroed too, so A and
                        // D-pad left and right are the only handled inputs that pass. Levels 10,
                        // 15, 34 and 38 use this same set.
                        Controller.ButtonsB = ButtonState.Released;
                        Controller.ButtonsBack = ButtonState.Released;
                        Controller.ButtonsLeftShoulder = ButtonState.Released;
                        Controller.ButtonsRightShoulder = ButtonState.Released;
                        Controller.ButtonsX = ButtonState.Released;
                        Controller.ButtonsY = ButtonState.Released;
                        Controller.DPadDown = ButtonState.Released;
                        Controller.DPadUp = ButtonState.Released;
                        Controller.ThumbSticksLeft = Vector2.Zero;
                        Controller.ThumbSticksRight = Vector2.Zero;
                        Controller.TriggerLeft = 0.0f;
                        Controller.TriggerRight = 0.0f;
                    }

                    // Level 9 Controller Control
                    else if (LevelStats.Level == 9) { Unlock_B(); }

                    // Level 10 Controller Control
                    else if (LevelStats.Level == 10) 
                    {
                        // Same set as level 8: only A and D-pad left and right pass.
                        Controller.ButtonsB = ButtonState.Released;
                        Controller.ButtonsBack = ButtonState.Released;
                        Controller.ButtonsLeftShoulder = ButtonState.Released;
                        Controller.ButtonsRightShoulder = ButtonState.Released;
                        Controller.ButtonsX = ButtonState.Released;
                        Controller.ButtonsY = ButtonState.Released;
                        Controller.DPadDown = ButtonState.Released;
                        Controller.DPadUp = ButtonState.Released;
                        Controller.ThumbSticksLeft = Vector2.Zero;
                        Controller.ThumbSticksRight = Vector2.Zero;
                        Controller.TriggerLeft = 0.0f;
                        Controller.TriggerRight = 0.0f;
                    }

                    // Level 11 Controller Control
                    else if (LevelStats.Level == 11)
                    {
                        // All buttons, D-pad up and down, the right stick and both triggers are
                        // released every frame, and D-pad left and right always pass. The left
                        // stick passes only while the pointer fan is away from the target position
                        // in Help.Fan.
                        Controller.ButtonsA = ButtonState.Released;
                        Controller.ButtonsB = ButtonState.Released;
                        Controller.ButtonsBack = ButtonState.Released;
                        Controller.ButtonsLeftShoulder = ButtonState.Released;
                        Controller.ButtonsRightShoulder = ButtonState.Released;
                        Controller.ButtonsX = ButtonState.Released;
                        Controller.ButtonsY = ButtonState.Released;
                        Controller.DPadDown = ButtonState.Released;
                        Controller.DPadUp = ButtonState.Released;

                        // This is an exact equality test on position, so the stick is cut only
                        // once the pointer fan sits exactly at the target. Fans[PointerFan]
                        // requires PointerFan to index an existing fan on this level.
                        if (Fans[PointerFan].Position == Help.Fan.Position)
                            Controller.ThumbSticksLeft = Vector2.Zero;

                        Controller.ThumbSticksRight = Vector2.Zero;
                        Controller.TriggerLeft = 0.0f;
                        Controller.TriggerRight = 0.0f;
                    }

                    // Level 12 Controller Control
                    else if (LevelStats.Level == 12) 
                    {
                        // Every button, D-pad up and down and both sticks are released, but both
                        // triggers and D-pad left and right are left as read. This is the only
                        // level branch that keeps the triggers live without a condition.
                        Controller.ButtonsA = ButtonState.Released;
                        Controller.ButtonsB = ButtonState.Released;
                        Controller.ButtonsBack = ButtonState.Released;
                        Controller.ButtonsLeftShoulder = ButtonState.Released;
                        Controller.ButtonsRightShoulder = ButtonState.Released;
                        Controller.ButtonsX = ButtonState.Released;
                        Controller.ButtonsY = ButtonState.Released;
                        Controller.DPadDown = ButtonState.Released;
                        Controller.DPadUp = ButtonState.Released;
                        Controller.ThumbSticksLeft = Vector2.Zero;
                        Controller.ThumbSticksRight = Vector2.Zero;
                    }

                    // Level 13 Controller Control
                    else if (LevelStats.Level == 13) 
                    {
                        // B is left out of the release list, so B plus D-pad left and right are
                        // the handled inputs that pass. Levels 32 and 45 use this same set.
                        Controller.ButtonsA = ButtonState.Released;
                        Controller.ButtonsBack = ButtonState.Released;
                        Controller.ButtonsLeftShoulder = ButtonState.Released;
                        Controller.ButtonsRightShoulder = ButtonState.Released;
                        Controller.ButtonsX = ButtonState.Released;
                        Controller.ButtonsY = ButtonState.Released;
                        Controller.DPadDown = ButtonState.Released;
                        Controller.DPadUp = ButtonState.Released;
                        Controller.ThumbSticksLeft = Vector2.Zero;
                        Controller.ThumbSticksRight = Vector2.Zero;
                        Controller.TriggerLeft = 0.0f;
                        Controller.TriggerRight = 0.0f;
                    }

                    // Level 14 Controller Control
                    else if (LevelStats.Level == 14) { Unlock_B(); }

                    // Level 15 Controller Control
                    else if (LevelStats.Level == 15) 
                    {
                        // Same set as level 8: only A and D-pad left and right pass.
                        Controller.ButtonsB = ButtonState.Released;
                        Controller.ButtonsBack = ButtonState.Released;
                        Controller.ButtonsLeftShoulder = ButtonState.Released;
                        Controller.ButtonsRightShoulder = ButtonState.Released;
                        Controller.ButtonsX = ButtonState.Released;
                        Controller.ButtonsY = ButtonState.Released;
                        Controller.DPadDown = ButtonState.Released;
                        Controller.DPadUp = ButtonState.Released;
                        Controller.ThumbSticksLeft = Vector2.Zero;
                        Controller.ThumbSticksRight = Vector2.Zero;
                        Controller.TriggerLeft = 0.0f;
                        Controller.TriggerRight = 0.0f;
                    }

                    // Level 16 Controller Control
                    else if (LevelStats.Level == 16) { Unlock_B(); }

                    // Level 17 Controller Control
                    else if (LevelStats.Level == 17) { Unlock_B(); }

                    // Level 18 Controller Control
                    else if (LevelStats.Level == 18) { Unlock_B(); }

                    // Level 19 Controller Control
                    else if (LevelStats.Level == 19) { Unlock_B(); }

                    // Level 20 Controller Control
                    else if (LevelStats.Level == 20)
                    {
                        // Levels 20, 29, 31 and 47 share a staged rule driven by the pointer fan
                        // and Help.Fan. While the fan's position differs from the target, the left
                        // stick and both triggers pass and A is released. Once the position
                        // matches, the stick is zeroed, but the triggers still pass until the
                        // angle matches too. Once both match, the triggers are zeroed and A
                        // finally passes. So A can only be pressed with the fan exactly at the
                        // target position and angle.
                        if ((Fans[PointerFan].Position != Help.Fan.Position) ||
                            (Fans[PointerFan].Angle != Help.Fan.Angle))
                            Controller.ButtonsA = ButtonState.Released;

                        Controller.ButtonsB = ButtonState.Released;
                        Controller.ButtonsBack = ButtonState.Released;
                        Controller.ButtonsLeftShoulder = ButtonState.Released;
                        Controller.ButtonsRightShoulder = ButtonState.Released;
                        Controller.ButtonsX = ButtonState.Released;
                        Controller.ButtonsY = ButtonState.Released;
                        Controller.DPadDown = ButtonState.Released;
                        Controller.DPadUp = ButtonState.Released;

                        // The stick cut-off depends on position alone, so it switches off as soon
                        // as the position matches, even while the angle still differs.
                        if (Fans[PointerFan].Position == Help.Fan.Position)
                            Controller.ThumbSticksLeft = Vector2.Zero;

                        Controller.ThumbSticksRight = Vector2.Zero;

                        // In the stage where the position already matches but the angle does not,
                        // both sticks are zeroed, so the triggers are the only analog inputs that
                        // get through until the angle matches too.
                        if ((Fans[PointerFan].Position == Help.Fan.Position) &&
                            (Fans[PointerFan].Angle == Help.Fan.Angle))
                            Controller.TriggerLeft = 0.0f;

                        // This repeats the left-trigger condition. If one of the two conditions is
                        // edited without the other, the triggers would stop at different stages.
                        if ((Fans[PointerFan].Position == Help.Fan.Position) &&
                            (Fans[PointerFan].Angle == Help.Fan.Angle))
                            Controller.TriggerRight = 0.0f;
                    }

                    // Level 21 Controller Control
                    else if (LevelStats.Level == 21) 
                    {
                        // Every input this method touches is released except D-pad left and right.
                        // Levels 26, 27, 48 and 51 apply the same set.
                        Controller.ButtonsA = ButtonState.Released;
                        Controller.ButtonsB = ButtonState.Released;
                        Controller.ButtonsBack = ButtonState.Released;
                        Controller.ButtonsLeftShoulder = ButtonState.Released;
                        Controller.ButtonsRightShoulder = ButtonState.Released;
                        Controller.ButtonsX = ButtonState.Released;
                        Controller.ButtonsY = ButtonState.Released;
                        Controller.DPadDown = ButtonState.Released;
                        Controller.DPadUp = ButtonState.Released;
                        Controller.ThumbSticksLeft = Vector2.Zero;
                        Controller.ThumbSticksRight = Vector2.Zero;
                        Controller.TriggerLeft = 0.0f;
                        Controller.TriggerRight = 0.0f;
                    }

                    // Level 22 Controller Control
                    else if (LevelStats.Level == 22) { Unlock_B(); }

                    // Level 23 Controller Control
                    else if (LevelStats.Level == 23) 
                    {
                        // Same staged rule as level 20, with one more condition: A stays released
                        // while Fans[2] is active, even with the pointer fan at the target
                        // position and angle. Fans[2] requires at least three fans to exist on
                        // this level.
                        if ((Fans[PointerFan].Position != Help.Fan.Position) ||
                            (Fans[PointerFan].Angle != Help.Fan.Angle) ||
                            (Fans[2].Active == true))
                            Controller.ButtonsA = ButtonState.Released;

                        Controller.ButtonsB = ButtonState.Released;
                        Controller.ButtonsBack = ButtonState.Released;
                        Controller.ButtonsLeftShoulder = ButtonState.Released;
                        Controller.ButtonsRightShoulder = ButtonState.Released;
                        Controller.ButtonsX = ButtonState.Released;
                        Controller.ButtonsY = ButtonState.Released;
                        Controller.DPadDown = ButtonState.Released;
                        Controller.DPadUp = ButtonState.Released;

                        // As in level 20, the stick cut-off here depends only on the pointer fan's
                        // position, so the state of Fans[2] has no effect on the stick or the
                        // triggers.
                        if (Fans[PointerFan].Position == Help.Fan.Position)
                            Controller.ThumbSticksLeft = Vector2.Zero;

                        Controller.ThumbSticksRight = Vector2.Zero;

                        if ((Fans[PointerFan].Position == Help.Fan.Position) &&
                            (Fans[PointerFan].Angle == Help.Fan.Angle))
                            Controller.TriggerLeft = 0.0f;

                        if ((Fans[PointerFan].Position == Help.Fan.Position) &&
                            (Fans[PointerFan].Angle == Help.Fan.Angle))
                            Controller.TriggerRight = 0.0f;
                    }

                    // Level 24 Controller Control
                    else if (LevelStats.Level == 24) 
                    {
                        Unlock_B();                       
                    }

                    // Level 25 Controller Control
                    else if (LevelStats.Level == 25) 
                    {
                        // Back is not in this list, so Back and D-pad left and right are the
                        // handled inputs that pass. Level 50 uses the same set.
                        Controller.ButtonsA = ButtonState.Released;
                        Controller.ButtonsB = ButtonState.Released;
                        Controller.ButtonsLeftShoulder = ButtonState.Released;
                        Controller.ButtonsRightShoulder = ButtonState.Released;
                        Controller.ButtonsX = ButtonState.Released;
                        Controller.ButtonsY = ButtonState.Released;
                        Controller.DPadDown = ButtonState.Released;
                        Controller.DPadUp = ButtonState.Released;
                        Controller.ThumbSticksLeft = Vector2.Zero;
                        Controller.ThumbSticksRight = Vector2.Zero;
                        Controller.TriggerLeft = 0.0f;
                        Controller.TriggerRight = 0.0f;
                    }

                    // Level 26 Controller Control
                    else if (LevelStats.Level == 26) 
                    {
                        // Same set as level 21: only D-pad left and right pass.
                        Controller.ButtonsA = ButtonState.Released;
                        Controller.ButtonsB = ButtonState.Released;
                        Controller.ButtonsBack = ButtonState.Released;
                        Controller.ButtonsLeftShoulder = ButtonState.Released;
                        Controller.ButtonsRightShoulder = ButtonState.Released;
                        Controller.ButtonsX = ButtonState.Released;
                        Controller.ButtonsY = ButtonState.Released;
                        Controller.DPadDown = ButtonState.Released;
                        Controller.DPadUp = ButtonState.Released;
                        Controller.ThumbSticksLeft = Vector2.Zero;
                        Controller.ThumbSticksRight = Vector2.Zero;
                        Controller.TriggerLeft = 0.0f;
                        Controller.TriggerRight = 0.0f;
                    }

                    // Level 27 Controller Control
                    else if (LevelStats.Level == 27) 
                    {
                        // Same set as level 21: only D-pad left and right pass.
                        Controller.ButtonsA = ButtonState.Released;
                        Controller.ButtonsB = ButtonState.Released;
                        Controller.ButtonsBack = ButtonState.Released;
                        Controller.ButtonsLeftShoulder = ButtonState.Released;
                        Controller.ButtonsRightShoulder = ButtonState.Released;
                        Controller.ButtonsX = ButtonState.Released;
                        Controller.ButtonsY = ButtonState.Released;
                        Controller.DPadDown = ButtonState.Released;
                        Controller.DPadUp = ButtonState.Released;
                        Controller.ThumbSticksLeft = Vector2.Zero;
                        Controller.ThumbSticksRight = Vector2.Zero;
                        Controller.TriggerLeft = 0.0f;
                        Controller.TriggerRight = 0.0f;
                    }

                    // Level 28 Controller Control
                    else if (LevelStats.Level == 28) { Unlock_B(); }

                    // Level 29 Controller Control
                    else if (LevelStats.Level == 29) 
                    {
                        // Same staged rule as level 20. A passes only with the pointer fan at
                        // Help.Fan's exact position and angle, and the triggers pass only after
                        // the position matches and before the angle does.
                        if ((Fans[PointerFan].Position != Help.Fan.Position) ||
                            (Fans[PointerFan].Angle != Help.Fan.Angle))
                            Controller.ButtonsA = ButtonState.Released;

                        Controller.ButtonsB = ButtonState.Released;
                        Controller.ButtonsBack = ButtonState.Released;
                        Controller.ButtonsLeftShoulder = ButtonState.Released;
                        Controller.ButtonsRightShoulder = ButtonState.Released;
                        Controller.ButtonsX = ButtonState.Released;
                        Controller.ButtonsY = ButtonState.Released;
                        Controller.DPadDown = ButtonState.Released;
                        Controller.DPadUp = ButtonState.Released;

                        if (Fans[PointerFan].Position == Help.Fan.Position)
                            Controller.ThumbSticksLeft = Vector2.Zero;

                        Controller.ThumbSticksRight = Vector2.Zero;

                        if ((Fans[PointerFan].Position == Help.Fan.Position) &&
                            (Fans[PointerFan].Angle == Help.Fan.Angle))
                            Controller.TriggerLeft = 0.0f;

                        if ((Fans[PointerFan].Position == Help.Fan.Position) &&
                            (Fans[PointerFan].Angle == Help.Fan.Angle))
                            Controller.TriggerRight = 0.0f;
                    }

                    // Level 30 Controller Control
                    else if (LevelStats.Level == 30) 
                    {
                        // A is released only while Bubbles[0] is active, and passes once that
                        // bubble is inactive. All other handled inputs except D-pad left and right
                        // are released. Indexing Bubbles[0] requires the bubble collection to hold
                        // at least one entry.
                        if (Bubbles[0].Active == true)
                        Controller.ButtonsA = ButtonState.Released;

                        Controller.ButtonsB = ButtonState.Released;
                        Controller.ButtonsBack = ButtonState.Released;
                        Controller.ButtonsLeftShoulder = ButtonState.Released;
                        Controller.ButtonsRightShoulder = ButtonState.Released;
                        Controller.ButtonsX = ButtonState.Released;
                        Controller.ButtonsY = ButtonState.Released;
                        Controller.DPadDown = ButtonState.Released;
                        Controller.DPadUp = ButtonState.Released;
                        Controller.ThumbSticksLeft = Vector2.Zero;
                        Controller.ThumbSticksRight = Vector2.Zero;
                        Controller.TriggerLeft = 0.0f;
                        Controller.TriggerRight = 0.0f;
                    }

                    // Level 31 Controller Control
                    else if (LevelStats.Level == 31) 
                    {
                        // Same staged rule as level 20: stick until the position matches, then
                        // triggers until the angle matches, then A.
                        if ((Fans[PointerFan].Position != Help.Fan.Position) ||
                            (Fans[PointerFan].Angle != Help.Fan.Angle))
                            Controller.ButtonsA = ButtonState.Released;

                        Controller.ButtonsB = ButtonState.Released;
                        Controller.ButtonsBack = ButtonState.Released;
                        Controller.ButtonsLeftShoulder = ButtonState.Released;
                        Controller.ButtonsRightShoulder = ButtonState.Released;
                        Controller.ButtonsX = ButtonState.Released;
                        Controller.ButtonsY = ButtonState.Released;
                        Controller.DPadDown = ButtonState.Released;
                        Controller.DPadUp = ButtonState.Released;

                        if (Fans[PointerFan].Position == Help.Fan.Position)
                            Controller.ThumbSticksLeft = Vector2.Zero;

                        Controller.ThumbSticksRight = Vector2.Zero;

                        if ((Fans[PointerFan].Position == Help.Fan.Position) &&
                            (Fans[PointerFan].Angle == Help.Fan.Angle))
                            Controller.TriggerLeft = 0.0f;

                        if ((Fans[PointerFan].Position == Help.Fan.Position) &&
                            (Fans[PointerFan].Angle == Help.Fan.Angle))
                            Controller.TriggerRight = 0.0f;
                    }

                    // Level 32 Controller Control
                    else if (LevelStats.Level == 32) 
                    {
                        // Same set as level 13: B and D-pad left and right pass.
                        Controller.ButtonsA = ButtonState.Released;
                        Controller.ButtonsBack = ButtonState.Released;
                        Controller.ButtonsLeftShoulder = ButtonState.Released;
                        Controller.ButtonsRightShoulder = ButtonState.Released;
                        Controller.ButtonsX = ButtonState.Released;
                        Controller.ButtonsY = ButtonState.Released;
                        Controller.DPadDown = ButtonState.Released;
                        Controller.DPadUp = ButtonState.Released;
                        Controller.ThumbSticksLeft = Vector2.Zero;
                        Controller.ThumbSticksRight = Vector2.Zero;
                        Controller.TriggerLeft = 0.0f;
                        Controller.TriggerRight = 0.0f;
                    }

                    // Level 33 Controller Control
                    else if (LevelStats.Level == 33) { Unlock_B(); }

                    // Level 34 Controller Control
                    else if (LevelStats.Level == 34) 
                    {
                        // Same set as level 8: only A and D-pad left and right pass.
                        Controller.ButtonsB = ButtonState.Released;
                        Controller.ButtonsBack = ButtonState.Released;
                        Controller.ButtonsLeftShoulder = ButtonState.Released;
                        Controller.ButtonsRightShoulder = ButtonState.Released;
                        Controller.ButtonsX = ButtonState.Released;
                        Controller.ButtonsY = ButtonState.Released;
                        Controller.DPadDown = ButtonState.Released;
                        Controller.DPadUp = ButtonState.Released;
                        Controller.ThumbSticksLeft = Vector2.Zero;
                        Controller.ThumbSticksRight = Vector2.Zero;
                        Controller.TriggerLeft = 0.0f;
                        Controller.TriggerRight = 0.0f;
                    }

                    // Level 35 Controller Control
                    else if (LevelStats.Level == 35) 
                    {
                        // Y is left out of the release list, so Y and D-pad left and right are the
                        // handled inputs that pass. The wheel rule at the top still cuts Y while
                        // the pointer is blowing the wheel.
                        Controller.ButtonsA = ButtonState.Released;
                        Controller.ButtonsB = ButtonState.Released;
                        Controller.ButtonsBack = ButtonState.Released;
                        Controller.ButtonsLeftShoulder = ButtonState.Released;
                        Controller.ButtonsRightShoulder = ButtonState.Released;
                        Controller.ButtonsX = ButtonState.Released;
                        Controller.DPadDown = ButtonState.Released;
                        Controller.DPadUp = ButtonState.Released;
                        Controller.ThumbSticksLeft = Vector2.Zero;
                        Controller.ThumbSticksRight = Vector2.Zero;
                        Controller.TriggerLeft = 0.0f;
                        Controller.TriggerRight = 0.0f;
                    }

                    // Level 36 Controller Control
                    else if (LevelStats.Level == 36) { Unlock_B(); }

                    // Level 37 Controller Control
                    else if (LevelStats.Level == 37) { Unlock_B(); }

                    // Level 38 Controller Control
                    else if (LevelStats.Level == 38) 
                    {
                        // Same set as level 8: only A and D-pad left and right pass.
                        Controller.ButtonsB = ButtonState.Released;
                        Controller.ButtonsBack = ButtonState.Released;
                        Controller.ButtonsLeftShoulder = ButtonState.Released;
                        Controller.ButtonsRightShoulder = ButtonState.Released;
                        Controller.ButtonsX = ButtonState.Released;
                        Controller.ButtonsY = ButtonState.Released;
                        Controller.DPadDown = ButtonState.Released;
                        Controller.DPadUp = ButtonState.Released;
                        Controller.ThumbSticksLeft = Vector2.Zero;
                        Controller.ThumbSticksRight = Vector2.Zero;
                        Controller.TriggerLeft = 0.0f;
                        Controller.TriggerRight = 0.0f;
                    }

                    // Level 39 Controller Control
                    else if (LevelStats.Level == 39) { Unlock_B(); }

                    // Level 40 Controller Control
                    else if (LevelStats.Level == 40) { Unlock_B(); }

                    // Level 41 Controller Control
                    else if (LevelStats.Level == 41)
                    {
                        // This uses the staged rule of level 20, but the gated button is Y instead
                        // of A. A is always released here, and Y passes only once the pointer fan
                        // matches the target position and angle.
                        Controller.ButtonsA = ButtonState.Released;
                        Controller.ButtonsB = ButtonState.Released;
                        Controller.ButtonsBack = ButtonState.Released;
                        Controller.ButtonsLeftShoulder = ButtonState.Released;
                        Controller.ButtonsRightShoulder = ButtonState.Released;
                        Controller.ButtonsX = ButtonState.Released;

                        // This gate cannot bring Y back after the wheel rule at the top has cut
                        // it. So while the pointer is blowing the wheel, Y stays released even
                        // with the fan at the target.
                        if ((Fans[PointerFan].Position != Help.Fan.Position) ||
                            (Fans[PointerFan].Angle != Help.Fan.Angle))
                            Controller.ButtonsY = ButtonState.Released;

                        Controller.DPadDown = ButtonState.Released;
                        Controller.DPadUp = ButtonState.Released;

                        // As in level 20, the left stick stops as soon as the position matches,
                        // and the triggers stay live until the angle matches too.
                        if (Fans[PointerFan].Position == Help.Fan.Position)
                            Controller.ThumbSticksLeft = Vector2.Zero;

                        Controller.ThumbSticksRight = Vector2.Zero;

                        if ((Fans[PointerFan].Position == Help.Fan.Position) &&
                            (Fans[PointerFan].Angle == Help.Fan.Angle))
                            Controller.TriggerLeft = 0.0f;

                        if ((Fans[PointerFan].Position == Help.Fan.Position) &&
                            (Fans[PointerFan].Angle == Help.Fan.Angle))
                            Controller.TriggerRight = 0.0f;
                    }

                    // Level 42 Controller Control
                    else if (LevelStats.Level == 42) { Unlock_B(); }

                    // Level 43 Controller Control
                    else if (LevelStats.Level == 43) { Unlock_B(); }

                    // Level 44 Controller Control
                    else if (LevelStats.Level == 44)
                    {
                        // A passes only when the pointer fan's temperature equals exactly 5.0f; a
                        // value such as 4.9f or 5.1f keeps A released. This branch never touches
                        // the D-pad, so all four directions pass. Every other level branch that
                        // releases inputs also releases D-pad up and down.
                        if (Fans[PointerFan].Temperature != 5.0f)
                            Controller.ButtonsA = ButtonState.Released;

                        Controller.ButtonsB = ButtonState.Released;
                        Controller.ButtonsBack = ButtonState.Released;
                        Controller.ButtonsLeftShoulder = ButtonState.Released;
                        Controller.ButtonsRightShoulder = ButtonState.Released;
                        Controller.ButtonsX = ButtonState.Released;
                        Controller.ButtonsY = ButtonState.Released;
                        Controller.ThumbSticksLeft = Vector2.Zero;
                        Controller.ThumbSticksRight = Vector2.Zero;
                        Controller.TriggerLeft = 0.0f;
                        Controller.TriggerRight = 0.0f;
                    }

                    // Level 45 Controller Control
                    else if (LevelStats.Level == 45) 
                    {
                        // Same set as level 13: B and D-pad left and right pass.
                        Controller.ButtonsA = ButtonState.Released;
                        Controller.ButtonsBack = ButtonState.Released;
                        Controller.ButtonsLeftShoulder = ButtonState.Released;
                        Controller.ButtonsRightShoulder = ButtonState.Released;
                        Controller.ButtonsX = ButtonState.Released;
                        Controller.ButtonsY = ButtonState.Released;
                        Controller.DPadDown = ButtonState.Released;
                        Controller.DPadUp = ButtonState.Released;
                        Controller.ThumbSticksLeft = Vector2.Zero;
                        Controller.ThumbSticksRight = Vector2.Zero;
                        Controller.TriggerLeft = 0.0f;
                        Controller.TriggerRight = 0.0f;
                    }

                    // Level 46 Controller Control
                    else if (LevelStats.Level == 46) 
                    {
                        // The right stick is not zeroed, so the right stick and D-pad left and
                        // right pass while the left stick and triggers are cut. This is the only
                        // level branch that keeps the right stick live.
                        Controller.ButtonsA = ButtonState.Released;
                        Controller.ButtonsB = ButtonState.Released;
                        Controller.ButtonsBack = ButtonState.Released;
                        Controller.ButtonsLeftShoulder = ButtonState.Released;
                        Controller.ButtonsRightShoulder = ButtonState.Released;
                        Controller.ButtonsX = ButtonState.Released;
                        Controller.ButtonsY = ButtonState.Released;
                        Controller.DPadDown = ButtonState.Released;
                        Controller.DPadUp = ButtonState.Released;
                        Controller.ThumbSticksLeft = Vector2.Zero;
                        Controller.TriggerLeft = 0.0f;
                        Controller.TriggerRight = 0.0f;
                    }

                    // Level 47 Controller Control
                    else if (LevelStats.Level == 47)
                    {
                        // Same staged rule as level 20: A passes only with the pointer fan at the
                        // target's exact position and angle.
                        if ((Fans[PointerFan].Position != Help.Fan.Position) ||
                            (Fans[PointerFan].Angle != Help.Fan.Angle))
                            Controller.ButtonsA = ButtonState.Released;

                        Controller.ButtonsB = ButtonState.Released;
                        Controller.ButtonsBack = ButtonState.Released;
                        Controller.ButtonsLeftShoulder = ButtonState.Released;
                        Controller.ButtonsRightShoulder = ButtonState.Released;
                        Controller.ButtonsX = ButtonState.Released;
                        Controller.ButtonsY = ButtonState.Released;
                        Controller.DPadDown = ButtonState.Released;
                        Controller.DPadUp = ButtonState.Released;

                        if (Fans[PointerFan].Position == Help.Fan.Position)
                            Controller.ThumbSticksLeft = Vector2.Zero;

                        Controller.ThumbSticksRight = Vector2.Zero;

                        if ((Fans[PointerFan].Position == Help.Fan.Position) &&
                            (Fans[PointerFan].Angle == Help.Fan.Angle))
                            Controller.TriggerLeft = 0.0f;

                        if ((Fans[PointerFan].Position == Help.Fan.Position) &&
                            (Fans[PointerFan].Angle == Help.Fan.Angle))
                            Controller.TriggerRight = 0.0f;
                    }

                    // Level 48 Controller Control
                    else if (LevelStats.Level == 48) 
                    {
                        // Same set as level 21: only D-pad left and right pass.
                        Controller.ButtonsA = ButtonState.Released;
                        Controller.ButtonsB = ButtonState.Released;
                        Controller.ButtonsBack = ButtonState.Released;
                        Controller.ButtonsLeftShoulder = ButtonState.Released;
                        Controller.ButtonsRightShoulder = ButtonState.Released;
                        Controller.ButtonsX = ButtonState.Released;
                        Controller.ButtonsY = ButtonState.Released;
                        Controller.DPadDown = ButtonState.Released;
                        Controller.DPadUp = ButtonState.Released;
                        Controller.ThumbSticksLeft = Vector2.Zero;
                        Controller.ThumbSticksRight = Vector2.Zero;
                        Controller.TriggerLeft = 0.0f;
                        Controller.TriggerRight = 0.0f;
                    }

                    // Level 49 Controller Control
                    else if (LevelStats.Level == 49) { Unlock_B(); }

                    // Level 50 Controller Control
                    else if (LevelStats.Level == 50) 
                    {
                        // Same set as level 25: Back and D-pad left and right pass.
                        Controller.ButtonsA = ButtonState.Released;
                        Controller.ButtonsB = ButtonState.Released;
                        Controller.ButtonsLeftShoulder = ButtonState.Released;
                        Controller.ButtonsRightShoulder = ButtonState.Released;
                        Controller.ButtonsX = ButtonState.Released;
                        Controller.ButtonsY = ButtonState.Released;
                        Controller.DPadDown = ButtonState.Released;
                        Controller.DPadUp = ButtonState.Released;
                        Controller.ThumbSticksLeft = Vector2.Zero;
                        Controller.ThumbSticksRight = Vector2.Zero;
                        Controller.TriggerLeft = 0.0f;
                        Controller.TriggerRight = 0.0f;
                    }

                    // Level 51 Controller Control
                    else if (LevelStats.Level == 51)
                    {
                        // Same set as level 21. This is the last filtered level, since the range
                        // check above admits only levels below 52.
                        Controller.ButtonsA = ButtonState.Released;
                        Controller.ButtonsB = ButtonState.Released;
                        Controller.ButtonsBack = ButtonState.Released;
                        Controller.ButtonsLeftShoulder = ButtonState.Released;
                        Controller.ButtonsRightShoulder = ButtonState.Released;
                        Controller.ButtonsX = ButtonState.Released;
                        Controller.ButtonsY = ButtonState.Released;
                        Controller.DPadDown = ButtonState.Released;
                        Controller.DPadUp = ButtonState.Released;
                        Controller.ThumbSticksLeft = Vector2.Zero;
                        Controller.ThumbSticksRight = Vector2.Zero;
                        Controller.TriggerLeft = 0.0f;
                        Controller.TriggerRight = 0.0f;
                    
                    }
                }

                // Once a level is won, the level rules above are skipped, and this unlock runs
                // only while one of these completion tips is shown. It sits inside the unpaused
                // block, so a paused game skips it.
                if (WonLevel == true &&
                   (Help.Tip == TypeOfTip.LevelComplete ||
                   Help.Tip == TypeOfTip.BasicsComplete27 ||
                   Help.Tip == TypeOfTip.BasicsComplete52)) Unlock_A();
            }

            // These saving, loading, corrupt-file and sign-out tips call Lock_ALL after every
            // other step, paused or not, so it is the last call to act on Controller in this pass.
            // Help.Tip holds a single value, so this group and the next one never both run in the
            // same call.
            if (Help.Tip == TypeOfTip.WARNING_Saving_Flames ||
            Help.Tip == TypeOfTip.WARNING_Saving_Game ||
            Help.Tip == TypeOfTip.WARNING_Saving_Settings || 
            Help.Tip == TypeOfTip.WARNING_CorruptFile ||
            Help.Tip == TypeOfTip.WARNING_CreateDataFile ||
            Help.Tip == TypeOfTip.WARNING_LoadingData ||
            Help.Tip == TypeOfTip.WARNING_SignOutB) Lock_ALL();

            // The remaining warnings and the release-number tip call Unlock_B as the final step,
            // also whether or not the game is paused. None of these tip values appears in the
            // Lock_ALL group above.
            if (Help.Tip == TypeOfTip.WARNING_MUMissing ||
            Help.Tip == TypeOfTip.WARNING_NoStorageDeviceSelected ||
            Help.Tip == TypeOfTip.WARNING_ProfileChange ||
            Help.Tip == TypeOfTip.WARNING_SignOutA ||
            Help.Tip == TypeOfTip.WARNING_StorageDeviceRemoved ||
            Help.Tip == TypeOfTip.ReleaseNumber) Unlock_B();
        }
    }
}
