/*
 * Holds the help fan's active flag, angle and position, and nothing more.
 */
using Microsoft.Xna.Framework;

namespace Blow
{
    class ClassHelpFan
    {
        public bool Active = false;
        public float Angle = 0;
        public Vector2 Position = Vector2.Zero;
    }
}
