/*
 * Provides angle and vector conversions plus random numbers drawn from one shared Random created
 * in the static constructor.
 */
namespace Blow
{
    using System;
    using Microsoft.Xna.Framework;

    internal static class MyMath
    {
        private static Random randomize;

        /// <summary>
        /// Measures the angle from (0,-1) turning toward +X, so (1,0) gives Atan2(1,0) = π/2;
        /// GetVector inverts this.
        /// </summary>
        public static float GetAngle(Vector2 Vector)
        {
            return (float)Math.Atan2(Vector.X, -Vector.Y);
        }

        public static Vector2 GetVector(float Angle)
        {
            return new Vector2((float)Math.Sin(Angle), -(float)Math.Cos(Angle));
        }

        //returns direction vector
        public static Vector2 PointTo(Vector2 Source, Vector2 Target)
        {
            Target -= Source;
            Target.Normalize();
            return Target;
        }

        /// <summary>
        /// Random.Next excludes its upper bound, so Max + 1 makes Max reachable: (1,3) returns 1, 2
        /// or 3.
        /// </summary>
        public static int GetRandomInteger(int Min, int Max)
        {
            return randomize.Next(Min, Max + 1);
        }

        public static double GetRandomDouble()
        {
            return randomize.NextDouble();
        }
 
        static MyMath()
        {
            randomize = new Random();
        }
    }
}
