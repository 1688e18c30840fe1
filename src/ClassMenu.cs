using System;
using Microsoft.Xna.Framework;

namespace Blow
{
    /// <summary>
    /// Cursor, layout and text state for one menu screen.
    /// </summary>
    public class ClassMenu
    {
        public int Selection = 0; //The selection that the cursor is currently on
        public int OldSelection = 0; //Take a guess
        public int Choices = 0; //How many menu items are there, on each screen. If equal to 'Default', does not pop-up a menu
        public int OverRide = 0; //How many frames to not be able to move again.
        public int OverRideMax = 20;

        public float Y = 0;
        public float TargetY = 0;
        public float Fade = 0;
        public float Scale = 0;
        public Vector2 Position = Vector2.Zero;

        /// <summary>
        /// Up to nine slot strings. Slots stay null until something assigns them.
        /// </summary>
        public string[] Text = new string[9]; //The text of the slots

        //Depending on the menu type ^^
        public TypeOfMenu Type = TypeOfMenu.NA;

    }
}
