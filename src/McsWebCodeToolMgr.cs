/*
 * Wraps the code-tool server functions as static calls that share no state and need no particular
 * call order. Each method builds a parameter set under the current login role, puts the server
 * function name under the fun key with its arguments, serializes the set to JSON and posts it to
 * the Mcs invoke entry in the code-tool module group. Most methods return the reply exactly as
 * typed. CodeQueryEx alone reshapes it, turning a report into a flat list of class objects that
 * carry the code name, the state and the state's display text.
 */
using System.Collections.Generic;
using System.Collections;
using Briteza.Base.Object;
using Briteza.Base.CommonDataInfo;
using Newtonsoft.Json;
using Briteza.Base.WebService;
using Briteza.Base.WebServiceMgr;
using Briteza.Pdm.Global;
using Briteza.Base.Global;
using Briteza.Base.DataHandler;
using Executive = Briteza.Base.DataHandler.Executive;
using PdmMiddleInterface = Briteza.Pdm.Global.CommonDefinePdm.PdmMiddleInterface;

namespace Briteza.Pdm.WebServiceMgr
{
    public class McsWebCodeToolMgr
    {
        /// <summary>
        /// All members are static, so no instance is needed to call any of them.
        /// </summary>
        public McsWebCodeToolMgr()
        {
        }
        #region 1.13.2号迭代后的Mcs-服务端方法

        /// <summary>
        /// 查询匹配规则
        /// </summary>
        /// <returns></returns>
        public static IList<BritezaObject> QueryCodeMatchRule()
        {
            // The login role is read again on every call, so a change of role applies to the next
            // request.
            WebParamCreator pc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            // The fun key names the server function; apart from the role, this request carries no
            // other parameter.
            pc.AddString("fun", PdmMiddleInterface.CodeMatchRuleQuery);

            string strJson = pc.ToJson();

            // All methods in this class route to Briteza.Web.Mcs, not the Pdm assembly that the
            // other wrappers use.
            IList<BritezaObject> result = AppInvoke.Instance.POSTMiddleModel<IList<BritezaObject>>(
                "Briteza.Web.Mcs.dll",
                "Briteza.Web.Mcs.Invoke",
                PdmFunConstans.MODULE_CODETOOL,
                strJson);
            return result;
        }

        /// <summary>
        /// 通过一条数据匹配
        /// </summary>
        /// <param name="_objMatchData">数据</param>
        /// <param name="_objMatchRule">匹配规则</param>
        /// <returns></returns>
        public static IList<BritezaObject> MatchCodeSingle(BritezaObject _objMatchData, BritezaObject _objMatchRule)
        {
            WebParamCreator pc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            pc.AddString("fun", PdmMiddleInterface.MatchCodeSingle);
            // Both objects are serialized whole under the keys matchObj and matchRule; the server
            // reads them by these names, so renaming a key breaks the call.
            pc.AddSerializeableObject("matchObj", _objMatchData);
            pc.AddSerializeableObject("matchRule", _objMatchRule);

            string strJson = pc.ToJson();

            // The reply is typed as a list, so one input object yields a list of results rather
            // than a single object.
            IList<BritezaObject> result = AppInvoke.Instance.POSTMiddleModel<IList<BritezaObject>>(
                "Briteza.Web.Mcs.dll",
                "Briteza.Web.Mcs.Invoke",
                PdmFunConstans.MODULE_CODETOOL,
                strJson);
            return result;

        }

        /// <summary>
        /// 对回填的数据进行最终校验
        /// </summary>
        /// <param name="_lstJobj"></param>
        /// <returns></returns>
        public static IList<BritezaObject> IntegrationCodeValidate(IList<BritezaObject> _lstJobj)
        {
            WebParamCreator pc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            pc.AddString("fun", PdmMiddleInterface.IntegrationCodeValidate);
            // The whole list goes out in one request under objs, and one list comes back for the
            // batch.
            pc.AddSerializeableObjectList<BritezaObject>("objs", _lstJobj);
            string strJson = pc.ToJson();

            IList<BritezaObject> result = AppInvoke.Instance.POSTMiddleModel<IList<BritezaObject>>(
                "Briteza.Web.Mcs.dll",
                "Briteza.Web.Mcs.Invoke",
                PdmFunConstans.MODULE_CODETOOL,
                strJson);
            return result;

        }

        /// <summary>
        /// 获取规则段的项
        /// </summary>
        /// <param name="_strRuleName"></param>
        /// <returns></returns>
        public static IList<BritezaObject> CodeRuleGetItem(string _strRuleName)
        {
            WebParamCreator pc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            pc.AddString("fun", PdmMiddleInterface.CodeRuleGetItem);
            // The rule is identified only by its name, sent under RuleName.
            pc.AddString("RuleName", _strRuleName);

            string strJson = pc.ToJson();

            IList<BritezaObject> result = AppInvoke.Instance.POSTMiddleModel<IList<BritezaObject>>(
                "Briteza.Web.Mcs.dll",
                "Briteza.Web.Mcs.Invoke",
                PdmFunConstans.MODULE_CODETOOL,
                strJson);
            return result;
        }

