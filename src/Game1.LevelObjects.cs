/*
 * Builds a level from the pixels of the levelmap texture and fills fixed-size object pools used by
 * the rest of the game. Pixels (0,0), (1,0), (0,1) and (1,1) carry global settings (gold, theme,
 * wind, temperature, background), and every other non-white pixel is matched by colour or by its R
 * code to an object placed at the centre of a 32-pixel cell offset by Left and Top. The object
 * arrays are filled through running counters, and MaxLog and MaxShrub record how many logs and
 * shrubs exist so that FindTargetPerch can later choose among them. Flowers spawn feys, which
 * later pick bubbles or perches, burst out of flowers, or are released from flames. Bubble colour
 * is derived from temperature, and OverlapFlower opens flowers and awards bonuses. The Create
 * methods each take the first inactive slot of a pool and reinitialise it, doing nothing when the
 * pool is full.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using System.Xml.Serialization;

namespace Blow
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        #region Level Specific Stuff

        /// <summary>
        /// Scans the map in row-major order, so each counter is both the next free slot in its
        /// array and, once the loop ends, the number of objects of that kind that were placed. The
        /// objects are written from index 0 upward, and slots past the counters are not touched
        /// here.
        /// </summary>
        private void BuildDefinedLevel()
        {
            int Row, FlowerCount,LogCount,ShrubCount,FlameCount,ZoneCount,WheelCount,FanCount,EffectCount;
            // Copies the texture into a flat array indexed by Column + Row * Width; for example,
            // in a 40-pixel-wide map, pixel (3,2) is at index 83.
            Color[] Pixels = new Color[levelmap.Width * levelmap.Height];
            levelmap.GetData(Pixels);
            LogCount = 0;
            ShrubCount = 0;
            FlameCount = 0;
            FlowerCount = 0;
            FanCount = 0;
            EffectCount = 0;
            ZoneCount = 0;
            WheelCount = 0;
            // The order of the scan matters: wind speed at (1,0) scales the direction set at
            // (0,0), pixel (1,1) overrides the theme BackColor set at (0,0), and effect objects
            // consume the pixel to their right before skipping it.
            for (Row = 0; Row < levelmap.Height; Row++)
            {
                for (int Column = 0; Column < levelmap.Width; Column++)
                {
                    #region TOP LEFT FIRST 2 CORNERS

                    // Pixel (0,0) holds the settings: R is the gold total, G is the theme enum
                    // index, and B chooses the wind direction.
                    if (Column == 0 && Row == 0)
                    {
                        Gold.Total = Pixels[Column + Row * levelmap.Width].R;
                        LevelStats.Theme = (TypeOfTheme)Pixels[Column + Row * levelmap.Width].G;
                        // The theme index plus one selects the shrub textures, so a G of 2 loads
                        // "shrubs/imageshrub3" and "shrubs/imageshrubhigh3".
                        imageshrub = content.Load<Texture2D>("shrubs/imageshrub" + ((int)LevelStats.Theme + 1).ToString());
                        imageshrubhigh = content.Load<Texture2D>("shrubs/imageshrubhigh" + ((int)LevelStats.Theme + 1).ToString());
                        // A B of 0 gives the vector for 270 degrees, and any other value gives the
                        // vector for 90 degrees.
                        if (Pixels[Column + Row * levelmap.Width].B == 0)
                            Weather.DirectionShow = MyMath.GetVector(MathHelper.ToRadians(270));
                        else
                            Weather.DirectionShow = MyMath.GetVector(MathHelper.ToRadians(90));
                        // Summer, Winter and Autumn each get their own colours, and every other
                        // theme falls through to the green set; BackColor can still be replaced
                        // later by pixel (1,1).
                        if (LevelStats.Theme == TypeOfTheme.Summer)
                        {
                            LevelStats.BorderColor = new Color(230, 235, 107);
                            LevelStats.LogColor = LogBrown;
                            LevelStats.BackColor = new Color(230, 235, 107);
                        }
                        else if (LevelStats.Theme == TypeOfTheme.Winter)
                        {
                            LevelStats.BorderColor = Color.LightSkyBlue;
                            LevelStats.LogColor = Color.LightGray;
                            LevelStats.BackColor = Color.LightSkyBlue;
                        }
                        else if (LevelStats.Theme == TypeOfTheme.Autumn)
                        {
                            LevelStats.BorderColor = new Color(222, 174, 6);
                            LevelStats.LogColor = LogBrown;
                            LevelStats.BackColor = new Color(222, 174, 6);
                        }
                        else
                        {
                            LevelStats.BorderColor = new Color(178, 255, 146);
                            LevelStats.LogColor = LogBrown;
                            LevelStats.BackColor = new Color(178, 255, 146);
                        }
                    }
                    else if (Column == 1 && Row == 0)
                    {
                        // R is the wind speed, from 0 to 255, and the actual drift is the shown
                        // direction scaled by speed / 5000, so an R of 100 gives 0.02 times
                        // DirectionShow.
                        Weather.WindSpeed = Pixels[Column + Row * levelmap.Width].R;
                        Weather.DirectionActual = Weather.DirectionShow * (Weather.WindSpeed / 5000f);
                        // A positive G means a warm level and takes priority over B; B is read
                        // only when G is 0, and both being 0 means neutral.
                        if (Pixels[Column + Row * levelmap.Width].G > 0)
                        {
                            Weather.TemperatureShow = Pixels[Column + Row * levelmap.Width].G;
                            // MathHelper.Lerp does not clamp, so G = 68 gives 0.0055, G = 136
                            // gives 0.01, and G = 255 extrapolates to about 0.0179.
                            Weather.TemperatureActual = MathHelper.Lerp(0.001f, 0.01f, Weather.TemperatureShow / 136f);
                        }
                        else if (Pixels[Column + Row * levelmap.Width].B > 0)
                        {
                            Weather.TemperatureShow = Pixels[Column + Row * levelmap.Width].B;
                            // The shown value is negated so that cold reads as negative, and
                            // dividing it by -136 turns it back into a positive blend factor; B =
                            // 136 gives -136 shown and -0.01 actual.
                            Weather.TemperatureShow = 0 - Weather.TemperatureShow;
                            Weather.TemperatureActual = MathHelper.Lerp(-0.001f, -0.01f, Weather.TemperatureShow / -136f);
                        }
                        else
                        {
                            Weather.TemperatureShow = 0;
                            Weather.TemperatureActual = 0f;
                        }
                    }

                    #endregion

                    #region SECOND PASS USED TO RENDER THINGS THAT REQUIRE OTHER INFORMATION
                    else if (Column == 0 && Row == 1)
                        imagebackground = content.Load<Texture2D>("levels/background" + Pixels[Column + Row * levelmap.Width].R.ToString());
                    else if (Column == 1 && Row == 1)
                    {
                        // Pixel (1,1) gives the background colour from its RGB, replacing the
                        // theme BackColor that was set at (0,0).
                        LevelStats.BackColor = new Color(Pixels[Column + Row * levelmap.Width].R, Pixels[Column + Row * levelmap.Width].G, Pixels[Column + Row * levelmap.Width].B);
                    }
                    #endregion

                    #region OBJECTS

                    else if (Pixels[Column + Row * levelmap.Width] != Color.White) //White Is "I Don't Care" Border
                    {
                        // Every object sits at the centre of its cell, Column * 32 + 16 + Left;
                        // for example, Column 3 with Left 100 gives X = 212. Pure black marks the
                        // single enter hole, so a later black pixel moves it.
                        if (Pixels[Column + Row * levelmap.Width] == new Color(0, 0, 0, 255))
                        {
                            // This hole is where CreateBubbles spawns every bubble, so it has to
                            // be set before bubbles are created.
                            EnterHole.Position = new Vector2((Column * 32) + 16 + Left, (Row * 32) + 16 + Top);
                            EnterHole.Boundry.Radius = imagehole.Width / 4;
                            EnterHole.Boundry.Center = new Vector3(EnterHole.Position, 0);

                        }
                        else if (Pixels[Column + Row * levelmap.Width] == new Color(0, 1, 0, 255))
                        {
                            // The colour (0,1,0) marks the exit hole, and the Rift is placed at
                            // the same point.
                            ExitHole.Position = new Vector2((Column * 32) + 16 + Left, (Row * 32) + 16 + Top);
                            ExitHole.Boundry.Radius = imagehole.Width / 4;
                            ExitHole.Boundry.Center = new Vector3(ExitHole.Position, 0);
                            Rift.Position = ExitHole.Position;
                        }
                        else if (Pixels[Column + Row * levelmap.Width] == new Color(1, 0, 0, 255)
                            || Pixels[Column + Row * levelmap.Width] == new Color(1, 1, 0, 255))
                        {
                            // Logs are (1,0,0), which is rotated 90 degrees, or (1,1,0), which is
                            // unrotated; the collision radius is half the log texture width at
                            // scale 1.
                            Logs[LogCount].Active = true;
                            Logs[LogCount].Position = new Vector2((Column * 32) + 16 + Left, (Row * 32) + 16 + Top);
                            Logs[LogCount].Scale = 1f;
                            Logs[LogCount].Boundry.Radius = (imagelog.Width / 2) * Logs[LogCount].Scale;
                            Logs[LogCount].Boundry.Center = new Vector3(Logs[LogCount].Position, 0);
                            if (Pixels[Column + Row * levelmap.Width] == new Color(1, 0, 0, 255))
                                Logs[LogCount].Angle = MathHelper.ToRadians(90);
                            else
                                Logs[LogCount].Angle = 0;
                            LogCount++;

                        }
                        else if (Pixels[Column + Row * levelmap.Width].R == 2)
                        {
                            // Any pixel with R = 2 is a shrub, whatever its other channels: G
                            // scales it from 0 to 1, so G = 128 gives about 0.502 and a radius
                            // near 57.7, and the angle is random.
                            Shrubs[ShrubCount].Active = true;
                            Shrubs[ShrubCount].Position = new Vector2((Column * 32) + 16 + Left, (Row * 32) + 16 + Top);
                            Shrubs[ShrubCount].Scale = MathHelper.Lerp(0, 1, Pixels[Column + Row * levelmap.Width].G / 255f);
                            Shrubs[ShrubCount].Boundry.Radius = 115 * Shrubs[ShrubCount].Scale;
                            Shrubs[ShrubCount].Boundry.Center = new Vector3(Shrubs[ShrubCount].Position, 0);
                            Shrubs[ShrubCount].Angle = MathHelper.ToRadians(MyMath.GetRandomInteger(0, 359));
                            // Only a B of exactly 1 sets IsBouncy, and any other B leaves the
                            // slot's existing flag unchanged.
                            if (Pixels[Column + Row * levelmap.Width].B == 1)
                                Shrubs[ShrubCount].IsBouncy = true;
                            ShrubCount++;
                        }
                        else if (Pixels[Column + Row * levelmap.Width] == new Color(3, 0, 0, 255))
                        {
                            // The colour (3,0,0) marks a flower, which starts closed and invisible
                            // (On false, scale 0), with each colour channel picked by
                            // GetRandomInteger(170, 255).
                            Flowers[FlowerCount].Active = true;
                            Flowers[FlowerCount].Position = new Vector2((Column * 32) + 16 + Left, (Row * 32) + 16 + Top);
                            Flowers[FlowerCount].Boundry.Radius = imagehole.Width / 4;
                            Flowers[FlowerCount].Boundry.Center = new Vector3(Flowers[FlowerCount].Position, 0);
                            Flowers[FlowerCount].On = false;
                            Flowers[FlowerCount].Fade = 0;
                            Flowers[FlowerCount].FadeTarget = 0;
                            Flowers[FlowerCount].Scale = 0f;
                            Flowers[FlowerCount].Blooming = false;
                            Flowers[FlowerCount].Colour = new Color((byte)MyMath.GetRandomInteger(170, 255), (byte)MyMath.GetRandomInteger(170, 255), (byte)MyMath.GetRandomInteger(170, 255));
                            // Five feys are linked to this flower by its index, FlowerCount,
                            // before that counter is incremented; CreateFey adds fewer if the Feys
                            // pool runs out.
                            for (int q = 0; q < 5; q++)
                                CreateFey(Flowers[FlowerCount].Position, FlowerCount);
                            FlowerCount++;
                        }
                        else if (Pixels[Column + Row * levelmap.Width].R == 4)
                        {
                            // R = 4 marks a flame, and G is its flame number: the price is
                            // (n+1)^2, so G = 3 costs 16, and the rarity is n / 16 in integer
                            // division, so G = 35 has rarity 2.
                            Flames[FlameCount].Active = true;
                            Flames[FlameCount].Position = new Vector2((Column * 32) + 16 + Left, (Row * 32) + 16 + Top);
                            Flames[FlameCount].Boundry.Center = new Vector3(Flames[FlameCount].Position, 0);
                            Flames[FlameCount].FlameNumber = Pixels[Column + Row * levelmap.Width].G;
                            Flames[FlameCount].Price = (int)Math.Pow((Flames[FlameCount].FlameNumber + 1), 2);
                            Flames[FlameCount].Rarity = (TypeOfRarity)(Flames[FlameCount].FlameNumber / 16); //Flames 16*r to 16*r+15 have rarity r
                            Flames[FlameCount].Size = 0.5f;
                            Flames[FlameCount].Boundry.Radius = 31.25f; //Update this if fire should ever change
                            Flames[FlameCount].Action = TypeOfAction.Nothing;
                            // OriginalPosition is the home that ReleaseAttachedFeys sends a
                            // displaced flame back to.
                            Flames[FlameCount].OriginalPosition = Flames[FlameCount].Position;
                            Flames[FlameCount].FeysAttached = 0;
                            Flames[FlameCount].Direction = Vector2.Zero;
                            Flames[FlameCount].ChangeKingVector = 0;
                            Flames[FlameCount].ChangeKingVectorMax = MyMath.GetRandomInteger(30, 180);
                            // KingVector is GetVector of a random angle scaled by 25, and it is
                            // reset after a random period between 30 and 180 drawn from
                            // ChangeKingVectorMax.
                            Flames[FlameCount].KingVector = MyMath.GetVector(MathHelper.ToRadians(MyMath.GetRandomInteger(0, 359))) * 25f;
                            Flames[FlameCount].Rotation = 0f;
                            FlameCount++;
                        }
                        else if (Pixels[Column + Row * levelmap.Width].R >= 5 && Pixels[Column + Row * levelmap.Width].R <= 12)
                        {
                            // An R from 5 to 12 marks a wheel; G - 5 is its temperature, so G = 5
                            // gives 0.
                            Wheels[WheelCount].Active = true;
                            Wheels[WheelCount].PositionGear = new Vector2((Column * 32) + 16 + Left, (Row * 32) + 16 + Top);
                            Wheels[WheelCount].OriginalTemperature = Pixels[Column + Row * levelmap.Width].G - 5;
                            FindWheelColour(WheelCount);
                            Wheels[WheelCount].IsBeingBlown = false;
                            // R - 5 from 0 to 7, times 45, gives the direction from gear to wheel
                            // in degrees, so R = 7 gives 90; the distance is half the gear width
                            // plus half the wheel width minus 15.
                            Wheels[WheelCount].PositionWheel = Wheels[WheelCount].PositionGear + (MyMath.GetVector(MathHelper.ToRadians((Pixels[Column + Row * levelmap.Width].R - 5) * 45)) * ((imagegear.Width / 2) + (imagewheel.Width / 2) - 15));
                            // B encodes a signed speed with no zero: B ≤ 127 maps to -B-1, so 0
                            // gives -1 and 127 gives -128, and B > 127 maps to B-127, so 128 gives
                            // 1 and 255 gives 128; the result is then clamped to ±MaxWheelSpeed.
                            Wheels[WheelCount].OriginalSpeed = Pixels[Column + Row * levelmap.Width].B;
                            if (Wheels[WheelCount].OriginalSpeed <= 127)
                                Wheels[WheelCount].OriginalSpeed = -Wheels[WheelCount].OriginalSpeed - 1;
                            else
                                Wheels[WheelCount].OriginalSpeed = Wheels[WheelCount].OriginalSpeed - 127;
                            Wheels[WheelCount].OriginalSpeed = MathHelper.Clamp(Wheels[WheelCount].OriginalSpeed, -MaxWheelSpeed, MaxWheelSpeed);
                            WheelCount++;
                        }
                        else if (Pixels[Column + Row * levelmap.Width].R == 13)
                        {
                            // R = 13 marks a zone, and G is cast straight to TypeOfZone; Heat,
                            // Cool and Push have set colours, and any other value is drawn violet.
                            Zones[ZoneCount].Active = true;
                            Zones[ZoneCount].Position = new Vector2((Column * 32) + 16 + Left, (Row * 32) + 16 + Top);
                            Zones[ZoneCount].Type = (TypeOfZone)Pixels[Column + Row * levelmap.Width].G;
                            if (Zones[ZoneCount].Type == TypeOfZone.Heat)
                                Zones[ZoneCount].Colour = Color.Red;
                            else if (Zones[ZoneCount].Type == TypeOfZone.Cool)
                                Zones[ZoneCount].Colour = Color.Blue;
                            else if (Zones[ZoneCount].Type == TypeOfZone.Push)
                                Zones[ZoneCount].Colour = Color.Orange;
                            else
                                Zones[ZoneCount].Colour = Color.Violet;
                            ZoneCount++;
                        }
                        else if (Pixels[Column + Row * levelmap.Width].R >= 14 && Pixels[Column + Row * levelmap.Width].R <= 16)
                        {
                            // An R from 14 to 16 marks a fan, and R - 14 gives the speed setting
                            // 0, 1 or 2, which SetFanSpeed reads after Speed is assigned.
                            Fans[FanCount].Active = true;
                            Fans[FanCount].Position = new Vector2((Column * 32) + 16 + Left, (Row * 32) + 16 + Top);
                            // G times 15 is stored as is, so G = 6 gives 90, and it is not
                            // converted to radians here; B - 5 gives the fan temperature.
                            Fans[FanCount].Angle = Pixels[Column + Row * levelmap.Width].G * 15; // Angle Of Fan
                            Fans[FanCount].Frame = 1; //When Not Moving Frame Must Be Restored To One
                            Fans[FanCount].Temperature = Pixels[Column + Row * levelmap.Width].B - 5; //Temperature Of Fan
                            Fans[FanCount].Enemy = true;                            
                            Fans[FanCount].Speed = (SpeedSetting)(Pixels[Column + Row * levelmap.Width].R - 14);
                            SetFanSpeed(FanCount);
                            FanCount++;
                        }
                        else if (Pixels[Column + Row * levelmap.Width].R == 17 || Pixels[Column + Row * levelmap.Width].R == 18)
                        {
                            // R = 17 or 18 marks a light effect that spans two pixels; G times 15
                            // degrees is its rotation, and B blends the scale from 1 to 5, so B =
                            // 0 gives 1 and B = 255 gives 5.
                            Effects[EffectCount].Rotation = MathHelper.ToRadians(Pixels[Column + Row * levelmap.Width].G * 15);
                            Effects[EffectCount].Scale = MathHelper.Lerp(1f, 5, (float)Pixels[Column + Row * levelmap.Width].B / 255f);
                            Effects[EffectCount].Position = new Vector2((Column * 32) + 16 + Left, (Row * 32) + 16 + Top);
                            Effects[EffectCount].Image = imagefxlight;
                            // The colour comes from the pixel to the right, and the Column++ below
                            // skips that pixel so it is not also read as an object.
                            Effects[EffectCount].Colour = new Color(Pixels[(Column + 1) + Row * levelmap.Width].R, Pixels[(Column + 1) + Row * levelmap.Width].G, Pixels[(Column + 1) + Row * levelmap.Width].B);
                            // An R of 18 makes a blinking light with a random flicker phase, and
                            // an R of 17 makes a light that fades up or down.
                            if (Pixels[Column + Row * levelmap.Width].R == 18)
                            {
                                Effects[EffectCount].IsBlinking = true;
                                Effects[EffectCount].Flicker = MyMath.GetRandomInteger(1, 1000);
                            }
                            else
                            {
                                Effects[EffectCount].IsBlinking = false;
                                if (MyMath.GetRandomInteger(0, 1) == 0)
                                    Effects[EffectCount].Direction = TypeOfDirection.Up;
                                else
                                    Effects[EffectCount].Direction = TypeOfDirection.Down;
                                // A fading light starts at a random fade and steps by Inc, which
                                // is the light increment range in thousandths, and it stops at a
                                // random point between the current fade and 255 going up, or
                                // between 0 and the fade going down.
                                Effects[EffectCount].Fade = MyMath.GetRandomInteger(0, 255);
                                Effects[EffectCount].Inc = (float)MyMath.GetRandomInteger(LightIncMin, LightIncMax) / 1000;
                                if (Effects[EffectCount].Direction == TypeOfDirection.Up)
                                    Effects[EffectCount].Stop = MyMath.GetRandomInteger((int)Effects[EffectCount].Fade, 255);
                                else
                                    Effects[EffectCount].Stop = MyMath.GetRandomInteger(0, (int)Effects[EffectCount].Fade);
                            }
                            EffectCount++;
                            Column++;
                        }
                        else if (Pixels[Column + Row * levelmap.Width].R >= 19 && Pixels[Column + Row * levelmap.Width].R <= 21)
                        {
                            // An R from 19 to 21 picks one of three bark images, and G = 0 leaves
                            // it unrotated while any other G turns it 90 degrees.
                            if (Pixels[Column + Row * levelmap.Width].R == 19)
                                Effects[EffectCount].Image = imagebark1;
                            if (Pixels[Column + Row * levelmap.Width].R == 20)
                                Effects[EffectCount].Image = imagebark2;
                            if (Pixels[Column + Row * levelmap.Width].R == 21)
                                Effects[EffectCount].Image = imagebark3;
                            if (Pixels[Column + Row * levelmap.Width].G == 0)
                                Effects[EffectCount].Rotation = 0;
                            else
                                Effects[EffectCount].Rotation = MathHelper.ToRadians(90);
                            // The scale makes the image span B cells of 32 pixels; for example, B
                            // = 4 with a 64-pixel-wide image gives a scale of 2.
                            Effects[EffectCount].Scale = (float)Pixels[Column + Row * levelmap.Width].B * 32f / (float)Effects[EffectCount].Image.Width;

                            Effects[EffectCount].Position = new Vector2((Column * 32) + 16 + Left, (Row * 32) + 16 + Top);
                            if (Pixels[Column + Row * levelmap.Width].R == 19)
                                Effects[EffectCount].Image = imagebark1;
                            // Like the lights, bark takes its colour from the next pixel, which is
                            // then skipped.
                            Effects[EffectCount].Colour = new Color(Pixels[(Column + 1) + Row * levelmap.Width].R, Pixels[(Column + 1) + Row * levelmap.Width].G, Pixels[(Column + 1) + Row * levelmap.Width].B);
                            EffectCount++;
                            Column++;
                        }
                        // These are refreshed on every non-white object pixel, so after the scan
                        // they match the log and shrub counts that FindTargetPerch chooses among.
                        MaxLog = LogCount;
                        MaxShrub = ShrubCount;
                    }
                    #endregion
                }
            }
            LevelStats.Flowers = FlowerCount;
            // The particle system is created only for level 53 and above.
            if (LevelStats.Level >= 53)
            {
                CreateParticleSystem();
            }
            // The background shrub density is the playfield area divided by 117964.8 and
            // truncated; for example, 1280 by 720 gives 921600 / 117964.8 = 7.8125, which becomes
            // 7.
            float area = (Right - Left) * (Bottom - Top);
            int dens = (int)(area / 117964.8f);

            FillBackgroundShrubs(dens);
        }
        /// <summary>
        /// Takes the first inactive fey, sets it waiting in the given flower with a random orbit
        /// offset of up to ±50 on each axis and a random delay limit from 180 to 600, and returns;
        /// when every fey is active, nothing is created.
        /// </summary>
        private void CreateFey(Vector2 Position, int Flower)
        {
            for (int d = 0; d < Feys.Length; d++)
            {
                if (!Feys[d].Active)
                {
                    Feys[d].Active = true;
                    Feys[d].Action = TypeOfAction.WaitingInFlower;
                    Feys[d].Flower = Flower;
                    Feys[d].Position = Position;
                    Feys[d].Direction = Vector2.Zero;
                    Feys[d].OrbitCounter = 0;
                    Feys[d].OrbitCounterMax = MyMath.GetRandomInteger(1, 60);
                    Feys[d].OrbitOffset = new Vector2(MathHelper.Lerp(-50, 50, (float)MyMath.GetRandomDouble()), MathHelper.Lerp(-50, 50, (float)MyMath.GetRandomDouble()));
                    Feys[d].Colour = new Color((byte)MyMath.GetRandomInteger(170, 255), (byte)MyMath.GetRandomInteger(170, 255), (byte)MyMath.GetRandomInteger(170, 255));
                    Feys[d].DelayCounter = 0;
                    Feys[d].DelayCounterMax = MyMath.GetRandomInteger(180, 600);
                    return;
                }
            }
        }

        /// <summary>
        /// Makes a single random attempt per call: the fey starts following the chosen bubble only
        /// if that slot is active and, while FollowKing is set, only if it is the king bubble. On a
        /// miss, the fey's action stays unchanged.
        /// </summary>
        private void FindTargetBubble(int Fey)
        {
            int Bubble = MyMath.GetRandomInteger(0, Bubbles.Length - 1);
            if (Bubbles[Bubble].Active && (!FollowKing || (FollowKing && Bubble == KingBubble)))
            {
                Feys[Fey].TargetBubble = Bubble;
                Feys[Fey].Action = TypeOfAction.FollowingBubble;
            }
        }
        /// <summary>
        /// Flips a coin between a log and a shrub perch; if the chosen kind has no objects, the
        /// call does nothing and does not try the other kind.
        /// </summary>
        private void FindTargetPerch(int Fey)
        {
            if (MyMath.GetRandomInteger(0, 1) == 0)
            {
                if (MaxLog > 0) //Check There Is At Least 1 Item In The Array Populated
                {
                    int Log = MyMath.GetRandomInteger(0, MaxLog - 1);
                    Feys[Fey].Action = TypeOfAction.FlyingToPerch;
                    Feys[Fey].PerchPosition = Logs[Log].Position;
                    Feys[Fey].Direction = MyMath.PointTo(Feys[Fey].Position, Logs[Log].Position);
                }
            }
            else
            {
                if (MaxShrub > 0)
                {
                    Pass = true;
                    int Shrub = MyMath.GetRandomInteger(0, MaxShrub - 1);
                    // The shrub perch is a random point within the shrub's radius, and it is
                    // rejected through the shared Pass field if it falls outside Left, Right, Top
                    // or Bottom, which leaves the fey's action unchanged.
                    Feys[Fey].PerchPosition = Shrubs[Shrub].Position + (MyMath.GetVector(MathHelper.ToRadians(MyMath.GetRandomInteger(0, 359))) * (float)MyMath.GetRandomInteger(0, (int)Shrubs[Shrub].Boundry.Radius));
                    if (Feys[Fey].PerchPosition.X < Left || Feys[Fey].PerchPosition.X > Right || Feys[Fey].PerchPosition.Y < Top || Feys[Fey].PerchPosition.Y > Bottom)
                        Pass = false;
                    if (Pass)
                    {
                        Feys[Fey].Action = TypeOfAction.FlyingToPerch;
                        Feys[Fey].Direction = MyMath.PointTo(Feys[Fey].Position, Feys[Fey].PerchPosition);
                    }
                }
            }
        }
        /// <summary>
        /// Scatters every active fey whose Flame field matches this index, then, if the flame is
        /// active and away from its start, clears its fey count and sends it home at PointTo times
        /// 5.
        /// </summary>
        private void ReleaseAttachedFeys(int Flame)
        {
            for (int d = 0; d < Feys.Length; d++)
            {
                if (Feys[d].Active && Feys[d].Flame == Flame)
                    FeyBurstOutOfFlower(d);
            }
            if (Flames[Flame].Active && Flames[Flame].Position != Flames[Flame].OriginalPosition)
            {
                Flames[Flame].FeysAttached = 0;
                Flames[Flame].Action = TypeOfAction.ReturningHome;
                Flames[Flame].Direction = MyMath.PointTo(Flames[Flame].Position, Flames[Flame].OriginalPosition) * 5;
            }
        }
        /// <summary>
        /// Clears the fey's action, gives it a random direction at a speed from 5 to 10, and
        /// restarts its delay with a limit of 60; it is used both for flowers opening and for
        /// releases from flames.
        /// </summary>
        private void FeyBurstOutOfFlower(int Fey)
        {
            Feys[Fey].Action = TypeOfAction.Nothing;
            Feys[Fey].Direction = MyMath.GetVector(MathHelper.ToRadians(MyMath.GetRandomInteger(0, 359))) * (float)MyMath.GetRandomInteger(5, 10);
            Feys[Fey].DelayCounter = 0;
            Feys[Fey].DelayCounterMax = 60;
        }
        #endregion

        #region Bubble Specific Stuff
        /// <summary>
        /// Each unit of temperature takes 51 from the other channels, and 5 × 51 = 255, so at ±5
        /// those channels reach 0: a temperature of 2 gives (255,153,153), a red tint, and -2 gives
        /// (153,153,255), a blue tint. When Preview is true, the same rule is applied to Ghost and
        /// Bubble is ignored.
        /// </summary>
        private void FindBubbleColour(int Bubble, bool Preview = false)
        {
            if (!Preview)
            {
                if (Bubbles[Bubble].Temperature > 0)
                {
                    Bubbles[Bubble].R = 255;
                    Bubbles[Bubble].G = 255 - (Bubbles[Bubble].Temperature * 51);
                    Bubbles[Bubble].B = 255 - (Bubbles[Bubble].Temperature * 51);
                }
                else if (Bubbles[Bubble].Temperature < 0)
                {
                    Bubbles[Bubble].R = 255 - (Math.Abs(Bubbles[Bubble].Temperature) * 51);
                    Bubbles[Bubble].G = 255 - (Math.Abs(Bubbles[Bubble].Temperature) * 51);
                    Bubbles[Bubble].B = 255;
                }
                else
                {
                    Bubbles[Bubble].R = 255;
                    Bubbles[Bubble].G = 255;
                    Bubbles[Bubble].B = 255;
                }
            }
            else
            {
                if (Ghost.Temperature > 0)
                {
                    Ghost.R = 255;
                    Ghost.G = 255 - (Ghost.Temperature * 51);
                    Ghost.B = 255 - (Ghost.Temperature * 51);
                }
                else if (Ghost.Temperature < 0)
                {
                    Ghost.R = 255 - (Math.Abs(Ghost.Temperature) * 51);
                    Ghost.G = 255 - (Math.Abs(Ghost.Temperature) * 51);
                    Ghost.B = 255;
                }
                else
                {
                    Ghost.R = 255;
                    Ghost.G = 255;
                    Ghost.B = 255;
                }
            }
        }
        /// <summary>
        /// Checks every active flower within 36 pixels of the bubble, so a bubble touching two
        /// flowers opens both.
        /// </summary>
        private void OverlapFlower(int Bubble)
        {
            for (int d = 0; d < Flowers.Length; d++)
            {
                if (Vector2.Distance(Bubbles[Bubble].Position, Flowers[d].Position) < 36f && Flowers[d].Active)
                {
                    // The burst of 50 drops and the sound play only on the first opening, and
                    // overlapping again only keeps the flower on and blooming.
                    if (!Flowers[d].On)
                    {
                        for (int e = 0; e < 50; e++)
                            CreateDrop(Flowers[d].Position, Color.White, TypeOfDrop.FlowerBurst);
                        MySoundBank.PlayCue("soundfloweropen");
                    }
                    Flowers[d].On = true;
                    Flowers[d].FadeTarget = 25;
                    Flowers[d].Blooming = true;
                    // Only feys still waiting in this flower are released; feys already out are
                    // left alone.
                    for (int e = 0; e < Feys.Length; e++)
                    {
                        if (Feys[e].Active && Feys[e].Action == TypeOfAction.WaitingInFlower && Feys[e].Flower == d)
                            FeyBurstOutOfFlower(e);
                    }
                    // A bonus is given only to the king bubble in FollowKing mode, and only when
                    // the flower differs from the last one scored, so lingering on one flower does
                    // not repeat the bonus.
                    if (FollowKing && Bubble == KingBubble && Bonus.LastFlower != d)
                    {
                        // The cast applies to Distance alone before multiplying, so a Distance of
                        // 40 with a multiplier of 3 scores 25 + 40 × 3 = 145; a multiplier of 1
                        // gives Distance + 25.
                        if (Bonus.FlowerMultiplier > 1)
                            BonusCreateCue(Flowers[d].Position, 25 + (int)Bonus.Distance * Bonus.FlowerMultiplier, "FLOWER x" + Bonus.FlowerMultiplier.ToString(), Color.DeepPink);
                        else
                            BonusCreateCue(Flowers[d].Position, (int)(Bonus.Distance) + 25, "FLOWER", Color.DeepPink);
                        Bonus.LastFlower = d;
                        Bonus.FlowerMultiplier++;
                    }
                }
            }
        }
        #endregion

        #region Create Stuff

        /// <summary>
        /// Spawns a bubble only when no bubble is still entering, so bubbles come out of the enter
        /// hole one at a time; both loops stop before the last array element, so that slot is never
        /// used here.
        /// </summary>
        private void CreateBubbles()
        {
            Pass = true;
            for (int d = 0; d < Bubbles.Length - 1; d++)
            {
                if (Bubbles[d].Enter)
                {
                    Pass = false;
                    break;
                }
            }
            if (Pass)
            {
                for (int d = 0; d < Bubbles.Length - 1; d++)
                {
                    if (!Bubbles[d].Active)
                    {
                        // Every per-bubble field is reset because slots are reused; the bubble
                        // starts at the enter hole with scale 0, neutral temperature, white colour
                        // and exit stage 1.
                        Bubbles[d].Active = true;
                        Bubbles[d].CreatedGhost = false;
                        Bubbles[d].IsTouchingGuide = false;
                        Bubbles[d].Wobble = 0;
                        Bubbles[d].SinWobble = 0;
                        Bubbles[d].WaveLength = 0f;
                        Bubbles[d].Temperature = 0f;
                        Bubbles[d].R = 255;
                        Bubbles[d].G = 255;
                        Bubbles[d].B = 255;
                        Bubbles[d].Position = EnterHole.Position;
                        Bubbles[d].Direction = new Vector2(0, 0);
                        Bubbles[d].OldPosition = Bubbles[d].Position;
                        Bubbles[d].Enter = true;
                        Bubbles[d].Exit = false;
                        Bubbles[d].ExitStage = 1;
                        Bubbles[d].ExitDirection = Vector2.Zero;
                        Bubbles[d].Scale = 0f;
                        Bubbles[d].IsOnWheel = false;
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Takes the first inactive drop and sets it up by type; when every drop is active, the
        /// call does nothing.
        /// </summary>
        private void CreateDrop(Vector2 Position, Color Colour, TypeOfDrop Type)
        {
            float Angle;

            for (int d = 0; d < Drops.Length; d++)
            {
                if (!Drops[d].Active)
                {
                    Drops[d].Active = true;
                    // A bubble burst scatters drops within half the bubble width in a random
                    // direction at a speed from 2 to 10, using the caller's colour; Life is not
                    // set on this path, so the slot keeps its previous value.
                    if (Type == TypeOfDrop.BubbleBurst)
                    {
                        Angle = MyMath.GetRandomInteger(0, 359);
                        Drops[d].Direction = MyMath.GetVector(MathHelper.ToRadians(Angle));
                        Drops[d].Position = Position + (Drops[d].Direction * MyMath.GetRandomInteger(0, imagebubble.Width / 2));
                        Drops[d].Speed = MyMath.GetRandomInteger(2, 10);
                        Drops[d].Colour = Colour;
                    }
                    else if (Type == TypeOfDrop.FlowerBurst)
                    {
                        Angle = MyMath.GetRandomInteger(0, 359);
                        Drops[d].Direction = MyMath.GetVector(MathHelper.ToRadians(Angle));
                        Drops[d].Position = Position + (Drops[d].Direction * MyMath.GetRandomInteger(0, imagebubble.Width / 2));
                        Drops[d].Speed = MyMath.GetRandomInteger(2, 7);
                        Drops[d].Colour = new Color((byte)MyMath.GetRandomInteger(170, 255), (byte)MyMath.GetRandomInteger(170, 255), (byte)MyMath.GetRandomInteger(170, 255));
                        Drops[d].Life = MyMath.GetRandomInteger(400, 450);
                    }
                    else
                    {
                        // Any other type falls straight along (0,1) from the exact position, with
                        // a random pale colour and a life of 50, and it also ignores Colour.
                        Drops[d].Direction = new Vector2(0, 1);
                        Drops[d].Position = Position;
                        Drops[d].Speed = MyMath.GetRandomInteger(2, 5);
                        Drops[d].Colour = new Color((byte)MyMath.GetRandomInteger(170, 255), (byte)MyMath.GetRandomInteger(170, 255), (byte)MyMath.GetRandomInteger(170, 255));
                        Drops[d].Life = 50;
                    }
                    Drops[d].Type = Type;
                    break;
                }
            }
        }
        /// <summary>
        /// Activates the first free particle at a random point within 0 to 1280 by 0 to 720, with a
        /// random front or back layer and spin; when every particle is active, the call does
        /// nothing.
        /// </summary>
        private void CreateParticle()
        {
            for (int d = 0; d < Particles.Length; d++)
            {
                if (!Particles[d].Active)
                {
                    Particles[d].Active = true;
                    Particles[d].Position = new Vector2(MyMath.GetRandomInteger(0, 1280), MyMath.GetRandomInteger(0, 720));
                    Particles[d].Direction = new Vector2(0, 0);
                    // Spring and Summer particles keep a rotation of 0, while the other themes
                    // start at a random rotation.
                    if (LevelStats.Theme == TypeOfTheme.Spring || LevelStats.Theme == TypeOfTheme.Summer)
                        Particles[d].Rotation = 0;
                    else
                        Particles[d].Rotation = MyMath.GetRandomInteger(0, 359);
                    if (MyMath.GetRandomInteger(0, 1) == 0)
                        Particles[d].InFront = true;
                    else
                        Particles[d].InFront = false;
                    if (MyMath.GetRandomInteger(0, 1) == 0)
                        Particles[d].Spin = TypeOfDirection.Left;
                    else
                        Particles[d].Spin = TypeOfDirection.Right;
                    // Winter uses snow, Summer dandelion and Spring rain, and every other theme
                    // falls back to leaves.
                    if (LevelStats.Theme == TypeOfTheme.Winter)
                        Particles[d].Image = imagesnow;
                    else if (LevelStats.Theme == TypeOfTheme.Summer)
                        Particles[d].Image = imagedandelion;
                    else if (LevelStats.Theme == TypeOfTheme.Spring)
                        Particles[d].Image = imagerain;
                    else
                        Particles[d].Image = imageleaf;
                    break;
                }
            }
        }

        #endregion
    }
}
