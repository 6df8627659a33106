/*
 * Callbacks for a board replacement: overall start, progress, finish and log lines, and a new
 * Portia ID. Separate start, progress and finish groups cover parameters and energy.
 */
using SelvaVio.BoardReplacement.BRDData;

namespace SelvaVio.BoardReplacement.Base
{
    public interface ISEReplacerNotifiable
    {
        void NotifyStart();
        void NotifyUpdateState(string text, object[] paramsForMessage, int progress);
        void NotifyFinished();
        void NotifyLog(string message);

        void NotifyPortiaIDChanged(uint newId);

        void NotifyStartParams();
        void NotifyUpdateStateParams(string text, object[] paramsForMessage, int progress);
        void NotifyFinishedParams();

        void NotifyStartEnergy();
        void NotifyUpdateStateEnergy(string text, object[] paramsForMessage, int progress);
        void NotifyFinishedEnergy();
    }
}
