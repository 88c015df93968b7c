using System;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    /// <summary>
    /// Contains the names of the arguments, which &lt; <see cref="IArgumentsValueProvider"/> &gt; can use.
    /// </summary>
    public class ArgumentsProviderNames
    {
        /// <summary>
        /// Name of the throught element number specifide parameter.
        /// </summary>
        public const string ARG_ELEMENT_NR = "ElementNr";
        /// <summary>
        /// Format of the throught element number specifide parameter.
        /// </summary>
        public const string FORMAT_ELEMENT_NR = "{" + ARG_ELEMENT_NR + "}";
        /// <summary>
        /// Name of the throught element name specifide parameter.
        /// </summary>
        public const string ARG_ELEMENT_NAME = "ElementName";
        /// <summary>
        /// Format of the throught element name specifide parameter.
        /// </summary>
        public const string FORMAT_ELEMENT_NAME = "{" + ARG_ELEMENT_NAME + "}";
        /// <summary>
        /// Name of the throught element date specifide parameter.
        /// </summary>
        public const string ARG_ELEMENT_DATE = "ElementDate";
        /// <summary>
        /// Format of the throught element date specifide parameter.
        /// </summary>
        public const string FORMAT_ELEMENT_DATE = "{0}" + ARG_ELEMENT_DATE + ":{1}" + "{2}";
        /// <summary>
        /// Name of the throught element weight specifide parameter.
        /// </summary>
        public const string ELEMENT_WEIGHT_ARG = "Weight";
        /// <summary>
        /// Format of the throught element weight specifide parameter.
        /// </summary>
        public const string ELEMENT_WEIGHT_FORMAT = "{" + ELEMENT_WEIGHT_ARG + "}";
        /// <summary>
        /// Name of the throught piece number specifide parameter.
        /// </summary>
        public const string ARG_BED_NR = "PaletteNr";
        /// <summary>
        /// Format of the throught piece number specifide parameter.
        /// </summary>
        public const string FORMAT_BED_NR = "{" + ARG_BED_NR + "}";
        /// <summary>
        /// Name of the throught piece name specifide parameter.
        /// </summary>
        public const string ARG_BED_NAME = "PaletteName";
        /// <summary>
        /// Format of the throught piece name specifide parameter.
        /// </summary>
        public const string FORMAT_BED_NAME = "{" + ARG_BED_NAME + "}";
        /// <summary>
        /// Name of the throught piece date specifide parameter.
        /// </summary>
        public const string ARG_BED_DATE = "PaletteDate";
        /// <summary>
        /// Format of the throught bed date specifide parameter.
        /// </summary>
        public const string FORMAT_BED_DATE = "{0}" + ARG_BED_DATE + ":{1}" + "{2}";
        /// <summary>
        /// Name of the throught project name specifide parameter.
        /// </summary>
        public const string ARG_PROJECT_NAME = "ProjectName";
        /// <summary>
        /// Format of the throught project name specifide parameter.
        /// </summary>
        public const string FORMAT_PROJECT_NAME = "{" + ARG_PROJECT_NAME + ":s5}";
        /// <summary>
        /// Name of the throught project component specifide parameter.
        /// </summary>
        public const string ARG_PROJECT_COMPONENT = "ProjectComponent";
        /// <summary>
        /// Format of the throught project component specifide parameter.
        /// </summary>
        public const string FORMAT_PROJECT_COMPONENT = "{" + ARG_PROJECT_COMPONENT + "}";
        /// <summary>
        /// Name of the throught drawing number specifide parameter.
        /// </summary>
        public const string ARG_DRAWING_NR = "DrawingNr";
        /// <summary>
        /// Format of the throught drawing number specifide parameter.
        /// </summary>
        public const string FORMAT_DRAWING_NR = "{" + ARG_DRAWING_NR + "}";
        /// <summary>
        /// Name of the throught drawing name specifide parameter.
        /// </summary>
        public const string ARG_DRAWING_NAME = "DrawingName";
        /// <summary>
        /// Format of the throught drawing name specifide parameter.
        /// </summary>
        public const string FORMAT_DRAWING_NAME = "{" + ARG_DRAWING_NAME + "}";
        /// <summary>
        /// Name of the throught fileset name specifide parameter.
        /// </summary>
        public const string ARG_FILESET_NAME = "FilesetName";
        /// <summary>
        /// Format of the throught fileset name specifide parameter.
        /// </summary>
        public const string FORMAT_FILESET_NAME = "{" + ARG_FILESET_NAME + "}";
        /// <summary>
        /// Name of the throught component ID specifide parameter.
        /// </summary>
        public const string ARG_COMPONENT_ID = "ComponentID";
        /// <summary>
        /// Format of the throught component ID specifide parameter.
        /// </summary>
        public const string FORMAT_COMPONENT_ID = "{" + ARG_COMPONENT_ID + "}";
        /// <summary>
        /// Name of the throught piece index specifide parameter.
        /// </summary>
        public const string ARG_PIECE_INDEX = "PieceIndex";
        /// <summary>
        /// Format of the throught piece index specifide parameter.
        /// </summary>
        public const string FORMAT_PIECE_INDEX = "{" + ARG_PIECE_INDEX + "}";
        /// <summary>
        /// Name of the throught order number specifide parameter.
        /// </summary>
        public const string ARG_ORDER_NUMBER = "OrderNumber";
        /// <summary>
        /// Format of the throught order number specifide parameter.
        /// </summary>
        public const string FORMAT_ORDER_NUMBER = "{" + ARG_ORDER_NUMBER + "}";
        /// <summary>
        /// Name of the throught element floor level specifide parameter.
        /// </summary>
        public const string ARG_FLOOR_LEVEL = "FloorLevel";
        /// <summary>
        /// Format of the throught element floor level specifide parameter.
        /// </summary>
        public const string FORMAT_FLOOR_LEVEL = "{" + ARG_FLOOR_LEVEL + "}";
        /// <summary>
        /// Name of the throught element ObjectID specifide parameter.
        /// </summary>
        public const string ARG_OBJECT_ID = "ObjectID";
        /// <summary>
        /// Format of the throught element ObjectID specifide parameter.
        /// </summary>
        public const string FORMAT_OBJECT_ID = "{" + ARG_OBJECT_ID + "}";
        /// <summary>
        /// Name of the throught sequence number specifide parameter.
        /// </summary>
        public const string ARG_SEQUENCE_NR = "Lfd.Nr.";
        /// <summary>
        /// Format of the throught sequence number specifide parameter.
        /// </summary>
        public const string FORMAT_SEQUENCE_NR = "{" + ARG_SEQUENCE_NR + ":d10}";

        #region label text dataset specific fields
        /// <summary>
        /// Name of the throught label text dataset element number argument.
        /// </summary>
        public const string MARK_NUMBER_ARG = "MarkNr";
        /// <summary>
        /// Format of the throught label text dataset element number argument.
        /// </summary>
        public const string MARK_NUMBER_FORMAT = "{" + MARK_NUMBER_ARG + "}";
        /// <summary>
        /// Name of the throught label text dataset element name argument.
        /// </summary>
        public const string NAME_ARG = "Name";
        /// <summary>
        /// Format of the throught label text dataset element name argument.
        /// </summary>
        public const string NAME_FORMAT = "{" + NAME_ARG + "}";
        /// <summary>
        /// Name of the throught label text dataset element type argument.
        /// </summary>
        public const string TYPE_ARG = "Type";
        /// <summary>
        /// Fromat of the throught label text dataset element type argument.
        /// </summary>
        public const string TYPE_FORMAT = "{" + TYPE_ARG + "}";
        /// <summary>
        /// Name of the throught label text dataset element productionX argument.
        /// </summary>
        public const string PRODUCTION_X_ARG = "ProdX";
        /// <summary>
        /// Format of the throught label text dataset element productionX argument.
        /// </summary>
        public const string PRODUCTION_X_FORMAT = "{" + PRODUCTION_X_ARG + "}";
        /// <summary>
        /// Name of the throught label text dataset element productionY argument.
        /// </summary>
        public const string PRODUCTION_Y_ARG = "ProdY";
        /// <summary>
        /// Format of the throught label text dataset element productionY argument.
        /// </summary>
        public const string PRODUCTION_Y_FORMAT = "{" + PRODUCTION_Y_ARG + "}";
        /// <summary>
        /// Name of the throught label text dataset element productionZ argument.
        /// </summary>
        public const string PRODUCTION_Z_ARG = "ProdZ";
        /// <summary>
        /// Format of the throught label text dataset element productionZ argument.
        /// </summary>
        public const string PRODUCTION_Z_FORMAT = "{" + PRODUCTION_Z_ARG + "}";
        /// <summary>
        /// Name of the throught label text dataset element deliveryX argument.
        /// </summary>
        public const string DELIVERY_X_ARG = "DelvX";
        /// <summary>
        /// Format of the throught label text dataset element deliveryX argument.
        /// </summary>
        public const string DELIVERY_X_FORMAT = "{" + DELIVERY_X_ARG + "}";
        /// <summary>
        /// Name of the throught label text dataset element deliveryY argument.
        /// </summary>
        public const string DELIVERY_Y_ARG = "DelvY";
        /// <summary>
        /// Format of the throught label text dataset element deliveryY argument.
        /// </summary>
        public const string DELIVERY_Y_FORMAT = "{" + DELIVERY_Y_ARG + "}";
        /// <summary>
        /// Name of the throught label text dataset element deliveryZ argument.
        /// </summary>
        public const string DELIVERY_Z_ARG = "DelvZ";
        /// <summary>
        /// Format of the throught label text dataset element deliveryZ argument.
        /// </summary>
        public const string DELIVERY_Z_FORMAT = "{" + DELIVERY_Z_ARG + "}";
        #endregion
    }
}
