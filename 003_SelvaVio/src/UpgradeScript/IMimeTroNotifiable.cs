/*
 * Callbacks for the start, progress and finish of an upgrade, plus a separate start, progress and
 * end set for data copying.
 */
using System;

namespace SelvaVio.UpgradeScript
{
	public interface IMimeTroNotifiable
	{
		void NotifyStart();
		void NotifyUpdateState(string text,object[] paramsForMessage,int progress,bool useDictionary);
		void NotifyFinished(bool byUser,Exception e);
		void NotifyUpgradeDoneNeedToRefreshVersion();
		void NotifyStartDataCopy();
		/// <summary>
		/// Takes the same parameters as NotifyUpdateState, for the data copy phase.
		/// </summary>
		void NotifyUpdateDataCopyState(string text,object[] paramsForMessage,int progress,bool useDictionary);
		void NotifyEndDataCopy(Exception e);
	};
}
