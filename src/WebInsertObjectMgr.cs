/*
 * Posts a list of objects under the key "lstObj" to the "InsertObject" operation of the
 * "CommonModules_PDM" module, using the current login role, and reads no reply.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Briteza.Base.Object;
using Briteza.Base.WebService;
using Briteza.Base.WebServiceMgr;
using Briteza.Base.Global;
using Briteza.Base.CommonDataInfo;

namespace Briteza.Pdm.WebServiceMgr
{
	/// <summary>
	/// 客户端对应的插入类
	/// </summary>
	public class WebInsertObjectMgr
	{
        /// <summary>
        /// 插入对象
        /// </summary>
        /// <param name="_lstObj"></param>
        public static void InsertObject(IList<BritezaObject> _lstObj)
        {
            WebParamCreator m_objParams = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            m_objParams.AddString("fun", "InsertObject");
            // The list goes out as given; nothing here checks for null or empty input.
            m_objParams.AddSerializeableObjectList<BritezaObject>("lstObj", _lstObj);
            string strParam = m_objParams.ToJson(false);
            SingletonBase<AppInvoke>.Instance.VoidPOSTMiddleModel("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "CommonModules_PDM", strParam);
        }

    }
}
