/*
 * Holds a snapshot of optimizer telemetry records and the time it was taken, and moves it to and
 * from files. LoadOptimizerData and SaveOptimizerData round-trip the whole object through
 * XmlSerializer, so only its public read-write properties reach the file. SaveOptimizerDataAsText
 * writes a one-way readable report whose field labels come from the DataManager dictionary. Every
 * file method swallows its errors, so callers learn of failure only through a null result, an
 * unchanged data file, or a missing or partial text file.
 */
using System;
using System.Collections.Generic;

using System.IO;
using System.Xml.Serialization;

using ConfigurationTool.Src.Data;


namespace ConfigurationTool.Src.Model.Data
{
    [Serializable()]
    [XmlRootAttribute("OptimizerTelemetryData")]
    public class OptimizerDataXml
    {
        #region Inner Classes/Structs/Enums

        /// <summary>
        /// The member names serve as keys into the DataManager dictionary for the text report's
        /// labels.
        /// </summary>
        private enum OptimizerDataTableColumns : int
        {
            Index = 0,
            OptimizerId,
            Power,
            Vin,
            Vout,
            Iin,
            Time,

            Count
        }

        #endregion
        #region Members

        DataManager _dm = DataManager.Instance;
        /// <summary>
        /// Defaults to the time the object is created; loading a file that contains this element
        /// overwrites it with the stored value.
        /// </summary>
        private DateTime _timeSaved = DateTime.Now;
        private List<OptimizerTelemetryData> _optimizerDataList = null; 

        #endregion
        #region Prop / Public

        public DateTime TimeSaved
        {
            get { return _timeSaved; }
            set { _timeSaved = value; }
        }

        [XmlArray("OptimizerDataList")]
        public List<OptimizerTelemetryData> OptimizerDataList
        {
            get {return _optimizerDataList;}
            set {_optimizerDataList = value;}
        }

        #endregion

        #region CC

        /// <summary>
        /// XmlSerializer uses this public parameterless constructor to create the object when
        /// loading.
        /// </summary>
        public OptimizerDataXml()
        {
        }

        #endregion
        #region Methods

        /// <summary>
        /// Returns null for an empty path, a missing file or any read or parse error. The stream is
        /// closed in finally, and errors there are swallowed too, so a failed open still returns
        /// null.
        /// </summary>
        public static OptimizerDataXml LoadOptimizerData(string path)
        {
            OptimizerDataXml data = null;
            if (String.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return data;
            }

            XmlSerializer xs = null;
            FileStream fs = null;
            try
            {
                xs = new XmlSerializer(typeof(OptimizerDataXml));
                fs = File.Open(path, FileMode.Open, FileAccess.Read);
                data = (OptimizerDataXml)xs.Deserialize(fs);
            }
            catch (Exception) { /* Discard exception */ }
            finally
            {
                try
                {
                    fs.Close();
                    fs.Dispose();
                }
                catch (Exception) { /* Discard exception */ }
                finally
                {
                    xs = null;
                    fs = null;
                }
            }

            return data;
        }

        /// <summary>
        /// Does nothing for null data or an empty path. The data is written to a temporary file
        /// first and only then replaces the existing file, so a failed save keeps the old contents.
        /// </summary>
        public static void SaveOptimizerData(string path, OptimizerDataXml data)
        {
            if (data == null)
            {
                return;
            }

            if (String.IsNullOrEmpty(path))
            {
                return;
            }

            XmlSerializer xs = null;
            FileStream fs = null;
            try
            {
                string tmpPath = path + ".tmp";
                xs = new XmlSerializer(typeof(OptimizerDataXml));
                fs = File.Open(tmpPath, FileMode.Create, FileAccess.ReadWrite);
                xs.Serialize(fs, data);
                fs.Close();
                if (File.Exists(path))
                {
                    File.Replace(tmpPath, path, null);
                }
                else
                {
                    File.Move(tmpPath, path);
                }
            }
            catch (Exception) { /* Discard exception */ }
            finally
            {
                try
                {
                    fs.Close();
                    fs.Dispose();
                }
                catch (Exception) { /* Discard exception */ }
                finally
                {
                    xs = null;
                    fs = null;
                }
            }
        }

