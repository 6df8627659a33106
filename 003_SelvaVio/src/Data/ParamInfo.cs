/*
 * Describes one parameter as a plain data holder: name and notes keys, default, minimum and
 * maximum kept as strings, view and write levels, the float values A, B and Rate, and units. The
 * full constructor and the copy constructor set every field, while the parameterless one keeps the
 * field defaults.
 */
namespace SelvaVio.Data
{
	public class ParamInfo
	{
		#region varaibles

		/// <summary>
		/// String fields start empty rather than null, but the setters and constructors accept
		/// null, so a caller can still store null in them.
		/// </summary>
		private string _nameKey = "";

		private string _default = "";

		private string _min = "";

		private string _max = "";

		private int _minLevelView;

		/// <summary>
		/// The write level defaults to 3 and the view level to 0, and the full constructor replaces
		/// both.
		/// </summary>
		private int _minLevelWrite = 3;
		
		private float _b;

		/// <summary>
		/// Rate and A default to 1.0f, while B defaults to 0.
		/// </summary>
		private float _rate = 1.0f;

		private float _a = 1.0f;

		private string _units = "";

		private string _notesKey = "";

		#endregion

		#region properties

		public string NameKey
		{
			set { this._nameKey = value; }
			get { return this._nameKey; }
		}

		public string Default
		{
			set { this._default = value; }
			get { return this._default; }
		}
		
		public string Min
		{
			set { this._min = value; }
			get { return this._min; }
		}
		
		public string Max
		{
			set { this._max = value; }
			get { return this._max; }
		}
		
		public int MinLevelView
		{
			set { this._minLevelView = value; }
			get { return this._minLevelView; }
		}
		
		public int MinLevelWrite
		{
			set { this._minLevelWrite = value; }
			get { return this._minLevelWrite; }
		}
		
		public float Rate
		{
			set { this._rate = value; }
			get { return this._rate; }
		}
		
		public float A
		{
			set { this._a = value; }
			get { return this._a; }
		}

		public float B
		{
			set { this._b = value; }
			get { return this._b; }
		}

		public string Units
		{
			set { this._units = value; }
			get { return this._units; }
		}

		public string NotesKey
		{
			set { this._notesKey = value; }
			get { return this._notesKey; }
		}

		#endregion

		public ParamInfo()
		{
		}

		/// <summary>
		/// Arguments are positional and several share a type (four strings, then two ints, then
		/// three floats), so swapped values such as a and rate still compile.
		/// </summary>
		public ParamInfo(	string nameKey, string def, string min, string max, 
							int minViewLevel, int minWriteLevel, 
							float a, float b, float rate, 
							string units, string notesKey)
		{
			_nameKey			= nameKey;
			_default			= def;
			_min				= min;
			_max				= max;
			_minLevelView		= minViewLevel;
			_minLevelWrite		= minWriteLevel;
			_a					= a;
			_b					= b;
			_rate				= rate;
			_units				= units;
			_notesKey			= notesKey;
		}
		
		/// <summary>
		/// Copy constructor
		/// </summary>
		public ParamInfo(ParamInfo info)
		{
			// A null source keeps every field default, which gives the same state as the
			// parameterless constructor.
			if(info != null)
			{
				_nameKey			= info.NameKey;
				_default			= info.Default;
				_min				= info.Min;
				_max				= info.Max;
				_minLevelView		= info.MinLevelView;
				_minLevelWrite		= info.MinLevelWrite;
				_a					= info.A;
				_b					= info.B;
				_rate				= info.Rate;
				_units				= info.Units;
				_notesKey			= info.NotesKey;
			}
		}
	}
}
