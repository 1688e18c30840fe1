/*
 * Runs Adventure mode through GameDriver. Each test starts a fresh game and reaches the title,
 * then steers it with virtual pad presses or by reading and writing Game1's fields and calling
 * InitLevel by name through reflection. The private helpers walk the shared menu route and check a
 * randomly built level: where the holes, flowers and flames sit, how far apart they are, and how
 * far the path strays from the holes' row. Field names are plain strings, so a misspelt one fails
 * only when the test runs.
 */
using System;
using Microsoft.Xna.Framework;
using Xunit;

namespace Blow.Tests
{
    public class AdventureTests
    {
        [Fact]
        public void NewAdventureGoesThroughTheWarningAndTheDayMenuToARandomLevel()
        {
            using (GameDriver driver = new GameDriver())
            {
                StartNewAdventure(driver);
                // The day menu's preselected entry, index 1, gives a seven-day step between
                // adventure days, and a new adventure opens on month 0, day 1.
                Assert.Equal(TypeOfGameMode.Adventure, driver.Get<TypeOfGameMode>("GameMode"));
                Assert.Equal(7, driver.Get<int>("DayInc"));
                ClassLevelStats stats = driver.Get<ClassLevelStats>("LevelStats");
                Assert.Equal(0, stats.Month);
                Assert.Equal(1, stats.Day);
                AssertRandomLevel(driver);
            }
        }

        [Fact]
        public void RandomLevelsBuildForEveryMonth()
        {
            using (GameDriver driver = new GameDriver())
            {
                driver.ToTitle();
                // GameMode is written straight onto the game, so InitLevel below builds adventure
                // levels without the warning or day menus ever being shown.
                driver.Set("GameMode", TypeOfGameMode.Adventure);
                ClassLevelStats stats = driver.Get<ClassLevelStats>("LevelStats");
                for (int month = 0; month < 12; month++)
                {
                    // Month and Day are reset on the shared stats object before each InitLevel,
                    // which must keep the month it was given.
                    stats.Month = month;
                    stats.Day = 1;
                    driver.Call("InitLevel");
                    Assert.Equal(month, stats.Month);
                    Assert.Equal(GameState.Playing, driver.State);
                    // Flowers rise from 2 in month 0 to 6 in month 11 and are truncated: month 5
                    // gives 2 + 4 × 5/11 ≈ 3.82, so 3 flowers, and month 6 gives about 4.18, so 4.
                    Assert.Equal((int)MathHelper.Lerp(2, 6, month / 11f), stats.Flowers);
                    AssertRandomLevel(driver);
                    AssertPathLeavesTheHolesRow(driver, month);
                }
            }
        }

        [Fact]
        public void WinningTheLastDayOfFebruaryLeadsToTheEnding()
        {
            using (GameDriver driver = new GameDriver())
            {
                ToAdventureMenu(driver);
                // A save that ends on February 22: Continue plays the 29th, February's last day
                ClassLevelStats stats = driver.Get<ClassLevelStats>("LevelStats");
                stats.Starting_Month = 11;
                stats.Starting_Day = 22;
                driver.Press(VirtualPad.DPadDown);
                Assert.Equal("Continue February 29", driver.Menu.Text[1]);
                driver.Press(VirtualPad.A);
                driver.Until(() => driver.State == GameState.Playing);
                // Continuing moves the saved day 22 on by seven to 29 and stays in month 11.
                Assert.Equal(11, stats.Month);
                Assert.Equal(29, stats.Day);
                // The King is in the exit hole, shrinking away
                ClassBubble king = driver.Get<ClassBubble[]>("Bubbles")[driver.Get<int>("KingBubble")];
                king.Active = true;
                king.Enter = false;
                king.Exit = true;
                king.ExitStage = 3;
                king.Scale = 0;
                driver.Set("FollowKing", true);
                driver.Until(() => driver.Get<bool>("WonLevel"));
                ClassHelp help = driver.Get<ClassHelp>("Help");
                driver.Until(() => help.Tip == TypeOfTip.LevelComplete);
                driver.Press(VirtualPad.A);
                driver.Until(() => driver.State == GameState.Ending);
                // Winning month 11's last day moves the month past the last index to 12, and the
                // game goes to the ending rather than to another level.
                Assert.Equal(12, stats.Month);
            }
        }

        // Title, Adventure, the warning (Yes), to the New Game / Continue / Replay menu
        static void ToAdventureMenu(GameDriver driver)
        {
            driver.ToTitle();
            // DPadDown and A pick the title menu's second entry, and the next DPadDown and A take
            // the warning's second choice.
            driver.Press(VirtualPad.DPadDown);
            driver.Press(VirtualPad.A);
            driver.Until(() => driver.Menu.Type == TypeOfMenu.AdventureWarning);
            Assert.Equal(TypeOfTip.WARNING_Adventure, driver.Get<ClassHelp>("Help").Tip);
            driver.Press(VirtualPad.DPadDown);
            driver.Press(VirtualPad.A);
            Assert.Equal(TypeOfMenu.NewOrContinue, driver.Menu.Type);
        }

