/*
 * Defines an abstract inverter DSP device that looks up countries in a shared static table, keeps
 * the power-side firmware version, and runs a grid-trip commissioning test. The public
 * PerformCommissioningTest runs eight sub-tests in order. Each one goes through the private
 * overload: it writes a trip time, restarts the device with grid monitoring skipped, and waits
 * until the device produces. It then sweeps a voltage or frequency value, using
 * GetNextValueForCommissioningTest and IsOKForCommissioningTest, until the device reports PASS.
 * Subclasses supply nominal values, parameter indices and the grid test command itself.
 * _lastProductionStatus is refreshed by the test and exposed through LastProductionStatus, and
 * progress is pushed to the notifier throughout.
 */
using System;
using System.Collections.Generic;
using GalroMex.SDP;
using GalroMex.SDP.Packets.Base;
using BellaZa.Common;
using GalroMex.SDP.Packets;
using SelvaVio.Records.Parameter;
using SelvaVio.Data;
using SelvaVio.Records.Extra;
using SelvaVio.CommissioningTest.CommTestData;
using SelvaVio.Exceptions;
using SelvaVio.CommissioningTest.Base;

namespace SelvaVio.Devices
{
    /// <summary>
    /// Subclasses supply the device-specific pieces: nominal AC voltage and frequency, parameter
    /// indices per test target, the grid test command, the country parameter index and the
    /// power-side version query. This class only sequences them.
    /// </summary>
    public abstract class SEInverterDSP : SEDSPWithPower
    {
        /// <summary>
        /// Evaluates to 65536 * 3 * 64 = 12,582,912.
        /// </summary>
        public const uint PROT_INVERTER_PWR_OFFSET = (uint)(UInt16.MaxValue + 1) * 3 * 64;

        #region "Public Static Variables"

        /// <summary>
        /// Shared by all instances and created empty, so the lookups below return an empty name or
        /// null until entries are added.
        /// </summary>
        public static Dictionary<int, DataCountry> CountryDataList
        {
            get { return _countryList; }
        }

        /// <summary>
        /// Returns an empty string both when the index is absent and when the stored entry is null.
        /// Callers cannot tell these cases from a country whose name is empty.
        /// </summary>
        public static string GetCountryName(int countryIndex)
        {
            string countryName = "";
            if (CountryDataList != null && CountryDataList.ContainsKey(countryIndex))
            {
                DataCountry data = CountryDataList[countryIndex];
                
                countryName = (data != null) ? data.Name : "";
            }

            return countryName;
        }

        /// <summary>
        /// Returns null for an unknown index as well as for an index whose stored entry is null.
        /// </summary>
        public static DataCountry GetCountryData(int countryIndex)
        {
            DataCountry countryData = null;

            if (CountryDataList != null && CountryDataList.ContainsKey(countryIndex))
            {
                countryData = CountryDataList[countryIndex];
            }

            return countryData;
        }

        #endregion

        #region Constants

        /// <summary>
        /// Milliseconds slept between operating-data polls while each sub-test waits for the device
        /// to start producing after its reset.
        /// </summary>
        const int WAIT_FOR_DSP_TO_PRODUCE = 250;
        /// <summary>
        /// Milliseconds the calling thread is blocked between the 100 % per-test update and the
        /// finished notification.
        /// </summary>
        const int AFTER_COMM_TEST_WAIT_FOR_100_PERCENT = 2000;
        const int CHECK_PRODUCTION_STATUS_THREAD_SLEEP = 1000;


        #region "Commissioning Test Constants"

        /// <summary>
        /// Magic number for timeout.
        /// </summary>
        public const uint COMMISSIONING_TEST_TIMEOUT_VALUE = UInt32.MaxValue;

        /// <summary>
        /// Commissioning test - Voltage step.
        /// </summary>
        const float COMMISSIONING_TEST_V_STEP = 5.0f;

        /// <summary>
        /// Commissioning test - Frequency step.
        /// </summary>
        const float COMMISSIONING_TEST_F_STEP = 0.1f;

        /// <summary>
        /// Commissioning test - Timeout.
        /// </summary>
        const UInt32 COMMISSIONING_TEST_TIMEOUT = 1950;

        /// <summary>
        /// Commissioning test - Voltage Offset Multiplier - MAX
        /// </summary>
        const float COMMISSIONING_TEST_OFFSET_MULTIPLIER_VMAX = 2.5f;
        
        /// <summary>
        /// Commissioning test - Voltage Offset Multiplier - MIN
        /// </summary>
        const float COMMISSIONING_TEST_OFFSET_MULTIPLIER_VMIN = 2.5f;


        /// <summary>
        /// Commissioning test - Frequency Offset Multiplier - MAX
        /// </summary>
        const float COMMISSIONING_TEST_OFFSET_MULTIPLIER_FMAX = 2.5f;
        
        /// <summary>
        /// Commissioning test - Frequency Offset Multiplier - MIN
        /// </summary>
        const float COMMISSIONING_TEST_OFFSET_MULTIPLIER_FMIN = 2.5f;

        /// <summary>
        /// Commissioning test - Holdoff grid value for frequency in ms.
        /// </summary>
        const UInt32 COMMISSIONING_TEST_HOLDOFF_GRID_VALUE_FOR_FREQ_IN_MS = 80;

        #endregion

        #endregion

        #region "Private Variables"

        private static Dictionary<int, DataCountry> _countryList = new Dictionary<int, DataCountry>(0);

        /// <summary>
        /// Power-side firmware version. It is set from the constructor argument and replaced by a
        /// device query when autoFill is set.
        /// </summary>
        private SWVersion _deviceSWVersionPwr = new SWVersion();

