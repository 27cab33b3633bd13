// A replacement of the maker's client framework (Briteza.Base), written from the calls in src/:
// the right check, the signature picture download and a value conversion.
using System.IO;
using System.Net.Http;
using Briteza.Base.CommonDataInfo;
using Briteza.Base.Global;
using Briteza.Base.WebService;

namespace Briteza.Base.FunctionAssistant
{
    /// <summary>
    /// 权限检查
    /// </summary>
    public class CheckRightHelper
    {
        /// <summary>
        /// 问中间层当前角色是否有该模块的该功能点；没有时_strErrorMsg为原因
        /// </summary>
        public static bool CheckFunction(string _strModule, string _strAccessPoint, string _strObjClass, string _strObjID, out string _strErrorMsg)
        {
            WebParamCreator objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            objCreator.AddString("fun", "CheckFunction");
            objCreator.AddString("module", _strModule);
            objCreator.AddString("accessPoint", _strAccessPoint);
            objCreator.AddString("objClass", _strObjClass);
            objCreator.AddString("objID", _strObjID);
            _strErrorMsg = SingletonBase<AppInvoke>.Instance.POSTMiddleModel<string>("Briteza.Web.Base.dll",
                "Briteza.Web.Base.Invoke", "CommonModules", objCreator.ToJson());
            return string.IsNullOrEmpty(_strErrorMsg);
        }
    }

    /// <summary>
    /// 文件辅助
    /// </summary>
    public class SysFileHelper
    {
        /// <summary>
        /// 从中间层下载签名图片到本地文件夹，返回本地路径
        /// </summary>
        public static string DownloadSignPicFile(string _strServerPath)
        {
            string strLocalPathFile = Path.Combine(Path.GetTempPath(), "BritezaSignPic", _strServerPath.TrimStart('/', '\\'));
            Directory.CreateDirectory(Path.GetDirectoryName(strLocalPathFile));
            using (HttpResponseMessage response = AppInvoke.Send(new HttpRequestMessage(HttpMethod.Get, AppInvoke.MiddleUrl + "files/" + _strServerPath)))
            using (FileStream fs = File.Create(strLocalPathFile))
            {
                response.Content.ReadAsStream().CopyTo(fs);
            }
            return strLocalPathFile;
        }
    }

    public class CommonFunction
    {
        /// <summary>
        /// "true"、"1"为真，其余为假
        /// </summary>
        public static bool ConvertToBool(string _strValue)
        {
            bool bValue;
            return _strValue != null && (_strValue.Trim() == "1" || (bool.TryParse(_strValue.Trim(), out bValue) && bValue));
        }
    }
}
