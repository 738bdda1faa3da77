using System.CodeDom.Compiler;
using System.Xml.Serialization;

[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ema.europa.eu/schema/eafws")]
public enum procedureTypeEnum {
    
    /// <remarks/>
    typeIA,

    /// <remarks/>
    typeIAIN,

    /// <remarks/>
    typeIB,

    /// <remarks/>
    typeIBun,

    /// <remarks/>
    typeII,

    /// <remarks/>
    typeIIart29,

    /// <remarks/>
    E,

    /// <remarks/>
    S,

    /// <remarks/>
    R,

    /// <remarks/>
    VNRA,
}