        /// <summary>
        /// Latest operating data read from the device. It is refreshed at the start of each
        /// sub-test, after the reset, during the producing wait and before every sweep attempt.
        /// </summary>
        private DspOperatingData _lastProductionStatus = null;

        #endregion

        #region "Abstract Properties"

        public abstract DeviceType DeviceTypePower { get; }

        public abstract int BankPower { get; }

        #endregion

        #region "Properties"

        public SWVersion DeviceSWVersionPower
        {
            get { return _deviceSWVersionPwr; }
            set { _deviceSWVersionPwr = value; }
        }

        /// <summary>
        /// Exposes the cached operating data; a value assigned from outside is replaced at the next
        /// poll inside the commissioning test.
        /// </summary>
        public DspOperatingData LastProductionStatus
        {
            get { return _lastProductionStatus; }
            set { _lastProductionStatus = value; }
        }

        #endregion

        #region "Constructor"

        /// <summary>
        /// The base constructor runs first, so the device is set up before the power version query.
        /// With autoFill, the versionPwr argument is discarded in favour of the value read from the
        /// device.
        /// </summary>
        public SEInverterDSP(uint address, 
                bool applyOffset,
                CommManager commManager,
                ISECommDeviceOwnerable deviceOwner,
                SWVersion version, 
                SWVersion versionPwr,
                bool autoFill):
                    base(address, applyOffset, commManager, deviceOwner, version, autoFill)
        {
            _deviceSWVersionPwr = versionPwr;

            if (autoFill)
            {
                _deviceSWVersionPwr = this.Command_InvDsp_Power_Version();
            }
        }

        #endregion

        #region "Misc Public Operations"

        /// <summary>
        /// Reads the parameter whose index the subclass supplies and returns its 32-bit value.
        /// Returns 0 when the read yields null, which looks the same as a stored index of 0.
        /// </summary>
        public uint GetCountryIndex()
        {
            uint countryIndex = 0;

            // Get the param index
            ushort paramIndex = GetCountryParamIndex();
            SEParam param = this.Command_Params_Get(paramIndex);

            if (param != null)
            {
                countryIndex = param.ValueUInt32;
            }

            return countryIndex;
        }

        #endregion

        #region "Commissioning Test Operations"

