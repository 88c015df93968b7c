namespace Dormebex.Talrinix.Logistics.DbCore.Catalogs
{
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
    }
}