        // New Game, the day menu (Normal), to a playing level
        static void StartNewAdventure(GameDriver driver)
        {
            ToAdventureMenu(driver);
            driver.Press(VirtualPad.A);
            // The day menu opens with entry 1 already selected, so the next A accepts that
            // default.
            Assert.Equal(TypeOfMenu.DayInc, driver.Menu.Type);
            Assert.Equal(1, driver.Menu.Selection);
            driver.Press(VirtualPad.A);
            driver.Until(() => driver.State == GameState.Playing);
        }

        // An enter, an exit, the month's flowers and flames on the path, apart, all within the field
        static void AssertRandomLevel(GameDriver driver)
        {
            ClassLevelStats stats = driver.Get<ClassLevelStats>("LevelStats");
            ClassPath[] paths = driver.Get<ClassPath[]>("Paths");
            ClassHole enter = driver.Get<ClassHole>("EnterHole");
            ClassHole exit = driver.Get<ClassHole>("ExitHole");
            // Only active objects whose sphere touches an active path are counted, and these
            // counts must equal the level's own Flowers and Flames.
            Vector2[] flowers = Array.ConvertAll(Array.FindAll(driver.Get<ClassFlower[]>("Flowers"), f => f.Active && OnPath(paths, f.Boundry)), f => f.Position);
            Vector2[] flames = Array.ConvertAll(Array.FindAll(driver.Get<ClassFlame[]>("Flames"), f => f.Active && OnPath(paths, f.Boundry)), f => f.Position);
            Assert.Equal(stats.Flowers, flowers.Length);
            Assert.Equal(stats.Flames, flames.Length);
            Vector2[] all = new Vector2[] { enter.Position, exit.Position };
            foreach (Vector2 spot in all)
                Assert.True(InField(driver, spot));
            // Each group is checked against everything listed before it: flowers against the two
            // holes only, and flames against the holes and every counted flower. Neither group is
            // compared within itself. Flames need 96.75 units of clearance, and the rest need 128.
            foreach (Vector2[] group in new Vector2[][] { flowers, flames })
            {
                // A flame placed at the field's edge is then pushed inside it, by up to its radius
                float apart = group == flames ? 128 - 31.25f : 128;
                foreach (Vector2 spot in group)
                {
                    Assert.True(InField(driver, spot));
                    Assert.All(all, other => Assert.True(Vector2.Distance(spot, other) >= apart));
                }
                all = Concat(all, group);
            }
        }

        // Enter and exit on one row: each such path wanders off that row by half the field's height
        static void AssertPathLeavesTheHolesRow(GameDriver driver, int month)
        {
            ClassLevelStats stats = driver.Get<ClassLevelStats>("LevelStats");
            // Only levels whose enter and exit holes share a Y are counted. Any other level is
            // rebuilt without counting, so the loop ends after 20 matching levels.
            for (int rows = 0; rows < 20; )
            {
                stats.Month = month;
                stats.Day = 1;
                driver.Call("InitLevel");
                Vector2 enter = driver.Get<ClassHole>("EnterHole").Position;
                if (enter.Y != driver.Get<ClassHole>("ExitHole").Position.Y)
                    continue;
                rows++;
                // spread is the largest vertical distance of any active path piece from the holes'
                // row, and it must reach half of Bottom − Top.
                float spread = 0;
                foreach (ClassPath path in driver.Get<ClassPath[]>("Paths"))
                    if (path.Active)
                        spread = Math.Max(spread, Math.Abs(path.Position.Y - enter.Y));
                Assert.True(spread >= (driver.Get<float>("Bottom") - driver.Get<float>("Top")) / 2);
            }
        }

        static bool OnPath(ClassPath[] paths, BoundingSphere boundry)
        {
            // An object is on the path when its sphere meets the sphere of at least one active
            // path piece.
            return Array.Exists(paths, p => p.Active && boundry.Intersects(p.Boundry));
        }

        static bool InField(GameDriver driver, Vector2 spot)
        {
            // The bounds are inclusive and are read from Game1's fields on each call.
            return spot.X >= driver.Get<float>("Left") && spot.X <= driver.Get<float>("Right") && spot.Y >= driver.Get<float>("Top") && spot.Y <= driver.Get<float>("Bottom");
        }

        static Vector2[] Concat(Vector2[] a, Vector2[] b)
        {
            Vector2[] c = new Vector2[a.Length + b.Length];
            a.CopyTo(c, 0);
            b.CopyTo(c, a.Length);
            return c;
        }
    }
}
