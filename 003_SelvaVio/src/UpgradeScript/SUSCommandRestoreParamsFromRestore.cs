/*
 * Writes saved parameter values back to a device during an upgrade script. PopulateSusCommand
 * reads pairs of original and new parameter indices from the generic command. RunCommand takes the
 * new index of each pair and looks up its saved value in the script's ParameterDataToRestoreTable.
 * It then reads the device parameter to learn its type, parses the saved text into that type and
 * writes it back. All parameters are saved once at the end.
 */
namespace SelvaVio.UpgradeScript
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using SelvaVio.Devices;
    using SelvaVio.Exceptions;
    using SelvaVio.Records.Parameter;

    #endregion

    public class SUSCommandRestoreParamsFromRestore : SUSCommand
    {
        #region Private Fields

        /// <summary>
        /// The two lists are parallel: position i of each belongs to the same pair. RunCommand
        /// restores nothing unless both hold the same, nonzero number of entries.
        /// </summary>
        private List<ushort> _paramIndicesToRestoreOriginal = new List<ushort>(0);
        private List<ushort> _paramIndicesToRestoreNew = new List<ushort>(0);

        #endregion //Private Fields

        #region Public Properties

        public List<ushort> ParamIndicesToRestoreOriginal
        {
            get { return _paramIndicesToRestoreOriginal; }
            set { _paramIndicesToRestoreOriginal = value;}
        }

        public List<ushort> ParamIndicesToRestoreNew
        {
            get { return _paramIndicesToRestoreNew; }
            set { _paramIndicesToRestoreNew = value; }
        }

        #endregion //Public Properties

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public SUSCommandRestoreParamsFromRestore()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public SUSCommandRestoreParamsFromRestore(List<ushort> paramIndicesToRestore)
            : this()
        {
            // Fills only the original list, so RunCommand restores nothing unless the new list
            // later reaches the same count.
            _paramIndicesToRestoreOriginal = paramIndicesToRestore;
        }

        #endregion //Constructors

        #region Public Methods

        public override void RunCommand(ObneViaDevice commDevice, DeviceSoftwareUpgradeScript susData, IMimeTroNotifiable notifier)
        {
            // Returns with nothing to restore, so no parameter is read, written or saved.
            if (commDevice == null || susData == null || susData.ParameterDataToRestoreTable == null || susData.ParameterDataToRestoreTable.Count <= 0)
            {
                return;
            }

            List<ushort> _paramIndicesToRestoreCorrected = null;
            if (_paramIndicesToRestoreOriginal != null && _paramIndicesToRestoreOriginal.Count > 0 &&
                _paramIndicesToRestoreNew != null && _paramIndicesToRestoreNew.Count == _paramIndicesToRestoreOriginal.Count)
            {
                _paramIndicesToRestoreCorrected = new List<ushort>(0);
                
                for (int i = 0, len = _paramIndicesToRestoreOriginal.Count; i < len; i++)
                {
                    ushort vOriginal = _paramIndicesToRestoreOriginal[i];
                    ushort vNew = _paramIndicesToRestoreNew[i];
                    // When the two values differ the new index is taken, and when they are equal
                    // the value is the same either way, so each pair yields its new index.
                    // Example: original [10, 20] and new [10, 25] give [10, 25].
                    ushort corrected = vOriginal == vNew ? vOriginal : vNew;
                    _paramIndicesToRestoreCorrected.Add(corrected);
                }
            }

            int row = _paramIndicesToRestoreCorrected == null ? 0 : _paramIndicesToRestoreCorrected.Count;
            if (row > 0)
            {
                for (int j = 0; j < row; j++)
                {
                    ushort nIndexToRestore = _paramIndicesToRestoreCorrected[j];
                    // An index missing from the table is skipped.
                    SUSParameterData restoreParamData = susData.ParameterDataToRestoreTable.ContainsKey(nIndexToRestore) ? susData.ParameterDataToRestoreTable[nIndexToRestore] : null;

                    if (restoreParamData != null)
                    {
                        // The device parameter is fetched by restoreParamData.Index, which need
                        // not equal the table key used above.
                        SEParam pRecord = commDevice.Command_Params_Get(restoreParamData.Index);
                        ParamType pType = (ParamType)pRecord.ParameterType;

                        // A type outside the four listed leaves the value unchanged, but the
                        // record is still written back.
                        switch (pType)
                        {
                            case ParamType.UINT32:
                                // Text that doesn't parse as the parameter's type throws here.
                                // Parameters already written stay written, but the final save is
                                // never reached.
                                pRecord.ValueUInt32 = UInt32.Parse(restoreParamData.Value);
                                break;
                            case ParamType.FLOAT:
                                pRecord.ValueFloat = float.Parse(restoreParamData.Value);
                                break;
                            case ParamType.INT:
                                pRecord.ValueInt32 = Int32.Parse(restoreParamData.Value);
                                break;
                            case ParamType.STRING:
                                pRecord.ValueString = restoreParamData.Value;
                                break;

                        }
                        commDevice.Command_Params_Set(pRecord, false, true);
                    }
                }
                // Runs once after the loop whenever the index list was nonempty, even if no index
                // was found in the table.
                commDevice.Command_Params_Save();
            }
        }

        public override void PopulateSusCommand(SUSGenericCommand genericCommand)
        {
            if (genericCommand  == null)
            {
                throw new SEExceptionUpgradeCommandIsNullException();
            }

            // Entries are appended and never cleared, so calling this twice doubles the lists.
            if (genericCommand.CommandParams != null && genericCommand.CommandParams.Count > 0)
            {
                int cmdParamIndicesToRestore= genericCommand.CommandParams.Count;
                
                // CommandParams is read in pairs, with index i as the original and i + 1 as the
                // new, so it must hold an even number of entries. An empty entry gives index 0.
                // Non-numeric text, or a value above 65535, makes UInt16.Parse throw.
                for (int i = 0; i < cmdParamIndicesToRestore; i+=2)
                {
                    string parameterOriginalIndexString = genericCommand.CommandParams[i].ToString();
                    string parameterNewIndexString = genericCommand.CommandParams[i+1].ToString();                    
                    ushort originalIndex = (!string.IsNullOrEmpty(parameterOriginalIndexString)) ? UInt16.Parse(parameterOriginalIndexString) : (UInt16)0;
                    ushort newIndex = (!string.IsNullOrEmpty(parameterNewIndexString)) ? UInt16.Parse(parameterNewIndexString) : (UInt16)0;

                    _paramIndicesToRestoreOriginal.Add(originalIndex);
                    _paramIndicesToRestoreNew.Add(newIndex);
                }
            }
        }
        #endregion //Public Methods
    }
}
