/*
 * Holds one zone's active flag, position, TypeOfZone type (None by default) and colour blend.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Blow
{
    class ClassZone
    {
        public bool Active = false;
        public Vector2 Position = Vector2.Zero;
        public TypeOfZone Type = TypeOfZone.None;
        public Color Colour;
    }
}
