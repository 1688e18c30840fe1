/*
 * Creates a virtual SDL2 joystick through P/Invoke so the tests can press pad buttons and move
 * axes. Attach must run first, after the game has initialised SDL. It stores the opened joystick
 * handle, which Button and Axis then use.
 */
using System;
using System.Runtime.InteropServices;

namespace Blow.Tests
{
    // A virtual SDL game controller on pad 1, attached once the game has started SDL
    public static class VirtualPad
    {
        /// <summary>
        /// These numbers follow SDL's game controller button order. 5 is skipped because SDL uses
        /// it for the guide button.
        /// </summary>
        public const int A = 0, B = 1, X = 2, Y = 3, Back = 4, Start = 6, LeftShoulder = 9, RightShoulder = 10;
        public const int DPadUp = 11, DPadDown = 12, DPadLeft = 13, DPadRight = 14;
        /// <summary>
        /// These follow SDL's game controller axis order.
        /// </summary>
        public const int LeftX = 0, LeftY = 1, RightX = 2, RightY = 3, TriggerLeft = 4, TriggerRight = 5;

        const string Sdl = "libSDL2-2.0.so.0";

        [StructLayout(LayoutKind.Sequential)]
        struct VirtualJoystickDesc
        {
            /// <summary>
            /// Field order and sizes must match the native descriptor exactly, because it is passed
            /// by reference.
            /// </summary>
            public ushort Version, Type, Axes, Buttons, Hats, Vendor, Product, Padding;
            public uint ButtonMask, AxisMask;
            public IntPtr Name, UserData, Update, SetPlayerIndex, Rumble, RumbleTriggers, SetLed, SendEffect;
        }

        [DllImport(Sdl)] static extern int SDL_JoystickAttachVirtualEx(ref VirtualJoystickDesc desc);
        [DllImport(Sdl)] static extern IntPtr SDL_JoystickOpen(int index);
        [DllImport(Sdl)] static extern int SDL_JoystickSetVirtualButton(IntPtr joystick, int button, byte value);
        [DllImport(Sdl)] static extern int SDL_JoystickSetVirtualAxis(IntPtr joystick, int axis, short value);

        static IntPtr Joystick;

        public static void Attach()
        {
            VirtualJoystickDesc desc = new VirtualJoystickDesc
            {
                Version = 1, Type = 1, Axes = 6, Buttons = 15, ButtonMask = 0x7fff, AxisMask = 0x3f,
                Name = Marshal.StringToHGlobalAnsi("Blow test pad")
            };
            // Returns the new device index, or a negative value on failure.
            int index = SDL_JoystickAttachVirtualEx(ref desc);
            if (index < 0) throw new InvalidOperationException("SDL could not attach a virtual pad");
            Joystick = SDL_JoystickOpen(index);
        }

        public static void Button(int button, bool down)
        {
            // The button stays held until it is set again with false.
            SDL_JoystickSetVirtualButton(Joystick, button, (byte)(down ? 1 : 0));
        }

        // -1 to 1; up on a stick is negative in SDL
        public static void Axis(int axis, float value)
        {
            // Scaling maps 1 to 32767 and -1 to -32767. For 0.5 the result is 16383.5, and the
            // cast to short truncates it to 16383. The clamp stops values outside -1 to 1 from
            // overflowing the short.
            SDL_JoystickSetVirtualAxis(Joystick, axis, (short)Math.Clamp(value * 32767, -32768, 32767));
        }
    }
}
