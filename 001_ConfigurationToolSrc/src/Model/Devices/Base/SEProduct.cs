/*
 * Models a connected solar device around its communication board. A static factory picks the
 * concrete product class from the board's reported family and type, falls back to the board's mode
 * when that fails, and seeds the access-level user name. StartDevice must run before the
 * DataUpdate_* methods, because it creates the status, regional and communication objects they
 * write into and registers the product for incoming packets. Background loops poll the display
 * text, and the DataUpdate_* calls share tick-count timestamps to decide when to resend keep-alive
 * and lock commands. A master-capable product turns its wired and wireless slaves into child
 * products, each with its own board. ShutdownDevice releases threads, listener registration, board
 * and data, after which the product cannot be started again.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using ConfigurationTool.Src.Data.Versions;
using ConfigurationTool.Src.Model.Data;
using SelvaVio.Data;
using SelvaVio.Exceptions;
using SelvaVio.Records.Parameter;
using SelvaVio.Records.UnifiedControl;
using GalroMex.SDP;
using GalroMex.SDP.Packets.Base;
using SESecurity;
using SEStorage.Base;
using BellaZa.Common;
using SelvaVio.Devices;

namespace ConfigurationTool.Src.Model.Devices.Base
{
    /// <summary>
    /// Base abstract class for products that directly saved in storage.
    /// </summary>
    public abstract class SEProduct : StorageItem, ISECommNotifiable, ISECommDeviceOwnerable
    {
        #region Classes

        /// <summary>
        /// Enumeration that represents the possible types of exclusive locking operations.
        /// </summary>
        public enum ExclusiveControlType
        {
            /// <summary>
            /// Also the initial value; DataUpdate_DeviceLock sets it again whenever the lock-status
            /// query throws.
            /// </summary>
            UNKNOWN = -1,
            UNLOCKED = 0,
            LOCKED = 1
        }

        /// <summary>
        /// COUNT follows the last real value, so it equals the number of link kinds, two.
        /// </summary>
        public enum SlaveType
        {
            NONE = -1,
            RS485 = 0,
            ZIGBEE = 1,

            COUNT,
        }
        #endregion // Classes

        #region Events

        /// <summary>
        /// Called when new slave is added.
        /// </summary>
        public event OnSlaveProductAddedEventHandler OnSlaveProductAdded;
        public delegate void OnSlaveProductAddedEventHandler(SEProduct product);

        /// <summary>
        /// Called when slaves are cleared.
        /// </summary>
        public event OnSlavesClearedEventHandler OnSlavesCleared;
        public delegate void OnSlavesClearedEventHandler();

        /// <summary>
        /// Called when one or more slaves are not reached (out of communication range for example).
        /// </summary>
        public event OnSlavesNotReachedEventHandler OnSlavesNotReached;
        /// <summary>
        /// Receives the addresses of slaves that could not be turned into products; an address is 0
        /// when reading the slave ID itself failed.
        /// </summary>
        public delegate void OnSlavesNotReachedEventHandler(uint[] slaveIdsNotReached);

        /// <summary>
        /// Called when new lcd data is updated.
        /// </summary>
        public event OnLCDDataUpdatedEventHandler OnLCDDataUpdated;
        /// <summary>
        /// Each element is one display line of exactly MAX_CHARS_IN_LCD_LINE characters, as split
        /// by DataUpdate_Lcd.
        /// </summary>
        public delegate void OnLCDDataUpdatedEventHandler(string[] lcdLines);

        #endregion // Events

        #region Consts

        public const int    PARAM_ENABLED = 1;
        public const int    PARAM_DISABLED = 0;

        /// <summary>
        /// Poll intervals in milliseconds; the LCD loop sleeps 500 ms between reads and treats 2000
        /// ms since ResetLCDTime as the backlight timeout.
        /// </summary>
        private const int   THREAD_KEEP_ALIVE_DURATION = 1000;
        private const int   THREAD_UPDATE_LCD_DURATION = 500;
        private const int   THREAD_UPDATE_LCD_LIGHT_DURATION = 2000;
        private const int   THREAD_DEVICE_LOCK_DURATION = 2000;

        /// <summary>
        /// Compared against Environment.TickCount differences, so both are milliseconds;
        /// EXCLUSIVE_LOCK_TIMEOUT is also sent to the board as the lock duration, which is why the
        /// lock is renewed at half that interval.
        /// </summary>
        protected const uint IS_ALIVE_PERIOD        = 60000;            // time is in milliseconds - once every 60 seconds if no messages sent - we send keep alive message
        protected const uint EXCLUSIVE_LOCK_TIMEOUT = 60000;            // time is in milliseconds - duration of the lock of the device at SW first control level

        /// <summary>
        /// Readable names for the first argument of Command_Portia_Lock.
        /// </summary>
        private const bool  LOCK_DEVICE     = true;
        private const bool  UNLOCK_DEVICE   = false;

        /// <summary>
        /// Width used to cut the flat LCD text into lines.
        /// </summary>
        protected const int MAX_CHARS_IN_LCD_LINE = 20;
        #endregion // Consts

        #region Fields
        private POLESTAR_MODE          _mode                         = POLESTAR_MODE.UNCHECKED;
        /// <summary>
        /// Written only by DataUpdate_DeviceLock: LOCKED or UNLOCKED from the board query, UNKNOWN
        /// when the query throws.
        /// </summary>
        private ExclusiveControlType   _underExclusiveControl        = ExclusiveControlType.UNKNOWN;
        private AccessControlHandler   _accessController              = new AccessControlHandler();
        private AccessLevelData        _accessLevelData               = new AccessLevelData();
        /// <summary>
        /// Starts empty, is replaced by UpdateSlaves and set to null by FreeSlaves, so readers of
        /// Slaves must handle null.
        /// </summary>
        private List<SEProduct>        _slaves                        = new List<SEProduct>(0);

        private bool                   _wasDeviceStarted              = false;
        private bool                   _isDeviceResumed               = false;                 // indication whether device was resumed
        private long                   _lastExclusiveControlKeepAliveSentTime = (long)0;       // return how much time already passed since we sent a keep alive command

        /// <summary>
        /// Set in the constructor and cleared only by ShutdownDevice after disposal; most methods
        /// return early when it is null.
        /// </summary>
        private SEPortia                _commBoard                     = null;                  // board assoicated with the product (portia?)
        private SEProduct               _master                        = null;                  // master of this device (if this is alone device - master is set to null)

        private bool                    _shouldKeepAliveThreadBeActive      = true;             // indication whether keep alive thread function should be working
        private bool                    _shouldLCDUPdateThreadBeActive      = true;             // indication whether LCD update thread function should be working
        private bool                    _shouldDeviceLockThreadBeActive     = true;             // indication whether excluisve device lock thread function should be working

        /// <summary>
        /// Copied from the board in StartDevice and kept after shutdown, so ShutdownDevice can
        /// still unregister after the board is released.
        /// </summary>
        private CommManager            _commManager                   = null;                  // communication manager of the product

        /// <summary>
        /// Created by StartData and nulled by CloseData; the DataUpdate_* methods write into these
        /// three without null checks, so StartDevice must come first.
        /// </summary>
        private SystemStatus           _dataSystemStatus              = null;                  // data of device's status
        private RegionalData           _dataRegional                  = null;                  // data of device's regional values
        private CommData               _dataComm                      = null;                  // data of device's comunication

        private Thread                  _thKeepAlive                   = null;                  // thread for keep alive actions
        private Thread                  _thLCDUpdate                   = null;                  // thread for LCD update actions
        private Thread                  _thDeviceLock                  = null;                  // thread for exclusive device lock actions
        /// <summary>
        /// TickCount of the last keep-alive command, set by DataUpdate_KeepAlive.
        /// </summary>
        private int                     _lastTimeKeepAliveSent         = 0;                     // the last time keep alive message has been sent to the device
        private int                     _lastTimeDeviceLockSent        = 0;                     // the last time the device was re-locked
        /// <summary>
        /// TickCount at the last ResetLCDTime; starts at 0, so unless a reset ran first, the
        /// backlight command goes out on the first LCD poll once the machine has been up for more
        /// than two seconds.
        /// </summary>
        private int                     _lastLCDViewTimeSent           = 0;                     // the last time the LCD view time was reset
        /// <summary>
        /// Each concrete product reports whether board replacement applies to it.
        /// </summary>
        public abstract bool IsBoardReplacementSupported();

        #endregion // Fields

        #region Properties

        /// <summary>
        /// Fixed at construction from the mode passed by the concrete product.
        /// </summary>
        public POLESTAR_MODE Mode { get { return _mode; } }                                                         // represents device's power stage board mode
        public bool DeviceStarted { get { return _wasDeviceStarted; } }                                             // indication whether device was started
        public bool DeviceResumed { get { return _isDeviceResumed; } }                                              // indication whether device was resumed
        /// <summary>
        /// Reflects the last DataUpdate_DeviceLock result, not a live query.
        /// </summary>
        public ExclusiveControlType UnderExclusiveControl { get { return _underExclusiveControl; } }               // indication whether device is locked with a password
        public long LastExclusiveControlKeepAliveSentTime { get { return _lastExclusiveControlKeepAliveSentTime; } }// return how much time already passed since we sent a keep alive command
        public SEPortia CommBoard { get { return _commBoard; } }                                                    // board assoicated with the product (portia?)
        public AccessControlHandler AccessController { get { return _accessController; } }
        /// <summary>
        /// GetProductByPortia replaces this with a new object built from the starting data before
        /// deriving a user name.
        /// </summary>
        public AccessLevelData AccessLevelData { get { return _accessLevelData; } set { _accessLevelData = value; } }//Gets/Sets the product's Access Level
        public SEProduct Master { get { return _master; } set { _master = value; } }                                // product's master
        /// <summary>
        /// Can be null after FreeSlaves, or when UpdateSlaves finds the device cannot be master.
        /// </summary>
        public List<SEProduct> Slaves { get { return _slaves; } }                                                   // product's slaves
        /// <summary>
        /// Null until StartDevice runs.
        /// </summary>
        public CommManager CommManager { get { return _commManager; } }                                             // product's communication manager
        /// <summary>
        /// Gets/sets data of device's status.
        /// </summary>
        public SystemStatus DataSystemStatus { get { return _dataSystemStatus; } set { _dataSystemStatus = value; } }

        /// <summary>
        /// Gets/sets data of device's regional values.
        /// </summary>
        public RegionalData DataRegional { get { return _dataRegional; } set { _dataRegional = value; } }

        /// <summary>
        /// Gets/sets data of device's comunication.
        /// </summary>
        public CommData DataComm { get { return _dataComm; } set { _dataComm = value; } }

        #endregion // Properties

        #region Stream member functions
        /// <summary>
        /// Builds the concrete product in two stages. The board identity's family and type pick the
        /// class first; a missing identity, or one that matches no class, throws a not-supported
        /// exception that is caught so the mode chooses instead. Returns null for a null board, an
        /// UNCHECKED mode, or a mode with no fallback. For example, a battery inverter identity
        /// with mode MULTI_PHASE yields Inverter3Phase. Other exceptions from constructors
        /// propagate to the caller.
        /// </summary>
        public static SEProduct GetProductByPortia(SEPortia commBoard, POLESTAR_MODE mode, AccessLevelData initialAccessLevelData)
        {
            SEProduct product = null;

            // Checked before the identity so that the mode fallback always has a usable mode.
            if ((commBoard == null) || (mode == POLESTAR_MODE.UNCHECKED))
            {
                // Parameters not OK - fallback will fail - return nothing
                return product;
            }

            CalroLiaProductFamily pf;
            CalroLiaProductType pt;
            try
            {
                // A missing identity is routed into the same catch as an unknown type.
                if (commBoard.Identity == null)
                {
                    throw new SEExceptionCommandNotSupportedException();
                }

                pf = commBoard.Identity.ProductFamily;
                pt = commBoard.Identity.ProductType;

                switch (pf)
                {
                    case CalroLiaProductFamily.SINGLE_PHASE_INVERTER:
                        switch (pt)
                        {
                            case CalroLiaProductType.SINGLE_PHASE_INVERTER:
                                product = new Inverter1Phase(commBoard);
                                break;

                            // No class for this type, so product stays null and the mode fallback
                            // decides.
                            case CalroLiaProductType.SINGLE_PHASE_BATTERY_INVERTER:
                                break;
                        }
                        break;

                    case CalroLiaProductFamily.MULTIPLE_PHASE_INVERTER:
                        switch (pt)
                        {
                            case CalroLiaProductType.MULTIPLE_PHASE_INVERTER:
                                product = new Inverter3Phase(commBoard);
                                break;

                            case CalroLiaProductType.MULTIPLE_PHASE_BATTERY_INVERTER:
                                break;
                        }
                        break;

                    case CalroLiaProductFamily.POWER_OPTIMAZER:
                        switch (pt)
                        {
                            case CalroLiaProductType.POWER_OPTIMIZER_SMI_SMALL:
                                product = new SMISmall(commBoard);
                                break;

                            case CalroLiaProductType.POWER_OPTIMIZER_SMI_LARGE:
                                product = new SMILarge(commBoard);
                                break;
                        }
                        break;

                    case CalroLiaProductFamily.ENERGY_HUB:
                        switch (pt)
                        {
                            // These hub types also leave product null and go to the mode fallback.
                            case CalroLiaProductType.ENERGY_HUB_ROEAUTO:
                            case CalroLiaProductType.ENERGY_HUB_RAUTO:
                            case CalroLiaProductType.ENERGY_HUB_ROE:
                            case CalroLiaProductType.ENERGY_HUB_R:
                                break;
                            case CalroLiaProductType.ENERGY_HUB_3PHASE:
                                product = new CCGHub(commBoard);
                                break;
                        }
                        break;
                    case CalroLiaProductFamily.CHARGING_CABINET:
                        switch (pt)
                        {
                            case CalroLiaProductType.CHARGING_CAB_HCM:
                                product = new Cabinet(commBoard);
                                break;
                        }
                        break;
                }
                // Turns any unmatched family or type into the fallback path; the exception serves
                // only as a jump to the catch block.
                if (product == null)
                {
                    throw new SEExceptionCommandNotSupportedException();
                }
            }
            catch (SEExceptionCommandNotSupportedException)
            {
                // Could not get product by identity - do manual correction by mode
                switch (mode)
                {
                    // Modes not listed here leave product null, and the caller receives null.
                    case POLESTAR_MODE.SINGLE_PHASE:
                        product = new Inverter1Phase(commBoard);
                        break;

                    case POLESTAR_MODE.MULTI_PHASE:
                        product = new Inverter3Phase(commBoard);
                        break;

                    case POLESTAR_MODE.OPTIMIZER:
                        product = new SMISmall(commBoard);
                        break;

                    case POLESTAR_MODE.POLESTAR_HCM:
                        product = new Cabinet(commBoard);
                        break;

                    case POLESTAR_MODE.CCGHUB3PH:
                        product = new CCGHub(commBoard);
                        break;
                }
            }

            if (product != null)
            {
                // The user name set below is stored on this new object, not on
                // initialAccessLevelData.
                product.AccessLevelData = new AccessLevelData(initialAccessLevelData);
                if (LoginItem.IsLowestAccess(product.AccessLevelData.AccessLevel))
                {
                    // For the lowest access level, the user name is the board ID as eight
                    // uppercase hex digits plus a checksum of that text; ID 0x1A2B gives
                    // "00001A2B-" followed by the uppercased checksum.
                    string strCheck = string.Format("{0:x8}", commBoard.ID).ToUpper();
                    string checkSum = Utils.GetCheckSum(strCheck).ToUpper();
                    product.AccessLevelData.UserName = string.Format("{0}-{1}", strCheck, checkSum);
                }
            }

            return product;
        }
        #endregion // Stream member functions

        #region Constructor

        /// <summary>
        /// Registers this product as the board's owner, so a null board throws here.
        /// </summary>
        public SEProduct(SEPortia commBoard, POLESTAR_MODE mode)
        {
            _commBoard = commBoard;
            _commBoard.DeviceOwner = this;
            _mode = mode;
        }
        #endregion // Constructor

        #region Public functions

        /// <summary>
        /// Called when product's version is updated.
        /// Update board's comunication version.
        /// </summary>
        public virtual void UpdateVersions()
        {
            if (_commBoard == null)
            {
                return;
            }

            try
            {
                // Any failure, not only not-supported, is swallowed and the previously stored
                // version stays.
                _commBoard.DeviceSWVersion = _commBoard.Command_Device_Version();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Checks if versions are not older then minimal specified.
        /// </summary>
        /// <param name="minDeviceVersionsInfo">Min device versions info holder.</param>
        /// <returns>True if versions are not older then minimal specified.</returns>
        public virtual bool IsOkByVersions(MinimumDeviceVersions minDeviceVersionsInfo)
        {
            // The minimum is looked up by the board's device type; a null holder throws.
            MinimumDeviceVersion version = minDeviceVersionsInfo.GetMinimumDeviceVersion(_commBoard.DeviceType);

            // No entry for the type means no requirement, so the check passes.
            return (version == null) || (_commBoard.DeviceSWVersion >= version.MinVersion);
        }

        /// <summary>
        /// Starts the device - only after this function the product is functional.
        /// </summary>
        public virtual void StartDevice()
        {
            // A product whose board was disposed by ShutdownDevice can't be restarted, because the
            // board is never set again.
            if (CommBoard == null)
            {
                return;
            }

            // Data objects are created before listening starts and before any DataUpdate_* call,
            // since those write into them without null checks.
            StartData();

            _commManager = CommBoard.CommManager;
            // From here CommNotify may be called with incoming packets until ShutdownDevice
            // unregisters.
            _commManager.RegisterForCommListening(this);

            StartKeepAlive();
            _wasDeviceStarted = true;
        }

        /// <summary>
        /// Resumes the device after it was shotdown, for example after entering password.
        /// </summary>
        public virtual void ResumeDevice()
        {
            _isDeviceResumed = true;
        }

        /// <summary>
        /// Pauses the device - stops all the action.
        /// </summary>
        public virtual void PauseDevice()
        {
            // Only the LCD loop stops; the keep-alive and lock threads keep running and the board
            // stays open.
            StopLCDUpdate();
            _isDeviceResumed = false;
        }

        /// <summary>
        /// Shuts the device down.
        /// </summary>
        public virtual void ShutdownDevice()
        {
            // The LCD loop dereferences CommBoard, so the loops are aborted before the board below
            // is disposed and set to null.
            StopKeepAlive();
            StopLCDUpdate();
            StopDeviceLock();

            // unregister from listening
            if (_commManager != null)
            {
                // _commManager was kept in StartDevice, so unregistering works even though the
                // board is released next.
                _commManager.UnRegisterFromCommListening(this);
            }

            // close com channels
            if (_commBoard != null)
            {
                _commBoard.Dispose();
                _commBoard = null;
            }

            // After this the data properties are null; the DataUpdate_* methods still return early
            // because the board is null too.
            CloseData();
            _wasDeviceStarted = false;
        }

        /// <summary>
        /// The base ignores mode and always reports PORTIA; slave discovery uses this to label a
        /// slave whose product could not be created.
        /// </summary>
        public virtual DeviceType GetDigitalBoardDeviceType(POLESTAR_MODE mode)
        {
            return DeviceType.PORTIA;
        }
        #endregion // Public functions

        #region Virtual functions

        /// <summary>
        /// Starts data.
        /// </summary>
        protected virtual void StartData()
        {
            // Each data object is given this product; an override that skips the base leaves these
            // three null.
            _dataSystemStatus = new SystemStatus(this);
            _dataRegional = new RegionalData(this);
            _dataComm = new CommData(this);
        }

        /// <summary>
        /// Closes data.
        /// </summary>
        protected virtual void CloseData()
        {
            _dataSystemStatus = null;
            _dataRegional = null;
            _dataComm = null;
        }
        #endregion // Virtual functions

        #region Thread handlers

        /// <summary>
        /// Starts keep alive operation.
        /// </summary>
        public void StartKeepAlive()
        {
            // A new thread is created on each call; as a background thread it doesn't keep the
            // process alive on exit.
            _thKeepAlive = new Thread(KeepAliveThreadFunc);
            _thKeepAlive.IsBackground = true;
            _thKeepAlive.Priority = ThreadPriority.Normal;
            _thKeepAlive.Start();
        }

        /// <summary>
        /// Stops keep alive operation.
        /// </summary>
        public void StopKeepAlive()
        {
            // Abort raises ThreadAbortException inside the loop; the loop's catch blocks can't
            // stop it, because the runtime rethrows that exception at the end of each catch, so
            // the thread exits.
            if (_thKeepAlive == null)
            {
                return;
            }

            try
            {
                _thKeepAlive.Abort();
            }
            catch (Exception)
            {
            }
            _thKeepAlive = null;
        }

        /// <summary>
        /// Starts LCD update operation.
        /// </summary>
        public void StartLCDUpdate()
        {
            // The LCD loop starts only through this call; StartDevice doesn't start it.
            _thLCDUpdate = new Thread(LCDUpdateThreadFunc);
            _thLCDUpdate.IsBackground = true;
            _thLCDUpdate.Priority = ThreadPriority.Normal;
            _thLCDUpdate.Start();
        }

        /// <summary>
        /// Stops LCD update operation.
        /// </summary>
        public void StopLCDUpdate()
        {
            if ( _thLCDUpdate == null)
            {
                return;
            }

            try
            {
                _thLCDUpdate.Abort();
            }
            catch (Exception)
            {
            }
            _thLCDUpdate = null;
        }

        /// <summary>
        /// Starts device exclusive lock operation.
        /// </summary>
        public void StartDeviceLock()
        {
            // Like the LCD loop, this runs only when a caller starts it.
            _thDeviceLock = new Thread(DeviceLockThreadFunc);
            _thDeviceLock.IsBackground = true;
            _thDeviceLock.Priority = ThreadPriority.Normal;
            _thDeviceLock.Start();
        }

        /// <summary>
        /// Stops device exclusive lock operation.
        /// </summary>
        public void StopDeviceLock()
        {
            if (_thDeviceLock == null)
            {
                return;
            }

            try
            {
                _thDeviceLock.Abort();
            }
            catch (Exception)
            {
            }
            _thDeviceLock = null;
        }

        /// <summary>
        /// Thread function for keep alive task.
        /// </summary>
        private void KeepAliveThreadFunc()
        {
            while (_shouldKeepAliveThreadBeActive)
            {
                try
                {
                    Thread.Sleep(THREAD_KEEP_ALIVE_DURATION);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Thread function for LCD update task.
        /// </summary>
        private void LCDUpdateThreadFunc()
        {
            // Polls the display text every THREAD_UPDATE_LCD_DURATION ms and raises
            // OnLCDDataUpdated on this background thread, so Windows Forms handlers must marshal
            // to the UI thread themselves.
            while (_shouldLCDUPdateThreadBeActive)
            {
                try
                {
                    // update LCD messages
                    DataUpdate_Lcd();

                    // turn off the light after passed time
                    int currentTime = Environment.TickCount;
                    // After ResetLCDTime at tick 10000, a poll at 11500 sends nothing and a poll
                    // at 12500 sends the backlight command, which then repeats on every poll until
                    // the next reset. Unchecked int subtraction keeps the difference correct
                    // across the TickCount wrap.
                    if ((currentTime - _lastLCDViewTimeSent) > THREAD_UPDATE_LCD_LIGHT_DURATION)
                    {
                        CommBoard.Command_Portia_Set_LCD_BackLight(true);
                    }
                }
                catch (Exception ex)
                {
                    // Errors are printed and the loop continues with the next poll.
                    System.Console.WriteLine(ex.Message);
                }
                try
                {
                    Thread.Sleep(THREAD_UPDATE_LCD_DURATION);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Thread function for device lock task.
        /// </summary>
        private void DeviceLockThreadFunc()
        {
            while (_shouldDeviceLockThreadBeActive)
            {
                try
                {
                    Thread.Sleep(THREAD_DEVICE_LOCK_DURATION);                    
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Resets LCD timing - so we will see it more then we configured in <see cref="THREAD_UPDATE_LCD_LIGHT_DURATION"/>.
        /// </summary>
        public void ResetLCDTime()
        {
            // Moves the backlight timeout to THREAD_UPDATE_LCD_LIGHT_DURATION ms from now.
            _lastLCDViewTimeSent = Environment.TickCount;
        }
        #endregion // Thread handlers

        #region Update members by period update

        /// <summary>
        /// Data updating functions.
        /// </summary>
        #region Data update functions
        
        /// <summary>
        ///  Updates keep alive parameters
        /// </summary>
        public void DataUpdate_KeepAlive()
        {
            // Major error - commBoard not assigned
            if (_commBoard == null)
            {
                return;
            }

            int currentTime = Environment.TickCount;
            // The stored time starts at 0 and TickCount is normally far above 60000, so the first
            // call sends at once; later calls send only after more than 60 s.
            if ((currentTime - _lastTimeKeepAliveSent) > IS_ALIVE_PERIOD)
            {
                try
                {
                    _commBoard.Command_Portia_ConfToolStart(true);
                    // The timestamp moves only on success, so a not-supported board is retried on
                    // every call; other exceptions propagate.
                    _lastTimeKeepAliveSent = currentTime;
                }
                catch (SEExceptionCommandNotSupportedException)
                {
                }
            }
        }

        /// <summary>
        /// Updates LCD parameters
        /// </summary>
        public void DataUpdate_Lcd()
        {
            if (_commBoard == null)
            {
                return;
            }

            string lcdData = null;
            try
            {
                // A not-supported reply ends the update without raising the event.
                lcdData = _commBoard.Command_Portia_Get_Lcd_Data();
            }
            catch (SEExceptionCommandNotSupportedException)
            {
                return; // not supported
            }

            List<string> lcdLines = null;
            if (lcdData != null)
            {
                // lcd data is in XX characters per message, so we need to split them into 20 chars per array cell
                int lcdDataLength = lcdData.Length;

                // The index advances only after a full line is taken. A remainder shorter than 20
                // characters makes Substring throw and ends the loop, so it is dropped. For
                // example, 70 characters give three lines and lose the last 10; 15 characters give
                // no line and no event.
                for (int i = 0; i < lcdDataLength; )
                {
                    try
                    {
                        string line = lcdData.Substring(i, MAX_CHARS_IN_LCD_LINE);
                        i += MAX_CHARS_IN_LCD_LINE;

                        if (lcdLines == null)
                        {
                            lcdLines = new List<string>(0);
                        }

                        lcdLines.Add(line);
                    }
                    catch (Exception)
                    {
                        break;
                    }
                }

                // Raised only when at least one full line was read.
                if ((OnLCDDataUpdated != null) && (lcdLines != null))
                {
                    OnLCDDataUpdated(lcdLines.ToArray());
                }
            }
        }

        /// <summary>
        ///  Updates device lock parameters
        /// </summary>
        public void DataUpdate_DeviceLock()
        {
            if (_commBoard == null)
            {
                return;
            }

            int currentTime = Environment.TickCount;
            // Uses its own timestamp, so the re-lock is due once half the lock duration has
            // passed since the last re-lock.
            if ((currentTime - _lastTimeDeviceLockSent) >= EXCLUSIVE_LOCK_TIMEOUT / 2)
            {
                // re-lock the device periodicaly
                try
                {
                    // Requests the lock for EXCLUSIVE_LOCK_TIMEOUT ms, twice the renewal
                    // interval; on failure the timestamp keeps its old value, so the next call
                    // retries.
                    _commBoard.Command_Portia_Lock(LOCK_DEVICE, EXCLUSIVE_LOCK_TIMEOUT);
                    _lastTimeDeviceLockSent = currentTime;
                }
                catch (Exception)
                {
                }
            }

            try
            {
                // Queried on every call, whether or not the re-lock was sent.
                _underExclusiveControl = (_commBoard.Command_Portia_IsLocked() ? ExclusiveControlType.LOCKED : ExclusiveControlType.UNLOCKED);
            }
            catch (Exception)
            {
                _underExclusiveControl = ExclusiveControlType.UNKNOWN;
            }
        }

        /// <summary>
        ///  Updates specification parameters
        /// </summary>
        /// <param name="overrideSettings">Indication whether we should override previously set settings or not</param>
        public virtual void DataUpdate_Spec(bool overrideSettings)
        {
            if (_commBoard == null)
            {
                return;
            }

            // For any access level other than these three, the user name is rebuilt from the board
            // ID in the same format as GetProductByPortia; USER, INSTALLER and COMMISSION keep
            // theirs.
            if ((_accessLevelData.AccessLevel != AccessLevels.USER) &&
                (_accessLevelData.AccessLevel != AccessLevels.INSTALLER) &&
                (_accessLevelData.AccessLevel != AccessLevels.COMMISSION))
            {
                string strCheck = string.Format("{0:x8}", _commBoard.ID).ToUpper();
                string checkSum = Utils.GetCheckSum(strCheck).ToUpper();
                _accessLevelData.UserName = string.Format("{0}-{1}", strCheck, checkSum);
            }

            // Try to get model
            SEParam param = null;
            try
            {
                // Parameter 4 is read as text and stored as the product model; exceptions other
                // than not-supported propagate and skip the remaining steps.
                param = _commBoard.Command_Params_Get(4);
                string model = param.GetParamAsString();
                DataSystemStatus.ProductModel = model;
            }
            catch (SEExceptionCommandNotSupportedException)
            {
                // Parameter wasn't supported. Do nothing
            }

            // Activation code as serial number
            try
            {
                // The serial number uses the board Address, not the ID used for the user name, in
                // the same hex-plus-checksum form.
                string strCheck = string.Format("{0:x8}", _commBoard.Address).ToUpper();
                string checkSum = Utils.GetCheckSum(strCheck).ToUpper();
                string activationCode = string.Format("{0}-{1}", strCheck, checkSum);

                DataSystemStatus.ProductSerialNumber = activationCode;
            }
            catch (SEExceptionCommandNotSupportedException)
            {
            }

            // Comm board version - could be not supported or not set
            try
            {
                // The cached version is reused unless it is missing or overrideSettings forces a
                // fresh read.
                if (_commBoard.DeviceSWVersion == null || overrideSettings)
                {
                    _commBoard.DeviceSWVersion = _commBoard.Command_Device_Version();
                }

                SWVersion data = _commBoard.DeviceSWVersion;
                DataSystemStatus.CommBoardVersion = data;
            }
            catch (SEExceptionCommandNotSupportedException)
            {
                // SW version not supported or not set
            }

            // Energy count - could be not supported
            try
            {
                // The argument 366 is passed as given to the energy statistic command, and the
                // float result is stored as total energy.
                float tmp = _commBoard.Command_Portia_GetEnergyStatistic(366);
                DataSystemStatus.TotalEnergy = tmp;
            }
            catch (SEExceptionCommandNotSupportedException)
            {
                // parameter not supported
            }

            // Comm board replacable - should be always supported
            try
            {
                // Only a value of exactly 1 counts as replaceable; this step alone catches every
                // exception, so a failure here never escapes.
                param = _commBoard.Command_Params_Get(708);
                uint portiaIsReplacable = param.ValueUInt32;
                DataSystemStatus.CommBoardReplacable = (portiaIsReplacable == 1); // 1 or 0 value
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        ///  Updates regional parameters
        /// </summary>
        public virtual void DataUpdate_Regional()
        {
            if (_commBoard == null)
            {
                return;
            }

            SEParam param = null;
            try
            {
                // The raw value of parameter 44 is stored as the language index without a range
                // check.
                param = _commBoard.Command_Params_Get(44);
                uint language = param.ValueUInt32;
                DataRegional.LanguageIndex = language;
            }
            catch (SEExceptionCommandNotSupportedException)
            {
            }
        }

        /// <summary>
        ///  Updates comm parameters
        /// </summary>
        public virtual void DataUpdate_Comm()
        {
            if (_commBoard == null)
            {
                return;
            }

            // Both are attempted in order; a not-supported reply in one doesn't stop the other,
            // but any other exception from the wired query skips the wireless one.
            DataUpdate_Comm_RS485();
            DataUpdate_Comm_ZigBee();
        }
        public virtual void DataUpdate_Comm_RS485()
        {
            if (_commBoard == null)
            {
                return;
            }

            try
            {
                // DataComm is dereferenced directly, so StartDevice must have run.
                DataComm.CommDataRS485.Master = _commBoard.GetIsRS485Master();
            }
            catch (SEExceptionCommandNotSupportedException)
            {
            }
        }
        public virtual void DataUpdate_Comm_ZigBee()
        {
            if (_commBoard == null)
            {
                return;
            }

            try
            {
                DataComm.CommDataZigBee.Master = _commBoard.GetIsZigBeeMaster();
            }
            catch (SEExceptionCommandNotSupportedException)
            {
            }
        }

        /// <summary>
        /// Updates portia's exclusive lock keep alive parameters.
        /// </summary>
        public void DataUpdate_ExclusiveLockKeepAlive()
        {
            if (_commBoard == null || _accessController == null)
            {
                return;
            }
            
            try
            {
                // Wanted and not yet held sends a lock. Wanted and held sends a renewal once
                // half of EXCLUSIVE_LOCK_TIMEOUT has passed since the last one. Not wanted but held
                // sends an unlock. Neither case sends nothing.
                bool controlExclusivelyWanted = _accessController.ControlExclusively;
                bool alreadyExclusivelyControling = _accessController.IsExclusivelyControling;

                int currentTime = Environment.TickCount;
                bool timeToSendKeepAliveMsg = (currentTime - _accessController.LastExclusiveControlKeepAliveSent >= EXCLUSIVE_LOCK_TIMEOUT / 2);

                bool sendExclusiveControlMsgNow =
                    (controlExclusivelyWanted && (timeToSendKeepAliveMsg || !alreadyExclusivelyControling)) ||
                    (!controlExclusivelyWanted && alreadyExclusivelyControling);

                if (sendExclusiveControlMsgNow)
                {
                    // True locks and false unlocks; only locking stamps the time, so an unlock
                    // never delays the next lock. For example, after a lock at tick 100000, a call
                    // at 120000 sends nothing and a call at 130000 renews.
                    _commBoard.Command_Portia_Lock(controlExclusivelyWanted, EXCLUSIVE_LOCK_TIMEOUT);
                    if (controlExclusivelyWanted)
                    {
                        _accessController.LastExclusiveControlKeepAliveSent = currentTime;
                    }
                }
            }
            catch (SEExceptionCommandNotSupportedException)
            {
            }
        }

        /// <summary>
        /// Updates portia's exclusive keep alive indicator whether it is during exclusive lock 
        /// or free (not locked).
        /// </summary>
        public void DataUpdate_ExclusiveLockStatus()
        {
            if (_commBoard == null)
            {
                return;
            }
            
            try
            {
                // This feeds the IsExclusivelyControling flag that
                // DataUpdate_ExclusiveLockKeepAlive reads, so calling this first keeps that
                // decision current.
                bool exclusiveControlStatus = _commBoard.Command_Portia_IsLocked();
                AccessController.IsExclusivelyControling = exclusiveControlStatus;


            }
            catch (SEExceptionCommandNotSupportedException)
            {
            }
        }
        #endregion // Data update functions

        #endregion

        #region Update members by last values updated from comm board
        
        /// <summary>
        /// Updates product's ID's.
        /// </summary>
        public virtual void UpdateProductIDs(uint commBoardID)
        {
            // No null check, so calling this after ShutdownDevice throws.
            _commBoard.ID = commBoardID;
        }

        #endregion // Update members by last values updated from comm board

        #region Packet Handlers

        /// <summary>
        /// Called when a new packet is arrived.
        /// </summary>
        /// <param name="packet">New arrived packet to handle</param>
        /// <returns>True if a new packet was handled, false otherwise</returns>
        public bool CommNotify(Packet packet)
        {
            bool res = false;

            if (packet == null)
            {
                return res;
            }

            // Accept only in direct telemetry message
            if ((packet.OpCode == 1280) &&
                (packet.Destination == 4294967293u))
            {
                // Only packets with opcode 1280 sent to destination 4294967293 reach the telemetry
                // handler; every other packet returns false.
                res = HandlePushTelemetry(packet);
            }

            return res;
        }

        /// <summary>
        /// Returns description string for packet listener search.
        /// </summary>
        /// <returns>Description string for packet listener search.</returns>
        public string GetListenerDescription()
        {
            // Formats the board Address as eight uppercase hex digits, so 0x7F1 gives "000007F1";
            // throws after ShutdownDevice because CommBoard is null.
            return string.Format("{0:x8}", CommBoard.Address).ToUpper();
        }

        /// <summary>
        /// Handles push telemetry message.
        /// </summary>
        /// <param name="packet">The packet received</param>
        /// <returns>True if new telemetry message was handled, false otherwise</returns>
        protected virtual bool HandlePushTelemetry(Packet packet)
        {
            // Subclasses override this to parse telemetry; the base handles nothing.
            return false;
        }
        #endregion // Packet Handlers

        public void UpdateCommBoardParameters(ISEParamUpdateNotifiable paramUpdateNotifier, int from, int to, bool withNames)
        {
            // Delegates straight to the board, so it needs a live board.
            _commBoard.UpdateBoardParametersFromDevice(paramUpdateNotifier, from, to, withNames);
        }

        public Dictionary<ushort, ParamData> GetCommBoardParameters()
        {
            // Returns null once the board has been released.
            Dictionary<ushort, ParamData> boardParameters = null;
            if (_commBoard != null)
            {
                boardParameters = _commBoard.GetBoardParameterTableCopy();
            }

            return boardParameters;
        }

        public bool CanDeviceBeMaster()
        {
            // False before StartDevice and after shutdown, when DataComm is null.
            return ((DataComm != null) && DataComm.IsMasterCapable());
        }

        public bool IsDeviceMaster()
        {
            // Being capable isn't enough: the product counts as master only once slave discovery
            // has found at least one slave.
            return (CanDeviceBeMaster() && (Slaves != null) && (Slaves.Count > 0));
        }

        /// <summary>
        /// Rebuilds the slave list from scratch. Old slaves are shut down, then wired slaves are
        /// enumerated, and wireless ones too when the board firmware is new enough. Unreachable
        /// slaves are collected and reported once at the end. OnSlavesCleared comes first, then one
        /// OnSlaveProductAdded per slave.
        /// </summary>
        public void UpdateSlaves(AccessLevelData startingAccessLevelData, SlaveType slaveType)
        {
            // Free previous slaves - if any
            FreeSlaves();

            bool canBeMaster = ((DataComm != null) && DataComm.IsMasterCapable());
            if (!canBeMaster)
            {
                // Leaves Slaves null, as FreeSlaves set it.
                return;
            }

            // Create new slaves collection
            _slaves = new List<SEProduct>(0);

            CommManager comm = CommBoard.CommManager;
            if (comm == null)
            {
                // Here Slaves is an empty list rather than null.
                return;
            }

            // Sent before enumeration; any exception here propagates out of UpdateSlaves.
            _commBoard.Command_Portia_ConfToolStart(true);

            List<uint> devicesNotReached = new List<uint>(0);
            List<DeviceType> deviceTypesNotReached = new List<DeviceType>(0);

            UpdateSlaves_RS485(comm, startingAccessLevelData, devicesNotReached, deviceTypesNotReached);

            // Wireless slaves are read only when the board version is at least
            // SEPortia.MINIMUM_SW_FOR_PORTIA_ZB_SLAVES.
            if (CommBoard.DeviceSWVersion >= SEPortia.MINIMUM_SW_FOR_PORTIA_ZB_SLAVES)
            {
                UpdateSlaves_Zigbee_New(comm, startingAccessLevelData, devicesNotReached, deviceTypesNotReached);
            }

            // The helpers add one entry to each list per failure, so the counts always match; the
            // event fires only if something failed and a handler is attached.
            if ((devicesNotReached != null) && (devicesNotReached.Count > 0) && (deviceTypesNotReached != null) && (deviceTypesNotReached.Count > 0) && (devicesNotReached.Count == deviceTypesNotReached.Count) && (OnSlavesNotReached != null))
            {
                OnSlavesNotReached(devicesNotReached.ToArray());
            }
        }

        /// <summary>
        /// For each wired slave index, reads its address, opens a new board object for that address
        /// and sends the start command, then builds the product. A failure at any step records the
        /// address and a device type and moves on to the next index.
        /// </summary>
        private void UpdateSlaves_RS485(CommManager comm, AccessLevelData startingAccessLevelData, List<uint> devicesNotReached, List<DeviceType> deviceTypesNotReached)
        {
            uint numOfRS485Devices = _commBoard.GetNumOfRS485Slaves();
            if (numOfRS485Devices == 0)
            {
                return;
            }

            for (int i = 0; i < numOfRS485Devices; i++)
            {
                uint deviceAddress = 0;
                try
                {
                    deviceAddress = _commBoard.GetRS485SlaveID(i);
                }
                catch (Exception)
                {
                    // The address is still 0 here, so the report holds 0 for a slave whose ID
                    // couldn't be read.
                    devicesNotReached.Add(deviceAddress);
                    deviceTypesNotReached.Add (DeviceType.UNKNOWN);
                    continue;
                }

                SEPortia portiaBoard = null;
                POLESTAR_MODE portiaMode = POLESTAR_MODE.UNCHECKED;
                try
                {
                    // The board starts with a zero version and UNCHECKED mode; the mode is then
                    // read back from its PolestarMode for the fallback in GetProductByPortia.
                    portiaBoard = new SEPortia(comm, deviceAddress, null, new SWVersion(0, 0), POLESTAR_MODE.UNCHECKED, true, true);
                    portiaMode = portiaBoard.PolestarMode;
                    portiaBoard.Command_Portia_ConfToolStart(true);
                }
                catch (Exception)
                {
                    if (portiaBoard != null)
                    {
                        portiaBoard.Dispose();
                    }
                    devicesNotReached.Add(deviceAddress);
                    deviceTypesNotReached.Add(DeviceType.UNKNOWN);
                    continue;
                }

                SEProduct product = null;
                try
                {
                    product = GetProductByPortia(portiaBoard, portiaMode, startingAccessLevelData);
                    portiaBoard.DeviceOwner = product;
                }
                catch (Exception)
                {
                    devicesNotReached.Add(deviceAddress);
                    // When product creation throws, the slave is labelled with the type
                    // GetDigitalBoardDeviceType gives for its mode.
                    DeviceType slaveType = GetDigitalBoardDeviceType(portiaMode);
                    deviceTypesNotReached.Add(slaveType);
                    portiaBoard.Dispose();
                    continue;
                }

                if (product == null)
                {
                    devicesNotReached.Add(deviceAddress);
                    deviceTypesNotReached.Add(GetDigitalBoardDeviceType(portiaMode));
                    portiaBoard.Dispose();
                    continue;
                }

                // Store new slave
                _slaves.Add(product);

                // Raised on the calling thread as each slave is added, before the rest are
                // enumerated.
                if (OnSlaveProductAdded != null)
                {
                    OnSlaveProductAdded(product);
                }
            }
        }

        /// <summary>
        /// Same steps as the wired helper, using the wireless slave count and IDs.
        /// </summary>
        private void UpdateSlaves_Zigbee_New(CommManager comm, AccessLevelData startingAccessLevelData, List<uint> devicesNotReached, List<DeviceType> deviceTypesNotReached)
        {
            uint numOfZigbeeeDevices = _commBoard.GetNumOfZigBeeSlaves();
            if (numOfZigbeeeDevices == 0)
            {
                return;
            }

            for (int i = 0; i < numOfZigbeeeDevices; i++)
            {
                uint deviceAddress = 0;
                try
                {
                    deviceAddress = _commBoard.GetZigBeeSlaveID(i);
                }
                catch (Exception)
                {
                    devicesNotReached.Add(deviceAddress);
                    deviceTypesNotReached.Add(DeviceType.UNKNOWN);
                    continue;
                }

                SEPortia portiaBoard = null;
                POLESTAR_MODE portiaMode = POLESTAR_MODE.UNCHECKED;
                try
                {
                    portiaBoard = new SEPortia(comm, deviceAddress, null, new SWVersion(0, 0), POLESTAR_MODE.UNCHECKED, true, true);
                    portiaMode = portiaBoard.PolestarMode;
                    portiaBoard.Command_Portia_ConfToolStart(true);
                }
                catch (Exception)
                {
                    if (portiaBoard != null)
                    {
                        portiaBoard.Dispose();
                    }
                    devicesNotReached.Add(deviceAddress);
                    deviceTypesNotReached.Add(DeviceType.UNKNOWN);
                    continue;
                }

                SEProduct product = null;
                try
                {
                    product = GetProductByPortia(portiaBoard, portiaMode, startingAccessLevelData);
                    portiaBoard.DeviceOwner = product;
                }
                catch (Exception)
                {
                    devicesNotReached.Add(deviceAddress);
                    DeviceType slaveType = GetDigitalBoardDeviceType(portiaMode);
                    deviceTypesNotReached.Add(slaveType);
                    portiaBoard.Dispose();
                    continue;
                }

                if (product == null)
                {
                    devicesNotReached.Add(deviceAddress);
                    deviceTypesNotReached.Add(GetDigitalBoardDeviceType(portiaMode));
                    portiaBoard.Dispose();
                    continue;
                }

                // Store new slave
                _slaves.Add(product);
                if (OnSlaveProductAdded != null)
                {
                    OnSlaveProductAdded(product);
                }
            }
        }

        /// <summary>
        /// Shuts every slave down, which disposes their boards, then drops the list;
        /// OnSlavesCleared is raised on both paths, even when there was no list.
        /// </summary>
        public void FreeSlaves()
        {
            // could be not set yet
            if (_slaves == null)
            {
                if (OnSlavesCleared != null)
                {
                    OnSlavesCleared();
                }

                return;
            }

            int slavesCount = _slaves.Count;
            for (int i = 0; i < slavesCount; i++)
            {
                SEProduct slave = _slaves[i];
                uint id = slave.CommBoard.ID;
                // Each slave stops its own threads and releases its board through ShutdownDevice.
                slave.ShutdownDevice();
                slave = null;
            }

            _slaves.Clear();
            // Null rather than empty, so Slaves must be null-checked until UpdateSlaves runs
            // again.
            _slaves = null;

            if (OnSlavesCleared != null)
            {
                OnSlavesCleared();
            }
        }

        /// <summary>
        /// True if any supported device type is replaceable. With the base implementations this is
        /// just DataSystemStatus.CommBoardReplacable, since the base list has one entry and the
        /// base per-type check ignores the type.
        /// </summary>
        public bool IsBoardReplacable()
        {
            bool isReplacable = false;

            DeviceType[] supportedTypes = GetSupportedDevicesForBoardReplacement();
            if (supportedTypes != null)
            {
                foreach (DeviceType type in supportedTypes)
                {
                    isReplacable |= IsBoardReplacable(type);
                }
            }

            return isReplacable;
        }

        public virtual bool IsBoardReplacable(DeviceType deviceType)
        {
            // To be sure that all values are updated
            if (DataSystemStatus == null)
            {
                // False until StartDevice has created the data, and again after shutdown.
                return false;
            }

            return DataSystemStatus.CommBoardReplacable;
        }

        public virtual DeviceType[] GetSupportedDevicesForBoardReplacement()
        {
            // One element left at the enum's default value; subclasses override this to list real
            // types.
            DeviceType[] supportedTypes = new DeviceType[1];
            return supportedTypes;
        }

        public virtual ObneViaDevice GetCommDeviceToReplace(DeviceType type)
        {
            // The base offers its own board for any type; null after shutdown.
            return CommBoard;
        }
    }
}
