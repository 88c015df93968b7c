namespace XEP_GeometryUtils.Implementation.ShapeRecognition
{
    /// <summary>
    /// Y grows upwards. A T is named by the side of its flange (eTop: the flange on top of the
    /// web). An L is named by the corner where its web ends, the web being the leg across the
    /// flange that lies on top or bottom (eBotLeft: the flange on top, the web below it on the
    /// left, like a Γ).
    /// </summary>
    public enum XEP_eShapeOrientation
    {
        eUndefined,
        eNone,
        eTop,
        eBottom,
        eLeft,
        eRight,
        eBotLeft,
        eBotRight,
        eTopLeft,
        eTopRight
    }

    public enum XEP_eGeomShapeType
    {
        eRectangle,
        eCircle,
        eTShape,
        eLShape
    }
}
