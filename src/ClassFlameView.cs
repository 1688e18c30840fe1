/*
 * Holds view offsets and fixed arrays of 24 Rows and 6 Rarities.
 */
namespace Blow
{
    internal class ClassFlameView
    {
        public float ViewY;
        public float SellCounter;
        public int[] Rows = new int[24];
        public int[] Rarities = new int[6];
    }
}
