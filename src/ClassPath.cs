/*
 * Holds an active flag, a scale, a position and a BoundingBox, with no methods.
 */
namespace Blow
{
    using Microsoft.Xna.Framework;

    internal class ClassPath
    {
        public bool Active;
        public float Scale;
        public Vector2 Position;
        public BoundingBox Boundry;
    }
}
