/*
 * Advances every moving thing in a level by one step: bubbles, the ghost preview, fans and what
 * they blow on (bubbles, particles, wheels), flowers, drops, feys, flames, the exit rift, bonus
 * cues and dots, wheel spin, map zoom and light effects. All of it reads and writes fields of the
 * partial Game1 class, so the order of the blocks matters. Wheel speeds, wheel temperatures and
 * the pointer's wheel flag are reset before the fan loop, so only fans blowing in this step change
 * them. AllFlowersOn is recomputed after the bubbles move, so the exit hole test sees the previous
 * step's value. Bubbles and the ghost share one physics recipe: friction, gravity, temperature
 * lift, log and shrub collisions, wheel capture and zones. The bubble at KingBubble, while
 * FollowKing is set, drives bonus cues, saving on exit, and the release of feys and flames when it
 * exits or pops.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
namespace Blow
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Takes no input and returns nothing. Its results are the changes it makes to Game1 fields
        /// and the helpers it calls for colour, drops, cues, sounds and saving.
        /// </summary>
        private void AnimateALL()
        {

            // The three counters are reused by many loops in turn. In the fan block count3 also
            // holds the index of the nearest wheel, with 999 meaning none was found, so its value
            // after any loop means nothing to later code.
            int count = 0;
            int count2 = 0;
            int count3 = 0;

            //Animate Bubbles
            for (count = 0; count < Bubbles.Length; count++)
            {
                // Inactive bubbles are skipped entirely. A bubble popped during this step is still
                // inside this block, so it still gets its flower overlap and wobble computed once.
                if (Bubbles[count].Active == true)
                {
                    //ANIMATE Bubbles
                    Bubbles[count].OldPosition = Bubbles[count].Position;

                    // OldPosition is stored before any movement; it later gives the release
                    // velocity off a wheel and the size of the wobble. An entering bubble only
                    // grows. In Adventure mode, or in Arcade above level 12 except levels 29 and
                    // 31, the scale rises by BubbleScaleFactor per step. Otherwise the speed is
                    // zero and the scale stays where it is.
                    if (Bubbles[count].Enter == true)
                    {
                        // Entering

                        if ((GameMode == TypeOfGameMode.Adventure) || (GameMode == TypeOfGameMode.Arcade && (LevelStats.Level > 12 && LevelStats.Level != 29 && LevelStats.Level != 31)))
                            BubbleScaleSpeed = BubbleScaleFactor;
                        else
                            BubbleScaleSpeed = 0;

                        // Enter clears only on a step where the scale is already at least 1, so
                        // the bubble skips exit, wheel and free physics for that extra step too.
                        if (Bubbles[count].Scale < 1)
                            Bubbles[count].Scale += BubbleScaleSpeed;
                        else
                            Bubbles[count].Enter = false;
                    }
                    else if (Bubbles[count].Exit == true)
                    {
                        // Exit
                        if (Bubbles[count].ExitStage == 1)
                        {
                            // Exit runs in three stages, one per step at most. Stage 1 fixes the
                            // scale at 1 and takes a single direction toward the hole, stage 2
                            // moves along that direction, and stage 3 shrinks the bubble away. The
                            // direction is computed once, so later movement of the hole is not
                            // followed.
                            Bubbles[count].Scale = 1;
                            Bubbles[count].ExitDirection = MyMath.PointTo(Bubbles[count].Position, ExitHole.Position);
                            Bubbles[count].ExitStage = 2;
                        }
                        else if (Bubbles[count].ExitStage == 2)
                        {
                            // Arrival is a strict box test: the bubble must be less than 1 unit
                            // from the hole on both axes. Until then it steps by the fixed
                            // ExitDirection each frame.
                            if (Bubbles[count].Position.X > ExitHole.Position.X - 1 && Bubbles[count].Position.X < ExitHole.Position.X + 1 && Bubbles[count].Position.Y > ExitHole.Position.Y - 1 && Bubbles[count].Position.Y < ExitHole.Position.Y + 1)
                                Bubbles[count].ExitStage = 3;
                            else
                                Bubbles[count].Position = Bubbles[count].Position + Bubbles[count].ExitDirection;
                        }
                        else if (Bubbles[count].ExitStage == 3)
                        {
                            // Shrinks by BubbleScaleFactor per step. The bubble turns inactive
                            // only on the step after its scale reaches 0 or below.
                            if (Bubbles[count].Scale > 0)
                            {
                                Bubbles[count].Scale -= BubbleScaleFactor;
                            }
                            else
                            {
                                Bubbles[count].Active = false;

                                // Only the followed king bubble finishing its exit wins the level;
                                // other bubbles just vanish. FollowKing is cleared first, so the
                                // rest of this step no longer treats the bubble as followed.
                                if (FollowKing == true && count == KingBubble)
                                {
                                    FollowKing = false;
                                    WonLevel = true;

                                    // Only flames still being carried to the exit have their feys
                                    // let go through ReleaseAttachedFeys; flames in any other
                                    // action are left alone.
                                    for (int h = 0; h < Flames.Length; h++) if (Flames[h].Active == true)
                                        {
                                            if (Flames[h].Action == TypeOfAction.FlyingToExit) ReleaseAttachedFeys(h);
                                        }

                                    //Save Adventure Gold
                                    if (GameMode == TypeOfGameMode.Adventure)
                                        Player.Gold = Gold.Total;


                                    // Saving depends on mode and level. Adventure, and Arcade past
                                    // level 52, first raise the stored best bonus for that mode to
                                    // PointsTarget if it is higher, never lowering it, and then
                                    // save. Arcade levels 26 and 51 save without touching bonus
                                    // points. Other Arcade levels do not save here.
                                    if (GameMode == TypeOfGameMode.Adventure || (GameMode == TypeOfGameMode.Arcade && LevelStats.Level > 52))
                                    {
                                        //Save Bonus Points
                                        if (GameMode == TypeOfGameMode.Adventure && Bonus.PointsTarget > Bonus.AdventurePoints)
                                            Bonus.AdventurePoints = Bonus.PointsTarget;
                                        else if (GameMode == TypeOfGameMode.Arcade && Bonus.PointsTarget > Bonus.ArcadePoints)
                                            Bonus.ArcadePoints = Bonus.PointsTarget;

                                        //Save Game (not onlyLevel because we want to save flames, stats, powerup ect)
                                        //But only if it is not a replay
                                        if (LevelStats.Replay == false)
                                            SaveGame_All();
                                        else
                                        {
                                            // On a replay, SaveGame_All is not called. Instead a
                                            // saving tip is shown and a save request tagged
                                            // TypeOfSave.Replay is made.
                                            HelpCallText(TypeOfTip.WARNING_Saving_Game, 360, false);
                                            RequestGameSave(TypeOfSave.Replay);
                                        }
                                    }
                                    else if (LevelStats.Level == 26 || LevelStats.Level == 51)
                                    {
                                        //Save Game (not onlyLevel because we want to save flames, stats, powerup ect)
                                        //But only if it is not a replay
                                        if (LevelStats.Replay == false)
                                            SaveGame_All();
                                        else
                                        {
                                            // Same replay handling as in the Adventure and late
                                            // Arcade branch above.
                                            HelpCallText(TypeOfTip.WARNING_Saving_Game, 360, false);
                                            RequestGameSave(TypeOfSave.Replay);
                                        }


                                    }

                                }
                            }
                        }
                    }
                    else if (Bubbles[count].IsOnWheel == true)
                    {
                        // Stuck on Wheel
                        Bubbles[count].WheelAngle -= Wheels[Bubbles[count].MyWheel].Speed / 60f;
                        // The wheel angle is kept in degrees and falls by Speed/60 per step, so a
                        // wheel speed of 30 moves the bubble 0.5 degrees per step. The bubble sits
                        // on a circle whose radius is half the wheel width minus half the bubble
                        // width, using integer halves. For example, a 201 wide wheel and a 56 wide
                        // bubble give 100 - 28 = 72.
                        Bubbles[count].Position = Wheels[Bubbles[count].MyWheel].PositionWheel + MyMath.GetVector(MathHelper.ToRadians(Bubbles[count].WheelAngle)) * (imagewheel.Width / 2 - imagebubble.Width / 2);

                        // Riding adds the wheel's temperature divided by TemperatureFactor on each
                        // step, and the result is held within -5 to 5.
                        Bubbles[count].Temperature += Wheels[Bubbles[count].MyWheel].Temperature / TemperatureFactor;
                        if (Bubbles[count].Temperature > 5)
                            Bubbles[count].Temperature = 5;
                        if (Bubbles[count].Temperature < -5)
                            Bubbles[count].Temperature = -5;

                        // Colour is recomputed after each temperature change. Throughout this
                        // method, bubbles call FindBubbleColour with their index and false, and
                        // the ghost calls it with 0 and true.
                        FindBubbleColour(count, false);

                        // WheelCounter is set to 180 on capture, so a bubble rides for 180 steps
                        // before it is thrown off. At speed 30 that is 180 × 0.5 = 90 degrees of
                        // travel.
                        Bubbles[count].WheelCounter--;
                        if (Bubbles[count].WheelCounter == 0)
                        {
                            Bubbles[count].IsOnWheel = false;
                            // The release velocity adds the outward direction from the wheel
                            // centre to the direction of the last step's motion. The sum is then
                            // scaled by the distance moved in that step, so a faster-spinning
                            // wheel throws harder.
                            Bubbles[count].Direction = (MyMath.PointTo(Wheels[Bubbles[count].MyWheel].PositionWheel, Bubbles[count].Position) + MyMath.PointTo(Bubbles[count].OldPosition, Bubbles[count].Position)) * (Bubbles[count].OldPosition - Bubbles[count].Position).Length();
                            // The extra step along the new direction leaves the bubble off the rim
                            // before its next free-physics step, which is also where the capture
                            // test runs.
                            Bubbles[count].Position = Bubbles[count].Position + Bubbles[count].Direction; //Fake update


                            //BONUS
                            if (FollowKing == true && count == KingBubble)
                            {
                                // Releasing the king bubble scores twice the wheel's absolute
                                // speed, truncated: a speed of -7.6 gives (int)15.2 = 15.
                                BonusCreateCue(Bubbles[KingBubble].Position, (int)(Math.Abs(Wheels[Bubbles[count].MyWheel].Speed) * 2), "WHEEL", Color.DarkOrange);
                            }


                        }
                    }
                    else
                    {
                        // Free Bubble

                        Bubbles[count].Position = Bubbles[count].Position + Bubbles[count].Direction;
                        // The move uses last step's velocity, and the velocity is then divided by
                        // Friction. With a Friction of 1.02, a speed of 10 becomes about 9.8
                        // before gravity and temperature lift are added.
                        Bubbles[count].Direction = Bubbles[count].Direction / Friction;


                        Bubbles[count].Direction.Y += Gravity;
                        // Temperature works against Gravity's sign when positive: a temperature of
                        // 5 subtracts 5 × TemperatureGravity from the Y velocity each step, and -5
                        // adds the same amount.
                        Bubbles[count].Direction.Y += -Bubbles[count].Temperature * TemperatureGravity;

                        // Temperature drifts back toward zero by TemperatureStabilize per step
                        // from either side.
                        if (Bubbles[count].Temperature > 0)
                            Bubbles[count].Temperature -= TemperatureStabilize; 
                        if (Bubbles[count].Temperature < 0)
                            Bubbles[count].Temperature += TemperatureStabilize;
               

                        FindBubbleColour(count, false);

                        // Log Collision
                        for (count2 = 0; count2 < MaxLog; count2++)
                        {
                            // Logs are circles whose radius is half the log image width times the
                            // log's scale, plus half the bubble width; touching one pops the
                            // bubble. The loop stops at the first hit. The shrub, hole, bounds,
                            // wheel and zone tests below still run for the popped bubble in this
                            // step, and the pop effects are handled after them.
                            if (Vector2.Distance(Bubbles[count].Position, Logs[count2].Position) < imagelog.Width / 2 * Logs[count2].Scale + imagebubble.Width / 2)
                            {
                                //Hit Log Pop Bubble
                                Bubbles[count].Active = false;
                                break;
                            }
                        }

                        // Shrub Collision
                        for (count2 = 0; count2 < MaxShrub; count2++)
                        {
                            // Shrubs use the same circle test, sized by the bouncy image. A bouncy
                            // shrub rebounds the bubble and any other shrub pops it. Only the
                            // first shrub touched in index order is handled each step.
                            if (Vector2.Distance(Bubbles[count].Position, Shrubs[count2].Position) < imagebouncy.Width / 2 * Shrubs[count2].Scale + imagebubble.Width / 2)
                            {
                                //Hit Shrub

                                //Not a Enemy Shrub
                                if (Shrubs[count2].IsBouncy == true)
                                {
                                    // Before reflecting, the bubble is moved out to exactly the
                                    // touching distance along the line from the shrub centre, so
                                    // the collision starts from the rim rather than from inside
                                    // the shrub.
                                    TempDirection = MyMath.PointTo(Shrubs[count2].Position, Bubbles[count].Position);
                                    Bubbles[count].Position = Shrubs[count2].Position + TempDirection * (imagebouncy.Width / 2 * Shrubs[count2].Scale + imagebubble.Width / 2);
                                    float BubbleAngle, HitAngle, ReflectAngle;

                                    BubbleAngle = MyMath.GetAngle(Bubbles[count].Direction);
                                    HitAngle = MyMath.GetAngle(MyMath.PointTo(Shrubs[count2].Position, Bubbles[count].Position));
                                    // The reflected angle is 2 × HitAngle − BubbleAngle + 180
                                    // degrees, which mirrors the travel direction about the
                                    // contact normal. Example: a bubble travelling at angle 0 with
                                    // a contact normal of 180 degrees gives 360 + 180 − 0 = 540,
                                    // which is 180: straight back.
                                    ReflectAngle = HitAngle + ((MathHelper.ToRadians(180) - BubbleAngle) + HitAngle);
                                    // Rebound speed is the incoming speed times Lerp(1, 3, drawn
                                    // shrub width / 230). A shrub drawn 115 wide gives 1.5× and
                                    // one drawn 230 wide gives 3×. The result is then capped at
                                    // MaxBubbleSpeed.
                                    Length = Bubbles[count].Direction.Length() * MathHelper.Lerp(1, 3, imagebouncy.Width * Shrubs[count2].Scale / 230);
                                    if (Length > MaxBubbleSpeed)
                                        Length = MaxBubbleSpeed;
                                    Bubbles[count].Direction = MyMath.GetVector(ReflectAngle) * Length;
                                    // The shrub's wobble amplitude grows with the rebound speed,
                                    // from 1 at rest to 5 at MaxBubbleSpeed. The shrub block near
                                    // the end of this method decays it.
                                    Shrubs[count2].WaveLength = MathHelper.Lerp(1, 5, Length / MaxBubbleSpeed);

                                    // A bounce of the king bubble cashes in the distance travelled
                                    // since the last cue, times BounceMultiplier when it is above
                                    // 1. It then resets the distance and raises the multiplier:
                                    // after a fan touch sets it to 1, the next bounce pays 1×, the
                                    // one after 2×, and so on.
                                    if (FollowKing == true && count == KingBubble && (int)Bonus.Distance > 0)
                                    {
                                        if (Bonus.BounceMultiplier > 1)
                                            BonusCreateCue(Bubbles[KingBubble].Position, (int)Bonus.Distance * Bonus.BounceMultiplier, "BOUNCE x" + Bonus.BounceMultiplier, Color.DarkCyan);
                                        else
                                            BonusCreateCue(Bubbles[KingBubble].Position, (int)(Bonus.Distance), "BOUNCE", Color.DarkCyan);
                                        Bonus.Distance = 0;
                                        Bonus.BounceMultiplier++;
                                    }
                                }
                                else
                                    // Hit the Enemy Plant Pop Bubble!
                                    Bubbles[count].Active = false;
                                break;
                            }
                        }

                        // Reaching the hole area starts the exit only when AllFlowersOn is set,
                        // and that flag still holds last step's count of open flowers; otherwise
                        // the bubble pops. The king bubble also scores its distance here when that
                        // distance is at least 5.
                        if (Vector2.Distance(Bubbles[count].Position, ExitHole.Position) < 56.5f)
                        {
                            if (AllFlowersOn)
                            {
                                Bubbles[count].Exit = true;
                                if (FollowKing == true && count == KingBubble && Bonus.Distance >= 5)
                                    BonusCreateCue(Bubbles[KingBubble].Position, (int)Bonus.Distance, FindDistanceText(Bonus.Distance), Color.DarkOrchid);
                                MySoundBank.PlayCue("soundsafe");
                            }
                            else
                                Bubbles[count].Active = false;
                        }

                        // The play area is Left, Right, Top and Bottom, shrunk by half the bubble
                        // image size on each side. A bubble whose centre leaves that box pops.
                        if (Bubbles[count].Position.X < Left + imagebubble.Width / 2 || Bubbles[count].Position.X > Right - imagebubble.Width / 2 || Bubbles[count].Position.Y < Top + imagebubble.Height / 2 || Bubbles[count].Position.Y > Bottom - imagebubble.Height / 2)
                        {
                            Bubbles[count].Active = false;
                        }

                        // A bubble is captured when its centre is closer to an active wheel's
                        // centre than the riding radius. Only the first capturing wheel in index
                        // order takes it, because later wheels see IsOnWheel already set.
                        for (count2 = 0; count2 < Wheels.Length; count2++)
                        {
                            if (Wheels[count2].Active == true && Vector2.Distance(Bubbles[count].Position, Wheels[count2].PositionWheel) < imagewheel.Width / 2 - imagebubble.Width / 2)
                            {
                                if (Bubbles[count].IsOnWheel == false)
                                {
                                    Bubbles[count].IsOnWheel = true;
                                    Bubbles[count].WheelVelocity = Bubbles[count].Direction.Length();
                                    Bubbles[count].MyWheel = count2;
                                    Bubbles[count].WheelCounter = 180;
                                    // The capture angle comes from the direction from the wheel
                                    // centre to the bubble. The bubble is snapped onto the riding
                                    // circle at that angle, so the ride starts where it entered.
                                    Bubbles[count].WheelAngle = MathHelper.ToDegrees(MyMath.GetAngle(MyMath.PointTo(Wheels[count2].PositionWheel, Bubbles[count].Position)));
                                    Bubbles[count].Position = Wheels[Bubbles[count].MyWheel].PositionWheel + MyMath.GetVector(MathHelper.ToRadians(Bubbles[count].WheelAngle)) * (imagewheel.Width / 2 - imagebubble.Width / 2);

                                    //Show Translate
                                    Wheels[count2].WasMoved = false;
                                    // The wheel's speed and the rider's angle at capture are
                                    // stored here. The pointer fan's wheel preview compares
                                    // against StartSpeed and projects the release point from
                                    // StartAngle. Clearing WasMoved starts that preview fresh for
                                    // this rider.
                                    Wheels[count2].StartSpeed = Wheels[count2].Speed;
                                    Wheels[count2].StartAngle = Bubbles[count].WheelAngle;
                                }
                            }
                        }

                        // Zones act on a bubble whose circle overlaps the zone image's circle.
                        // Strength is Lerp(max, 0, distance / zone radius): full at the centre,
                        // half at half the radius, zero at the radius. Push zones and the
                        // remaining type move the position directly, away from or toward the
                        // centre, and leave the velocity unchanged.
                        for (count2 = 0; count2 < Zones.Length; count2++)
                        {
                            if (Zones[count2].Active == true)
                            {
                                if (Vector2.Distance(Bubbles[count].Position, Zones[count2].Position) < imagebubble.Width / 2 + imagezone.Width / 2)
                                {
                                    if (Zones[count2].Type == TypeOfZone.Heat)
                                    {
                                        // Heat raises temperature with only the upper bound of 5
                                        // applied; the cool branch below lowers it with only the
                                        // lower bound of -5.
                                        Bubbles[count].Temperature += MathHelper.Lerp(MaxHeatCool, 0f, Vector2.Distance(Bubbles[count].Position, Zones[count2].Position) / (imagezone.Width / 2));
                                        if (Bubbles[count].Temperature > 5)
                                            Bubbles[count].Temperature = 5;
                                        FindBubbleColour(count,false);
                                    }
                                    else if (Zones[count2].Type == TypeOfZone.Cool)
                                    {
                                        Bubbles[count].Temperature -= MathHelper.Lerp(MaxHeatCool, 0f, Vector2.Distance(Bubbles[count].Position, Zones[count2].Position) / (imagezone.Width / 2));
                                        if (Bubbles[count].Temperature < -5)
                                            Bubbles[count].Temperature = -5;
                                        FindBubbleColour(count,false);
                                    }
                                    else if (Zones[count2].Type == TypeOfZone.Push)
                                        Bubbles[count].Position += MyMath.PointTo(Zones[count2].Position, Bubbles[count].Position) * MathHelper.Lerp(MaxPushPull, 0f, Vector2.Distance(Bubbles[count].Position, Zones[count2].Position) / (imagezone.Width / 2));
                                    else
                                        Bubbles[count].Position += MyMath.PointTo(Bubbles[count].Position, Zones[count2].Position) * MathHelper.Lerp(MaxPushPull, 0f, Vector2.Distance(Bubbles[count].Position, Zones[count2].Position) / (imagezone.Width / 2));
                                }
                            }
                        }

                        // Every pop from this step is finished here: logs, enemy shrubs, the hole
                        // without all flowers, or leaving the area. A bubble that completes its
                        // exit never reaches this block.
                        if (Bubbles[count].Active == false)
                        {
                            // Losing the king ends following. The bonus for the current mode is
                            // set back to TempBonusPoints, feys on every active flame are
                            // released, and a tip may be shown.
                            if (FollowKing == true && KingBubble == count)
                            {
                                FollowKing = false;

                                if (GameMode == TypeOfGameMode.Adventure)
                                    Bonus.AdventurePoints = TempBonusPoints;
                                else
                                    Bonus.ArcadePoints = TempBonusPoints;

                                for (count2 = 0; count2 < Flames.Length; count2++)
                                    if (Flames[count2].Active == true)
                                        ReleaseAttachedFeys(count2);

                                for (count2 = 0; count2 < Feys.Length; count2++)
                                {
                                    if (Feys[count2].Active == true)
                                    {
                                        // Feys following any bubble, not only the king, are sent
                                        // through FeyBurstOutOfFlower.
                                        if (Feys[count2].Action == TypeOfAction.FollowingBubble)
                                            FeyBurstOutOfFlower(count2);
                                    }
                                }

                                if (Help.ShowTips == true)
                                    HelpCallText(TypeOfTip.WARNING_KingBurst, 360, true);
                            }
                            // Twenty burst drops take the bubble's colour, with each of R, G and B
                            // cast to a byte.
                            MySoundBank.PlayCue("soundpop");

                            //Explosion
                            for (count2 = 0; count2 < 20; count2++)
                                CreateDrop(Bubbles[count].Position, new Color((byte)Bubbles[count].R, (byte)Bubbles[count].G, (byte)Bubbles[count].B), TypeOfDrop.BubbleBurst);
                        }
                    }

                    //Overlap Flower
                    OverlapFlower(count);

                    //Sin Wobble
                    Bubbles[count].WaveLength = Vector2.Distance(Bubbles[count].Position, Bubbles[count].OldPosition) / 2 - ((1f / 25) * 1);
                    // The wobble amplitude just computed is half the distance moved this step
                    // minus 0.04, and anything under 0.25 is zeroed. A bubble moving 2 units gets
                    // 0.96, while one moving 0.5 gets 0.21 and does not wobble.
                    if (Bubbles[count].WaveLength < 0.25f)
                        Bubbles[count].WaveLength = 0f;
                    // The phase advances 0.6 per step and drops by 360 once it passes 359.
                    // Math.Sin reads it as radians, and the drawn offset is the sine times the
                    // amplitude.
                    Bubbles[count].Wobble += 0.6f;
                    if (Bubbles[count].Wobble > 359)
                        Bubbles[count].Wobble -= 360;
                    Bubbles[count].SinWobble = (float)Math.Sin(Bubbles[count].Wobble) * Bubbles[count].WaveLength;
                }
            }

            // Runs after all bubbles have moved, so it sees this step's positions.
            BonusDistance();


            //Flowers
            for (count = 0; count < Flowers.Length; count++)
                if (Flowers[count].Active == true)
                    Flowers[count].IsTouchedByGhost = false;


            //Animate Ghost
            Ghost.OldPosition = Ghost.Position;
            // The flowers' ghost-touch flags were cleared just above and are set again only by the
            // ghost's flower test, so they describe this step alone. The ghost follows the
            // free-bubble rules with these differences: no entering or exiting stage, no bonus, a
            // silent pop, its own image for the bounds, and the hole simply ends it.
            if (Ghost.Active == true)
            {
                if (Ghost.IsOnWheel == true)
                {
                    // Stuck on Wheel
                    Ghost.WheelAngle -= Wheels[Ghost.MyWheel].Speed / 60f;
                    Ghost.Position = Wheels[Ghost.MyWheel].PositionWheel + MyMath.GetVector(MathHelper.ToRadians(Ghost.WheelAngle)) * (imagewheel.Width / 2 - imagebubble.Width / 2);

                    Ghost.Temperature += Wheels[Ghost.MyWheel].Temperature / TemperatureFactor;
                    if (Ghost.Temperature > 5)
                        Ghost.Temperature = 5;
                    if (Ghost.Temperature < -5)
                        Ghost.Temperature = -5;

                    FindBubbleColour(0, true);

                    Ghost.WheelCounter--;
                    // Release from a wheel is built the same way as for a bubble, from the outward
                    // direction and last step's motion, but scores nothing.
                    if (Ghost.WheelCounter == 0)
                    {
                        Ghost.IsOnWheel = false;
                        Ghost.Direction = (MyMath.PointTo(Wheels[Ghost.MyWheel].PositionWheel, Ghost.Position) + MyMath.PointTo(Ghost.OldPosition, Ghost.Position)) * (Ghost.OldPosition - Ghost.Position).Length();
                        Ghost.Position = Ghost.Position + Ghost.Direction; //Fake update
                    }
                }
                else
                {
                    Ghost.Position = Ghost.Position + Ghost.Direction;
                    Ghost.Direction = Ghost.Direction / Friction;
                    Ghost.Direction.Y += Gravity;
                    Ghost.Direction.Y += -Ghost.Temperature * TemperatureGravity;
                    if (Ghost.Temperature > 0)
                        Ghost.Temperature -= TemperatureStabilize;
                    if (Ghost.Temperature < 0)
                        Ghost.Temperature += TemperatureStabilize;

                    FindBubbleColour(0, true);

                    // Log Collision
                    for (count2 = 0; count2 < MaxLog; count2++)
                    {
                        if (Vector2.Distance(Ghost.Position, Logs[count2].Position) < imagelog.Width / 2 * Logs[count2].Scale + imagebubble.Width / 2)
                        {
                            //Hit Log Pop Bubble
                            Ghost.Active = false;
                            break;
                        }
                    }

                    // Shrub Collision
                    for (count2 = 0; count2 < MaxShrub; count2++)
                    {
                        if (Vector2.Distance(Ghost.Position, Shrubs[count2].Position) < imagebouncy.Width / 2 * Shrubs[count2].Scale + imagebubble.Width / 2)
                        {
                            //Hit Shrub

                            //Not a Enemy Shrub
                            if (Shrubs[count2].IsBouncy)
                            {
                                // Shrubs bounce the ghost with the same reflection and speed rule
                                // as a bubble, but leave the shrub's wobble and the bonus
                                // untouched.
                                TempDirection = MyMath.PointTo(Shrubs[count2].Position, Ghost.Position);
                                Ghost.Position = Shrubs[count2].Position + TempDirection * (imagebouncy.Width / 2 * Shrubs[count2].Scale + imagebubble.Width / 2);
                                float BubbleAngle, HitAngle, ReflectAngle;

                                BubbleAngle = MyMath.GetAngle(Ghost.Direction);
                                HitAngle = MyMath.GetAngle(MyMath.PointTo(Shrubs[count2].Position, Ghost.Position));
                                ReflectAngle = HitAngle + ((MathHelper.ToRadians(180) - BubbleAngle) + HitAngle);
                                Length = Ghost.Direction.Length() * MathHelper.Lerp(1, 3, imagebouncy.Width * Shrubs[count2].Scale / 230);
                                if (Length > MaxBubbleSpeed)
                                    Length = MaxBubbleSpeed;
                                Ghost.Direction = MyMath.GetVector(ReflectAngle) * Length;
                            }
                            else
                                // Hit the Enemy Plant Pop Bubble!
                                Ghost.Active = false;
                            break;
                        }
                    }


                    // Outside play area
                    if (Ghost.Position.X < Left + imageghost.Width / 2 || Ghost.Position.X > Right - imageghost.Width / 2 || Ghost.Position.Y < Top + imageghost.Height / 2 || Ghost.Position.Y > Bottom - imageghost.Height / 2)
                        Ghost.Active = false;

                    // Wheel capture copies the bubble rules, including the 180-step ride and the
                    // StartSpeed and StartAngle used by the preview.
                    for (count2 = 0; count2 < Wheels.Length; count2++)
                    {
                        if (Wheels[count2].Active == true && Vector2.Distance(Ghost.Position, Wheels[count2].PositionWheel) < imagewheel.Width / 2 - imagebubble.Width / 2)
                        {
                            if (Ghost.IsOnWheel == false)
                            {
                                Ghost.IsOnWheel = true;
                                Ghost.WheelVelocity = Ghost.Direction.Length();
                                Ghost.MyWheel = count2;
                                Ghost.WheelCounter = 180;
                                Ghost.WheelAngle = MathHelper.ToDegrees(MyMath.GetAngle(MyMath.PointTo(Wheels[count2].PositionWheel, Ghost.Position)));
                                Ghost.Position = Wheels[Ghost.MyWheel].PositionWheel + MyMath.GetVector(MathHelper.ToRadians(Ghost.WheelAngle)) * (imagewheel.Width / 2 - imagebubble.Width / 2);

                                //Show Translate
                                Wheels[count2].WasMoved = false;
                                Wheels[count2].StartSpeed = Wheels[count2].Speed;
                                Wheels[count2].StartAngle = Ghost.WheelAngle;
                            }
                        }
                    }

                    for (count2 = 0; count2 < Zones.Length; count2++)
                    {
                        if (Zones[count2].Active == true)
                        {
                            if (Vector2.Distance(Ghost.Position, Zones[count2].Position) < imagebubble.Width / 2 + imagezone.Width / 2)
                            {
                                if (Zones[count2].Type == TypeOfZone.Heat)
                                {
                                    Ghost.Temperature += MathHelper.Lerp(MaxHeatCool, 0f, Vector2.Distance(Ghost.Position, Zones[count2].Position) / (imagezone.Width / 2));
                                    if (Ghost.Temperature > 5)
                                        Ghost.Temperature = 5;
                                    FindBubbleColour(0, true);
                                }
                                else if (Zones[count2].Type == TypeOfZone.Cool)
                                {
                                    Ghost.Temperature -= MathHelper.Lerp(MaxHeatCool, 0f, Vector2.Distance(Ghost.Position, Zones[count2].Position) / (imagezone.Width / 2));
                                    if (Ghost.Temperature < -5)
                                        Ghost.Temperature = -5;
                                    FindBubbleColour(0, true);
                                }
                                else if (Zones[count2].Type == TypeOfZone.Push)
                                    Ghost.Position += MyMath.PointTo(Zones[count2].Position, Ghost.Position) * MathHelper.Lerp(MaxPushPull, 0f, Vector2.Distance(Ghost.Position, Zones[count2].Position) / (imagezone.Width / 2));
                                else
                                    Ghost.Position += MyMath.PointTo(Ghost.Position, Zones[count2].Position) * MathHelper.Lerp(MaxPushPull, 0f, Vector2.Distance(Ghost.Position, Zones[count2].Position) / (imagezone.Width / 2));
                            }
                        }
                    }

                    for (count2 = 0; count2 < Flowers.Length; count2++)
                    {
                        // An active flower that is off counts as touched when the ghost centre is
                        // within 36 of it.
                        if (Vector2.Distance(Ghost.Position, Flowers[count2].Position) < 36 && Flowers[count2].Active == true && Flowers[count2].On == false)
                            Flowers[count2].IsTouchedByGhost = true;
                    }

                    // The hole only ends the ghost; it never enters an exit stage.
                    if (Vector2.Distance(Ghost.Position, ExitHole.Position) < 56.5f)
                        Ghost.Active = false;
                }

                // The burst is created on the step the ghost stops, from any cause in this block.
                // A ghost that was already inactive skips the whole block.
                if (Ghost.Active == false)
                    CreateBurst();

            }

            // Reset Wheel Speed to 0 every frame -> decay
            for (count2 = 0; count2 < Wheels.Length; count2++)
            {
                // Each active wheel drops back to its original speed and temperature, and loses
                // its exit marker, before the fans run. A wheel that no fan blows in this step
                // keeps those original values.
                if (Wheels[count2].Active == true)
                {
                    Wheels[count2].ShowExit = false;
                    Wheels[count2].Temperature = Wheels[count2].OriginalTemperature;
                    FindWheelColour(count2);
                    Wheels[count2].Speed = Wheels[count2].OriginalSpeed;
                }
            }
            // The pointer's wheel flag is cleared for the same reason. The fan block sets it again
            // if the pointer fan reaches a gear, and the energy warning below reads the result.
            Pointer.IsBlowingWheel = false;


            // Animate Fans
            for (count = 0; count < Fans.Length; count++)
            {
                // Every active fan runs, except the pointer fan while the king is followed. The
                // pointer fan's position has View subtracted for its distance tests, while placed
                // fans use Position as is. Speed goes back to OriginalSpeed each step and is
                // raised only while the fan blows a wheel.
                if (Fans[count].Active == true && (FollowKing == false || (FollowKing == true && count != PointerFan)))
                {
                    //Check for Overlap -> pointer
                    if (count == PointerFan)
                        FanOffset = View;
                    else
                        FanOffset = new Vector2(0, 0);

                    //Reset Speed
                    Fans[count].Speed = Fans[count].OriginalSpeed;

                    //Affect Bubbles
                    TempDirection = MyMath.GetVector(MathHelper.ToRadians(Fans[count].Angle));
                    // A bubble is considered only when it is active, not entering or exiting, and
                    // within MaxDistance − 22 of the fan. The exact hit is then tested along the
                    // fan's beam.
                    for (count2 = 0; count2 < Bubbles.Length; count2++)
                    {
                        if (Bubbles[count2].Active == true && Vector2.Distance(Fans[count].Position - FanOffset, Bubbles[count2].Position) < Fans[count].MaxDistance - 22 && Bubbles[count2].Enter == false && Bubbles[count2].Exit == false)
                        {
                            Pass = false;

                            // The beam is sampled every 25 units from the fan out to just under
                            // MaxDistance − 50. The bubble is hit when any sample lies within 53
                            // of its centre. With a MaxDistance of 300, the samples are at 0, 25,
                            // … 225.
                            for (float reach = 0; reach < Fans[count].MaxDistance - 50; reach += 25)
                            {
                                TempPosition = (Fans[count].Position - FanOffset) + TempDirection * reach;

                                if (Vector2.Distance(TempPosition, Bubbles[count2].Position) < 28 + 25)
                                {

                                    //If it is a Normal Fan
                                    if (count != PointerFan)
                                    {
                                        // A placed fan with JustPlaced set pops the first bubble
                                        // its beam meets and clears the flag. The flag is also
                                        // cleared at the end of every fan's update, so this can
                                        // only happen on the first step it is seen.
                                        if (Fans[count].JustPlaced == true)//Check to see if other backfiring fans fired into the bubble - if it´s just placed, means it is front firing pointerfan, and they collided -> burst
                                        {
                                            Fans[count].JustPlaced = false;
                                            
                                            //Burst Bubble
                                            Bubbles[count2].Active = false;
                                            MySoundBank.PlayCue("soundpop");

                                            //Explosion
                                            for (count3 = 0; count3 < 20; count3++)
                                                CreateDrop(Bubbles[count2].Position, new Color((byte)Bubbles[count2].R, (byte)Bubbles[count2].G, (byte)Bubbles[count2].B), TypeOfDrop.BubbleBurst);

                                            // The fan-burst tip appears once, outside the
                                            // tutorial. It is placed 150 units above the pointer
                                            // fan when the fan's Y is over 360, otherwise 150
                                            // below.
                                            if (Help.ShowTips == true && Help.Showed_FanBurst == false && NotTutorial() == true)
                                            {
                                                Help.Showed_FanBurst = true;
                                                if (Fans[PointerFan].Position.Y > 360)
                                                    HelpCallText(TypeOfTip.FanBurst, Fans[PointerFan].Position.Y - 150, true);
                                                else
                                                    HelpCallText(TypeOfTip.FanBurst, Fans[PointerFan].Position.Y + 150, true);
                                            }
                                        }
                                        else
                                        {
                                            // Push force falls linearly with distance:
                                            // Lerp(MaxForce, 0, (distance + 22) / MaxDistance).
                                            // With MaxForce 1 and MaxDistance 300, a bubble 128
                                            // away gives 150/300, so 0.5 is added along the beam
                                            // direction.
                                            Length = Vector2.Distance(Bubbles[count2].Position, Fans[count].Position) + 22;
                                            MoveAmount = MathHelper.Lerp(Fans[count].MaxForce, 0, Length / Fans[count].MaxDistance);

                                            Bubbles[count2].Direction = Bubbles[count2].Direction + TempDirection * MoveAmount;
                                            // If the new velocity is longer than MaxBubbleSpeed,
                                            // it is normalised and rescaled to exactly that speed,
                                            // so its direction is kept.
                                            if (Bubbles[count2].Direction.Length() > MaxBubbleSpeed)
                                            {
                                                Bubbles[count2].Direction.Normalize();
                                                Bubbles[count2].Direction *= MaxBubbleSpeed;
                                            }

                                            // Each step in the beam adds the fan's temperature
                                            // divided by TemperatureFactor, held within -5 to 5.
                                            Bubbles[count2].Temperature += Fans[count].Temperature / TemperatureFactor;
                                            if (Bubbles[count2].Temperature > 5)
                                                Bubbles[count2].Temperature = 5;
                                            if (Bubbles[count2].Temperature < -5)
                                                Bubbles[count2].Temperature = -5;

                                            FindBubbleColour(count2,false);
                                        }
                                    }
                                    else
                                    {
 
                                        //Create Ghost
                                        if (Bubbles[count2].IsOnWheel == false)
                                        {
                                            // The pointer fan does not push bubbles; instead it
                                            // starts the ghost as a copy of a bubble's position,
                                            // velocity and temperature. A copy is made when the
                                            // bubble is not on a wheel and either the ghost is
                                            // idle and this bubble has not made one yet, or the
                                            // bubble was not in the beam last step. Re-entering
                                            // the beam therefore restarts the preview.
                                            if ((Ghost.Active == false && Bubbles[count2].CreatedGhost == false) || Bubbles[count2].IsTouchingGuide == false)
                                            {
                                                Bubbles[count2].CreatedGhost = true;

                                                Ghost.Active = true;
                                                Ghost.Position = Bubbles[count2].Position;
                                                Ghost.Direction = Bubbles[count2].Direction;
                                                Ghost.Temperature = Bubbles[count2].Temperature;
                                                FindBubbleColour(0, true);
                                                Ghost.IsOnWheel = false;

                                                Bubbles[count2].IsTouchingGuide = true;
                                            }
                                            // Pass records that the beam touched this bubble.
                                            // After the sampling loop, an untouched bubble has
                                            // IsTouchingGuide cleared, which allows the next copy.
                                            Pass = true;
                                        }
                                    }

                                    // The king bubble is reached here by a non-enemy fan other
                                    // than Bonus.LastFan, and the pointer fan counts too. It
                                    // cashes in the distance when that is at least 5, then becomes
                                    // LastFan and resets the distance and both multipliers to 1.
                                    // Bounce multipliers therefore restart after each new fan.
                                    if (FollowKing == true && count2 == KingBubble && count != Bonus.LastFan && Fans[count].Enemy == false)
                                    {
                                        if (Bonus.Distance >= 5)
                                            BonusCreateCue(Bubbles[KingBubble].Position, (int)Bonus.Distance, FindDistanceText(Bonus.Distance), Color.DarkOrchid);
                                        Bonus.LastFan = count;
                                        Bonus.Distance = 0;
                                        Bonus.BounceMultiplier = 1;
                                        Bonus.FlowerMultiplier = 1;
                                    }

                                    // One hit per bubble per fan each step: the first sample in
                                    // range ends the sampling.
                                    break;
                                }
                            }

                            if (count == PointerFan && Pass == false)
                                Bubbles[count2].IsTouchingGuide = false;
                        }
                    }

                    //Affect Ghost
                    if (Ghost.Active == true && Vector2.Distance(Fans[count].Position - FanOffset, Ghost.Position) < Fans[count].MaxDistance - 22)
                    {
                        // The ghost gets the same beam sampling and push as bubbles, but from
                        // every fan including the pointer fan, with the View offset in the
                        // distance. The ghost's path therefore includes the pointer fan's push,
                        // which real bubbles do not receive.
                        for (float reach = 0; reach < Fans[count].MaxDistance - 50; reach += 25)
                        {
                            TempPosition = (Fans[count].Position - FanOffset) + TempDirection * reach;

                            if (Vector2.Distance(TempPosition, Ghost.Position) < 28 + 25)
                            {

                                Length = Vector2.Distance(Ghost.Position, Fans[count].Position - FanOffset) + 22;
                                MoveAmount = MathHelper.Lerp(Fans[count].MaxForce, 0, Length / Fans[count].MaxDistance);

                                Ghost.Direction = Ghost.Direction + TempDirection * MoveAmount;
                                if (Ghost.Direction.Length() > MaxBubbleSpeed)
                                {
                                    Ghost.Direction.Normalize();
                                    Ghost.Direction *= MaxBubbleSpeed;
                                }

                                Ghost.Temperature += Fans[count].Temperature / TemperatureFactor;
                                if (Ghost.Temperature > 5)
                                    Ghost.Temperature = 5;
                                if (Ghost.Temperature < -5)
                                    Ghost.Temperature = -5;

                                FindBubbleColour(0, true);

                                break;
                            }
                        }
                    }

                    //Affect Particles
                    if (count != PointerFan)
                    {
                        // Particles are pushed only by placed fans, within MaxDistance + 22, with
                        // a 38 unit hit radius per sample.
                        for (count2 = 0; count2 < Particles.Length; count2++)

                            if (Particles[count2].Active == true && Vector2.Distance(Fans[count].Position, Particles[count2].Position) < Fans[count].MaxDistance + 22)
                            {
                                for (float reach = 0; reach < Fans[count].MaxDistance - 50; reach += 25)
                                {
                                    TempPosition = Fans[count].Position + TempDirection * reach;

                                    if (Vector2.Distance(TempPosition, Particles[count2].Position) < 20 + 18)
                                    {
                                        Length = Vector2.Distance(Particles[count2].Position, Fans[count].Position);
                                        MoveAmount = MathHelper.Lerp(Fans[count].MaxForce, 0, Length / Fans[count].MaxDistance);


                                        // Fairies Randomly float around
                                        if (LevelStats.Theme == TypeOfTheme.Spring)
                                        {
                                            // In the Spring theme only the horizontal part of the
                                            // push is applied.
                                            Particles[count2].Direction.X = Particles[count2].Direction.X + TempDirection.X * MoveAmount;
                                        }
                                        else
                                            Particles[count2].Direction = Particles[count2].Direction + TempDirection * MoveAmount;

                                        if (Particles[count2].Direction.Length() > MaxBubbleSpeed)
                                        {
                                            Particles[count2].Direction.Normalize();
                                            Particles[count2].Direction *= MaxBubbleSpeed;
                                        }

                                        break;
                                    }
                                }
                            }
                    }

                    //Affect Wheels
                    Length = 9999;
                    // Finds the active wheel whose gear is nearest the fan. Length starts at 9999
                    // and count3 at 999; count3 stays 999 when no wheel is active, and wheel
                    // blowing is then skipped.
                    count3 = 999;
                    // Find the closest wheel
                    for (count2 = 0; count2 < Wheels.Length; count2++)
                    {
                        if (Wheels[count2].Active == true)
                        {
                            if (Vector2.Distance(Fans[count].Position - FanOffset, Wheels[count2].PositionGear) < Length)
                            {
                                Length = Vector2.Distance(Fans[count].Position - FanOffset, Wheels[count2].PositionGear);
                                count3 = count2;
                            }
                        }
                    }

                    // A fan may blow only that nearest wheel, and only if it is not already bound
                    // to another. The pointer fan checks the per-step Pointer flags. A placed fan
                    // checks its own IsBlowingWheel and MyWheel, which nothing in this method
                    // clears, so once bound it only blows that wheel.
                    if (count3 != 999 && ((count == PointerFan && (Pointer.IsBlowingWheel == false || (Pointer.IsBlowingWheel == true && Pointer.MyWheel == count3))) || (count != PointerFan && (Fans[count].IsBlowingWheel == false || (Fans[count].IsBlowingWheel == true && Fans[count].MyWheel == count3)))))
                    {

                        // The gear must lie within MaxDistance + 22 of the fan.
                        if (Wheels[count3].Active == true && Vector2.Distance(Fans[count].Position - FanOffset, Wheels[count3].PositionGear) < Fans[count].MaxDistance + 22)
                        {
                            // The test point is one TempDirection step in front of the fan, not a
                            // beam sample. The gear counts as hit when that point is within the
                            // gear and fan half widths of the gear centre, but at least 35 away
                            // from it.
                            TempPosition = (Fans[count].Position - FanOffset) + TempDirection;

                            //Exception -> Center of wheel is skipped
                            if (Vector2.Distance(TempPosition, Wheels[count3].PositionGear) < imagegear.Width / 2 + imagefan.Width / 2 && Vector2.Distance(TempPosition, Wheels[count3].PositionGear) >= 35)
                            {
                                // A wheel already bound to a placed fan can be blown only by the
                                // fan with that same index.
                                if (Wheels[count3].IsBeingBlown == false || (Wheels[count3].IsBeingBlown == true && Wheels[count3].BlownBy == count))
                                {


                                    //Determine how much power should be delivered
                                    Length = Vector2.Distance(Wheels[count3].PositionGear, Fans[count].Position - FanOffset) - 12;
                                    // Power falls with distance: Lerp(0.225, 0, (distance − 12) /
                                    // 225). A gear 124 away gives 112/225, about 0.5, so the power
                                    // is about 0.113.
                                    MoveAmount = MathHelper.Lerp(0.225f, 0, Length / 225);



                                    //If fan is in line with the gear, the wheel will spin in the opposite direction
                                    var Angle = 90 - Fans[count].Angle;
                                    // To choose the spin direction, the gear-to-fan angle is
                                    // turned by (90 − fan angle) degrees, and a point is placed
                                    // that far from the gear. How far that point sits at a smaller
                                    // Y than the gear centre, divided by the gear and fan half
                                    // widths, scales the speed from 0 up to MoveAmount × 1000. The
                                    // speed is positive when the point is at smaller Y and
                                    // negative when it is at larger Y, then clamped to
                                    // ±MaxWheelSpeed. A power of 0.113 gives up to 113 before the
                                    // clamp.
                                    var Angle2 = MathHelper.ToDegrees(MyMath.GetAngle(MyMath.PointTo(Wheels[count3].PositionGear, Fans[count].Position - FanOffset)));
                                    TempFanPosition = Wheels[count3].PositionGear + MyMath.GetVector(MathHelper.ToRadians(Angle2 + Angle)) * Length;

                                    var CounterClockWise = Wheels[count3].PositionGear.Y - TempFanPosition.Y;
                                    Wheels[count3].Speed = MathHelper.Lerp(0, MoveAmount * 1000, CounterClockWise / (imagegear.Width / 2 + imagefan.Width / 2));
                                    Wheels[count3].Speed = MathHelper.Clamp(Wheels[count3].Speed, -MaxWheelSpeed, MaxWheelSpeed);

                                    //Rotate Wheels
                                    Wheels[count3].Rotation += Wheels[count3].Speed / 20f;
                                    // Rotation moves by Speed/20 and wraps by 1080 to stay between
                                    // -720 and 1080: 1085 becomes 5, and -725 becomes 355.
                                    if (Wheels[count3].Speed < 0)
                                    {
                                        if (Wheels[count3].Rotation <= -720)
                                            Wheels[count3].Rotation += 1080;
                                    }
                                    else
                                    {
                                        if (Wheels[count3].Rotation >= 1080)
                                            Wheels[count3].Rotation -= 1080;
                                    }

                                    //Apply Temperature
                                    Wheels[count3].Temperature = Fans[count].Temperature;
                                    // The wheel takes the fan's temperature outright rather than
                                    // adding to it, held within -5 to 5. Without a fan, it was
                                    // reset to its original value above.
                                    if (Wheels[count3].Temperature > 5)
                                        Wheels[count3].Temperature = 5;
                                    if (Wheels[count3].Temperature < -5)
                                        Wheels[count3].Temperature = -5;

                                    FindWheelColour(count3);

                                    // The pointer fan's binding lasts this step only. A placed
                                    // fan's binding is kept both on the fan and on the wheel,
                                    // through IsBeingBlown and BlownBy.
                                    if (count == PointerFan)
                                    {
                                        Pointer.IsBlowingWheel = true;
                                        Pointer.MyWheel = count3;
                                    }
                                    else
                                    {                                   //Gold

                                        // Gold changes only on the first step a placed fan binds
                                        // to a wheel, by (int)Speed + 2 − WheelCost, using the
                                        // setting just reset to OriginalSpeed. A setting worth 1
                                        // with a WheelCost of 5 changes Total by −2. Gold.Timer is
                                        // set to 10 and counts down near the end of this method.
                                        if (Fans[count].IsBlowingWheel == false)
                                        {
                                            Gold.Total += (int)Fans[count].Speed + 2 - WheelCost;
                                            Gold.Timer = 10;
                                        }
                                        Fans[count].IsBlowingWheel = true;
                                        Fans[count].MyWheel = count3;
                                        Wheels[count3].IsBeingBlown = true;
                                        Wheels[count3].BlownBy = count;

                                    }

                                    // A fan blowing a wheel runs at Medium, applied through
                                    // SetFanSpeed. The reset at the top of each fan's update
                                    // undoes this on any step it is not blowing.
                                    Fans[count].Speed = SpeedSetting.Medium;
                                    SetFanSpeed(count);

                                    //Adjust Wheels 
                                    if (count == PointerFan)
                                    {
                                        // For the pointer fan, a speed different from the one
                                        // recorded at capture marks the wheel as moved and becomes
                                        // the new reference. The exit marker shows where a rider
                                        // will leave: 180 steps of Speed/60 degrees each take it
                                        // Speed × 3 degrees from StartAngle. A speed of 30
                                        // therefore puts the marker 90 degrees back along the
                                        // riding circle.
                                        if (Pointer.IsBlowingWheel == true)
                                        {
                                            if (Wheels[count3].StartSpeed != Wheels[count3].Speed)
                                            {
                                                Wheels[count3].WasMoved = true;
                                                Wheels[count3].StartSpeed = Wheels[count3].Speed; // for next spin 
                                            }

                                            Wheels[count3].ShowExit = true;
                                            Wheels[count3].ExitPosition = Wheels[count3].PositionWheel + MyMath.GetVector(MathHelper.ToRadians(Wheels[count3].StartAngle - (Wheels[count3].Speed / 60f * 180))) * (imagewheel.Width / 2 - imagebubble.Width / 2);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Fan animation steps Frame through 1 to 4, advancing once every CounterMax
                    // steps.
                    Fans[count].Counter++;
                    if (Fans[count].Counter >= Fans[count].CounterMax)
                    {
                        Fans[count].Counter = 0;
                        Fans[count].Frame++;
                        if (Fans[count].Frame == 5)
                            Fans[count].Frame = 1;
                    }

                    Fans[count].JustPlaced = false;
                }
            }


            //Animate Flowers
            for (count = 0; count < Flowers.Length; count++)
            {
                // Open flowers turn one unit per step and wrap at 360. Fade then moves one step
                // toward FadeTarget.
                if (Flowers[count].Active == true)
                {
                    if (Flowers[count].On == true)
                    {
                        if (count < Flowers.Length)
                            Flowers[count].Rotation++;
                        else
                            Flowers[count].Rotation += 0.5f;
                        if (Flowers[count].Rotation >= 360)
                            Flowers[count].Rotation -= 360;
                    }

                    if (Flowers[count].Fade < Flowers[count].FadeTarget)
                        Flowers[count].Fade++;
                    if (Flowers[count].Fade > Flowers[count].FadeTarget)
                        Flowers[count].Fade--;

                    // While blooming, the scale follows Fade / 25 until Fade equals 25, and after
                    // that it grows by 0.05 per step. It stops at 1, which ends blooming.
                    if (Flowers[count].Blooming == true)
                    {
                        if (Flowers[count].Fade != 25)
                            Flowers[count].Scale = MathHelper.Lerp(0, 1, Flowers[count].Fade / 25);
                        else
                            Flowers[count].Scale += 0.05f;
                        if (Flowers[count].Scale >= 1)
                        {
                            Flowers[count].Scale = 1;
                            Flowers[count].Blooming = false;
                        }
                    }
                    else
                    {
                        // After blooming, a flower shrinks by 0.001 per step and closes once its
                        // scale falls below 12.5 / 31, about 0.403; from full size that takes
                        // about 597 steps. Closing zeroes the scale, turns the flower off and sets
                        // its fade target to 0.
                        if (Flowers[count].Scale > 0)
                        {
                            Flowers[count].Scale -= (1f / 1000);
                            if (Flowers[count].Scale < 12.5f / 31)
                            {
                                Flowers[count].Scale = 0;
                                Flowers[count].On = false;
                                Flowers[count].FadeTarget = 0;

                                MySoundBank.PlayCue("soundflowerclose");
                            }
                        }
                    }
                }
            }


            // Drops
            for (count = 0; count < Drops.Length; count++)
            {
                // Burst drops move by Direction × Speed, multiply Direction by Friction, gain 0.05
                // downward per step, and end only once they are below Bottom. Other drops slow by
                // dividing by 1.05, take Gravity, and end when Life reaches exactly 0.
                if (Drops[count].Active == true)
                {
                    if (Drops[count].Type == TypeOfDrop.BubbleBurst)
                    {
                        //Bubble Burst Particles
                        Drops[count].Position = Drops[count].Position + Drops[count].Direction * Drops[count].Speed;
                        Drops[count].Direction = Drops[count].Direction * Friction;
                        Drops[count].Direction = Drops[count].Direction + new Vector2(0, 0.05f);

                        if (Drops[count].Position.Y > Bottom)
                            Drops[count].Active = false;
                    }
                    else
                    {
                        Drops[count].Position = Drops[count].Position + Drops[count].Direction * Drops[count].Speed;
                        Drops[count].Direction = Drops[count].Direction / 1.05f;
                        Drops[count].Direction.Y += Gravity;
                        Drops[count].Life--;
                        if (Drops[count].Life == 0)
                            Drops[count].Active = false;
                    }
                }
            }


            //Flowers On
            FlowersOn = 0;
            // AllFlowersOn needs the count of active open flowers to equal LevelStats.Flowers
            // exactly. The rift below reads it in this step; the bubble exit test reads it in the
            // next.
            for (count = 0; count < Flowers.Length; count++)
                if (Flowers[count].Active == true && Flowers[count].On == true)
                    FlowersOn++;
            if (FlowersOn == LevelStats.Flowers)
                AllFlowersOn = true;
            else
                AllFlowersOn = false;


            //Fade Guide

            if (Pointer.FadeGuide < Pointer.FadeGuideTarget)
            {
                // The guide fade steps 10 toward its target and stops exactly on it, from either
                // side.
                Pointer.FadeGuide += 10;
                if (Pointer.FadeGuide > Pointer.FadeGuideTarget)
                    Pointer.FadeGuide = Pointer.FadeGuideTarget;
            }
            if (Pointer.FadeGuide > Pointer.FadeGuideTarget)
            {
                Pointer.FadeGuide -= 10;
                if (Pointer.FadeGuide < Pointer.FadeGuideTarget)
                    Pointer.FadeGuide = Pointer.FadeGuideTarget;
            }

            //Low on juice

            if ((Pointer.IsBlowingWheel == false && Gold.Total - ((int)Fans[PointerFan].Speed + 2) >= 0) || (Pointer.IsBlowingWheel == true && Gold.Total - WheelCost >= 0))
                Pointer.EnergyWarning = false;
            else
                Pointer.EnergyWarning = true;

            // The energy warning just set holds when gold minus the pointer's next cost is
            // negative. That cost is (int) pointer fan speed + 2 when not on a wheel, or WheelCost
            // when blowing one this step. With a Total of 4 and a speed worth 3, 4 − 5 = −1 raises
            // it. Pointing at a flame or a fan clears it.
            if (Pointer.Overlap == Overlapping.Flame || Pointer.Overlap == Overlapping.Fan)
                Pointer.EnergyWarning = false;


            //Animate Feys
            for (count = 0; count < Feys.Length; count++)
            {
                if (Feys[count].Active == true)
                {

                    Feys[count].OldPosition = Feys[count].Position;

                    // Check Flowers
                    if (Flowers[Feys[count].Flower].On == false && Feys[count].Action != TypeOfAction.ReturningHome)
                    {
                        // A fey whose home flower is off turns home at five times the PointTo
                        // result, unless it is already heading home. If it was carrying a flame,
                        // the flame loses one fey, and when the last fey leaves, the flame is sent
                        // back toward its original position the same way.
                        if (Feys[count].Action == TypeOfAction.FlyingToExit)
                        {
                            Flames[Feys[count].Flame].FeysAttached--;
                            if (Flames[Feys[count].Flame].FeysAttached == 0)
                            {
                                //Releases Flames
                                Flames[Feys[count].Flame].Action = TypeOfAction.ReturningHome;
                                Flames[Feys[count].Flame].Direction = MyMath.PointTo(Flames[Feys[count].Flame].Position, Flames[Feys[count].Flame].OriginalPosition) * 5;
                            }
                        }
                        Feys[count].Action = TypeOfAction.ReturningHome;
                        Feys[count].Direction = MyMath.PointTo(Feys[count].Position, Flowers[Feys[count].Flower].Position) * 5;
                    }


                    //Sell Flame
                    if (FollowKing == true)
                    {
                        // While the king is followed, a fey that is following the king, within 30
                        // of an active flame and 150 of the king, attaches to that flame, up to 5
                        // feys per flame. Both then switch to flying to the exit, and the action
                        // change stops the same fey attaching to a second flame in this loop.
                        for (count2 = 0; count2 < Flames.Length; count2++)
                        {
                            if (Flames[count2].Active == true)
                                if (Vector2.Distance(Feys[count].Position, Flames[count2].Position) < 30 && Vector2.Distance(Feys[count].Position, Bubbles[KingBubble].Position) < 150 && Feys[count].Action == TypeOfAction.FollowingBubble && Feys[count].TargetBubble == KingBubble && Flames[count2].FeysAttached < 5)
                                {
                                    Flames[count2].FeysAttached++;

                                    Flames[count2].Action = TypeOfAction.FlyingToExit;
                                    Feys[count].Action = TypeOfAction.FlyingToExit;
                                    Feys[count].Flame = count2;


                                    // The flame-selling tip appears once, 150 above or below the
                                    // flame on the same rule as the fan-burst tip.
                                    if (Help.Showed_Adventure_SellFlame == false && Help.ShowTips == true)
                                    {
                                        Help.Showed_Adventure_SellFlame = true;

                                        if (Flames[count2].Position.Y > 360)
                                            HelpCallText(TypeOfTip.Adventure_SellFlame, Flames[count2].Position.Y - 150, true);
                                        else
                                            HelpCallText(TypeOfTip.Adventure_SellFlame, Flames[count2].Position.Y + 150, true);
                                    }
                                }
                        }


                    }

                    // The wander timer advances only when no king is followed and the fey is not
                    // flying to a perch, waiting in its flower or returning home. At its maximum
                    // it restarts with a new maximum from GetRandomInteger(180, 600). The fey then
                    // looks for a bubble when GetRandomInteger(0, 5) returns 0, and otherwise
                    // looks for a perch.
                    if (Feys[count].Action != TypeOfAction.FlyingToPerch && Feys[count].Action != TypeOfAction.WaitingInFlower && Feys[count].Action != TypeOfAction.ReturningHome && FollowKing == false)
                        Feys[count].DelayCounter++;
                    if (Feys[count].DelayCounter >= Feys[count].DelayCounterMax)
                    {
                        Feys[count].DelayCounter = 0;
                        Feys[count].DelayCounterMax = MyMath.GetRandomInteger(180, 600);
                        if (MyMath.GetRandomInteger(0, 5) == 0)
                            Feys[count].Action = TypeOfAction.LookingForBubble;
                        else
                            Feys[count].Action = TypeOfAction.LookingForPerch;
                    }

                    // Following adds the direction from the fey's offset point toward the bubble
                    // into UnitVector and renormalises it, which smooths turns. That unit step is
                    // added to the velocity only while the sum stays under length 5, which caps
                    // the fey's speed. Because the offset is added to the fey's own position, each
                    // fey settles around the bubble minus its OrbitOffset.
                    if (Feys[count].Action == TypeOfAction.FollowingBubble)
                    {
                        // Travelling to the bubble
                        Feys[count].UnitVector += MyMath.PointTo(Feys[count].Position + Feys[count].OrbitOffset, Bubbles[Feys[count].TargetBubble].Position);
                        Feys[count].UnitVector.Normalize();

                        TempDirection = Feys[count].Direction + Feys[count].UnitVector;
                        if (TempDirection.Length() < 5)
                            Feys[count].Direction += Feys[count].UnitVector;

                        // If the bubble pops, go find another one
                        if (Bubbles[Feys[count].TargetBubble].Active == false)
                            Feys[count].Action = TypeOfAction.LookingForBubble;

                        // They each have their own position when circling the bubble
                        Feys[count].OrbitCounter++;
                        // Every OrbitCounterMax steps, with the count drawn by GetRandomInteger(1,
                        // 60), the offset is redrawn with each axis between -50 and 50, so the
                        // escort keeps shifting.
                        if (Feys[count].OrbitCounter == Feys[count].OrbitCounterMax)
                        {
                            Feys[count].OrbitCounter = 0;
                            Feys[count].OrbitCounterMax = MyMath.GetRandomInteger(1, 60);
                            Feys[count].OrbitOffset = new Vector2(MathHelper.Lerp(-50, 50, (float)MyMath.GetRandomDouble()), MathHelper.Lerp(-50, 50, (float)MyMath.GetRandomDouble()));
                        }
                    }

                    if (Feys[count].Action == TypeOfAction.FlyingToPerch && Vector2.Distance(Feys[count].Position, Feys[count].PerchPosition) < 1)
                    {
                        // Arrived at Perch
                        Feys[count].Direction = new Vector2(0, 0);
                        // A perching fey stops within 1 unit of its perch; a homing fey below
                        // counts as home within 5 units.
                        Feys[count].Action = TypeOfAction.SittingOnPerch;
                    }

                    if (Feys[count].Action == TypeOfAction.ReturningHome && Vector2.Distance(Feys[count].Position, Flowers[Feys[count].Flower].Position) < 5)
                    {
                        // Arrived back at Flower
                        Feys[count].Action = TypeOfAction.WaitingInFlower;
                        Feys[count].Direction = new Vector2(0, 0);
                    }

                    if (Feys[count].Action == TypeOfAction.LookingForBubble)
                        FindTargetBubble(count);

                    if (Feys[count].Action == TypeOfAction.LookingForPerch)
                        FindTargetPerch(count);

                    //If not returning home or flying to exit or tofly to its perch - lose momentum over time -> to make them fly more naturally
                    if (Feys[count].Action != TypeOfAction.FlyingToPerch && Feys[count].Action != TypeOfAction.ReturningHome && Feys[count].Action != TypeOfAction.FlyingToExit)
                        Feys[count].Direction = Feys[count].Direction * 0.95f;

                    // Feys in other actions have just lost 5 percent of their velocity. A fey
                    // carrying a flame aims at the same point as its flame: the king plus the
                    // flame's KingVector, measured from the flame's position. Each axis is clamped
                    // to ±FeysAttached / 2, the same clamp the flame uses, so fey and flame move
                    // together; three feys allow 1.5 per axis.
                    if (Feys[count].Action == TypeOfAction.FlyingToExit)
                    {
                        //Fly along with the flame to the bubble
                        if (Flames[Feys[count].Flame].Position != Bubbles[KingBubble].Position)
                            TempDirection = Bubbles[KingBubble].Position + Flames[Feys[count].Flame].KingVector - Flames[Feys[count].Flame].Position;
                        else
                            TempDirection = new Vector2(0, 0);

                        Feys[count].Direction = new Vector2(MathHelper.Clamp(TempDirection.X, -Flames[Feys[count].Flame].FeysAttached / 2f, Flames[Feys[count].Flame].FeysAttached / 2f), MathHelper.Clamp(TempDirection.Y, -Flames[Feys[count].Flame].FeysAttached / 2f, Flames[Feys[count].Flame].FeysAttached / 2f));
                    }

                    //Move Feys
                    if (Feys[count].Action == TypeOfAction.FlyingToPerch)
                    {
                        // Near its perch a fey slows linearly: within 100 units the step is
                        // Direction × Lerp(0, 5, distance / 100), so at 50 away it moves 2.5 ×
                        // Direction. Farther away it moves 5 × Direction.
                        if (Vector2.Distance(Feys[count].Position, Feys[count].PerchPosition) < 100)
                            Feys[count].Position = Feys[count].Position + Feys[count].Direction * MathHelper.Lerp(0, 5, Vector2.Distance(Feys[count].Position, Feys[count].PerchPosition) / 100);
                        else
                            Feys[count].Position = Feys[count].Position + Feys[count].Direction * 5;
                    }
                    else
                        Feys[count].Position = Feys[count].Position + Feys[count].Direction;


                    // Position Off Screen
                    if ((Feys[count].Action == TypeOfAction.FlyingToPerch && Vector2.Distance(Feys[count].Position, Feys[count].PerchPosition) >= 100) || Feys[count].Action == TypeOfAction.FollowingBubble || Feys[count].Action == TypeOfAction.ReturningHome || Feys[count].Action == TypeOfAction.FlyingToExit)
                        if ((Feys[count].Position.X > 128 - View.X && Feys[count].Position.X < 1152 - View.X && Feys[count].Position.Y > 72 - View.Y && Feys[count].Position.Y < 648 - View.Y) && MyMath.GetRandomInteger(0, 3) == 0)
                            CreateDrop(Feys[count].Position, Color.White, TypeOfDrop.FeyFly);

                    // Wing Angle
                    if (Feys[count].Action == TypeOfAction.SittingOnPerch)
                        Feys[count].WingAngle += 2;
                    else
                    {
                        // Wings flap 2 per step when perched and 31 in flight. Over the last 100
                        // units of a perch approach the rate falls between the two, by the same
                        // distance ratio as the speed.
                        if (Feys[count].Action == TypeOfAction.FlyingToPerch)
                        {
                            if (Vector2.Distance(Feys[count].Position, Feys[count].PerchPosition) < 100)
                                Feys[count].WingAngle += MathHelper.Lerp(2, 31, Vector2.Distance(Feys[count].Position, Feys[count].PerchPosition) / 100);
                            else
                                Feys[count].WingAngle += 31;
                        }
                        else
                            Feys[count].WingAngle += 31;
                    }

                    if (Feys[count].WingAngle > 360)
                        Feys[count].WingAngle -= 360;
                }
            }

            //Animate Flames
            for (count = 0; count < Flames.Length; count++)
            {
                if (Flames[count].Active == true)
                {

                    //Respawn Flames
                    if (Flames[count].Action == TypeOfAction.ReturningHome)
                    {
                        // A flame returning home snaps to its original position once within 5,
                        // stops, and goes idle.
                        if (Vector2.Distance(Flames[count].Position, Flames[count].OriginalPosition) < 5)
                        {
                            Flames[count].Position = Flames[count].OriginalPosition;
                            Flames[count].Direction = new Vector2(0, 0);
                            Flames[count].Action = TypeOfAction.Nothing;
                        }
                    }

                    if (Flames[count].Action == TypeOfAction.FlyingToExit)
                    {

                        //Change KingVector Flutter over time
                        Flames[count].ChangeKingVector++;
                        // Every ChangeKingVectorMax steps, redrawn by GetRandomInteger(30, 180),
                        // the flame picks a new KingVector: GetVector at a random whole degree,
                        // times 25. It aims at the king plus that vector, so it flutters around
                        // the bubble.
                        if (Flames[count].ChangeKingVector == Flames[count].ChangeKingVectorMax)
                        {
                            Flames[count].ChangeKingVector = 0;

                            Flames[count].ChangeKingVectorMax = MyMath.GetRandomInteger(30, 180);
                            Flames[count].KingVector = MyMath.GetVector(MathHelper.ToRadians(MyMath.GetRandomInteger(0, 359))) * 25;
                        }

                        //Fly to bubble
                        if (Flames[count].Position != Bubbles[KingBubble].Position)
                            Flames[count].Direction = Bubbles[KingBubble].Position + Flames[count].KingVector - Flames[count].Position;
                        else
                            Flames[count].Direction = new Vector2(0, 0);


                        // Arrived at Exit Hole
                        if (Vector2.Distance(Flames[count].Position, ExitHole.Position) < imagehole.Width / 2)
                        {
                            // At the hole the flame is credited to Player.Flames at its
                            // FlameNumber, removed, and its feys are freed.
                            Player.Flames[Flames[count].FlameNumber]++;
                            Flames[count].Active = false;
                            ReleaseAttachedFeys(count);
                        }
                    }

                    // A carried flame's step is clamped to ±FeysAttached / 2 per axis: four feys
                    // allow up to 2 units each way per step, so more feys carry it faster.
                    if (Flames[count].Action == TypeOfAction.FlyingToExit)
                    {
                        TempDirection.X = MathHelper.Clamp(Flames[count].Direction.X, -Flames[count].FeysAttached / 2f, Flames[count].FeysAttached / 2f);
                        TempDirection.Y = MathHelper.Clamp(Flames[count].Direction.Y, -Flames[count].FeysAttached / 2f, Flames[count].FeysAttached / 2f);
                        Flames[count].Position = Flames[count].Position + TempDirection;
                    }
                    else
                        Flames[count].Position = Flames[count].Position + Flames[count].Direction;
                    // Flames not being carried turn 0.5 per step, wrapping below 0.
                    if (Flames[count].Action != TypeOfAction.FlyingToExit)
                    {
                        Flames[count].Rotation -= 0.5f;
                        if (Flames[count].Rotation < 0)
                            Flames[count].Rotation += 360;
                    }
                }
            }

            //Exit Sound

            if (AllFlowersOn == true && Rift.Move == TypeOfMove.MovingIn)
                MySoundBank.PlayCue("soundexit");

            //Animate EXIT
            if (AllFlowersOn == true)
                Rift.Move = TypeOfMove.MovingOut;
            else
                Rift.Move = TypeOfMove.MovingIn;

            // The exit sound check above runs while Move still holds last step's value, so
            // soundexit plays on the first step all flowers are on. The rift scale then moves 1/50
            // per step, toward 1 when opening and toward 0 when closing, so a full change takes 50
            // steps. It spins one unit per step while visible.
            if (Rift.Move == TypeOfMove.MovingOut)
            {
                Rift.Scale += (1f / 50);
                if (Rift.Scale > 1)
                    Rift.Scale = 1;
            }
            else
            {
                Rift.Scale -= (1f / 50);
                if (Rift.Scale < 0)
                    Rift.Scale = 0;
            }

            if (Rift.Scale > 0)
            {
                Rift.Rotation++;
                if (Rift.Rotation == 360)
                    Rift.Rotation = 0;
            }

            // FlashCounter cycles from 0 to 59 while the warning stands, and holds its value
            // otherwise.
            if(Pointer.EnergyWarning == true)
            {
                Pointer.FlashCounter++;
                if (Pointer.FlashCounter >= 60)
                    Pointer.FlashCounter = 0;
            }

            // Gold.Timer, set to 10 when a placed fan binds a wheel, counts down to 0 here.
            if (Gold.Timer > 0)
                Gold.Timer--;

            //Animate shrubs
            for (count2 = 0; count2 < MaxShrub; count2++)
            {
                // A bouncy shrub's wobble decays by 0.04 per step and drops to 0 below 0.25. After
                // a hard bounce sets it to 5, it stops after 119 steps. The phase advances by the
                // same 0.6 per step as bubbles.
                if (Shrubs[count2].IsBouncy == true && Shrubs[count2].WaveLength > 0)
                {
                    //Sin Wobble
                    Shrubs[count2].WaveLength -= (1f / 25) * 1;
                    if (Shrubs[count2].WaveLength < 0.25f)
                        Shrubs[count2].WaveLength = 0f;
                    Shrubs[count2].Wobble += 0.6f;
                    if (Shrubs[count2].Wobble > 359)
                        Shrubs[count2].Wobble -= 360;
                    Shrubs[count2].SinWobble = (float)Math.Sin(Shrubs[count2].Wobble) * Shrubs[count2].WaveLength;
                }
            }

            // Bursts end when Life counts down to exactly 0.
            for (count = 0; count < Bursts.Length; count++)
                if (Bursts[count].Active == true)
                {
                    Bursts[count].Life--;
                    if (Bursts[count].Life == 0)
                        Bursts[count].Active = false;
                }

            for (count = 0; count < Cues.Length; count++)
            {
                if (Cues[count].Active == true)
                {
                    // Cues pass through three stages. In the first, Scale counts down by one per
                    // step to 0. Pause then counts down from PauseMax. Finally the cue fades from
                    // FadeMax while moving toward End, its speed growing by Acceleration each
                    // step.
                    if (Cues[count].Stage == 0)//Scale Text Up
                    {
                        Cues[count].Scale--;
                        if (Cues[count].Scale <= 0)
                        {
                            Cues[count].Pause = Cues[count].PauseMax;
                            Cues[count].Stage = 1;
                        }
                    }
                    else if (Cues[count].Stage == 1)//Pause
                    {
                        Cues[count].Pause--;
                        if (Cues[count].Pause <= 0)
                        {
                            Cues[count].Fade = Cues[count].FadeMax;
                            Cues[count].Position += View; //Move with view
                            Cues[count].Direction = MyMath.PointTo(Cues[count].Position, Cues[count].End);
                            Cues[count].Stage = 2;
                        }
                    }
                    else //Fade Away with speed
                    {
                        if (Cues[count].Fade > 0)
                            Cues[count].Fade--;
                        Cues[count].Speed += Cues[count].Acceleration;
                        Cues[count].Position += Cues[count].Direction * Cues[count].Speed;
                        // A cue finishes within 20 of End, or once its Y is smaller than End's.
                        // Its Total then goes into PointsTarget and into the level points for the
                        // current mode.
                        if (Vector2.Distance(Cues[count].Position, Cues[count].End) < 20 || Cues[count].Position.Y < Cues[count].End.Y)
                        {
                            // At the end
                            Bonus.PointsTarget += Cues[count].Total;

                            if (GameMode == TypeOfGameMode.Adventure)
                                Bonus.AdventureLevelPoints += Cues[count].Total;
                            else
                                Bonus.ArcadeLevelPoints += Cues[count].Total;

                            Cues[count].Active = false;
                        }
                    }
                }
            }

            //Bonus Dots
            if (FollowKing == true)
            {
                // Dots age only while a king is followed; otherwise they keep their Life.
                for (count = 0; count < Dots.Length; count++)
                {
                    if (Dots[count].Active == true)
                    {
                        Dots[count].Life--;
                        if (Dots[count].Life <= 0)
                            Dots[count].Active = false;
                    }
                }
            }


            //Rotation -> Wheel automatically stops moving over time

            for (count2 = 0; count2 < Wheels.Length; count2++)
            {
                // This loop spins every wheel that no placed fan has bound and that the pointer
                // fan is not blowing this step. They turn at the speed reset above, OriginalSpeed,
                // with the same wrap between -720 and 1080; wheels blown this step were already
                // turned in the fan loop.
                if (Wheels[count2].Active == true && Wheels[count2].IsBeingBlown == false && (Pointer.IsBlowingWheel == false || (Pointer.IsBlowingWheel == true && Pointer.MyWheel != count2)))
                {
                    Wheels[count2].Rotation += Wheels[count2].Speed / 20f;
                    if (Wheels[count2].Speed < 0)
                    {
                        if (Wheels[count2].Rotation <= -720)
                            Wheels[count2].Rotation += 1080;
                    }
                    else
                    {
                        if (Wheels[count2].Rotation >= 1080)
                            Wheels[count2].Rotation -= 1080;
                    }
                }
            }

            //Map Zoom
            if (Zoom.Active == true)
            {
                // The zoom scale steps 0.1 toward ScaleTarget without passing it, and zooming ends
                // only when the scale rises to a target of 1. Adjust is (640 × (1 − Scale), 360 ×
                // (1 − Scale)), so a scale of 0.5 gives (320, 180) and a scale of 1 gives zero.
                if (Zoom.Scale > Zoom.ScaleTarget)
                {
                    Zoom.Scale -= .10f;
                    if (Zoom.Scale < Zoom.ScaleTarget)
                        Zoom.Scale = Zoom.ScaleTarget;
                    Zoom.Adjust = new Vector2(640 - (640 * Zoom.Scale), 360 - (360 * Zoom.Scale));
                }
                if (Zoom.Scale < Zoom.ScaleTarget)
                {
                    Zoom.Scale += .10f;
                    if (Zoom.Scale >= Zoom.ScaleTarget)
                    {
                        Zoom.Scale = Zoom.ScaleTarget;
                        if (Zoom.Scale == 1)
                            Zoom.Active = false;
                    }
                }
                Zoom.Adjust = new Vector2(640 - (640 * Zoom.Scale), 360 - (360 * Zoom.Scale));
            }

            //Light Effect
            for (count = 0; count < Effects.Length; count++)
            {
                // Only effects drawn with imagefxlight flicker. Fade moves by Inc until it reaches
                // Stop, and then the direction flips. Inc is redrawn as
                // GetRandomInteger(LightIncMin, LightIncMax) / 1000. Stop is redrawn between 0 and
                // the current fade when going down, or between the current fade and 255 when going
                // up.
                if (Effects[count].Image == imagefxlight)
                {
                    if (Effects[count].Direction == TypeOfDirection.Up)
                    {
                        Effects[count].Fade += Effects[count].Inc;
                        if (Effects[count].Fade >= Effects[count].Stop)
                        {
                            Effects[count].Direction = TypeOfDirection.Down;
                            Effects[count].Inc = MyMath.GetRandomInteger(LightIncMin, LightIncMax) / 1000f;
                            Effects[count].Stop = MyMath.GetRandomInteger(0, (int)Effects[count].Fade);
                        }
                    }
                    else
                    {
                        Effects[count].Fade -= Effects[count].Inc;
                        if (Effects[count].Fade <= Effects[count].Stop)
                        {
                            Effects[count].Direction = TypeOfDirection.Up;
                            Effects[count].Inc = MyMath.GetRandomInteger(LightIncMin, LightIncMax) / 1000f;
                            Effects[count].Stop = MyMath.GetRandomInteger((int)Effects[count].Fade, 255);
                        }
                    }
                }
            }
        }
    }
}
