/*
 * Draws up to four rows of twenty characters onto a picture box, like a small character display.
 * Setting Lines only stores the text and raises a flag; the work happens in OnPaint. OnPaint first
 * builds a black background bitmap once, then rebuilds a text bitmap cell by cell, then copies
 * both onto the screen with black keyed out as transparent. The background brush must exist before
 * the text step, because the text canvas is filled with it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;

namespace ConfigurationTool.Src.Ui.DesignItems
{
    public class SELCD : PictureBox
    {
        /************************************
         * Constants
         ***********************************/

        private static Color COLOR_TRANSPARENT = Color.Black;
        private static Color COLOR_TEXT = Color.White;

        private static String FONT_FAMILY_NAME = "Calibri";
        private static float FONT_EM_SIZE = 10;
        private static FontStyle FONT_STYLE = FontStyle.Regular;

        /// <summary>
        /// Gap in pixels between neighbouring cells, both across and down; it is taken out of the
        /// width and height before the cell size is worked out.
        /// </summary>
        private const int LETTER_SPACING = 1;

        /// <summary>
        /// The grid is 20 cells by 4 rows; DrawText divides the control's size by these to get one
        /// cell.
        /// </summary>
        private const int NUM_OF_LETTERS_IN_ROW = 20;
        private const int NUM_OF_ROWS = 4;

        /************************************
         * Global Variables
         ***********************************/

        private System.ComponentModel.IContainer components = null;
        List<String> _lines = null;

        List<String> _previousLines = null;
        /// <summary>
        /// Set by the Lines setter; DrawText does no work while it is false.
        /// </summary>
        bool _shouldUpdateText = false;
        Font _font;

        /// <summary>
        /// Top-left corner of the next cell, moved forward by DrawLetter and reset to zero by
        /// ClearTextCanvas.
        /// </summary>
        float _nextDrawingX = 0;
        float _nextDrawingY = 0;
        float _letterWidth = 0;
        float _letterHeight = 0;

        /// <summary>
        /// Background layer, created on the first paint and then kept; its brush also fills the
        /// text layer.
        /// </summary>
        Bitmap _backCanvas = null;
        Graphics _backG = null;
        SolidBrush _backBrush = null;

        /// <summary>
        /// Text layer, disposed and rebuilt on every text redraw.
        /// </summary>
        Bitmap _textCanvas = null;
        Graphics _textG = null;
        SolidBrush _textBrush = null;

        /************************************
         * Override Functions
         ***********************************/

	    protected override void Dispose(bool disposing)
	    {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                ReleaseTextMemory();
                ReleaseBackMemory();
                if (_font != null)
                {
                    _font.Dispose();
                    _font = null;
                }
            }
            base.Dispose(disposing);
	    }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
        /************************************
         * Functions
         ***********************************/

        public List<String> Lines
        {
            set
            {
                // The new list is kept by reference, so later changes the caller makes to it
                // appear on the next redraw. Nothing here invalidates the control, so the text
                // shows only when it next paints.
                _previousLines = _lines;
                _lines = value;

                _shouldUpdateText = true;
            }

            get { return _lines; }
        }

        public SELCD()
        {
            InitializeComponent();

            _font = new Font(FONT_FAMILY_NAME, FONT_EM_SIZE, FONT_STYLE);
        }

        /************************************
         * Private Functions
         ***********************************/
        
        private void ReleaseBackMemory()
        {
            if (_backBrush != null)
            {
                _backBrush.Dispose();
                _backBrush = null;
            }

            if (_backG != null)
            {
                _backG.Dispose();
                _backG = null;
            }

            if (_backCanvas != null)
            {
                _backCanvas.Dispose();
                _backCanvas = null;
            }
        }

        private void ReleaseTextMemory()
        {
            // Brush, graphics and bitmap are disposed in that order and each field is set to null,
            // so a second call finds nothing to dispose.
            if (_textBrush != null)
            {
                _textBrush.Dispose();
                _textBrush = null;
            }

            if (_textG != null)
            {
                _textG.Dispose();
                _textG = null;
            }

            if (_textCanvas != null)
            {
                _textCanvas.Dispose();
                _textCanvas = null;
            }
        }

        private void ClearTextCanvas()
        {
            // The old text bitmap is dropped first, so the new one takes the control's current
            // size.
            ReleaseTextMemory();

            _nextDrawingX = 0;
            _nextDrawingY = 0;

            _textCanvas = new Bitmap(Width, Height);
            _textG = Graphics.FromImage(_textCanvas);
            _textG.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            _textBrush = new SolidBrush(COLOR_TEXT);
            // Fills the whole layer with the black background brush, which Flip later keys out, so
            // only the white glyphs stay visible. The brush comes from DrawBackground, and
            // DrawText calls this only after the background exists.
            _textG.FillRectangle(_backBrush, 0, 0, Width, Height);
        }

        private void DrawBackground()
        {
            // Runs only once; later paints keep the first bitmap even if the control has been
            // resized since.
            if (_backCanvas == null || _backG == null)
            {
                _backCanvas = new Bitmap(Size.Width, Size.Height);
                _backG = Graphics.FromImage(_backCanvas);
                _backBrush = new SolidBrush(COLOR_TRANSPARENT);
                _backG.FillRectangle(_backBrush, 0, 0, Width, Height);
            }

        }

        private void DrawText()
        {
            if (!_shouldUpdateText) return;

            if (_backCanvas == null) return;

            // For a 200 by 80 control the right margin is 19*1 = 19 and the bottom margin is 3.
            // Each cell is then (200-19)/20 = 9.05 pixels wide and (80-3)/4 = 19.25 pixels high.
            int rightMargin = (NUM_OF_LETTERS_IN_ROW - 1) * LETTER_SPACING;
            int bottomMargin = (NUM_OF_ROWS - 1) * LETTER_SPACING;

            _letterWidth = (Width - rightMargin) / (float)NUM_OF_LETTERS_IN_ROW;
            _letterHeight = (Height - bottomMargin) / (float)NUM_OF_ROWS;

            ClearTextCanvas();

            // A null list draws nothing but still clears the text layer. Each list index is used
            // as the row number.
            int numOfLines = _lines != null ? _lines.Count : 0;
            for (int i = 0; i < numOfLines; i++)
            {
                string line = _lines[i];
                char[] letters = line.ToCharArray();
                int numOfLetters = letters.Length;
                for (int j = 0; j < numOfLetters; j++)
                {
                    DrawLetter(letters[j], j, i);
                }
            }
        }

        private void DrawLetter(char c, int pos, int lineNum)
        {
            // At pos 0, 20, 40 and so on, X returns to the left edge and Y is set from the row
            // number. For example, row 2 with 19.25-pixel cells starts at 2*(19.25+1) = 40.5.
            if (pos % NUM_OF_LETTERS_IN_ROW == 0)
            {
                _nextDrawingX = 0;
                _nextDrawingY = lineNum * (_letterHeight + LETTER_SPACING);
            }

            // A '#' is drawn as a blank cell.
            if (c.Equals('#'))
            {
                c = ' ';
            }

            // Only the char's low byte is kept and read back through the named code page, so each
            // char becomes one glyph from that encoding.
            string str = Encoding.GetEncoding("437").GetString(new byte[] {(byte)c});
            RectangleF destRect = new RectangleF(_nextDrawingX, _nextDrawingY, _letterWidth, _letterHeight);
            _textG.DrawString(str, _font, _textBrush, destRect);

            // Advance one cell width plus the spacing gap.
            _nextDrawingX += _letterWidth + LETTER_SPACING;
        }

        private void Flip(Graphics g)
        {
            // Nothing is drawn before the first background exists.
            if (g == null || _backCanvas == null)
            {
                return;
            }

            ImageAttributes attr=new ImageAttributes();
            // Black pixels become transparent, so the black fill of both layers leaves the target
            // untouched there and only the white text lands on it.
            attr.SetColorKey(COLOR_TRANSPARENT, COLOR_TRANSPARENT);

            g.DrawImage(_backCanvas, new Rectangle(0, 0, Width, Height),0, 0, _backCanvas.Width, _backCanvas.Height, GraphicsUnit.Pixel, attr);
            // Background goes first and text on top.
            if (_textCanvas != null)
            {
                g.DrawImage(_textCanvas, new Rectangle(0, 0, Width, Height), 0, 0, _textCanvas.Width, _textCanvas.Height, GraphicsUnit.Pixel, attr);
            }
            attr.Dispose();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Order matters: the background step creates the brush that the text step uses, and
            // Flip needs both bitmaps.
            DrawBackground();
            DrawText();
            Flip(e.Graphics);
            base.OnPaint(e);
        }
    }
}
