/*
 * Plays Arcade mode with GameDriver and the virtual pad, from the tutorial through fan placement
 * and calling the King to the last level. Most steps press a button and then wait a bounded number
 * of frames for a Game1 field, read by name through reflection, to reach a value. ToArcadeMenu and
 * ToLevel53 give the tests a common starting point, and MoveGuide steers the cursor fan by holding
 * the left stick. One test also checks that all 70 level maps decode the same through the content
 * pipeline as from their PNG files.
 */
using System;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace Blow.Tests
{
    public class ArcadeTests
    {
        // Title: the first A links the profile and loads the save, then Play; lands on New Game
        static void ToArcadeMenu(GameDriver d, float highestLevel = 0)
        {
            d.ToTitle();
            PressUntil(d, VirtualPad.A, () => d.Get<bool>("DataLoaded"));
            d.Until(() => d.Menu.Type == TypeOfMenu.NewOrContinue);
            // Highest_Level is written only after DataLoaded is true and the menu is up. ToLevel53
            // passes 51 so that the next A opens the Skip Tutorial menu.
            d.Get<ClassLevelStats>("LevelStats").Highest_Level = highestLevel;
        }

        // Skip Tutorial (Highest_Level 51) to level 53; B closes its tip
        static void ToLevel53(GameDriver d)
        {
            ToArcadeMenu(d, 51);
            PressUntil(d, VirtualPad.A, () => d.Menu.Type == TypeOfMenu.SkipTutorial);
            // This A accepts Skip Tutorial, and the wait ends on the first played level, paused
            // behind the OnYourOwn tip.
            PressUntil(d, VirtualPad.A, () => d.Get<GameState>("TargetState") == GameState.InitLevel);
            d.Until(() => d.State == GameState.Playing && Tip(d) == TypeOfTip.OnYourOwn && Help(d).Pause);
            d.Until(() => Math.Abs(Help(d).TargetY - Help(d).Y) <= 1);
            d.Press(VirtualPad.B);
            d.Until(() => Tip(d) == TypeOfTip.None && !Help(d).Pause);
        }

        // Presses until the game takes the press (menus ignore it while a tip or fade moves)
        static void PressUntil(GameDriver d, int button, Func<bool> taken)
        {
            // At most 40 presses of six frames each, so up to 240 frames, before the final check
            // fails the test.
            for (int i = 0; i < 40 && !taken(); i++) d.Press(button);
            Assert.True(taken());
        }

        static ClassHelp Help(GameDriver d) { return d.Get<ClassHelp>("Help"); }
        static TypeOfTip Tip(GameDriver d) { return Help(d).Tip; }
        static float Level(GameDriver d) { return d.Get<ClassLevelStats>("LevelStats").Level; }
        static int Gold(GameDriver d) { return d.Get<ClassGold>("Gold").Total; }
        /// <summary>
        /// The cursor is the fan at index PointerFan, and PlacedFans counts only the active fans
        /// stored before that index.
        /// </summary>
        static ClassFan Guide(GameDriver d) { return d.Get<ClassFan[]>("Fans")[d.Get<int>("PointerFan")]; }

        // Left stick at full tilt until the Guide is within a step of the target
        static void MoveGuide(GameDriver d, Vector2 target)
        {
            for (int i = 0; i < 400 && Vector2.Distance(Guide(d).Position, target) > 4; i++)
            {
                Vector2 p = Guide(d).Position;
                // Each axis is pushed at full tilt towards the target and released once it is
                // within 4 units on that axis. After at most 400 frames both axes are centred, and
                // two frames let the game see that.
                VirtualPad.Axis(VirtualPad.LeftX, Math.Abs(target.X - p.X) > 4 ? Math.Sign(target.X - p.X) : 0f);
                VirtualPad.Axis(VirtualPad.LeftY, Math.Abs(target.Y - p.Y) > 4 ? Math.Sign(target.Y - p.Y) : 0f);
                d.Frame();
            }
            VirtualPad.Axis(VirtualPad.LeftX, 0f);
            VirtualPad.Axis(VirtualPad.LeftY, 0f);
            d.Frames(2);
        }

        static int PlacedFans(GameDriver d)
        {
            int n = 0;
            ClassFan[] fans = d.Get<ClassFan[]>("Fans");
            for (int i = 0; i < d.Get<int>("PointerFan"); i++) if (fans[i].Active) n++;
            return n;
        }

        [Fact]
        public void NewGameLoadsLevel1WithItsObjectsWhereThePixelsPutThem()
        {
            using (GameDriver d = new GameDriver())
            {
                ToArcadeMenu(d);
                PressUntil(d, VirtualPad.A, () => d.Get<GameState>("TargetState") == GameState.InitLevel);
                d.Until(() => d.State == GameState.Playing);
                Assert.Equal(1, Level(d));
                Assert.Equal(TypeOfTip.Welcome1, Tip(d));
                Texture2D map = d.Get<Texture2D>("levelmap");
                Assert.Equal("levels/level1", map.Name);
                Color[] px = new Color[map.Width * map.Height];
                map.GetData(px);
                int flowers = 0, flames = 0, logs = 0;
                for (int i = 0; i < px.Length; i++)
                {
                    // The map's top-left 2×2 pixels are skipped, so no object is read from them.
                    if (i % map.Width < 2 && i / map.Width < 2) continue;
                    // Pixel column x and row y map to the centre of a 32-unit tile, offset by
                    // (128, 72): column 3, row 2 gives (3·32+16+128, 2·32+16+72) = (240, 152).
                    Vector2 at = new Vector2(i % map.Width * 32 + 16 + 128, i / map.Width * 32 + 16 + 72);
                    // The enter hole is pure black and the exit is (0, 1, 0). Flowers, flames and
                    // logs are told apart by red values 3, 4 and 1, and are matched to their
                    // arrays in row-major scan order, so the game must fill the arrays in that
                    // order.
                    if (px[i] == new Color(0, 0, 0, 255)) Assert.Equal(at, d.Get<ClassHole>("EnterHole").Position);
                    if (px[i] == new Color(0, 1, 0, 255)) Assert.Equal(at, d.Get<ClassHole>("ExitHole").Position);
                    if (px[i].R == 3) Assert.Equal(at, d.Get<ClassFlower[]>("Flowers")[flowers++].Position);
                    if (px[i].R == 4) Assert.Equal(at, d.Get<ClassFlame[]>("Flames")[flames++].Position);
                    if (px[i].R == 1) Assert.Equal(at, d.Get<ClassLog[]>("Logs")[logs++].Position);
                }
                Assert.True(flowers > 0 && flames > 0 && logs > 0);
                Assert.Equal(logs, d.Get<int>("MaxLog"));
                Assert.Equal(flowers, d.Get<ClassLevelStats>("LevelStats").Flowers);

                // Every map reaches GetData exactly as its PNG was written
                ContentManager content = d.Get<ContentManager>("content");
                // Climbs up from the test's output folder until it finds the folder holding
                // Content/Content.mgcb, where the PNG maps live.
                string dir = AppContext.BaseDirectory;
                while (!File.Exists(Path.Combine(dir, "Content", "Content.mgcb"))) dir = Path.GetDirectoryName(dir);
                for (int n = 1; n <= 70; n++)
                {
                    Texture2D built = content.Load<Texture2D>("levels/level" + n);
                    Texture2D written;
                    using (FileStream s = File.OpenRead(Path.Combine(dir, "Content", "levels", "level" + n + ".png")))
                        written = Texture2D.FromStream(d.Game.GraphicsDevice, s);
                    Color[] a = new Color[built.Width * built.Height], b = new Color[written.Width * written.Height];
                    built.GetData(a);
                    written.GetData(b);
                    // Every pixel of maps 1 to 70, loaded through the ContentManager, must match
                    // the same PNG decoded by Texture2D.FromStream.
                    Assert.Equal(b, a);
                }
            }
        }

        [Fact]
        public void TutorialBAdvancesTalkingTipsAndActionStepsWait()
        {
            using (GameDriver d = new GameDriver())
            {
                ToArcadeMenu(d);
                PressUntil(d, VirtualPad.A, () => d.Get<GameState>("TargetState") == GameState.InitLevel);
                d.Until(() => d.State == GameState.Playing);
                // Each B, given once the panel has settled, brings up the next tip. Level follows
                // the tutorial step and reaches 4 at Move4.
                foreach (TypeOfTip next in new[] { TypeOfTip.Object2, TypeOfTip.Cursor3, TypeOfTip.Move4 })
                {
                    d.Until(() => Math.Abs(Help(d).TargetY - Help(d).Y) <= 1);
                    d.Press(VirtualPad.B);
                    d.Until(() => Tip(d) == next);
                }
                Assert.Equal(4, Level(d));
                d.Until(() => Math.Abs(Help(d).TargetY - Help(d).Y) <= 1);
                d.Press(VirtualPad.B);
                // Move4 waits for an action, so B and 60 frames leave it showing.
                d.Frames(60);
                Assert.Equal(TypeOfTip.Move4, Tip(d));
                // Steering the cursor to (800, 360) completes the step, which must bring tip
                // Touching_Explain5 and level 5 within 200 frames. The assert message carries the
                // positions to help explain a miss.
                MoveGuide(d, new Vector2(800, 360));
                Assert.True(Vector2.Distance(Guide(d).Position, new Vector2(800, 360)) < 10, Guide(d).Position + " " + Help(d).Y + " " + Help(d).TargetY);
                d.Until(() => Tip(d) == TypeOfTip.Touching_Explain5, 200);
                Assert.Equal(5, Level(d));
            }
        }

        [Fact]
        public void AFanOnALogCostsGoldAndRemovingItRefundsIt()
        {
            using (GameDriver d = new GameDriver())
            {
                ToLevel53(d);
                int gold = Gold(d);
                MoveGuide(d, new Vector2(272, 340));
                // Placing a fan costs 3 gold, and A on the same spot removes the fan and refunds
                // the 3.
                d.Press(VirtualPad.A);
                Assert.Equal(1, PlacedFans(d));
                Assert.Equal(gold - 3, Gold(d));
                d.Press(VirtualPad.A);
                Assert.Equal(0, PlacedFans(d));
                Assert.Equal(gold, Gold(d));
                MoveGuide(d, new Vector2(700, 200));
                d.Press(VirtualPad.A);
                Assert.Equal(0, PlacedFans(d));
                Assert.Equal(gold, Gold(d));
                Assert.Equal(TypeOfTip.WARNING_CannotPlace, Tip(d));
            }
        }

        [Fact]
        public void TheKingComesOnlyWhenEveryFlowerIsOpenAndWinsTheLevel()
        {
            using (GameDriver d = new GameDriver())
            {
                ToLevel53(d);
                // Back calls the King. While the flowers are closed it only shows a warning and
                // leaves FollowKing false.
                d.Press(VirtualPad.Back);
                Assert.Equal(TypeOfTip.WARNING_CannotCallKing, Tip(d));
                Assert.False(d.Get<bool>("FollowKing"));
                d.Until(() => Math.Abs(Help(d).TargetY - Help(d).Y) <= 1);
                d.Press(VirtualPad.B);
                d.Until(() => !Help(d).Pause);

                // A fan under the bubbles, turned to blow them past the flower towards the exit
                MoveGuide(d, new Vector2(272, 340));
                // Holding the right trigger turns the cursor fan until its Angle reaches 80,
                // within 100 frames. The release and one frame stop the turn before A places the
                // fan.
                VirtualPad.Axis(VirtualPad.TriggerRight, 1f);
                d.Until(() => Guide(d).Angle >= 80, 100);
                VirtualPad.Axis(VirtualPad.TriggerRight, 0f);
                d.Frame();
                d.Press(VirtualPad.A);
                // The flowers are opened directly on their objects, and the game must set
                // AllFlowersOn within 10 frames, before Back is pressed.
                foreach (ClassFlower f in d.Get<ClassFlower[]>("Flowers")) if (f.Active) f.On = true;
                d.Until(() => d.Get<bool>("AllFlowersOn"), 10);
                d.Press(VirtualPad.Back);
                Assert.True(d.Get<bool>("FollowKing"));
                Assert.Equal(TypeOfTip.Bonus, Tip(d));
                d.Until(() => Math.Abs(Help(d).TargetY - Help(d).Y) <= 1);
                d.Press(VirtualPad.B);
                // Allows up to 3000 frames for the win and 600 for the LevelComplete tip. A then
                // moves on to level 54, which loads map level4, just as level 53 loaded level3.
                d.Until(() => d.Get<bool>("WonLevel"), 3000);
                d.Until(() => Tip(d) == TypeOfTip.LevelComplete, 600);
                d.Press(VirtualPad.A);
                d.Until(() => d.State == GameState.Playing && Level(d) == 54);
                Assert.Equal("levels/level4", d.Get<Texture2D>("levelmap").Name);
            }
        }

        [Fact]
        public void SkipTutorialStartsAtLevel53AndWinningLevel120LeadsToTheEnding()
        {
            using (GameDriver d = new GameDriver())
            {
                ToLevel53(d);
                Assert.Equal(53, Level(d));
                Assert.Equal("levels/level3", d.Get<Texture2D>("levelmap").Name);
                // Level and WonLevel are written directly, so A on a won level 120 leads to the
                // Ending state and sets WonGame.
                d.Get<ClassLevelStats>("LevelStats").Level = 120;
                d.Set("WonLevel", true);
                d.Press(VirtualPad.A);
                d.Until(() => d.State == GameState.Ending);
                Assert.True(d.Get<bool>("WonGame"));
            }
        }
    }
}
