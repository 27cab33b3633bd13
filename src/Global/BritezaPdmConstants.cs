/*
 * Holds PDM-wide string keys: the relative path of the server-side DRS integration settings file,
 * and property names for electronic-signature and template-entity code data.
 */
namespace Briteza.Pdm.Global
{
    /// <summary>
    /// PDM常量
    /// </summary>
    public class BritezaPdmConstants
    {
        /// <summary>
        /// 服务端DRS集成配置文件
        /// </summary>
        public const string DRS_INTEGRATION_CONFIGURATION_FILE = "Config/IntegrationDrs.json";

        #region 电子签名属性
        /// <summary>
        /// SignPicture and SignPicturePathFile are two separate property names, and UsePicture is a
        /// third one beside them.
        /// </summary>
        public const string PROP_SIGNATURE_USE_PICTURE = "UsePicture";
        public const string PROP_SIGNATURE_SIGNPICTURE = "SignPicture";
        public const string PROP_SIGNATURE_SIGNPICTURE_PATHFILE = "SignPicturePathFile";
        #endregion

        #region 模板实体代码属性
        public const string PROP_TEMPLATEENTITY_CODE = "Code";
        public const string PROP_TEMPLATEENTITY_CODESTATE = "CodeState";
        public const string PROP_TEMPLATEENTITY_CODESTATE_DISPLAY = "CodeStateDisplay";
        #endregion
    }
}
