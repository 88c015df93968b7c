/*
 * Serialises the structural model held in m_data into XML under a project element. Nodes, beams
 * and four kinds of supports each become one container holding one table, and every object in that
 * table carries one child per property of the definition's first table. Each writer follows the
 * same path: check the destination tag, build the container and table, loop over its model list,
 * and walk the definition's properties in order, filling a child only when the property id is one
 * it knows. All writers share m_doc as the element factory and m_action, whose UpdateSGB mode
 * drops numeric ids on nodes and beams so that their references rely on names. Node and beam ids
 * are written back into the model objects. Beams copy the index of their begin and end Node
 * objects, so what they write depends on whether those nodes were renumbered first.
 */
using System;
using System.Xml;
using System.Collections.Generic;

using WELBENEX.Tools.DBC;
using WELBENEX.Structure;

namespace WELBENEX.Export
{
	/// <summary>
	/// Description of DataParser.
	/// </summary>
  internal sealed partial class DataParser : DefParser
  {
    /// <summary>
    /// Writes every node of m_data.nodes as one object in a single table. Outside UpdateSGB mode it
    /// also renumbers each node in place, which changes what any later writer reading node.index
    /// will output.
    /// </summary>
    void writeNodeContainer(DefContainer _src, XmlElement _dst)
    {
      // create all container attributes
      DBCCond.Require(_dst.Name == "project", "invalid tag");

      // These elements are only created here; none of them is attached to the document tree until
      // the whole table is filled, so _dst is changed by the last line only.
      XmlElement container = m_doc.CreateElement(TortetraDef.CONTAINER_CONTAINER);
      XmlElement eTable    = m_doc.CreateElement(TortetraDef.XML_TABLE);
      XmlElement eObj      = null;
      XmlElement eProp     = null;

      // The container id is the definition's id formatted with CBRACKET_FORMAT, and its type
      // attribute is the class id; both come from the definition, not from the model data.
      container.SetAttribute(TortetraDef.ID_ATTR, _src.id.ToString(TortetraSymbolsDef.CBRACKET_FORMAT));
      container.SetAttribute(TortetraDef.T_ATTR, _src.clsId.ToString());
			
      // table
      DefTable table = _src.getTableByIndex(0);
      
      // Only the first table of the definition is used. Its property list decides the shape of
      // every object written below, so a property absent from it is never emitted, even if the
      // node holds a value for it.
      eTable.SetAttribute(TortetraDef.ID_ATTR, table.id.ToString());
      eTable.SetAttribute(TortetraDef.T_ATTR, table.progId);
      
      // object
      for(int i = 0; i < m_data.nodes.Count; ++i)
      {
        Node node = m_data.nodes[i];
        
        // A fresh object element is created for each node; in UpdateSGB mode it gets no id
        // attribute at all.
        eObj       = m_doc.CreateElement(TortetraDef.OBJ_TAG);
        if(m_action != ExportMgr.ActionType.UpdateSGB)
        {
          // The new id adds the loop position plus 2 to the node's current index: a node with
          // index 0 at position 0 gets 2, and one with index 0 at position 3 gets 5.
          int id    = (int)(node.index + i + 2);
          eObj.SetAttribute(TortetraDef.ID_ATTR, id.ToString());
          
          // The id is stored back into the node, so a second call in the same mode shifts it
          // again: index 5 at position 3 becomes 10. Beam writing later reads this value for its
          // begin and end node references.
          node.index = id;
        }
        
        eObj.SetAttribute(TortetraDef.NAME_ATTR, node.name);
        // write table of prop
        for(int prop_i = 0; prop_i < table.getPropCount(); ++prop_i)
        {
          DefProperty prop = table.getPropByIndex(prop_i);

          // Child element names are positional: the property at position 2 becomes an element
          // named PROP_TAG followed by 2. The names therefore follow the order of the definition's
          // table, not the property ids.
          string pname     = string.Format("{0}{1:D}", TortetraDef.PROP_TAG, prop_i);
          eProp            = m_doc.CreateElement(pname);

          // Property ids are compared one branch at a time. A property whose id matches no branch
          // still produces an element, only without a value attribute, which keeps the positional
          // names continuous.
          if(TortetraSymbolsDef.NAME_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, node.name);
          }
          else if(TortetraSymbolsDef.P_ESA_COORDX_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, node.x.ToString());
          }
          else if(TortetraSymbolsDef.P_ESA_COORDY_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, node.y.ToString());
          }
          else if(TortetraSymbolsDef.P_ESA_COORDZ_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, node.z.ToString());
          }
                    
