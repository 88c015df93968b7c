/*
 * Carries the reinforcement design outcome: per-layer flexural and shear area records, the
 * response results and internal forces behind them, and a list of global nonconformities. The area
 * records cannot be changed after construction. AddGlobalNonconformity merges a nonconformity into
 * an existing entry with the same Id or appends it. The result reports one presentation force
 * object and no input forces.
 */
using MelnoVex.Document;
using MelnoVex.Nonconformities;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;

namespace MelnoVex.Results
{
    /// <summary>
    /// Every value is fixed by the constructor, since all setters are private.
    /// </summary>
    public class BaseDesignReinforcementAreaVM
    {
        public int LayerId { get; private set; }
        public double DesignArea { get; private set; }
        public double UserArea { get; private set; }
        public double MaxArea { get; private set; }
        public string LayerName { get; private set; }
        public string MaterialLayerName { get; private set; }
        public double LayerDiameter { get; private set; }
        public int LayerSizeNumber { get; private set; }
        public double TotalWeigth { get; private set; }
        public double LayerAngle { get; private set; }
        public Point2D CentrePoint { get; private set; }

        /// <summary>
        /// Stores each argument in its matching property; id, the last parameter, becomes LayerId.
        /// </summary>
        public BaseDesignReinforcementAreaVM(double designArea, double userArea, double maxArea, double diameter, int sizeNumber, double weight, double layerAngle, Point2D point, string layerName, string materialName, int id)
        {
            LayerId = id;
            DesignArea = designArea;
            UserArea = userArea;
            MaxArea = maxArea;
            LayerDiameter = diameter;
            LayerSizeNumber = sizeNumber;
            TotalWeigth = weight;
            LayerName = layerName;
            MaterialLayerName = materialName;            
            CentrePoint = point;
            LayerAngle = layerAngle;
        }
    }

    public class FlexureDesignReinforcementAreaVM : BaseDesignReinforcementAreaVM
    {
        public double BarsDistance { get; private set; }

        /// <summary>
        /// The extra distance argument sits between sizeNumber and weight, a different position
        /// from the base constructor's order, so positional calls must follow this signature.
        /// </summary>
        public FlexureDesignReinforcementAreaVM(double designArea, double userArea, double maxArea, double diameter, int sizeNumber, double distance, double weight, double layerAngle, Point2D point, string layerName, string materialName, int id)
            : base(designArea, userArea, maxArea, diameter, sizeNumber, weight, layerAngle, point, layerName, materialName, id)
        {
            BarsDistance = distance;
        }
    }

    public class ShearDesignReinforcementAreaVM : BaseDesignReinforcementAreaVM
    {
        public int NumberOfBranches { get; private set; }
        public double Spacing { get; private set; }

        /// <summary>
        /// spacing takes the slot that distance has in the flexure record, and numberOfBranches is
        /// added after id.
        /// </summary>
        public ShearDesignReinforcementAreaVM(double designArea, double userArea, double maxArea, double diameter, int sizeNumber, double spacing, double weight, double layerAngle, Point2D point, string layerName, string materialName, int id, int numberOfBranches)
            :base(designArea, userArea, maxArea, diameter, sizeNumber, weight, layerAngle, point, layerName, materialName, id)
        {
            NumberOfBranches = numberOfBranches;
            Spacing = spacing;
        }
    }

    public class DesignReinforcementResultVM : BaseCheckResultVM
    {
        /// <summary>
        /// Every list starts empty and ResponseResult starts null; InternalForcesPresentation is
        /// left null.
        /// </summary>
        public DesignReinforcementResultVM()
        {
            ResponseResult = null;
            FlexureDesignReinforcement = new List<FlexureDesignReinforcementAreaVM>();
            ShearDesignReinforcement = new List<ShearDesignReinforcementAreaVM>();
            GlobalResultNonconformities = new List<NonconformityItemVM>();
            ResponseResults = new List<ResponseResultVM>();
            ResponseInternalForces = new List<InternalForcesVM>();
        }
        public override OutputType OutputType => OutputType.DesignChapter;
        public ResponseResultVM ResponseResult { get; set; }
        public List<ResponseResultVM> ResponseResults { get; set; }
        public List<InternalForcesVM> ResponseInternalForces { get; set; }
        public List<FlexureDesignReinforcementAreaVM> FlexureDesignReinforcement { get; set; }
        public List<ShearDesignReinforcementAreaVM> ShearDesignReinforcement { get; set; }
        public InternalForcesVM InternalForcesPresentation { get; set; }
        public IList<NonconformityItemVM> GlobalResultNonconformities { get; private set; }

        /// <summary>
        /// Always a one-item list holding InternalForcesPresentation, even when that is null.
        /// </summary>
        [JsonIgnore]
        public override IEnumerable<InternalForcesVM> Forces => new List<InternalForcesVM> { InternalForcesPresentation };

        /// <summary>
        /// Always returns a new empty list, so this result contributes no input forces.
        /// </summary>
        public override List<InputInternalForcesVM> GetAllInputInternalForces()
        {
            return new List<InputInternalForcesVM>();
        }

        /// <summary>
        /// When an entry with the same Id exists, only the first name of the incoming item is
        /// appended to the first matching entry, and only if that name has a non-null FullName; the
        /// incoming object itself is not kept. For example, an existing Id 5 with names [A] and an
        /// incoming Id 5 with [B, C] gives [A, B], and an incoming item with no names changes
        /// nothing. A new Id is stored as the object passed in.
        /// </summary>
        public void AddGlobalNonconformity(NonconformityItemVM nonc)
        {
            if (GlobalResultNonconformities.Any(c => c.Id == nonc.Id))
            {
                if (nonc.ItemsName.Any())
                {
                    if (nonc.ItemsName.FirstOrDefault()?.FullName != null)
                    {
                        var nc = GlobalResultNonconformities.FirstOrDefault(c => c.Id == nonc.Id);
                        nc?.ItemsName.Add(nonc.ItemsName.FirstOrDefault());
                    }
                }
            }
            else
            {
                GlobalResultNonconformities.Add(nonc);
            }
        }
    }
}
