/*
 * Loads a binary script file into a BSufScript. It opens the file read-only, has the script parse
 * itself from a BinaryReader, and then decrypts its records with the caller's magic number. A
 * null, empty or missing path, or any failure along the way, returns null.
 */
using SelvaVio.BSUF;

namespace SelvaVio.BSUF {
    public class BSUFScriptDataHandler {
        public static BSufScript LoadBsufDataScript(string path, uint magicNumber) {
            BSufScript bsufScript = null;

            if (string.IsNullOrEmpty(path) || !System.IO.File.Exists(path)) {
                return bsufScript;
            }

            System.IO.FileStream file = null;
            System.IO.BinaryReader reader = null;

            try {
                file = System.IO.File.Open(path, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                reader = new System.IO.BinaryReader(file);
                bsufScript = new BSufScript();
                bsufScript.Parse(reader);
                // Decryption runs only after Parse has returned, so the magic number is applied to
                // data that has already been read.
                bsufScript.DecryptRecordsData(magicNumber);
            } catch (System.Exception) {
                // Any parse or decrypt failure discards the partly built script, so callers only
                // ever see null.
                bsufScript = null;
            } finally {
                try {
                    reader.Close();
                } catch (System.Exception) {
                    ;
                }
                reader = null;

                try {
                    file.Close();
                    file.Dispose();
                } catch (System.Exception) {
                    ;
                }
                file = null;
            }

            return bsufScript;
        }
    }
}
