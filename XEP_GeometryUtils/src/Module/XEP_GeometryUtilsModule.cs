/*
 * Registers the geometry implementations with the Unity container under their interfaces. A single
 * recognizer class answers shape recognition, orientation recognition and both inner-rectangle
 * requests. Initialize does only this registration.
 */
using Microsoft.Practices.Prism.Modularity;
using Unity;
using XEP_GeometryUtils.Implementation.Geometry;
using XEP_GeometryUtils.Implementation.ShapeRecognition;
using XEP_GeometryUtils.Interfaces;
using XEP_GeometryUtils.Interfaces.ShapeManipulation;
using XEP_GeometryUtils.Interfaces.ShapeRecognition;
using XEP_Prism.Implementation;

namespace XEP_GeometryUtils.Module
{
    /// <summary>
    /// Registers the polygons, their serializer and the shape recognition.
    /// </summary>
    [Module(ModuleName = "XEP_GeometryUtilsModule")]
    public class XEP_GeometryUtilsModule : XEP_Module
    {
        /// <summary>
        /// No region manager is passed on, so this module cannot register views.
        /// </summary>
        public XEP_GeometryUtilsModule(IUnityContainer container)
            : base(container)
        {
        }

        public override void InitializeOnlyTypes()
        {
            RegisterType<IXEP_Polygon2D, XEP_Polygon2D>();
            RegisterType<IXEP_Polygon2DSerializer, XEP_Polygon2DSerializer>();
            RegisterType<IXEP_GeomShapeRecognizer, XEP_GeomShapeRecognizer>();
            // These registrations give no lifetime manager, so each resolve creates its own
            // recognizer instead of sharing one across the four interfaces.
            RegisterType<IXEP_ShapeOrientationRecognizer, XEP_GeomShapeRecognizer>();
            RegisterType<IXEP_InnerRectTManip, XEP_GeomShapeRecognizer>();
            RegisterType<IXEP_InnerRectLManip, XEP_GeomShapeRecognizer>();
        }

        public override void Initialize()
        {
            InitializeOnlyTypes();
        }
    }
}
