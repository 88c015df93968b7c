/*
 * Builds an in-memory map from unit IDs to display strings for one object name, reading it once
 * through the database's unit view set, and answers lookups over that map in both directions. The
 * constructor is the only place that fills the map, so GetUnits, GetUnitName and GetUnitID see
 * only what it loaded. Compatibility checks work separately. They use a lazily built table from
 * calculation property to a base unit, and otherwise ask the database for a unit definition that
 * links two units.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    using Dormebex.Talrinix.Logistics.DbTools;
    
    public class CUnitManager 
    {
        /// <summary>
        /// Set by the constructor and used again by IsCalculationPropertyCompatible for the
        /// cross-unit lookup.
        /// </summary>
        CDatabase database = null;
        public CDatabase Database
        {
            get { return database; }
            set { database = value; }
        }

        /// <summary>
        /// Built on the first compatibility check that gets past the None test, then kept for the
        /// life of this manager.
        /// </summary>
        private Dictionary<eCalculationProperty, Guid> _calculationPropertyUnitMap;

        /// <summary>
        /// Determines if a calculation property is of a given conventitional unit. It does, of course, check an equal unit but also cross checks
        /// an composite unit.
        /// </summary>
        /// <param name="prop">Calculation property to check.</param>
        /// <param name="unitID">Unit identifier to compare with.</param>
        /// <returns>True if prop is of unitID, else false.</returns>
        public bool IsCalculationPropertyCompatible(eCalculationProperty prop, Guid unitID)
        {
            // None accepts any unit, even Guid.Empty, without touching the map or the database.
            if (prop == eCalculationProperty.None)
            {
                return true;
            }

            if (_calculationPropertyUnitMap == null)
            {
                _calculationPropertyUnitMap = new Dictionary<eCalculationProperty, Guid>();
                _calculationPropertyUnitMap[eCalculationProperty.Length] = UnitNames.m;
                _calculationPropertyUnitMap[eCalculationProperty.Width] = UnitNames.m;
                _calculationPropertyUnitMap[eCalculationProperty.Height] = UnitNames.m;
                _calculationPropertyUnitMap[eCalculationProperty.Weight] = UnitNames.kg1;
                _calculationPropertyUnitMap[eCalculationProperty.Area] = UnitNames.m2;
                _calculationPropertyUnitMap[eCalculationProperty.Volume] = UnitNames.m3;
            }

            // A property that is not one of the six keys added above makes this indexer throw
            // KeyNotFoundException. A direct match, e.g. Volume with UnitNames.m3, returns without
            // a database call.
            if (_calculationPropertyUnitMap[prop] == unitID)
            {
                return true;
            }

            // Any non-null definition that links unitID to the base unit counts as compatible, and
            // its contents are not inspected.
            CAttribUnitDef attribUnit = Database.GetAttribUnitDef(unitID, this._calculationPropertyUnitMap[prop]);

            if (null == attribUnit)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// UnitID and Symbol
        /// </summary>
        private Dictionary<Guid, string> unitList = new Dictionary<Guid,string>();

        public CUnitManager(CDatabase _database, string objectName, bool includeDescription, bool skipUnitNameID)
        {
            this.Database = _database;

            // If the view set comes back null, the constructor returns early and the map stays
            // empty, which GetUnitName and GetUnitID then treat as having no units.
            CViewUnitSet unitSet = Database.GetViewUnitSet(objectName);

            if (unitSet == null)
            {
                return;
            }

            for (int i = 0; i < unitSet.Count; i++)
            { 
                // skip units with ID == UnitNamesID 
                if (skipUnitNameID && (unitSet[i].ObjectID == new Guid("4274500F-7F43-41d1-A917-04014FDA1464") ||
                    unitSet[i].ObjectID == new Guid("2DE0AEE3-F203-46b5-9C81-71ABEB6C23AA")))
                {
                    // With skipUnitNameID set, rows whose ObjectID equals either of the two fixed
                    // IDs above never reach the map.
                    continue; 
                }
                CViewUnit viewUnit = unitSet[i];

                // The stored text is the Symbol, with the Name added in parentheses when
                // includeDescription is set: Symbol "x" and Name "y" give "x(y)".
                string unitName = viewUnit.Symbol;
                if (includeDescription)
                {
                    unitName += "(" + viewUnit.Name + ")";
                }

                // This is an indexer assignment, so a repeated ObjectID keeps the text of the last
                // row instead of throwing.
                unitList[viewUnit.ObjectID]= unitName;
            }
        }

        /// <summary>
        /// Returns the dictionary itself, so changes a caller makes show up in later lookups.
        /// </summary>
        public Dictionary<Guid,string> GetUnits(){ return unitList; }

        public string GetUnitName(Guid unitID)
        {
            if (unitList.Count == 0)
            {
                return "";
            }

            string unitName = "";

            // When the list is not empty but lacks unitID, TryGetValue sets unitName to null, so
            // callers get null here and "" only for an empty list.
            unitList.TryGetValue(unitID,out unitName);

            return unitName;
        }


        public Guid GetUnitID(string unitName)
        { 
            if (unitName == "" || unitList.Count == 0)
            {
                return Guid.Empty;
            }
            // A linear scan against the stored display text, so with includeDescription set a bare
            // "x" does not match "x(y)". If several IDs share the same text, the first one in
            // enumeration order wins.
            foreach (Guid unitID in unitList.Keys)
            {
                string symbol = "";
                unitList.TryGetValue(unitID, out symbol);
                if ( symbol== unitName)
                {
                    return unitID;
                }
            }

            return Guid.Empty;
        }
    }
     
}
