/*
 * Draws a one-page A4 PDF of commissioning test results, writes it to disk and then opens it with
 * the system's default handler. CreatePDF is the entry point, and CreatePDFReport builds the
 * document. Sections are stacked top-down through a running vertical position, startingHeight,
 * passed by ref to each Add method; each method draws below that value and then advances it. All
 * visible text comes from localized format strings in DataManager.Instance.Dictionary. After the
 * build, CreatePDF creates the target folder, SavePDF writes the file and ShowPDF launches it; IO
 * failures are shown in message boxes and not thrown.
 */
using System.Collections.Generic;
using SEStorage;
using PdfSharp;
using PdfSharp.Pdf;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using PdfSharp.Drawing;
using System.IO;
using System;
using System.Drawing;
using ConfigurationTool.Src.Data;
using SelvaVio.CommissioningTest.CommTestData;

namespace ConfigurationTool.Src.Ui.Reports
{
    public class CommissioningTestReport
    {
        /// <summary>
        /// The shared DataManager instance, used here only for its Dictionary of display strings.
        /// </summary>
        private DataManager _dm = DataManager.Instance;
        /// <summary>
        /// Unicode encoding for every font drawn in the report, shared by all instances.
        /// </summary>
        private static XPdfFontOptions FONT_OPTIONS = new XPdfFontOptions ( PdfFontEncoding.Unicode, PdfFontEmbedding.Default );
        /// <summary>
        /// Loaded once from the project resources and drawn in the header by AddTitleBar.
        /// </summary>
        private static Image SE_LOGO_IMAGE = ConfigurationTool.Properties.Resources.SELogo_New_BB;


        #region STATIC VARIABLES
        /// <summary>
        /// Layout values are in PDF points: PADDING_PAGE is the left and top margin, and
        /// PADDING_OBJECT is the gap added above the separator, the title and the inverter serial.
        /// </summary>
        private const double PADDING_PAGE = 20;
        private const double PADDING_OBJECT = 30;
        /// <summary>
        /// Multiplies the logo's native width and height before it is drawn at the top right.
        /// </summary>
        private const double LOGO_RESIZE = 0.4;     //empirical
        private const double CHECK_RESIZE = 1;
        private const double SEPERATOR_THICKNESS = 2;
        private const double FONT_SIZE_TEXT = 7;
        private const double FONT_SIZE_TEXT_BIG = 10;
        private const double FONT_SIZE_TITLE = 20;
        /// <summary>
        /// Added to the font size to step each header address line down.
        /// </summary>
        private const double LINE_SPACING = 2;
        private const string FONT_NAME = "Arial";
        #endregion
        
        public CommissioningTestReport ()
        {
        }

        public void CreatePDF ( string inverterSerial,
            Dictionary<CommissionTestTarget,CommissionTestResult> results, string path )
        {
            // With a null dictionary, nothing is written or shown.
            if ( results == null ) { return; }

            try
            {
                PdfDocument document = CreatePDFReport ( inverterSerial, results );

                // CreatePDFReport returns null for an empty dictionary; in that case nothing is
                // written.
                if ( document == null )
                {
                    return;
                }

                //create the hierarchy of 0-size folders up to reports folder
                // The folder is the path without its file name, so "/home/user/Reports/test.pdf"
                // gives "/home/user/Reports" on any system.
                string foldersUpToReport = Path.GetDirectoryName ( path );

                if ( !Directory.Exists ( foldersUpToReport ) )
                {
                    // CreateDirectory creates every missing folder along the path in one call.
                    Directory.CreateDirectory ( foldersUpToReport );
                }

                // The document is saved before Close, and ShowPDF opens the file afterwards only
                // if it now exists.
                SavePDF ( document, path );
                document.Close ();

                ShowPDF ( path );
            }
            catch ( Exception ex ) when ( ex is IOException || ex is UnauthorizedAccessException )
            {
                // An IOException or a denied access from folder creation or saving is shown as a
                // localized error dialog and is not rethrown.
                MessageBox.Show ( DataManager.Instance.Dictionary["PDFFileDenied"],
                    DataManager.Instance.Dictionary["PDFFileDeniedHeader"],
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error );
            }
        }

