/*
 * Declares the enumerations used across Game1 for game and view states, menus, modes, speed,
 * rarity, movement, tips, themes, zones and data access, along with one sign-out check and a
 * serializable save record. CheckSignOut reads CurrentState, TargetState, Help.Tip and
 * ActiveProfile. When the gamer slot for that profile index is empty, it copies the current help
 * state into Help's placeholder fields and then shows a sign-out warning. SaveGameData groups gold
 * and points, level, month and day values, audio and display settings, and a 96-entry Flames
 * array.
 */
namespace Blow
{
    using System;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Audio;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.GamerServices;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;
    using Microsoft.Xna.Framework.Media;
    using Microsoft.Xna.Framework.Storage;

    /// <summary>
    /// None of these enums set explicit values, so each member's int value is its position counting
    /// from 0. Reordering or inserting members changes those values.
    /// </summary>
    public enum GameState
    {
        NA,
        cyroren,
        InitTitle,
        TitleScreen,
        InitLevel,
        Playing,
        Trial,
        Ending,
        Loading
    }

    public enum TypeOfFade
    {
        GameState,
        ViewState
    }

    public enum TypeOfMenu
    {
        NA,
        TitleScreenMain,
        NewOrContinue,
        HelpOptions,
        Pause,
        ReturnToTitle,
        Settings,
        DayInc,
        NewGameWarning,
        AdventureWarning,
        SkipTutorial
    }

    public enum TypeOfGameMode
    {
        None,
        Arcade,
        Adventure
    }

    /// <summary>
    /// Low is 0, Medium is 1 and High is 2, so the int values rise with the setting.
    /// </summary>
    public enum SpeedSetting
    {
        Low,
        Medium,
        High
    }

    public enum ViewState
    {
        NA,
        Controls,
        Flames,
        HowToPlay,
        Credits
    }

    /// <summary>
    /// The int values run in declared order from Common (0) to Mythic (6).
    /// </summary>
    public enum TypeOfRarity
    {
        Common,
        Uncommon,
        Rare,
        VeryRare,
        UltraRare,
        Legendary,
        Mythic
    }

    public enum TypeOfMove
    {
        MovingOut,
        MovingIn,
        IsOut,
        IsIn,
        None
    }

    /// <summary>
    /// Because None is 0, each numbered tutorial member's suffix matches its int value: Welcome1 is
    /// 1, Rotate12 is 12 and BasicsComplete52 is 52. Adding or moving a member ahead of
    /// BasicsComplete52 breaks that match. The members after it carry no number.
    /// </summary>
    public enum TypeOfTip
    {
        None,
        Welcome1,
        Object2,
        Cursor3,
        Move4,
        Touching_Explain5,
        Touching_Do6,
        LightUp7,
        Place8,
        Remove_Explain9,
        Remove_Do10,
        MoveToRotate11,
        Rotate12,
        GhostA13,
        GhostB14,
        PlaceSecondFan15,
        BubblesAreBlowing16,
        Flower17,
        ExitA18,
        ExitB19,
        PlaceThirdFan20,
        Blossomed21,
        ExitOpen22,
        PlaceFourthFan23,
        ReachedExit24,
        CallKing25,
        CancelKing26,
        BasicsComplete27,
        WelcomeBack28,
        PlaceFifthFan29,
        RemoveFifthFan30,
        PlaceSixthFan31,
        Suction32,
        FanNotBurst33,
        RemoveSixthFan34,
        Speed35,
        SpeedsThree36,
        Gold37,
        PlaceSeventhFan38,
        BankChanged39,
        GetGoldBack40,
        PositionEighthFan41,
        HeatCold42,
        TempHowTo43,
        AddHeat44,
        RiseUp45,
        ScrollScreen46,
        PlaceNinthFan47,
        GotFlowerExit48,
        ReachedExit49,
        CallKing50,
        Basics2AlmostComplete51,
        BasicsComplete52,
        LevelComplete,
        OnYourOwn,
        WARNING_CannotPlace,
        WARNING_NotEnoughGold,
        WARNING_GoToFlames,
        WARNING_CannotCallKing,
        WARNING_KingBurst,
        WARNING_ExitToTitle,
        WARNING_LoadingData,
        WARNING_CreateDataFile,
        WARNING_CorruptFile,
        WARNING_Saving_Game,
        WARNING_Saving_Settings,
        WARNING_Saving_Flames,
        WARNING_Zoom,
        WARNING_NewGame,
        WARNING_NoFansLeft,
        WARNING_Adventure,
        WARNING_NotEnoughBonus,
        WARNING_NoSaveInTrial,
        WARNING_MUMissing,
        WARNING_NoStorageDeviceSelected,
        WARNING_StorageDeviceRemoved,
        WARNING_NotAllowedPurchase,
        WARNING_ProfileChange,
        WARNING_SignOutA,
        WARNING_SignOutB,
        ObjectOfGame,
        HotZone,
        EnemyFans,
        Bouncing,
        PushZone,
        GlobalWind,
        PullZone,
        GlobalTemp,
        ColdZones,
        Wheel1,
        Wheel2,
        Wheel3,
        FlameView1,
        FlameView2,
        FlameView3,
        FlameView4,
        FlameView5,
        FlameView6,
        Adventure_Gold,
        Adventure_Border,
        Adventure_Flame,
        Adventure_Fans,
        Adventure_SellFlame,
        PlayTutorial,
        SkipTutorial,
        Zoom,
        Focus,
        Bonus,
        FanBurst,
        ReleaseNumber
    }

