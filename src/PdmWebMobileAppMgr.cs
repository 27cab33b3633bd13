/*
 * Sends mobile-app requests under a role fixed at construction. The caller names the server
 * function and passes a graph, which is serialized under the key graph and posted to the MobileApp
 * group of the Pdm invoke entry.
 */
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
    public class PdmWebMobileAppMgr
    {
        /// <summary>
        /// Every call reads this role, and the login role is never consulted.
        /// </summary>
        BritezaObject m_currentRole;

        //公开构造
        public PdmWebMobileAppMgr(BritezaObject _role)
        {
            m_currentRole = _role;
        }

        /// <summary>
        /// Generic mobile-app call. It follows the same pattern as WorkFlow but is routed to the
        /// "MobileApp" group, under m_currentRole.
        /// </summary>
        public BritezaGraph MobileApp(BritezaGraph _jgraph, string _interface)
        {
            WebParamCreator pc = new WebParamCreator(m_currentRole);

            // _interface picks the server function; no other parameters are added beyond the
            // graph.
            pc.AddString("fun", _interface);
            pc.AddSerializeableObject("graph", _jgraph);

            string strJson = pc.ToJson();

            BritezaGraph result = AppInvoke.Instance.POSTMiddleModel<BritezaGraph>(
                "Briteza.Web.Pdm.dll",
                "Briteza.Web.Pdm.Invoke",
                "MobileApp",
                strJson);

            return result;
        }

    }
}
