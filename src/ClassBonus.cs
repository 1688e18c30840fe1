/*
 * Keeps scoring and bonus state as plain public fields: separate adventure and arcade point totals
 * with per-level counterparts, multipliers, a distance and a shake offset.
 */
namespace Blow
{
    internal class ClassBonus
    {
        public bool InWheel;
        public int LastFan;
        public int LastFlower;
        public int Gold;
        public int AdventurePoints;
        public int ArcadePoints;
        public int AdventureLevelPoints;
        public int ArcadeLevelPoints;
        public int PointsTarget;
        public int WheelBonus;
        public int BounceMultiplier;
        public int FlowerMultiplier;
        public float Distance;
        public Microsoft.Xna.Framework.Vector2 Shake;
    }
}