        /// <summary>
        /// Writes a header with the save time and the record count, then one block per record. A
        /// null entry in the list yields a block with only its 1-based index and a parse-failure
        /// note, instead of an exception.
        /// </summary>
        public static void SaveOptimizerDataAsText(string path, OptimizerDataXml data)
        {
            if (data == null)
            {
                return;
            }

            if (String.IsNullOrEmpty(path))
            {
                return;
            }

            DataManager dm = DataManager.Instance;
            FileStream fs = null;
            StreamWriter sw = null;
            try
            {
                fs = File.Open(path, FileMode.Create, FileAccess.ReadWrite);
                sw = new StreamWriter(fs);
                // Day, month and year use the 00 format, which pads to two digits but never
                // truncates, so the year prints in full.
                sw.WriteLine(String.Format("Optimizer data, saved at: {0:00}/{1:00}/{2:00} {3:00}:{4:00}:{5:00}", data.TimeSaved.Day, data.TimeSaved.Month, data.TimeSaved.Year, data.TimeSaved.Hour, data.TimeSaved.Minute, data.TimeSaved.Second));
                sw.WriteLine(" ");
                // A null list counts as zero records, which gives a header with no blocks.
                int optimizerCount = data.OptimizerDataList != null ? data.OptimizerDataList.Count : 0;
                sw.WriteLine(String.Format("Saved {0} records:", optimizerCount));
                sw.WriteLine(" ");

                for (int i = 0; i < optimizerCount; i++)
                {
                    OptimizerTelemetryData optimizer = data.OptimizerDataList[i];

                    sw.WriteLine("------------------ Telem Record ------------------");
                    if (optimizer == null)
                    {
                        sw.WriteLine(String.Format("Index: {0:000}", i + 1));
                        sw.WriteLine("Bad Telemetry record - could not parse");
                    }
                    else
                    {
                        sw.WriteLine(String.Format(dm.Dictionary[OptimizerDataTableColumns.Index.ToString()] + ": {0:000}", i + 1));
                        sw.WriteLine(String.Format(dm.Dictionary[OptimizerDataTableColumns.OptimizerId.ToString()] + ": {0}", optimizer.OptimizerIDHex));
                        sw.WriteLine(String.Format(dm.Dictionary[OptimizerDataTableColumns.Power.ToString()] + ": {0}", optimizer.Power));
                        sw.WriteLine(String.Format(dm.Dictionary[OptimizerDataTableColumns.Vin.ToString()] + ": {0}", optimizer.VIn));
                        sw.WriteLine(String.Format(dm.Dictionary[OptimizerDataTableColumns.Vout.ToString()] + ": {0}", optimizer.VOut));
                        sw.WriteLine(String.Format(dm.Dictionary[OptimizerDataTableColumns.Iin.ToString()] + ": {0}", optimizer.IIn));

                        // A TelemTime still at its default value has year 1, so no telemetry time
                        // was set; in that case the dictionary's no-data message is printed
                        // instead of a time.
                        string time = DataManager.Instance.Dictionary["msgOptDataTableNoDataYet"];
                        DateTime t = optimizer.TelemTime;
                        if (t.Year != 1)
                        {
                            time = String.Format("{0}/{1}/{2} {3:00}:{4:00}:{5:00}", optimizer.TelemTime.Day, optimizer.TelemTime.Month, optimizer.TelemTime.Year, optimizer.TelemTime.Hour, optimizer.TelemTime.Minute, optimizer.TelemTime.Second);
                        }
                        sw.WriteLine(String.Format(dm.Dictionary[OptimizerDataTableColumns.Time.ToString()] + ": {0}", time));
                    }
                    sw.WriteLine(" ");
                }
            }
            catch (Exception) { /* Discard exception */ }
            finally
            {
                // The writer is closed before the underlying stream. Each close has its own try,
                // so a failure closing one still lets the other be closed.
                try
                {
                    sw.Close();
                    sw.Dispose();
                }
                catch (Exception) { /* Discard exception */ }
                finally
                {
                    sw = null;
                }

                try
                {
                    fs.Close();
                    fs.Dispose();
                }
                catch (Exception) { /* Discard exception */ }
                finally
                {
                    fs = null;
                }
            }
        }

        #endregion
    }
}
