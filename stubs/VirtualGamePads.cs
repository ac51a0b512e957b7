// Stand-in for Xbox 360 controllers, which these machines do not have.
// When the environment variable SYDALIN_GAMEPAD names a script file, four virtual game controllers are attached
// through SDL (which MonoGame reads controllers from) as the game starts; they become PlayerIndex.One to Four,
// and the script is played on them. When the variable is unset this does nothing, and a real controller works
// as before. The game's own code does not call it.
//
// The script has one step a line: <seconds> <pad> <control> <value>
//   seconds since the game started, pad 1-4, the control by XNA's name:
//   A B X Y Back Start LeftShoulder RightShoulder DPadUp DPadDown DPadLeft DPadRight: 1 pressed, 0 released;
//   LeftX LeftY RightX RightY: -1 to 1, up positive as in XNA's ThumbSticks; LeftTrigger RightTrigger: 0 to 1.
// A control keeps its value until a later line changes it. Blank lines and lines beginning with # are skipped.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;

namespace SydaLin
{
    public static class VirtualGamePads
    {
        const string SDL = "libSDL2-2.0.so.0";
        const uint SDL_INIT_JOYSTICK = 0x200, SDL_INIT_GAMECONTROLLER = 0x2000;
        const int SDL_JOYSTICK_TYPE_GAMECONTROLLER = 1;

        [DllImport(SDL)] static extern int SDL_Init(uint flags);
        [DllImport(SDL)] static extern int SDL_JoystickAttachVirtual(int type, int naxes, int nbuttons, int nhats);
        [DllImport(SDL)] static extern IntPtr SDL_JoystickOpen(int deviceIndex);
        [DllImport(SDL)] static extern int SDL_JoystickSetVirtualButton(IntPtr joystick, int button, byte value);
        [DllImport(SDL)] static extern int SDL_JoystickSetVirtualAxis(IntPtr joystick, int axis, short value);

        // SDL's game controller buttons and axes, by XNA's names
        static readonly string[] buttons = { "A", "B", "X", "Y", "Back", "Guide", "Start", "LeftStick", "RightStick",
            "LeftShoulder", "RightShoulder", "DPadUp", "DPadDown", "DPadLeft", "DPadRight" };
        static readonly string[] axes = { "LeftX", "LeftY", "RightX", "RightY", "LeftTrigger", "RightTrigger" };

        public static IntPtr[] pads = new IntPtr[4];

        public struct Step
        {
            public double seconds;
            public int pad;
            public string control;
            public float value;
        }

        [ModuleInitializer]
        internal static void Start()
        {
            string path = Environment.GetEnvironmentVariable("SYDALIN_GAMEPAD");
            if (string.IsNullOrEmpty(path))
                return;

            Stopwatch clock = Stopwatch.StartNew();
            List<Step> steps;
            try
            {
                steps = Read(path);
            }
            catch (Exception e) when (e is FormatException || e is IOException)
            {
                Console.Error.WriteLine("SYDALIN_GAMEPAD: " + e.Message);
                Environment.Exit(2);
                return;
            }

            Attach();
            Thread player = new Thread(() =>
            {
                foreach (Step step in steps)
                {
                    int wait = (int)(step.seconds * 1000 - clock.ElapsedMilliseconds);
                    if (wait > 0)
                        Thread.Sleep(wait);
                    Set(step.pad, step.control, step.value);
                }
            });
            player.IsBackground = true;
            player.Start();
        }

        public static List<Step> Read(string path)
        {
            List<Step> steps = new List<Step>();
            string[] lines = File.ReadAllLines(path);
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                    continue;

                string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                Step step = new Step();
                bool read = words.Length == 4
                    && double.TryParse(words[0], NumberStyles.Float, CultureInfo.InvariantCulture, out step.seconds) && step.seconds >= 0
                    && int.TryParse(words[1], out step.pad) && step.pad >= 1 && step.pad <= 4
                    && float.TryParse(words[3], NumberStyles.Float, CultureInfo.InvariantCulture, out step.value);
                step.control = read ? words[2] : null;
                if (!read || !Fits(step.control, step.value))
                    throw new FormatException(path + " line " + (i + 1) + ": cannot read \"" + lines[i] + "\"");
                steps.Add(step);
            }
            steps.Sort((a, b) => a.seconds.CompareTo(b.seconds));
            return steps;
        }

        static bool Fits(string control, float value)
        {
            if (Array.IndexOf(buttons, control) >= 0)
                return value == 0 || value == 1;
            int axis = Array.IndexOf(axes, control);
            if (axis >= 4)
                return value >= 0 && value <= 1;
            return axis >= 0 && value >= -1 && value <= 1;
        }

        // Attaches four virtual controllers; SDL hands them to MonoGame as PlayerIndex.One to Four
        public static void Attach()
        {
            SDL_Init(SDL_INIT_JOYSTICK | SDL_INIT_GAMECONTROLLER);
            for (int i = 0; i < 4; i++)
            {
                int index = SDL_JoystickAttachVirtual(SDL_JOYSTICK_TYPE_GAMECONTROLLER, axes.Length, buttons.Length, 0);
                pads[i] = SDL_JoystickOpen(index);
                Set(i + 1, "LeftTrigger", 0);
                Set(i + 1, "RightTrigger", 0);
            }
        }

        // Sets one control of pad 1-4
        public static void Set(int pad, string control, float value)
        {
            int button = Array.IndexOf(buttons, control);
            if (button >= 0)
            {
                SDL_JoystickSetVirtualButton(pads[pad - 1], button, (byte)value);
                return;
            }
            int axis = Array.IndexOf(axes, control);
            if (axis == 1 || axis == 3)
                value = -value; // SDL's Y axes point down
            if (axis >= 4)
                value = value * 2 - 1; // SDL reads a trigger's whole range, -32768 released to 32767 pressed
            SDL_JoystickSetVirtualAxis(pads[pad - 1], axis, (short)(value * 32767.5f - 0.5f));
        }
    }
}
