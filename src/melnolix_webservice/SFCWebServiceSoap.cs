namespace sfcupload.melnolix_webservice {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="melnolix_webservice.SFCWebServiceSoap")]
    public interface SFCWebServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DoFunction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        object[] DoFunction(string FunctionName, object[] objs);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UploadTestResult", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        object[] UploadTestResult(object[] objs);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CheckSSN", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        object[] CheckSSN(string strSN);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CheckSSN_NEW", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        object[] CheckSSN_NEW(string strSN, string station);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Binding", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        object[] Binding(string ssn, string csn, string key, string station, string user);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/QueryBinding", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        object[] QueryBinding(string DataType, string DataValue, string querytype);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SfcTestResult_Upload", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        object[] SfcTestResult_Upload(string strEventPoint, string strSSN, string testresult, System.DateTime testtime, string testitem, string testvalue, string strScanner);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SaveSSN_NEW", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        object[] SaveSSN_NEW(string strSSN, string strEventPoint, string strIspass, string strFailcode, string strScanner);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/test", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        object[] test(string strSN, string aa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GETMACID", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        System.Data.DataTable GETMACID(string strSN);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetMacBySn", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        object[] GetMacBySn(string strSN);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CartonWeight_Upload", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        object[] CartonWeight_Upload(string strSN, float weight);
    }
}
