/*
 * Describes one bubble as mutable public fields that other code reads and writes directly, with no
 * behaviour of its own.
 */
namespace Blow
{
    using Microsoft.Xna.Framework;

    public class ClassBubble
    {
        public bool Active;
        public bool CreatedGhost;
        public bool IsTouchingGuide;
        public float Wobble;
        public float SinWobble;
        public float WaveLength;
        public float Temperature;
        /// <summary>
        /// Colour is held as three separate float channels rather than as a Color value.
        /// </summary>
        public float R;
        public float G;
        public float B;
        public Microsoft.Xna.Framework.Vector2 Position;
        public Microsoft.Xna.Framework.Vector2 Direction;
        /// <summary>
        /// OldPosition sits beside Position so the previous location is kept with the current one.
        /// </summary>
        public Microsoft.Xna.Framework.Vector2 OldPosition;
        public bool Enter;
        public bool Exit;
        public int ExitStage;
        public float Scale;
        public Microsoft.Xna.Framework.Vector2 ExitDirection;
        public bool IsOnWheel;
        public int MyWheel;
        public int WheelCounter;
        public float WheelAngle;
        public float WheelVelocity;
    }
}
