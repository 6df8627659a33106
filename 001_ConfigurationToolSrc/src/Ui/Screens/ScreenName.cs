/*
 * Names the tool's screens, numbered from zero at the status tab.
 */
namespace ConfigurationTool.Src.Ui.Screens
{
    public enum ScreenName
    {
        SE_TAB_PAGE_STATUS_NAME = 0,
        SE_TAB_PAGE_GRID_PARAMS_NAME,
        SE_TAB_PAGE_BOARD_PARAMS_NAME,
        SE_TAB_PAGE_UNIFIED_ACCESS_NAME,        
        SE_TAB_PAGE_OPT_NAME,
        SE_TAB_PAGE_TOOLS_NAME,
        SE_TAB_PAGE_TOOLS_UPGRADE_NAME,
        SE_TAB_PAGE_TOOLS_COMMISSIONING_TEST_NAME,
        SE_TAB_PAGE_TOOLS_BOARD_REPLACEMENT_NAME,
        SE_TAB_PAGE_TOOLS_ADVANCED_TECH_TOOLS,

        /// <summary>
        /// COUNT comes after the last screen, so it equals the number of screens, ten, and can size
        /// arrays indexed by screen.
        /// </summary>
        COUNT,

        /// <summary>
        /// The device list and title bar of the main window, not a tab; it comes after COUNT so it
        /// sizes no array.
        /// </summary>
        SE_RIBBON_BAR,
    }
}
