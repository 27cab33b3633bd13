/*
 * Names the class and properties of code-tool code records, numbers the four code states and gives
 * each state, plus an unknown one, a display word.
 */
namespace Briteza.Pdm.Global
{
    /// <summary>
    /// 代码工具（Mcs）常量
    /// </summary>
    public class BritezaMcsConstants
    {
        public const string CLASS_CODE = "McsCode";
        public const string PROP_CODETYPE_MDMCLASS = "MdmClass";
        public const string PROP_CODE_NAME = "CodeName";
        public const string PROP_CODE_STATE = "State";

        #region 代码状态
        /// <summary>
        /// The states are numbered 1 to 4, and each DESCRIPTION constant below matches one of them
        /// by name; the UNKNOW text has no number of its own.
        /// </summary>
        public const int VALUE_CODE_STATE_DESIGN = 1;
        public const int VALUE_CODE_STATE_RELEASE = 2;
        public const int VALUE_CODE_STATE_OBSOLETE = 3;
        public const int VALUE_CODE_STATE_AUDIT = 4;

        public const string DESCRIPTION_CODE_STATE_DESIGN = "设计";
        public const string DESCRIPTION_CODE_STATE_RELEASE = "发布";
        public const string DESCRIPTION_CODE_STATE_OBSOLETE = "废止";
        public const string DESCRIPTION_CODE_STATE_AUDIT = "审核";
        public const string DESCRIPTION_CODE_STATE_UNKNOW = "未知";
        #endregion
    }
}
