/*
 * Holds one burst's state (active flag, life, fade, position and colour) with no behaviour.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Blow
{
    class ClassBurst
    {
        public bool Active = false;

        public float Life = 0;
        public float Fade = 0;

        public Vector2 Position = Vector2.Zero;
        public Color Colour;
    }
}
