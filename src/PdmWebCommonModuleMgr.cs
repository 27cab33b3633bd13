/*
 * Wraps calls to the PDM common module as static methods. Each one builds a WebParamCreator from
 * the logged-in role, adds a "fun" entry naming the operation plus its arguments, turns that into
 * JSON and posts it through the AppInvoke singleton to the "CommonModules_PDM" module of
 * Briteza.Web.Pdm. Any reply is deserialized into the method's declared return type. The class
 * keeps no state of its own, and file-type lookups, plug-in configuration and the generic
 * dictionary-driven call all share this request shape. The generic path leaves argument typing to
 * WebParamHelper.SetCommonParam.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Briteza.Base.Object;
using Briteza.Base.WebService;
using Briteza.Base.Global;
using Briteza.Base.WebServiceMgr;
using Briteza.Base.CommonDataInfo;

namespace Briteza.Pdm.WebServiceMgr
{
	/// <summary>
    /// 其他表类管理
    /// Webclient接口管理
	/// </summary>
	public class PdmWebCommonModuleMgr
	{
        #region 文件类型

        /// <summary>
        /// Sends no arguments besides the operation name, and the reply is returned as
        /// deserialized, with nothing filtered or checked here.
        /// </summary>
        public static IList<BritezaObject> FileTypeGet()
        {
            // Every request is built on the role held in BritezaBaseLoginInfo.m_objCurUseRole, so
            // these calls depend on a role being set at login.
            WebParamCreator m_objParams = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            m_objParams.AddString("fun", "FileTypeGet");
            string strParam = m_objParams.ToJson(false);
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaObject>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "CommonModules_PDM", strParam);
        }

        public static IList<BritezaObject> FileTypeSaveInit(IList<BritezaObject> _lstObj)
        {
            WebParamCreator m_objParams = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            m_objParams.AddString("fun", "FileTypeSaveInit");
            // The given list goes out under the key "objs"; the key string is part of the payload,
            // so renaming it changes what is sent.
            m_objParams.AddSerializeableObjectList<BritezaObject>("objs", _lstObj);
            string strParam = m_objParams.ToJson(false);
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaObject>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "CommonModules_PDM", strParam);
        }

        /// <summary>
        /// Same shape as FileTypeGet, differing only in the operation name sent.
        /// </summary>
        public static IList<BritezaObject> FileTypeSoftInit()
        {
            WebParamCreator m_objParams = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            m_objParams.AddString("fun", "FileTypeSoftInit");
            string strParam = m_objParams.ToJson(false);
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaObject>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "CommonModules_PDM", strParam);
        }

        #endregion 文件类型

        #region 动态调用

        /// <summary>
        /// The caller picks both the operation name and the type T the reply is deserialized into.
        /// For example, a dictionary holding {"id": 5L, "flag": true} adds a long and a bool to the
        /// request after "fun".
        /// </summary>
        public static T CommonCall<T>(string _strFun, Dictionary<string, object> _dctParam)
        {
            WebParamCreator m_objParams = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            m_objParams.AddString("fun", _strFun);
            // Adds each dictionary entry according to its runtime type; entries of unsupported
            // types or with null values are left out of the request without any error.
            WebParamHelper.SetCommonParam(ref m_objParams,_dctParam);
            string strParam = m_objParams.ToJson(false);
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<T>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "CommonModules_PDM", strParam);
        }
        /// <summary>
        /// Builds the same request as CommonCall but posts it through VoidPOSTMiddleModel, so no
        /// reply is read back.
        /// </summary>
        public static void CommonVoidCall(string _strFun, Dictionary<string, object> _dctParam)
        {
            WebParamCreator m_objParams = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            m_objParams.AddString("fun", _strFun);
            WebParamHelper.SetCommonParam(ref m_objParams, _dctParam);
            string strParam = m_objParams.ToJson(false);
            SingletonBase<AppInvoke>.Instance.VoidPOSTMiddleModel("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "CommonModules_PDM", strParam);
        }

        #endregion 动态调用

        #region 插件模块
        /// <summary>
        /// Returns the plug-in configuration as a list of BritezaAddin.
        /// </summary>
        public static IList<BritezaAddin> AddinGetCfg()
        {
            WebParamCreator m_objParams = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            m_objParams.AddString("fun", "AddinGetCfg");
            string strParam = m_objParams.ToJson(false);
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaAddin>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "CommonModules_PDM", strParam);
        } 
        /// <summary>
        /// The plug-in is identified only by a plain string under the key "name"; nothing here
        /// checks that such a plug-in exists.
        /// </summary>
        public static void AddinDelete(string _strAddinName)
        {
            WebParamCreator m_objParams = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            m_objParams.AddString("fun", "AddinDelete");
            m_objParams.AddString("name", _strAddinName);
            string strParam = m_objParams.ToJson(false);
            SingletonBase<AppInvoke>.Instance.VoidPOSTMiddleModel("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "CommonModules_PDM", strParam);
        }

        /// <summary>
        /// The whole BritezaAddin is serialized under the key "Addin", which is capitalized unlike
        /// the other keys in this class.
        /// </summary>
        public static void AddinCreate(BritezaAddin _addin)
        {
            WebParamCreator m_objParams = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            m_objParams.AddString("fun", "AddinCreate");
            m_objParams.AddSerializeableObject("Addin",_addin);
            string strParam = m_objParams.ToJson(false);
            SingletonBase<AppInvoke>.Instance.VoidPOSTMiddleModel("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "CommonModules_PDM", strParam);
        }


        #endregion 插件模块
    }
}
