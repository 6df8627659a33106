using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace SEStorage
{
	public class BinaryFile : Base.StorageItem
	{
        private const string DEFAULT_FILE_TYPE = "bin";

        public BinaryFile() { _defaultFileExtention = DEFAULT_FILE_TYPE; }

		protected override void SaveFileProcess(object obj, string path)
		{
            FileStream fs = null;
			try
			{
				fs = File.Open(path, FileMode.Create, FileAccess.ReadWrite);
				BinaryFormatter binFormat = new BinaryFormatter();
				binFormat.Serialize(fs, obj);
				fs.Close();
			}
			catch (Exception)
			{
				if (fs != null)
				{
					fs.Close();
					fs = null;
				}
				throw;
			}
		}

        protected override object OpenFileProcess(string path, object[] extraData)
        {
            object obj = null;
            FileStream fs = null;
            try
            {
                if (File.Exists(path))
                {
                    fs = File.Open(path, FileMode.Open, FileAccess.Read);
                    BinaryFormatter binFormat = new BinaryFormatter();
                    obj = binFormat.Deserialize(fs);
                    fs.Close();
                }
            }
            catch (Exception)
            {
                if (fs != null)
                {
                    fs.Close();
                    fs = null;
                }
                throw;
            }
            return obj;
        }
	}
}
