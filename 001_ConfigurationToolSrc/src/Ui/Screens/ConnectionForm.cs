/*
 * Lets the user pick how to reach a device: a serial port chosen by hand or found by probing every
 * port, a TCP address and port, or a port replicator address, port and hex board ID. OnLoad builds
 * the list of connection types allowed by the access level, restores the last settings into the
 * controls, and OnShown may start auto-detection. Detection runs on a background thread that lists
 * ports, opens each one, queries the device and marshals progress and the final rows back to the
 * UI thread through Invoke. Every control change re-runs UpdateConnectButton, and Connect writes
 * the chosen values into SelectedConnectionData before closing with OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Threading;
using System.Windows.Forms;
using ConfigurationTool.Src.Data;
using ConfigurationTool.Src.Ui.DesignItems;
using ObneVia.Connections;
using SelvaVio.Devices;
using SelvaVio.Records.UnifiedControl;
using GalroMex.SDP;
using SESecurity;
using BellaZa.Common;
using Utils = BellaZa.Common.Utils;

namespace ConfigurationTool.Src.Ui.Screens
{
    public partial class ConnectionForm : Form
    {
        #region [ CONSTANTS (Static & Const variables) ]

        /// <summary>
        /// Used with Invoke so the detection thread can hand progress text and a value to the UI
        /// thread.
        /// </summary>
        private delegate void UpdateScreenDataUpdatedDelegate(String message, Int32 progress);
        /// <summary>
        /// Used with Invoke to hand the detection results back to the UI thread.
        /// </summary>
        private delegate void UpdateScreenDataFinishedDelegate(COMPortData[] datas);
        private delegate void AutoDetectDelegate();

        /// <summary>
        /// These three keys do double duty: they are the keys of _connections and also the
        /// localization keys looked up in _dm.Dictionary for the combo box text.
        /// </summary>
        private const String CONNECTION_SERIAL = "CONNECTION_SERIAL";
        private const String CONNECTION_TCP = "CONNECTION_TCP";
        private const String CONNECTION_PR = "CONNECTION_PR";

        // Serial Connection Strings fixed for all valid connections
        private const UInt32 SERIAL_CONNECTION_BAUD_RATE = 115200;
        /// <summary>
        /// Passed as-is both to the probing connection and into the saved serial settings, so
        /// detection and the final connection use the same line settings.
        /// </summary>
        private const UInt32 SERIAL_CONNECTION_PARITY = 0x0;
        private const UInt32 SERIAL_CONNECTION_DATA_BITS = 8;

        /// <summary>
        /// The WMI namespace and query used by GetCOMWMIs. The query returns every Plug and Play
        /// device with no configuration error, and the "(COM" filter is applied afterwards in code.
        /// </summary>
        private const String WMI_SEARCH_COM_PORT_PATH = "root\\CIMV2";
        private const String WMI_SEARCH_COM_PORT_QUERY = "SELECT * FROM Win32_PnPEntity WHERE ConfigManagerErrorCode = 0";
        private const String WMI_SEARCH_CAPTION_KEY = "Caption";
        private const String WMI_SEARCH_DESC_KEY = "Description";

        /// <summary>
        /// The values match the column order in dgvDetection (product, ID, COM, description).
        /// HandleConnect reads the port cell by (Int32)PORT = 2, so reordering the grid columns or
        /// the Rows.Add arguments in PopulateGrid breaks it. COUNT equals the column count, 4.
        /// </summary>
        private enum AutoDetectionColumn
        {
            DEVICE_TYPE = 0,
            PORTIA_ID,
            PORT,
            PORT_DESC,
            COUNT
        }

        #endregion

        #region [ ATTRIBUTES & PROPERTIES ]

        /// <summary>
        /// State for dragging the borderless form. _touchPoint is where the press landed and
        /// _endPoint is the latest move position; both reset to (0,0) on release.
        /// </summary>
        private Boolean _beginCapture;
        private Point _touchPoint = new Point(0, 0);
        private Point _endPoint = new Point(0, 0);
        /// <summary>
        /// Maps a connection key to its type in insertion order. The combo box items are added by
        /// walking Keys, so a combo index is also an index into Values. That alignment is what
        /// GetSelectedConnectionType relies on.
        /// </summary>
        Dictionary<String, ConnectionData.ConnectionType> _connections;
        /// <summary>
        /// Snapshot from SerialPort.GetPortNames. The manual COM combo lists these in the same
        /// order, so a combo index maps straight to an element here.
        /// </summary>
        String[] _availableConnectionsSerial;
        private ConnectionData _selectedConnectionData;
        private AccessLevelData _accessData;
        /// <summary>
        /// While false, cmbConnectionFormConnectionType_SelectedIndexChanged does nothing. This
        /// stops a flurry of events while the combo is being cleared and refilled.
        /// </summary>
        private Boolean _shouldCmbConnectionFormConnectionTypeBeActive = true;
        private Boolean _shouldShowAtStart;
        private Boolean _shouldBeManualOnSerialByDefault;
        private DataManager _dm = DataManager.Instance;
        /// <summary>
        /// The running detection thread, or null. StopUpdateScreenData aborts it before a new one
        /// starts, so at most one probe pass runs at a time.
        /// </summary>
        private Thread _thAutoDetect;

        /// <summary>
        /// The result of the dialog. With the two-argument constructor this is the caller's own
        /// lastConnectionData instance, so Connect and Cancel clear and refill that same object.
        /// </summary>
        public ConnectionData SelectedConnectionData
        {
            get { return _selectedConnectionData; }
            set { _selectedConnectionData = value; }
        }

        /// <summary>
        /// Copied from the "Display at startup" check box only when Connect is pressed; otherwise
        /// it stays false from ClearData.
        /// </summary>
        public Boolean ShouldShowAtStart
        {
            get { return _shouldShowAtStart; }
            set { _shouldShowAtStart = value; }
        }

        /// <summary>
        /// Copied from the Manual check box on Connect; ClearData resets it to true.
        /// </summary>
        public Boolean ShouldBeManualOnSerialByDefault { get { return _shouldBeManualOnSerialByDefault; } set { _shouldBeManualOnSerialByDefault = value; } }

        #endregion

        #region [ EVENT MEMBERS ]
        
        #endregion

        #region [ METHODS ]

        #region [ PUBLIC METHODS ]

        /// <summary>
        /// ClearData runs here before the two-argument constructor assigns lastConnectionData. The
        /// fresh object it creates is therefore replaced right after when that constructor is used.
        /// </summary>
        public ConnectionForm()
        {
            InitializeComponent();
            UpdateScreenTexts();

            DoubleBuffered = true;

            ClearData();
        }

        /// <summary>
        /// _accessData must be set before OnLoad, because GetAvailableConnections reads its
        /// AccessLevel.
        /// </summary>
        public ConnectionForm(AccessLevelData accessData, ConnectionData lastConnectionData)
            : this()
        {
            _selectedConnectionData = lastConnectionData;
            _accessData = accessData;
        }
        
        #endregion

        #region [ PRIVATE METHODS ]

        #region [ SCREEN ]

        /// <summary>
        /// Each control's Name property is its localization key, so renaming a control in the
        /// designer changes which dictionary entry it shows.
        /// </summary>
        private void UpdateScreenTexts()
        {
            lblConnectionFormHeader.Text = _dm.Dictionary[lblConnectionFormHeader.Name];
            lblConnectionFormConnectionType.Text = _dm.Dictionary[lblConnectionFormConnectionType.Name];
            lblConnectionFormSerialCOMPort.Text = _dm.Dictionary[lblConnectionFormSerialCOMPort.Name];
            lblConnectionFormTCPIPAddress.Text = _dm.Dictionary[lblConnectionFormTCPIPAddress.Name];
            lblConnectionFormTCPPort.Text = _dm.Dictionary[lblConnectionFormTCPPort.Name];
            lblConnectionFormPortReplicatorReplicatorAddress.Text = _dm.Dictionary[lblConnectionFormPortReplicatorReplicatorAddress.Name];
            lblConnectionFormPortReplicatorReplicatorPort.Text = _dm.Dictionary[lblConnectionFormPortReplicatorReplicatorPort.Name];
            lblConnectionFormPortReplicatorPortiaID.Text = _dm.Dictionary[lblConnectionFormPortReplicatorPortiaID.Name];
            chkConnectionFormSerialManual.Text = _dm.Dictionary[chkConnectionFormSerialManual.Name];
            chkConnectionFormDisplayAtStartup.Text = _dm.Dictionary[chkConnectionFormDisplayAtStartup.Name];
            btnConnectionFormConnect.Text = _dm.Dictionary[btnConnectionFormConnect.Name];
            btnConnectionFormSerialAutoRefresh.Text = _dm.Dictionary[btnConnectionFormSerialAutoRefresh.Name];
            btnConnectionFormCancel.Text = _dm.Dictionary[btnConnectionFormCancel.Name];
        }

        #endregion

        #region [ LOGIC ]

        /// <summary>
        /// Ensures there is a ConnectionData and empties it in place, then restores the default
        /// flags (not shown at start, manual serial).
        /// </summary>
        private void ClearData()
        {
            if (_selectedConnectionData == null)
            {
                _selectedConnectionData = new ConnectionData();
            }

            if (_selectedConnectionData != null)
            {
                _selectedConnectionData.Clear();
            }

            _shouldShowAtStart = false;
            _shouldBeManualOnSerialByDefault = true;
        }

        /// <summary>
        /// Returns NONE unless the combo holds exactly one item per entry of _connections. This
        /// guard fails while the combo is being rebuilt or if the lists drift apart. When it
        /// passes, the combo index is looked up positionally in Values.
        /// </summary>
        private ConnectionData.ConnectionType GetSelectedConnectionType()
        {
            ConnectionData.ConnectionType selected = ConnectionData.ConnectionType.NONE;

            if (_connections != null && cmbConnectionFormConnectionType.Items.Count > 0 &&
                cmbConnectionFormConnectionType.Items.Count == _connections.Count)
            {
                Int32 index = cmbConnectionFormConnectionType.SelectedIndex;
                List<ConnectionData.ConnectionType> vals = _connections.Values.ToList();
                selected = vals[index];
            }

            return selected;
        }

        /// <summary>
        /// Returns "" unless the combo items and _availableConnectionsSerial have the same length
        /// and an item is selected. For example, with ports {COM3, COM7} and index 1 it returns
        /// "COM7".
        /// </summary>
        private String GetSelectedComPort()
        {
            String selected = "";

            if (_availableConnectionsSerial != null && cmbConnectionFormSerialCOMPort.Items.Count > 0 &&
                cmbConnectionFormSerialCOMPort.Items.Count == _availableConnectionsSerial.Length)
            {
                Int32 index = cmbConnectionFormSerialCOMPort.SelectedIndex;
                if (index > -1 && index < _availableConnectionsSerial.Length)
                {
                    selected = _availableConnectionsSerial[index];
                }
            }

            return selected;
        }

        /// <summary>
        /// When only one connection type is allowed, the combo is hidden and a plain label shows
        /// that type's text instead.
        /// </summary>
        private void UpdateConnectButton()
        {
            cmbConnectionFormConnectionType.Visible = (cmbConnectionFormConnectionType.Items.Count > 1);
            lblConnectionFormConnectionTypeValue.Visible = (cmbConnectionFormConnectionType.Items.Count == 1);
            if (cmbConnectionFormConnectionType.Items.Count == 1)
            {
                lblConnectionFormConnectionTypeValue.Text = (String)cmbConnectionFormConnectionType.Items[0];
            }
            
            Boolean result = false;
            ConnectionData.ConnectionType type = GetSelectedConnectionType();

            switch (type)
            {
                // Manual serial needs a port chosen in the combo. Auto mode needs a row selected
                // in the detection grid.
                case ConnectionData.ConnectionType.SERIAL:
                    if (chkConnectionFormSerialManual.Checked)
                    {
                        result = (cmbConnectionFormSerialCOMPort.SelectedIndex > -1);
                    }
                    else
                    {
                        result = (dgvDetection.SelectedRows != null &&
                                  dgvDetection.SelectedRows.Count > 0);
                    }
                    break;
                // Both fields must be non-blank and the port must parse as Int32. For example,
                // "502" passes, while "50a" or "" leaves Connect disabled.
                case ConnectionData.ConnectionType.TCP:
                    result = !String.IsNullOrEmpty(txtConnectionFormTCPIPAddress.Text.Trim());
                    result &= !String.IsNullOrEmpty(txtConnectionFormTCPPort.Text.Trim());
                    try
                    {
                        Int32 port = Int32.Parse(txtConnectionFormTCPPort.Text.Trim());
                        Console.WriteLine(port);
                    }
                    catch (Exception)
                    {
                        result = false;
                    }
                    break;
                // The board ID is parsed with NumberStyles.HexNumber, which accepts "1A2B" but
                // rejects a "0x" prefix. The address only has to be non-blank, and the port must
                // parse as Int32.
                case ConnectionData.ConnectionType.PORT_REPLICATOR:
                    result = !String.IsNullOrEmpty(txtConnectionFormPortReplicatorPortiaID.Text.Trim());
                    result &= !String.IsNullOrEmpty(txtConnectionFormPortReplicatorReplicatorAddress.Text.Trim());
                    result &= !String.IsNullOrEmpty(txtConnectionFormPortReplicatorReplicatorPort.Text.Trim());
                    try
                    {
                        UInt32 id = UInt32.Parse(txtConnectionFormPortReplicatorPortiaID.Text.Trim(),
                            NumberStyles.HexNumber);
                        Int32 port = Int32.Parse(txtConnectionFormPortReplicatorReplicatorPort.Text.Trim());
                        Console.WriteLine(id + port);
                    }
                    catch (Exception)
                    {
                        result = false;
                    }
                    break;
                default:
                    break;
            }

            btnConnectionFormConnect.Enabled = result;
        }

        /// <summary>
        /// The type is read from the combo before ClearData empties the stored data. Only the
        /// chosen type's fields are then filled, so values from other types are not carried over.
        /// </summary>
        private void HandleConnect()
        {
            ConnectionData.ConnectionType type = GetSelectedConnectionType();
            ClearData();

            switch (type)
            {
                // The manual branch fills the existing serial object and saves the full port list.
                // The auto branch makes a new serial object from the selected grid row's COM cell
                // and stores no port list.
                case ConnectionData.ConnectionType.SERIAL:
                    if (chkConnectionFormSerialManual.Checked)
                    {
                        _selectedConnectionData.SelectedConnectionType = ConnectionData.ConnectionType.SERIAL;
                        _selectedConnectionData.SelectedSerialConnectionData.COMPort = GetSelectedComPort();
                        _selectedConnectionData.SelectedSerialConnectionData.BaudRate = SERIAL_CONNECTION_BAUD_RATE.ToString();
                        _selectedConnectionData.SelectedSerialConnectionData.Parity = SERIAL_CONNECTION_PARITY.ToString();
                        _selectedConnectionData.SelectedSerialConnectionData.DataBits = SERIAL_CONNECTION_DATA_BITS.ToString();
                        _selectedConnectionData.SelectedSerialConnectionData.COMPorts = _availableConnectionsSerial;
                    }
                    else
                    {
                        if (dgvDetection.Rows.Count > 0 && dgvDetection.SelectedRows != null &&
                              dgvDetection.SelectedRows.Count > 0)
                        {
                            DataGridViewRow selected = dgvDetection.SelectedRows[0];
                            String com = selected.Cells[(Int32)AutoDetectionColumn.PORT].Value.ToString();

                            _selectedConnectionData.SelectedConnectionType = ConnectionData.ConnectionType.SERIAL;
                            _selectedConnectionData.SelectedSerialConnectionData = new SerialConnectionData();
                            _selectedConnectionData.SelectedSerialConnectionData.COMPort = com;
                            _selectedConnectionData.SelectedSerialConnectionData.BaudRate = SERIAL_CONNECTION_BAUD_RATE.ToString();
                            _selectedConnectionData.SelectedSerialConnectionData.Parity = SERIAL_CONNECTION_PARITY.ToString();
                            _selectedConnectionData.SelectedSerialConnectionData.DataBits = SERIAL_CONNECTION_DATA_BITS.ToString();
                            _selectedConnectionData.SelectedSerialConnectionData.COMPorts = null;
                        }
                    }
                    // Records which serial mode produced the port so the next dialog can restore
                    // it.
                    _selectedConnectionData.SelectedSerialConnectionData.Manual = chkConnectionFormSerialManual.Checked;
                    break;
                case ConnectionData.ConnectionType.TCP:
                    _selectedConnectionData.SelectedConnectionType = ConnectionData.ConnectionType.TCP;
                    _selectedConnectionData.SelectedTCPConnectionData.TcpIP = txtConnectionFormTCPIPAddress.Text;
                    _selectedConnectionData.SelectedTCPConnectionData.TcpPort = txtConnectionFormTCPPort.Text;
                    break;
                // The hex text is parsed and stored as a decimal string. For example, "1A" is
                // stored as "26" and "FF" as "255".
                case ConnectionData.ConnectionType.PORT_REPLICATOR:
                    _selectedConnectionData.SelectedConnectionType = ConnectionData.ConnectionType.PORT_REPLICATOR;
                    _selectedConnectionData.SelectedPRConnectionData.ReplicatorAddress = txtConnectionFormPortReplicatorReplicatorAddress.Text;
                    _selectedConnectionData.SelectedPRConnectionData.ReplicatorPort = txtConnectionFormPortReplicatorReplicatorPort.Text;
                    _selectedConnectionData.SelectedPRConnectionData.ReplicatorCommBoardID = UInt32.Parse(txtConnectionFormPortReplicatorPortiaID.Text,
                        NumberStyles.HexNumber).ToString();
                    break;
                default:
                    break;
            }

            // Both flags come from the check boxes only here, so Cancel leaves them at the
            // ClearData defaults.
            _shouldShowAtStart = chkConnectionFormDisplayAtStartup.Checked;
            _shouldBeManualOnSerialByDefault = chkConnectionFormSerialManual.Checked;

            // Setting DialogResult before Close makes ShowDialog return OK to the caller.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The selection is cleared before returning Cancel, so the caller's data object comes back
        /// empty.
        /// </summary>
        private void HandleCancel()
        {
            ClearData();

            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void HandleRefresh()
        {
            UpdateScreenData();
        }

        /// <summary>
        /// The serial port names are refreshed first because GetAvailableConnections offers serial
        /// only when ports exist. If no type is allowed, it throws with a message key that OnLoad
        /// looks up and shows. It returns the first previous key still offered, or null on the
        /// first call when _connections is still null.
        /// </summary>
        private String UpdateConnectionsData()
        {
            String previouslySelected = null;

            UpdateAvailableSerialConnections();
            Dictionary<String, ConnectionData.ConnectionType> conns = GetAvailableConnections();
            if (conns == null || conns.Count <= 0)
            {
                throw new Exception("msgConnectionErrorNoValidGateways");
            }

            if (_connections != null && _connections.Count > 0 &&
                conns != null && conns.Count > 0)
            {
                List<String> oldKeys = _connections.Keys.ToList();
                foreach (String key in oldKeys)
                {
                    if (conns.ContainsKey(key))
                    {
                        previouslySelected = key;
                        break;
                    }
                }
            }

            _connections = conns;
            return previouslySelected;
        }

        /// <summary>
        /// Order matters here. The type combo is filled and set first, then the COM combo from the
        /// refreshed port list, then the TCP and port replicator text boxes. Missing sub-objects
        /// get blank fields, and serial defaults to the first port in auto mode.
        /// </summary>
        private void PopulateStoredData(String lastUsedConnection)
        {
            if (_selectedConnectionData != null)
            {
                PopulateConnectionTypes(lastUsedConnection);
                SetConnectionType(_selectedConnectionData.SelectedConnectionType);
                if (_selectedConnectionData.SelectedSerialConnectionData != null)
                {
                    PopulateComPorts();
                    SetComPort(_selectedConnectionData.SelectedSerialConnectionData.COMPort);
                }
                else
                {
                    if (cmbConnectionFormSerialCOMPort.Items.Count == 0)
                    {
                        PopulateComPorts();
                    }
                    cmbConnectionFormSerialCOMPort.SelectedIndex = (cmbConnectionFormSerialCOMPort.Items.Count > 0) ? 0 : -1;
                    chkConnectionFormSerialManual.Checked = false;
                }

                if (_selectedConnectionData.SelectedTCPConnectionData != null)
                {
                    txtConnectionFormTCPIPAddress.Text = _selectedConnectionData.SelectedTCPConnectionData.TcpIP;
                    txtConnectionFormTCPPort.Text = _selectedConnectionData.SelectedTCPConnectionData.TcpPort;
                }
                else
                {
                    txtConnectionFormTCPIPAddress.Text = "";
                    txtConnectionFormTCPPort.Text = "";
                }

                if (_selectedConnectionData.SelectedPRConnectionData != null)
                {
                    txtConnectionFormPortReplicatorReplicatorAddress.Text = _selectedConnectionData.SelectedPRConnectionData.ReplicatorAddress;
                    txtConnectionFormPortReplicatorReplicatorPort.Text = _selectedConnectionData.SelectedPRConnectionData.ReplicatorPort;
                    // The ID is kept in decimal; the field shows it in hex, as it is typed.
                    UInt32 replicatorCommBoardID;
                    txtConnectionFormPortReplicatorPortiaID.Text = UInt32.TryParse(_selectedConnectionData.SelectedPRConnectionData.ReplicatorCommBoardID, out replicatorCommBoardID)
                        ? replicatorCommBoardID.ToString("X8") : "";
                }
                else
                {
                    txtConnectionFormPortReplicatorReplicatorAddress.Text = "";
                    txtConnectionFormPortReplicatorReplicatorPort.Text = "";
                    txtConnectionFormPortReplicatorPortiaID.Text = "";
                }
            }
        }

        private void UpdateAvailableSerialConnections()
        {
            _availableConnectionsSerial = SerialPort.GetPortNames();
        }

        /// <summary>
        /// Each type is gated by access level: serial needs at least the lowest level and at least
        /// one port, TCP needs master access, and the port replicator needs SE access. Insertion
        /// order (serial, TCP, replicator) becomes the combo order.
        /// </summary>
        private Dictionary<String, ConnectionData.ConnectionType> GetAvailableConnections()
        {
            Dictionary<String, ConnectionData.ConnectionType> conns = new Dictionary<String, ConnectionData.ConnectionType>(0);

            if (LoginItem.IsAtLeastLowest(_accessData.AccessLevel) &&
                _availableConnectionsSerial != null && _availableConnectionsSerial.Length > 0)
            {
                conns.Add(CONNECTION_SERIAL, ConnectionData.ConnectionType.SERIAL);
            }

            if (LoginItem.IsAtLeastMasterAccess(_accessData.AccessLevel))
            {
                conns.Add(CONNECTION_TCP, ConnectionData.ConnectionType.TCP);
            }

            if (LoginItem.IsAtLeastSEAccess(_accessData.AccessLevel))
            {
                conns.Add(CONNECTION_PR, ConnectionData.ConnectionType.PORT_REPLICATOR);
            }

            return conns;
        }

        /// <summary>
        /// The change handler is muted while items are added and turned back on before
        /// SelectedIndex is set, so the final assignment switches panels once. If several items
        /// match, the last one wins; if none match, the first item is selected.
        /// </summary>
        private void PopulateConnectionTypes(String lastUsedConnection)
        {
            _shouldCmbConnectionFormConnectionTypeBeActive = false;
            cmbConnectionFormConnectionType.Items.Clear();
            Int32 selectedIndex = -1;

            List<String> keys = (_connections != null) ? _connections.Keys.ToList() : null;
            Int32 count = ((keys != null) ? keys.Count : 0);
            for (Int32 i = 0; i < count; i++)
            {
                String key = keys[i];
                // The displayed text comes from the localization dictionary, while the selection
                // logic uses the key and type.
                String itemText = _dm.Dictionary[key];
                ConnectionData.ConnectionType val = _connections[key];
                cmbConnectionFormConnectionType.Items.Add(itemText);

                if ((!String.IsNullOrEmpty(lastUsedConnection) && lastUsedConnection.Equals(key)) ||
                    ((_selectedConnectionData != null) && val.Equals(_selectedConnectionData.SelectedConnectionType)))
                {
                    selectedIndex = i;
                }
            }
            _shouldCmbConnectionFormConnectionTypeBeActive = true;

            if (selectedIndex < 0 && count > 0)
            {
                selectedIndex = 0;
            }
            cmbConnectionFormConnectionType.SelectedIndex = selectedIndex;
        }

        /// <summary>
        /// If the stored type is not offered at this access level, the selection made by
        /// PopulateConnectionTypes stays unchanged.
        /// </summary>
        private void SetConnectionType(ConnectionData.ConnectionType type)
        {
            if (_connections == null ||
                !_connections.Values.ToList().Contains(type))
            {
                return;
            }

            Int32 index = _connections.Values.ToList().IndexOf(type);
            cmbConnectionFormConnectionType.SelectedIndex = index;
        }

        /// <summary>
        /// Lists every port but selects none; the caller picks the port with SetComPort or an
        /// explicit index.
        /// </summary>
        private void PopulateComPorts()
        {
            cmbConnectionFormSerialCOMPort.Items.Clear();
            Int32 selectedIndex = -1;

            Int32 count = (_availableConnectionsSerial != null) ? _availableConnectionsSerial.Length : 0;
            for (Int32 i = 0; i < count; i++)
            {
                String key = _availableConnectionsSerial[i];
                cmbConnectionFormSerialCOMPort.Items.Add(key);
            }

            cmbConnectionFormSerialCOMPort.SelectedIndex = selectedIndex;
        }

        /// <summary>
        /// If the port is no longer present, for example after a USB adapter is unplugged, the
        /// selection is cleared and Connect stays disabled in manual mode.
        /// </summary>
        private void SetComPort(String port)
        {
            if (_availableConnectionsSerial == null ||
                !_availableConnectionsSerial.ToList().Contains(port))
            {
                cmbConnectionFormSerialCOMPort.SelectedIndex = -1;
                return;
            }

            Int32 index = _availableConnectionsSerial.ToList().IndexOf(port);
            cmbConnectionFormSerialCOMPort.SelectedIndex = index;
        }

        #endregion

        #region [ AUTO DETECT LOGIC ]

        /// <summary>
        /// Any earlier pass is stopped first. Refresh is disabled until UpdateScreenDataFinished
        /// re-enables it. DoEvents lets the progress bar paint before the thread starts. The thread
        /// is a background thread, so an unfinished probe does not keep the process alive.
        /// </summary>
        private void UpdateScreenData()
        {
            StopUpdateScreenData();
            StartProgressBar();
            btnConnectionFormSerialAutoRefresh.Enabled = false;
            Application.DoEvents();
            _thAutoDetect = new Thread(AutoDetectThreadFunc)
            {
                IsBackground = true,
                Name = "Thread Auto Detect communications",
                Priority = ThreadPriority.Normal
            };
            _thAutoDetect.Start();
        }

        /// <summary>
        /// Runs on the detection thread. Invoke blocks until the UI thread has applied the
        /// progress.
        /// </summary>
        private void UpdateScreenDataUpdated(String message, Int32 progress)
        {
            if (InvokeRequired)
            {
                UpdateScreenDataUpdatedDelegate del = UpdateScreenDataUpdated;
                Invoke(del, new object[] { message, progress });
            }
            else
            {
                SetProgressValue(message, progress);
            }
        }

        /// <summary>
        /// On the UI thread it fills the grid, hides the progress bar, re-enables Refresh and
        /// re-checks Connect, since the grid selection may have changed.
        /// </summary>
        private void UpdateScreenDataFinished(COMPortData[] datasNew)
        {
            if (InvokeRequired)
            {
                UpdateScreenDataFinishedDelegate del = UpdateScreenDataFinished;
                Invoke(del, new object[] { datasNew });
            }
            else
            {
                PopulateGrid(datasNew);
                EndProgressBar();
                btnConnectionFormSerialAutoRefresh.Enabled = true;
                UpdateConnectButton();
            }
        }

        /// <summary>
        /// Abort ends the running probe; any exception from the call is swallowed and the reference
        /// dropped so a new thread can start.
        /// </summary>
        private void StopUpdateScreenData()
        {
            if (_thAutoDetect != null)
            {
                try
                {
                    _thAutoDetect.Abort();
                }
                catch (Exception)
                {
                }
                _thAutoDetect = null;
            }
        }

        private void AutoDetectThreadFunc()
        {
            AutoDetect();
        }

        /// <summary>
        /// It first collects ports that are present and have descriptions, then keeps only those
        /// where a device answered. A null result shows an empty grid.
        /// </summary>
        private void AutoDetect()
        {
            COMPortData[] available = GetCOMPortDatas();
            COMPortData[] beingUsed = GetCOMPortDatasConnected(available);
            UpdateScreenDataFinished(beingUsed);
        }

        /// <summary>
        /// Each port gets the same increment, 100/count truncated. For example, 3 ports give 33 per
        /// step and end at 99, and 7 ports give 14 and end at 98. SetProgressValue caps the value
        /// at the bar's maximum.
        /// </summary>
        private COMPortData[] GetCOMPortDatasConnected(COMPortData[] datas)
        {
            List<COMPortData> ret = null;

            if (datas != null)
            {
                Int32 count = datas.Length;
                Double acum = 1.0 / count * 100.0;
                Int32 acumInt = (Int32)acum;
                Int32 progress = 0;
                foreach (COMPortData data in datas)
                {
                    ConnectionParams conn = new ConnectionParams(CONNECTION_SERIAL, false,
                        typeof(ObneVia.Connections.Types.SerialConnection), data.Name, SERIAL_CONNECTION_BAUD_RATE, SERIAL_CONNECTION_PARITY, SERIAL_CONNECTION_DATA_BITS);
                    CommManager commMngr = null;
                    // Any failure while connecting or creating the device object skips the port.
                    // The identity query failing alone is tolerated, and the device type then
                    // falls back to the mode name.
                    try
                    {
                        commMngr = new CommManager(conn);
                        commMngr.StartConnection();
                        if (!commMngr.IsConnected)
                        {
                            throw new Exception();
                        }
                        SEPortia portia = new SEPortia(commMngr, null, null, new SWVersion(), POLESTAR_MODE.UNAVAILABLE, true, true);
                        if (portia == null)
                        {
                            throw new Exception();
                        }
                        SEGetIdentityResponse identity = null;
                        try
                        {
                            identity = portia.Command_Portia_UnifiedAccess_GetIdentity();
                        }
                        catch (Exception)
                        {
                        }
                        COMPortData newData = new COMPortData(data);
                        // The ID is shown as 8 uppercase hex digits, then a dash and the checksum
                        // of that text. For example, ID 0x1A2B gives "00001A2B-" followed by the
                        // checksum.
                        String id = String.Format("{0:x8}", portia.ID).ToUpper();
                        String checksum = Utils.GetCheckSum(id).ToUpper();
                        newData.PortiaID = String.Format("{0}-{1}", id, checksum);

                        newData.DeviceType = GetDeviceNameTypeByMode(portia.PolestarMode, identity);
                        if (ret == null)
                        {
                            ret = new List<COMPortData>(0);
                        }
                        ret.Add(newData);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                    finally
                    {
                        // The port is closed whether or not probing succeeded, so the next pass or
                        // the final connection can open it.
                        if (commMngr != null)
                        {
                            commMngr.CloseConnection();
                            commMngr = null;
                        }
                    }

                    // Progress advances even for ports that failed, so the bar still moves across
                    // unresponsive ports.
                    progress += acumInt;
                    UpdateScreenDataUpdated("msgSerialAutoDetectingProgress", progress);
                }
            }

            return (ret != null) ? ret.ToArray() : null;
        }

        /// <summary>
        /// Port names and WMI descriptions are fetched independently, and a failure in either just
        /// leaves it null. Descriptions are attached only when both lists have the same length,
        /// matching each port to the first caption that contains its name. It returns null rather
        /// than an empty array when nothing is valid.
        /// </summary>
        private COMPortData[] GetCOMPortDatas()
        {
            List<COMPortData> ret = null;

            String[] ports = null;
            COMPortDescData[] datas = null;

            try
            {
                ports = GetCOMPorts();
            }
            catch (Exception)
            {
            }

            try
            {
                datas = GetCOMWMIs();
            }
            catch (Exception)
            {
            }

            if (ports != null && ports.Length > 0)
            {
                Int32 count = ports.Length;
                foreach (String port in ports)
                {
                    COMPortData newData = new COMPortData
                    {
                        Name = port
                    };

                    if (datas != null && datas.Length == count)
                    {
                        for (Int32 i = 0; i < count; i++)
                        {
                            COMPortDescData data = datas[i];
                            if (data.Caption.Contains(port))
                            {
                                newData.DescData.Caption = data.Caption;
                                newData.DescData.Description = data.Description;
                                break;
                            }
                        }
                    }

                    if (newData.IsValid())
                    {
                        if (ret == null)
                        {
                            ret = new List<COMPortData>(0);
                        }
                        ret.Add(newData);
                    }
                }
            }

            return (ret != null) ? ret.ToArray() : null;
        }

        private String[] GetCOMPorts()
        {
            return SerialPort.GetPortNames();
        }

        /// <summary>
        /// Keeps devices whose Caption contains "(COM", for example a caption ending in "(COM3)". A
        /// ManagementException returns whatever was gathered so far.
        /// </summary>
        private COMPortDescData[] GetCOMWMIs()
        {
            List<COMPortDescData> res = new List<COMPortDescData>(0);

            try
            {
                ManagementObjectSearcher objSearcher = new ManagementObjectSearcher(WMI_SEARCH_COM_PORT_PATH, WMI_SEARCH_COM_PORT_QUERY);
                Int32 count = objSearcher.Get().Count;
                ManagementObject[] devices = new ManagementObject[count];
                objSearcher.Get().CopyTo(devices, 0);

                for (Int32 i = 0; i < count; i++)
                {
                    ManagementObject device = devices[i];
                    Object caption = device[WMI_SEARCH_CAPTION_KEY];
                    String description = (caption != null) ? caption.ToString() : null;
                    Object desc = device[WMI_SEARCH_DESC_KEY];
                    String description2 = (desc != null) ? desc.ToString() : null;
                    if (!String.IsNullOrEmpty(description) && description.Contains("(COM"))
                    {
                        COMPortDescData data = new COMPortDescData
                        {
                            Caption = description,
                            Description = description2
                        };
                        res.Add(data);
                    }
                }
            }
            catch (ManagementException)
            {
            }

            return (res != null) ? res.ToArray() : null;
        }

        /// <summary>
        /// With identity data, the key is the two enum names joined by an underscore; for example,
        /// family A and type B give "A_B". Without it, the key is "POLESTAR_MODE_" plus the mode
        /// name. Either key is resolved through the dictionary.
        /// </summary>
        private String GetDeviceNameTypeByMode(POLESTAR_MODE mode, SEGetIdentityResponse identity)
        {
            String type = "";

            if (identity != null)
            {
                CalroLiaProductFamily family = (CalroLiaProductFamily)identity.ProductFamily;
                CalroLiaProductType deviceType = (CalroLiaProductType)identity.ProductType;
                String key = family + "_" + deviceType;
                type = DataManager.Instance.Dictionary[key];
            }
            else
            {
                type = DataManager.Instance.Dictionary["POLESTAR_MODE_" + mode];
            }
            
            return type;
        }

        #region [ PROGRESS BAR (Could be in a separate class) ]

        /// <summary>
        /// Resets the bar to 0 on a 0–100 scale; DoEvents lets it repaint at once.
        /// </summary>
        private void StartProgressBar()
        {
            pbrDetection.Visible = true;
            pbrDetection.Minimum = 0;
            pbrDetection.Maximum = 100;
            pbrDetection.Value = 0;
            pbrDetection.BarText = "";
            pbrDetection.Visible = true;
            Application.DoEvents();
        }

        /// <summary>
        /// Capping at Maximum keeps a sum of increments above 100 from being assigned out of range.
        /// The text argument is a dictionary key, not display text.
        /// </summary>
        private void SetProgressValue(String text, Int32 value)
        {
            pbrDetection.Value = Math.Min(value, pbrDetection.Maximum);
            pbrDetection.BarText = DataManager.Instance.Dictionary[text];
            Application.DoEvents();
        }

        private void EndProgressBar()
        {
            pbrDetection.Visible = false;
            pbrDetection.Value = 0;
            pbrDetection.BarText = "";
            Application.DoEvents();
        }

        #endregion

        #region [ GRID (Could be in controller) ]

        /// <summary>
        /// The argument order must follow AutoDetectionColumn, because HandleConnect reads the port
        /// back by that index. A null or empty array leaves the grid empty.
        /// </summary>
        private void PopulateGrid(COMPortData[] datas)
        {
            dgvDetection.Rows.Clear();
            if (datas != null && datas.Length > 0)
            {
                foreach (COMPortData data in datas)
                {
                    Int32 idx = dgvDetection.Rows.Add(data.DeviceType, data.PortiaID, data.Name, data.DescData.Description);
                    DataGridViewRow row = dgvDetection.Rows[idx];
                    row.Height = 40;
                }

                dgvDetection.PerformLayout();
            }
        }

        #endregion
        #endregion

        #region [ MOUSE EVENTS HANDLERS ]

        /// <summary>
        /// Drags may start only within the form's width and the header's height, measured from the
        /// top.
        /// </summary>
        private void HandleMouseDown(Int32 x, Int32 y, Int32 maxY)
        {
            HandleMouseDown(x, y, 0, Width, 0, maxY);
        }

        private void HandleMouseDown(Int32 x, Int32 y, Int32 minX, Int32 maxX, Int32 minY, Int32 maxY)
        {
            if (x < minX)
            {
                return;
            }
            if (x > maxX)
            {
                return;
            }
            if (y < minY)
            {
                return;
            }
            if (y > maxY)
            {
                return;
            }
            _beginCapture = true;
            _touchPoint = new Point(x, y);
        }

        /// <summary>
        /// The form is moved by the pointer's offset from the original press point. The coordinates
        /// are relative to the control, which moves with the form, so this offset is the new
        /// movement each time and _touchPoint never needs updating.
        /// </summary>
        private void HandleMouseMove(Int32 x, Int32 y)
        {
            if (!_beginCapture)
            {
                return;
            }
            _endPoint = new Point(x, y);
            var diffX = _endPoint.X - _touchPoint.X;
            var diffY = _endPoint.Y - _touchPoint.Y;
            Location = new Point(Location.X + diffX, Location.Y + diffY);
        }

        private void HandleMouseUp(Int32 x, Int32 y)
        {
            _beginCapture = false;
            _touchPoint = new Point(0, 0);
            _endPoint = new Point(0, 0);
        }
        #endregion

        #endregion

        #endregion

        #region [ FORM OVERRIDES ]

        /// <summary>
        /// Setting the Manual box to true raises CheckedChanged, which switches the serial panel to
        /// the combo layout. Leaving it false raises nothing, so the designer's grid layout stays.
        /// On any exception the dialog closes with Abort and shows the dictionary text for the
        /// exception message.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                UserSettings settings = DataManager.Instance.UserSettings;
                chkConnectionFormDisplayAtStartup.Checked = settings.ShowConnectionOnStart;
                chkConnectionFormSerialManual.Checked = settings.IsSerialConnectionManualByDefault;

                String previouslySelected = UpdateConnectionsData();
                PopulateStoredData(previouslySelected);
            }
            catch (Exception ex)
            {
                _selectedConnectionData = null;
                DialogResult = DialogResult.Abort;
                Close();
                MessageBox.Show(_dm.Dictionary[ex.Message]);
            }

            base.OnLoad(e);
        }

        /// <summary>
        /// Auto-detection is started only after the form is visible and only for serial in auto
        /// mode, so the UI shows before the ports are probed.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            ConnectionData.ConnectionType type = GetSelectedConnectionType();
            Boolean manual = chkConnectionFormSerialManual.Checked;

            btnConnectionFormSerialAutoRefresh.Visible = !manual;
            if (type == ConnectionData.ConnectionType.SERIAL && !manual)
            {
                UpdateScreenData();
            }
        }

        #region [ EVENT HANDLERS ]

        private void btnConnectionFormConnect_Click(Object sender, EventArgs e)
        {
            HandleConnect();
        }

        private void btnConnectionFormCancel_Click(Object sender, EventArgs e)
        {
            HandleCancel();
        }

        private void btnConnectionFormSerialAutoRefresh_Click(Object sender, EventArgs e)
        {
            HandleRefresh();
        }

        /// <summary>
        /// All three panels share one location and size, so the chosen one is brought to the front
        /// instead of toggling visibility. The Manual and Refresh controls are shown only for
        /// serial.
        /// </summary>
        private void cmbConnectionFormConnectionType_SelectedIndexChanged(Object sender, EventArgs e)
        {
            if (!_shouldCmbConnectionFormConnectionTypeBeActive)
            {
                return;
            }

            ComboBox cmb = (ComboBox)sender;
            if (cmb == null)
            {
                return;
            }
            
            ConnectionData.ConnectionType type = GetSelectedConnectionType();
            
            switch (type)
            {
                case ConnectionData.ConnectionType.SERIAL:
                    {
                        pnlConnectionFormSerial.BringToFront();
                    }
                    break;
                case ConnectionData.ConnectionType.TCP:
                    {
                        pnlConnectionFormTCP.BringToFront();
                    }
                    break;
                case ConnectionData.ConnectionType.PORT_REPLICATOR:
                    {
                        pnlConnectionFormPortReplicator.BringToFront();
                    }
                    break;
                default:
                    break;
            }

            chkConnectionFormSerialManual.Visible = (type == ConnectionData.ConnectionType.SERIAL);
            btnConnectionFormSerialAutoRefresh.Visible = (type == ConnectionData.ConnectionType.SERIAL);

            UpdateConnectButton();
            
            // Starts detection here only when the Manual check box is disabled.
            if (type == ConnectionData.ConnectionType.SERIAL && !chkConnectionFormSerialManual.Enabled)
            {
                UpdateScreenData();
            }
        }

        private void cmbConnectionFormSerialCOMPort_SelectedIndexChanged(Object sender, EventArgs e)
        {
            UpdateConnectButton();
        }

        private void txtConnectionForm_TextChanged(Object sender, EventArgs e)
        {
            UpdateConnectButton();
        }

        /// <summary>
        /// Manual mode shows the COM combo and hides the grid. Switching to manual stops any probe,
        /// hides the bar and empties the grid; switching to auto starts a new pass.
        /// </summary>
        private void chkConnectionFormSerialManual_CheckedChanged(Object sender, EventArgs e)
        {
            Boolean manual = chkConnectionFormSerialManual.Checked;
            lblConnectionFormSerialCOMPort.Visible = manual;
            cmbConnectionFormSerialCOMPort.Visible = manual;
            dgvDetection.Visible = !manual;
            btnConnectionFormSerialAutoRefresh.Visible = !manual;

            UpdateConnectButton();
            if (!manual)
            {
                UpdateScreenData();
            }
            else
            {
                StopUpdateScreenData();
                EndProgressBar();
                dgvDetection.Rows.Clear();
            }
        }

        /// <summary>
        /// A double-click connects straight away from the selected row, skipping the Connect
        /// button's enabled check.
        /// </summary>
        private void dgvDetection_CellDoubleClick(Object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewRow row = (dgvDetection.SelectedRows != null && dgvDetection.SelectedRows.Count > 0) ? dgvDetection.SelectedRows[0] : null;
            if (row != null)
            {
                HandleConnect();
            }
        }

        private void lblConnectionFormHeader_MouseDown(Object sender, MouseEventArgs e)
        {
            HandleMouseDown(e.X, e.Y, lblConnectionFormHeader.Size.Height);
        }

        private void lblConnectionFormHeader_MouseMove(Object sender, MouseEventArgs e)
        {
            HandleMouseMove(e.X, e.Y);
        }

        private void lblConnectionFormHeader_MouseUp(Object sender, MouseEventArgs e)
        {
            HandleMouseUp(e.X, e.Y);
        }

        /// <summary>
        /// Presses on the form itself drag it only within the top band as tall as the header.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            HandleMouseDown(e.X, e.Y, lblConnectionFormHeader.Size.Height);
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            HandleMouseMove(e.X, e.Y);
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            HandleMouseUp(e.X, e.Y);
            base.OnMouseUp(e);
        }
        #endregion

        #endregion
    }
}
