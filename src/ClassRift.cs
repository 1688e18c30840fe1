using Microsoft.Xna.Framework;

namespace Blow
{
    /// <summary>
    /// Scale and Rotation start at zero, and Move starts as TypeOfMove.None.
    /// </summary>
    class ClassRift
    {
        public float Scale = 0;  //size of the rift's texture
        public float Rotation = 0; //Rotation - as the fans blow, this will get incremented.
        public Vector2 Position = Vector2.Zero;//Position on screen
        public TypeOfMove Move = TypeOfMove.None;//The direction the rifts move. TypeOfMove is in EnumClass
    }
}
