/*
 * Wraps one optimizer serial number, typed as dash-separated hex fields in the form ID-checksum or
 * prefix-ID-checksum, and reads or checks the ID and checksum in it. GetID and GetCheckSum choose
 * the field by how many parts the serial splits into, and return 0 when the serial is empty or has
 * no dash. VerifyData runs its checks in a fixed order and returns the first failure. The order
 * is: duplicate against the other entered rows, empty or dashless serial, part count, hex parsing,
 * checksum match, and finally presence of the same ID in the known list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BellaZa.Common;


namespace ConfigurationTool.Src.Data
{
    /// <summary>
    /// Holds all the data relevant to an optimizer verification process
    /// </summary>
    public class OptimizerVerificationData
    {
        /// <summary>
        /// The getter and setter pass straight through to _serialNumber with no checking, so a null
        /// set is stored as it is.
        /// </summary>
        public String SerialNumber
        {
            get { return _serialNumber; }
            set { _serialNumber = value; }
        }

        /// <summary>
        /// Starts as an empty string, so the Contains calls in VerifyData have a string to work on
        /// when the parameterless constructor was used.
        /// </summary>
        private String _serialNumber = "";
        public OptimizerVerificationData () { }

        public OptimizerVerificationData ( String serialNumber )
        {
            _serialNumber = serialNumber;
        }

        /// <summary>
        /// Copies only the serial number; a null source leaves it as the empty string.
        /// </summary>
        public OptimizerVerificationData ( OptimizerVerificationData data )
        {
            if ( data != null )
            {
                _serialNumber = data.SerialNumber;
            }
        }

        /// <summary>
        /// Get the 24 bit ID of the optimizer
        /// </summary>
        /// <returns>A 24 bit ID as 4 bytes</returns>
        public uint GetID ()
        {
            // With three parts the first field is ignored and the middle one is the ID, so
            // "X-1A2B3C-4D" gives 0x1A2B3C; with two parts, "1A2B3C-4D" gives the same value.
            uint result = 0;
            if ( !String.IsNullOrEmpty( _serialNumber ) && _serialNumber.Contains( "-" ) )
            {
                string[] splited = _serialNumber.Split( new string[] { "-" }, StringSplitOptions.None );
                string hexValue = "";
                if ( splited.Length == 2 )
                {
                    hexValue = splited[0];
                }
                else if ( splited.Length == 3 )
                {
                    hexValue = splited[1];
                }
                result = Convert.ToUInt32( hexValue, 16 );
            }
            return result;
        }

        /// <summary>
        /// Get the optimizer ID checksum
        /// </summary>
        /// <returns>A 1 byte checksum</returns>
        public uint GetCheckSum ()
        {
            // Takes the last field of a two- or three-part serial, so both "1A2B3C-4D" and
            // "X-1A2B3C-4D" give 0x4D.
            uint result = 0;
            if ( !String.IsNullOrEmpty( _serialNumber ) && _serialNumber.Contains( "-" ) )
            {
                string[] splited = _serialNumber.Split( new string[] { "-" }, StringSplitOptions.None );
                string hexValue = "";
                if ( splited.Length == 2 )
                {
                    hexValue = splited[1];
                }
                else if ( splited.Length == 3 )
                {
                    hexValue = splited[2];
                }
                result = Convert.ToUInt32( hexValue, 16 );
            }
            return result;
        }

        /// <summary>
        /// Verifies the data for duplicates, valid ID, valid checksum and optimizer exists in the hardware known optimizers list
        /// </summary>
        /// <returns>An error/OK result</returns>
        public OptimizerVerificationErrorResult VerifyData ( List<String> knownIDs, List<String> enteredIDs, int rowIndex )
        {
            OptimizerVerificationErrorResult result = OptimizerVerificationErrorResult.OK;

            // A null list counts as zero rows, so the duplicate loop does not run.
            int size = enteredIDs != null ? enteredIDs.Count : 0;

            //duplicate check
            for ( int i = 0; i < size; ++i )
            {
                // rowIndex is this entry's own position in enteredIDs; it is skipped so that an
                // entry does not match itself.
                if ( i != rowIndex )
                {
                    String otherSerialNumber = enteredIDs[i];

                    // When both serials have dashes, IDs and checksums are compared as numbers, so
                    // "0A1B-3C" and "a1b-3c" match despite case and leading zeros.
                    if ( this._serialNumber.Contains( "-" ) && otherSerialNumber.Contains( "-" ) )
                    {
                        String[] myParts = this._serialNumber.Split( new string[] { "-" }, StringSplitOptions.None );
                        String[] otherParts = otherSerialNumber.Split( new string[] { "-" }, StringSplitOptions.None );

                        if ( myParts == null || otherParts == null ) { continue; }
                        // In this branch, serials with different part counts, or with a count
                        // other than two or three, are never treated as duplicates.
                        if ( myParts.Length != otherParts.Length || (myParts.Length != 2 && myParts.Length != 3) ) { continue; }

                        String myIDString = myParts.Length == 2 ? myParts[0] : myParts[1];
                        String myChecksumString = myParts.Length == 2 ? myParts[1] : myParts[2];

                        String otherIDString = otherParts.Length == 2 ? otherParts[0] : otherParts[1];
                        String otherChecksumString = otherParts.Length == 2 ? otherParts[1] : otherParts[2];

                        uint myID, myChecksum, otherId, otherChecksum;
                        try
                        {
                            myID = Convert.ToUInt32( myIDString, 16 );
                            myChecksum = Convert.ToUInt32( myChecksumString, 16 );

                            otherId = Convert.ToUInt32( otherIDString, 16 );
                            otherChecksum = Convert.ToUInt32( otherChecksumString, 16 );
                        }
                        catch ( Exception )
                        {
                            // A field that is not hex matches nothing; the hex check below reports it.
                            continue;
                        }

                        if ( myID == otherId && myChecksum == otherChecksum )
                        {
                            result = OptimizerVerificationErrorResult.DUPLICATE;
                            break;
                        }
                    }
                    //since the SN can contain letters, it will be handled like this
                    else
                    {
                        // Otherwise the whole strings are compared ignoring case, so "abc" and
                        // "ABC" count as duplicates.
                        if ( this._serialNumber.ToUpper().Equals( otherSerialNumber.ToUpper() ) )
                        {
                            result = OptimizerVerificationErrorResult.DUPLICATE;
                            break;
                        }
                    }
                }
            }

            // A duplicate returns at once, before any format or checksum check.
            if ( result == OptimizerVerificationErrorResult.DUPLICATE )
            {
                return result;
            }

            
            //ocID and checksum check
            if ( String.IsNullOrEmpty( _serialNumber ) || !_serialNumber.Contains( "-" ) )
            {
                // SN_EMPTY covers both an empty serial and one with no dash.
                result = OptimizerVerificationErrorResult.SN_EMPTY;
            }
            else
            {
                string[] splited = _serialNumber.Split( new string[] { "-" }, StringSplitOptions.None );
                // "A-B-C-D" has four parts and is reported as a checksum mismatch rather than as a
                // format error.
                if ( splited.Length != 2 && splited.Length != 3 )
                {
                    result = OptimizerVerificationErrorResult.ID_CHECKSUM_MISMATCH;
                }
                else
                {
                    String idString = splited.Length == 2 ? splited[0] : splited[1];
                    String checksumString = splited.Length == 2 ? splited[1] : splited[2];
                    //check hex parsing validity
                    try
                    {
                        // Parsing both fields here turns any non-hex or too-large field into
                        // NOT_HEX before the checksum comparison parses them again.
                        Convert.ToUInt32( idString, 16 );
                        Convert.ToUInt32( checksumString, 16 );
                    }
                    catch ( Exception )
                    {
                        result = OptimizerVerificationErrorResult.NOT_HEX;
                        return result;
                    }

                     
                    // Utils.GetCheckSum derives the expected checksum from the ID text; its result
                    // is read as hex and compared as a number with the typed checksum.
                    string checksumFromID = Utils.GetCheckSum( idString );
                    uint checksumReceived = Convert.ToUInt32( checksumString, 16 );
                    uint checksumCalculated = Convert.ToUInt32( checksumFromID, 16 );
                    if ( checksumReceived != checksumCalculated )
                    {
                        result = OptimizerVerificationErrorResult.ID_CHECKSUM_MISMATCH;
                    }
                    else if ( knownIDs == null || knownIDs.Count <= 0 )
                    {
                        // With a null or empty known list no ID can be confirmed, so a serial with
                        // a correct checksum is still MISSING.
                        result = OptimizerVerificationErrorResult.MISSING;
                    }
                    else
                    {
                        // Starts as MISSING and becomes OK only when a known entry's ID equals
                        // this one; the checksums in the known list are not compared.
                        result = OptimizerVerificationErrorResult.MISSING;
                       
                        uint myID = Convert.ToUInt32( idString, 16 );

                        foreach ( var currentOC in knownIDs )
                        {
                            string[] currentOCParts = currentOC.Split( new string[] { "-" }, StringSplitOptions.None );
                            // Known entries with any other part count are skipped, including
                            // entries without a dash, which split into one part.
                            if ( currentOCParts.Length == 2 || currentOCParts.Length == 3 )
                            {
                                 String currentOCHexValue = currentOCParts.Length == 2 ? currentOCParts[0] : currentOCParts[1];
                                 uint currOCId = Convert.ToUInt32( currentOCHexValue, 16 );

                                 if ( currOCId == myID )
                                 {
                                     result = OptimizerVerificationErrorResult.OK;
                                     break;
                                 }
                            }
                        }
                    }
                }
            }

            return result;
        }
    }
}
