/*
 * Defines a drop record with position, direction, speed, colour and life, and one of three kinds
 * given by TypeOfDrop.
 */
namespace Blow
{
    using System;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Audio;

    public enum TypeOfDrop
    {
        BubbleBurst,
        FlowerBurst,
        FeyFly
    }

    public class ClassDrop
    {
        public bool Active;
        /// <summary>
        /// Active, Life and Speed start at false or zero until assigned.
        /// </summary>
        public int Life;
        public float Speed;
        public Microsoft.Xna.Framework.Vector2 Position;
        public Microsoft.Xna.Framework.Vector2 Direction;
        public Microsoft.Xna.Framework.Color Colour;
        public TypeOfDrop Type;
    }
}
