using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Blow
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        #region void DrawMap()
        private void DrawMap()
        {
            //Draw background
            spriteBatch.Draw(imagewhitebox, new Rectangle(0, 0, 1280, 720), Color.Black);

            for (int clear = 0; clear < Zones.Length; clear++)
            {
                if (Zones[clear].Active == true)
                {
                    spriteBatch.Draw(imagezone, (Zones[clear].Position + View) * Zoom.Scale + Zoom.Adjust,
                        null, Zones[clear].Colour, 0, new Vector2(imagezone.Width / 2, imagezone.Height / 2),
                        Zoom.Scale, SpriteEffects.None, 0);
                }
            }
            for (int clear = 0; clear < Effects.Length; clear++)
            {
                if (Effects[clear].Image == imagebark1 ||
                    Effects[clear].Image == imagebark2 ||
                    Effects[clear].Image == imagebark3)
                {
                    spriteBatch.Draw(Effects[clear].Image, (Effects[clear].Position + View) * Zoom.Scale + Zoom.Adjust,
                        null, Effects[clear].Colour, Effects[clear].Rotation,
                        new Vector2(Effects[clear].Image.Width / 2, Effects[clear].Image.Height / 2),
                        Effects[clear].Scale * Zoom.Scale, SpriteEffects.None, 0);
                }
            }
            for (int clear = 0; clear < MaxLog; clear++)
            {
                spriteBatch.Draw(imagelog, (Logs[clear].Position + View) * Zoom.Scale + Zoom.Adjust,
                   null, LevelStats.LogColor, Logs[clear].Angle, new Vector2(imagelog.Width / 2, imagelog.Height / 2),
                   Logs[clear].Scale * Zoom.Scale, SpriteEffects.None, 0);
            }
            for (int clear = 0; clear < MaxShrub; clear++)
            {
                if (Shrubs[clear].IsBouncy)
                {
                    spriteBatch.Draw(imagebouncy, new Rectangle((int)((Shrubs[clear].Position.X + View.X) * Zoom.Scale - ((imagebouncy.Width / 2) * Shrubs[clear].Scale) *
                        Zoom.Scale - Shrubs[clear].SinWobble + Zoom.Adjust.X), (int)((Shrubs[clear].Position.Y + View.Y) * Zoom.Scale -
                        ((imagebouncy.Height / 2) * Shrubs[clear].Scale) * Zoom.Scale + Shrubs[clear].SinWobble  + Zoom.Adjust.Y),
                        (int)((imagebouncy.Width * Shrubs[clear].Scale) * Zoom.Scale + Shrubs[clear].SinWobble * 2),
                        (int)((imagebouncy.Height * Shrubs[clear].Scale) * Zoom.Scale - Shrubs[clear].SinWobble * 2)), Color.White);
                }
                else
                {
                    spriteBatch.Draw(imageshrub, (Shrubs[clear].Position + View) * Zoom.Scale + Zoom.Adjust, null, Color.White, Shrubs[clear].Angle,
                      new Vector2(imageshrub.Width / 2, imageshrub.Height / 2), Shrubs[clear].Scale * Zoom.Scale, SpriteEffects.None, 0);
                }
            }
            for (int clear = 0; clear < Wheels.Length; clear++)
            {
                if (Wheels[clear].Active == true)
                {
                    spriteBatch.Draw(imagewheel, (Wheels[clear].PositionWheel + View) * Zoom.Scale + Zoom.Adjust,
                        null, Wheels[clear].Colour, MathHelper.ToRadians(-Wheels[clear].Rotation / 3 + 7.5f),
                        new Vector2(imagewheel.Width / 2, imagewheel.Height / 2), Zoom.Scale, SpriteEffects.None, 0);
                    spriteBatch.Draw(imagegear, (Wheels[clear].PositionGear + View) * Zoom.Scale + Zoom.Adjust,
                        null, Color.White, MathHelper.ToRadians(Wheels[clear].Rotation),
                        new Vector2(imagegear.Width / 2, imagegear.Height / 2), Zoom.Scale, SpriteEffects.None, 0);
                }
            }
            //Hole
            spriteBatch.Draw(imagehole, (EnterHole.Position + View) * Zoom.Scale + Zoom.Adjust, null,
                Color.White, 0, new Vector2(imagehole.Width / 2, imagehole.Height / 2), .5f *
                Zoom.Scale, SpriteEffects.None, 0);

            spriteBatch.Draw(imageholeflower, (ExitHole.Position + View) * Zoom.Scale + Zoom.Adjust, null, Color.White,
                MathHelper.ToRadians(PulseCounter * 5), new Vector2(imageholeflower.Width / 2, imageholeflower.Height / 2),
                MathHelper.Lerp(1.0f, .5f, Rift.Scale) * Zoom.Scale, SpriteEffects.None, 0);

            spriteBatch.Draw(imagehole, (ExitHole.Position + View) * Zoom.Scale + Zoom.Adjust, null, Color.White,
               0, new Vector2(imagehole.Width / 2, imagehole.Height / 2), (.5f + Rift.Scale / 2) * Zoom.Scale,
               SpriteEffects.None, 0);
            if (ExitHole.Position.X < 640)
            {
                spriteBatch.Draw(imageexitsign, (ExitHole.Position + View) * Zoom.Scale + Zoom.Adjust, null, Color.White,
                    0, new Vector2(imageexitsign.Width / 2, imageexitsign.Height / 2), (.5f + Rift.Scale / 2) * Zoom.Scale,
                    SpriteEffects.FlipHorizontally, 0);
            }
            else
            {
                spriteBatch.Draw(imageexitsign, (ExitHole.Position + View) * Zoom.Scale + Zoom.Adjust, null, Color.White,
                    0, new Vector2(imageexitsign.Width / 2, imageexitsign.Height / 2), (.5f + Rift.Scale / 2) * Zoom.Scale,
                    SpriteEffects.None, 0);
            }
            for (int clear = 0; clear < Flames.Length; clear++)
            {
                if (Flames[clear].Active)
                {
                    spriteBatch.Draw(imageflames[Flames[clear].FlameNumber], (Flames[clear].Position +
                        View) * Zoom.Scale + Zoom.Adjust, null, Color.White, MathHelper.ToRadians(Flames[clear].Rotation),
                        new Vector2(imageflames[Flames[clear].FlameNumber].Width / 2,
                        imageflames[Flames[clear].FlameNumber].Height / 2), Flames[clear].Size * Zoom.Scale, SpriteEffects.None, 0);
                }

            }
            for (int clear = 0; clear < Flowers.Length; clear++)
            {
                if (Flowers[clear].Active)
                {
                    if (clear < Flowers.Length)
                    {
                        spriteBatch.Draw(imageflowerpedals, (Flowers[clear].Position + View) * Zoom.Scale + Zoom.Adjust, null, Flowers[clear].Colour,
                             MathHelper.ToRadians(Flowers[clear].Rotation), new Vector2
                             (imageflowerpedals.Width / 2, imageflowerpedals.Height / 2), Flowers[clear].Scale * Zoom.Scale, SpriteEffects.None, 0);
                    }
                    spriteBatch.Draw(imageholeglowbig, (Flowers[clear].Position + View) * Zoom.Scale + Zoom.Adjust, null, Flowers[clear].Colour,
                        0, new Vector2(imageholeglowbig.Width / 2, imageholeglowbig.Height / 2),
                        MathHelper.Lerp(1.0f, 25 / (float)(imagehole.Width) * 2, Flowers[clear].Fade / 25) * Zoom.Scale, SpriteEffects.None, 0);
                    if (Flowers[clear].Fade != 25)
                    {
                        if (Flowers[clear].IsTouchedByGhost == false)
                        {
                            spriteBatch.Draw(imagehole, (Flowers[clear].Position + View) * Zoom.Scale + Zoom.Adjust, null, Color.White,
                                0, new Vector2(imagehole.Width / 2, imagehole.Height / 2),
                                MathHelper.Lerp(0.5f, 25 / (float)(imagehole.Width), Flowers[clear].Fade / 25) * Zoom.Scale, SpriteEffects.None, 0);
                        }
                        else
                        {
                            spriteBatch.Draw(imagehole, (Flowers[clear].Position + View) * Zoom.Scale + Zoom.Adjust, null, Color.Yellow,
                            0, new Vector2(imagehole.Width / 2, imagehole.Height / 2),
                            MathHelper.Lerp(0.5f, 25 / (float)(imagehole.Width), Flowers[clear].Fade / 25) * Zoom.Scale, SpriteEffects.None, 0);
                        }
                        spriteBatch.Draw(imageflowericon, (Flowers[clear].Position + View) * Zoom.Scale + Zoom.Adjust, null, Flowers[clear].Colour,
                            0, new Vector2(imageflowericon.Width / 2, imageflowericon.Height / 2),
                            MathHelper.Lerp(1.0f, 0, Flowers[clear].Fade / 25) * Zoom.Scale, SpriteEffects.None, 0);
                    }
                    else
                    {
                        spriteBatch.Draw(imageholesmall, (Flowers[clear].Position + View) * Zoom.Scale + Zoom.Adjust, null, Color.White,
                                0, new Vector2(imageholesmall.Width / 2, imageholesmall.Height / 2), Zoom.Scale, SpriteEffects.None, 0);
                    }
                }
            }
            for (float clear = 0; clear < 5; clear++)
            {
                spriteBatch.Draw(imagerift, (Rift.Position + View) * Zoom.Scale + Zoom.Adjust, null, new Color((byte)MathHelper.Lerp(255, 128, clear / 4),
                    (byte)MathHelper.Lerp(255, 128, clear / 4), (byte)MathHelper.Lerp(255, 128, clear / 4), (byte)255),
                    MathHelper.ToRadians(Rift.Rotation * (clear + 1)), new Vector2(imagerift.Width / 2, imagerift.Height / 2),
                    MathHelper.Lerp(Rift.Scale, Rift.Scale / 2, clear / 4) * Zoom.Scale, SpriteEffects.None, 0);
            }
            for (int clear = 0; clear < Bubbles.Length; clear++)
            {
                if (Bubbles[clear].Active == true)
                {
                    if (Bubbles[clear].Enter == true || Bubbles[clear].Exit == true )
                    {
                        spriteBatch.Draw(imagebubble, (Bubbles[clear].Position + View) * Zoom.Scale + Zoom.Adjust, null, new Color((byte)Bubbles[clear].R,
                            (byte)Bubbles[clear].G, (byte)Bubbles[clear].B), 0, new Vector2(imagebubble.Width / 2, imagebubble.Height / 2), Bubbles[clear].Scale *
                            Zoom.Scale, SpriteEffects.None, 0);
                    }
                    else
                    {
                        spriteBatch.Draw(imagebubble, new Rectangle((int)((Bubbles[clear].Position.X + View.X) * Zoom.Scale - ((imagebubble.Width / 2) * Zoom.Scale)
                            - Bubbles[clear].SinWobble * Zoom.Scale + Zoom.Adjust.X), (int)((Bubbles[clear].Position.Y + View.Y) * Zoom.Scale -
                            ((imagebubble.Height / 2) * Zoom.Scale) + Bubbles[clear].SinWobble * Zoom.Scale + Zoom.Adjust.Y),
                            (int)((imagebubble.Width *  Zoom.Scale) + Bubbles[clear].SinWobble *Zoom.Scale * 2),
                            (int)((imagebubble.Height * Zoom.Scale) - Bubbles[clear].SinWobble *Zoom.Scale * 2)),
                             new Color((byte)Bubbles[clear].R, (byte)Bubbles[clear].G, (byte)Bubbles[clear].B));
                    }
                }
            }
            for (int clear = 0; clear < Drops.Length; clear++)
            {
                if (Drops[clear].Active == true)
                {
                    if (Drops[clear].Type == TypeOfDrop.BubbleBurst)
                    {
                        spriteBatch.Draw(imagedrop, (Drops[clear].Position + View) * Zoom.Scale + Zoom.Adjust, null, Drops[clear].Colour, 0,
                        new Vector2(imagedrop.Width / 2, imagedrop.Height / 2), Zoom.Scale, SpriteEffects.None, 0);
                    }
                }
            }
            //Fans
            for (int clear = 0; clear <= PointerFan; clear++)
            {
                if (Fans[clear].Active || clear == PointerFan)
                {
                    if (clear == PointerFan)
                    {
                        if (Pointer.Overlap == Overlapping.Fan)
                        {
                            spriteBatch.Draw(imageselectfan, Fans[clear].Position * Zoom.Scale + Zoom.Adjust, null,
                            Color.LightGreen, MathHelper.ToRadians(Fans[clear].Angle),
                              new Vector2(imageselectfan.Width / 2, imageselectfan.Height / 2), Zoom.Scale, SpriteEffects.None, 0);
                        }
                        else
                        {
                            spriteBatch.Draw(imagefans[Fans[clear].Frame - 1], Fans[clear].Position * Zoom.Scale + Zoom.Adjust, null,
                              Color.LightGreen, MathHelper.ToRadians(Fans[clear].Angle),
                              new Vector2(imagefan.Width / 2, imagefan.Height / 2), Zoom.Scale, SpriteEffects.None, 0);
                        }
                    }
                    else
                    {
                        if (Fans[clear].Enemy)
                        {
                            spriteBatch.Draw(imagefans[Fans[clear].Frame - 1], (Fans[clear].Position + View) * Zoom.Scale + Zoom.Adjust, null,
                            Color.Yellow, MathHelper.ToRadians(Fans[clear].Angle),
                            new Vector2(imagefan.Width / 2, imagefan.Height / 2), Zoom.Scale, SpriteEffects.None, 0);
                        }
                        else
                        {
                            spriteBatch.Draw(imagefans[Fans[clear].Frame - 1], (Fans[clear].Position + View) * Zoom.Scale + Zoom.Adjust, null,
                            Color.White, MathHelper.ToRadians(Fans[clear].Angle),
                            new Vector2(imagefan.Width / 2, imagefan.Height / 2), Zoom.Scale, SpriteEffects.None, 0);
                        }
                    }
                }
            }


            //Draw green border in the case of wider screens and pan
            spriteBatch.Draw(imagewhitebox, new Rectangle(0, 0, (int)(Left * Zoom.Scale + Zoom.Adjust.X +
                (ScreenPosition.X - 640) * Zoom.Scale), 720), new Color((byte)0, (byte)45, (byte)00));
            spriteBatch.Draw(imagewhitebox, new Rectangle((int)(Left *Zoom.Scale + Zoom.Adjust.X) +
                (int)((Right - Left) * Zoom.Scale) + (int)((ScreenPosition.X - 640) * Zoom.Scale),
                0, (int)(1280 - (Right * Zoom.Scale + Zoom.Adjust.X)) + (int)((640 - ScreenPosition.X) * Zoom.Scale), 720),
                new Color((byte)0, (byte)45, (byte)00));

            //Draw green border in the case of taller screens and pan
            spriteBatch.Draw(imagewhitebox, new Rectangle(0, 0, 1280, (int)(Top * Zoom.Scale + Zoom.Adjust.Y + (ScreenPosition.Y - 360) * Zoom.Scale)), new Color((byte)0, (byte)45, (byte)00));
            spriteBatch.Draw(imagewhitebox, new Rectangle(0, (int)(Top * Zoom.Scale + Zoom.Adjust.Y) + (int)((Bottom - Top) * Zoom.Scale) + (int)((ScreenPosition.Y - 360) * Zoom.Scale),
                1280, (int)(720 - (Bottom * Zoom.Scale + Zoom.Adjust.Y)) + (int)((360 - ScreenPosition.Y) * Zoom.Scale)), new Color((byte)0, (byte)45, (byte)00));

            //Draw lime border
            spriteBatch.Draw(imagewhitebox, new Rectangle((int)(Left * Zoom.Scale + Zoom.Adjust.X + (ScreenPosition.X - 640) * Zoom.Scale) - 3,
                (int)(Top * Zoom.Scale + Zoom.Adjust.Y + (ScreenPosition.Y - 360) * Zoom.Scale) - 3, (int)((Right - Left) * Zoom.Scale) + 6, 3),
                new Color((byte)179, (byte)218, (byte)94));
            spriteBatch.Draw(imagewhitebox, new Rectangle((int)(Left * Zoom.Scale + Zoom.Adjust.X + (ScreenPosition.X - 640) * Zoom.Scale) - 3, (int)(Top * Zoom.Scale +
                Zoom.Adjust.Y + (ScreenPosition.Y - 360) * Zoom.Scale), 3, (int)((Bottom - Top) * Zoom.Scale)),
                new Color((byte)179, (byte)218, (byte)94));
            spriteBatch.Draw(imagewhitebox, new Rectangle((int)(Left * Zoom.Scale + Zoom.Adjust.X + (ScreenPosition.X - 640) * Zoom.Scale) - 3,
                (int)(Top * Zoom.Scale + Zoom.Adjust.Y + (ScreenPosition.Y - 360) * Zoom.Scale) +
                (int)((Bottom - Top) * Zoom.Scale), (int)((Right - Left) * Zoom.Scale) + 6, 3),
                new Color((byte)179, (byte)218, (byte)94));
            spriteBatch.Draw(imagewhitebox, new Rectangle((int)(Left * Zoom.Scale + Zoom.Adjust.X + (ScreenPosition.X - 640) * Zoom.Scale) +
                (int)((Right - Left) * Zoom.Scale), (int)(Top * Zoom.Scale + Zoom.Adjust.Y + (ScreenPosition.Y - 360) * Zoom.Scale), 
                3, (int)((Bottom - Top) * Zoom.Scale)),
                new Color((byte)179, (byte)218, (byte)94));
            spriteBatch.Draw(imagewhitebox, new Rectangle((int)(128 * Zoom.Scale + Zoom.Adjust.X), (int)(72 * Zoom.Scale + Zoom.Adjust.Y), (int)(1024 * Zoom.Scale), 2), Color.White);
            spriteBatch.Draw(imagewhitebox, new Rectangle((int)(128 * Zoom.Scale + Zoom.Adjust.X), (int)(72 * Zoom.Scale + Zoom.Adjust.Y), 2, (int)(576 * Zoom.Scale)), Color.White);
            spriteBatch.Draw(imagewhitebox, new Rectangle((int)(128 * Zoom.Scale + Zoom.Adjust.X), (int)(72 * Zoom.Scale + Zoom.Adjust.Y) + (int)(576 * Zoom.Scale) - 2,
                (int)(1024 * Zoom.Scale), 2), Color.White);
            spriteBatch.Draw(imagewhitebox, new Rectangle((int)(128 * Zoom.Scale + Zoom.Adjust.X) + (int)(1024 * Zoom.Scale) - 2, 
                (int)(72 * Zoom.Scale + Zoom.Adjust.Y), 2, (int)(576 * Zoom.Scale)), Color.White);

            spriteBatch.Draw(imagewhitebox, new Rectangle(0, 0, 1280, 69), Color.Black);
            if (Zoom.Scale == Zoom.ScaleFull)
            {
                spriteBatch.DrawString(BubbleGum, "ZOOM (full)", new Vector2(640, 50), Color.SkyBlue, 0, 
                    new Vector2(BubbleGum.MeasureString("ZOOM (full)").X / 2, BubbleGum.MeasureString("H").Y / 2), 1, SpriteEffects.None, 0);
            }
            else if (Zoom.Scale == Zoom.ScaleHalf)
            {
                spriteBatch.DrawString(BubbleGum, "ZOOM (half)", new Vector2(640, 50), Color.SkyBlue, 0,
                    new Vector2(BubbleGum.MeasureString("ZOOM (half)").X / 2, BubbleGum.MeasureString("H").Y / 2), 1, SpriteEffects.None, 0);
            }
            else
            {
                spriteBatch.DrawString(BubbleGum, "ZOOM", new Vector2(640, 50), Color.SkyBlue, 0,
                    new Vector2(BubbleGum.MeasureString("ZOOM").X / 2, BubbleGum.MeasureString("H").Y / 2), 1, SpriteEffects.None, 0);
            }
            //Bottom half of screen
            spriteBatch.Draw(imagewhitebox, new Rectangle(0, 651, 1280, 69), Color.Black);
            spriteBatch.Draw(imagebumperleft, new Vector2(128, 666), null, Color.White, 0, new Vector2(0, imagebumperleft.Height / 2), 1, SpriteEffects.None, 0);
            spriteBatch.DrawString(BubbleGum, "Full/Half", new Vector2(128 + imagebumperleft.Width, 670), Color.Yellow, 0, new Vector2(0, BubbleGum.MeasureString("H").Y / 2), 1, SpriteEffects.None, 0);
            spriteBatch.Draw(imagebumperright, new Vector2(1152 - BubbleGum.MeasureString("Exit").X - imagebumperright.Width, 666), null, Color.White, 0, 
                new Vector2(0, imagebumperright.Height / 2), 1, SpriteEffects.None, 0);
            spriteBatch.DrawString(BubbleGum, "Exit", new Vector2(1152 - BubbleGum.MeasureString("Exit").X, 670), Color.LightCoral, 0, 
                new Vector2(0, BubbleGum.MeasureString("H").Y / 2), 1, SpriteEffects.None, 0);
            spriteBatch.Draw(imagestickright, new Vector2(640 - (imagestickright.Width + BubbleGum.MeasureString("Pan View").X) / 2, 672), null, Color.White, 0,
                new Vector2(0, imagestickright.Height / 2), 1, SpriteEffects.None, 0);
            spriteBatch.DrawString(BubbleGum, "Pan View", new Vector2(640 - (imagestickright.Width + BubbleGum.MeasureString("Pan View").X) / 2 + imagestickright.Width, 670), Color.Orange, 0,
                new Vector2(0, BubbleGum.MeasureString("H").Y / 2), 1, SpriteEffects.None, 0);
        }
        #endregion

        #region void BonusInit()
        private void BonusInit()
        {
            Bonus.LastFan = 999;
            Bonus.LastFlower = 999;
            Bonus.Distance = 0;

            
            Bonus.ArcadeLevelPoints = 0;
            Bonus.AdventureLevelPoints = 0;
            if (GameMode == TypeOfGameMode.Adventure)
            {
                Bonus.PointsTarget = Bonus.AdventurePoints;
            }
            else
            {
                Bonus.PointsTarget = Bonus.ArcadePoints;
            }
                  

            Bonus.Gold = 0;
            for (int clear = 0; clear < Fans.Length - 1; clear++)
            {
                if (Fans[clear].Active && !Fans[clear].Enemy)
                {
                    if (Fans[clear].IsBlowingWheel == false)
                    {
                        Bonus.Gold += (int)Fans[clear].Speed + 2;
                    }
                    else
                    {
                        Bonus.Gold += WheelCost;
                    }
                }
            }
            if (Bonus.Gold == 0)
                Bonus.Gold = 1;

            for (int clear = 0; clear < Cues.Length; clear++)
            {
                Cues[clear].Active = false;
            }
            for (int clear = 0; clear < Dots.Length; clear++)
            {
                Dots[clear].Active = false;
            }
            Bonus.InWheel = false;
            Bonus.WheelBonus = 0;
            Bonus.BounceMultiplier = 1;
            Bonus.FlowerMultiplier = 1;
        }
        #endregion
        #region void BonusCreateCue(Vector2 Position, int Distance, string Title, Color Colour)
        private void BonusCreateCue(Vector2 Position, int Distance, string Title, Color Colour)
        {
            if (GameMode == TypeOfGameMode.Adventure || (GameMode == TypeOfGameMode.Arcade 
                && LevelStats.Level > 52))
            {
                for (int clear = 0; clear < Cues.Length; clear++)
                {
                    if (Cues[clear].Active == false)
                    {
                        Cues[clear].Active = true;
                        Cues[clear].Title = Title;
                        Cues[clear].Stage = 0;
                        Cues[clear].Scale = Cues[clear].ScaleMax;
                        Cues[clear].Total = Distance;
                        Cues[clear].Position = Position;
                        Cues[clear].FlowerPosition = new Vector2(Cues[clear].Position.X, Cues[clear].Position.Y- 2);
                        if (GameMode == TypeOfGameMode.Adventure)
                        {
                            Cues[clear].End = new Vector2(285 + ArialNarrow.MeasureString("Bonus").X +
                                ArialNarrow.MeasureString(Bonus.AdventurePoints.ToString()).X, 53);
                        }
                        else
                        {
                            Cues[clear].End = new Vector2(285 + ArialNarrow.MeasureString("Bonus").X +
                                ArialNarrow.MeasureString(Bonus.ArcadePoints.ToString()).X, 53);
                        }
                        Cues[clear].Speed = 0.00f;
                        Cues[clear].Colour = Colour;
                        MySoundBank.PlayCue("soundbonus");
                        break;
                    }
                }
            }
        }
        #endregion
    }
}
