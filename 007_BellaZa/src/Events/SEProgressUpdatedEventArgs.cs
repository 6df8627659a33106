/*
 * Reports one progress step: a float Value, a message and optional message arguments, all
 * settable. Unlike the start event it carries no Minimum or Maximum.
 */
#region Using Directives Region

using System.Runtime.InteropServices ;

#endregion Using Directives Region

namespace BellaZa.Events
{
	[ComVisible(true)]
	public class SEProgressUpdatedEventArgs
	{
		#region Fields Region
		private float  _currentValue;
		private string _nextMessage;
		private object[] _messageArgs;
		#endregion Fields Region

		#region Properties Region

		/// <summary>
		/// Property : CurrentValue
		/// </summary>

		public float Value
		{
			get{ return (this._currentValue);}
			set{ this._currentValue = value;}
		}

		/// <summary>
		/// Property : Message
		/// </summary>
		
		public string Message
		{
			get {return this._nextMessage;}
			set{this._nextMessage = value;}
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
		/// Zero converts to float, and the third null binds as the whole params array, so
		/// MessageArguments starts null.
		/// </summary>
		public SEProgressUpdatedEventArgs(): this(0, null, null)
		{

		}

		/// <summary>
		/// Two-argument calls resolve here rather than to the params form, so MessageArguments ends
		/// up null, not an empty array.
		/// </summary>
		public SEProgressUpdatedEventArgs(float value, string message) : this(value, message, null)
		{

		}

		public SEProgressUpdatedEventArgs(float value, string message, params object [] messageArgs)
		{
			this.Value = value;
			this.Message = message;
			this.MessageArguments = messageArgs;
		}
		#endregion Constructors
	}
}
