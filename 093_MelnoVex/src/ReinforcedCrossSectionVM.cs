/*
 * Holds the parts of a reinforced cross-section in separate lists: concrete and shear-lag
 * components, tendon ducts, post-tensioned, unbonded and pre-tensioned tendons, reinforcement
 * layers, bars and stirrups. Lookups on tendons and reinforcement match Id together with OwnerId,
 * the Id of the owning component, while concrete components are matched by Id alone. The NonActive
 * flag ties the class together: the SetUnused methods set it, and Properties and the
 * active-component bounding box leave flagged items out. AllComponents merges the main lists into
 * a new list, and SetMaterial searches it for a material already in use.
 */
using System.Collections.Generic;
using System.Linq;

namespace MelnoVex
{
    public class ReinforcedCrossSectionVM
    {
        /// <summary>
        /// Starts with empty lists, no mesh or composite part, the linear concrete model, a zero
        /// transformation angle and eRightZright; IsComposite keeps its default of false.
        /// </summary>
        public ReinforcedCrossSectionVM()
        {
            Name = "";
            Components = new List<CrossSectionComponentVM>();
            ShearLagComponents = new List<CrossSectionComponentVM>();
            TendonDucts = new List<TendonDuctVM>();
            PostTendons = new List<PostTendonVM>();
            UnbondedTendons = new List<UnbondedPostTendonVM>();
			PreTendons = new List<PreTendonVM>();
            ReinforcementLayers = new List<ReinforcementLayerVM>();
			ShearLagReinforcementLayers = new List<ReinforcementLayerVM>();
			ReinforcementBars = new List<ReinforcementBarVM>();
            ShearLagReinforcementBars = new List<ReinforcementBarVM>();
            Stirrups = new List<StirrupVM>();
            Mesh = null;
            MeshTriangles = new CrossSectionMeshTrianglesVM();
            ExposureClasses = new CrossSectionExposureClassVM();
            ExposureFactors = new CrossSectionExposureFactorVM();
            ConcreteModelType = IxveTix.EConcreteModelType.eLinear;
            CompositeCss = null;
            TransformationAngle = 0d;
            CoordinateSystem = ECoordinateSystem.eRightZright;
        }

        /// <summary>
        /// Each list is a new List built from the source list, so adding or removing items leaves
        /// the source alone, but the items are the same objects, so setting NonActive or Material
        /// on one shows in both. Mesh is always null on the copy, and MeshTriangles and
        /// CompositeCss are copied only when present.
        /// </summary>
        public ReinforcedCrossSectionVM(ReinforcedCrossSectionVM sourceModel)
        {
            Name = sourceModel.Name;
            Components = new List<CrossSectionComponentVM>(sourceModel.Components);
            ShearLagComponents = new List<CrossSectionComponentVM>(sourceModel.ShearLagComponents);
            TendonDucts = new List<TendonDuctVM>(sourceModel.TendonDucts);
            PostTendons = new List<PostTendonVM>(sourceModel.PostTendons);
            UnbondedTendons = new List<UnbondedPostTendonVM>(sourceModel.UnbondedTendons);
            PreTendons = new List<PreTendonVM>(sourceModel.PreTendons);
            ReinforcementLayers = new List<ReinforcementLayerVM>(sourceModel.ReinforcementLayers);
            ShearLagReinforcementLayers = new List<ReinforcementLayerVM>(sourceModel.ShearLagReinforcementLayers);
            ReinforcementBars = new List<ReinforcementBarVM>(sourceModel.ReinforcementBars);
            ShearLagReinforcementBars = new List<ReinforcementBarVM>(sourceModel.ShearLagReinforcementBars);
            Stirrups = new List<StirrupVM>(sourceModel.Stirrups);
            Mesh = null;
            MeshTriangles = sourceModel.MeshTriangles != null ? new CrossSectionMeshTrianglesVM(sourceModel.MeshTriangles) : null;
            ExposureClasses = new CrossSectionExposureClassVM(sourceModel.ExposureClasses);
            ExposureFactors = new CrossSectionExposureFactorVM(sourceModel.ExposureFactors);
            ConcreteModelType = sourceModel.ConcreteModelType;
            CompositeCss = sourceModel.CompositeCss != null ? new CrossSectionCompositeComponentVM(sourceModel.CompositeCss) : null;
            IsComposite = sourceModel.IsComposite;
            TransformationAngle = sourceModel.TransformationAngle;
            CoordinateSystem = sourceModel.CoordinateSystem;
        }