        /// <summary>
        /// Runs eight sub-tests in a fixed order: over-voltage 1 and 2, under-voltage 1 and 2,
        /// over-frequency 1 and 2, under-frequency 1 and 2. Voltage sweeps span nominal ±12.5 (5 ×
        /// 2.5) in steps of 5, and frequency sweeps span nominal ±0.25 (0.1 × 2.5) in steps of 0.1.
        /// Over tests start above nominal and descend, while under tests start below and rise.
        /// </summary>
        public CommissioningTestResultData PerformCommissioningTest(
                ISECommissioningTestNotifiable commTestNotifier,
                string updateMessage,
                int startingProgress,
                int totalProgress)
        {
             // Clears rows left from an earlier run before the first sub-test posts its TESTING
             // placeholder.
             if (commTestNotifier != null)
            {
                commTestNotifier.NotifyCommTestClearResults();
            }

            // Calculate progress
            int testsTotal = 8;
            // Integer division. With totalProgress 80 each sub-test adds 10, ending at
            // startingProgress + 80; with 50 each adds 6, and the last update lands 2 short of the
            // full span.
            int testProgressIncrement = (totalProgress / testsTotal);
            int totalProgressCounter = startingProgress;

            Dictionary<CommissionTestTarget, CommissionTestResult> resultsToReturn = new Dictionary<CommissionTestTarget, CommissionTestResult>(0);

            resultsToReturn.Clear();

            // A result whose Result is ERROR aborts the whole run with
            // SEExceptionCommissioningTestErrorReceived, so the remaining sub-tests never start.
            CommissionTestResult testResultTripTimeOVMAX1 = PerformCommissioningTest(
                        CommissionTestTarget.GRID_TRIP_TEST_V_MAX_1,
                        CommissionTestTarget.GRID_TRIP_TEST_V_MAX_1,
                        COMMISSIONING_TEST_TIMEOUT,
                        COMMISSIONING_TEST_V_STEP * COMMISSIONING_TEST_OFFSET_MULTIPLIER_VMAX,
                        -COMMISSIONING_TEST_V_STEP * COMMISSIONING_TEST_OFFSET_MULTIPLIER_VMIN,
                        COMMISSIONING_TEST_V_STEP,
                        commTestNotifier);
                        
            if ((testResultTripTimeOVMAX1 != null) && (testResultTripTimeOVMAX1.Result == CommissionTestResultType.ERROR))
            {
                throw new SEExceptionCommissioningTestErrorReceived(testResultTripTimeOVMAX1);
            }

            totalProgressCounter += testProgressIncrement;

            // Overall progress advances only after a sub-test has returned without ERROR.
            commTestNotifier.NotifyUpdateState(updateMessage, null, totalProgressCounter);

            // The trip-time parameter, nominal value, sweep and grid test use V_MAX_1, while the
            // trip-time value and the parameter read back for display come from V_MAX_2.
            CommissionTestResult testResultTripTimeOVMAX2 = PerformCommissioningTest(
                        CommissionTestTarget.GRID_TRIP_TEST_V_MAX_1,
                        CommissionTestTarget.GRID_TRIP_TEST_V_MAX_2,
                        COMMISSIONING_TEST_TIMEOUT,
                        COMMISSIONING_TEST_V_STEP * COMMISSIONING_TEST_OFFSET_MULTIPLIER_VMAX,
                        -COMMISSIONING_TEST_V_STEP * COMMISSIONING_TEST_OFFSET_MULTIPLIER_VMIN,
                        COMMISSIONING_TEST_V_STEP,
                        commTestNotifier);
                        

            if ((testResultTripTimeOVMAX2 != null) && (testResultTripTimeOVMAX2.Result == CommissionTestResultType.ERROR))
            {
                throw new SEExceptionCommissioningTestErrorReceived(testResultTripTimeOVMAX2);
            }

            totalProgressCounter += testProgressIncrement;

            commTestNotifier.NotifyUpdateState(updateMessage, null, totalProgressCounter);

            // Under-voltage sweeps rise through nominal; nominal 230 gives a range from 217.5 up
            // to 242.5.
            CommissionTestResult testResultTripTimeUVMIN1 = PerformCommissioningTest(
                        CommissionTestTarget.GRID_TRIP_TEST_V_MIN_1,
                        CommissionTestTarget.GRID_TRIP_TEST_V_MIN_1,
                        COMMISSIONING_TEST_TIMEOUT,
                        -COMMISSIONING_TEST_V_STEP * COMMISSIONING_TEST_OFFSET_MULTIPLIER_VMIN,
                        COMMISSIONING_TEST_V_STEP * COMMISSIONING_TEST_OFFSET_MULTIPLIER_VMAX,
                        COMMISSIONING_TEST_V_STEP,
                        commTestNotifier);
                        

            if ((testResultTripTimeUVMIN1 != null) && (testResultTripTimeUVMIN1.Result == CommissionTestResultType.ERROR))
            {
                throw new SEExceptionCommissioningTestErrorReceived(testResultTripTimeUVMIN1);
            }

            totalProgressCounter += testProgressIncrement;

            commTestNotifier.NotifyUpdateState(updateMessage, null, totalProgressCounter);

            // For V_MIN_2 the trip-time value is 200, against 400 for V_MIN_1 in the previous
            // sub-test, and both are written to the V_MIN_1 trip-time parameter.
            CommissionTestResult testResultTripTimeUVMIN2 = PerformCommissioningTest(
                        CommissionTestTarget.GRID_TRIP_TEST_V_MIN_1,
                        CommissionTestTarget.GRID_TRIP_TEST_V_MIN_2,
                        COMMISSIONING_TEST_TIMEOUT,
                        -COMMISSIONING_TEST_V_STEP * COMMISSIONING_TEST_OFFSET_MULTIPLIER_VMIN,
                        COMMISSIONING_TEST_V_STEP * COMMISSIONING_TEST_OFFSET_MULTIPLIER_VMAX,
                        COMMISSIONING_TEST_V_STEP,
                        commTestNotifier);
                        
            if ((testResultTripTimeUVMIN2 != null) && (testResultTripTimeUVMIN2.Result == CommissionTestResultType.ERROR))
            {
                throw new SEExceptionCommissioningTestErrorReceived(testResultTripTimeUVMIN2);
            }

            totalProgressCounter += testProgressIncrement;

            commTestNotifier.NotifyUpdateState(updateMessage, null, totalProgressCounter);

            // Frequency sweeps follow the same pattern; nominal 50 gives a range from 50.25 down
            // to 49.75, about five steps of 0.1.
            CommissionTestResult testResultTripTimeOFMAX1 = PerformCommissioningTest(
                        CommissionTestTarget.GRID_TRIP_TEST_F_MAX_1,
                        CommissionTestTarget.GRID_TRIP_TEST_F_MAX_1,
                        COMMISSIONING_TEST_TIMEOUT,
                        COMMISSIONING_TEST_F_STEP * COMMISSIONING_TEST_OFFSET_MULTIPLIER_FMAX,
                        -COMMISSIONING_TEST_F_STEP * COMMISSIONING_TEST_OFFSET_MULTIPLIER_FMIN,
                        COMMISSIONING_TEST_F_STEP,
                        commTestNotifier);

            if ((testResultTripTimeOFMAX1 != null) && (testResultTripTimeOFMAX1.Result == CommissionTestResultType.ERROR))
            {
                throw new SEExceptionCommissioningTestErrorReceived(testResultTripTimeOFMAX1);
            }

            totalProgressCounter += testProgressIncrement;

            commTestNotifier.NotifyUpdateState(updateMessage, null, totalProgressCounter);

            // As with voltage, the level-2 frequency test configures and sweeps the level-1 target
            // and reads back the level-2 parameter.
            CommissionTestResult testResultTripTimeOFMAX2 = PerformCommissioningTest(
                        CommissionTestTarget.GRID_TRIP_TEST_F_MAX_1,
                        CommissionTestTarget.GRID_TRIP_TEST_F_MAX_2,
                        COMMISSIONING_TEST_TIMEOUT,
                        COMMISSIONING_TEST_F_STEP * COMMISSIONING_TEST_OFFSET_MULTIPLIER_FMAX,
                        -COMMISSIONING_TEST_F_STEP * COMMISSIONING_TEST_OFFSET_MULTIPLIER_FMIN,
                        COMMISSIONING_TEST_F_STEP,
                        commTestNotifier);


            if ((testResultTripTimeOFMAX2 != null) && (testResultTripTimeOFMAX2.Result == CommissionTestResultType.ERROR))
            {
                throw new SEExceptionCommissioningTestErrorReceived(testResultTripTimeOFMAX2);
            }

            totalProgressCounter += testProgressIncrement;

            commTestNotifier.NotifyUpdateState(updateMessage, null, totalProgressCounter);

            CommissionTestResult testResultTripTimeUFMIN1 = PerformCommissioningTest(
                        CommissionTestTarget.GRID_TRIP_TEST_F_MIN_1,
                        CommissionTestTarget.GRID_TRIP_TEST_F_MIN_1,
                        COMMISSIONING_TEST_TIMEOUT,
                        -COMMISSIONING_TEST_F_STEP * COMMISSIONING_TEST_OFFSET_MULTIPLIER_FMIN,
                        COMMISSIONING_TEST_F_STEP * COMMISSIONING_TEST_OFFSET_MULTIPLIER_FMAX,
                        COMMISSIONING_TEST_F_STEP,
                        commTestNotifier);
                        

            if ((testResultTripTimeUFMIN1 != null) && (testResultTripTimeUFMIN1.Result == CommissionTestResultType.ERROR))
            {
                throw new SEExceptionCommissioningTestErrorReceived(testResultTripTimeUFMIN1);
            }

            totalProgressCounter += testProgressIncrement;

            commTestNotifier.NotifyUpdateState(updateMessage, null, totalProgressCounter);

            CommissionTestResult testResultTripTimeUFMIN2 = PerformCommissioningTest(
                        CommissionTestTarget.GRID_TRIP_TEST_F_MIN_1,
                        CommissionTestTarget.GRID_TRIP_TEST_F_MIN_2,
                        COMMISSIONING_TEST_TIMEOUT,
                        -COMMISSIONING_TEST_F_STEP * COMMISSIONING_TEST_OFFSET_MULTIPLIER_FMIN,
                        COMMISSIONING_TEST_F_STEP * COMMISSIONING_TEST_OFFSET_MULTIPLIER_FMAX,
                        COMMISSIONING_TEST_F_STEP,
                        commTestNotifier);

            if ((testResultTripTimeUFMIN2 != null) && (testResultTripTimeUFMIN2.Result == CommissionTestResultType.ERROR))
            {
                throw new SEExceptionCommissioningTestErrorReceived(testResultTripTimeUFMIN2);
            }

            totalProgressCounter += testProgressIncrement;

            commTestNotifier.NotifyUpdateState(updateMessage, null, totalProgressCounter);

            // Results are keyed by the displayed target, so each level-2 entry holds a sweep done
            // against the level-1 target. The eight keys are distinct, so Add does not throw.
            resultsToReturn.Clear();
            resultsToReturn.Add(CommissionTestTarget.GRID_TRIP_TEST_V_MAX_1, testResultTripTimeOVMAX1);
            resultsToReturn.Add(CommissionTestTarget.GRID_TRIP_TEST_V_MAX_2, testResultTripTimeOVMAX2);
            resultsToReturn.Add(CommissionTestTarget.GRID_TRIP_TEST_V_MIN_1, testResultTripTimeUVMIN1);
            resultsToReturn.Add(CommissionTestTarget.GRID_TRIP_TEST_V_MIN_2, testResultTripTimeUVMIN2);
            resultsToReturn.Add(CommissionTestTarget.GRID_TRIP_TEST_F_MAX_1, testResultTripTimeOFMAX1);
            resultsToReturn.Add(CommissionTestTarget.GRID_TRIP_TEST_F_MAX_2, testResultTripTimeOFMAX2);
            resultsToReturn.Add(CommissionTestTarget.GRID_TRIP_TEST_F_MIN_1, testResultTripTimeUFMIN1);
            resultsToReturn.Add(CommissionTestTarget.GRID_TRIP_TEST_F_MIN_2, testResultTripTimeUFMIN2);

            CommissioningTestResultData ret = new CommissioningTestResultData();
            ret.Results = resultsToReturn;
            // The completion time is stamped only when all eight sub-tests returned without an
            // ERROR result.
            ret.TestEndSuccessTime = DateTime.Now;

            return ret;
        }

