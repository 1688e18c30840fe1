/*
 * Draws the player's fans and their overlays each frame. DrawPlayerFans walks the fan array below
 * PointerFan, drawing each active non-enemy fan's body and then calling DrawHotCold and DrawGold
 * for the heat arrows and the coin price badge. All three share one dimming rule: while the
 * pointer overlaps a fan, any other fan within 75 units of the selected fan is drawn black.
 * DrawHotCold and DrawGold also handle the fan at index PointerFan, which they draw without the
 * View shift so it stays in screen space with the pointer. Both store their offset in the shared
 * FanOffset field, and DrawHotCold stores its tint in Pointer.BlackOut, so these fields keep the
 * last drawn fan's values afterwards.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Xml.Serialization;
#endregion

namespace Blow
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Draws one arrow sprite per unit of the fan's Temperature: imagehot for 1 to 5 and
        /// imagecold for -1 to -5, spread around the fan's own angle in 24-degree steps. The match
        /// uses exact float equality, so 0 or any value outside those ten, including fractions such
        /// as 1.5, draws nothing.
        /// </summary>
        private void DrawHotCold(int Fan)
        {
            // The pointer fan's position is already in screen coordinates, so it gets no View
            // shift; every other fan is placed in the world by adding View.
            if (Fan == PointerFan) FanOffset = Vector2.Zero; else FanOffset = View;
            // The tint is black only when the pointer overlaps a fan and this fan is a different
            // one lying within 75 units of the selected fan; otherwise it is white. Because &&
            // binds before ||, the test reads as: not overlapping, or overlapping and (selected or
            // far). Fans[Pointer.SelectedFan] is indexed only once the overlap test holds.
            if (Pointer.Overlap != Overlapping.Fan || Pointer.Overlap == Overlapping.Fan && (Fan == Pointer.SelectedFan || Vector2.Distance(Fans[Pointer.SelectedFan].Position, Fans[Fan].Position) > 75)) Pointer.BlackOut = Color.White; else Pointer.BlackOut = Color.Black;

            // The origin sits at the horizontal centre, 35 pixels down from the top of the
            // texture, so each arrow rotates about that point rather than its corner; every arrow
            // below uses the same pivot.
            if (Fans[Fan].Temperature == 1f) spriteBatch.Draw(imagehot, Fans[Fan].Position + FanOffset, null, Pointer.BlackOut, MathHelper.ToRadians(Fans[Fan].Angle), new Vector2(imagehot.Width / 2, 35), 1f, SpriteEffects.None, 0f);
            else if (Fans[Fan].Temperature == 2f)
            {
                // Even counts straddle the fan's heading: two arrows at +12 and -12 degrees, four
                // at ±12 and ±36, keeping the same 24-degree spacing as the odd counts.
                spriteBatch.Draw(imagehot, Fans[Fan].Position + FanOffset, null, Pointer.BlackOut, MathHelper.ToRadians(Fans[Fan].Angle + 12), new Vector2(imagehot.Width / 2, 35), 1f, SpriteEffects.None, 0);
                spriteBatch.Draw(imagehot, Fans[Fan].Position + FanOffset, null, Pointer.BlackOut, MathHelper.ToRadians(Fans[Fan].Angle - 12), new Vector2(imagehot.Width / 2, 35), 1f, SpriteEffects.None, 0);
            }
            else if (Fans[Fan].Temperature == 3f)
            {
                // Odd counts keep one arrow on the heading: three arrows at 0 and ±24 degrees,
                // five at 0, ±24 and ±48.
                spriteBatch.Draw(imagehot, Fans[Fan].Position + FanOffset, null, Pointer.BlackOut, MathHelper.ToRadians(Fans[Fan].Angle + 24), new Vector2(imagehot.Width / 2, 35), 1f, SpriteEffects.None, 0);
                spriteBatch.Draw(imagehot, Fans[Fan].Position + FanOffset, null, Pointer.BlackOut, MathHelper.ToRadians(Fans[Fan].Angle - 24), new Vector2(imagehot.Width / 2, 35), 1f, SpriteEffects.None, 0);
                spriteBatch.Draw(imagehot, Fans[Fan].Position + FanOffset, null, Pointer.BlackOut, MathHelper.ToRadians(Fans[Fan].Angle), new Vector2(imagehot.Width / 2, 35), 1f, SpriteEffects.None, 0);
            }
            else if (Fans[Fan].Temperature == 4f)
            {
                spriteBatch.Draw(imagehot, Fans[Fan].Position + FanOffset, null, Pointer.BlackOut, MathHelper.ToRadians(Fans[Fan].Angle + 36), new Vector2(imagehot.Width / 2, 35), 1f, SpriteEffects.None, 0);
                spriteBatch.Draw(imagehot, Fans[Fan].Position + FanOffset, null, Pointer.BlackOut, MathHelper.ToRadians(Fans[Fan].Angle - 36), new Vector2(imagehot.Width / 2, 35), 1f, SpriteEffects.None, 0);
                spriteBatch.Draw(imagehot, Fans[Fan].Position + FanOffset, null, Pointer.BlackOut, MathHelper.ToRadians(Fans[Fan].Angle + 12), new Vector2(imagehot.Width / 2, 35), 1f, SpriteEffects.None, 0);
                spriteBatch.Draw(imagehot, Fans[Fan].Position + FanOffset, null, Pointer.BlackOut, MathHelper.ToRadians(Fans[Fan].Angle - 12), new Vector2(imagehot.Width / 2, 35), 1f, SpriteEffects.None, 0);
            }
            else if (Fans[Fan].Temperature == 5f)
            {
                spriteBatch.Draw(imagehot, Fans[Fan].Position + FanOffset, null, Pointer.BlackOut, MathHelper.ToRadians(Fans[Fan].Angle - 48), new Vector2(imagehot.Width / 2, 35), 1f, SpriteEffects.None, 0);
                spriteBatch.Draw(imagehot, Fans[Fan].Position + FanOffset, null, Pointer.BlackOut, MathHelper.ToRadians(Fans[Fan].Angle + 48), new Vector2(imagehot.Width / 2, 35), 1f, SpriteEffects.None, 0);
                spriteBatch.Draw(imagehot, Fans[Fan].Position + FanOffset, null, Pointer.BlackOut, MathHelper.ToRadians(Fans[Fan].Angle + 24), new Vector2(imagehot.Width / 2, 35), 1f, SpriteEffects.None, 0);
                spriteBatch.Draw(imagehot, Fans[Fan].Position + FanOffset, null, Pointer.BlackOut, MathHelper.ToRadians(Fans[Fan].Angle - 24), new Vector2(imagehot.Width / 2, 35), 1f, SpriteEffects.None, 0);
                spriteBatch.Draw(imagehot, Fans[Fan].Position + FanOffset, null, Pointer.BlackOut, MathHelper.ToRadians(Fans[Fan].Angle), new Vector2(imagehot.Width / 2, 35), 1f, SpriteEffects.None, 0);
            }
            else if (Fans[Fan].Temperature == -1f)
                spriteBatch.Draw(imagecold, Fans[Fan].Position + FanOffset, null, Pointer.BlackOut, MathHelper.ToRadians(Fans[Fan].Angle), new Vector2(imagecold.Width / 2, 35), 1f, SpriteEffects.None, 0f);
            else if (Fans[Fan].Temperature == -2f)
            {
                // Cold levels mirror the hot ones exactly, using imagecold with its own width for
                // the centre and the same 35-pixel pivot depth.
                spriteBatch.Draw(imagecold, Fans[Fan].Position + FanOffset, null, Pointer.BlackOut, MathHelper.ToRadians(Fans[Fan].Angle + 12), new Vector2(imagecold.Width / 2, 35), 1f, SpriteEffects.None, 0);
                spriteBatch.Draw(imagecold, Fans[Fan].Position + FanOffset, null, Pointer.BlackOut, MathHelper.ToRadians(Fans[Fan].Angle - 12), new Vector2(imagecold.Width / 2, 35), 1f, SpriteEffects.None, 0);
            }
            else if (Fans[Fan].Temperature == -3f)
            {
                spriteBatch.Draw(imagecold, Fans[Fan].Position + FanOffset, null, Pointer.BlackOut, MathHelper.ToRadians(Fans[Fan].Angle + 24), new Vector2(imagecold.Width / 2, 35), 1f, SpriteEffects.None, 0);
                spriteBatch.Draw(imagecold, Fans[Fan].Position + FanOffset, null, Pointer.BlackOut, MathHelper.ToRadians(Fans[Fan].Angle - 24), new Vector2(imagecold.Width / 2, 35), 1f, SpriteEffects.None, 0);
                spriteBatch.Draw(imagecold, Fans[Fan].Position + FanOffset, null, Pointer.BlackOut, MathHelper.ToRadians(Fans[Fan].Angle), new Vector2(imagecold.Width / 2, 35), 1f, SpriteEffects.None, 0);
            }
            else if (Fans[Fan].Temperature == -4f)
            {
                spriteBatch.Draw(imagecold, Fans[Fan].Position + FanOffset, null, Pointer.BlackOut, MathHelper.ToRadians(Fans[Fan].Angle + 36), new Vector2(imagecold.Width / 2, 35), 1f, SpriteEffects.None, 0);
                spriteBatch.Draw(imagecold, Fans[Fan].Position + FanOffset, null, Pointer.BlackOut, MathHelper.ToRadians(Fans[Fan].Angle - 36), new Vector2(imagecold.Width / 2, 35), 1f, SpriteEffects.None, 0);
                spriteBatch.Draw(imagecold, Fans[Fan].Position + FanOffset, null, Pointer.BlackOut, MathHelper.ToRadians(Fans[Fan].Angle + 12), new Vector2(imagecold.Width / 2, 35), 1f, SpriteEffects.None, 0);
                spriteBatch.Draw(imagecold, Fans[Fan].Position + FanOffset, null, Pointer.BlackOut, MathHelper.ToRadians(Fans[Fan].Angle - 12), new Vector2(imagecold.Width / 2, 35), 1f, SpriteEffects.None, 0);
            }
            else if (Fans[Fan].Temperature == -5f)
            {
                spriteBatch.Draw(imagecold, Fans[Fan].Position + FanOffset, null, Pointer.BlackOut, MathHelper.ToRadians(Fans[Fan].Angle - 48), new Vector2(imagecold.Width / 2, 35), 1f, SpriteEffects.None, 0);
                spriteBatch.Draw(imagecold, Fans[Fan].Position + FanOffset, null, Pointer.BlackOut, MathHelper.ToRadians(Fans[Fan].Angle + 48), new Vector2(imagecold.Width / 2, 35), 1f, SpriteEffects.None, 0);
                spriteBatch.Draw(imagecold, Fans[Fan].Position + FanOffset, null, Pointer.BlackOut, MathHelper.ToRadians(Fans[Fan].Angle + 24), new Vector2(imagecold.Width / 2, 35), 1f, SpriteEffects.None, 0);
                spriteBatch.Draw(imagecold, Fans[Fan].Position + FanOffset, null, Pointer.BlackOut, MathHelper.ToRadians(Fans[Fan].Angle - 24), new Vector2(imagecold.Width / 2, 35), 1f, SpriteEffects.None, 0);
                spriteBatch.Draw(imagecold, Fans[Fan].Position + FanOffset, null, Pointer.BlackOut, MathHelper.ToRadians(Fans[Fan].Angle), new Vector2(imagecold.Width / 2, 35), 1f, SpriteEffects.None, 0);
            }
        }

        /// <summary>
        /// Draws the price badge for a fan: a coin placed 17 units back from the fan along its
        /// angle, with the cost written over it. A fan blowing a wheel shows a small coin under a
        /// gear that turns with that wheel, plus the fixed WheelCost. Any other fan shows a larger
        /// coin and a cost of its truncated Speed plus 2.
        /// </summary>
        private void DrawGold(int Fan)
        {
            // Same screen-versus-world choice as in DrawHotCold, repeated so this method does not
            // depend on DrawHotCold having run first for the same fan.
            if (Fan == PointerFan) FanOffset = Vector2.Zero; else FanOffset = View;
            // Same proximity test as the arrows, but FollowKing or WonLevel also force the bright
            // branch, so no badge is dimmed while either is set. The bright and dim branches
            // differ in colours and in whether the unaffordable marker can appear.
            if (Pointer.Overlap != Overlapping.Fan || FollowKing || WonLevel || Pointer.Overlap == Overlapping.Fan && (Fan == Pointer.SelectedFan || Vector2.Distance(Fans[Pointer.SelectedFan].Position, Fans[Fan].Position) > 75))
            {
                // Wheel styling applies both to a placed fan blowing a wheel and to the pointer
                // fan when the pointer itself is flagged as blowing a wheel.
                if (Fans[Fan].IsBlowingWheel || Fan == PointerFan && Pointer.IsBlowingWheel)
                {
                    // Each call recomputes the same anchor: fan position plus offset, minus
                    // MyMath.GetVector of the angle in radians times 17. Here the coin is tinted
                    // black at 0.35 scale, as a dark backing for the gear.
                    spriteBatch.Draw(imagegold, Fans[Fan].Position + FanOffset - MyMath.GetVector(MathHelper.ToRadians(Fans[Fan].Angle)) * 17, null, Color.Black, 0, new Vector2(imagegold.Width / 2, imagegold.Height / 2), .35f, SpriteEffects.None, 0);
                    spriteBatch.Draw(imagegear, Fans[Fan].Position + FanOffset - MyMath.GetVector(MathHelper.ToRadians(Fans[Fan].Angle)) * 17, null, Color.White, MathHelper.ToRadians(Wheels[Fans[Fan].MyWheel].Rotation), new Vector2(imagegear.Width / 2, imagegear.Height / 2), .35f, SpriteEffects.None, 0);
                    // The gear is drawn twice with the same rotation, first white and then black
                    // at alpha 128 on top, which darkens it by about half. Its angle comes from
                    // Wheels[Fans[Fan].MyWheel], so MyWheel must be a valid index into Wheels
                    // whenever this branch is taken.
                    spriteBatch.Draw(imagegear, Fans[Fan].Position + FanOffset - MyMath.GetVector(MathHelper.ToRadians(Fans[Fan].Angle)) * 17, null, new Color(0, 0, 0, 128), MathHelper.ToRadians(Wheels[Fans[Fan].MyWheel].Rotation), new Vector2(imagegear.Width / 2, imagegear.Height / 2), .35f, SpriteEffects.None, 0);
                    // Only the pointer fan can show the imageno marker, and only when Gold.Total
                    // is less than WheelCost; a total exactly equal to the cost counts as
                    // affordable.
                    if (Fan == PointerFan && Gold.Total - WheelCost < 0) spriteBatch.Draw(imageno, Fans[Fan].Position + FanOffset - MyMath.GetVector(MathHelper.ToRadians(Fans[Fan].Angle)) * 17, null, Color.White, 0, new Vector2(imageno.Width / 2, imageno.Height / 2), 1f, SpriteEffects.None, 0);
                    // The text is moved 2 pixels below the anchor, then centred by half its
                    // measured width and half the height of "H", so every number shares one
                    // vertical centre whatever its digits.
                    spriteBatch.DrawString(ArialNarrow, WheelCost.ToString(), new Vector2(Fans[Fan].Position.X, Fans[Fan].Position.Y + 2) + FanOffset - MyMath.GetVector(MathHelper.ToRadians(Fans[Fan].Angle)) * 17, Color.Gold, 0, new Vector2(ArialNarrow.MeasureString(WheelCost.ToString()).X / 2, ArialNarrow.MeasureString("H").Y / 2), 1f, SpriteEffects.None, 0);
                }
                else
                {
                    // Plain fans get a bigger coin at 0.5 scale, drawn white and then overlaid in
                    // black at alpha 192, which leaves it at roughly a quarter of its brightness.
                    spriteBatch.Draw(imagegold, Fans[Fan].Position + FanOffset - MyMath.GetVector(MathHelper.ToRadians(Fans[Fan].Angle)) * 17, null, Color.White, 0, new Vector2(imagegold.Width / 2, imagegold.Height / 2), .5f, SpriteEffects.None, 0);
                    spriteBatch.Draw(imagegold, Fans[Fan].Position + FanOffset - MyMath.GetVector(MathHelper.ToRadians(Fans[Fan].Angle)) * 17, null, new Color(0, 0, 0, 192), 0, new Vector2(imagegold.Width / 2, imagegold.Height / 2), .5f, SpriteEffects.None, 0);
                    // Cost is (int)Speed + 2, which truncates toward zero: a Speed of 3.7 costs 5,
                    // and with a Gold.Total of 4 the imageno marker is drawn.
                    if (Fan == PointerFan && Gold.Total - ((int)Fans[PointerFan].Speed + 2) < 0) spriteBatch.Draw(imageno, Fans[Fan].Position + FanOffset - MyMath.GetVector(MathHelper.ToRadians(Fans[Fan].Angle)) * 17, null, Color.White, 0, new Vector2(imageno.Width / 2, imageno.Height / 2), 1f, SpriteEffects.None, 0);
                    // The same price expression is rebuilt for the text and for its measurement,
                    // so any change to the price must be made in every copy, including the dimmed
                    // branch below.
                    spriteBatch.DrawString(ArialNarrow, ((int)Fans[Fan].Speed + 2).ToString(), new Vector2(Fans[Fan].Position.X, Fans[Fan].Position.Y + 2) + FanOffset - MyMath.GetVector(MathHelper.ToRadians(Fans[Fan].Angle)) * 17, Color.Gold, 0, new Vector2(ArialNarrow.MeasureString(((int)Fans[Fan].Speed + 2).ToString()).X / 2, ArialNarrow.MeasureString("H").Y / 2), 1f, SpriteEffects.None, 0);
                }
            }
            else
            {
                // Dimmed badges draw both coin and gear fully black and never show imageno, even
                // for the pointer fan.
                if (Fans[Fan].IsBlowingWheel || Fan == PointerFan && Pointer.IsBlowingWheel)
                {
                    spriteBatch.Draw(imagegold, Fans[Fan].Position + FanOffset - MyMath.GetVector(MathHelper.ToRadians(Fans[Fan].Angle)) * 17, null, Color.Black, 0, new Vector2(imagegold.Width / 2, imagegold.Height / 2), .35f, SpriteEffects.None, 0);
                    spriteBatch.Draw(imagegear, Fans[Fan].Position + FanOffset - MyMath.GetVector(MathHelper.ToRadians(Fans[Fan].Angle)) * 17, null, Color.Black, MathHelper.ToRadians(Wheels[Fans[Fan].MyWheel].Rotation), new Vector2(imagegear.Width / 2, imagegear.Height / 2), .35f, SpriteEffects.None, 0);
                    // Halving each channel of Color.Gold (255, 215, 0) gives (127, 107, 0), a
                    // darkened gold that matches the dimmed fan.
                    spriteBatch.DrawString(ArialNarrow, WheelCost.ToString(), new Vector2(Fans[Fan].Position.X, Fans[Fan].Position.Y + 2) + FanOffset - MyMath.GetVector(MathHelper.ToRadians(Fans[Fan].Angle)) * 17, new Color((byte)(Color.Gold.R / 2), (byte)(Color.Gold.G / 2), (byte)(Color.Gold.B / 2)), 0, new Vector2(ArialNarrow.MeasureString(WheelCost.ToString()).X / 2, ArialNarrow.MeasureString("H").Y / 2), 1f, SpriteEffects.None, 0);
                }
                else
                {
                    spriteBatch.Draw(imagegold, Fans[Fan].Position + FanOffset - MyMath.GetVector(MathHelper.ToRadians(Fans[Fan].Angle)) * 17, null, Color.Black, 0, new Vector2(imagegold.Width / 2, imagegold.Height / 2), .5f, SpriteEffects.None, 0);
                    // This fixed colour (128, 108, 0) is within one step per channel of the halved
                    // gold used for the wheel cost above.
                    spriteBatch.DrawString(ArialNarrow, ((int)Fans[Fan].Speed + 2).ToString(), new Vector2(Fans[Fan].Position.X, Fans[Fan].Position.Y + 2) + FanOffset - MyMath.GetVector(MathHelper.ToRadians(Fans[Fan].Angle)) * 17, new Color(128, 128 - 20, 0), 0, new Vector2(ArialNarrow.MeasureString(((int)Fans[Fan].Speed + 2).ToString()).X / 2, ArialNarrow.MeasureString("H").Y / 2), 1f, SpriteEffects.None, 0);
                }
            }
        }

        /// <summary>
        /// Draws the body of each active, non-enemy fan whose index is below PointerFan, then its
        /// arrows and badge. Because of the loop bound, the pointer fan and any fans stored after
        /// it are not drawn here.
        /// </summary>
        private void DrawPlayerFans()
        {
            for (int I = 0; I < PointerFan; I++)
                if (Fans[I].Active && !Fans[I].Enemy)
                {
                    // The body tint follows the same 75-unit rule as the overlays. The sprite
                    // comes from imagefans[Frame - 1], so Frame counts from 1 and a Frame of 0
                    // would index out of range. The origin uses imagefan's size, so each frame is
                    // centred correctly only if it has that same size.
                    if (Pointer.Overlap != Overlapping.Fan || (Pointer.Overlap == Overlapping.Fan && (Vector2.Distance(Fans[I].Position, Fans[Pointer.SelectedFan].Position) > 75 || I == Pointer.SelectedFan)))
                        spriteBatch.Draw(imagefans[Fans[I].Frame - 1], Fans[I].Position + View, null, Color.White, MathHelper.ToRadians(Fans[I].Angle), new Vector2(imagefan.Width / 2, imagefan.Height / 2), 1f, SpriteEffects.None, 0f);
                    else
                        spriteBatch.Draw(imagefans[Fans[I].Frame - 1], Fans[I].Position + View, null, Color.Black, MathHelper.ToRadians(Fans[I].Angle), new Vector2(imagefan.Width / 2, imagefan.Height / 2), 1f, SpriteEffects.None, 0f);
                    // Overlays are issued after the body so that, with every draw at layer depth
                    // 0, they land on top when the batch keeps submission order; DrawGold runs
                    // last, so the badge is drawn over the arrows.
                    DrawHotCold(I);
                    DrawGold(I);
                }
        }

        /// <summary>
        /// Draws the aiming guide for the pointer fan, faded by Pointer.FadeGuide.
        /// </summary>
        private void DrawGuideDots()
        {
            // No View is added, matching the pointer fan's screen-space placement. Alpha is 255 -
            // FadeGuide, so a FadeGuide of 0 shows the dots fully and 255 hides them. The origin
            // sits 38 pixels above the texture's bottom, so the dots turn with the fan about that
            // point and reach toward the texture's top edge.
            spriteBatch.Draw(imagedots, Fans[PointerFan].Position, null, new Color(255, 255, 255, 255 - Pointer.FadeGuide), MathHelper.ToRadians(Fans[PointerFan].Angle), new Vector2(imagedots.Width / 2, imagedots.Height - 38), 1f, SpriteEffects.None, 0f);
        }

    }
}
