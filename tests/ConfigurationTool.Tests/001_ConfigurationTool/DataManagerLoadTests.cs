/*
 * Runs DataManager.LoadData against the data folders under Paths. The cases are a first start from
 * empty folders, later starts where the files on disk are newer or older than the built-in data,
 * and a start after the last login time was stored ahead of the clock. Every start in the process
 * shares these files, so each test deletes folders or cleans up files to set up its case.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BellaZa.Common;
using ConfigurationTool.Src.Data;
using ConfigurationTool.Src.Data.DeviceModelData;
using ConfigurationTool.Src.Data.Versions;
using SelvaVio.Devices;
using Xunit;

// DataManager is one instance for the whole process, and the UI tests keep it connected for their
// whole collection: no two collections may run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ConfigurationTool.Tests.ToolTests
{
    public class DataManagerLoadTests
    {
        private static readonly string SETTINGS = Path.Combine(Paths.DATA_SOURCH_PATH_USER_SETTINGS, "usersettings.seus");
        private static readonly string MODELS = Path.Combine(Paths.DATA_SOURCE_PATH_MODELS, "deviceModelData.dmd");
        private static readonly string VERSIONS = Path.Combine(Paths.DATA_SOURCE_PATH_VERSIONS, "minimumDeviceVersions.mdv");

        /// <summary>
        /// Removes every folder LoadData fills, so the next LoadData behaves as a first start.
        /// </summary>
        private static void DeleteDataFolders()
        {
            foreach (string folder in new[] { Paths.DATA_SOURCH_PATH_USER_SETTINGS, Paths.DATA_SOURCH_PATH_LANGUAGES, Paths.DATA_SOURCE_PATH_MODELS,
                Paths.DATA_SOURCE_PATH_VERSIONS, Paths.DATA_SOURCE_PATH_UPGRADE, Paths.DATA_SOURCE_PATH_BOARD_REPLACEMENT, Paths.DATA_SOURCE_PATH_COMM_TESTER })
            {
                // Directory.Delete throws on a missing folder, so each one is checked first; true
                // also removes the files inside.
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void FirstStartCreatesEveryFileAndLaterStartsKeepOnlyNewerFiles()
        {
            DeleteDataFolders();
            DataManager.Instance.LoadData();

            Assert.True(File.Exists(SETTINGS));
            Assert.True(File.Exists(MODELS));
            Assert.True(File.Exists(VERSIONS));
            Assert.True(File.Exists(Path.Combine(Paths.DATA_SOURCE_PATH_VERSIONS, "ZalbeRaUpgradeBundleMinimumVersion.sus")));
            Assert.True(Directory.Exists(Paths.DATA_SOURCE_PATH_UPGRADE));
            Assert.True(Directory.Exists(Paths.DATA_SOURCE_PATH_BOARD_REPLACEMENT));
            Assert.True(Directory.Exists(Paths.DATA_SOURCE_PATH_COMM_TESTER));
            // Model 0 of VENUS maps back to index 0, so the loaded model list holds at least one
            // VENUS model.
            Assert.Equal(0, DataManager.Instance.DeviceModelInfo.GetIndex(DataManager.Instance.DeviceModelInfo.GetModel(0, DeviceType.VENUS), DeviceType.VENUS));
            Assert.NotNull(DataManager.Instance.MinimumDeviceVersions.GetMinimumDeviceVersion(DeviceType.PORTIA));

            // A model file newer than the embedded data is kept; an older versions file is replaced.
            DeviceModelInfo newerModels = new DeviceModelInfo(MODELS);
            // Version 99.0 is above the built-in data. The list is emptied so that keeping the
            // file shows: VENUS then has no list.
            newerModels.Version = new SWVersion(99, 0);
            newerModels.DeviceModelLists = new List<DeviceModelList>();
            newerModels.SaveDeviceModelInfo();
            MinimumDeviceVersions olderVersions = new MinimumDeviceVersions(VERSIONS);
            // Version 0.1 is below the built-in data, and its empty list would make the PORTIA
            // lookup fail if the file were kept.
            olderVersions.Version = new SWVersion(0, 1);
            olderVersions.MinDeviceVersions = new List<MinimumDeviceVersion>();
            olderVersions.SaveMinimumDeviceVersions();

            DataManager.Instance.LoadData();

            // Null shows that the newer, empty model file was kept instead of the built-in one.
            Assert.Null(DataManager.Instance.DeviceModelInfo.GetList(DeviceType.VENUS));
            Assert.NotNull(DataManager.Instance.MinimumDeviceVersions.GetMinimumDeviceVersion(DeviceType.PORTIA));
            MinimumDeviceVersions saved = new MinimumDeviceVersions(VERSIONS);
            saved.LoadMinimumDeviceVersions(VERSIONS);
            // Reading the file afresh shows the replacement was written back to disk, not only
            // held in memory.
            Assert.NotEmpty(saved.MinDeviceVersions);
        }

        [Fact]
        public void ClockSetBackFailsTheLoginTimeCheckAndKeepsTheLaterTime()
        {
            Directory.CreateDirectory(Paths.DATA_SOURCH_PATH_USER_SETTINGS);
            // A login time a day ahead makes it look to LoadData as if the clock went back since
            // the last login.
            DateTime later = DateTime.Now.AddDays(1);
            UserSettings settings = new UserSettings(SETTINGS);
            settings.SetLoginTime(later);
            settings.Save();

            try
            {
                DataManager.Instance.LoadData();

                Assert.False(DataManager.Instance.UserSettings.WasTimeCheckSuccessfulOnLogin);
                // The stored time stays at the later value rather than being overwritten with the
                // current time.
                Assert.Equal(later, new UserSettings(SETTINGS).GetLoginTime());
            }
            finally
            {
                // A failed check would warn at every later start in this folder.
                File.Delete(SETTINGS);
            }
        }
    }
}
