/*
 * Gathers pointer state as public fields: the selected log, shrub, fan and flame, guide fading,
 * flashing, fan distances, and what the pointer overlaps via Overlapping.
 */
namespace Blow
{
    using Microsoft.Xna.Framework;

    public enum Overlapping
    {
        None,
        Scene,
        Fan,
        Flame
    }

    public class ClassPointer
    {
        public bool IsCloseToFlame;
        public bool EnergyWarning;
        public bool FineTuningOn;
        public bool IsTouchingBorder;
        public bool IsBlowingWheel;
        /// <summary>
        /// Guide fading keeps a current int and a target int side by side.
        /// </summary>
        public int FadeGuide;
        public int FadeGuideTarget;
        public int SelectedLog;
        public int SelectedShrub;
        public int MyWheel;
        public int SelectedFan;
        public int SelectedFlame;
        public int CloseToFlameNumber;
        public int FlashCounter;
        public int FlashNumber;
        public float Movement;
        public float Rotation;
        public float FlameInfoMoveAmount;
        public float FlameInfoYPosition;
        public float DistanceToFan;
        public float MinFanDistance;
        public Microsoft.Xna.Framework.Vector2 MoneyPointer;
        /// <summary>
        /// Overlap starts as None, the enum's zero value, until assigned.
        /// </summary>
        public Overlapping Overlap;
        public Microsoft.Xna.Framework.Color GuideColour;
        public Microsoft.Xna.Framework.Color BlackOut;
    }
}
