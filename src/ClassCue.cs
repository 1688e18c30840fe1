using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Blow
{
    /// <summary>
    /// Field-only state for the level-title cue. It starts inactive at Stage 0, which comes before
    /// the first numbered stage.
    /// </summary>
    class ClassCue
    {
        public bool Active = false; //Whether it is visible

        public int Total = 0;       //The total amount of the flame in the level
        public int Stage = 0;       //1: Text expands, 2: Image emits, 3: pause/animate with flictering, 4: move to fade
        public int ScaleMax = 20;   //The scale of the large flame's texture
        public int Pause = 0;       //How many frame to hold on the flickering effect: animates and flickers.
        public int PauseMax = 120;  //the maximum amount of frames that is 
        /// <summary>
        /// At XNA's default 60 updates per second, PauseMax of 120 is two seconds and FadeMax of 60
        /// is one second.
        /// </summary>
        public int FadeMax = 60;    //The amount of frames it takes to fade away

        public float Scale = 0;     //The current scale of the texture.
        public float Speed = 0;     //The speed of the flame towards its destination
        public float Fade = 0;      //The current alpha value.
        /// <summary>
        /// If this is added once per frame, Speed rises from zero to 1.0 after five frames.
        /// </summary>
        public float Acceleration = 0.2f;   //The amount that the speed will increment by each frame.

        public string Title;        //The name of the next level.

        public Vector2 Position = Vector2.Zero; //The movable position
        public Vector2 FlowerPosition = Vector2.Zero;           //The fixed centered position
        public Vector2 End = Vector2.Zero;                      //Where it moves to.
        public Vector2 Direction = Vector2.Zero;                //Its direction

        public Color Colour;                                    //Color Blend
    }
}
