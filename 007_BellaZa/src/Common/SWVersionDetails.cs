using System;
using BellaZa.Exceptions;
using System.Xml.Serialization;

namespace BellaZa.Common
{
  [Serializable()]
  [XmlRoot("SWVersionDetails")]
  public class SWVersionDetails
  {
    private string _matchingApplicationName;
    private SWVersion _matchingVersion;
    private SWVersion _matchingVersionLoc;
    private SWVersion _matchingVersionMod;
    private string _releasedBy;
    private string _releaseDate;
    private string _releaseNotes;

    /// <summary>
    /// Gets or sets the name of the matching application.
    /// </summary>
    /// <value>The name of the matching application.</value>
    [XmlElement("MatchingApplicationName")]
    public string MatchingApplicationName
    {
      get { return (_matchingApplicationName); }
      set { _matchingApplicationName = value; }
    }

    /// <summary>
    /// Gets or sets the matching version.
    /// </summary>
    /// <value>The matching version.</value>
    [XmlElement("MatchingVersion")]
    public SWVersion MatchingVersion
    {
      get { return (_matchingVersion); }
      set { _matchingVersion = value; }
    }

    /// <summary>
    /// Gets or sets the matching version loc.
    /// </summary>
    /// <value>The matching version loc.</value>
    [XmlElement("MatchingVersionLoc")]
    public SWVersion MatchingVersionLoc
    {
      get { return (_matchingVersionLoc); }
      set { _matchingVersionLoc = value; }
    }

    /// <summary>
    /// Gets or sets the matching version mod.
    /// </summary>
    /// <value>The matching version mod.</value>
    [XmlElement("MatchingVersionMod")]
    public SWVersion MatchingVersionMod
    {
      get { return (_matchingVersionMod); }
      set { _matchingVersionMod = value; }
    }

    /// <summary>
    /// Gets or sets the released by.
    /// </summary>
    /// <value>The released by.</value>
    [XmlElement("ReleasedBy")]
    public string ReleasedBy
    {
      get { return (_releasedBy); }
      set { _releasedBy = value; }
    }

    /// <summary>
    /// Gets or sets the release date.
    /// </summary>
    /// <value>The release date.</value>
    [XmlElement("ReleaseDate")]
    public string ReleaseDate
    {
      get { return (_releaseDate); }
      set { _releaseDate = value; }
    }

    /// <summary>
    /// Gets or sets the release notes.
    /// </summary>
    /// <value>The release notes.</value>
    [XmlElement("ReleaseNotes")]
    public string ReleaseNotes
    {
      get { return (_releaseNotes); }
      set { _releaseNotes = value; }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="SWVersionDetails"/> class.
    /// </summary>
    public SWVersionDetails()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="SWVersionDetails"/> class.
    /// </summary>
    /// <param name="matchingAppName">Name of the matching app.</param>
    /// <param name="matchingVerDB">The matching ver DB.</param>
    /// <param name="matchingVerLoc">The matching ver loc.</param>
    /// <param name="matchingVerMod">The matching ver mod.</param>
    /// <param name="releasedBy">The released by.</param>
    /// <param name="releaseDate">The release date.</param>
    /// <param name="releaseNotes">The release notes.</param>
    public SWVersionDetails(string matchingAppName, SWVersion matchingVerDB, SWVersion matchingVerLoc, SWVersion matchingVerMod, string releasedBy, string releaseDate, string releaseNotes)
    {
      this.MatchingApplicationName = matchingAppName;
      this.MatchingVersion = matchingVerDB;
      this.MatchingVersionLoc = matchingVerLoc;
      this.MatchingVersionMod = matchingVerMod;
      this.ReleasedBy = releasedBy;
      this.ReleaseDate = releaseDate;
      this.ReleaseNotes = releaseNotes;
    }
  }
}
