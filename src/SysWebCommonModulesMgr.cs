/*
 * Wraps shared base-module operations for flow codes, signature settings and config text in static
 * methods that post a JSON request and return the reply. Each method builds a WebParamCreator from
 * the current role and sets fun from a constant in CommonDefinePdm.PdmMiddleInterface. It then
 * adds its keyed arguments and posts through the AppInvoke singleton to Briteza.Web.Base.dll, type
 * Briteza.Web.Base.Invoke, entry CommonModules. ConfigSave is the only call here whose reply is
 * not read.
 */
using Briteza.Base.Global;
using Briteza.Base.Object;
using Briteza.Base.WebService;
using Briteza.Base.WebServiceMgr;
using Briteza.Base.CommonDataInfo;
using Briteza.Pdm.Global;
using System.Collections.Generic;

namespace Briteza.Pdm.WebServiceMgr
{
    /// <summary>
    /// Keeps no fields of its own, so its calls carry no state between them and need no set order.
    /// </summary>
    public class SysWebCommonModulesMgr
    {
        /// <summary>
        /// 流水号要求
        /// </summary>
        public static string FlowCodeRequire(string _strSceneName, int _nRuleType, int _nCodeLen, int _nMinCode, string _strMaxCode)
        {
            // The request carries the role in BritezaBaseLoginInfo.m_objCurUseRole, so it must be
            // set before any call here.
            WebParamCreator _objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            // fun comes from a shared constant rather than a literal, so the operation name is
            // changed in CommonDefinePdm, not here.
            _objCreator.AddString("fun", CommonDefinePdm.PdmMiddleInterface.FlowCodeRequire);
            _objCreator.AddString("sceneName", _strSceneName);
            _objCreator.AddInt("ruleType", _nRuleType);
            _objCreator.AddInt("codeLen", _nCodeLen);
            _objCreator.AddInt("minCode", _nMinCode);
            // The lower bound goes out as an int under minCode but the upper bound as a string
            // under maxCode; the two are neither compared nor checked here.
            _objCreator.AddString("maxCode", _strMaxCode);

            string _strJson = _objCreator.ToJson();

            // The reply is read as a single string.
            return
                SingletonBase<AppInvoke>.Instance.POSTMiddleModel<string>("Briteza.Web.Base.dll",
                    "Briteza.Web.Base.Invoke",
                    "CommonModules", _strJson);
        }


        /// <summary>
        /// Sends an item name under itemName and a target object under objTar and returns the reply
        /// as a list of BritezaObject; SignatureCfgGet uses the same objTar key without itemName
        /// and reads typed BritezaSignatureCfg items instead.
        /// </summary>
        public static IList<BritezaObject> SignatureCfgGetItem(string _strItemName, BritezaObject _jobjTar)
        {
            WebParamCreator _objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            _objCreator.AddString("fun", CommonDefinePdm.PdmMiddleInterface.SignatureCfgGetItem);
            _objCreator.AddString("itemName", _strItemName);
            _objCreator.AddSerializeableObject("objTar", _jobjTar);
            string _strJson = _objCreator.ToJson();
            return
                SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaObject>>("Briteza.Web.Base.dll",
                    "Briteza.Web.Base.Invoke",
                    "CommonModules", _strJson);
        }

        /// <summary>
        /// 根据对象查到签章配置项
        /// </summary>
        /// <param name="_jobjTar">查询的对象</param>
        /// <returns>签章配置项</returns>
        public static IList<BritezaSignatureCfg> SignatureCfgGet(BritezaObject _jobjTar=null)
        {
            WebParamCreator _objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            _objCreator.AddString("fun", CommonDefinePdm.PdmMiddleInterface.SignatureCfgGet);
            // With the default argument, null is handed to AddSerializeableObject unchanged; how
            // that is encoded is left to WebParamCreator.
            _objCreator.AddSerializeableObject("objTar", _jobjTar);
            string _strJson = _objCreator.ToJson();
            return
                SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaSignatureCfg>>("Briteza.Web.Base.dll",
                    "Briteza.Web.Base.Invoke",
                    "CommonModules", _strJson);
        }


        /// <summary>
        /// Posts a file path under filePath and returns the reply as a string; nothing is read from
        /// the local disk here.
        /// </summary>
        public static string ConfigGet(string _strFilePath)
        {
            WebParamCreator _objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            _objCreator.AddString("fun", CommonDefinePdm.PdmMiddleInterface.ConfigGet);
            _objCreator.AddString("filePath", _strFilePath);
            string _strJson = _objCreator.ToJson();
            return
                SingletonBase<AppInvoke>.Instance.POSTMiddleModel<string>("Briteza.Web.Base.dll",
                    "Briteza.Web.Base.Invoke",
                    "CommonModules", _strJson);
        }


        /// <summary>
        /// Sends filePath and content through VoidPOSTMiddleModel, so no reply reaches the caller;
        /// it uses the same filePath key as ConfigGet.
        /// </summary>
        public static void ConfigSave(string _strFilePath,string _strContent)
        {
            WebParamCreator _objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            _objCreator.AddString("fun", CommonDefinePdm.PdmMiddleInterface.ConfigSave);
            _objCreator.AddString("filePath", _strFilePath);
            _objCreator.AddString("content", _strContent);
            string _strJson = _objCreator.ToJson();
          SingletonBase<AppInvoke>.Instance.VoidPOSTMiddleModel("Briteza.Web.Base.dll",
                    "Briteza.Web.Base.Invoke",
                    "CommonModules", _strJson);
        }
    }
}
