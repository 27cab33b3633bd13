/*
 * Turns each step of a 3D document's lifecycle into one POST to the server: validation before
 * checkout or checkin, checkout paths, checkout, cancel checkout, checkin, release, obsolete,
 * re-release, and the list of the current user's checkouts. Every method builds a WebParamCreator
 * from the role held in the static login info. It adds a "fun" name and its arguments, turns them
 * into JSON, and posts through the AppInvoke singleton, which deserializes the reply into the
 * requested type. Four methods also send a "computer" string made from the host name and the first
 * IPv4 address. Methods that receive a graph copy its roots into a list, and the current-user
 * query attaches a stub parent to each returned node. The class holds no state of its own, so
 * calls can be made in any order.
 */
using System.Collections.Generic;
using Briteza.Base.Object;
using Briteza.Base.CommonDataInfo;
using Briteza.Base.Global;
using System.Collections;
using Briteza.Base.WebService;
using System.Net;
using System.Net.Sockets;
using Briteza.Base.WebServiceMgr;

namespace Briteza.Pdm.WebServiceMgr
{
    /// <summary>
    /// Static client wrappers for 3D document lifecycle steps. Every method posts to the same
    /// server entry point ("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke",
    /// "DrawingAndDocument"), and the "fun" string picks the server operation. Each "fun" value and
    /// parameter key must match the server's names exactly.
    /// </summary>
    public class PdmWebDRDocument3DLifeStateMgr
    {
        /// <summary>
        /// 检出前验证
        /// </summary>
        /// <param name="_lstJnode"></param>
        /// <returns></returns>
        public static IList<BritezaGraphNode> Document3DValidateCheckout(IList<BritezaGraphNode> _lstJnode)
        {
            // The role is read from the static login info on every call, so the request carries
            // whichever role is current at that moment, not one captured earlier.
            WebParamCreator _creator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            // "fun" picks the server operation. Nothing here checks that the name exists on the
            // server, so a misspelling only shows up in the server's reply.
            _creator.AddString("fun", "Document3DValidateCheckout");
            // The four validation methods send their documents under "listDoc". The later methods
            // use "objDoc" or "objDocs", so the key must match what each operation reads.
            _creator.AddSerializeableObjectList<BritezaGraphNode>("listDoc", _lstJnode);

            // ToJson is called only after every parameter has been added. A parameter added after
            // this line would not be part of the request string.
            string _strParam = _creator.ToJson();

            // The deserialized reply is returned unchanged, with no null or empty check, so the
            // caller decides what an empty result means.
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaGraphNode>>("Briteza.Web.Pdm.dll",
                "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", _strParam);
        }

        /// <summary>
        /// 升级检出前验证
        /// </summary>
        /// <param name="_lstJnode"></param>
        /// <returns></returns>
        public static IList<BritezaGraphNode> Document3DValidateCheckoutRev(IList<BritezaGraphNode> _lstJnode)
        {
            WebParamCreator _creator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            // Sends the same payload as the plain checkout validation. Only the "fun" name
            // differs, so the server separates the revision-upgrade case by that name alone.
            _creator.AddString("fun", "Document3DValidateCheckoutRev");
            _creator.AddSerializeableObjectList<BritezaGraphNode>("listDoc", _lstJnode);

            string _strParam = _creator.ToJson();

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaGraphNode>>("Briteza.Web.Pdm.dll",
                "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", _strParam);
        }

        /// <summary>
        /// 检入前验证
        /// </summary>
        /// <param name="_lstJnode"></param>
        /// <returns></returns>
        public static IList<BritezaGraphNode> Document3DValidateCheckin(IList<BritezaGraphNode> _lstJnode)
        {
            WebParamCreator _creator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            // Same request shape as the checkout validations, under the checkin operation name.
            _creator.AddString("fun", "Document3DValidateCheckin");
            _creator.AddSerializeableObjectList<BritezaGraphNode>("listDoc", _lstJnode);

            string _strParam = _creator.ToJson();

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaGraphNode>>("Briteza.Web.Pdm.dll",
                "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", _strParam);
        }