        /// <summary>
        /// Runs one trip test and returns the result of its last attempt. A sweep that runs out of
        /// values while the device still says TESTING comes back as ERROR. Progress goes 10 through
        /// 40 during setup, then rises per attempt, then 85 on PASS, 90 and 100.
        /// </summary>
        private CommissionTestResult PerformCommissioningTest(
            CommissionTestTarget targetToTest, CommissionTestTarget targetToDisplay, 
            uint timeout, float modifierStart, float modifierEnd, float step,
            ISECommissioningTestNotifiable commTestNotifier)
        {
            commTestNotifier.NotifyCommTestPerTestStart();
                
            // The placeholder carries both targets, so the notifier can show a running row before
            // any device command is sent.
            commTestNotifier.NotifyCommTestResult(
                this, 
                new CommissionTestResult(
                0.0f, 0, 0.0f, 0.0f, "", 0.0f, CommissionTestResultType.TESTING, targetToTest, targetToDisplay, DateTime.Now));

            CommissionTestResult commissionTestResult = null;

            // First snapshot, taken before any parameter is changed.
            _lastProductionStatus = GetDspOperatingData();

            commTestNotifier.NotifyCommTestPerTestUpdate("10 %", 10);

            // Set trip time
            ushort paramIndexToSetTripTime = 
                GetParamIndexForTripTimeToGetByTarget(targetToTest);
                
            uint tripTimeToSet = GetTripTimeValueForCommissioningTest(targetToDisplay);

            SEParam paramTripTime = new SEParam(paramIndexToSetTripTime, tripTimeToSet);

            // Stop Device
            if (ShouldSetParamRequireStop())
            {
                Command_Device_Stop();
            }

            commTestNotifier.NotifyCommTestPerTestUpdate("15 %", 15);

            // Set Params
            Command_Params_Set(paramTripTime, true, true);
            
            commTestNotifier.NotifyCommTestPerTestUpdate("20 %", 20);

            WaitForDeviceToCommunicate();

            commTestNotifier.NotifyCommTestPerTestUpdate("25 %", 25);

            // Skip Grid monitoring
            Command_InvDsp_SkipGridMonitoring();
            
            commTestNotifier.NotifyCommTestPerTestUpdate("30 %", 30);

            // Device Reset
            Command_Device_Reset(true);
            
            commTestNotifier.NotifyCommTestPerTestUpdate("35 %", 35);

            // Snapshot after the reset; the wait loop below starts from this value.
            _lastProductionStatus = GetDspOperatingData();

            // Wait for Device to produce (Thread Sleep)
            while (_lastProductionStatus.Producing == false)
            {
                _lastProductionStatus = GetDspOperatingData();

                try
                {
                    System.Threading.Thread.Sleep(WAIT_FOR_DSP_TO_PRODUCE);
                }
                catch (Exception)
                {

                }
            }

            commTestNotifier.NotifyCommTestPerTestUpdate("40 %", 40);

            // Get the NOMINAL grid parameter value
            float parameterNominalValue = GetCommissioningTestNominalValueByTarget(
                targetToTest);

            // Calculate the range
            float commissioningTestRangeStart = parameterNominalValue + modifierStart;
            // Worked example for over-voltage with nominal 230: start is 242.5, end 217.5, total
            // 25, and 25 / 5 gives 5 steps.
            float commissioningTestRangeEnd = parameterNominalValue + modifierEnd;
            float commissioningTestRangeTotal = Math.Abs(commissioningTestRangeEnd - commissioningTestRangeStart);
            float commissioningTestNumberOfSteps = (commissioningTestRangeTotal / step);

            // 50 is the remaining progress to be shown
            int commissioningTestStepProgress = (int)(50 / commissioningTestNumberOfSteps);
            int commissioningTestStepValue = 40;

            float valueToCheck = commissioningTestRangeStart;

            // Over-voltage with nominal 230 tests 242.5, 237.5, 232.5, 227.5, 222.5 and 217.5; the
            // next value, 212.5, is past the end and stops the loop. 232.5 and 227.5 lie exactly
            // on the nominal window edges, so GetNextValueForCommissioningTest keeps them.
            while (IsOKForCommissioningTest(commissioningTestRangeStart, commissioningTestRangeEnd, valueToCheck))
            {
                // Get DSP production status once more, as it may have
                // changed in mean time
                _lastProductionStatus = GetDspOperatingData();

                // Perform test
                try
                {
                    // The subclass command supplies the device's verdict; range and units are
                    // stamped on afterwards so the notifier can display them.
                    commissionTestResult = Command_InvDsp_Perform_Commission_Grid_Test(
                        targetToTest,
                        valueToCheck,
                        timeout);

                    commissionTestResult.RangeMin = commissioningTestRangeStart;
                    commissionTestResult.RangeMax = commissioningTestRangeEnd;
                    commissionTestResult.Units = GetCommissioningTestUnits(targetToTest);
                }
                catch (Exception)
                {
                    commissionTestResult = null;
                }

                // Get the parameter index to read
                ushort paramIndexToGet = GetParamIndexToGetByTarget(targetToDisplay);

                SEParam paramGridValueToDisplay = null;

                try
                {
                    // A failed read, a missing string, a float.Parse failure, or a null result
                    // left by the first try block all land in the catch and turn the attempt into
                    // null.
                    paramGridValueToDisplay = Command_Params_Get(paramIndexToGet);

                    // Only parameters present in this table are scaled with its A, B and Rate
                    // factors; others are parsed from their raw string form.
                    Dictionary<ushort, ParamInfo> shortInfoTableDSP =
                        GetGridParameterInfoTable();

                    // Now find the actual parameter data info
                    ParamInfo paramInfo = (shortInfoTableDSP.ContainsKey(paramIndexToGet)) ? shortInfoTableDSP[paramIndexToGet] : null;

                    string paramValueFromParam = paramGridValueToDisplay.GetParamAsString();

                    if (paramInfo != null)
                    {
                        // Convert it based on factors
                        paramValueFromParam = ParamData.ConvertValue(paramValueFromParam, (ParamData.ParamType)paramGridValueToDisplay.ParameterType,
                            paramInfo.A, paramInfo.B, paramInfo.Rate);
                    }

                    // Set it
                    commissionTestResult.ParamValue = float.Parse(paramValueFromParam);

                    commissionTestResult.TargetParameterTested = targetToTest;
                    commissionTestResult.TargetParameterDisplayed = targetToDisplay;
                }
                catch (Exception)
                {
                    commissionTestResult = null;
                }

                // The notifier receives the attempt even when it failed, as null, before the
                // exception below ends the sub-test.
                if (commTestNotifier != null)
                {
                    commTestNotifier.NotifyCommTestResult(this, commissionTestResult);
                }

                if (commissionTestResult == null)
                {
                    // A failed command or read aborts the sweep with a plain Exception, unlike the
                    // typed exception the public method raises on an ERROR result.
                    throw new Exception("Test Error occured!");
                }
                else
                {
                    // Check if result is SUCCESS, then break
                    if (commissionTestResult != null &&
                        commissionTestResult.Result == CommissionTestResultType.PASS)
                    {
                        // Set the progress bar
                        commTestNotifier.NotifyCommTestPerTestUpdate("85 %", 85);

                        // PASS ends the sweep at 85 % and skips the step progress update below.
                        break;
                    }
                    else
                    {
                        // Get the next value for test
                        valueToCheck = GetNextValueForCommissioningTest(
                            targetToTest,
                            commissioningTestRangeStart,
                            commissioningTestRangeEnd,
                            valueToCheck,
                            step);
                    }

                    // Reached for every non-PASS result, so the bar grows by one step per rejected
                    // value.
                    commissioningTestStepValue += commissioningTestStepProgress;

                    // Set the progress bar
                    commTestNotifier.NotifyCommTestPerTestUpdate(commissioningTestStepValue.ToString() + " %", commissioningTestStepValue);
                }
            }

            commTestNotifier.NotifyCommTestPerTestUpdate("90 %", 90);

            // Only a lingering TESTING status is rewritten to ERROR; other non-PASS results are
            // returned unchanged. An ERROR here makes the public method throw.
            if (commissionTestResult.Result == CommissionTestResultType.TESTING)
            {
                commissionTestResult.Result = CommissionTestResultType.ERROR;
            }

            commTestNotifier.NotifyCommTestPerTestUpdate("100 %", 100);

            System.Threading.Thread.Sleep(AFTER_COMM_TEST_WAIT_FOR_100_PERCENT);

            commTestNotifier.NotifyCommTestPerTestFinished();

            return commissionTestResult;
        }

