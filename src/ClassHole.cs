using Microsoft.Xna.Framework;

namespace Blow
{
    public class ClassHole
    {
        //A hole in the ground. Used as a shortcut to drawing and storing boundry thingys.
        
        public Vector2 Position;
        /// <summary>
        /// Boundry is a struct held by value, so it has to be moved along with Position.
        /// </summary>
        public BoundingSphere Boundry;
    }
}