        /// <summary>
        /// 升级检入前验证
        /// </summary>
        /// <param name="_lstJnode"></param>
        /// <returns></returns>
        public static IList<BritezaGraphNode> Document3DValidateCheckinRev(IList<BritezaGraphNode> _lstJnode)
        {
            WebParamCreator _creator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            // Revision-upgrade checkin validation. The payload is identical to the plain checkin
            // one, and only the "fun" name differs.
            _creator.AddString("fun", "Document3DValidateCheckinRev");
            _creator.AddSerializeableObjectList<BritezaGraphNode>("listDoc", _lstJnode);

            string _strParam = _creator.ToJson();

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaGraphNode>>("Briteza.Web.Pdm.dll",
                "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", _strParam);
        }

        /// <summary>
        /// 根据文档，获得检出后的路径（前提是需要检出的文档，类型只能是：设计文档）
        /// </summary>
        /// <param name="_objDoc"></param>
        /// <returns></returns>
        public static string Document3DGetCheckoutPathFile(BritezaObject _objDoc)
        {
            WebParamCreator _creator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            // A single document is sent under the singular key "objDoc", and the reply is
            // deserialized as a plain string rather than an object.
            _creator.AddString("fun", "Document3DGetCheckoutPathFile");
            _creator.AddSerializeableObject("objDoc", _objDoc);

            string _strParam = _creator.ToJson();

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<string>("Briteza.Web.Pdm.dll",
                "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", _strParam);
        }

        /// <summary>
        /// 获取多个文档丰富的路径
        /// </summary>
        /// <param name="_objDocs"></param>
        /// <returns></returns>
        public static Dictionary<long, string> Document3DGetCheckoutPathFiles(IList<BritezaObject> _objDocs)
        {
            WebParamCreator _creator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            // Batch form of the single-path call. It sends a list under "objDocs" and expects back
            // a dictionary keyed by long, whose key meaning is set by the server.
            _creator.AddString("fun", "Document3DGetCheckoutPathFiles");
            _creator.AddSerializeableObjectList<BritezaObject>("objDocs", _objDocs);

            string _strParam = _creator.ToJson();

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<Dictionary<long, string>>("Briteza.Web.Pdm.dll",
                "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", _strParam);
        }

        /// <summary>
        /// 设计检出
        /// </summary>
        /// <param name="_lstDocRev"></param>
        /// <returns></returns>
        public static IList<BritezaGraphNode> Document3DCheckout_Design(IList<BritezaObject> _lstDocRev)
        {
            WebParamCreator _creator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            // Design checkout sends the document list and the client's "computer" string. The same
            // identification block is repeated in three other methods, so a change to its format
            // has to be made in all four to keep the value consistent.
            _creator.AddString("fun", "Document3DCheckout_Design");

            #region 获取客户端计算机IP
            // GetHostEntry resolves the local host name through DNS. If resolution fails it
            // throws, and nothing here catches it, so the method fails before any request is sent.
            string strHostName = Dns.GetHostName();   //得到本机名
            IPHostEntry ipEntry = Dns.GetHostEntry(strHostName);   //将本机名传入方法，得到了IP地址的列表，这里得到的是当前主机的配置情况
            // This placeholder text is sent in place of an address when the host has no IPv4
            // entry.
            string strIPAddress = "未获取到IP";   //设置IP初始状态
            foreach (IPAddress var in ipEntry.AddressList)   //遍历IP列表找到ip
            {
                // Matching the AddressFamily name "InterNetwork" keeps only IPv4 addresses and
                // skips IPv6 ones. The break keeps the first IPv4 address in the list order DNS
                // returned.
                if (var.AddressFamily.ToString() == "InterNetwork")   //判断IP类型是否为IPv4
                {
                    strIPAddress = var.ToString();   //保存IP
                    break;
                }
            }
            string _strComputer = "[" + strIPAddress + "]:" + strHostName;
            #endregion 

            _creator.AddSerializeableObjectList<BritezaObject>("objDocs", _lstDocRev);
            // The "computer" value is added after the document list. Both travel together in the
            // same JSON request.
            _creator.AddString("computer", _strComputer);

            string _strParam = _creator.ToJson();

            // Unlike the release-side checkout, the reply here is deserialized straight into a
            // node list, with no graph to flatten.
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaGraphNode>>("Briteza.Web.Pdm.dll",
                "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", _strParam);
        }

