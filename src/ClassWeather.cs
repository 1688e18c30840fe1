/*
 * Keeps separate shown and actual values for direction and temperature, plus one wind speed.
 */
namespace Blow
{
    using Microsoft.Xna.Framework;

    internal class ClassWeather
    {
        public Vector2 DirectionShow;
        public Vector2 DirectionActual;
        public float TemperatureShow;
        public float TemperatureActual;
        public float WindSpeed;
    }
}
