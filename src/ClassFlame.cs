using System;
using Microsoft.Xna.Framework;

namespace Blow
{
    /// <summary>
    /// Fields without initialisers start at zero, so a new flame has Size 0 and an empty Boundry
    /// until set.
    /// </summary>
    public class ClassFlame
    {
        public int FlameNumber;         //Whether how is it's number.
        public int ChangeKingVector;
        public int ChangeKingVectorMax;
        
        public float Price;             //The Price it will be sold for at the shop
        public float Size;              //Its scale, size, of the final texture.
        public float FeysAttached;      //Whether it is a Fey's tail. Its is either Active or not. Int isnt necessary.
        public float Rotation;          //Rotation of the texture. Spins back and forth on item grab.
        public bool Active = false;     //Whether its Alive.

        public Vector2 Position;        //Its position on screen.
        public Vector2 OriginalPosition;
        public Vector2 Direction;       //The direction it is sucked into wind.
        public Vector2 KingVector;
        /// <summary>
        /// BoundingSphere is a struct held by value, so it does not follow Position and has to be
        /// updated alongside it.
        /// </summary>
        public BoundingSphere Boundry;  //It's boundry for collision detection.

        //To get these values, go to EnunClass.cs and run them up.
        public TypeOfAction Action;     //The action it does when menu-active
        public TypeOfRarity Rarity;     //The rarity of flames.
    }
}
