using System.Collections.Generic;
using System.Windows;
using JalteRex.EmdData.Inputs.Abstract;

namespace JalteRex.EmdFiles.Interface
{
    /// <summary>
    /// CrossSection.emd: the cross-sections of the member's sections (geometry, components with
    /// shapes, characteristics and construction stages).
    /// </summary>
    public interface IXEP_CrossSectionEmdFile : IXEP_BaseEmdFile
    {
        void PrepareDocument(int sectionID);
        void SaveGeometry(List<KeyValuePair<string, string>> items);
        void SaveShape(List<Point> points);
        void SaveFibres(List<Point> fibres);
        List<Point> GetShape();
        int GetFormCode();
        double GetWidth();
        double GetHeight();
        double GetGeometryAttribute(string key);
        bool GetIsPhased();
        IXEP_ShapesIO GetShapes();
        IXEP_PresenceInStagesIO GetConStages();
    }
}
