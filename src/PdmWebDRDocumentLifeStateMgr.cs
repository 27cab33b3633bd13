/*
 * Static wrappers that send document lifecycle requests to a remote handler: check-out, check-in,
 * cancel check-out, release, obsolete, cancel obsolete, re-release, checkout path lookup and
 * listing the current user's checkouts. Every method builds a WebParamCreator from the current
 * login role (BritezaBaseLoginInfo.m_objCurUseRole) and sets "fun" to the server operation name.
 * It then adds its arguments, serializes with ToJson(false) and posts through the AppInvoke
 * singleton to the same handler, "DrawingAndDocument" in Briteza.Web.Pdm.Invoke. The class keeps
 * no state of its own. Several operations also send a "computer" string built from the local host
 * name and first IPv4 address, several flatten a returned graph into its root nodes, and the
 * current-user query rebuilds parent links from node properties.
 */
using System;
using System.Collections.Generic;
using Briteza.Base.Object;
using Briteza.Base.WebService;
using Briteza.Base.WebServiceMgr;
using Briteza.Base.Global;
using Briteza.Base.CommonDataInfo;
using System.Net;

namespace Briteza.Pdm.WebServiceMgr
{
    /// <summary>
    /// 文档基础生命周期
    /// </summary>
    public class PdmWebDRDocumentLifeStateMgr
    {
        #region 设计环境

        #region 文档检出检入