        /// <summary>
        /// 设计取消检出(关联的，只取消了最新的文档对象，没有取消文档对象对应的历史版本的对象)
        /// </summary>
        /// <param name="_lstDocRev"></param>
        /// <returns></returns>
        public static IList<BritezaObject> Document3DCancelCheckout_Design(IList<BritezaObject> _lstDocRev)
        {
            WebParamCreator _creator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            // Cancelling a design checkout sends only the documents. No "computer" string is
            // added, even though the checkout did send one.
            _creator.AddString("fun", "Document3DCancelCheckout_Design");

            _creator.AddSerializeableObjectList<BritezaObject>("objDocs", _lstDocRev);

            string _strParam = _creator.ToJson();

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaObject>>("Briteza.Web.Pdm.dll",
                "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", _strParam);
        }

        /// <summary>
        /// 设计检入
        /// </summary>
        /// <param name="_lstDocRev"></param>
        /// <param name="_strCheckinReason">检入原因</param>
        /// <returns></returns>
        public static IList<BritezaObject> Document3DCheckin_Design(IList<BritezaObject> _lstDocRev, string _strCheckinReason)
        {
            WebParamCreator _creator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            _creator.AddString("fun", "Document3DCheckin_Design");

            _creator.AddSerializeableObjectList<BritezaObject>("objDocs", _lstDocRev);
            // The checkin reason is added as given. A null or empty reason is not checked here and
            // reaches the server unchanged.
            _creator.AddString("reason", _strCheckinReason);

            string _strParam = _creator.ToJson();

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaObject>>("Briteza.Web.Pdm.dll",
                "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", _strParam);
        }

        /// <summary>
        /// 升级设计检入
        /// </summary>
        /// <param name="_lstDocRev"></param>
        /// <param name="_strCheckinReason">检入原因</param>
        /// <returns></returns>
        public static Dictionary<long, BritezaObject> Document3DCheckinRev_Design(IList<BritezaObject> _lstDocRev, string _strCheckinReason)
        {
            WebParamCreator _creator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            // The revision-upgrade checkin takes the same inputs as the plain design checkin, but
            // expects back a dictionary of objects keyed by long instead of a list.
            _creator.AddString("fun", "Document3DCheckinRev_Design");

            _creator.AddSerializeableObjectList<BritezaObject>("objDocs", _lstDocRev);
            _creator.AddString("reason", _strCheckinReason);

            string _strParam = _creator.ToJson();

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<Dictionary<long, BritezaObject>>("Briteza.Web.Pdm.dll",
                "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", _strParam);
        }

        /// <summary>
        /// 发布检出
        /// </summary>
        /// <param name="_lstDocRev"></param>
        /// <returns></returns>
        public static IList<BritezaGraphNode> Document3DCheckout_Release(IList<BritezaObject> _lstDocRev)
        {
            WebParamCreator _creator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            // Release-side checkout sends the documents plus the same "computer" string that the
            // design checkout builds.
            _creator.AddString("fun", "Document3DCheckout_Release");

            #region 获取客户端计算机IP
            string strHostName = Dns.GetHostName();   //得到本机名
            IPHostEntry ipEntry = Dns.GetHostEntry(strHostName);   //将本机名传入方法，得到了IP地址的列表，这里得到的是当前主机的配置情况
            string strIPAddress = "未获取到IP";   //设置IP初始状态
            foreach (IPAddress var in ipEntry.AddressList)   //遍历IP列表找到ip
            {
                if (var.AddressFamily.ToString() == "InterNetwork")   //判断IP类型是否为IPv4
                {
                    strIPAddress = var.ToString();   //保存IP
                    break;
                }
            }
            string _strComputer = "[" + strIPAddress + "]:" + strHostName;
            #endregion 
            // The document list is added after the client identification has been built. The
            // "computer" parameter follows on the next line.
            _creator.AddSerializeableObjectList<BritezaObject>("objDocs", _lstDocRev);
            _creator.AddString("computer", _strComputer);

            string _strParam = _creator.ToJson();

            // This reply is deserialized as a whole graph rather than a list. It is then
            // dereferenced through its roots with no null check.
            BritezaGraph _obj = SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraph>("Briteza.Web.Pdm.dll",
                "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", _strParam);
            // Only the graph's roots collection is copied into the new list. Nothing below the
            // roots is added as a separate entry, so callers reach deeper nodes only through the
            // roots themselves.
            IList<BritezaGraphNode> _lstDocPath = new List<BritezaGraphNode>();

            foreach (BritezaGraphNode objNode in _obj.roots)
            {
                _lstDocPath.Add(objNode);
            }

            return _lstDocPath;
        }

