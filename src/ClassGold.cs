using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Blow
{
    class ClassGold
    {
        public int Total = 0;
        /// <summary>
        /// No initialiser, so Timer starts at zero, like Total.
        /// </summary>
        public float Timer; //Fade back to its original colour.
        public Vector2 Position = Vector2.Zero; //Position of text
    }
}
