/*
 * Holds one dot's active flag, a life counter with a 300 maximum, position, colour and texture.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Blow
{
    class ClassDots
    {
        public bool Active = false;

        public float Life = 0;
        public float MaxLife = 300.0f;

        public Vector2 Position = Vector2.Zero;
        public Color Colour;
        public Texture2D Image;
    }
}
