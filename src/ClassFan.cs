using System.Linq;
using Microsoft.Xna.Framework;

namespace Blow
{
    public class ClassFan
    {
        public bool Active = false;
        public bool Enemy = false; //Is it an enemies, or friendly fan?
        public bool IsBlowingWheel = false; //Is it blowing a wheel
        public bool JustPlaced = false;     //Was it just placed with the player. Then wont follow on dash.
    
        public int Frame = 0;   //Which column to display on the texture.
        public int Counter = 0; //How long to display the current frame.
        /// <summary>
        /// With CounterMax 2, each texture column is held for two counter steps before Frame moves
        /// on.
        /// </summary>
        public int CounterMax = 2; //How long to display ^^
        /// <summary>
        /// Because 0 means no wheel, real wheel numbers have to start at 1.
        /// </summary>
        public int MyWheel = 0; //The Wheel that the fan blows. 0 = none.
        
        public float Angle = 0;
        public float MaxForce = 0;  //As the screen-blow timer increases to to max, the force sent from the fan to flames/hamsters increases.
        public float MaxDistance = 0;
        public float Temperature = 0;

        public Vector2 Position = Vector2.Zero; //Centered position on screen

        //Speed settings
        public SpeedSetting Speed; //Which level of speed: None, Low, Medium, High.
        /// <summary>
        /// No initialiser, so this holds SpeedSetting's zero value until it is assigned.
        /// </summary>
        public SpeedSetting OriginalSpeed; //The current speed before setting to none, after a stop-thing. Only used in editor.
    }
}