        /// <summary>
        /// 批量获取规则段的项
        /// </summary>
        /// <param name="_lstRuleName"></param>
        /// <returns></returns>
        public static Dictionary<string, IList<BritezaObject>> CodesRuleGetItem(IList<string> _lstRuleName)
        {
            WebParamCreator pc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            pc.AddString("fun", PdmMiddleInterface.CodesRuleGetItem);
            // This is the batch form of CodeRuleGetItem: all names go out in one request under
            // RuleNames instead of one request per name.
            pc.AddStringList("RuleNames", _lstRuleName);

            string strJson = pc.ToJson();

            // The reply is a dictionary keyed by string, with one item list per entry, so callers
            // look up the items of a rule by key.
            Dictionary<string, IList<BritezaObject>> result = AppInvoke.Instance.POSTMiddleModel<Dictionary<string, IList<BritezaObject>>>(
                "Briteza.Web.Mcs.dll",
                "Briteza.Web.Mcs.Invoke",
                PdmFunConstans.MODULE_CODETOOL,
                strJson);
            return result;

        }

        /// <summary>
        /// 兼容1.13.1版本的客户端获取匹配规则的方法-  根据最新指示规则Protocol不存在后将此方法保留作兼容
        /// </summary>
        /// <param name="_lstMatchRuleName"></param>
        /// <returns></returns>
        public static Dictionary<string, BritezaObject> MatchRuleNameFindRule_Batch(IList<string> _lstMatchRuleName)
        {
            WebParamCreator pc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            pc.AddString("fun", PdmMiddleInterface.MatchRuleNameFindRule_Batch);
            // All names go out in one request, and the reply maps each key to one rule object
            // rather than to a list.
            pc.AddStringList("MatchRuleNames", _lstMatchRuleName);

            string strJson = pc.ToJson();

            Dictionary<string, BritezaObject> result = AppInvoke.Instance.POSTMiddleModel<Dictionary<string, BritezaObject>>(
                "Briteza.Web.Mcs.dll",
                "Briteza.Web.Mcs.Invoke",
                PdmFunConstans.MODULE_CODETOOL,
                strJson);
            return result;
        }

        /// <summary>
        /// 批量验证
        /// </summary>
        /// <param name="_lstData"></param>
        /// <returns></returns>
        public static string CodeApply_BatchVaild(IList<BritezaObject> _lstData)
        {
            WebParamCreator pc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            pc.AddString("fun", PdmMiddleInterface.CodeApply_BatchVaild);
            // The data goes under codeData, the same key that CodeApply_Batch uses, so the same
            // list can be checked here before it is applied.
            pc.AddSerializeableObjectList<BritezaObject>("codeData", _lstData);

            string strJson = pc.ToJson();

            // The reply is a plain string rather than objects, so the outcome of the check reaches
            // the caller only as text.
            string result = AppInvoke.Instance.POSTMiddleModel<string>(
                "Briteza.Web.Mcs.dll",
                "Briteza.Web.Mcs.Invoke",
                PdmFunConstans.MODULE_CODETOOL,
                strJson);
            return result;
        }

        /// <summary>
        /// 批量申请
        /// </summary>
        /// <param name="_lstData"></param>
        /// <returns></returns>
        public static IList<BritezaGraphNode> CodeApply_Batch(IList<BritezaObject> _lstData)
        {
            WebParamCreator pc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            pc.AddString("fun", PdmMiddleInterface.CodeApply_Batch);
            // The parameters match CodeApply_BatchVaild; only the fun value and the reply type
            // differ, since graph nodes come back here.
            pc.AddSerializeableObjectList<BritezaObject>("codeData", _lstData);

            string strJson = pc.ToJson();

            IList<BritezaGraphNode> result = AppInvoke.Instance.POSTMiddleModel<IList<BritezaGraphNode>>(
                "Briteza.Web.Mcs.dll",
                "Briteza.Web.Mcs.Invoke",
                PdmFunConstans.MODULE_CODETOOL,
                strJson);
            return result;
        }

        #endregion

        #region 1.13.2号迭代后的Mcs-客户端方法

        public static IList<BritezaObject> CodeTypeQueryForUse()
        {
            WebParamCreator pc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            // Only the function name and the role are sent, so there is no filter beyond the role.
            pc.AddString("fun", PdmMiddleInterface.CodeTypeQueryForUse);

            string strJson = pc.ToJson();

            IList<BritezaObject> result = AppInvoke.Instance.POSTMiddleModel<IList<BritezaObject>>(
                "Briteza.Web.Mcs.dll",
                "Briteza.Web.Mcs.Invoke",
                PdmFunConstans.MODULE_CODETOOL,
                strJson);
            return result;
        }

