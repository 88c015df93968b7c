/*
 * Switches the active reinforcement layout to a new cross-section type. Run first records either
 * the layout's positions and longitudinal/shear data, or its free bar and free stirrup managers.
 * It then re-keys the active layout to the first matching longitudinal and shear layouts and
 * replaces the shapes with a default shape for the type. For an unrecognized type it finally
 * rebuilds or restores the free bars and stirrups. The three steps share the per-call fields,
 * which Run clears before it returns.
 */
namespace ZalraVanProperties.Model.Concrete.Shared
{
    using System.Linq;
    using System.Windows;

    using ZalraVanProperties.Model.Abstract.AutoSelection;
    using ZalraVanProperties.Model.Abstract.FreeBars;
    using ZalraVanProperties.Model.Abstract.FreeStirrups;
    using ZalraVanProperties.Model.Abstract.Layouts;
    using ZalraVanProperties.Model.Abstract.LayoutData.LongitudinalReinf;
    using ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf;
    using ZalraVanProperties.Model.Abstract.LayoutRepository;
    using ZalraVanProperties.Model.Abstract.Shared;
    using ZalraVanProperties.Model.Infrastructure;

    using ZalraVan.Model.Abstract.CrossSection;

    using PrideLor.Extensions;

    using XEP_SectionCheckInterfaces.Infrastructure;

    using XEP_Prism.Interfaces;

    /// <summary>
    /// CrossSectionTypeChangeProvider implementation.
    /// </summary>
    internal class XEP_CrossSectionTypeChangeProvider : IXEP_CrossSectionTypeChangeProvider
    {
        /// <summary>
        /// Gives the circle shape that is created and added when the new type is eCircle.
        /// </summary>
        private readonly IXEP_Resolver<IXEP_ShapeCircle> m_resShapeCircle;

        private readonly IXEP_Resolver<IXEP_ShapeRectangle> m_resShapeRect;

        /// <summary>
        /// Every default shape is created around this point, the origin.
        /// </summary>
        private readonly Point m_center;

        private readonly IXEP_FreeBarsPreparator m_freeBarMaker;

        private readonly IXEP_FreeStirrupsPreparator m_freeStirrupsMaker;

        /// <summary>
        /// Initializes a new instance of the <see cref="XEP_CrossSectionTypeChangeProvider"/> class.
        /// </summary>
        /// <param name="freeBarMaker">Free bar preparator.</param>
        /// <param name="freeStirrupsMaker">Free stirrup preparator.</param>
        /// <param name="resShapeRect">Resolver for IXEP_ShapeRectangle.</param>
        /// <param name="resShapeCircle">Resolver for IXEP_ShapeCircle.</param>
        public XEP_CrossSectionTypeChangeProvider(
            IXEP_FreeBarsPreparator freeBarMaker,
            IXEP_FreeStirrupsPreparator freeStirrupsMaker,
            IXEP_Resolver<IXEP_ShapeRectangle> resShapeRect,
            IXEP_Resolver<IXEP_ShapeCircle> resShapeCircle)
        {
            this.m_freeBarMaker = freeBarMaker;
            this.m_freeStirrupsMaker = freeStirrupsMaker;
            this.m_resShapeRect = resShapeRect;
            this.m_resShapeCircle = resShapeCircle;

            this.m_center = new Point(0, 0);
        }

        /// <summary>
        /// The per-call fields from here on are filled at the start of Run and read by
        /// PrepareReinforcement. They are reset at the end of Run, so nothing carries over between
        /// calls.
        /// </summary>
        private IXEP_LayoutReinfPositions m_possitions4Job;

        private IXEP_LongitudinalLayoutData m_longData;

        private IXEP_ShearReinforcementLayoutData m_shearData;

        private IXEP_FreeBarsPropertiesManager m_freeBarsManager;

        private IXEP_FreeStirrupsPropertiesManager m_freeStirrupsManager;

