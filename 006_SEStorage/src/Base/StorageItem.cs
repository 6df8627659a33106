/*
 * Saves an object to a file and reads one back, leaving the format to subclasses through
 * SaveFileProcess and OpenFileProcess. Callers pass either a path, or a title and file-type
 * description for a Windows Forms dialog. Both routes go through GetStoragePath, which adds the
 * FileType extension, before handing the path to the overridable step. The serialization
 * constructor and GetObjectData both copy public fields and properties keyed by member name, so
 * data written by one is read back by the other.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace SEStorage.Base
{
	[Serializable]
	public class StorageItem
	{
		protected const System.Reflection.Binder MEMBER_BINDER_DEFAULT = null;
		protected const string STRING_EMPTY = "";
		protected const string STRING_DOT = ".";
        private const string DEFAULT_FILE_TYPE = "dat";
        private const string DATA_SOURCE_FILE_EXT_CONNECTOR = "|";

        /// <summary>
        /// Flags for reading a public instance member as either a field or a property;
        /// GetObjectData uses them with _memberArgs, an empty argument list.
        /// </summary>
        private static System.Reflection.BindingFlags _memberBindingFlags = System.Reflection.BindingFlags.Instance
            | System.Reflection.BindingFlags.Public
            | System.Reflection.BindingFlags.GetField
            | System.Reflection.BindingFlags.GetProperty;

		/// <summary>
		/// Extension without its leading dot; subclasses set it in their constructors and FileType
		/// exposes it.
		/// </summary>
		protected string _defaultFileExtention = "dat";

        /// <summary>
        /// Null until the first dialog call; later calls reuse the same dialog and reset only its
        /// extension, title and filter.
        /// </summary>
        private OpenFileDialog _ofd;
		private SaveFileDialog _sfd;

		private object[] _memberArgs = new object[] { };

		public string FileType
		{
			get
			{
				return _defaultFileExtention;
			}
			set
			{
				_defaultFileExtention = value;
			}
		}

		public StorageItem() { }

		/// <summary>
		/// For each public field and property, reads the value stored under the member's name as
		/// the member's declared type and sets it through reflection. A member with no entry, or
		/// one that cannot be set, throws and is skipped, keeping the value the parameterless
		/// constructor gave it.
		/// </summary>
		public StorageItem(SerializationInfo info, StreamingContext ctxt) : this()
		{
			Type thisType = this.GetType();
			System.Reflection.MemberInfo[] members = thisType.GetMembers();
			for (int i = 0, len = members.Length; i < len; i++)
			{
				System.Reflection.MemberInfo memberInfo = members[i];
				System.Reflection.MemberTypes memberType = memberInfo.MemberType;
				if (memberType == System.Reflection.MemberTypes.Field
					|| memberType == System.Reflection.MemberTypes.Property)
				{
					try
					{
						string memberName = memberInfo.Name;
						// The member's declared type, since a member that is still null has no value type.
						Type memberValueType = (memberType == System.Reflection.MemberTypes.Field) ? ((System.Reflection.FieldInfo)memberInfo).FieldType : ((System.Reflection.PropertyInfo)memberInfo).PropertyType;
						object result = info.GetValue(memberName, memberValueType);
						thisType.InvokeMember(memberName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.SetField | System.Reflection.BindingFlags.SetProperty, MEMBER_BINDER_DEFAULT, this, new object[] { result });
					}
					catch (Exception) { }
				}
			}
		}

		private void SetupSaveDialog()
		{
			_sfd = new SaveFileDialog();
			_sfd.AddExtension = true;
			_sfd.AutoUpgradeEnabled = true;
			_sfd.InitialDirectory = Application.LocalUserAppDataPath;
			_sfd.ValidateNames = true;
		}

        private void SetupOpenDialog()
        {
            _ofd = new OpenFileDialog();
            _ofd.AddExtension = true;
            _ofd.AutoUpgradeEnabled = true;
            _ofd.InitialDirectory = Application.LocalUserAppDataPath;
            _ofd.ValidateNames = true;
        }

		private DialogResult ShowSaveFileDialog(string title, string fileTypeDescription)
		{
			if(_sfd == null) { SetupSaveDialog(); }
			_sfd.DefaultExt = STRING_DOT + FileType;
			_sfd.Title = title;
			// The filter is the description and a wildcard pattern joined by a bar: description
			// "Data files" with FileType "dat" gives "Data files|*.dat".
			_sfd.Filter = fileTypeDescription + DATA_SOURCE_FILE_EXT_CONNECTOR + "*" + STRING_DOT + FileType;
			DialogResult result = _sfd.ShowDialog();
			return result;
		}

        private DialogResult ShowOpenFileDialog(string title, string fileTypeDescription)
        {
            if (_ofd == null) { SetupOpenDialog(); }
            _ofd.DefaultExt = STRING_DOT + FileType;
            _ofd.Title = title;
            _ofd.Filter = fileTypeDescription + DATA_SOURCE_FILE_EXT_CONNECTOR + "*" + STRING_DOT + FileType;
            DialogResult result = _ofd.ShowDialog();
            return result;
        }

		/// <summary>
		/// Returns an empty string for a null or empty path. Otherwise it appends "." plus FileType
		/// unless the path already ends with it. The test is case-sensitive: with FileType "us",
		/// "settings" becomes "settings.us" and "settings.US" becomes "settings.US.us".
		/// </summary>
		private string GetStoragePath(string originalPath)
		{
			string path = STRING_EMPTY;
			if (!string.IsNullOrEmpty(originalPath))
			{
				string extTest = STRING_DOT + FileType;
				if (!originalPath.EndsWith(extTest))
				{
					originalPath += extTest;
				}
				path = originalPath;
			}
			return path;
		}

		/// <summary>
		/// Format hooks; the base versions write nothing and load nothing, returning null.
		/// </summary>
		protected virtual void SaveFileProcess(object obj, string path) { }

        protected virtual object OpenFileProcess(string path, object[] extraData)
        {
            return null;
        }

		/// <summary>
		/// Writes only when the dialog returns OK, obj is not null and a file name was chosen; a
		/// cancel returns without writing.
		/// </summary>
		public void SaveObjectToFile(object obj, string title, string fileTypeDescription)
		{
			DialogResult result = ShowSaveFileDialog(title, fileTypeDescription);
			switch (result)
			{
				case DialogResult.OK:
					{
						string path = STRING_EMPTY;
						if (obj != null && !string.IsNullOrEmpty(_sfd.FileName))
						{
							path = GetStoragePath(_sfd.FileName);
							if (!string.IsNullOrEmpty(path))
							{
								SaveFileProcess(obj, path);
							}
						}
						break;
					}
				default:
					{
						return;
					}
			}
		}

		public void SaveObjectToFile(object obj, string filePath)
		{
			if (!string.IsNullOrEmpty(filePath))
			{
				filePath = GetStoragePath(filePath);
				if (!string.IsNullOrEmpty(filePath))
				{
					SaveFileProcess(obj, filePath);
				}
			}
		}

		public object OpenFileAsObject(string title, string fileTypeDescription)
		{
			return OpenFileAsObject(title, fileTypeDescription, null);
		}

		/// <summary>
		/// The requested type, when given, reaches OpenFileProcess as the single entry of
		/// extraData; without it extraData is null. A cancelled dialog returns null.
		/// </summary>
		public object OpenFileAsObject(string title, string fileTypeDescription, Type typeOfObjectToLoad)
		{
			object obj = null;
			DialogResult result = ShowOpenFileDialog(title, fileTypeDescription);
			switch (result)
			{
				case DialogResult.OK:
					{
						string path = STRING_EMPTY;
						if (!string.IsNullOrEmpty(_ofd.FileName))
						{
							path = GetStoragePath(_ofd.FileName);
							if (!string.IsNullOrEmpty(path))
							{
								object[] extraData = null;
								if (typeOfObjectToLoad != null)
								{
									extraData = new object[] { typeOfObjectToLoad };
								}
								obj = OpenFileProcess(path, extraData);
							}
						}
						break;
					}
				default:
					{
						return obj;
					}
			}
			return obj;
		}

		/// <summary>
		/// Passes the runtime type of this storage object, such as BinaryFile, as extraData[0]; a
		/// null or empty path returns null.
		/// </summary>
		public object OpenFileAsObject(string filePath)
		{
			object obj = null;
			if(!string.IsNullOrEmpty(filePath))
			{
				filePath = GetStoragePath(filePath);
				if (!string.IsNullOrEmpty(filePath))
				{
					Type thisType = this.GetType();
					object[] extraData = new object[] { thisType };
					obj = OpenFileProcess(filePath, extraData);
				}
			}
			return obj;
		}

		/// <summary>
		/// Each public field and property is read with no arguments and stored under its own name;
		/// a member whose read throws is left out.
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
			Type thisType = this.GetType();
			System.Reflection.MemberInfo[] members = thisType.GetMembers();
			for (int i = 0, len = members.Length; i < len; i++)
			{
				System.Reflection.MemberInfo memberInfo = members[i];
                System.Reflection.MemberTypes memberType = memberInfo.MemberType;
                if (memberType == System.Reflection.MemberTypes.Field
                    || memberType == System.Reflection.MemberTypes.Property)
				{
					try
					{
						string memberName = memberInfo.Name;
						object result = thisType.InvokeMember(memberName, _memberBindingFlags, MEMBER_BINDER_DEFAULT, this, _memberArgs);
						info.AddValue(memberName, result);
					}
					catch (Exception) { }
				}
			}
		}
	}
}
