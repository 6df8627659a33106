/*
 * Parses a barcode scanner's keystrokes, fed one key per call, into an id and a checksum. Every
 * letter, digit or minus key is added to a shared text buffer. A Shift key must come before marker
 * counting starts; then two minus keys and a Return end the code, and the buffer is split on "-".
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace SEInput.BarCode
{
    public class BarCodeChecker
    {
        /// <summary>
        /// The prefix sequence that must arrive in order; _numOfKeysRetreived counts how much of it
        /// has matched so far.
        /// </summary>
        Keys[] _keys = new Keys[] { Keys.ShiftKey };
        int _numOfKeysRetreived = 0;
        bool _didCodeCheckInitialized = false;
        int _numOfMarkersArrived = 0;
        /// <summary>
        /// Grows on every call and is cleared only by Reset, so it can hold characters typed before
        /// the prefix.
        /// </summary>
        string _accumulatedText = "";
        bool _parsingFinished = false;
        int _lastKeyRetrieved = -1;

        public bool ParsingDone
        {
            get { return _parsingFinished; }
        }
        
        public BarCodeChecker()
        {

        }

        /// <summary>
        /// Call between barcodes, because a finished parse leaves the buffer and the prefix count
        /// as they were.
        /// </summary>
        public void Reset()
        {
            _lastKeyRetrieved = -1;
            _numOfKeysRetreived = 0;
            _didCodeCheckInitialized = false;
            _numOfMarkersArrived = 0;
            _accumulatedText = "";
            _parsingFinished = false;
        }

        /// <summary>
        /// Feeds one key into the barcode parser.
        /// Once ParsingDone is true, retVal holds the id and the checksum from the barcode.
        /// </summary>
        public bool CheckBarCodeForIDAndCheckSum(KeyEventArgs e, ref string[] retVal)
        {
            
            Console.WriteLine(_lastKeyRetrieved);

            Keys code = e.KeyCode;
            int value = e.KeyValue;
            string characterRead;

            if (value >= 65 && value <= 90 || 
                value >= 48 && value <= 57 ||
                value >= 96 && value <= 105 ||
                value == 189)
            {
                // character or number
                characterRead = Convert.ToChar((int)code).ToString();
                // Numpad keys 96 to 105 minus 48 give 48 to 57, the characters '0' to '9'.
                if (value >= 96 && value <= 105)
                    characterRead = Convert.ToChar(value - 48).ToString();
                if (value == 189)
                    characterRead = "-";
                _accumulatedText += characterRead;
            }

            if (_didCodeCheckInitialized == false)
            {
                if (_numOfKeysRetreived < _keys.Length)
                {
                    // A key that does not match restarts the prefix from its first entry.
                    if (code == _keys[_numOfKeysRetreived])
                        _numOfKeysRetreived++;
                    else
                        _numOfKeysRetreived = 0;
                }
                else
                {
                    // Set on the key after the prefix completes, so that key can already count as
                    // a marker below.
                    _didCodeCheckInitialized = true;
                }
            }

            if (_didCodeCheckInitialized)
            {
                if (_numOfMarkersArrived < 2)
                {
                    if (code == Keys.OemMinus)
                        _numOfMarkersArrived++;
                }
                if (_numOfMarkersArrived == 2)
                {
                    if (code == Keys.Return)
                    {
                        _didCodeCheckInitialized = false;

                        string fullText = _accumulatedText;
                        // Keys Shift, A, -, 1, 2, -, 9, Return build "A-12-9", which splits to id
                        // "12" and checksum "9".
                        string[] splittedText = fullText.Split(new string[] { "-" }, StringSplitOptions.None);

                        string id = splittedText[1];
                        string checkSum = splittedText[2];

                        retVal = new string[] { id, checkSum };
                        _parsingFinished = true;

                    }
                }
            }
            // True while a code is being read, and false again once Return finishes it.
            return _didCodeCheckInitialized;
        }
    }
}