        /// <summary>
        /// 检出可行性验证
        /// </summary>
        /// <param name="_lstJnode"></param>
        /// <returns></returns>
        public static IList<BritezaGraphNode> DocumentValidateCheckout(IList<BritezaGraphNode> _lstJnode)
        {
            //创建一个WebParam
            WebParamCreator objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            //添加方法名称
            objCreator.AddString("fun", "DocumentValidateCheckout");
            //添加序列对象
            objCreator.AddSerializeableObjectList<BritezaGraphNode>("listDoc", _lstJnode);
            //序列为JSON
            string strJson = objCreator.ToJson(false);
            // The server picks the operation by the "fun" value; the dll, class and handler
            // arguments are identical in every method here. The JSON reply is deserialized into a
            // list of graph nodes.
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaGraphNode>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strJson);
        }
        /// <summary>
        /// 检入可行性验证
        /// </summary>
        /// <param name="_lstJnode"></param>
        /// <returns></returns>
        public static IList<BritezaGraphNode> DocumentValidateCheckin(IList<BritezaGraphNode> _lstJnode)
        {
            //创建一个WebParam
            WebParamCreator objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            //添加方法名称
            objCreator.AddString("fun", "DocumentValidateCheckin");
            //添加序列对象
            objCreator.AddSerializeableObjectList<BritezaGraphNode>("listDoc", _lstJnode);
            //序列为JSON
            string strJson = objCreator.ToJson(false);
            // The request has exactly the same shape as the checkout validation; only the "fun"
            // value tells the server which check to run.
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaGraphNode>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strJson);
        }

        /// <summary>
        /// 获取文档检出路径
        /// </summary>
        /// <param name="_objDoc"></param>
        /// <returns></returns>
        public static string DocumentGetCheckoutPathFile(BritezaObject _objDoc)
        {
            //创建一个WebParam
            WebParamCreator objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            //添加方法名称
            objCreator.AddString("fun", "DocumentGetCheckoutPathFile");
            //添加对象
            objCreator.AddSerializeableObject("objDoc", _objDoc);
            //序列为JSON
            string strJson = objCreator.ToJson(false);
            // A single document is sent under the key "objDoc", while the plural variant uses
            // "objDocs"; the key must match what the server reads, so these names are not
            // interchangeable.
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<string>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strJson);
        }
        /// <summary>
        /// 获取文档检出路径
        /// </summary>
        /// <param name="_objDocs"></param>
        /// <returns></returns>
        public static Dictionary<long, string> DocumentGetCheckoutPathFiles(IList<BritezaObject> _objDocs)
        {
            //创建一个WebParam
            WebParamCreator objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            //添加方法名称
            objCreator.AddString("fun", "DocumentGetCheckoutPathFiles");
            //添加对象
            objCreator.AddSerializeableObjectList<BritezaObject>("objDocs", _objDocs);
            //序列为JSON
            string strJson = objCreator.ToJson(false);
            // The reply is deserialized straight into a dictionary keyed by long, so the server
            // must return a JSON object whose keys parse as numbers.
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<Dictionary<long, string>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strJson);
        }

        /// <summary>
        /// 文档检出（设计环境使用）
        /// </summary>
        /// <param name="_lstDocRev">目标文档</param>
        /// <returns></returns>
        public static IList<BritezaGraphNode> DocumentCheckout_Design(IList<BritezaObject> _lstDocRev)
        {
            //添加访问路径
            WebParamCreator objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            // Unlike the cancel and check-in calls, this operation also sends a description of the
            // local machine, built in the next steps.
            objCreator.AddString("fun", "DocumentCheckout_Design");
            // Dns.GetHostName returns the local machine's host name without a network round trip.
            String strHostName = Dns.GetHostName();  //得到本机名  
            // Placeholder text kept in the computer string when no IPv4 address is found for the
            // host.
            String strPcIP = "未获取到IP";
            // GetHostEntry resolves the host name; if resolution fails it throws a
            // SocketException, and the request is never sent.
            foreach (IPAddress ip in Dns.GetHostEntry(strHostName).AddressList)
            {
                // Comparing the AddressFamily name with "InterNetwork" keeps only IPv4 addresses;
                // IPv6 entries ("InterNetworkV6") are skipped.
                if (ip.AddressFamily.ToString() == "InterNetwork")
                {
                    strPcIP = ip.ToString();
                    // Stopping at the first match means the first IPv4 address in the resolver's
                    // order is used, even on a machine with several adapters.
                    break;
                }
            }
            String strComputer = "[" + strPcIP + "]:" + strHostName;

            // The documents go under "objDocs", the same key the other list-based operations in
            // this class use.
            objCreator.AddSerializeableObjectList<BritezaObject>("objDocs", _lstDocRev);
            // The machine description travels as a plain string field next to the documents.
            objCreator.AddString("computer", strComputer);
            //序列为JSON
            string strJson = objCreator.ToJson(false);

            // In this design-environment checkout the reply is read directly as a node list,
            // whereas the release-environment checkout reads a BritezaGraph and flattens its
            // roots.
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaGraphNode>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strJson);
        }
        /// <summary>
        /// 文档撤销检出（设计环境使用）
        /// </summary>
        /// <param name="_lstDocRev">目标文档</param>
        /// <returns></returns>
        public static IList<BritezaObject> DocumentCancelCheckout_Design(IList<BritezaObject> _lstDocRev)
        {
            //添加访问路径
            WebParamCreator objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            // Cancelling a checkout sends only the documents; no machine description is added.
            objCreator.AddString("fun", "DocumentCancelCheckout_Design");
            // The same "objDocs" key is used, so the server reads the list the same way as for
            // checkout.
            objCreator.AddSerializeableObjectList<BritezaObject>("objDocs", _lstDocRev);
            //序列为JSON
            string strJson = objCreator.ToJson(false);

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaObject>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strJson);
        }

        /// <summary>
        /// 文档检入（设计环境使用）
        /// </summary>
        /// <param name="_lstDocRev">目标文档</param>
        /// <param name="_strCheckinReason">检入原因</param>
        /// <returns></returns>
        public static IList<BritezaObject> DocumentCheckin_Design(IList<BritezaObject> _lstDocRev, String _strCheckinReason)
        {
            //添加访问路径
            WebParamCreator objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            // Check-in sends the documents plus a reason string under "reason".
            objCreator.AddString("fun", "DocumentCheckin_Design");
            objCreator.AddSerializeableObjectList<BritezaObject>("objDocs", _lstDocRev);
            // The reason is passed through unchanged; no trimming or empty check happens on this
            // side.
            objCreator.AddString("reason", _strCheckinReason);
            //序列为JSON
            string strJson = objCreator.ToJson(false);

            // The reply is a list of objects, not graph nodes, unlike the checkout call.
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaObject>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strJson);
        }
        /// <summary>
        /// 文档检入（设计环境使用）
        /// </summary>
        /// <param name="_lstDocRev">目标文档</param>
        /// <param name="_strCheckinReason">检入原因</param>
        /// <returns>检入对象前 以objDocRevs的主键(id)为key，检入对象后(结果)为value</returns>
        public static Dictionary<long, BritezaObject> DocumentCheckinRev_Design(IList<BritezaObject> _lstDocRev, String _strCheckinReason)
        {
            //添加访问路径
            WebParamCreator objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            // The request matches DocumentCheckin_Design except for the "fun" value, which selects
            // the server operation returning a keyed result.
            objCreator.AddString("fun", "DocumentCheckinRev_Design");
            objCreator.AddSerializeableObjectList<BritezaObject>("objDocs", _lstDocRev);
            // The reason is sent under the same "reason" key as the list-returning check-in.
            objCreator.AddString("reason", _strCheckinReason);
            //序列为JSON
            string strJson = objCreator.ToJson(false);

            // A dictionary lets callers find each result by its long key instead of depending on
            // the order of a returned list.
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<Dictionary<long, BritezaObject>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strJson);
        }
        
        #endregion

        #endregion

        #region 发布环境

        #region 文档检出检入

        /// <summary>
        /// 检出方法1（用于对发布环境内的更新状态改变为检出状态）
        /// </summary>
        /// <param name="_lstDocRev"></param>
        /// <returns></returns>
        public static IList<BritezaGraphNode> DocumentCheckout_Release(IList<BritezaObject> _lstDocRev)
        {
            //添加访问路径
            WebParamCreator objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            // Release-environment checkout sends a machine description built the same way as in
            // the design checkout.
            objCreator.AddString("fun", "DocumentCheckout_Release");
            //获取本地主机名
            String strHostName = Dns.GetHostName();
            // Placeholder used when the host has no IPv4 address.
            String strPcIP = "未获取到IP";
            // The first IPv4 address in resolver order is taken; IPv6 entries are ignored.
            foreach (IPAddress ip in Dns.GetHostEntry(strHostName).AddressList)
            {
                if (ip.AddressFamily.ToString() == "InterNetwork")
                {
                    strPcIP = ip.ToString();
                    break;
                }
            }
            // The format is "[ip]:hostname", identical to the design-environment checkout.
            String strComputer = "[" + strPcIP + "]:" + strHostName;
            // Documents and machine description are added after the string is built, under
            // "objDocs" and "computer".
            objCreator.AddSerializeableObjectList<BritezaObject>("objDocs", _lstDocRev);
            objCreator.AddString("computer", strComputer);
            //序列为JSON
            string strJson = objCreator.ToJson(false);
            //获取结果，结果为treegrid
            BritezaGraph objGraph = SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraph>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strJson);
            //返回结果为树行列举
            IList<BritezaGraphNode> lstRevOut = new List<BritezaGraphNode>();
            // Only the graph's root nodes are copied into the result; child nodes are not added as
            // separate entries and stay reachable only through their roots.
            foreach (BritezaGraphNode objNode in objGraph.roots)
            {
                lstRevOut.Add(objNode);
            }
            // A new list is returned, so callers can add or remove entries without changing
            // objGraph.roots.
            return lstRevOut;
        }
        /// <summary>
        /// 撤销检出（发布环境使用）
        /// </summary>
        /// <param name="_lstDocRev"></param>
        /// <returns></returns>
        public static IList<BritezaObject> DocumentCancelCheckout_Release(IList<BritezaObject> _lstDocRev)
        {
            //添加访问路径
            WebParamCreator objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            // Like the design-environment cancel, this sends no machine description.
            objCreator.AddString("fun", "DocumentCancelCheckout_Release");
            // Documents go under "objDocs"; the reply is a plain object list, not a graph.
            objCreator.AddSerializeableObjectList<BritezaObject>("objDocs", _lstDocRev);
            //序列为JSON
            string strJson = objCreator.ToJson(false);
            //返回撤销检出的对象
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaObject>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strJson);
        }

        #endregion

        #region 文档废止撤销废止
        /// <summary>
        /// 废止方法1（用于对发布环境内的更新状态改变为废止状态）
        /// </summary>
        /// <param name="_lstDocRev"></param>
        /// <returns></returns>
        public static IList<BritezaGraphNode> DocumentObsolete_Release(IList<BritezaObject> _lstDocRev)
        {
            //添加访问路径
            WebParamCreator objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            // Obsoleting sends the documents plus the same "[ip]:hostname" machine description as
            // checkout.
            objCreator.AddString("fun", "DocumentObsolete_Release");
            //获取本地主机名
            String strHostName = Dns.GetHostName();
            // Placeholder kept when no IPv4 address is found.
            String strPcIP = "未获取到IP";
            // The resolver's first IPv4 address wins; a resolution failure throws before any
            // request is made.
            foreach (IPAddress ip in Dns.GetHostEntry(strHostName).AddressList)
            {
                if (ip.AddressFamily.ToString() == "InterNetwork")
                {
                    strPcIP = ip.ToString();
                    break;
                }
            }
            String strComputer = "[" + strPcIP + "]:" + strHostName;
            objCreator.AddSerializeableObjectList<BritezaObject>("objDocs", _lstDocRev);
            // The machine description is sent under "computer".
            objCreator.AddString("computer", strComputer);
            //序列为JSON
            string strJson = objCreator.ToJson(false);
            //获取结果，结果为treegrid
            BritezaGraph objGraph = SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraph>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strJson);
            //返回结果为树行列举
            IList<BritezaGraphNode> lstRevOut = new List<BritezaGraphNode>();
            // As with release checkout, only the roots of the returned graph become list entries.
            foreach (BritezaGraphNode objNode in objGraph.roots)
            {
                lstRevOut.Add(objNode);
            }
            // The caller receives a new list holding the same node objects as the graph's roots.
            return lstRevOut;
        }

        /// <summary>
        /// 撤销废止方法1（用于对发布环境内的更新状态改变为发布状态）
        /// </summary>
        /// <param name="_lstDocRev"></param>
        /// <returns></returns>
        public static IList<BritezaObject> DocumentCancelObsolete_Release(IList<BritezaObject> _lstDocRev)
        {
            //添加访问路径
            WebParamCreator objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            // Cancelling obsolete sends only the documents, with no machine description.
            objCreator.AddString("fun", "DocumentCancelObsolete_Release");
            // The reply is read as a plain object list.
            objCreator.AddSerializeableObjectList<BritezaObject>("objDocs", _lstDocRev);
            //序列为JSON
            string strJson = objCreator.ToJson(false);
            //返回撤销废止的对象
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaObject>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strJson);
        }

        #endregion

        #region 文档发布撤销发布
        /// <summary>
        /// 发布文档方法1（用于对设计可用状态改变为发布状态）
        /// </summary>
        /// <param name="_lstDocRev"></param>
        /// <returns></returns>
        public static IList<BritezaGraphNode> DocumentRelease_Design(IList<BritezaObject> _lstDocRev)
        {
            //添加访问路径
            WebParamCreator objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            // Releasing from the design environment sends the documents plus the "[ip]:hostname"
            // machine description.
            objCreator.AddString("fun", "DocumentRelease_Design");
            //获取本地主机名
            String strHostName = Dns.GetHostName();
            // Placeholder used when no IPv4 address is found.
            String strPcIP = "未获取到IP";
            // The loop scans the resolved addresses and stops at the first IPv4 one.
            foreach (IPAddress ip in Dns.GetHostEntry(strHostName).AddressList)
            {
                if (ip.AddressFamily.ToString() == "InterNetwork")
                {
                    strPcIP = ip.ToString();
                    break;
                }
            }
            // The format matches every other operation here that sends "computer".
            String strComputer = "[" + strPcIP + "]:" + strHostName;
            objCreator.AddSerializeableObjectList<BritezaObject>("objDocs", _lstDocRev);
            // Sent under the "computer" key together with "objDocs".
            objCreator.AddString("computer", strComputer);
            //序列为JSON
            string strJson = objCreator.ToJson(false);
            //获取结果，结果为treegrid
            BritezaGraph objGraph = SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraph>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strJson);
            //返回结果为树行列举
            IList<BritezaGraphNode> lstRevOut = new List<BritezaGraphNode>();
            // The returned graph is flattened to its roots; descendants stay attached to those
            // root nodes.
            foreach (BritezaGraphNode objNode in objGraph.roots)
            {
                lstRevOut.Add(objNode);
            }
            // A new list object holding the root nodes is returned.
            return lstRevOut;
        }

        /// <summary>
        /// 撤销发布（设计环境使用）
        /// </summary>
        /// <param name="_lstDocRev"></param>
        /// <returns></returns>
        public static IList<BritezaObject> DocumentCancelRelease_Design(IList<BritezaObject> _lstDocRev)
        {
            //添加访问路径
            WebParamCreator objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            // Cancelling a release sends only the documents, with no machine description.
            objCreator.AddString("fun", "DocumentCancelRelease_Design");
            objCreator.AddSerializeableObjectList<BritezaObject>("objDocs", _lstDocRev);
            //序列为JSON
            string strJson = objCreator.ToJson(false);
            //获取结果，结果为数组
            IList<BritezaObject> lstRet = SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaObject>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strJson);

            // The server's list is returned as received, with no post-processing.
            return lstRet;
        }

        /// <summary>
        /// 重新发布（发布环境使用）
        /// </summary>
        /// <param name="_lstDocRev"></param>
        /// <returns></returns>
        public static IList<BritezaGraphNode> DocumentRerelease_Release(IList<BritezaObject> _lstDocRev)
        {
            //添加访问路径
            WebParamCreator objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            // Re-release returns a graph like release and obsolete, but unlike them sends no
            // machine description.
            objCreator.AddString("fun", "DocumentRerelease_Release");
            objCreator.AddSerializeableObjectList<BritezaObject>("objDocs", _lstDocRev);
            //序列为JSON
            string strJson = objCreator.ToJson(false);
            //获取结果，结果为treegrid
            BritezaGraph objGraph = SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraph>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strJson);
            //返回结果为数组
            IList<BritezaGraphNode> lstNode = new List<BritezaGraphNode>();
            // Only root nodes are collected, matching the other graph-returning operations.
            foreach (BritezaGraphNode objNode in objGraph.roots)
            {
                lstNode.Add(objNode);
            }
            // A new list holding the root nodes is returned.
            return lstNode;

        }


        #endregion

        /// <summary>
        /// 获取当前用户检出的文档
        /// </summary>
        /// <returns></returns>
        public static IList<BritezaGraphNode> DocumentGetCurrentUserCheckout()
        {
            //添加访问路径
            WebParamCreator objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            // The only inputs are the operation name and the login role supplied to the creator;
            // no document list is sent.
            objCreator.AddString("fun", "DocumentGetCurrentUserCheckout");
            //序列为JSON
            string strJson = objCreator.ToJson(false);
            // The reply is a flat node list whose parent information arrives as entity properties
            // rather than as links.
            IList<BritezaGraphNode> lstNodeRet = SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaGraphNode>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strJson);

            // A null or empty reply skips the rebuild and is returned unchanged.
            if (lstNodeRet != null && lstNodeRet.Count > 0)
            {
                //创建父节点
                foreach(BritezaGraphNode curChildNode in lstNodeRet)
                {
                    // A new stub parent is created for every node, so two nodes with the same
                    // parent id get two distinct parent objects rather than a shared one.
                    BritezaGraphNode objParentNode = new BritezaGraphNode();
                    // The stub entity carries only an id and a type; no other properties are
                    // filled in.
                    objParentNode.entity = new BritezaObject();
                    // The parent id is read from the "*ParentID*" property the server attached to
                    // the child entity.
                    objParentNode.entity.id = curChildNode.entity.GetLongPropVal("*ParentID*");
                    // The parent type comes from the "*ParentType*" property on the same entity.
                    objParentNode.entity.type = curChildNode.entity.GetPropVal("*ParentType*");
                    // Each node is linked to its stub parent, and RecurseSetParent is called on
                    // the node only after that link is set.
                    curChildNode.SetParentObjLink(objParentNode);
                    curChildNode.RecurseSetParent();
                }
            }

            // The same list instance is returned, with each node now linked to a stub parent.
            return lstNodeRet;
        }

        #endregion


    }
}
