/*
 * Sets up an XNA game with a 1280x720 back buffer and gamer services, keeps the shared state of
 * the whole game as fields of one partial class, and runs a per-frame update that dispatches on
 * view and game state. Initialize calls InitGame before it creates the audio engine, banks and
 * volume categories, then builds the playlist; base.Initialize then triggers LoadContent, which
 * loads two fonts and one texture. Each Update runs profile and sign-out checks (skipped in
 * Loading and cyroren), unlock, music, help and input mapping, then either a view handler or a
 * game-state handler. While a profile-change warning is showing, only the B button is read, and it
 * returns to the title. Menu navigation is skipped while a saving, loading, storage, sign-out,
 * purchase or release-number tip is up, and Pulse and the audio engine update on every frame.
 */
using System;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace Blow
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {

        /// <summary>
        /// Created in the constructor from this game instance, as XNA requires before Initialize
        /// runs.
        /// </summary>
        GraphicsDeviceManager graphics;
        /// <summary>
        /// A separate ContentManager built on Services, and the one LoadContent uses for fonts and
        /// textures.
        /// </summary>
        ContentManager content;
        SpriteBatch spriteBatch;

        //STATE
        GameState CurrentState;

        /// <summary>
        /// Paired with CurrentState; FadeTo receives the next GameState, so the target can differ
        /// from the current state during a transition.
        /// </summary>
        GameState TargetState;

        /// <summary>
        /// Starts as NA, so the first frames fall through to the game-state handlers instead of a
        /// view handler.
        /// </summary>
        ViewState CurrentView = ViewState.NA;

        /// <summary>
        /// The Flames view only runs when both CurrentView and TargetView are Flames, so a pending
        /// change away from it stops ViewFlames at once.
        /// </summary>
        ViewState TargetView = ViewState.NA;

        //INPUT
        GamePadState Input;

        //FONTS
        SpriteFont BubbleGum;

        /// <summary>
        /// Loaded by asset name "Arial Narrow", including the space.
        /// </summary>
        SpriteFont ArialNarrow;

        //SOUND
        AudioEngine MyAudioEngine;
        /// <summary>
        /// The wave bank and sound bank both hang off MyAudioEngine and are created right after it
        /// in Initialize.
        /// </summary>
        WaveBank MyWaveBank;
        /// <summary>
        /// Every sound cue, such as the menu click in Update, is played through this bank.
        /// </summary>
        SoundBank MySoundBank;

        //IMAGES
        Texture2D imagebubble;
        Texture2D imagefan;
        Texture2D imageforeground;
        Texture2D imagelog;
        Texture2D imageloghigh;
        Texture2D imagepath;
        Texture2D imagehole;
        Texture2D imageno;
        Texture2D imagewhitebox;
        Texture2D imageshrub;
        Texture2D imageshrubhigh;
        Texture2D imagedrop;
        Texture2D imageblow;
        Texture2D imagecyroren;
        Texture2D imageflowerpedals;
        Texture2D imagefey;
        Texture2D imagewing;
        Texture2D imageexitsign;
        Texture2D imageflowericon;
        Texture2D imagezone;
        Texture2D imagecrown;
        Texture2D imageselectfan;
        Texture2D imageo;
        Texture2D imagehot;
        Texture2D imagecold;
        Texture2D imagemoneypointer;
        Texture2D imagetitleframe;
        Texture2D imageguidelow;
        Texture2D imageguidemedium;
        Texture2D imageguidehi;
        Texture2D imagerift;
        Texture2D imagehelpbar;
        Texture2D imagebuttona;
        Texture2D imagebuttony;
        Texture2D imagebuttonx;
        Texture2D imagebuttonb;
        Texture2D imagebumperright;
        Texture2D imagebumperleft;
        Texture2D imagestickright;
        Texture2D imagehelparrow;
        Texture2D imagelock;
        Texture2D imagelocator;
        Texture2D imageholeglowbig;
        Texture2D imageholesmall;
        Texture2D imagegold;
        Texture2D imagenoflame;
        Texture2D imagewheel;
        Texture2D levelmap;
        Texture2D imageenergy;
        Texture2D imageghost;
        Texture2D imagefancue;
        Texture2D imagecontroller;
        Texture2D imagefairy;
        Texture2D imagedots;
        Texture2D imagebouncy;
        Texture2D imagebouncyhigh;
        Texture2D imagespyglass;
        Texture2D imagecheck;
        Texture2D imagegear;
        Texture2D imagegearhigh;
        Texture2D imagebackground;
        Texture2D imageweather;
        Texture2D imageweatherarrow;
        Texture2D imagetemparrows;
        Texture2D imagesnow;
        Texture2D imagerain;
        Texture2D imagedandelion;
        Texture2D imageleaf;
        Texture2D imagetitlescreen;
        Texture2D imageholeflower;
        Texture2D imagewheelexit;
        Texture2D imagehelpcircle;
        Texture2D imagecontrols;
        Texture2D imageuserinterface;
        Texture2D imagemenuframefront;
        Texture2D imagemenuframeback;
        Texture2D imageburst;
        Texture2D imagehelpdot;
        Texture2D imagefanoffscreen;
        Texture2D imagewarp;
        Texture2D imagesequoia;
        Texture2D imagemenuarrow;
        Texture2D imagefxlight;
        Texture2D imagerowbonus;
        Texture2D imageraritybonus;
        Texture2D imagetotal;
        Texture2D imageviewflamebar;
        Texture2D imagebark1;
        Texture2D imagebark2;
        Texture2D imagebark3;
        Texture2D imagebackdrop;
        Texture2D imagebackshrub;
        Texture2D imageupsell;

        float PlacementRadius;
        bool WonGame = false;
        bool AllFlowersOn = false;
        bool FollowKing = false;
        bool Paused = false;
        bool WonLevel = false;
        bool QuickFlame = false;

        int LevelCompleteCounter = 0;
        int TempBonusPoints = 0;
        int PointTotal = 0;
        int KingBubble = 0;
        int Fade = 0;
        int FadeTarget = 0;
        int LogoStage;
        int LogoCounter;
        int FlowersOn = 0;
        int PointerFan = 0;
        int MaxLog = 0;
        int MaxShrub = 0;
        int ActiveProfile;

        float Left;
        float Right;
        float Top;
        float Bottom;
        float FlameRotate;
        float PulseCounter;
        float BubbleScaleSpeed;
        float SkillLevel;
        float CreditsStart;

        private string ActiveProfileName;

        //CLASSES and STRUCTURES
        ClassBubble[] Bubbles = new ClassBubble[25];
        ClassBubble Ghost = new ClassBubble();
        ClassBurst[] Bursts = new ClassBurst[2];
        ClassFan[] Fans = new ClassFan[25];
        /// <summary>
        /// Logs and TempLogs have the same length, as do Shrubs and TempShrubs.
        /// </summary>
        ClassLog[] Logs = new ClassLog[2000];
        ClassLog[] TempLogs = new ClassLog[2000];
        ClassShrub[] Shrubs = new ClassShrub[1000];
        ClassShrub[] TempShrubs = new ClassShrub[1000];
        ClassShrub[] BackShrubs = new ClassShrub[50];
        ClassDrop[] Drops = new ClassDrop[100];
        ClassFlower[] Flowers = new ClassFlower[6];
        ClassFlame[] Flames = new ClassFlame[6];
        ClassPath[] Paths = new ClassPath[250];
        ClassFey[] Feys = new ClassFey[30];
        ClassParticle[] Particles = new ClassParticle[100];
        ClassPointer Pointer = new ClassPointer();
        ClassHole EnterHole = new ClassHole();
        ClassHole ExitHole = new ClassHole();
        ClassLevelStats LevelStats = new ClassLevelStats();
        ClassMenu Menu = new ClassMenu();
        ClassPlayer Player = new ClassPlayer();
        ClassRift Rift = new ClassRift();
        ClassGold Gold = new ClassGold();
        ClassPlaylist Playlist = new ClassPlaylist();
        ClassWeather Weather = new ClassWeather();
        ClassWheel[] Wheels = new ClassWheel[5];
        ClassZone[] Zones = new ClassZone[20];
        ClassHelp Help = new ClassHelp();
        ClassHelp HelpHold = new ClassHelp();
        ClassController Controller = new ClassController();
        ClassControllerOffset ControllerOffset = new ClassControllerOffset();
        ClassDots[] Dots = new ClassDots[120];
        ClassBonus Bonus = new ClassBonus();
        ClassCue[] Cues = new ClassCue[5];
        ClassZoom Zoom = new ClassZoom();
        ClassEffect[] Effects = new ClassEffect[40];
        ClassFlameView FlameView = new ClassFlameView();
        ClassPending Pending = new ClassPending();
        ClassFIN FIN = new ClassFIN();

        //IMAGES
        Texture2D[] imagefans = new Texture2D[4];
        /// <summary>
        /// Same length as ViewFlamePositions, so one position can be indexed per flame image.
        /// </summary>
        Texture2D[] imageflames = new Texture2D[96];
        Texture2D[] imageicons = new Texture2D[10];
        Texture2D[] imagescreens = new Texture2D[16];

        //GLOBAL VARIABLES
        int TemperatureFactor = 150;
        int MaxTicks = 1000;
        int ChanceOfBouncy = 5;
        int MaxBubbleSpeed = 10;
        int StartingGold = 50;
        int WheelCost = 3;
        int DayInc = 7;
        int SplashPauseTime = 200;
        int DistanceFactor = 25;
        int LightIncMin = 250;
        int LightIncMax = 750;
        int FlameCost = 50;
        int CreditsSpacing = 35;
        int LevelFactor = 500;
        int Min_Bonus_Level = 14;
        int Min_Master_Level = 70;

        float MaxWheelSpeed = 120;
        float TemperatureStabilize = 0.002f;
        float TemperatureGravity = 0.01f;
        float Friction = 1.01f;
        float Gravity = 0.005f;
        float BaseRarity = 3;
        float MaxHeatCool = 0.01f;
        float MaxPushPull = 1;
        /// <summary>
        /// Written with 300f so the division is done in floating point; 1 / 300 in integers would
        /// give 0.
        /// </summary>
        float BubbleScaleFactor = 1 / 300f;

        Vector2 ZeroVector = new Vector2(0, 0);
        /// <summary>
        /// Half of the 1280x720 back buffer set in the constructor, so this is the middle of the
        /// screen.
        /// </summary>
        Vector2 Center = new Vector2(640, 360);
        Vector2 ScreenPosition;
        Vector2 View;
        Vector2 FanOffset;

        Color ColorBrown = new Color(236, 202, 134);
        Color ColorGreen = new Color(212, 234, 108);
        Color LogBrown = new Color(153, 125, 0);

        TypeOfGameMode GameMode;
        TypeOfFade FadeToType;
        TypeOfSave SaveType;
        TypeOfDataAccess DataAccess;

        //TEMP variables
        bool Pass;
        /// <summary>
        /// Scratch values are class fields, so any method that writes one overwrites whatever
        /// another method left there.
        /// </summary>
        int TickerPoints;
        float Length;
        float MoveAmount;
        Vector2 TempDirection;
        Vector2 TempPosition;
        BoundingSphere TempBoundryA;
        BoundingSphere TempBoundryB;
        Vector2 TempFanPosition;

        bool DataLoaded;
        bool CreateDataFile = false;
        bool Unlocked = false;

        /// <summary>
        /// One entry per flame image in imageflames, both sized 96.
        /// </summary>
        Vector2[] ViewFlamePositions = new Vector2[96];

        StorageDevice storagedevice;
        /// <summary>
        /// Storage uses the asynchronous pattern, so this handle is kept between frames while a
        /// device selection is in progress.
        /// </summary>
        IAsyncResult iasyncresult;
        FileStream filestream;
        SaveGameData savegamedata = new SaveGameData();

        /// <summary>
        /// Starts false, so no storage device counts as chosen until one is selected.
        /// </summary>
        bool StorageDeviceSelected = false;

        /// <summary>
        /// An int rather than a bool; Update resets it to 0 when B closes the profile-change
        /// warning.
        /// </summary>
        int SaveGameRequested = 0;

        AudioCategory VolumeMusic;
        /// <summary>
        /// Paired with VolumeMusic, the XACT category named "Music" in Initialize; starts at 10.
        /// </summary>
        float SettingMusic = 10;

        AudioCategory VolumeFX;
        /// <summary>
        /// Paired with VolumeFX, the XACT "Default" category; starts at 10.
        /// </summary>
        float SettingFX = 10;

        //remember poor defaults
        bool ShowTips_Original;
        bool Dim_Border_Original = false;
        float SettingMusic_Original;
        float SettingFX_Original;

        //CONSTRUCTOR
        //**
        public Game1()
        {
            // Must be created in the constructor so the graphics device exists by the time
            // Initialize runs.
            graphics = new GraphicsDeviceManager(this);
            content = new ContentManager(Services);

            // Requested size only; the device applies it when it is created.
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;

            // Needed for Guide and profile services; Update reads Guide.IsVisible, and base.Update
            // ticks this component every frame.
            Components.Add(new GamerServicesComponent(this));
        }

        #region xna methods
        //INITIALIZE
        //**
        protected override void Initialize()
        {
            //INITIAL GAME
            InitGame();

            // The XACT engine must exist before the wave bank and sound bank that are built from
            // it; InitGame runs earlier, so at that point MySoundBank is still null.
            MyAudioEngine = new AudioEngine("audio.xgs");
            MyWaveBank = new WaveBank(MyAudioEngine, "Wave Bank.xwb");
            MySoundBank = new SoundBank(MyAudioEngine, "Sound Bank.xsb");
            // Categories are looked up by name from the XACT project, "Music" for music and
            // "Default" for effects.
            VolumeMusic = MyAudioEngine.GetCategory("Music");
            VolumeFX = MyAudioEngine.GetCategory("Default");
            // One engine update right after setup, before the playlist is built.
            MyAudioEngine.Update();

            // Runs after the sound bank and categories exist.
            CreatePlaylist();

            // Base Initialize is what calls LoadContent, so fonts and textures are loaded only
            // after InitGame and the audio setup.
            base.Initialize();
        }

        //LOAD CONTENT
        //**
        protected override void LoadContent()
        {
            //fonts
            BubbleGum = content.Load<SpriteFont>("BubbleGum");
            // Both fonts come through the content field, not the Game's own Content property.
            ArialNarrow = content.Load<SpriteFont>("Arial Narrow");

            // The only texture loaded here.
            imagewhitebox = content.Load<Texture2D>("imagewhitebox");
        }

        //UNLOAD CONTENT 
        //**
        protected override void UnloadContent()
        {

        }

        //UPDATE - programmed to update 60fps as standard
        //**
        protected override void Update(GameTime gameTime)
        {
            //if not loading, menu navigation is passive - checks that profile you're in is still the current one
            if (CurrentState != GameState.Loading
                    && CurrentState != GameState.cyroren)
            {
                // Skipped during Loading and cyroren.
                CheckProfileChange();
                CheckSignOut();
            }
            
            // These run on every frame, even while a warning tip is up.
            CheckUnlock();
            PlayMusic();
            
            // Runs before input is mapped, so it sees the previous frame's controller state.
            HelpMove();

            // Fills Controller from the pad, which the handlers below and the B check in the
            // warning branch read.
            InputToController();

            // A profile-change warning blocks every view and state handler and menu navigation;
            // only the else branch runs.
            if (Help.Tip != TypeOfTip.WARNING_ProfileChange)
            {

                // View handlers take priority: while Controls, HowToPlay or Credits is current, no
                // game-state handler runs that frame.
                if (CurrentView == ViewState.Controls)
                    Controls();
                else if (CurrentView == ViewState.Flames
                         && TargetView == ViewState.Flames)
                    ViewFlames();
                else if (CurrentView == ViewState.HowToPlay)
                    HowToPlay();
                else if (CurrentView == ViewState.Credits)
                    Credits();
                else
                {

                    // Exactly one state handler runs per frame, chosen in this order.
                    if (CurrentState == GameState.Loading)
                        Loading();
                    else if (CurrentState == GameState.cyroren)
                        cyroren();
                    else if (CurrentState == GameState.InitTitle)
                        InitTitle();
                    else if (CurrentState == GameState.TitleScreen)
                        TitleScreen();
                    else if (CurrentState == GameState.InitLevel)
                        InitLevel();
                    else if (CurrentState == GameState.Trial)
                        Trial();
                    else if (CurrentState == GameState.Ending)
                        Ending();
                    else if (CurrentState == GameState.Playing && !Paused
                            && !Guide.IsVisible && (Help.Tip == TypeOfTip.None ||
                            (Help.Tip != TypeOfTip.None && Help.Pause == false)))
                    {
                        // Gameplay runs only in Playing, unpaused, with the Guide hidden, and with
                        // no tip shown or a tip whose Pause flag is false.
                        AnimateALL();
                        MoveParticles();
                        ThemeFX();

                        // Bubbles are created after animation, particles and theme effects for the
                        // frame, and before Actions.
                        CreateBubbles();

                        // Actions runs last in the gameplay step, after bubbles for this frame are
                        // created.
                        Actions();
                    }

                }

                //do not navigate while saving/loading
                if(Help.Tip != TypeOfTip.WARNING_CorruptFile
                    && Help.Tip != TypeOfTip.WARNING_CreateDataFile
                    && Help.Tip != TypeOfTip.WARNING_LoadingData
                    && Help.Tip != TypeOfTip.WARNING_MUMissing
                    && Help.Tip != TypeOfTip.WARNING_NoStorageDeviceSelected
                    && Help.Tip != TypeOfTip.WARNING_NotAllowedPurchase
                    && Help.Tip != TypeOfTip.WARNING_Saving_Flames
                    && Help.Tip != TypeOfTip.WARNING_Saving_Game
                    && Help.Tip != TypeOfTip.WARNING_Saving_Settings
                    && Help.Tip != TypeOfTip.WARNING_SignOutA
                    && Help.Tip != TypeOfTip.WARNING_SignOutB
                    && Help.Tip != TypeOfTip.WARNING_StorageDeviceRemoved
                    && Help.Tip != TypeOfTip.ReleaseNumber)
                    NavigateMenu();
            }
            else
            {
                //because only B matters to close this
                if (Controller.ButtonsB == ButtonState.Released)
                    Player.BPressed = false;
                // BPressed gives edge detection: it is cleared only on release, so holding B fires
                // this block once, not every frame.
                if (Controller.ButtonsB == ButtonState.Pressed && Player.BPressed == false)
                {
                    // Returns to the title via a fade, with no view target.
                    FadeTo(TypeOfFade.GameState, GameState.InitTitle, ViewState.NA);

                    // Clears any tip held to show later, so it does not reappear after the return.
                    Help.PlaceHolderTip = TypeOfTip.None;

                    // Drops any pending save request.
                    SaveGameRequested = 0;

                    // Closes the profile-change warning, so the normal branch runs again from the
                    // next frame.
                    HelpClose();

                    // Played on the same frame the press is accepted.
                    MySoundBank.PlayCue("soundmenuclick");
                    // Set last so the next frame ignores B until it has been released.
                    Player.BPressed = true;
                }
            }

            //call even if paused or in help screen
            Pulse();
            // The XACT engine is updated every frame, including while paused, in help, or during
            // the profile warning.
            MyAudioEngine.Update();
            // Also updates registered components such as the GamerServicesComponent.
            base.Update(gameTime);
        }
        #endregion
    }
}
