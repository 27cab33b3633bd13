/*
 * Sends drawing and release requests under a role fixed when the instance is built, not under the
 * current login role, so one instance can act for a role other than the logged-in one.
 */
using Briteza.Base.Object;
using Briteza.Base.CommonDataInfo;
using Briteza.Base.WebService;
using Briteza.Base.WebServiceMgr;
using Briteza.Pdm.Global;
using Briteza.Base.Global;
using Executive = Briteza.Base.DataHandler.Executive;

namespace Briteza.Pdm.WebServiceMgr
{
	/// <summary>
	/// Instances hold only the role, so one instance can serve any number of calls.
	/// </summary>
	public class PdmWebDrawingAndReleaseMgr
	{
        /// <summary>
        /// The constructor sets this once, and every call reads it; a null role passed in is used
        /// unchanged.
        /// </summary>
        BritezaObject m_currentRole;

        //公开构造
        public PdmWebDrawingAndReleaseMgr(BritezaObject _role)
        {
            m_currentRole = _role;
        }

        /// <summary>
        /// Generic call for drawing and release. It shares the "DrawingAndDocument" group with the
        /// scheduled dispatch calls, under the stored role.
        /// </summary>
        public BritezaGraph DrawingAndRelease(BritezaGraph _jgraph, string _interface)
        {
            WebParamCreator pc = new WebParamCreator(m_currentRole);

            // _interface picks the server function, and the graph travels under the key graph.
            pc.AddString("fun", _interface);
            pc.AddSerializeableObject("graph", _jgraph);

            string strJson = pc.ToJson();

            BritezaGraph result = AppInvoke.Instance.POSTMiddleModel<BritezaGraph>(
                "Briteza.Web.Pdm.dll",
                "Briteza.Web.Pdm.Invoke", 
                "DrawingAndDocument",
                strJson);

            return result;
        }
	}
}
