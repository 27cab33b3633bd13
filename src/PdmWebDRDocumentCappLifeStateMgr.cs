/*
 * Wraps document lifecycle operations of the "DrawingAndDocument" module: checkout and checkin
 * validation, checkout path lookup, and check-out, check-in, cancel, release, obsolete and
 * re-release steps. Each is posted as JSON through the AppInvoke singleton with the current login
 * role and a "fun" entry equal to the method name. The checkout, obsolete and release-to-design
 * calls also send a "computer" string built from the local host name and its first IPv4 address.
 * DocumentCappCheckout_Design deserializes its reply straight into a node list, while the
 * Checkout_Release, Obsolete_Release, Release_Design and Rerelease_Release calls receive a
 * BritezaGraph and return its root nodes. DocumentCappGetCurrentUserCheckout also attaches a stub
 * parent to each returned node.
 */
using Briteza.Base.CommonDataInfo;
using Briteza.Base.Global;
using Briteza.Base.Object;
using Briteza.Base.WebService;
using Briteza.Base.WebServiceMgr;
using System.Collections.Generic;

namespace Briteza.Pdm.WebServiceMgr
{
    /// <summary>
    /// Holds only static methods. Every call reads BritezaBaseLoginInfo.m_objCurUseRole at the
    /// moment it runs, so the role in force at that time is the one sent.
    /// </summary>
    public class PdmWebDRDocumentCappLifeStateMgr
    {
        /// <summary>
        /// 检出验证
        /// </summary>
        /// <param name="_lstJnode"></param>
        /// <returns></returns>
        public static IList<BritezaGraphNode> DocumentCappValidateCheckout(IList<BritezaGraphNode> _lstJnode)
        {
            // The nodes go out under "listDoc", unlike the "objDocs" key used by the lifecycle
            // calls below; these key strings shape the payload and must stay as they are.
            WebParamCreator m_objParams = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            m_objParams.AddString("fun", "DocumentCappValidateCheckout");
            m_objParams.AddSerializeableObjectList<BritezaGraphNode>("listDoc", _lstJnode);
            string strParam = m_objParams.ToJson(false);
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaGraphNode>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Mirrors DocumentCappValidateCheckout for checkin, with the same "listDoc" key and
        /// node-list reply; only the operation name differs.
        /// </summary>
        public static IList<BritezaGraphNode> DocumentCappValidateCheckin(IList<BritezaGraphNode> _lstJnode)
        {
            WebParamCreator m_objParams = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            m_objParams.AddString("fun", "DocumentCappValidateCheckin");
            m_objParams.AddSerializeableObjectList<BritezaGraphNode>("listDoc", _lstJnode);
            string strParam = m_objParams.ToJson(false);
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaGraphNode>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// 评估后获取检出的路径(专门提供), 如果文件定义是多个文件, 那么会返回多个文件路径, 之间以;分开
        /// </summary>
        /// <returns></returns>
        public static string DocumentCappGetCheckoutPathFile(BritezaObject _objDoc)
        {
            WebParamCreator m_objParams = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            m_objParams.AddString("fun", "DocumentCappGetCheckoutPathFile");
            // A single document is sent under "objDoc", and the reply is deserialized as a plain
            // string.
            m_objParams.AddSerializeableObject("objDoc", _objDoc);
            string strParam = m_objParams.ToJson(false);
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<string>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Batch form of DocumentCappGetCheckoutPathFile: the documents go out as one list under
        /// "objDocs", and the reply is read as a map keyed by long, so one round trip serves the
        /// whole list.
        /// </summary>
        public static Dictionary<long, string> DocumentCappGetCheckoutPathFiles(IList<BritezaObject> _objDocs)
        {
            WebParamCreator m_objParams = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            m_objParams.AddString("fun", "DocumentCappGetCheckoutPathFiles");
            //序列化传输
            m_objParams.AddSerializeableObjectList<BritezaObject>("objDocs", _objDocs);
            string strParam = m_objParams.ToJson(false);
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<Dictionary<long, string>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// RC 检出文档节点设计区线序评估
        /// 只对DesignOnly由DesignOnly转为CheckedOut 进行评估
        /// </summary>
        /// <param name="_lstDocRev"></param>
        /// <returns></returns>
        public static IList<BritezaGraphNode> DocumentCappCheckout_Design(IList<BritezaObject> _lstDocRev)
        {
            WebParamCreator m_objParams = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            m_objParams.AddString("fun", "DocumentCappCheckout_Design");
            //获取本机IP地址和计算机名
            string strHostName = System.Net.Dns.GetHostName(); //得到本机名  
            // Placeholder kept when no IPv4 address is found, so the value still has its bracketed
            // form.
            string hostIP = "未获取到IP";
            System.Net.IPHostEntry ipEntry = System.Net.Dns.GetHostEntry(strHostName);
            //得到本机IP
            foreach (System.Net.IPAddress ip in ipEntry.AddressList)
            {
                // Compares the enum name, so only InterNetwork (IPv4) addresses match and IPv6
                // entries are skipped; the first match in AddressList is taken and ends the loop.
                if (ip.AddressFamily.ToString() == "InterNetwork")
                {
                    hostIP = ip.ToString();
                    break;
                }
            }
            // Example: a host named PC01 whose first IPv4 address is a.b.c.d gives
            // "[a.b.c.d]:PC01"; with no IPv4 address, the placeholder text sits inside the
            // brackets instead.
            string sComputer = "[" + hostIP + "]:" + strHostName;
            //序列化传输
            m_objParams.AddSerializeableObjectList<BritezaObject>("objDocs", _lstDocRev);
            // Sent after the documents under "computer"; the checkin and cancel calls in this
            // class send no such value.
            m_objParams.AddString("computer", sComputer);
            string strParam = m_objParams.ToJson(false);
            // Unlike the release and obsolete calls, this reply is deserialized directly as a node
            // list rather than as a BritezaGraph.
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaGraphNode>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// RC 取消检出文档节点设计区线序评估
        /// 只对CheckedOut由CheckedOut转为DesignOnly 进行评估
        /// </summary>
        /// <param name="_lstDocRev"></param>
        /// <returns></returns>
        public static IList<BritezaObject> DocumentCappCancelCheckout_Design(IList<BritezaObject> _lstDocRev)
        {
            // Sends only the documents, and the reply is a list of objects rather than graph
            // nodes.
            WebParamCreator m_objParams = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            m_objParams.AddString("fun", "DocumentCappCancelCheckout_Design");
            m_objParams.AddSerializeableObjectList<BritezaObject>("objDocs", _lstDocRev);
            string strParam = m_objParams.ToJson(false);
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaObject>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// RC 检入文档节点设计区线序评估
        /// 只对CheckedOut由CheckedOut转为DesignOnly 进行评估
        /// </summary>
        /// <param name="_lstDocRev"></param>
        /// <param name="_strCheckinReason">检入原因(一般由客户端输入), 为null代表自动检入</param>
        /// <returns></returns>
        public static IList<BritezaObject> DocumentCappCheckin_Design(IList<BritezaObject> _lstDocRev, string _strCheckinReason)
        {
            WebParamCreator m_objParams = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            m_objParams.AddString("fun", "DocumentCappCheckin_Design");
            m_objParams.AddSerializeableObjectList<BritezaObject>("objDocs", _lstDocRev);
            // The reason string is passed on exactly as given, null included.
            m_objParams.AddString("reason", _strCheckinReason);
            string strParam = m_objParams.ToJson(false);
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaObject>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }


        /// <summary>
        /// RC 检入文档节点设计区线序评估
        /// 检入后会产生新的DR 返回给客户端修改 *DesignRev* 值
        /// </summary>
        /// <param name="_lstDocRev"></param>
        /// <param name="_strCheckinReason">检入原因(一般由客户端输入), 为null代表自动检入</param>
        /// <returns>返回DocumentRev ID  和 检入后生成的DocumentRev Obj </returns>
        public static Dictionary<long, BritezaObject> DocumentCappCheckinRev_Design(IList<BritezaObject> _lstDocRev, string _strCheckinReason)
        {
            // Sends the same request as DocumentCappCheckin_Design under a different operation
            // name, and reads the reply as a map from long to object instead of a list.
            WebParamCreator m_objParams = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            m_objParams.AddString("fun", "DocumentCappCheckinRev_Design");
            m_objParams.AddSerializeableObjectList<BritezaObject>("objDocs", _lstDocRev);
            m_objParams.AddString("reason", _strCheckinReason);
            string strParam = m_objParams.ToJson(false);
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<Dictionary<long,BritezaObject>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// RC 检出文档节点生产区线序评估
        /// 只对released由ChengingByPDM转为CheckedOut 进行评估
        /// </summary>
        /// <param name="_lstDocRev"></param>
        /// <returns></returns>
        public static IList<BritezaGraphNode> DocumentCappCheckout_Release(IList<BritezaObject> _lstDocRev)
        {
            WebParamCreator m_objParams = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            m_objParams.AddString("fun", "DocumentCappCheckout_Release");
            //获取本机IP地址和计算机名
            string strHostName = System.Net.Dns.GetHostName(); //得到本机名  
            // Same host lookup as in DocumentCappCheckout_Design, with the same placeholder and
            // the same IPv4-only rule.
            string hostIP = "未获取到IP";
            System.Net.IPHostEntry ipEntry = System.Net.Dns.GetHostEntry(strHostName);
            //得到本机IP
            foreach (System.Net.IPAddress ip in ipEntry.AddressList)
            {
                if (ip.AddressFamily.ToString() == "InterNetwork")
                {
                    hostIP = ip.ToString();
                    break;
                }
            }
            string sComputer = "[" + hostIP + "]:" + strHostName;
            //序列化传输
            m_objParams.AddSerializeableObjectList<BritezaObject>("objDocs", _lstDocRev);
            m_objParams.AddString("computer", sComputer);
            string strParam = m_objParams.ToJson(false);
            // The reply here is read as a BritezaGraph rather than as a node list.
            BritezaGraph m_objJG = SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraph>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
            IList<BritezaGraphNode> m_lstJGNode = new List<BritezaGraphNode>();
            // Copies the graph's root nodes into a new list, so the return type matches
            // DocumentCappCheckout_Design. Roots is read without a null check, so a null reply
            // throws NullReferenceException here.
            foreach (var m_item in m_objJG.roots)
            {
                m_lstJGNode.Add(m_item);
            }
            return m_lstJGNode;
        }
        /// <summary>
        /// RC 取消检出文档节点生产区线序评估
        /// 只对CheckedOut由CheckedOut转为ChengingByPDM 进行评估
        /// </summary>
        /// <param name="_lstDocRev"></param>
        /// <returns></returns>
        public static IList<BritezaObject> DocumentCappCancelCheckout_Release(IList<BritezaObject> _lstDocRev)
        {
            WebParamCreator m_objParams = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            m_objParams.AddString("fun", "DocumentCappCancelCheckout_Release");
            // Sends only the documents, with no host information, and the reply is a plain object
            // list.
            m_objParams.AddSerializeableObjectList<BritezaObject>("objDocs", _lstDocRev);
            string strParam = m_objParams.ToJson(false);
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaObject>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }


        /// <summary>
        /// RC 过时文档节点生产区线序评估
        /// 只对Released由Released转为Obsolete 进行评估
        /// </summary>
        /// <param name="_lstDocRev"></param>
        /// <returns></returns>
        public static IList<BritezaGraphNode> DocumentCappObsolete_Release(IList<BritezaObject> _lstDocRev)
        {
            WebParamCreator m_objParams = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            m_objParams.AddString("fun", "DocumentCappObsolete_Release");
            //获取本机IP地址和计算机名
            string strHostName = System.Net.Dns.GetHostName(); //得到本机名  
            // Same host lookup as the checkout calls; obsolete is the other production-side step
            // that sends the machine description.
            string hostIP = "未获取到IP";
            System.Net.IPHostEntry ipEntry = System.Net.Dns.GetHostEntry(strHostName);
            //得到本机IP
            foreach (System.Net.IPAddress ip in ipEntry.AddressList)
            {
                if (ip.AddressFamily.ToString() == "InterNetwork")
                {
                    hostIP = ip.ToString();
                    break;
                }
            }
            string sComputer = "[" + hostIP + "]:" + strHostName;
            //序列化传输
            m_objParams.AddSerializeableObjectList<BritezaObject>("objDocs", _lstDocRev);
            m_objParams.AddString("computer", sComputer);
            string strParam = m_objParams.ToJson(false);
            // As in DocumentCappCheckout_Release, the graph reply is reduced to its root nodes
            // below.
            BritezaGraph m_objJG = SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraph>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
            IList<BritezaGraphNode> m_lstJGNode = new List<BritezaGraphNode>();
            foreach (var m_item in m_objJG.roots)
            {
                m_lstJGNode.Add(m_item);
            }
            return m_lstJGNode;
        }
        /// <summary>
        /// RC 取消过时文档节点生产区线序评估
        /// 只对Obsolete由Obsolete转为Released 进行评估
        /// </summary>
        /// <param name="_lstDocRev"></param>
        /// <returns></returns>
        public static IList<BritezaObject> DocumentCappCancelObsolete_Release(IList<BritezaObject> _lstDocRev)
        {
            WebParamCreator m_objParams = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            m_objParams.AddString("fun", "DocumentCappCancelObsolete_Release");
            // Sends only the documents, with no host information and no graph unwrapping.
            m_objParams.AddSerializeableObjectList<BritezaObject>("objDocs", _lstDocRev);
            string strParam = m_objParams.ToJson(false);
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaObject>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }


        /// <summary>
        /// RC 发布文档节点设计区线序评估
        /// 只对DesignOnly由DesignOnly转为Released 进行评估
        /// </summary>
        /// <param name="_lstDocRev"></param>
        /// <returns></returns>
        public static IList<BritezaGraphNode> DocumentCappRelease_Design(IList<BritezaObject> _lstDocRev)
        {
            WebParamCreator m_objParams = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            m_objParams.AddString("fun", "DocumentCappRelease_Design");
            //获取本机IP地址和计算机名
            string strHostName = System.Net.Dns.GetHostName(); //得到本机名  
            // Same host lookup; besides checkout, this is the only design-side call that sends the
            // machine description.
            string hostIP = "未获取到IP";
            System.Net.IPHostEntry ipEntry = System.Net.Dns.GetHostEntry(strHostName);
            //得到本机IP
            foreach (System.Net.IPAddress ip in ipEntry.AddressList)
            {
                if (ip.AddressFamily.ToString() == "InterNetwork")
                {
                    hostIP = ip.ToString();
                    break;
                }
            }
            string sComputer = "[" + hostIP + "]:" + strHostName;
            //序列化传输
            m_objParams.AddSerializeableObjectList<BritezaObject>("objDocs", _lstDocRev);
            m_objParams.AddString("computer", sComputer);
            string strParam = m_objParams.ToJson(false);
            // The reply is handled like DocumentCappCheckout_Release: a BritezaGraph whose roots
            // become the returned list.
            BritezaGraph m_objJG = SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraph>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
            IList<BritezaGraphNode> m_lstJGNode = new List<BritezaGraphNode>();
            foreach (var m_item in m_objJG.roots)
            {
                m_lstJGNode.Add(m_item);
            }
            return m_lstJGNode;
        }

        /// <summary>
        /// RC 取消发布文档节点设计区线序评估
        /// 只对DesignOnly由DesignOnly转为Released 进行评估
        /// </summary>
        /// <param name="_lstDocRev"></param>
        /// <returns></returns>
        public static IList<BritezaObject> DocumentCappCancelRelease_Design(IList<BritezaObject> _lstDocRev)
        {
            WebParamCreator m_objParams = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            m_objParams.AddString("fun", "DocumentCappCancelRelease_Design");
            // Sends only the documents and reads the reply as an object list, like the other
            // cancel calls.
            m_objParams.AddSerializeableObjectList<BritezaObject>("objDocs", _lstDocRev);
            string strParam = m_objParams.ToJson(false);
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaObject>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }


        //重发布文档节点生产区线序评估
        public static IList<BritezaGraphNode> DocumentCappRerelease_Release(IList<BritezaObject> _lstDocRev)
        {
            // Unlike the release and obsolete calls, re-release sends no "computer" value, yet its
            // reply is still a BritezaGraph reduced to its roots.
            WebParamCreator m_objParams = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            m_objParams.AddString("fun", "DocumentCappRerelease_Release");
            //序列化传输
            m_objParams.AddSerializeableObjectList<BritezaObject>("objDocs", _lstDocRev);
            string strParam = m_objParams.ToJson(false);
            BritezaGraph m_objJG = SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraph>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
            IList<BritezaGraphNode> m_lstJGNode = new List<BritezaGraphNode>();
            foreach (var m_item in m_objJG.roots)
            {
                m_lstJGNode.Add(m_item);
            }
            return m_lstJGNode;
        }

        /// <summary>
        /// 获取当前用户检出的所有文档对象
        /// </summary>
        /// <returns></returns>
        public static  IList<BritezaGraphNode> DocumentCappGetCurrentUserCheckout()
        {
            WebParamCreator m_objParams = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            m_objParams.AddString("fun", "DocumentCappGetCurrentUserCheckout");
            string strParam = m_objParams.ToJson(false);
            // Sends nothing but the operation name and the role, so which nodes come back depends
            // on the role sent.
            IList<BritezaGraphNode> m_lstDoc = SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaGraphNode>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);

            // A null or empty reply is returned as is, with no parent links added.
            if (m_lstDoc != null && m_lstDoc.Count>0)
            {
                foreach (var m_Doc in m_lstDoc)
                {
                    //写对应的检出人对象
                    BritezaGraphNode m_Parent = new BritezaGraphNode();
                    // Builds a stub parent whose entity carries only an id and a type, taken from
                    // the node's *ParentID* and *ParentType* properties; no other parent data is
                    // loaded.
                    m_Parent.entity = new BritezaObject();
                    m_Parent.entity.id  = m_Doc.entity.GetLongPropVal("*ParentID*");
                    m_Parent.entity.type =m_Doc.entity.GetPropVal("*ParentType*");
                    m_Doc.SetParentObjLink(m_Parent);

                    // Runs after the parent link is set, so the stub parent is already in place
                    // when RecurseSetParent works on the node.
                    m_Doc.RecurseSetParent();
                }
            }
            return m_lstDoc;
        }
    
    }
}
