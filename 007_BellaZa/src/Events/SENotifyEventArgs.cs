/*
 * Carries a notification message and its arguments; both are kept as given and never formatted
 * here.
 */
#region Using Directives Region

using System.Runtime.InteropServices ;


#endregion Using Directives Region

namespace BellaZa.Events
{
	[ComVisible(true)]
	public class SENotifyEventArgs
	{
		#region Fields Region
		private	string	_baseMessage;
		private object[] _messageArgs;
		#endregion Fields Region


		#region Properties Region

		/// <summary>
		/// Property : Message
		/// </summary>
		
		public	string	Message
		{
			get { return this._baseMessage; }
			set { this._baseMessage = value; }
		}

		/// <summary>
		/// Property : MessageArguments
		/// </summary>

		public object[] MessageArguments
		{
			get { return this._messageArgs; }
			set { _messageArgs = value; }
		}

		#endregion Properties Region

		#region Constructors

		/// <summary>
		/// The second null binds as the whole params array, so MessageArguments is null, not an
		/// empty array.
		/// </summary>
		public SENotifyEventArgs(): this (null,null)
		{
		}

		/// <summary>
		/// A call with only a message gets an empty args array.
		/// </summary>
		public SENotifyEventArgs(string message, params object[] args)
		{
			this.Message = message;
			this.MessageArguments = args;
		}

		#endregion Constructors
	}
}