        /// <summary>
        /// Helper method to determine whether to continue loop or not
        /// </summary>
        private bool IsOKForCommissioningTest(float start, float end, float value)
        {
            bool shouldContinue = false;

            // The direction comes from start and end, not from step. Ascending sweeps continue
            // while value ≤ end and descending ones while value ≥ end, so the end value itself is
            // still tested.
            if (start < end)
            {
                shouldContinue = (value <= end);
            }
            else if (start > end)
            {
                shouldContinue = (value >= end);
            }
            else
            {
                // With equal bounds only that one value qualifies, and
                // GetNextValueForCommissioningTest returns it unchanged. Such a sweep therefore
                // repeats the same value until a PASS or a failed attempt.
                shouldContinue = (value == end);
            }

            return shouldContinue;
        }

        /// <summary>
        /// Helper method to get next value
        /// </summary>
        private float GetNextValueForCommissioningTest(CommissionTestTarget target, float start, float end, float value, float step)
        {
            // The nominal value is fetched from the subclass on every call rather than passed in.
            float nominalValue = GetCommissioningTestNominalValueByTarget(target);
            
            // Calculate nominal value threshold range
            float nomValueThresholdRange = (step / 2.0f);

            float newValue = -1.0f;

            if (start < end)
            {
                // Increase results from start to end
                newValue = value + step;

                // A value strictly inside nominal ± step/2 is moved to the window edge on the far
                // side of nominal. Example: nominal 230, step 5, value 226 ascending gives 231,
                // which falls in (227.5, 232.5) and becomes 232.5. Values exactly on an edge are
                // kept.
                if (newValue > (nominalValue - nomValueThresholdRange) &&
                    newValue < (nominalValue + nomValueThresholdRange))
                {
                    newValue = nominalValue + nomValueThresholdRange;
                }
            }
            else if (start > end)
            {
                // Decrease results from start to end
                newValue = value - step;

                // Descending mirror: nominal 230 and value 234 give 229, which falls inside the
                // window and becomes 227.5.
                if (newValue > (nominalValue - nomValueThresholdRange) &&
                    newValue < (nominalValue + nomValueThresholdRange))
                {
                    newValue = nominalValue - nomValueThresholdRange;
                }
            }
            else
            {
                // With equal bounds the value does not move.
                newValue = value;
            }

            return newValue;
        }