        /// <summary>
        /// Finds the item a strain/stress result refers to by switching on the result's runtime
        /// type and searching the matching list. Concrete results match on Id only, all others on
        /// Id and OwnerId. The cast uses as, so the result is null when nothing matches, when the
        /// item is not a T, or when the result type has no case.
        /// </summary>
        public T GetExtremeComponent<T>(Results.StrainStressResultVM obj) where T : class
        {
            T res;
            switch (obj)
            {
                case Results.StrainStressResultConcreteVM sr:
                    res = Components.Find(x => x.Id == sr.Id) as T;
                    break;
                case Results.StrainStressResultReinforcemenLayerVM sr:
                    res = ReinforcementLayers.Find(x => x.Id == sr.Id && x.OwnerId == sr.OwnerId) as T;
                    break;
                case Results.StrainStressResultReinforcemenBarVM sr:
                    res = ReinforcementBars.Find(x => x.Id == sr.Id && x.OwnerId == sr.OwnerId) as T;
                    break;
                case Results.StrainStressResultPostTendonVM sr:
                    res = PostTendons.Find(x => x.Id == sr.Id && x.OwnerId == sr.OwnerId) as T;
                    break;
                case Results.StrainStressResultUnbondedTendonVM sr:
                    res = UnbondedTendons.Find(x => x.Id == sr.Id && x.OwnerId == sr.OwnerId) as T;
                    break;
                case Results.StrainStressResultPreTendonVM sr:
                    res = PreTendons.Find(x => x.Id == sr.Id && x.OwnerId == sr.OwnerId) as T;
                    break;
                default:
                    res = null;
                    break;
            }
            return res;
        }

        public string Name { get; set; }

        public List<CrossSectionComponentVM> Components { get; set; }
		
		public List<CrossSectionComponentVM> ShearLagComponents { get; set; }

        public CrossSectionCompositeComponentVM CompositeCss { get; set; }

        public List<TendonDuctVM> TendonDucts { get; set; }

        public List<PostTendonVM> PostTendons { get; set; }

        public List<UnbondedPostTendonVM> UnbondedTendons { get; set; }

        public List<PreTendonVM> PreTendons { get; set; }

        public List<ReinforcementLayerVM> ReinforcementLayers { get; set; }

		public List<ReinforcementLayerVM> ShearLagReinforcementLayers { get; set; }
		
		public List<ReinforcementBarVM> ReinforcementBars { get; set; }
		
		public List<ReinforcementBarVM> ShearLagReinforcementBars { get; set; }

        public List<StirrupVM> Stirrups { get; set; }

        /// <summary>
        /// These corners span every concrete component, inactive ones included; the
        /// ActiveComponents versions below skip NonActive components.
        /// </summary>
        public Point2D LeftBottomPoint { get => GetLeftBottomPoint(Components); }

        public Point2D RightTopPoint { get => GetRightTopPoint(Components); }

        public Point2D LeftBottomPointActiveComponents { get => GetLeftBottomPoint(GetActiveComponent()); }

        public Point2D RightTopPointActiveComponents { get => GetRightTopPoint(GetActiveComponent()); }

        public CrossSectionMeshVM Mesh { get; set; }

        public CrossSectionMeshTrianglesVM MeshTriangles { get; set; }

        public CrossSectionExposureClassVM ExposureClasses { get; set; }
        public CrossSectionExposureFactorVM ExposureFactors { get; set; }

        public IxveTix.EConcreteModelType ConcreteModelType { get; set; }

        public bool IsComposite { get; set; }

        public double TransformationAngle { get; set; }
        public ECoordinateSystem CoordinateSystem { get; set; }

