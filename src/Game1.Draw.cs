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
        protected override void Draw(GameTime gameTime)
        {
            graphics.GraphicsDevice.Clear(Color.Black);
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
            if (CurrentView == ViewState.Controls)
            {
                spriteBatch.Draw(imagebackdrop, new Vector2(640.0f, 360.0f), null, Color.White, 0f, new Vector2(imagebackdrop.Width / 2, imagebackdrop.Height / 2), 1f, SpriteEffects.None, 0f);
                spriteBatch.Draw(imagecontrols, new Vector2(640.0f, 360.0f), null, Color.White, 0f, new Vector2(imagecontrols.Width / 2, imagecontrols.Height / 2), 1f, SpriteEffects.None, 0f);
                spriteBatch.DrawString(ArialNarrow, "Speed Select", new Vector2(1130f - ArialNarrow.MeasureString("Speed Select").X, 160f), Color.White, 0f, new Vector2(0.0f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                spriteBatch.DrawString(ArialNarrow, "Quick Flames View", new Vector2(1130f - ArialNarrow.MeasureString("Quick Flames View").X, 211f), Color.White, 0f, new Vector2(0.0f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                spriteBatch.DrawString(ArialNarrow, "Place/Remove Fan", new Vector2(1130f - ArialNarrow.MeasureString("Place/Remove Fan").X, 262f), Color.White, 0f, new Vector2(0.0f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                spriteBatch.DrawString(ArialNarrow, "Pause", new Vector2(1130f - ArialNarrow.MeasureString("Pause").X, 315f), Color.White, 0f, new Vector2(0.0f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                spriteBatch.DrawString(ArialNarrow, "Scroll Screen", new Vector2(1130f - ArialNarrow.MeasureString("Scroll Screen").X, 366f), Color.White, 0f, new Vector2(0.0f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                spriteBatch.DrawString(ArialNarrow, "Rotate Guide Right", new Vector2(1130f - ArialNarrow.MeasureString("Rotate Guide Right").X, 426f), Color.White, 0f, new Vector2(0.0f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                spriteBatch.DrawString(ArialNarrow, "Toggle Zoom", new Vector2(1130f - ArialNarrow.MeasureString("Toggle Zoom").X, 481f), Color.White, 0f, new Vector2(0.0f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                spriteBatch.DrawString(ArialNarrow, "Call/Cancel King Bubble", new Vector2(150f, 160f), Color.White, 0f, new Vector2(0.0f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                spriteBatch.DrawString(ArialNarrow, "Move Guide", new Vector2(150f, 211f), Color.White, 0f, new Vector2(0.0f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                spriteBatch.DrawString(ArialNarrow, "Set Temperature", new Vector2(150f, 270f), Color.White, 0f, new Vector2(0.0f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                spriteBatch.DrawString(ArialNarrow, "Rotate Guide Left", new Vector2(150f, 426f), Color.White, 0f, new Vector2(0.0f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                spriteBatch.DrawString(ArialNarrow, "Toggle Focus", new Vector2(150f, 481f), Color.White, 0f, new Vector2(0.0f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                spriteBatch.Draw(imageuserinterface, new Vector2(640.0f, 360.0f), null, Color.White, 0f, new Vector2(imageuserinterface.Width / 2, imageuserinterface.Height / 2), 1f, SpriteEffects.None, 0f);
                spriteBatch.DrawString(BubbleGum, "CONTROLS", new Vector2(640f, 56f), Color.SkyBlue, 0f, new Vector2(BubbleGum.MeasureString("CONTROLS").X / 2f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                spriteBatch.Draw(imagebuttonb, new Vector2(270f, 667f), null, Color.White, 0f, new Vector2(0.0f, imagebuttonb.Height / 2), 1f, SpriteEffects.None, 0f);
                spriteBatch.DrawString(BubbleGum, "EXIT", new Vector2(315f, 669f), Color.LightCoral, 0f, new Vector2(0.0f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
            }
            else
            {
                int d;
                int e;
                int f;
                int g;
                int h;
                int i;
                int j;
                int k;
                int l;
                int m;
                int n;
                int o2;
                int p;
                float q;
                int r;
                int s;
                int t;
                int u;
                int v;
                int w;
                if (CurrentView == ViewState.Flames)
                {
                    spriteBatch.Draw(imagebackdrop, new Vector2(640.0f, 360.0f), null, Color.White, 0f, new Vector2(imagebackdrop.Width / 2, imagebackdrop.Height / 2), 1f, SpriteEffects.None, 0f);
                    spriteBatch.DrawString(BubbleGum, "common", new Vector2(640f, FlameView.ViewY + 125f), Color.LightGray, 0f, new Vector2(BubbleGum.MeasureString("common").X / 2f, BubbleGum.MeasureString("H").Y / 2f), 0.75f, SpriteEffects.None, 0f);
                    spriteBatch.DrawString(BubbleGum, "uncommon", new Vector2(640f, FlameView.ViewY + 925f), Color.SkyBlue, 0f, new Vector2(BubbleGum.MeasureString("uncommon").X / 2f, BubbleGum.MeasureString("H").Y / 2f), 0.75f, SpriteEffects.None, 0f);
                    spriteBatch.DrawString(BubbleGum, "rare", new Vector2(640f, FlameView.ViewY + 1725f), Color.LawnGreen, 0f, new Vector2(BubbleGum.MeasureString("rare").X / 2f, BubbleGum.MeasureString("H").Y / 2f), 0.75f, SpriteEffects.None, 0f);
                    spriteBatch.DrawString(BubbleGum, "very rare", new Vector2(640f, FlameView.ViewY + 2525f), Color.Orange, 0f, new Vector2(BubbleGum.MeasureString("very rare").X / 2f, BubbleGum.MeasureString("H").Y / 2f), 0.75f, SpriteEffects.None, 0f);
                    spriteBatch.DrawString(BubbleGum, "ultra rare", new Vector2(640f, FlameView.ViewY + 3325f), Color.Red, 0f, new Vector2(BubbleGum.MeasureString("ultra rare").X / 2f, BubbleGum.MeasureString("H").Y / 2f), 0.75f, SpriteEffects.None, 0f);
                    spriteBatch.DrawString(BubbleGum, "legendary", new Vector2(640f, FlameView.ViewY + 4125f), Color.Violet, 0f, new Vector2(BubbleGum.MeasureString("legendary").X / 2f, BubbleGum.MeasureString("H").Y / 2f), 0.75f, SpriteEffects.None, 0f);
                    for (d = 0; d < imageflames.Length / 4; ++d)
                    {
                        for (e = 0; e < 4; ++e)
                        {
                            ViewFlamePositions[e + d * 4] = new Vector2(e * 256 + 256, d * 200 + 200 + FlameView.ViewY);
                            if (Player.Flames[e + d * 4] > 0)
                            {
                                if (Pointer.Overlap == Overlapping.Flame && Pointer.SelectedFlame == e + d * 4)
                                    DrawFlame(imageflames[e + d * 4], Player.Flames[e + d * 4], new Vector2(e * 256 + 256, d * 200 + 200 + FlameView.ViewY), false);
                                else
                                    DrawFlame(imageflames[e + d * 4], Player.Flames[e + d * 4], new Vector2(e * 256 + 256, d * 200 + 200 + FlameView.ViewY), true);
                            }
                            else
                            {
                                spriteBatch.Draw(imagenoflame, new Vector2(e * 256 + 256, d * 200 + 200 + FlameView.ViewY), null, Color.White, 0f, new Vector2(imagenoflame.Width / 2, imagenoflame.Height / 2), 1f, SpriteEffects.None, 0f);
                                spriteBatch.DrawString(BubbleGum, "?", new Vector2(e * 256 + 256, d * 200 + 200 + FlameView.ViewY), Color.Red, 0f, new Vector2(BubbleGum.MeasureString("?").X / 2f, BubbleGum.MeasureString("?").Y / 2f), 1f, SpriteEffects.None, 0f);
                            }
                            if (Pointer.Overlap == Overlapping.Flame && Pointer.SelectedFlame == e + d * 4 && GameMode != TypeOfGameMode.None)
                            {
                                if (Player.Flames[Pointer.SelectedFlame] > 0 && GameMode == TypeOfGameMode.Adventure)
                                {
                                    spriteBatch.Draw(imageviewflamebar, new Vector2(e * 256 + 256, d * 200 + 200 + FlameView.ViewY + 75f + MathHelper.Lerp(-25f, 0.0f, FlameView.SellCounter / 5f)), null, Color.White, 0f, new Vector2(imageviewflamebar.Width / 2, imageviewflamebar.Height / 2), 1f, SpriteEffects.None, 0f);
                                    spriteBatch.DrawString(ArialNarrow, "sell $" + ((e + d * 4 + 1) * 2), new Vector2((float)(e * 256 + 256 - 61 + imagebuttona.Width / 2 + (e * 256 + 256 + imageviewflamebar.Width / 2 - (e * 256 + 256 - 61 + imagebuttona.Width / 2)) / 2), (float)(d * 200 + 200 + FlameView.ViewY + 75.0 + MathHelper.Lerp(-25f, 0.0f, FlameView.SellCounter / 5f) + 2.0)), Color.Gold, 0f, new Vector2(ArialNarrow.MeasureString("sell $" + ((e + d * 4 + 1) * 2)).X / 2f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                                    spriteBatch.Draw(imagebuttona, new Vector2(e * 256 + 256 - 61, d * 200 + 200 + FlameView.ViewY + 75f + MathHelper.Lerp(-25f, 0.0f, FlameView.SellCounter / 5f)), null, Color.White, 0f, new Vector2(imagebuttona.Width / 2, imagebuttona.Height / 2), 1f, SpriteEffects.None, 0f);
                                }
                                spriteBatch.Draw(imageviewflamebar, new Vector2(e * 256 + 256, d * 200 + 200 + FlameView.ViewY - 75f - MathHelper.Lerp(-25f, 0.0f, FlameView.SellCounter / 5f)), null, Color.White, 0f, new Vector2(imageviewflamebar.Width / 2, imageviewflamebar.Height / 2), 1f, SpriteEffects.None, 0f);
                                if ((e + d * 4 + 1) * FlameCost > Bonus.AdventurePoints)
                                    spriteBatch.DrawString(ArialNarrow, "buy " + ((e + d * 4 + 1) * FlameCost), new Vector2((float)(e * 256 + 256 - 61 + imagebuttona.Width / 2 + (e * 256 + 256 + imageviewflamebar.Width / 2 - (e * 256 + 256 - 61 + imagebuttona.Width / 2)) / 2), (float)(d * 200 + 200 + FlameView.ViewY - 75.0 - MathHelper.Lerp(-25f, 0.0f, FlameView.SellCounter / 5f) + 2.0)), Color.Red, 0f, new Vector2(ArialNarrow.MeasureString("buy " + ((e + d * 4 + 1) * FlameCost)).X / 2f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                                else
                                    spriteBatch.DrawString(ArialNarrow, "buy " + ((e + d * 4 + 1) * FlameCost), new Vector2((float)(e * 256 + 256 - 61 + imagebuttona.Width / 2 + (e * 256 + 256 + imageviewflamebar.Width / 2 - (e * 256 + 256 - 61 + imagebuttona.Width / 2)) / 2), (float)(d * 200 + 200 + FlameView.ViewY - 75.0 - MathHelper.Lerp(-25f, 0.0f, FlameView.SellCounter / 5f) + 2.0)), Color.LightGreen, 0f, new Vector2(ArialNarrow.MeasureString("buy " + ((e + d * 4 + 1) * FlameCost)).X / 2f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                                spriteBatch.Draw(imagebuttonx, new Vector2(e * 256 + 256 - 61, d * 200 + 200 + FlameView.ViewY - 75f - MathHelper.Lerp(-25f, 0.0f, FlameView.SellCounter / 5f)), null, Color.White, 0f, new Vector2(imagebuttonx.Width / 2, imagebuttonx.Height / 2), 1f, SpriteEffects.None, 0f);
                            }
                            else
                                spriteBatch.DrawString(ArialNarrow, ((e + d * 4 + 1) * 2).ToString(), new Vector2(e * 256 + 256, d * 200 + 200 + FlameView.ViewY + 75f), Color.Gold, 0f, new Vector2(ArialNarrow.MeasureString(((e + d * 4 + 1) * 2).ToString()).X / 2f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                        }
                        spriteBatch.Draw(imagerowbonus, new Vector2(1110f, d * 200 + 200 + FlameView.ViewY), null, Color.White, 0f, new Vector2(imagerowbonus.Width / 2, imagerowbonus.Height / 2), 1f, SpriteEffects.None, 0f);
                        spriteBatch.DrawString(ArialNarrow, "x" + FlameView.Rows[d], new Vector2(1110f, d * 200 + 200 + FlameView.ViewY + 2f), Color.White, 0f, new Vector2(ArialNarrow.MeasureString("x" + FlameView.Rows[d]).X / 2f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                        if (d / 4f == d / 4)
                        {
                            spriteBatch.Draw(imageraritybonus, new Vector2(640f, d * 200 + 500 + FlameView.ViewY), null, Color.White, 0f, new Vector2(imageraritybonus.Width / 2, imageraritybonus.Height / 2), 1f, SpriteEffects.None, 0f);
                            spriteBatch.DrawString(ArialNarrow, "x" + FlameView.Rarities[d / 4], new Vector2(640f, d * 200 + 500 + FlameView.ViewY + 2f), Color.White, 0f, new Vector2(ArialNarrow.MeasureString("x" + FlameView.Rarities[d / 4]).X / 2f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                        }
                    }
                    spriteBatch.Draw(imageuserinterface, new Vector2(640.0f, 360.0f), null, Color.White, 0f, new Vector2(imageuserinterface.Width / 2, imageuserinterface.Height / 2), 1f, SpriteEffects.None, 0f);
                    if (GameMode == TypeOfGameMode.Adventure)
                    {
                        spriteBatch.DrawString(BubbleGum, "Gold ", new Vector2(270f, 56f), Color.Gold, 0f, new Vector2(0.0f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                        if (GameMode == TypeOfGameMode.Adventure)
                            spriteBatch.DrawString(BubbleGum, "$" + Gold.Total, new Vector2(270f + BubbleGum.MeasureString("Gold ").X, 56f), Color.White, 0f, new Vector2(0.0f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                        else
                            spriteBatch.DrawString(BubbleGum, "$" + Player.Gold, new Vector2(270f + BubbleGum.MeasureString("Gold ").X, 56f), Color.White, 0f, new Vector2(0.0f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                        spriteBatch.DrawString(ArialNarrow, "Bonus", new Vector2(640f - ArialNarrow.MeasureString("Bonus " + Bonus.AdventurePoints).X / 2f, 669f), Color.Orange, 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                        spriteBatch.DrawString(ArialNarrow, Bonus.AdventurePoints.ToString(), new Vector2((float)(640.0 - ArialNarrow.MeasureString("Bonus " + Bonus.AdventurePoints).X / 2.0 + ArialNarrow.MeasureString("Bonus ").X), 669f), Color.White, 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                    }
                    if (Gamer.SignedInGamers[(PlayerIndex)ActiveProfile] != null)
                    {
                        var gamer = Gamer.SignedInGamers[(PlayerIndex)ActiveProfile];
                        spriteBatch.DrawString(ArialNarrow, gamer.Gamertag, new Vector2(640f, 54f), Color.SkyBlue, 0f, new Vector2(ArialNarrow.MeasureString(gamer.Gamertag).X / 2f, ArialNarrow.MeasureString("H").Y / 2f), 0.75f, SpriteEffects.None, 0f);
                    }
                    else
                        spriteBatch.DrawString(ArialNarrow, "Player", new Vector2(640f, 54f), Color.SkyBlue, 0f, new Vector2(ArialNarrow.MeasureString("Player").X / 2f, ArialNarrow.MeasureString("H").Y / 2f), 0.75f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(imagetotal, new Vector2(640f, 88f), null, Color.White, 0f, new Vector2(imagetotal.Width / 2, imagetotal.Height / 2), 1f, SpriteEffects.None, 0f);
                    spriteBatch.DrawString(ArialNarrow, "Level ", new Vector2((float)(640 - imagetotal.Width / 2 + 5), 90f), new Color(204, 255, 0), 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                    spriteBatch.DrawString(ArialNarrow, SkillLevel.ToString(), new Vector2((float)(640 - imagetotal.Width / 2 + ArialNarrow.MeasureString("Level ").X + 5.0), 90f), Color.White, 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                    spriteBatch.DrawString(ArialNarrow, Player.SkillName, new Vector2((float)(640 + imagetotal.Width / 2 - ArialNarrow.MeasureString(Player.SkillName).X - 5.0), 90f), Color.Wheat, 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                    spriteBatch.DrawString(ArialNarrow, PointTotal.ToString(), new Vector2(640f, 90f), Color.LightGreen, 0f, new Vector2(ArialNarrow.MeasureString(PointTotal.ToString()).X / 2f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                    if (GameMode == TypeOfGameMode.Arcade)
                    {
                        spriteBatch.DrawString(ArialNarrow, Bonus.ArcadePoints.ToString(), new Vector2(1010f - ArialNarrow.MeasureString(Bonus.ArcadePoints + " XP").X, 56f), Color.White, 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                        spriteBatch.DrawString(ArialNarrow, " XP", new Vector2((float)(1010.0 - ArialNarrow.MeasureString(Bonus.ArcadePoints + " XP").X + ArialNarrow.MeasureString(Bonus.ArcadePoints.ToString()).X), 56f), Color.Tomato, 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                    }
                    spriteBatch.Draw(imagebuttonb, new Vector2(270f, 667f), null, Color.White, 0f, new Vector2(0.0f, imagebuttonb.Height / 2), 1f, SpriteEffects.None, 0f);
                    spriteBatch.DrawString(BubbleGum, "EXIT", new Vector2(315f, 669f), Color.LightCoral, 0f, new Vector2(0.0f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(imagebuttony, new Vector2(1010 - imagebuttony.Width, 667f), null, Color.White, 0f, new Vector2(0.0f, imagebuttony.Height / 2), 1f, SpriteEffects.None, 0f);
                    spriteBatch.DrawString(BubbleGum, "HELP", new Vector2(965f - BubbleGum.MeasureString("HELP").X, 669f), Color.Yellow, 0f, new Vector2(0.0f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                    if (GameMode != TypeOfGameMode.None)
                        spriteBatch.Draw(imagemoneypointer, Pointer.MoneyPointer, null, Color.White, 0f, new Vector2(imagemoneypointer.Width / 2, imagemoneypointer.Height / 2), 1f, SpriteEffects.None, 0f);
                }
                else if (CurrentView == ViewState.HowToPlay)
                {
                    spriteBatch.Draw(imagebackdrop, new Vector2(640.0f, 360.0f), null, Color.White, 0f, new Vector2(imagebackdrop.Width / 2, imagebackdrop.Height / 2), 1f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(imageuserinterface, new Vector2(640.0f, 360.0f), null, Color.White, 0f, new Vector2(imageuserinterface.Width / 2, imageuserinterface.Height / 2), 1f, SpriteEffects.None, 0f);
                    spriteBatch.DrawString(BubbleGum, "HOW TO PLAY", new Vector2(640f, 56f), Color.SkyBlue, 0f, new Vector2(BubbleGum.MeasureString("HOW TO PLAY").X / 2f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(imagebuttonb, new Vector2(270f, 54f), null, Color.White, 0f, new Vector2(0.0f, imagebuttonb.Height / 2), 1f, SpriteEffects.None, 0f);
                    spriteBatch.DrawString(BubbleGum, "EXIT", new Vector2(315f, 56f), Color.LightCoral, 0f, new Vector2(0.0f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                    spriteBatch.DrawString(ArialNarrow, "Page ", new Vector2(1010f - ArialNarrow.MeasureString("Page " + (Help.HowToPlayPage + 1)).X, 56f), Color.White, 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                    spriteBatch.DrawString(ArialNarrow, (Help.HowToPlayPage + 1).ToString(), new Vector2((float)(1010.0 - ArialNarrow.MeasureString("Page " + (Help.HowToPlayPage + 1)).X + ArialNarrow.MeasureString("Page ").X), 56f), Color.Yellow, 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(imagebuttonx, new Vector2(270f, 667f), null, Color.White, 0f, new Vector2(0.0f, imagebuttonx.Height / 2), 1f, SpriteEffects.None, 0f);
                    spriteBatch.DrawString(BubbleGum, "BACK", new Vector2(315f, 669f), Color.LightBlue, 0f, new Vector2(0.0f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(imagebuttona, new Vector2(1010 - imagebuttona.Width, 667f), null, Color.White, 0f, new Vector2(0.0f, imagebuttona.Height / 2), 1f, SpriteEffects.None, 0f);
                    spriteBatch.DrawString(BubbleGum, "NEXT", new Vector2(965f - BubbleGum.MeasureString("NEXT").X, 669f), Color.LightGreen, 0f, new Vector2(0.0f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                    if (Help.HowToPlayPage <= 15)
                    {
                        spriteBatch.Draw(imagewhitebox, new Rectangle(640 - imagescreens[0].Width / 2 - 3, 290 - imagescreens[0].Height / 2 - 3, imagescreens[0].Width + 6, imagescreens[0].Height + 6), new Rectangle(0, 0, imagewhitebox.Width, imagewhitebox.Height), Color.White);
                        spriteBatch.Draw(imagescreens[Help.HowToPlayPage], new Vector2(640.0f, 290.0f), null, Color.White, 0f, new Vector2(imagescreens[0].Width / 2, imagescreens[0].Height / 2), 1f, SpriteEffects.None, 0f);
                    }
                    HelpDraw();
                }
                else if (CurrentView == ViewState.Credits)
                {
                    spriteBatch.Draw(imagebackdrop, new Vector2(640.0f, 360.0f), null, Color.White, 0f, new Vector2(imagebackdrop.Width / 2, imagebackdrop.Height / 2), 1f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(imageuserinterface, new Vector2(640.0f, 360.0f), null, Color.White, 0f, new Vector2(imageuserinterface.Width / 2, imageuserinterface.Height / 2), 1f, SpriteEffects.None, 0f);
                    spriteBatch.DrawString(BubbleGum, "CREDITS", new Vector2(640f, 56f), Color.SkyBlue, 0f, new Vector2(BubbleGum.MeasureString("CREDITS").X / 2f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                    for (f = 0; f < 5; ++f)
                    {
                        if (f == 0)
                        {
                            spriteBatch.DrawString(ArialNarrow, "Game Design", new Vector2(365f, CreditsStart + f * CreditsSpacing), Color.White, 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                            spriteBatch.DrawString(ArialNarrow, "Alex Marlow", new Vector2(915f - ArialNarrow.MeasureString("Alex Marlow").X, CreditsStart + f * CreditsSpacing), Color.White, 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                        }
                        else if (f == 1)
                        {
                            spriteBatch.DrawString(ArialNarrow, "Programming", new Vector2(365f, CreditsStart + f * CreditsSpacing), Color.White, 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                            spriteBatch.DrawString(ArialNarrow, "Alex Marlow", new Vector2(915f - ArialNarrow.MeasureString("Alex Marlow").X, CreditsStart + f * CreditsSpacing), Color.White, 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                        }
                        else if (f == 2)
                        {
                            spriteBatch.DrawString(ArialNarrow, "Graphics", new Vector2(365f, CreditsStart + f * CreditsSpacing), Color.White, 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                            spriteBatch.DrawString(ArialNarrow, "Alex Marlow", new Vector2(915f - ArialNarrow.MeasureString("Alex Marlow").X, CreditsStart + f * CreditsSpacing), Color.White, 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                        }
                        else if (f == 3)
                        {
                            spriteBatch.DrawString(ArialNarrow, "Quality Assurance", new Vector2(365f, CreditsStart + f * CreditsSpacing), Color.White, 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                            spriteBatch.DrawString(ArialNarrow, "Sam Marlow", new Vector2(915f - ArialNarrow.MeasureString("Sam Marlow").X, CreditsStart + f * CreditsSpacing), Color.White, 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                        }
                        else if (f == 4)
                        {
                            spriteBatch.DrawString(ArialNarrow, "Level Design", new Vector2(365f, CreditsStart + f * CreditsSpacing), Color.White, 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                            spriteBatch.DrawString(ArialNarrow, "Sam Marlow", new Vector2(915f - ArialNarrow.MeasureString("Sam Marlow").X, CreditsStart + f * CreditsSpacing), Color.White, 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                        }
                        spriteBatch.DrawString(ArialNarrow, ". . . . . . .", new Vector2(640f, CreditsStart + f * CreditsSpacing), Color.White, 0f, new Vector2(ArialNarrow.MeasureString(". . . . . . .").X / 2f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                    }
                    for (f = 0; f < 13; ++f)
                    {
                        if (f == 6)
                            spriteBatch.DrawString(ArialNarrow, "Music courtesy of SequoiaRecords.com", new Vector2(640f, CreditsStart + f * CreditsSpacing), Color.PaleGreen, 0f, new Vector2(ArialNarrow.MeasureString("Music courtesy of SequoiaRecords.com").X / 2f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                        else if (f == 7)
                            spriteBatch.DrawString(ArialNarrow, "Piano Lullaby #2, Fly Away Lullaby, Sometimes,", new Vector2(640f, CreditsStart + f * CreditsSpacing), Color.PaleGreen, 0f, new Vector2(ArialNarrow.MeasureString("Piano Lullaby #2, Fly Away Lullaby, Sometimes,").X / 2f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                        else if (f == 8)
                            spriteBatch.DrawString(ArialNarrow, "Moonflight, Whispers, Ring Of Magic", new Vector2(640f, CreditsStart + f * CreditsSpacing), Color.PaleGreen, 0f, new Vector2(ArialNarrow.MeasureString("Moonflight, Whispers, Ring Of Magic").X / 2f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                        else if (f == 9)
                            spriteBatch.DrawString(ArialNarrow, "Performed and composed by Gary Stadler", new Vector2(640f, CreditsStart + f * CreditsSpacing), Color.PaleGreen, 0f, new Vector2(ArialNarrow.MeasureString("Performed and composed by Gary Stadler").X / 2f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                        else if (f == 10)
                            spriteBatch.DrawString(ArialNarrow, "Garden Lullaby", new Vector2(640f, CreditsStart + f * CreditsSpacing), Color.PaleGreen, 0f, new Vector2(ArialNarrow.MeasureString("Garden Lullaby").X / 2f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                        else if (f == 11)
                            spriteBatch.DrawString(ArialNarrow, "Performed and composed by Gary Stadler and Stephannie", new Vector2(640f, CreditsStart + f * CreditsSpacing), Color.PaleGreen, 0f, new Vector2(ArialNarrow.MeasureString("Performed and composed by Gary Stadler and Stephannie").X / 2f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                        else if (f == 12)
                            spriteBatch.DrawString(ArialNarrow, "All songs copyright 1996-2002 Earth Vision Music", new Vector2(640f, CreditsStart + f * CreditsSpacing), Color.PaleGreen, 0f, new Vector2(ArialNarrow.MeasureString("All songs copyright 1996-2002 Earth Vision Music").X / 2f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                    }
                    spriteBatch.Draw(imagebuttonb, new Vector2(270f, 667f), null, Color.White, 0f, new Vector2(0.0f, imagebuttonb.Height / 2), 1f, SpriteEffects.None, 0f);
                    spriteBatch.DrawString(BubbleGum, "EXIT", new Vector2(315f, 669f), Color.LightCoral, 0f, new Vector2(0.0f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                }
                else
                {
                    if (CurrentState == GameState.Loading)
                    {
                        spriteBatch.DrawString(ArialNarrow, "LOADING", new Vector2(640f, 360f), Color.White, 0f, new Vector2(ArialNarrow.MeasureString("LOADING").X / 2f, ArialNarrow.MeasureString("0").Y / 2f), 1f, SpriteEffects.None, 0f);
                    }
                    else if (CurrentState == GameState.cyroren)
                    {
                        if (LogoStage == 0 && FadeTarget == 0 || LogoStage == 1 || (LogoStage == 2 && FadeTarget == (int)byte.MaxValue))
                            spriteBatch.Draw(imagecyroren, new Vector2(640.0f, 360.0f), null, Color.White, 0f, new Vector2(imagecyroren.Width / 2, imagecyroren.Height / 2), 1f, SpriteEffects.None, 0f);
                        else if (LogoStage == 2 && FadeTarget == 0 || LogoStage == 3 || LogoStage == 4)
                        {
                            spriteBatch.Draw(imagewhitebox, new Rectangle(0, 0, 1280, 720), Color.White);
                            spriteBatch.Draw(imagesequoia, new Vector2(640.0f, 360.0f), null, Color.White, 0f, new Vector2(imagesequoia.Width / 2, imagesequoia.Height / 2), 1f, SpriteEffects.None, 0f);
                            spriteBatch.DrawString(ArialNarrow, "Music By", new Vector2(640f, (float)(360 - imagesequoia.Height / 2)), Color.Black, 0f, new Vector2(ArialNarrow.MeasureString("Music By").X / 2f, 0.0f), 1f, SpriteEffects.None, 0f);
                        }
                    }
                    else if (CurrentState == GameState.TitleScreen)
                    {
                        spriteBatch.Draw(imagetitlescreen, new Vector2(640.0f, 360.0f), null, new Color((byte) 255, (byte) 255, (byte) 255, (byte) 255), 0f, new Vector2(imagetitlescreen.Width / 2, imagetitlescreen.Height / 2), 1f, SpriteEffects.None, 0f);
                        spriteBatch.Draw(imagetitleframe, new Vector2(630f, 243f), null, ColorBrown, 0f, new Vector2(imagetitleframe.Width / 2, imagetitleframe.Height / 2), 1f, SpriteEffects.None, 0f);
                        spriteBatch.Draw(imageblow, new Vector2(640f, 306f), null, ColorGreen, 0f, new Vector2(imageblow.Width / 2, imageblow.Height / 2), 1f, SpriteEffects.None, 0f);
                        spriteBatch.Draw(imageo, Bubbles[0].Position, null, ColorGreen, 0f, new Vector2(imageo.Width / 2, imageo.Height / 2), 1f, SpriteEffects.None, 0f);
                        spriteBatch.Draw(imagefans[Fans[0].Frame - 1], Fans[0].Position, null, Color.White, 0f, new Vector2(imagefan.Width / 2, imagefan.Height / 2), 1f, SpriteEffects.None, 0f);
                        MenuTitle();
                        spriteBatch.Draw(imagewing, Feys[0].Position + new Vector2(-3f, -3f), null, Feys[0].Colour, (float)Math.Sin((double)MathHelper.ToRadians(Feys[0].WingAngle)), new Vector2(0.0f, imagewing.Height / 2), 1f, SpriteEffects.None, 0f);
                        spriteBatch.Draw(imagewing, Feys[0].Position + new Vector2(3f, -3f), null, Feys[0].Colour, (float)Math.Sin((double)MathHelper.ToRadians(Feys[0].WingAngle + 180f)), new Vector2(imagewing.Width, imagewing.Height / 2), 1f, SpriteEffects.None, 0f);
                        spriteBatch.Draw(imagefey, Feys[0].Position, null, Feys[0].Colour, MathHelper.ToRadians((Feys[0].Position.X - Feys[0].OldPosition.X) * 5f), new Vector2(imagefey.Width / 2, imagefey.Height / 2), 1f, SpriteEffects.None, 0f);
                        for (g = 0; g < Effects.Length; ++g)
                        {
                            if (Effects[g].Image == imagefxlight)
                                spriteBatch.Draw(imagefxlight, Effects[g].Position, null, new Color(Effects[g].Colour.R, Effects[g].Colour.G, Effects[g].Colour.B, (byte) Effects[g].Fade), Effects[g].Rotation, new Vector2(imagefxlight.Width / 2, imagefxlight.Height - 64), Effects[g].Scale, SpriteEffects.None, 0f);
                        }
                        spriteBatch.Draw(imagewhitebox, new Rectangle(0, 0, 1280, 72), Color.Black);
                        spriteBatch.Draw(imagewhitebox, new Rectangle(1152, 0, 128, 720), Color.Black);
                        for (h = 0; h < Drops.Length; ++h)
                        {
                            if (Drops[h].Active)
                            {
                                if (Drops[h].Life > 300)
                                    spriteBatch.Draw(imagedrop, Drops[h].Position, null, Drops[h].Colour, 0f, new Vector2(imagedrop.Width / 2, imagedrop.Height / 2), 1f, SpriteEffects.None, 0f);
                                else
                                    spriteBatch.Draw(imagedrop, Drops[h].Position, null, new Color(Drops[h].Colour.R, Drops[h].Colour.G, Drops[h].Colour.B, (byte) MathHelper.Lerp(0.0f, byte.MaxValue, Drops[h].Life / 300f)), 0f, new Vector2(imagedrop.Width / 2, imagedrop.Height / 2), 1f, SpriteEffects.None, 0f);
                            }
                        }
                    }
                    else if (CurrentState == GameState.Trial)
                    {
                        spriteBatch.Draw(imagetitlescreen, new Vector2(640.0f, 360.0f), null, Color.White, 0f, new Vector2(imagetitlescreen.Width / 2, imagetitlescreen.Height / 2), 1f, SpriteEffects.None, 0f);
                        spriteBatch.Draw(imageuserinterface, new Vector2(640.0f, 360.0f), null, Color.White, 0f, new Vector2(imageuserinterface.Width / 2, imageuserinterface.Height / 2), 1f, SpriteEffects.None, 0f);
                        spriteBatch.Draw(imagebuttona, new Vector2((float)(640.0 - (45.0 + BubbleGum.MeasureString("Unlock Full Game").X) / 2.0), 54f), null, Color.White, 0f, new Vector2(0.0f, imagebuttona.Height / 2), 1f, SpriteEffects.None, 0f);
                        spriteBatch.DrawString(BubbleGum, "Unlock Full Game", new Vector2((float)(640.0 - (45.0 + BubbleGum.MeasureString("Unlock Full Game").X) / 2.0 + 45.0), 56f), Color.LightGreen, 0f, new Vector2(0.0f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                        spriteBatch.Draw(imagebuttonx, new Vector2(270f, 667f), null, Color.White, 0f, new Vector2(0.0f, imagebuttonx.Height / 2), 1f, SpriteEffects.None, 0f);
                        spriteBatch.DrawString(BubbleGum, "Exit", new Vector2(315f, 669f), Color.LightBlue, 0f, new Vector2(0.0f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                        spriteBatch.Draw(imagebuttonb, new Vector2(1010 - imagebuttonb.Width, 667f), null, Color.White, 0f, new Vector2(0.0f, imagebuttonb.Height / 2), 1f, SpriteEffects.None, 0f);
                        spriteBatch.DrawString(BubbleGum, "Return To Title", new Vector2(965f - BubbleGum.MeasureString("Return To Title").X, 669f), Color.LightCoral, 0f, new Vector2(0.0f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                        spriteBatch.DrawString(ArialNarrow, "Explore all 70 handcrafted levels", new Vector2(640f, 310f), Color.White, 0f, new Vector2(ArialNarrow.MeasureString("Explore all 70 handcrafted levels").X / 2f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                        spriteBatch.DrawString(ArialNarrow, "Challenge infinite randomly generated levels in the Adventure mode", new Vector2(640f, 360f), Color.White, 0f, new Vector2(ArialNarrow.MeasureString("Challenge infinite randomly generated levels in the Adventure mode").X / 2f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                        spriteBatch.DrawString(ArialNarrow, "Capture all 96 Flames and become a Master collector", new Vector2(640f, 410f), Color.White, 0f, new Vector2(ArialNarrow.MeasureString("Capture all 96 Flames and become a Master collector").X / 2f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                    }
                    else if (CurrentState == GameState.Ending)
                    {
                        spriteBatch.Draw(imagebackdrop, new Vector2(640.0f, 360.0f), null, Color.White, 0f, new Vector2(imagebackdrop.Width / 2, imagebackdrop.Height / 2), 1f, SpriteEffects.None, 0f);
                        spriteBatch.Draw(imageflames[FIN.Flame1], new Vector2(640.0f, 360.0f), null, new Color(byte.MaxValue, byte.MaxValue, byte.MaxValue, (byte) (byte.MaxValue - FIN.Fade)), PulseCounter / 20f, new Vector2(imageflames[FIN.Flame1].Width / 2, imageflames[FIN.Flame1].Height / 2), 10f, SpriteEffects.None, 0f);
                        spriteBatch.Draw(imageflames[FIN.Flame2], new Vector2(640.0f, 360.0f), null, new Color(byte.MaxValue, byte.MaxValue, byte.MaxValue, (byte) FIN.Fade), PulseCounter / 20f, new Vector2(imageflames[FIN.Flame2].Width / 2, imageflames[FIN.Flame2].Height / 2), 10f, SpriteEffects.None, 0f);
                        for (f = 0; f < 5; ++f)
                        {
                            if (f == 0)
                            {
                                spriteBatch.DrawString(ArialNarrow, "Game Design", new Vector2(365f, CreditsStart + f * CreditsSpacing), Color.White, 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                                spriteBatch.DrawString(ArialNarrow, "Alex Marlow", new Vector2(915f - ArialNarrow.MeasureString("Alex Marlow").X, CreditsStart + f * CreditsSpacing), Color.White, 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                            }
                            else if (f == 1)
                            {
                                spriteBatch.DrawString(ArialNarrow, "Programming", new Vector2(365f, CreditsStart + f * CreditsSpacing), Color.White, 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                                spriteBatch.DrawString(ArialNarrow, "Alex Marlow", new Vector2(915f - ArialNarrow.MeasureString("Alex Marlow").X, CreditsStart + f * CreditsSpacing), Color.White, 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                            }
                            else if (f == 2)
                            {
                                spriteBatch.DrawString(ArialNarrow, "Graphics", new Vector2(365f, CreditsStart + f * CreditsSpacing), Color.White, 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                                spriteBatch.DrawString(ArialNarrow, "Alex Marlow", new Vector2(915f - ArialNarrow.MeasureString("Alex Marlow").X, CreditsStart + f * CreditsSpacing), Color.White, 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                            }
                            else if (f == 3)
                            {
                                spriteBatch.DrawString(ArialNarrow, "Quality Assurance", new Vector2(365f, CreditsStart + f * CreditsSpacing), Color.White, 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                                spriteBatch.DrawString(ArialNarrow, "Sam Marlow", new Vector2(915f - ArialNarrow.MeasureString("Sam Marlow").X, CreditsStart + f * CreditsSpacing), Color.White, 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                            }
                            else if (f == 4)
                            {
                                spriteBatch.DrawString(ArialNarrow, "Level Design", new Vector2(365f, CreditsStart + f * CreditsSpacing), Color.White, 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                                spriteBatch.DrawString(ArialNarrow, "Sam Marlow", new Vector2(915f - ArialNarrow.MeasureString("Sam Marlow").X, CreditsStart + f * CreditsSpacing), Color.White, 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                            }
                            spriteBatch.DrawString(ArialNarrow, ". . . . . . .", new Vector2(640f, CreditsStart + f * CreditsSpacing), Color.White, 0f, new Vector2(ArialNarrow.MeasureString(". . . . . . .").X / 2f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                        }
                        for (f = 0; f < 13; ++f)
                        {
                            if (f == 6)
                                spriteBatch.DrawString(ArialNarrow, "Music courtesy of SequoiaRecords.com", new Vector2(640f, CreditsStart + f * CreditsSpacing), Color.PaleGreen, 0f, new Vector2(ArialNarrow.MeasureString("Music courtesy of SequoiaRecords.com").X / 2f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                            else if (f == 7)
                                spriteBatch.DrawString(ArialNarrow, "Piano Lullaby #2, Fly Away Lullaby, Sometimes,", new Vector2(640f, CreditsStart + f * CreditsSpacing), Color.PaleGreen, 0f, new Vector2(ArialNarrow.MeasureString("Piano Lullaby #2, Fly Away Lullaby, Sometimes,").X / 2f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                            else if (f == 8)
                                spriteBatch.DrawString(ArialNarrow, "Moonflight, Whispers, Ring Of Magic", new Vector2(640f, CreditsStart + f * CreditsSpacing), Color.PaleGreen, 0f, new Vector2(ArialNarrow.MeasureString("Moonflight, Whispers, Ring Of Magic").X / 2f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                            else if (f == 9)
                                spriteBatch.DrawString(ArialNarrow, "Performed and composed by Gary Stadler", new Vector2(640f, CreditsStart + f * CreditsSpacing), Color.PaleGreen, 0f, new Vector2(ArialNarrow.MeasureString("Performed and composed by Gary Stadler").X / 2f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                            else if (f == 10)
                                spriteBatch.DrawString(ArialNarrow, "Garden Lullaby", new Vector2(640f, CreditsStart + f * CreditsSpacing), Color.PaleGreen, 0f, new Vector2(ArialNarrow.MeasureString("Garden Lullaby").X / 2f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                            else if (f == 11)
                                spriteBatch.DrawString(ArialNarrow, "Performed and composed by Gary Stadler and Stephannie", new Vector2(640f, CreditsStart + f * CreditsSpacing), Color.PaleGreen, 0f, new Vector2(ArialNarrow.MeasureString("Performed and composed by Gary Stadler and Stephannie").X / 2f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                            else if (f == 12)
                                spriteBatch.DrawString(ArialNarrow, "All songs copyright 1996-2002 Earth Vision Music", new Vector2(640f, CreditsStart + f * CreditsSpacing), Color.PaleGreen, 0f, new Vector2(ArialNarrow.MeasureString("All songs copyright 1996-2002 Earth Vision Music").X / 2f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                        }
                        spriteBatch.Draw(imageuserinterface, new Vector2(640.0f, 360.0f), null, Color.White, 0f, new Vector2(imageuserinterface.Width / 2, imageuserinterface.Height / 2), 1f, SpriteEffects.None, 0f);
                        spriteBatch.DrawString(BubbleGum, "Thank You for playing Blow", new Vector2(640f, 56f), Color.SkyBlue, 0f, new Vector2(BubbleGum.MeasureString("Thank You for playing Blow").X / 2f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                        if (CreditsStart == 145.0)
                        {
                            spriteBatch.Draw(imagebuttonb, new Vector2(270f, 667f), null, Color.White, 0f, new Vector2(0.0f, imagebuttonb.Height / 2), 1f, SpriteEffects.None, 0f);
                            spriteBatch.DrawString(BubbleGum, "EXIT", new Vector2(315f, 669f), Color.LightCoral, 0f, new Vector2(0.0f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                        }
                    }
                    else if (CurrentState == GameState.Playing)
                    {
                        if (Zoom.Active)
                            DrawMap();
                        else
                        {
                            spriteBatch.Draw(imagebackground, new Vector2(640.0f, 360.0f), null, LevelStats.BackColor, 0f, new Vector2(imagebackground.Width / 2, imagebackground.Height / 2), 1f, SpriteEffects.None, 0f);
                            for (i = 0; i < BackShrubs.Length; ++i)
                            {
                                if (BackShrubs[i].Active)
                                    spriteBatch.Draw(imagebackshrub, BackShrubs[i].Position + View / BackShrubs[i].ScrollSpeed, null, Color.Black, BackShrubs[i].Angle, new Vector2(imagebackshrub.Width / 2, imagebackshrub.Height / 2), BackShrubs[i].Scale, SpriteEffects.None, 0f);
                            }
                            spriteBatch.Draw(imagewhitebox, new Rectangle(0, 0, 1280, 720), new Color((byte) 0, (byte) 0, (byte) 0, (byte) 150));
                            for (j = 0; j < Particles.Length; ++j)
                            {
                                if (Particles[j].Active && !Particles[j].InFront)
                                {
                                    if (Particles[j].Spin == TypeOfDirection.Left)
                                        spriteBatch.Draw(Particles[j].Image, Particles[j].Position + View, null, Color.White, MathHelper.ToRadians(Particles[j].Rotation), new Vector2(Particles[j].Image.Width / 2, Particles[j].Image.Height / 2), 1f, SpriteEffects.None, 0f);
                                    else
                                        spriteBatch.Draw(Particles[j].Image, Particles[j].Position + View, null, Color.White, MathHelper.ToRadians(Particles[j].Rotation), new Vector2(Particles[j].Image.Width / 2, Particles[j].Image.Height / 2), 1f, SpriteEffects.FlipHorizontally, 0f);
                                }
                            }
                            for (g = 0; g < Effects.Length; ++g)
                            {
                                if (Effects[g].Image == imagefxlight)
                                {
                                    if (Effects[g].IsBlinking)
                                        spriteBatch.Draw(imagefxlight, Effects[g].Position + View, null, new Color(Effects[g].Colour.R, Effects[g].Colour.G, Effects[g].Colour.B, (byte) (MathHelper.Lerp(byte.MaxValue, 25f, Effects[g].Scale / 5f) + Math.Sin(PulseCounter / 100.0) * Effects[g].Flicker)), Effects[g].Rotation, new Vector2(imagefxlight.Width / 2, imagefxlight.Height - 64), Effects[g].Scale, SpriteEffects.None, 0f);
                                    else
                                        spriteBatch.Draw(imagefxlight, Effects[g].Position + View, null, new Color(Effects[g].Colour.R, Effects[g].Colour.G, Effects[g].Colour.B, (byte) Effects[g].Fade), Effects[g].Rotation, new Vector2(imagefxlight.Width / 2, imagefxlight.Height - 64), Effects[g].Scale, SpriteEffects.None, 0f);
                                }
                            }
                            for (g = 0; g < Effects.Length; ++g)
                            {
                                if (Effects[g].Image == imagebark1 || Effects[g].Image == imagebark2 || Effects[g].Image == imagebark3)
                                    spriteBatch.Draw(Effects[g].Image, Effects[g].Position + View, null, Effects[g].Colour, Effects[g].Rotation, new Vector2(Effects[g].Image.Width / 2, Effects[g].Image.Height / 2), Effects[g].Scale, SpriteEffects.None, 0f);
                            }
                            for (k = 0; k < Zones.Length; ++k)
                            {
                                if (Zones[k].Active)
                                    spriteBatch.Draw(imagezone, Zones[k].Position + View, null, Zones[k].Colour, 0f, new Vector2(imagezone.Width / 2, imagezone.Height / 2), 1f, SpriteEffects.None, 0f);
                            }
                            for (l = 0; l < MaxLog; ++l)
                            {
                                if (Logs[l].IsBeingTouched)
                                {
                                    spriteBatch.Draw(imagelog, Logs[l].Position + View, null, LevelStats.LogColor, Logs[l].Angle, new Vector2(imagelog.Width / 2, imagelog.Height / 2), Logs[l].Scale, SpriteEffects.None, 0f);
                                    spriteBatch.Draw(imageloghigh, Logs[l].Position + View, null, new Color(byte.MaxValue, byte.MaxValue, (byte) 0, (byte) 128), Logs[l].Angle, new Vector2(imageloghigh.Width / 2, imageloghigh.Height / 2), Logs[l].Scale, SpriteEffects.None, 0f);
                                }
                                else
                                    spriteBatch.Draw(imagelog, Logs[l].Position + View, null, LevelStats.LogColor, Logs[l].Angle, new Vector2(imagelog.Width / 2, imagelog.Height / 2), Logs[l].Scale, SpriteEffects.None, 0f);
                            }
                            for (m = 0; m < MaxShrub; ++m)
                            {
                                if (Shrubs[m].IsBouncy)
                                {
                                    if (Shrubs[m].IsBeingTouched)
                                    {
                                        spriteBatch.Draw(imagebouncy, new Rectangle((int)(Shrubs[m].Position.X + View.X - imagebouncy.Width / 2 * Shrubs[m].Scale - Shrubs[m].SinWobble), (int)(Shrubs[m].Position.Y + View.Y - imagebouncy.Height / 2 * Shrubs[m].Scale + Shrubs[m].SinWobble), (int)(imagebouncy.Width * Shrubs[m].Scale + Shrubs[m].SinWobble * 2f), (int)(imagebouncy.Height * Shrubs[m].Scale - Shrubs[m].SinWobble * 2f)), Color.White);
                                        spriteBatch.Draw(imagebouncyhigh, new Rectangle((int)(Shrubs[m].Position.X + View.X - imagebouncyhigh.Width / 2 * Shrubs[m].Scale - Shrubs[m].SinWobble), (int)(Shrubs[m].Position.Y + View.Y - imagebouncyhigh.Height / 2 * Shrubs[m].Scale + Shrubs[m].SinWobble), (int)(imagebouncyhigh.Width * Shrubs[m].Scale + Shrubs[m].SinWobble * 2f), (int)(imagebouncyhigh.Height * Shrubs[m].Scale - Shrubs[m].SinWobble * 2f)), new Color(byte.MaxValue, byte.MaxValue, (byte) 0, (byte) 128));
                                    }
                                    else
                                        spriteBatch.Draw(imagebouncy, new Rectangle((int)(Shrubs[m].Position.X + View.X - imagebouncy.Width / 2 * Shrubs[m].Scale - Shrubs[m].SinWobble), (int)(Shrubs[m].Position.Y + View.Y - imagebouncy.Height / 2 * Shrubs[m].Scale + Shrubs[m].SinWobble), (int)(imagebouncy.Width * Shrubs[m].Scale + Shrubs[m].SinWobble * 2f), (int)(imagebouncy.Height * Shrubs[m].Scale - Shrubs[m].SinWobble * 2f)), Color.White);
                                }
                                else
                                {
                                    if (Shrubs[m].IsBeingTouched)
                                    {
                                        spriteBatch.Draw(imageshrub, Shrubs[m].Position + View, null, Color.White, Shrubs[m].Angle, new Vector2(imageshrub.Width / 2, imageshrub.Height / 2), Shrubs[m].Scale, SpriteEffects.None, 0f);
                                        spriteBatch.Draw(imageshrubhigh, Shrubs[m].Position + View, null, new Color(byte.MaxValue, byte.MaxValue, (byte) 0, (byte) 128), Shrubs[m].Angle, new Vector2(imageshrubhigh.Width / 2, imageshrubhigh.Height / 2), Shrubs[m].Scale, SpriteEffects.None, 0f);
                                    }
                                    else
                                        spriteBatch.Draw(imageshrub, Shrubs[m].Position + View, null, Color.White, Shrubs[m].Angle, new Vector2(imageshrub.Width / 2, imageshrub.Height / 2), Shrubs[m].Scale, SpriteEffects.None, 0f);
                                }
                            }
                            for (n = 0; n < Wheels.Length; ++n)
                            {
                                if (Wheels[n].Active)
                                {
                                    spriteBatch.Draw(imagewheel, Wheels[n].PositionWheel + View, null, Wheels[n].Colour, MathHelper.ToRadians((float)(-(double)Wheels[n].Rotation / 3.0 + 7.5)), new Vector2(imagewheel.Width / 2, imagewheel.Height / 2), 1f, SpriteEffects.None, 0f);
                                    if (Wheels[n].IsBeingTouched)
                                    {
                                        spriteBatch.Draw(imagegear, Wheels[n].PositionGear + View, null, Color.White, MathHelper.ToRadians(Wheels[n].Rotation), new Vector2(imagegear.Width / 2, imagegear.Height / 2), 1f, SpriteEffects.None, 0f);
                                        spriteBatch.Draw(imagegearhigh, Wheels[n].PositionGear + View, null, new Color(byte.MaxValue, byte.MaxValue, (byte) 0, (byte) 128), MathHelper.ToRadians(Wheels[n].Rotation), new Vector2(imagegearhigh.Width / 2, imagegearhigh.Height / 2), 1f, SpriteEffects.None, 0f);
                                    }
                                    else
                                        spriteBatch.Draw(imagegear, Wheels[n].PositionGear + View, null, Color.White, MathHelper.ToRadians(Wheels[n].Rotation), new Vector2(imagegear.Width / 2, imagegear.Height / 2), 1f, SpriteEffects.None, 0f);
                                    if (Wheels[n].ShowExit)
                                    {
                                        if (Wheels[n].WasMoved)
                                            spriteBatch.Draw(imagewheelexit, Wheels[n].ExitPosition + View, null, Color.LightCoral, MyMath.GetAngle(MyMath.PointTo(Wheels[n].PositionWheel, Wheels[n].ExitPosition)) - MathHelper.ToRadians(90f), new Vector2(imagewheelexit.Width / 2, imagewheelexit.Height / 2), 1f, SpriteEffects.None, 0f);
                                        else
                                            spriteBatch.Draw(imagewheelexit, Wheels[n].ExitPosition + View, null, Color.LightGreen, MyMath.GetAngle(MyMath.PointTo(Wheels[n].PositionWheel, Wheels[n].ExitPosition)) - MathHelper.ToRadians(90f), new Vector2(imagewheelexit.Width / 2, imagewheelexit.Height / 2), 1f, SpriteEffects.None, 0f);
                                    }
                                }
                            }
                            for (j = 0; j < Particles.Length; ++j)
                            {
                                if (Particles[j].Active && Particles[j].InFront)
                                {
                                    if (Particles[j].Spin == TypeOfDirection.Left)
                                        spriteBatch.Draw(Particles[j].Image, Particles[j].Position + View, null, Color.White, MathHelper.ToRadians(Particles[j].Rotation), new Vector2(Particles[j].Image.Width / 2, Particles[j].Image.Height / 2), 1f, SpriteEffects.None, 0f);
                                    else
                                        spriteBatch.Draw(Particles[j].Image, Particles[j].Position + View, null, Color.White, MathHelper.ToRadians(Particles[j].Rotation), new Vector2(Particles[j].Image.Width / 2, Particles[j].Image.Height / 2), 1f, SpriteEffects.FlipHorizontally, 0f);
                                }
                            }
                            spriteBatch.Draw(imagehole, EnterHole.Position + View, null, Color.White, 0f, new Vector2(imagehole.Width / 2, imagehole.Height / 2), 0.5f, SpriteEffects.None, 0f);
                            spriteBatch.Draw(imageholeflower, ExitHole.Position + View, null, Color.White, MathHelper.ToRadians(PulseCounter * 5f), new Vector2(imageholeflower.Width / 2, imageholeflower.Height / 2), MathHelper.Lerp(1f, 0.5f, Rift.Scale), SpriteEffects.None, 0f);
                            spriteBatch.Draw(imagehole, ExitHole.Position + View, null, Color.White, 0f, new Vector2(imagehole.Width / 2, imagehole.Height / 2), 0.5f + Rift.Scale / 2f, SpriteEffects.None, 0f);
                            if (ExitHole.Position.X < 640.0)
                                spriteBatch.Draw(imageexitsign, ExitHole.Position + View, null, Color.White, 0f, new Vector2(imageexitsign.Width / 2, imageexitsign.Height / 2), 0.5f + Rift.Scale / 2f, SpriteEffects.FlipHorizontally, 0f);
                            else
                                spriteBatch.Draw(imageexitsign, ExitHole.Position + View, null, Color.White, 0f, new Vector2(imageexitsign.Width / 2, imageexitsign.Height / 2), 0.5f + Rift.Scale / 2f, SpriteEffects.None, 0f);
                            for (o2 = 0; o2 < Flames.Length; ++o2)
                            {
                                if (Flames[o2].Active)
                                    spriteBatch.Draw(imageflames[Flames[o2].FlameNumber], Flames[o2].Position + View, null, Color.White, MathHelper.ToRadians(Flames[o2].Rotation), new Vector2(imageflames[Flames[o2].FlameNumber].Width / 2, imageflames[Flames[o2].FlameNumber].Height / 2), Flames[o2].Size, SpriteEffects.None, 0f);
                            }
                            for (p = 0; p < Flowers.Length; ++p)
                            {
                                if (Flowers[p].Active)
                                {
                                    if (p < Flowers.Length)
                                        spriteBatch.Draw(imageflowerpedals, Flowers[p].Position + View, null, Flowers[p].Colour, MathHelper.ToRadians(Flowers[p].Rotation), new Vector2(imageflowerpedals.Width / 2, imageflowerpedals.Height / 2), Flowers[p].Scale, SpriteEffects.None, 0f);
                                    spriteBatch.Draw(imageholeglowbig, Flowers[p].Position + View, null, Flowers[p].Colour, 0f, new Vector2(imageholeglowbig.Width / 2, imageholeglowbig.Height / 2), MathHelper.Lerp(1f, 25f / imagehole.Width * 2f, Flowers[p].Fade / 25f), SpriteEffects.None, 0f);
                                    if (Flowers[p].Fade != 25.0)
                                    {
                                        if (!Flowers[p].IsTouchedByGhost)
                                            spriteBatch.Draw(imagehole, Flowers[p].Position + View, null, Color.White, 0f, new Vector2(imagehole.Width / 2, imagehole.Height / 2), MathHelper.Lerp(0.5f, 25f / imagehole.Width, Flowers[p].Fade / 25f), SpriteEffects.None, 0f);
                                        else
                                            spriteBatch.Draw(imagehole, Flowers[p].Position + View, null, Color.Yellow, 0f, new Vector2(imagehole.Width / 2, imagehole.Height / 2), MathHelper.Lerp(0.5f, 25f / imagehole.Width, Flowers[p].Fade / 25f), SpriteEffects.None, 0f);
                                        spriteBatch.Draw(imageflowericon, Flowers[p].Position + View, null, Flowers[p].Colour, 0f, new Vector2(imageflowericon.Width / 2, imageflowericon.Height / 2), MathHelper.Lerp(1f, 0.0f, Flowers[p].Fade / 25f), SpriteEffects.None, 0f);
                                    }
                                    else
                                        spriteBatch.Draw(imageholesmall, Flowers[p].Position + View, null, Color.White, 0f, new Vector2(imageholesmall.Width / 2, imageholesmall.Height / 2), 1f, SpriteEffects.None, 0f);
                                }
                            }
                            for (q = 0.0f; q < 5.0; ++q)
                                spriteBatch.Draw(imagerift, Rift.Position + View, null, new Color((byte) MathHelper.Lerp(byte.MaxValue, 128f, q / 4f), (byte) MathHelper.Lerp(byte.MaxValue, 128f, q / 4f), (byte) MathHelper.Lerp(byte.MaxValue, 128f, q / 4f), byte.MaxValue), MathHelper.ToRadians(Rift.Rotation * (q + 1f)), new Vector2(imagerift.Width / 2, imagerift.Height / 2), MathHelper.Lerp(Rift.Scale, Rift.Scale / 2f, q / 4f), SpriteEffects.None, 0f);
                            if (GameMode == TypeOfGameMode.Arcade && LevelStats.Level >= 30.0 && LevelStats.Level <= 32.0)
                            {
                                for (r = 0; r < Dots.Length; ++r)
                                {
                                    if (Dots[r].Active)
                                        spriteBatch.Draw(Dots[r].Image, Dots[r].Position + View, null, Dots[r].Colour, 0f, new Vector2(Dots[r].Image.Width / 2, Dots[r].Image.Height / 2), 1f, SpriteEffects.None, 0f);
                                }
                            }
                            if (FollowKing && (GameMode == TypeOfGameMode.Adventure || GameMode == TypeOfGameMode.Arcade && LevelStats.Level > 52.0))
                            {
                                for (r = 0; r < Dots.Length; ++r)
                                {
                                    if (Dots[r].Active)
                                        spriteBatch.Draw(imagehelpdot, Dots[r].Position + View, null, new Color(Color.Gold.R, Color.Gold.G, Color.Gold.B, (byte) MathHelper.Lerp(0.0f, byte.MaxValue, Dots[r].Life / Dots[r].MaxLife)), 0f, new Vector2(Dots[r].Image.Width / 2, Dots[r].Image.Height / 2), 1f, SpriteEffects.None, 0f);
                                }
                            }
                            for (s = 0; s < Bursts.Length; ++s)
                            {
                                if (Bursts[s].Active)
                                    spriteBatch.Draw(imageburst, Bursts[s].Position + View, null, new Color(Bursts[s].Colour.R, Bursts[s].Colour.G, Bursts[s].Colour.B, (byte) MathHelper.Lerp(0.0f, Bursts[s].Fade, Bursts[s].Life / 60f)), 0f, new Vector2(imageburst.Width / 2, imageburst.Height / 2), 1f, SpriteEffects.None, 0f);
                            }
                            for (t = 0; t < Bubbles.Length; ++t)
                            {
                                if (Bubbles[t].Active)
                                {
                                    if (Bubbles[t].IsOnWheel)
                                        spriteBatch.Draw(imagewarp, Bubbles[t].Position + View, null, Color.White, MathHelper.ToRadians(Wheels[Bubbles[t].MyWheel].Rotation), new Vector2(imagewarp.Width / 2, imagewarp.Height / 2), 1f, SpriteEffects.None, 0f);
                                    if (Bubbles[t].Enter || Bubbles[t].Exit)
                                        spriteBatch.Draw(imagebubble, Bubbles[t].Position + View, null, new Color((byte) Bubbles[t].R, (byte) Bubbles[t].G, (byte) Bubbles[t].B), 0f, new Vector2(imagebubble.Width / 2, imagebubble.Height / 2), Bubbles[t].Scale, SpriteEffects.None, 0f);
                                    else
                                        spriteBatch.Draw(imagebubble, new Rectangle((int)(Bubbles[t].Position.X + View.X - imagebubble.Width / 2 - Bubbles[t].SinWobble), (int)(Bubbles[t].Position.Y + View.Y - imagebubble.Height / 2 + Bubbles[t].SinWobble), (int)(imagebubble.Width + Bubbles[t].SinWobble * 2f), (int)(imagebubble.Height - Bubbles[t].SinWobble * 2f)), new Color((byte) Bubbles[t].R, (byte) Bubbles[t].G, (byte) Bubbles[t].B));
                                    if (FollowKing && t == KingBubble)
                                        spriteBatch.Draw(imagecrown, Bubbles[t].Position + View, null, Color.White, MathHelper.ToRadians((Bubbles[t].OldPosition.X - Bubbles[t].Position.X) * 4f), new Vector2(imagecrown.Width / 2, 34f), Bubbles[t].Scale, SpriteEffects.None, 0f);
                                }
                            }
                            if (Ghost.Active)
                                spriteBatch.Draw(imageghost, Ghost.Position + View, null, new Color((byte) Ghost.R, (byte) Ghost.G, (byte) Ghost.B), 0f, new Vector2(imageghost.Width / 2, imageghost.Height / 2), 1f, SpriteEffects.None, 0f);
                            for (u = 0; u < Fans.Length; ++u)
                            {
                                if (Fans[u].Active && Fans[u].Enemy)
                                {
                                    spriteBatch.Draw(imagefans[Fans[u].Frame - 1], Fans[u].Position + View, null, Color.Yellow, MathHelper.ToRadians(Fans[u].Angle), new Vector2(imagefan.Width / 2, imagefan.Height / 2), 1f, SpriteEffects.None, 0f);
                                    DrawHotCold(u);
                                }
                            }
                            for (h = 0; h < Drops.Length; ++h)
                            {
                                if (Drops[h].Active)
                                {
                                    if (Drops[h].Type == TypeOfDrop.BubbleBurst)
                                        spriteBatch.Draw(imagedrop, Drops[h].Position + View, null, Drops[h].Colour, 0f, new Vector2(imagedrop.Width / 2, imagedrop.Height / 2), 1f, SpriteEffects.None, 0f);
                                    else if (Drops[h].Life > 300)
                                        spriteBatch.Draw(imagedrop, Drops[h].Position + View, null, Drops[h].Colour, 0f, new Vector2(imagedrop.Width / 2, imagedrop.Height / 2), 1f, SpriteEffects.None, 0f);
                                    else
                                        spriteBatch.Draw(imagedrop, Drops[h].Position + View, null, new Color(Drops[h].Colour.R, Drops[h].Colour.G, Drops[h].Colour.B, (byte) MathHelper.Lerp(0.0f, byte.MaxValue, Drops[h].Life / 300f)), 0f, new Vector2(imagedrop.Width / 2, imagedrop.Height / 2), 1f, SpriteEffects.None, 0f);
                                }
                            }
                            for (v = 0; v < Feys.Length; ++v)
                            {
                                if (Feys[v].Active && Feys[v].Action != TypeOfAction.WaitingInFlower)
                                {
                                    spriteBatch.Draw(imagewing, Feys[v].Position + View + new Vector2(-3f, -3f), null, Feys[v].Colour, (float)Math.Sin(MathHelper.ToRadians(Feys[v].WingAngle)), new Vector2(0.0f, imagewing.Height / 2), 1f, SpriteEffects.None, 0f);
                                    spriteBatch.Draw(imagewing, Feys[v].Position + View + new Vector2(3f, -3f), null, Feys[v].Colour, (float)Math.Sin(MathHelper.ToRadians(Feys[v].WingAngle + 180f)), new Vector2(imagewing.Width, imagewing.Height / 2), 1f, SpriteEffects.None, 0f);
                                    spriteBatch.Draw(imagefey, Feys[v].Position + View, null, Feys[v].Colour, MathHelper.ToRadians((Feys[v].Position.X - Feys[v].OldPosition.X) * 5f), new Vector2(imagefey.Width / 2, imagefey.Height / 2), 1f, SpriteEffects.None, 0f);
                                }
                            }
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
                            if (LevelStats.Dim_Border)
                                spriteBatch.Draw(imageforeground, new Vector2(640.0f, 360.0f), null, new Color((byte) 255, (byte) 255, (byte) 255, (byte) 128), 0f, new Vector2(imageforeground.Width / 2, imageforeground.Height / 2), 1f, SpriteEffects.None, 0f);
                            else
                                spriteBatch.Draw(imageforeground, new Vector2(640.0f, 360.0f), null, Color.White, 0f, new Vector2(imageforeground.Width / 2, imageforeground.Height / 2), 1f, SpriteEffects.None, 0f);
                            if (!Paused || Paused && QuickFlame)
                            {
                                if ((GameMode == TypeOfGameMode.Adventure || GameMode == TypeOfGameMode.Arcade && LevelStats.Level > 52.0) && (FollowKing || WonLevel))
                                {
                                    if (GameMode == TypeOfGameMode.Adventure)
                                    {
                                        spriteBatch.DrawString(ArialNarrow, "Bonus", new Vector2(280f, 53f), Color.White, 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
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
                                    for (f = 0; f < LevelStats.Flowers; ++f)
                                    {
                                        spriteBatch.Draw(imageflowericon, new Vector2(f * imageflowericon.Width + 270, 51f), null, Color.LightPink, 0f, new Vector2(0.0f, imageflowericon.Height / 2), 1f, SpriteEffects.None, 0f);
                                        if (FlowersOn > f)
                                            spriteBatch.Draw(imagecheck, new Vector2(f * imageflowericon.Width + 270, 51f), null, Color.White, 0f, new Vector2(0.0f, imagecheck.Height / 2), 1f, SpriteEffects.None, 0f);
                                    }
                                    if (GameMode == TypeOfGameMode.Adventure)
                                    {
                                        spriteBatch.Draw(imagefan, new Vector2((float)(635.0 - imagegold.Width / 2 - (imagefan.Width * 0.600000023841858 + ArialNarrow.MeasureString((LevelStats.MaxFans - LevelStats.FansInPlay).ToString()).X)), 51f), null, Color.White, 0f, new Vector2(0.0f, imagefan.Height / 2), 0.6f, SpriteEffects.None, 0f);
                                        spriteBatch.DrawString(ArialNarrow, (LevelStats.MaxFans - LevelStats.FansInPlay).ToString(), new Vector2((float)(635.0 - imagegold.Width / 2 - (imagefan.Width * 0.600000023841858 + ArialNarrow.MeasureString((LevelStats.MaxFans - LevelStats.FansInPlay).ToString()).X) + imagefan.Width * 0.600000023841858), 53f), new Color((byte) 255, (byte) 117, (byte) 43), 0f, new Vector2(0.0f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                                    }
                                }
                                if (!Pointer.EnergyWarning || Pointer.FlashCounter >= 30 || FollowKing || WonLevel)
                                {
                                    if (Gold.Timer <= 5.0)
                                    {
                                        spriteBatch.Draw(imagegold, new Vector2(640f, Gold.Position.Y), null, Color.White, 0f, new Vector2(imagegold.Width / 2, imagegold.Height / 2), MathHelper.Lerp(1f, 1.25f, Gold.Timer / 5f), SpriteEffects.None, 0f);
                                        spriteBatch.Draw(imagegold, new Vector2(640f, Gold.Position.Y), null, new Color((byte) 0, (byte) 0, (byte) 0, (byte) MathHelper.Lerp(192f, 0.0f, Gold.Timer / 5f)), 0f, new Vector2(imagegold.Width / 2, imagegold.Height / 2), MathHelper.Lerp(1f, 1.25f, Gold.Timer / 5f), SpriteEffects.None, 0f);
                                    }
                                    else
                                    {
                                        spriteBatch.Draw(imagegold, new Vector2(640f, Gold.Position.Y), null, Color.White, 0f, new Vector2(imagegold.Width / 2, imagegold.Height / 2), MathHelper.Lerp(1.25f, 1f, (Gold.Timer - 5f) / 5f), SpriteEffects.None, 0f);
                                        spriteBatch.Draw(imagegold, new Vector2(640f, Gold.Position.Y), null, new Color((byte) 0, (byte) 0, (byte) 0, (byte) MathHelper.Lerp(0.0f, 192f, (Gold.Timer - 5f) / 5f)), 0f, new Vector2(imagegold.Width / 2, imagegold.Height / 2), MathHelper.Lerp(1.25f, 1f, (Gold.Timer - 5f) / 5f), SpriteEffects.None, 0f);
                                    }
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
                                if (GameMode == TypeOfGameMode.Arcade)
                                {
                                    if (LevelStats.Level < 28.0)
                                    {
                                        spriteBatch.DrawString(BubbleGum, "level ", new Vector2(1010f - (BubbleGum.MeasureString("level ").X + BubbleGum.MeasureString("1").X), 53f), new Color((byte) 207, (byte) 193, byte.MaxValue), 0f, new Vector2(0.0f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                                        spriteBatch.DrawString(BubbleGum, "1", new Vector2((float)(1010.0 - (BubbleGum.MeasureString("level ").X + BubbleGum.MeasureString("1").X) + BubbleGum.MeasureString("level ").X), 53f), Color.White, 0f, new Vector2(0.0f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                                    }
                                    else if (LevelStats.Level >= 28.0 && LevelStats.Level <= 52.0)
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
                                    spriteBatch.DrawString(BubbleGum, LevelStats.Months[(int)LevelStats.Month] + " ", new Vector2(1010f - BubbleGum.MeasureString(LevelStats.Months[(int)LevelStats.Month] + " " + LevelStats.Day).X, 53f), new Color((byte) 207, (byte) 193, byte.MaxValue), 0f, new Vector2(0.0f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                                    spriteBatch.DrawString(BubbleGum, LevelStats.Day.ToString(), new Vector2(1010f - BubbleGum.MeasureString(LevelStats.Day.ToString()).X, 53f), Color.White, 0f, new Vector2(0.0f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                                }
                            }
                            else
                                spriteBatch.DrawString(ArialNarrow, "P A U S E", new Vector2(640f, 53f), Color.White, 0f, new Vector2(ArialNarrow.MeasureString("P A U S E").X / 2f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                            if (Weather.WindSpeed > 0.0 || Weather.TemperatureShow != 0.0)
                            {
                                spriteBatch.Draw(imageweather, new Vector2(640f, 663f), null, Color.White, 0f, new Vector2(imageweather.Width / 2, imageweather.Height / 2), 1f, SpriteEffects.None, 0f);
                                if (Weather.WindSpeed > 0.0)
                                {
                                    spriteBatch.Draw(imageweatherarrow, new Vector2(640f, 663f) + Weather.DirectionShow * 20f, null, Color.White, MyMath.GetAngle(Weather.DirectionShow), new Vector2(imageweatherarrow.Width / 2, imageweatherarrow.Height / 2), 1f, SpriteEffects.None, 0f);
                                    spriteBatch.DrawString(ArialNarrow, ((int)Weather.WindSpeed).ToString(), new Vector2(640f, 665f), Color.SkyBlue, 0f, new Vector2(ArialNarrow.MeasureString(((int)Weather.WindSpeed).ToString()).X / 2f, ArialNarrow.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                                }
                                if (Weather.TemperatureShow != 0.0)
                                {
                                    if (Weather.TemperatureShow < 0.0)
                                        spriteBatch.Draw(imagetemparrows, new Vector2(607f + Weather.TemperatureShow, 663f), null, Color.White, 0f, new Vector2(imagetemparrows.Width / 2, imagetemparrows.Height / 2), 1f, SpriteEffects.None, 0f);
                                    else
                                        spriteBatch.Draw(imagetemparrows, new Vector2(673f + Weather.TemperatureShow, 663f), null, Color.White, 0f, new Vector2(imagetemparrows.Width / 2, imagetemparrows.Height / 2), 1f, SpriteEffects.None, 0f);
                                }
                            }
                            if (Pointer.IsCloseToFlame && Controller.ButtonsX == ButtonState.Released && !FollowKing)
                                spriteBatch.Draw(imagebuttonx, Flames[Pointer.CloseToFlameNumber].Position + View, null, Color.White, 0f, new Vector2(imagebuttonx.Width / 2, imagebuttonx.Height / 2), 1f, SpriteEffects.None, 0f);
                            DrawPlayerFans();
                            if (Help.Fan.Active)
                            {
                                spriteBatch.Draw(imagefancue, Help.Fan.Position, null, Color.LightGreen, MathHelper.ToRadians(Help.Fan.Angle), new Vector2(imagefancue.Width / 2, imagefancue.Height / 2), 1f + (float)Math.Sin(PulseCounter) / 20f, SpriteEffects.None, 0f);
                                spriteBatch.Draw(imagedots, Help.Fan.Position, null, Color.LightGreen, MathHelper.ToRadians(Help.Fan.Angle), new Vector2(imagedots.Width / 2, imagedots.Height / 2), 1f, SpriteEffects.None, 0f);
                            }
                            if (!FollowKing)
                            {
                                if (Pointer.Overlap == Overlapping.Scene || Pointer.Overlap == Overlapping.None)
                                {
                                    if (Fans[PointerFan].Temperature > 0.0)
                                        Pointer.GuideColour = new Color((byte) 255, (byte) (byte.MaxValue - 40f * Fans[PointerFan].Temperature), (byte) (byte.MaxValue - 40f * Fans[PointerFan].Temperature));
                                    else if (Fans[PointerFan].Temperature < 0.0)
                                        Pointer.GuideColour = new Color((byte) (byte.MaxValue + 40f * Fans[PointerFan].Temperature), (byte) (byte.MaxValue + 40f * Fans[PointerFan].Temperature), byte.MaxValue);
                                    else
                                        Pointer.GuideColour = new Color(byte.MaxValue, byte.MaxValue, byte.MaxValue);
                                    if (Pointer.Overlap == Overlapping.Scene)
                                    {
                                        if (Fans[PointerFan].Speed == SpeedSetting.Low)
                                            spriteBatch.Draw(imageguidelow, Fans[PointerFan].Position, null, Pointer.GuideColour, MathHelper.ToRadians(Fans[PointerFan].Angle), new Vector2(imageguidelow.Width / 2, imageguidelow.Height - 38), 1f, SpriteEffects.None, 0f);
                                        else if (Fans[PointerFan].Speed == SpeedSetting.Medium)
                                            spriteBatch.Draw(imageguidemedium, Fans[PointerFan].Position, null, Pointer.GuideColour, MathHelper.ToRadians(Fans[PointerFan].Angle), new Vector2(imageguidemedium.Width / 2, imageguidemedium.Height - 38), 1f, SpriteEffects.None, 0f);
                                        else
                                            spriteBatch.Draw(imageguidehi, Fans[PointerFan].Position, null, Pointer.GuideColour, MathHelper.ToRadians(Fans[PointerFan].Angle), new Vector2(imageguidehi.Width / 2, imageguidehi.Height - 38), 1f, SpriteEffects.None, 0f);
                                    }
                                    if (Pointer.Overlap == Overlapping.Scene)
                                        spriteBatch.Draw(imagedots, Fans[PointerFan].Position, null, new Color((byte) 255, (byte) 255, (byte) 0, (byte) 64), MathHelper.ToRadians(Fans[PointerFan].Angle), new Vector2(imagedots.Width / 2, imagedots.Height / 2), 1f, SpriteEffects.None, 0f);
                                    else
                                        spriteBatch.Draw(imagedots, Fans[PointerFan].Position, null, Color.White, MathHelper.ToRadians(Fans[PointerFan].Angle), new Vector2(imagedots.Width / 2, imagedots.Height / 2), 1f, SpriteEffects.None, 0f);
                                    spriteBatch.Draw(imagefan, Fans[PointerFan].Position, null, Color.White, MathHelper.ToRadians(Fans[PointerFan].Angle), new Vector2(imagefan.Width / 2, imagefan.Height / 2), 1f, SpriteEffects.None, 0f);
                                    if (Pointer.FineTuningOn && (Pointer.Overlap == Overlapping.None || Pointer.Overlap == Overlapping.Scene))
                                        spriteBatch.Draw(imagespyglass, Fans[PointerFan].Position, null, Color.White, MathHelper.ToRadians(Fans[PointerFan].Angle), new Vector2(imagespyglass.Width / 2, imagespyglass.Height / 2), 1f, SpriteEffects.None, 0f);
                                    DrawHotCold(PointerFan);
                                    DrawGold(PointerFan);
                                }
                                else if (Pointer.Overlap == Overlapping.Fan)
                                {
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
                            for (p = 0; p < Flowers.Length; ++p)
                            {
                                if (Flowers[p].Active && !Flowers[p].On && new Vector2(MathHelper.Clamp(Flowers[p].Position.X + View.X, 128f, 1152f), MathHelper.Clamp(Flowers[p].Position.Y + View.Y, 72f, 648f)) != Flowers[p].Position + View)
                                    spriteBatch.Draw(imagelocator, new Vector2(MathHelper.Clamp(Flowers[p].Position.X + View.X, 128 + imagelocator.Width / 2, 1152 - imagelocator.Width / 2), MathHelper.Clamp(Flowers[p].Position.Y + View.Y, 72 + imagelocator.Height / 2, 648 - imagelocator.Height / 2)), null, Color.Pink, 0f, new Vector2(imagelocator.Width / 2, imagelocator.Height / 2), 1f, SpriteEffects.None, 0f);
                            }
                            if (new Vector2(MathHelper.Clamp(Fans[PointerFan].Position.X, 128f, 1152f), MathHelper.Clamp(Fans[PointerFan].Position.Y, 72f, 648f)) != Fans[PointerFan].Position && !FollowKing)
                            {
                                if (Pointer.Overlap == Overlapping.Fan)
                                    spriteBatch.Draw(imagefanoffscreen, new Vector2(MathHelper.Clamp(Fans[PointerFan].Position.X, 128 + imagefanoffscreen.Width / 2, 1152 - imagefanoffscreen.Width / 2), MathHelper.Clamp(Fans[PointerFan].Position.Y, 72 + imagefanoffscreen.Height / 2, 648 - imagefanoffscreen.Height / 2)), null, Color.LightGreen, MathHelper.ToRadians(Fans[PointerFan].Angle), new Vector2(imagefanoffscreen.Width / 2, imagefanoffscreen.Height / 2), 1f, SpriteEffects.None, 0f);
                                else
                                    spriteBatch.Draw(imagefanoffscreen, new Vector2(MathHelper.Clamp(Fans[PointerFan].Position.X, 128 + imagefanoffscreen.Width / 2, 1152 - imagefanoffscreen.Width / 2), MathHelper.Clamp(Fans[PointerFan].Position.Y, 72 + imagefanoffscreen.Height / 2, 648 - imagefanoffscreen.Height / 2)), null, Color.Brown, MathHelper.ToRadians(Fans[PointerFan].Angle), new Vector2(imagefanoffscreen.Width / 2, imagefanoffscreen.Height / 2), 1f, SpriteEffects.None, 0f);
                            }
                            if (new Vector2(MathHelper.Clamp(ExitHole.Position.X + View.X, 128f, 1152f), MathHelper.Clamp(ExitHole.Position.Y + View.Y, 72f, 648f)) != ExitHole.Position + View)
                                spriteBatch.Draw(imagelocator, new Vector2(MathHelper.Clamp(ExitHole.Position.X + View.X, 128 + imagelocator.Width / 2, 1152 - imagelocator.Width / 2), MathHelper.Clamp(ExitHole.Position.Y + View.Y, 72 + imagelocator.Height / 2, 648 - imagelocator.Height / 2)), null, Color.LightBlue, 0f, new Vector2(imagelocator.Width / 2, imagelocator.Height / 2), 1f, SpriteEffects.None, 0f);
                            if (FollowKing)
                            {
                                if ((GameMode == TypeOfGameMode.Adventure || GameMode == TypeOfGameMode.Arcade && LevelStats.Level > 52.0) && FollowKing)
                                {
                                    if (Bonus.LastFan != 999 && !Bubbles[KingBubble].Exit)
                                        spriteBatch.DrawString(ArialNarrow, ((int)Bonus.Distance).ToString(), new Vector2(Bubbles[KingBubble].Position.X, Bubbles[KingBubble].Position.Y + 15f) + View, Color.White, 0f, new Vector2(ArialNarrow.MeasureString(((int)Bonus.Distance).ToString()).X / 2f, 0.0f), 1f, SpriteEffects.None, 0f);
                                    for (w = 0; w < Cues.Length; ++w)
                                    {
                                        if (Cues[w].Active)
                                        {
                                            if (Cues[w].Stage < 2)
                                                spriteBatch.Draw(imageflowerpedals, Cues[w].FlowerPosition + View, null, new Color(Cues[w].Colour.R, Cues[w].Colour.G, Cues[w].Colour.B, (byte) MathHelper.Lerp(byte.MaxValue, 0.0f, Cues[w].Scale / Cues[w].ScaleMax)), MathHelper.ToRadians(PulseCounter * 2f), new Vector2(imageflowerpedals.Width / 2, imageflowerpedals.Height / 2), 1f, SpriteEffects.None, 0f);
                                            else
                                                spriteBatch.Draw(imageflowerpedals, Cues[w].FlowerPosition + View, null, new Color(Cues[w].Colour.R, Cues[w].Colour.G, Cues[w].Colour.B, (byte) MathHelper.Lerp(0.0f, byte.MaxValue, Cues[w].Fade / Cues[w].FadeMax)), MathHelper.ToRadians(PulseCounter * 2f), new Vector2(imageflowerpedals.Width / 2, imageflowerpedals.Height / 2), 1f, SpriteEffects.None, 0f);
                                            if (Cues[w].Stage < 2)
                                                spriteBatch.DrawString(ArialNarrow, Cues[w].Total.ToString(), Cues[w].Position + View, new Color((byte) byte.MaxValue, (byte) byte.MaxValue, (byte) 0, (byte) MathHelper.Lerp(byte.MaxValue, 0.0f, Cues[w].Scale / Cues[w].ScaleMax)), 0f, new Vector2(ArialNarrow.MeasureString(Cues[w].Total.ToString()).X / 2f, ArialNarrow.MeasureString(Cues[w].Total.ToString()).Y / 2f), MathHelper.Lerp(1f, 4f, Cues[w].Scale / Cues[w].ScaleMax), SpriteEffects.None, 0f);
                                            else
                                                spriteBatch.DrawString(ArialNarrow, Cues[w].Total.ToString(), Cues[w].Position, new Color((byte) byte.MaxValue, (byte) byte.MaxValue, (byte) 0, (byte) MathHelper.Lerp(byte.MaxValue, 0.0f, Cues[w].Scale / Cues[w].ScaleMax)), 0f, new Vector2(ArialNarrow.MeasureString(Cues[w].Total.ToString()).X / 2f, ArialNarrow.MeasureString(Cues[w].Total.ToString()).Y / 2f), MathHelper.Lerp(1f, 4f, Cues[w].Scale / Cues[w].ScaleMax), SpriteEffects.None, 0f);
                                            if (Cues[w].Stage < 2)
                                                spriteBatch.DrawString(BubbleGum, Cues[w].Title, new Vector2(Cues[w].FlowerPosition.X, Cues[w].FlowerPosition.Y - 35f) + View, new Color(Color.Orange.R, Color.Orange.G, Color.Orange.B, (byte) MathHelper.Lerp(byte.MaxValue, 0.0f, Cues[w].Scale / Cues[w].ScaleMax)), 0f, new Vector2(BubbleGum.MeasureString(Cues[w].Title).X / 2f, BubbleGum.MeasureString(Cues[w].Title).Y / 2f), MathHelper.Lerp(1f, 4f, Cues[w].Scale / Cues[w].ScaleMax), SpriteEffects.None, 0f);
                                            else
                                                spriteBatch.DrawString(BubbleGum, Cues[w].Title, new Vector2(Cues[w].FlowerPosition.X, Cues[w].FlowerPosition.Y - 35f) + View, new Color(Color.Orange.R, Color.Orange.G, Color.Orange.B, (byte) MathHelper.Lerp(0.0f, byte.MaxValue, Cues[w].Fade / Cues[w].FadeMax)), 0f, new Vector2(BubbleGum.MeasureString(Cues[w].Title).X / 2f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            MenuPause();
            HelpDraw();
            FadeScreen();
            if (Fade > 0)
                spriteBatch.Draw(imagewhitebox, new Rectangle(0, 0, 1280, 720), new Color((byte) 0, (byte) 0, (byte) 0, (byte) Fade));
            if (SaveGameRequested > 0)
            {
                if (SaveGameRequested == 1)
                    SaveData();
                --SaveGameRequested;
                if (SaveGameRequested == 0)
                    LevelCompleteCounter = 45;
            }
            if (TargetState == GameState.InitLevel)
            {
                if (GameMode == TypeOfGameMode.Adventure)
                    spriteBatch.DrawString(BubbleGum, "creating level...", new Vector2(640f, 360f), new Color((byte) byte.MaxValue, (byte) byte.MaxValue, (byte) byte.MaxValue, (byte) Fade), 0f, new Vector2(BubbleGum.MeasureString("creating level...").X / 2f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
                else
                    spriteBatch.DrawString(BubbleGum, "loading level...", new Vector2(640f, 360f), new Color((byte) byte.MaxValue, (byte) byte.MaxValue, (byte) byte.MaxValue, (byte) Fade), 0f, new Vector2(BubbleGum.MeasureString("loading level...").X / 2f, BubbleGum.MeasureString("H").Y / 2f), 1f, SpriteEffects.None, 0f);
            }
            spriteBatch.End();
            base.Draw(gameTime);
        }
    }
}
