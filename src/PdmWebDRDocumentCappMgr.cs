/*
 * Turns document queries and changes into remote requests. A method puts its arguments into a
 * WebParamCreator under fixed key names, turns that into a JSON string, and hands it to the shared
 * AppInvoke instance, which returns the reply as the method's declared type. The class has no
 * fields. The only state the calls share is the AppInvoke singleton and the role read from
 * BritezaBaseLoginInfo each time a call runs. No method calls another or relies on one having run
 * first, so the caller sets any order, such as reloading after a paste. The void methods give the
 * caller no reply to inspect.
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
    /// Each method is a thin client stub for one server function. It builds a parameter set tagged
    /// with the current user role, names the server function in "fun", serializes it, and posts it
    /// to the same "DrawingAndDocument" entry in Briteza.Web.Pdm.dll. Nothing is cached or
    /// validated on the client, so any check on ids, types or empty lists happens on the server.
    /// </summary>
    public class PdmWebDRDocumentCappMgr
    {
        /// <summary>
        /// Lists graph nodes under a parent given by id and class type. Because _bAllLevel defaults
        /// to false, DocumentCappGet(42, t) sends parentID 42, parentClassType t and isAllLevel
        /// false. Passing true changes only that flag; how deep the result goes is decided by the
        /// server.
        /// </summary>
        public static IList<BritezaGraphNode> DocumentCappGet(long _parentID, string _parentType, bool _bAllLevel = false)
        {
            // The role captured here is the one stored in BritezaBaseLoginInfo when the call
            // runs. A role change between two calls changes what the second one is sent with.
            WebParamCreator webParam = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            // Every method posts to the same entry, so this string is the only part of the request
            // that names which operation is meant. The other keys are read alongside it.
            webParam.AddString("fun", "DocumentCappGet");
            webParam.AddLong("parentID", _parentID);
            webParam.AddString("parentClassType", _parentType);
            webParam.AddBool("isAllLevel", _bAllLevel);
            // The JSON is built only after every value has been added, so a value added after this
            // line would not be sent.
            string strParam = webParam.ToJson(false);

            // These three fixed strings are the same in every method of this class. Moving the
            // server entry therefore means editing each call. The type argument sets the shape the
            // reply is returned as, here a list of graph nodes.
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaGraphNode>>("Briteza.Web.Pdm.dll",
                                                                   "Briteza.Web.Pdm.Invoke",
                                                                   "DrawingAndDocument",
                                                                   strParam);
        }

        /// <summary>
        /// Sends a parent together with the documents to remove as one request and returns nothing.
        /// A caller that shows the parent's contents has no reply to update from and has to ask
        /// again, for example through DocumentCappGet.
        /// </summary>
        public static void DocumentCappDelete(BritezaObject _jobjParent, IList<BritezaObject> _lstJobjDoc)
        {
            var webParams = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            webParams.AddString("fun", "DocumentCappDelete");
            // The parent goes under "objParent", the same key DocumentCappPaste_Cut uses for its
            // source parent.
            webParams.AddSerializeableObject("objParent", _jobjParent);
            // The whole list travels under "lstDoc" in a single request, so all the documents
            // reach the server together rather than one request per document.
            webParams.AddSerializeableObjectList("lstDoc", _lstJobjDoc);

            string json = webParams.ToJson(false);
            // VoidPOSTMiddleModel takes no type argument and hands nothing back, so the method
            // cannot tell its caller what the server did.
            SingletonBase<AppInvoke>.Instance.VoidPOSTMiddleModel("Briteza.Web.Pdm.dll",
                                                                   "Briteza.Web.Pdm.Invoke",
                                                                   "DrawingAndDocument",
                                                                   json);
        }

        /// <summary>
        /// Sends a cut-and-paste as one request with three parts: the source parent, the cut
        /// documents and the target parent. The server therefore gets both ends of the move at
        /// once. The reply comes back as a BritezaGraph rather than a node list.
        /// </summary>
        public static BritezaGraph DocumentCappPaste_Cut(BritezaObject _objSrcParent, IList<BritezaObject> _lstCutDoc, BritezaObject _objTargetParent)
        {
            WebParamCreator webParam = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            webParam.AddString("fun", "DocumentCappPaste_Cut");
            webParam.AddSerializeableObject("objParent", _objSrcParent);
            // The documents go under "objDocs", the key both other paste methods also use, while
            // DocumentCappDelete uses "lstDoc" for its list.
            webParam.AddSerializeableObjectList("objDocs", _lstCutDoc);
            webParam.AddSerializeableObject("objTargetParent", _objTargetParent);
            string strParam = webParam.ToJson(false);

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraph>("Briteza.Web.Pdm.dll",
                                                                   "Briteza.Web.Pdm.Invoke",
                                                                   "DrawingAndDocument",
                                                                   strParam);
        }

        /// <summary>
        /// Unlike the cut variant, this sends no source parent. Only the documents and the target
        /// go out, under "objDocs" and "objTargetParent".
        /// </summary>
        public static BritezaGraph DocumentCappPaste_Reference(IList<BritezaObject> _lstRefDoc, BritezaObject _objTargetParent)
        {
            WebParamCreator webParam = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            webParam.AddString("fun", "DocumentCappPaste_Reference");
            webParam.AddSerializeableObject("objTargetParent", _objTargetParent);
            webParam.AddSerializeableObjectList("objDocs", _lstRefDoc);
            string strParam = webParam.ToJson(false);

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraph>("Briteza.Web.Pdm.dll",
                                                                   "Briteza.Web.Pdm.Invoke",
                                                                   "DrawingAndDocument",
                                                                   strParam);
        }

        /// <summary>
        /// Sends the same two keys as DocumentCappPaste_Reference and differs only in the "fun"
        /// name. Swapping the two methods therefore builds a request of the same shape that asks
        /// for the other operation.
        /// </summary>
        public static BritezaGraph DocumentCappPaste_Copy(IList<BritezaObject> _lstCopyDoc, BritezaObject _objTargetParent)
        {
            WebParamCreator webParam = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            webParam.AddString("fun", "DocumentCappPaste_Copy");
            webParam.AddSerializeableObjectList("objDocs", _lstCopyDoc);
            webParam.AddSerializeableObject("objTargetParent", _objTargetParent);
            string strParam = webParam.ToJson(false);

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraph>("Briteza.Web.Pdm.dll",
                                                                   "Briteza.Web.Pdm.Invoke",
                                                                   "DrawingAndDocument",
                                                                   strParam);
        }

        /// <summary>
        /// Sends only ids under "docIDs" and gets BritezaObject instances back, so the objects the
        /// caller receives are the ones the server returns, not the ones it already holds.
        /// </summary>
        public static IList<BritezaObject> DocumentCappReload(IList<long> _lstDocIDs)
        {
            WebParamCreator webParam = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            webParam.AddString("fun", "DocumentCappReload");
            // AddLongList takes the whole id list, so one call covers any number of documents in a
            // single request.
            webParam.AddLongList("docIDs", _lstDocIDs);
            string strParam = webParam.ToJson(false);

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaObject>>("Briteza.Web.Pdm.dll",
                                                                   "Briteza.Web.Pdm.Invoke",
                                                                   "DrawingAndDocument",
                                                                   strParam);
        }

        /// <summary>
        /// Looks up the nodes for one document id. The "onlycurrent" flag has no default, so each
        /// caller must choose it, and it is forwarded unchanged.
        /// </summary>
        public static IList<BritezaGraphNode> DocumentCappGetLocation(long _docid, bool _bOnlyCurrent)
        {
            WebParamCreator webParam = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            webParam.AddString("fun", "DocumentCappGetLocation");
            webParam.AddLong("docid", _docid);
            webParam.AddBool("onlycurrent", _bOnlyCurrent);
            string strParam = webParam.ToJson(false);

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaGraphNode>>("Briteza.Web.Pdm.dll",
                                                                   "Briteza.Web.Pdm.Invoke",
                                                                   "DrawingAndDocument",
                                                                   strParam);
        }

        /// <summary>
        /// Sends the whole document object under "doc", not just its id, so the server receives
        /// every value the object carries.
        /// </summary>
        public static IList<BritezaGraphNode> DocumentCappGetReferenceInFolder(BritezaObject _doc)
        {
            WebParamCreator webParam = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            webParam.AddString("fun", "DocumentCappGetReferenceInFolder");
            webParam.AddSerializeableObject("doc", _doc);
            string strParam = webParam.ToJson(false);

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaGraphNode>>("Briteza.Web.Pdm.dll",
                                                                   "Briteza.Web.Pdm.Invoke",
                                                                   "DrawingAndDocument",
                                                                   strParam);
        }

        /// <summary>
        /// Builds the same request as DocumentCappGetReferenceInFolder with only the "fun" name
        /// changed. Both return node lists of the same type for one document.
        /// </summary>
        public static IList<BritezaGraphNode> DocumentCappGetReferenceInProduct(BritezaObject _doc)
        {
            WebParamCreator webParam = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            webParam.AddString("fun", "DocumentCappGetReferenceInProduct");
            webParam.AddSerializeableObject("doc", _doc);
            string strParam = webParam.ToJson(false);

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaGraphNode>>("Briteza.Web.Pdm.dll",
                                                                   "Briteza.Web.Pdm.Invoke",
                                                                   "DrawingAndDocument",
                                                                   strParam);
        }

        /// <summary>
        /// The argument is named as a revision id but goes out under "docid". The result is a
        /// single object, while the previous and later revision lookups return node lists.
        /// </summary>
        public static BritezaObject DocumentCappGetCurRev(long _docRevID)
        {
            WebParamCreator webParam = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            webParam.AddString("fun", "DocumentCappGetCurRev");
            // With "docid" as the key, DocumentCappGetCurRev(7) and DocumentCappGetLastRev(7) send
            // payloads that differ only in the "fun" value.
            webParam.AddLong("docid", _docRevID);
            string strParam = webParam.ToJson(false);

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaObject>("Briteza.Web.Pdm.dll",
                                                                   "Briteza.Web.Pdm.Invoke",
                                                                   "DrawingAndDocument",
                                                                   strParam);
        }


        /// <summary>
        /// The reply type is a list of nodes, so the caller has to handle any count of earlier
        /// revisions, not a single one.
        /// </summary>
        public static IList<BritezaGraphNode> DocumentCappGetPrevRev(long _docRevID)
        {
            WebParamCreator webParam = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            webParam.AddString("fun", "DocumentCappGetPrevRev");
            webParam.AddLong("docid", _docRevID);
            string strParam = webParam.ToJson(false);

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaGraphNode>>("Briteza.Web.Pdm.dll",
                                                                   "Briteza.Web.Pdm.Invoke",
                                                                   "DrawingAndDocument",
                                                                   strParam);
        }

        /// <summary>
        /// Mirrors DocumentCappGetCurRev except for the "fun" name, and likewise returns one object
        /// rather than a list.
        /// </summary>
        public static BritezaObject DocumentCappGetLastRev(long _docRevID)
        {
            WebParamCreator webParam = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            webParam.AddString("fun", "DocumentCappGetLastRev");
            webParam.AddLong("docid", _docRevID);
            string strParam = webParam.ToJson(false);

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaObject>("Briteza.Web.Pdm.dll",
                                                                   "Briteza.Web.Pdm.Invoke",
                                                                   "DrawingAndDocument",
                                                                   strParam);

        }

        /// <summary>
        /// Counterpart to DocumentCappGetPrevRev with the same key and reply type, so a caller can
        /// swap between the two lookups by method alone.
        /// </summary>
        public static IList<BritezaGraphNode> DocumentCappGetPostRev(long _docRevID)
        {
            WebParamCreator webParam = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            webParam.AddString("fun", "DocumentCappGetPostRev");
            // The revision id is sent under "docid", the same key the other revision lookups use.
            webParam.AddLong("docid", _docRevID);
            string strParam = webParam.ToJson(false);

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaGraphNode>>("Briteza.Web.Pdm.dll",
                                                                   "Briteza.Web.Pdm.Invoke",
                                                                   "DrawingAndDocument",
                                                                   strParam);
        }

        /// <summary>
        /// Returns a node list for a revision id, while DocumentCappGetCurrentItr returns a single
        /// node for one id.
        /// </summary>
        public static IList<BritezaGraphNode> DocumentCappGetAllItr(long _docRevID)
        {
            WebParamCreator webParam = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            webParam.AddString("fun", "DocumentCappGetAllItr");
            // Like the other revision queries, this one sends the revision id as "docid".
            webParam.AddLong("docid", _docRevID);
            string strParam = webParam.ToJson(false);

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaGraphNode>>("Briteza.Web.Pdm.dll",
                                                                   "Briteza.Web.Pdm.Invoke",
                                                                   "DrawingAndDocument",
                                                                   strParam);
        }
        /// <summary>
        /// Sends the parent as an id plus a type string, as DocumentCappGet does, but under
        /// "parentId" and "parentType" rather than "parentID" and "parentClassType". Copying keys
        /// from one method to another therefore changes what the server receives. The updated
        /// object is returned as the server sends it.
        /// </summary>
        public static BritezaObject DocumentCappUpdate(long _lParentId, string _strParentType, BritezaObject _jobjDoc)
        {
            var webParams = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            webParams.AddString("fun", "DocumentCappUpdate");
            webParams.AddLong("parentId", _lParentId);
            webParams.AddString("parentType", _strParentType);
            // The document object travels under "obj", a key no other method here uses.
            webParams.AddSerializeableObject("obj", _jobjDoc);
            string json = webParams.ToJson(false);

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaObject>("Briteza.Web.Pdm.dll",
                                                                   "Briteza.Web.Pdm.Invoke",
                                                                   "DrawingAndDocument",
                                                                   json);

        }
        /// <summary>
        /// Sends three plain ids and no objects, and returns nothing. The document id goes under
        /// "docID", spelled differently from "docid" in the lookups above, and each key is sent
        /// exactly as written.
        /// </summary>
        public static void DocumentCappSetOriginal(long _docid, long _oriFolderID, long _tarFolderID)
        {
            WebParamCreator webParam = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            webParam.AddString("fun", "DocumentCappSetOriginal");
            webParam.AddLong("docID", _docid);
            webParam.AddLong("oriFolderID", _oriFolderID);
            webParam.AddLong("tarFolderID", _tarFolderID);
            string strParam = webParam.ToJson(false);

            SingletonBase<AppInvoke>.Instance.VoidPOSTMiddleModel("Briteza.Web.Pdm.dll",
                                                                       "Briteza.Web.Pdm.Invoke",
                                                                       "DrawingAndDocument",
                                                                       strParam);
        }

        /// <summary>
        /// Takes an id sent as "docid" and returns one node, the single-result counterpart to
        /// DocumentCappGetAllItr.
        /// </summary>
        public static BritezaGraphNode DocumentCappGetCurrentItr(long _docId)
        {
            WebParamCreator webParam = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            webParam.AddString("fun", "DocumentCappGetCurrentItr");
            webParam.AddLong("docid", _docId);
            string strParam = webParam.ToJson(false);

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraphNode>("Briteza.Web.Pdm.dll",
                                                                   "Briteza.Web.Pdm.Invoke",
                                                                   "DrawingAndDocument",
                                                                   strParam);
        }

        /// <summary>
        /// From here on the key is "revid", used by the methods that set or delete revisions and
        /// iterations, while the lookups above use "docid".
        /// </summary>
        public static BritezaGraphNode DocumentCappSetCurRev(long _revId)
        {
            WebParamCreator webParam = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            webParam.AddString("fun", "DocumentCappSetCurRev");
            // Example: DocumentCappSetCurRev(15) sends "fun" DocumentCappSetCurRev and "revid" 15,
            // and reads the reply as one BritezaGraphNode.
            webParam.AddLong("revid", _revId);
            string strParam = webParam.ToJson(false);

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraphNode>("Briteza.Web.Pdm.dll",
                                                                   "Briteza.Web.Pdm.Invoke",
                                                                   "DrawingAndDocument",
                                                                   strParam);
        }

        /// <summary>
        /// Sends both "revid" and "itrid", so an iteration is always named together with its
        /// revision. The reply is a single node.
        /// </summary>
        public static BritezaGraphNode DocumentCappSetCurItr(long _revId, long _itrId)
        {
            WebParamCreator webParam = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            webParam.AddString("fun", "DocumentCappSetCurItr");
            webParam.AddLong("revid", _revId);
            webParam.AddLong("itrid", _itrId);
            string strParam = webParam.ToJson(false);

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraphNode>("Briteza.Web.Pdm.dll",
                                                                   "Briteza.Web.Pdm.Invoke",
                                                                   "DrawingAndDocument",
                                                                   strParam);
        }

        /// <summary>
        /// Uses exactly the keys of DocumentCappSetCurItr, and only the "fun" name separates a
        /// delete from a set. A mix-up between the two builds a request of the same shape that asks
        /// for the other operation.
        /// </summary>
        public static BritezaGraphNode DocumentCappDeleteItr(long _revId, long _itrId)
        {
            WebParamCreator webParam = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            webParam.AddString("fun", "DocumentCappDeleteItr");
            webParam.AddLong("revid", _revId);
            webParam.AddLong("itrid", _itrId);
            string strParam = webParam.ToJson(false);

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraphNode>("Briteza.Web.Pdm.dll",
                                                                   "Briteza.Web.Pdm.Invoke",
                                                                   "DrawingAndDocument",
                                                                   strParam);
        }

        /// <summary>
        /// Same request shape as DocumentCappSetCurRev, one "revid" value, and the same reply type.
        /// Only the function name tells the two apart.
        /// </summary>
        public static BritezaGraphNode DocumentCappDeleteRev(long _revId)
        {
            WebParamCreator webParam = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            webParam.AddString("fun", "DocumentCappDeleteRev");
            webParam.AddLong("revid", _revId);
            string strParam = webParam.ToJson(false);

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraphNode>("Briteza.Web.Pdm.dll",
                                                                   "Briteza.Web.Pdm.Invoke",
                                                                   "DrawingAndDocument",
                                                                   strParam);
        }

        public static IList<bool> DocumentCappCheckView(IList<BritezaObject> _lstDocumentCapp)
        {
            WebParamCreator webParam = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            webParam.AddString("fun", "DocumentCappCheckView");
            // The list key is "lstDocumentCapp", which differs from the "lstDoc" and "objDocs"
            // keys used by the other list requests.
            webParam.AddSerializeableObjectList("lstDocumentCapp", _lstDocumentCapp);
            string strParam = webParam.ToJson(false);

            // The reply is read as a list of bools, one value per returned element. The request
            // carries only the document list, so the current login role is the only user context
            // the server gets.
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<bool>>("Briteza.Web.Pdm.dll",
                                                                   "Briteza.Web.Pdm.Invoke",
                                                                   "DrawingAndDocument",
                                                                   strParam);
        }

        /// <summary>
        /// The reply is read as a list of node lists. Nothing here splits or labels the inner
        /// lists, so their grouping is whatever the server returns.
        /// </summary>
        public static IList<IList<BritezaGraphNode>> DocumentCappGetReferenceInfo(long _lDocID)
        {
            WebParamCreator webParam = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            webParam.AddString("fun", "DocumentCappGetReferenceInfo");
            webParam.AddLong("docID", _lDocID);
            string strParam = webParam.ToJson(false);

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<IList<BritezaGraphNode>>>("Briteza.Web.Pdm.dll",
                                                                   "Briteza.Web.Pdm.Invoke",
                                                                   "DrawingAndDocument",
                                                                   strParam);
        }

        /// <summary>
        /// Sends graph nodes rather than plain objects under "nodeDocs", with the parent under
        /// "objParent". Like DocumentCappDelete, it returns nothing to the caller.
        /// </summary>
        public static void DocumentCappReferenceSetOriginal(BritezaObject _objParent, IList<BritezaGraphNode> _nodeDocs)
        {
            var webParams = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            webParams.AddString("fun", "DocumentCappReferenceSetOriginal");
            webParams.AddSerializeableObject("objParent", _objParent);
            webParams.AddSerializeableObjectList("nodeDocs", _nodeDocs);

            string json = webParams.ToJson(false);
            SingletonBase<AppInvoke>.Instance.VoidPOSTMiddleModel("Briteza.Web.Pdm.dll",
                                                                   "Briteza.Web.Pdm.Invoke",
                                                                   "DrawingAndDocument",
                                                                   json);
        }

        /// <summary>
        /// Sends one node and a flag, then reads the reply as an int. Because _bIsOriginal defaults
        /// to false, DocumentCappGetReferenceInfoCount(node) sends "bIsOriginal" false, and only an
        /// explicit true changes it.
        /// </summary>
        public static int DocumentCappGetReferenceInfoCount(BritezaGraphNode _nodeDoc, bool _bIsOriginal = false)
        {
            WebParamCreator webParam = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            webParam.AddString("fun", "DocumentCappGetReferenceInfoCount");
            webParam.AddSerializeableObject("nodeDoc", _nodeDoc);
            webParam.AddBool("bIsOriginal", _bIsOriginal);
            string strParam = webParam.ToJson(false);

            // The type argument is int, so the reply must be readable as a single whole number
            // rather than a node list.
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<int>("Briteza.Web.Pdm.dll",
                                                                   "Briteza.Web.Pdm.Invoke",
                                                                   "DrawingAndDocument",
                                                                   strParam);
        }
    }
}
