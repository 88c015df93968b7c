/*
 * Holds the exchange definition as a tree: a project owns containers, a container owns tables, and
 * a table owns properties. A property may also carry a reference target, a subtable or an
 * enumeration. Each list keeps insertion order and accepts duplicates, and the index getters
 * return items in that order. The find methods scan linearly and return the first match.
 */
using System;
using System.Collections.Generic;

namespace WELBENEX.Export
{
    /// <summary>
    /// The definition model of the exchange format (the "&lt;project&gt;.xml.def" file): a project
    /// holds containers, a container holds tables, a table holds properties. DefParser builds it
    /// for the export and reads it back on import; DataParser reads and writes the data through it.
    /// </summary>
    internal sealed class DefProject
    {
        /// <summary>
        /// Filled only through addContainer, so getContainerByIndex(i) returns the i-th container
        /// added; an index outside 0..getCount()-1 throws from the list.
        /// </summary>
        private readonly List<DefContainer> m_containers = new List<DefContainer>();

        public void addContainer(DefContainer _container)
        {
            m_containers.Add(_container);
        }

        public int getCount()
        {
            return m_containers.Count;
        }

        public DefContainer getContainerByIndex(int _index)
        {
            return m_containers[_index];
        }

        /// <summary>
        /// Class id of the container with the given id, or Guid.Empty when none has it.
        /// </summary>
        public Guid findClsId(Guid _containerId)
        {
            // The first container in insertion order with a matching id wins, so a later container
            // with the same id is never reached.
            foreach (DefContainer container in m_containers)
            {
                if (container.id == _containerId)
                    return container.clsId;
            }
            return Guid.Empty;
        }

        /// <summary>
        /// The table with the given id from any container, or null.
        /// </summary>
        public DefTable findTblById(Guid _tableId)
        {
            // Walks containers in insertion order and each one's tables by index. For example,
            // with containers of 3 and 2 tables, the second table of the second container matches
            // on the fifth comparison. The first match across all containers is returned.
            foreach (DefContainer container in m_containers)
            {
                for (int i = 0; i < container.getTableCount(); i++)
                {
                    DefTable table = container.getTableByIndex(i);
                    if (table.id == _tableId)
                        return table;
                }
            }
            return null;
        }
    }

    internal sealed class DefContainer
    {
        private readonly List<DefTable> m_tables = new List<DefTable>();

        /// <summary>
        /// The short form creates a container whose hetero and library flags are both false.
        /// </summary>
        public DefContainer(Guid _id, Guid _clsId)
            : this(_id, _clsId, false, false)
        {
        }

        public DefContainer(Guid _id, Guid _clsId, bool _hetero, bool _library)
        {
            id = _id;
            clsId = _clsId;
            hetero = _hetero;
            library = _library;
        }

        public Guid id { get; private set; }
        public Guid clsId { get; private set; }
        public bool hetero { get; private set; }
        public bool library { get; private set; }

        public void addTable(DefTable _table)
        {
            m_tables.Add(_table);
        }

        public int getTableCount()
        {
            return m_tables.Count;
        }

        public DefTable getTableByIndex(int _index)
        {
            return m_tables[_index];
        }
    }

    /// <summary>
    /// The property list shared by a table and a subtable.
    /// </summary>
    internal abstract class DefBaseTable
    {
        public enum TableType
        {
            vertical,
            horizontal
        }

        private readonly List<DefProperty> m_props;

        /// <summary>
        /// _size only sets the starting capacity of the property list; getPropCount stays 0 until
        /// addPropertie is called.
        /// </summary>
        protected DefBaseTable(TableType _type, int _size)
        {
            type = _type;
            m_props = new List<DefProperty>(_size);
        }

        public TableType type { get; private set; }

        public void addPropertie(DefProperty _prop)
        {
            m_props.Add(_prop);
        }

        public int getPropCount()
        {
            return m_props.Count;
        }

        public DefProperty getPropByIndex(int _index)
        {
            return m_props[_index];
        }

        /// <summary>
        /// Column order of the property with the given id, or -1 when the table has none.
        /// </summary>
        public long getPropOrderByClsId(Guid _id)
        {
            // order is a uint, and widening it to long keeps the -1 miss result apart from every
            // real order from 0 to 4294967295.
            foreach (DefProperty prop in m_props)
            {
                if (prop.id == _id)
                    return prop.order;
            }
            return -1;
        }