        /// <summary>
        /// Builds one index per grid row by casting every integer from 0 up to Count. This relies
        /// on the row enum running contiguously from 0 with Count last; a row not handled in the
        /// switch below contributes index 0.
        /// </summary>
        protected override ushort[] GetCommissioningTestParameterIndicesToGetFromDevice()
        {
            List<ushort> paramIndices = new List<ushort>(0);

            for (int i = 0; i < (int)CommissioningTestGridRows.Count; i++)
            {
                paramIndices.Add(GetParamIndexToGetByCommissioningType((CommissioningTestGridRows)i));
            }

            return paramIndices.ToArray();
        }

        /// <summary>
        /// Voltage targets centre on the subclass's nominal AC voltage and frequency targets on its
        /// nominal frequency. Any other target yields 0, which would centre a sweep on zero.
        /// </summary>
        private float GetCommissioningTestNominalValueByTarget(CommissionTestTarget targetParam)
        {
            float returnValue = 0.0f;

            switch (targetParam)
            {
                case CommissionTestTarget.GRID_TRIP_TEST_V_MAX_1:
                case CommissionTestTarget.GRID_TRIP_TEST_V_MIN_1:
                case CommissionTestTarget.GRID_TRIP_TEST_V_MAX_2:
                case CommissionTestTarget.GRID_TRIP_TEST_V_MIN_2:
                    {
                        returnValue = GetNominalACVoltage();
                    }
                    break;
                case CommissionTestTarget.GRID_TRIP_TEST_F_MAX_1:
                case CommissionTestTarget.GRID_TRIP_TEST_F_MIN_1:
                case CommissionTestTarget.GRID_TRIP_TEST_F_MAX_2:
                case CommissionTestTarget.GRID_TRIP_TEST_F_MIN_2:
                    {
                        returnValue =  GetNominalACFreq();
                    }
                    break;
            }

            return returnValue;
        }

