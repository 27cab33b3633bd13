/*
 * Fetches the data for scheduled drawing and document sending: the schedule graph, the folders for
 * a given document object, and the documents inside a folder. Each method posts to the
 * DrawingAndDocument group of the Pdm invoke entry under the current login role and gets back a
 * graph. The two folder calls send the given object under objDoc.
 */
using Briteza.Base.Object;
using Briteza.Base.CommonDataInfo;
using Newtonsoft.Json;
using Briteza.Base.WebService;
using Briteza.Base.WebServiceMgr;
using Briteza.Pdm.Global;
using Briteza.Base.Global;
using Executive = Briteza.Base.DataHandler.Executive;

namespace Briteza.Pdm.WebServiceMgr
{
	///<summary>
	///图纸发送定时任务
	///</summary>
	public class PDMWebTemplateDocSchdule
    {
        public static BritezaGraph TemplateDocSchduleGet()
        {
            WebParamCreator pc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            // The function name is a string literal here rather than a constant, so it must match
            // the server name character for character.
            pc.AddString("fun", "TemplateDocSchduleGet");

            string strJson = pc.ToJson();

            BritezaGraph result = AppInvoke.Instance.POSTMiddleModel<BritezaGraph>(
                "Briteza.Web.Pdm.dll",
                "Briteza.Web.Pdm.Invoke", 
                "DrawingAndDocument",
                strJson);

            return result;
        }

        /// <summary>
        /// This call and TemplateDocSchduleFolderDocGet send the same objDoc key and differ only in
        /// the fun value.
        /// </summary>
        public static BritezaGraph TemplateDocSchduleFolderGet(BritezaObject jobjDoc)
        {
            WebParamCreator pc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            pc.AddString("fun", "TemplateDocSchduleFolderGet");
            pc.AddSerializeableObject("objDoc", jobjDoc);

            string strJson = pc.ToJson();

            BritezaGraph result = AppInvoke.Instance.POSTMiddleModel<BritezaGraph>(
                "Briteza.Web.Pdm.dll",
                "Briteza.Web.Pdm.Invoke",
                "DrawingAndDocument",
                strJson);

            return result;
        }

        /// <summary>
        /// 定时发送文档出图获取文件夹内文档
        /// </summary>
        /// <param name="jobjDoc"></param>
        /// <returns></returns>
        public static BritezaGraph TemplateDocSchduleFolderDocGet(BritezaObject jobjDoc)
        {
            WebParamCreator pc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            pc.AddString("fun", "TemplateDocSchduleFolderDocGet");
            pc.AddSerializeableObject("objDoc", jobjDoc);

            string strJson = pc.ToJson();

            // Same group and entry as the other two calls, so only the fun value sets this request
            // apart.
            BritezaGraph result = AppInvoke.Instance.POSTMiddleModel<BritezaGraph>(
                "Briteza.Web.Pdm.dll",
                "Briteza.Web.Pdm.Invoke", 
                "DrawingAndDocument",
                strJson);

            return result;
        }
	}
}