        /// <summary>
        /// Provide change logic from current <see cref="XEP_eCrossSectionType"/> to new one.
        /// </summary>
        /// <param name="manager">Manager.</param>
        /// <param name="crossSectionType">New type.</param>
        public void Run(IZalraVanPropertiesManager manager, XEP_eCrossSectionType crossSectionType)
        {
            // These values are captured before the key changes, so they describe the layout as it
            // was before the switch. With both data present, positions and data are kept so free
            // reinforcement can be generated from them; otherwise the existing free managers are
            // kept for reuse.
            if (manager.LayoutManager.ActiveLayout.LongData4Layout != null
                && manager.LayoutManager.ActiveLayout.ShearData4Layout != null)
            {
                this.m_possitions4Job = manager.LayoutManager.ActiveLayout.ReinfPositions;
                this.m_longData = manager.LayoutManager.ActiveLayout.LongData4Layout;
                this.m_shearData = manager.LayoutManager.ActiveLayout.ShearData4Layout;
                this.m_freeBarsManager = null;
                this.m_freeStirrupsManager = null;
            }
            else
            {
                this.m_possitions4Job = null;
                this.m_longData = null;
                this.m_shearData = null;
                this.m_freeBarsManager = manager.LayoutManager.ActiveLayout.FreeBarsManager;
                this.m_freeStirrupsManager = manager.LayoutManager.ActiveLayout.FreeStirrupsManager;
            }

            // PrepareShape reads the member type from the active layout's key, and
            // PrepareReinforcement writes to the active layout. Both therefore run after the key
            // has been prepared.
            this.PrepareActiveLayoutKey(manager, crossSectionType);
            this.PrepareShape(manager, crossSectionType);
            this.PrepareReinforcement(manager, crossSectionType);

            this.m_possitions4Job = null;
            this.m_longData = null;
            this.m_shearData = null;
            this.m_freeBarsManager = null;
            this.m_freeStirrupsManager = null;
        }

        private void PrepareActiveLayoutKey(
            IZalraVanPropertiesManager manager,
            XEP_eCrossSectionType crossSectionType)
        {
            // The new type and the layout names are set on the key object returned by the active
            // layout. That key is then passed to PrepareActiveLayout.
            var key = manager.LayoutManager.ActiveLayout.Key;

            key.CrossSectionType = crossSectionType;

            // Of all matching layouts, the one with the lowest ID is chosen. First throws if none
            // matches.
            var longLayout = manager.LayoutManager.LongLayoutData.Layouts.Items
                .Where(item => this.FindCondition(item.Value, key))
                .OrderBy(item => item.Value.ID).Select(item => item.Value).First();

            key.LongitudinalLayoutName = longLayout.Name;

            var shearLayout = manager.LayoutManager.ShearLayoutData.Layouts.Items
                .Where(item => this.FindCondition(item.Value, key))
                .OrderBy(item => item.Value.ID).Select(item => item.Value).First();

            key.ShearLayoutName = shearLayout.Name;

            manager.LayoutManager.PrepareActiveLayout(key);
        }

        /// <summary>
        /// If either the layout or the key is eUnrecognized, a match requires the same type, the
        /// same member type and a free layout. Otherwise it requires the same type, the same member
        /// type and a non-free layout. For example, key eRectangle with a free eRectangle layout
        /// gives false, while key eUnrecognized with a free eUnrecognized layout gives true.
        /// </summary>
        private bool FindCondition(
            IXEP_LongitudinalLayoutData layout,
            IXEP_LayoutKey key)
        {
            return layout.CrossSectionType == XEP_eCrossSectionType.eUnrecognized || key.CrossSectionType == XEP_eCrossSectionType.eUnrecognized
                ? layout.CrossSectionType == key.CrossSectionType &&
                  layout.MemberType == key.MemberType &&
                  layout.LayoutType == XEP_eLayoutType.eFreeLayout
                : layout.CrossSectionType == key.CrossSectionType &&
                  layout.MemberType == key.MemberType &&
                  layout.LayoutType != XEP_eLayoutType.eFreeLayout;
        }