        /// <summary>
        /// Chosen by the displayed target: 200 for V_MAX_1, V_MAX_2 and V_MIN_2, 400 for V_MIN_1,
        /// 100 for every frequency target, and 0 otherwise. The value is written to the trip-time
        /// parameter of the tested target before the sweep.
        /// </summary>
        private uint GetTripTimeValueForCommissioningTest(CommissionTestTarget target)
        {
            int holdoffTime = 0;

            switch (target)
            {
                case CommissionTestTarget.GRID_TRIP_TEST_V_MAX_1:
                    {
                        holdoffTime = 200;
                    }
                    break;
                case CommissionTestTarget.GRID_TRIP_TEST_V_MIN_1:
                    {
                        holdoffTime = 400;
                    }
                    break;
                case CommissionTestTarget.GRID_TRIP_TEST_V_MAX_2:
                    {
                        holdoffTime = 200;
                    }
                    break;
                case CommissionTestTarget.GRID_TRIP_TEST_V_MIN_2:
                    {
                        holdoffTime = 200;
                    }
                    break;
                case CommissionTestTarget.GRID_TRIP_TEST_F_MAX_1:
                    {
                        holdoffTime = 100;
                    }
                    break;
                case CommissionTestTarget.GRID_TRIP_TEST_F_MIN_1:
                    {
                        holdoffTime = 100;
                    }
                    break;
                case CommissionTestTarget.GRID_TRIP_TEST_F_MAX_2:
                    {
                        holdoffTime = 100;
                    }
                    break;
                case CommissionTestTarget.GRID_TRIP_TEST_F_MIN_2:
                    {
                        holdoffTime = 100;
                    }
                    break;
            }

            return (uint)holdoffTime;
        }

        /// <summary>
        /// Maps each grid row to its commissioning target and lets the subclass give the index; an
        /// unlisted row gives 0.
        /// </summary>
        private ushort GetParamIndexToGetByCommissioningType(CommissioningTestGridRows gridRowType)
        {
            ushort paramIndex = 0;

            switch (gridRowType)
            {
                case CommissioningTestGridRows.OV1:
                    {
                        paramIndex = GetParamIndexToGetByTarget(CommissionTestTarget.GRID_TRIP_TEST_V_MAX_1);
                    }
                    break;
                case CommissioningTestGridRows.OV2:
                    {
                        paramIndex = GetParamIndexToGetByTarget(CommissionTestTarget.GRID_TRIP_TEST_V_MAX_2);
                    }
                    break;
                case CommissioningTestGridRows.UV1:
                    {
                        paramIndex = GetParamIndexToGetByTarget(CommissionTestTarget.GRID_TRIP_TEST_V_MIN_1);
                    }
                    break;
                case CommissioningTestGridRows.UV2:
                    {
                        paramIndex = GetParamIndexToGetByTarget(CommissionTestTarget.GRID_TRIP_TEST_V_MIN_2);
                    }
                    break;
                case CommissioningTestGridRows.OF1:
                    {
                        paramIndex = GetParamIndexToGetByTarget(CommissionTestTarget.GRID_TRIP_TEST_F_MAX_1);
                    }
                    break;
                case CommissioningTestGridRows.OF2:
                    {
                        paramIndex = GetParamIndexToGetByTarget(CommissionTestTarget.GRID_TRIP_TEST_F_MAX_2);
                    }
                    break;
                case CommissioningTestGridRows.UF1:
                    {
                        paramIndex = GetParamIndexToGetByTarget(CommissionTestTarget.GRID_TRIP_TEST_F_MIN_1);
                    }
                    break;
                case CommissioningTestGridRows.UF2:
                    {
                        paramIndex = GetParamIndexToGetByTarget(CommissionTestTarget.GRID_TRIP_TEST_F_MIN_2);
                    }
                    break;
            }

            return paramIndex;
        }

        /// <summary>
        /// Reverses GetParamIndexToGetByCommissioningType. Targets are checked in OV1, OV2, UV1,
        /// UV2, OF1, OF2, UF1, UF2 order and the first match wins, so if two targets share an index
        /// the later row is never returned. No match returns Count, and one call may query the
        /// subclass up to eight times.
        /// </summary>
        public CommissioningTestGridRows GetCommissioningTestGridRowTypeByIndex(ushort index)
        {
            CommissioningTestGridRows gridRowType = CommissioningTestGridRows.Count;

            if (index == GetParamIndexToGetByTarget(CommissionTestTarget.GRID_TRIP_TEST_V_MAX_1))
            {
                gridRowType = CommissioningTestGridRows.OV1;
            }
            else if (index == GetParamIndexToGetByTarget(CommissionTestTarget.GRID_TRIP_TEST_V_MAX_2))
            {
                gridRowType = CommissioningTestGridRows.OV2;
            }
            else if (index == GetParamIndexToGetByTarget(CommissionTestTarget.GRID_TRIP_TEST_V_MIN_1))
            {
                gridRowType = CommissioningTestGridRows.UV1;
            }
            else if (index == GetParamIndexToGetByTarget(CommissionTestTarget.GRID_TRIP_TEST_V_MIN_2))
            {
                gridRowType = CommissioningTestGridRows.UV2;
            }
            else if (index == GetParamIndexToGetByTarget(CommissionTestTarget.GRID_TRIP_TEST_F_MAX_1))
            {
                gridRowType = CommissioningTestGridRows.OF1;
            }
            else if (index == GetParamIndexToGetByTarget(CommissionTestTarget.GRID_TRIP_TEST_F_MAX_2))
            {
                gridRowType = CommissioningTestGridRows.OF2;
            }
            else if (index == GetParamIndexToGetByTarget(CommissionTestTarget.GRID_TRIP_TEST_F_MIN_1))
            {
                gridRowType = CommissioningTestGridRows.UF1;
            }
            else if (index == GetParamIndexToGetByTarget(CommissionTestTarget.GRID_TRIP_TEST_F_MIN_2))
            {
                gridRowType = CommissioningTestGridRows.UF2;
            }

            return gridRowType;
        }

