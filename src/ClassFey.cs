/*
 * Holds the state of one fey as public fields, with its current behaviour given by one of the nine
 * TypeOfAction values.
 */
namespace Blow
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;

    public enum TypeOfAction
    {
        LookingForBubble,
        FollowingBubble,
        LookingForPerch,
        FlyingToPerch,
        SittingOnPerch,
        WaitingInFlower,
        ReturningHome,
        FlyingToExit,
        Nothing
    }

    internal class ClassFey
    {
        public bool Active;
        public int TargetBubble;
        /// <summary>
        /// Orbit and delay each pair a running counter with a maximum, both plain ints with no
        /// range enforced here.
        /// </summary>
        public int OrbitCounterMax;
        public int OrbitCounter;
        public int DelayCounterMax;
        public int DelayCounter;
        public int Flower;
        public int Flame;
        public float WingAngle;
        public Vector2 Position;
        public Vector2 OldPosition;
        public Vector2 Direction;
        public Vector2 UnitVector;
        public Vector2 OrbitOffset;
        public Vector2 PerchPosition;
        /// <summary>
        /// Action defaults to LookingForBubble, the enum's zero value.
        /// </summary>
        public TypeOfAction Action;
        public Color Colour;
    }
}
