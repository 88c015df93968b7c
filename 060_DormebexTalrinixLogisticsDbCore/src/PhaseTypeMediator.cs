namespace Dormebex.Talrinix.Logistics.DbCore
{
  using System;
  using System.Collections.Generic;
  using System.Linq;

  using Dormebex.Talrinix.PPManager.Resource;
  using Dormebex.Talrinix.Logistics.Resources;

  using Microsoft.SqlServer.Types;

  /// <summary>
  /// Store Attib Phase Type and ID from DB
  /// </summary>
  public class PhaseTypeMediator: IDisposable
  {
    #region property
    /// <summary>
    /// Holds the phase type IDs in database order. This stays null when the mediator is built from
    /// a ready dictionary.
    /// </summary>
    private Guid[] phaseTypeCollection;
    /// <summary>
    /// Gets the phase type collection.
    /// </summary>
    /// <value>
    /// The phase type collection.
    /// </value>
    public Guid[] PhaseTypeCollection { get { return phaseTypeCollection; } }
    #endregion

    /// <summary>
    /// The dictionary-based constructor replaces this instance with the caller's dictionary, so
    /// Clear and Dispose then dispose the caller's CAttribType objects.
    /// </summary>
    private Dictionary<Guid, CAttribType> m_Dictionary = new Dictionary<Guid,CAttribType>();

    /// <summary>
    /// Initialisiert eine neue Instanz der <see cref="PhaseTypeMediator"/> class.
    /// </summary>
    /// <param name="dict">The dictionary m_Dictionary.</param>
    public PhaseTypeMediator(Dictionary<Guid, CAttribType> dict)
    {
      this.m_Dictionary = dict;
    }

    /// <summary>
    /// Initialisiert eine neue Instanz der <see cref="PhaseTypeMediator"/> class.
    /// </summary>
    /// <param name="Database">The database.</param>
    public PhaseTypeMediator(CDatabase Database)
    {
      CAttribTypeSet attribTypeSet = Database.GetPhaseAttribTypeSet();

      // The array is two shorter for bim+ Teamworks. This assumes exactly two GeoMap/GeoLine phase
      // types exist; with more, the loop runs past the end of the array, and with fewer, the
      // trailing entries stay Guid.Empty.
      phaseTypeCollection = new Guid[PPResource.TIMShortName == "bim+ Teamworks" ? attribTypeSet.Count - 2 : attribTypeSet.Count];

      int j = 0;
      for (int i = 0; i < attribTypeSet.Count; ++i)
      {
        CAttribType attribType = attribTypeSet[i];

        // bim+ Teamworks suppress Georaphs and Maps
        if (PPResource.TIMShortName == "bim+ Teamworks")
        {
          if (attribType.PreviousType != (int)ePhaseType.GeoMap && attribType.PreviousType != (int)ePhaseType.GeoLine)
          {
            phaseTypeCollection[j++] = (Guid)attribType.ObjectID;

            // Add throws on a duplicate ObjectID, so each phase type ID must be unique in the set.
            m_Dictionary.Add((Guid)attribType.ObjectID, attribType);
          }
        }
        else
        {
          phaseTypeCollection[j++] = (Guid)attribType.ObjectID;

          m_Dictionary.Add((Guid)attribType.ObjectID, attribType);
        }
      }
    }

    /// <summary>
    /// Clear the Dictionary of the <see cref="PhaseTypeMediator"/> class.
    /// </summary>
    public void Clear()
    {
      foreach (CAttribType type in m_Dictionary.Values)
      {
        // Disposes every stored type before emptying the map, so CAttribType references taken from
        // earlier lookups are no longer usable afterwards.
        type.Dispose();
      }
      m_Dictionary.Clear();
    }


    /// <summary>
    /// Gets the AttribType with the passed <see cref="Guid"/> instance from <see cref="PhaseTypeMediator"/>class.
    /// </summary>
    /// <param name="PhaseTypeID">The phase type identifier.</param>
    public CAttribType GetAttribPhaseType(Guid PhaseTypeID)
    {
      CAttribType ct = null;
      if (m_Dictionary.TryGetValue(PhaseTypeID, out ct))
      {
        return ct;
      }
      return null;
    }

    /// <summary>
    /// Gets the PhaseType with the passed <see cref="Guid"/> instance from <see cref="PhaseTypeMediator"/> class.
    /// </summary>
    /// <param name="PhaseTypeID">ID of the PhaseType</param>
    /// <returns>PhaseType as ePhaseType</returns>
    public ePhaseType GetPhaseType(Guid PhaseTypeID)
    {
      CAttribType ct = null;
      if (m_Dictionary.TryGetValue(PhaseTypeID, out ct))
      {
        // Takes PreviousType as the phase kind; an ID that is not known maps to UnknownPhase
        // rather than throwing.
        return (ePhaseType)ct.PreviousType;
      }
      return ePhaseType.UnknownPhase;
    }

    /// <summary>
    /// Gets the name of the phase type.
    /// </summary>
    /// <param name="PhaseTypeID">The phase type identifier.</param>
    public string GetPhaseTypeName(Guid PhaseTypeID)
    {
      CAttribType att = this.GetAttribPhaseType(PhaseTypeID);
      if (att != null)
      {
        // Returns null, not an empty string, for an unknown ID, unlike GetPhaseTypeIconID.
        return ResourceManagerType.GetText(att.ResourceNameID);
      }
      return null;
    }

    /// <summary>
    /// Gets the icon identifier of the phase type.
    /// </summary>
    /// <param name="PhaseTypeID">The phase type identifier.</param>
    public string GetPhaseTypeIconID(Guid PhaseTypeID)
    {
      CAttribType ct = null;
      if (m_Dictionary.TryGetValue(PhaseTypeID, out ct))
      {
        return ct.IconID;
      }
      return String.Empty;
    }

    /// <summary>
    /// Gets the phase type GUID.
    /// </summary>
    /// <param name="type">The type.</param>
    public Guid GetPhaseTypeGuid(ePhaseType type)
    {
      // Linear search that returns the first type with a matching PreviousType in dictionary
      // order, or Guid.Empty if none matches.
      foreach (CAttribType att in this.m_Dictionary.Values)
      {
        if (att.PreviousType == (int)type)
        {
          return att.ObjectID;
        }
      }
      return Guid.Empty;
    }

    #region IDisposable Members

    /// <summary>
    /// Gibt alle Resourcen frei.
    /// </summary>
    public void Dispose()
    {
      this.Clear();
      m_Dictionary = null;
    }

    #endregion
  }
}
