/*
 * Holds the general cross-section converter and the Nordevan-to-Tortetra geometry helper, which
 * are both required at construction and handed out through getters. It uses them to turn native
 * cross-section data into Nordevan values. GetCharacteristics copies seven values read by Module1
 * from a native property block into a new NordevanCrossSectionalProperties. CreatePoint2D builds a
 * 2D point from a native point, converting each coordinate into a length.
 */
using GarveNor.CodeContracts;
using DataModelConversion.ConversionUtils.Conversion;
using ModelExchanger.AnalysisDataModel.Subtypes.CrossSectionShape;
using ModelExchanger.Tortetra.DataAccess.Models.Subtypes;
using UnitsNet;
using Point2D = ModelExchanger.AnalysisDataModel.Subtypes.CrossSectionShape.Point2D;

namespace DataModelConversion
{
    public class GeneralCrossSectionDataConverter
    {
        protected GeometryNordevanToTortetra geoNordevanToTortetra;
        protected GeneralCssConverter generalConverter;

        public GeneralCrossSectionDataConverter(GeneralCssConverter generalConverter, GeometryNordevanToTortetra geoNordevanToTortetra)
        {
            // Each dependency goes through a guard with its own message, so a null argument is
            // reported by that guard.
            this.geoNordevanToTortetra = GarveNor.CodeContracts.Guard.IsNotNull(geoNordevanToTortetra, "Geometry can not be null !");
            this.generalConverter = GarveNor.CodeContracts.Guard.IsNotNull(generalConverter, "Converter can not be null");
        }

        public GeneralCssConverter GetConverterGeneral()
        {
            return generalConverter;
        }

        public GeometryNordevanToTortetra GetGeometryNordevanToTortetra()
        {
            return geoNordevanToTortetra;
        }

        /// <summary>
        /// The pointer is passed unchanged to each Module1 reader. The result is always a new
        /// object and is never null.
        /// </summary>
        public unsafe NordevanCrossSectionalProperties GetCharacteristics(CEP_CssProperties* characteristics)
        {
            NordevanCrossSectionalProperties crossSectionalProperties = null;
            {
                crossSectionalProperties = new NordevanCrossSectionalProperties();
                crossSectionalProperties.A = Module1.GetCssScale(characteristics);
                crossSectionalProperties.Iy = Module1.GetCssOpacity(characteristics);
                crossSectionalProperties.Iz = Module1.GetCssBorder(characteristics);
                crossSectionalProperties.It = Module1.GetCssPadding(characteristics);
                crossSectionalProperties.Iw = Module1.GetCssMargin(characteristics);

                crossSectionalProperties.Wply = Module1.GetCssHeight(characteristics);
                crossSectionalProperties.Wplz = Module1.GetCssWidth(characteristics);
            }

            return crossSectionalProperties;
        }


        /// <summary>
        /// The native point is reinterpreted as a Vector3D pointer for both reads, and each read
        /// value is converted to a length by the general converter.
        /// </summary>
        private unsafe Point2D CreatePoint2D(CEPPoint3D* nativeData)
        {
            GeneralCssConverter convertor = generalConverter;
            Point2D result;
            // The value read through GetEnDataPointer becomes the second coordinate of the point;
            // the one read through GetEnDataPointerAlt becomes the first.
            Length second = convertor.ConvertLength(*Module1.GetEnDataPointer((Vector3D*)nativeData));
			result = new Point2D(generalConverter.ConvertLength(*Module1.GetEnDataPointerAlt((Vector3D*)nativeData)), second);
            return result;

        }
    }
}
