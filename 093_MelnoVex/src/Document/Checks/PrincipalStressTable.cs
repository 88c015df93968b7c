/*
 * Reports at most two principal-stress rows: the largest maximum principal stress and the smallest
 * minimum principal stress, each picked only among stress points whose normal stress is at most
 * zero. PrincipalStressLineVM holds one picked point with its component name, envelope label,
 * extreme tag and coordinates. PrincipalStressTable joins components to stress points, picks the
 * two extremes, labels them V1 and V2 and writes them as rows. If either principal result type or
 * either extreme is missing, the table gets no rows.
 */
using System.Collections.Generic;
using System.Linq;
using IxveTix;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class PrincipalStressLineVM
    {
        public PrincipalStressLineVM()
        {
        }

        /// <summary>
        /// Copies display values at construction: Y_Coordination takes point.Y and Z_Coordination
        /// takes point.X. The other setters are private, so only StringPoint can change later.
        /// </summary>
        public PrincipalStressLineVM(double stress, Point2D point, BaseItemVM baseItemVM,
            VALTETIAString envelope, VALTETIAString extreme)
        {
            Component = baseItemVM.PresentationNameWithName;
            Envelope = envelope;
            Extreme = extreme;
            Y_Coordination = point.Y;
            Z_Coordination = point.X;
            Stress = stress;
            Point = point;
        }

        public VALTETIAString Component { get; private set; }

        public VALTETIAString Envelope { get; private set; }

        private string stringPoint = string.Empty;

        /// <summary>
        /// The setter prefixes "V", so assigning "1" stores "V1"; assigning the read-back value
        /// again would give "VV1".
        /// </summary>
        public string StringPoint
        {
            get => stringPoint;
            set => stringPoint = "V" + value;
        }

        public double Y_Coordination { get; private set; }

        public double Z_Coordination { get; private set; }

        public VALTETIAString Extreme { get; private set; }

        public double Stress { get; private set; }

        public Point2D Point { get; private set; }
    }

    public class PrincipalStressTable : HtmlTable
    {
        public PrincipalStressTable(DocumentSettings documentSettings,
            Variables variables,
            ReinforcedCrossSectionVM reinforcedCrossSectionVM,
            LinearStressResultVM linearStressResultVM,
            VALTETIAString title)
            : base(documentSettings, variables, title)
        {
            // Find returns the first result of this type; any later result of the same type is
            // ignored.
            var maxResult = linearStressResultVM.AllLinearStressResults.Find(c => c.ResultTypeId == ELinearStressResultTypeId.Max_Stress_Principal);

            var minResult = linearStressResultVM.AllLinearStressResults.Find(c => c.ResultTypeId == ELinearStressResultTypeId.Min_Stress_Principal);

            if (maxResult == null || minResult == null)
            {
                return;
            }

            // The join keeps only points whose component id matches a component and whose normal
            // stress passes Numeric.IsLessOrEqual against 0. Unlike the points tables, the label
            // always joins the combination and extreme names. Both queries are deferred until
            // MinBy/MaxBy enumerate them.
            var minTraction = from comp in reinforcedCrossSectionVM!.Components
                              join ssp in minResult.PrincipalStressResult!.StressPoints!.Where(x => Numeric.IsLessOrEqual(x.NormalStress, 0))
                              on comp.Id equals ssp.ComponentId
                              select new PrincipalStressLineVM(ssp.MinPrincipalStress, ssp.Point, comp, minResult.InternalForces!.CombiName + " " + minResult.InternalForces.ExtremeName, "min".DoesNotTranslate());

            var maxTraction = from comp in reinforcedCrossSectionVM!.Components
                              join ssp in maxResult.PrincipalStressResult!.StressPoints!.Where(x => Numeric.IsLessOrEqual(x.NormalStress, 0))
                              on comp.Id equals ssp.ComponentId
                              select new PrincipalStressLineVM(ssp.MaxPrincipalStress, ssp.Point, comp, maxResult.InternalForces!.CombiName + " " + maxResult.InternalForces.ExtremeName, "max".DoesNotTranslate());

            var results = new List<PrincipalStressLineVM>();

            // For these reference-type elements MinBy/MaxBy return null on an empty sequence; on
            // ties the first element found is kept.
            var mintrac = minTraction.MinBy(x => x.Stress);
            var maxtrac = maxTraction.MaxBy(x => x.Stress);

            // If one side has no candidate, no rows are written, even when the other side found a
            // point.
            if (mintrac == null || maxtrac == null)
            {
                return;
            }

            // The maximum is added first, so it is always row V1 and the minimum row V2.
            maxtrac.StringPoint = "1";
            results.Add(maxtrac);

            mintrac.StringPoint = "2";
            results.Add(mintrac);

            foreach (var result in results)
            {
                var row = new Cells(new List<IDocumentValue>
                {
                    new DocumentStringValue(variables.Variable(EnumVariable.Component), result.Component),
                    new DocumentStringValue(variables.Variable(EnumVariable.Name), result.Envelope),
                    new DocumentStringValue(variables.Variable(EnumVariable.Point), result.StringPoint.DoesNotTranslate()),
                    new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Y_Coordination), result.Y_Coordination),
                    new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Z_Coordination), result.Z_Coordination),
                    new DocumentStringValue(variables.Variable(EnumVariable.Extreme), result.Extreme),
                    new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Stress), result.Stress)
                });

                AddRow(new Row(row));
            }
        }
    }
}
