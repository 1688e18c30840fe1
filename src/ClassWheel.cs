using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Blow
{
    class ClassWheel
    {
        public bool Active = false;             //Whether one is active
        public bool IsBeingBlown = false;       //Whether it is being blown
        public bool IsBeingTouched = false;     //Whether it is being touched
        /// <summary>
        /// 0 means not blown, matching ClassFan.MyWheel, so fan numbers start at 1.
        /// </summary>
        public int BlownBy = 0;                 //Which fan blows the wheel. 0 is none.
        public float Rotation = 0;              //Rotation
        public float Speed = 0;                 //Speed of the wheel (movement).

        public float OriginalSpeed;             //The original speed before applying handbreak
        /// <summary>
        /// Keep Temperature within 0 to 100, as stated.
        /// </summary>
        public float Temperature = 0;           //How hot it is. 0-100.
        public float OriginalTemperature = 0;    //How hot it is orignially.
        /// <summary>
        /// Gear and overlay positions are stored separately, so moving a wheel means updating both.
        /// </summary>
        public Vector2 PositionGear = Vector2.Zero;    //Position of the gear, where it rotates. Invisible, where the gear bit of the texture is.
        public Vector2 PositionWheel = Vector2.Zero;   //Position of the image overlay. Just overlay.
        public Color Colour;                    //Colour Blend

        public bool ShowExit = false;           //Does it show the image to show the player it can exit.

       //Editor stuff.
        public bool WasMoved;                   //Was the wheel moved.
        /// <summary>
        /// Editor fields have no initialisers, so they start as false, zero and Vector2.Zero.
        /// </summary>
        public float StartAngle;                //-Start position
        public float StartSpeed;                //-
        public Vector2 ExitPosition;            //-
    }
}
