using SelvaVio.Devices;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SelvaVio.UpgradeScript
{
    /// <summary>
	/// Class that holds hold the version data of the Olympus upgradeable device
    /// </summary>
	[Serializable]
	public class SUSSupportedVersionData : IEquatable<SUSSupportedVersionData> 
	{
		private DeviceType _deviceType = DeviceType.COUNT;

		[XmlElement("DeviceType")]
		public DeviceType DeviceType
		{
			get { return _deviceType; }
			set { _deviceType = value; }
		}

		private String _comments = "";

		[XmlElement("Comments")]
		public String Comments
		{
			get { return _comments; }
			set { _comments = value; }
		}

		private List<MatchingDeviceVersionType> _matchingDeviceVersions = new List<MatchingDeviceVersionType>(0);

		[XmlArray("MatchingDeviceVersions")]
		public List<MatchingDeviceVersionType> MatchingDeviceVersions
		{
			get { return _matchingDeviceVersions; }
			set { _matchingDeviceVersions = value; }
		}
		
		/// <summary>
		/// Constructor
		/// </summary>
		public SUSSupportedVersionData()
		{ }

		/// <summary>
		/// Constructor that takes in parameters.
		/// </summary>
		/// <param name="deviceType"> device type </param>
		/// <param name="matchingDeviceVersions"> device version array </param>
		public SUSSupportedVersionData(
			DeviceType deviceType, 
			List<MatchingDeviceVersionType> matchingDeviceVersions)
		{
			_deviceType = deviceType;
			_matchingDeviceVersions = matchingDeviceVersions;
		}

		/// <summary>
		/// Constructor that takes in parameters.
		/// </summary>
		/// <param name="sussv"> sus supported version data data type </param>
		public SUSSupportedVersionData(SUSSupportedVersionData sussv)
		{
			if (sussv != null)
			{
				_deviceType = sussv.DeviceType;
				_comments = sussv.Comments;
				if (sussv.MatchingDeviceVersions != null)
				{
					_matchingDeviceVersions = new List<MatchingDeviceVersionType>(0);
					foreach (MatchingDeviceVersionType version in sussv.MatchingDeviceVersions)
					{
						MatchingDeviceVersionType newVersion = new MatchingDeviceVersionType(version);
						_matchingDeviceVersions.Add(newVersion);
					}
				}
			}
		}

        public override string ToString()
        {
            return base.ToString();
        }

        /// <summary>
        /// Override of Object's Equals
        /// </summary>
        /// <param name="obj"> object to compare to </param>
        /// <returns> true if the objects are equal, false if they are not </returns>
        public override Boolean Equals(Object obj)
        {
			try
			{
				return Equals((SUSSupportedVersionData)obj);
			}
			catch (Exception)
			{
				return Equals((SUSSupportedVersionData)null);
			}
        }

		/// <summary>
		/// Override of Object's GetHashCode, consistent with Equals
		/// </summary>
		/// <returns> hash code of the object </returns>
		public override int GetHashCode()
		{
			return _deviceType.GetHashCode() ^ (_comments == null ? 0 : _comments.GetHashCode());
		}

		/// <summary>
		/// Implementation of IEquatable for strong typing
		/// </summary>
		/// <param name="version"> version variable </param>
		/// <returns> true if the objects are equal, false if they are not </returns>
		public Boolean Equals(SUSSupportedVersionData version)
		{
			// If parameter is null, return false.
			if (Object.ReferenceEquals(version, null))
			{
				return false;
			}

			// Optimization for a common success case.
			if (Object.ReferenceEquals(this, version))
			{
				return true;
			}

			Boolean areEqual = true;
			// differentiate on device type
			if (_deviceType != version.DeviceType)
			{
				return false;
			}

			// Compare versionData
			if (!String.Equals(_comments, version.Comments))
			{
				return false;
			}

			// compare matching device versions
			if (((_matchingDeviceVersions == null) 
				&& (version.MatchingDeviceVersions != null))
				||
				((_matchingDeviceVersions != null) 
				&& (version.MatchingDeviceVersions == null))
				||
				((_matchingDeviceVersions != null)
				&& (_matchingDeviceVersions.Count != version.MatchingDeviceVersions.Count)))
			{
				return false;
			}

			if ((_matchingDeviceVersions == null) 
				&& (version.MatchingDeviceVersions == null))
			{
				return true;
			}

			int count = _matchingDeviceVersions.Count;
			for (int i = 0; i < count; i++) 
			{
				MatchingDeviceVersionType x = _matchingDeviceVersions[i];
				MatchingDeviceVersionType y = version.MatchingDeviceVersions[i];
				if (!MatchingDeviceVersionType.Equals(x, y))
				{
					return false;
				}
			}

			return areEqual;
		}

		/// <summary>
		/// Static comparison between two objects.
		/// </summary>
		/// <param name="s1"> first comparison object </param>
		/// <param name="s2"> second comparison object </param>
		/// <returns> true if the objects are equal, false if they are not </returns>
		public static Boolean Equals(SUSSupportedVersionData s1, SUSSupportedVersionData s2)
		{
			// If both are null, return true.
			if (s1 == null && s2 == null)
			{
				return true;
			}
			if (s1 == null) 
			{
				return false;
			}
			// Return true if the fields match:
			return s1.Equals(s2);
		}
    }
}
