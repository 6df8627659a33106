/*
 * Checks SEStorage persistence in a temporary folder. A setting written through one SEUserSettings
 * instance must be read by a new one, and BinaryFile must refuse a file holding a serialized
 * Version with a SerializationException.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using SEStorage;
using Xunit;

namespace ConfigurationTool.Tests.SEStorageTests
{
    public class BinaryFileTests
    {
        [Fact]
        public void UserSettingsReadBackAndAFileOfAnotherTypeIsRefused()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                new SEUserSettings(folder)["port"] = 5000;
                Assert.Equal(5000, new SEUserSettings(folder)["port"]);

                string path = Path.Combine(folder, "other.bin");
                new BinaryFile().SaveObjectToFile(new Version(1, 2), path);
                Assert.Throws<SerializationException>(() => new BinaryFile().OpenFileAsObject(path));
            }
            finally
            {
                // The finally removes the folder and its files even when an assertion fails.
                Directory.Delete(folder, true);
            }
        }
    }
}