        /// <summary>
        /// A given material wins; otherwise the material of the first item in AllComponents whose
        /// material has Id materialId is reused. Returns false and leaves item.Material unchanged
        /// when material is null and no item uses that Id. For example, with material null and Id
        /// 4, if no concrete component uses 4 but a post tendon and a bar do, the post tendon's
        /// instance is taken, because tendons come before bars.
        /// </summary>
        public bool SetMaterial(BaseItemVM item, BaseMaterialVm material, int materialId)
        {
            if (material != null)
            {
                item.Material = material;
            }
            else if (AllComponents.Exists(c => c.Material != null && c.Material.Id == materialId))
            {
                item.Material = AllComponents.Find(c => c.Material != null && c.Material.Id == materialId).Material;
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Lists only non-null, active items, in the order concrete, post, unbonded and pre
        /// tendons, layers, bars, stirrups. Tendon ducts and the shear-lag lists are not included.
        /// </summary>
        public IList<IPropertiesLineVM> Properties()
        {
            var result = new List<IPropertiesLineVM>();
            result.AddRange(Components.Where(c => c != null && !c.NonActive));
            result.AddRange(PostTendons.Where(c => c != null && !c.NonActive));
            result.AddRange(UnbondedTendons.Where(c => c != null && !c.NonActive));
            result.AddRange(PreTendons.Where(c => c != null && !c.NonActive));
            result.AddRange(ReinforcementLayers.Where(c => c != null && !c.NonActive));
            result.AddRange(ReinforcementBars.Where(c => c != null && !c.NonActive));
            result.AddRange(Stirrups.Where(c => c != null && !c.NonActive));
            return result;
        }

        /// <summary>
        /// Builds a new list on each access, so adding to it does not change the cross-section.
        /// Tendon ducts and shear-lag lists are left out, and the order decides which match
        /// SetMaterial finds first.
        /// </summary>
        public List<BaseItemVM> AllComponents
        {
            get
            {
                var components = new List<BaseItemVM>();
                components.AddRange(Components);
                components.AddRange(PostTendons);
                components.AddRange(UnbondedTendons);
                components.AddRange(PreTendons);
                components.AddRange(ReinforcementBars);
                components.AddRange(ReinforcementLayers);
                components.AddRange(Stirrups);
                return components;
            }
        }

        /// <summary>
        /// Searches post, then unbonded, then pre-tensioned tendons and returns the first match on
        /// Id and OwnerId, or null when none has that pair.
        /// </summary>
        public TendonVM GetTendonVM(int tendonId, int ownerId)
        {
            var postTendon = PostTendons.Find(c => c.Id == tendonId && c.OwnerId == ownerId);
            if (postTendon != null) return postTendon;
            var unbondedTendon = UnbondedTendons.Find(c => c.Id == tendonId && c.OwnerId == ownerId);
            if (unbondedTendon != null) return unbondedTendon;
            var res = PreTendons.Find(c => c.Id == tendonId && c.OwnerId == ownerId);
            if (res == null) res = null;
            return res;
        }

        /// <summary>
        /// ePostTendon searches PostTendons, and every other item type searches PreTendons. The
        /// result is null when no tendon has the extreme component's Id and owner Id.
        /// </summary>
        public TendonVM GetTendonVM4Fatigue(Results.TendonFatigueData tendon)
        {
            TendonVM res;
            if (tendon.Data.ResultType == Results.RfTBaseData.EItemType.ePostTendon)
            {
                res = PostTendons.Find(x => x.Id == tendon.Data.IdExtremeComponent && x.OwnerId == tendon.Data.IdOwnerExtreme);
            }
            else
            {
                res = PreTendons.Find(x => x.Id == tendon.Data.IdExtremeComponent && x.OwnerId == tendon.Data.IdOwnerExtreme);
            }

            return res;
        }

        /// <summary>
        /// Bars are searched before layers, so when both have the same Id and OwnerId the bar's
        /// material is returned; null when neither matches.
        /// </summary>
        public BaseMaterialVm GetReinfMaterial(int reinfId, int ownerId)
        {
            var reinBar = ReinforcementBars.Find(c => c.Id == reinfId && c.OwnerId == ownerId);
            if (reinBar != null) return reinBar.Material;
            var reinLa = ReinforcementLayers.Find(c => c.Id == reinfId && c.OwnerId == ownerId);
            if (reinLa != null) return reinLa.Material;
            return null;
        }

        /// <summary>
        /// Looks up a concrete component by Id alone, and an unknown Id is ignored without error.
        /// </summary>
        public void SetComponentAge(int id, double age)
        {
            var comp = Components.Find(c => c.Id == id);
            if (comp != null) comp.Age = age;
        }

        /// <summary>
        /// Same lookup as SetComponentAge; when nothing matches, nothing changes.
        /// </summary>
        public void SetComponentMaterial(int id, BaseMaterialVm material)
        {
            var comp = Components.Find(c => c.Id == id);
            if (comp != null) comp.Material = material;
        }

        /// <summary>
        /// Switches off a concrete component together with the reinforcement layers, stirrups and
        /// tendon ducts whose OwnerId is its Id. Reinforcement bars and tendons owned by it keep
        /// their NonActive state; tendons are switched off one at a time through the SetUnused
        /// tendon methods. An unknown Id changes nothing.
        /// </summary>
        public void SetUnusedComponent(int id)
        {
            var comp = Components.Find(c => c.Id == id);
            if (comp != null)
            {
                comp.NonActive = true;

                foreach(var crl in ReinforcementLayers.Where(c=>c.OwnerId == id).ToList())
                {
                    crl.NonActive = true;
                }

                foreach (var crl in Stirrups.Where(c => c.OwnerId == id).ToList())
                {
                    crl.NonActive = true;
                }

                foreach (var crl in TendonDucts.Where(c => c.OwnerId == id).ToList())
                {
                    crl.NonActive = true;
                }
            }
        }

        /// <summary>
        /// Marks one post tendon, found by Id and OwnerId, as inactive; when nothing matches,
        /// nothing changes.
        /// </summary>
        public void SetUnusedPostTendon(int id, int ownerId)
        {
            var comp = PostTendons.Find(c => c.Id == id && c.OwnerId == ownerId);
            if (comp != null) comp.NonActive = true;
        }

        public void SetUnusedUnbTendon(int id, int ownerId)
        {
            var comp = UnbondedTendons.Find(c => c.Id == id && c.OwnerId == ownerId);
            if (comp != null) comp.NonActive = true;
        }

        public void SetUnusedPreTendon(int id, int ownerId)
        {
            var comp = PreTendons.Find(c => c.Id == id && c.OwnerId == ownerId);
            if (comp != null) comp.NonActive = true;
        }

        private IList<CrossSectionComponentVM> GetActiveComponent()
        {
            var res = Components.Where(c => !c.NonActive).ToList();
            return res;
        }

        /// <summary>
        /// Takes the minimum X and the minimum Y separately, so the corner need not lie on any
        /// outline: left-bottom points (0, 5) and (2, 1) give (0, 1). An empty list returns a
        /// default Point2D.
        /// </summary>
        private Point2D GetLeftBottomPoint(IList<CrossSectionComponentVM> components)
        {
            if (!components.Any())
            {
                return new Point2D();
            }

            var x = components.Min(c => c.Outline.LeftBottomPoint.X);
            var y = components.Min(c => c.Outline.LeftBottomPoint.Y);

            Point2D result = new Point2D(x, y);

            return result;
        }

        /// <summary>
        /// Mirrors GetLeftBottomPoint, using the maximum X and maximum Y of the outlines' right-top
        /// points.
        /// </summary>
        private Point2D GetRightTopPoint(IList<CrossSectionComponentVM> components)
        {
            if (!components.Any())
            {
                return new Point2D();
            }
            var x = components.Max(c => c.Outline.RightTopPoint.X);
            var y = components.Max(c => c.Outline.RightTopPoint.Y);

            Point2D result = new Point2D(x, y);

            return result;
        }
    }
}
