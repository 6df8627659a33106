/*
 * Holds a name, a connection type and constructor arguments used to create and identify a
 * connection, and records the runtime type of each argument. Equality compares the name and the
 * arguments together with their types, and GetConnectionName builds a key string from the same
 * data. The fields are readonly, but the copy constructor shares the argument arrays with its
 * source.
 */
namespace ObneVia.Connections
{

    using System;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// This class is inteneded only to be used internally in to cache a single
    /// instance of information pertinent to a single connection.  When we
    /// initialize our remoting service we attempt to connect to a receiver,
    /// this information contains all the information needed to construct
    /// a connection via Activator.CreateInstance which is how the remoting
    /// service validates/creates connections to sillicon test eqiupment.
    /// </summary>
    /// 
    [Serializable]
    public class ConnectionParams : IEquatable<ConnectionParams>
    {
        #region Members

        public const string CONNECTION_TYPE_SERIAL = "SerialConnection";
        public const string CONNECTION_TYPE_TCP = "TcpConnection";
        public const string CONNECTION_TYPE_PORT_REPLICATED = "PortReplicatedConnection";

        private readonly object[] _parameters;
        private readonly Type[] _paramTypes;
        private readonly Type _connectionType;
        private readonly bool _isRemoteConection;
        private readonly string _connectionName;

        public object[] Parameters
        {
            get
            {
                return _parameters;
            }
        }

        public Type[] ParameterTypes
        {
            get
            {
                return _paramTypes;
            }
        }

        public Type ConnectionType
        {
            get
            {
                return _connectionType;
            }
        }

        public bool RemoteConnection
        {
            get
            {
                return _isRemoteConection;
            }
        }

        public string Name
        {
            get
            {
                return _connectionName;
            }
        }

        #endregion Members

        /// <summary>
        /// Each argument must be non-null, because GetType is called on it. A null array leaves
        /// ParameterTypes null as well.
        /// </summary>
        public ConnectionParams(string name, bool isConcideredRemote, Type connectionType, params object[] parameters)
        {
            _connectionName = name;
            _connectionType = connectionType;
            _isRemoteConection = isConcideredRemote;
            _parameters = parameters;
            if (parameters != null)
            {
                int ctorLen = parameters.Length;
                _paramTypes = new Type[ctorLen];
                for (int i = 0; i < ctorLen; i++)
                {
                    _paramTypes[i] = parameters[i].GetType();
                }
            }
        }

        /// <summary>
        /// The arrays are copied by reference, so a change to an element is seen through both
        /// instances. A null source leaves every field at its default.
        /// </summary>
        public ConnectionParams(ConnectionParams cp)
        {
            if (cp != null)
            {
                _connectionName = cp.Name;
                _connectionType = cp.ConnectionType;
                _parameters = cp.Parameters;
                _paramTypes = cp.ParameterTypes;
                _isRemoteConection = cp.RemoteConnection;
            }
        }

        /// <summary>
        /// Returns null instead of throwing for a missing array or an index outside it. With two
        /// arguments, Get(2) and Get(-1) both return null.
        /// </summary>
        public object Get(int index)
        {
            object value = null;
            if (_parameters != null && _parameters.Length > 0 && index > -1 && index < _parameters.Length)
            {
                value = _parameters[index];
            }
            return value;
        }

        #region Overrides

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Appends each argument's ToString after a bar, so name Tcp with arguments host and 5000u
        /// gives Tcp|host|5000. Parameters must not be null.
        /// </summary>
        public string GetConnectionName()
        {
            string stringRepresentation = Name;
            for (int i = 0, ctorLen = Parameters.Length; i < ctorLen; i++)
            {
                string ctorArg = Parameters[i].ToString();
                stringRepresentation += ("|" + ctorArg);
            }
            return stringRepresentation;
        }

        /// <summary>
        /// A null obj casts to a null reference and compares as false. Any object that is not a
        /// ConnectionParams makes the cast throw, and the catch then also yields false.
        /// </summary>
        public override bool Equals(object obj)
        {
            try
            {
                return this.Equals((ConnectionParams)obj);
            }
            catch (Exception)
            {
                return this.Equals((ConnectionParams)null);
            }
        }

        /// <summary>
        /// Only the name, the argument counts and each argument's value and recorded type decide
        /// the result; ConnectionType and RemoteConnection take no part.
        /// </summary>
        public bool Equals(ConnectionParams type)
        {
            if ((object)type == null)
            {
                return false;
            }
            if (object.ReferenceEquals(this, type))
            {
                return true;
            }

            //We will only apply the below, to a connection params object where
            //the connection name is equal, basically false out immediately if
            //not.  This is undesirable since our ConnectionParams constructor
            //will not accept null for Connection name or some type not derived
            //from Connection, but for NUnit's constraint matching behavior we
            //need to support null connection Name.
            bool isEqual = (Name == null && type.Name == null || Name != null && Name.Equals(type.Name));
            if (!isEqual)
            {
                return false;
            }

            // For the values and for the types alike, both arrays must be null together or have
            // the same length.
            isEqual = ((Parameters == null && type.Parameters == null) ||
                        (Parameters != null && type.Parameters != null && Parameters.Length == type.Parameters.Length))
                        && ((ParameterTypes == null && type.ParameterTypes == null) ||
                        (ParameterTypes != null && type.ParameterTypes != null && ParameterTypes.Length == type.ParameterTypes.Length)
                        );

            if (isEqual && Parameters != null && ParameterTypes != null)
            {
                // Here i holds the length and ctorLen is the running index. Boxed values compare
                // by type as well, so an argument of 5000u never equals an int argument of 5000.
                for (int i = Parameters.Length, ctorLen = 0; ctorLen < i; ctorLen++)
                {
                    object thisParam = Parameters[ctorLen];
                    Type thisParamType = ParameterTypes[ctorLen];
                    object otherParam = type.Parameters[ctorLen];
                    Type otherParamType = type.ParameterTypes[ctorLen];

                    //We compare both the established Value and its runtime type.
                    isEqual = isEqual && thisParam.Equals(otherParam) && thisParamType.Equals(otherParamType);
                }
            }
            return isEqual;
        }

        /// <summary>
        /// Two nulls, or the same instance, are equal. A null first argument with a non-null second
        /// is not. In all other cases the instance comparison decides, including when the second
        /// argument is null.
        /// </summary>
        public static bool Equals(ConnectionParams c1, ConnectionParams c2)
        {
            if (ReferenceEquals(c1, c2))
            {
                return true;
            }

            //c1 could still be null since its value was passed in
            //as a parameter
            if (c1 == null)
            {
                return false;
            }

            //ConnectionParameters adheres to the IEquitable generic pattern
            //so there we are assured to get Type safe comparisons if the 
            //second operand is null or a wrong type.
            return c1.Equals(c2);
        }
        #endregion Overrides
    }
}
