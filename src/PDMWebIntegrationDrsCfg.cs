/*
 * Stores and loads the drs integration settings as a graph node serialized to JSON under one fixed
 * config file name, and checks the function rights for editing those settings and for sending.
 * DrsCfgGet and DrsCfgSave form a pair: one deserializes from the same key that the other writes
 * to.
 */
using Briteza.Base.Object;
using Briteza.Base.CommonDataInfo;
using Briteza.Base.WebService;
using Briteza.Base.WebServiceMgr;
using Newtonsoft.Json;
using Briteza.Base.Global;
using Briteza.Pdm.Global;
using Executive = Briteza.Base.DataHandler.Executive;
using Briteza.Base.FunctionAssistant;

namespace Briteza.Pdm.WebServiceMgr
{
    /// <summary>
    /// drs集成配置
    /// </summary>
    public class PdmWebIntegrationDrsCfg
    {
        /// <summary>
        /// 获取drs配置集合
        /// </summary>
        /// <returns></returns>
        public static BritezaGraphNode DrsCfgGet()
        {
            BritezaGraphNode node = JsonConvert.DeserializeObject<BritezaGraphNode>
                (SysWebCommonModulesMgr.ConfigGet(BritezaPdmConstants.DRS_INTEGRATION_CONFIGURATION_FILE));

            // Stored text that deserializes to null, such as the JSON literal null, yields an
            // empty node, so callers get an object instead of null.
            if (node == null)
            {
                return new BritezaGraphNode();
            }

            return node;
        }

        /// <summary>
        /// 保存drs配置
        /// </summary>
        /// <param name="_cfgNode"></param>
        public static void DrsCfgSave(BritezaGraphNode _cfgNode)
        {
            string content = JsonConvert.SerializeObject(_cfgNode);
            SysWebCommonModulesMgr.ConfigSave(BritezaPdmConstants.DRS_INTEGRATION_CONFIGURATION_FILE, content);
        }


        #region 权限

        public static bool DrsCfgRightCheck()
        {
            string strErrorMsg;
            // Only the bool is returned; the error message from the check is dropped, and empty
            // strings fill the two remaining arguments.
            bool bResult = CheckRightHelper.CheckFunction(
                PdmFunConstans.MODULE_PDM,
                PdmFunConstans.ACCESSPOINT_INTEGRATIONDRSSETTING,
                "",
                "",
                out strErrorMsg);
            return bResult;
        }

        public static bool DrsSendRightCheck()
        {
            string strErrorMsg;
            // This is the same check as DrsCfgRightCheck, but against the send access point.
            bool bResult = CheckRightHelper.CheckFunction(
                PdmFunConstans.MODULE_PDM,
                PdmFunConstans.ACCESSPOINT_INTEGRATIONDRSSEND,
                "",
                "",
                out strErrorMsg);
            return bResult;
        }

        #endregion
    }
}
