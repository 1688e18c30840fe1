/*
 * Renders one frame for whichever screen is current. It picks a branch from CurrentView first
 * (controls, flame collection, how-to-play, credits) and otherwise from CurrentState (loading,
 * logo, title, trial, ending, play). Every sprite goes through one SpriteBatch begun in Deferred
 * mode with non-premultiplied blending, so sprites appear in the order they are queued and each
 * later call covers the earlier ones; the layering inside every branch depends on that order. The
 * play branch draws the level's object arrays offset by View, then puts the HUD, the fan guide and
 * the off-screen markers on top. After the chosen branch, the pause and help overlays, the screen
 * fade, a countdown that triggers saving and the level-loading caption run for every screen before
 * the batch is ended.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Blow
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// The framework calls this once per frame after Update. Besides drawing, it writes
        /// ViewFlamePositions, Pointer.GuideColour, SaveGameRequested and LevelCompleteCounter, and
        /// it may call SaveData, so those side effects happen once for each frame that is drawn.
        /// </summary>
        protected override void Draw(GameTime gameTime)
        {
            // Any pixel no sprite covers stays black, for example around the logo image on the
            // logo screen or outside the title picture.
            graphics.GraphicsDevice.Clear(Color.Black);
            // Deferred sorting keeps the call order, so the order of the calls below is the
            // z-order. NonPremultiplied blending treats every Color's alpha byte as straight
            // alpha. The 128-alpha yellow highlights, the 150-alpha dimming box and the faded
            // drops below blend correctly only under this blend state.
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
            // The controls screen is a fixed picture with labels placed at hard-coded pixel rows.
            // Each label's Y has to match a button drawn in imagecontrols, so moving a label means
            // checking it against that image.
            if (CurrentView == ViewState.Controls)
            {
                // An origin of half the texture's width and height centres each full-screen image
                // on Center. The same pattern is used for almost every centred sprite in this
                // method.
                spriteBatch.Draw(imagebackdrop, Center, null, Color.White, 0f, new Vector2(imagebackdrop.Width / 2, imagebackdrop.Height / 2), 1f, SpriteEffects.None, 0f);
                spriteBatch.Draw(imagecontrols, Center, null, Color.White, 0f, new Vector2(imagecontrols.Width / 2, imagecontrols.Height / 2), 1f, SpriteEffects.None, 0f);
                // The right-hand labels are right-aligned to x 1130 by subtracting each string's
                // measured width. For example, a label 150 px wide starts at x 980. The origin's
                // Y, half the height of "H" as measured by BubbleGum, lifts each label so the
                // given row Y falls near its middle.
                spriteBatch.DrawString(ArialNarrow, "Speed Select", new Vector2(1130f - ArialNarrow.MeasureString("Speed Select").X, 160f), Color.White, 0f, new Vector2(0.0f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                spriteBatch.DrawString(ArialNarrow, "Quick Flames View", new Vector2(1130f - ArialNarrow.MeasureString("Quick Flames View").X, 211f), Color.White, 0f, new Vector2(0.0f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                spriteBatch.DrawString(ArialNarrow, "Place/Remove Fan", new Vector2(1130f - ArialNarrow.MeasureString("Place/Remove Fan").X, 262f), Color.White, 0f, new Vector2(0.0f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                spriteBatch.DrawString(ArialNarrow, "Pause", new Vector2(1130f - ArialNarrow.MeasureString("Pause").X, 315f), Color.White, 0f, new Vector2(0.0f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                spriteBatch.DrawString(ArialNarrow, "Scroll Screen", new Vector2(1130f - ArialNarrow.MeasureString("Scroll Screen").X, 366f), Color.White, 0f, new Vector2(0.0f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                spriteBatch.DrawString(ArialNarrow, "Rotate Guide Right", new Vector2(1130f - ArialNarrow.MeasureString("Rotate Guide Right").X, 426f), Color.White, 0f, new Vector2(0.0f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                spriteBatch.DrawString(ArialNarrow, "Toggle Zoom", new Vector2(1130f - ArialNarrow.MeasureString("Toggle Zoom").X, 481f), Color.White, 0f, new Vector2(0.0f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                // The left-hand labels start at x 150 and grow rightwards. Their rows (160, 211,
                // 270, 426, 481) do not all match the right column's rows, because each one
                // follows its own button in the picture.
                spriteBatch.DrawString(ArialNarrow, "Call/Cancel King Bubble", new Vector2(150f, 160f), Color.White, 0f, new Vector2(0.0f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                spriteBatch.DrawString(ArialNarrow, "Move Guide", new Vector2(150f, 211f), Color.White, 0f, new Vector2(0.0f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                spriteBatch.DrawString(ArialNarrow, "Set Temperature", new Vector2(150f, 270f), Color.White, 0f, new Vector2(0.0f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                spriteBatch.DrawString(ArialNarrow, "Rotate Guide Left", new Vector2(150f, 426f), Color.White, 0f, new Vector2(0.0f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                spriteBatch.DrawString(ArialNarrow, "Toggle Focus", new Vector2(150f, 481f), Color.White, 0f, new Vector2(0.0f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                // The interface frame is drawn after the labels, so it covers any part of them
                // that reaches its border. The title and the exit prompt that follow are drawn on
                // top of the frame.
                spriteBatch.Draw(imageuserinterface, Center, null, Color.White, 0f, new Vector2(imageuserinterface.Width / 2, imageuserinterface.Height / 2), 1f, SpriteEffects.None, 0f);
                // The origin X of half the title's width centres "CONTROLS" on x 640. This title
                // pattern repeats for the other menu screens below.
                spriteBatch.DrawString(BubbleGum, "CONTROLS", new Vector2(640f, 56f), Color.SkyBlue, 0f, new Vector2(BubbleGum.MeasureString("CONTROLS").X / 2f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                // The button sprite's origin is its left edge at mid-height, so it starts at x
                // 270. The word beside it starts 45 px further right (315 − 270 = 45) and sits 2
                // px lower, so the pair lines up as "[B] EXIT".
                spriteBatch.Draw(imagebuttonb, new Vector2(270f, 667f), null, Color.White, 0f, new Vector2(0.0f, imagebuttonb.Height / 2), 1f, SpriteEffects.None, 0f);
                spriteBatch.DrawString(BubbleGum, "EXIT", new Vector2(315f, 669f), Color.LightCoral, 0f, new Vector2(0.0f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
            }
            else
            {
                // The flame collection screen is a scrolling grid of four columns, one cell per
                // flame image. FlameView.ViewY is added to every Y, so changing ViewY scrolls the
                // headings, the cells, the row bonuses and the rarity bonuses together.
                if (CurrentView == ViewState.Flames)
                {
                    spriteBatch.Draw(imagebackdrop, Center, null, Color.White, 0f, new Vector2(imagebackdrop.Width / 2, imagebackdrop.Height / 2), 1f, SpriteEffects.None, 0f);
                    // The rarity headings sit 800 px apart, which is four grid rows of 200 px, so
                    // each heading lies above a block of four rows. For example, with ViewY −800
                    // "uncommon" lands at y 125, where "common" sits at ViewY 0. They are drawn at
                    // 0.75 scale.
                    spriteBatch.DrawString(BubbleGum, "common", new Vector2(640f, FlameView.ViewY + 125f), Color.LightGray, 0f, new Vector2(BubbleGum.MeasureString("common").X / 2f, BubbleGum.MeasureString("H").Y / 2f), 0.75f, SpriteEffects.None, 0f);
                    spriteBatch.DrawString(BubbleGum, "uncommon", new Vector2(640f, FlameView.ViewY + 925f), Color.SkyBlue, 0f, new Vector2(BubbleGum.MeasureString("uncommon").X / 2f, BubbleGum.MeasureString("H").Y / 2f), 0.75f, SpriteEffects.None, 0f);
                    spriteBatch.DrawString(BubbleGum, "rare", new Vector2(640f, FlameView.ViewY + 1725f), Color.LawnGreen, 0f, new Vector2(BubbleGum.MeasureString("rare").X / 2f, BubbleGum.MeasureString("H").Y / 2f), 0.75f, SpriteEffects.None, 0f);
                    spriteBatch.DrawString(BubbleGum, "very rare", new Vector2(640f, FlameView.ViewY + 2525f), Color.Orange, 0f, new Vector2(BubbleGum.MeasureString("very rare").X / 2f, BubbleGum.MeasureString("H").Y / 2f), 0.75f, SpriteEffects.None, 0f);
                    spriteBatch.DrawString(BubbleGum, "ultra rare", new Vector2(640f, FlameView.ViewY + 3325f), Color.Red, 0f, new Vector2(BubbleGum.MeasureString("ultra rare").X / 2f, BubbleGum.MeasureString("H").Y / 2f), 0.75f, SpriteEffects.None, 0f);
                    spriteBatch.DrawString(BubbleGum, "legendary", new Vector2(640f, FlameView.ViewY + 4125f), Color.Violet, 0f, new Vector2(BubbleGum.MeasureString("legendary").X / 2f, BubbleGum.MeasureString("H").Y / 2f), 0.75f, SpriteEffects.None, 0f);
                    // The row count is imageflames.Length / 4 using integer division, so with 96
                    // images there are 24 rows. Any images beyond a multiple of four would get no
                    // cell. ViewFlamePositions and Player.Flames must hold at least rows × 4
                    // entries.
                    for (int row = 0; row < imageflames.Length / 4; ++row)
                    {
                        for (int column = 0; column < 4; ++column)
                        {
                            // Cell index = column + row × 4, and its centre is (column × 256 +
                            // 256, row × 200 + 200 + ViewY). For example, index 5 is row 1, column
                            // 1, centred at (512, 400 + ViewY). The centre is stored in
                            // ViewFlamePositions every frame, so that array always matches the
                            // current scroll.
                            ViewFlamePositions[column + row * 4] = new Vector2(column * 256 + 256, row * 200 + 200 + FlameView.ViewY);
                            // Player.Flames holds a count per flame index. Any count above zero
                            // draws the flame through DrawFlame, and a count of zero or less shows
                            // the empty slot with a red "?".
                            if (Player.Flames[column + row * 4] > 0)
                            {
                                // The only difference between these two calls is the last
                                // argument: false for the cell the pointer has selected while
                                // overlapping a flame, true for every other owned cell.
                                if (Pointer.Overlap == Overlapping.Flame && Pointer.SelectedFlame == column + row * 4)
                                    DrawFlame(imageflames[column + row * 4], Player.Flames[column + row * 4], new Vector2(column * 256 + 256, row * 200 + 200 + FlameView.ViewY), false);
                                else
                                    DrawFlame(imageflames[column + row * 4], Player.Flames[column + row * 4], new Vector2(column * 256 + 256, row * 200 + 200 + FlameView.ViewY), true);
                            }
                            else
                            {
                                // The "?" uses the measured size of "?" for both origin axes, so
                                // it is centred exactly on the cell's centre, on top of the
                                // empty-slot image.
                                spriteBatch.Draw(imagenoflame, new Vector2(column * 256 + 256, row * 200 + 200 + FlameView.ViewY), null, Color.White, 0f, new Vector2(imagenoflame.Width / 2, imagenoflame.Height / 2), 1f, SpriteEffects.None, 0f);
                                spriteBatch.DrawString(BubbleGum, "?", new Vector2(column * 256 + 256, row * 200 + 200 + FlameView.ViewY), Color.Red, 0f, new Vector2(BubbleGum.MeasureString("?").X / 2f, BubbleGum.MeasureString("?").Y / 2f), 1f, SpriteEffects.None, 0f);
                            }
                            // The buy bar, and for some cells a sell bar, appear only on the
                            // selected cell and only when a game mode is set. Every other cell,
                            // including all cells when GameMode is None, shows just its sell
                            // value, (index + 1) × 2, in gold 75 px below its centre.
                            if (Pointer.Overlap == Overlapping.Flame && Pointer.SelectedFlame == column + row * 4 && GameMode != TypeOfGameMode.None)
                            {
                                // The sell bar needs the flame to be owned and the game to be in
                                // Adventure mode. Arcade players see only the buy bar on the
                                // selected cell.
                                if (Player.Flames[Pointer.SelectedFlame] > 0 && GameMode == TypeOfGameMode.Adventure)
                                {
                                    // The sell bar slides downward as FlameView.SellCounter goes
                                    // from 0 to 5. Lerp(−25, 0, counter / 5) gives −25 at 0 and 0
                                    // at 5, so the bar moves from 50 px to 75 px below the cell
                                    // centre. Counters outside 0–5 carry the bar past those ends.
                                    spriteBatch.Draw(imageviewflamebar, new Vector2(column * 256 + 256, row * 200 + 200 + FlameView.ViewY + 75f + MathHelper.Lerp(-25f, 0.0f, FlameView.SellCounter / 5f)), null, Color.White, 0f, new Vector2(imageviewflamebar.Width / 2, imageviewflamebar.Height / 2), 1f, SpriteEffects.None, 0f);
                                    // The price is (index + 1) × 2, so index 5 reads "sell $12".
                                    // Its X is the midpoint between the A button's right edge
                                    // (centre − 61 + half the button width) and the bar's right
                                    // edge (centre + half the bar width), which centres the text
                                    // in the space right of the button.
                                    spriteBatch.DrawString(ArialNarrow, "sell $" + ((column + row * 4 + 1) * 2), new Vector2(column * 256 + 256 - 61 + imagebuttona.Width / 2 + (column * 256 + 256 + imageviewflamebar.Width / 2 - (column * 256 + 256 - 61 + imagebuttona.Width / 2)) / 2, (float)(row * 200 + 200 + FlameView.ViewY + 75.0 + MathHelper.Lerp(-25f, 0.0f, FlameView.SellCounter / 5f) + 2.0)), Color.Gold, 0f, new Vector2(ArialNarrow.MeasureString("sell $" + ((column + row * 4 + 1) * 2)).X / 2f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                                    // The A button is centred 61 px left of the cell centre on the
                                    // sell bar, and its slide offset matches the bar's.
                                    spriteBatch.Draw(imagebuttona, new Vector2(column * 256 + 256 - 61, row * 200 + 200 + FlameView.ViewY + 75f + MathHelper.Lerp(-25f, 0.0f, FlameView.SellCounter / 5f)), null, Color.White, 0f, new Vector2(imagebuttona.Width / 2, imagebuttona.Height / 2), 1f, SpriteEffects.None, 0f);
                                }
                                // The buy bar mirrors the sell bar above the cell. Subtracting the
                                // same Lerp value moves it from 50 px above the centre at
                                // SellCounter 0 to 75 px above at 5, so the two bars open apart
                                // together.
                                spriteBatch.Draw(imageviewflamebar, new Vector2(column * 256 + 256, row * 200 + 200 + FlameView.ViewY - 75f - MathHelper.Lerp(-25f, 0.0f, FlameView.SellCounter / 5f)), null, Color.White, 0f, new Vector2(imageviewflamebar.Width / 2, imageviewflamebar.Height / 2), 1f, SpriteEffects.None, 0f);
                                // The buy price is (index + 1) × FlameCost, so it rises with grid
                                // position. With FlameCost 10, index 5 costs 60. The price turns
                                // red when it exceeds Bonus.AdventurePoints and light green when
                                // it is equal or lower.
                                if ((column + row * 4 + 1) * FlameCost > Bonus.AdventurePoints)
                                    spriteBatch.DrawString(ArialNarrow, "buy " + ((column + row * 4 + 1) * FlameCost), new Vector2(column * 256 + 256 - 61 + imagebuttona.Width / 2 + (column * 256 + 256 + imageviewflamebar.Width / 2 - (column * 256 + 256 - 61 + imagebuttona.Width / 2)) / 2, (float)(row * 200 + 200 + FlameView.ViewY - 75.0 - MathHelper.Lerp(-25f, 0.0f, FlameView.SellCounter / 5f) + 2.0)), Color.Red, 0f, new Vector2(ArialNarrow.MeasureString("buy " + ((column + row * 4 + 1) * FlameCost)).X / 2f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                                else
                                    spriteBatch.DrawString(ArialNarrow, "buy " + ((column + row * 4 + 1) * FlameCost), new Vector2(column * 256 + 256 - 61 + imagebuttona.Width / 2 + (column * 256 + 256 + imageviewflamebar.Width / 2 - (column * 256 + 256 - 61 + imagebuttona.Width / 2)) / 2, (float)(row * 200 + 200 + FlameView.ViewY - 75.0 - MathHelper.Lerp(-25f, 0.0f, FlameView.SellCounter / 5f) + 2.0)), Color.LightGreen, 0f, new Vector2(ArialNarrow.MeasureString("buy " + ((column + row * 4 + 1) * FlameCost)).X / 2f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                                // The X button on the buy bar uses the same 61 px left offset as
                                // the A button on the sell bar.
                                spriteBatch.Draw(imagebuttonx, new Vector2(column * 256 + 256 - 61, row * 200 + 200 + FlameView.ViewY - 75f - MathHelper.Lerp(-25f, 0.0f, FlameView.SellCounter / 5f)), null, Color.White, 0f, new Vector2(imagebuttonx.Width / 2, imagebuttonx.Height / 2), 1f, SpriteEffects.None, 0f);
                            }
                            else
                                spriteBatch.DrawString(ArialNarrow, ((column + row * 4 + 1) * 2).ToString(), new Vector2(column * 256 + 256, row * 200 + 200 + FlameView.ViewY + 75f), Color.Gold, 0f, new Vector2(ArialNarrow.MeasureString(((column + row * 4 + 1) * 2).ToString()).X / 2f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                        }
                        // Each row's multiplier badge sits at x 1110, right of the four cells,
                        // level with the row's centre. The text is drawn 2 px lower than the
                        // badge.
                        spriteBatch.Draw(imagerowbonus, new Vector2(1110f, row * 200 + 200 + FlameView.ViewY), null, Color.White, 0f, new Vector2(imagerowbonus.Width / 2, imagerowbonus.Height / 2), 1f, SpriteEffects.None, 0f);
                        // The label is "x" followed by FlameView.Rows[row], so that array needs
                        // one entry per grid row.
                        spriteBatch.DrawString(ArialNarrow, "x" + FlameView.Rows[row], new Vector2(1110f, row * 200 + 200 + FlameView.ViewY + 2f), Color.White, 0f, new Vector2(ArialNarrow.MeasureString("x" + FlameView.Rows[row]).X / 2f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                        // Comparing float division with integer division is true only when row is
                        // a multiple of 4. For row 4 both sides are 1; for row 5 the left side is
                        // 1.25 and the right side is 1. So the rarity badge appears once per
                        // four-row rarity block.
                        if (row / 4f == row / 4)
                        {
                            // The rarity badge is centred at x 640, 500 px below the block's first
                            // row centre. For row 0 that is y 500 + ViewY, halfway between rows 1
                            // and 2. FlameView.Rarities[row / 4] selects one multiplier per block.
                            spriteBatch.Draw(imageraritybonus, new Vector2(640f, row * 200 + 500 + FlameView.ViewY), null, Color.White, 0f, new Vector2(imageraritybonus.Width / 2, imageraritybonus.Height / 2), 1f, SpriteEffects.None, 0f);
                            spriteBatch.DrawString(ArialNarrow, "x" + FlameView.Rarities[row / 4], new Vector2(640f, row * 200 + 500 + FlameView.ViewY + 2f), Color.White, 0f, new Vector2(ArialNarrow.MeasureString("x" + FlameView.Rarities[row / 4]).X / 2f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                        }
                    }
                    // The interface frame is drawn after the grid, so scrolled cells pass under
                    // it. The header, footer and money pointer that follow are drawn over the
                    // frame.
                    spriteBatch.Draw(imageuserinterface, Center, null, Color.White, 0f, new Vector2(imageuserinterface.Width / 2, imageuserinterface.Height / 2), 1f, SpriteEffects.None, 0f);
                    if (GameMode == TypeOfGameMode.Adventure)
                    {
                        // "Gold " is drawn first, and the amount is placed right after it by
                        // adding the measured width of "Gold ", so the two colours read as one
                        // phrase starting at x 270.
                        spriteBatch.DrawString(BubbleGum, "Gold ", new Vector2(270f, 56f), Color.Gold, 0f, new Vector2(0.0f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                        if (GameMode == TypeOfGameMode.Adventure)
                            spriteBatch.DrawString(BubbleGum, "$" + Gold.Total, new Vector2(270f + BubbleGum.MeasureString("Gold ").X, 56f), Color.White, 0f, new Vector2(0.0f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                        else
                            spriteBatch.DrawString(BubbleGum, "$" + Player.Gold, new Vector2(270f + BubbleGum.MeasureString("Gold ").X, 56f), Color.White, 0f, new Vector2(0.0f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                        // The label and the number are drawn separately to colour them
                        // differently. Both start from 640 minus half the width of the full string
                        // "Bonus N", so the pair is centred as a whole. The number is shifted
                        // right by the width of "Bonus ".
                        spriteBatch.DrawString(ArialNarrow, "Bonus", new Vector2(640f - ArialNarrow.MeasureString("Bonus " + Bonus.AdventurePoints).X / 2f, 669f), Color.Orange, 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                        spriteBatch.DrawString(ArialNarrow, Bonus.AdventurePoints.ToString(), new Vector2((float)(640.0 - ArialNarrow.MeasureString("Bonus " + Bonus.AdventurePoints).X / 2.0 + ArialNarrow.MeasureString("Bonus ").X), 669f), Color.White, 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                    }
                    // The signed-in-gamer collection returns null for a player index with no one
                    // signed in. In that case the header falls back to the word "Player".
                    // ActiveProfile is cast to PlayerIndex, so it must be a valid index.
                    if (Gamer.SignedInGamers[(PlayerIndex)ActiveProfile] != null)
                    {
                        var gamer = Gamer.SignedInGamers[(PlayerIndex)ActiveProfile];
                        // The gamertag is centred on x 640 at 0.75 scale, just above the level bar
                        // drawn next.
                        spriteBatch.DrawString(ArialNarrow, gamer.Gamertag, new Vector2(640f, 54f), Color.SkyBlue, 0f, new Vector2(ArialNarrow.MeasureString(gamer.Gamertag).X / 2f, ArialNarrow.MeasureString("H").Y / 2f), 0.75f, SpriteEffects.None, 0f);
                    }
                    else
                        spriteBatch.DrawString(ArialNarrow, "Player", new Vector2(640f, 54f), Color.SkyBlue, 0f, new Vector2(ArialNarrow.MeasureString("Player").X / 2f, ArialNarrow.MeasureString("H").Y / 2f), 0.75f, SpriteEffects.None, 0f);
                    // The total bar centred at (640, 88) carries three texts. The level, inset 5
                    // px from the bar's left edge, and the skill name, inset 5 px from its right
                    // edge, bracket the point total centred on 640.
                    spriteBatch.Draw(imagetotal, new Vector2(640f, 88f), null, Color.White, 0f, new Vector2(imagetotal.Width / 2, imagetotal.Height / 2), 1f, SpriteEffects.None, 0f);
                    spriteBatch.DrawString(ArialNarrow, "Level ", new Vector2(640 - imagetotal.Width / 2 + 5, 90f), new Color(204, 255, 0), 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                    spriteBatch.DrawString(ArialNarrow, SkillLevel.ToString(), new Vector2((float)(640 - imagetotal.Width / 2 + ArialNarrow.MeasureString("Level ").X + 5.0), 90f), Color.White, 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                    // The skill name is right-aligned by subtracting its measured width from the
                    // bar's right edge less 5 px, so names of any length end at the same point.
                    spriteBatch.DrawString(ArialNarrow, Player.SkillName, new Vector2((float)(640 + imagetotal.Width / 2 - ArialNarrow.MeasureString(Player.SkillName).X - 5.0), 90f), Color.Wheat, 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                    spriteBatch.DrawString(ArialNarrow, PointTotal.ToString(), new Vector2(640f, 90f), Color.LightGreen, 0f, new Vector2(ArialNarrow.MeasureString(PointTotal.ToString()).X / 2f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                    // Only Arcade mode shows experience here. The number and " XP" are
                    // right-aligned as one string ending at x 1010, and the suffix is shifted
                    // right by the number's measured width.
                    if (GameMode == TypeOfGameMode.Arcade)
                    {
                        spriteBatch.DrawString(ArialNarrow, Bonus.ArcadePoints.ToString(), new Vector2(1010f - ArialNarrow.MeasureString(Bonus.ArcadePoints + " XP").X, 56f), Color.White, 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                        spriteBatch.DrawString(ArialNarrow, " XP", new Vector2((float)(1010.0 - ArialNarrow.MeasureString(Bonus.ArcadePoints + " XP").X + ArialNarrow.MeasureString(Bonus.ArcadePoints.ToString()).X), 56f), Color.Tomato, 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                    }
                    // EXIT and HELP frame the footer. The Y button's left edge is placed at 1010
                    // minus its width, so it ends at x 1010, and "HELP" is right-aligned to x 965,
                    // 45 px left of that.
                    spriteBatch.Draw(imagebuttonb, new Vector2(270f, 667f), null, Color.White, 0f, new Vector2(0.0f, imagebuttonb.Height / 2), 1f, SpriteEffects.None, 0f);
                    spriteBatch.DrawString(BubbleGum, "EXIT", new Vector2(315f, 669f), Color.LightCoral, 0f, new Vector2(0.0f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(imagebuttony, new Vector2(1010 - imagebuttony.Width, 667f), null, Color.White, 0f, new Vector2(0.0f, imagebuttony.Height / 2), 1f, SpriteEffects.None, 0f);
                    spriteBatch.DrawString(BubbleGum, "HELP", new Vector2(965f - BubbleGum.MeasureString("HELP").X, 669f), Color.Yellow, 0f, new Vector2(0.0f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                    // The money pointer is drawn last, above the frame and text, at the screen
                    // position held in Pointer.MoneyPointer.
                    if (GameMode != TypeOfGameMode.None)
                        spriteBatch.Draw(imagemoneypointer, Pointer.MoneyPointer, null, Color.White, 0f, new Vector2(imagemoneypointer.Width / 2, imagemoneypointer.Height / 2), 1f, SpriteEffects.None, 0f);
                }
                else if (CurrentView == ViewState.HowToPlay)
                {
                    // On the how-to-play screen the exit prompt moves to the top bar at y 54. The
                    // bottom bar holds BACK on X and NEXT on A.
                    spriteBatch.Draw(imagebackdrop, Center, null, Color.White, 0f, new Vector2(imagebackdrop.Width / 2, imagebackdrop.Height / 2), 1f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(imageuserinterface, Center, null, Color.White, 0f, new Vector2(imageuserinterface.Width / 2, imageuserinterface.Height / 2), 1f, SpriteEffects.None, 0f);
                    spriteBatch.DrawString(BubbleGum, "HOW TO PLAY", new Vector2(640f, 56f), Color.SkyBlue, 0f, new Vector2(BubbleGum.MeasureString("HOW TO PLAY").X / 2f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(imagebuttonb, new Vector2(270f, 54f), null, Color.White, 0f, new Vector2(0.0f, imagebuttonb.Height / 2), 1f, SpriteEffects.None, 0f);
                    spriteBatch.DrawString(BubbleGum, "EXIT", new Vector2(315f, 56f), Color.LightCoral, 0f, new Vector2(0.0f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                    // Pages are stored from zero but shown from one, so HowToPlayPage 0 reads
                    // "Page 1". Label and number are right-aligned together to x 1010 by measuring
                    // the combined string.
                    spriteBatch.DrawString(ArialNarrow, "Page ", new Vector2(1010f - ArialNarrow.MeasureString("Page " + (Help.HowToPlayPage + 1)).X, 56f), Color.White, 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                    spriteBatch.DrawString(ArialNarrow, (Help.HowToPlayPage + 1).ToString(), new Vector2((float)(1010.0 - ArialNarrow.MeasureString("Page " + (Help.HowToPlayPage + 1)).X + ArialNarrow.MeasureString("Page ").X), 56f), Color.Yellow, 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(imagebuttonx, new Vector2(270f, 667f), null, Color.White, 0f, new Vector2(0.0f, imagebuttonx.Height / 2), 1f, SpriteEffects.None, 0f);
                    spriteBatch.DrawString(BubbleGum, "BACK", new Vector2(315f, 669f), Color.LightBlue, 0f, new Vector2(0.0f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(imagebuttona, new Vector2(1010 - imagebuttona.Width, 667f), null, Color.White, 0f, new Vector2(0.0f, imagebuttona.Height / 2), 1f, SpriteEffects.None, 0f);
                    spriteBatch.DrawString(BubbleGum, "NEXT", new Vector2(965f - BubbleGum.MeasureString("NEXT").X, 669f), Color.LightGreen, 0f, new Vector2(0.0f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                    // A screenshot is drawn only for pages 0 to 15. From page 16 on, no picture or
                    // frame is drawn, and imagescreens is not indexed.
                    if (Help.HowToPlayPage <= 15)
                    {
                        // The white box is the screenshot's size plus 3 px on every side, which
                        // leaves a 3 px border. Both the box and the screenshot's origin use
                        // imagescreens[0]'s size for every page, so every screenshot is placed as
                        // if it had the first one's dimensions.
                        spriteBatch.Draw(imagewhitebox, new Rectangle(640 - imagescreens[0].Width / 2 - 3, 290 - imagescreens[0].Height / 2 - 3, imagescreens[0].Width + 6, imagescreens[0].Height + 6), new Rectangle(0, 0, imagewhitebox.Width, imagewhitebox.Height), Color.White);
                        spriteBatch.Draw(imagescreens[Help.HowToPlayPage], new Vector2(640.0f, 290.0f), null, Color.White, 0f, new Vector2(imagescreens[0].Width / 2, imagescreens[0].Height / 2), 1f, SpriteEffects.None, 0f);
                    }
                    HelpDraw();
                }
                else if (CurrentView == ViewState.Credits)
                {
                    // The credits are five role rows followed by a music block, all spaced by
                    // CreditsSpacing from CreditsStart. The same layout is repeated on the ending
                    // screen.
                    spriteBatch.Draw(imagebackdrop, Center, null, Color.White, 0f, new Vector2(imagebackdrop.Width / 2, imagebackdrop.Height / 2), 1f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(imageuserinterface, Center, null, Color.White, 0f, new Vector2(imageuserinterface.Width / 2, imageuserinterface.Height / 2), 1f, SpriteEffects.None, 0f);
                    spriteBatch.DrawString(BubbleGum, "CREDITS", new Vector2(640f, 56f), Color.SkyBlue, 0f, new Vector2(BubbleGum.MeasureString("CREDITS").X / 2f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                    // Each role row is built from three pieces: the role left-aligned at x 365,
                    // the name right-aligned to x 915, and a dotted leader centred at 640 between
                    // them.
                    for (int line = 0; line < 5; ++line)
                    {
                        if (line == 0)
                        {
                            spriteBatch.DrawString(ArialNarrow, "Game Design", new Vector2(365f, CreditsStart + line * CreditsSpacing), Color.White, 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                            spriteBatch.DrawString(ArialNarrow, "Alex Marlow", new Vector2(915f - ArialNarrow.MeasureString("Alex Marlow").X, CreditsStart + line * CreditsSpacing), Color.White, 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                        }
                        else if (line == 1)
                        {
                            spriteBatch.DrawString(ArialNarrow, "Programming", new Vector2(365f, CreditsStart + line * CreditsSpacing), Color.White, 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                            spriteBatch.DrawString(ArialNarrow, "Alex Marlow", new Vector2(915f - ArialNarrow.MeasureString("Alex Marlow").X, CreditsStart + line * CreditsSpacing), Color.White, 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                        }
                        else if (line == 2)
                        {
                            spriteBatch.DrawString(ArialNarrow, "Graphics", new Vector2(365f, CreditsStart + line * CreditsSpacing), Color.White, 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                            spriteBatch.DrawString(ArialNarrow, "Alex Marlow", new Vector2(915f - ArialNarrow.MeasureString("Alex Marlow").X, CreditsStart + line * CreditsSpacing), Color.White, 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                        }
                        else if (line == 3)
                        {
                            spriteBatch.DrawString(ArialNarrow, "Quality Assurance", new Vector2(365f, CreditsStart + line * CreditsSpacing), Color.White, 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                            spriteBatch.DrawString(ArialNarrow, "Sam Marlow", new Vector2(915f - ArialNarrow.MeasureString("Sam Marlow").X, CreditsStart + line * CreditsSpacing), Color.White, 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                        }
                        else if (line == 4)
                        {
                            spriteBatch.DrawString(ArialNarrow, "Level Design", new Vector2(365f, CreditsStart + line * CreditsSpacing), Color.White, 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                            spriteBatch.DrawString(ArialNarrow, "Sam Marlow", new Vector2(915f - ArialNarrow.MeasureString("Sam Marlow").X, CreditsStart + line * CreditsSpacing), Color.White, 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                        }
                        // The dotted leader is drawn on every one of the five rows, after the role
                        // and name of that row.
                        spriteBatch.DrawString(ArialNarrow, ". . . . . . .", new Vector2(640f, CreditsStart + line * CreditsSpacing), Color.White, 0f, new Vector2(ArialNarrow.MeasureString(". . . . . . .").X / 2f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                    }
                    for (int line = 0; line < 13; ++line)
                    {
                        if (line == 6)
                            spriteBatch.DrawString(ArialNarrow, "Music courtesy of SequoiaRecords.com", new Vector2(640f, CreditsStart + line * CreditsSpacing), Color.PaleGreen, 0f, new Vector2(ArialNarrow.MeasureString("Music courtesy of SequoiaRecords.com").X / 2f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                        else if (line == 7)
                            spriteBatch.DrawString(ArialNarrow, "Piano Lullaby #2, Fly Away Lullaby, Sometimes,", new Vector2(640f, CreditsStart + line * CreditsSpacing), Color.PaleGreen, 0f, new Vector2(ArialNarrow.MeasureString("Piano Lullaby #2, Fly Away Lullaby, Sometimes,").X / 2f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                        else if (line == 8)
                            spriteBatch.DrawString(ArialNarrow, "Moonflight, Whispers, Ring Of Magic", new Vector2(640f, CreditsStart + line * CreditsSpacing), Color.PaleGreen, 0f, new Vector2(ArialNarrow.MeasureString("Moonflight, Whispers, Ring Of Magic").X / 2f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                        else if (line == 9)
                            spriteBatch.DrawString(ArialNarrow, "Performed and composed by Gary Stadler", new Vector2(640f, CreditsStart + line * CreditsSpacing), Color.PaleGreen, 0f, new Vector2(ArialNarrow.MeasureString("Performed and composed by Gary Stadler").X / 2f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                        else if (line == 10)
                            spriteBatch.DrawString(ArialNarrow, "Garden Lullaby", new Vector2(640f, CreditsStart + line * CreditsSpacing), Color.PaleGreen, 0f, new Vector2(ArialNarrow.MeasureString("Garden Lullaby").X / 2f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                        else if (line == 11)
                            spriteBatch.DrawString(ArialNarrow, "Performed and composed by Gary Stadler and Stephannie", new Vector2(640f, CreditsStart + line * CreditsSpacing), Color.PaleGreen, 0f, new Vector2(ArialNarrow.MeasureString("Performed and composed by Gary Stadler and Stephannie").X / 2f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                        else if (line == 12)
                            spriteBatch.DrawString(ArialNarrow, "All songs copyright 1996-2002 Earth Vision Music", new Vector2(640f, CreditsStart + line * CreditsSpacing), Color.PaleGreen, 0f, new Vector2(ArialNarrow.MeasureString("All songs copyright 1996-2002 Earth Vision Music").X / 2f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                    }
                    // The exit prompt is drawn last, in the footer, using the same 45 px offset as
                    // the other screens.
                    spriteBatch.Draw(imagebuttonb, new Vector2(270f, 667f), null, Color.White, 0f, new Vector2(0.0f, imagebuttonb.Height / 2), 1f, SpriteEffects.None, 0f);
                    spriteBatch.DrawString(BubbleGum, "EXIT", new Vector2(315f, 669f), Color.LightCoral, 0f, new Vector2(0.0f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                }
                else
                {
                    // The loading text's origin uses half the width of "LOADING" and half the
                    // height of "0" as measured by ArialNarrow, which centres it on Center.
                    if (CurrentState == GameState.Loading)
                    {
                        spriteBatch.DrawString(ArialNarrow, "LOADING", Center, Color.White, 0f, new Vector2(ArialNarrow.MeasureString("LOADING").X / 2f, ArialNarrow.MeasureString("0").Y / 2f), 1f, SpriteEffects.None, 0f);
                    }
                    else if (CurrentState == GameState.cyroren)
                    {
                        // Because && binds tighter than ||, this reads as (stage 0 and FadeTarget
                        // 0) or stage 1 or (stage 2 and FadeTarget 255). Stage 2 shows the first
                        // logo while the screen fades out, and the second card once it fades back
                        // in. A stage above 4, or stage 0 with another FadeTarget, draws nothing
                        // here.
                        if (LogoStage == 0 && FadeTarget == 0 || LogoStage == 1 || (LogoStage == 2 && FadeTarget == byte.MaxValue))
                            spriteBatch.Draw(imagecyroren, Center, null, Color.White, 0f, new Vector2(imagecyroren.Width / 2, imagecyroren.Height / 2), 1f, SpriteEffects.None, 0f);
                        else if (LogoStage == 2 && FadeTarget == 0 || LogoStage == 3 || LogoStage == 4)
                        {
                            // The second card is a full 1280 × 720 white box with the second image
                            // centred on it. The image sits on white instead of the cleared black.
                            spriteBatch.Draw(imagewhitebox, new Rectangle(0, 0, 1280, 720), Color.White);
                            spriteBatch.Draw(imagesequoia, Center, null, Color.White, 0f, new Vector2(imagesequoia.Width / 2, imagesequoia.Height / 2), 1f, SpriteEffects.None, 0f);
                            // The "Music By" caption is centred horizontally and uses origin Y 0,
                            // so its top edge is at 360 minus half the image's height. In black,
                            // it reads against the white card.
                            spriteBatch.DrawString(ArialNarrow, "Music By", new Vector2(640f, 360 - imagesequoia.Height / 2), Color.Black, 0f, new Vector2(ArialNarrow.MeasureString("Music By").X / 2f, 0.0f), 1f, SpriteEffects.None, 0f);
                        }
                    }
                    else if (CurrentState == GameState.TitleScreen)
                    {
                        // The title scene layers the picture, the tinted frame and the word art,
                        // then the pieces animated by Update: Bubbles[0], Fans[0] and Feys[0].
                        // Those three slots must be filled while the title screen is shown.
                        spriteBatch.Draw(imagetitlescreen, Center, null, Color.White, 0f, new Vector2(imagetitlescreen.Width / 2, imagetitlescreen.Height / 2), 1f, SpriteEffects.None, 0f);
                        spriteBatch.Draw(imagetitleframe, new Vector2(630f, 243f), null, ColorBrown, 0f, new Vector2(imagetitleframe.Width / 2, imagetitleframe.Height / 2), 1f, SpriteEffects.None, 0f);
                        spriteBatch.Draw(imageblow, new Vector2(640f, 306f), null, ColorGreen, 0f, new Vector2(imageblow.Width / 2, imageblow.Height / 2), 1f, SpriteEffects.None, 0f);
                        // The loose letter sprite is drawn at the first bubble's position and
                        // tinted like the word art, so moving that bubble moves the letter.
                        spriteBatch.Draw(imageo, Bubbles[0].Position, null, ColorGreen, 0f, new Vector2(imageo.Width / 2, imageo.Height / 2), 1f, SpriteEffects.None, 0f);
                        // Fan frames are numbered from 1, so Frame − 1 indexes imagefans. A Frame
                        // of 0 would read index −1. The origin comes from imagefan, which assumes
                        // every frame image has that size.
                        spriteBatch.Draw(imagefans[Fans[0].Frame - 1], Fans[0].Position, null, Color.White, 0f, new Vector2(imagefan.Width / 2, imagefan.Height / 2), 1f, SpriteEffects.None, 0f);
                        // MenuTitle is called between the fan and the fey, so its output covers
                        // the scene but sits under the fey, the lights, the black bars and the
                        // drops.
                        MenuTitle();
                        // Each wing pivots on its inner edge, 3 px above the body centre and 3 px
                        // to either side. One uses sin(WingAngle) and the other sin(WingAngle +
                        // 180°), which equals −sin(WingAngle), so the two flap by equal and
                        // opposite angles of up to about one radian.
                        spriteBatch.Draw(imagewing, Feys[0].Position + new Vector2(-3f, -3f), null, Feys[0].Colour, (float)Math.Sin(MathHelper.ToRadians(Feys[0].WingAngle)), new Vector2(0.0f, imagewing.Height / 2), 1f, SpriteEffects.None, 0f);
                        spriteBatch.Draw(imagewing, Feys[0].Position + new Vector2(3f, -3f), null, Feys[0].Colour, (float)Math.Sin(MathHelper.ToRadians(Feys[0].WingAngle + 180f)), new Vector2(imagewing.Width, imagewing.Height / 2), 1f, SpriteEffects.None, 0f);
                        // The body tilts 5 degrees for each pixel moved horizontally since the
                        // last position. A fey that moved 2 px right is drawn rotated 10 degrees.
                        spriteBatch.Draw(imagefey, Feys[0].Position, null, Feys[0].Colour, MathHelper.ToRadians((Feys[0].Position.X - Feys[0].OldPosition.X) * 5f), new Vector2(imagefey.Width / 2, imagefey.Height / 2), 1f, SpriteEffects.None, 0f);
                        // Only effects whose Image is imagefxlight are drawn here. Their alpha is
                        // Fade cast to a byte, and the origin sits 64 px above the texture's
                        // bottom, so the light rotates and scales around that point.
                        for (int effect = 0; effect < Effects.Length; ++effect)
                        {
                            if (Effects[effect].Image == imagefxlight)
                                spriteBatch.Draw(imagefxlight, Effects[effect].Position, null, new Color(Effects[effect].Colour.R, Effects[effect].Colour.G, Effects[effect].Colour.B, (byte) Effects[effect].Fade), Effects[effect].Rotation, new Vector2(imagefxlight.Width / 2, imagefxlight.Height - 64), Effects[effect].Scale, SpriteEffects.None, 0f);
                        }
                        // Two black boxes cover the top 72 px and the right 128 px, from x 1152.
                        // They are drawn after the lights, so light beams that reach those areas
                        // are cut off there.
                        spriteBatch.Draw(imagewhitebox, new Rectangle(0, 0, 1280, 72), Color.Black);
                        spriteBatch.Draw(imagewhitebox, new Rectangle(1152, 0, 128, 720), Color.Black);
                        // Active drops are drawn after the black bars, so they show on top of the
                        // bars too.
                        for (int drop = 0; drop < Drops.Length; ++drop)
                        {
                            if (Drops[drop].Active)
                            {
                                // A drop keeps its full colour while Life is above 300 and fades
                                // after that. Alpha = Lerp(0, 255, Life / 300), so Life 150 gives
                                // 127.5, cast to 127, and Life 0 is fully transparent.
                                if (Drops[drop].Life > 300)
                                    spriteBatch.Draw(imagedrop, Drops[drop].Position, null, Drops[drop].Colour, 0f, new Vector2(imagedrop.Width / 2, imagedrop.Height / 2), 1f, SpriteEffects.None, 0f);
                                else
                                    spriteBatch.Draw(imagedrop, Drops[drop].Position, null, new Color(Drops[drop].Colour.R, Drops[drop].Colour.G, Drops[drop].Colour.B, (byte) MathHelper.Lerp(0.0f, byte.MaxValue, Drops[drop].Life / 300f)), 0f, new Vector2(imagedrop.Width / 2, imagedrop.Height / 2), 1f, SpriteEffects.None, 0f);
                            }
                        }
                    }
                    else if (CurrentState == GameState.Trial)
                    {
                        // The trial screen reuses the title picture and the interface frame. The A
                        // button and "Unlock Full Game" are centred together in the header; the
                        // footer has the exit prompt on X and the return prompt on B.
                        spriteBatch.Draw(imagetitlescreen, Center, null, Color.White, 0f, new Vector2(imagetitlescreen.Width / 2, imagetitlescreen.Height / 2), 1f, SpriteEffects.None, 0f);
                        spriteBatch.Draw(imageuserinterface, Center, null, Color.White, 0f, new Vector2(imageuserinterface.Width / 2, imageuserinterface.Height / 2), 1f, SpriteEffects.None, 0f);
                        // The button and the text are treated as one block 45 px plus the text's
                        // width wide. The button starts at 640 minus half the block, and the text
                        // starts 45 px after it, so the pair is centred on x 640.
                        spriteBatch.Draw(imagebuttona, new Vector2((float)(640.0 - (45.0 + BubbleGum.MeasureString("Unlock Full Game").X) / 2.0), 54f), null, Color.White, 0f, new Vector2(0.0f, imagebuttona.Height / 2), 1f, SpriteEffects.None, 0f);
                        spriteBatch.DrawString(BubbleGum, "Unlock Full Game", new Vector2((float)(640.0 - (45.0 + BubbleGum.MeasureString("Unlock Full Game").X) / 2.0 + 45.0), 56f), Color.LightGreen, 0f, new Vector2(0.0f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                        spriteBatch.Draw(imagebuttonx, new Vector2(270f, 667f), null, Color.White, 0f, new Vector2(0.0f, imagebuttonx.Height / 2), 1f, SpriteEffects.None, 0f);
                        spriteBatch.DrawString(BubbleGum, "Exit", new Vector2(315f, 669f), Color.LightBlue, 0f, new Vector2(0.0f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                        spriteBatch.Draw(imagebuttonb, new Vector2(1010 - imagebuttonb.Width, 667f), null, Color.White, 0f, new Vector2(0.0f, imagebuttonb.Height / 2), 1f, SpriteEffects.None, 0f);
                        spriteBatch.DrawString(BubbleGum, "Return To Title", new Vector2(965f - BubbleGum.MeasureString("Return To Title").X, 669f), Color.LightCoral, 0f, new Vector2(0.0f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                        spriteBatch.DrawString(ArialNarrow, "Explore all 70 handcrafted levels", new Vector2(640f, 310f), Color.White, 0f, new Vector2(ArialNarrow.MeasureString("Explore all 70 handcrafted levels").X / 2f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                        // The middle line is drawn at Center itself, between the lines at y 310
                        // and y 410.
                        spriteBatch.DrawString(ArialNarrow, "Challenge infinite randomly generated levels in the Adventure mode", Center, Color.White, 0f, new Vector2(ArialNarrow.MeasureString("Challenge infinite randomly generated levels in the Adventure mode").X / 2f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                        spriteBatch.DrawString(ArialNarrow, "Capture all 96 Flames and become a Master collector", new Vector2(640f, 410f), Color.White, 0f, new Vector2(ArialNarrow.MeasureString("Capture all 96 Flames and become a Master collector").X / 2f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                    }
                    else if (CurrentState == GameState.Ending)
                    {
                        // On the ending screen two flame images cross-fade at ten times their size
                        // behind the credits. Both rotate by PulseCounter / 20 radians, so they
                        // turn at the rate PulseCounter advances.
                        spriteBatch.Draw(imagebackdrop, Center, null, Color.White, 0f, new Vector2(imagebackdrop.Width / 2, imagebackdrop.Height / 2), 1f, SpriteEffects.None, 0f);
                        // The first flame's alpha is 255 − FIN.Fade and the second's is FIN.Fade.
                        // At Fade 100 the first shows at 155 and the second at 100, so as Fade
                        // rises the second replaces the first.
                        spriteBatch.Draw(imageflames[FIN.Flame1], Center, null, new Color(byte.MaxValue, byte.MaxValue, byte.MaxValue, (byte) (byte.MaxValue - FIN.Fade)), PulseCounter / 20f, new Vector2(imageflames[FIN.Flame1].Width / 2, imageflames[FIN.Flame1].Height / 2), 10f, SpriteEffects.None, 0f);
                        spriteBatch.Draw(imageflames[FIN.Flame2], Center, null, new Color(byte.MaxValue, byte.MaxValue, byte.MaxValue, (byte) FIN.Fade), PulseCounter / 20f, new Vector2(imageflames[FIN.Flame2].Width / 2, imageflames[FIN.Flame2].Height / 2), 10f, SpriteEffects.None, 0f);
                        // The same five role rows as the credits screen, placed from CreditsStart
                        // and CreditsSpacing.
                        for (int line = 0; line < 5; ++line)
                        {
                            if (line == 0)
                            {
                                spriteBatch.DrawString(ArialNarrow, "Game Design", new Vector2(365f, CreditsStart + line * CreditsSpacing), Color.White, 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                                spriteBatch.DrawString(ArialNarrow, "Alex Marlow", new Vector2(915f - ArialNarrow.MeasureString("Alex Marlow").X, CreditsStart + line * CreditsSpacing), Color.White, 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                            }
                            else if (line == 1)
                            {
                                spriteBatch.DrawString(ArialNarrow, "Programming", new Vector2(365f, CreditsStart + line * CreditsSpacing), Color.White, 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                                spriteBatch.DrawString(ArialNarrow, "Alex Marlow", new Vector2(915f - ArialNarrow.MeasureString("Alex Marlow").X, CreditsStart + line * CreditsSpacing), Color.White, 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                            }
                            else if (line == 2)
                            {
                                spriteBatch.DrawString(ArialNarrow, "Graphics", new Vector2(365f, CreditsStart + line * CreditsSpacing), Color.White, 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                                spriteBatch.DrawString(ArialNarrow, "Alex Marlow", new Vector2(915f - ArialNarrow.MeasureString("Alex Marlow").X, CreditsStart + line * CreditsSpacing), Color.White, 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                            }
                            else if (line == 3)
                            {
                                spriteBatch.DrawString(ArialNarrow, "Quality Assurance", new Vector2(365f, CreditsStart + line * CreditsSpacing), Color.White, 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                                spriteBatch.DrawString(ArialNarrow, "Sam Marlow", new Vector2(915f - ArialNarrow.MeasureString("Sam Marlow").X, CreditsStart + line * CreditsSpacing), Color.White, 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                            }
                            else if (line == 4)
                            {
                                spriteBatch.DrawString(ArialNarrow, "Level Design", new Vector2(365f, CreditsStart + line * CreditsSpacing), Color.White, 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                                spriteBatch.DrawString(ArialNarrow, "Sam Marlow", new Vector2(915f - ArialNarrow.MeasureString("Sam Marlow").X, CreditsStart + line * CreditsSpacing), Color.White, 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                            }
                            spriteBatch.DrawString(ArialNarrow, ". . . . . . .", new Vector2(640f, CreditsStart + line * CreditsSpacing), Color.White, 0f, new Vector2(ArialNarrow.MeasureString(". . . . . . .").X / 2f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                        }
                        for (int line = 0; line < 13; ++line)
                        {
                            if (line == 6)
                                spriteBatch.DrawString(ArialNarrow, "Music courtesy of SequoiaRecords.com", new Vector2(640f, CreditsStart + line * CreditsSpacing), Color.PaleGreen, 0f, new Vector2(ArialNarrow.MeasureString("Music courtesy of SequoiaRecords.com").X / 2f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                            else if (line == 7)
                                spriteBatch.DrawString(ArialNarrow, "Piano Lullaby #2, Fly Away Lullaby, Sometimes,", new Vector2(640f, CreditsStart + line * CreditsSpacing), Color.PaleGreen, 0f, new Vector2(ArialNarrow.MeasureString("Piano Lullaby #2, Fly Away Lullaby, Sometimes,").X / 2f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                            else if (line == 8)
                                spriteBatch.DrawString(ArialNarrow, "Moonflight, Whispers, Ring Of Magic", new Vector2(640f, CreditsStart + line * CreditsSpacing), Color.PaleGreen, 0f, new Vector2(ArialNarrow.MeasureString("Moonflight, Whispers, Ring Of Magic").X / 2f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                            else if (line == 9)
                                spriteBatch.DrawString(ArialNarrow, "Performed and composed by Gary Stadler", new Vector2(640f, CreditsStart + line * CreditsSpacing), Color.PaleGreen, 0f, new Vector2(ArialNarrow.MeasureString("Performed and composed by Gary Stadler").X / 2f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                            else if (line == 10)
                                spriteBatch.DrawString(ArialNarrow, "Garden Lullaby", new Vector2(640f, CreditsStart + line * CreditsSpacing), Color.PaleGreen, 0f, new Vector2(ArialNarrow.MeasureString("Garden Lullaby").X / 2f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                            else if (line == 11)
                                spriteBatch.DrawString(ArialNarrow, "Performed and composed by Gary Stadler and Stephannie", new Vector2(640f, CreditsStart + line * CreditsSpacing), Color.PaleGreen, 0f, new Vector2(ArialNarrow.MeasureString("Performed and composed by Gary Stadler and Stephannie").X / 2f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                            else if (line == 12)
                                spriteBatch.DrawString(ArialNarrow, "All songs copyright 1996-2002 Earth Vision Music", new Vector2(640f, CreditsStart + line * CreditsSpacing), Color.PaleGreen, 0f, new Vector2(ArialNarrow.MeasureString("All songs copyright 1996-2002 Earth Vision Music").X / 2f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                        }
                        // The interface frame goes over the credit text, so rows at the top or
                        // bottom pass under the frame's bars, and the thank-you title is drawn on
                        // top of it.
                        spriteBatch.Draw(imageuserinterface, Center, null, Color.White, 0f, new Vector2(imageuserinterface.Width / 2, imageuserinterface.Height / 2), 1f, SpriteEffects.None, 0f);
                        spriteBatch.DrawString(BubbleGum, "Thank You for playing Blow", new Vector2(640f, 56f), Color.SkyBlue, 0f, new Vector2(BubbleGum.MeasureString("Thank You for playing Blow").X / 2f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                        // The exit prompt appears only when CreditsStart is exactly 145. At any
                        // other value the ending screen shows no exit button.
                        if (CreditsStart == 145)
                        {
                            spriteBatch.Draw(imagebuttonb, new Vector2(270f, 667f), null, Color.White, 0f, new Vector2(0.0f, imagebuttonb.Height / 2), 1f, SpriteEffects.None, 0f);
                            spriteBatch.DrawString(BubbleGum, "EXIT", new Vector2(315f, 669f), Color.LightCoral, 0f, new Vector2(0.0f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                        }
                    }
                    else if (CurrentState == GameState.Playing)
                    {
                        // While Zoom.Active, DrawMap replaces the whole play scene. Nothing else
                        // in this branch runs, including the HUD, the guide and the locators, but
                        // the overlays after the view branches still run.
                        if (Zoom.Active)
                            DrawMap();
                        else
                        {
                            // The play scene is drawn back to front: tinted background, parallax
                            // shrubs, dimming box, back particles, lights, bark, zones, logs,
                            // shrubs, wheels, front particles, holes, flames, flowers, rift, dots,
                            // bursts, bubbles, ghost, enemy fans, drops, feys, border and
                            // foreground. The HUD and the player's fan come after that.
                            spriteBatch.Draw(imagebackground, Center, null, LevelStats.BackColor, 0f, new Vector2(imagebackground.Width / 2, imagebackground.Height / 2), 1f, SpriteEffects.None, 0f);
                            // Back shrubs move by View divided by ScrollSpeed. A shrub with
                            // ScrollSpeed 2 shifts half as far as the playfield, so it seems
                            // farther away. ScrollSpeed must not be zero. They are drawn in black,
                            // as silhouettes.
                            for (int backShrub = 0; backShrub < BackShrubs.Length; ++backShrub)
                            {
                                if (BackShrubs[backShrub].Active)
                                    spriteBatch.Draw(imagebackshrub, BackShrubs[backShrub].Position + View / BackShrubs[backShrub].ScrollSpeed, null, Color.Black, BackShrubs[backShrub].Angle, new Vector2(imagebackshrub.Width / 2, imagebackshrub.Height / 2), BackShrubs[backShrub].Scale, SpriteEffects.None, 0f);
                            }
                            // A full-screen black box with alpha 150, about 59% opacity, darkens
                            // the background and the shrubs before the playfield objects are drawn
                            // over it.
                            spriteBatch.Draw(imagewhitebox, new Rectangle(0, 0, 1280, 720), new Color(0, 0, 0, 150));
                            // Particles are split into two passes by InFront. This pass draws
                            // those behind the scenery; the pass after the wheels draws the rest
                            // above the logs, shrubs and wheels.
                            for (int particle = 0; particle < Particles.Length; ++particle)
                            {
                                if (Particles[particle].Active && !Particles[particle].InFront)
                                {
                                    // Spin Left draws the image as stored. Every other spin value
                                    // mirrors it horizontally. Rotation is kept in degrees and
                                    // converted here.
                                    if (Particles[particle].Spin == TypeOfDirection.Left)
                                        spriteBatch.Draw(Particles[particle].Image, Particles[particle].Position + View, null, Color.White, MathHelper.ToRadians(Particles[particle].Rotation), new Vector2(Particles[particle].Image.Width / 2, Particles[particle].Image.Height / 2), 1f, SpriteEffects.None, 0f);
                                    else
                                        spriteBatch.Draw(Particles[particle].Image, Particles[particle].Position + View, null, Color.White, MathHelper.ToRadians(Particles[particle].Rotation), new Vector2(Particles[particle].Image.Width / 2, Particles[particle].Image.Height / 2), 1f, SpriteEffects.FlipHorizontally, 0f);
                                }
                            }
                            // Light effects come in two styles. Bark effects are drawn in a
                            // separate pass after this one, so bark always appears above every
                            // light.
                            for (int effect = 0; effect < Effects.Length; ++effect)
                            {
                                if (Effects[effect].Image == imagefxlight)
                                {
                                    // A blinking light's alpha falls as it grows, Lerp(255, 25,
                                    // Scale / 5), and sin(PulseCounter / 100) × Flicker is added
                                    // to it. For example, Scale 2.5 gives 140 before the flicker
                                    // term. A steady light uses Fade as its alpha.
                                    if (Effects[effect].IsBlinking)
                                        spriteBatch.Draw(imagefxlight, Effects[effect].Position + View, null, new Color(Effects[effect].Colour.R, Effects[effect].Colour.G, Effects[effect].Colour.B, (byte) (MathHelper.Lerp(byte.MaxValue, 25f, Effects[effect].Scale / 5f) + Math.Sin(PulseCounter / 100.0) * Effects[effect].Flicker)), Effects[effect].Rotation, new Vector2(imagefxlight.Width / 2, imagefxlight.Height - 64), Effects[effect].Scale, SpriteEffects.None, 0f);
                                    else
                                        spriteBatch.Draw(imagefxlight, Effects[effect].Position + View, null, new Color(Effects[effect].Colour.R, Effects[effect].Colour.G, Effects[effect].Colour.B, (byte) Effects[effect].Fade), Effects[effect].Rotation, new Vector2(imagefxlight.Width / 2, imagefxlight.Height - 64), Effects[effect].Scale, SpriteEffects.None, 0f);
                                }
                            }
                            for (int effect = 0; effect < Effects.Length; ++effect)
                            {
                                // Only the three bark images qualify. Any other effect image that
                                // is not a light is never drawn by this method.
                                if (Effects[effect].Image == imagebark1 || Effects[effect].Image == imagebark2 || Effects[effect].Image == imagebark3)
                                    spriteBatch.Draw(Effects[effect].Image, Effects[effect].Position + View, null, Effects[effect].Colour, Effects[effect].Rotation, new Vector2(Effects[effect].Image.Width / 2, Effects[effect].Image.Height / 2), Effects[effect].Scale, SpriteEffects.None, 0f);
                            }
                            for (int zone = 0; zone < Zones.Length; ++zone)
                            {
                                // Zones are drawn above the lights and bark, tinted by each zone's
                                // own Colour.
                                if (Zones[zone].Active)
                                    spriteBatch.Draw(imagezone, Zones[zone].Position + View, null, Zones[zone].Colour, 0f, new Vector2(imagezone.Width / 2, imagezone.Height / 2), 1f, SpriteEffects.None, 0f);
                            }
                            // The loop runs to MaxLog and does not check Active, so every slot
                            // below MaxLog is drawn. A log being touched gets the yellow highlight
                            // image over it at alpha 128.
                            for (int log = 0; log < MaxLog; ++log)
                            {
                                if (Logs[log].IsBeingTouched)
                                {
                                    spriteBatch.Draw(imagelog, Logs[log].Position + View, null, LevelStats.LogColor, Logs[log].Angle, new Vector2(imagelog.Width / 2, imagelog.Height / 2), Logs[log].Scale, SpriteEffects.None, 0f);
                                    spriteBatch.Draw(imageloghigh, Logs[log].Position + View, null, new Color(byte.MaxValue, byte.MaxValue, (byte) 0, (byte) 128), Logs[log].Angle, new Vector2(imageloghigh.Width / 2, imageloghigh.Height / 2), Logs[log].Scale, SpriteEffects.None, 0f);
                                }
                                else
                                    spriteBatch.Draw(imagelog, Logs[log].Position + View, null, LevelStats.LogColor, Logs[log].Angle, new Vector2(imagelog.Width / 2, imagelog.Height / 2), Logs[log].Scale, SpriteEffects.None, 0f);
                            }
                            // Shrubs also loop to MaxShrub without an Active check. Bouncy shrubs
                            // are drawn into a squashing rectangle, and ordinary shrubs are
                            // rotated and scaled.
                            for (int shrub = 0; shrub < MaxShrub; ++shrub)
                            {
                                if (Shrubs[shrub].IsBouncy)
                                {
                                    if (Shrubs[shrub].IsBeingTouched)
                                    {
                                        // SinWobble makes the rectangle 2 × SinWobble wider and 2
                                        // × SinWobble shorter. The left edge moves out by
                                        // SinWobble and the top moves down by SinWobble, so the
                                        // centre stays put. With SinWobble 3 the shrub is 6 px
                                        // wider and 6 px shorter. Width / 2 is integer division
                                        // before it is multiplied by Scale, and the int casts
                                        // truncate.
                                        spriteBatch.Draw(imagebouncy, new Rectangle((int)(Shrubs[shrub].Position.X + View.X - imagebouncy.Width / 2 * Shrubs[shrub].Scale - Shrubs[shrub].SinWobble), (int)(Shrubs[shrub].Position.Y + View.Y - imagebouncy.Height / 2 * Shrubs[shrub].Scale + Shrubs[shrub].SinWobble), (int)(imagebouncy.Width * Shrubs[shrub].Scale + Shrubs[shrub].SinWobble * 2f), (int)(imagebouncy.Height * Shrubs[shrub].Scale - Shrubs[shrub].SinWobble * 2f)), Color.White);
                                        spriteBatch.Draw(imagebouncyhigh, new Rectangle((int)(Shrubs[shrub].Position.X + View.X - imagebouncyhigh.Width / 2 * Shrubs[shrub].Scale - Shrubs[shrub].SinWobble), (int)(Shrubs[shrub].Position.Y + View.Y - imagebouncyhigh.Height / 2 * Shrubs[shrub].Scale + Shrubs[shrub].SinWobble), (int)(imagebouncyhigh.Width * Shrubs[shrub].Scale + Shrubs[shrub].SinWobble * 2f), (int)(imagebouncyhigh.Height * Shrubs[shrub].Scale - Shrubs[shrub].SinWobble * 2f)), new Color(byte.MaxValue, byte.MaxValue, (byte) 0, (byte) 128));
                                    }
                                    else
                                        spriteBatch.Draw(imagebouncy, new Rectangle((int)(Shrubs[shrub].Position.X + View.X - imagebouncy.Width / 2 * Shrubs[shrub].Scale - Shrubs[shrub].SinWobble), (int)(Shrubs[shrub].Position.Y + View.Y - imagebouncy.Height / 2 * Shrubs[shrub].Scale + Shrubs[shrub].SinWobble), (int)(imagebouncy.Width * Shrubs[shrub].Scale + Shrubs[shrub].SinWobble * 2f), (int)(imagebouncy.Height * Shrubs[shrub].Scale - Shrubs[shrub].SinWobble * 2f)), Color.White);
                                }
                                else
                                {
                                    if (Shrubs[shrub].IsBeingTouched)
                                    {
                                        // An ordinary shrub under the pointer gets its highlight
                                        // image in yellow at alpha 128, with the same angle and
                                        // scale as the shrub, so the two line up.
                                        spriteBatch.Draw(imageshrub, Shrubs[shrub].Position + View, null, Color.White, Shrubs[shrub].Angle, new Vector2(imageshrub.Width / 2, imageshrub.Height / 2), Shrubs[shrub].Scale, SpriteEffects.None, 0f);
                                        spriteBatch.Draw(imageshrubhigh, Shrubs[shrub].Position + View, null, new Color(byte.MaxValue, byte.MaxValue, (byte) 0, (byte) 128), Shrubs[shrub].Angle, new Vector2(imageshrubhigh.Width / 2, imageshrubhigh.Height / 2), Shrubs[shrub].Scale, SpriteEffects.None, 0f);
                                    }
                                    else
                                        spriteBatch.Draw(imageshrub, Shrubs[shrub].Position + View, null, Color.White, Shrubs[shrub].Angle, new Vector2(imageshrub.Width / 2, imageshrub.Height / 2), Shrubs[shrub].Scale, SpriteEffects.None, 0f);
                                }
                            }
                            for (int wheel = 0; wheel < Wheels.Length; ++wheel)
                            {
                                if (Wheels[wheel].Active)
                                {
                                    // The wheel turns by −Rotation / 3 + 7.5 degrees while its
                                    // gear turns by Rotation degrees. The gear spins three times
                                    // as fast in the opposite direction. At Rotation 90 the wheel
                                    // sits at −22.5 degrees and the gear at 90.
                                    spriteBatch.Draw(imagewheel, Wheels[wheel].PositionWheel + View, null, Wheels[wheel].Colour, MathHelper.ToRadians((float)(-(double)Wheels[wheel].Rotation / 3.0 + 7.5)), new Vector2(imagewheel.Width / 2, imagewheel.Height / 2), 1f, SpriteEffects.None, 0f);
                                    if (Wheels[wheel].IsBeingTouched)
                                    {
                                        spriteBatch.Draw(imagegear, Wheels[wheel].PositionGear + View, null, Color.White, MathHelper.ToRadians(Wheels[wheel].Rotation), new Vector2(imagegear.Width / 2, imagegear.Height / 2), 1f, SpriteEffects.None, 0f);
                                        spriteBatch.Draw(imagegearhigh, Wheels[wheel].PositionGear + View, null, new Color(byte.MaxValue, byte.MaxValue, (byte) 0, (byte) 128), MathHelper.ToRadians(Wheels[wheel].Rotation), new Vector2(imagegearhigh.Width / 2, imagegearhigh.Height / 2), 1f, SpriteEffects.None, 0f);
                                    }
                                    else
                                        spriteBatch.Draw(imagegear, Wheels[wheel].PositionGear + View, null, Color.White, MathHelper.ToRadians(Wheels[wheel].Rotation), new Vector2(imagegear.Width / 2, imagegear.Height / 2), 1f, SpriteEffects.None, 0f);
                                    // When ShowExit is set, an exit marker is drawn at
                                    // ExitPosition. It is rotated by the MyMath angle of the
                                    // direction from the wheel to the exit, minus a quarter turn.
                                    // It is light coral once WasMoved is set and light green
                                    // before that.
                                    if (Wheels[wheel].ShowExit)
                                    {
                                        if (Wheels[wheel].WasMoved)
                                            spriteBatch.Draw(imagewheelexit, Wheels[wheel].ExitPosition + View, null, Color.LightCoral, MyMath.GetAngle(MyMath.PointTo(Wheels[wheel].PositionWheel, Wheels[wheel].ExitPosition)) - MathHelper.ToRadians(90f), new Vector2(imagewheelexit.Width / 2, imagewheelexit.Height / 2), 1f, SpriteEffects.None, 0f);
                                        else
                                            spriteBatch.Draw(imagewheelexit, Wheels[wheel].ExitPosition + View, null, Color.LightGreen, MyMath.GetAngle(MyMath.PointTo(Wheels[wheel].PositionWheel, Wheels[wheel].ExitPosition)) - MathHelper.ToRadians(90f), new Vector2(imagewheelexit.Width / 2, imagewheelexit.Height / 2), 1f, SpriteEffects.None, 0f);
                                    }
                                }
                            }
                            // The second particle pass draws every active particle flagged
                            // InFront, in the same two spin styles as the first pass.
                            for (int particle = 0; particle < Particles.Length; ++particle)
                            {
                                if (Particles[particle].Active && Particles[particle].InFront)
                                {
                                    if (Particles[particle].Spin == TypeOfDirection.Left)
                                        spriteBatch.Draw(Particles[particle].Image, Particles[particle].Position + View, null, Color.White, MathHelper.ToRadians(Particles[particle].Rotation), new Vector2(Particles[particle].Image.Width / 2, Particles[particle].Image.Height / 2), 1f, SpriteEffects.None, 0f);
                                    else
                                        spriteBatch.Draw(Particles[particle].Image, Particles[particle].Position + View, null, Color.White, MathHelper.ToRadians(Particles[particle].Rotation), new Vector2(Particles[particle].Image.Width / 2, Particles[particle].Image.Height / 2), 1f, SpriteEffects.FlipHorizontally, 0f);
                                }
                            }
                            // The entry hole is always drawn at half scale. The exit's size
                            // depends on Rift.Scale.
                            spriteBatch.Draw(imagehole, EnterHole.Position + View, null, Color.White, 0f, new Vector2(imagehole.Width / 2, imagehole.Height / 2), 0.5f, SpriteEffects.None, 0f);
                            // The flower behind the exit spins 5 degrees per PulseCounter step and
                            // shrinks as the rift grows: Rift.Scale 0 gives scale 1, and
                            // Rift.Scale 1 gives 0.5. The exit hole and its sign grow the other
                            // way, 0.5 + Rift.Scale / 2, reaching 1 at Rift.Scale 1.
                            spriteBatch.Draw(imageholeflower, ExitHole.Position + View, null, Color.White, MathHelper.ToRadians(PulseCounter * 5f), new Vector2(imageholeflower.Width / 2, imageholeflower.Height / 2), MathHelper.Lerp(1f, 0.5f, Rift.Scale), SpriteEffects.None, 0f);
                            spriteBatch.Draw(imagehole, ExitHole.Position + View, null, Color.White, 0f, new Vector2(imagehole.Width / 2, imagehole.Height / 2), 0.5f + Rift.Scale / 2f, SpriteEffects.None, 0f);
                            // The exit sign is mirrored when the exit's world X is below 640. This
                            // test uses the position without View.
                            if (ExitHole.Position.X < 640)
                                spriteBatch.Draw(imageexitsign, ExitHole.Position + View, null, Color.White, 0f, new Vector2(imageexitsign.Width / 2, imageexitsign.Height / 2), 0.5f + Rift.Scale / 2f, SpriteEffects.FlipHorizontally, 0f);
                            else
                                spriteBatch.Draw(imageexitsign, ExitHole.Position + View, null, Color.White, 0f, new Vector2(imageexitsign.Width / 2, imageexitsign.Height / 2), 0.5f + Rift.Scale / 2f, SpriteEffects.None, 0f);
                            // Each active flame is drawn with the image at FlameNumber, rotated in
                            // degrees and scaled by its Size.
                            for (int flame = 0; flame < Flames.Length; ++flame)
                            {
                                if (Flames[flame].Active)
                                    spriteBatch.Draw(imageflames[Flames[flame].FlameNumber], Flames[flame].Position + View, null, Color.White, MathHelper.ToRadians(Flames[flame].Rotation), new Vector2(imageflames[Flames[flame].FlameNumber].Width / 2, imageflames[Flames[flame].FlameNumber].Height / 2), Flames[flame].Size, SpriteEffects.None, 0f);
                            }
                            // A flower's look follows Fade, from 0 to 25. The pedals and glow are
                            // always drawn. Below 25 the hole and icon shrink in; at exactly 25
                            // only the small hole is shown on top.
                            for (int flower = 0; flower < Flowers.Length; ++flower)
                            {
                                if (Flowers[flower].Active)
                                {
                                    if (flower < Flowers.Length)
                                        spriteBatch.Draw(imageflowerpedals, Flowers[flower].Position + View, null, Flowers[flower].Colour, MathHelper.ToRadians(Flowers[flower].Rotation), new Vector2(imageflowerpedals.Width / 2, imageflowerpedals.Height / 2), Flowers[flower].Scale, SpriteEffects.None, 0f);
                                    // The glow's scale goes from 1 at Fade 0 to 50 /
                                    // imagehole.Width at Fade 25. For a 100 px hole image that is
                                    // 0.5, so the glow ends at half size.
                                    spriteBatch.Draw(imageholeglowbig, Flowers[flower].Position + View, null, Flowers[flower].Colour, 0f, new Vector2(imageholeglowbig.Width / 2, imageholeglowbig.Height / 2), MathHelper.Lerp(1f, 25f / imagehole.Width * 2f, Flowers[flower].Fade / 25f), SpriteEffects.None, 0f);
                                    if (Flowers[flower].Fade != 25)
                                    {
                                        // The hole is white normally and yellow while the ghost
                                        // touches the flower. Its scale goes from 0.5 at Fade 0 to
                                        // 25 / imagehole.Width at Fade 25.
                                        if (!Flowers[flower].IsTouchedByGhost)
                                            spriteBatch.Draw(imagehole, Flowers[flower].Position + View, null, Color.White, 0f, new Vector2(imagehole.Width / 2, imagehole.Height / 2), MathHelper.Lerp(0.5f, 25f / imagehole.Width, Flowers[flower].Fade / 25f), SpriteEffects.None, 0f);
                                        else
                                            spriteBatch.Draw(imagehole, Flowers[flower].Position + View, null, Color.Yellow, 0f, new Vector2(imagehole.Width / 2, imagehole.Height / 2), MathHelper.Lerp(0.5f, 25f / imagehole.Width, Flowers[flower].Fade / 25f), SpriteEffects.None, 0f);
                                        // The flower icon shrinks from full size at Fade 0 to
                                        // nothing as Fade nears 25, which is when the small hole
                                        // replaces it.
                                        spriteBatch.Draw(imageflowericon, Flowers[flower].Position + View, null, Flowers[flower].Colour, 0f, new Vector2(imageflowericon.Width / 2, imageflowericon.Height / 2), MathHelper.Lerp(1f, 0.0f, Flowers[flower].Fade / 25f), SpriteEffects.None, 0f);
                                    }
                                    else
                                        spriteBatch.Draw(imageholesmall, Flowers[flower].Position + View, null, Color.White, 0f, new Vector2(imageholesmall.Width / 2, imageholesmall.Height / 2), 1f, SpriteEffects.None, 0f);
                                }
                            }
                            // The rift is five copies of one image. Layer n is grey Lerp(255, 128,
                            // n / 4), turns at Rotation × (n + 1) degrees and is scaled
                            // Lerp(Rift.Scale, Rift.Scale / 2, n / 4). For layer 2 that is grey
                            // 191, three times the base rotation and 0.75 of Rift.Scale. Layer 0
                            // is drawn first, so the smaller layers sit on top.
                            for (float layer = 0.0f; layer < 5; ++layer)
                                spriteBatch.Draw(imagerift, Rift.Position + View, null, new Color((byte) MathHelper.Lerp(byte.MaxValue, 128f, layer / 4f), (byte) MathHelper.Lerp(byte.MaxValue, 128f, layer / 4f), (byte) MathHelper.Lerp(byte.MaxValue, 128f, layer / 4f), byte.MaxValue), MathHelper.ToRadians(Rift.Rotation * (layer + 1f)), new Vector2(imagerift.Width / 2, imagerift.Height / 2), MathHelper.Lerp(Rift.Scale, Rift.Scale / 2f, layer / 4f), SpriteEffects.None, 0f);
                            // Dots are drawn with their own image and colour only in Arcade levels
                            // 30 to 32. Otherwise they are drawn only on the gold king path below.
                            if (GameMode == TypeOfGameMode.Arcade && LevelStats.Level >= 30 && LevelStats.Level <= 32)
                            {
                                for (int dot = 0; dot < Dots.Length; ++dot)
                                {
                                    if (Dots[dot].Active)
                                        spriteBatch.Draw(Dots[dot].Image, Dots[dot].Position + View, null, Dots[dot].Colour, 0f, new Vector2(Dots[dot].Image.Width / 2, Dots[dot].Image.Height / 2), 1f, SpriteEffects.None, 0f);
                                }
                            }
                            // While following the king bubble, in Adventure or in Arcade above
                            // level 52, active dots are drawn as gold help dots whose alpha
                            // follows Life relative to MaxLife. The origin comes from each dot's
                            // own Image.
                            if (FollowKing && (GameMode == TypeOfGameMode.Adventure || GameMode == TypeOfGameMode.Arcade && LevelStats.Level > 52))
                            {
                                for (int dot = 0; dot < Dots.Length; ++dot)
                                {
                                    if (Dots[dot].Active)
                                        spriteBatch.Draw(imagehelpdot, Dots[dot].Position + View, null, new Color(Color.Gold.R, Color.Gold.G, Color.Gold.B, (byte) MathHelper.Lerp(0.0f, byte.MaxValue, Dots[dot].Life / Dots[dot].MaxLife)), 0f, new Vector2(Dots[dot].Image.Width / 2, Dots[dot].Image.Height / 2), 1f, SpriteEffects.None, 0f);
                                }
                            }
                            for (int burst = 0; burst < Bursts.Length; ++burst)
                            {
                                // A burst fades as its Life runs down. Alpha = Lerp(0, Fade, Life
                                // / 60), so at Life 30 it is half of Fade, and at Life 0 it is
                                // invisible.
                                if (Bursts[burst].Active)
                                    spriteBatch.Draw(imageburst, Bursts[burst].Position + View, null, new Color(Bursts[burst].Colour.R, Bursts[burst].Colour.G, Bursts[burst].Colour.B, (byte) MathHelper.Lerp(0.0f, Bursts[burst].Fade, Bursts[burst].Life / 60f)), 0f, new Vector2(imageburst.Width / 2, imageburst.Height / 2), 1f, SpriteEffects.None, 0f);
                            }
                            for (int bubble = 0; bubble < Bubbles.Length; ++bubble)
                            {
                                if (Bubbles[bubble].Active)
                                {
                                    // A bubble on a wheel gets a warp image under it that turns
                                    // with that wheel's gear rotation. MyWheel must be a valid
                                    // index into Wheels.
                                    if (Bubbles[bubble].IsOnWheel)
                                        spriteBatch.Draw(imagewarp, Bubbles[bubble].Position + View, null, Color.White, MathHelper.ToRadians(Wheels[Bubbles[bubble].MyWheel].Rotation), new Vector2(imagewarp.Width / 2, imagewarp.Height / 2), 1f, SpriteEffects.None, 0f);
                                    // Entering or exiting bubbles are drawn at their Scale. All
                                    // other bubbles use the same squash rectangle as bouncy
                                    // shrubs: 2 × SinWobble wider and shorter, centre unchanged.
                                    // The colour comes from the R, G and B fields cast to bytes,
                                    // with full alpha.
                                    if (Bubbles[bubble].Enter || Bubbles[bubble].Exit)
                                        spriteBatch.Draw(imagebubble, Bubbles[bubble].Position + View, null, new Color((byte) Bubbles[bubble].R, (byte) Bubbles[bubble].G, (byte) Bubbles[bubble].B), 0f, new Vector2(imagebubble.Width / 2, imagebubble.Height / 2), Bubbles[bubble].Scale, SpriteEffects.None, 0f);
                                    else
                                        spriteBatch.Draw(imagebubble, new Rectangle((int)(Bubbles[bubble].Position.X + View.X - imagebubble.Width / 2 - Bubbles[bubble].SinWobble), (int)(Bubbles[bubble].Position.Y + View.Y - imagebubble.Height / 2 + Bubbles[bubble].SinWobble), (int)(imagebubble.Width + Bubbles[bubble].SinWobble * 2f), (int)(imagebubble.Height - Bubbles[bubble].SinWobble * 2f)), new Color((byte) Bubbles[bubble].R, (byte) Bubbles[bubble].G, (byte) Bubbles[bubble].B));
                                    // The crown is drawn only on the KingBubble slot while
                                    // FollowKing is set. Its origin sits 34 px down the crown
                                    // image, and it tilts 4 degrees per pixel of horizontal
                                    // movement, in the opposite sense to the fey's tilt.
                                    if (FollowKing && bubble == KingBubble)
                                        spriteBatch.Draw(imagecrown, Bubbles[bubble].Position + View, null, Color.White, MathHelper.ToRadians((Bubbles[bubble].OldPosition.X - Bubbles[bubble].Position.X) * 4f), new Vector2(imagecrown.Width / 2, 34f), Bubbles[bubble].Scale, SpriteEffects.None, 0f);
                                }
                            }
                            // The ghost is tinted by its R, G and B fields, like a bubble, and is
                            // drawn above all bubbles.
                            if (Ghost.Active)
                                spriteBatch.Draw(imageghost, Ghost.Position + View, null, new Color((byte) Ghost.R, (byte) Ghost.G, (byte) Ghost.B), 0f, new Vector2(imageghost.Width / 2, imageghost.Height / 2), 1f, SpriteEffects.None, 0f);
                            for (int fan = 0; fan < Fans.Length; ++fan)
                            {
                                if (Fans[fan].Active && Fans[fan].Enemy)
                                {
                                    // Enemy fans use the same 1-based frame index as the title fan
                                    // and are tinted yellow. DrawHotCold then adds that fan's
                                    // temperature marker over it.
                                    spriteBatch.Draw(imagefans[Fans[fan].Frame - 1], Fans[fan].Position + View, null, Color.Yellow, MathHelper.ToRadians(Fans[fan].Angle), new Vector2(imagefan.Width / 2, imagefan.Height / 2), 1f, SpriteEffects.None, 0f);
                                    DrawHotCold(fan);
                                }
                            }
                            for (int drop = 0; drop < Drops.Length; ++drop)
                            {
                                if (Drops[drop].Active)
                                {
                                    // Drops of type BubbleBurst always keep their full colour.
                                    // Other drops fade over their last 300 Life the same way as on
                                    // the title screen.
                                    if (Drops[drop].Type == TypeOfDrop.BubbleBurst)
                                        spriteBatch.Draw(imagedrop, Drops[drop].Position + View, null, Drops[drop].Colour, 0f, new Vector2(imagedrop.Width / 2, imagedrop.Height / 2), 1f, SpriteEffects.None, 0f);
                                    else if (Drops[drop].Life > 300)
                                        spriteBatch.Draw(imagedrop, Drops[drop].Position + View, null, Drops[drop].Colour, 0f, new Vector2(imagedrop.Width / 2, imagedrop.Height / 2), 1f, SpriteEffects.None, 0f);
                                    else
                                        spriteBatch.Draw(imagedrop, Drops[drop].Position + View, null, new Color(Drops[drop].Colour.R, Drops[drop].Colour.G, Drops[drop].Colour.B, (byte) MathHelper.Lerp(0.0f, byte.MaxValue, Drops[drop].Life / 300f)), 0f, new Vector2(imagedrop.Width / 2, imagedrop.Height / 2), 1f, SpriteEffects.None, 0f);
                                }
                            }
                            for (int fey = 0; fey < Feys.Length; ++fey)
                            {
                                // A fey waiting in a flower is not drawn. Active feys use the same
                                // wing and tilt rules as the title fey, offset by View.
                                if (Feys[fey].Active && Feys[fey].Action != TypeOfAction.WaitingInFlower)
                                {
                                    spriteBatch.Draw(imagewing, Feys[fey].Position + View + new Vector2(-3f, -3f), null, Feys[fey].Colour, (float)Math.Sin(MathHelper.ToRadians(Feys[fey].WingAngle)), new Vector2(0.0f, imagewing.Height / 2), 1f, SpriteEffects.None, 0f);
                                    spriteBatch.Draw(imagewing, Feys[fey].Position + View + new Vector2(3f, -3f), null, Feys[fey].Colour, (float)Math.Sin(MathHelper.ToRadians(Feys[fey].WingAngle + 180f)), new Vector2(imagewing.Width, imagewing.Height / 2), 1f, SpriteEffects.None, 0f);
                                    spriteBatch.Draw(imagefey, Feys[fey].Position + View, null, Feys[fey].Colour, MathHelper.ToRadians((Feys[fey].Position.X - Feys[fey].OldPosition.X) * 5f), new Vector2(imagefey.Width / 2, imagefey.Height / 2), 1f, SpriteEffects.None, 0f);
                                }
                            }
                            // The Adventure border is four 5 px bars. The vertical bars are placed
                            // half the Right − Left span either side of ScreenPosition.X and run
                            // from Top to Bottom. The horizontal bars are placed half the Bottom −
                            // Top span either side of ScreenPosition.Y and run from Left to Right.
                            // They turn yellow while the pointer touches the border.
                            if (GameMode == TypeOfGameMode.Adventure)
                            {
                                if (Pointer.IsTouchingBorder)
                                {
                                    spriteBatch.Draw(imagewhitebox, new Rectangle((int)(ScreenPosition.X - (Right - Left) / 2.0), (int)Top, 5, (int)(Bottom - Top)), Color.Yellow);
                                    spriteBatch.Draw(imagewhitebox, new Rectangle((int)(ScreenPosition.X + (Right - Left) / 2.0 - 5.0), (int)Top, 5, (int)(Bottom - Top)), Color.Yellow);
                                    spriteBatch.Draw(imagewhitebox, new Rectangle((int)Left, (int)(ScreenPosition.Y - (Bottom - Top) / 2.0), (int)(Right - Left), 5), Color.Yellow);
                                    spriteBatch.Draw(imagewhitebox, new Rectangle((int)Left, (int)(ScreenPosition.Y + (Bottom - Top) / 2.0 - 5.0), (int)(Right - Left), 5), Color.Yellow);
                                }
                                else
                                {
                                    spriteBatch.Draw(imagewhitebox, new Rectangle((int)(ScreenPosition.X - (Right - Left) / 2.0), (int)Top, 5, (int)(Bottom - Top)), LevelStats.BorderColor);
                                    spriteBatch.Draw(imagewhitebox, new Rectangle((int)(ScreenPosition.X + (Right - Left) / 2.0 - 5.0), (int)Top, 5, (int)(Bottom - Top)), LevelStats.BorderColor);
                                    spriteBatch.Draw(imagewhitebox, new Rectangle((int)Left, (int)(ScreenPosition.Y - (Bottom - Top) / 2.0), (int)(Right - Left), 5), LevelStats.BorderColor);
                                    spriteBatch.Draw(imagewhitebox, new Rectangle((int)Left, (int)(ScreenPosition.Y + (Bottom - Top) / 2.0 - 5.0), (int)(Right - Left), 5), LevelStats.BorderColor);
                                }
                            }
                            // With Dim_Border set, the foreground frame is drawn at alpha 128, so
                            // the scene shows through it.
                            if (LevelStats.Dim_Border)
                                spriteBatch.Draw(imageforeground, Center, null, new Color(255, 255, 255, 128), 0f, new Vector2(imageforeground.Width / 2, imageforeground.Height / 2), 1f, SpriteEffects.None, 0f);
                            else
                                spriteBatch.Draw(imageforeground, Center, null, Color.White, 0f, new Vector2(imageforeground.Width / 2, imageforeground.Height / 2), 1f, SpriteEffects.None, 0f);
                            // The HUD is drawn unless the game is paused. Pausing with QuickFlame
                            // set keeps the full HUD; any other pause shows only "P A U S E"
                            // centred at the top.
                            if (!Paused || Paused && QuickFlame)
                            {
                                // During the king run, or after the level is won, the top-left
                                // area shows the bonus tally, Bonus in Adventure or XP in Arcade
                                // above level 52. Otherwise it shows the flower checklist.
                                if ((GameMode == TypeOfGameMode.Adventure || GameMode == TypeOfGameMode.Arcade && LevelStats.Level > 52) && (FollowKing || WonLevel))
                                {
                                    if (GameMode == TypeOfGameMode.Adventure)
                                    {
                                        spriteBatch.DrawString(ArialNarrow, "Bonus", new Vector2(280f, 53f), Color.White, 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                                        // The running total is centred on its own width, so adding
                                        // Bonus.Shake jiggles it around a fixed point. The "+"
                                        // gain after it is placed from the total's width plus 290,
                                        // 5 px further than the total's centre offset, so it never
                                        // overlaps.
                                        spriteBatch.DrawString(ArialNarrow, Bonus.AdventurePoints.ToString(), new Vector2((float)(285.0 + ArialNarrow.MeasureString("Bonus").X + ArialNarrow.MeasureString(Bonus.AdventurePoints.ToString()).X / 2.0), 53f) + Bonus.Shake, Color.Yellow, 0f, new Vector2(ArialNarrow.MeasureString(Bonus.AdventurePoints.ToString()).X / 2f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                                        spriteBatch.DrawString(ArialNarrow, "+" + Bonus.AdventureLevelPoints, new Vector2((float)(290.0 + ArialNarrow.MeasureString("Bonus").X + ArialNarrow.MeasureString(Bonus.AdventurePoints.ToString()).X), 53f), Color.LightGreen, 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                                    }
                                    else
                                    {
                                        spriteBatch.DrawString(ArialNarrow, "XP", new Vector2(280f, 53f), Color.White, 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                                        spriteBatch.DrawString(ArialNarrow, Bonus.ArcadePoints.ToString(), new Vector2((float)(285.0 + ArialNarrow.MeasureString("XP").X + ArialNarrow.MeasureString(Bonus.ArcadePoints.ToString()).X / 2.0), 53f) + Bonus.Shake, Color.Yellow, 0f, new Vector2(ArialNarrow.MeasureString(Bonus.ArcadePoints.ToString()).X / 2f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                                        spriteBatch.DrawString(ArialNarrow, "+" + Bonus.ArcadeLevelPoints, new Vector2((float)(290.0 + ArialNarrow.MeasureString("XP").X + ArialNarrow.MeasureString(Bonus.ArcadePoints.ToString()).X), 53f), Color.LightGreen, 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                                    }
                                }
                                else
                                {
                                    // The checklist draws one icon per LevelStats.Flowers, each
                                    // one icon-width apart from x 270. The first FlowersOn icons
                                    // get a check mark. With 3 flowers and 2 on, icons sit at 270,
                                    // 270 + w and 270 + 2w, and the first two are checked.
                                    for (int flower = 0; flower < LevelStats.Flowers; ++flower)
                                    {
                                        spriteBatch.Draw(imageflowericon, new Vector2(flower * imageflowericon.Width + 270, 51f), null, Color.LightPink, 0f, new Vector2(0.0f, imageflowericon.Height / 2), 1f, SpriteEffects.None, 0f);
                                        if (FlowersOn > flower)
                                            spriteBatch.Draw(imagecheck, new Vector2(flower * imageflowericon.Width + 270, 51f), null, Color.White, 0f, new Vector2(0.0f, imagecheck.Height / 2), 1f, SpriteEffects.None, 0f);
                                    }
                                    if (GameMode == TypeOfGameMode.Adventure)
                                    {
                                        // In Adventure, a fan icon at 0.6 scale and the count of
                                        // fans left (MaxFans − FansInPlay) are right-aligned
                                        // together so they end 5 px left of the gold icon's left
                                        // edge (635 − half the gold width). A count that grows
                                        // wider moves the icon left.
                                        spriteBatch.Draw(imagefan, new Vector2((float)(635.0 - imagegold.Width / 2 - (imagefan.Width * 0.6f + ArialNarrow.MeasureString((LevelStats.MaxFans - LevelStats.FansInPlay).ToString()).X)), 51f), null, Color.White, 0f, new Vector2(0.0f, imagefan.Height / 2), 0.6f, SpriteEffects.None, 0f);
                                        spriteBatch.DrawString(ArialNarrow, (LevelStats.MaxFans - LevelStats.FansInPlay).ToString(), new Vector2((float)(635.0 - imagegold.Width / 2 - (imagefan.Width * 0.6f + ArialNarrow.MeasureString((LevelStats.MaxFans - LevelStats.FansInPlay).ToString()).X) + imagefan.Width * 0.6f), 53f), new Color(255, 117, 43), 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                                    }
                                }
                                // While Pointer.EnergyWarning is set, the gold block is hidden
                                // whenever FlashCounter is below 30, which makes it flash. The
                                // king run and a won level always show it.
                                if (!Pointer.EnergyWarning || Pointer.FlashCounter >= 30 || FollowKing || WonLevel)
                                {
                                    // The gold icon pulses over a Timer from 0 to 10. From 0 to 5
                                    // it grows from scale 1 to 1.25 while a black copy on top
                                    // fades from alpha 192 to 0. From 5 to 10 both reverse. At
                                    // Timer 2.5 the scale is 1.125 and the dark copy's alpha is
                                    // 96.
                                    if (Gold.Timer <= 5)
                                    {
                                        spriteBatch.Draw(imagegold, new Vector2(640f, Gold.Position.Y), null, Color.White, 0f, new Vector2(imagegold.Width / 2, imagegold.Height / 2), MathHelper.Lerp(1f, 1.25f, Gold.Timer / 5f), SpriteEffects.None, 0f);
                                        spriteBatch.Draw(imagegold, new Vector2(640f, Gold.Position.Y), null, new Color((byte) 0, (byte) 0, (byte) 0, (byte) MathHelper.Lerp(192f, 0.0f, Gold.Timer / 5f)), 0f, new Vector2(imagegold.Width / 2, imagegold.Height / 2), MathHelper.Lerp(1f, 1.25f, Gold.Timer / 5f), SpriteEffects.None, 0f);
                                    }
                                    else
                                    {
                                        spriteBatch.Draw(imagegold, new Vector2(640f, Gold.Position.Y), null, Color.White, 0f, new Vector2(imagegold.Width / 2, imagegold.Height / 2), MathHelper.Lerp(1.25f, 1f, (Gold.Timer - 5f) / 5f), SpriteEffects.None, 0f);
                                        spriteBatch.Draw(imagegold, new Vector2(640f, Gold.Position.Y), null, new Color((byte) 0, (byte) 0, (byte) 0, (byte) MathHelper.Lerp(0.0f, 192f, (Gold.Timer - 5f) / 5f)), 0f, new Vector2(imagegold.Width / 2, imagegold.Height / 2), MathHelper.Lerp(1.25f, 1f, (Gold.Timer - 5f) / 5f), SpriteEffects.None, 0f);
                                    }
                                    // During the king run or after a win, the number shows
                                    // Bonus.Gold labelled "Used". Otherwise it shows Gold.Total
                                    // labelled "Bank". The label starts 5 px right of the gold
                                    // icon's right edge.
                                    if (FollowKing || WonLevel)
                                    {
                                        spriteBatch.DrawString(ArialNarrow, Bonus.Gold.ToString(), new Vector2(640f, 53f), Color.Yellow, 0f, new Vector2(ArialNarrow.MeasureString(Bonus.Gold.ToString()).X / 2f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                                        spriteBatch.DrawString(ArialNarrow, "Used", new Vector2(640 + imagegold.Width / 2 + 5, 53f), new Color((byte) 222, (byte) 245, byte.MaxValue), 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                                    }
                                    else
                                    {
                                        spriteBatch.DrawString(ArialNarrow, Gold.Total.ToString(), new Vector2(640f, 53f), Color.Yellow, 0f, new Vector2(ArialNarrow.MeasureString(Gold.Total.ToString()).X / 2f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                                        spriteBatch.DrawString(ArialNarrow, "Bank", new Vector2(640 + imagegold.Width / 2 + 5, 53f), new Color((byte) 222, (byte) 245, byte.MaxValue), 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                                    }
                                }
                                // The Arcade corner label is right-aligned to x 1010. Levels below
                                // 28 read "level 1", 28 to 52 read "level 2", and higher levels
                                // show Level − 50, so Level 53 reads "level 3".
                                if (GameMode == TypeOfGameMode.Arcade)
                                {
                                    if (LevelStats.Level < 28)
                                    {
                                        spriteBatch.DrawString(BubbleGum, "level ", new Vector2(1010f - (BubbleGum.MeasureString("level ").X + BubbleGum.MeasureString("1").X), 53f), new Color((byte) 207, (byte) 193, byte.MaxValue), 0f, new Vector2(0.0f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                                        spriteBatch.DrawString(BubbleGum, "1", new Vector2((float)(1010.0 - (BubbleGum.MeasureString("level ").X + BubbleGum.MeasureString("1").X) + BubbleGum.MeasureString("level ").X), 53f), Color.White, 0f, new Vector2(0.0f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                                    }
                                    else if (LevelStats.Level >= 28 && LevelStats.Level <= 52)
                                    {
                                        spriteBatch.DrawString(BubbleGum, "level ", new Vector2(1010f - (BubbleGum.MeasureString("level ").X + BubbleGum.MeasureString("2").X), 53f), new Color((byte) 207, (byte) 193, byte.MaxValue), 0f, new Vector2(0.0f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                                        spriteBatch.DrawString(BubbleGum, "2", new Vector2((float)(1010.0 - (BubbleGum.MeasureString("level ").X + BubbleGum.MeasureString("2").X) + BubbleGum.MeasureString("level ").X), 53f), Color.White, 0f, new Vector2(0.0f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                                    }
                                    else
                                    {
                                        spriteBatch.DrawString(BubbleGum, "level ", new Vector2(1010f - (BubbleGum.MeasureString("level ").X + BubbleGum.MeasureString((LevelStats.Level - 50f).ToString()).X), 53f), new Color((byte) 207, (byte) 193, byte.MaxValue), 0f, new Vector2(0.0f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                                        spriteBatch.DrawString(BubbleGum, (LevelStats.Level - 50f).ToString(), new Vector2((float)(1010.0 - (BubbleGum.MeasureString("level ").X + BubbleGum.MeasureString((LevelStats.Level - 50f).ToString()).X) + BubbleGum.MeasureString("level ").X), 53f), Color.White, 0f, new Vector2(0.0f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                                    }
                                }
                                else
                                {
                                    // In Adventure the corner shows the month name from
                                    // LevelStats.Months and the day. The month is placed so the
                                    // whole "Month Day" string ends at x 1010, and the day is
                                    // right-aligned to 1010 on its own, so the two meet. Month
                                    // must index within Months.
                                    spriteBatch.DrawString(BubbleGum, LevelStats.Months[(int)LevelStats.Month] + " ", new Vector2(1010f - BubbleGum.MeasureString(LevelStats.Months[(int)LevelStats.Month] + " " + LevelStats.Day).X, 53f), new Color((byte) 207, (byte) 193, byte.MaxValue), 0f, new Vector2(0.0f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                                    spriteBatch.DrawString(BubbleGum, LevelStats.Day.ToString(), new Vector2(1010f - BubbleGum.MeasureString(LevelStats.Day.ToString()).X, 53f), Color.White, 0f, new Vector2(0.0f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                                }
                            }
                            else
                                spriteBatch.DrawString(ArialNarrow, "P A U S E", new Vector2(640f, 53f), Color.White, 0f, new Vector2(ArialNarrow.MeasureString("P A U S E").X / 2f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                            // The weather panel appears only when there is wind or a non-zero
                            // displayed temperature, centred at (640, 663).
                            if (Weather.WindSpeed > 0 || Weather.TemperatureShow != 0)
                            {
                                spriteBatch.Draw(imageweather, new Vector2(640f, 663f), null, Color.White, 0f, new Vector2(imageweather.Width / 2, imageweather.Height / 2), 1f, SpriteEffects.None, 0f);
                                if (Weather.WindSpeed > 0)
                                {
                                    // The wind arrow sits 20 × DirectionShow from the panel
                                    // centre, which is 20 px out for a unit direction, and is
                                    // rotated to the MyMath angle of that direction. The speed is
                                    // truncated to a whole number before it is shown.
                                    spriteBatch.Draw(imageweatherarrow, new Vector2(640f, 663f) + Weather.DirectionShow * 20f, null, Color.White, MyMath.GetAngle(Weather.DirectionShow), new Vector2(imageweatherarrow.Width / 2, imageweatherarrow.Height / 2), 1f, SpriteEffects.None, 0f);
                                    spriteBatch.DrawString(ArialNarrow, ((int)Weather.WindSpeed).ToString(), new Vector2(640f, 665f), Color.SkyBlue, 0f, new Vector2(ArialNarrow.MeasureString(((int)Weather.WindSpeed).ToString()).X / 2f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                                }
                                if (Weather.TemperatureShow != 0)
                                {
                                    // Cold arrows start at x 607 and hot arrows at 673, and each
                                    // moves further out by TemperatureShow. A value of −10 puts
                                    // the cold arrows at 597, and 10 puts the hot ones at 683.
                                    if (Weather.TemperatureShow < 0)
                                        spriteBatch.Draw(imagetemparrows, new Vector2(607f + Weather.TemperatureShow, 663f), null, Color.White, 0f, new Vector2(imagetemparrows.Width / 2, imagetemparrows.Height / 2), 1f, SpriteEffects.None, 0f);
                                    else
                                        spriteBatch.Draw(imagetemparrows, new Vector2(673f + Weather.TemperatureShow, 663f), null, Color.White, 0f, new Vector2(imagetemparrows.Width / 2, imagetemparrows.Height / 2), 1f, SpriteEffects.None, 0f);
                                }
                            }
                            // An X prompt is drawn over the nearby flame only while the X button
                            // is up and the king run is off, so the prompt disappears while X is
                            // held.
                            if (Pointer.IsCloseToFlame && Controller.ButtonsX == ButtonState.Released && !FollowKing)
                                spriteBatch.Draw(imagebuttonx, Flames[Pointer.CloseToFlameNumber].Position + View, null, Color.White, 0f, new Vector2(imagebuttonx.Width / 2, imagebuttonx.Height / 2), 1f, SpriteEffects.None, 0f);
                            DrawPlayerFans();
                            if (Help.Fan.Active)
                            {
                                // The help fan cue is drawn at Help.Fan.Position without View. Its
                                // scale pulses by up to 1/20 around 1 as sin(PulseCounter), and
                                // the dots image in light green marks its direction.
                                spriteBatch.Draw(imagefancue, Help.Fan.Position, null, Color.LightGreen, MathHelper.ToRadians(Help.Fan.Angle), new Vector2(imagefancue.Width / 2, imagefancue.Height / 2), 1f + (float)Math.Sin(PulseCounter) / 20f, SpriteEffects.None, 0f);
                                spriteBatch.Draw(imagedots, Help.Fan.Position, null, Color.LightGreen, MathHelper.ToRadians(Help.Fan.Angle), new Vector2(imagedots.Width / 2, imagedots.Height / 2), 1f, SpriteEffects.None, 0f);
                            }
                            // The pointer fan and its overlays are hidden during the king run. Its
                            // position is used without View here, like the off-screen check below,
                            // so Fans[PointerFan].Position is in screen coordinates.
                            if (!FollowKing)
                            {
                                if (Pointer.Overlap == Overlapping.Scene || Pointer.Overlap == Overlapping.None)
                                {
                                    // The guide colour is stored on Pointer for this frame.
                                    // Positive temperatures lower green and blue by 40 per degree,
                                    // so 2 gives (255, 175, 175). Negative temperatures lower red
                                    // and green the same way, so −3 gives (135, 135, 255). Zero
                                    // gives white.
                                    if (Fans[PointerFan].Temperature > 0)
                                        Pointer.GuideColour = new Color((byte) 255, (byte) (byte.MaxValue - 40f * Fans[PointerFan].Temperature), (byte) (byte.MaxValue - 40f * Fans[PointerFan].Temperature));
                                    else if (Fans[PointerFan].Temperature < 0)
                                        Pointer.GuideColour = new Color((byte) (byte.MaxValue + 40f * Fans[PointerFan].Temperature), (byte) (byte.MaxValue + 40f * Fans[PointerFan].Temperature), byte.MaxValue);
                                    else
                                        Pointer.GuideColour = new Color(byte.MaxValue, byte.MaxValue, byte.MaxValue);
                                    if (Pointer.Overlap == Overlapping.Scene)
                                    {
                                        // The guide image is picked by fan speed: Low, Medium, or
                                        // the high image for any other setting. Its origin sits 38
                                        // px above the image's bottom, so the guide pivots close
                                        // to the fan's centre.
                                        if (Fans[PointerFan].Speed == SpeedSetting.Low)
                                            spriteBatch.Draw(imageguidelow, Fans[PointerFan].Position, null, Pointer.GuideColour, MathHelper.ToRadians(Fans[PointerFan].Angle), new Vector2(imageguidelow.Width / 2, imageguidelow.Height - 38), 1f, SpriteEffects.None, 0f);
                                        else if (Fans[PointerFan].Speed == SpeedSetting.Medium)
                                            spriteBatch.Draw(imageguidemedium, Fans[PointerFan].Position, null, Pointer.GuideColour, MathHelper.ToRadians(Fans[PointerFan].Angle), new Vector2(imageguidemedium.Width / 2, imageguidemedium.Height - 38), 1f, SpriteEffects.None, 0f);
                                        else
                                            spriteBatch.Draw(imageguidehi, Fans[PointerFan].Position, null, Pointer.GuideColour, MathHelper.ToRadians(Fans[PointerFan].Angle), new Vector2(imageguidehi.Width / 2, imageguidehi.Height - 38), 1f, SpriteEffects.None, 0f);
                                    }
                                    // Over the scene, the aiming dots are drawn in yellow at alpha
                                    // 64. When nothing is overlapped they are opaque white.
                                    if (Pointer.Overlap == Overlapping.Scene)
                                        spriteBatch.Draw(imagedots, Fans[PointerFan].Position, null, new Color(255, 255, 0, 64), MathHelper.ToRadians(Fans[PointerFan].Angle), new Vector2(imagedots.Width / 2, imagedots.Height / 2), 1f, SpriteEffects.None, 0f);
                                    else
                                        spriteBatch.Draw(imagedots, Fans[PointerFan].Position, null, Color.White, MathHelper.ToRadians(Fans[PointerFan].Angle), new Vector2(imagedots.Width / 2, imagedots.Height / 2), 1f, SpriteEffects.None, 0f);
                                    spriteBatch.Draw(imagefan, Fans[PointerFan].Position, null, Color.White, MathHelper.ToRadians(Fans[PointerFan].Angle), new Vector2(imagefan.Width / 2, imagefan.Height / 2), 1f, SpriteEffects.None, 0f);
                                    // The spyglass shows fine tuning. It is drawn only for the
                                    // None and Scene cases, which are the only cases that reach
                                    // this block.
                                    if (Pointer.FineTuningOn && (Pointer.Overlap == Overlapping.None || Pointer.Overlap == Overlapping.Scene))
                                        spriteBatch.Draw(imagespyglass, Fans[PointerFan].Position, null, Color.White, MathHelper.ToRadians(Fans[PointerFan].Angle), new Vector2(imagespyglass.Width / 2, imagespyglass.Height / 2), 1f, SpriteEffects.None, 0f);
                                    DrawHotCold(PointerFan);
                                    DrawGold(PointerFan);
                                }
                                else if (Pointer.Overlap == Overlapping.Fan)
                                {
                                    // When the pointer is over a placed fan, that fan is redrawn
                                    // in light green with its temperature and gold markers. A
                                    // select ring that spins twice a PulseCounter step in degrees
                                    // is drawn at the pointer fan's position. An inactive selected
                                    // fan gets nothing.
                                    if (Fans[Pointer.SelectedFan].Active)
                                    {
                                        spriteBatch.Draw(imagefans[Fans[Pointer.SelectedFan].Frame - 1], Fans[Pointer.SelectedFan].Position + View, null, Color.LightGreen, MathHelper.ToRadians(Fans[Pointer.SelectedFan].Angle), new Vector2(imagefan.Width / 2, imagefan.Height / 2), 1f, SpriteEffects.None, 0f);
                                        DrawHotCold(Pointer.SelectedFan);
                                        DrawGold(Pointer.SelectedFan);
                                        spriteBatch.Draw(imageselectfan, Fans[PointerFan].Position, null, Color.LightGreen, MathHelper.ToRadians(PulseCounter) * 2f, new Vector2(imageselectfan.Width / 2, imageselectfan.Height / 2), 1f, SpriteEffects.None, 0f);
                                    }
                                }
                                else
                                {
                                    // Any other overlap value shows flame info. "own N" is drawn
                                    // FlameInfoYPosition above the selected flame, where N is the
                                    // player's count for that flame number. The rarity name is
                                    // drawn the same distance below it, in the colour used by the
                                    // collection screen's headings.
                                    spriteBatch.DrawString(BubbleGum, "own " + Player.Flames[Flames[Pointer.SelectedFlame].FlameNumber], new Vector2(Flames[Pointer.SelectedFlame].Position.X, (float)(Flames[Pointer.SelectedFlame].Position.Y - Pointer.FlameInfoYPosition + 2.0)) + View, Color.White, 0f, new Vector2(BubbleGum.MeasureString("own " + Player.Flames[Flames[Pointer.SelectedFlame].FlameNumber]).X / 2f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                                    if (Flames[Pointer.SelectedFlame].Rarity == TypeOfRarity.Common)
                                        spriteBatch.DrawString(BubbleGum, "common", new Vector2(Flames[Pointer.SelectedFlame].Position.X, (float)(Flames[Pointer.SelectedFlame].Position.Y + Pointer.FlameInfoYPosition + 2.0)) + View, Color.LightGray, 0f, new Vector2(BubbleGum.MeasureString("common").X / 2f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                                    else if (Flames[Pointer.SelectedFlame].Rarity == TypeOfRarity.Uncommon)
                                        spriteBatch.DrawString(BubbleGum, "uncommon", new Vector2(Flames[Pointer.SelectedFlame].Position.X, (float)(Flames[Pointer.SelectedFlame].Position.Y + Pointer.FlameInfoYPosition + 2.0)) + View, Color.SkyBlue, 0f, new Vector2(BubbleGum.MeasureString("uncommon").X / 2f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                                    else if (Flames[Pointer.SelectedFlame].Rarity == TypeOfRarity.Rare)
                                        spriteBatch.DrawString(BubbleGum, "rare", new Vector2(Flames[Pointer.SelectedFlame].Position.X, (float)(Flames[Pointer.SelectedFlame].Position.Y + Pointer.FlameInfoYPosition + 2.0)) + View, Color.LawnGreen, 0f, new Vector2(BubbleGum.MeasureString("rare").X / 2f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                                    else if (Flames[Pointer.SelectedFlame].Rarity == TypeOfRarity.VeryRare)
                                        spriteBatch.DrawString(BubbleGum, "very rare", new Vector2(Flames[Pointer.SelectedFlame].Position.X, (float)(Flames[Pointer.SelectedFlame].Position.Y + Pointer.FlameInfoYPosition + 2.0)) + View, Color.Orange, 0f, new Vector2(BubbleGum.MeasureString("very rare").X / 2f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                                    else if (Flames[Pointer.SelectedFlame].Rarity == TypeOfRarity.UltraRare)
                                        spriteBatch.DrawString(BubbleGum, "ultra rare", new Vector2(Flames[Pointer.SelectedFlame].Position.X, (float)(Flames[Pointer.SelectedFlame].Position.Y + Pointer.FlameInfoYPosition + 2.0)) + View, Color.Red, 0f, new Vector2(BubbleGum.MeasureString("ultra rare").X / 2f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                                    else
                                        spriteBatch.DrawString(BubbleGum, "legendary", new Vector2(Flames[Pointer.SelectedFlame].Position.X, (float)(Flames[Pointer.SelectedFlame].Position.Y + Pointer.FlameInfoYPosition + 2.0)) + View, Color.Violet, 0f, new Vector2(BubbleGum.MeasureString("legendary").X / 2f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                                }
                            }
                            for (int flower = 0; flower < Flowers.Length; ++flower)
                            {
                                // A locator is drawn for a flower that is active and not yet on
                                // when its screen position lies outside the area 128–1152 ×
                                // 72–648, found by comparing the clamped position with the real
                                // one. The marker is clamped inward by half its size. A flower at
                                // screen x 1300 gets a pink marker at 1152 minus half the
                                // locator's width.
                                if (Flowers[flower].Active && !Flowers[flower].On && new Vector2(MathHelper.Clamp(Flowers[flower].Position.X + View.X, 128f, 1152f), MathHelper.Clamp(Flowers[flower].Position.Y + View.Y, 72f, 648f)) != Flowers[flower].Position + View)
                                    spriteBatch.Draw(imagelocator, new Vector2(MathHelper.Clamp(Flowers[flower].Position.X + View.X, 128 + imagelocator.Width / 2, 1152 - imagelocator.Width / 2), MathHelper.Clamp(Flowers[flower].Position.Y + View.Y, 72 + imagelocator.Height / 2, 648 - imagelocator.Height / 2)), null, Color.Pink, 0f, new Vector2(imagelocator.Width / 2, imagelocator.Height / 2), 1f, SpriteEffects.None, 0f);
                            }
                            // The off-screen marker for the pointer fan uses the same clamp test
                            // without View. It is light green while the pointer overlaps a fan and
                            // brown otherwise, and it is rotated to the fan's angle.
                            if (new Vector2(MathHelper.Clamp(Fans[PointerFan].Position.X, 128f, 1152f), MathHelper.Clamp(Fans[PointerFan].Position.Y, 72f, 648f)) != Fans[PointerFan].Position && !FollowKing)
                            {
                                if (Pointer.Overlap == Overlapping.Fan)
                                    spriteBatch.Draw(imagefanoffscreen, new Vector2(MathHelper.Clamp(Fans[PointerFan].Position.X, 128 + imagefanoffscreen.Width / 2, 1152 - imagefanoffscreen.Width / 2), MathHelper.Clamp(Fans[PointerFan].Position.Y, 72 + imagefanoffscreen.Height / 2, 648 - imagefanoffscreen.Height / 2)), null, Color.LightGreen, MathHelper.ToRadians(Fans[PointerFan].Angle), new Vector2(imagefanoffscreen.Width / 2, imagefanoffscreen.Height / 2), 1f, SpriteEffects.None, 0f);
                                else
                                    spriteBatch.Draw(imagefanoffscreen, new Vector2(MathHelper.Clamp(Fans[PointerFan].Position.X, 128 + imagefanoffscreen.Width / 2, 1152 - imagefanoffscreen.Width / 2), MathHelper.Clamp(Fans[PointerFan].Position.Y, 72 + imagefanoffscreen.Height / 2, 648 - imagefanoffscreen.Height / 2)), null, Color.Brown, MathHelper.ToRadians(Fans[PointerFan].Angle), new Vector2(imagefanoffscreen.Width / 2, imagefanoffscreen.Height / 2), 1f, SpriteEffects.None, 0f);
                            }
                            // The exit gets a light blue locator by the same clamp rule as the
                            // flowers. It is shown whenever the exit is off-screen, whether or not
                            // the king run is on.
                            if (new Vector2(MathHelper.Clamp(ExitHole.Position.X + View.X, 128f, 1152f), MathHelper.Clamp(ExitHole.Position.Y + View.Y, 72f, 648f)) != ExitHole.Position + View)
                                spriteBatch.Draw(imagelocator, new Vector2(MathHelper.Clamp(ExitHole.Position.X + View.X, 128 + imagelocator.Width / 2, 1152 - imagelocator.Width / 2), MathHelper.Clamp(ExitHole.Position.Y + View.Y, 72 + imagelocator.Height / 2, 648 - imagelocator.Height / 2)), null, Color.LightBlue, 0f, new Vector2(imagelocator.Width / 2, imagelocator.Height / 2), 1f, SpriteEffects.None, 0f);
                            if (FollowKing)
                            {
                                if ((GameMode == TypeOfGameMode.Adventure || GameMode == TypeOfGameMode.Arcade && LevelStats.Level > 52) && FollowKing)
                                {
                                    // Below the king bubble, its distance is shown as a whole
                                    // number, 15 px down with origin Y 0. It is skipped when
                                    // Bonus.LastFan is 999 or when the king is exiting.
                                    if (Bonus.LastFan != 999 && !Bubbles[KingBubble].Exit)
                                        spriteBatch.DrawString(ArialNarrow, ((int)Bonus.Distance).ToString(), new Vector2(Bubbles[KingBubble].Position.X, Bubbles[KingBubble].Position.Y + 15f) + View, Color.White, 0f, new Vector2(ArialNarrow.MeasureString(((int)Bonus.Distance).ToString()).X / 2f, 0.0f), 1f, SpriteEffects.None, 0f);
                                    // Each active cue shows flower petals, a total and a title.
                                    // Stages 0 and 1 fade out as Scale climbs toward ScaleMax;
                                    // stage 2 and above fade in as Fade climbs toward FadeMax.
                                    for (int cue = 0; cue < Cues.Length; ++cue)
                                    {
                                        if (Cues[cue].Active)
                                        {
                                            // The petals spin 2 degrees per PulseCounter step. In
                                            // the early stages their alpha falls from 255 at Scale
                                            // 0 to 0 at ScaleMax; later it rises from 0 at Fade 0
                                            // to 255 at FadeMax.
                                            if (Cues[cue].Stage < 2)
                                                spriteBatch.Draw(imageflowerpedals, Cues[cue].FlowerPosition + View, null, new Color(Cues[cue].Colour.R, Cues[cue].Colour.G, Cues[cue].Colour.B, (byte) MathHelper.Lerp(byte.MaxValue, 0.0f, Cues[cue].Scale / Cues[cue].ScaleMax)), MathHelper.ToRadians(PulseCounter * 2f), new Vector2(imageflowerpedals.Width / 2, imageflowerpedals.Height / 2), 1f, SpriteEffects.None, 0f);
                                            else
                                                spriteBatch.Draw(imageflowerpedals, Cues[cue].FlowerPosition + View, null, new Color(Cues[cue].Colour.R, Cues[cue].Colour.G, Cues[cue].Colour.B, (byte) MathHelper.Lerp(0.0f, byte.MaxValue, Cues[cue].Fade / Cues[cue].FadeMax)), MathHelper.ToRadians(PulseCounter * 2f), new Vector2(imageflowerpedals.Width / 2, imageflowerpedals.Height / 2), 1f, SpriteEffects.None, 0f);
                                            // In the early stages the total's size grows from 1 to
                                            // 4 times while its alpha falls, both following Scale
                                            // / ScaleMax. At half of ScaleMax it is 2.5 times as
                                            // large and about half transparent.
                                            if (Cues[cue].Stage < 2)
                                                spriteBatch.DrawString(ArialNarrow, Cues[cue].Total.ToString(), Cues[cue].Position + View, new Color(byte.MaxValue, byte.MaxValue, (byte) 0, (byte) MathHelper.Lerp(byte.MaxValue, 0.0f, Cues[cue].Scale / Cues[cue].ScaleMax)), 0f, new Vector2(ArialNarrow.MeasureString(Cues[cue].Total.ToString()).X / 2f, ArialNarrow.MeasureString(Cues[cue].Total.ToString()).Y / 2f), MathHelper.Lerp(1f, 4f, Cues[cue].Scale / Cues[cue].ScaleMax), SpriteEffects.None, 0f);
                                            else
                                                spriteBatch.DrawString(ArialNarrow, Cues[cue].Total.ToString(), Cues[cue].Position, new Color(byte.MaxValue, byte.MaxValue, (byte) 0, (byte) MathHelper.Lerp(byte.MaxValue, 0.0f, Cues[cue].Scale / Cues[cue].ScaleMax)), 0f, new Vector2(ArialNarrow.MeasureString(Cues[cue].Total.ToString()).X / 2f, ArialNarrow.MeasureString(Cues[cue].Total.ToString()).Y / 2f), MathHelper.Lerp(1f, 4f, Cues[cue].Scale / Cues[cue].ScaleMax), SpriteEffects.None, 0f);
                                            // The orange title sits 35 px above the cue's flower.
                                            // Early on it grows and fades with Scale; in later
                                            // stages it is drawn at normal size and fades in with
                                            // Fade / FadeMax.
                                            if (Cues[cue].Stage < 2)
                                                spriteBatch.DrawString(BubbleGum, Cues[cue].Title, new Vector2(Cues[cue].FlowerPosition.X, Cues[cue].FlowerPosition.Y - 35f) + View, new Color(Color.Orange.R, Color.Orange.G, Color.Orange.B, (byte) MathHelper.Lerp(byte.MaxValue, 0.0f, Cues[cue].Scale / Cues[cue].ScaleMax)), 0f, new Vector2(BubbleGum.MeasureString(Cues[cue].Title).X / 2f, BubbleGum.MeasureString(Cues[cue].Title).Y / 2f), MathHelper.Lerp(1f, 4f, Cues[cue].Scale / Cues[cue].ScaleMax), SpriteEffects.None, 0f);
                                            else
                                                spriteBatch.DrawString(BubbleGum, Cues[cue].Title, new Vector2(Cues[cue].FlowerPosition.X, Cues[cue].FlowerPosition.Y - 35f) + View, new Color(Color.Orange.R, Color.Orange.G, Color.Orange.B, (byte) MathHelper.Lerp(0.0f, byte.MaxValue, Cues[cue].Fade / Cues[cue].FadeMax)), 0f, new Vector2(BubbleGum.MeasureString(Cues[cue].Title).X / 2f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // These three calls run after every view branch, so the pause menu, the help overlay
            // and the screen fade are drawn above whatever the current screen drew.
            MenuPause();
            HelpDraw();
            FadeScreen();
            // A black full-screen box with alpha Fade is drawn last among the scene layers. Fade 0
            // adds nothing, and 255 hides everything below except the level caption drawn after
            // it.
            if (Fade > 0)
                spriteBatch.Draw(imagewhitebox, new Rectangle(0, 0, 1280, 720), new Color((byte) 0, (byte) 0, (byte) 0, (byte) Fade));
            // SaveGameRequested counts frames down to a save. If it is set to 3, the first two
            // frames only decrement it. The third frame calls SaveData, drops it to 0 and sets
            // LevelCompleteCounter to 45. SaveData runs inside Draw, before spriteBatch.End
            // submits this frame's sprites.
            if (SaveGameRequested > 0)
            {
                if (SaveGameRequested == 1)
                    SaveData();
                --SaveGameRequested;
                if (SaveGameRequested == 0)
                    LevelCompleteCounter = 45;
            }
            // While the target state is InitLevel, the caption's alpha equals Fade, so it appears
            // as the screen darkens and is drawn over the black box. Adventure says "creating
            // level..." and the other modes say "loading level...".
            if (TargetState == GameState.InitLevel)
            {
                if (GameMode == TypeOfGameMode.Adventure)
                    spriteBatch.DrawString(BubbleGum, "creating level...", Center, new Color(byte.MaxValue, byte.MaxValue, byte.MaxValue, (byte) Fade), 0f, new Vector2(BubbleGum.MeasureString("creating level...").X / 2f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                else
                    spriteBatch.DrawString(BubbleGum, "loading level...", Center, new Color(byte.MaxValue, byte.MaxValue, byte.MaxValue, (byte) Fade), 0f, new Vector2(BubbleGum.MeasureString("loading level...").X / 2f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
            }
            // End submits every queued sprite in call order. Nothing queued above reaches the
            // screen before this call.
            spriteBatch.End();
            // base.Draw lets the framework draw any registered drawable components after this
            // method's own sprites.
            base.Draw(gameTime);
        }
    }
}