        /// <summary>
        /// 发布取消检出
        /// </summary>
        /// <param name="_lstDocRev"></param>
        /// <returns></returns>
        public static IList<BritezaObject> Document3DCancelCheckout_Release(IList<BritezaObject> _lstDocRev)
        {
            WebParamCreator _creator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            // Cancelling a release checkout, like the design cancel, sends the documents without
            // any client identification.
            _creator.AddString("fun", "Document3DCancelCheckout_Release");

            _creator.AddSerializeableObjectList<BritezaObject>("objDocs", _lstDocRev);

            string _strParam = _creator.ToJson();

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaObject>>("Briteza.Web.Pdm.dll",
                "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", _strParam);
        }

        /// <summary>
        /// 过时检入
        /// </summary>
        /// <param name="_lstDocRev"></param>
        /// <returns></returns>
        public static IList<BritezaGraphNode> Document3DObsolete_Release(IList<BritezaObject> _lstDocRev)
        {
            WebParamCreator _creator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            // Marking documents obsolete sends the "computer" string and, like the release
            // checkout, flattens a returned graph to its roots.
            _creator.AddString("fun", "Document3DObsolete_Release");

            #region 获取客户端计算机IP
            string strHostName = Dns.GetHostName();   //得到本机名
            IPHostEntry ipEntry = Dns.GetHostEntry(strHostName);   //将本机名传入方法，得到了IP地址的列表，这里得到的是当前主机的配置情况
            string strIPAddress = "未获取到IP";   //设置IP初始状态
            foreach (IPAddress var in ipEntry.AddressList)   //遍历IP列表找到ip
            {
                if (var.AddressFamily.ToString() == "InterNetwork")   //判断IP类型是否为IPv4
                {
                    strIPAddress = var.ToString();   //保存IP
                    break;
                }
            }
            string _strComputer = "[" + strIPAddress + "]:" + strHostName;
            #endregion 
            _creator.AddSerializeableObjectList<BritezaObject>("objDocs", _lstDocRev);
            _creator.AddString("computer", _strComputer);

            string _strParam = _creator.ToJson();

            // Same graph reply and root-copying as the release checkout. The caller gets a new
            // list, not the graph's own roots collection.
            BritezaGraph _obj = SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraph>("Briteza.Web.Pdm.dll",
                "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", _strParam);
            IList<BritezaGraphNode> _lstDocPath = new List<BritezaGraphNode>();

            foreach (BritezaGraphNode objNode in _obj.roots)
            {
                _lstDocPath.Add(objNode);
            }

            return _lstDocPath;
        }

        /// <summary>
        /// 取消过时检入
        /// </summary>
        /// <param name="_lstDocRev"></param>
        /// <returns></returns>
        public static IList<BritezaObject> Document3DCancelObsolete_Release(IList<BritezaObject> _lstDocRev)
        {
            WebParamCreator _creator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            // Cancelling obsolescence sends only the documents and returns the server's object
            // list unchanged.
            _creator.AddString("fun", "Document3DCancelObsolete_Release");

            _creator.AddSerializeableObjectList<BritezaObject>("objDocs", _lstDocRev);

            string _strParam = _creator.ToJson();

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaObject>>("Briteza.Web.Pdm.dll",
                "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", _strParam);
        }
        /// <summary>
        /// 设计到发布
        /// </summary>
        /// <param name="_lstDocRev"></param>
        /// <returns></returns>
        public static IList<BritezaGraphNode> Document3DRelease_Design(IList<BritezaObject> _lstDocRev)
        {
            WebParamCreator _creator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            // Moving a design to release also identifies the client and returns the roots of the
            // reply graph.
            _creator.AddString("fun", "Document3DRelease_Design");

            #region 获取客户端计算机IP
            string strHostName = Dns.GetHostName();   //得到本机名
            IPHostEntry ipEntry = Dns.GetHostEntry(strHostName);   //将本机名传入方法，得到了IP地址的列表，这里得到的是当前主机的配置情况
            string strIPAddress = "未获取到IP";   //设置IP初始状态
            foreach (IPAddress var in ipEntry.AddressList)   //遍历IP列表找到ip
            {
                if (var.AddressFamily.ToString() == "InterNetwork")   //判断IP类型是否为IPv4
                {
                    strIPAddress = var.ToString();   //保存IP
                    break;
                }
            }
            string _strComputer = "[" + strIPAddress + "]:" + strHostName;
            #endregion 
            _creator.AddSerializeableObjectList<BritezaObject>("objDocs", _lstDocRev);
            _creator.AddString("computer", _strComputer);

            string _strParam = _creator.ToJson();

            // The reply graph is flattened to its roots in the same way as the other
            // graph-returning methods.
            BritezaGraph _obj = SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraph>("Briteza.Web.Pdm.dll",
                "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", _strParam);
            IList<BritezaGraphNode> _lstDocPath = new List<BritezaGraphNode>();

            foreach (BritezaGraphNode objNode in _obj.roots)
            {
                _lstDocPath.Add(objNode);
            }

            return _lstDocPath;
        }