        /// <summary>
        /// Voltage targets give lowercase "v", frequency targets "Hz", and anything else an empty
        /// string; the sweep stamps this onto every attempt's result.
        /// </summary>
        public string GetCommissioningTestUnits(CommissionTestTarget target)
        {
            string unit = "";

            switch (target)
            {
                case CommissionTestTarget.GRID_TRIP_TEST_V_MAX_1:
                case CommissionTestTarget.GRID_TRIP_TEST_V_MIN_1:
                case CommissionTestTarget.GRID_TRIP_TEST_V_MAX_2:
                case CommissionTestTarget.GRID_TRIP_TEST_V_MIN_2:
                    {
                        unit = "v";
                    }
                    break;
                case CommissionTestTarget.GRID_TRIP_TEST_F_MAX_1:
                case CommissionTestTarget.GRID_TRIP_TEST_F_MIN_1:
                case CommissionTestTarget.GRID_TRIP_TEST_F_MAX_2:
                case CommissionTestTarget.GRID_TRIP_TEST_F_MIN_2:
                    {
                        unit = "Hz";
                    }
                    break;
            }

            return unit;
        }

        #region "Abstract Methods"

        public abstract string GetSWVersionPowerString(SWVersion version);

        /// <summary>
        /// Supplies the parameter index that GetCountryIndex reads.
        /// </summary>
        protected abstract ushort GetCountryParamIndex();

        #endregion

        #endregion
        
        #region Base Operations

        /// <summary>
        /// Requires DeviceSWVersion to be at least MINIMUM_SWVERSION_FOR_PLC; older firmware gets
        /// SEExceptionCommandNotSupportedException before anything is sent. The command carries no
        /// payload and succeeds only if an ACK arrives within the device's default timeout and
        /// retries. A null reply throws SEExceptionCommandAckNotReceived.
        /// </summary>
        protected void Command_InvDsp_ForceGridMonitoring()
        {
            if (this.DeviceSWVersion < MINIMUM_SWVERSION_FOR_PLC)
            {
                throw new SEExceptionCommandNotSupportedException(MINIMUM_SWVERSION_FOR_PLC, this.DeviceType);
            }
            else
            {
                Packet send = BuildCommand((ushort)ProtocolVenusCommands.PROT_CMD_VENUSMNGR_FORCE_GRID_MON, null);

                Packet recv = this.Transcieve(send, (ushort)ProtocolGeneralResponses.PROT_RESP_ACK, this.DeviceDefaultTimeout, this.DeviceDefaultRetries);

                if (recv == null)
                {
                    throw new SEExceptionCommandAckNotReceived();
                }
            }
        }

        /// <summary>
        /// Same version gate and ACK handling as the force command, with the skip opcode. Each
        /// commissioning sub-test sends it just before resetting the device.
        /// </summary>
        protected void Command_InvDsp_SkipGridMonitoring()
        {
            if (this.DeviceSWVersion < MINIMUM_SWVERSION_FOR_PLC)
            {
                throw new SEExceptionCommandNotSupportedException(MINIMUM_SWVERSION_FOR_PLC, this.DeviceType);
            }
            else
            {
                Packet send = BuildCommand((ushort)ProtocolVenusCommands.PROT_CMD_VENUSMNGR_FORCE_SKIP_GRID_MON, null);

                Packet recv = this.Transcieve(send, (ushort)ProtocolGeneralResponses.PROT_RESP_ACK, this.DeviceDefaultTimeout, this.DeviceDefaultRetries);

                if (recv == null)
                {
                    throw new SEExceptionCommandAckNotReceived();
                }
            }
        }

        public abstract void Command_InvDsp_SetCountry(uint countryIndex);

        #endregion

        #region "ABSTRACT METHODS"

        public abstract SWVersion GetMinimumSWVersionForCommissioningTest();

        /// <summary>
        /// Centre of every voltage sweep and of the nominal window used when stepping voltage
        /// values.
        /// </summary>
        protected abstract float GetNominalACVoltage();

        /// <summary>
        /// Centre of every frequency sweep and of the nominal window used when stepping frequency
        /// values.
        /// </summary>
        protected abstract float GetNominalACFreq();

        /// <summary>
        /// Index of the parameter read back and shown for a target. It is also the key for grid-row
        /// lookups in both directions, so it should be distinct per target.
        /// </summary>
        protected abstract ushort GetParamIndexToGetByTarget(CommissionTestTarget targetParam);

        /// <summary>
        /// Index of the trip-time parameter written before each sweep, looked up by the tested
        /// target.
        /// </summary>
        protected abstract ushort GetParamIndexForTripTimeToGetByTarget(CommissionTestTarget targetParam);

        /// <summary>
        /// Runs one grid test at the given value. PASS stops the sweep, any other result moves on
        /// to the next value, and an exception ends the sub-test.
        /// </summary>
        protected abstract CommissionTestResult Command_InvDsp_Perform_Commission_Grid_Test(CommissionTestTarget targetParam, 
            float value, uint timeout);

        /// <summary>
        /// Called from the constructor when autoFill is set, after the base constructor has run.
        /// </summary>
        public abstract SWVersion Command_InvDsp_Power_Version();

        #endregion
    }
}
