// A replacement of the maker's client framework (Briteza.Base), written from the calls in src/:
// the request builder and the HTTP post to the middle tier named by the setting BRITEZA_MIDDLE_URL.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Briteza.Base.Global;
using Briteza.Base.Object;

namespace Briteza.Base.WebService
{
    /// <summary>
    /// 请求参数构造：登录角色与各参数写为一个JSON对象
    /// </summary>
    public class WebParamCreator
    {
        private readonly JObject m_objJson = new JObject();

        public WebParamCreator(BritezaObject _objRole)
        {
            Set("role", _objRole);
        }

        public void AddString(string _strKey, string _strValue) { Set(_strKey, _strValue); }
        public void AddLong(string _strKey, long _lValue) { Set(_strKey, _lValue); }
        public void AddInt(string _strKey, int _nValue) { Set(_strKey, _nValue); }
        public void AddBool(string _strKey, bool _bValue) { Set(_strKey, _bValue); }
        public void AddDouble(string _strKey, double _dValue) { Set(_strKey, _dValue); }
        public void AddStringList(string _strKey, IList<string> _lstValue) { Set(_strKey, _lstValue); }
        public void AddLongList(string _strKey, IList<long> _lstValue) { Set(_strKey, _lstValue); }
        public void AddIntList(string _strKey, IList<int> _lstValue) { Set(_strKey, _lstValue); }
        public void AddBoolList(string _strKey, IList<bool> _lstValue) { Set(_strKey, _lstValue); }
        public void AddDoubleList(string _strKey, IList<double> _lstValue) { Set(_strKey, _lstValue); }
        public void AddSerializeableObject(string _strKey, BritezaSerializeable _objValue) { Set(_strKey, _objValue); }
        public void AddSerializeableObject<T>(string _strKey, IList<T> _lstValue) { Set(_strKey, _lstValue); }
        public void AddSerializeableObjectList<T>(string _strKey, IList<T> _lstValue) { Set(_strKey, _lstValue); }

        public string ToJson(bool _bIndented = false)
        {
            return m_objJson.ToString(_bIndented ? Formatting.Indented : Formatting.None);
        }

        private void Set(string _strKey, object _objValue)
        {
            m_objJson[_strKey] = _objValue == null ? JValue.CreateNull() : JToken.FromObject(_objValue);
        }
    }

    /// <summary>
    /// 中间层调用：POST {BRITEZA_MIDDLE_URL}{dll}/{invokeClass}/{module}
    /// </summary>
    public class AppInvoke : SingletonBase<AppInvoke>
    {
        private static readonly HttpClient m_objClient = new HttpClient();

        /// <summary>
        /// 中间层地址，取自设置BRITEZA_MIDDLE_URL
        /// </summary>
        public static string MiddleUrl
        {
            get
            {
                string strUrl = Environment.GetEnvironmentVariable("BRITEZA_MIDDLE_URL");
                strUrl = string.IsNullOrEmpty(strUrl) ? "http://127.0.0.1:5080/" : strUrl;
                return strUrl.EndsWith("/") ? strUrl : strUrl + "/";
            }
        }

        public T POSTMiddleModel<T>(string _strDll, string _strInvokeClass, string _strModule, string _strJson)
        {
            return JsonConvert.DeserializeObject<T>(Post(_strDll, _strInvokeClass, _strModule, _strJson));
        }

        public void VoidPOSTMiddleModel(string _strDll, string _strInvokeClass, string _strModule, string _strJson)
        {
            Post(_strDll, _strInvokeClass, _strModule, _strJson);
        }

        private static string Post(string _strDll, string _strInvokeClass, string _strModule, string _strJson)
        {
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, MiddleUrl + _strDll + "/" + _strInvokeClass + "/" + _strModule);
            request.Content = new StringContent(_strJson, Encoding.UTF8, "application/json");
            using (HttpResponseMessage response = Send(request))
            {
                return new StreamReader(response.Content.ReadAsStream(), Encoding.UTF8).ReadToEnd();
            }
        }

        /// <summary>
        /// 发送请求；错误应答以其文本抛出异常
        /// </summary>
        internal static HttpResponseMessage Send(HttpRequestMessage _request)
        {
            HttpResponseMessage response = m_objClient.Send(_request);
            if (response.StatusCode != HttpStatusCode.OK)
            {
                string strError = new StreamReader(response.Content.ReadAsStream(), Encoding.UTF8).ReadToEnd();
                response.Dispose();
                throw new Exception(strError);
            }
            return response;
        }
    }
}
