namespace Dormebex.Talrinix.Logistics.DbCore.Catalogs
{
    using System;
    using System.Data;
    using Dormebex.Talrinix.Logistics.DbTools;

    // The material catalogs that CDatabase opens besides bricks, diameters and CAD factories. Each loads the
    // material elements of its family with the free-attribute tables its items use (see ICatalogInterfaces.cs).

    /// <summary>Insulation materials: density, length and width (double attributes) and a fixture (Guid attribute).</summary>
    public class MaterialInsulationMaterialMediator : MaterialBaseMediator
    {
        public MaterialInsulationMaterialMediator(CDatabase database)
            : base(database, MaterialFamily.InsulationMaterial, true, false, true, false)
        {
        }
    }

    /// <summary>Placement patterns: joint width and depth (double attributes) and a brick (Guid attribute).</summary>
    public class MaterialPlacementPatternMediator : MaterialBaseMediator
    {
        public MaterialPlacementPatternMediator(CDatabase database)
            : base(database, MaterialFamily.PlacementPatternMaterial, true, false, true, false)
        {
        }
    }

    /// <summary>Lattice girders: girder types and insertion mode (int attributes) and the sizes (double attributes).</summary>
    public class MaterialLatticeGirderMediator : MaterialBaseMediator
    {
        public MaterialLatticeGirderMediator(CDatabase database)
            : base(database, MaterialFamily.LatticeGirderMaterial, true, true, false, false)
        {
        }
    }

    /// <summary>Fixtures: numbers and flags (int), weights and sizes (double) and texts and formulas (string attributes).</summary>
    public class MaterialFixtureMediator : MaterialBaseMediator
    {
        public MaterialFixtureMediator(CDatabase database)
            : base(database, MaterialFamily.FixtureMaterial, true, true, false, true)
        {
        }

        /// <summary>
        /// Points each fixture kind of the export settings that is to be created at the fixture of its name in this
        /// catalog (a name that the catalog does not hold leaves the reference as it is), in the set's rows.
        /// </summary>
        public void SetFixtureAttributes(CAttribFileExportFixturesSet fixturesSet)
        {
            for (int i = 0; i < fixturesSet.Count; i++)
            {
                CAttribFileExportFixtures fixtures = fixturesSet[i];
                Guid id;
                if (fixtures.CreateWallUpstandsFixture && TryGetFixture(fixtures.NameWallUpstandsFixture, out id))
                    fixtures.WallUpstandsFixture = id;
                if (fixtures.CreatePouredJointsFixture && TryGetFixture(fixtures.NamePouredJointsFixture, out id))
                    fixtures.PouredJointsFixture = id;
                if (fixtures.CreateFormworkFixture && TryGetFixture(fixtures.NameFormworkFixture, out id))
                    fixtures.FormworkFixture = id;
                if (fixtures.CreateStirrupCagesFixture && TryGetFixture(fixtures.NameStirrupCagesFixture, out id))
                    fixtures.StirrupCagesFixture = id;
                if (fixtures.CreateLatticeGirdersFixture && TryGetFixture(fixtures.NameLatticeGirdersFixture, out id))
                    fixtures.LatticeGirdersFixture = id;
                // The set builds a new row object on every read, so the references go back into its row.
                fixturesSet.InsertUpdateDataRow(fixtures);
            }
        }

        private bool TryGetFixture(string name, out Guid id)
        {
            id = Guid.Empty;
            DataTable general = DataSet.Tables["tabAttribGeneral"];
            if (string.IsNullOrEmpty(name) || general == null)
                return false;
            foreach (DataRow row in general.Rows)
            {
                if (CDbTools.GetSafeStringEmpty(row["Name"]) == name)
                {
                    id = CDbTools.GetSafeGuid(row["ObjectID"]);
                    return true;
                }
            }
            return false;
        }
    }
}
