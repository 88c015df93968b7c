/*
 * Tests the section editor's model services, its XML and file serialisation and the start-up
 * screen's status bar without creating any WPF view. CreateEditorContainer gives each test its own
 * Unity container, in which the Prism resolvers, application info and a dialog service are
 * registered before eight modules register their types. The model tests resolve services from it,
 * write an object out and read it into a fresh instance. The member and cover code test uses only
 * static helpers, and the status bar test composes its service through MEF from a single type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using BeldaNia.Entity4Draw.Module;
using JalteRex.EmdFiles.Interface;
using Microsoft.Practices.Prism.Regions;
using PrideLor.Info;
using PrideLor.Services;
using RalviFen.Section.Module;
using StartUpScreen.ViewModel;
using Unity;
using Unity.Resolution;
using XEP_DrawFramework.Canvas.Module;
using XEP_DrawFramework.Shared.Module;
using XEP_GeometryUtils.Implementation.ShapeRecognition;
using XEP_GeometryUtils.Module;
using XEP_Interfaces;
using XEP_Prism.Implementation;
using XEP_Prism.Module;
using XEP_SectionCheckInterfaces.Infrastructure;
using ZalraVan.Model.Abstract.CrossSection;
using ZalraVan.Model.Abstract.Reiforcement4Layout;
using ZalraVan.Model.Abstract.Shared;
using ZalraVan.Model.Module;
using ZalraVan.UI.Module;
using ZalraVanProperties.Model.Abstract.FreeBars;
using ZalraVanProperties.Model.Abstract.FreeStirrups;
using ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf;
using ZalraVanProperties.Model.Abstract.LayoutRepository;
using ZalraVanProperties.Model.Abstract.Layouts;
using ZalraVanProperties.Model.Abstract.Serialization;
using ZalraVanProperties.Model.Concrete.Recognizer.Helpers;
using ZalraVanProperties.Model.Module;
using Xunit;

namespace SectionCheck.Tests
{
    /// <summary>
    /// The section editor's modules (054, 043, 105, 021, 051 on the drawing framework and the
    /// geometry utilities) and the start-up screen's status bar. Their WPF views, geometry and
    /// drawing cannot run under Mono, which has no PresentationCore: what is tested here stays
    /// clear of them.
    /// </summary>
    public class SectionEditorTests
    {
        /// <summary>
        /// A new container on each call, so singletons created in one test are not seen by another.
        /// </summary>
        private static UnityContainer CreateEditorContainer()
        {
            var container = new UnityContainer();
            XEP_PrismModule.RegistrResolvers(container);
            container.RegisterInstance<IXEP_AplicationInfo>(new XEP_AplicationInfo(true, false, false));
            // Registered as one instance, so every editor service that asks for the dialog service
            // shares it.
            container.RegisterInstance<IXEP_DialogService>(new OBVOLOR_ModalDialogServiceMoq());
            // One region manager is shared by the two modules that take one.
            var regions = new RegionManager();
            XEP_Module[] modules =
            {
                new XEP_GeometryUtilsModule(container), new XEP_DrawFrameworkSharedModule(container),
                new OBVOLOR_DrawFrameworkCanvasModule(container), new ZalraVanModelModule(container),
                new BeldaNiaEntity4DrawModule(container), new ZalraVanPropertiesModule(container),
                new RalviFenSectionModule(container, regions), new ZalraVanModuleUI(container, regions)
            };
            // Only InitializeOnlyTypes is called, in array order, so types are registered without
            // the view creation of a full Initialize.
            foreach (XEP_Module module in modules)
            {
                module.InitializeOnlyTypes();
            }
            return container;
        }

        [Fact]
        public void EditorModules_RegisterTheModelServices_SharedAsSingletons()
        {
            UnityContainer container = CreateEditorContainer();

            var drawModel = container.Resolve<IZalraVanManager>();

            // The manager resolves to the same instance each time, so its ShapeManager is shared
            // too.
            Assert.Same(drawModel, container.Resolve<IZalraVanManager>());
            Assert.Same(drawModel.ShapeManager, container.Resolve<IZalraVanManager>().ShapeManager);
            Assert.Equal(XEP_eCrossSectionType.eUnrecognized, container.Resolve<IXEP_ShapeManager>().CrossSectionType);
            // Resolved directly, IXEP_ShapeManager gives a new instance on each call, starting as
            // eUnrecognized; only the one held by the manager is shared.
            Assert.NotSame(container.Resolve<IXEP_ShapeManager>(), container.Resolve<IXEP_ShapeManager>());
        }

        [Fact]
        public void LayoutKey_WrittenAndReadBack_KeepsTypesNamesAndOrientation()
        {
            UnityContainer container = CreateEditorContainer();
            var key = container.Resolve<IXEP_LayoutKey>();
            XElement xml = XElement.Parse("<LayoutKey MemberType=\"eBeam\" CrossSectionType=\"eLShape\" LongitudinalLayoutName=\"L1\" ShearLayoutName=\"S1\"><Icon Orientation=\"eBotLeft\" /></LayoutKey>");

            // The key is filled from the XML, written out with CreateXmlElement and read into a
            // fresh key, so the assertions check the full round trip.
            key.ReadXmlElement(xml);
            var copy = container.Resolve<IXEP_LayoutKey>();
            copy.ReadXmlElement(key.CreateXmlElement());

            Assert.Equal(XEP_eMemberType.eBeam, copy.MemberType);
            Assert.Equal(XEP_eCrossSectionType.eLShape, copy.CrossSectionType);
            // CssOrientation is cast to the L-shape orientation interface because the key's
            // cross-section type is eLShape; eBotLeft counts as a left orientation.
            Assert.Equal(XEP_eShapeOrientation.eBotLeft, ((IXEP_ShapeOrientation4L)copy.CssOrientation).Orientation);
            Assert.True(((IXEP_ShapeOrientation4L)copy.CssOrientation).IsLeft());
            Assert.False(copy.IsFreeLayout());
            copy.ShearLayoutName = string.Empty;
            // The key counts as a free layout once its shear layout name is empty; with S1 set it
            // does not.
            Assert.True(copy.IsFreeLayout());
            // An element without the expected attributes is refused with an ArgumentException
            // instead of leaving a half-filled key.
            Assert.Throws<ArgumentException>(() => copy.ReadXmlElement(new XElement("Key")));
        }

        [Fact]
        public void FreeBars_WrittenAndReadBack_KeepTheirIdsAndNames()
        {
            UnityContainer container = CreateEditorContainer();
            var bars = container.Resolve<IXEP_FreeBarsPropertiesManager>();
            // Two bars are added to group 0 with the same material and different flags; the
            // expected IDs 0 and 1 and the names B0 and B1 match in order.
            bars.AddBar(0, "B500B", false);
            bars.AddBar(0, "B500B", true);

            var copy = container.Resolve<IXEP_FreeBarsPropertiesManager>();
            copy.ReadXmlElement(bars.CreateXmlElement());

            // Keys and names are sorted before comparing, so the test does not rely on the order
            // of the dictionary.
            Assert.Equal(new[] { 0, 1 }, copy.Items[0].Items.Keys.OrderBy(id => id));
            Assert.Equal(new[] { "B0", "B1" }, copy.Items[0].Items.Values.Select(bar => bar.Name).OrderBy(name => name));
        }

        [Fact]
        public void FreeStirrups_WrittenAndReadBack_KeepTheirIdsAndNames()
        {
            UnityContainer container = CreateEditorContainer();
            var stirrups = container.Resolve<IXEP_FreeStirrupsPropertiesManager>();
            // Two stirrups with no branches, differing only in their third argument, are added to
            // group 0; the expected names S0 and S1 match the IDs.
            stirrups.AddStirrup(0, "B500B", 90, new List<IXEP_StirrupBranch>());
            stirrups.AddStirrup(0, "B500B", 45, new List<IXEP_StirrupBranch>());

            var copy = container.Resolve<IXEP_FreeStirrupsPropertiesManager>();
            copy.ReadXmlElement(stirrups.CreateXmlElement());

            Assert.Equal(new[] { 0, 1 }, copy.Items[0].Items.Keys.OrderBy(id => id));
            Assert.Equal(new[] { "S0", "S1" }, copy.Items[0].Items.Values.Select(stirrup => stirrup.Name).OrderBy(name => name));
        }

        /// <summary>
        /// A layout whose longitudinal part is a free layout keeps only its shear part; it is saved
        /// with an empty longitudinal part.
        /// </summary>
        [Fact]
        public void ReinfLayout_WithOnlyAShearPart_IsSavedAndLoaded()
        {
            UnityContainer container = CreateEditorContainer();
            // The position calculator works on WPF points, which Mono lacks; saving does not use it.
            var noCalculator = new ParameterOverride("positionCalculator", null);
            var layout = container.Resolve<IXEP_ReinforcementLayout>(noCalculator);
            layout.Key = container.Resolve<IXEP_LayoutKey>();
            layout.ShearData4Layout = container.Resolve<IXEP_ShearReinforcementLayoutData>();
            var serializer = container.Resolve<IXEP_ReinfLayoutSerializer>();
            // GetTempFileName creates an empty file, which Save writes over; the finally block
            // deletes it even if Save or Load throws.
            string file = Path.GetTempFileName();
            try
            {
                serializer.Save(layout, file);

                // Load returns a success flag, asserted here on a fresh layout read from the saved
                // file.
                Assert.True(serializer.Load(container.Resolve<IXEP_ReinforcementLayout>(noCalculator), file));
            }
            finally
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// The member and cover codes that the layouts write into the EMD read back as the same
        /// kinds; kinds without a code are refused.
        /// </summary>
        [Fact]
        public void MemberAndCoverCodes_RoundTrip_AndUnknownKindsThrow()
        {
            foreach (var member in new[] { XEP_eMemberType.eBeam, XEP_eMemberType.eColumn, XEP_eMemberType.eRib, XEP_eMemberType.eBeamAsSlab })
            {
                // Each member kind is turned into its integer code and back and must come out as
                // the same kind.
                Assert.Equal(member, XEP_SectionCheckInterfaces.Extensions.XEP_eMemberTypeExtensions.GetMemberTypeFromInt(XEP_RecognizeHelper.GetMemberType(member)));
            }
            // eRib writes the same EMD string as a beam, so the string alone does not tell the two
            // apart.
            Assert.Equal("Beam", XEP_RecognizeHelper.GetMemberTypeEmdString(XEP_eMemberType.eRib));
            Assert.Equal("BeamSlab", XEP_RecognizeHelper.GetMemberTypeEmdString(XEP_eMemberType.eBeamAsSlab));
            // A wall has no code and is refused with NotImplementedException rather than mapped to
            // a default.
            Assert.Throws<NotImplementedException>(() => XEP_RecognizeHelper.GetMemberType(XEP_eMemberType.eWall));
            foreach (var cover in new[] { XEP_eTypeOfCover.eAuto, XEP_eTypeOfCover.eUser })
            {
                Assert.Equal(cover, XEP_RecognizeHelper.GetCoverTypeFromInt(XEP_RecognizeHelper.GetIntFromCoverType(cover)));
            }
            // Cover codes round-trip for the auto and user kinds; the integer 2 has no kind and
            // throws.
            Assert.Throws<NotImplementedException>(() => XEP_RecognizeHelper.GetCoverTypeFromInt(2));
        }

        /// <summary>
        /// The start-up screen's status bar, as MEF composes it: left items before right ones,
        /// separated, and a removed item takes its separator along.
        /// </summary>
        [Fact]
        public void StatusBar_KeepsLeftItemsBeforeRightOnes_WithSeparators()
        {
            // The service type is looked up by its full name in the assembly that holds
            // MainWindowViewModel and handed to MEF as the only type in the catalog.
            var catalog = new TypeCatalog(typeof(MainWindowViewModel).Assembly.GetType("StartUpScreen.ViewModel.StatusBarService"));
            var statusBar = new CompositionContainer(catalog).GetExportedValue<XEP_IStatusBarService>();
            var right = new XEP_StatusBarBasicItem { Type = XEP_StatusBarBasicItemType.eText, RightAlignment = true };
            var left1 = new XEP_StatusBarBasicItem { Type = XEP_StatusBarBasicItemType.eText };
            var left2 = new XEP_StatusBarBasicItem { Type = XEP_StatusBarBasicItemType.eText };

            // The right-aligned item is added first and left2 twice; the expected order puts left
            // items before the right one, and the second add of left2 adds nothing.
            statusBar.Add(right);
            statusBar.Add(left1);
            statusBar.Add(left2);
            statusBar.Add(left2);

            // Separators are mapped to null for the comparison, so the expected list reads left1,
            // separator, left2, right.
            Assert.Equal(new[] { left1, null, left2, right }, statusBar.Items.Select(item => item.Type == XEP_StatusBarBasicItemType.eSeparator ? null : item));
            // Remove returns true the first time and false once the item is gone; the separator
            // next to left2 goes with it.
            Assert.True(statusBar.Remove(left2));
            Assert.False(statusBar.Remove(left2));
            Assert.Equal(new[] { left1, right }, statusBar.Items);
        }
    }
}
