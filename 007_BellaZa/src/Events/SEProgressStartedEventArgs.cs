/*
 * Describes the start of a progress run: integer Minimum and Maximum bounds, a float starting
 * Value and an optional message. The constructors chain to the four-argument one, so a default
 * instance has both bounds 0, value 0.0 and a null message. Nothing checks that the bounds are in
 * order or that the value lies between them.
 */
#region Using Directives Region

using System.Runtime.InteropServices ;


#endregion Using Directives Region

namespace BellaZa.Events
{
	[ComVisible(true)]
	public class SEProgressStartedEventArgs
	{
		#region Fields Region
		/// <summary>
		/// Value is a float while the bounds are ints, so it can fall between whole steps.
		/// </summary>
		private float  _currentValue;
		private int _minValue, _maxValue;
		private string _nextMessage;	
		#endregion Fields Region

		#region Properties Region
		/// <summary>
		/// Property : Value
		/// </summary>

		public float Value
		{
			get{ return _currentValue;}
			set{_currentValue = value;}
		}

		/// <summary>
		/// Property : Minimum
		/// </summary>

		public int Minimum
		{
			get{return _minValue;}
			set{ _minValue = value;}
		}

		/// <summary>
		/// Property : Maximum
		/// </summary>

		public int Maximum
		{
			get{ return _maxValue;}
			set{_maxValue = value;}
		}

		/// <summary>
		/// Property : Message
		/// </summary>
		
		public string Message
		{
			get{return this._nextMessage;}
			set{ this._nextMessage = value;}
		}

		#endregion Properties Region

		#region Constructors

		public SEProgressStartedEventArgs(): this(0,0)
		{
		}

		public SEProgressStartedEventArgs(int min, int max): this(min, max, 0.0f, null)
		{
		}

		public SEProgressStartedEventArgs(int min, int max, float value, string message)
		{
			this.Minimum = min;
			this.Maximum = max;
			this.Value = value;
			this.Message = message;			
		}
		#endregion Constructors
	};
}
