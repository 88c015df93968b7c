// The update service's record types (generated proxy types that were missing), written from their use in the
// service contract: no caller reads a field of them, and no server is called.
namespace User.SDF_InfoService
{
    [System.Serializable]
    [System.Xml.Serialization.SoapType(Namespace = "urn:DefaultNamespace")]
    public class PATCHDETAILRECORD { }

    [System.Serializable]
    [System.Xml.Serialization.SoapType(Namespace = "urn:DefaultNamespace")]
    public class DOWNLOADDETAILRECORD { }

    [System.Serializable]
    [System.Xml.Serialization.SoapType(Namespace = "urn:DefaultNamespace")]
    public class PATCHINFORMATIONRECORD { }

    [System.Serializable]
    [System.Xml.Serialization.SoapType(Namespace = "urn:DefaultNamespace")]
    public class DOWNLOADINFORMATIONRECORD { }
}
