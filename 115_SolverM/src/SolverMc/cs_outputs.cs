using System;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;

namespace SolverMc
{
/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
public class output {
    
    private manager_output currentField;
    
    private manager_output completeField;
    
    private string guidField;

    private static System.Xml.Serialization.XmlSerializer serializer;
    
    public output() {
        this.completeField = new manager_output();
        this.currentField = new manager_output();
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public manager_output current {
        get {
            return this.currentField;
        }
        set {
            this.currentField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public manager_output complete {
        get {
            return this.completeField;
        }
        set {
            this.completeField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string guid {
        get {
            return this.guidField;
        }
        set {
            this.guidField = value;
        }
    }

    private static System.Xml.Serialization.XmlSerializer Serializer {
        get {
            if ((serializer == null)) {
                serializer = new System.Xml.Serialization.XmlSerializer(typeof(output));
            }
            return serializer;
        }
    
        }
    
    /// <summary>
    /// Serializes current output object into an XML document
    /// </summary>
    /// <returns>string XML value</returns>
    public virtual string Serialize() {
        System.IO.StreamReader streamReader = null;
        System.IO.MemoryStream memoryStream = null;
        try {
            memoryStream = new System.IO.MemoryStream();
            Serializer.Serialize(memoryStream, this);
            memoryStream.Seek(0, System.IO.SeekOrigin.Begin);
            streamReader = new System.IO.StreamReader(memoryStream);
            return streamReader.ReadToEnd();
        }
        finally {
            if ((streamReader != null)) {
                streamReader.Dispose();
            }
            if ((memoryStream != null)) {
                memoryStream.Dispose();
            }
        }
    }
    
    /// <summary>
    /// Deserializes workflow markup into an output object
    /// </summary>
    /// <param name="xml">string workflow markup to deserialize</param>
    /// <param name="obj">Output output object</param>
    /// <param name="exception">output Exception value</param>
    /// <returns>true if this XmlSerializer can deserialize the object; otherwise, false</returns>
    public static bool Deserialize(string xml, out output obj, out System.Exception exception) {
        exception = null;
        obj = null;
        try {
            obj = Deserialize(xml);
            return true;
        }
        catch (System.Exception ex) {
            exception = ex;
            return false;
        }
    }
    
    public static bool Deserialize(string xml, out output obj) {
        System.Exception exception = null;
        return Deserialize(xml, out obj, out exception);
    }
    
    public static output Deserialize(string xml) {
        System.IO.StringReader stringReader = null;
        try {
            stringReader = new System.IO.StringReader(xml);
            return ((output)(Serializer.Deserialize(System.Xml.XmlReader.Create(stringReader))));
        }
        finally {
            if ((stringReader != null)) {
                stringReader.Dispose();
            }
        }
    }
    
    /// <summary>
    /// Serializes current output object into file
    /// </summary>
    /// <param name="fileName">full path of outupt xml file</param>
    /// <param name="exception">output Exception value</param>
    /// <returns>true if can serialize and save into file; otherwise, false</returns>
    public virtual bool SaveToFile(string fileName, out System.Exception exception) {
        exception = null;
        try {
            SaveToFile(fileName);
            return true;
        }
        catch (System.Exception e) {
            exception = e;
            return false;
        }
    }
    
    public virtual void SaveToFile(string fileName) {
        System.IO.StreamWriter streamWriter = null;
        try {
            string xmlString = Serialize();
            System.IO.FileInfo xmlFile = new System.IO.FileInfo(fileName);
            streamWriter = xmlFile.CreateText();
            streamWriter.WriteLine(xmlString);
            streamWriter.Close();
        }
        finally {
            if ((streamWriter != null)) {
                streamWriter.Dispose();
            }
        }
    }
    
    /// <summary>
    /// Deserializes xml markup from file into an output object
    /// </summary>
    /// <param name="fileName">string xml file to load and deserialize</param>
    /// <param name="obj">output Output object</param>
    /// <param name="exception">output Exception value</param>
    /// <returns>true if can load the file; otherwise, false</returns>
    public static bool LoadFromFile(string fileName, out output obj, out System.Exception exception) {
        exception = null;
        obj = null;
        try {
            obj = LoadFromFile(fileName);
            return true;
        }
        catch (System.Exception ex) {
            exception = ex;
            return false;
        }
    }
    
    public static bool LoadFromFile(string fileName, out output obj) {
        System.Exception exception = null;
        return LoadFromFile(fileName, out obj, out exception);
    }
    
    public static output LoadFromFile(string fileName) {
        System.IO.FileStream file = null;
        System.IO.StreamReader sr = null;
        try {
            file = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            sr = new System.IO.StreamReader(file);
            string xmlString = sr.ReadToEnd();
            sr.Close();
            file.Close();
            return Deserialize(xmlString);
        }
        finally {
            if ((file != null)) {
                file.Dispose();
            }
            if ((sr != null)) {
                sr.Dispose();
            }
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=true)]
public class manager_output {
    
    private calculate calculatedField;
    
    private calculation_errors calculation_errorsField;

    private static System.Xml.Serialization.XmlSerializer serializer;
    
    public manager_output() {
        this.calculation_errorsField = new calculation_errors();
        this.calculatedField = new calculate();
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public calculate calculated {
        get {
            return this.calculatedField;
        }
        set {
            this.calculatedField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public calculation_errors calculation_errors {
        get {
            return this.calculation_errorsField;
        }
        set {
            this.calculation_errorsField = value;
        }
    }

    private static System.Xml.Serialization.XmlSerializer Serializer {
        get {
            if ((serializer == null)) {
                serializer = new System.Xml.Serialization.XmlSerializer(typeof(manager_output));
            }
            return serializer;
        }
    
    }
    
    /// <summary>
    /// Serializes current output object into an XML document
    /// </summary>
    /// <returns>string XML value</returns>
    public virtual string Serialize() {
        System.IO.StreamReader streamReader = null;
        System.IO.MemoryStream memoryStream = null;
        try {
            memoryStream = new System.IO.MemoryStream();
            Serializer.Serialize(memoryStream, this);
            memoryStream.Seek(0, System.IO.SeekOrigin.Begin);
            streamReader = new System.IO.StreamReader(memoryStream);
            return streamReader.ReadToEnd();
        }
        finally {
            if ((streamReader != null)) {
                streamReader.Dispose();
            }
            if ((memoryStream != null)) {
                memoryStream.Dispose();
            }
        }
    }
    
    /// <summary>
    /// Deserializes workflow markup into an output object
    /// </summary>
    /// <param name="xml">string workflow markup to deserialize</param>
    /// <param name="obj">Output output object</param>
    /// <param name="exception">output Exception value</param>
    /// <returns>true if this XmlSerializer can deserialize the object; otherwise, false</returns>
    public static bool Deserialize(string xml, out manager_output obj, out System.Exception exception) {
        exception = null;
        obj = null;
        try {
            obj = Deserialize(xml);
            return true;
        }
        catch (System.Exception ex) {
            exception = ex;
            return false;
        }
    }
    
    public static bool Deserialize(string xml, out manager_output obj) {
        System.Exception exception = null;
        return Deserialize(xml, out obj, out exception);
    }
    
    public static manager_output Deserialize(string xml) {
        System.IO.StringReader stringReader = null;
        try {
            stringReader = new System.IO.StringReader(xml);
            return ((manager_output)(Serializer.Deserialize(System.Xml.XmlReader.Create(stringReader))));
        }
        finally {
            if ((stringReader != null)) {
                stringReader.Dispose();
            }
        }
    }
    
    /// <summary>
    /// Serializes current output object into file
    /// </summary>
    /// <param name="fileName">full path of outupt xml file</param>
    /// <param name="exception">output Exception value</param>
    /// <returns>true if can serialize and save into file; otherwise, false</returns>
    public virtual bool SaveToFile(string fileName, out System.Exception exception) {
        exception = null;
        try {
            SaveToFile(fileName);
            return true;
        }
        catch (System.Exception e) {
            exception = e;
            return false;
        }
    }
    
    public virtual void SaveToFile(string fileName) {
        System.IO.StreamWriter streamWriter = null;
        try {
            string xmlString = Serialize();
            System.IO.FileInfo xmlFile = new System.IO.FileInfo(fileName);
            streamWriter = xmlFile.CreateText();
            streamWriter.WriteLine(xmlString);
            streamWriter.Close();
        }
        finally {
            if ((streamWriter != null)) {
                streamWriter.Dispose();
            }
        }
    }
    
    /// <summary>
    /// Deserializes xml markup from file into an output object
    /// </summary>
    /// <param name="fileName">string xml file to load and deserialize</param>
    /// <param name="obj">output Output object</param>
    /// <param name="exception">output Exception value</param>
    /// <returns>true if can load the file; otherwise, false</returns>
    public static bool LoadFromFile(string fileName, out manager_output obj, out System.Exception exception) {
        exception = null;
        obj = null;
        try {
            obj = LoadFromFile(fileName);
            return true;
        }
        catch (System.Exception ex) {
            exception = ex;
            return false;
        }
    }
    
    public static bool LoadFromFile(string fileName, out manager_output obj) {
        System.Exception exception = null;
        return LoadFromFile(fileName, out obj, out exception);
    }
    
    public static manager_output LoadFromFile(string fileName) {
        System.IO.FileStream file = null;
        System.IO.StreamReader sr = null;
        try {
            file = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            sr = new System.IO.StreamReader(file);
            string xmlString = sr.ReadToEnd();
            sr.Close();
            file.Close();
            return Deserialize(xmlString);
        }
        finally {
            if ((file != null)) {
                file.Dispose();
            }
            if ((sr != null)) {
                sr.Dispose();
            }
        }
    }
}

/// <remarks>The calculated part of a manager output; the schema gives it no members that any reader takes.</remarks>
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class calculate {
}

/// <remarks>The errors part of a manager output; the schema gives it no members that any reader takes.</remarks>
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class calculation_errors {
}
}
