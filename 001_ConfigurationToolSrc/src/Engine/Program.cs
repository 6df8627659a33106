/*
 * Starts the application: loads the DataManager singleton's data, applies Windows Forms rendering
 * settings and runs MainForm until it closes. A lost-connection exception that escapes the UI loop
 * ends the program with a localized error box, and any other exception is only written to the
 * console.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using ConfigurationTool.Src.Data;
using ConfigurationTool.Src.Ui.Screens;
using ConfigurationTool.Src.Ui.Reports;

namespace ConfigurationTool.Src.Engine
{
    /// <summary>
	/// The configurtion tool main class.
	/// It creates data manager and screens manager (which manages all scrrens)
    /// </summary>
    internal static class Program
    {
        private static DataManager _dm;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            try
            {
                _dm = DataManager.Instance;
                _dm.LoadData();
                // The PDF package reads no system fonts by itself; the reports' fonts come from here.
                PdfSharp.Fonts.GlobalFontSettings.FontResolver = new ReportFontResolver();
                // These settings must be applied before the first window is created.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                MainForm form = new MainForm();
                Application.Run(form);
            }
            catch (GalroMex.SDP.SEExceptionConnectionLostException)
            {
                // The message and title come from _dm.Dictionary by key, so they depend on
                // LoadData having run.
                MessageBox.Show(_dm.Dictionary["generalMessageConnectionLostErrorBigMessage"],
                                _dm.Dictionary["generalMessageConnectionLostErrorBigHeader"], MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
            catch (Exception e)
            {
                HandleException(e);
            }
        }

        private static void HandleException(Exception e)
        {
            Console.WriteLine(e.Message);
            Console.WriteLine(e.StackTrace);
        }
    }
}
