/*
 * Helper routines for Game1: the bonus-point ticker and trail dots, theme and weather setup,
 * screen fades, skill scoring, controller capture, pausing, the music playlist, and saving and
 * loading progress on an XNA storage device. The methods share Game1 state such as LevelStats,
 * Bonus, Help, Player, the fade fields and the current and target state and view, rather than
 * passing data between them. Several are meant to be called repeatedly. FadeTo only records a
 * target that FadeScreen moves toward by one step per call. LoadData starts the storage selector
 * on one call and finishes on a later call once the async result completes. RequestGameSave only
 * records a save type that SaveData later reads when it writes the file.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace Blow
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Runs only outside the tutorial range (Adventure, or Arcade past level 52) and only while
        /// the camera follows the king bubble. Unless Bonus.LastFan is 999, each call adds the
        /// king's latest movement, divided by Bonus.Gold, to Bonus.Distance and lays trail dots. It
        /// then ticks the current mode's point counter up by one toward Bonus.PointsTarget.
        /// </summary>
        private void BonusDistance()
        {
            if (GameMode == TypeOfGameMode.Adventure || (GameMode == TypeOfGameMode.Arcade && LevelStats.Level > 52))
            {
                if (FollowKing)
                {
                    if (FollowKing == true)
                    {
                        if (Bonus.LastFan != 999)
                        {
                            // Movement is the distance between the king's OldPosition and Position
                            // for this step. For example, a 6-unit step with Bonus.Gold at 2 adds
                            // 3.
                            Bonus.Distance += Vector2.Distance(Bubbles[KingBubble].Position, Bubbles[KingBubble].OldPosition) / Bonus.Gold;
                            BonusCreateDot();
                        }
                    }
                    // Shake is cleared on every call, so the jitter shows only while points are
                    // still ticking and stays at zero once the target is reached.
                    Bonus.Shake = Vector2.Zero;
                    
                    // Each mode keeps its own counter, and this path stops incrementing once the
                    // counter reaches PointsTarget.
                    if ((GameMode == TypeOfGameMode.Adventure && Bonus.AdventurePoints < Bonus.PointsTarget) ||
                        (GameMode == TypeOfGameMode.Arcade && Bonus.ArcadePoints < Bonus.PointsTarget))
                    {
                        if (GameMode == TypeOfGameMode.Adventure)
                            Bonus.AdventurePoints++;
                        else
                            Bonus.ArcadePoints++;
                        // The random offset for each axis is drawn from GetRandomInteger(-3, 3).
                        Bonus.Shake = new Vector2(MyMath.GetRandomInteger(-3, 3), MyMath.GetRandomInteger(-3, 3));
                        
                        if (GameMode == TypeOfGameMode.Adventure)
                            TickerPoints = Bonus.AdventurePoints;
                        else
                            TickerPoints = Bonus.ArcadePoints;
                        // The cue plays on every tenth point. For example, 30 / 10f is 3.0, which
                        // equals (int)3.0, so the cue plays; 31 gives 3.1 against 3, so it does
                        // not.
                        if (TickerPoints / 10f == (int)(TickerPoints / 10f))
                            MySoundBank.PlayCue("soundticker");
                    }
                }
            }
        }
        
        /// <summary>
        /// Accumulates the king's path length in Help.DotDistance and drops a dot once more than 10
        /// units have built up.
        /// </summary>
        private void BonusCreateDot()
        {
            Help.DotDistance += Vector2.Distance(Bubbles[KingBubble].Position, Bubbles[KingBubble].OldPosition);
            if (Help.DotDistance > 10)
            {
                // The count resets to zero rather than being reduced by 10, so any overshoot is
                // dropped. For example, 9 followed by a 3-unit step gives 12, a dot is placed, and
                // counting restarts at 0.
                Help.DotDistance = 0;
                
                // The first inactive slot is reused. If every dot is active, no dot is placed, but
                // the distance has already been reset.
                for (int d = 0; d < Dots.Length; d++)
                {
                    if (!Dots[d].Active)
                    {
                        Dots[d].Active = true;
                        Dots[d].Image = imagehelpdot;
                        Dots[d].Position = Bubbles[KingBubble].Position;
                        // The dot's life restarts from that slot's own MaxLife.
                        Dots[d].Life = Dots[d].MaxLife;
                        break;
                    }
                }
            }
        }
        
        /// <summary>
        /// Returns a tier according to which multiple of DistanceFactor the distance falls under.
        /// For example, with DistanceFactor 100, a distance of 250 gives "Great", 800 or more gives
        /// "Legendary", and anything below 100, negatives included, gives "Fair". The lower-bound
        /// test in each branch is already implied because the earlier branch failed.
        /// </summary>
        private string FindDistanceText(float Distance)
        {
            if (Distance < DistanceFactor)
                return "Fair";
            else if (Distance >= DistanceFactor && Distance < (DistanceFactor * 2))
                return "Good";
            else if (Distance >= (DistanceFactor * 2) && Distance < (DistanceFactor * 3))
                return "Great";
            else if (Distance >= (DistanceFactor * 3) && Distance < (DistanceFactor * 4))
                return "Excellent";
            else if (Distance >= (DistanceFactor * 4) && Distance < (DistanceFactor * 5))
                return "Superb";
            else if (Distance >= (DistanceFactor * 5) && Distance < (DistanceFactor * 6))
                return "Outstanding";
            else if (Distance >= (DistanceFactor * 6) && Distance < (DistanceFactor * 7))
                return "Maginificent";
            else if (Distance >= (DistanceFactor * 7) && Distance < (DistanceFactor * 8))
                return "Brilliant";
            else
                return "Legendary";
        }
        
        /// <summary>
        /// Fan presets: force and reach grow 1:2:3 from Low upward, while CounterMax falls 3, 2, 1.
        /// Any Speed that is neither Low nor Medium gets the highest preset.
        /// </summary>
        private void SetFanSpeed(int Fan)
        {
            if (Fans[Fan].Speed == SpeedSetting.Low)
            {
                Fans[Fan].MaxForce = 0.075f;
                Fans[Fan].MaxDistance = 75;
                Fans[Fan].CounterMax = 3;
            }
            else if (Fans[Fan].Speed == SpeedSetting.Medium)
            {
                Fans[Fan].MaxForce = 0.15f;
                Fans[Fan].MaxDistance = 150;
                Fans[Fan].CounterMax = 2;
            }
            else
            {
                Fans[Fan].MaxForce = 0.225f;
                Fans[Fan].MaxDistance = 225;
                Fans[Fan].CounterMax = 1;
            }
        }
        
        /// <summary>
        /// Loads the shrub textures for the theme and a random background, then rolls wind and
        /// temperature for that theme. The displayed values are converted into the small Actual
        /// values stored in Weather.
        /// </summary>
        private void LoadTheme(TypeOfTheme Theme)
        {
            // The asset name is built from the enum's integer value plus one, so a theme with
            // value 0 loads "shrubs/imageshrub1". A matching asset must exist for every theme.
            imageshrub = content.Load<Texture2D>("shrubs/imageshrub" + ((int)Theme + 1).ToString());
            imageshrubhigh = content.Load<Texture2D>("shrubs/imageshrubhigh" + ((int)Theme + 1).ToString());
            // The background is picked from the numbered set regardless of theme.
            imagebackground = content.Load<Texture2D>("levels/background" + MyMath.GetRandomInteger(1, 13).ToString());
            
            // The wind direction is one of two opposite vectors, at 270 or 90 degrees, built by
            // MyMath.GetVector.
            if (MyMath.GetRandomInteger(0, 1) == 0)
                Weather.DirectionShow = MyMath.GetVector(MathHelper.ToRadians(270));
            else
                Weather.DirectionShow = MyMath.GetVector(MathHelper.ToRadians(90));
                
            // Summer is warm and fairly calm, Winter is cold with wind up to 99, Autumn is mild,
            // and Spring has no wind or temperature. A theme outside these four keeps the previous
            // wind and temperature values.
            if (Theme == TypeOfTheme.Summer)
            {
                LevelStats.LogColor = LogBrown;
                Weather.WindSpeed = MyMath.GetRandomInteger(0, 25);
                Weather.TemperatureShow = MyMath.GetRandomInteger(0, 136);
            }
            else if (Theme == TypeOfTheme.Winter)
            {
                LevelStats.LogColor = Color.LightGray;
                Weather.WindSpeed = MyMath.GetRandomInteger(0, 99);
                Weather.TemperatureShow = MyMath.GetRandomInteger(-136, 0);
            }
            else if (Theme == TypeOfTheme.Autumn)
            {
                LevelStats.LogColor = LogBrown;
                Weather.WindSpeed = MyMath.GetRandomInteger(0, 99);
                Weather.TemperatureShow = MyMath.GetRandomInteger(-25, 25);
            }
            else if (Theme == TypeOfTheme.Spring)
            {
                LevelStats.LogColor = LogBrown;
                Weather.WindSpeed = 0;
                Weather.TemperatureShow = 0;
            }
            
            // Each colour channel of the random tint is drawn from 128 upward, and the border uses
            // the same colour.
            LevelStats.BackColor = new Color((byte)MyMath.GetRandomInteger(128, 255), (byte)MyMath.GetRandomInteger(128, 255),
                (byte)MyMath.GetRandomInteger(128, 255));
            LevelStats.BorderColor = LevelStats.BackColor;
            // The actual drift is the shown direction scaled by WindSpeed / 5000, so a WindSpeed
            // of 0 gives no drift.
            Weather.DirectionActual = Weather.DirectionShow * (Weather.WindSpeed / 5000);
            
            // The shown temperature's size, divided by 136, picks a point between 0.001 and 0.01,
            // and the sign is kept. For example, -136 gives an amount of 1, so the result is
            // -0.01. An exact zero maps to 0 rather than to ±0.001.
            if (Weather.TemperatureShow != 0)
            {
                if (Weather.TemperatureShow < 0)
                    Weather.TemperatureActual = MathHelper.Lerp(-0.001f, -0.01f, Weather.TemperatureShow / -136);
                else
                    Weather.TemperatureActual = MathHelper.Lerp(0.001f, 0.01f, Weather.TemperatureShow / 136);
            }
            else
                Weather.TemperatureActual = 0;
                
            // The theme itself is recorded last, after all the derived values.
            LevelStats.Theme = Theme;
        }
        
        /// <summary>
        /// Moves the camera by Direction, recomputes View as the camera position minus Center, and
        /// moves the pointer fan by the same amount so it keeps its place on screen.
        /// </summary>
        private void ScreenScroll(Vector2 Direction)
        {
            ScreenPosition += Direction;
            View = ScreenPosition - Center;
            Fans[PointerFan].Position += Direction;
        }
        
        /// <summary>
        /// Only records what to switch to and raises FadeTarget to 255; FadeScreen performs the
        /// fade and the switch. Depending on FadeType, only one of State or View is stored and the
        /// other argument is ignored.
        /// </summary>
        private void FadeTo(TypeOfFade FadeType, GameState State, ViewState View)
        {
            FadeToType = FadeType;
            if (FadeToType == TypeOfFade.GameState)
                TargetState = State;
            else
                TargetView = View;
            FadeTarget = 255;
        }
        
        /// <summary>
        /// Works in two phases. While Fade is below the target it rises to 255, then applies the
        /// pending state or view switch and sets the target to 0 so later calls fade back in. For
        /// example, steps of 15 from 0 reach 255 in 17 calls, while steps of 2 take 128 calls, with
        /// the last one clamping 256 to 255.
        /// </summary>
        private void FadeScreen()
        {
            if (Fade < FadeTarget)
            {
                // The fade-out is slower in the Loading and cyroren states.
                if (CurrentState == GameState.Loading || CurrentState == GameState.cyroren)
                    Fade += 2;
                else
                    Fade += 15;
                    
                if (Fade >= FadeTarget)
                {
                    Fade = FadeTarget;
                    // The switch happens only at full 255, when the screen is completely covered.
                    if (Fade == 255)
                    {
                        if (FadeToType == TypeOfFade.GameState)
                            CurrentState = TargetState;
                        else
                            CurrentView = TargetView;
                            
                        // Reaching InitTitle also clears the view and unpauses, whichever kind of
                        // fade led there.
                        if (CurrentState == GameState.InitTitle)
                        {
                            CurrentView = ViewState.NA;
                            Paused = false;
                        }
                        
                        if (CurrentView == ViewState.HowToPlay && TargetView == ViewState.HowToPlay)
                            HelpCallText(TypeOfTip.ObjectOfGame, 573, false);
                            
                        // When the fade lands on InitLevel, the level, or the month and day,
                        // chosen in the menu are copied into the live fields.
                        if (CurrentState == GameState.InitLevel)
                        {
                            if (GameMode == TypeOfGameMode.Arcade)
                                LevelStats.Level = LevelStats.Menu_Level;
                            else
                            {
                                LevelStats.Month = LevelStats.Menu_Month;
                                LevelStats.Day = LevelStats.Menu_Day;
                            }
                        }
                        
                        FadeTarget = 0;
                    }
                }
            }
            
            if (Fade > FadeTarget)
            {
                // The fade-in is slower in cyroren and on the title states when no view is open.
                if (CurrentState == GameState.cyroren || ((CurrentState == GameState.InitTitle || CurrentState == GameState.TitleScreen) && CurrentView == ViewState.NA))
                    Fade -= 2;
                else
                    Fade -= 15;
                    
                // The clamp stops Fade from going below the target.
                if (Fade <= FadeTarget)
                    Fade = FadeTarget;
            }
        }
        
        /// <summary>
        /// Builds a total from flame counts. The base score weights each flame by the square of its
        /// 1-based index, and bonuses are added for complete rows of four consecutive flames and
        /// for complete groups of sixteen. The total plus arcade points goes to PointTotal and is
        /// then turned into a level with a square root. Player.Flames must hold at least
        /// imageflames.Length, Rows.Length*4 and Rarities.Length*16 entries.
        /// </summary>
        private void FindSkillLevel()
        {
            SkillLevel = 0;
            int CompleteSets;
            int SetValue;
            int Index;
            
            // find the skill level
            for (Index = 0; Index < imageflames.Length; Index++)
                SkillLevel += (float)Math.Pow(Index + 1, 2) * Player.Flames[Index];
                
            // find the number of perfect rows
            for (Index = 0; Index < FlameView.Rows.Length; Index++)
            {
                // 1000000 starts above any expected count, so after the inner loop CompleteSets
                // holds the smallest count among the row's four flames, which is the number of
                // full rows.
                CompleteSets = 1000000;
                for (int Index2 = 0; Index2 < 4; Index2++)
                {
                    if (Player.Flames[Index * 4 + Index2] < CompleteSets)
                        CompleteSets = Player.Flames[Index * 4 + Index2];
                }
                // For example, counts of 3, 1, 2 and 5 give 1 complete row.
                FlameView.Rows[Index] = CompleteSets;
            }
            
            // find the new skill level after row changes
            for (Index = 0; Index < FlameView.Rows.Length; Index++)
            {
                if (FlameView.Rows[Index] > 0)
                {
                    SetValue = 0;
                    for (int Index2 = 0; Index2 < 4; Index2++)
                        SetValue += (int)Math.Pow(Index * 4 + Index2 + 1, 2);
                    SkillLevel += (SetValue * FlameView.Rows[Index]);
                }
            }
            
            // find the number of perfect groups
            for (Index = 0; Index < FlameView.Rarities.Length; Index++)
            {
                // This is the same minimum, taken over the sixteen flames from Index*16 to
                // Index*16+15.
                CompleteSets = 1000000;
                for (int Index4 = 0; Index4 < 4; Index4++)
                {
                    for (int Index2 = 0; Index2 < 4; Index2++)
                    {
                        if (Player.Flames[Index * 16 + Index4 * 4 + Index2] < CompleteSets)
                            CompleteSets = Player.Flames[Index * 16 + Index4 * 4 + Index2];
                    }
                }
                FlameView.Rarities[Index] = CompleteSets;
            }
            
            // find the new skill level after group changes
            for (Index = 0; Index < FlameView.Rarities.Length; Index++)
            {
                if (FlameView.Rarities[Index] > 0)
                {
                    SetValue = 0;
                    for (int Index3 = 0; Index3 < 4; Index3++)
                    {
                        for (int Index2 = 0; Index2 < 4; Index2++)
                            SetValue += (int)Math.Pow(Index * 16 + Index3 * 4 + Index2 + 1, 2);
                    }
                    SkillLevel += (SetValue * FlameView.Rarities[Index]);
                }
            }
            
            // each arcade point is worth 1 flame.
            SkillLevel += Bonus.ArcadePoints;
            // PointTotal keeps the raw total before it is converted into a level.
            PointTotal = (int)SkillLevel;
            
            // The level is floor(sqrt(total / LevelFactor)) + 1. For example, a ratio of 8 gives
            // 2.83, plus 1 is 3.83, which truncates to 3. An empty collection gives level 1.
            SkillLevel = (float)Math.Sqrt(SkillLevel / LevelFactor);
            SkillLevel += 1;
            SkillLevel = (int)SkillLevel;
            Player.SkillName = FindSkillName((int)SkillLevel);
        }
        
        /// <summary>
        /// Names come in bands of five levels through integer division: 0 to 4 is Seedling, 5 to 9
        /// is StumbleFoot, 55 to 59 is Master, and 60 or more is Great Gnarled One. For example,
        /// level 7 gives 7/5+1 = 2.
        /// </summary>
        private string FindSkillName(int Level)
        {
            Level = Level / 5 + 1;
            if (Level == 1)
                return "Seedling";
            else if (Level == 2)
                return "StumbleFoot";
            else if (Level == 3)
                return "GreenTrail";
            else if (Level == 4)
                return "Sapling";
            else if (Level == 5)
                return "Pioneer";
            else if (Level == 6)
                return "Scout";
            else if (Level == 7)
                return "StrongRoot";
            else if (Level == 8)
                return "Guide";
            else if (Level == 9)
                return "TrailBlazer";
            else if (Level == 10)
                return "SunPeak";
            else if (Level == 11)
                return "Vanguard";
            else if (Level == 12)
                return "Master";
            else
                return "Great Gnarled One";
        }
        
        /// <summary>
        /// Copies one gamepad's state into the Controller snapshot and then runs ControlFilter. It
        /// does nothing while a fade is pending, that is, while the current state or view differs
        /// from its target, so Controller keeps its last values during transitions.
        /// </summary>
        private void InputToController()
        {
            if (CurrentState == TargetState && CurrentView == TargetView)
            {
                //Never switch controller while a storage or save message is showing
                if (!Guide.IsVisible && CurrentState == GameState.TitleScreen && Menu.Type == TypeOfMenu.NA && CurrentView == ViewState.NA && Pending.MenuSelection == 99 &&
                    Help.Tip != TypeOfTip.WARNING_CorruptFile && Help.Tip != TypeOfTip.WARNING_CreateDataFile &&
                    Help.Tip != TypeOfTip.WARNING_LoadingData && Help.Tip != TypeOfTip.WARNING_MUMissing &&
                    Help.Tip != TypeOfTip.WARNING_NoStorageDeviceSelected && Help.Tip != TypeOfTip.WARNING_NotAllowedPurchase &&
                    Help.Tip != TypeOfTip.WARNING_Saving_Flames && Help.Tip != TypeOfTip.WARNING_Saving_Game &&
                    Help.Tip != TypeOfTip.WARNING_Saving_Settings && Help.Tip != TypeOfTip.WARNING_SignOutA &&
                    Help.Tip != TypeOfTip.WARNING_SignOutB && Help.Tip != TypeOfTip.WARNING_StorageDeviceRemoved && Help.Tip != TypeOfTip.PlayTutorial)
                {
                    // The controller is reset to 0, then pads 0 to 3 are scanned. The first pad
                    // showing any listed button, stick or D-pad input ends the scan, but it claims
                    // control only if A or Start is pressed. For example, pad 2 pressing B leaves
                    // the controller at 0, while pad 1 pressing A makes it 1. Triggers, shoulders
                    // and Back are not checked.
                    Player.Controller = 0;
                    for (int Index = 0; Index < 4; Index++)
                    {
                        Input = GamePad.GetState((PlayerIndex)Index);
                        if (!(Input.Buttons.A != ButtonState.Pressed && Input.Buttons.B != ButtonState.Pressed
                            && Input.Buttons.X != ButtonState.Pressed && Input.Buttons.Y != ButtonState.Pressed
                            && Input.Buttons.Start != ButtonState.Pressed && Input.ThumbSticks.Left == Vector2.Zero
                            && Input.ThumbSticks.Right == Vector2.Zero && Input.DPad.Up != ButtonState.Pressed
                            && Input.DPad.Down != ButtonState.Pressed && Input.DPad.Left != ButtonState.Pressed && Input.DPad.Right != ButtonState.Pressed))
                        {
                            if (Input.Buttons.A == ButtonState.Pressed || Input.Buttons.Start == ButtonState.Pressed)
                                Player.Controller = Index;
                            break;
                        }
                    }
                }
                else
                    Input = GamePad.GetState((PlayerIndex)Player.Controller);
                    
                Controller.ThumbSticksLeft = Input.ThumbSticks.Left;
                Controller.ThumbSticksRight = Input.ThumbSticks.Right;
                Controller.TriggerLeft = Input.Triggers.Left;
                Controller.TriggerRight = Input.Triggers.Right;
                Controller.ButtonsLeftShoulder = Input.Buttons.LeftShoulder;
                Controller.ButtonsRightShoulder = Input.Buttons.RightShoulder;
                Controller.ButtonsA = Input.Buttons.A;
                Controller.ButtonsB = Input.Buttons.B;
                Controller.ButtonsX = Input.Buttons.X;
                Controller.ButtonsY = Input.Buttons.Y;
                Controller.DPadUp = Input.DPad.Up;
                Controller.DPadDown = Input.DPad.Down;
                Controller.DPadLeft = Input.DPad.Left;
                Controller.DPadRight = Input.DPad.Right;
                Controller.ButtonsStart = Input.Buttons.Start;
                Controller.ButtonsBack = Input.Buttons.Back;
                // ControlFilter runs only after every field of the snapshot has been filled.
                ControlFilter();
            }
        }
        
        /// <summary>
        /// Pauses during Playing when the game is not already paused and no zoom is active. The
        /// StartPressed latch makes Start edge-triggered: it is cleared only once Start is
        /// released, so a held Start pauses just once.
        /// </summary>
        private void PauseGame()
        {
            if (CurrentState == GameState.Playing && Paused == false && Zoom.Active == false)
            {
                if (Controller.ButtonsStart != ButtonState.Pressed)
                    Player.StartPressed = false;
                if ((Controller.ButtonsStart == ButtonState.Pressed && Player.StartPressed == false) || QuickFlame)
                {
                    Paused = true;
                    Menu.Type = TypeOfMenu.Pause;
                    Menu.Position = Center;

                    // A QuickFlame pause opens the menu at position 1, leaves the music playing
                    // and plays no click.
                    if (QuickFlame)
                        SetMenuPosition(1);
                    else
                        SetMenuPosition(0);

                    if (!QuickFlame && Playlist.BackgroundMusic.IsPlaying)
                        Playlist.BackgroundMusic.Pause();

                    Help.Original_To_Temp();
                    HelpReset();

                    if (!QuickFlame)
                        MySoundBank.PlayCue("soundmenuclick");

                    // The latch is set on the QuickFlame path as well.
                    Player.StartPressed = true;
                }
            }
        }
        
        /// <summary>
        /// Clears IsBeingTouched on the first MaxLog logs and the first MaxShrub shrubs, so those
        /// arrays must be at least that long.
        /// </summary>
        private void ClearGlowing()
        {
            for (int Index = 0; Index < MaxLog; Index++)
                if (Logs[Index].IsBeingTouched) Logs[Index].IsBeingTouched = false;
            for (int Index = 0; Index < MaxShrub; Index++)
                if (Shrubs[Index].IsBeingTouched) Shrubs[Index].IsBeingTouched = false;
        }
        
        /// <summary>
        /// Places two-thirds as many background shrubs as requested, truncated, so 10 becomes 6 and
        /// 1 becomes 0. Each pass takes the first inactive slot and gives it a random spot inside
        /// Left–Right and Top–Bottom, a scale from 1.5 to 2.5 and a random angle. When no slot is
        /// free, that pass places nothing.
        /// </summary>
        private void FillBackgroundShrubs(int NumberOfShrubs)
        {
            NumberOfShrubs = (int)(NumberOfShrubs / 1.5f);
            for (int Count = 0; Count < NumberOfShrubs; Count++)
            {
                for (int Index = 0; Index < BackShrubs.Length; Index++)
                {
                    if (BackShrubs[Index].Active == false)
                    {
                        BackShrubs[Index].Active = true;
                        BackShrubs[Index].Position = new Vector2(MyMath.GetRandomInteger((int)Left, (int)Right), MyMath.GetRandomInteger((int)Top, (int)Bottom));
                        BackShrubs[Index].Scale = MathHelper.Lerp(1.5f, 2.5f, (float)MyMath.GetRandomDouble());
                        BackShrubs[Index].Angle = MathHelper.ToRadians(MyMath.GetRandomInteger(0, 359));
                        // ScrollSpeed falls from 10 at slot 0 toward 1 as the slot index reaches
                        // the count. For example, with a count of 6, slot 3 gets 5.5. Lerp is not
                        // clamped, so slots beyond the count go below 1. A count of 0 never enters
                        // the loop, so there is no division by zero.
                        BackShrubs[Index].ScrollSpeed = MathHelper.Lerp(10f, 1f, (float)Index / NumberOfShrubs);
                        break;
                    }
                }
            }
        }
        
        /// <summary>
        /// True in Adventure, or in Arcade from level 53, which matches the Level &gt; 52 test in
        /// BonusDistance.
        /// </summary>
        private bool NotTutorial()
        {
            if (GameMode == TypeOfGameMode.Adventure || (GameMode == TypeOfGameMode.Arcade && LevelStats.Level >= 53))
                return true;
            else
                return false;
        }
        
        /// <summary>
        /// Builds a random order by redrawing until it finds an unused index, then swaps track 0 to
        /// the front so every playlist starts with "track0". For example, [2,0,1] becomes [0,2,1].
        /// </summary>
        private void CreatePlaylist()
        {
            bool[] Played = new bool[Playlist.TrackList.Length];
            int Number;
            for (int I = 0; I < Playlist.TrackList.Length; I++)
            {
                do
                {
                    Number = MyMath.GetRandomInteger(0, Playlist.TrackList.Length - 1);
                } while (Played[Number]);
                Played[Number] = true;
                Playlist.TrackList[I] = Number;
            }
            
            for (int I = 0; I < Playlist.TrackList.Length; I++)
            {
                if (Playlist.TrackList[I] == 0 && I != 0)
                {
                    int Temp = Playlist.TrackList[0];
                    Playlist.TrackList[0] = Playlist.TrackList[I];
                    Playlist.TrackList[I] = Temp;
                    break;
                }
            }
            
            // The cue is fetched here but not played; PlayMusic starts playback.
            Playlist.CurrentTrack = 0;
            Playlist.BackgroundMusic = MySoundBank.GetCue("track" + Playlist.TrackList[Playlist.CurrentTrack].ToString());
        }
        
        /// <summary>
        /// When the current cue is not playing, fetches a new cue for CurrentTrack, plays it and
        /// advances with wraparound, so with 3 tracks CurrentTrack runs 0, 1, 2, 0.
        /// </summary>
        private void PlayMusic()
        {
            if (Playlist.BackgroundMusic.IsPlaying == false)
            {
                Playlist.BackgroundMusic = MySoundBank.GetCue("track" + Playlist.TrackList[Playlist.CurrentTrack].ToString());
                Playlist.BackgroundMusic.Play();
                Playlist.CurrentTrack++;
                if (Playlist.CurrentTrack > Playlist.TrackList.Length - 1)
                    Playlist.CurrentTrack = 0;
            }
        }
        
        /// <summary>
        /// Designed to be polled. The first call with no device chosen starts the async selector
        /// and sets StorageDeviceSelected. Later calls wait for IsCompleted, then open the
        /// "BlowSave" container and read collection.sav. A missing or unreadable file leads to
        /// fresh defaults and a request for a New save. Nothing happens while the guide is visible
        /// or the profile is not signed in.
        /// </summary>
        private void LoadData(SaveGameData data, int Profile)
        {
            if (!Guide.IsVisible)
            {
                if (Gamer.SignedInGamers[(PlayerIndex)Profile] != null)
                {
                    if (StorageDeviceSelected == false)
                    {
                        try
                        {
                            iasyncresult = Guide.BeginShowStorageDeviceSelector((PlayerIndex)Profile, null, null);
                            StorageDeviceSelected = true;
                        }
                        catch
                        {
                        }
                    }
                    // Until the selector completes, the method returns and tries again on the next
                    // call.
                    if (iasyncresult.IsCompleted)
                    {
                        storagedevice = Guide.EndShowStorageDeviceSelector(iasyncresult);
                        if (storagedevice != null)
                        {
                            if (storagedevice.IsConnected)
                            {
                                // With DataAccess set to LoadSave, the selector still completes
                                // and DataLoaded is set, but the file is not read.
                                if (DataAccess != TypeOfDataAccess.LoadSave)
                                {
                                    //Call this before using blowsave file
                                    StorageContainer container;
                                    container = storagedevice.OpenContainer("BlowSave");
                                    //Check if file exists
                                    string filename = System.IO.Path.Combine(container.Path, "collection.sav");
                                    // For a new file it calls CreateData, sets a 60 pause, shows a
                                    // tip and requests a New save, which SaveData later writes.
                                    if (!File.Exists(filename))
                                    {
                                        //If not, create and load normal data
                                        filestream = File.Open(filename, FileMode.CreateNew);
                                        CreateData();
                                        Pending.Pause = 60;
                                        HelpCallText(TypeOfTip.WARNING_CreateDataFile, 360, false);
                                        RequestGameSave(TypeOfSave.New);
                                    }
                                    else
                                    {
                                        //If does, load file data, if the file is corrupt then
                                        //create a new file.
                                        filestream = File.Open(filename, FileMode.Open);
                                        XmlSerializer xmlserial = new XmlSerializer(typeof(SaveGameData));
                                        try
                                        {
                                            savegamedata = (SaveGameData)xmlserial.Deserialize(filestream);

                                            Player.Gold = savegamedata.PlayerGold;
                                            Bonus.AdventurePoints = savegamedata.AdventurePoints;
                                            Bonus.ArcadePoints = savegamedata.ArcadePoints;
                                            // Only imageflames.Length entries are copied. If the
                                            // saved Flames array is shorter, the index error is
                                            // caught below and the file is treated as corrupt.
                                            for (int Index = 0; Index < imageflames.Length; Index++)
                                                Player.Flames[Index] = savegamedata.Flames[Index];
                                            LevelStats.Starting_Level = savegamedata.Starting_Level;
                                            LevelStats.Starting_Month = savegamedata.Starting_Month;
                                            LevelStats.Starting_Day = savegamedata.Starting_Day;
                                            LevelStats.Highest_Level = savegamedata.Highest_Level;
                                            LevelStats.Highest_Month = savegamedata.Highest_Month;
                                            DayInc = savegamedata.DayInc;
                                            SettingMusic = savegamedata.SettingMusic;
                                            SettingFX = savegamedata.SettingFX;
                                            Help.ShowTips = savegamedata.HelpShowTips;
                                            LevelStats.Dim_Border = savegamedata.Dim_Border;
                                            LevelStats.Bonus_Level_Max = savegamedata.Bonus_Level;
                                            LevelStats.Master_Level_Max = savegamedata.Master_Level;
                                            
                                            VolumeMusic.SetVolume(SettingMusic / 10);
                                            VolumeFX.SetVolume(SettingFX / 10);
                                            
                                            // These _Original fields record the settings exactly
                                            // as they were loaded.
                                            SettingMusic_Original = SettingMusic;
                                            SettingFX_Original = SettingFX;
                                            ShowTips_Original = Help.ShowTips;
                                            Dim_Border_Original = LevelStats.Dim_Border;
                                        }
                                        catch
                                        {
                                            //If file is damaged in anyway, delete file and create new one
                                            filestream.Close();
                                            File.Delete(filename);
                                            filestream = File.Open(filename, FileMode.CreateNew);
                                            CreateData();
                                            Pending.Pause = 60;
                                            HelpCallText(TypeOfTip.WARNING_CorruptFile, 360, false);
                                            RequestGameSave(TypeOfSave.New);
                                        }
                                    }
                                    // Both branches open filestream, so it is closed here on every
                                    // path, before the container is disposed.
                                    filestream.Close();
                                    //Dispose as quickly as possible
                                    container.Dispose();
                                }
                            }
                            else
                                HelpCallText(TypeOfTip.WARNING_StorageDeviceRemoved, 360, true);
                        }
                        else
                            HelpCallText(TypeOfTip.WARNING_NoStorageDeviceSelected, 360, true);
                        // This is set even when no device was chosen or the device was removed.
                        DataLoaded = true;
                    }
                }
            }
        }
        
        /// <summary>
        /// Writes savegamedata to collection.sav, overwriting any existing file. It needs a
        /// signed-in ActiveProfile; without one it sets SaveGameRequested to 2. In trial mode only
        /// New saves go through. If the selector result is not complete or there is no device,
        /// nothing is written.
        /// </summary>
        private void SaveData()
        {
            if (Gamer.SignedInGamers[(PlayerIndex)ActiveProfile] != null)
            {
                if (!Guide.IsTrialMode || (Guide.IsTrialMode && SaveType == TypeOfSave.New))
                {
                    if (iasyncresult.IsCompleted)
                    {
                        if (storagedevice != null)
                        {
                            if (storagedevice.IsConnected)
                            {
                                // Pending.Type is cleared only on a connected device. When the
                                // device is disconnected, SaveType is kept in Pending.Type and a
                                // warning is shown.
                                Pending.Type = TypeOfSave.None;
                                StorageContainer container;
                                container = storagedevice.OpenContainer("BlowSave");

                                string filename = System.IO.Path.Combine(container.Path, "collection.sav");

                                //Can overwrite existing files
                                filestream = File.Open(filename, FileMode.Create);
                                XmlSerializer xmlserial = new XmlSerializer(typeof(SaveGameData));
                                // All and New write full progress, Settings writes four preference
                                // fields, and Replay writes gold, points and flames. The whole
                                // savegamedata object is serialized every time, so fields that are
                                // not refreshed keep their values from the last load or save.
                                if (SaveType == TypeOfSave.All || SaveType == TypeOfSave.New)
                                {
                                    if (GameMode == TypeOfGameMode.Arcade)
                                    {
                                        // Progress markers only move forward: the Arcade
                                        // Starting_Level rises only when Level exceeds it, and
                                        // Highest_Level rises along with it.
                                        if (LevelStats.Level > LevelStats.Starting_Level)
                                        {
                                            LevelStats.Starting_Level = LevelStats.Level;
                                            if (LevelStats.Level > LevelStats.Highest_Level)
                                                LevelStats.Highest_Level = LevelStats.Level;
                                        }
                                    }
                                    else
                                    {
                                        // Month and Day are compared as a pair. For example, a
                                        // stored 3/10 with a current 3/12 advances, but a current
                                        // 2/28 does not. Highest_Month then becomes Month + 1 when
                                        // it is lower, except on the first qualifying save after
                                        // CreateData, which only clears CreateDataFile.
                                        if (LevelStats.Month > LevelStats.Starting_Month || (LevelStats.Month == LevelStats.Starting_Month && LevelStats.Day > LevelStats.Starting_Day))
                                        {
                                            LevelStats.Starting_Month = LevelStats.Month;
                                            LevelStats.Starting_Day = LevelStats.Day;
                                            if (CreateDataFile == false)
                                            {
                                                if (LevelStats.Month + 1 > LevelStats.Highest_Month)
                                                    LevelStats.Highest_Month = LevelStats.Month + 1;
                                            }
                                            else
                                                CreateDataFile = false;
                                        }
                                    }

                                    savegamedata.PlayerGold = Player.Gold;
                                    savegamedata.AdventurePoints = Bonus.AdventurePoints;
                                    savegamedata.ArcadePoints = Bonus.ArcadePoints;
                                    for (int Index = 0; Index < imageflames.Length; Index++)
                                        savegamedata.Flames[Index] = Player.Flames[Index];
                                    savegamedata.Starting_Level = LevelStats.Starting_Level;
                                    savegamedata.Starting_Month = LevelStats.Starting_Month;
                                    savegamedata.Starting_Day = LevelStats.Starting_Day;
                                    savegamedata.Highest_Level = LevelStats.Highest_Level;
                                    savegamedata.Highest_Month = LevelStats.Highest_Month;
                                    savegamedata.DayInc = DayInc;
                                    savegamedata.SettingMusic = SettingMusic;
                                    savegamedata.SettingFX = SettingFX;
                                    savegamedata.HelpShowTips = Help.ShowTips;
                                    savegamedata.Dim_Border = LevelStats.Dim_Border;
                                    savegamedata.Bonus_Level = LevelStats.Bonus_Level_Max;
                                    savegamedata.Master_Level = LevelStats.Master_Level_Max;
                                }
                                else if (SaveType == TypeOfSave.Settings)
                                {
                                    savegamedata.SettingMusic = SettingMusic;
                                    savegamedata.SettingFX = SettingFX;
                                    savegamedata.HelpShowTips = Help.ShowTips;
                                    savegamedata.Dim_Border = LevelStats.Dim_Border;
                                }
                                else if (SaveType == TypeOfSave.Replay)
                                {
                                    savegamedata.PlayerGold = Player.Gold;
                                    savegamedata.AdventurePoints = Bonus.AdventurePoints;
                                    savegamedata.ArcadePoints = Bonus.ArcadePoints;
                                    for (int Index = 0; Index < imageflames.Length; Index++)
                                        savegamedata.Flames[Index] = Player.Flames[Index];
                                }

                                // The object is serialized and the stream closed before the
                                // container is disposed.
                                xmlserial.Serialize(filestream, savegamedata);
                                filestream.Close();

                                //Dispose as quickly as possible
                                container.Dispose();
                            }
                            else
                            {
                                Pending.Type = SaveType;
                                HelpCallText(TypeOfTip.WARNING_MUMissing, 360, true);
                            }
                        }
                    }
                }
            }
            else
                SaveGameRequested = 2;
        }

        /// <summary>
        /// Resets progress and settings to defaults and sets CreateDataFile for SaveData to read.
        /// It applies the volumes and records the _Original copies the same way a successful load
        /// does. Starting_* values are copied from the level fields just set, so they begin at 0, 0
        /// and -6.
        /// </summary>
        private void CreateData()
        {
            CreateDataFile = true;

            //GamePlay preferences
            LevelStats.Level = 0;
            LevelStats.Month = 0;
            LevelStats.Day = -6;
            Player.Gold = StartingGold;
            Bonus.AdventurePoints = 0;
            Bonus.ArcadePoints = 0;
            for (int Index = 0; Index < imageflames.Length; Index++)
                Player.Flames[Index] = 0;
            LevelStats.Starting_Level = LevelStats.Level;
            LevelStats.Starting_Month = LevelStats.Month;
            LevelStats.Starting_Day = LevelStats.Day;
            LevelStats.Highest_Level = 0;
            LevelStats.Highest_Month = 0;
            DayInc = 7;
            SettingMusic = 10;
            SettingFX = 10;
            Help.ShowTips = true;
            LevelStats.Dim_Border = false;
            LevelStats.Bonus_Level_Max = 0;
            LevelStats.Master_Level_Max = 0;

            VolumeMusic.SetVolume(SettingMusic / 10);
            VolumeFX.SetVolume(SettingFX / 10);
            
            SettingMusic_Original = SettingMusic;
            SettingFX_Original = SettingFX;
            ShowTips_Original = Help.ShowTips;
            Dim_Border_Original = LevelStats.Dim_Border;
        }
        
        /// <summary>
        /// Records SaveType and sets SaveGameRequested to 120; SaveData reads SaveType when it
        /// writes. In trial mode, any save other than New replaces the help text with a notice, and
        /// SaveData declines such saves.
        /// </summary>
        private void RequestGameSave(TypeOfSave Save)
        {
            SaveGameRequested = 120;
            SaveType = Save;
            if (Guide.IsTrialMode && Save != TypeOfSave.New)
            {
                Help.Text[0] = "Cannot Save Data in Trial Mode.";
                Help.Text[1] = "";
                Help.Text[2] = "";
            }
        }
        
        /// <summary>
        /// Shows the saving tip first, then requests a full save.
        /// </summary>
        private void SaveGame_All()
        {
            HelpCallText(TypeOfTip.WARNING_Saving_Game, 360, false);
            RequestGameSave(TypeOfSave.All);
        }
        
        /// <summary>
        /// Opens the marketplace when the guide is hidden and the profile may purchase. Otherwise,
        /// including when the guide is visible, it shows NotAllowedPurchase and hands control to
        /// Profile. When the guide is hidden, the profile's Privileges are read, so Profile should
        /// be a signed-in player.
        /// </summary>
        private void UnlockFullGame(int Profile)
        {
            if (!Guide.IsVisible && Gamer.SignedInGamers[(PlayerIndex)Profile].Privileges.AllowPurchaseContent == true)
                Guide.ShowMarketplace((PlayerIndex)Profile);
            else
            {
                HelpCallText(TypeOfTip.WARNING_NotAllowedPurchase, 360, true);
                Player.Controller = Profile;
            }
        }
        
        /// <summary>
        /// Keeps Unlocked in step with trial status and resets the menu to its first entry on
        /// either change. With Selection at 0, TargetY equals Position.Y. Each block runs once per
        /// change because it flips Unlocked.
        /// </summary>
        private void CheckUnlock()
        {
            if (!Guide.IsTrialMode && !Unlocked)
            {
                Unlocked = true;
                Menu.Selection = 0;
                Menu.TargetY = Menu.Position.Y - Menu.Selection * BubbleGum.MeasureString("H").Y;
            }
            if (Guide.IsTrialMode && Unlocked)
            {
                Unlocked = false;
                Menu.Selection = 0;
                Menu.TargetY = Menu.Position.Y - Menu.Selection * BubbleGum.MeasureString("H").Y;
            }
        }
        
        /// <summary>
        /// Detects a different gamertag on ActiveProfile. It is skipped in the Trial state, while
        /// the listed warnings are showing, when ActiveProfile is 5, or when that profile slot is
        /// empty.
        /// </summary>
        private void CheckProfileChange()
        { 
            if (CurrentState != GameState.Trial && TargetState != GameState.Trial && Help.Tip != TypeOfTip.WARNING_NotAllowedPurchase &&
                   Help.Tip != TypeOfTip.WARNING_ProfileChange && Help.Tip != TypeOfTip.WARNING_SignOutA && Help.Tip != TypeOfTip.WARNING_SignOutB && ActiveProfile != 5)
            {
                if (Gamer.SignedInGamers[(PlayerIndex)ActiveProfile] != null)
                {
                    if (Gamer.SignedInGamers[(PlayerIndex)ActiveProfile].Gamertag != ActiveProfileName)
                    {
                        // During play it only shows a warning, and ActiveProfileName is left
                        // unchanged.
                        if (CurrentState == GameState.Playing)
                            HelpCallText(TypeOfTip.WARNING_ProfileChange, 360, false);
                        else
                        {
                            // Outside play it adopts the new gamertag and clears DataLoaded and
                            // StorageDeviceSelected. The next LoadData call then starts a new
                            // selector and, with LoadOnly set, reads the file again.
                            ActiveProfileName = Gamer.SignedInGamers[(PlayerIndex)ActiveProfile].Gamertag;
                            DataLoaded = false;
                            StorageDeviceSelected = false;
                            DataAccess = TypeOfDataAccess.LoadOnly;
                            Pending.Pause = 60;
                            HelpCallText(TypeOfTip.WARNING_LoadingData, 360, false);
                        }
                    }
                }
            }
        }
    }
}
