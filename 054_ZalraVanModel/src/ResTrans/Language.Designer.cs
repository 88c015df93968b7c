namespace ZalraVan.Model.ResTrans {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Language {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Language() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ZalraVan.Model.ResTrans.Language", typeof(Language).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вставьте первую вершину фигуры.
        /// </summary>
        public static string CREATE_POLYGON_FIRST {
            get {
                return ResourceManager.GetString("CREATE_POLYGON_FIRST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Центр окружности:.
        /// </summary>
        public static string SHAPE_GEN_CREATE_CIRC_CENTER {
            get {
                return ResourceManager.GetString("SHAPE_GEN_CREATE_CIRC_CENTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Количество составляющих 2d полилинию окружности:.
        /// </summary>
        public static string SHAPE_GEN_CREATE_CIRC_PARTS_COUNTS {
            get {
                return ResourceManager.GetString("SHAPE_GEN_CREATE_CIRC_PARTS_COUNTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Радиус окружности:.
        /// </summary>
        public static string SHAPE_GEN_CREATE_CIRC_RADIUS {
            get {
                return ResourceManager.GetString("SHAPE_GEN_CREATE_CIRC_RADIUS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Высота прямоугольника:.
        /// </summary>
        public static string SHAPE_GEN_CREATE_RECT_HEIGHT {
            get {
                return ResourceManager.GetString("SHAPE_GEN_CREATE_RECT_HEIGHT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ширина прямоугольника:.
        /// </summary>
        public static string SHAPE_GEN_CREATE_RECT_WIDTH {
            get {
                return ResourceManager.GetString("SHAPE_GEN_CREATE_RECT_WIDTH", resourceCulture);
            }
        }
    }
}
