/*
 * Turns a generic upgrade-script command into a concrete command object chosen by its OpCode,
 * fills it from the generic command and copies its SaveState flag. A null input throws, while an
 * OpCode of NONE or any unlisted value yields null. Any exception raised while building or
 * populating the command is swallowed and also yields null, so callers must treat null as no
 * usable command.
 */
using System;

namespace SelvaVio.UpgradeScript
{
    /// <summary>
    /// Generates a detailed upgrade script command from a generic upgrade script command.
    /// </summary>
    public class SUSCommandHandler
    {
        /// <summary>
        /// Returns a detailed upgrade script command, according to the type of the generic upgrade script command.
        /// </summary>
        /// <returns>The detailed upgrade script command.</returns>
        /// <param name="susGenericCommand">Generic upgrade script command.</param>
        public static SUSCommand GetSusCommand(SUSGenericCommand susGenericCommand)
        {
            // A null argument is rejected before the try block, so it reaches the caller as an
            // exception rather than as a null result.
            if (susGenericCommand == null)
            {
                throw new Exceptions.SEExceptionUpgradeCommandIsNullException();
            }

            SUSCommand susCommand = null;

            try
            {
                switch (susGenericCommand.OpCode)
                {
                    case SUSCommandOpCode.SUS_CMD_RESET:
                        susCommand = new SUSCommandReset();
                        break;
                    case SUSCommandOpCode.SUS_CMD_STOP:
                        susCommand = new SUSCommandStop();
                        break;
                    case SUSCommandOpCode.SUS_CMD_SAVE:
                        susCommand = new SUSCommandSave();
                        break;
                    case SUSCommandOpCode.SUS_CMD_SAVE_FOR_RESTORE:
                        susCommand = new SUSCommandSaveParamsForRestore();
                        break;
                    case SUSCommandOpCode.SUS_CMD_RESTORE_FROM_SAVE:
                        susCommand = new SUSCommandRestoreParamsFromRestore();
                        break;
                    case SUSCommandOpCode.SUS_CMD_SET_COUNTRY:
                        susCommand = new SUSCommandSetCountry();
                        break;
                    case SUSCommandOpCode.SUS_CMD_SET_PARAMS:
                        susCommand = new SUSCommandSetParams();
                        break;
                    case SUSCommandOpCode.SUS_CMD_UPGRADE:
                        susCommand = new SUSCommandUpgrade();
                        break;
                    case SUSCommandOpCode.SUS_CMD_DELAY:
                        susCommand = new SUSCommandDelay();
                        break;
                    // NONE, like any OpCode not listed here, leaves susCommand null, so nothing is
                    // populated and null is returned.
                    case SUSCommandOpCode.NONE:
                        break;
                }
                // Only a command that was actually created is populated, and its save-state flag
                // is copied from the generic command's SaveState.
                if (susCommand != null)
                {
                    susCommand.PopulateSusCommand(susGenericCommand);
                    susCommand.ShouldSaveState = susGenericCommand.SaveState;
                }
            }
            catch (Exception)
            {
                // Any failure during construction or population discards the partly built command
                // and returns null instead of rethrowing.
                susCommand = null;
            }
            return susCommand;
        }
    }
}
