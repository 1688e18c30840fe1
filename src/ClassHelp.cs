using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Blow
{
    /// <summary>
    /// Holds the state of the tip overlay. The Temp_ fields keep a snapshot of it that can be put
    /// back later.
    /// </summary>
    class ClassHelp
    {
        public float PlaceHolderY = 0;
        public bool PlaceHolderPause = false;
        public string[] PlaceHolderText = new string[3] { "", "", "" };
        public TypeOfTip PlaceHolderTip = TypeOfTip.None;
        public bool PlaceHolderHelpArrowActive = false;

        public bool Pause = false;      //To stop the fairy moving when a tip is showing
        public bool Display = false;    //To display the menu or not
        public bool ShowTips = false;   //Whether the user has chosen to learn more. When false,
                                        //it wont pop up anymore tip messages until the fairy is
                                        //talked to.
        public bool Showed_Adventure_SellFlame = false; //To make sure its only shown once.
        public bool Showed_FanBurst = false;
        public bool Showed_AdventureBonus = false;
        public bool Showed_ArcadeBonus = false;

        public int HowToPlayPage = 0;
        public float Y = 795;           //The current Y position
        public float FairyY = 0;        //The FairyY off-set once she is touched (so it looks like she is still moving)
        public float TargetY = 795;     //Where the messages' Y will travel to

        public string[] Text = new string[3] { "", "", "" };

        public float DotDistance = 0;  //How far the bubble has moved since its last dot.
        
        public Vector2 Position = Vector2.Zero; //Where the messages should be positioned, will probably stay same val.
        public TypeOfTip Tip = TypeOfTip.None;  //What tip to display

        public Color Colour = Color.DarkOrange; //Not actually used..

        /// <summary>
        /// Original_To_Temp and Temp_To_Original read and write Arrow and Fan, so both must be
        /// assigned before either method is called.
        /// </summary>
        public ClassHelpArrow Arrow; //Where the arroe display be pointing (Now a class)
        public ClassHelpFan Fan; //For showing the fan graphics

        //This is for when travelling to story mode. Used as temp backup pauseduntil
        //it is confirmed its ok to deactivate the help class. When deactivating,
        //all the values will revert back to their original wun.
        public bool Temp_Pause = false;
        public bool Temp_Display = false;
        public int Temp_HowToPlayPage = 0;
        public float Temp_Y = 0;
        public float Temp_TargetY = 0;
        public float Temp_FairyY = 0;
        /// <summary>
        /// This is a separate array. The snapshot copies the three strings into it rather than
        /// sharing Text, so later edits to Text leave the backup unchanged.
        /// </summary>
        public string[] Temp_Text = new string[3];
        public float Temp_DotDistance = 0;
        public Vector2 Temp_Position = Vector2.Zero;
        public bool Temp_Arrow_Active = false;
        public float Temp_Arrow_Angle = 0;
        public Vector2 Temp_Arrow_Position = Vector2.Zero;
        public bool Temp_Fan_Active = false;
        public float Temp_Fan_Angle = 0;
        public Vector2 Temp_Fan_Position = Vector2.Zero;
        public TypeOfTip Temp_Tip = TypeOfTip.None;

        /// <summary>
        /// Snapshots the current overlay state into the Temp_ fields. Only Active, Angle and
        /// Position of Arrow and Fan are captured. ShowTips, the Showed_ flags and the PlaceHolder
        /// fields are not part of the snapshot.
        /// </summary>
        public void Original_To_Temp()
        {
            Temp_Pause = Pause;
            Temp_Display = this.Display;
            Temp_HowToPlayPage = this.HowToPlayPage;
            Temp_Y = this.Y;
            Temp_TargetY = this.TargetY;
            Temp_FairyY = this.FairyY;
            Temp_DotDistance = this.DotDistance;
            Temp_Text[0] = Text[0];
            Temp_Text[1] = Text[1];
            Temp_Text[2] = Text[2];
            Temp_Position = this.Position;
            Temp_Arrow_Active = this.Arrow.Active;
            Temp_Arrow_Angle = this.Arrow.Angle;
            Temp_Arrow_Position = this.Arrow.Position;
            Temp_Fan_Active = this.Fan.Active;
            Temp_Fan_Angle = this.Fan.Angle;
            Temp_Fan_Position = this.Fan.Position;
            Temp_Tip = this.Tip;
        }
        /// <summary>
        /// Puts the snapshot back field for field. Anything not captured by Original_To_Temp
        /// (ShowTips, the Showed_ flags, the PlaceHolder fields) keeps whatever value it has at
        /// this point.
        /// </summary>
        public void Temp_To_Original()
        {
            this.Pause = Temp_Pause;
            this.Display = Temp_Display;
            this.HowToPlayPage = Temp_HowToPlayPage;
            this.Y = Temp_Y;
            this.TargetY = Temp_TargetY;
            this.FairyY = Temp_FairyY;
            this.DotDistance = Temp_DotDistance;
            this.Text[0] = Temp_Text[0];
            this.Text[1] = Temp_Text[1];
            this.Text[2] = Temp_Text[2];
            this.Position = Temp_Position;
            this.Arrow.Active = Temp_Arrow_Active;
            this.Arrow.Angle = Temp_Arrow_Angle;
            this.Arrow.Position = Temp_Arrow_Position;
            this.Fan.Active = Temp_Fan_Active;
            this.Fan.Angle = Temp_Fan_Angle;
            this.Fan.Position = Temp_Fan_Position;
            this.Tip = Temp_Tip;

        }
    }
}
