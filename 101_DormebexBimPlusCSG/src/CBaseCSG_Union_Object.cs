/*
 * Holds the data of a CSG union: a dictionary of CSG object elements and one of polyhedron
 * elements, both keyed by Guid, plus a root Guid, a CSGComposit tree and a minor/major version
 * pair. Clone builds an independent copy by cloning the tree and every dictionary value. For XML
 * serialization the dictionaries are hidden and exposed instead as parallel key and value lists.
 * These lists are refreshed from the dictionaries only while SerializationActiv is true and the
 * matching dictionary is non-empty, so callers set that flag before serializing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Dormebex.NUtilLibrary;

namespace Dormebex.BimPlus.CSG
{
  [Serializable()]
  [DebuggerDisplay("Type= {type}")]
  public class CBaseCSG_Union_Object : ICloneable
  {
    #region Construction
    /// <summary>
    /// Copies the entries of both given dictionaries into new ones, so adding or removing entries
    /// later does not touch the caller's dictionaries, though the element objects themselves are
    /// shared. A null argument gives an empty dictionary. The four serialization lists stay null
    /// here.
    /// </summary>
    public CBaseCSG_Union_Object(
                                Dictionary<Guid, CSGObjectElement> csgobj,
                                Dictionary<Guid, CBaseElementPolyeder> polobj,
                                Guid guid_root
                               )
    {
      this.m_Minor = 1;
      this.m_Major = 1;
      if (csgobj != null)
        this.m_CSG_Objects = new Dictionary<Guid, CSGObjectElement>(csgobj);
      else
        this.m_CSG_Objects = new Dictionary<Guid, CSGObjectElement>();

      if (polobj != null)
        this.m_Polyeder_Objects = new Dictionary<Guid, CBaseElementPolyeder>(polobj);
      else
        this.m_Polyeder_Objects = new Dictionary<Guid, CBaseElementPolyeder>();
      this.m_GUID_Root = guid_root;
    }

    /// <summary>
    /// Used by Clone. It also creates the four serialization lists empty, so their getters return
    /// an empty list rather than null when there is nothing to refresh.
    /// </summary>
    public CBaseCSG_Union_Object(Guid guid_root)
    {
      this.m_Minor = 1;
      this.m_Major = 1;
      this.m_CSG_Objects = new Dictionary<Guid, CSGObjectElement>();
      this.m_Polyeder_Objects = new Dictionary<Guid, CBaseElementPolyeder>();
      this.m_GUID_Root = guid_root;
      this.m_CSG_Objects_Keys = new List<Guid>();
      this.m_CSG_Objects_Values = new List<CSGObjectElement>();
      this.m_Polyeder_Objects_Keys = new List<Guid>();
      this.m_Polyeder_Objects_Values = new List<CBaseElementPolyeder>();
    }

    /// <summary>
    /// For Clone need default Constructor
    /// </summary>
    public CBaseCSG_Union_Object()
    {
      // Like the first constructor, this leaves the serialization lists null until a getter fills
      // them or a setter assigns them.
      this.m_Minor = 1;
      this.m_Major = 1;
      this.m_CSG_Objects = new Dictionary<Guid, CSGObjectElement>();
      this.m_Polyeder_Objects = new Dictionary<Guid, CBaseElementPolyeder>();
      this.m_GUID_Root = Guid.Empty;
    }
   #endregion


    public void CopyTreeHierarchy(CSGComposit csghier)
    {
      // Stores a clone, not the given tree, so later changes to csghier do not reach this object.
      // A null argument throws.
      this.m_CSG_Hierarchy = (CSGComposit)csghier.Clone();
    }

    /// <summary>
    /// Sets the Minor an Major Version of this object
    /// </summary>
    /// <param name="minor">Minor Version</param>
    /// <param name="major">Major Version</param>
    public void SetMinorMajor(Int32 minor, Int32 major)
    {
      this.m_Minor = minor;
      this.m_Major = major;
    }

    #region Properties
    public int Minor
    {
      get { return m_Minor; }
      set { m_Minor = value; }
    }
    public int Major
    {
      get { return m_Major; }
      set { m_Major = value; }
    }

    /// <summary>
    /// Hidden from XML serialization; its content travels through CSG_Objects_Keys and
    /// CSG_Objects_Values instead.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
		public Dictionary<Guid, CSGObjectElement> CSG_Objects
    {
      get { return m_CSG_Objects; }
      set { m_CSG_Objects = value; }
    }

    [System.Xml.Serialization.XmlIgnore]
    public Dictionary<Guid, CBaseElementPolyeder> Polyeder_Objects
    {
      get { return m_Polyeder_Objects; }
      set { m_Polyeder_Objects = value; }
    }

    /// <summary>
    /// Unlike CopyTreeHierarchy, this setter stores the given tree itself.
    /// </summary>
    public CSGComposit CSG_Hierarchy
    {
      get { return m_CSG_Hierarchy; }
      set { m_CSG_Hierarchy = value; }
    }
    public Guid GUID_Root
    {
      get { return m_GUID_Root; }
      set { m_GUID_Root = value; }
    }

    /// <summary>
    /// Builds the copy through the Guid constructor, then clones the hierarchy and every dictionary
    /// value under the same keys. SerializationActiv is not copied, so the clone starts with it
    /// false. Any failure, including a null hierarchy, is rethrown wrapped in
    /// PPAttribPictureType7Exception.
    /// </summary>
    public object Clone()
    {
      CBaseCSG_Union_Object unobj = null;
      try
      {
        unobj = new CBaseCSG_Union_Object(this.m_GUID_Root);
        unobj.m_Minor = this.m_Minor;
        unobj.m_Major = this.m_Major;
        unobj.m_CSG_Hierarchy = (CSGComposit)this.m_CSG_Hierarchy.Clone();
        foreach (KeyValuePair<Guid, CSGObjectElement> objelem in m_CSG_Objects)
          unobj.m_CSG_Objects.Add(objelem.Key, (CSGObjectElement)objelem.Value.Clone());
        foreach (KeyValuePair<Guid, CBaseElementPolyeder> polobj in m_Polyeder_Objects)
          unobj.m_Polyeder_Objects.Add(polobj.Key, (CBaseElementPolyeder)(object)polobj.Value.Clone());
      }
      catch (Exception ex)
      {
        throw new PPAttribPictureType7Exception("Exception by class CBaseCSG_Union_Object clone", ex);
      }
      return unobj;
    }
      #endregion
    #region MisillaneousSaveFunctions

    [System.Xml.Serialization.XmlIgnore]
    public Boolean SerializationActiv
    {
      get { return m_b_SerializationActiv; }
      set { m_b_SerializationActiv = value; }
    }

    /// <summary>
    /// While serialization is active and the dictionary has entries, each read clears the list and
    /// refills it with the current keys. A dictionary enumerates Keys and Values in the same order,
    /// so index i here matches index i of CSG_Objects_Values. With the flag off or an empty
    /// dictionary, the last stored list is returned unchanged, such as one assigned through the
    /// setter.
    /// </summary>
    public List<Guid> CSG_Objects_Keys
    {
      get
      {
        if ((this.m_CSG_Objects.Count > 0) && (m_b_SerializationActiv == true))
        {
          if (this.m_CSG_Objects_Keys == null)
            this.m_CSG_Objects_Keys = new List<Guid>();
          this.m_CSG_Objects_Keys.Clear();
          foreach (Guid key in this.m_CSG_Objects.Keys)
          {
            this.m_CSG_Objects_Keys.Add(key);
          }
        }
        return this.m_CSG_Objects_Keys;
      }
      set
      {
        this.m_CSG_Objects_Keys = value;
      }
    }

    public List<CSGObjectElement> CSG_Objects_Values
    {
      get
      {
        if ((this.m_CSG_Objects.Count > 0) && (m_b_SerializationActiv == true))
        {
          if (this.m_CSG_Objects_Values == null)
            this.m_CSG_Objects_Values = new List<CSGObjectElement>();
          this.m_CSG_Objects_Values.Clear();
          foreach (CSGObjectElement value in this.m_CSG_Objects.Values)
          {
            // Each value is cloned, so editing the serialized list does not change the elements
            // held in the dictionary.
            CSGObjectElement csgobjelem = (CSGObjectElement)value.Clone();
            this.m_CSG_Objects_Values.Add(csgobjelem);
          }
        }
        return this.m_CSG_Objects_Values;
      }
      set
      {
        this.m_CSG_Objects_Values = value;
      }
    }

    /// <summary>
    /// Same refresh rule as CSG_Objects_Keys, applied to the polyhedron dictionary. It pairs by
    /// index with Polyeder_Objects_Values.
    /// </summary>
    public List<Guid> Polyeder_Objects_Keys
    {
      get
      {
        if ((this.m_Polyeder_Objects.Count > 0) && (m_b_SerializationActiv == true))
        {
          if (this.m_Polyeder_Objects_Keys == null)
            this.m_Polyeder_Objects_Keys = new List<Guid>();
          this.m_Polyeder_Objects_Keys.Clear();
          foreach (Guid key in this.m_Polyeder_Objects.Keys)
          {
            this.m_Polyeder_Objects_Keys.Add(key);
          }
        }
        return this.m_Polyeder_Objects_Keys;
      }
      set
      {
        this.m_Polyeder_Objects_Keys = value;
      }
    }

    public List<CBaseElementPolyeder> Polyeder_Objects_Values
    {
      get
      {
        if ((this.m_Polyeder_Objects.Count > 0) && (m_b_SerializationActiv == true))
        {
          if (this.m_Polyeder_Objects_Values == null)
            this.m_Polyeder_Objects_Values = new List<CBaseElementPolyeder>();
          this.m_Polyeder_Objects_Values.Clear();
          foreach (CBaseElementPolyeder value in this.m_Polyeder_Objects.Values)
          {
            // Cloned like the CSG values, so the list and the dictionary hold separate objects.
            CBaseElementPolyeder poly = (CBaseElementPolyeder)(object)value.Clone();
            this.m_Polyeder_Objects_Values.Add(poly);
          }
        }
        return this.m_Polyeder_Objects_Values;
      }
      set
      {
        this.m_Polyeder_Objects_Values = value;
      }
    }
    #endregion

    #region private member vars
    private Int32 m_Minor;
    private Int32 m_Major;
    private Guid m_GUID_Root;
    private CSGComposit m_CSG_Hierarchy;
    private Dictionary<Guid, CSGObjectElement> m_CSG_Objects;
    private Dictionary<Guid, CBaseElementPolyeder> m_Polyeder_Objects;

    /// <summary>
    /// This flag ist necessary for serialization of Object data for clone and
    /// serialisation in class CPPAttrib_PictureType_7. If this flag is 
    /// true all sub object data will be also serialized, if this falg is false
    /// all sub objects will be not serialized. For deserialisation of struct
    /// m_s_NetPPAttribPictureType_7_Data into rootstructure this flag 
    /// must be false.
    /// </summary>
    private Boolean m_b_SerializationActiv = false;
    /// <summary>
    /// Backing lists for the serialization properties. They mirror the dictionaries only as of the
    /// last refreshing getter call.
    /// </summary>
    private List<Guid> m_CSG_Objects_Keys;
    private List<CSGObjectElement> m_CSG_Objects_Values;
    private List<Guid> m_Polyeder_Objects_Keys;
    private List<CBaseElementPolyeder> m_Polyeder_Objects_Values;

    #endregion
  }
}
