/*
 * Stores objects with BinaryFormatter. Save writes the file from scratch, and open reads it back
 * through a binder that limits which types may be built. The open step ignores extraData, so the
 * type passed by the base class plays no part here.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace SEStorage
{
	public class BinaryFile : Base.StorageItem
	{
        private const string DEFAULT_FILE_TYPE = "bin";

        public BinaryFile() { _defaultFileExtention = DEFAULT_FILE_TYPE; }

        /// <summary>
        /// Lets a file build only plain data: primitives, strings, enums, arrays and the generic
        /// collections of them, and the types of this library. Any other type in the file, which
        /// could run code of its own while it is built, refuses the whole file.
        /// </summary>
        private class DataTypesBinder : SerializationBinder
        {
            /// <summary>
            /// Looks the type up by its name and assembly; a type that cannot be found is refused
            /// the same way as one that fails IsDataType.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(typeName + ", " + assemblyName);
                if (type == null || !IsDataType(type))
                {
                    throw new SerializationException("The file holds a type that is not plain data: " + typeName);
                }
                return type;
            }

            /// <summary>
            /// Arrays are judged by their element type, and generic types by their definition and
            /// every argument. For example, List&lt;int[]&gt; passes because List&lt;&gt; lies in
            /// the core library's System.Collections.Generic namespace and int[] reduces to the
            /// primitive int. Any other type must be primitive, an enum, string, decimal, DateTime,
            /// object itself or a type from this assembly.
            /// </summary>
            private static bool IsDataType(Type type)
            {
                if (type.IsArray)
                {
                    return IsDataType(type.GetElementType());
                }
                if (type.IsGenericType)
                {
                    Type definition = type.GetGenericTypeDefinition();
                    bool isCollection = definition.Assembly == typeof(object).Assembly
                        && definition.Namespace == typeof(List<>).Namespace;
                    return isCollection && Array.TrueForAll(type.GetGenericArguments(), IsDataType);
                }
                return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
                    || type == typeof(DateTime) || type == typeof(object) || type.Assembly == typeof(BinaryFile).Assembly;
            }
        }

		/// <summary>
		/// FileMode.Create replaces any existing file. On failure the stream is closed and the
		/// exception is rethrown to the caller.
		/// </summary>
		protected override void SaveFileProcess(object obj, string path)
		{
            FileStream fs = null;
			try
			{
				fs = File.Open(path, FileMode.Create, FileAccess.ReadWrite);
				BinaryFormatter binFormat = new BinaryFormatter();
				binFormat.Serialize(fs, obj);
				fs.Close();
			}
			catch (Exception)
			{
				if (fs != null)
				{
					fs.Close();
					fs = null;
				}
				throw;
			}
		}

        protected override object OpenFileProcess(string path, object[] extraData)
        {
            object obj = null;
            FileStream fs = null;
            try
            {
                // A missing file returns null rather than throwing; a refused type or bad data is
                // rethrown after the stream is closed.
                if (File.Exists(path))
                {
                    fs = File.Open(path, FileMode.Open, FileAccess.Read);
                    BinaryFormatter binFormat = new BinaryFormatter();
                    binFormat.Binder = new DataTypesBinder();
                    obj = binFormat.Deserialize(fs);
                    fs.Close();
                }
            }
            catch (Exception)
            {
                if (fs != null)
                {
                    fs.Close();
                    fs = null;
                }
                throw;
            }
            return obj;
        }
	}
}
