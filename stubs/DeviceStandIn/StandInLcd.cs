/*
 * Stand-in for the device: the comm board's display, four lines of twenty characters. A short
 * list of screens (production, identity, energy) is shown one at a time; the display button,
 * ENTER and DOWN go to the next screen, UP to the one before and ESC back to the first.
 */
using System.Globalization;
using SelvaVio.Devices;

namespace DeviceStandIn
{
    public class StandInLcd
    {
        private const int LINE_LENGTH = 20;
        private const int SCREEN_COUNT = 3;

        private int _screen;

        /// <summary>
        /// True while the backlight is on.
        /// </summary>
        public bool BackLight { get; set; }

        /// <summary>
        /// Index of the screen shown.
        /// </summary>
        public int Screen
        {
            get { return _screen; }
        }

        /// <summary>
        /// Moves between the screens as the pressed button (a PORTIA_BUTTONS_ALL value) asks.
        /// </summary>
        public void Press(int button)
        {
            if (IsIn(button, PORTIA_BUTTONS_ALL.UP_FIRST, PORTIA_BUTTONS_ALL.UP_LAST))
            {
                _screen = (_screen + SCREEN_COUNT - 1) % SCREEN_COUNT;
            }
            else if (IsIn(button, PORTIA_BUTTONS_ALL.ESC_FIRST, PORTIA_BUTTONS_ALL.ESC_LAST))
            {
                _screen = 0;
            }
            else
            {
                _screen = (_screen + 1) % SCREEN_COUNT;
            }
        }

        /// <summary>
        /// Shows the first screen again, as after a restart.
        /// </summary>
        public void Reset()
        {
            _screen = 0;
        }

        /// <summary>
        /// The four lines of the screen shown, each padded to twenty characters, in one string.
        /// </summary>
        public string Text(StandInCommBoard board)
        {
            StandInInverter dsp = board.Dsp;
            string[] lines;
            switch (_screen)
            {
                case 0:
                    lines = new[] { "Pac[W]", dsp.Power.ToString("0.0", CultureInfo.InvariantCulture),
                        "Status:", dsp.Producing ? "Production" : "Off" };
                    break;
                case 1:
                    lines = new[] { "ID: " + board.Address.ToString("X8"), "CPU: " + board.VersionText,
                        "Country: " + board.CountryText, "" };
                    break;
                default:
                    lines = new[] { "Energy today [Wh]:", board.EnergyToday.ToString("0.0", CultureInfo.InvariantCulture), "", "" };
                    break;
            }
            string text = "";
            foreach (string line in lines)
            {
                text += line.PadRight(LINE_LENGTH).Substring(0, LINE_LENGTH);
            }
            return text;
        }

        private static bool IsIn(int button, PORTIA_BUTTONS_ALL first, PORTIA_BUTTONS_ALL last)
        {
            return button >= (int)first && button <= (int)last;
        }
    }
}