        public String getTypeString()
        {
            // Returns the enum member name, "vertical" or "horizontal".
            return type.ToString();
        }
    }

    internal sealed class DefTable : DefBaseTable
    {
        /// <summary>
        /// Tables built without an explicit layout are vertical.
        /// </summary>
        public DefTable(Guid _id, Guid _clsId, String _progId, String _name)
            : this(_id, _clsId, _progId, _name, TableType.vertical)
        {
        }

        /// <summary>
        /// The property list starts with no reserved capacity and grows as addPropertie is called.
        /// </summary>
        public DefTable(Guid _id, Guid _clsId, String _progId, String _name, TableType _type)
            : base(_type, 0)
        {
            id = _id;
            clsId = _clsId;
            progId = _progId;
            name = _name;
        }

        public Guid id { get; private set; }
        public Guid clsId { get; private set; }
        public String progId { get; private set; }
        public String name { get; private set; }
    }

    internal sealed class DefSubTable : DefBaseTable
    {
        /// <summary>
        /// Like DefTable, a subtable starts with no reserved capacity unless the second constructor
        /// passes _size.
        /// </summary>
        public DefSubTable(TableType _type)
            : base(_type, 0)
        {
        }

        public DefSubTable(TableType _type, int _size)
            : base(_type, _size)
        {
        }
    }

    internal sealed class DefProperty
    {
        public enum PropType
        {
            BOOL,
            ENUM,
            INTEGER,
            PARAM,
            REAL,
            REAL3,
            REF,
            STRING,
            TABLE
        }

        /// <summary>
        /// Bits of the "flag" attribute.
        /// </summary>
        public static class Flags
        {
            /// <summary>
            /// The values are separate bits, so they combine with OR and are tested with AND. For
            /// example, Input_Blocked | Enable gives 0x00050000.
            /// </summary>
            public const int Input_Blocked = 0x00010000;
            public const int Enable = 0x00040000;
            public const int Is_Field_enabled = 0x02000000;
        }

        /// <summary>
        /// A property built without a type is a STRING property.
        /// </summary>
        public DefProperty(Guid _id, String _name, uint _order)
            : this(_id, _name, _order, PropType.STRING)
        {
        }

        public DefProperty(Guid _id, String _name, uint _order, PropType _type)
        {
            id = _id;
            name = _name;
            order = _order;
            type = _type;
        }

        public Guid id { get; private set; }
        public String name { get; private set; }
        public uint order { get; private set; }
        public PropType type { get; private set; }
        /// <summary>
        /// flag and readOnly are the only members that can be assigned after construction; the
        /// others are fixed by the constructor or by the set methods.
        /// </summary>
        public int flag { get; set; }
        public bool readOnly { get; set; }
        /// <summary>
        /// reference, subTable and enumeration stay null until their set method runs. The class
        /// does not tie any of them to type.
        /// </summary>
        public DefRef reference { get; private set; }
        public DefSubTable subTable { get; private set; }
        public DefEnum enumeration { get; private set; }

        /// <summary>
        /// Calling a set method again replaces the earlier value.
        /// </summary>
        public void setReferece(DefRef _ref)
        {
            reference = _ref;
        }

        public void setSubtTable(DefSubTable _subTable)
        {
            subTable = _subTable;
        }

        public void setEnum(DefEnum _enum)
        {
            enumeration = _enum;
        }

        public String getTypeString()
        {
            return type.ToString();
        }
    }

    /// <summary>
    /// The target of a REF property: the referenced container and its table's prog id.
    /// </summary>
    internal sealed class DefRef
    {
        public DefRef(Guid _id, String _progId)
        {
            id = _id;
            progId = _progId;
        }

        public Guid id { get; private set; }
        public String progId { get; private set; }
    }

    /// <summary>
    /// The values of an ENUM property: the enum type and its default member.
    /// </summary>
    internal sealed class DefEnum
    {
        private readonly object m_default;
        private readonly Type m_enumType;

        public DefEnum(object _default, Type _enumType)
        {
            m_default = _default;
            m_enumType = _enumType;
        }

        public object defaultValue { get { return m_default; } }

        public Type getEnumType()
        {
            return m_enumType;
        }

        public int getSize()
        {
            // Counts the values that Enum.GetValues returns for the stored type. It throws if that
            // type is null or is not an enum.
            return Enum.GetValues(m_enumType).Length;
        }
    }
}
