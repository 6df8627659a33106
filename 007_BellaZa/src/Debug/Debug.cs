/*
 * Writes one timestamped trace line per network message to the System.Diagnostics.Trace listeners.
 * WriteCommand logs a request and, optionally, the opcode of the response it expects. WriteAnswer
 * logs an answer or a pushed message in the same layout without the response part. Both build the
 * line with a StringBuilder and finish through WriteLine.
 */
using System;
using System.Diagnostics;
using System.Text;

namespace BellaZa.Debug
{
    /// <summary>
    /// Console used to display the received command from a tcp connection.
    /// </summary>
    public class DebugConsole
    {
        #region public Methodes
        #region Write
        /// <summary>
        /// Write a complete command in the console.
        /// </summary>
        /// <param name="index">Unique message's ID.</param>
        /// <param name="opCode">Command's opCode.</param>
        /// <param name="name">Command's name.</param>
        /// <param name="action">Command's parameters.</param>
        public static void WriteCommand(ushort index, ushort opCode, string name, string action)
        {
            // Passing null makes the line end with "[Rsp: None]".
            WriteCommand(index, opCode, name, action, null);
        }

        public static void WriteCommand(ushort index, ushort opCode, string name, string action, ushort? expectedResponseOpcode)
        {
            // DateTime.Now is read once so all four parts come from the same local instant, with
            // the hour between 0 and 23.
            DateTime now = DateTime.Now;
            int hours = now.Hour;
            int minutes = now.Minute;
            int seconds = now.Second;
            int milliseconds = now.Millisecond;

            StringBuilder SEText = new StringBuilder(0);

            // At 09:05:03.120, with index 42 and opcode 7, this builds "[09:05:03:0120] #00000042
            // (Request) - (Code :0007) - ". Milliseconds are padded to four digits, and an opcode
            // wider than four digits, such as 12345, prints in full.
            SEText.Append(String.Format("[{0:00}:{1:00}:{2:00}:{3:0000}] ", hours, minutes, seconds, milliseconds));
            SEText.Append(String.Format("#{0:00000000}", index));
            SEText.Append(" (Request) - ");
            SEText.Append("(Code :");
            SEText.Append(String.Format("{0:0000}", opCode));
            SEText.Append(") - ");
            SEText.Append(name);
            SEText.Append(" - ");
            SEText.Append(action);
            SEText.Append(" - [Rsp: ");
            // Null prints None; otherwise the opcode is appended in plain decimal without the
            // four-digit padding, for example "[Rsp: 12]".
            if (expectedResponseOpcode == null)
                SEText.Append("None");
            else
            {
                try
                {
                    SEText.Append(expectedResponseOpcode.Value);
                }catch(Exception)
                {}
            }
            SEText.Append("]");

            string strToWrite = SEText.ToString();

            WriteLine(strToWrite);
        }

        /// <summary>
        /// Write a complete answer in the console.
        /// </summary>
        /// <param name="index">Unique message's ID.</param>
        /// <param name="opCode">Command's opCode.</param>
        /// <param name="name">Command's name.</param>
        /// <param name="action">Command's parameters.</param>
        /// <param name="isPushed">True if the answer is pushed, false otherwise.</param>
        public static void WriteAnswer(ushort index, ushort opCode, string name, string action, bool isPushed)
        {
            DateTime now = DateTime.Now;
            int hours = now.Hour;
            int minutes = now.Minute;
            int seconds = now.Second;
            int milliseconds = now.Millisecond;

            StringBuilder SEText = new StringBuilder(0);

            SEText.Append(String.Format("[{0:00}:{1:00}:{2:00}:{3:0000}] ", hours, minutes, seconds, milliseconds));
            SEText.Append(String.Format("#{0:00000000}", index));
            // isPushed only switches the label between (Pushed) and (Answer).
            if (isPushed)
                SEText.Append(" (Pushed) - ");
            else
                SEText.Append(" (Answer) - ");
            SEText.Append("(Code :");
            SEText.Append(String.Format("{0:0000}", opCode));
            SEText.Append(") - ");
            SEText.Append(name);
            SEText.Append(" - ");
            SEText.Append(action);

            string strToWrite = SEText.ToString();

            WriteLine(strToWrite);
        }

        /// <summary>
        /// Write a message in the console.
        /// </summary>
        /// <param name="strToWrite">The message to write.</param>
        public static void Write(string strToWrite)
        {
            // Trace.Write adds no line break, and calls to it are compiled in only when the TRACE
            // symbol is defined.
            Trace.Write(strToWrite);
        }

        /// <summary>
        /// Add a new line to the console.
        /// </summary>
        /// <param name="strToWrite">The string to write on the new line.</param>
        public static void WriteLine(string strToWrite)
        {
            // Adds a line terminator after the text, so each message ends up on its own line.
            Trace.WriteLine(strToWrite);
        }
        #endregion
        #endregion
    }

    /// <summary>
    /// Declares no members.
    /// </summary>
    public class CmdConsole
    {}
}