        /// <summary>
        /// 查询代码
        /// </summary>
        /// <param name="_objCodeType"></param>
        /// <param name="filterProps">查询属性名称</param>
        /// <param name="filterValues"></param>
        /// <param name="bView_Design"></param>
        /// <param name="bView_Release"></param>
        /// <param name="bView_Obsolete"></param>
        /// <param name="bView_Audit"></param>
        /// <returns></returns>
        public static IList<BritezaObject> CodeQueryEx(BritezaObject _objCodeType, IList<string> filterProps,
            IList<string> filterValues, bool bView_Design, bool bView_Release, bool bView_Obsolete, bool bView_Audit, IList<BritezaOrderItem> order = null, int pageSize = 0, int pageIndex = 0)
        {
            WebParamCreator pc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            pc.AddString("fun", PdmMiddleInterface.CodeQueryEx);
            // Only the code type's id is sent; the type's class property is read locally below to
            // pick an object out of each row, so _objCodeType must carry both.
            pc.AddLong("codeTypeID", _objCodeType.id);
            // Names and values go out as two separate string lists, and nothing here checks that
            // they line up or have equal length.
            pc.AddStringList("filterProps", filterProps);
            pc.AddStringList("filterValues", filterValues);
            // There is one flag per code state, and the same four states are mapped to display
            // text below.
            pc.AddBool("View_Design", bView_Design);
            pc.AddBool("View_Release", bView_Release);
            pc.AddBool("View_Obsolete", bView_Obsolete);
            pc.AddBool("View_Audit", bView_Audit);
            // order defaults to null and is passed on unchanged.
            pc.AddSerializeableObjectList<BritezaOrderItem>("order", order);
            // pageSize and pageIndex both default to 0, and the server decides what 0 means.
            pc.AddInt("pageSize", pageSize);
            pc.AddInt("pageIndex", pageIndex);

            string strJson = pc.ToJson();

            // Unlike the other calls, the reply is a report whose rows each hold several objects
            // that are fetched by class name.
            BritezaReport resultReport = AppInvoke.Instance.POSTMiddleModel<BritezaReport>(
                "Briteza.Web.Mcs.dll",
                "Briteza.Web.Mcs.Invoke",
                PdmFunConstans.MODULE_CODETOOL,
                strJson);

            // One object is added per report row, in row order.
            List<BritezaObject> resultCodeList = new List<BritezaObject>();
            foreach(BritezaReportItem item in resultReport.items)
            {
                BritezaObject objCode = item.GetBritezaObject(BritezaMcsConstants.CLASS_CODE);
                // The class name comes from the code type, so every row is read with the same
                // class.
                BritezaObject classObj = item.GetBritezaObject(_objCodeType.GetPropVal(BritezaMcsConstants.PROP_CODETYPE_MDMCLASS));
                // The caller receives the class object, not the code object; the code's name and
                // state are copied onto it under the template-entity properties.
                resultCodeList.Add(classObj);
                classObj.SetPropVal(BritezaPdmConstants.PROP_TEMPLATEENTITY_CODE, objCode.GetPropVal(BritezaMcsConstants.PROP_CODE_NAME));
                classObj.SetPropVal(BritezaPdmConstants.PROP_TEMPLATEENTITY_CODESTATE, objCode.GetPropVal(BritezaMcsConstants.PROP_CODE_STATE));
                // The unknown description is the starting value, so a state outside the four cases
                // below still gets display text. For example, a row whose state matches none of
                // the four constants keeps the unknown description.
                string strCodeStateDisplay = BritezaMcsConstants.DESCRIPTION_CODE_STATE_UNKNOW;
                switch (objCode.GetIntPropVal(BritezaMcsConstants.PROP_CODE_STATE))
                {
                    case BritezaMcsConstants.VALUE_CODE_STATE_DESIGN: strCodeStateDisplay = BritezaMcsConstants.DESCRIPTION_CODE_STATE_DESIGN; break;
                    case BritezaMcsConstants.VALUE_CODE_STATE_RELEASE: strCodeStateDisplay = BritezaMcsConstants.DESCRIPTION_CODE_STATE_RELEASE; break;
                    case BritezaMcsConstants.VALUE_CODE_STATE_OBSOLETE: strCodeStateDisplay = BritezaMcsConstants.DESCRIPTION_CODE_STATE_OBSOLETE; break;
                    case BritezaMcsConstants.VALUE_CODE_STATE_AUDIT: strCodeStateDisplay = BritezaMcsConstants.DESCRIPTION_CODE_STATE_AUDIT; break;
                }
                classObj.SetPropVal(BritezaPdmConstants.PROP_TEMPLATEENTITY_CODESTATE_DISPLAY, strCodeStateDisplay);
            }
            return resultCodeList;
        }

        #endregion

    }
}
