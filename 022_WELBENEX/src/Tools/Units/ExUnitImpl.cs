using System;
using System.Collections.Generic;

using WELBENEX.Tools;
using WELBENEX.Tools.DBC;

namespace WELBENEX.Tools.Units
{
    /// <summary>
    /// Interface de base pour les unités
    /// </summary>
    public abstract class ExUnitImpl : UnitImpl
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ExUnitImpl(string _name)
            : base(_name)
		{
            
		}

        /// <summary>
        /// Each composite unit builds its own name from the units currently selected.
        /// </summary>
        public abstract override string name
        {
            get;
        }

        /// <summary>
        /// choix des unités qui composeront l'unité composée
        /// </summary>
        public void setSelect(int _dimension, String _name)
        {
            // The dimension index must be non-negative.
            DBCCond.Require(_dimension >= 0, "Invalid dimension value");
            DBCCond.Require(_name.Length >= 0, "Invalid name");

            // The dimension must already have been filled in m_units before a selection is made.
            DBCCond.Require(_dimension < m_units.Count, "out of dimension");
            int position = -1;

            // The first unit whose name matches is taken, so a duplicate name resolves to the
            // earlier entry.
            for (int i = 0; i < m_units[_dimension].GetLength(0); i++)
            {
                if (m_units[_dimension][i].name == _name)
                {
                    position = i;
                    break;
                }
            }

            // An unknown name fails this invariant rather than leaving the selection unchanged.
            DBCCond.Invariant(position != -1, "Invalid position value");
            // An existing selection is replaced; otherwise the entry is inserted. The constructors
            // therefore select dimensions in ascending index order.
            if (_dimension < m_selUnits.Count)
                m_selUnits[_dimension] = m_units[_dimension][position];
            else
                m_selUnits.Insert(_dimension, m_units[_dimension][position]);
        }
        /// <summary>
        /// choix des unités qui composeront l'unité composée
        /// </summary>
        private void setSelect(int _dimension, int _position)
        {
            // Both indices must be in range before the array is indexed.
            DBCCond.Require(_dimension >= 0, "Invalid dimension value");
            DBCCond.Require(_position >= 0, "Invalid position value");

            DBCCond.Require(_dimension < m_units.Count, "out of dimension");
            // Position is checked against the length of that dimension's unit array.
            DBCCond.Require(_position < m_units[_dimension].GetLength(0), "out of position");

            // Inserts at the given index, shifting any later entries.
            m_selUnits.Insert(_dimension, m_units[_dimension][_position]);
        }

        // caracteristiques
        protected List<UnitImpl> m_selUnits = new List<UnitImpl>();         // unités choisis par l'utilisateur

        // tableau des unitées
        /// <summary>
        /// liste des unités a partir desquelle seront composés les unités finales.
        /// </summary>
        protected readonly List<UnitImpl[]> m_units = new List<UnitImpl[]>();
    }
}
