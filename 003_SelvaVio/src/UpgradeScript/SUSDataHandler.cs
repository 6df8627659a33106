/*
 * Reads and writes SUSFile objects as XML with XmlSerializer. The path overload of LoadSUSData
 * opens the file and passes the stream to the stream overload, which does the deserializing.
 * Loading reports problems by printing the message to the console and returning null. Saving
 * instead deletes a partly written file and rethrows the error.
 */
using System.IO;
using System.Xml.Serialization;

namespace SelvaVio.UpgradeScript {
    public class SUSDataHandler {
        #region Public Methods

        public static SUSFile LoadSUSData(string path) {
            SUSFile data = null;

            // A null, empty or missing path yields null without any disk access.
            if (string.IsNullOrEmpty(path) || !File.Exists(path)) {
                return data;
            }

            FileStream file = null;

            try {
                file = File.Open(path, FileMode.Open, FileAccess.Read);
                data = LoadSUSData(file);
            }
            catch (System.Exception e) {
                System.Console.WriteLine(e.Message);
            }
            finally {
                try {
                    file.Close();
                    file.Dispose();
                }
                catch (System.Exception ex) {
                    System.Console.WriteLine(ex.Message);
                }

                file = null;
            }

            return data;
        }

        /// <summary>
        /// The stream is neither closed nor rewound here. The caller keeps ownership and must
        /// position it at the start of the XML.
        /// </summary>
        public static SUSFile LoadSUSData(Stream stream) {
            SUSFile data = null;

            if (null == stream) {
                return data;
            }

            XmlSerializer serializer = null;
            try {
                serializer = new XmlSerializer(typeof(SUSFile));
                data = (SUSFile)serializer.Deserialize(stream);
            } catch (System.Exception e) {
                System.Console.WriteLine(e.Message);
            } finally {
                serializer = null;
            }

            return data;
        }

        public static void SaveSUSData(string path, SUSFile data) {
            // A null object or an empty path returns silently, and no file is created.
            if (null == data) {
                return;
            }

            if (string.IsNullOrEmpty(path)) {
                return;
            }

            XmlSerializer serializer = null;
            FileStream file = null;
            try {
                serializer = new XmlSerializer(typeof(SUSFile));
                // FileMode.Create replaces any existing file, so the old content is gone as soon
                // as opening succeeds.
                file = File.Open(path, FileMode.Create, FileAccess.ReadWrite);

                serializer.Serialize(file, data);
            }
            catch (System.Exception e) {
                System.Console.WriteLine(e.Message);
                // Removes the partial output so a failed save leaves no truncated XML behind, then
                // passes the error on to the caller.
                if (null != file) {
                    file.Close();
                    File.Delete(path);
                }
                throw;
            }
            finally {
                try {
                    file.Close();
                    file.Dispose();
                }
                catch (System.Exception ex) {
                    System.Console.WriteLine(ex.Message);
                }

                serializer = null;
                file = null;
            }
        }

        #endregion
    }
}
