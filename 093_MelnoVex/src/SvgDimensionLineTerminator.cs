/*
 * Base for dimension line end markers: each is a scene that adds itself to the given parent scene
 * when constructed and defines its own rescaling.
 */
namespace MelnoVex
{
    public abstract class SvgDimensionLineTerminator : SvgScene, IScalableSvgElement
    {
        protected DimensionLineSetting dimensionLineSetting;

        protected SvgDimensionLineTerminator(SvgScene svgParentScene, DimensionLineSetting dimensionLineSetting, double sceneScale) : base(svgParentScene.SvgDefinitionList, sceneScale)
        {
            this.dimensionLineSetting = dimensionLineSetting;
            svgParentScene.Children.Add(this);
        }

        public abstract void Scale(float widthRatio);
    }
}
