using Microsoft.Xna.Framework;

namespace Blow
{
    /// <summary>
    /// Field-only shrub state. Boundry has no initialiser, so it is a zero-radius sphere at the
    /// origin until set.
    /// </summary>
    public class ClassShrub
    {
        public bool Active = false;
        public bool IsBouncy = false;
        public bool IsBeingTouched = false;
        
        public float Scale = 0;
        public float Angle = 0;
        public float ScrollSpeed = 0;
        public float Wobble = 0; //Current value of the wobble. -1 or 1.

        public float SinWobble = 0; //The value used to sin with to calculate the angle and offset
        public float WaveLength = 0;

        public Vector2 Position = Vector2.Zero;
        public BoundingSphere Boundry;
    }
}
