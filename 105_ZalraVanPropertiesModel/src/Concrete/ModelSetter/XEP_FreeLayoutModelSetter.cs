/*
 * Reads reinforcement from the EMD directory back into the active layout's free bar and free
 * stirrup managers. FillFreeData checks its arguments and clears both managers, then fills them
 * only when the free layout is active. Bars become one group with a free bar per stored bar. The
 * stored stirrup zone becomes one group holding a single free stirrup whose branches are built
 * from the zone's shapes. Each fill returns early when the reinforcement file reports no input,
 * and the new group is put into slot 0 of its manager.
 */
using System.Collections.Generic;
using System.Linq;
using ZalraVan.Model.Abstract.Reiforcement4Layout;
using ZalraVanProperties.Model.Abstract.FreeBars;
using ZalraVanProperties.Model.Abstract.FreeStirrups;
using ZalraVanProperties.Model.Abstract.Layouts;
using ZalraVanProperties.Model.Abstract.ModelSetter;
using ZalraVanProperties.Model.Extensions;
using ZalraVanProperties.Model.ResTrans;
using ZalraVanProperties.Model.Infrastructure;
using PrideLor.Extensions;
using PrideLor.Exceptions;
using XEP_Prism.Interfaces;
using JalteRex.EmdData.Inputs;
using JalteRex.EmdDirectory.Interface;

namespace ZalraVanProperties.Model.Concrete.ModelSetter {
    public class XEP_FreeLayoutModelSetter : IXEP_FreeLayoutModelSetter {
        private readonly IXEP_Resolver<IXEP_StirrupBranch> m_branchRes;
        private readonly string m_errorMesssage;
        /// <summary>
        /// The resolver supplies a new branch object for each stored shape.
        /// </summary>
        public XEP_FreeLayoutModelSetter( IXEP_Resolver<IXEP_StirrupBranch> branchRes ) {
            m_branchRes = branchRes;
            m_errorMesssage = Language.FREE_LAYOUT_MODEL_SETTER;
        }
        public void FillFreeData( IXEP_EmdDirectory emdDir, IXEP_ReinforcementLayout activeLayout ) {
            // A null directory or layout raises ArgumentException; the message joins the class
            // prefix with a case-specific text.
            XEP_Exceptions.CheckNull<System.ArgumentException>( m_errorMesssage + Language.FILL_FREE_EMD_DIR_NULL, emdDir );
            XEP_Exceptions.CheckBool<System.ArgumentException>( m_errorMesssage + Language.FILL_FREE_ACTIVE_LAYOUT_NULL,
              activeLayout == null );

            // Clearing comes before the active check, so with the free layout inactive both
            // managers end up empty.
            activeLayout.FreeBarsManager.Clear();
            activeLayout.FreeStirrupsManager.Clear();

            if (activeLayout.IsFreeLayoutActive) {
                // Each manager is checked for null with its own message, raising
                // InvalidOperationException, before it is filled.
                FillFreeBars( emdDir, XEP_Exceptions.CheckNullRet<System.InvalidOperationException, IXEP_FreeBarsPropertiesManager>(
                  m_errorMesssage + Language.FREE_BAR_MANAGER_NULL, activeLayout.FreeBarsManager ) );
                FillFreeStirrups( emdDir, XEP_Exceptions.CheckNullRet<System.InvalidOperationException, IXEP_FreeStirrupsPropertiesManager>(
                  m_errorMesssage + Language.FREE_STIRRUP_MANAGER_NULL, activeLayout.FreeStirrupsManager ) );
            }
        }

        private void FillFreeBars( IXEP_EmdDirectory emdDir, IXEP_FreeBarsPropertiesManager manager ) {
            if (!emdDir.ReinforcementFile.IsReinforcementInputed())
                return;
            var bars = emdDir.ReinforcementFile.GetBars( -1 );
            var fbGroup = manager.Resolve();
            foreach (IXEP_BarIO bar in bars) {
                var freeBar = fbGroup.Resolve();
                // The stored bar's X and Y become the section's Y and Z positions; detailing is
                // true only when IsDetailing equals 1.
                freeBar.PositionY = bar.X;
                freeBar.PositionZ = bar.Y;
                freeBar.BarDiameter = bar.D;
                freeBar.Detailing = bar.IsDetailing == 1;

                // The stored material reference is turned into a material name, the form the free
                // bar keeps.
                var mat = emdDir.MaterialEmdFile.GetMaterialName4MaterialIDOrName( bar.RefMaterial );
                freeBar.Material = mat;

                fbGroup.Items.AddCorrectlyWithID( freeBar, () => freeBar.PrepareName() );
            }
            manager.Items[0] = fbGroup;
        }

        private void FillFreeStirrups( IXEP_EmdDirectory emdDir, IXEP_FreeStirrupsPropertiesManager manager ) {
            if (!emdDir.ReinforcementFile.IsReinforcementInputed())
                return;

            var stirrupZone = emdDir.ReinforcementFile.GetStirrupZoneIO();
            // An invalid zone leaves the stirrup manager empty.
            if (!stirrupZone.IsValid())
                return;

            IList<IXEP_StirrupBranch> branches = new List<IXEP_StirrupBranch>();
            // Branch IDs follow shape order, starting at 0, so the first shape becomes branch 0.
            int id = 0;
            foreach (var shape in stirrupZone.Shapes) {
                var branch = m_branchRes.Resolve();
                branch.PrepareNameID( id );
                branch.Polygon.CreateFrom( new System.Windows.Media.PointCollection( shape ) );

                branches.Add( branch );
                id++;
            }

            var fsManager = manager.Resolve();
            var freeStirrup = fsManager.Resolve();

            // The zone does not carry branch distance or angle, so fixed values are used: 0 and
            // π/2 radians (90 degrees).
            freeStirrup.StirrupData.BranchDistance = 0;
            // A NumCut of 4 gives eFour; any other value, such as 2 or 0, gives eTwo.
            freeStirrup.StirrupData.CutsType = (stirrupZone.NumCut == 4) ? XEP_eNumberOfCutsType.eFour : XEP_eNumberOfCutsType.eTwo;
            freeStirrup.StirrupData.StirrupsDiameter = stirrupZone.StirrupDiameter;
            freeStirrup.StirrupData.Spacing = stirrupZone.Spacing;
            freeStirrup.StirrupData.Angle = System.Math.PI * 0.5;
            // Only the first detailing flag is read; an empty list yields false.
            freeStirrup.StirrupData.Detailing = stirrupZone.DetailingInfo.FirstOrDefault();
            freeStirrup.StirrupData.Material = emdDir.MaterialEmdFile.GetMaterialName4MaterialIDOrName( stirrupZone.RefMaterial );
            freeStirrup.StirrupData.Mandrel = stirrupZone.Mandrel;
            freeStirrup.Branches = branches;

            fsManager.Items.AddCorrectlyWithID( freeStirrup, () => freeStirrup.PrepareName() );
            manager.Items[0] = fsManager;

        }
    }
}
