/*
 * The folders where the tool keeps its data files: user settings, languages, device models,
 * minimum versions, upgrade, board replacement and commissioning test files, and the instructions
 * that Support opens. All lie in the application's folder; DataManager creates them on start-up.
 */
using System;
using System.IO;

namespace ConfigurationTool.Src.Data
{
    public static class Paths
    {
        /// <summary>
        /// The folder the tool runs from; every path below is built on it.
        /// </summary>
        private static readonly string APPLICATION_PATH = AppDomain.CurrentDomain.BaseDirectory;

        public static readonly string DATA_SOURCH_PATH_USER_SETTINGS = Path.Combine(APPLICATION_PATH, "UserSettings");
        public static readonly string DATA_SOURCH_PATH_LANGUAGES = Path.Combine(APPLICATION_PATH, "Languages");
        public static readonly string DATA_SOURCE_PATH_MODELS = Path.Combine(APPLICATION_PATH, "Models");
        public static readonly string DATA_SOURCE_PATH_VERSIONS = Path.Combine(APPLICATION_PATH, "Versions");
        public static readonly string DATA_SOURCE_PATH_UPGRADE = Path.Combine(APPLICATION_PATH, "Upgrade");
        public static readonly string DATA_SOURCE_PATH_BOARD_REPLACEMENT = Path.Combine(APPLICATION_PATH, "BoardReplacement");
        public static readonly string DATA_SOURCE_PATH_COMM_TESTER = Path.Combine(APPLICATION_PATH, "CommissioningTest");
        public static readonly string DATA_SOURCE_PATH_APP_RESOURCES_INSTRUCTIONS = Path.Combine(APPLICATION_PATH, "Resources", "Instructions");
    }
}
