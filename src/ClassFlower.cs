/*
 * Plain mutable record of one flower's flags, fade target and amount, value, scale, rotation,
 * position, bounding sphere and colour; it has no methods, so callers set every field.
 */
namespace Blow
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;

    public class ClassFlower
    {
        public bool Active;
        public bool On;
        public bool Blooming;
        public bool IsTouchedByGhost;
        public int FadeTarget;
        public int Value;
        public float Fade;
        public float Scale;
        public float Rotation;
        public Vector2 Position;
        public BoundingSphere Boundry;
        public Color Colour;
    }
}