        private void ShowPDF ( String fileFullPath )
        {
            // Opens the file with the shell's default handler for its type, and only for an
            // existing path that contains ".pdf".
            if ( File.Exists ( fileFullPath ) && fileFullPath.Contains ( ".pdf" ) )
            {
                // Where no program opens PDF files the start fails; the report stays written.
                try
                {
                    Process.Start ( fileFullPath );
                }
                catch ( System.ComponentModel.Win32Exception )
                {
                }
            }
        }

        private void SavePDF ( PdfDocument pdf, String fileFullPathToSave )
        {
            SEDictionary dictionary = DataManager.Instance.Dictionary;
            // Appends ".pdf" when the path does not contain it anywhere, so "report" is saved as
            // "report.pdf".
            if ( !fileFullPathToSave.Contains ( ".pdf" ) )
            {
                fileFullPathToSave += ".pdf";
            }
            try
            {
                pdf.Save ( fileFullPathToSave );
            }
            catch ( UnauthorizedAccessException )
            {
                // An access failure is shown with the path filled into the message; other IO
                // errors go up to CreatePDF.
                MessageBox.Show ( String.Format ( dictionary["OFDSavePDFAccessFailMessage"], fileFullPathToSave ),
                dictionary["OFDSavePDFAccessFailHeader"],
                MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
        }

        /// <summary>
        /// Draws the header: five address lines at the top left, the logo at the top right, and a
        /// full-width rule below whichever is lower. It then sets startingHeight just under the
        /// rule.
        /// </summary>
        private void AddTitleBar ( XGraphics gfx, double pageWidth, double pageHeight, ref double startingHeight )
        {
            #region ADDRESS
            // Header lines come from the dictionary in this order, one line each.
            List<String> addresses = new List<string> ( 0 );
            addresses.Add ( _dm.Dictionary["PDFZalbeRaName"] );
            addresses.Add ( _dm.Dictionary["PDFZalbeRaAddressLine1"] );
            addresses.Add ( _dm.Dictionary["PDFZalbeRaAddressLine2"] );
            addresses.Add ( _dm.Dictionary["PDFZalbeRaOfficePhone"] );
            addresses.Add ( _dm.Dictionary["PDFZalbeRaMobilePhone"] );

            XFont font = new XFont ( FONT_NAME, FONT_SIZE_TEXT_BIG, XFontStyle.Regular, FONT_OPTIONS );
            XStringFormat xStringFormat = new XStringFormat ();
            xStringFormat.Alignment = XStringAlignment.Near;
            xStringFormat.LineAlignment = XLineAlignment.Near;
            int size = addresses.Count;
            XPoint firstPoint = new XPoint ();
            firstPoint.X = PADDING_PAGE;
            firstPoint.Y = PADDING_PAGE;
            for ( int i = 0; i < size; ++i )
            {
                // Y advances before each line is drawn, so the first line sits at 20 + 12 = 32 and
                // the fifth at 80; after the loop firstPoint.Y is 80.
                firstPoint.Y = firstPoint.Y + (FONT_SIZE_TEXT_BIG + LINE_SPACING);
                String str = addresses[i];

                gfx.DrawString ( str, font,
                new XSolidBrush ( XColor.FromKnownColor ( XKnownColor.Black ) ),
                firstPoint, xStringFormat );

            }
            #endregion ADDRESS

            #region LOGO
            // The package reads images from BMP or JPEG data, so the logo is handed over as BMP.
            MemoryStream logoStream = new MemoryStream ();
            SE_LOGO_IMAGE.Save ( logoStream, System.Drawing.Imaging.ImageFormat.Bmp );
            XImage xLogo = XImage.FromStream ( logoStream );
            // The package reads no resolution from such data (its Size is infinite), so the
            // logo's pixels count as points.
            double logoNewWidth = xLogo.PixelWidth * LOGO_RESIZE;
            double logoNewHeight = xLogo.PixelHeight * LOGO_RESIZE;
            // Places the scaled logo with its right edge PADDING_PAGE from the page's right edge
            // and its top at PADDING_PAGE.
            gfx.DrawImage ( xLogo, new XRect ( pageWidth - PADDING_PAGE - logoNewWidth, PADDING_PAGE, logoNewWidth, logoNewHeight ), new XRect ( 0, 0, logoNewWidth, logoNewHeight ), XGraphicsUnit.Point );

            #endregion LOGO

            #region SEPERATOR
            XPen seperatorPen = new XPen ( XColor.FromKnownColor ( XKnownColor.Black ), SEPERATOR_THICKNESS );
            // The rule goes 30 points below the larger of the last address line and the logo
            // height; with the address lines ending at 80, the rule is at 110 unless the scaled
            // logo is taller than 80.
            double seperatorY = Math.Max ( firstPoint.Y + PADDING_OBJECT, logoNewHeight + PADDING_OBJECT );
            XPoint seperatorStart = new XPoint ( firstPoint.X, seperatorY );
            XPoint seperatorEnd = new XPoint ( pageWidth - PADDING_PAGE, seperatorY );
            gfx.DrawLine ( seperatorPen, seperatorStart, seperatorEnd );
            // Later sections start just below the rule's thickness, for example at 112.
            startingHeight = seperatorY + SEPERATOR_THICKNESS;
            #endregion SEPERATOR
        }

        /// <summary>
        /// Centres the title across the full page width, 30 points below startingHeight, then
        /// advances by the title size plus 30, which is 50 points.
        /// </summary>
        private void AddTitle ( XGraphics gfx, double pageWidth, double pageHeight, ref double startingHeight )
        {
            #region TITLE
            XFont font = new XFont ( FONT_NAME, FONT_SIZE_TITLE, XFontStyle.Underline, FONT_OPTIONS );
            XStringFormat xStringFormat = new XStringFormat ();
            xStringFormat.Alignment = XStringAlignment.Center;
            xStringFormat.LineAlignment = XLineAlignment.Near;
            XRect xRect = new XRect ( 0, startingHeight + PADDING_OBJECT, pageWidth, FONT_SIZE_TITLE );
            gfx.DrawString ( _dm.Dictionary["PDFTitle"], font,
                new XSolidBrush ( XColor.FromKnownColor ( XKnownColor.Black ) ),
                xRect, xStringFormat );
            startingHeight = startingHeight + FONT_SIZE_TITLE + 30;
            #endregion TITLE
        }

        /// <summary>
        /// Fills the inverter serial into the localized PDFInverterSN format, draws it 30 points
        /// below the current height and advances by 50, like the title.
        /// </summary>
        private void AddInverterSN ( XGraphics gfx, double pageWidth, double pageHeight, ref double startingHeight, String inverterSerial )
        {
            #region INVERTER_SN
            XFont font = new XFont ( FONT_NAME, FONT_SIZE_TEXT_BIG, XFontStyle.Regular, FONT_OPTIONS );
            XStringFormat xStringFormat = new XStringFormat ();
            xStringFormat.Alignment = XStringAlignment.Near;
            xStringFormat.LineAlignment = XLineAlignment.Near;
            XRect xRect = new XRect ( PADDING_PAGE, startingHeight + PADDING_OBJECT, pageWidth, FONT_SIZE_TEXT );
            gfx.DrawString ( String.Format ( _dm.Dictionary["PDFInverterSN"], inverterSerial ), font,
                new XSolidBrush ( XColor.FromKnownColor ( XKnownColor.Black ) ),
                xRect, xStringFormat );
            startingHeight = startingHeight + FONT_SIZE_TITLE + 30;
            #endregion INVERTER_SN
        }

        private void AddDatePerformed ( XGraphics gfx, double pageWidth, double pageHeight, ref double startingHeight, DateTime datePerformed )
        {
            #region DATE_PERFORMED
            XFont font = new XFont ( FONT_NAME, FONT_SIZE_TEXT_BIG, XFontStyle.Regular, FONT_OPTIONS );
            XStringFormat xStringFormat = new XStringFormat ();
            xStringFormat.Alignment = XStringAlignment.Near;
            xStringFormat.LineAlignment = XLineAlignment.Near;
            // Drawn FONT_SIZE_TEXT_BIG (10 points) below the current height rather than
            // PADDING_OBJECT below it.
            XRect xRect = new XRect ( PADDING_PAGE, startingHeight + FONT_SIZE_TEXT_BIG, pageWidth, FONT_SIZE_TEXT );
            String datePerformedFormattedString = _dm.Dictionary["PDFDate"];

            // PDFDate receives day, month, year, hour, minute and second as format arguments 0 to
            // 5, so the dictionary string decides the date layout.
            String stringToWrite =
                String.Format ( datePerformedFormattedString, datePerformed.Day, datePerformed.Month, datePerformed.Year, datePerformed.Hour, datePerformed.Minute, datePerformed.Second );

            gfx.DrawString ( stringToWrite, font,
                new XSolidBrush ( XColor.FromKnownColor ( XKnownColor.Black ) ),
                xRect, xStringFormat );
            startingHeight = startingHeight + FONT_SIZE_TITLE + 30;
            #endregion DATE_PERFORMED
        }

        private void AddResults ( XGraphics gfx, double pageWidth, double pageHeight, ref double startingHeight,
            Dictionary<CommissionTestTarget, CommissionTestResult> results)
        {
            #region RESULTS
            // Iterates a copy of the keys in the dictionary's enumeration order, and each result
            // gets four lines: parameter name, set value, tripped value with outcome, and trip
            // time.
            List<CommissionTestTarget> keys = results.Keys.ToList<CommissionTestTarget>();
            foreach ( var target in keys )
            {
                CommissionTestResult result = results[target];

                // Each result advances 14 points (twice the 7-point text size) for each of its
                // first three lines and 21 after the trip time, so one result takes 63 points.
                AddResult_Header ( gfx, pageWidth, pageHeight, ref startingHeight, result );
                AddResult_ParamValue ( gfx, pageWidth, pageHeight, ref startingHeight, result );
                AddResult_TripValue ( gfx, pageWidth, pageHeight, ref startingHeight, result );
                AddResult_TripTime ( gfx, pageWidth, pageHeight, ref startingHeight, result );
            }
            #endregion RESULTS
        }
        
        private void AddResult_Header ( XGraphics gfx, double pageWidth, double pageHeight, ref double startingHeight, CommissionTestResult result )
        {
            #region Result Parameter Header

            XFont font = new XFont ( FONT_NAME, FONT_SIZE_TEXT, XFontStyle.Regular, FONT_OPTIONS );
            XStringFormat xStringFormat = new XStringFormat ();
            xStringFormat.Alignment = XStringAlignment.Near;
            xStringFormat.LineAlignment = XLineAlignment.Near;
            XRect xRect = new XRect ( PADDING_PAGE, startingHeight, pageWidth, FONT_SIZE_TEXT );

            // The parameter name is itself looked up in the dictionary, using the enum value's
            // name as the key.
            String stringToWrite = String.Format ( _dm.Dictionary["PDFParam"], _dm.Dictionary[result.TargetParameterDisplayed.ToString ()] );

            gfx.DrawString ( stringToWrite, font,
                new XSolidBrush ( XColor.FromKnownColor ( XKnownColor.Black ) ),
                xRect, xStringFormat );
            startingHeight = startingHeight + FONT_SIZE_TEXT * 2;
            #endregion
        }

        private void AddResult_ParamValue ( XGraphics gfx, double pageWidth, double pageHeight, ref double startingHeight, CommissionTestResult result )
        {
            #region Result Parameter Value

            XFont font = new XFont ( FONT_NAME, FONT_SIZE_TEXT, XFontStyle.Regular, FONT_OPTIONS );
            XStringFormat xStringFormat = new XStringFormat ();
            xStringFormat.Alignment = XStringAlignment.Near;
            xStringFormat.LineAlignment = XLineAlignment.Near;
            XRect xRect = new XRect ( PADDING_PAGE, startingHeight, pageWidth, FONT_SIZE_TEXT );

            // The format arguments are the parameter value and its units.
            String stringToWrite = String.Format ( _dm.Dictionary["PDFParamValue"], result.ParamValue, result.Units );

            gfx.DrawString ( stringToWrite, font,
                new XSolidBrush ( XColor.FromKnownColor ( XKnownColor.Black ) ),
                xRect, xStringFormat );
            startingHeight = startingHeight + FONT_SIZE_TEXT * 2;
            #endregion
        }

        private void AddResult_TripValue ( XGraphics gfx, double pageWidth, double pageHeight, ref double startingHeight, CommissionTestResult result )
        {
            #region Result Trip Value

            XFont font = new XFont ( FONT_NAME, FONT_SIZE_TEXT, XFontStyle.Regular, FONT_OPTIONS );
            XStringFormat xStringFormat = new XStringFormat ();
            xStringFormat.Alignment = XStringAlignment.Near;
            xStringFormat.LineAlignment = XLineAlignment.Near;
            XRect xRect = new XRect ( PADDING_PAGE, startingHeight, pageWidth, FONT_SIZE_TEXT );

            // Argument 0 joins the tripped value and the units with a space; argument 1 is the
            // localized text for the result's enum name.
            String stringToWrite = String.Format ( _dm.Dictionary["PDFTripValue"],
                result.ValueTripped + " " + result.Units, _dm.Dictionary[result.Result.ToString ()] );

            gfx.DrawString ( stringToWrite, font,
                new XSolidBrush ( XColor.FromKnownColor ( XKnownColor.Black ) ),
                xRect, xStringFormat );
            startingHeight = startingHeight + FONT_SIZE_TEXT * 2;
            #endregion
        }

        private void AddResult_TripTime ( XGraphics gfx, double pageWidth, double pageHeight, ref double startingHeight, CommissionTestResult result )
        {
            #region Result Trip Time

            XFont font = new XFont ( FONT_NAME, FONT_SIZE_TEXT, XFontStyle.Regular, FONT_OPTIONS );
            XStringFormat xStringFormat = new XStringFormat ();
            xStringFormat.Alignment = XStringAlignment.Near;
            xStringFormat.LineAlignment = XLineAlignment.Near;
            XRect xRect = new XRect ( PADDING_PAGE, startingHeight, pageWidth, FONT_SIZE_TEXT );

            // Only the trip time is passed to the format string.
            String stringToWrite = String.Format ( _dm.Dictionary["PDFTripTime"], result.TripTime );

            gfx.DrawString ( stringToWrite, font,
                new XSolidBrush ( XColor.FromKnownColor ( XKnownColor.Black ) ),
                xRect, xStringFormat );
            // The triple step leaves a blank gap before the next result's header.
            startingHeight = startingHeight + FONT_SIZE_TEXT * 3;
            #endregion
        }

        /// <summary>
        /// Returns null for a null or empty dictionary; otherwise returns an unsaved document that
        /// the caller saves and closes.
        /// </summary>
        private PdfDocument CreatePDFReport ( string inverterSerial
            , Dictionary<CommissionTestTarget,CommissionTestResult> results )
        {
            PdfDocument document = null;

            if ( results == null || results.Count <= 0 )
            {
                return document;
            }

            document = new PdfDocument ();
            #region INFO
            // Document properties come from the dictionary, and creation and modification dates
            // are set to the same moment.
            document.Info.Author = _dm.Dictionary["PDFFileInfoAuthor"];
            document.Info.CreationDate = DateTime.Now;
            document.Info.ModificationDate = document.Info.CreationDate;
            document.Info.Subject = _dm.Dictionary["PDFFileInfoSubject"];
            document.Info.Title = _dm.Dictionary["PDFFileTitle"];
            #endregion INFO

            PdfPage pdfPage = document.AddPage ();

            XGraphics gfx = XGraphics.FromPdfPage ( pdfPage );
            pdfPage.Size = PageSize.A4;
            // Width and height are read after the A4 size is set, so the layout uses A4 dimensions
            // in points.
            float pageWidth = (float)pdfPage.Width.Point;
            float pageHeight = (float)pdfPage.Height.Point;
            // Starts at the top of the page; each Add call draws below this value and advances it,
            // so the calls must stay in this order.
            double startingHeight = 0;

            AddTitleBar ( gfx, pageWidth, pageHeight, ref startingHeight );
            AddTitle ( gfx, pageWidth, pageHeight, ref startingHeight );
            AddInverterSN ( gfx, pageWidth, pageHeight, ref startingHeight, inverterSerial );
            // The date comes from the LOW_PS_VOLTAGE_LIMIT entry's TimeTestPerformed, so results
            // must contain that key.
            AddDatePerformed ( gfx, pageWidth, pageHeight, ref startingHeight, results[CommissionTestTarget.LOW_PS_VOLTAGE_LIMIT].TimeTestPerformed );
            AddResults ( gfx, pageWidth, pageHeight, ref startingHeight, results );
               
            return document;
        }
    }
}