        /// <summary>
        /// Same matching rule as the longitudinal overload, applied to shear layouts.
        /// </summary>
        private bool FindCondition(
            IXEP_ShearReinforcementLayoutData layout,
            IXEP_LayoutKey key)
        {
            return layout.CrossSectionType == XEP_eCrossSectionType.eUnrecognized || key.CrossSectionType == XEP_eCrossSectionType.eUnrecognized
                ? layout.CrossSectionType == key.CrossSectionType &&
                  layout.MemberType == key.MemberType &&
                  layout.LayoutType == XEP_eLayoutType.eFreeLayout
                : layout.CrossSectionType == key.CrossSectionType &&
                  layout.MemberType == key.MemberType &&
                  layout.LayoutType != XEP_eLayoutType.eFreeLayout;
        }

        private void PrepareShape(
            IZalraVanPropertiesManager manager,
            XEP_eCrossSectionType crossSectionType)
        {
            // The material is read from the first shape before any clearing, so the new shape
            // keeps it. This throws if the shape manager has no items.
            var material = manager.ShapeManager.Items.First().Value.Material;

            // Existing shapes are kept for eUnrecognized. The switch below adds nothing for that
            // type, so the old geometry stays in place.
            if (crossSectionType != XEP_eCrossSectionType.eUnrecognized)
            {
                manager.ShapeManager.Clear();
            }

            manager.ShapeManager.CrossSectionType = crossSectionType;
            manager.ShapeManager.MemberType = manager.LayoutManager.ActiveLayout.Key.MemberType;

            // Only eRectangle and eCircle add a shape; any other value leaves the shape manager as
            // cleared or unchanged.
            switch (crossSectionType)
            {
                case XEP_eCrossSectionType.eRectangle:
                    {
                        this.PrepareShape4Rectangle(manager, material);
                        break;
                    }

                case XEP_eCrossSectionType.eCircle:
                    {
                        var shape = this.m_resShapeCircle.Resolve();
                        shape.Create(this.m_center, 0.3, 72, material);

                        XEP_DictionaryExtenions.AddCorrectlyWithID(manager.ShapeManager.Items, shape, null);
                        break;
                    }
            }
        }

        /// <summary>
        /// The default rectangle depends on the member type: eBeamAsSlab is created with 1.0 and
        /// 0.2, every other member type with 0.3 and 0.5.
        /// </summary>
        private void PrepareShape4Rectangle(IZalraVanPropertiesManager manager, string material)
        {
            var shape = this.m_resShapeRect.Resolve();
            if (manager.LayoutManager.ActiveLayout.Key.MemberType == XEP_eMemberType.eBeamAsSlab)
            {
                shape.Create(this.m_center, 1.0, 0.2, material);
            }
            else
            {
                shape.Create(this.m_center, 0.3, 0.5, material);
            }

            XEP_DictionaryExtenions.AddCorrectlyWithID(manager.ShapeManager.Items, shape, null);
        }

        /// <summary>
        /// Acts only when switching to eUnrecognized. If positions were captured, new free bar and
        /// free stirrup managers are built from them and the captured data. If free managers were
        /// captured instead, they are put back. If neither was captured, the active layout is left
        /// as it is.
        /// </summary>
        private void PrepareReinforcement(
            IZalraVanPropertiesManager manager,
            XEP_eCrossSectionType crossSectionType)
        {
            if (crossSectionType != XEP_eCrossSectionType.eUnrecognized)
            {
                return;
            }

            if (this.m_possitions4Job != null)
            {
                // Uses the positions and data captured in Run before the key changed, not the ones
                // on the newly prepared layout.
                manager.LayoutManager.ActiveLayout.FreeBarsManager = this.m_freeBarMaker.Run(this.m_possitions4Job, this.m_longData);

                manager.LayoutManager.ActiveLayout.FreeStirrupsManager = this.m_freeStirrupsMaker.Run(this.m_possitions4Job, this.m_shearData);
            }
            else if (this.m_freeBarsManager != null
                     || this.m_freeStirrupsManager != null)
            {
                // Both managers are put back together, even if only one of them was non-null.
                manager.LayoutManager.ActiveLayout.FreeBarsManager = this.m_freeBarsManager;
                manager.LayoutManager.ActiveLayout.FreeStirrupsManager = this.m_freeStirrupsManager;
            }
        }
    }
}
