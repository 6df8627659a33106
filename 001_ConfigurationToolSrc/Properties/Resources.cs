/*
 * The program's images, by the names the forms and the report ask for. No image files came with
 * the program, so every name gives a fresh copy of one blank placeholder embedded in this
 * assembly; a real image can take a name's place by changing that name's property.
 */
using System.Drawing;
using System.IO;
using System.Reflection;

namespace ConfigurationTool.Properties
{
    /// <summary>
    /// Each property builds a new Bitmap on every read, so a caller that reads a name twice gets
    /// two separate images. Nothing here caches or disposes them, so each caller owns what it
    /// receives.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Manifest name of the blank image every property below gives.
        /// </summary>
        private const string PLACEHOLDER_IMAGE = "ConfigurationTool.Resources.Images.Placeholder.png";

        /// <summary>
        /// Reads an embedded image into a new Bitmap that no longer needs the stream, so callers
        /// may keep or dispose it freely.
        /// </summary>
        private static Bitmap GetBitmap(string manifestName)
        {
            // GetManifestResourceStream returns null when no resource with this manifest name is
            // embedded, and the Bitmap constructor then throws. A renamed or missing resource
            // therefore shows up as an exception on the first property read, not as a blank image.
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(manifestName))
            using (Bitmap image = new Bitmap(stream))
            {
                // A Bitmap read straight from a stream keeps using that stream for as long as it
                // lives. Copying it into a second Bitmap before both using blocks end is what lets
                // the stream and the first image be disposed here.
                return new Bitmap(image);
            }
        }

        /// <summary>
        /// The top-bar buttons come in pressed and release pairs. Both halves of a pair return
        /// identical pixels, so separate images for each state only appear once one of the pair is
        /// given its own manifest name.
        /// </summary>
        internal static Bitmap btn_topbar_connect_pressed { get { return GetBitmap(PLACEHOLDER_IMAGE); } }
        internal static Bitmap btn_topbar_connect_release { get { return GetBitmap(PLACEHOLDER_IMAGE); } }
        internal static Bitmap btn_topbar_exit_pressed { get { return GetBitmap(PLACEHOLDER_IMAGE); } }
        internal static Bitmap btn_topbar_exit_release { get { return GetBitmap(PLACEHOLDER_IMAGE); } }
        internal static Bitmap btn_topbar_prefrences_pressed { get { return GetBitmap(PLACEHOLDER_IMAGE); } }
        internal static Bitmap btn_topbar_prefrences_release { get { return GetBitmap(PLACEHOLDER_IMAGE); } }
        internal static Bitmap btn_topbar_refresh_pressed { get { return GetBitmap(PLACEHOLDER_IMAGE); } }
        internal static Bitmap btn_topbar_refresh_release { get { return GetBitmap(PLACEHOLDER_IMAGE); } }
        internal static Bitmap btn_topbar_support_pressed { get { return GetBitmap(PLACEHOLDER_IMAGE); } }
        internal static Bitmap btn_topbar_support_release { get { return GetBitmap(PLACEHOLDER_IMAGE); } }
        /// <summary>
        /// Like every name here, each read of these images decodes the embedded resource again, so
        /// code that reads one repeatedly pays for a decode every time.
        /// </summary>
        internal static Bitmap CabinetSM { get { return GetBitmap(PLACEHOLDER_IMAGE); } }
        internal static Bitmap CCGFF { get { return GetBitmap(PLACEHOLDER_IMAGE); } }
        internal static Bitmap CCGSM { get { return GetBitmap(PLACEHOLDER_IMAGE); } }
        internal static Bitmap HomeGW_SM { get { return GetBitmap(PLACEHOLDER_IMAGE); } }
        internal static Bitmap InverterSM { get { return GetBitmap(PLACEHOLDER_IMAGE); } }
        internal static Bitmap OfflineSM { get { return GetBitmap(PLACEHOLDER_IMAGE); } }
        internal static Bitmap OnlineSM { get { return GetBitmap(PLACEHOLDER_IMAGE); } }
        internal static Bitmap SE_LOGO_ABRV_SM { get { return GetBitmap(PLACEHOLDER_IMAGE); } }
        internal static Bitmap SELogo_New_BB { get { return GetBitmap(PLACEHOLDER_IMAGE); } }
        internal static Bitmap VEGASM { get { return GetBitmap(PLACEHOLDER_IMAGE); } }
        /// <summary>
        /// The trailing digits are part of the names the forms ask for, so renaming a property
        /// breaks those callers at compile time.
        /// </summary>
        internal static Bitmap LCDButtonDownPressed3 { get { return GetBitmap(PLACEHOLDER_IMAGE); } }
        internal static Bitmap LCDButtonDownReleased3 { get { return GetBitmap(PLACEHOLDER_IMAGE); } }
        internal static Bitmap LCDButtonEnterPressed3 { get { return GetBitmap(PLACEHOLDER_IMAGE); } }
        internal static Bitmap LCDButtonEnterReleased3 { get { return GetBitmap(PLACEHOLDER_IMAGE); } }
        internal static Bitmap LCDButtonEscPressed2 { get { return GetBitmap(PLACEHOLDER_IMAGE); } }
        internal static Bitmap LCDButtonEscReleased2 { get { return GetBitmap(PLACEHOLDER_IMAGE); } }
        internal static Bitmap LCDButtonOff3 { get { return GetBitmap(PLACEHOLDER_IMAGE); } }
        internal static Bitmap LCDButtonOn3 { get { return GetBitmap(PLACEHOLDER_IMAGE); } }
        internal static Bitmap LCDButtonUpPressed2 { get { return GetBitmap(PLACEHOLDER_IMAGE); } }
        internal static Bitmap LCDButtonUpReleased2 { get { return GetBitmap(PLACEHOLDER_IMAGE); } }
        internal static Bitmap LCDInvPanel_Blue2 { get { return GetBitmap(PLACEHOLDER_IMAGE); } }
        /// <summary>
        /// A replacement image must be embedded in this assembly under its own manifest name,
        /// because GetBitmap only looks in the executing assembly.
        /// </summary>
        internal static Bitmap background_List4 { get { return GetBitmap(PLACEHOLDER_IMAGE); } }
        internal static Bitmap background_Settings4 { get { return GetBitmap(PLACEHOLDER_IMAGE); } }
        internal static Bitmap background_Status4 { get { return GetBitmap(PLACEHOLDER_IMAGE); } }
        internal static Bitmap background_Tools_CommTest_Control4 { get { return GetBitmap(PLACEHOLDER_IMAGE); } }
        internal static Bitmap background_Tools_CommTest_Info411 { get { return GetBitmap(PLACEHOLDER_IMAGE); } }
        internal static Bitmap background_Tools_CommTest_Info412 { get { return GetBitmap(PLACEHOLDER_IMAGE); } }
        internal static Bitmap background_Tools_CommTest_Status4 { get { return GetBitmap(PLACEHOLDER_IMAGE); } }
        internal static Bitmap background_Tools_FirmUpgrade_Bars4 { get { return GetBitmap(PLACEHOLDER_IMAGE); } }
        internal static Bitmap background_Tools_FirmUpgrade_Status4 { get { return GetBitmap(PLACEHOLDER_IMAGE); } }
    }
}
