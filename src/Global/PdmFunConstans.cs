/*
 * Names the middle-tier module entries, and the two access points (rights) checked for the DRS
 * integration settings and for DRS sending.
 */
namespace Briteza.Pdm.Global
{
    /// <summary>
    /// 中间层模块入口名与功能点（权限）名
    /// </summary>
    public class PdmFunConstans
    {
        /// <summary>
        /// The MODULE values pick a module entry, and an ACCESSPOINT value is a right checked
        /// within a module.
        /// </summary>
        public const string MODULE_PDM = "Pdm";
        public const string MODULE_CODETOOL = "CodeTool";
        public const string MODULE_ESIGNATURE = "ESignature";
        public const string MODULE_INTEGRATIONERP = "IntegrationERP";

        /// <summary>
        /// DRS集成配置权限
        /// </summary>
        public const string ACCESSPOINT_INTEGRATIONDRSSETTING = "IntegrationDrsSetting";
        /// <summary>
        /// DRS集成发送权限
        /// </summary>
        public const string ACCESSPOINT_INTEGRATIONDRSSEND = "IntegrationDrsSend";
    }
}
