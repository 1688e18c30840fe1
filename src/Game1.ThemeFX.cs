/*
 * Advances a pulse counter and applies the current weather to the ghost and to each active bubble
 * that is not entering. Each of them gets the actual temperature added and clamped to the range -5
 * to 5, has its colour recomputed, and has the actual direction added to its direction.
 */
#region Using Statements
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
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        private void Pulse()
        {
            // Steps of 0.1 take about 3600 calls to go from 0 to 360, where the counter wraps back
            // to 0.
            PulseCounter += 0.1f;
            if (PulseCounter >= 360)
                PulseCounter = 0f;
        }

        private void ThemeFX()
        {
            for (int i = 0; i < Bubbles.Length; i++)
            {
                if (Bubbles[i].Active && !Bubbles[i].Enter)
                {
                    // Temperature accumulates on every call, so a bubble at 4 with
                    // TemperatureActual 2 would reach 6 and be clamped to 5.
                    Bubbles[i].Temperature += Weather.TemperatureActual;
                    if (Bubbles[i].Temperature < -5)
                        Bubbles[i].Temperature = -5;
                    if (Bubbles[i].Temperature > 5)
                        Bubbles[i].Temperature = 5;
                    // The colour is recomputed after clamping, so it follows the bounded
                    // temperature.
                    FindBubbleColour(i, false);
                    Bubbles[i].Direction += Weather.DirectionActual;
                }
            }

            if (Ghost.Active)
            {
                // The ghost uses the same clamp as the bubbles, then has its colour recomputed
                // with the flag set to true.
                Ghost.Temperature += Weather.TemperatureActual;
                if (Ghost.Temperature < -5)
                    Ghost.Temperature = -5;
                if (Ghost.Temperature > 5)
                    Ghost.Temperature = 5;
                FindBubbleColour(0, true);
                Ghost.Direction += Weather.DirectionActual;
            }
        }
    }
}