    public enum TypeOfTheme
    {
        Summer,
        Winter,
        Autumn,
        Spring
    }

    public enum TypeOfZone
    {
        Heat,
        Cool,
        Push,
        Pull,
        None
    }

    public enum TypeOfDataAccess
    {
        LoadSave,
        LoadOnly
    }

    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        private void CheckSignOut()
        {
            // The check is skipped when the current or pending state is Trial, when a purchase or
            // sign-out warning is already the tip, and when ActiveProfile is 5. Excluding 5 keeps
            // that value from being cast to PlayerIndex below. Because SignOutA and SignOutB are
            // excluded, repeated calls while that warning is showing never copy it over the saved
            // placeholders.
            if (CurrentState != GameState.Trial && TargetState != GameState.Trial && Help.Tip != TypeOfTip.WARNING_NotAllowedPurchase && Help.Tip != TypeOfTip.WARNING_SignOutA && Help.Tip != TypeOfTip.WARNING_SignOutB && ActiveProfile != 5)
            {
                // Gamer.SignedInGamers returns null for a PlayerIndex with no signed-in gamer, and
                // that null is the only trigger for the warning.
                if (Gamer.SignedInGamers[(PlayerIndex)ActiveProfile] == null)
                {
                    // The pause flag, tip, target Y, three text lines and arrow state are copied
                    // only when the current tip is neither the loading-data nor the profile-change
                    // warning. Those two warnings therefore never become the placeholder, and the
                    // placeholder saved earlier is kept.
                    if (Help.Tip != TypeOfTip.WARNING_LoadingData && Help.Tip != TypeOfTip.WARNING_ProfileChange)
                    {
                        Help.PlaceHolderPause = Help.Pause;
                        Help.PlaceHolderTip = Help.Tip;
                        Help.PlaceHolderY = Help.TargetY;
                        Help.PlaceHolderText[0] = Help.Text[0];
                        Help.PlaceHolderText[1] = Help.Text[1];
                        Help.PlaceHolderText[2] = Help.Text[2];
                        Help.PlaceHolderHelpArrowActive = Help.Arrow.Active;
                    }

                    // This call comes after the copy so that the placeholders hold whatever was
                    // showing before this warning replaced it.
                    HelpCallText(TypeOfTip.WARNING_SignOutA, 360, true);
                    // Player.Controller is set to the profile index whose gamer is missing.
                    Player.Controller = ActiveProfile;
                }
            }
        }

        [Serializable]
        public class SaveGameData
        {
            public int PlayerGold;
            public int AdventurePoints;
            public int DayInc;
            public int ArcadePoints;
            public float Starting_Level;
            public float Starting_Month;
            public float Starting_Day;
            public float Highest_Level;
            public float Highest_Month;
            public float SettingMusic;
            public float SettingFX;
            public bool HelpShowTips;
            public bool Dim_Border;
            public int Bonus_Level;
            public int Master_Level;
            /// <summary>
            /// The initializer gives every newly constructed instance a 96-slot array filled with
            /// zeros before any values are written.
            /// </summary>
            public int[] Flames = new int[96];
        }
    }
}
