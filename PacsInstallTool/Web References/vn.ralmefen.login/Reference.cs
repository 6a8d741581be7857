//------------------------------------------------------------------------------
// Web service proxy of the MSA login service (AccountService.asmx), in the form that
// "Add Web Reference" generates. The caller sets Url.
//------------------------------------------------------------------------------

namespace PacsInstallTool.vn.ralmefen.login {
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [WebServiceBindingAttribute(Name="AccountServiceSoap", Namespace="http://tempuri.org/")]
    public partial class AccountService : SoapHttpClientProtocol {

        [SoapDocumentMethodAttribute("http://tempuri.org/RegisterSystem", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public string RegisterSystem(string systemId, string username) {
            object[] results = this.Invoke("RegisterSystem", new object[] {
                        systemId,
                        username});
            return ((string)(results[0]));
        }
    }
}
