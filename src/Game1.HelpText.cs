/*
 * Fills the shared Help overlay state for one tutorial step, hint or warning. HelpCallText takes a
 * tip kind, picks up to three lines of text and may turn on an arrow or a ghost-fan indicator,
 * giving it an angle and a screen position. Some text and positions come from live game state at
 * call time: the pointer fan, the first flower, flame or wheel, the exit, gold, bonus points and
 * the signed-in profile. Indicators are cleared and the tip is recorded first. Then one branch of
 * a long else-if chain runs, and the target Y and pause flag are stored last for the code that
 * draws the overlay.
 */
#region Using Statements
using System;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion

namespace Blow
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Builds the overlay for Tip. Y is stored as Help.TargetY and Pause as Help.Pause on every
        /// call, even when no branch matches Tip. Branches that point at world objects index
        /// Fans[PointerFan], Flowers[0], Flames[0] or Wheels[0], so the matching object must exist
        /// when that tip is requested.
        /// </summary>
        void HelpCallText(TypeOfTip Tip, float Y, bool Pause)
        {
            // Both indicators start off, so a tip shows an arrow or ghost fan only if its own
            // branch turns it on. Without this reset, the indicator from the previous tip would
            // stay on screen under new text.
            Help.Arrow.Active = false;
            Help.Fan.Active = false;
            // The tip kind is stored before any text is chosen. Help.Tip is therefore updated even
            // for a value no branch handles; in that case the three text lines keep whatever the
            // previous call wrote.
            Help.Tip = Tip;

            // Each branch assigns all three slots of Help.Text and uses an empty string for unused
            // lines, so no line from an earlier tip leaks into this one.
            if(Tip == TypeOfTip.Welcome1)
            {
                // The opening tutorial step shows text only; both indicators stay off from the
                // reset above.
                Help.Text[0] = "Welcome to Blow.";
                Help.Text[1] = "I will teach you everything you need to know.";
                Help.Text[2] = "";
            }
            else if(Tip == TypeOfTip.Object2)
            {
                Help.Text[0] = "The object of the game is to blow your Bubbles to the Exit.";
                Help.Text[1] = "You do this by placing Fans around the environment.";
                Help.Text[2] = "";
            }
            else if(Tip == TypeOfTip.Cursor3)
            {
                Help.Text[0] = "This is your Guide.";
                Help.Text[1] = "You can move the Guide using the Left Stick.";
                Help.Text[2] = "";

                // Arrow angles are written in degrees and converted with MathHelper.ToRadians. The
                // arrow sits 65 pixels left of and 65 below the pointer fan, so a fan at (500,
                // 300) puts the arrow at (435, 365).
                Help.Arrow.Active = true;
                Help.Arrow.Angle = MathHelper.ToRadians(45);
                Help.Arrow.Position = new Vector2(Fans[PointerFan].Position.X - 65, Fans[PointerFan].Position.Y + 65);
            }
            else if(Tip == TypeOfTip.Move4)
            {
                Help.Text[0] = "Move your Guide to the location indicated on the screen.";
                Help.Text[1] = "You can move the Guide using the Left Stick.";
                Help.Text[2] = "";

                // The ghost fan marks the spot the player should move the Guide to. This spot is a
                // fixed screen coordinate, not tied to any object.
                Help.Fan.Active = true;
                Help.Fan.Angle = 0f;
                Help.Fan.Position = new Vector2(800, 360);
            }
            else if(Tip == TypeOfTip.Touching_Explain5)
            {
                Help.Text[0] = "Notice the dotted line surrounding your Guide?";
                Help.Text[1] = "This must be touching the environment to place a Fan.";
                Help.Text[2] = "";

                // Uses the same down-left offset from the pointer fan as the Cursor3 step, so the
                // arrow again points at the Guide while its dotted outline is explained.
                Help.Arrow.Active = true;
                Help.Arrow.Angle = MathHelper.ToRadians(45);
                Help.Arrow.Position = new Vector2(Fans[PointerFan].Position.X - 65, Fans[PointerFan].Position.Y + 65);
            }
            else if(Tip == TypeOfTip.Touching_Do6)
            {
                Help.Text[0] = "Move your Guide to the location indicated on the screen.";
                Help.Text[1] = "You can move the Guide using the Left Stick.";
                Help.Text[2] = "";

                // A second fixed target spot for the Guide, set after the outline has been
                // explained.
                Help.Fan.Active = true;
                Help.Fan.Angle = 0f;
                Help.Fan.Position = new Vector2(850, 215);
            }
            else if(Tip == TypeOfTip.LightUp7)
            {
                Help.Text[0] = "Notice how the bush is now glowing?";
                Help.Text[1] = "This means the dotted line is touching it.";
                Help.Text[2] = "You can place a Fan on any object that glows.";

                // This arrow has a fixed position and a 60 degree angle, unlike the 45 degree
                // arrows that are placed relative to an object.
                Help.Arrow.Active = true;
                Help.Arrow.Angle = MathHelper.ToRadians(60);
                Help.Arrow.Position = new Vector2(725, 150);
            }
            else if(Tip == TypeOfTip.Place8)
            {
                // Text-only step. Because of the reset at the top, no indicator from the Move or
                // Touching steps remains visible.
                Help.Text[0] = "Place a Fan by pressing the [A] Button.";
                Help.Text[1] = "";
                Help.Text[2] = "";
            }
            else if(Tip == TypeOfTip.Remove_Explain9)
            {
                // Explains removal before the Remove_Do10 step asks for it. Both steps are text
                // only.
                Help.Text[0] = "Remove your Fan by placing your Guide over it and pressing [A].";
                Help.Text[1] = "Removing a fan will allow you to change it's settings.";
                Help.Text[2] = "";
            }
            else if(Tip == TypeOfTip.Remove_Do10)
            {
                Help.Text[0] = "Remove the Fan by pressing the [A] Button.";
                Help.Text[1] = "";
                Help.Text[2] = "";
            }
            else if(Tip == TypeOfTip.MoveToRotate11)
            {
                Help.Text[0] = "Move your Guide to the location indicated on the screen.";
                Help.Text[1] = "You can move the Guide using the Left Stick.";
                Help.Text[2] = "";

                // The angle given to the ghost fan here is the orientation the following Rotate12
                // step asks the player to match.
                Help.Fan.Active = true;
                Help.Fan.Angle = 65;
                Help.Fan.Position = new Vector2(200, 465);
            }
            else if(Tip == TypeOfTip.Rotate12)
            {
                Help.Text[0] = "You can rotate the Guide using the Left and Right Triggers.";
                Help.Text[1] = "Rotate the Guide to match the indicator.";
                Help.Text[2] = "";

                // Repeats the position and angle from MoveToRotate11, so the indicator stays where
                // it was while the player rotates the Guide.
                Help.Fan.Active = true;
                Help.Fan.Angle = 65;
                Help.Fan.Position = new Vector2(200, 465);
            }
            else if(Tip == TypeOfTip.GhostA13)
            {
                Help.Text[0] = "Here come the Bubbles!";
                Help.Text[1] = "Watch what happens when the Bubbles touch the Guide.";
                Help.Text[2] = "";

                Help.Arrow.Angle = MathHelper.ToRadians(225);
            }
            else if(Tip == TypeOfTip.GhostB14)
            {
                Help.Text[0] = "Remember that this is only a preview.";
                Help.Text[1] = "You must place the fan down to begin blowing Bubbles";
                Help.Text[2] = "";
            }
            else if(Tip == TypeOfTip.PlaceSecondFan15)
            {
                Help.Text[0] = "Place a Fan by pressing the [A] Button.";
                Help.Text[1] = "";
                Help.Text[2] = "";
            }
            else if(Tip == TypeOfTip.BubblesAreBlowing16)
            {
                // Text-only confirmation step. No indicator is enabled, so any earlier ghost fan
                // disappears.
                Help.Text[0] = "Great, you've placed your first Fan!";
                Help.Text[1] = "This Fan will remain here and blow Bubbles.";
                Help.Text[2] = "";
            }
            else if(Tip == TypeOfTip.Flower17)
            {
                Help.Text[0] = "This is a Flower bud.";
                Help.Text[1] = "The Flower blossoms when the Bubbles pass through it.";
                Help.Text[2] = "";

                // Points at the first entry of Flowers, 40 pixels left and 40 down. A flower at
                // (700, 200) gives an arrow at (660, 240). Flowers must hold at least one entry
                // when this tip is called.
                Help.Arrow.Active = true;
                Help.Arrow.Angle = MathHelper.ToRadians(45);
                Help.Arrow.Position = new Vector2(Flowers[0].Position.X - 40, Flowers[0].Position.Y + 40);
            }
            else if(Tip == TypeOfTip.ExitA18)
            {
                Help.Text[0] = "This is the Exit.";
                Help.Text[1] = "";
                Help.Text[2] = "";

                Help.Arrow.Active = true;
                Help.Arrow.Angle = MathHelper.ToRadians(45);
                // Uses the same 40-pixel down-left offset as the Flower17 arrow, measured from
                // ExitHole.Position.
                Help.Arrow.Position = new Vector2(ExitHole.Position.X - 40, ExitHole.Position.Y + 40);
            }
            else if(Tip == TypeOfTip.ExitB19)
            {
                // Text-only follow-up to ExitA18. Because of the reset, the exit arrow is hidden
                // once this step is shown.
                Help.Text[0] = "The Exit will open when all the Flowers have blossomed.";
                Help.Text[1] = "";
                Help.Text[2] = "";
            }
            else if(Tip == TypeOfTip.PlaceThirdFan20)
            {
                Help.Text[0] = "Position your Guide at the location indicated on the screen.";
                Help.Text[1] = "Move the Guide into position using the Left Stick.";
                Help.Text[2] = "";

                Help.Fan.Active = true;
                Help.Fan.Angle = 45;
                // A fixed target spot for the third tutorial fan.
                Help.Fan.Position = new Vector2(450, 465);
            }
            else if(Tip == TypeOfTip.Blossomed21)
            {
                // Text-only waiting step. No arrow or ghost fan is shown.
                Help.Text[0] = "The Flower blossoms when the Bubbles pass through it.";
                Help.Text[1] = "Let's wait for the Flower to blossom.";
                Help.Text[2] = "";
            }
            else if(Tip == TypeOfTip.ExitOpen22)
            {
                Help.Text[0] = "Notice how all Flowers on the stage have blossomed?";
                Help.Text[1] = "The Exit will now open.";
                Help.Text[2] = "";

                // WARNING_CannotCallKing uses this same fixed point and 315 degree angle, so both
                // tips point at the same place near the top of the screen.
                Help.Arrow.Active = true;
                Help.Arrow.Angle = MathHelper.ToRadians(315);
                Help.Arrow.Position = new Vector2(325, 90);
            }
            else if(Tip == TypeOfTip.PlaceFourthFan23)
            {
                Help.Text[0] = "Now let's get our Bubbles to the Exit.";
                Help.Text[1] = "Position your Guide at the location indicated on the screen.";
                Help.Text[2] = "Move the Guide into position using the Left Stick.";

                Help.Fan.Active = true;
                Help.Fan.Angle = 65;
                // A fixed target spot for the fourth tutorial fan.
                Help.Fan.Position = new Vector2(650, 465);
            }
            else if(Tip == TypeOfTip.ReachedExit24)
            {
                Help.Text[0] = "Your Bubbles have reached the Exit.";
                Help.Text[1] = "Now you are ready to call the King Bubble.";
                Help.Text[2] = "";
            }
            else if(Tip == TypeOfTip.CallKing25)
            {
                Help.Text[0] = "Press the [Back] Button to call the King Bubble.";
                Help.Text[1] = "The level is complete when the King Bubble has reached the Exit.";
                Help.Text[2] = "";
            }
            else if(Tip == TypeOfTip.CancelKing26)
            {
                Help.Text[0] = "You can cancel the King Bubble at anytime.";
                Help.Text[1] = "Just press the [Back] Button.";
                // The third line tells the player the cancel action is not available during the
                // tutorial. The message text is the only thing this method does about it.
                Help.Text[2] = "This function is disabled during the Tutorial.";
            }
            else if(Tip == TypeOfTip.BasicsComplete27)
            {
                Help.Text[0] = "Excellent! The King Bubble has reached the Exit.";
                Help.Text[1] = "Basic training is complete.";
                Help.Text[2] = "Press the [A] Button to continue.";
            }
            else if(Tip == TypeOfTip.WelcomeBack28)
            {
                Help.Text[0] = "Welcome back!";
                Help.Text[1] = "Now let's try something a little more advanced.";
                Help.Text[2] = "";
            }
            else if(Tip == TypeOfTip.PlaceFifthFan29)
            {
                Help.Text[0] = "Position your Guide at the location indicated on the screen.";
                Help.Text[1] = "Move the Guide into position using the Left Stick.";
                Help.Text[2] = "";

                Help.Fan.Active = true;
                Help.Fan.Angle = 75;
                // A fixed target spot for the fifth fan, lower on the screen than the earlier
                // targets.
                Help.Fan.Position = new Vector2(200, 490);
            }
            else if(Tip == TypeOfTip.RemoveFifthFan30)
            {
                // Text-only step. The fifth fan's ghost indicator is cleared by the reset.
                Help.Text[0] = "Watch how far this Bubble travels.";
                Help.Text[1] = "";
                Help.Text[2] = "";
            }
            else if(Tip == TypeOfTip.PlaceSixthFan31)
            {
                Help.Text[0] = "Position your Guide at the location indicated on the screen.";
                Help.Text[1] = "";
                Help.Text[2] = "";

                Help.Fan.Active = true;
                Help.Fan.Angle = 75;
                // Same angle as the fifth fan's target, 60 pixels further right.
                Help.Fan.Position = new Vector2(260, 490);
            }
            else if(Tip == TypeOfTip.Suction32)
            {
                // Text-only step that follows the sixth fan's placement.
                Help.Text[0] = "Watch how the Fan sucks the bubble through the back.";
                Help.Text[1] = "This will dramatically increase the distance it travels.";
                Help.Text[2] = "";
            }
            else if(Tip == TypeOfTip.FanNotBurst33)
            {
                Help.Text[0] = "Your Fans will never burst your Bubbles.";
                Help.Text[1] = "Remember to use Suction whenever you can.";
                Help.Text[2] = "";
            }
            else if(Tip == TypeOfTip.RemoveSixthFan34)
            {
                Help.Text[0] = "Let's make this Bubble travel even further.";
                Help.Text[1] = "Remove the Fan by pressing the [A] Button.";
                Help.Text[2] = "";
            }
            else if(Tip == TypeOfTip.Speed35)
            {
                // Text only. The player reads the prompt without any indicator on screen.
                Help.Text[0] = "Press the [Y] Button to change the speed of your Fan.";
                Help.Text[1] = "";
                Help.Text[2] = "";
            }
            else if(Tip == TypeOfTip.SpeedsThree36)
            {
                Help.Text[0] = "Fans have three Speeds.";
                Help.Text[1] = "The faster the Fan, the more Gold it costs.";
                Help.Text[2] = "";
            }
            else if(Tip == TypeOfTip.Gold37)
            {
                Help.Text[0] = "The number at the top shows you how much Gold you have.";
                // The gold amounts in this step and the next are literal text, not read from
                // Gold.Total. WARNING_NotEnoughGold does build its amounts from live values.
                Help.Text[1] = "You currently have at total of 9 Gold in the Bank.";
                Help.Text[2] = "";

                Help.Arrow.Active = true;
                Help.Arrow.Angle = MathHelper.ToRadians(0);
                // The arrow at (640, 135) with angle 0 is shared by Gold37, BankChanged39,
                // Adventure_Gold and WARNING_NotEnoughGold, which all refer to the gold display.
                Help.Arrow.Position = new Vector2(640, 135);
            }
            else if(Tip == TypeOfTip.PlaceSeventhFan38)
            {
                Help.Text[0] = "This Fan will cost 4 Gold to place.";
                Help.Text[1] = "Place a Fan by pressing the [A] Button.";
                Help.Text[2] = "";
            }
            else if(Tip == TypeOfTip.BankChanged39)
            {
                Help.Text[0] = "Notice the Bank changed from 9 to 5.";
                Help.Text[1] = "You just spent 4 Gold to place that Fan.";
                Help.Text[2] = "";

                Help.Arrow.Active = true;
                Help.Arrow.Angle = MathHelper.ToRadians(0);
                Help.Arrow.Position = new Vector2(640, 135);
            }
            else if(Tip == TypeOfTip.GetGoldBack40)
            {
                Help.Text[0] = "You'll get the Gold back if you remove the Fan.";
                Help.Text[1] = "";
                Help.Text[2] = "";
            }
            else if(Tip == TypeOfTip.PositionEighthFan41)
            {
                Help.Text[0] = "Let's create a slow fan to position over the indicator.";
                Help.Text[1] = "Move the Guide into position using the Left Stick.";
                Help.Text[2] = "";

                Help.Fan.Active = true;
                Help.Fan.Angle = 0f;
                // A fixed target on the right side for the slow eighth fan.
                Help.Fan.Position = new Vector2(900, 490);
            }
            else if(Tip == TypeOfTip.HeatCold42)
            {
                Help.Text[0] = "You can Heat up or Cool down your Bubbles.";
                Help.Text[1] = "Heated Bubbles rise and Cooled Bubbles fall.";
                Help.Text[2] = "";
            }
            else if(Tip == TypeOfTip.TempHowTo43)
            {
                // Text-only steps follow, explaining and then asking for heat with no indicator.
                Help.Text[0] = "Press Up on the D-Pad to add Heat.";
                Help.Text[1] = "Press Down on the D-Pad to add Cold.";
                Help.Text[2] = "";
            }
            else if(Tip == TypeOfTip.AddHeat44)
            {
                Help.Text[0] = "Add five units of Heat to your Fan.";
                Help.Text[1] = "Press Up on the D-Pad to add Heat.";
                Help.Text[2] = "";
            }
            else if(Tip == TypeOfTip.RiseUp45)
            {
                Help.Text[0] = "Notice how your Bubbles rise from the hot air?";
                Help.Text[1] = "The Bubble's temperature will gradually stabilize.";
                Help.Text[2] = "Let's follow them...";
            }
            else if(Tip == TypeOfTip.ScrollScreen46)
            {
                // Text only. This step comes before PlaceNinthFan47, whose target depends on the
                // scrolled view.
                Help.Text[0] = "The Right Stick will scroll levels larger than the screen.";
                Help.Text[1] = "Scroll the screen to the extreme upper-righthand corner.";
                Help.Text[2] = "";
            }
            else if(Tip == TypeOfTip.PlaceNinthFan47)
            {
                Help.Text[0] = "Position your Guide at the location indicated on the screen.";
                Help.Text[1] = "";
                Help.Text[2] = "";

                Help.Fan.Active = true;
                Help.Fan.Angle = 120;
                // This target is relative to ScreenPosition, unlike the other fixed targets, so it
                // follows the scroll. For example, ScreenPosition (100, 800) puts the indicator at
                // (160, 350).
                Help.Fan.Position = new Vector2(ScreenPosition.X + 60, ScreenPosition.Y - 450);
            }
            else if(Tip == TypeOfTip.GotFlowerExit48)
            {
                Help.Text[0] = "Now sit back and watch the Bubbles.";
                Help.Text[1] = "Soon they will reach the Exit.";
                Help.Text[2] = "";
            }
            else if(Tip == TypeOfTip.ReachedExit49)
            {
                Help.Text[0] = "Great! A Flower and the Exit with one Fan!";
                Help.Text[1] = "";
                Help.Text[2] = "";
            }
            else if(Tip == TypeOfTip.CallKing50)
            {
                Help.Text[0] = "Press the [Back] Button to call the King Bubble.";
                Help.Text[1] = "The level is complete when the King Bubble has reached the Exit.";
                Help.Text[2] = "";
            }
            else if(Tip == TypeOfTip.Basics2AlmostComplete51)
            {
                Help.Text[0] = "Watch as the King Bubble makes his way to the Exit.";
                Help.Text[1] = "";
                Help.Text[2] = "";
            }
            else if(Tip == TypeOfTip.BasicsComplete52)
            {
                Help.Text[0] = "Congratulations on completing the Tutorial!";
                Help.Text[1] = "Let's see if you can do the next level on your own.";
                Help.Text[2] = "";
            }
            else if(Tip == TypeOfTip.LevelComplete)
            {
                Help.Text[0] = "Level Complete!";
                // When Replay is false, a line about advancing is added. A replayed level shows
                // only the heading, and the other lines stay empty.
                if(!LevelStats.Replay) //Just completed level for the 1st time
                    Help.Text[1] = "You may now advance to the next challenge.";
                else Help.Text[1] = "";
                Help.Text[2] = "";
            }
            else if(Tip == TypeOfTip.ObjectOfGame)
            {
                // Same two lines as Object2, but a separate tip value, so Help.Tip can tell the
                // two apart.
                Help.Text[0] = "The object of the game is to blow your Bubbles to the Exit.";
                Help.Text[1] = "You do this by placing Fans around the environment.";
                Help.Text[2] = "";
            }
            else if(Tip == TypeOfTip.OnYourOwn)
            {
                Help.Text[0] = "Have you forgotten which buttons to press?";
                Help.Text[1] = "View the Controls at any time from the Pause menu.";
                Help.Text[2] = "Pause the game by pressing the [Start] Button.";
            }
            else if(Tip == TypeOfTip.HotZone)
            {
                Help.Text[0] = "You will notice a patch of Red on this level.";
                Help.Text[1] = "This is known as a Hot Zone.";
                Help.Text[2] = "Hot Zones will gradually heat your Bubbles.";

                Help.Arrow.Active = true;
                Help.Arrow.Angle = MathHelper.ToRadians(45);
                // Zone tips (Hot, Push, Pull, Cold) each use a 45 degree arrow at a fixed screen
                // point. Each point is specific to that tip, not computed from a zone.
                Help.Arrow.Position = new Vector2(600, 475);
            }
            else if(Tip == TypeOfTip.EnemyFans)
            {
                Help.Text[0] = "These Yellow Fans cannot be altered.";
                Help.Text[1] = "They can often get in your way.";
                Help.Text[2] = "Sometimes they can help you.";

                Help.Arrow.Active = true;
                // A negative degree value is converted the same way as any other angle. EnemyFans
                // and Bouncing both use -135 degrees at different fixed points.
                Help.Arrow.Angle = MathHelper.ToRadians(-135);
                Help.Arrow.Position = new Vector2(235, 325);
            }
            else if(Tip == TypeOfTip.Bouncing)
            {
                Help.Text[0] = "Your Bubbles will not burst on these dew drops.";
                Help.Text[1] = "You can Bounce your Bubbles off of them.";
                Help.Text[2] = "";

                Help.Arrow.Active = true;
                Help.Arrow.Angle = MathHelper.ToRadians(-135);
                Help.Arrow.Position = new Vector2(475, 330);
            }
            else if(Tip == TypeOfTip.PushZone)
            {
                Help.Text[0] = "You will notice a patch of Orange on this level.";
                Help.Text[1] = "This is known as a Push Zone.";
                Help.Text[2] = "These will gradually push your Bubbles away from the Zone's center.";

                Help.Arrow.Active = true;
                Help.Arrow.Angle = MathHelper.ToRadians(45);
                Help.Arrow.Position = new Vector2(450, 340);
            }
            else if(Tip == TypeOfTip.GlobalWind)
            {
                Help.Text[0] = "This Level has Wind.";
                Help.Text[1] = "Wind will affect all your Bubbles at once.";
                Help.Text[2] = "Note the Wind's Direction and Strength.";

                Help.Arrow.Active = true;
                Help.Arrow.Angle = MathHelper.ToRadians(180);
                // GlobalWind and GlobalTemp both point straight along 180 degrees near the bottom
                // of the screen (Y 600), at X 640 and X 537 respectively.
                Help.Arrow.Position = new Vector2(640, 600);
            }
            else if(Tip == TypeOfTip.PullZone)
            {
                Help.Text[0] = "You will notice a patch of Violet on this level.";
                Help.Text[1] = "This is known as a Pull Zone.";
                Help.Text[2] = "These will gradually Pull your Bubbles toward the Zone's center.";

                Help.Arrow.Active = true;
                Help.Arrow.Angle = MathHelper.ToRadians(45);
                Help.Arrow.Position = new Vector2(380, 385);
            }
            else if(Tip == TypeOfTip.GlobalTemp)
            {
                Help.Text[0] = "This Level has Temperature.";
                Help.Text[1] = "Temperature will affect all your Bubbles at once.";
                Help.Text[2] = "Note the Thermometer.";

                Help.Arrow.Active = true;
                Help.Arrow.Angle = MathHelper.ToRadians(180);
                Help.Arrow.Position = new Vector2(537, 600);
            }
            else if(Tip == TypeOfTip.ColdZones)
            {
                Help.Text[0] = "You will notice a patch of Blue on this level.";
                Help.Text[1] = "This is known as a Cold Zone.";
                Help.Text[2] = "Cold Zones will gradually cool your Bubbles.";

                Help.Arrow.Active = true;
                Help.Arrow.Angle = MathHelper.ToRadians(45);
                Help.Arrow.Position = new Vector2(300, 300);
            }
            else if(Tip == TypeOfTip.Zoom)
            {
                // Text only. The Zoom and Focus tips name a button but show no indicator.
                Help.Text[0] = "This level is much larger than the screen.";
                Help.Text[1] = "You can view the entire level at once using Zoom.";
                Help.Text[2] = "Press the Right Bumper to use Zoom.";
            }
            else if(Tip == TypeOfTip.Focus)
            {
                Help.Text[0] = "Blow is all about precision.";
                Help.Text[1] = "Use Focus mode for finer control.";
                Help.Text[2] = "Press the Left Bumper to toggle Focus mode.";
            }
            else if(Tip == TypeOfTip.Bonus)
            {
                // Only Arcade gets the XP wording. Every other mode, including None, gets the
                // Adventure bonus-point wording. The arrow below is shown in both cases.
                if(GameMode == TypeOfGameMode.Arcade) //Arcade mode
                {
                    Help.Text[0] = "Get Experience Points (XP) at the end of each level.";
                    Help.Text[1] = "Using Fans wisely will get you more XP.";
                    Help.Text[2] = "XP will help determine your Skill Level.";
                }
                else //Adventure mode
                {
                    Help.Text[0] = "Get Bonus Points at the end of each Adventure level.";
                    Help.Text[1] = "Using Fans wisely will get you more Bonus Points.";
                    Help.Text[2] = "Use Bonus Points to buy Flames.";
                }

                Help.Arrow.Active = true;
                Help.Arrow.Angle = MathHelper.ToRadians(0);
                // The bonus arrow uses the same Y and angle as the gold arrow, at X 350 instead of
                // 640.
                Help.Arrow.Position = new Vector2(350, 135);
            }
            else if(Tip == TypeOfTip.FanBurst)
            {
                // Text-only explanation of bursting near a placed fan.
                Help.Text[0] = "Placing a Fan will burst nearby Bubbles.";
                Help.Text[1] = "This ensures Bubbles continue to move as intended.";
                Help.Text[2] = "Don't worry, you won't run out of Bubbles!";
            }
            else if(Tip == TypeOfTip.Wheel1)
            {
                Help.Text[0] = "Use Wheels to force Bubbles in new directions.";
                Help.Text[1] = "Faster spinning Wheels hold Bubbles longer.";
                Help.Text[2] = "Bubbles will not burst while riding a Wheel.";

                Help.Arrow.Active = true;
                Help.Arrow.Angle = MathHelper.ToRadians(135);
                // The arrow is placed at PositionWheel minus half the wheel image size, then moved
                // 25 pixels right and down. PositionWheel (600, 400) with a 200 by 200 image gives
                // (525, 325). Wheels must hold at least one entry.
                Help.Arrow.Position = new Vector2(Wheels[0].PositionWheel.X - imagewheel.Width / 2 + 25, Wheels[0].PositionWheel.Y - imagewheel.Height / 2 + 25);
            }
            else if(Tip == TypeOfTip.Wheel2)
            {
                Help.Text[0] = "Use a Fan to blow the edge of the control Gear to turn the Wheel.";
                // WheelCost is read when the tip is built. The line keeps that value until
                // HelpCallText is called again.
                Help.Text[1] = "Controlling the Wheel costs " + WheelCost + " Gold.";
                Help.Text[2] = "Neither the Wheel or the Gear will burst your Bubbles.";

                Help.Arrow.Active = true;
                Help.Arrow.Angle = MathHelper.ToRadians(135);
                // Uses the same half-image subtraction for the gear, with no extra 25-pixel nudge.
                // It also depends on Wheels[0].
                Help.Arrow.Position = new Vector2(Wheels[0].PositionGear.X - imagegear.Width / 2, Wheels[0].PositionGear.Y - imagegear.Height / 2);
            }
            else if(Tip == TypeOfTip.Wheel3)
            {
                Help.Text[0] = "Wheels can also apply Temperature to Bubbles.";
                Help.Text[1] = "You can change a Wheel's Temperature using the control Fan.";
                // Text-only follow-up to Wheel2. Because of the reset, the gear arrow is gone once
                // this step shows.
                Help.Text[2] = "The Wheel will adopt the control Fan's Temperature.";
            }
            else if(Tip == TypeOfTip.FlameView1)
            {
                Help.Text[0] = "This is your Flame Collection.";
                Help.Text[1] = "Use the Right Stick to Scroll Up and Down.";
                // The pointer line appears in any mode other than None. With None the third line
                // is blank.
                if(GameMode != TypeOfGameMode.None) Help.Text[2] = "Use the Left Stick to move the Pointer.";
                else Help.Text[2] = "";
            }
            else if(Tip == TypeOfTip.FlameView2)
            {
                Help.Text[0] = "Touch a Flame with the Pointer to select it.";
                Help.Text[1] = "Press [X] to buy the Flame using your Bonus Points.";
                // The sell line appears only in Adventure. Arcade and None leave the third line
                // blank.
                if(GameMode == TypeOfGameMode.Adventure) Help.Text[2] = "Press [A] to sell the Flame for Gold.";
                else Help.Text[2] = "";
            }
            else if(Tip == TypeOfTip.FlameView3)
            {
                Help.Text[0] = "This is your Gold supply.";
                Help.Text[1] = "Gold is used to buy Fans.";
                Help.Text[2] = "";

                Help.Arrow.Active = true;
                Help.Arrow.Angle = MathHelper.ToRadians(0);
                // FlameView3 and FlameView4 point along angle 0 at the same height (Y 110), at X
                // 310 and X 970.
                Help.Arrow.Position = new Vector2(310, 110);
            }
            else if(Tip == TypeOfTip.FlameView4)
            {
                Help.Text[0] = "These are your Experience Points (XP).";
                Help.Text[1] = "You get XP at the end of each level.";
                Help.Text[2] = "";

                Help.Arrow.Active = true;
                Help.Arrow.Angle = MathHelper.ToRadians(0);
                Help.Arrow.Position = new Vector2(970, 110);
            }
            else if(Tip == TypeOfTip.FlameView5)
            {
                // SkillLevel, PointTotal and Player.SkillName are copied into text at call time.
                // If they change later, the overlay does not update until HelpCallText runs again.
                Help.Text[0] = "Player Level = " + SkillLevel;
                Help.Text[1] = "Overall Score = " + PointTotal;
                Help.Text[2] = "Rank Name = " + Player.SkillName;

                Help.Arrow.Active = true;
                Help.Arrow.Angle = MathHelper.ToRadians(0);
                Help.Arrow.Position = new Vector2(640, 150);
            }
            else if(Tip == TypeOfTip.FlameView6)
            {
                Help.Text[0] = "These are your Bonus Points.";
                Help.Text[1] = "Bonus Points are scored at the end of each level.";
                Help.Text[2] = "You use Bonus Points to buy Flames."; 

                Help.Arrow.Active = true;
                Help.Arrow.Angle = MathHelper.ToRadians(180);
                // WARNING_NotEnoughBonus uses this same arrow position and angle, so both tips
                // point at the same spot.
                Help.Arrow.Position = new Vector2(640, 585);
            }
            else if(Tip == TypeOfTip.Adventure_Border)
            {
                Help.Text[0] = "Welcome to Adventure mode.";
                Help.Text[1] = "You can place fans along the outside border.";
                Help.Text[2] = "";

                Help.Arrow.Active = true;
                Help.Arrow.Angle = MathHelper.ToRadians(270);
                // Angle 270 at a fixed point on the left side, used with the Adventure border
                // text.
                Help.Arrow.Position = new Vector2(170, 360);
            }
            else if(Tip == TypeOfTip.Adventure_Flame)
            {
                Help.Text[0] = "This is called a Flame and Faeries can help you collect them.";
                Help.Text[1] = "Make sure they fly close enough when following the King.";
                Help.Text[2] = "Flames get you Skill Points and can also be sold for Gold.";
             
                Help.Arrow.Active = true;
                Help.Arrow.Angle = MathHelper.ToRadians(45);
                // Points at the first entry of Flames, offset 25 pixels left and down. Flames must
                // hold at least one entry.
                Help.Arrow.Position = new Vector2(Flames[0].Position.X - 25, Flames[0].Position.Y + 25);
            }
            else if(Tip == TypeOfTip.Adventure_Gold)
            {
                Help.Text[0] = "Remaining Gold is carried on to the next level.";
                Help.Text[1] = "You can sell Flames to get more Gold.";
                Help.Text[2] = "'View Flames' from the Pause Menu.";

                Help.Arrow.Active = true;
                Help.Arrow.Angle = MathHelper.ToRadians(0);
                Help.Arrow.Position = new Vector2(640, 135);
            }
            else if(Tip == TypeOfTip.Adventure_SellFlame)
            {
                Help.Text[0] = "The Faeries will carry the Flame to the Exit.";
                Help.Text[1] = "The Flame will be added to your Collection.";
                // Text only, so no arrow at the flame remains from Adventure_Flame.
                Help.Text[2] = "'View Flames' from the Pause menu or press the [B] button.";
            }
            else if(Tip == TypeOfTip.SkipTutorial)
            {
                // Only the question is shown. The answer is handled by whatever code reads Help
                // afterwards.
                Help.Text[0] = "Would you like to skip the Tutorial?";
                Help.Text[1] = "";
                Help.Text[2] = "";
            }
            else if(Tip == TypeOfTip.WARNING_CannotPlace)
            {
                Help.Text[0] = "Notice the dotted line surrounding your Guide?";
                Help.Text[1] = "This must be touching the environment to place a Fan.";
                // Arcade mentions glowing objects only. Every other mode also mentions the border.
                if(GameMode == TypeOfGameMode.Arcade) Help.Text[2] = "You can place a Fan on any object that glows.";
                else Help.Text[2] = "You can place Fans on objects that glow or along the border.";

                Help.Arrow.Active = true;

                // The arrow side depends on whether the pointer fan is below Y 360. A fan at (500,
                // 400) gets angle 45 and an arrow at (435, 465). A fan at Y 360 or above gets
                // angle 135 and an arrow 65 pixels above it, e.g. (435, 235) for (500, 300).
                if(Fans[PointerFan].Position.Y > 360) //Further down arrow
                {
                    Help.Arrow.Angle = MathHelper.ToRadians(45);
                    Help.Arrow.Position = new Vector2(Fans[PointerFan].Position.X - 65, Fans[PointerFan].Position.Y + 65);
                }
                else //Further up arrow
                {
                    Help.Arrow.Angle = MathHelper.ToRadians(135);
                    Help.Arrow.Position = new Vector2(Fans[PointerFan].Position.X - 65, Fans[PointerFan].Position.Y - 65);
                }
            }
            else if(Tip == TypeOfTip.WARNING_NotEnoughGold)
            {
                // The fan cost is the pointer fan's Speed cast to int plus 2, so a speed that
                // casts to 1 gives 3 Gold. While the pointer is blowing a wheel, WheelCost is
                // shown instead.
                if(!Pointer.IsBlowingWheel) Help.Text[0] = "You are trying to place a fan worth " + ((int)Fans[PointerFan].Speed + 2) + " Gold.";
                else Help.Text[0] = "You are trying to place a fan worth " + WheelCost + " Gold";
                // Arcade shows the live Gold.Total. Every other mode suggests selling flames and
                // shows no amount.
                if(GameMode == TypeOfGameMode.Arcade)
                {
                    Help.Text[1] = "You only have " + Gold.Total + " Gold in the bank.";
                    Help.Text[2] = "";
                }
                else
                {
                    Help.Text[1] = "You need to sell Flames to get more Gold!";
                    Help.Text[2] = "'View Flames' from the Pause menu.";
                }

                Help.Arrow.Active = true;
                Help.Arrow.Angle = MathHelper.ToRadians(0);
                Help.Arrow.Position = new Vector2(640, 135);
            }
            else if(Tip == TypeOfTip.WARNING_CannotCallKing)
            {
                // Text for trying to call the King early. The arrow below matches the ExitOpen22
                // arrow exactly.
                Help.Text[0] = "You cannot call the King until all the Flowers have blossomed.";
                Help.Text[1] = "Green checks will appear over the icons as Flowers blossom.";
                Help.Text[2] = "Make sure all the Flower icons have been checked off.";

                Help.Arrow.Active = true;
                Help.Arrow.Angle = MathHelper.ToRadians(315);
                Help.Arrow.Position = new Vector2(325, 90);
            }
            else if(Tip == TypeOfTip.WARNING_KingBurst)
            {
                // Text-only warning after the King bursts.
                Help.Text[0] = "Oops! You burst the King!";
                Help.Text[1] = "No problem. You can call him again.";
                Help.Text[2] = "Make sure your Bubbles make it to the Exit.";
            }
            else if(Tip == TypeOfTip.WARNING_ExitToTitle)
            {
                // Only the confirmation text is set here. Leaving the level is left to the code
                // that reads the answer.
                Help.Text[0] = "You will lose all progress on the current level.";
                Help.Text[1] = "Return to Title?";
                Help.Text[2] = "";
            }
            else if(Tip == TypeOfTip.WARNING_LoadingData)
            {
                // LoadOnly shows a loading message. Any other data-access mode asks for a storage
                // device instead.
                if(DataAccess == TypeOfDataAccess.LoadOnly)
                {
                    // The profile slot is found by casting ActiveProfile to PlayerIndex. An empty
                    // slot gives the generic wording, and a signed-in one gives its Gamertag. The
                    // lookup is repeated to read the Gamertag.
                    if(Gamer.SignedInGamers[(PlayerIndex)ActiveProfile] != null) Help.Text[0] = "Loading Data for " + Gamer.SignedInGamers[(PlayerIndex)ActiveProfile].Gamertag + ".";
                    else Help.Text[0] = "Looking for Save Data.";
                    Help.Text[1] = "Please don't turn off your console.";
                    Help.Text[2] = "";
                }
                else
                {
                    Help.Text[0] = "Please select a Storage Device.";
                    Help.Text[1] = "";
                    Help.Text[2] = "";
                }
            }
            else if(Tip == TypeOfTip.WARNING_CreateDataFile)
            {
                // Uses the same null test on the active profile slot as the loading message, to
                // choose between named and generic wording.
                if(Gamer.SignedInGamers[(PlayerIndex)ActiveProfile] != null) Help.Text[0] = "Creating New Data File for " + Gamer.SignedInGamers[(PlayerIndex)ActiveProfile].Gamertag + ".";
                else Help.Text[0] = "Creating New Data.";
                Help.Text[1] = "Please don't turn off your console.";
                Help.Text[2] = "";
            }
            else if(Tip == TypeOfTip.WARNING_CorruptFile)
            {
                Help.Text[0] = "Your Data File Cannot Be Read!";
                // The same profile test decides the second line here. The first line always
                // reports the unreadable file.
                if(Gamer.SignedInGamers[(PlayerIndex)ActiveProfile] != null) Help.Text[1] = "Creating New Data File for " + Gamer.SignedInGamers[(PlayerIndex)ActiveProfile].Gamertag + ".";
                else Help.Text[1] = "Creating New Data.";
                Help.Text[2] = "Please don't turn off your console.";
            }
            else if(Tip == TypeOfTip.WARNING_Saving_Game ||
                Tip == TypeOfTip.WARNING_Saving_Settings ||
                Tip == TypeOfTip.WARNING_Saving_Flames)
            {
                // All three saving tips share one message. Help.Tip still records which kind of
                // save was requested.
                if(Gamer.SignedInGamers[(PlayerIndex)ActiveProfile] != null) Help.Text[0] = "Saving Data for " + Gamer.SignedInGamers[(PlayerIndex)ActiveProfile].Gamertag + ".";
                else Help.Text[0] = "Saving Data.";
                Help.Text[1] = "Please don't turn off your console.";
                Help.Text[2] = "";
            }
            else if(Tip == TypeOfTip.WARNING_Zoom)
            {
                // Text-only notice when zoom is already at full view.
                Help.Text[0] = "You are already in FULL view";
                Help.Text[1] = "";
                Help.Text[2] = "";
            }
            else if(Tip == TypeOfTip.WARNING_NewGame)
            {
                Help.Text[0] = "Are You Sure?";
                Help.Text[1] = "";
                Help.Text[2] = "";
            }
            else if(Tip == TypeOfTip.WARNING_NoFansLeft)
            {
                Help.Text[0] = "You are all out of Fans!";
                Help.Text[1] = "";
                Help.Text[2] = "";
                Help.Arrow.Active = true;
                Help.Arrow.Angle = MathHelper.ToRadians(0);
                // Arrow at a fixed point with angle 0, at a slightly different spot from the gold
                // arrow at (640, 135).
                Help.Arrow.Position = new Vector2(590, 105);
            }
            else if(Tip == TypeOfTip.WARNING_Adventure)
            {
                // Only the confirmation text is set. The mode choice is handled elsewhere.
                Help.Text[0] = "You have not completed the Tutorial!";
                Help.Text[1] = "This mode is not for Beginners.";
                Help.Text[2] = "Are you sure?";
            }
            else if(Tip == TypeOfTip.WARNING_GoToFlames)
            {
                Help.Text[0] = "You're running low on Gold so let's sell Flames to get more.";
                Help.Text[1] = "You can 'View Flames' from the Pause menu.";
                // Only the text is set here. The [X] shortcut it mentions is not handled in this
                // method.
                Help.Text[2] = "I can also take you there directly if you press [X].";
            }
            else if(Tip == TypeOfTip.WARNING_NotEnoughBonus)
            {
                // The flame price is the selected index plus one, times FlameCost. Index 0 costs
                // FlameCost and index 2 costs three times FlameCost. The available amount comes
                // from Bonus.AdventurePoints at call time.
                Help.Text[0] = "You are trying to buy a Flame worth " + ((Pointer.SelectedFlame + 1) * FlameCost) + " Bonus Points.";
                Help.Text[1] = "You only have " + Bonus.AdventurePoints + " Bonus Points.";
                Help.Text[2] = "Try to buy something less expensive.";

                Help.Arrow.Active = true;
                Help.Arrow.Angle = MathHelper.ToRadians(180);
                Help.Arrow.Position = new Vector2(640, 585);
            }
            else if(Tip == TypeOfTip.WARNING_MUMissing)
            {
                // The storage-device messages that follow are text only and show no indicator.
                Help.Text[0] = "Data could not be Saved.";
                Help.Text[1] = "Please replace the Memory Unit.";
                Help.Text[2] = "";
            }
            else if(Tip == TypeOfTip.WARNING_NoStorageDeviceSelected)
            {
                Help.Text[0] = "No Storage Device was selected.";
                Help.Text[1] = "Please select a Storage Device now.";
                Help.Text[2] = "";
            }
            else if(Tip == TypeOfTip.WARNING_StorageDeviceRemoved)
            {
                Help.Text[0] = "Storage Device was removed.";
                Help.Text[1] = "Please select a Storage Device now.";
                Help.Text[2] = "";
            }
            else if(Tip == TypeOfTip.WARNING_NotAllowedPurchase)
            {
                // The test is the reverse of the earlier profile checks: a null slot gives the
                // generic sentence, otherwise the Gamertag starts the line.
                if(Gamer.SignedInGamers[(PlayerIndex)ActiveProfile] == null) Help.Text[0] = "You do not have permission to Purchase Content.";
                else Help.Text[0] = Gamer.SignedInGamers[(PlayerIndex)ActiveProfile].Gamertag + " does not have permission to Purchase Content.";
                Help.Text[1] = "";
                Help.Text[2] = "";
            }
            else if(Tip == TypeOfTip.WARNING_ProfileChange)
            {
                Help.Text[0] = "You may not change Profiles during Play.";
                // When ActiveProfileName is empty, the player is asked to sign out. Otherwise they
                // are asked to sign back in to that named profile.
                if(ActiveProfileName == "") Help.Text[1] = "Please Sign Out"; else Help.Text[1] = "Please Sign In to Profile '" + ActiveProfileName + "'";
                Help.Text[2] = "or Press [B] to Return to the Title Screen.";
            }
            else if(Tip == TypeOfTip.WARNING_SignOutA)
            {
                Help.Text[0] = "You must be Signed In to continue.";
                Help.Text[1] = "Please Sign In.";
                Help.Text[2] = "";
            }
            else if(Tip == TypeOfTip.WARNING_SignOutB)
            {
                // Same wording as WARNING_SignOutA. Only Help.Tip tells the two cases apart.
                Help.Text[0] = "You must be Signed In to continue.";
                Help.Text[1] = "Please Sign In.";
                Help.Text[2] = "";
            }
            else if(Tip == TypeOfTip.PlayTutorial)
            {
                // Text only. The third line explains that the tutorial levels run as part of a
                // regular game.
                Help.Text[0] = "Do you want to play the Tutorial?";
                Help.Text[1] = "Simply select 'Play' to start a regular game.";
                Help.Text[2] = "The first few levels will show you how to play.";
            }
            else if(Tip == TypeOfTip.ReleaseNumber)
            {
                Help.Text[0] = "Release Number 002";
                Help.Text[1] = "www.studio.example";
                Help.Text[2] = "";
            }

            // Stored after the text for every call, whether or not a branch matched Tip.
            Help.TargetY = Y;
            // The pause flag is stored as given. Whatever pausing means here is decided by the
            // code that reads Help.Pause.
            Help.Pause = Pause;
        }
    }
}
