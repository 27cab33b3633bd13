/*
 * Client-side wrappers that ask a remote PDM service to check, check out, check in, release,
 * obsolete or re-release drawings, or to list the current user's checkouts. Each method builds a
 * WebParamCreator from the current login role, adds a "fun" string naming the operation plus its
 * payload, serializes it with ToJson(false), and posts it through the AppInvoke singleton. Every
 * call targets the same assembly, type and method triple, so the "fun" value is the only routing
 * field that differs between methods. Some methods also attach a "[ip]:host" string for the local
 * machine, and some turn a returned graph into a flat list of its root nodes.
 */
using System.Collections.Generic;
using Briteza.Base.WebServiceMgr;
using Briteza.Base.WebService;
using Briteza.Base.CommonDataInfo;
using Briteza.Base.Object;
using Briteza.Base.Global;
using Briteza.Base.DataHandler;

namespace Briteza.Pdm.WebServiceMgr
{
    /// <summary>
    /// Holds no fields or state; every method is static and reads
    /// BritezaBaseLoginInfo.m_objCurUseRole when it is called, so it uses whichever role is current
    /// at that moment.
    /// </summary>
    public class PdmWebDRDrawingLifeStateMgr
    {
        #region 图纸的生命周期
        /// <summary>
        /// Sends the nodes under the key "listDoc" and returns the node list that the response
        /// deserializes into.
        /// </summary>
        public static IList<BritezaGraphNode> DrawingValidateCheckout(IList<BritezaGraphNode> _lstJnode)
        {
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            wpc.AddString("fun", "DrawingValidateCheckout");
            // This method and DrawingValidateCheckin use the key "listDoc"; the methods that take
            // BritezaObject lists use "objDocs", and DrawingGetCheckoutPathFile uses "objDoc".
            wpc.AddSerializeableObjectList<BritezaGraphNode>("listDoc", _lstJnode);
            string strJarg = wpc.ToJson(false);

            // The generic argument to POSTMiddleModel sets the type the response is deserialized
            // into, so it must match what this operation returns.
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaGraphNode>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strJarg);
        }
        
