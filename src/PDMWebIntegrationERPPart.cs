/*
 * Sends a part to ERP and queries parts from ERP, through the Pdm invoke entry in the ERP
 * integration module group and under the current login role. The send uses the same objEntity key
 * as the BOM send and reads no reply. The query sends one criteria object and gets back a flat
 * list.
 */
using System.Collections.Generic;
using System.Collections;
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
    /// 物料集成与ERP相关webservice
    /// </summary>
    public class PdmWebIntegrationERPPart
    {
        /// <summary>
        /// 零件发送ERP
        /// </summary>
        public static void PartSendErp(BritezaObject _objPart)
        {
            WebParamCreator pc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            pc.AddString("fun", PdmMiddleInterface.PartSendErp);
            // This key matches the one the BOM send uses for its entity.
            pc.AddSerializeableObject("objEntity", _objPart);

            string strJson = pc.ToJson();

            // The void variant is used because no reply value is read here.
            AppInvoke.Instance.VoidPOSTMiddleModel(
                "Briteza.Web.Pdm.dll",
                "Briteza.Web.Pdm.Invoke",
                PdmFunConstans.MODULE_INTEGRATIONERP,
                strJson);
        }

        public static IList<BritezaObject> PartQueryErp(BritezaObject _objQueryInfo)
        {
            WebParamCreator pc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            pc.AddString("fun", PdmMiddleInterface.PartQueryErp);
            pc.AddSerializeableObject("objQueryInfo", _objQueryInfo);

            string strJson = pc.ToJson();

            // Unlike the BOM query, which returns a graph, the reply here is a flat list of
            // objects.
            IList<BritezaObject> result = AppInvoke.Instance.POSTMiddleModel<IList<BritezaObject>>(
                "Briteza.Web.Pdm.dll",
                "Briteza.Web.Pdm.Invoke",
                PdmFunConstans.MODULE_INTEGRATIONERP,
                strJson);

            return result;
        }
    }
}
