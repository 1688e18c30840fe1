namespace Blow
{
    /// <summary>
    /// Flames holds 6 x 16 = 96 counts, so valid indexes run from 0 to 95; any other index throws.
    /// </summary>
    public class ClassPlayer
    {
        //The boolean values of all the button states. 'Pressed' means it has been pressed
        //and you must set it 'Pressed' to be false before detecting 'Released'.
        //Used because in the past, a button press has recorded more than once, when we want
        //it pressed once. Ie. the player is typing, and each frame it detects the same press.
        public bool APressed = false;
        public bool BPressed = false;
        public bool YPressed = false;
        public bool XPressed = false;
        public bool LSPressed = false;
        public bool RSPressed = false;
        public bool DPadLeftPressed = false;
        public bool DPadRightPressed = false;
        public bool DPadUpPressed = false;
        public bool DPadDownPressed = false;
        public bool StartPressed = false;
        public bool BackPressed = false;

        public int Gold = 0; //Amount of gold the player has
        public int Controller = 0; //Which controller is he using. (Not used anymore)
        /// <summary>
        /// No initialiser, so SkillName is null until it is assigned.
        /// </summary>
        public string SkillName;

         //How many flames of each type the player has, in a 6 x 16 array.
        public int[] Flames = new int[96];
    }
}
