/*
 * Holds one particle's position, previous position, motion, rotation, texture and a front flag,
 * with Spin picking one of four directions or Off.
 */
namespace Blow
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;

    public enum TypeOfDirection
    {
        Left,
        Right,
        Up,
        Down,
        Off
    }

    internal class ClassParticle
    {
        public bool Active;
        public bool InFront;
        public float Rotation;
        public Vector2 Position;
        public Vector2 OldPosition;
        public Vector2 Direction;
        public Texture2D Image;
        public TypeOfDirection Spin;
    }
}