        /// <summary>
        /// 取消设计到发布
        /// </summary>
        /// <param name="_lstDocRev"></param>
        /// <returns></returns>
        public static IList<BritezaObject> Document3DCancelRelease_Design(IList<BritezaObject> _lstDocRev)
        {
            WebParamCreator _creator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            // Cancelling a design-to-release step sends only the documents and returns the object
            // list as received.
            _creator.AddString("fun", "Document3DCancelRelease_Design");

            _creator.AddSerializeableObjectList<BritezaObject>("objDocs", _lstDocRev);

            string _strParam = _creator.ToJson();

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaObject>>("Briteza.Web.Pdm.dll",
                "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", _strParam);
        }

        /// <summary>
        /// 从发布到发布
        /// </summary>
        /// <param name="_lstDocRev"></param>
        /// <returns></returns>
        public static IList<BritezaGraphNode> Document3DRerelease_Release(IList<BritezaObject> _lstDocRev)
        {
            WebParamCreator _creator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            // Re-release also receives a graph and flattens it, but unlike the other
            // graph-returning methods it sends no "computer" string.
            _creator.AddString("fun", "Document3DRerelease_Release");

            _creator.AddSerializeableObjectList<BritezaObject>("objDocs", _lstDocRev);

            string _strParam = _creator.ToJson();

            BritezaGraph _obj = SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraph>("Briteza.Web.Pdm.dll",
                "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", _strParam);
            IList<BritezaGraphNode> _lstDocPath = new List<BritezaGraphNode>();

            foreach (BritezaGraphNode objNode in _obj.roots)
            {
                _lstDocPath.Add(objNode);
            }

            return _lstDocPath;
        }

        //获取当前用户检出的对象
        public static IList<BritezaGraphNode> Document3DGetCurrentUserCheckout()
        {
            WebParamCreator _creator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            // Only the role and the "fun" name are sent. No user or document argument is added, so
            // the server works out the result from the request alone.
            _creator.AddString("fun", "Document3DGetCurrentUserCheckout");

            string _strParam = _creator.ToJson();


            // The reply is kept in a local variable so the nodes can be changed before they are
            // returned.
            IList<BritezaGraphNode> _res = SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaGraphNode>>("Briteza.Web.Pdm.dll",
                "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", _strParam);

            // Null or empty replies skip the parent setup and are returned exactly as received.
            if (_res != null && _res.Count > 0)
            {
                foreach (BritezaGraphNode _node in _res)
                {
                    // Each node gets its own stub parent holding only an id and a type. Two nodes
                    // with the same parent id therefore still get separate parent objects.
                    BritezaGraphNode _parentNode = new BritezaGraphNode();
                    _parentNode.entity = new BritezaObject();
                    // The parent's id and type come from the "*ParentID*" and "*ParentType*"
                    // properties carried on each returned entity.
                    _parentNode.entity.id = _node.entity.GetLongPropVal("*ParentID*");
                    _parentNode.entity.type = _node.entity.GetPropVal("*ParentType*");

                    // The stub is attached before RecurseSetParent runs, so that call works from
                    // the parent link just set.
                    _node.SetParentObjLink(_parentNode);
                    _node.RecurseSetParent();
                }
            }

            
            // Returns the same list the server sent, with its nodes changed in place, or null when
            // the server returned null.
            return _res;
        }
    }
}
