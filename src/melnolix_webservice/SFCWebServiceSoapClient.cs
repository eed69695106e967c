/*
 * Wraps the remote shop-floor service as a WCF client object. Each method passes its arguments
 * unchanged to the channel that ClientBase builds for the chosen endpoint, and returns the
 * service's reply. Most replies are untyped object arrays that the caller must unpack. The
 * constructors decide whether the endpoint comes from configuration or from an explicit binding
 * and address.
 */
namespace sfcupload.melnolix_webservice {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class SFCWebServiceSoapClient : System.ServiceModel.ClientBase<SFCWebServiceSoap>, SFCWebServiceSoap {
        
        /// <summary>
        /// Uses the single endpoint in the configuration file for this contract; ClientBase throws
        /// if there is none or more than one.
        /// </summary>
        public SFCWebServiceSoapClient() {
        }
        
        public SFCWebServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <summary>
        /// The given address replaces the one in the named endpoint configuration, while binding
        /// settings still come from the configuration.
        /// </summary>
        public SFCWebServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SFCWebServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// Needs no configuration entry, because the binding and address are supplied directly.
        /// </summary>
        public SFCWebServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public object[] DoFunction(string FunctionName, object[] objs) {
            // Each call blocks until the service replies or the binding's timeout expires. A
            // faulted channel makes later calls on this same instance fail.
            return base.Channel.DoFunction(FunctionName, objs);
        }
        
        public object[] UploadTestResult(object[] objs) {
            return base.Channel.UploadTestResult(objs);
        }
        
        public object[] CheckSSN(string strSN) {
            return base.Channel.CheckSSN(strSN);
        }
        
        public object[] CheckSSN_NEW(string strSN, string station) {
            return base.Channel.CheckSSN_NEW(strSN, station);
        }
        
        public object[] Binding(string ssn, string csn, string key, string station, string user) {
            return base.Channel.Binding(ssn, csn, key, station, user);
        }
        
        public object[] QueryBinding(string DataType, string DataValue, string querytype) {
            return base.Channel.QueryBinding(DataType, DataValue, querytype);
        }
        
        /// <summary>
        /// The DateTime is serialized and sent as part of the request.
        /// </summary>
        public object[] SfcTestResult_Upload(string strEventPoint, string strSSN, string testresult, System.DateTime testtime, string testitem, string testvalue, string strScanner) {
            return base.Channel.SfcTestResult_Upload(strEventPoint, strSSN, testresult, testtime, testitem, testvalue, strScanner);
        }
        
        public object[] SaveSSN_NEW(string strSSN, string strEventPoint, string strIspass, string strFailcode, string strScanner) {
            return base.Channel.SaveSSN_NEW(strSSN, strEventPoint, strIspass, strFailcode, strScanner);
        }
        
        public object[] test(string strSN, string aa) {
            return base.Channel.test(strSN, aa);
        }
        
        public global::System.Data.DataTable GETMACID(string strSN) {
            // Unlike the other operations, this one returns a DataTable rather than an object
            // array.
            return base.Channel.GETMACID(strSN);
        }
        
        public object[] GetMacBySn(string strSN) {
            return base.Channel.GetMacBySn(strSN);
        }
        
        public object[] CartonWeight_Upload(string strSN, float weight) {
            // The weight travels as a single-precision float, so more precise values are rounded.
            return base.Channel.CartonWeight_Upload(strSN, weight);
        }
    }
}
