/*
 * Holds one visual effect's state: a blink flag with flicker and stop counters, rotation, scale,
 * fade, an increment, position, colour, texture and a TypeOfDirection.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Blow
{
    class ClassEffect
    {
        public bool IsBlinking = false;
        public int Flicker = 0;
        public int Stop = 0;

        public float Rotation = 0;
        public float Scale = 0;
        public float Fade = 0;
        public float Inc = 0;


        public Vector2 Position = Vector2.Zero;
        public Color Colour;
        public Texture2D Image;
        public TypeOfDirection Direction;
    }
}
