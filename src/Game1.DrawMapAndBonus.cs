/*
 * Draws a zoomed map of the current level, resets the per-level bonus state, and spawns floating
 * bonus cues. DrawMap paints layers back to front: a black backdrop, zones, bark effects, logs,
 * shrubs, wheels, the holes, flames, flowers, the rift, bubbles, drops and fans. It then adds
 * masks outside the level bounds, outlines and the control hints. Nearly every world object goes
 * through the transform (Position + View) * Zoom.Scale + Zoom.Adjust. BonusInit clears the Bonus
 * fields, Cues and Dots and prices the placed fans into Gold. BonusCreateCue then fills the first
 * free Cue slot that BonusInit left inactive.
 */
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
        /// <summary>
        /// Every call here passes layer depth 0, so with an unsorted batch the call order is the
        /// stacking order: later loops paint over earlier ones. Like any SpriteBatch drawing, it
        /// must run between Begin and End. The transform used throughout works like this: with
        /// Position (100,50), View (-20,0), Scale 0.5 and Adjust (320,180), the sprite lands at
        /// (80,50)*0.5+(320,180) = (360,205).
        /// </summary>
        private void DrawMap()
        {
            //Draw background
            spriteBatch.Draw(imagewhitebox, new Rectangle(0, 0, 1280, 720), Color.Black);

            // Only active zones are drawn, centred on their position and tinted with their own
            // colour, at zoom scale with no extra scaling.
            for (int zone = 0; zone < Zones.Length; zone++)
            {
                if (Zones[zone].Active == true)
                {
                    spriteBatch.Draw(imagezone, (Zones[zone].Position + View) * Zoom.Scale + Zoom.Adjust,
                        null, Zones[zone].Colour, 0, new Vector2(imagezone.Width / 2, imagezone.Height / 2),
                        Zoom.Scale, SpriteEffects.None, 0);
                }
            }
            for (int effect = 0; effect < Effects.Length; effect++)
            {
                // Only effects using one of the three bark textures appear on the map. Every other
                // effect in the array is skipped in this view.
                if (Effects[effect].Image == imagebark1 ||
                    Effects[effect].Image == imagebark2 ||
                    Effects[effect].Image == imagebark3)
                {
                    spriteBatch.Draw(Effects[effect].Image, (Effects[effect].Position + View) * Zoom.Scale + Zoom.Adjust,
                        null, Effects[effect].Colour, Effects[effect].Rotation,
                        new Vector2(Effects[effect].Image.Width / 2, Effects[effect].Image.Height / 2),
                        Effects[effect].Scale * Zoom.Scale, SpriteEffects.None, 0);
                }
            }
            // Logs are bounded by MaxLog rather than the array length and have no Active check, so
            // the first MaxLog entries are always drawn. All of them share the level's log colour.
            for (int log = 0; log < MaxLog; log++)
            {
                spriteBatch.Draw(imagelog, (Logs[log].Position + View) * Zoom.Scale + Zoom.Adjust,
                   null, LevelStats.LogColor, Logs[log].Angle, new Vector2(imagelog.Width / 2, imagelog.Height / 2),
                   Logs[log].Scale * Zoom.Scale, SpriteEffects.None, 0);
            }
            for (int shrub = 0; shrub < MaxShrub; shrub++)
            {
                // Bouncy shrubs go through a destination rectangle so SinWobble can stretch and
                // squash them around a fixed centre. X moves left and width grows by 2*SinWobble,
                // while Y moves down and height shrinks by 2*SinWobble. Example: a 100x100 image
                // at scale 1, zoom 1 and wobble 5 gives a 110x90 box. The wobble here is added in
                // screen pixels and not multiplied by Zoom.Scale.
                if (Shrubs[shrub].IsBouncy)
                {
                    spriteBatch.Draw(imagebouncy, new Rectangle((int)((Shrubs[shrub].Position.X + View.X) * Zoom.Scale - ((imagebouncy.Width / 2) * Shrubs[shrub].Scale) *
                        Zoom.Scale - Shrubs[shrub].SinWobble + Zoom.Adjust.X), (int)((Shrubs[shrub].Position.Y + View.Y) * Zoom.Scale -
                        ((imagebouncy.Height / 2) * Shrubs[shrub].Scale) * Zoom.Scale + Shrubs[shrub].SinWobble  + Zoom.Adjust.Y),
                        (int)((imagebouncy.Width * Shrubs[shrub].Scale) * Zoom.Scale + Shrubs[shrub].SinWobble * 2),
                        (int)((imagebouncy.Height * Shrubs[shrub].Scale) * Zoom.Scale - Shrubs[shrub].SinWobble * 2)), Color.White);
                }
                else
                {
                    // Plain shrubs use the position and scale path instead, rotated by their Angle
                    // around the image centre.
                    spriteBatch.Draw(imageshrub, (Shrubs[shrub].Position + View) * Zoom.Scale + Zoom.Adjust, null, Color.White, Shrubs[shrub].Angle,
                      new Vector2(imageshrub.Width / 2, imageshrub.Height / 2), Shrubs[shrub].Scale * Zoom.Scale, SpriteEffects.None, 0);
                }
            }
            for (int wheel = 0; wheel < Wheels.Length; wheel++)
            {
                if (Wheels[wheel].Active == true)
                {
                    // Only active wheels are drawn, each as a wheel sprite plus a gear sprite at
                    // separate positions. The wheel turns at minus one third of the gear's rate,
                    // offset by 7.5 degrees. For Rotation 90 the gear sits at 90 degrees and the
                    // wheel at -30+7.5 = -22.5 degrees.
                    spriteBatch.Draw(imagewheel, (Wheels[wheel].PositionWheel + View) * Zoom.Scale + Zoom.Adjust,
                        null, Wheels[wheel].Colour, MathHelper.ToRadians(-Wheels[wheel].Rotation / 3 + 7.5f),
                        new Vector2(imagewheel.Width / 2, imagewheel.Height / 2), Zoom.Scale, SpriteEffects.None, 0);
                    // The gear is drawn untinted and turns by the full Rotation in degrees.
                    spriteBatch.Draw(imagegear, (Wheels[wheel].PositionGear + View) * Zoom.Scale + Zoom.Adjust,
                        null, Color.White, MathHelper.ToRadians(Wheels[wheel].Rotation),
                        new Vector2(imagegear.Width / 2, imagegear.Height / 2), Zoom.Scale, SpriteEffects.None, 0);
                }
            }
            //Hole
            spriteBatch.Draw(imagehole, (EnterHole.Position + View) * Zoom.Scale + Zoom.Adjust, null,
                Color.White, 0, new Vector2(imagehole.Width / 2, imagehole.Height / 2), .5f *
                Zoom.Scale, SpriteEffects.None, 0);

            // The exit flower spins 5 degrees per PulseCounter step and shrinks as the rift grows.
            // Lerp(1, 0.5, Rift.Scale) gives 1 at Rift.Scale 0 and 0.5 at Rift.Scale 1.
            spriteBatch.Draw(imageholeflower, (ExitHole.Position + View) * Zoom.Scale + Zoom.Adjust, null, Color.White,
                MathHelper.ToRadians(PulseCounter * 5), new Vector2(imageholeflower.Width / 2, imageholeflower.Height / 2),
                MathHelper.Lerp(1.0f, .5f, Rift.Scale) * Zoom.Scale, SpriteEffects.None, 0);

            // The exit hole is drawn over the flower and grows the opposite way: .5 + Rift.Scale/2
            // runs from 0.5 at Rift.Scale 0 to 1 at Rift.Scale 1.
            spriteBatch.Draw(imagehole, (ExitHole.Position + View) * Zoom.Scale + Zoom.Adjust, null, Color.White,
               0, new Vector2(imagehole.Width / 2, imagehole.Height / 2), (.5f + Rift.Scale / 2) * Zoom.Scale,
               SpriteEffects.None, 0);
            // The sign is flipped when the exit's world X is left of 640, half of the 1280 width.
            // The test uses the raw position, not the panned or zoomed screen position.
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
            for (int flame = 0; flame < Flames.Length; flame++)
            {
                if (Flames[flame].Active)
                {
                    // FlameNumber picks the texture from imageflames and also sets the origin, so
                    // it must be a valid index into that array. Rotation is in degrees and Size
                    // scales the flame.
                    spriteBatch.Draw(imageflames[Flames[flame].FlameNumber], (Flames[flame].Position +
                        View) * Zoom.Scale + Zoom.Adjust, null, Color.White, MathHelper.ToRadians(Flames[flame].Rotation),
                        new Vector2(imageflames[Flames[flame].FlameNumber].Width / 2,
                        imageflames[Flames[flame].FlameNumber].Height / 2), Flames[flame].Size * Zoom.Scale, SpriteEffects.None, 0);
                }

            }
            for (int flower = 0; flower < Flowers.Length; flower++)
            {
                if (Flowers[flower].Active)
                {
                    if (flower < Flowers.Length)
                    {
                        spriteBatch.Draw(imageflowerpedals, (Flowers[flower].Position + View) * Zoom.Scale + Zoom.Adjust, null, Flowers[flower].Colour,
                             MathHelper.ToRadians(Flowers[flower].Rotation), new Vector2
                             (imageflowerpedals.Width / 2, imageflowerpedals.Height / 2), Flowers[flower].Scale * Zoom.Scale, SpriteEffects.None, 0);
                    }
                    // The glow scale runs from 1 at Fade 0 to 50/imagehole.Width at Fade 25, since
                    // 25/width*2 equals 50/width.
                    spriteBatch.Draw(imageholeglowbig, (Flowers[flower].Position + View) * Zoom.Scale + Zoom.Adjust, null, Flowers[flower].Colour,
                        0, new Vector2(imageholeglowbig.Width / 2, imageholeglowbig.Height / 2),
                        MathHelper.Lerp(1.0f, 25 / (float)(imagehole.Width) * 2, Flowers[flower].Fade / 25) * Zoom.Scale, SpriteEffects.None, 0);
                    // A Fade of exactly 25 marks a finished flower, which shows only the small
                    // hole. Any other value draws the shrinking hole and icon.
                    if (Flowers[flower].Fade != 25)
                    {
                        // The hole is tinted yellow instead of white once a ghost has touched the
                        // flower. Its scale runs from 0.5 toward 25/imagehole.Width as Fade
                        // approaches 25.
                        if (Flowers[flower].IsTouchedByGhost == false)
                        {
                            spriteBatch.Draw(imagehole, (Flowers[flower].Position + View) * Zoom.Scale + Zoom.Adjust, null, Color.White,
                                0, new Vector2(imagehole.Width / 2, imagehole.Height / 2),
                                MathHelper.Lerp(0.5f, 25 / (float)(imagehole.Width), Flowers[flower].Fade / 25) * Zoom.Scale, SpriteEffects.None, 0);
                        }
                        else
                        {
                            spriteBatch.Draw(imagehole, (Flowers[flower].Position + View) * Zoom.Scale + Zoom.Adjust, null, Color.Yellow,
                            0, new Vector2(imagehole.Width / 2, imagehole.Height / 2),
                            MathHelper.Lerp(0.5f, 25 / (float)(imagehole.Width), Flowers[flower].Fade / 25) * Zoom.Scale, SpriteEffects.None, 0);
                        }
                        // The flower icon shrinks linearly from full size at Fade 0 to nothing at
                        // Fade 25.
                        spriteBatch.Draw(imageflowericon, (Flowers[flower].Position + View) * Zoom.Scale + Zoom.Adjust, null, Flowers[flower].Colour,
                            0, new Vector2(imageflowericon.Width / 2, imageflowericon.Height / 2),
                            MathHelper.Lerp(1.0f, 0, Flowers[flower].Fade / 25) * Zoom.Scale, SpriteEffects.None, 0);
                    }
                    else
                    {
                        // A finished flower shows just the small hole at zoom scale, untinted.
                        spriteBatch.Draw(imageholesmall, (Flowers[flower].Position + View) * Zoom.Scale + Zoom.Adjust, null, Color.White,
                                0, new Vector2(imageholesmall.Width / 2, imageholesmall.Height / 2), Zoom.Scale, SpriteEffects.None, 0);
                    }
                }
            }
            // The rift is five stacked copies. The loop variable is a float so layer/4 is a
            // fractional step. Layer 0 is white, full Rift.Scale and turns at Rift.Rotation. Layer
            // 4 is grey 128, half scale and turns five times as fast. Layer 2, for example, gets
            // colour 191 (191.5 truncated by the byte cast), 0.75*Rift.Scale and three times the
            // rotation.
            for (float layer = 0; layer < 5; layer++)
            {
                spriteBatch.Draw(imagerift, (Rift.Position + View) * Zoom.Scale + Zoom.Adjust, null, new Color((byte)MathHelper.Lerp(255, 128, layer / 4),
                    (byte)MathHelper.Lerp(255, 128, layer / 4), (byte)MathHelper.Lerp(255, 128, layer / 4), (byte)255),
                    MathHelper.ToRadians(Rift.Rotation * (layer + 1)), new Vector2(imagerift.Width / 2, imagerift.Height / 2),
                    MathHelper.Lerp(Rift.Scale, Rift.Scale / 2, layer / 4) * Zoom.Scale, SpriteEffects.None, 0);
            }
            for (int bubble = 0; bubble < Bubbles.Length; bubble++)
            {
                if (Bubbles[bubble].Active == true)
                {
                    // Bubbles that are entering or exiting are drawn by their own Scale with no
                    // wobble. The R, G and B fields are cast to bytes to build the tint.
                    if (Bubbles[bubble].Enter == true || Bubbles[bubble].Exit == true )
                    {
                        spriteBatch.Draw(imagebubble, (Bubbles[bubble].Position + View) * Zoom.Scale + Zoom.Adjust, null, new Color((byte)Bubbles[bubble].R,
                            (byte)Bubbles[bubble].G, (byte)Bubbles[bubble].B), 0, new Vector2(imagebubble.Width / 2, imagebubble.Height / 2), Bubbles[bubble].Scale *
                            Zoom.Scale, SpriteEffects.None, 0);
                    }
                    else
                    {
                        // Other bubbles use a wobbling rectangle like bouncy shrubs, but ignore
                        // Bubbles.Scale. Here SinWobble is multiplied by Zoom.Scale, so the squash
                        // shrinks with the view.
                        spriteBatch.Draw(imagebubble, new Rectangle((int)((Bubbles[bubble].Position.X + View.X) * Zoom.Scale - ((imagebubble.Width / 2) * Zoom.Scale)
                            - Bubbles[bubble].SinWobble * Zoom.Scale + Zoom.Adjust.X), (int)((Bubbles[bubble].Position.Y + View.Y) * Zoom.Scale -
                            ((imagebubble.Height / 2) * Zoom.Scale) + Bubbles[bubble].SinWobble * Zoom.Scale + Zoom.Adjust.Y),
                            (int)((imagebubble.Width *  Zoom.Scale) + Bubbles[bubble].SinWobble *Zoom.Scale * 2),
                            (int)((imagebubble.Height * Zoom.Scale) - Bubbles[bubble].SinWobble *Zoom.Scale * 2)),
                             new Color((byte)Bubbles[bubble].R, (byte)Bubbles[bubble].G, (byte)Bubbles[bubble].B));
                    }
                }
            }
            for (int drop = 0; drop < Drops.Length; drop++)
            {
                if (Drops[drop].Active == true)
                {
                    // Only drops of the BubbleBurst type appear on the map. Active drops of any
                    // other type are skipped.
                    if (Drops[drop].Type == TypeOfDrop.BubbleBurst)
                    {
                        spriteBatch.Draw(imagedrop, (Drops[drop].Position + View) * Zoom.Scale + Zoom.Adjust, null, Drops[drop].Colour, 0,
                        new Vector2(imagedrop.Width / 2, imagedrop.Height / 2), Zoom.Scale, SpriteEffects.None, 0);
                    }
                }
            }
            //Fans
            for (int fan = 0; fan <= PointerFan; fan++)
            {
                // The loop runs up to and including PointerFan, so slots above it are never drawn.
                // The PointerFan slot is drawn even when inactive, light green, and without View.
                // It therefore ignores panning and sits in zoomed screen space.
                if (Fans[fan].Active || fan == PointerFan)
                {
                    if (fan == PointerFan)
                    {
                        // When Pointer.Overlap reports a fan, the PointerFan slot shows the
                        // selection sprite in place of its animation frame.
                        if (Pointer.Overlap == Overlapping.Fan)
                        {
                            spriteBatch.Draw(imageselectfan, Fans[fan].Position * Zoom.Scale + Zoom.Adjust, null,
                            Color.LightGreen, MathHelper.ToRadians(Fans[fan].Angle),
                              new Vector2(imageselectfan.Width / 2, imageselectfan.Height / 2), Zoom.Scale, SpriteEffects.None, 0);
                        }
                        else
                        {
                            // Frame is used 1-based, so Frame - 1 indexes imagefans, and a Frame
                            // of 0 would fall outside the array. The origin is taken from
                            // imagefan's size, not from the frame image's own size.
                            spriteBatch.Draw(imagefans[Fans[fan].Frame - 1], Fans[fan].Position * Zoom.Scale + Zoom.Adjust, null,
                              Color.LightGreen, MathHelper.ToRadians(Fans[fan].Angle),
                              new Vector2(imagefan.Width / 2, imagefan.Height / 2), Zoom.Scale, SpriteEffects.None, 0);
                        }
                    }
                    else
                    {
                        // Placed fans are tinted yellow when Enemy is set and white otherwise.
                        // Unlike the PointerFan slot, they are panned by View.
                        if (Fans[fan].Enemy)
                        {
                            spriteBatch.Draw(imagefans[Fans[fan].Frame - 1], (Fans[fan].Position + View) * Zoom.Scale + Zoom.Adjust, null,
                            Color.Yellow, MathHelper.ToRadians(Fans[fan].Angle),
                            new Vector2(imagefan.Width / 2, imagefan.Height / 2), Zoom.Scale, SpriteEffects.None, 0);
                        }
                        else
                        {
                            spriteBatch.Draw(imagefans[Fans[fan].Frame - 1], (Fans[fan].Position + View) * Zoom.Scale + Zoom.Adjust, null,
                            Color.White, MathHelper.ToRadians(Fans[fan].Angle),
                            new Vector2(imagefan.Width / 2, imagefan.Height / 2), Zoom.Scale, SpriteEffects.None, 0);
                        }
                    }
                }
            }


            //Draw green border in the case of wider screens and pan
            spriteBatch.Draw(imagewhitebox, new Rectangle(0, 0, (int)(Left * Zoom.Scale + Zoom.Adjust.X +
                (ScreenPosition.X - 640) * Zoom.Scale), 720), new Color(0, 45, 0));
            // The right mask starts at the level's right edge in screen space, which is Left plus
            // the scaled width of Right - Left. Both masks shift by the pan offset
            // (ScreenPosition.X - 640) * Zoom.Scale, measured from the screen centre. Each part is
            // truncated to int separately, so edges can differ by a pixel from the left mask.
            spriteBatch.Draw(imagewhitebox, new Rectangle((int)(Left *Zoom.Scale + Zoom.Adjust.X) +
                (int)((Right - Left) * Zoom.Scale) + (int)((ScreenPosition.X - 640) * Zoom.Scale),
                0, (int)(1280 - (Right * Zoom.Scale + Zoom.Adjust.X)) + (int)((640 - ScreenPosition.X) * Zoom.Scale), 720),
                new Color(0, 45, 0));

            //Draw green border in the case of taller screens and pan
            spriteBatch.Draw(imagewhitebox, new Rectangle(0, 0, 1280, (int)(Top * Zoom.Scale + Zoom.Adjust.Y + (ScreenPosition.Y - 360) * Zoom.Scale)), new Color(0, 45, 0));
            // The bottom mask mirrors the right one on the Y axis, with the pan offset measured
            // from 360, the vertical centre.
            spriteBatch.Draw(imagewhitebox, new Rectangle(0, (int)(Top * Zoom.Scale + Zoom.Adjust.Y) + (int)((Bottom - Top) * Zoom.Scale) + (int)((ScreenPosition.Y - 360) * Zoom.Scale),
                1280, (int)(720 - (Bottom * Zoom.Scale + Zoom.Adjust.Y)) + (int)((360 - ScreenPosition.Y) * Zoom.Scale)), new Color(0, 45, 0));

            //Draw lime border
            spriteBatch.Draw(imagewhitebox, new Rectangle((int)(Left * Zoom.Scale + Zoom.Adjust.X + (ScreenPosition.X - 640) * Zoom.Scale) - 3,
                (int)(Top * Zoom.Scale + Zoom.Adjust.Y + (ScreenPosition.Y - 360) * Zoom.Scale) - 3, (int)((Right - Left) * Zoom.Scale) + 6, 3),
                new Color(179, 218, 94));
            // The left edge of the 3-pixel lime outline starts 3 pixels left of the level and
            // covers only the level's height. The top and bottom strips are 6 pixels wider, so the
            // corners get filled by them.
            spriteBatch.Draw(imagewhitebox, new Rectangle((int)(Left * Zoom.Scale + Zoom.Adjust.X + (ScreenPosition.X - 640) * Zoom.Scale) - 3, (int)(Top * Zoom.Scale +
                Zoom.Adjust.Y + (ScreenPosition.Y - 360) * Zoom.Scale), 3, (int)((Bottom - Top) * Zoom.Scale)),
                new Color(179, 218, 94));
            // The bottom strip sits right at the level's bottom edge, using the same panned left X
            // as the top strip.
            spriteBatch.Draw(imagewhitebox, new Rectangle((int)(Left * Zoom.Scale + Zoom.Adjust.X + (ScreenPosition.X - 640) * Zoom.Scale) - 3,
                (int)(Top * Zoom.Scale + Zoom.Adjust.Y + (ScreenPosition.Y - 360) * Zoom.Scale) +
                (int)((Bottom - Top) * Zoom.Scale), (int)((Right - Left) * Zoom.Scale) + 6, 3),
                new Color(179, 218, 94));
            // The right strip starts exactly at Left plus the scaled width, so it sits outside the
            // level area.
            spriteBatch.Draw(imagewhitebox, new Rectangle((int)(Left * Zoom.Scale + Zoom.Adjust.X + (ScreenPosition.X - 640) * Zoom.Scale) +
                (int)((Right - Left) * Zoom.Scale), (int)(Top * Zoom.Scale + Zoom.Adjust.Y + (ScreenPosition.Y - 360) * Zoom.Scale), 
                3, (int)((Bottom - Top) * Zoom.Scale)),
                new Color(179, 218, 94));
            // A 2-pixel white frame outlines a 1024 by 576 area inset 128 and 72, centred in the
            // 1280 by 720 screen. It uses only Zoom, not View or ScreenPosition, so it stays fixed
            // while the map pans.
            spriteBatch.Draw(imagewhitebox, new Rectangle((int)(128 * Zoom.Scale + Zoom.Adjust.X), (int)(72 * Zoom.Scale + Zoom.Adjust.Y), (int)(1024 * Zoom.Scale), 2), Color.White);
            // The left side of the same frame.
            spriteBatch.Draw(imagewhitebox, new Rectangle((int)(128 * Zoom.Scale + Zoom.Adjust.X), (int)(72 * Zoom.Scale + Zoom.Adjust.Y), 2, (int)(576 * Zoom.Scale)), Color.White);
            // The bottom side is pulled up by 2 pixels so the line sits inside the frame height.
            spriteBatch.Draw(imagewhitebox, new Rectangle((int)(128 * Zoom.Scale + Zoom.Adjust.X), (int)(72 * Zoom.Scale + Zoom.Adjust.Y) + (int)(576 * Zoom.Scale) - 2,
                (int)(1024 * Zoom.Scale), 2), Color.White);
            // The right side is pulled left by 2 pixels for the same reason.
            spriteBatch.Draw(imagewhitebox, new Rectangle((int)(128 * Zoom.Scale + Zoom.Adjust.X) + (int)(1024 * Zoom.Scale) - 2, 
                (int)(72 * Zoom.Scale + Zoom.Adjust.Y), 2, (int)(576 * Zoom.Scale)), Color.White);

            // A black bar covers the top 69 pixels so the label reads cleanly over the map. The
            // label adds "(full)" or "(half)" only when Zoom.Scale exactly equals one of those
            // presets, and shows a bare "ZOOM" otherwise.
            spriteBatch.Draw(imagewhitebox, new Rectangle(0, 0, 1280, 69), Color.Black);
            if (Zoom.Scale == Zoom.ScaleFull)
            {
                // The origin is half the text width and half the height of "H", which centres the
                // label on (640,50) whatever its length.
                spriteBatch.DrawString(BubbleGum, "ZOOM (full)", new Vector2(640, 50), Color.SkyBlue, 0, 
                    new Vector2(BubbleGum.MeasureString("ZOOM (full)").X / 2, BubbleGum.MeasureString("H").Y / 2), 1, SpriteEffects.None, 0);
            }
            else if (Zoom.Scale == Zoom.ScaleHalf)
            {
                // Same centring, for the half-zoom label.
                spriteBatch.DrawString(BubbleGum, "ZOOM (half)", new Vector2(640, 50), Color.SkyBlue, 0,
                    new Vector2(BubbleGum.MeasureString("ZOOM (half)").X / 2, BubbleGum.MeasureString("H").Y / 2), 1, SpriteEffects.None, 0);
            }
            else
            {
                // Same centring, for the bare label.
                spriteBatch.DrawString(BubbleGum, "ZOOM", new Vector2(640, 50), Color.SkyBlue, 0,
                    new Vector2(BubbleGum.MeasureString("ZOOM").X / 2, BubbleGum.MeasureString("H").Y / 2), 1, SpriteEffects.None, 0);
            }
            //Bottom half of screen
            spriteBatch.Draw(imagewhitebox, new Rectangle(0, 651, 1280, 69), Color.Black);
            // The left hint begins at x 128, the same inset as the white frame. Its text starts
            // right after the bumper icon.
            spriteBatch.Draw(imagebumperleft, new Vector2(128, 666), null, Color.White, 0, new Vector2(0, imagebumperleft.Height / 2), 1, SpriteEffects.None, 0);
            spriteBatch.DrawString(BubbleGum, "Full/Half", new Vector2(128 + imagebumperleft.Width, 670), Color.Yellow, 0, new Vector2(0, BubbleGum.MeasureString("H").Y / 2), 1, SpriteEffects.None, 0);
            // The right hint is right-aligned to x 1152, mirroring the 128 inset. The icon sits
            // left of "Exit" by the measured text width.
            spriteBatch.Draw(imagebumperright, new Vector2(1152 - BubbleGum.MeasureString("Exit").X - imagebumperright.Width, 666), null, Color.White, 0, 
                new Vector2(0, imagebumperright.Height / 2), 1, SpriteEffects.None, 0);
            // "Exit" ends exactly at x 1152.
            spriteBatch.DrawString(BubbleGum, "Exit", new Vector2(1152 - BubbleGum.MeasureString("Exit").X, 670), Color.LightCoral, 0, 
                new Vector2(0, BubbleGum.MeasureString("H").Y / 2), 1, SpriteEffects.None, 0);
            // The icon and "Pan View" together are centred on 640 by subtracting half their
            // combined width.
            spriteBatch.Draw(imagestickright, new Vector2(640 - (imagestickright.Width + BubbleGum.MeasureString("Pan View").X) / 2, 672), null, Color.White, 0,
                new Vector2(0, imagestickright.Height / 2), 1, SpriteEffects.None, 0);
            // The text starts right after the stick icon, continuing the centred pair.
            spriteBatch.DrawString(BubbleGum, "Pan View", new Vector2(640 - (imagestickright.Width + BubbleGum.MeasureString("Pan View").X) / 2 + imagestickright.Width, 670), Color.Orange, 0,
                new Vector2(0, BubbleGum.MeasureString("H").Y / 2), 1, SpriteEffects.None, 0);
        }
        #endregion

        #region void BonusInit()
        /// <summary>
        /// Run before a level's bonuses are scored; it puts every Bonus field used by the bonus
        /// code back to its starting value.
        /// </summary>
        private void BonusInit()
        {
            Bonus.LastFan = 999;
            Bonus.LastFlower = 999;
            Bonus.Distance = 0;

            
            Bonus.ArcadeLevelPoints = 0;
            Bonus.AdventureLevelPoints = 0;
            // The points target follows the game mode, and both level point counters start at
            // zero.
            if (GameMode == TypeOfGameMode.Adventure)
            {
                Bonus.PointsTarget = Bonus.AdventurePoints;
            }
            else
            {
                Bonus.PointsTarget = Bonus.ArcadePoints;
            }
                  

            // Gold prices the player's setup. Only active, non-enemy fans below PointerFan count,
            // so the PointerFan slot is excluded. A wheel-blowing fan costs WheelCost; any other
            // fan costs its Speed truncated to int plus 2. Example: fans at speeds 3.7 and 5 plus
            // one wheel fan give 5 + 7 + WheelCost.
            Bonus.Gold = 0;
            for (int fan = 0; fan < PointerFan; fan++)
            {
                if (Fans[fan].Active && !Fans[fan].Enemy)
                {
                    if (Fans[fan].IsBlowingWheel == false)
                    {
                        Bonus.Gold += (int)Fans[fan].Speed + 2;
                    }
                    else
                    {
                        Bonus.Gold += WheelCost;
                    }
                }
            }
            // Gold is floored at 1, so it is never zero even when no fans were placed.
            if (Bonus.Gold == 0)
                Bonus.Gold = 1;

            // Every cue and dot is switched off, so BonusCreateCue finds all slots free at level
            // start.
            for (int cue = 0; cue < Cues.Length; cue++)
            {
                Cues[cue].Active = false;
            }
            for (int dot = 0; dot < Dots.Length; dot++)
            {
                Dots[dot].Active = false;
            }
            // The wheel state is cleared and both multipliers are reset to 1.
            Bonus.InWheel = false;
            Bonus.WheelBonus = 0;
            Bonus.BounceMultiplier = 1;
            Bonus.FlowerMultiplier = 1;
        }
        #endregion
        #region void BonusCreateCue(Vector2 Position, int Points, string Title, Color Colour)
        /// <summary>
        /// Cues appear only in Adventure mode or in Arcade past level 52; otherwise the call does
        /// nothing. The first inactive slot is claimed and the loop stops there. When every slot is
        /// busy, the cue is dropped with no sound.
        /// </summary>
        private void BonusCreateCue(Vector2 Position, int Points, string Title, Color Colour)
        {
            if (GameMode == TypeOfGameMode.Adventure || (GameMode == TypeOfGameMode.Arcade 
                && LevelStats.Level > 52))
            {
                for (int cue = 0; cue < Cues.Length; cue++)
                {
                    if (Cues[cue].Active == false)
                    {
                        Cues[cue].Active = true;
                        Cues[cue].Title = Title;
                        Cues[cue].Stage = 0;
                        // A new cue starts at stage 0 and maximum scale, with zero speed, at the
                        // given position. Its flower sits 2 pixels above that position.
                        Cues[cue].Scale = Cues[cue].ScaleMax;
                        Cues[cue].Total = Points;
                        Cues[cue].Position = Position;
                        Cues[cue].FlowerPosition = new Vector2(Cues[cue].Position.X, Cues[cue].Position.Y- 2);
                        if (GameMode == TypeOfGameMode.Adventure)
                        {
                            // End lies at y 53, just right of "Bonus" plus the mode's points
                            // figure measured in ArialNarrow. It therefore shifts right as that
                            // number gains digits.
                            Cues[cue].End = new Vector2(285 + ArialNarrow.MeasureString("Bonus").X +
                                ArialNarrow.MeasureString(Bonus.AdventurePoints.ToString()).X, 53);
                        }
                        else
                        {
                            Cues[cue].End = new Vector2(285 + ArialNarrow.MeasureString("Bonus").X +
                                ArialNarrow.MeasureString(Bonus.ArcadePoints.ToString()).X, 53);
                        }
                        Cues[cue].Speed = 0.00f;
                        Cues[cue].Colour = Colour;
                        // The bonus sound plays only when a slot was actually claimed.
                        MySoundBank.PlayCue("soundbonus");
                        break;
                    }
                }
            }
        }
        #endregion
    }
}
