/*
 * Holds one snapshot of gamepad input as public fields: two thumbstick vectors, two trigger floats
 * and a ButtonState per button, all starting neutral at zero or Released. It has no methods, so
 * each field keeps its value until code elsewhere writes it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace Blow
{
    class ClassController
    {
        //The new controller
        public Vector2 ThumbSticksLeft = Vector2.Zero;
        public Vector2 ThumbSticksRight = Vector2.Zero;
        public float TriggerLeft = 0;
        public float TriggerRight = 0;
        public ButtonState ButtonsLeftShoulder = ButtonState.Released;
        public ButtonState ButtonsRightShoulder = ButtonState.Released;
        public ButtonState ButtonsA = ButtonState.Released;
        public ButtonState ButtonsB = ButtonState.Released;
        public ButtonState ButtonsX = ButtonState.Released;
        public ButtonState ButtonsY = ButtonState.Released;
        /// <summary>
        /// The D-pad directions are separate ButtonStates, like the face buttons, not one vector.
        /// </summary>
        public ButtonState DPadUp = ButtonState.Released;
        public ButtonState DPadDown = ButtonState.Released;
        public ButtonState DPadLeft = ButtonState.Released;
        public ButtonState DPadRight = ButtonState.Released;
        public ButtonState ButtonsStart = ButtonState.Released;
        public ButtonState ButtonsBack = ButtonState.Released;
    }
}
