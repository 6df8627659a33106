/*
 * Steps a replaceable comm board implements against a BRD file. Saving has verify compliance, save
 * parameters and finish; loading has verify compliance, configure parameters and finish.
 */
using SelvaVio.BoardReplacement.BRDData;

namespace SelvaVio.BoardReplacement.Base
{
    public interface ISECommReplacable
    {
        void ReplacerState_Save_VerifyCompliance(BRDFile brdFile);
        void ReplacerState_Save_SaveParameters(BRDFile brdFile);
        void ReplacerState_Save_Finished(BRDFile brdFile);

        void ReplacerState_Load_VerifyCompliance(BRDFile brdFile);
        void ReplacerState_Load_ConfigureParameters(BRDFile brdFile);
        void ReplacerState_Load_Finished(BRDFile brdFile);
    }
}
