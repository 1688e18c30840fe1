/*
 * Handles the game's start-up sequence and the setup of the title screen and of each level.
 * InitGame fills the object pools and starts a fade with the state at Loading; Loading loads every
 * texture once the fade reaches 0 and fades to the splash state. cyroren steps through the splash
 * screen and fades to InitTitle, which arranges a bubble, fan, fey and lights that TitleScreen
 * animates every frame. InitLevel clears the pools, advances the level or calendar day, sizes the
 * play area, builds the level and switches to Playing, or to Ending once the last level or month
 * has passed.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Media;

namespace Blow
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Does nothing until Fade is 0; InitGame starts Fade at 255 with FadeTarget 0. The FadeTo
        /// call at the end moves the game on to the splash state.
        /// </summary>
        private void Loading()
        {
            if (Fade == 0)
            {
                imagebubble = content.Load<Texture2D>("imagebubble");
                imagefan = content.Load<Texture2D>("imagefan");
                imageforeground = content.Load<Texture2D>("imageforeground");
                imagepath = content.Load<Texture2D>("imagepath");
                imagehole = content.Load<Texture2D>("imagehole");
                imageguidelow = content.Load<Texture2D>("imageguidelow");
                imageguidemedium = content.Load<Texture2D>("imageguidemedium");
                imageguidehi = content.Load<Texture2D>("imageguidehi");
                imageno = content.Load<Texture2D>("imageno");
                imagedrop = content.Load<Texture2D>("imagedrop");
                imageblow = content.Load<Texture2D>("imageblow");
                imagecyroren = content.Load<Texture2D>("imagecyroren");

                imagecrown = content.Load<Texture2D>("imagecrown");
                imageflowerpedals = content.Load<Texture2D>("imageflowerpedals");
                imageselectfan = content.Load<Texture2D>("imageselectfan");
                imageo = content.Load<Texture2D>("imageo");
                imagetitleframe = content.Load<Texture2D>("imagetitleframe");                
                imagebuttona = content.Load<Texture2D>("imagebuttona");
                imagebuttony = content.Load<Texture2D>("imagebuttony");
                imagebuttonb = content.Load<Texture2D>("imagebuttonb");
                imagebuttonx = content.Load<Texture2D>("imagebuttonx");
                imagestickright = content.Load<Texture2D>("imagestickright");
                imagelocator = content.Load<Texture2D>("imagelocator");
                imageenergy = content.Load<Texture2D>("imageenergy");
                imagefey = content.Load<Texture2D>("imagefey");
                imagewing = content.Load<Texture2D>("imagewing");
                imagerift = content.Load<Texture2D>("imagerift");
                imagehot = content.Load<Texture2D>("imagehot");
                imagecold = content.Load<Texture2D>("imagecold");
                imageholeglowbig = content.Load<Texture2D>("imageholeglowbig");
                imageholesmall = content.Load<Texture2D>("imageholesmall");
                imageexitsign = content.Load<Texture2D>("imageexitsign");
                imageflowericon = content.Load<Texture2D>("imageflowericon");
                imagegold = content.Load<Texture2D>("imagegold");
                imagemoneypointer = content.Load<Texture2D>("imagemoneypointer");
                imagehelparrow = content.Load<Texture2D>("imagehelparrow");
                imagenoflame = content.Load<Texture2D>("imagenoflame");
                imagebumperright = content.Load<Texture2D>("imagebumperright");
                imagebumperleft = content.Load<Texture2D>("imagebumperleft");
                imagedots = content.Load<Texture2D>("imagedots");
                imagebouncy = content.Load<Texture2D>("imagebouncy");
                imagebouncyhigh = content.Load<Texture2D>("imagebouncyhigh");
                imagespyglass = content.Load<Texture2D>("imagespyglass");
                imagecheck = content.Load<Texture2D>("imagecheck");
                imagelog = content.Load<Texture2D>("imagelog");
                imageloghigh = content.Load<Texture2D>("imageloghigh");
                imageweather = content.Load<Texture2D>("imageweather");
                imageweatherarrow = content.Load<Texture2D>("imageweatherarrow");
                imagetemparrows = content.Load<Texture2D>("imagetemparrows");
                imagesnow = content.Load<Texture2D>("imagesnow");
                imagerain = content.Load<Texture2D>("imagerain");
                imagedandelion = content.Load<Texture2D>("imagedandelion");
                imageleaf = content.Load<Texture2D>("imageleaf");
                imagetitlescreen = content.Load<Texture2D>("imagetitlescreen");
                imageholeflower = content.Load<Texture2D>("imageholeflower");
                imageghost = content.Load<Texture2D>("imageghost");              
                imagegear = content.Load<Texture2D>("imagegear");
                imagegearhigh = content.Load<Texture2D>("imagegearhigh");
                imagewheel = content.Load<Texture2D>("imagewheel");
                imagezone = content.Load<Texture2D>("imagezone");
                imagehelpbar = content.Load<Texture2D>("imagehelpbar");
                imagefancue = content.Load<Texture2D>("imagefancue");
                imagecontroller = content.Load<Texture2D>("imagecontroller");
                imagehelpcircle = content.Load<Texture2D>("imagehelpcircle");
                imagecontrols = content.Load<Texture2D>("imagecontrols");
                imageuserinterface = content.Load<Texture2D>("imageuserinterface");
                imagemenuframefront = content.Load<Texture2D>("imagemenuframefront");
                imagemenuframeback = content.Load<Texture2D>("imagemenuframeback");
                imagefairy = content.Load<Texture2D>("imagefairy");
                imageburst = content.Load<Texture2D>("imageburst");
                imagehelpdot = content.Load<Texture2D>("imagehelpdot");
                imagefanoffscreen = content.Load<Texture2D>("imagefanoffscreen");
                imagewarp = content.Load<Texture2D>("imagewarp");
                imagesequoia = content.Load<Texture2D>("imagesequoia");

                imagemenuarrow = content.Load<Texture2D>("imagemenuarrow");
                imagewheelexit = content.Load<Texture2D>("imagewheelexit");
                imagefxlight = content.Load<Texture2D>("imagefxlight");
                imagerowbonus = content.Load<Texture2D>("imagerowbonus");
                imageraritybonus = content.Load<Texture2D>("imageraritybonus");
                imagetotal = content.Load<Texture2D>("imagetotal");

                imagebark1 = content.Load<Texture2D>("bark/imagebark1");
                imagebark2 = content.Load<Texture2D>("bark/imagebark2");
                imagebark3 = content.Load<Texture2D>("bark/imagebark3");
                imageviewflamebar = content.Load<Texture2D>("imageviewflamebar");
                imagebackdrop = content.Load<Texture2D>("imagebackdrop");
                imagebackshrub = content.Load<Texture2D>("shrubs/imageshrub1");
                imageupsell = content.Load<Texture2D>("imageupsell");
                imagelock = content.Load<Texture2D>("imagelock");
                                
                // Asset names are numbered from 1 up to the array length, so an array of length 3
                // loads flame1, flame2 and flame3. The number of loads comes from the array size,
                // not from the content folder.
                for (int f = 0; f < imageflames.Length; f++) imageflames[f] = content.Load<Texture2D>("flames/flame" + (f + 1).ToString());
                for (int f = 0; f < imagefans.Length; f++) imagefans[f] = content.Load<Texture2D>("imagefan" + (f+1).ToString());
                for (int f = 0; f < imagescreens.Length; f++) imagescreens[f] = content.Load<Texture2D>("screens/imagescreen" + (f + 1).ToString());

                // Integer half of the dots texture width, so a 64 pixel wide image gives a radius
                // of 32.
                PlacementRadius = imagedots.Width / 2;

                FadeTo(TypeOfFade.GameState, GameState.cyroren, ViewState.NA);
            }
            
        }
        /// <summary>
        /// Every pool array must already be sized before this runs, because each loop only fills
        /// existing slots and never resizes.
        /// </summary>
        private void InitGame()
        {
            spriteBatch = new SpriteBatch(graphics.GraphicsDevice);
            for (int i = 0; i < Bubbles.Length; i++) { Bubbles[i] = new ClassBubble();}
            for (int i = 0; i < Fans.Length; i++) { Fans[i] = new ClassFan();}
            for (int i = 0; i < Logs.Length; i++) { Logs[i] = new ClassLog();}
            for (int i = 0; i < Shrubs.Length; i++) { Shrubs[i] = new ClassShrub(); }
            for (int i = 0; i < BackShrubs.Length; i++) { BackShrubs[i] = new ClassShrub(); }
            for (int i = 0; i < Drops.Length; i++) { Drops[i] = new ClassDrop(); }
            for (int i = 0; i < Flowers.Length; i++) { Flowers[i] = new ClassFlower(); }
            for (int i = 0; i < Flames.Length; i++) { Flames[i] = new ClassFlame(); }
            for (int i = 0; i < Paths.Length; i++) { Paths[i] = new ClassPath(); }
            for (int i = 0; i < Feys.Length; i++) { Feys[i] = new ClassFey(); }
            for (int i = 0; i < Particles.Length; i++) { Particles[i] = new ClassParticle(); }
            for (int i = 0; i < Wheels.Length; i++) { Wheels[i] = new ClassWheel(); }
            for (int i = 0; i < Zones.Length; i++) { Zones[i] = new ClassZone(); }
            for (int i = 0; i < Dots.Length; i++) { Dots[i] = new ClassDots(); }
            for (int i = 0; i < Bursts.Length; i++) { Bursts[i] = new ClassBurst(); }
            for (int i = 0; i < Cues.Length; i++) { Cues[i] = new ClassCue(); }
            for (int i = 0; i < Effects.Length; i++) { Effects[i] = new ClassEffect();}

            Help.Fan = new ClassHelpFan();
            Help.Arrow = new ClassHelpArrow();
            
            // The last fan slot is kept as the player's pointer fan, and InitLevel sets it up on
            // every level.
            PointerFan = Fans.Length - 1;

            // Cast to PlayerIndex in InitLevel to look up the signed-in gamer's tag.
            ActiveProfile = 5;
            // Starting at 255 with a target of 0 makes the screen fade in, and Loading waits for
            // that fade to finish.
            Fade = 255;
            FadeTarget = 0;
            CurrentState = GameState.Loading;
            TargetState = GameState.Loading;
        }
        /// <summary>
        /// Splash sequence run as a stage counter: 0 waits for the fade-in, 1 holds for
        /// SplashPauseTime frames and then sets FadeTarget to 255, 2 waits until Fade is back at 0,
        /// 3 holds again and fades to InitTitle, and 4 does nothing while that fade runs.
        /// </summary>
        private void cyroren()
        {            
            if (LogoStage == 0)
            {
                if (Fade == 0) LogoStage++;
            }
            else if (LogoStage == 1)
            {
                LogoCounter++;
                // The counter is compared with ==, so it must start from 0 for each hold. That is
                // why it is reset before the next stage.
                if (LogoCounter == SplashPauseTime)
                {
                    LogoCounter = 0;
                    FadeTarget = 255;
                    LogoStage++;
                }
            }
            else if (LogoStage == 2)
            {
                if (Fade == 0) LogoStage++;
            }
            else if (LogoStage == 3)
            {
                LogoCounter++;
                if (LogoCounter == SplashPauseTime)
                {
                    LogoCounter = 0;
                    // LogoStage moves to 4 after this, so the fade request is made only once.
                    FadeTo(TypeOfFade.GameState, GameState.InitTitle, ViewState.NA);
                    LogoStage++;                    
                }
            }
        }
        private void InitTitle()
        {
            // Music paused elsewhere picks up again when the title is shown.
            if (Playlist.BackgroundMusic.IsPaused) Playlist.BackgroundMusic.Resume();

            GameMode = TypeOfGameMode.None;
            LevelStats.Level = 0;
            LevelStats.Month = 0;
            // Day starts below 1; InitLevel adds DayInc to it before the first Adventure level is
            // built.
            LevelStats.Day = -6;
            LevelStats.Bonus_Level = 0;
            LevelStats.Master_Level = 0;
            LevelStats.Replay = false;

            Paused = false;
            WonLevel = false;
            FollowKing = false;

            // Loading and purchase warnings stay on screen across the return to the title. Every
            // other tip is cleared.
            if (Help.Tip != TypeOfTip.WARNING_NotAllowedPurchase && Help.Tip != TypeOfTip.WARNING_LoadingData)
                Help.Tip = TypeOfTip.None;

            Menu.Position = new Vector2(640, 525);
            SetMenuPosition(0);
            Menu.Type = TypeOfMenu.TitleScreenMain;
            // Sets the pending menu selection to 99.
            Pending.MenuSelection = 99;
            
            Bubbles[0].Active = true;
            // The bubble starts just above the top edge, straight above the fan, with no speed.
            // Gravity in TitleScreen then drops it into the fan's stream.
            Bubbles[0].Position = new Vector2(653, -imageo.Height);
            Bubbles[0].Direction = ZeroVector;

            Fans[0].Active = true;
            // 525 - 172 places the fan at y 353, above the menu centre.
            Fans[0].Position = new Vector2(653, (525 - 172));
            Fans[0].Frame = 1;
            Fans[0].Speed = SpeedSetting.Medium;
            SetFanSpeed(0);
            // Set after SetFanSpeed, so this reach of 75 is the one TitleScreen uses.
            Fans[0].MaxDistance = 75;

            Feys[0].Active = true;
            Feys[0].Action = TypeOfAction.FlyingToPerch;
            // Starts at (1408, 792), beyond the bottom-right corner of a 1280x720 screen, so the
            // fey flies in from off screen.
            Feys[0].Position = new Vector2(1280 + 128, 720 + 72);
            // The perch is 25 pixels in from the top-left corner of the menu frame, which is
            // centred on (640, 525).
            Feys[0].PerchPosition = new Vector2((640 - imagemenuframefront.Width / 2) + 25, (525 - imagemenuframefront.Height / 2) + 25);
            Feys[0].Direction = MyMath.PointTo(Feys[0].Position, Feys[0].PerchPosition);
            Feys[0].Colour = Color.Pink;

            // Every effect is first blanked with imageno; only the five set up below get the light
            // image that TitleScreen animates. Effects must hold at least five entries.
            for (int i = 0; i < Effects.Length; i++) Effects[i].Image = imageno;
            Effects[0].Scale = 1;
            Effects[1].Scale = 1.5f;
            Effects[2].Scale = 2;
            Effects[3].Scale = 3;
            Effects[4].Scale = 1.5f;
            Effects[0].Fade = 50;
            Effects[1].Fade = 75;
            Effects[2].Fade = 100;
            Effects[3].Fade = 200;
            Effects[4].Fade = 100;

            for (int i = 0; i < 5; i++)
            {
                // Spreads the five beams evenly from 190 to 260 degrees: i = 0, 1, 2, 3, 4 gives
                // 190, 207.5, 225, 242.5 and 260.
                Effects[i].Rotation = MathHelper.ToRadians(MathHelper.Lerp(190, 260, i / 4f));
                Effects[i].Position = new Vector2(1024 + 128, 72);
                Effects[i].Image = imagefxlight;
                Effects[i].Colour = new Color(185, 242, 185);

                if (MyMath.GetRandomInteger(0, 1) == 0) Effects[i].Direction = TypeOfDirection.Up; else Effects[i].Direction = TypeOfDirection.Down;
                // Dividing by 1000f turns the integer range into a small per-frame step for Fade.
                Effects[i].Inc = MyMath.GetRandomInteger(LightIncMin, LightIncMax) / 1000f; // This should be the rate of speed at which colourfulness increases/decreases...
                // The first target lies on the side of the starting Fade that matches the
                // direction. Example: Effects[0] starts at 50 going Up, so its Stop is drawn from
                // 50 to 255.
                if (Effects[i].Direction == TypeOfDirection.Up) Effects[i].Stop = MyMath.GetRandomInteger((int)Effects[i].Fade, 255); else Effects[i].Stop = MyMath.GetRandomInteger(0, (int)Effects[i].Fade);
            }
            
            for (int i = 0; i < Drops.Length; i++) Drops[i].Active = false;
            
            CurrentView = ViewState.NA;
            TargetView = ViewState.NA;
            CurrentState = GameState.TitleScreen;
            TargetState = GameState.TitleScreen;
        }
        private void TitleScreen()
        {
            // Moves the bubble, slows it by dividing by Friction, then adds double gravity, so the
            // bubble falls faster on the title than the constant alone would make it.
            Bubbles[0].Position += Bubbles[0].Direction;
            Bubbles[0].Direction /= Friction;
            Bubbles[0].Direction.Y += Gravity * 2;

            TempDirection = new Vector2(0, -1);
            // Samples points straight up from the fan every 25 pixels while under MaxDistance -
            // 50. With the reach of 75 set in InitTitle, this tests only the fan's own position.
            for (float i = 0; i < Fans[0].MaxDistance - 50; i += 25 )
            {
                TempPosition = Fans[0].Position + (TempDirection * i);

                // The push applies only when the bubble is within 53 pixels of a sampled point.
                if (Vector2.Distance(TempPosition, Bubbles[0].Position) < 53)
                {
                    Length = Vector2.Distance(Bubbles[0].Position, Fans[0].Position);
                    if (Length < Fans[0].MaxDistance)
                    {
                        // Adding 22 makes the force fade to 0 at the 53 pixel edge: 53 + 22 = 75,
                        // which is the full reach. Example: at distance 38, Length is 60, 60/75 =
                        // 0.8, and the bubble is pushed up by 0.2 of MaxForce.
                        Length = Vector2.Distance(Bubbles[0].Position, Fans[0].Position) + 22;
                        MoveAmount = MathHelper.Lerp(Fans[0].MaxForce, 0, Length / Fans[0].MaxDistance);
                        Bubbles[0].Direction += TempDirection * MoveAmount;
                        // Stops after the first push, so the bubble gets at most one push per
                        // frame.
                        break;
                    }
                }
            }

            Fans[0].Counter++;
            // Frame steps through 1 to 4 every CounterMax ticks and wraps from 5 back to 1.
            if (Fans[0].Counter == Fans[0].CounterMax)
            {
                Fans[0].Counter = 0;
                Fans[0].Frame++;
                if (Fans[0].Frame == 5) Fans[0].Frame = 1;
            }

            // Stores the position from before this frame's move.
            Feys[0].OldPosition = Feys[0].Position;
            // The fey counts as arrived within 1 pixel of the perch and stops moving.
            if (Feys[0].Action == TypeOfAction.FlyingToPerch && Vector2.Distance(Feys[0].Position, Feys[0].PerchPosition) < 1)
            {
                Feys[0].Direction = Vector2.Zero;
                Feys[0].Action = TypeOfAction.SittingOnPerch;
            }
            // Within 100 pixels, speed scales with the remaining distance from 5 down to 0, so the
            // fey eases in. At 50 pixels it moves by half the full step.
            if (Vector2.Distance(Feys[0].Position, Feys[0].PerchPosition) < 100)
                Feys[0].Position += Feys[0].Direction * MathHelper.Lerp(0, 5, Vector2.Distance(Feys[0].Position, Feys[0].PerchPosition) / 100);
            else
                Feys[0].Position += Feys[0].Direction * 5;

            // A perched fey flaps at 2 degrees a frame; a flying one flaps at 31, easing down to 2
            // over the last 100 pixels.
            if (Feys[0].Action == TypeOfAction.SittingOnPerch)
                Feys[0].WingAngle += 2;
            else
            {
                if (Vector2.Distance(Feys[0].Position, Feys[0].PerchPosition) < 100)
                    Feys[0].WingAngle += MathHelper.Lerp(2, 31, Vector2.Distance(Feys[0].Position, Feys[0].PerchPosition) / 100);
                else
                    Feys[0].WingAngle += 31;
            }
            // Wraps the angle by subtracting 360 once it passes 360.
            if (Feys[0].WingAngle > 360) Feys[0].WingAngle -= 360;

            // Trail drops are spawned at random only while the fey is still 100 pixels or more
            // from the perch.
            if (Feys[0].Action == TypeOfAction.FlyingToPerch && Vector2.Distance(Feys[0].Position, Feys[0].PerchPosition) >= 100)
            {
                if (MyMath.GetRandomInteger(0, 3) == 0) CreateDrop(Feys[0].Position, Color.White, TypeOfDrop.FeyFly);
            }

            for (int i = 0; i < Drops.Length; i++)
            {
                if (Drops[i].Active)
                {
                    // Each drop moves by direction times speed, loses speed by dividing by 1.05,
                    // and gains gravity.
                    Drops[i].Position += Drops[i].Direction * Drops[i].Speed;
                    Drops[i].Direction /= 1.05f;
                    Drops[i].Direction.Y += Gravity;
                    Drops[i].Life--;
                    // Compared with ==, so a drop goes inactive on the frame its life counts down
                    // to exactly 0.
                    if (Drops[i].Life == 0) Drops[i].Active = false;
                }
            }

            for (int i = 0; i < Effects.Length; i++)
            {
                // Only effects given the light image by InitTitle are animated; InitLevel blanks
                // them to imageno, which stops this.
                if (Effects[i].Image == imagefxlight) //This is my colourfulness shift for the lights on the title screen.
                {
                    if (Effects[i].Direction == TypeOfDirection.Up)
                    {
                        Effects[i].Fade += Effects[i].Inc;
                        // On reaching its target, the light reverses and draws a new step and a
                        // new target on the other side of its current Fade. Example: Fade climbs
                        // to 180 against a Stop of 170, turns Down, and the new Stop is drawn from
                        // 0 to 180.
                        if (Effects[i].Fade >= Effects[i].Stop)
                        {                            
                            Effects[i].Direction = TypeOfDirection.Down;
                            Effects[i].Inc = MyMath.GetRandomInteger(LightIncMin, LightIncMax) / 1000f;
                            Effects[i].Stop = MyMath.GetRandomInteger(0, (int)Effects[i].Fade);
                        }
                    }
                    else
                    {
                        Effects[i].Fade -= Effects[i].Inc;
                        if (Effects[i].Fade <= Effects[i].Stop)
                        {                            
                            Effects[i].Direction = TypeOfDirection.Up;
                            Effects[i].Inc = MyMath.GetRandomInteger(LightIncMin, LightIncMax) / 1000f;
                            // Mirrors the upward case: the new Stop lies between the current Fade
                            // and 255.
                            Effects[i].Stop = MyMath.GetRandomInteger((int)Effects[i].Fade, 255);
                        }
                    }                    
                }
            }
        }
        /// <summary>
        /// Runs before every level. It deactivates all pooled objects, advances progress, then
        /// either builds the next level and moves to Playing or moves to Ending.
        /// </summary>
        private void InitLevel()
        {            
            Ghost.Active = false;
            for (int i = 0; i < Bubbles.Length; i++)
            {
                Bubbles[i].Active = false;
                Bubbles[i].Enter = false;
            }
            for (int i = 0; i < Shrubs.Length; i++)
            {
                Shrubs[i].Active = false;
                Shrubs[i].IsBouncy = false;
                Shrubs[i].IsBeingTouched = false;
            }
            for (int i = 0; i < Logs.Length; i++)
            {
                Logs[i].Active = false;
                Logs[i].IsBeingTouched = false;
            }
            for (int i = 0; i < Wheels.Length; i++) Wheels[i].Active = false;
            for (int i = 0; i < Fans.Length; i++) Fans[i].Active = false;
            for (int i = 0; i < BackShrubs.Length; i++) BackShrubs[i].Active = false;
            for (int i = 0; i < Drops.Length; i++) Drops[i].Active = false;
            for (int i = 0; i < Flowers.Length; i++) Flowers[i].Active = false;
            for (int i = 0; i < Flames.Length; i++) Flames[i].Active = false;
            for (int i = 0; i < Paths.Length; i++) Paths[i].Active = false;
            for (int i = 0; i < Feys.Length; i++) Feys[i].Active = false;
            for (int i = 0; i < Particles.Length; i++) Particles[i].Active = false;
            for (int i = 0; i < Zones.Length; i++) Zones[i].Active = false;
            for (int i = 0; i < Dots.Length; i++) Dots[i].Active = false;
            for (int i = 0; i < Bursts.Length; i++) Bursts[i].Active = false;
            for (int i = 0; i < Cues.Length; i++) Cues[i].Active = false;
            // Blanking the effect images stops TitleScreen's light animation from acting on them.
            for (int i = 0; i < Effects.Length; i++) Effects[i].Image = imageno;

            WonLevel = false;

            WonGame = false;
            if (GameMode == TypeOfGameMode.Arcade)
            {
                // Arcade progress is a level counter. Passing MaxLevels ends the game and sets up
                // the closing credits instead of building a level.
                LevelStats.Level++;
                if (LevelStats.Level > LevelStats.MaxLevels)
                {
                    WonGame = true;
                    CreditsStart = 670;
                    FIN.Fade = 0;
                    FIN.Flame1 = 0;
                    FIN.Flame2 = 1;
                }
            }
            else
            {
                // Adventure progress is a calendar. Once Day passes the last day of the current
                // month, it rolls to day 1 of the next month, and moving into month 12 ends the
                // game.
                LevelStats.Day += DayInc;
                if (LevelStats.Day > LevelStats.LastDays[(int)LevelStats.Month])
                {
                    LevelStats.Day = 1;
                    LevelStats.Month++;
                    if (LevelStats.Month == 12)
                    {
                        WonGame = true;
                        CreditsStart = 670;
                        FIN.Fade = 0;
                        FIN.Flame1 = 0;
                        FIN.Flame2 = 1;
                    }
                }
            }
            if (!WonGame)
            {
                Fans[PointerFan].Active = true;
                Fans[PointerFan].Position = Center;
                Fans[PointerFan].Angle = 0;
                Fans[PointerFan].Frame = 1;
                Fans[PointerFan].Temperature = 0;
                Fans[PointerFan].Enemy = false;
                Fans[PointerFan].Speed = SpeedSetting.Medium;
                Fans[PointerFan].OriginalSpeed = Fans[PointerFan].Speed;
                SetFanSpeed(PointerFan);
                // Level contents grow with the month between two bounds. Month 0 gives the lower
                // bounds, such as 2 flowers and 0 enemy fans, and month 11 gives the upper bounds,
                // such as 6 flowers and 4 enemy fans. The int casts drop fractions.
                LevelStats.EnemyFans = (int)MathHelper.Lerp(0, 4, LevelStats.Month / 11);
                LevelStats.Flowers = (int)MathHelper.Lerp(2, 6, LevelStats.Month / 11);
                LevelStats.Flames = (int)MathHelper.Lerp(2, 6, LevelStats.Month / 11);
                LevelStats.Wheels = (int)MathHelper.Lerp(0, 4, LevelStats.Month / 11);
                LevelStats.Zones = (int)MathHelper.Lerp(0, 5, LevelStats.Month / 11);
                LevelStats.Lights = (int)MathHelper.Lerp(1, 5, LevelStats.Month / 11);
                LevelStats.MinPathTurns = (int)MathHelper.Lerp(5, 10, LevelStats.Month / 11);
                LevelStats.Ticks = MaxTicks;
                LevelStats.FansInPlay = 0;
                Gold.Position = new Vector2(640, 51);
                // Starts from the player's saved gold. The Adventure replay branch below overrides
                // this with StartingGold.
                Gold.Total = Player.Gold;
                Gold.Timer = 0;

                int x = 0;
                int y = 0;
                float Ratio = 16f / 9f;
                // x and y are how far, in pixels, the play area reaches past the base bounds on
                // each side.
                if (GameMode == TypeOfGameMode.Adventure)
                {
                    if(LevelStats.Month > 0){
                        // The size grows from 5 to 20 tiles of 32 pixels, with y reduced by 16:9.
                        // Example at month 11: x = 20 * 32 = 640, and y = (int)(20 / 1.777) = 11
                        // tiles, so 352 pixels.
                        x = (int)MathHelper.Lerp(5, 20, LevelStats.Month / 11) * 32;
                        y = (int)(MathHelper.Lerp(5, 20, LevelStats.Month / 11) / Ratio) * 32;
                    }else{
                        x = 0;
                        y = 0;
                    }
                    // One of the two extents is zeroed at random, so an Adventure level is widened
                    // either across or down, never both.
                    if (MyMath.GetRandomInteger(0, 1) == 0) y = 0; else x = 0;
                }
                else
                {
                    if (LevelStats.Level == 1)  levelmap = content.Load<Texture2D>("levels/level1");
                    else if (LevelStats.Level == 27)
                    {
                        levelmap = content.Load<Texture2D>("levels/level2");
                        LevelStats.Level++;
                    }
                    else if (LevelStats.Level == 28)    levelmap = content.Load<Texture2D>("levels/level2");
                    else if (LevelStats.Level == 52)
                    {
                        LevelStats.Level++;
                        levelmap = content.Load<Texture2D>("levels/level" + (LevelStats.Level - 50).ToString()); // This handles the removal of spare levels (Arcade only)...
                    }
                    else levelmap = content.Load<Texture2D>("levels/level" + (LevelStats.Level - 50).ToString());
                    // Half the map size minus 16 by 9 tiles, times 32. Example: a map 40 wide and
                    // 22 high gives x = (20 - 16) * 32 = 128 and y = (11 - 9) * 32 = 64.
                    x = (levelmap.Width / 2 - 16) * 32; // This calculates the usable area, based on the width/height of the static level's texture...
                    y = (levelmap.Height / 2 - 9) * 32;
                }
                // The base area is 128 to 1152 across and 72 to 648 down, and it is widened by x
                // and y on both sides. With x = 128, Left becomes 0 and Right becomes 1280.
                Left = 128 - x; Right = 1152 + x;
                Top = 72 - y; Bottom = 648 + y;

                Pointer.EnergyWarning = false;
                Pointer.FineTuningOn = false;
                Pointer.IsCloseToFlame = false;
                Pointer.Overlap = Overlapping.None;

                // Uses the gamertag of the signed-in gamer at the ActiveProfile slot; without one,
                // the name is empty.
                if (Gamer.SignedInGamers[(PlayerIndex)ActiveProfile] != null) ActiveProfileName = Gamer.SignedInGamers[(PlayerIndex)ActiveProfile].Gamertag;
                else ActiveProfileName = "";

                HelpReset();
                // With the screen at Center, View works out to the zero offset.
                ScreenPosition = Center;
                View = ScreenPosition - Center;
                AllFlowersOn = false;
                FollowKing = false;
                // The rift starts at scale 0 and moves in.
                Rift.Move = TypeOfMove.MovingIn;
                Rift.Scale = 0;
                Zoom.LastZoom = 0;

                if (GameMode == TypeOfGameMode.Adventure)
                {
                    BuildRandomLevel();
                    // Checked after BuildRandomLevel, so a replayed Adventure level always starts
                    // with StartingGold rather than the saved total.
                    if (LevelStats.Replay) Gold.Total = StartingGold;
                }
                else BuildDefinedLevel();

                // Set after the level is built, from half the hole texture's width.
                ExitHole.Boundry.Radius = imagehole.Width / 2;

                if (GameMode == TypeOfGameMode.Arcade)
                {
                    // Level 1 and level 28 always show their welcome text. The later per-level
                    // tips appear only while Help.ShowTips is set.
                    if (LevelStats.Level == 1) HelpCallText(TypeOfTip.Welcome1, 620, true);
                    else if (LevelStats.Level == 28)
                    {
                        HelpCallText(TypeOfTip.WelcomeBack28, 620, true);
                        // The scroll vector is (128, -112), because Y is -X * 7 / 8. It is doubled
                        // to (256, -224) before scrolling.
                        TempDirection = new Vector2(0 + 128, 0); TempDirection.Y = -TempDirection.X * 7 / 8;
                        TempDirection *= 2;
                        ScreenScroll(TempDirection);
                    }
                    else if (LevelStats.Level == 53 && Help.ShowTips) HelpCallText(TypeOfTip.OnYourOwn, 620, true);
                    else if (LevelStats.Level == 54 && Help.ShowTips) HelpCallText(TypeOfTip.Zoom, 620, true);
                    else if (LevelStats.Level == 55 && Help.ShowTips) HelpCallText(TypeOfTip.HotZone, 620, true);
                    else if (LevelStats.Level == 56 && Help.ShowTips) HelpCallText(TypeOfTip.EnemyFans, 620, true);
                    else if (LevelStats.Level == 57 && Help.ShowTips) HelpCallText(TypeOfTip.Bouncing, 620, true);
                    else if (LevelStats.Level == 58 && Help.ShowTips) HelpCallText(TypeOfTip.PushZone, 620, true);
                    else if (LevelStats.Level == 59 && Help.ShowTips) HelpCallText(TypeOfTip.GlobalWind, 475, true);
                    else if (LevelStats.Level == 60 && Help.ShowTips) HelpCallText(TypeOfTip.PullZone, 620, true);
                    else if (LevelStats.Level == 61 && Help.ShowTips) HelpCallText(TypeOfTip.GlobalTemp, 475, true);
                    else if (LevelStats.Level == 62 && Help.ShowTips) HelpCallText(TypeOfTip.ColdZones, 620, true);
                    else if (LevelStats.Level == 63 && Help.ShowTips) HelpCallText(TypeOfTip.Wheel1, 620, true);
                    else if (LevelStats.Level == 64 && Help.ShowTips) HelpCallText(TypeOfTip.Focus, 620, true);
                    
                }
                else
                {
                    // In Adventure mode only the first day of month 0 gets a tip, and not on a
                    // replay.
                    if (!LevelStats.Replay && Help.ShowTips)
                        if (LevelStats.Month == 0 && LevelStats.Day == 1) HelpCallText(TypeOfTip.Adventure_Border, 620, true);
                }
                CurrentState = GameState.Playing;
                TargetState = GameState.Playing;
            }
            else
            {
                // Reached when the last level or month has passed. No pointer fan or level is set
                // up, and the credits values set above are used.
                CurrentState = GameState.Ending;
                TargetState = GameState.Ending;
            }
        }
    }
}