        /// <summary>
        /// Same request shape as DrawingValidateCheckout; only the "fun" value differs.
        /// </summary>
        public static IList<BritezaGraphNode> DrawingValidateCheckin(IList<BritezaGraphNode> _lstJnode)
        {
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            wpc.AddString("fun", "DrawingValidateCheckin");
            wpc.AddSerializeableObjectList<BritezaGraphNode>("listDoc", _lstJnode);
            string strJarg = wpc.ToJson(false);

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaGraphNode>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strJarg);
        }

        /// <summary>
        /// Sends one object under "objDoc" and returns the response as a single string.
        /// </summary>
        public static string DrawingGetCheckoutPathFile(BritezaObject _objDoc)
        {
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            wpc.AddString("fun", "DrawingGetCheckoutPathFile");
            wpc.AddSerializeableObject("objDoc", _objDoc);
            string strJarg = wpc.ToJson(false);

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<string>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strJarg);
        }

        /// <summary>
        /// Batch form of DrawingGetCheckoutPathFile: sends the objects under "objDocs" and
        /// deserializes the reply into a dictionary keyed by long.
        /// </summary>
        public static Dictionary<long, string> DrawingGetCheckoutPathFiles(IList<BritezaObject> _objDocs)
        {
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            wpc.AddString("fun", "DrawingGetCheckoutPathFiles");
            wpc.AddSerializeableObjectList<BritezaObject>("objDocs", _objDocs);
            string strJarg = wpc.ToJson(false);

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<Dictionary<long, string>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strJarg);
        }

        /// <summary>
        /// Unlike the cancel and check-in calls, this request also carries a "computer" field built
        /// from the local host name and its first IPv4 address.
        /// </summary>
        public static IList<BritezaGraphNode> DrawingCheckout_Design(IList<BritezaObject> _lstDocRev)
        {
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            wpc.AddString("fun", "DrawingCheckout_Design");
        
            //获取客户端IP地址和主机名称
            string strHostName = System.Net.Dns.GetHostName(); //得到本机名
            // Fallback text, kept when the host entry lists no IPv4 address.
            string strIP = "未获取到IP";
            // GetHostEntry resolves the local name; if resolution fails, its exception propagates
            // and no request is sent.
            foreach (System.Net.IPAddress ip in System.Net.Dns.GetHostEntry(strHostName).AddressList)
            {
                // The string comparison matches only AddressFamily.InterNetwork (IPv4), so IPv6
                // entries are skipped and the first IPv4 address in list order wins.
                if (ip.AddressFamily.ToString() == "InterNetwork")
                {
                    strIP = ip.ToString();
                    break;
                }
            }
            // With host "WS01" whose list holds an IPv6 address and then an IPv4 address, this
            // gives "[" + the IPv4 address + "]:WS01"; with no IPv4 address the fallback text
            // fills the brackets.
            string strComputer = "[" + strIP + "]:" + strHostName;

            // The document list and the computer string travel in one request, so the caller's
            // list and the machine stamp stay together.
            wpc.AddSerializeableObjectList<BritezaObject>("objDocs", _lstDocRev);
            wpc.AddString("computer", strComputer);
            string strJarg = wpc.ToJson(false);

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaGraphNode>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strJarg);
        }

        /// <summary>
        /// Sends only the documents; no machine stamp is attached for cancelling a design checkout.
        /// </summary>
        public static IList<BritezaObject> DrawingCancelCheckout_Design(IList<BritezaObject> _lstDocRev)
        {
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            wpc.AddString("fun", "DrawingCancelCheckout_Design");
            wpc.AddSerializeableObjectList<BritezaObject>("objDocs", _lstDocRev);
            string strJarg = wpc.ToJson(false);

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaObject>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strJarg);
        }

        /// <summary>
        /// The check-in reason is passed through unchanged under "reason"; no check is made here
        /// for null or empty text.
        /// </summary>
        public static IList<BritezaObject> DrawingCheckin_Design(IList<BritezaObject> _lstDocRev, string _strCheckinReason)
        {
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            wpc.AddString("fun", "DrawingCheckin_Design");
            wpc.AddSerializeableObjectList<BritezaObject>("objDocs", _lstDocRev);
            wpc.AddString("reason", _strCheckinReason);
            string strJarg = wpc.ToJson(false);
            

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaObject>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strJarg);
        }

        // 升版前的检入
        public static Dictionary<long, BritezaObject> DrawingCheckinRev_Design(IList<BritezaObject> _lstDocRev, string _strCheckinReason)
        {
            // Same payload as DrawingCheckin_Design but under a different "fun" name, and the
            // reply is read as a dictionary keyed by long instead of a list.
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            wpc.AddString("fun", "DrawingCheckinRev_Design");
            wpc.AddSerializeableObjectList<BritezaObject>("objDocs", _lstDocRev);
            wpc.AddString("reason", _strCheckinReason);
            string strJarg = wpc.ToJson(false);

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<Dictionary<long, BritezaObject>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strJarg);
        }

        /// <summary>
        /// Builds the same request as DrawingCheckout_Design under its own "fun" name, but the
        /// reply is read as a graph rather than a node list.
        /// </summary>
        public static IList<BritezaGraphNode> DrawingCheckout_Release(IList<BritezaObject> _lstDocRev)
        {
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            wpc.AddString("fun", "DrawingCheckout_Release");

            //获取客户端IP地址和主机名称
            string strHostName = System.Net.Dns.GetHostName(); //得到本机名
            string strIP = "未获取到IP";
            foreach (System.Net.IPAddress ip in System.Net.Dns.GetHostEntry(strHostName).AddressList)
            {
                if (ip.AddressFamily.ToString() == "InterNetwork")
                {
                    strIP = ip.ToString();
                    break;
                }
            }
            string strComputer = "[" + strIP + "]:" + strHostName;

            wpc.AddSerializeableObjectList<BritezaObject>("objDocs", _lstDocRev);
            wpc.AddString("computer", strComputer);
            string strJarg = wpc.ToJson(false);

            // A graph is requested here, unlike the design checkout, which asks for a node list
            // directly.
            BritezaGraph objG = SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraph>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strJarg);
            IList<BritezaGraphNode> lstData = new List<BritezaGraphNode>();
            // Only the top-level roots are copied; child nodes stay reachable through each root
            // but are not added to the flat list.
            foreach (BritezaGraphNode nodeItem in objG.roots)
            {
                lstData.Add(nodeItem);
            }


            return lstData;
        }

        /// <summary>
        /// Cancel counterpart of DrawingCheckout_Release; sends documents only and returns the
        /// deserialized object list.
        /// </summary>
        public static IList<BritezaObject> DrawingCancelCheckout_Release(IList<BritezaObject> _lstDocRev)
        {
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            wpc.AddString("fun", "DrawingCancelCheckout_Release");
            wpc.AddSerializeableObjectList<BritezaObject>("objDocs", _lstDocRev);
            string strJarg = wpc.ToJson(false);

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaObject>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strJarg);
        }

        /// <summary>
        /// Uses the same machine stamp and root-flattening steps as DrawingCheckout_Release, with
        /// the obsolete operation name.
        /// </summary>
        public static IList<BritezaGraphNode> DrawingObsolete_Release(IList<BritezaObject> _lstDocRev)
        {
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            wpc.AddString("fun", "DrawingObsolete_Release");

            //获取客户端IP地址和主机名称
            string strHostName = System.Net.Dns.GetHostName(); //得到本机名
            string strIP = "未获取到IP";
            foreach (System.Net.IPAddress ip in System.Net.Dns.GetHostEntry(strHostName).AddressList)
            {
                if (ip.AddressFamily.ToString() == "InterNetwork")
                {
                    strIP = ip.ToString();
                    break;
                }
            }
            string strComputer = "[" + strIP + "]:" + strHostName;

            wpc.AddSerializeableObjectList<BritezaObject>("objDocs", _lstDocRev);
            wpc.AddString("computer", strComputer);
            string strJarg = wpc.ToJson(false);

            // The response is read as a BritezaGraph and its roots are then copied into a new list
            // in enumeration order.
            BritezaGraph objG = SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraph>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strJarg);
            IList<BritezaGraphNode> lstData = new List<BritezaGraphNode>();
            foreach (BritezaGraphNode nodeItem in objG.roots)
            {
                lstData.Add(nodeItem);
            }


            return lstData;
        }
        /// <summary>
        /// Reverses an obsolete request; no machine stamp is sent and the reply is returned as the
        /// deserialized list.
        /// </summary>
        public static IList<BritezaObject> DrawingCancelObsolete_Release(IList<BritezaObject> _lstDocRev)
        {
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            wpc.AddString("fun", "DrawingCancelObsolete_Release");
            wpc.AddSerializeableObjectList<BritezaObject>("objDocs", _lstDocRev);
            string strJarg = wpc.ToJson(false);

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaObject>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strJarg);
        }

        /// <summary>
        /// Releases design-state documents, sending the machine stamp and flattening the returned
        /// graph's roots like the other graph-returning calls.
        /// </summary>
        public static IList<BritezaGraphNode> DrawingRelease_Design(IList<BritezaObject> _lstDocRev)
        {
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            wpc.AddString("fun", "DrawingRelease_Design");

            //获取客户端IP地址和主机名称
            string strHostName = System.Net.Dns.GetHostName(); //得到本机名
            string strIP = "未获取到IP";
            foreach (System.Net.IPAddress ip in System.Net.Dns.GetHostEntry(strHostName).AddressList)
            {
                if (ip.AddressFamily.ToString() == "InterNetwork")
                {
                    strIP = ip.ToString();
                    break;
                }
            }
            string strComputer = "[" + strIP + "]:" + strHostName;

            wpc.AddSerializeableObjectList<BritezaObject>("objDocs", _lstDocRev);
            wpc.AddString("computer", strComputer);
            string strJarg = wpc.ToJson(false);

            // Same graph-to-list step as in DrawingCheckout_Release.
            BritezaGraph objG = SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraph>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strJarg);
            IList<BritezaGraphNode> lstData = new List<BritezaGraphNode>();
            foreach (BritezaGraphNode nodeItem in objG.roots)
            {
                lstData.Add(nodeItem);
            }


            return lstData;
        }

        /// <summary>
        /// Reverses DrawingRelease_Design; documents only, reply returned as deserialized.
        /// </summary>
        public static IList<BritezaObject> DrawingCancelRelease_Design(IList<BritezaObject> _lstDocRev)
        {
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            wpc.AddString("fun", "DrawingCancelRelease_Design");
            wpc.AddSerializeableObjectList<BritezaObject>("objDocs", _lstDocRev);
            string strJarg = wpc.ToJson(false);

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaObject>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strJarg);
        }

        // 重新发布
        public static IList<BritezaGraphNode> DrawingRerelease_Release(IList<BritezaObject> _lstDocRev)
        {
            // Returns flattened graph roots like the other release calls, but sends no "computer"
            // field.
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            wpc.AddString("fun", "DrawingRerelease_Release");
            wpc.AddSerializeableObjectList<BritezaObject>("objDocs", _lstDocRev);
            string strJarg = wpc.ToJson(false);

            BritezaGraph objG = SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraph>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strJarg);
            IList<BritezaGraphNode> lstData = new List<BritezaGraphNode>();
            foreach (BritezaGraphNode nodeItem in objG.roots)
            {
                lstData.Add(nodeItem);
            }
            return lstData;
        }
        #endregion

        #region 我的签出
        /// <summary>
        /// The request carries only the role and the "fun" name; the user is not passed explicitly.
        /// </summary>
        public static IList<BritezaGraphNode> DrawingGetCurrentUserCheckout()
        {
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            wpc.AddString("fun", "DrawingGetCurrentUserCheckout");
            string strJarg = wpc.ToJson(false);

            IList<BritezaGraphNode> lstData = SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaGraphNode>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strJarg);
            // A null or empty reply is returned as it is, without linking any parents.
            if (lstData != null && lstData.Count > 0)
            {
                foreach (var item in lstData)
                {
                    // Each item gets a new stub parent holding only an id and a type, read from
                    // the item's "*ParentID*" and "*ParentType*" properties; the stub carries no
                    // other data from the server.
                    BritezaGraphNode nodeParent = new BritezaGraphNode();
                    nodeParent.entity = new BritezaObject();
                    nodeParent.entity.id = item.entity.GetLongPropVal("*ParentID*");
                    nodeParent.entity.type = item.entity.GetPropVal("*ParentType*");
                    // The link is set before RecurseSetParent runs, so that call sees the stub as
                    // the item's parent.
                    item.SetParentObjLink(nodeParent);
                    item.RecurseSetParent();
                }
            }

            return lstData;
        }
        #endregion
    }
}
