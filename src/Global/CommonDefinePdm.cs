/*
 * Defines the middle-tier function names used by PDM calls as constants whose values are their own
 * member names, so each identifier and the string it sends cannot differ.
 */
namespace Briteza.Pdm.Global
{
    /// <summary>
    /// PDM公共定义
    /// </summary>
    public class CommonDefinePdm
    {
        /// <summary>
        /// 中间层方法名（值即成员名）
        /// </summary>
        public class PdmMiddleInterface
        {
            /// <summary>
            /// nameof gives the constant's own identifier, so renaming a constant also changes the
            /// string it sends; each name must stay spelled exactly, case included, as the
            /// middle-tier function it stands for.
            /// </summary>
            public const string BomQueryErp = nameof(BomQueryErp);
            public const string BomSendErp = nameof(BomSendErp);
            public const string CodeApply_Batch = nameof(CodeApply_Batch);
            public const string CodeApply_BatchVaild = nameof(CodeApply_BatchVaild);
            public const string CodeMatchRuleQuery = nameof(CodeMatchRuleQuery);
            public const string CodeQueryEx = nameof(CodeQueryEx);
            public const string CodeRuleGetItem = nameof(CodeRuleGetItem);
            public const string CodeTypeQueryForUse = nameof(CodeTypeQueryForUse);
            public const string CodesRuleGetItem = nameof(CodesRuleGetItem);
            public const string ConfigGet = nameof(ConfigGet);
            public const string ConfigSave = nameof(ConfigSave);
            public const string FlowCodeRequire = nameof(FlowCodeRequire);
            public const string IntegrationCodeValidate = nameof(IntegrationCodeValidate);
            public const string MatchCodeSingle = nameof(MatchCodeSingle);
            public const string MatchRuleNameFindRule_Batch = nameof(MatchRuleNameFindRule_Batch);
            public const string PartQueryErp = nameof(PartQueryErp);
            public const string PartSendErp = nameof(PartSendErp);
            public const string SignatureCfgGet = nameof(SignatureCfgGet);
            public const string SignatureCfgGetItem = nameof(SignatureCfgGetItem);
        }
    }
}
