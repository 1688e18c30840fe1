/*
 * Carries level, calendar, colour and theme settings as public fields, with limits and a
 * twelve-month calendar set by initializers.
 */
namespace Blow
{
    public class ClassLevelStats
    {
        public bool Replay;
        public bool Dim_Border;
        public int FansInPlay;
        public int EnemyFans;
        public int Flowers;
        public int Flames;
        public int MinPathTurns;
        public int Wheels;
        public int Zones;
        public int Lights;
        public float Level;
        public float Month;
        public float Day;
        public float Highest_Level;
        public float Highest_Month;
        public float Ticks;
        public float Starting_Level;
        public float Starting_Month;
        public float Starting_Day;
        public float Menu_Level;
        public float Menu_Month;
        public float Menu_Day;
        public Microsoft.Xna.Framework.Color BorderColor;
        public Microsoft.Xna.Framework.Color LogColor;
        public Microsoft.Xna.Framework.Color BackColor;
        public TypeOfTheme Theme;
        public int Bonus_Level;
        public int Bonus_Level_Max;
        public int Master_Level;
        public int Master_Level_Max;
        /// <summary>
        /// MaxLevels defaults to 120 and MaxFans to 20; both are ordinary fields and can be
        /// changed.
        /// </summary>
        public int MaxLevels = 120;
        public int MaxFans = 20;
        /// <summary>
        /// Months starts at March and ends at February, and LastDays is parallel by index, so index
        /// 0 pairs March with 31 and index 11 pairs February with 29.
        /// </summary>
        public string[] Months = new string[] { "March", "April", "May", "June", "July", "August", "September", "October", "November", "December", "January", "February" };
        public int[] LastDays = new int[] { 31, 30, 31, 30, 31, 31, 30, 31, 30, 31, 31, 29 };
    }
}
