/*
 * Holds an active flag, an angle and a position, with no methods.
 */
namespace Blow
{
    internal class ClassHelpArrow
    {
        public bool Active;
        public float Angle;
        public Microsoft.Xna.Framework.Vector2 Position;
    }
}
