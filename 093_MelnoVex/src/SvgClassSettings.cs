/*
 * Base for the styling settings of SVG elements: it holds one ClassValue and turns it into the
 * value of the class attribute. Each case writes the enum name as lowercase words joined by
 * hyphens, split at each capital. For example, reinforcementBarReferenceCircle becomes
 * reinforcement-bar-reference-circle.
 */
using System;

namespace MelnoVex
{
    public abstract class SvgClassSettings
    {
        /// <summary>
        /// Attribute name returned by ClassAttributeName, the same for every subclass.
        /// </summary>
        private const string _classAttributeName = "class";
        private readonly ClassValue _classValue;

        /// <summary>
        /// The value is stored as given, and nothing checks it until ClassAttributeValue is read.
        /// </summary>
        protected SvgClassSettings(ClassValue classValue)
        {
            _classValue = classValue;
        }

        public string ClassAttributeName => _classAttributeName;
        /// <summary>
        /// Computed on each access, so an unmapped ClassValue throws here rather than in the
        /// constructor.
        /// </summary>
        public string ClassAttributeValue => GetClassAttributeValue(_classValue);
        public ClassValue ClassValue => _classValue;

        /// <summary>
        /// Protected and parameterised, so subclasses can map ClassValue values other than their
        /// own with the same table.
        /// </summary>
        protected string GetClassAttributeValue(ClassValue classValue)
        {
            switch (classValue)
            {
                case ClassValue.outerOutline:
                    return "outer-outline";
                case ClassValue.compressedArea:
                    return "compressed-area";
                case ClassValue.tensionedArea:
                    return "tensioned-area";
                case ClassValue.reinforcementBar:
                    return "reinforcement-bar";
                case ClassValue.reinforcementSet:
                    return "reinforcement-set";
                case ClassValue.shearReinforcement:
                    return "shear-reinforcement";
                case ClassValue.reinforcementBarReferenceCircle:
                    return "reinforcement-bar-reference-circle";
                case ClassValue.reinforcementBarReferenceLine:
                    return "reinforcement-bar-reference-line";
                case ClassValue.reinforcementBarReferenceText:
                    return "reinforcement-bar-reference-text";
                case ClassValue.tendon:
                    return "tendon";
                case ClassValue.duct:
                    return "duct";
                case ClassValue.dimensionLine:
                    return "dimension-line";
                case ClassValue.dimensionText:
                    return "dimension-text";
                case ClassValue.localAxis:
                    return "local-axis";
                case ClassValue.localAxisLabel:
                    return "local-axis-label";
                case ClassValue.globalAxis:
                    return "global-axis";
                case ClassValue.vertex:
                    return "vertex";
                case ClassValue.textVertex:
                    return "text-vertex";
                case ClassValue.textPictureStress:
                    return "text-picture-stress";
                case ClassValue.textPictureStrain:
                    return "text-picture-strain";
                case ClassValue.textOutlineStress:
                    return "text-outline-stress";
                case ClassValue.textOutlineStrain:
                    return "text-outline-strain";
                case ClassValue.textTendonStrain:
                    return "text-tendon-strain";
                case ClassValue.textTendonStress:
                    return "text-tendon-stress";
                case ClassValue.textReinforcementSetStrain:
                    return "text-reinforcement-set-strain";
                case ClassValue.textReinforcementSetStress:
                    return "text-reinforcement-set-stress";
                case ClassValue.textReinforcementBarStrain:
                    return "text-reinforcement-bar-strain";
                case ClassValue.textReinforcementBarStress:
                    return "text-reinforcement-bar-stress";
                case ClassValue.gridLines:
                    return "grid-lines";
                case ClassValue.gridLinesMinor:
                    return "grid-lines-minor";
                case ClassValue.gridLabels:
                    return "grid-labels";
                case ClassValue.interactionCurve:
                    return "interaction-curve";
                case ClassValue.axes:
                    return "axes";
                case ClassValue.axesLabels:
                    return "axes-labels";
                // A digit stays attached to the word before it, so markerRd1 becomes marker-rd1.
                case ClassValue.markerRd1:
                   return "marker-rd1";
                case ClassValue.markerRd2:
                    return "marker-rd2";
                case ClassValue.markerEd:
                   return "marker-ed";
                case ClassValue.markerLabel:
                   return "marker-label";
                case ClassValue.markerLabelSubscript:
                   return "marker-label-subscript";
                case ClassValue.markerLabelEd:
                    return "marker-label-ed";
                case ClassValue.markerLabelEdSubscript:
                    return "marker-label-ed-subscript";
                // Any ClassValue without a case, including any new enum member, throws
                // ArgumentOutOfRangeException. A new member needs its own case here before its
                // class attribute is read.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
