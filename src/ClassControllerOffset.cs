/*
 * Holds a fixed 2D offset for each gamepad control, one Vector2 per stick, pad, button, trigger
 * and bumper, set by field initializers on every new instance.
 */
namespace Blow
{
    using Microsoft.Xna.Framework;

    internal class ClassControllerOffset
    {
        public Vector2 LeftStick = new Vector2(-95, 11);
        public Vector2 RightStick = new Vector2(41, 53);
        public Vector2 DPad = new Vector2(-45, 45);
        public Vector2 Y = new Vector2(93, -23);
        public Vector2 B = new Vector2(112, -2);
        public Vector2 A = new Vector2(85, 18);
        public Vector2 X = new Vector2(65, 0);
        /// <summary>
        /// Triggers, bumpers and Back/Start come in mirrored pairs whose X values differ only in
        /// sign.
        /// </summary>
        public Vector2 LeftTrigger = new Vector2(-73, -75);
        public Vector2 RightTrigger = new Vector2(73, -75);
        public Vector2 LeftBumper = new Vector2(-107, -53);
        public Vector2 RightBumper = new Vector2(107, -53);
        public Vector2 Back = new Vector2(-32, 0);
        public Vector2 Start = new Vector2(32, 0);
    }
}
