/*
 * Sends a part or product BOM to ERP and queries a BOM back from ERP, through the Pdm invoke entry
 * in the ERP integration module group. Both methods build their parameters under the current login
 * role, put the server function under fun, serialize the set to JSON and post it. The send reads
 * no reply, while the query returns a graph.
 */
using Briteza.Base.Object;
using Briteza.Base.CommonDataInfo;
using Briteza.Pdm.Global;
using Briteza.Base.WebService;
using Briteza.Base.WebServiceMgr;
using Newtonsoft.Json;
using Briteza.Base.Global;
using Executive = Briteza.Base.DataHandler.Executive;
using PdmMiddleInterface = Briteza.Pdm.Global.CommonDefinePdm.PdmMiddleInterface;

namespace Briteza.Pdm.WebServiceMgr
{
    /// <summary>
    /// 物料BOM集成与ERP相关webservice
    /// </summary>
    public class PdmWebIntegrationERPBom
    {
        /// <summary>
        /// 发送Bom至ERP
        /// </summary>
        /// <param name="_objPartOrProduct"></param>
        /// <param name="_objSnapshot"></param>
        /// <param name="_isUpdatePart"></param>
        public static void BomSendErp(BritezaObject _objPartOrProduct, BritezaObject _objSnapshot, bool _isUpdatePart = false)
        {
            WebParamCreator pc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            pc.AddString("fun", PdmMiddleInterface.BomSendErp);
            // The entity and its snapshot travel as two separate objects under objEntity and
            // objSnapshot.
            pc.AddSerializeableObject("objEntity", _objPartOrProduct);
            pc.AddSerializeableObject("objSnapshot", _objSnapshot);
            // isUpdatePart defaults to false, so a caller that passes only two arguments sends
            // false.
            pc.AddBool("isUpdatePart", _isUpdatePart);

            string strJson = pc.ToJson();

            // The void variant is used because no reply value is read here.
            AppInvoke.Instance.VoidPOSTMiddleModel(
                "Briteza.Web.Pdm.dll",
                "Briteza.Web.Pdm.Invoke",
                PdmFunConstans.MODULE_INTEGRATIONERP,
                strJson);
        }

        /// <summary>
        /// 从Erp查询Bom
        /// </summary>
        /// <param name="_objQueryInfo"></param>
        /// <returns></returns>
        public static BritezaGraph BomQueryErp(BritezaObject _objQueryInfo)
        {
            WebParamCreator pc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            pc.AddString("fun", PdmMiddleInterface.BomQueryErp);
            // The whole query object is sent under objQueryInfo.
            pc.AddSerializeableObject("objQueryInfo", _objQueryInfo);

            string strJson = pc.ToJson();

            // The reply is a graph rather than a flat list.
            BritezaGraph result = AppInvoke.Instance.POSTMiddleModel<BritezaGraph>(
                "Briteza.Web.Pdm.dll",
                "Briteza.Web.Pdm.Invoke",
                PdmFunConstans.MODULE_INTEGRATIONERP,
                strJson);

            return result;
        }
    }
}
