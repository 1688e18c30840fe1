/*
 * Holds zoom state: an active flag, current, target, full and half scales, the last zoom and an
 * Adjust vector.
 */
namespace Blow
{
    using Microsoft.Xna.Framework;

    internal class ClassZoom
    {
        public bool Active;
        public float Scale;
        public float ScaleTarget;
        public float ScaleFull;
        public float ScaleHalf;
        public float LastZoom;
        public Vector2 Adjust;
    }
}
