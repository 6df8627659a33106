/*
 * Runs the main window: a top menu of picture-box buttons, a device list of the master and its
 * slaves, and two nested tab controls (tbcMain, with tbcTools inside its Tools page) that host
 * nine SEUserControl views. Connecting goes through ConnectionForm and DataManager, and
 * DataManager's events drive the progress bar, UI locking and device-list rows. Selecting a device
 * pauses the old product, re-attaches every view's data connections and refreshes. RefreshUI
 * re-reads version and regional data, then BuildTabs shows only the pages GetRuleForScreen allows,
 * and SwitchScreen finalizes and updates the view of the current screen. Several boolean flags
 * mute event handlers while the code itself changes tab or row selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using ConfigurationTool.Src.Model.Devices.Base;
using ConfigurationTool.Src.Ui.Components;
using SelvaVio.Exceptions;
using GalroMex.SDP;
using SESecurity;
using ConfigurationTool.Properties;
using ConfigurationTool.Src.Data;

namespace ConfigurationTool.Src.Ui.Screens
{
    /// <summary>
    /// Device Configuration Tool - Main View
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Column positions in dgvDeviceList, in the order InitializeComponent adds the columns and
        /// AddDeviceToList passes row values. Casting a member to int gives the cell index, so
        /// reordering the columns means changing this enum too.
        /// </summary>
        private enum DeviceListColumns
        {
            ImageActivated,
            Image,
            /// <summary>
            /// Three-line text: ID with checksum, translated device type and, for the master only,
            /// the bracketed master tag.
            /// </summary>
            Name,
            /// <summary>
            /// Hidden column holding the comm board ID as decimal text; RemoveDeviceFromList finds
            /// rows by it.
            /// </summary>
            Type,
        }
        /// <summary>
        /// Top-bar buttons, used by the hover, press and click handlers to pick the label, picture
        /// box, image pair and action.
        /// </summary>
        private enum MenuButton
        {
            CONNECT,
            REFRESH,
            SUPPORT,
            PREFRENCES,
            EXIT,
            COUNT
        }
        /// <summary>
        /// Label colors: red while the pointer is over an enabled button, black otherwise, gray
        /// when disabled. In SetMenuButtonText the disabled color always wins over hover.
        /// </summary>
        private static Color COLOR_MENU_BUTTON_OVERHEAD = Color.Red;
        private static Color COLOR_MENU_BUTTON_NOT_OVERHEAD = Color.Black;
        private static Color COLOR_MENU_BUTTON_DISABLED = Color.Gray;
        /// <summary>
        /// Dictionary key for the text shown in brackets on the master's row of the device list.
        /// </summary>
        private const string DICTIONARY_KEY_MASTER_TAG = "deviceListMasterTag";
        /*Members*/
        private DataManager _dm = DataManager.Instance;
        /// <summary>
        /// Mirror of each top-bar button's enabled state. SetUITopMenu writes it and
        /// SetMenuButtonText reads it, so hovering a disabled button keeps its label gray.
        /// </summary>
        private bool _isMenuBtnConnectEnabled = true;
        private bool _isMenuBtnRefreshEnabled = true;
        private bool _isMenuBtnSupportEnabled = true;
        private bool _isMenuBtnPrefrencesEnabled = true;
        private bool _isMenuBtnExitEnabled = true;
        /// <summary>
        /// Readable names for the bool arguments of SetUI, SetUILock and RefreshScreen.
        /// RefreshScreen(true) refreshes every view; false refreshes only the current one.
        /// </summary>
        private const bool UI_LOCKED = true;
        private const bool UI_UN_LOCKED = false;
        private const bool REFRESH_ALL_SCREENS = true;
        private const bool REFRESH_CURRENT_SCREEN = false;
        /// <summary>
        /// Set by StartProgressBar and by the firmware upgrade start event. While true, the tab
        /// SelectedIndexChanged handlers put the previous tab back instead of switching screen.
        /// </summary>
        private bool _shouldTheMainTabBeLockedForChanges = false;
        private bool _shouldTheToolsTabBeLockedForChanges = false;
        /// <summary>
        /// Last tab index each handler accepted, used to undo a tab change made while the tabs are
        /// locked.
        /// </summary>
        private int _lastMainTabIndex = 0;
        private int _lastToolsTabIndex = 0;
        /// <summary>
        /// Cleared while the code itself changes SelectedIndex (in BuildTabs and in the undo inside
        /// the handlers), so that change does not trigger SwitchScreen.
        /// </summary>
        private bool _shouldTheMainTabIndexChangeBeActive = true;
        private bool _shouldTheToolsTabIndexChangeBeActive = true;
        /// <summary>
        /// Cleared while UpdateDeviceInList moves the row selection, so
        /// dgvDeviceList_SelectionChanged does not start a SwitchDevice.
        /// </summary>
        private bool _shouldSelectionChangeBeActive = true;
        /// <summary>
        /// Cleared while rows are added, removed or cleared. HandleUIBySpecialVersion returns at
        /// once while it is false, which also covers a SelectionChanged the grid raises during
        /// those edits.
        /// </summary>
        private bool _shouldVersionCheckBeEnabled = true;
        /// <summary>
        /// Transparent bitmap the size of SE_LOGO_ABRV_SM, built in OnLoad; GetImageByMode starts
        /// from it.
        /// </summary>
        private Image _emptyImage;

        /*Methods*/
        /// <summary>
        /// Constructor
        /// </summary>
        public MainForm()
        {
            // Only builds the controls; the DataManager subscriptions and the list
            // SelectionChanged handler are attached later, in OnLoad.
            InitializeComponent();
        }
        /// <summary>
        /// Subscribes this form to every DataManager notification. It is called once from OnLoad; a
        /// second call would attach each handler again.
        /// </summary>
        private void SetupDataConnections()
        {
            _dm.NotifyConnectStart += new DataManager.NotifyConnectStartEventHandler(dm_NotifyConnectStart);
            _dm.NotifyConnectMessage += new DataManager.NotifyConnectMessageEventHandler(dm_NotifyConnectMessage);
            _dm.NotifyConnectDone += new DataManager.NotifyConnectDoneEventHandler(dm_NotifyConnectDone);
            _dm.NotifyConnectFailed += new DataManager.NotifyConnectFailedEventHandler(dm_NotifyConnectFailed);
            _dm.NotifyDisconnect += new DataManager.NotifyDisconnectEventHandler(dm_NotifyDisconnect);
            _dm.NotifyTimeout += new DataManager.NotifyTimeoutEventHandler(dm_NotifyTimeout);
            _dm.NotifyNack += new DataManager.NotifyNackEventHandler(dm_NotifyNack);
            _dm.NotifyAckNotReceived += new DataManager.NotifyAckNotReceivedEventHandler(dm_NotifyAckNotReceived);
            _dm.NotifyDeviceAdded += new DataManager.NotifyDeviceAddedEventHandler(dm_NotifyDeviceAdded);
            _dm.NotifyDeviceRemoved += new DataManager.NotifyDeviceRemovedEventHandler(dm_NotifyDeviceRemoved);
            _dm.NotifyDevicesCleared += new DataManager.NotifyDevicesClearedEventHandler(dm_NotifyDevicesCleared);
            _dm.NotifySlavesCleared += new DataManager.NotifySlavesClearedEventHandler(dm_NotifySlavesCleared);
            _dm.NotifyDevicesNotReached += new DataManager.NotifyDevicesNotReachedEventHandler(dm_NotifyDevicesNotReached);
        }
        /// <summary>
        /// Reloads every fixed text from the current language dictionary and reflects the
        /// connection state. It is called after a language change and after connecting or
        /// disconnecting.
        /// </summary>
        private void UpdateScreenTexts()
        {
            SEStorage.SEDictionary dictionary = _dm.Dictionary;
            // The title is the dictionary text for the form's Name, plus the version and a BETA
            // suffix; version 2.0 gives '<text> v2.0 BETA'.
            BellaZa.Common.SWVersion version = _dm.ApplicationVersion;
            /* Update items */
            this.Text                           = string.Format("{0} v{1}.{2}", dictionary[Name], version.Major, version.Minor) + " BETA";
            /* Top Bar */
            lblTopBarMiddleMainStatus.Text      = dictionary[lblTopBarMiddleMainStatus.Name];
            // The key is connectionStatusOnline or connectionStatusOffline, depending on
            // _dm.Connected.
            lblTopBarMiddleMainStatusValue.Text = _dm.Dictionary["connectionStatus" + (_dm.Connected ? "Online" : "Offline")];
            // Connection details are shown only while connected, built from the data last used to
            // connect; offline the label is left empty.
            lblTopBarMiddleMainStatusConnectionDetails.Text = (_dm.Connected ? GetConnectionDataRepresentation(_dm.LastConnectionDataUsedToConnect) : "");
            // The key is the control name plus Disconnect or Connect, so the one button reads as
            // the action it will perform next.
            lblTopBarMiddleMainConnect.Text     = dictionary[lblTopBarMiddleMainConnect.Name + (_dm.Connected? "Disconnect" : "Connect")];
            lblTopBarMiddleMainRefresh.Text     = dictionary[lblTopBarMiddleMainRefresh.Name];
            lblTopBarMiddleMainSupport.Text     = dictionary[lblTopBarMiddleMainSupport.Name];
            lblTopBarMiddleMainPrefrences.Text  = dictionary[lblTopBarMiddleMainPrefrences.Name];
            lblTopBarMiddleMainExit.Text        = dictionary[lblTopBarMiddleMainExit.Name];
            /* Aux Window */
            lblStatusDeviceListHeader.Text      = dictionary[lblStatusDeviceListHeader.Name];
            colDevListImg.HeaderText            = dictionary[colDevListImg.Name];
            colDevListName.HeaderText           = dictionary[colDevListName.Name];
            colDevListType.HeaderText           = dictionary[colDevListType.Name];
            // Rows are rewritten here too, because they hold the translated device type and master
            // tag.
            UpdateDevicesInList();
            /* Main Window */ 
            lblStatusDeviceDataHeader.Text      = dictionary[lblStatusDeviceDataHeader.Name];
            // Tab captions are set only for pages currently inside their tab control. Any
            // exception from the lookups is swallowed, so a missing text never stops the rest of
            // the update.
            try
            {
                if( tbcMain.Contains( tpDeviceDataSystemInfo ) ) { tpDeviceDataSystemInfo.Text = dictionary[tpDeviceDataSystemInfo.Name]; }
                if (tbcMain.Contains(tpDeviceDataGridParams)) { tpDeviceDataGridParams.Text = dictionary[tpDeviceDataGridParams.Name]; }
                if (tbcMain.Contains(tpDeviceDataOptimizerData)) { tpDeviceDataOptimizerData.Text = dictionary[tpDeviceDataOptimizerData.Name]; }
                if (tbcMain.Contains(tpDeviceDataTools)) { tpDeviceDataTools.Text = dictionary[tpDeviceDataTools.Name]; }
                if (tbcTools.Contains(tpDeviceDataToolsFirmwareUpgrade)) { tpDeviceDataToolsFirmwareUpgrade.Text = dictionary[tpDeviceDataToolsFirmwareUpgrade.Name]; }
                if (tbcTools.Contains(tpDeviceDataToolsCommTest)) { tpDeviceDataToolsCommTest.Text = dictionary[tpDeviceDataToolsCommTest.Name]; }
                if (tbcTools.Contains(tpDeviceDataToolsBoardReplacement)) { tpDeviceDataToolsBoardReplacement.Text = dictionary[tpDeviceDataToolsBoardReplacement.Name]; }
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Colors a menu label for its hover state; a button outside the switch leaves everything
        /// unchanged.
        /// </summary>
        private void SetMenuButtonText(MenuButton button, bool isOverhead)
        {
            Label lbl = null;
            bool isEnabled = true;
            switch( button )
            {
                case MenuButton.CONNECT: lbl = lblTopBarMiddleMainConnect; isEnabled = _isMenuBtnConnectEnabled; break;
                case MenuButton.REFRESH: lbl = lblTopBarMiddleMainRefresh; isEnabled = _isMenuBtnRefreshEnabled; break;
                case MenuButton.SUPPORT: lbl = lblTopBarMiddleMainSupport; isEnabled = _isMenuBtnSupportEnabled; break;
                case MenuButton.PREFRENCES: lbl = lblTopBarMiddleMainPrefrences; isEnabled = _isMenuBtnPrefrencesEnabled; break;
                case MenuButton.EXIT: lbl = lblTopBarMiddleMainExit; isEnabled = _isMenuBtnExitEnabled; break;
            }
            if (lbl == null)
            {
                return;
            }
            lbl.ForeColor = (!isEnabled ? COLOR_MENU_BUTTON_DISABLED : (isOverhead ? COLOR_MENU_BUTTON_OVERHEAD : COLOR_MENU_BUTTON_NOT_OVERHEAD));
        }
        /// <summary>
        /// Swaps the button's background between its pressed and released image on mouse down and
        /// up.
        /// </summary>
        private void SetMenuButtonImage(MenuButton button, bool isDown)
        {
            PictureBox pb = null;
            switch (button)
            {
                case MenuButton.CONNECT: pb = pbTopBarMiddleMainConnect; break;
                case MenuButton.REFRESH: pb = pbTopBarMiddleMainRefresh; break;
                case MenuButton.SUPPORT: pb = pbTopBarMiddleMainSupport; break;
                case MenuButton.PREFRENCES: pb = pbTopBarMiddleMainPrefrences; break;
                case MenuButton.EXIT: pb = pbTopBarMiddleMainExit; break;
            }
            if (pb == null)
            {
                return;
            }
            pb.BackgroundImage = GetMenuButtonImage(button, isDown);
        }
        /// <summary>
        /// Returns the pressed or released resource for a button, or null for a value outside the
        /// switch.
        /// </summary>
        private Image GetMenuButtonImage(MenuButton button, bool isPressed)
        {
            Image image = null;
            switch( button )
            {
                case MenuButton.CONNECT: image = (isPressed? Properties.Resources.btn_topbar_connect_pressed : Properties.Resources.btn_topbar_connect_release); break;
                case MenuButton.REFRESH: image = (isPressed? Properties.Resources.btn_topbar_refresh_pressed : Properties.Resources.btn_topbar_refresh_release); break;
                case MenuButton.SUPPORT: image = (isPressed? Properties.Resources.btn_topbar_support_pressed : Properties.Resources.btn_topbar_support_release); break;
                case MenuButton.PREFRENCES: image = (isPressed ? Properties.Resources.btn_topbar_prefrences_pressed : Properties.Resources.btn_topbar_prefrences_release); break;
                case MenuButton.EXIT: image = (isPressed ? Properties.Resources.btn_topbar_exit_pressed : Properties.Resources.btn_topbar_exit_release); break;
            }
            return image;
        }
        /// <summary>
        /// Maps a screen to its tab page; a screen with no page, such as COUNT, gives null.
        /// </summary>
        private TabPage GetTabPageByScreenName(ScreenName screenName)
        {
            TabPage tp = null;
            switch( screenName )
            {
                case ScreenName.SE_TAB_PAGE_STATUS_NAME: tp = tpDeviceDataSystemInfo; break;
                case ScreenName.SE_TAB_PAGE_GRID_PARAMS_NAME: tp =  tpDeviceDataGridParams; break;
                case ScreenName.SE_TAB_PAGE_BOARD_PARAMS_NAME: tp = tpDeviceDataBoardParams; break;
                case ScreenName.SE_TAB_PAGE_UNIFIED_ACCESS_NAME: tp = tpDeviceDataUnifiedAccessControl; break;
                case ScreenName.SE_TAB_PAGE_OPT_NAME: tp = tpDeviceDataOptimizerData; break;
                case ScreenName.SE_TAB_PAGE_TOOLS_NAME: tp = tpDeviceDataTools; break;
                case ScreenName.SE_TAB_PAGE_TOOLS_UPGRADE_NAME: tp = tpDeviceDataToolsFirmwareUpgrade; break;
                case ScreenName.SE_TAB_PAGE_TOOLS_COMMISSIONING_TEST_NAME: tp = tpDeviceDataToolsCommTest; break;
                case ScreenName.SE_TAB_PAGE_TOOLS_BOARD_REPLACEMENT_NAME: tp = tpDeviceDataToolsBoardReplacement; break;
                case ScreenName.SE_TAB_PAGE_TOOLS_ADVANCED_TECH_TOOLS: tp = tpDeviceDataToolsAdvancedTechTools; break;
            }
            return tp;
        }
        /// <summary>
        /// Reverse of GetTabPageByScreenName; a page that matches none of them gives
        /// ScreenName.COUNT.
        /// </summary>
        private ScreenName GetScreenNameByTabPage(TabPage tp)
        {
            ScreenName screenName = ScreenName.COUNT;
            if (tp.Equals(tpDeviceDataSystemInfo)) { screenName = ScreenName.SE_TAB_PAGE_STATUS_NAME; }
            else if (tp.Equals(tpDeviceDataGridParams)) { screenName = ScreenName.SE_TAB_PAGE_GRID_PARAMS_NAME; }
            else if (tp.Equals(tpDeviceDataBoardParams)) { screenName = ScreenName.SE_TAB_PAGE_BOARD_PARAMS_NAME; }
            else if (tp.Equals(tpDeviceDataUnifiedAccessControl)) { screenName = ScreenName.SE_TAB_PAGE_UNIFIED_ACCESS_NAME; }
            else if (tp.Equals(tpDeviceDataOptimizerData)) { screenName = ScreenName.SE_TAB_PAGE_OPT_NAME; }
            else if (tp.Equals(tpDeviceDataTools)) { screenName = ScreenName.SE_TAB_PAGE_TOOLS_NAME; }
            else if (tp.Equals(tpDeviceDataToolsFirmwareUpgrade)) { screenName = ScreenName.SE_TAB_PAGE_TOOLS_UPGRADE_NAME; }
            else if (tp.Equals(tpDeviceDataToolsCommTest)) { screenName = ScreenName.SE_TAB_PAGE_TOOLS_COMMISSIONING_TEST_NAME; }
            else if (tp.Equals(tpDeviceDataToolsBoardReplacement)) { screenName = ScreenName.SE_TAB_PAGE_TOOLS_BOARD_REPLACEMENT_NAME; }
            else if (tp.Equals(tpDeviceDataToolsAdvancedTechTools)) { screenName = ScreenName.SE_TAB_PAGE_TOOLS_ADVANCED_TECH_TOOLS; }
            return screenName;
        }
        /// <summary>
        /// Decides whether a screen is shown for the product. Tools and Firmware Upgrade are always
        /// shown. Every other page also needs the product to meet its minimum versions, plus its
        /// own condition: grid parameters need an Inverter, optimizer data a SEPLCAbleDevice, and
        /// unified access at least master access. Board parameters need master access on a
        /// connection that is not remote. The commissioning test needs an inverter whose regional
        /// CountryIndex is 7 or 50, board replacement needs support for it, and advanced technician
        /// also needs a replaceable COMM board and at least tech access.
        /// </summary>
        private bool GetRuleForScreen(ScreenName screenName, SEProduct selectedProduct) // The UI Visibility constraints are here
        {
            bool retVal = false;
            // selectedProduct must be non-null. Every flag below is read from it before the
            // switch, so each call queries them all, whatever screen is asked about.
            bool versionOk = selectedProduct.IsOkByVersions(_dm.MinimumDeviceVersions);
            bool isPlcAble = selectedProduct is SEPLCAbleDevice;
            bool isInverter = selectedProduct is Inverter;
            // CountryIndex is read only for an Inverter, because the && stops before the cast when
            // isInverter is false.
            bool isInverterCommissioningTestSupportedCountry = (isInverter && (((Inverter)selectedProduct).DataRegionalInverter.CountryIndex == 7 || ((Inverter)selectedProduct).DataRegionalInverter.CountryIndex == 50));
            bool isRemote = _dm.CommManager.ConnectedRemotely.Value;
            bool isBoardReplacementSupported = selectedProduct.IsBoardReplacementSupported();
            bool isBoardReplacable = selectedProduct.IsBoardReplacable(SelvaVio.Devices.DeviceType.COMM);
            bool isAtLeastTech = LoginItem.IsAtLeastTech(selectedProduct.AccessLevelData.AccessLevel, true);
            bool isAtLeastMasterAccess = LoginItem.IsAtLeastMasterAccess(selectedProduct.AccessLevelData.AccessLevel);
            switch (screenName)
            {
                case ScreenName.SE_TAB_PAGE_STATUS_NAME: retVal = versionOk; break;
                case ScreenName.SE_TAB_PAGE_GRID_PARAMS_NAME: retVal = versionOk && isInverter; break;
                case ScreenName.SE_TAB_PAGE_BOARD_PARAMS_NAME: retVal = versionOk && isAtLeastMasterAccess && !isRemote; break;
                case ScreenName.SE_TAB_PAGE_UNIFIED_ACCESS_NAME: retVal = versionOk && isAtLeastMasterAccess; break;
                case ScreenName.SE_TAB_PAGE_OPT_NAME: retVal = versionOk && isPlcAble; break;
                case ScreenName.SE_TAB_PAGE_TOOLS_NAME: retVal = true; break;
                case ScreenName.SE_TAB_PAGE_TOOLS_UPGRADE_NAME: retVal = true; break;
                case ScreenName.SE_TAB_PAGE_TOOLS_COMMISSIONING_TEST_NAME: retVal = versionOk && isInverterCommissioningTestSupportedCountry; break;
                case ScreenName.SE_TAB_PAGE_TOOLS_BOARD_REPLACEMENT_NAME: retVal = versionOk && isBoardReplacementSupported ; break;
                // The tech level is checked only after the version and both board-replacement
                // checks pass; otherwise the result is false.
                case ScreenName.SE_TAB_PAGE_TOOLS_ADVANCED_TECH_TOOLS: retVal = (versionOk && isBoardReplacementSupported && isBoardReplacable? isAtLeastTech: false); break;
            }
            return retVal;
        }
        /// <summary>
        /// Tools child pages live in tbcTools and every other page in tbcMain; BuildTabs uses this
        /// to know where to insert a page.
        /// </summary>
        private TabControl GetTbcForScreen(ScreenName screenName)
        {
            TabControl tbc = null;
            switch (screenName)
            {
                case ScreenName.SE_TAB_PAGE_STATUS_NAME: tbc = tbcMain; break;
                case ScreenName.SE_TAB_PAGE_GRID_PARAMS_NAME: tbc = tbcMain; break;
                case ScreenName.SE_TAB_PAGE_BOARD_PARAMS_NAME: tbc = tbcMain; break;
                case ScreenName.SE_TAB_PAGE_UNIFIED_ACCESS_NAME: tbc = tbcMain; break;
                case ScreenName.SE_TAB_PAGE_OPT_NAME: tbc = tbcMain; break;
                case ScreenName.SE_TAB_PAGE_TOOLS_NAME: tbc = tbcMain; break;
                case ScreenName.SE_TAB_PAGE_TOOLS_UPGRADE_NAME: tbc = tbcTools; break;
                case ScreenName.SE_TAB_PAGE_TOOLS_COMMISSIONING_TEST_NAME: tbc = tbcTools; break;
                case ScreenName.SE_TAB_PAGE_TOOLS_BOARD_REPLACEMENT_NAME: tbc = tbcTools; break;
                case ScreenName.SE_TAB_PAGE_TOOLS_ADVANCED_TECH_TOOLS: tbc = tbcTools; break;
            }
            return tbc;
        }
        /// <summary>
        /// Tests every ScreenName from 0 up to COUNT in numeric order. The result, and so the order
        /// in which BuildTabs inserts pages, follows the enum order.
        /// </summary>
        private ScreenName[] GetScreensForProduct(SEProduct selectedProduct)
        {
            ScreenName[] screens = null;
            List<ScreenName> screensLst = new List<ScreenName>(0);
            for (int i = 0, size = (int)ScreenName.COUNT; i < size; i++ )
            {
                ScreenName screenName = (ScreenName)i;
                if (GetRuleForScreen(screenName, selectedProduct))
                {
                    screensLst.Add(screenName);
                }
            }
            screens = screensLst.ToArray();
            return screens;
        }
        /// <summary>
        /// tabIndex must be a valid index into tbc.TabPages.
        /// </summary>
        private ScreenName GetScreenName(int tabIndex, TabControl tbc)
        {
            TabPage tp = tbc.TabPages[tabIndex];
            ScreenName screenName = GetScreenNameByTabPage(tp);
            return screenName;
        }
        /// <summary>
        /// Removes from tbc every page whose screen is not in existingScreens. One combined list
        /// serves both tab controls, because each page belongs to one control and maps to its own
        /// screen.
        /// </summary>
        private void RemoveNonRelevantTabPages(TabControl tbc, ScreenName[] existingScreens)
        {
            List<ScreenName> existingScreensLst = existingScreens.ToList();
            // Pages are collected first and removed afterwards, so the index loop never runs over
            // a collection that is shrinking under it.
            List<TabPage> tabsToRemove = new List<TabPage>(0);
            for (int i = 0, size = tbc.TabPages.Count; i < size; i++)
            {
                TabPage tp = tbc.TabPages[i];
                ScreenName screenName = GetScreenNameByTabPage(tp);
                if (!existingScreensLst.Contains(screenName))
                {
                    tabsToRemove.Add(tp);
                }
            }
            for (int i = 0, size = tabsToRemove.Count; i < size; i++)
            {
                TabPage tp = tabsToRemove[i];
                tbc.TabPages.Remove(tp);
            }
        }
        /// <summary>
        /// When the main tab shows Tools, the current screen is the selected child page of
        /// tbcTools; otherwise it is the main page. So when both controls have a selection it never
        /// returns SE_TAB_PAGE_TOOLS_NAME, which matters because GetUserControl has no view for
        /// that screen.
        /// </summary>
        private ScreenName GetCurrentScreen()
        {
            ScreenName currentScreen = ScreenName.COUNT;
            ScreenName mainScreen = GetScreenName(tbcMain.SelectedIndex, tbcMain);
            ScreenName childScreen = GetScreenName(tbcTools.SelectedIndex, tbcTools);
            if (mainScreen == ScreenName.SE_TAB_PAGE_TOOLS_NAME)
            {
                currentScreen = childScreen;
            }
            else
            {
                currentScreen = mainScreen;
            }
            return currentScreen;
        }
        /// <summary>
        /// Returns COUNT when no screen passes. With the current rules Tools and Firmware Upgrade
        /// always pass, so the first passing entry in enum order is returned.
        /// </summary>
        private ScreenName GetFirstAvailableScreen(SEProduct selectedProduct)
        {
            ScreenName[] screens = GetScreensForProduct(selectedProduct);
            if (screens == null || screens.Length <= 0)
            {
                return ScreenName.COUNT;
            }
            return screens[0];
        }
        /// <summary>
        /// Maps a screen to the view hosted on its page; SE_TAB_PAGE_TOOLS_NAME and COUNT give
        /// null.
        /// </summary>
        private SEUserControl GetUserControl(ScreenName screen)
        {
            SEUserControl ucToGet = null;
            switch (screen)
            {
                case ScreenName.SE_TAB_PAGE_STATUS_NAME              : ucToGet = systemInformationView; break;
                case ScreenName.SE_TAB_PAGE_GRID_PARAMS_NAME         : ucToGet = gridParametersView; break;
                case ScreenName.SE_TAB_PAGE_BOARD_PARAMS_NAME        : ucToGet = boardParametersView; break;
                case ScreenName.SE_TAB_PAGE_UNIFIED_ACCESS_NAME     : ucToGet = unifiedAccessView; break;
                case ScreenName.SE_TAB_PAGE_OPT_NAME                 : ucToGet = optimizersView; break;
                case ScreenName.SE_TAB_PAGE_TOOLS_UPGRADE_NAME       : ucToGet = firmwareUpgradeView; break;
                case ScreenName.SE_TAB_PAGE_TOOLS_COMMISSIONING_TEST_NAME: ucToGet = commissioningTestView; break;
                case ScreenName.SE_TAB_PAGE_TOOLS_BOARD_REPLACEMENT_NAME: ucToGet = boardReplacementView; break;
                case ScreenName.SE_TAB_PAGE_TOOLS_ADVANCED_TECH_TOOLS: ucToGet = advancedTechnicianView; break;
            }
            return ucToGet;
        }

        /// <summary>
        /// Runs the action behind a top-bar button; a value outside the switch, such as COUNT, does
        /// nothing.
        /// </summary>
        private void HandleMenuButtonAction(MenuButton button)
        {
            switch (button)
            {
                case MenuButton.CONNECT: HandleConnect(); break;
                case MenuButton.REFRESH: HandleRefresh(); break;
                case MenuButton.SUPPORT: HandleSupport(); break;
                case MenuButton.PREFRENCES: HandlePrefrences(); break;
                case MenuButton.EXIT: HandleExit(); break;
            }
        }
        /// <summary>
        /// One button toggles: it connects when DataManager reports no connection and disconnects
        /// otherwise.
        /// </summary>
        private void HandleConnect()
        {
            if (!_dm.IsConnected())
            {
                Connect();
            }
            else
            {
                Disconnect();
            }
        }
        /// <summary>
        /// Refreshes only the current screen's view, though the version and regional data are still
        /// re-read and the tabs rebuilt. A lost connection resets the UI through Disconnect, hides
        /// the progress bar and tells the user.
        /// </summary>
        private void HandleRefresh()
        {
            try
            {
                RefreshScreen(REFRESH_CURRENT_SCREEN);
            }
            catch (SEExceptionConnectionLostException)
            {
                Disconnect();
                EndProgressBar();
                MessageBox.Show(_dm.Dictionary["generalMessageConnectionLostErrorMessage"], _dm.Dictionary["generalMessageConnectionLostErrorHeader"], MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }
        /// <summary>
        /// Opens the support dialog as a modal child of this form.
        /// </summary>
        private void HandleSupport()
        {
            SupportForm frm = new SupportForm();
            frm.ShowDialog(this);
        }
        /// <summary>
        /// Opens the options dialog with the selected product's access data, or DataManager's when
        /// nothing is selected. On OK it reapplies the texts after a language change and spreads
        /// any newly attained access level. It then refreshes every screen, so tab visibility
        /// follows the new level.
        /// </summary>
        private void HandlePrefrences()
        {
            SEProduct selectedProduct = _dm.GetSelectedProduct();
            OptionsForm frm = new OptionsForm(selectedProduct == null?  _dm.AccessLevelData : selectedProduct.AccessLevelData);
            DialogResult res = frm.ShowDialog(this);
            if (res == DialogResult.OK)
            {
                if (frm.WasLangaugeChanged)
                {
                    UpdateScreenTexts();
                }
                if (frm.AccessLevelDataAttained != null)              
                {
                    AccessLevelData accAttained = frm.AccessLevelDataAttained;
                    // A level valid for all devices goes to DataManager and to every product, each
                    // receiving its own new AccessLevelData; otherwise only the selected product,
                    // if any, gets it.
                    if (LoginItem.IsAccessLevelForAllDevices(accAttained.AccessLevel, accAttained.UserName))
                    {
                        _dm.AccessLevelData = new AccessLevelData(accAttained);
                        if (_dm.Products != null)
                        {
                            foreach (SEProduct product in _dm.Products)
                            {
                                product.AccessLevelData = new AccessLevelData(accAttained);
                            }
                        }
                    }
                    else if (selectedProduct != null)
                    {
                        selectedProduct.AccessLevelData = new AccessLevelData(accAttained);
                    }
                }
                try
                {
                   RefreshScreen(REFRESH_ALL_SCREENS);
                }
                catch (SEExceptionConnectionLostException)
                {
                    Disconnect();
                    EndProgressBar();
                    MessageBox.Show(_dm.Dictionary["generalMessageConnectionLostErrorMessage"], _dm.Dictionary["generalMessageConnectionLostErrorHeader"], MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
            }
        }
        /// <summary>
        /// Closes the form, which ends the application's main window.
        /// </summary>
        private void HandleExit()
        {
            Close();
        }
        /// <summary>
        /// Clears all views, asks for connection settings and saves them on OK, then connects
        /// through DataManager. Cancelling, or failing to connect, leaves the tabs hidden and both
        /// tab controls at index 0.
        /// </summary>
        private void Connect()
        {
            ClearScreens();

            // The dialog gets a new ConnectionData built from the saved one. The saved settings
            // are replaced only when the user confirms.
            ConnectionData lastConnectionData = new ConnectionData(_dm.UserSettings.LastConnectionData);
            ConnectionData connectionData = null;
            ConnectionForm frm = new ConnectionForm(_dm.AccessLevelData, lastConnectionData);
            DialogResult res = frm.ShowDialog(this);
            if (res == DialogResult.OK)
            {
                connectionData = new ConnectionData(frm.SelectedConnectionData);
                _dm.UserSettings.LastConnectionData = connectionData;
                _dm.UserSettings.ShowConnectionOnStart = frm.ShouldShowAtStart;
                _dm.UserSettings.IsSerialConnectionManualByDefault = frm.ShouldBeManualOnSerialByDefault;
                _dm.UserSettings.Save();
            }
            else
            {
                connectionData = null;
            }
            if (connectionData == null) // No data (user closed connection dialog)
            {
                tbcMain.Visible = false;
                tbcMain.SelectedIndex = 0;
                tbcTools.SelectedIndex = 0;
                ClearScreens();
                UpdateScreenTexts(); // in order to erase connection details if needed
                return;
            }

            // Returns whether the connection was made; product selection and tab setup follow only
            // on success.
            bool isConnected = _dm.Connect(connectionData);
            if (isConnected)
            {
                ScreenName screenName;
                SEProduct selectedProduct = _dm.GetSelectedProduct();
                // If the main tab is not at index 0, setting it to 0 raises SelectedIndexChanged,
                // and that handler calls SwitchScreen. If it already is 0, no event would fire, so
                // the first available screen is switched to directly.
                if (tbcMain.SelectedIndex != 0)
                {
                    tbcMain.SelectedIndex = 0;
                    tbcTools.SelectedIndex = 0;
                }
                else
                {
                    screenName = GetFirstAvailableScreen(selectedProduct);
                    SwitchScreen(screenName);
                }
                tbcMain.Visible = true;
                HandleUIBySpecialVersion(selectedProduct);
            }
            else
            {
                // Resets the tabs and views the same way as a cancelled dialog, and then
                // disconnects DataManager as well.
                tbcMain.Visible = false;
                tbcMain.SelectedIndex = 0;
                tbcTools.SelectedIndex = 0;
                ClearScreens();
                _dm.Disconnect();
            }
            UpdateScreenTexts(); // in order to update connection details if needed
        }
        /// <summary>
        /// Hides the tabs before disconnecting, then resets both tab controls and the views.
        /// Afterwards Connect, Support, Preferences and Exit stay usable while Refresh, the device
        /// list and the tabs are locked, the same state OnLoad starts with.
        /// </summary>
        private void Disconnect()
        {
            tbcMain.Visible = false;
            _dm.Disconnect();
            tbcMain.SelectedIndex = 0;
            tbcTools.SelectedIndex = 0;
            ClearScreens();
            UpdateScreenTexts(); // in order to erase\fill connection details if needed
            SetUI(false, true, false, true, true);
        }
        /// <summary>
        /// Moves the selection to another product, by its position in dgvDeviceList. First the old
        /// product's current view is finalized, the product is paused and every view is detached.
        /// Then the new product is selected, the views are attached, it is started or resumed and
        /// all screens are refreshed. On failure the old product is restored the same way and the
        /// error is reported by its type.
        /// </summary>
        private void SwitchDevice(int newDeviceIndex, bool isByUser)
        {
            // An index past the product list, or having no product list at all, is ignored without
            // locking the UI.
            if (_dm.Products == null || newDeviceIndex >= _dm.Products.Count)
            {
                return;
            }
            SetUILock(UI_LOCKED);
            int oldDeviceIndex = _dm.SelectedProductIndex;
            // With no product selected yet, index 0 is taken as the old product, so the pause and
            // detach steps below have one to act on.
            if (_dm.SelectedProductIndex == -1 && _dm.Products.Count > 0)
            {
                _dm.SelectedProductIndex = 0;
            }
            SEProduct selectedProduct = _dm.GetSelectedProduct();
            try
            {
                // Both tab controls go back to their first page before the switch.
                tbcMain.SelectedIndex = 0;
                tbcTools.SelectedIndex = 0;
                if (selectedProduct != null)
                {
                    FinalizeUI(selectedProduct);
                    _dm.PauseDevice(selectedProduct);
                    ClearDeviceDataConnection();
                }
                _dm.SelectedProductIndex = newDeviceIndex;
                selectedProduct = _dm.GetSelectedProduct();
                SetupDeviceDataConnection();
                _dm.StartResumeDevice(selectedProduct);
                RefreshScreen(REFRESH_ALL_SCREENS);
                UpdateDevicesInList();
                // Only a switch started from the list runs the special-version handling; switches
                // made during error recovery pass false.
                if (isByUser)
                {
                    HandleUIBySpecialVersion(selectedProduct);
                }
            }
            catch (Exception exception)
            {
                // Recovery restores the previous product and then rethrows inside this nested try,
                // so the typed catches below choose the message. If a recovery step throws, that
                // exception is the one classified.
                try
                {
                    _dm.SelectedProductIndex = oldDeviceIndex;
                    tbcMain.SelectedIndex = 0;
                    tbcTools.SelectedIndex = 0;
                    newDeviceIndex = 0;
                    selectedProduct = _dm.GetSelectedProduct();
                    SetupDeviceDataConnection();
                    _dm.StartResumeDevice(selectedProduct);
                    RefreshScreen(REFRESH_ALL_SCREENS);
                    UpdateDevicesInList();
                    // In the recovery path the special-version handling runs only for switches not
                    // started by the user.
                    if (!isByUser)
                    {
                        HandleUIBySpecialVersion(selectedProduct);
                    }
                    throw exception;
                }
                catch (SEExceptionCommandNackReceived) { MessageBox.Show(_dm.Dictionary["generalMessageOnSwitchDeviceErrorMessageNack"], _dm.Dictionary["generalMessageOnSwitchDeviceErrorHeader"], MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1); }
                catch (SEExceptionCommandAckNotReceived) { MessageBox.Show(_dm.Dictionary["generalMessageOnSwitchDeviceErrorMessageAckNotReceived"], _dm.Dictionary["generalMessageOnSwitchDeviceErrorHeader"], MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1); }
                catch (SEExceptionCommandNotSupportedException) { MessageBox.Show(_dm.Dictionary["generalMessageOnSwitchDeviceErrorMessageCommandNotSupported"], _dm.Dictionary["generalMessageOnSwitchDeviceErrorHeader"], MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1); }
                catch (TimeoutException) { MessageBox.Show(_dm.Dictionary["generalMessageOnSwitchDeviceErrorMessageTimeout"], _dm.Dictionary["generalMessageOnSwitchDeviceErrorHeader"], MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1); }
                catch (SEExceptionConnectionLostException)
                {
                    Disconnect();
                    EndProgressBar();
                    MessageBox.Show(_dm.Dictionary["generalMessageConnectionLostErrorMessage"], _dm.Dictionary["generalMessageConnectionLostErrorHeader"], MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return;// In this case we don't want to re-enable the buttons, since a disconnect has occured, and we did that job already.
                }
                catch (Exception) { MessageBox.Show(_dm.Dictionary["generalMessageOnSwitchDeviceErrorMessageGeneralError"], _dm.Dictionary["generalMessageOnSwitchDeviceErrorHeader"], MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1); }
                finally
                {
                    // Whatever happened, the old index is selected again and newDeviceIndex
                    // becomes 0, which re-enables the list refresh button below.
                    _dm.SelectedProductIndex = oldDeviceIndex;
                    tbcMain.SelectedIndex = 0;
                    tbcTools.SelectedIndex = 0;
                    newDeviceIndex = 0;
                }
            }
            SetUILock(UI_UN_LOCKED);
            // The list refresh button is enabled only when the master, index 0, ends up selected,
            // or after a failed switch.
            btnStatusDeviceListRefresh.Enabled = (newDeviceIndex == 0);
        }
        /// <summary>
        /// Applies the current screen to the selected product. It finalizes the view, passes it the
        /// product's comm-board version, reloads its texts and loads its data, all through the view
        /// GetCurrentScreen returns rather than the screenName argument. With no selected product
        /// nothing is updated and the UI is only unlocked.
        /// </summary>
        private void SwitchScreen(ScreenName screenName)
        {
            // The UI stays locked while the view talks to the device.
            SetUILock(UI_LOCKED);
            SEProduct selectedProduct = null;
            try
            {
                selectedProduct = _dm.GetSelectedProduct();
                if (selectedProduct != null)
                {
                    FinalizeUI(selectedProduct);
                }
                if (selectedProduct != null)
                {
                    UpdateUIByVersion(selectedProduct);
                    UpdateUITexts();
                    UpdateUI(screenName, selectedProduct);
                }
                SetUILock(UI_UN_LOCKED);
            }
            catch (Exception exception)
            {
                // wasProductMaster starts true, so a failure while reading the index still takes
                // the master path. Rethrowing inside the nested try lets the typed catches choose
                // the message.
                bool wasProductMaster = true;
                try
                {
                    wasProductMaster = _dm.SelectedProductIndex == 0;
                    throw exception;
                }
                catch (SEExceptionCommandNackReceived) { MessageBox.Show(_dm.Dictionary["generalMessageOnSwitchScreenErrorMessageNack"], _dm.Dictionary["generalMessageOnSwitchScreenErrorHeader"], MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1); SetUILock(UI_UN_LOCKED); }
                catch (SEExceptionCommandAckNotReceived) { MessageBox.Show(_dm.Dictionary["generalMessageOnSwitchScreenErrorMessageAckNotReceived"], _dm.Dictionary["generalMessageOnSwitchScreenErrorHeader"], MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1); SetUILock(UI_UN_LOCKED); }
                catch (SEExceptionCommandNotSupportedException) { MessageBox.Show(_dm.Dictionary["generalMessageOnSwitchScreenErrorMessageCommandNotSupported"], _dm.Dictionary["generalMessageOnSwitchScreenErrorHeader"], MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1); SetUILock(UI_UN_LOCKED); }
                catch (SEExceptionConnectionLostException)
                {
                    Disconnect();
                    EndProgressBar();
                    MessageBox.Show(_dm.Dictionary["generalMessageConnectionLostErrorMessage"], _dm.Dictionary["generalMessageConnectionLostErrorHeader"], MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return;// In this case we don't want to re-enable the buttons, since a disconnect has occured, and we did that job already.
                }
                catch (TimeoutException) 
                {
                    string errMsg = null;
                    // A timeout on the master drops the connection through HandleConnect, which
                    // disconnects while connected. On a slave it falls back to the master with
                    // SwitchDevice(0, false).
                    if (wasProductMaster)
                    {
                        errMsg = _dm.Dictionary["generalMessageOnSwitchScreenErrorMessageTimeoutMaster"];
                    }
                    else
                    {
                        errMsg = _dm.Dictionary["generalMessageOnSwitchScreenErrorMessageTimeoutSlave"];
                    }
                    MessageBox.Show(errMsg, _dm.Dictionary["generalMessageOnSwitchScreenErrorHeader"], MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    if (wasProductMaster)
                    {
                        HandleConnect();
                    }
                    else
                    {
                        SwitchDevice(0, false);
                    }
                }
                catch (Exception) { MessageBox.Show(_dm.Dictionary["generalMessageOnSwitchScreenErrorMessageGeneralError"], _dm.Dictionary["generalMessageOnSwitchScreenErrorHeader"], MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1); SetUILock(UI_UN_LOCKED); }
            }
        }
        /// <summary>
        /// Data and tabs are rebuilt first, so SwitchScreen then works on the selection BuildTabs
        /// restored.
        /// </summary>
        private void RefreshScreen(bool allScreens)
        {
            RefreshUI(allScreens);
            SwitchScreen(GetCurrentScreen());
        }
        /// <summary>
        /// Clears the displayed data of all nine views, whether or not their pages are currently in
        /// a tab control.
        /// </summary>
        private void ClearScreens()
        {
            systemInformationView.ClearUI();
            gridParametersView.ClearUI();
            boardParametersView.ClearUI();
            optimizersView.ClearUI();
            firmwareUpgradeView.ClearUI();
            commissioningTestView.ClearUI();
            boardReplacementView.ClearUI();
            unifiedAccessView.ClearUI();
            advancedTechnicianView.ClearUI();
        }
        /// <summary>
        /// Attaches all nine views to the selected product's data. It is paired with
        /// ClearDeviceDataConnection in SwitchDevice and is also called once a connection
        /// completes.
        /// </summary>
        private void SetupDeviceDataConnection()
        {
            systemInformationView.SetupDataConnections();
            gridParametersView.SetupDataConnections();
            boardParametersView.SetupDataConnections();
            optimizersView.SetupDataConnections();
            firmwareUpgradeView.SetupDataConnections();
            commissioningTestView.SetupDataConnections();
            boardReplacementView.SetupDataConnections();
            unifiedAccessView.SetupDataConnections();
            advancedTechnicianView.SetupDataConnections();
        }
        /// <summary>
        /// Passes the comm board's software version to the current view, or null when there is no
        /// product.
        /// </summary>
        private void UpdateUIByVersion(SEProduct selectedProduct)
        {
            BellaZa.Common.SWVersion version = selectedProduct != null ? selectedProduct.CommBoard.DeviceSWVersion : null;
            SEUserControl uc = GetUserControl(GetCurrentScreen());
            uc.UpdateByVersion(version);
        }
        private void UpdateUITexts()
        {
            SEUserControl uc = GetUserControl(GetCurrentScreen());
            uc.UpdateScreenTexts();
        }
        /// <summary>
        /// Loads the selected product's data into the current view. A Nack or a timeout is shown
        /// and the main tab returns to index 0, which may switch screen again through its
        /// SelectedIndexChanged handler. Any other exception goes up to the caller.
        /// </summary>
        private void UpdateUI(ScreenName screenName, SEProduct selectedProduct)
        {
            string errMessage = null;
            string errTitle = null;
            MessageBoxIcon errIcon = MessageBoxIcon.Information;
            MessageBoxButtons btnType = MessageBoxButtons.OK;
            MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1;
            try
            {
                SEUserControl uc = GetUserControl(GetCurrentScreen());
                uc.UpdateUI(selectedProduct);
            }
            catch (SEExceptionCommandNackReceived) { errMessage = _dm.Dictionary["generalMessageErrorNackRecievedMessage"]; errTitle = _dm.Dictionary["generalMessageErrorNackRecievedHeader"]; errIcon = MessageBoxIcon.Error; }
            catch (TimeoutException) { errMessage = _dm.Dictionary["generalMessageErrorTimeoutMessage"]; errTitle = _dm.Dictionary["generalMessageErrorTimeoutHeader"]; errIcon = MessageBoxIcon.Error; }
            if (!string.IsNullOrEmpty(errMessage) && !string.IsNullOrEmpty(errTitle))
            {
                MessageBox.Show(errMessage, errTitle, btnType, errIcon, defaultButton);
                tbcMain.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// false refreshes only the current screen. true passes null, which RefreshUI(ScreenName[])
        /// reads as every view.
        /// </summary>
        private void RefreshUI(bool allScreens)
        {
            ScreenName[] screenNamesToGet = (!allScreens)? new ScreenName[] { GetCurrentScreen() } : null ;
            RefreshUI(screenNamesToGet);
        }
        /// <summary>
        /// Does nothing without a selected product. It reads the spec and regional data first,
        /// because GetRuleForScreen's version and country checks depend on them. It then rebuilds
        /// the tabs and refreshes the listed views, or all nine when screenNames is null.
        /// </summary>
        private void RefreshUI(ScreenName[] screenNames)
        {
            SEProduct selectedProduct = _dm.GetSelectedProduct();
            if( selectedProduct == null )
            {
                return;
            }
            try
            {
                UpdateVersionSettings(selectedProduct);
                UpdateCountrySettings(selectedProduct);
            }
            catch (TimeoutException)
            {
                // A timeout from UpdateVersionSettings stops the refresh here, before the tabs are
                // rebuilt; regional errors are handled inside UpdateCountrySettings.
                MessageBox.Show(_dm.Dictionary["generalMessageErrorTimeoutMessage"], _dm.Dictionary["generalMessageErrorTimeoutHeader"], MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            BuildTabs(selectedProduct);

            if (screenNames == null)
            {
                systemInformationView.RefreshUI(selectedProduct);
                gridParametersView.RefreshUI(selectedProduct);
                boardParametersView.RefreshUI(selectedProduct);
                optimizersView.RefreshUI(selectedProduct);
                firmwareUpgradeView.RefreshUI(selectedProduct);
                commissioningTestView.RefreshUI(selectedProduct);
                boardReplacementView.RefreshUI(selectedProduct);
                unifiedAccessView.RefreshUI(selectedProduct);
                advancedTechnicianView.RefreshUI(selectedProduct);
            }
            else
            {
                foreach (ScreenName screenName in screenNames)
                {
                    // The ribbon bar has no view; its refresh rewrites the device list rows.
                    if (screenName == ScreenName.SE_RIBBON_BAR)
                    {
                        UpdateDevicesInList();
                        continue;
                    }
                    SEUserControl uc = GetUserControl(screenName);
                    uc.RefreshUI(selectedProduct);
                }
            }
        }
        /// <summary>
        /// Detaches all nine views from product data. SwitchDevice calls this before changing the
        /// selected product and SetupDeviceDataConnection afterwards.
        /// </summary>
        private void ClearDeviceDataConnection()
        {
            systemInformationView.ClearDataConnections();
            gridParametersView.ClearDataConnections();
            boardParametersView.ClearDataConnections();
            optimizersView.ClearDataConnections();
            firmwareUpgradeView.ClearDataConnections();
            commissioningTestView.ClearDataConnections();
            boardReplacementView.ClearDataConnections();
            unifiedAccessView.ClearDataConnections();
            advancedTechnicianView.ClearDataConnections();
        }
        /// <summary>
        /// Lets the current view finish its work with the product before the screen or device
        /// changes.
        /// </summary>
        private void FinalizeUI(SEProduct selectedProduct)
        {
            SEUserControl uc = GetUserControl(GetCurrentScreen());
            uc.FinalizeControl(selectedProduct);
        }
        /// <summary>
        /// Asks the current view to shut down its work for the product.
        /// </summary>
        private void ShutDownUI(SEProduct selectedProduct)
        {
            SEUserControl uc = GetUserControl(GetCurrentScreen());
            uc.ShutDownControl(selectedProduct);
        }
        /// <summary>
        /// Skipped while list rows are being changed; otherwise the current view applies its
        /// special-version handling to the product.
        /// </summary>
        public void HandleUIBySpecialVersion(SEProduct selectedProduct)
        {
            if (!_shouldVersionCheckBeEnabled)
            {
                return;
            }
            SEUserControl uc = GetUserControl(GetCurrentScreen());
            uc.HandleUIBySpecialVersion(selectedProduct);
        }
        /// <summary>
        /// Appends one row: activation icon, device image, three-line name text, and the ID in
        /// decimal in the hidden Type column. For id 6699, {0:x8} gives 00001a2b, upper-cased to
        /// 00001A2B, so the first line reads 00001A2B-&lt;checksum&gt; and the Type cell holds
        /// 6699.
        /// </summary>
        private void AddDeviceToList(uint id, SelvaVio.Devices.POLESTAR_MODE mode, SelvaVio.Data.PortiaIdentity identity, bool isSlave, bool isStarted)
        {
            _shouldVersionCheckBeEnabled = false;
            string rawDeviceID = string.Format("{0:x8}", id).ToUpper();
            string devIDString = BellaZa.Common.Utils.GetCheckSum(rawDeviceID).ToUpper();
            Image actImg = isStarted ? Resources.OnlineSM : Resources.OfflineSM;
            Image devImg = GetImageByMode(mode, identity);
            string devIDStringValue = string.Format("{0}-{1}", rawDeviceID, devIDString);
            string devValue = GetDeviceNameTypeByMode(mode, identity);
            string masterTagString = _dm.Dictionary[DICTIONARY_KEY_MASTER_TAG];
            masterTagString = "(" + masterTagString + ")";
            // The third line is empty for slaves and holds the bracketed master tag for the
            // master.
            string cellValue = string.Format("{0}\n{1}\n{2}", devIDStringValue, devValue, isSlave ? "" : masterTagString);
            int index = dgvDeviceList.Rows.Add(actImg, devImg, cellValue, id.ToString());
            DataGridViewRow row = dgvDeviceList.Rows[index];
            // A height of 60 leaves room for the three text lines.
            row.Height = 60;
            dgvDeviceList.PerformLayout();
            _shouldVersionCheckBeEnabled = true;
        }
        /// <summary>
        /// Rows are matched to products by index, so when their counts differ the list is left as
        /// it is.
        /// </summary>
        private void UpdateDevicesInList()
        {
            int deviceCount = (_dm.Products != null ? _dm.Products.Count : 0);
            int rowsInList = dgvDeviceList.Rows.Count;
            if( deviceCount != rowsInList )
            {
                return;
            }
            for (int i = 0; i < deviceCount; i++)
            {
                UpdateDeviceInList(i);
            }
        }
        /// <summary>
        /// Rewrites a row's activation icon and name text from the product's current data and, for
        /// the selected product, moves the grid selection to it. The device image column is not
        /// touched.
        /// </summary>
        private void UpdateDeviceInList(int deviceIndex)
        {
            int selectedIndex = _dm.SelectedProductIndex;
            SEProduct device = _dm.Products[deviceIndex];
            DataGridViewRow row = dgvDeviceList.Rows[deviceIndex];
            uint devID = device.CommBoard.ID;
            SelvaVio.Devices.POLESTAR_MODE mode = device.CommBoard.PolestarMode;
            // Only row 0 can be the master, and only if the device reports it is one; every other
            // row is labeled a slave.
            bool isSlave = deviceIndex == 0 ? !device.IsDeviceMaster() : true;
            string rawDeviceID = string.Format("{0:x8}", devID).ToUpper();
            string devIDString = BellaZa.Common.Utils.GetCheckSum(rawDeviceID).ToUpper();
            string devIDStringValue = string.Format("{0}-{1}", rawDeviceID, devIDString);
            string devValue = GetDeviceNameTypeByMode(mode, device.CommBoard.Identity);
            string masterTagString = _dm.Dictionary[DICTIONARY_KEY_MASTER_TAG];
            masterTagString = "(" + masterTagString + ")";
            string cellValue = string.Format("{0}\n{1}\n{2}", devIDStringValue, devValue, isSlave ? "" : masterTagString);
            row.Cells[(int)DeviceListColumns.ImageActivated].Value = device.DeviceStarted ? Resources.OnlineSM : Resources.OfflineSM;
            row.Cells[(int)DeviceListColumns.Name].Value = cellValue;
            // The selection moves only when some row is already selected. The selection handler is
            // muted meanwhile, so this does not start a device switch.
            if (deviceIndex == selectedIndex)
            {
                _shouldSelectionChangeBeActive = false;
                int oldIndex = dgvDeviceList.SelectedRows != null && dgvDeviceList.SelectedRows.Count > 0 ? dgvDeviceList.SelectedRows[0].Index : -1;
                if (oldIndex > -1)
                {
                    dgvDeviceList.Rows[oldIndex].Selected = false;
                    dgvDeviceList.Rows[deviceIndex].Selected = true;
                }
                _shouldSelectionChangeBeActive = true;
            }
        }
        /// <summary>
        /// Removes the first row whose hidden Type cell equals the ID in decimal; an ID with no row
        /// leaves the list unchanged.
        /// </summary>
        private void RemoveDeviceFromList(uint id)
        {
            _shouldVersionCheckBeEnabled = false;
            string idToRemove = id.ToString();
            int idToRemoveIndex = -1;
            int rows = dgvDeviceList.Rows.Count;
            for (int i = 0; i < rows; i++)
            {
                DataGridViewRow row = dgvDeviceList.Rows[i];
                if (row.Cells[(int)DeviceListColumns.Type].Value != null && row.Cells[(int)DeviceListColumns.Type].Value.ToString().Equals(idToRemove))
                {
                    idToRemoveIndex = i;
                    break;
                }
            }
            if (idToRemoveIndex > -1 && idToRemoveIndex < rows)
            {
                dgvDeviceList.Rows.RemoveAt(idToRemoveIndex);
            }
            _shouldVersionCheckBeEnabled = true;
        }
        /// <summary>
        /// Chooses the list icon, first from the unified-access identity and then from the polestar
        /// mode.
        /// </summary>
        private Image GetImageByMode(SelvaVio.Devices.POLESTAR_MODE mode, SelvaVio.Data.PortiaIdentity identity)
        {
            Image image = _emptyImage;
            if (identity != null)
            {

                switch (identity.ProductFamily)
                {
                    case SelvaVio.Records.UnifiedControl.CalroLiaProductFamily.SINGLEPHASE_INVERTER:
                        switch (identity.ProductType)
                        {
                            case SelvaVio.Records.UnifiedControl.CalroLiaProductType.SE_SINGLEPHASE_INVERTER:
                                image = Resources.InverterSM;
                                break;
                        }
                        break;
                    case SelvaVio.Records.UnifiedControl.CalroLiaProductFamily.THREEPHASE_INVERTER:
                        switch (identity.ProductType)
                        {
                            case SelvaVio.Records.UnifiedControl.CalroLiaProductType.SE_THREEPHASE_INVERTER:
                                image = Resources.InverterSM;
                                break;
                        }
                        break;
                    case SelvaVio.Records.UnifiedControl.CalroLiaProductFamily.POWERVAULT:
                        switch (identity.ProductType)
                        {
                            case SelvaVio.Records.UnifiedControl.CalroLiaProductType.SE_POWERVAULT:
                                image = Resources.VEGASM;
                                break;
                        }
                        break;
                    case SelvaVio.Records.UnifiedControl.CalroLiaProductFamily.COMM:
                        switch (identity.ProductType)
                        {
                            case SelvaVio.Records.UnifiedControl.CalroLiaProductType.COMM_CCG_SM:
                            case SelvaVio.Records.UnifiedControl.CalroLiaProductType.COMM_CCG_FF:
                                image = Resources.CCGSM;
                                break;
                            case SelvaVio.Records.UnifiedControl.CalroLiaProductType.COMM_HomeGW_SM:
                            case SelvaVio.Records.UnifiedControl.CalroLiaProductType.COMM_HomeGW_VQ10:
                                image = Resources.HomeGW_SM;
                                break;
                            case SelvaVio.Records.UnifiedControl.CalroLiaProductType.COMM_CABINET_GENERIC:
                                image = Resources.CCGFF;
                                break;
                        }
                        break;
                    case SelvaVio.Records.UnifiedControl.CalroLiaProductFamily.GATEWAY:
                        switch (identity.ProductType)
                        {
                            case SelvaVio.Records.UnifiedControl.CalroLiaProductType.CABINET_GENERIC:
                                image = Resources.CabinetSM; 
                                break;
                        }
                        break;
                }

                // image starts as _emptyImage, which OnLoad sets to a bitmap, so once the form is
                // loaded this returns whenever an identity exists. An unmatched family or type
                // then shows the transparent image, and the mode switch below is reached only when
                // identity is null.
                if (image != null)
                {
                    return image;
                }
            }
            // Without identity, COMM_BOARD shows CCGSM, M_4_CELLS shows CabinetSM, POWER_MANAGER
            // shows VEGASM, and every other mode shows InverterSM.
            switch (mode)
            {
                case SelvaVio.Devices.POLESTAR_MODE.COMM_BOARD: image = Resources.CCGSM; break;
                case SelvaVio.Devices.POLESTAR_MODE.M_4_CELLS: image = Resources.CabinetSM; break;
                case SelvaVio.Devices.POLESTAR_MODE.POWER_MANAGER: image = Resources.VEGASM; break;
                case SelvaVio.Devices.POLESTAR_MODE.STAND_ALONE:
                case SelvaVio.Devices.POLESTAR_MODE.SLAVE: image = Resources.InverterSM; break;
                case SelvaVio.Devices.POLESTAR_MODE.TEST: image = Resources.InverterSM; break;
                default: image = Resources.InverterSM; break;
            }
            return image;
        }
        /// <summary>
        /// Looks up the display type in the dictionary. With an identity the key is the family and
        /// type joined by an underscore, e.g. SINGLEPHASE_INVERTER_SE_SINGLEPHASE_INVERTER; without
        /// one it is POLESTAR_MODE_ plus the mode, e.g. POLESTAR_MODE_SLAVE.
        /// </summary>
        private string GetDeviceNameTypeByMode(SelvaVio.Devices.POLESTAR_MODE mode, SelvaVio.Data.PortiaIdentity identity)
        {
            string typeValue = "";
            if (identity != null)
            {
                string dictionaryKeyName = identity.ProductFamily + "_" + identity.ProductType;
                typeValue = DataManager.Instance.Dictionary[dictionaryKeyName];
            }
            else
            {
                typeValue = DataManager.Instance.Dictionary["POLESTAR_MODE_" + mode.ToString()];
            }
            return typeValue;
        }
        /// <summary>
        /// Rewrites only row 0, the master row.
        /// </summary>
        private void RefreshMasterID()
        {
            UpdateDeviceInList(0);
        }
        /// <summary>
        /// Re-reads the slave list of the connected product, not the selected one, and only when
        /// that product can be a master. Slaves get a copy of the global access data if its level
        /// covers all devices, and otherwise a new default AccessLevelData.
        /// </summary>
        private void RefreshSlavesForMaster()
        {
            try
            {
                SEProduct master = _dm.GetConnectedProduct();
                if (master != null && master.CanDeviceBeMaster())
                {
                    AccessLevelData accDataForSlaves = LoginItem.IsAccessLevelForAllDevices(_dm.AccessLevelData.AccessLevel, _dm.AccessLevelData.UserName) ? new AccessLevelData(_dm.AccessLevelData) : new AccessLevelData();
                    master.UpdateSlaves(accDataForSlaves, master.DataComm.GetSlaveType());
                }
            }
            catch (TimeoutException)
            {
                MessageBox.Show(_dm.Dictionary["generalMessageErrorTimeoutMessage"], _dm.Dictionary["generalMessageErrorTimeoutHeader"], MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            catch (SEExceptionConnectionLostException)
            {
                Disconnect();
                EndProgressBar();
                MessageBox.Show(_dm.Dictionary["generalMessageConnectionLostErrorMessage"], _dm.Dictionary["generalMessageConnectionLostErrorHeader"], MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }
        /// <summary>
        /// Reads regional data. A timeout, a missing ack or a nack is shown through the generic
        /// message handlers and not passed on, so the refresh continues.
        /// </summary>
        private void UpdateCountrySettings(SEProduct selectedProduct)
        {
            if (selectedProduct == null)
            {
                return;
            }
            try
            {
                selectedProduct.DataUpdate_Regional();
            }
            catch (TimeoutException) { dm_NotifyTimeout(); }
            catch (SEExceptionCommandAckNotReceived) { dm_NotifyAckNotReceived(); }
            catch (SEExceptionCommandNackReceived) { dm_NotifyNack(); }
        }
        /// <summary>
        /// Reads the product's spec data; unlike the regional read, any exception here reaches the
        /// caller.
        /// </summary>
        private void UpdateVersionSettings(SEProduct selectedProduct)
        {
            if (selectedProduct == null)
            {
                return;
            }
            selectedProduct.DataUpdate_Spec(true);
        }
        /// <summary>
        /// Rebuilds both tab controls for the product, keeping the same screen selected where it is
        /// still shown. SelectedIndexChanged handling is muted throughout, so the caller must call
        /// SwitchScreen afterwards, as RefreshScreen does.
        /// </summary>
        private void BuildTabs(SEProduct selectedProduct)
        {
            _shouldTheMainTabIndexChangeBeActive = false;
            _shouldTheToolsTabIndexChangeBeActive = false;
            int oldMainSelectedIndex = tbcMain.SelectedIndex;
            int oldToolsSelectedIndex = tbcTools.SelectedIndex;
            ScreenName oldMainScreen = GetScreenName(oldMainSelectedIndex, tbcMain);
            ScreenName oldToolsScreen = GetScreenName(oldToolsSelectedIndex, tbcTools);
            int newMainSelectedIndex = -1;
            int newToolsSelectedIndex = -1;

            tbcMain.SuspendLayout();
            tbcTools.SuspendLayout();

            ScreenName[] screensToDraw = GetScreensForProduct(selectedProduct);
            RemoveNonRelevantTabPages(tbcMain, screensToDraw);
            RemoveNonRelevantTabPages(tbcTools, screensToDraw);
            // i counts screens of both tab controls. A missing page is inserted at its position in
            // the combined list when that index exists in its control, and appended otherwise.
            for (int i = 0, size = screensToDraw != null ? screensToDraw.Length : 0; i < size; i++)
            {
                ScreenName screen = screensToDraw[i];
                TabPage tp = GetTabPageByScreenName(screen);
                TabControl tbc = GetTbcForScreen(screen);
                if (!tbc.Contains(tp))
                {
                    if (i < tbc.TabPages.Count)
                    {
                        tbc.TabPages.Insert(i, tp);
                    }
                    else
                    {
                        tbc.TabPages.Add(tp);
                    }
                }
                // Records where the previously selected main and tools screens now sit, so the
                // selection can follow them.
                if (screen == oldMainScreen)
                {
                    newMainSelectedIndex = tbc.TabPages.IndexOf(tp);
                }
                else if (screen == oldToolsScreen)
                {
                    newToolsSelectedIndex = tbc.TabPages.IndexOf(tp);
                }
            }
            tbcMain.ResumeLayout(false);
            tbcTools.ResumeLayout(false);
            // A previously selected screen that is no longer shown falls back to index 0.
            tbcMain.SelectedIndex = (newMainSelectedIndex < 0 && tbcMain.TabPages.Count > 0) ? 0 : newMainSelectedIndex;
            tbcTools.SelectedIndex = (newToolsSelectedIndex < 0 && tbcTools.TabPages.Count > 0) ? 0 : newToolsSelectedIndex;
            _shouldTheMainTabIndexChangeBeActive = true;
            _shouldTheToolsTabIndexChangeBeActive = true;
        }
        /// <summary>
        /// Locks or unlocks every part of the UI together.
        /// </summary>
        private void SetUILock(bool isLocked)
        {
            SetUI(isLocked, isLocked, isLocked, isLocked, isLocked);
        }
        /// <summary>
        /// Applies five lock flags: the Connect button, Refresh, the other menu buttons, the device
        /// list and the tab controls. The wait cursor appears only when Connect, both menu groups
        /// and the tabs are all locked; the device list flag does not affect it.
        /// </summary>
        private void SetUI(bool isLockedConnect, bool isLockedControledMenu, bool isLockedRestOfMenu, bool isLockedDeviceList, bool isLockedControls)
        {
            if (isLockedConnect && isLockedControledMenu && isLockedRestOfMenu && isLockedControls)
            {
                this.Cursor = Cursors.WaitCursor;
            }
            else
            {
                this.Cursor = Cursors.Arrow;
            }
            // Repaints now, so the new cursor shows before a long call runs on the UI thread.
            this.Refresh();
            SetUITopMenu(isLockedConnect, isLockedControledMenu, isLockedRestOfMenu);
            SetUIDeviceList(isLockedDeviceList);
            SetUITabs(isLockedControls);
        }
        /// <summary>
        /// Enables or disables each menu picture box, stores its state for SetMenuButtonText, and
        /// resets its label to gray or to plain black.
        /// </summary>
        private void SetUITopMenu(bool isLockedConnect, bool isLockedControledMenu, bool isLockedRestOfMenu)
        {
            pbTopBarMiddleMainConnect.Enabled = !isLockedConnect;
            _isMenuBtnConnectEnabled = !isLockedConnect;
            lblTopBarMiddleMainConnect.ForeColor = (isLockedConnect ? COLOR_MENU_BUTTON_DISABLED : COLOR_MENU_BUTTON_NOT_OVERHEAD);
            pbTopBarMiddleMainRefresh.Enabled = !isLockedControledMenu;
            _isMenuBtnRefreshEnabled = !isLockedControledMenu;
            lblTopBarMiddleMainRefresh.ForeColor = (isLockedControledMenu ? COLOR_MENU_BUTTON_DISABLED : COLOR_MENU_BUTTON_NOT_OVERHEAD);
            pbTopBarMiddleMainSupport.Enabled = !isLockedRestOfMenu;
            _isMenuBtnSupportEnabled = !isLockedRestOfMenu;
            lblTopBarMiddleMainSupport.ForeColor = (isLockedRestOfMenu ? COLOR_MENU_BUTTON_DISABLED : COLOR_MENU_BUTTON_NOT_OVERHEAD);
            pbTopBarMiddleMainPrefrences.Enabled = !isLockedRestOfMenu;
            _isMenuBtnPrefrencesEnabled = !isLockedRestOfMenu;
            lblTopBarMiddleMainPrefrences.ForeColor = (isLockedRestOfMenu ? COLOR_MENU_BUTTON_DISABLED : COLOR_MENU_BUTTON_NOT_OVERHEAD);
            pbTopBarMiddleMainExit.Enabled = !isLockedRestOfMenu;
            _isMenuBtnExitEnabled = !isLockedRestOfMenu;
            lblTopBarMiddleMainExit.ForeColor = (isLockedRestOfMenu ? COLOR_MENU_BUTTON_DISABLED : COLOR_MENU_BUTTON_NOT_OVERHEAD);
        }
        /// <summary>
        /// Only tbcMain is switched; tbcTools sits on its Tools page and follows it as a child
        /// control.
        /// </summary>
        private void SetUITabs(bool isLockedControls)
        {
            tbcMain.Enabled = !isLockedControls;
        }
        /// <summary>
        /// The list refresh button is usable only when the list is unlocked and the master, index
        /// 0, is selected.
        /// </summary>
        private void SetUIDeviceList(bool isLockedControls)
        {
            btnStatusDeviceListRefresh.Enabled = !isLockedControls && _dm.SelectedProductIndex == 0;
            dgvDeviceList.Enabled = !isLockedControls;
        }
        /// <summary>
        /// Shows an empty bar running from 0 to 100 and blocks tab switching until EndProgressBar.
        /// </summary>
        private void StartProgressBar()
        {
            progressBar.Minimum = 0;
            progressBar.Maximum = 100;
            progressBar.Value = 0;
            progressBar.BarText = "";
            progressBar.Visible = true;
            _shouldTheMainTabBeLockedForChanges = true;
            _shouldTheToolsTabBeLockedForChanges = true;
        }
        /// <summary>
        /// text is a dictionary key; the bar shows its translated value.
        /// </summary>
        private void SetProgressValue(string text, int value)
        {
            progressBar.Value = value;
            progressBar.BarText = _dm.Dictionary[text];
        }
        private void EndProgressBar()
        {
            progressBar.Visible = false;
            progressBar.Value = 0;
            progressBar.BarText = "";
            _shouldTheMainTabBeLockedForChanges = false;
            _shouldTheToolsTabBeLockedForChanges = false;
        }

        /// <summary>
        /// Builds the two- or three-line connection summary for the top bar; null data or a type
        /// outside the switch gives an empty string.
        /// </summary>
        private string GetConnectionDataRepresentation(ConnectionData data)
        {
            string text = "";
            string textToSet = "";
            if (data == null)
            {
                return text;
            }
            switch (data.SelectedConnectionType)
            {
                case ConnectionData.ConnectionType.SERIAL: 
                    textToSet = "{0} {1}\n{2} {3}";
                    string serialPrefixLine1 = _dm.Dictionary["connectionStatusTypeSerialLine1"];
                    string serialPrefixLine2 = _dm.Dictionary["connectionStatusTypeSerialLine2"];
                    string COM = data.SelectedSerialConnectionData.COMPort;
                    string baud = data.SelectedSerialConnectionData.BaudRate;
                    // For example, COM3 at 115200 gives '<line1 text> COM3' and '<line2 text>
                    // 115200' on two lines.
                    text = string.Format(textToSet, serialPrefixLine1, COM, serialPrefixLine2, baud);
                    break;

                case ConnectionData.ConnectionType.TCP: 
                    textToSet = "{0} {1}\n{2} {3}";
                    string tcpPrefixLine1 = _dm.Dictionary["connectionStatusTypeTCPLine1"];
                    string tcpPrefixLine2 = _dm.Dictionary["connectionStatusTypeTCPLine2"];
                    string IP = data.SelectedTCPConnectionData.TcpIP;
                    string port = data.SelectedTCPConnectionData.TcpPort;
                    text = string.Format(textToSet, tcpPrefixLine1, IP, tcpPrefixLine2, port);

                    break;

                case ConnectionData.ConnectionType.PORT_REPLICATOR: 
                    // Port-replicator connections add a third line with the comm board ID entry.
                    textToSet = "{0} {1}\n{2} {3}\n{4} {5}"; 
                    string prPrefixLine1 = _dm.Dictionary["connectionStatusTypePRLine1"];
                    string prPrefixLine2 = _dm.Dictionary["connectionStatusTypePRLine2"];
                    string prPrefixLine3 = _dm.Dictionary["connectionStatusTypePRLine3"];
                    string prIP = data.SelectedPRConnectionData.ReplicatorAddress;
                    string portNum = data.SelectedPRConnectionData.ReplicatorPort;
                    string crcCommIDs = data.SelectedPRConnectionData.ReplicatorCommBoardID;

                    text = string.Format(textToSet, prPrefixLine1, prIP, prPrefixLine2, portNum, prPrefixLine3, crcCommIDs);
                    break;
            }
            return text;
        }

        /// <summary>
        /// Builds the transparent placeholder image, attaches the list selection handler, sets the
        /// disconnected UI state, subscribes to DataManager and fills in all texts. The brush and
        /// graphics are disposed once drawing is done; the bitmap is kept as _emptyImage.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            /* Create Empty Image */
            Size imageSize = Resources.SE_LOGO_ABRV_SM.Size;
            Bitmap bmp = new Bitmap(imageSize.Width, imageSize.Height);
            Graphics g = Graphics.FromImage(bmp);
            SolidBrush sb = new SolidBrush(Color.Transparent);
            g.FillRectangle(sb, new Rectangle(0, 0, bmp.Width, bmp.Height));
            _emptyImage = bmp;
            sb.Dispose(); sb = null;
            g.Dispose(); g = null;
            /* Create Events */
            dgvDeviceList.SelectionChanged += dgvDeviceList_SelectionChanged;
            // Start state: Connect, Support, Preferences and Exit are usable; Refresh, the device
            // list and the tabs stay locked until a connection is made.
            SetUI(UI_UN_LOCKED, UI_LOCKED, UI_UN_LOCKED, UI_LOCKED, UI_LOCKED);
            SetupDataConnections();
            UpdateScreenTexts();
        }
        /// <summary>
        /// Runs once the window is visible, so the dialogs it may open have it as owner. First
        /// comes a time warning if the time check at login failed, then the connection dialog if
        /// the user chose to see it at start.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            string title = _dm.Dictionary["msgTimeWarningHeader"];
            string msg = _dm.Dictionary["msgTimeWarningMessage"];
            if (!_dm.UserSettings.WasTimeCheckSuccessfulOnLogin)
            {
                MessageBox.Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
            bool shouldShowConnectDialogOnStart = _dm.UserSettings.ShowConnectionOnStart;
            if (shouldShowConnectDialogOnStart)
            {
                HandleConnect();
            }
        }
        /*Comm Event Handlers*/
        private void seuc_OnNotifyNoUpgradeWantedByUserEvenThoughVersionIsNotOk()
        {
            // Raised when the user declines a required upgrade. After the message, a master or
            // empty selection drops the connection, while a slave selection falls back to the
            // master.
            MessageBox.Show(_dm.Dictionary["msgVersionNotOkQuitMessage"], _dm.Dictionary["msgVersionNotOkQuitHeader"], MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            int index = -1;
            index = dgvDeviceList.SelectedRows != null && dgvDeviceList.SelectedRows.Count > 0 ? dgvDeviceList.SelectedRows[0].Index : -1;
            // index <= 0 covers both no selected row (-1) and the master row (0).
            if( index <= 0 )
            {
                HandleConnect();
            }
            else
            {
                SwitchDevice(0, false);
            }
        }
        /// <summary>
        /// Re-reads data and tabs for all screens, then reloads the current view's data.
        /// </summary>
        private void seuc_OnNotifyFullUpdateRequired()
        {
            RefreshUI(REFRESH_ALL_SCREENS);
            UpdateUI(GetCurrentScreen(), _dm.GetSelectedProduct());
        }
        /// <summary>
        /// Same reset as the connection-lost catches elsewhere: disconnect, hide the bar, tell the
        /// user.
        /// </summary>
        private void seuc_OnNotifyConnectionLost()
        {
            Disconnect();
            EndProgressBar();
            MessageBox.Show(_dm.Dictionary["generalMessageConnectionLostErrorMessage"], _dm.Dictionary["generalMessageConnectionLostErrorHeader"], MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }
        /*Operational Event Handlers*/
        private void seuc_OnStartProgressBar(bool withLockMain, bool withLockTabs)
        {
            // Locking is skipped when both flags are false. Otherwise Connect, the menus and the
            // list follow withLockMain, and the tabs follow withLockTabs.
            if (withLockMain || withLockTabs)
            {
                SetUI(withLockMain, withLockMain, withLockMain , withLockMain, withLockTabs);
            }
            StartProgressBar();
            // Processes pending window messages so the bar gets painted while the view's work
            // keeps the UI thread busy.
            Application.DoEvents();
        }
        private void seuc_OnUpdateProgressBar(string text, int value)
        {
            SetProgressValue(text, value);
            Application.DoEvents();
        }
        /// <summary>
        /// Hides the bar and releases the tab lock; the rest of the UI is unlocked only when
        /// withUnLock is true.
        /// </summary>
        private void seuc_OnEndProgressBar(bool withUnLock)
        {
            EndProgressBar();
            if (withUnLock)
            {
                SetUI(UI_UN_LOCKED, UI_UN_LOCKED, UI_UN_LOCKED, UI_UN_LOCKED, UI_UN_LOCKED);
            }
            Application.DoEvents();
        }
        /// <summary>
        /// Only a single selected row starts a switch; selection changes made by UpdateDeviceInList
        /// are ignored through _shouldSelectionChangeBeActive.
        /// </summary>
        private void dgvDeviceList_SelectionChanged(object sender, EventArgs e)
        {
            if (!_shouldSelectionChangeBeActive)
            {
                return;
            }
            if (dgvDeviceList == null ||
                dgvDeviceList.SelectedRows == null ||
                dgvDeviceList.SelectedRows.Count != 1)
            {
                return;
            }
            int index = dgvDeviceList.SelectedRows[0].Index;
            SwitchDevice( index, true );
        }
        /// <summary>
        /// Disables itself and repaints before the blocking refresh of the master row and its
        /// slaves, then enables itself again.
        /// </summary>
        private void btnStatusDeviceListRefresh_Click(object sender, EventArgs e)
        {
            btnStatusDeviceListRefresh.Enabled = false;
            Application.DoEvents();
            RefreshMasterID();
            RefreshSlavesForMaster();
            btnStatusDeviceListRefresh.Enabled = true;
        }
        /// <summary>
        /// While a progress bar or an upgrade holds the tab lock, the previous tab is put back with
        /// the handler muted; with _lastMainTabIndex 0, a click on tab 2 leaves tab 0 selected.
        /// Otherwise the new index is remembered and SwitchScreen runs for the selected page.
        /// </summary>
        private void tbcMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_shouldTheMainTabIndexChangeBeActive)
            {
                return;
            }
            if (_shouldTheMainTabBeLockedForChanges)
            {
                _shouldTheMainTabIndexChangeBeActive = false;
                tbcMain.SelectedIndex = _lastMainTabIndex;
                _shouldTheMainTabIndexChangeBeActive = true;
                return;
            }
            _lastMainTabIndex = tbcMain.SelectedIndex;
            TabPage selectedTab = tbcMain.SelectedTab;
            ScreenName screenName = GetScreenNameByTabPage(selectedTab);
            SwitchScreen( screenName );
        }
        /// <summary>
        /// Same guard and undo as tbcMain_SelectedIndexChanged, using _lastToolsTabIndex.
        /// </summary>
        private void tbcTools_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_shouldTheToolsTabIndexChangeBeActive)
            {
                return;
            }
            if (_shouldTheToolsTabBeLockedForChanges)
            {
                _shouldTheToolsTabIndexChangeBeActive = false;
                tbcTools.SelectedIndex = _lastToolsTabIndex;
                _shouldTheToolsTabIndexChangeBeActive = true;
                return;
            }
            _lastToolsTabIndex = tbcTools.SelectedIndex;
            TabPage selectedTab = tbcTools.SelectedTab;
            ScreenName screenName = GetScreenNameByTabPage(selectedTab);
            SwitchScreen(screenName);
        }
        /// <summary>
        /// Each menu button has the same five handlers: Enter and Leave color its label, Down and
        /// Up swap its image, and Click runs its action.
        /// </summary>
        private void pbTopBarMiddleMainConnect_MouseEnter(object sender, EventArgs e)
        {
            SetMenuButtonText(MenuButton.CONNECT, true);
        }
        private void pbTopBarMiddleMainConnect_MouseDown(object sender, MouseEventArgs e)
        {
            SetMenuButtonImage(MenuButton.CONNECT, true);
        }
        private void pbTopBarMiddleMainConnect_MouseUp(object sender, MouseEventArgs e)
        {
            SetMenuButtonImage(MenuButton.CONNECT, false);
        }
        private void pbTopBarMiddleMainConnect_MouseLeave(object sender, EventArgs e)
        {
            SetMenuButtonText(MenuButton.CONNECT, false);
        }
        private void pbTopBarMiddleMainConnect_Click(object sender, EventArgs e)
        {
            HandleMenuButtonAction(MenuButton.CONNECT);
        }
        private void pbTopBarMiddleMainRefresh_MouseEnter(object sender, EventArgs e)
        {
            SetMenuButtonText(MenuButton.REFRESH, true);
        }
        private void pbTopBarMiddleMainRefresh_MouseDown(object sender, MouseEventArgs e)
        {
            SetMenuButtonImage(MenuButton.REFRESH, true);
        }
        private void pbTopBarMiddleMainRefresh_MouseUp(object sender, MouseEventArgs e)
        {
            SetMenuButtonImage(MenuButton.REFRESH, false);
        }
        private void pbTopBarMiddleMainRefresh_MouseLeave(object sender, EventArgs e)
        {
            SetMenuButtonText(MenuButton.REFRESH, false);
        }
        private void pbTopBarMiddleMainRefresh_Click(object sender, EventArgs e)
        {
            HandleMenuButtonAction(MenuButton.REFRESH);
        }
        private void pbTopBarMiddleMainSupport_MouseEnter(object sender, EventArgs e)
        {
            SetMenuButtonText(MenuButton.SUPPORT, true);
        }
        private void pbTopBarMiddleMainSupport_MouseDown(object sender, MouseEventArgs e)
        {
            SetMenuButtonImage(MenuButton.SUPPORT, true);
        }
        private void pbTopBarMiddleMainSupport_MouseUp(object sender, MouseEventArgs e)
        {
            SetMenuButtonImage(MenuButton.SUPPORT, false);
        }
        private void pbTopBarMiddleMainSupport_MouseLeave(object sender, EventArgs e)
        {
            SetMenuButtonText(MenuButton.SUPPORT, false);
        }
        private void pbTopBarMiddleMainSupport_Click(object sender, EventArgs e)
        {
            HandleMenuButtonAction(MenuButton.SUPPORT);
        }
        private void pbTopBarMiddleMainPrefrences_MouseEnter(object sender, EventArgs e)
        {
            SetMenuButtonText(MenuButton.PREFRENCES, true);
        }
        private void pbTopBarMiddleMainPrefrences_MouseDown(object sender, MouseEventArgs e)
        {
            SetMenuButtonImage(MenuButton.PREFRENCES, true);
        }
        private void pbTopBarMiddleMainPrefrences_MouseUp(object sender, MouseEventArgs e)
        {
            SetMenuButtonImage(MenuButton.PREFRENCES, false);
        }
        private void pbTopBarMiddleMainPrefrences_MouseLeave(object sender, EventArgs e)
        {
            SetMenuButtonText(MenuButton.PREFRENCES, false);
        }
        private void pbTopBarMiddleMainPrefrences_Click(object sender, EventArgs e)
        {
            HandleMenuButtonAction(MenuButton.PREFRENCES);
        }
        private void pbTopBarMiddleMainExit_MouseEnter(object sender, EventArgs e)
        {
            SetMenuButtonText(MenuButton.EXIT, true);
        }
        private void pbTopBarMiddleMainExit_MouseDown(object sender, MouseEventArgs e)
        {
            SetMenuButtonImage(MenuButton.EXIT, true);
        }
        private void pbTopBarMiddleMainExit_MouseUp(object sender, MouseEventArgs e)
        {
            SetMenuButtonImage(MenuButton.EXIT, false);
        }
        private void pbTopBarMiddleMainExit_MouseLeave(object sender, EventArgs e)
        {
            SetMenuButtonText(MenuButton.EXIT, false);
        }
        private void pbTopBarMiddleMainExit_Click(object sender, EventArgs e)
        {
            HandleMenuButtonAction(MenuButton.EXIT);
        }
        /*Data Event Handlers*/
        private void dm_NotifyConnectStart()
        {
            // Connecting locks the whole UI and shows the progress bar until the done or failed
            // event arrives.
            SetUI(UI_LOCKED, UI_LOCKED, UI_LOCKED, UI_LOCKED, UI_LOCKED);
            StartProgressBar();
            Application.DoEvents();
        }
        /// <summary>
        /// message is a dictionary key, and progress is cut to a whole percentage; 42.7 shows as
        /// 42.
        /// </summary>
        private void dm_NotifyConnectMessage(string message, double progress)
        {
            SetProgressValue(message, (int)progress);
            Application.DoEvents();
        }
        /// <summary>
        /// Once the UI is unlocked, every view is attached to the product data.
        /// </summary>
        private void dm_NotifyConnectDone()
        {
            SetUI(UI_UN_LOCKED, UI_UN_LOCKED, UI_UN_LOCKED, UI_UN_LOCKED, UI_UN_LOCKED);
            EndProgressBar();
            Application.DoEvents();
            SetupDeviceDataConnection();
        }
        /// <summary>
        /// Returns to the disconnected state; a null msgKey means no message is shown.
        /// </summary>
        private void dm_NotifyConnectFailed(string msgKey)
        {
            SetUI(UI_UN_LOCKED, UI_LOCKED, UI_UN_LOCKED, UI_LOCKED, UI_LOCKED);
            EndProgressBar();
            if (msgKey != null)
            {
                MessageBox.Show(_dm.Dictionary[msgKey]);
            }
            Application.DoEvents();
        }
        /// <summary>
        /// Same partial lock as Disconnect and OnLoad.
        /// </summary>
        private void dm_NotifyDisconnect()
        {
            SetUI(UI_UN_LOCKED, UI_LOCKED, UI_UN_LOCKED, UI_LOCKED, UI_LOCKED);
        }
        /// <summary>
        /// Fixed English texts. These handlers are also called directly by UpdateCountrySettings
        /// and wired to every view's OnNotify events.
        /// </summary>
        private void dm_NotifyTimeout()
        {
            MessageBox.Show("Timeout!");
        }
        private void dm_NotifyNack()
        {
            MessageBox.Show("Nack!");
        }
        private void dm_NotifyAckNotReceived()
        {
            MessageBox.Show("Ack not received!");
        }
        /// <summary>
        /// A null product is ignored; otherwise its comm board ID, mode and identity fill a new
        /// row.
        /// </summary>
        private void dm_NotifyDeviceAdded(SEProduct product, bool isSlave, bool isActivated)
        {
            if (product == null)
            {
                return;
            }
            AddDeviceToList(product.CommBoard.ID, product.CommBoard.PolestarMode, product.CommBoard.Identity != null ? product.CommBoard.Identity : null, isSlave, isActivated);
        }
        /// <summary>
        /// Removes the row holding the product's comm board ID.
        /// </summary>
        private void dm_NotifyDeviceRemoved(SEProduct product)
        {
            if (product == null)
            {
                return;
            }
            RemoveDeviceFromList(product.CommBoard.ID);
        }
        /// <summary>
        /// Clears all rows with the version check muted.
        /// </summary>
        private void dm_NotifyDevicesCleared()
        {
            _shouldVersionCheckBeEnabled = false;
            dgvDeviceList.Rows.Clear();
            _shouldVersionCheckBeEnabled = true;
        }
        /// <summary>
        /// Keeps row 0, the master, by removing row 1 once for every other row; with four rows,
        /// three removals leave one.
        /// </summary>
        private void dm_NotifySlavesCleared()
        {
            _shouldVersionCheckBeEnabled = false;
            int rows = dgvDeviceList.Rows.Count;
            for (int i = 1; i < rows; i++)
            {
                dgvDeviceList.Rows.RemoveAt(1);
            }
            _shouldVersionCheckBeEnabled = true;
        }
        /// <summary>
        /// Shows only how many devices were not reached; null counts as 0.
        /// </summary>
        private void dm_NotifyDevicesNotReached(uint[] deviceIDsNotReached)
        {
            MessageBox.Show("Devices not reached count: " + (deviceIDsNotReached != null ? deviceIDsNotReached.Length : 0));
        }

        /// <summary>
        /// When telemetry starts, the menus and device list follow isLocked while tbcMain stays
        /// enabled, and the tab lock flag stops tab switching when isLocked is true. When telemetry
        /// stops, only the device list lock is applied.
        /// </summary>
        void optView_OnUpdateTelemProgress(bool isStarted, bool isLocked)
        {
            if (isStarted)
            {
                SetUITopMenu(isLocked, isLocked, isLocked);
                tbcMain.Enabled = true;
                _shouldTheMainTabBeLockedForChanges = isLocked; // but we still don't want to move around
                SetUIDeviceList(isLocked);
            }
            else
            {
                SetUIDeviceList(isLocked);
            }
        }

        /// <summary>
        /// Reads board parameters by ID into a grid. Controls are found by name from the page's
        /// Tag, a DeviceType: for COMM the grid is dgvParamsCOMM on the page, and the checkbox and
        /// range boxes are chkGetNameCOMM, nudMinCOMM and nudMaxCOMM in the group box.
        /// </summary>
        private void btnDeviceDataBoardParamsGetParams_Click(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            GroupBox gb = (GroupBox)btn.Parent;
            TabPage tp = (TabPage)gb.Parent;
            SelvaVio.Devices.DeviceType deviceType = (SelvaVio.Devices.DeviceType)tp.Tag;
            string dgvParamsName = "dgvParams" + deviceType;
            DataGridView dgvParams = (DataGridView)tp.Controls[dgvParamsName];
            string chkGetNameName = "chkGetName" + deviceType;
            CheckBox chkGetName = (CheckBox)gb.Controls[chkGetNameName];
            bool shouldGetParamNames = chkGetName.Checked;
            string nudMinName = "nudMin" + deviceType;
            NumericUpDown nudMin = (NumericUpDown)gb.Controls[nudMinName];
            int paramIDMin = (int)nudMin.Value;
            string nudMaxName = "nudMax" + deviceType;
            NumericUpDown nudMax = (NumericUpDown)gb.Controls[nudMaxName];
            int paramIDMax = (int)nudMax.Value;
            if (paramIDMin < 0)
            {
                MessageBox.Show("'From' must be greater than 0!", "Get Board Params error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            else if (paramIDMax < 0)
            {
                MessageBox.Show("'To' must be greater than 0!", "Get Board Params error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            else if (paramIDMin > paramIDMax)
            {
                MessageBox.Show("'From' must be less than or equal to 'To'!", "Get Board Params error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            SEProduct selectedProduct = _dm.GetSelectedProduct();
            SelvaVio.Devices.ObneViaDevice pullingDevice = null;
            // COMM reads from the comm board. All four DSP types read from the DSP with power of a
            // SEPLCAbleDevice product, and any other type reads nothing.
            switch (deviceType)
            {
                case SelvaVio.Devices.DeviceType.COMM: pullingDevice = selectedProduct.CommBoard; break;
                case SelvaVio.Devices.DeviceType.DSP_1_INVERTER:
                case SelvaVio.Devices.DeviceType.DSP_1_POWER_RATING:
                case SelvaVio.Devices.DeviceType.DSP_2_INVERTER:
                case SelvaVio.Devices.DeviceType.DSP_2_POWER_RATING:
                    SEPLCAbleDevice plcableDevice = (SEPLCAbleDevice)selectedProduct; 
                    pullingDevice = plcableDevice.GetDSPWithPower();
                    break;
            }
            if (pullingDevice != null)
            {
                dgvParams.Rows.Clear();
                // The whole UI is locked for the read and unlocked at the end.
                SetUI(UI_LOCKED, UI_LOCKED, UI_LOCKED, UI_LOCKED, UI_LOCKED);
                StartProgressBar();
                int maxProgress = (paramIDMax - paramIDMin);
                int currProgress = 0;
                // IDs run from 'From' up to, but not including, 'To'. With 0 and 10 there are ten
                // reads and the bar shows 0, 10, ... 90; equal bounds read nothing.
                for( int paramID = paramIDMin; paramID < paramIDMax; paramID++ )
                {
                    Application.DoEvents();
                    ushort paramIDParsed = (ushort)paramID;
                    string paramName = "";
                    SelvaVio.Records.Parameter.SEParam param = null;
                    // A failed read or name lookup is swallowed, so one bad ID does not stop the
                    // loop; IDs that return no value add no row.
                    try { param = pullingDevice.Command_Params_Get(paramIDParsed); }
                    catch (Exception) { }
                    try { if (shouldGetParamNames) { paramName = pullingDevice.Command_Params_Get_Name(paramIDParsed); } }
                    catch (Exception) { }
                    if (param != null)
                    {
                        dgvParams.Rows.Add(paramIDParsed, paramName, param.GetParamAsString());
                    }
                    double newProgress = ((double)currProgress / (double)maxProgress) * 100.0;
                    progressBar.Value = (int)newProgress;
                    progressBar.BarText = "Updating board params... " + currProgress + "/" + maxProgress;
                    currProgress++;
                }
                EndProgressBar();
                SetUI(UI_UN_LOCKED, UI_UN_LOCKED, UI_UN_LOCKED, UI_UN_LOCKED, UI_UN_LOCKED);
            }
        }
        /// <summary>
        /// While an upgrade runs, tab switching is undone and all menus and the device list are
        /// locked. The tab control itself stays enabled, so the upgrade view remains usable.
        /// </summary>
        private void firmwareUpgradeView_OnNotifyUpgradeStatusStart()
        {
            _shouldTheMainTabBeLockedForChanges = true;
            _shouldTheToolsTabBeLockedForChanges = true;
            SetUI(UI_LOCKED, UI_LOCKED, UI_LOCKED, UI_LOCKED, UI_UN_LOCKED);
        }
        /// <summary>
        /// Releases the tab lock and unlocks everything.
        /// </summary>
        private void firmwareUpgradeView_OnNotifyUpgradeStatusEnd()
        {
            _shouldTheMainTabBeLockedForChanges = false;
            _shouldTheToolsTabBeLockedForChanges = false;
            SetUI(UI_UN_LOCKED, UI_UN_LOCKED, UI_UN_LOCKED, UI_UN_LOCKED, UI_UN_LOCKED);
        }
        /// <summary>
        /// Raised by both the board replacement and the advanced technician views; the row of the
        /// product holding the new ID is rewritten.
        /// </summary>
        private void boardReplacementView_OnCommBoardIDChanged(uint newId)
        {
            int indexToUpdate = _dm.GetProductIndexByID((int)newId);
            UpdateDeviceInList(indexToUpdate);
        }

        /// <summary>
        /// Refreshes only the listed screens, though the spec and regional data are still re-read
        /// and the tabs rebuilt.
        /// </summary>
        private void boardReplacementView_OnNotifyRefreshRequired(ScreenName[] screenNames)
        {
            RefreshUI(screenNames);
        }
    }
}
