using Microsoft.Xna.Framework;

namespace Blow
{
    public class ClassLog
    {
        public bool Active = false;         //Whether it's alive
        public bool IsBeingTouched = false; //Testing. Can remove, but may break the map

        public float Angle = 0.0f;          //The angle it will face (towards the fairy)
        public float Scale = 0.0f;          //The size of the texture.

        /// <summary>
        /// new Vector2() is the same value as Vector2.Zero.
        /// </summary>
        public Vector2 Position = new Vector2(); //The position on screen.
        /// <summary>
        /// Boundry is a copied struct, so changing Position leaves it where it was.
        /// </summary>
        public BoundingSphere Boundry;      //Its collision boundry, used to suck stuff.
    }
}