          eObj.AppendChild(eProp);
        }
      
        eTable.AppendChild(eObj);
      }
      
      // The table goes into the container, and the container into _dst, only after all objects are
      // built. An empty node list still yields a container holding an empty table.
      container.AppendChild(eTable);
      _dst.AppendChild(container);
    }
    
    /// <summary>
    /// Writes the supports placed at nodes. Unlike nodes and beams, object ids here are the list
    /// position plus 1 (1, 2, 3 and so on) in every action mode, and nothing is written back to the
    /// model.
    /// </summary>
    void writeSupportPointInNode(DefContainer _src, XmlElement _dst)
    {
      // create all container attributes
      DBCCond.Require(_dst.Name == "project", "invalid tag");

      XmlElement container = m_doc.CreateElement(TortetraDef.CONTAINER_CONTAINER);
      XmlElement eTable    = m_doc.CreateElement(TortetraDef.XML_TABLE);
      XmlElement eObj      = null;
      XmlElement eProp     = null;

      container.SetAttribute(TortetraDef.ID_ATTR, _src.id.ToString(TortetraSymbolsDef.CBRACKET_FORMAT));
      container.SetAttribute(TortetraDef.T_ATTR, _src.clsId.ToString());
			
      // table
      DefTable table = _src.getTableByIndex(0);
      
      eTable.SetAttribute(TortetraDef.ID_ATTR, table.id.ToString());
      eTable.SetAttribute(TortetraDef.T_ATTR, table.progId);
      
      // object
      for(int i = 0; i < m_data.supportPointInNode.Count; ++i)
      {
        SupportPointInNode supPoint = m_data.supportPointInNode[i];
        
        eObj      = m_doc.CreateElement(TortetraDef.OBJ_TAG);
        
        // The id depends only on position, so reordering m_data.supportPointInNode changes the id
        // of every item after the moved one.
        int id    = (int)(i + 1);
        eObj.SetAttribute(TortetraDef.ID_ATTR, id.ToString());
        
        eObj.SetAttribute(TortetraDef.NAME_ATTR, supPoint.name);
        // write table of prop
        for(int prop_i = 0; prop_i < table.getPropCount(); ++prop_i)
        {
          DefProperty prop = table.getPropByIndex(prop_i);

          string pname     = string.Format("{0}{1:D}", TortetraDef.PROP_TAG, prop_i);
          eProp            = m_doc.CreateElement(pname);

          if(TortetraSymbolsDef.NAME_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, supPoint.name);
          }
          else if(TortetraSymbolsDef.MEMBER_PROP == prop.id)
          {
            // The member reference carries the referenced object's index in I_ATTR. Its value text
            // joins the member name and MEMBER_TYPE with " - ": a member named B1 gives B1, then "
            // - ", then MEMBER_TYPE.
            eProp.SetAttribute(TortetraDef.I_ATTR, supPoint.refMember.index.ToString());
            string v = string.Format("{0} - {1}", supPoint.refMember.name, TortetraSymbolsDef.MEMBER_TYPE);
            eProp.SetAttribute(TortetraDef.V_ATTR, v);
          }
          else if(TortetraSymbolsDef.P_REFTABLE_PROP == prop.id)
          {
            // The reference table gets a one-entry list built from refMember. Because eProp is
            // passed by ref, the element appended below is whatever writeReferenceTable leaves in
            // it.
            writeReferenceTable(ref eProp, new List<CommonRef> { new CommonRef(supPoint.refMember) }, prop.subTable);
          }
          else if(TortetraSymbolsDef.P_ESA_SUPPORTTYPE_PROP == prop.id)
          {
            // The support type is written as 0 whatever the support object holds.
            eProp.SetAttribute(TortetraDef.V_ATTR, "0");
          }
          else if(TortetraSymbolsDef.P_ESA_FX_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, supPoint.x.ToString());
          }
          else if(TortetraSymbolsDef.P_ESA_TYPEFX_PROP == prop.id)
          {
            // Type values are enums written as their numeric byte code, not their names, so a
            // reader must map the numbers back.
            eProp.SetAttribute(TortetraDef.V_ATTR, ((byte)supPoint.xType).ToString());
          }
          else if(TortetraSymbolsDef.P_ESA_FY_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, supPoint.y.ToString());
          }
          else if(TortetraSymbolsDef.P_ESA_TYPEFY_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, ((byte)supPoint.yType).ToString());
          }
          else if(TortetraSymbolsDef.P_ESA_FZ_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, supPoint.z.ToString());
          }
          else if(TortetraSymbolsDef.P_ESA_TYPEFZ_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, ((byte)supPoint.zType).ToString());
          }
          else if(TortetraSymbolsDef.P_ESA_RX_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, supPoint.rx.ToString());
          }
          else if(TortetraSymbolsDef.P_ESA_TYPERX_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, ((byte)supPoint.rxType).ToString());
          }
          else if(TortetraSymbolsDef.P_ESA_RY_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, supPoint.ry.ToString());
          }
          else if(TortetraSymbolsDef.P_ESA_TYPERY_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, ((byte)supPoint.ryType).ToString());
          }
          else if(TortetraSymbolsDef.P_ESA_RZ_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, supPoint.rz.ToString());
          }
          else if(TortetraSymbolsDef.P_ESA_TYPERZ_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, ((byte)supPoint.rzType).ToString());
          }
                    
          eObj.AppendChild(eProp);
        }
      
        eTable.AppendChild(eObj);
      }
      
      container.AppendChild(eTable);
      _dst.AppendChild(container);
    }
    
    /// <summary>
    /// Writes supports that sit on beams. It follows the node-support writer, minus the member
    /// property branch, and adds coordinate system, position along the member, coordinate
    /// definition, origin, repeat and deltaX. Ids are again the list position plus 1, and nothing
    /// is written back.
    /// </summary>
    void writeSupportPointOnBeam(DefContainer _src, XmlElement _dst)
    {
      // create all container attributes
      DBCCond.Require(_dst.Name == "project", "invalid tag");

      XmlElement container = m_doc.CreateElement(TortetraDef.CONTAINER_CONTAINER);
      XmlElement eTable    = m_doc.CreateElement(TortetraDef.XML_TABLE);
      XmlElement eObj      = null;
      XmlElement eProp     = null;

      container.SetAttribute(TortetraDef.ID_ATTR, _src.id.ToString(TortetraSymbolsDef.CBRACKET_FORMAT));
      container.SetAttribute(TortetraDef.T_ATTR, _src.clsId.ToString());
			
      // table
      DefTable table = _src.getTableByIndex(0);
      
      eTable.SetAttribute(TortetraDef.ID_ATTR, table.id.ToString());
      eTable.SetAttribute(TortetraDef.T_ATTR, table.progId);
      
      // object
      for(int i = 0; i < m_data.supportPointOnBeam.Count; ++i)
      {
        SupportPointOnBeam supPoint = m_data.supportPointOnBeam[i];
        
        eObj      = m_doc.CreateElement(TortetraDef.OBJ_TAG);
        
        int id    = (int)(i + 1);
        eObj.SetAttribute(TortetraDef.ID_ATTR, id.ToString());
        
        eObj.SetAttribute(TortetraDef.NAME_ATTR, supPoint.name);
        // write table of prop
        for(int prop_i = 0; prop_i < table.getPropCount(); ++prop_i)
        {
          DefProperty prop = table.getPropByIndex(prop_i);

          string pname     = string.Format("{0}{1:D}", TortetraDef.PROP_TAG, prop_i);
          eProp            = m_doc.CreateElement(pname);

          if(TortetraSymbolsDef.NAME_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, supPoint.name);
          }
          else if(TortetraSymbolsDef.P_REFTABLE_PROP == prop.id)
          {
            // A new one-entry list wrapping refMember is built at each match and handed to
            // writeReferenceTable, which receives eProp by ref and may replace it.
            List<CommonRef> list = new List<CommonRef>();

            list.Add(new CommonRef(supPoint.refMember));
            
            writeReferenceTable(ref eProp, list, prop.subTable);
          }
          else if(TortetraSymbolsDef.P_ESA_SUPPORTTYPE_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, "0");
          }
          else if(TortetraSymbolsDef.P_ESA_FX_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, supPoint.x.ToString());
          }
          else if(TortetraSymbolsDef.P_ESA_TYPEFX_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, ((byte)supPoint.xType).ToString());
          }
          else if(TortetraSymbolsDef.P_ESA_FY_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, supPoint.y.ToString());
          }
          else if(TortetraSymbolsDef.P_ESA_TYPEFY_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, ((byte)supPoint.yType).ToString());
          }
          else if(TortetraSymbolsDef.P_ESA_FZ_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, supPoint.z.ToString());
          }
          else if(TortetraSymbolsDef.P_ESA_TYPEFZ_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, ((byte)supPoint.zType).ToString());
          }
          else if(TortetraSymbolsDef.P_ESA_RX_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, supPoint.rx.ToString());
          }
          else if(TortetraSymbolsDef.P_ESA_TYPERX_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, ((byte)supPoint.rxType).ToString());
          }
          else if(TortetraSymbolsDef.P_ESA_RY_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, supPoint.ry.ToString());
          }
          else if(TortetraSymbolsDef.P_ESA_TYPERY_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, ((byte)supPoint.ryType).ToString());
          }
          else if(TortetraSymbolsDef.P_ESA_RZ_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, supPoint.rz.ToString());
          }
          else if(TortetraSymbolsDef.P_ESA_TYPERZ_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, ((byte)supPoint.rzType).ToString());
          }
          else if(TortetraSymbolsDef.P_ESA_SYSTEM_PROP == prop.id)
          {
            // Coordinate system, coordinate definition and origin are enums written as byte codes,
            // while position, repeat and deltaX are written with their own ToString.
            eProp.SetAttribute(TortetraDef.V_ATTR, ((byte)supPoint.coorSystem).ToString());
          }
          else if(TortetraSymbolsDef.P_ESA_POSSX_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, supPoint.position.ToString());
          }
          else if(TortetraSymbolsDef.P_ESA_COORDEFINE_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, ((byte)supPoint.coorDefinition).ToString());
          }
          else if(TortetraSymbolsDef.P_ORIGIN_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, ((byte)supPoint.origin).ToString());
          }
          else if(TortetraSymbolsDef.P_ESA_REPEAT_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, supPoint.repeat.ToString());
          }
          else if(TortetraSymbolsDef.P_DELTAX_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, supPoint.deltaX.ToString());
          }
                    
          eObj.AppendChild(eProp);
        }
      
        eTable.AppendChild(eObj);
      }
      
      container.AppendChild(eTable);
      _dst.AppendChild(container);
    }
    
    
    /// <summary>
    /// Writes line supports on beams. It has the same shape as the point-on-beam writer, except
    /// that a start and an end position replace the single position, and there is no repeat or
    /// deltaX.
    /// </summary>
    void writeSupportLineOnBeam(DefContainer _src, XmlElement _dst)
    {
      // create all container attributes
      DBCCond.Require(_dst.Name == "project", "invalid tag");

      XmlElement container = m_doc.CreateElement(TortetraDef.CONTAINER_CONTAINER);
      XmlElement eTable    = m_doc.CreateElement(TortetraDef.XML_TABLE);
      XmlElement eObj      = null;
      XmlElement eProp     = null;

      container.SetAttribute(TortetraDef.ID_ATTR, _src.id.ToString(TortetraSymbolsDef.CBRACKET_FORMAT));
      container.SetAttribute(TortetraDef.T_ATTR, _src.clsId.ToString());
			
      // table
      DefTable table = _src.getTableByIndex(0);
      
      eTable.SetAttribute(TortetraDef.ID_ATTR, table.id.ToString());
      eTable.SetAttribute(TortetraDef.T_ATTR, table.progId);
      
      // object
      for(int i = 0; i < m_data.supportLineOnBeam.Count; ++i)
      {
        SupportLineOnBeam lineSup = m_data.supportLineOnBeam[i];
        
        eObj      = m_doc.CreateElement(TortetraDef.OBJ_TAG);
        
        int id    = (int)(i + 1);
        eObj.SetAttribute(TortetraDef.ID_ATTR, id.ToString());
        
        eObj.SetAttribute(TortetraDef.NAME_ATTR, lineSup.name);
        // write table of prop
        for(int prop_i = 0; prop_i < table.getPropCount(); ++prop_i)
        {
          DefProperty prop = table.getPropByIndex(prop_i);

          string pname     = string.Format("{0}{1:D}", TortetraDef.PROP_TAG, prop_i);
          eProp            = m_doc.CreateElement(pname);

          if(TortetraSymbolsDef.NAME_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, lineSup.name);
          }
          else if(TortetraSymbolsDef.P_REFTABLE_PROP == prop.id)
          {
            List<CommonRef> list = new List<CommonRef>();
            
            list.Add(new CommonRef(lineSup.refMember));
            
            writeReferenceTable(ref eProp, list, prop.subTable);
          }
          else if(TortetraSymbolsDef.P_ESA_SUPPORTTYPE_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, "0");
          }
          else if(TortetraSymbolsDef.P_ESA_FX_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, lineSup.x.ToString());
          }
          else if(TortetraSymbolsDef.P_ESA_TYPEFX_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, ((byte)lineSup.xType).ToString());
          }
          else if(TortetraSymbolsDef.P_ESA_FY_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, lineSup.y.ToString());
          }
          else if(TortetraSymbolsDef.P_ESA_TYPEFY_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, ((byte)lineSup.yType).ToString());
          }
          else if(TortetraSymbolsDef.P_ESA_FZ_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, lineSup.z.ToString());
          }
          else if(TortetraSymbolsDef.P_ESA_TYPEFZ_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, ((byte)lineSup.zType).ToString());
          }
          else if(TortetraSymbolsDef.P_ESA_RX_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, lineSup.rx.ToString());
          }
          else if(TortetraSymbolsDef.P_ESA_TYPERX_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, ((byte)lineSup.rxType).ToString());
          }
          else if(TortetraSymbolsDef.P_ESA_RY_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, lineSup.ry.ToString());
          }
          else if(TortetraSymbolsDef.P_ESA_TYPERY_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, ((byte)lineSup.ryType).ToString());
          }
          else if(TortetraSymbolsDef.P_ESA_RZ_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, lineSup.rz.ToString());
          }
          else if(TortetraSymbolsDef.P_ESA_TYPERZ_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, ((byte)lineSup.rzType).ToString());
          }
          else if(TortetraSymbolsDef.P_ESA_SYSTEM_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, ((byte)lineSup.coorSystem).ToString());
          }
          else if(TortetraSymbolsDef.P_POSITIONX1_PROP == prop.id)
          {
            // position1 and position2 go to separate properties. Nothing here checks their order
            // or range; the values pass through as stored.
            eProp.SetAttribute(TortetraDef.V_ATTR, lineSup.position1.ToString());
          }
          else if(TortetraSymbolsDef.P_POSITIONX2_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, lineSup.position2.ToString());
          }
          else if(TortetraSymbolsDef.P_ESA_COORDEFINE_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, ((byte)lineSup.coorDefinition).ToString());
          }
          else if(TortetraSymbolsDef.P_ORIGIN_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, ((byte)lineSup.origin).ToString());
          }
          
          eObj.AppendChild(eProp);
        }
      
        eTable.AppendChild(eObj);
      }
      
      container.AppendChild(eTable);
      _dst.AppendChild(container);
    }
     
    
    /// <summary>
    /// Writes line supports lying on an edge. The referenced object is picked by flags from one of
    /// four fields: slab, sub-region, opening or internal edge. The edge index is written as its
    /// own property; everything else matches the line-on-beam writer.
    /// </summary>
    void writeSupportLineOnEdge(DefContainer _src, XmlElement _dst)
    {
      // create all container attributes
      DBCCond.Require(_dst.Name == "project", "invalid tag");

      XmlElement container = m_doc.CreateElement(TortetraDef.CONTAINER_CONTAINER);
      XmlElement eTable    = m_doc.CreateElement(TortetraDef.XML_TABLE);
      XmlElement eObj      = null;
      XmlElement eProp     = null;

      container.SetAttribute(TortetraDef.ID_ATTR, _src.id.ToString(TortetraSymbolsDef.CBRACKET_FORMAT));
      container.SetAttribute(TortetraDef.T_ATTR, _src.clsId.ToString());
			
      // table
      DefTable table = _src.getTableByIndex(0);
      
      eTable.SetAttribute(TortetraDef.ID_ATTR, table.id.ToString());
      eTable.SetAttribute(TortetraDef.T_ATTR, table.progId);
      
      // object
      for(int i = 0; i < m_data.supportLineOnEdge.Count; ++i)
      {
        SupportLineOnEdge lineEdge = m_data.supportLineOnEdge[i];
        
        eObj      = m_doc.CreateElement(TortetraDef.OBJ_TAG);
        
        int id    = (int)(i + 1);
        eObj.SetAttribute(TortetraDef.ID_ATTR, id.ToString());
        
        eObj.SetAttribute(TortetraDef.NAME_ATTR, lineEdge.name);
        
        // write table of prop
        for(int prop_i = 0; prop_i < table.getPropCount(); ++prop_i)
        {
          DefProperty prop = table.getPropByIndex(prop_i);

          string pname     = string.Format("{0}{1:D}", TortetraDef.PROP_TAG, prop_i);
          eProp            = m_doc.CreateElement(pname);

          if(TortetraSymbolsDef.NAME_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, lineEdge.name);
          }
          else if(TortetraSymbolsDef.P_REFTABLE_PROP == prop.id)
          {
            // At most one reference goes into this list.
            List<CommonRef> list = new List<CommonRef>();
            // The flags are checked in this order, so the first true one wins: a line flagged both
            // isOnSlab and isOnOpening is referenced to refMemberSlab.
            if(lineEdge.isOnSlab)
            {
              list.Add(new CommonRef(lineEdge.refMemberSlab));
            }
            else if(lineEdge.isOnSubRegion)
            {
              list.Add(new CommonRef(lineEdge.refMemberSubRegion));
            }
            else if(lineEdge.isOnOpening)
            {
              list.Add(new CommonRef(lineEdge.refMemberOpening));
            }
            else if(lineEdge.isOnInternalEdge)
            {
              list.Add(new CommonRef(lineEdge.refMemberInternalEdge));
            }
            else
            {
              // With no flag set, the Ensure check is given false and the list stays empty, so
              // writeReferenceTable receives no reference if execution continues past it.
              DBCCond.Ensure(false, "Unknof reference type");
            }
            
            // The reference table is written from whichever single reference was chosen above,
            // again with eProp passed by ref.
            writeReferenceTable(ref eProp, list, prop.subTable);
          }
          else if(TortetraSymbolsDef.P_EDGEIDX_PROP == prop.id)
          {
            // edgeIdx is written as stored; it is not checked here against the edges of the
            // referenced object.
            eProp.SetAttribute(TortetraDef.V_ATTR, lineEdge.edgeIdx.ToString());
          }
          else if(TortetraSymbolsDef.P_ESA_SUPPORTTYPE_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, "0");
          }
          else if(TortetraSymbolsDef.P_ESA_FX_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, lineEdge.x.ToString());
          }
          else if(TortetraSymbolsDef.P_ESA_TYPEFX_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, ((byte)lineEdge.xType).ToString());
          }
          else if(TortetraSymbolsDef.P_ESA_FY_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, lineEdge.y.ToString());
          }
          else if(TortetraSymbolsDef.P_ESA_TYPEFY_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, ((byte)lineEdge.yType).ToString());
          }
          else if(TortetraSymbolsDef.P_ESA_FZ_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, lineEdge.z.ToString());
          }
          else if(TortetraSymbolsDef.P_ESA_TYPEFZ_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, ((byte)lineEdge.zType).ToString());
          }
          else if(TortetraSymbolsDef.P_ESA_RX_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, lineEdge.rx.ToString());
          }
          else if(TortetraSymbolsDef.P_ESA_TYPERX_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, ((byte)lineEdge.rxType).ToString());
          }
          else if(TortetraSymbolsDef.P_ESA_RY_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, lineEdge.ry.ToString());
          }
          else if(TortetraSymbolsDef.P_ESA_TYPERY_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, ((byte)lineEdge.ryType).ToString());
          }
          else if(TortetraSymbolsDef.P_ESA_RZ_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, lineEdge.rz.ToString());
          }
          else if(TortetraSymbolsDef.P_ESA_TYPERZ_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, ((byte)lineEdge.rzType).ToString());
          }
          else if(TortetraSymbolsDef.P_ESA_SYSTEM_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, ((byte)lineEdge.coorSystem).ToString());
          }
          else if(TortetraSymbolsDef.P_POSITIONX1_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, lineEdge.position1.ToString());
          }
          else if(TortetraSymbolsDef.P_POSITIONX2_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, lineEdge.position2.ToString());
          }
          else if(TortetraSymbolsDef.P_ESA_COORDEFINE_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, ((byte)lineEdge.coorDefinition).ToString());
          }
          else if(TortetraSymbolsDef.P_ORIGIN_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, ((byte)lineEdge.origin).ToString());
          }
          
          eObj.AppendChild(eProp);
        }
      
        eTable.AppendChild(eObj);
      }
      
      container.AppendChild(eTable);
      _dst.AppendChild(container);
    }


    /// <summary>
    /// Writes beams with their cross-section, end nodes, local axis settings, geometry table and
    /// layer. As with nodes, ids are renumbered in place outside UpdateSGB mode. Several references
    /// carry an index only outside that mode, which leaves the name as the only key inside it.
    /// </summary>
    void writeBeamContainer(DefContainer _src, XmlElement _dst)
    {
      // create all container attributes
      DBCCond.Require(_dst.Name == "project", "invalid tag");

      XmlElement container = m_doc.CreateElement(TortetraDef.CONTAINER_CONTAINER);
      XmlElement eTable    = m_doc.CreateElement(TortetraDef.XML_TABLE);
      XmlElement eObj      = null;
      XmlElement eProp     = null;

      container.SetAttribute(TortetraDef.ID_ATTR, _src.id.ToString(TortetraSymbolsDef.CBRACKET_FORMAT));
      container.SetAttribute(TortetraDef.T_ATTR, _src.clsId.ToString());
			
      // table
      DefTable table = _src.getTableByIndex(0);
      
      eTable.SetAttribute(TortetraDef.ID_ATTR, table.id.ToString());
      eTable.SetAttribute(TortetraDef.T_ATTR, table.progId);
      
      // object
      for(int i = 0; i < m_data.beams.Count; ++i)
      {
        Beam beam = m_data.beams[i];
        
        eObj       = m_doc.CreateElement(TortetraDef.OBJ_TAG);
        if(m_action != ExportMgr.ActionType.UpdateSGB)
        {
          // Beam ids add position plus 1, whereas node ids add plus 2: a beam with index 0 at
          // position 0 gets 1, and at position 4 gets 5.
          int id    = (int)beam.index + i + 1;
          eObj.SetAttribute(TortetraDef.ID_ATTR, id.ToString());
          
          // The id is stored back into the beam, so repeated calls keep shifting it, as with
          // nodes.
          beam.index = id;
        }
        
        eObj.SetAttribute(TortetraDef.NAME_ATTR, beam.name);
        // write table of prop
        for(int prop_i = 0; prop_i < table.getPropCount(); ++prop_i)
        {
          DefProperty prop = table.getPropByIndex(prop_i);

          string pname     = string.Format("{0}{1:D}", TortetraDef.PROP_TAG, prop_i);
          eProp            = m_doc.CreateElement(pname);

          if(TortetraSymbolsDef.NAME_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, beam.name);
          }
          else if(TortetraSymbolsDef.P_ESA_CROSSSECTION_PROP == prop.id)
          {
            // In UpdateSGB mode the section is referenced by name alone; otherwise its index is
            // written as well.
            if(m_action != ExportMgr.ActionType.UpdateSGB)
            {
              eProp.SetAttribute(TortetraDef.I_ATTR, beam.crossSection.index.ToString());
            }
            // The name is followed by " - ", as readBeam looks the section up by the text before it.
            eProp.SetAttribute(TortetraDef.N_ATTR, string.Format("{0} - {1}", beam.crossSection.name, def.LOOKUP_DELMITER));
          }
          else if(TortetraSymbolsDef.P_ELEMENTCOORDSYS_PROP == prop.id)
          {
            // The member system line position is an enum written as its byte code.
            eProp.SetAttribute(TortetraDef.V_ATTR, ((byte)beam.memberSystemLineAt).ToString());
          }
          else if(TortetraSymbolsDef.P_ESA_EY_PROP == prop.id)
          {
            // Eccentricities are written with their own ToString, with no conversion or rounding
            // here.
            eProp.SetAttribute(TortetraDef.V_ATTR, beam.eccentricityY.ToString());
          }
          else if(TortetraSymbolsDef.P_ESA_EZ_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, beam.eccentricityZ.ToString());
          }
          else if(TortetraSymbolsDef.P_ELEMENT_TYPE_PROP == prop.id)
          {
            // Element type is written twice: V_ATTR carries the byte code and T_ATTR the member
            // name from Beam.BeamType.
            eProp.SetAttribute(TortetraDef.V_ATTR, ((byte)beam.type).ToString());
            // Enum.GetName returns null for a value that is not a named member of Beam.BeamType.
            eProp.SetAttribute(TortetraDef.T_ATTR, Enum.GetName(typeof(Beam.BeamType), beam.type));
          }
          else if(TortetraSymbolsDef.P_ESA_SHAPE_PROP == prop.id)
          {
          }
          else if(TortetraSymbolsDef.P_ESA_BEGINNODE_PROP == prop.id)
          {
            // The begin point must be a Node; the as cast yields null for any other point type,
            // which the invariant check reports. Its index is whatever writeNodeContainer left in
            // it, if that ran first.
            Node _beginNode = beam.geometry.beginPoint as Node;
            DBCCond.Invariant(_beginNode != null, "Geometry of beam must contatn Nodes");
            if(m_action != ExportMgr.ActionType.UpdateSGB)
            {
              eProp.SetAttribute(TortetraDef.I_ATTR, _beginNode.index.ToString());
            }
            // The node name is always written, so in UpdateSGB mode it is the only link from the
            // beam to its begin node.
            eProp.SetAttribute(TortetraDef.N_ATTR, _beginNode.name);
          }
          else if(TortetraSymbolsDef.P_ESA_ENDNODE_PROP == prop.id)
          {
            // The end point follows the same rules as the begin point: it must be a Node, its
            // index is written only outside UpdateSGB, and its name is always written.
            Node _endNode = beam.geometry.endPoint as Node;
            DBCCond.Invariant(_endNode != null, "Geometry of beam must contatn Nodes");
            if(m_action != ExportMgr.ActionType.UpdateSGB)
            {
              eProp.SetAttribute(TortetraDef.I_ATTR, _endNode.index.ToString());
            }
            eProp.SetAttribute(TortetraDef.N_ATTR, _endNode.name);
          }
          else if(TortetraSymbolsDef.P_ESA_INNERNODE_PROP == prop.id)
          {
          }
          else if(TortetraSymbolsDef.P_ESA_FEM_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, ((byte)beam.fem).ToString());
          }
          else if(TortetraSymbolsDef.P_ESA_LCS_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, ((byte)beam.memberLcs).ToString());
          }
          else if(TortetraSymbolsDef.P_LCSROTATION_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, beam.lcsRotation.ToString());
          }
          else if(TortetraSymbolsDef.P_ESA_LCS_VECTOR_X_PROP == prop.id)
          {
            // Vector components are written only when the local system is defined by a vector
            // (y_by_vector or z_by_vector). In every other mode this element stays empty.
            if(beam.memberLcs == Lcs.y_by_vector || beam.memberLcs == Lcs.z_by_vector)
            {
              eProp.SetAttribute(TortetraDef.V_ATTR, beam.lcsVectorX.ToString());
            }
          }
          else if(TortetraSymbolsDef.P_ESA_LCS_VECTOR_Y_PROP == prop.id)
          {
            if(beam.memberLcs == Lcs.y_by_vector || beam.memberLcs == Lcs.z_by_vector)
            {
              eProp.SetAttribute(TortetraDef.V_ATTR, beam.lcsVectorY.ToString());
            }
          }
          else if(TortetraSymbolsDef.P_ESA_LCS_VECTOR_Z_PROP == prop.id)
          {
            if(beam.memberLcs == Lcs.y_by_vector || beam.memberLcs == Lcs.z_by_vector)
            {
              eProp.SetAttribute(TortetraDef.V_ATTR, beam.lcsVectorZ.ToString());
            }
          }
          else if(TortetraSymbolsDef.P_ESA_LCS_POINT_X_PROP == prop.id)
          {
            // Point components likewise appear only for y_by_point and z_by_point, so each beam
            // carries at most one of the two sets.
            if(beam.memberLcs == Lcs.y_by_point || beam.memberLcs == Lcs.z_by_point)
            {
              eProp.SetAttribute(TortetraDef.V_ATTR, beam.lcsPointX.ToString());
            }
          }
          else if(TortetraSymbolsDef.P_ESA_LCS_POINT_Y_PROP == prop.id)
          {
            if(beam.memberLcs == Lcs.y_by_point || beam.memberLcs == Lcs.z_by_point)
            {
              eProp.SetAttribute(TortetraDef.V_ATTR, beam.lcsPointY.ToString());
            }
          }
          else if(TortetraSymbolsDef.P_ESA_LCS_POINT_Z_PROP == prop.id)
          {
            if(beam.memberLcs == Lcs.y_by_point || beam.memberLcs == Lcs.z_by_point)
            {
              eProp.SetAttribute(TortetraDef.V_ATTR, beam.lcsPointZ.ToString());
            }
          }
          else if(TortetraSymbolsDef.P_ALPHA_PROP == prop.id)
          {
            eProp.SetAttribute(TortetraDef.V_ATTR, beam.alpha.ToString());
          }
          else if(TortetraSymbolsDef.P_ESA_TBLOFGEO_PROP == prop.id)
          {
            // The geometry table is built by writeTableOfGeomety from beam.geometry and this
            // property's definition. Because eProp is passed by ref, the element appended below is
            // the one it leaves.
            writeTableOfGeomety(ref eProp, beam.geometry, prop);
          }
          else if(TortetraSymbolsDef.P_LAYERREF_PROP == prop.id)
          {
            // A beam without a layer still gets a layer element, only an empty one, so the
            // positional property names stay aligned.
            if(beam.layer != null)
            {
              eProp.SetAttribute(TortetraDef.I_ATTR, beam.layer.index.ToString());
              eProp.SetAttribute(TortetraDef.N_ATTR, beam.layer.name);
            }
          }
          
          // Every property, matched or not, is appended in table order.
          eObj.AppendChild(eProp);
        }
      
        eTable.AppendChild(eObj);
      }
      
      // The container reaches the project element only after all beams, so an empty beam list
      // still adds a container with an empty table.
      container.AppendChild(eTable);
      _dst.AppendChild(container);
    }
  }
}
