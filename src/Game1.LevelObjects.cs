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

        private void BuildDefinedLevel()
        {
            int d, i,j,k,l,m,n,o,p;
            Color[] Colour = new Color[levelmap.Width * levelmap.Height];
            levelmap.GetData(Colour);
            j = 0;
            k = 0;
            l = 0;
            i = 0;
            o = 0;
            p = 0;
            m = 0;
            n = 0;
            for (d = 0; d < levelmap.Height; d++)
            {
                for (int e = 0; e < levelmap.Width; e++)
                {
                    #region TOP LEFT FIRST 2 CORNERS

                    if (e == 0 && d == 0)
                    {
                        Gold.Total = Colour[e + d * levelmap.Width].R;
                        LevelStats.Theme = (TypeOfTheme)Colour[e + d * levelmap.Width].G;
                        imageshrub = content.Load<Texture2D>("shrubs/imageshrub" + ((int)LevelStats.Theme + 1).ToString());
                        imageshrubhigh = content.Load<Texture2D>("shrubs/imageshrubhigh" + ((int)LevelStats.Theme + 1).ToString());
                        if (Colour[e + d * levelmap.Width].B == 0)
                            Weather.DirectionShow = MyMath.GetVector(MathHelper.ToRadians(270));
                        else
                            Weather.DirectionShow = MyMath.GetVector(MathHelper.ToRadians(90));
                        if (LevelStats.Theme == TypeOfTheme.Summer)
                        {
                            LevelStats.BorderColor = new Color((byte)230, (byte)235, (byte)107);
                            LevelStats.LogColor = LogBrown;
                            LevelStats.BackColor = new Color((byte)230, (byte)235, (byte)107);
                        }
                        else if (LevelStats.Theme == TypeOfTheme.Winter)
                        {
                            LevelStats.BorderColor = Color.LightSkyBlue;
                            LevelStats.LogColor = Color.LightGray;
                            LevelStats.BackColor = Color.LightSkyBlue;
                        }
                        else if (LevelStats.Theme == TypeOfTheme.Autumn)
                        {
                            LevelStats.BorderColor = new Color((byte)222, (byte)174, (byte)6);
                            LevelStats.LogColor = LogBrown;
                            LevelStats.BackColor = new Color((byte)222, (byte)174, (byte)6);
                        }
                        else
                        {
                            LevelStats.BorderColor = new Color((byte)178, (byte)255, (byte)146);
                            LevelStats.LogColor = LogBrown;
                            LevelStats.BackColor = new Color((byte)178, (byte)255, (byte)146);
                        }
                    }
                    else if (e == 1 && d == 0)
                    {
                        Weather.WindSpeed = Colour[e + d * levelmap.Width].R;
                        Weather.DirectionActual = Weather.DirectionShow * ((float)Weather.WindSpeed / 5000f);
                        if (Colour[e + d * levelmap.Width].G > 0)
                        {
                            Weather.TemperatureShow = Colour[e + d * levelmap.Width].G;
                            Weather.TemperatureActual = MathHelper.Lerp(0.001f, 0.01f, (float)Weather.TemperatureShow / 136f);
                        }
                        else if (Colour[e + d * levelmap.Width].B > 0)
                        {
                            Weather.TemperatureShow = Colour[e + d * levelmap.Width].B;
                            Weather.TemperatureShow = 0 - Weather.TemperatureShow;
                            Weather.TemperatureActual = MathHelper.Lerp(-0.001f, -0.01f, (float)Weather.TemperatureShow / -136f);
                        }
                        else
                        {
                            Weather.TemperatureShow = 0;
                            Weather.TemperatureActual = 0f;
                        }
                    }

                    #endregion

                    #region SECOND PASS USED TO RENDER THINGS THAT REQUIRE OTHER INFORMATION
                    else if (e == 0 && d == 1)
                        imagebackground = content.Load<Texture2D>("levels/background" + Colour[e + d * levelmap.Width].R.ToString());
                    else if (e == 1 && d == 1)
                    {
                        LevelStats.BackColor = new Color(Colour[e + d * levelmap.Width].R, Colour[e + d * levelmap.Width].G, Colour[e + d * levelmap.Width].B);
                    }
                    #endregion

                    #region OBJECTS

                    else if (Colour[e + d * levelmap.Width] != new Color((byte)255, (byte)255, (byte)255, (byte)255)) //White Is "I Don't Care" Border
                    {
                        if (Colour[e + d * levelmap.Width] == new Color((byte)0, (byte)0, (byte)0, (byte)255))
                        {
                            EnterHole.Position = new Vector2((e * 32) + 16 + Left, (d * 32) + 16 + Top);
                            EnterHole.Boundry.Radius = imagehole.Width / 4;
                            EnterHole.Boundry.Center = new Vector3(EnterHole.Position, 0);

                        }
                        else if (Colour[e + d * levelmap.Width] == new Color((byte)0, (byte)1, (byte)0, (byte)255))
                        {
                            ExitHole.Position = new Vector2((e * 32) + 16 + Left, (d * 32) + 16 + Top);
                            ExitHole.Boundry.Radius = imagehole.Width / 4;
                            ExitHole.Boundry.Center = new Vector3(ExitHole.Position, 0);
                            Rift.Position = ExitHole.Position;
                        }
                        else if (Colour[e + d * levelmap.Width] == new Color((byte)1, (byte)0, (byte)0, (byte)255)
                            || Colour[e + d * levelmap.Width] == new Color((byte)1, (byte)1, (byte)0, (byte)255))
                        {
                            Logs[j].Active = true;
                            Logs[j].Position = new Vector2((e * 32) + 16 + Left, (d * 32) + 16 + Top);
                            Logs[j].Scale = 1f;
                            Logs[j].Boundry.Radius = (imagelog.Width / 2) * Logs[j].Scale;
                            Logs[j].Boundry.Center = new Vector3(Logs[j].Position, 0);
                            if (Colour[e + d * levelmap.Width] == new Color((byte)1, (byte)0, (byte)0, (byte)255))
                                Logs[j].Angle = MathHelper.ToRadians(90);
                            else
                                Logs[j].Angle = 0;
                            j++;

                        }
                        else if (Colour[e + d * levelmap.Width].R == 2)
                        {
                            Shrubs[k].Active = true;
                            Shrubs[k].Position = new Vector2((e * 32) + 16 + Left, (d * 32) + 16 + Top);
                            Shrubs[k].Scale = MathHelper.Lerp(0, 1, Colour[e + d * levelmap.Width].G / 255f);
                            Shrubs[k].Boundry.Radius = 115 * Shrubs[k].Scale;
                            Shrubs[k].Boundry.Center = new Vector3(Shrubs[k].Position, 0);
                            Shrubs[k].Angle = MathHelper.ToRadians(MyMath.GetRandomInteger(0, 359));
                            if (Colour[e + d * levelmap.Width].B == 1)
                                Shrubs[k].IsBouncy = true;
                            k++;
                        }
                        else if (Colour[e + d * levelmap.Width] == new Color((byte)3, (byte)0, (byte)0, (byte)255))
                        {
                            Flowers[i].Active = true;
                            Flowers[i].Position = new Vector2((e * 32) + 16 + Left, (d * 32) + 16 + Top);
                            Flowers[i].Boundry.Radius = imagehole.Width / 4;
                            Flowers[i].Boundry.Center = new Vector3(Flowers[i].Position, 0);
                            Flowers[i].On = false;
                            Flowers[i].Fade = 0;
                            Flowers[i].FadeTarget = 0;
                            Flowers[i].Scale = 0f;
                            Flowers[i].Blooming = false;
                            Flowers[i].Colour = new Color((byte)MyMath.GetRandomInteger(170, 255), (byte)MyMath.GetRandomInteger(170, 255), (byte)MyMath.GetRandomInteger(170, 255));
                            for (int q = 0; q < 5; q++)
                                CreateFey(Flowers[i].Position, i);
                            i++;
                        }
                        else if (Colour[e + d * levelmap.Width].R == 4)
                        {
                            Flames[l].Active = true;
                            Flames[l].Position = new Vector2((e * 32) + 16 + Left, (d * 32) + 16 + Top);
                            Flames[l].Boundry.Center = new Vector3(Flames[l].Position, 0);
                            Flames[l].FlameNumber = Colour[e + d * levelmap.Width].G;
                            Flames[l].Price = (int)Math.Pow((Flames[l].FlameNumber + 1), 2);
                            Flames[l].Rarity = (TypeOfRarity)(Flames[l].FlameNumber / 16); //Flames 16*r to 16*r+15 have rarity r
                            Flames[l].Size = 0.5f;
                            Flames[l].Boundry.Radius = 31.25f; //Update this if fire should ever change
                            Flames[l].Action = TypeOfAction.Nothing;
                            Flames[l].OriginalPosition = Flames[l].Position;
                            Flames[l].FeysAttached = 0;
                            Flames[l].Direction = Vector2.Zero;
                            Flames[l].ChangeKingVector = 0;
                            Flames[l].ChangeKingVectorMax = MyMath.GetRandomInteger(30, 180);
                            Flames[l].KingVector = MyMath.GetVector(MathHelper.ToRadians(MyMath.GetRandomInteger(0, 359))) * 25f;
                            Flames[l].Rotation = 0f;
                            l++;
                        }
                        else if (Colour[e + d * levelmap.Width].R >= 5 && Colour[e + d * levelmap.Width].R <= 12)
                        {
                            Wheels[n].Active = true;
                            Wheels[n].PositionGear = new Vector2((e * 32) + 16 + Left, (d * 32) + 16 + Top);
                            Wheels[n].OriginalTemperature = Colour[e + d * levelmap.Width].G - 5;
                            FindWheelColour(n);
                            Wheels[n].IsBeingBlown = false;
                            Wheels[n].PositionWheel = Wheels[n].PositionGear + (MyMath.GetVector(MathHelper.ToRadians((Colour[e + d * levelmap.Width].R - 5) * 45)) * ((imagegear.Width / 2) + (imagewheel.Width / 2) - 15));
                            Wheels[n].OriginalSpeed = Colour[e + d * levelmap.Width].B;
                            if (Wheels[n].OriginalSpeed <= 127)
                                Wheels[n].OriginalSpeed = -Wheels[n].OriginalSpeed - 1;
                            else
                                Wheels[n].OriginalSpeed = Wheels[n].OriginalSpeed - 127;
                            Wheels[n].OriginalSpeed = MathHelper.Clamp(Wheels[n].OriginalSpeed, -MaxWheelSpeed, MaxWheelSpeed);
                            n++;
                        }
                        else if (Colour[e + d * levelmap.Width].R == 13)
                        {
                            Zones[m].Active = true;
                            Zones[m].Position = new Vector2((e * 32) + 16 + Left, (d * 32) + 16 + Top);
                            Zones[m].Type = (TypeOfZone)Colour[e + d * levelmap.Width].G;
                            if (Zones[m].Type == TypeOfZone.Heat)
                                Zones[m].Colour = Color.Red;
                            else if (Zones[m].Type == TypeOfZone.Cool)
                                Zones[m].Colour = Color.Blue;
                            else if (Zones[m].Type == TypeOfZone.Push)
                                Zones[m].Colour = Color.Orange;
                            else
                                Zones[m].Colour = Color.Violet;
                            m++;
                        }
                        else if (Colour[e + d * levelmap.Width].R >= 14 && Colour[e + d * levelmap.Width].R <= 16)
                        {
                            Fans[o].Active = true;
                            Fans[o].Position = new Vector2((e * 32) + 16 + Left, (d * 32) + 16 + Top);
                            Fans[o].Angle = Colour[e + d * levelmap.Width].G * 15; // Angle Of Fan
                            Fans[o].Frame = 1; //When Not Moving Frame Must Be Restored To One
                            Fans[o].Temperature = Colour[e + d * levelmap.Width].B - 5; //Temperature Of Fan
                            Fans[o].Enemy = true;                            
                            Fans[o].Speed = (SpeedSetting)(Colour[e + d * levelmap.Width].R - 14);
                            SetFanSpeed(o);
                            o++;
                        }
                        else if (Colour[e + d * levelmap.Width].R == 17 || Colour[e + d * levelmap.Width].R == 18)
                        {
                            Effects[p].Rotation = MathHelper.ToRadians(Colour[e + d * levelmap.Width].G * 15);
                            Effects[p].Scale = MathHelper.Lerp(1f, 5, (float)Colour[e + d * levelmap.Width].B / 255f);
                            Effects[p].Position = new Vector2((e * 32) + 16 + Left, (d * 32) + 16 + Top);
                            Effects[p].Image = imagefxlight;
                            Effects[p].Colour = new Color(Colour[(e + 1) + d * levelmap.Width].R, Colour[(e + 1) + d * levelmap.Width].G, Colour[(e + 1) + d * levelmap.Width].B);
                            if (Colour[e + d * levelmap.Width].R == 18)
                            {
                                Effects[p].IsBlinking = true;
                                Effects[p].Flicker = MyMath.GetRandomInteger(1, 1000);
                            }
                            else
                            {
                                Effects[p].IsBlinking = false;
                                if (MyMath.GetRandomInteger(0, 1) == 0)
                                    Effects[p].Direction = TypeOfDirection.Up;
                                else
                                    Effects[p].Direction = TypeOfDirection.Down;
                                Effects[p].Fade = MyMath.GetRandomInteger(0, 255);
                                Effects[p].Inc = (float)MyMath.GetRandomInteger(LightIncMin, LightIncMax) / 1000;
                                if (Effects[p].Direction == TypeOfDirection.Up)
                                    Effects[p].Stop = MyMath.GetRandomInteger((int)Effects[p].Fade, 255);
                                else
                                    Effects[p].Stop = MyMath.GetRandomInteger(0, (int)Effects[p].Fade);
                            }
                            p++;
                            e++;
                        }
                        else if (Colour[e + d * levelmap.Width].R >= 19 && Colour[e + d * levelmap.Width].R <= 21)
                        {
                            if (Colour[e + d * levelmap.Width].R == 19)
                                Effects[p].Image = imagebark1;
                            if (Colour[e + d * levelmap.Width].R == 20)
                                Effects[p].Image = imagebark2;
                            if (Colour[e + d * levelmap.Width].R == 21)
                                Effects[p].Image = imagebark3;
                            if (Colour[e + d * levelmap.Width].G == 0)
                                Effects[p].Rotation = 0;
                            else
                                Effects[p].Rotation = MathHelper.ToRadians(90);
                            Effects[p].Scale = (float)Colour[e + d * levelmap.Width].B * 32f / (float)Effects[p].Image.Width;

                            Effects[p].Position = new Vector2((e * 32) + 16 + Left, (d * 32) + 16 + Top);
                            if (Colour[e + d * levelmap.Width].R == 19)
                                Effects[p].Image = imagebark1;
                            Effects[p].Colour = new Color(Colour[(e + 1) + d * levelmap.Width].R, Colour[(e + 1) + d * levelmap.Width].G, Colour[(e + 1) + d * levelmap.Width].B);
                            p++;
                            e++;
                        }
                        MaxLog = j;
                        MaxShrub = k;
                    }
                    #endregion
                }
            }
            LevelStats.Flowers = i;
            if (LevelStats.Level >= 53)
            {
                CreateParticleSystem();
            }
            float area = (Right - Left) * (Bottom - Top);
            int dens = (int)(area / 117964.8f);

            FillBackgroundShrubs(dens);
        }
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

        private void FindTargetBubble(int Fey)
        {
            int Bubble = MyMath.GetRandomInteger(0, Bubbles.Length - 1);
            if (Bubbles[Bubble].Active && (!FollowKing || (FollowKing && Bubble == KingBubble)))
            {
                Feys[Fey].TargetBubble = Bubble;
                Feys[Fey].Action = TypeOfAction.FollowingBubble;
            }
        }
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
        private void FeyBurstOutOfFlower(int Fey)
        {
            Feys[Fey].Action = TypeOfAction.Nothing;
            Feys[Fey].Direction = MyMath.GetVector(MathHelper.ToRadians(MyMath.GetRandomInteger(0, 359))) * (float)MyMath.GetRandomInteger(5, 10);
            Feys[Fey].DelayCounter = 0;
            Feys[Fey].DelayCounterMax = 60;
        }
        #endregion

        #region Bubble Specific Stuff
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
        private void OverlapFlower(int Bubble)
        {
            for (int d = 0; d < Flowers.Length; d++)
            {
                if (Vector2.Distance(Bubbles[Bubble].Position, Flowers[d].Position) < 36f && Flowers[d].Active)
                {
                    if (!Flowers[d].On)
                    {
                        for (int e = 0; e < 50; e++)
                            CreateDrop(Flowers[d].Position, Color.White, TypeOfDrop.FlowerBurst);
                        MySoundBank.PlayCue("soundfloweropen");
                    }
                    Flowers[d].On = true;
                    Flowers[d].FadeTarget = 25;
                    Flowers[d].Blooming = true;
                    for (int e = 0; e < Feys.Length; e++)
                    {
                        if (Feys[e].Active && Feys[e].Action == TypeOfAction.WaitingInFlower && Feys[e].Flower == d)
                            FeyBurstOutOfFlower(e);
                    }
                    if (FollowKing && Bubble == KingBubble && Bonus.LastFlower != d)
                    {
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
        private void CreateDrop(Vector2 Position, Color Colour, TypeOfDrop Type)
        {
            float Angle;

            for (int d = 0; d < Drops.Length; d++)
            {
                if (!Drops[d].Active)
                {
                    Drops[d].Active = true;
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
        private void CreateParticle()
        {
            for (int d = 0; d < Particles.Length; d++)
            {
                if (!Particles[d].Active)
                {
                    Particles[d].Active = true;
                    Particles[d].Position = new Vector2(MyMath.GetRandomInteger(0, 1280), MyMath.GetRandomInteger(0, 720));
                    Particles[d].Direction = new Vector2(0, 0);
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
