using Briteza.Base.Object;
using Briteza.Base.CommonDataInfo;
using Newtonsoft.Json;
using Briteza.Base.WebService;
using Briteza.Base.WebServiceMgr;
using Briteza.Pdm.Global;
using Briteza.Base.Global;
using Executive = Briteza.Base.DataHandler.Executive;

namespace Briteza.Pdm.WebServiceMgr
{
    public class PdmWebWorkFlowMgr
    {
        BritezaObject m_currentRole;

        //公开构造
        public PdmWebWorkFlowMgr(BritezaObject _role)
        {
            m_currentRole = _role;
        }

        /// <summary>
        /// Generic workflow call: the caller picks the server function through _interface and
        /// passes a graph. The request goes out under the role given to the constructor.
        /// </summary>
        public BritezaGraph WorkFlow(BritezaGraph _jgraph, string _interface)
        {
            WebParamCreator pc = new WebParamCreator(m_currentRole);
            
            pc.AddString("fun", _interface);
            pc.AddSerializeableObject("graph", _jgraph);

            string strJson = pc.ToJson();

            BritezaGraph result = AppInvoke.Instance.POSTMiddleModel<BritezaGraph>(
                "Briteza.Web.Pdm.dll",
                "Briteza.Web.Pdm.Invoke",
                "WorkFlow",
                strJson);

            return result;
        }

    }

}
