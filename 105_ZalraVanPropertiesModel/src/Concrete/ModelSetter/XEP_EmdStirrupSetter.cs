/*
 * Builds a single stirrup-zone record from the active reinforcement layout and writes it to the
 * directory's reinforcement file. The standard layout goes first, taking its stirrup properties
 * from the first stirrup entry and its shapes from branch 0 of the unrounded positions. Free
 * stirrups from the first item of the first group then either start the zone or append their
 * branch shapes and flags to the standard one. The pending zone lives in m_stirrupZone between
 * these steps, so the standard fill must run before the free fill. If neither step produced a
 * zone, a zone with no shapes is written in its place.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using ZalraVan.Model.Abstract.Reiforcement4Layout;
using ZalraVanProperties.Model.Abstract.FreeStirrups;
using ZalraVanProperties.Model.Abstract.Layouts;
using ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf;
using ZalraVanProperties.Model.Abstract.ModelSetter;
using ZalraVanProperties.Model.Infrastructure;
using JalteRex.EmdData.Inputs;
using JalteRex.EmdDirectory.Interface;
using JalteRex.Infrastructure;

namespace ZalraVanProperties.Model.Concrete.ModelSetter {
    public class XEP_EmdStirrupSetter : XEP_EmdItemSetterBase, IXEP_EmdStirrupSetter {
        /// <summary>
        /// Every free-stirrup zone gets this cut count, whatever CutsType its own stirrup data
        /// holds.
        /// </summary>
        private const int c_numCutsFreeStirrups = 2;
        /// <summary>
        /// Zone built during the current Run; null means no step has produced one yet.
        /// </summary>
        private IXEP_StirrupZoneIO m_stirrupZone;

        public XEP_EmdStirrupSetter( IXEP_EmdDirectory emdDir )
          : base( emdDir ) { }

        /// <summary>
        /// The field is reset after writing so the next Run cannot append free branches to a zone
        /// left over from an earlier layout.
        /// </summary>
        public void Run( IXEP_ReinforcementLayout activeLayout ) {
            Fill4StandardLayout( activeLayout );
            Fill4FreeLayout( activeLayout );
            if (m_stirrupZone != null) {
                m_emdDir.ReinforcementFile.SetStirrupZoneIO( m_stirrupZone );
                m_stirrupZone = null;
            }
            else RemoveExistingStirrupZones();
        }

        /// <summary>
        /// Returns false when the base conditions fail or there is no shear data, but true even
        /// when the stirrup list is empty; in that case no zone is created.
        /// </summary>
        protected override bool Fill4StandardLayout( IXEP_ReinforcementLayout activelayout ) {
            if (!CheckConditions4StandardLayout( activelayout ) || activelayout.ShearData4Layout == null)
                return false;

            if (activelayout.ShearData4Layout.Stirrups.Items.Count() > 0)
                FillStirrupZone( activelayout );
            return true;
        }

        protected override void Fill4FreeLayout( IXEP_ReinforcementLayout activelayout ) { FillFreeStirrupZone( activelayout ); }

        private void FillStirrupZone( IXEP_ReinforcementLayout activelayout ) {
            // Only the first stirrup entry counts: its spacing, diameter, material, cuts and
            // mandrel apply to every shape in the zone.
            var standardStirrup = activelayout.ShearData4Layout.Stirrups.Items.Values.First();
            var stirrupZone = XEP_EmdFactory.CreateStirrupZoneIO();

            stirrupZone.Shapes = activelayout.ReinfPositions.StirrupsPositionsNoRounding.GetPointsFromBranches( 0 ).ToList();
            stirrupZone.Spacing = standardStirrup.Spacing;
            stirrupZone.StirrupDiameter = standardStirrup.StirrupsDiameter;
            stirrupZone.RefMaterial = m_emdDir.MaterialEmdFile.GetMaterialRef( standardStirrup.Material );
            stirrupZone.NumCut = GetNumCutFromCutsType( standardStirrup.CutsType );
            stirrupZone.Mandrel = standardStirrup.Mandrel;
            // Shapes come from StirrupsPositionsNoRounding branch 0, while the detailing flags are
            // counted over every item of StirrupsPositions.
            stirrupZone.DetailingInfo = CreateDetailingList4StandardLayout( activelayout, standardStirrup );
            stirrupZone.IsActiveInfo = activelayout.ReinfPositions.StirrupsPositionsNoRounding.GetIsActiveFlagsFromBranches( 0 ).ToList();

            m_stirrupZone = stirrupZone;
        }

        private void FillFreeStirrupZone( IXEP_ReinforcementLayout activelayout ) {
            if (!CheckFreeStirrupsProperties( activelayout.FreeStirrupsManager ))
                return;
            // Only the first free stirrup of the first group is used; the guard above makes both
            // First calls safe.
            var freeStirrup = activelayout.FreeStirrupsManager.Items.Values.First().Items.Values.First();

            // When a standard zone already exists, only the free branches are added; spacing,
            // diameter, material, cut count and mandrel stay those of the standard stirrup.
            if (m_stirrupZone == null)
                CreateFreeStirrupsZone( freeStirrup );
            else
                AddFreeBranchesIntoZone( freeStirrup );
        }

        /// <summary>
        /// True only when the manager exists, has at least one group, and its first group has at
        /// least one item.
        /// </summary>
        private bool CheckFreeStirrupsProperties( IXEP_FreeStirrupsPropertiesManager freeStirrupsManager ) {
            if (freeStirrupsManager == null ||
                  !freeStirrupsManager.Items.Any() ||
                  !freeStirrupsManager.Items.Values.First().Items.Any())
                return false;
            return true;
        }

        private void CreateFreeStirrupsZone( IXEP_FreeStirrupProperties fsProperties ) {
            var stirrupZone = XEP_EmdFactory.CreateStirrupZoneIO();
            stirrupZone.Shapes = ConverToShapes( fsProperties.Branches );
            stirrupZone.Spacing = fsProperties.StirrupData.Spacing;
            stirrupZone.StirrupDiameter = fsProperties.StirrupData.StirrupsDiameter;
            stirrupZone.RefMaterial = m_emdDir.MaterialEmdFile.GetMaterialRef( fsProperties.StirrupData.Material );
            stirrupZone.NumCut = GetNumCutsFreeStirrups();
            stirrupZone.Mandrel = fsProperties.StirrupData.Mandrel;
            stirrupZone.DetailingInfo = CreateDetailingList4FreeLayout( fsProperties.Branches );
            stirrupZone.IsActiveInfo = CreateIsActiveInfoList4FreeLayout( fsProperties.Branches );

            m_stirrupZone = stirrupZone;
        }

        private void AddFreeBranchesIntoZone( IXEP_FreeStirrupProperties fsProperties ) {
            // Shapes, DetailingInfo and IsActiveInfo grow together, one entry per branch, so index
            // i refers to the same branch in all three lists.
            m_stirrupZone.Shapes.AddRange( ConverToShapes( fsProperties.Branches ) );
            m_stirrupZone.DetailingInfo.AddRange( fsProperties.Branches.Select( b => b.IsDetailing ) );
            m_stirrupZone.IsActiveInfo.AddRange( CreateIsActiveInfoList4FreeLayout( fsProperties.Branches ) );
        }

        private void RemoveExistingStirrupZones() {
            var emptys = XEP_EmdFactory.CreateStirrupZoneIO();
            emptys.Shapes = new List<List<Point>>();
            m_emdDir.ReinforcementFile.SetStirrupZoneIO( emptys );
        }

        /// <summary>
        /// One point list per branch polygon, in branch order, which keeps shapes aligned with the
        /// flag lists built from the same branches.
        /// </summary>
        private List<List<Point>> ConverToShapes( IList<IXEP_StirrupBranch> branchList ) {
            var shape = new List<List<Point>>();
            foreach (var branch in branchList) {
                var points = branch.Polygon.Points.ToList();
                shape.Add( points );
            }
            return shape;
        }

        /// <summary>
        /// eTwo maps to 2 and eFour maps to 4; any other value is passed to XEP_Exceptions.Throw
        /// with a NotSupportedException.
        /// </summary>
        private int GetNumCutFromCutsType( XEP_eNumberOfCutsType numCutsType ) {
            switch (numCutsType) {
            case XEP_eNumberOfCutsType.eTwo:
                return 2;
            case XEP_eNumberOfCutsType.eFour:
                return 4;
            default:
                PrideLor.Exceptions.XEP_Exceptions.Throw<System.NotSupportedException>( ResTrans.Language.UNSUPPORTED_NUMBER_CUTS );
                return 2;
            }
        }

        private List<bool> CreateIsActiveInfoList4FreeLayout( IList<IXEP_StirrupBranch> branchList ) {
            var list = new List<bool>();
            foreach (var branch in branchList)
                list.Add( branch.IsActive );
            return list;
        }

        private List<bool> CreateDetailingList4FreeLayout( IList<IXEP_StirrupBranch> branchList ) {
            var list = new List<bool>();
            foreach (var branch in branchList)
                list.Add( branch.IsDetailing );
            return list;
        }

        /// <summary>
        /// One flag per position item, each a copy of the stirrup's Detailing value; for example,
        /// groups holding 2 and 3 items give five equal flags.
        /// </summary>
        private List<bool> CreateDetailingList4StandardLayout( IXEP_ReinforcementLayout activelayout,
          IXEP_StirrupData stirrupData ) {
            var detList = new List<bool>();
            var isDetailing = stirrupData.Detailing;
            for (int i = 0; i < activelayout.ReinfPositions.StirrupsPositions.Items.Count; i++)
                activelayout.ReinfPositions.StirrupsPositions.Items[i].ForEach( item => detList.Add( isDetailing ) );
            return detList;
        }
        private int GetNumCutsFreeStirrups() { return c_numCutsFreeStirrups; }
    }
}
