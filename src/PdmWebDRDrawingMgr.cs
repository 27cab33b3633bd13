/*
 * Wraps the server's drawing and document operations as static calls: each method packs its
 * arguments into a fresh parameter set and returns the server's reply, deserialized into the
 * declared return type. The only state the methods share is the static login role, read anew on
 * every call. Nothing is cached here, so no call depends on another and there is no required
 * order. Methods returning void use VoidPOSTMiddleModel and give the caller nothing back. The
 * others use the generic POSTMiddleModel, so the reply's shape must match the type argument of
 * each call.
 */
using System.Collections.Generic;
using Briteza.Base.WebService;
using Briteza.Pdm.Global;
using Briteza.Base.CommonDataInfo;
using Briteza.Base.Object;
using Briteza.Base.WebServiceMgr;
using Briteza.Base.Global;


namespace Briteza.Pdm.WebServiceMgr
{
    /// <summary>
    /// Every method here follows one pattern: it builds a parameter set tagged with the current
    /// login role, puts the server function name under "fun", serializes to JSON and posts it to
    /// the same entry point, "DrawingAndDocument" on Briteza.Web.Pdm.Invoke. The "fun" string and
    /// the key names are the contract with the server, so renaming a C# parameter is harmless but
    /// changing a quoted key is not.
    /// </summary>
    public class PdmWebDRDrawingMgr
    {
        //获取文件
        public static IList<BritezaGraphNode> DrawingGet(long _parentID, string _parentType, bool _bAllLevel = false)
        {
            // A new WebParamCreator is built on every call, so keys from one request never carry
            // into the next. The role is read from the static field at this moment, so a role
            // change between two calls changes what the second request carries.
            WebParamCreator webCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            webCreator.AddString("fun", "DrawingGet");
            webCreator.AddLong("parentID", _parentID);
            webCreator.AddString("parentClassType", _parentType);
            // The flag is always written, even at its default of false, so the request always
            // holds the "isAllLevel" key.
            webCreator.AddBool("isAllLevel", _bAllLevel);
            string json = webCreator.ToJson();

            // The three strings pick the server-side assembly, class and method. The type argument
            // must match the server's reply: here it is a list of graph nodes, not a BritezaGraph
            // as in the paste methods.
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaGraphNode>>("Briteza.Web.Pdm.dll",
                          "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", json);
        }
        //删除文件
        public static void DrawingDelete(BritezaObject _jobjParent, IList<BritezaObject> _lstJobjDoc)
        {
            WebParamCreator webCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            webCreator.AddString("fun", "DrawingDelete");
            // The parent and the documents go out as whole serialized objects, not ids, so the
            // server gets whatever fields they hold at call time.
            webCreator.AddSerializeableObject("objParent", _jobjParent);
            // This list goes under "lstDoc", while the paste methods send their lists as
            // "objDocs". Each function has its own key names, so copy them exactly when adding a
            // call.
            webCreator.AddSerializeableObjectList<BritezaObject>("lstDoc", _lstJobjDoc);
            string json = webCreator.ToJson();

            // No result comes back. A caller that wants the tree after the delete has to fetch it
            // again, for example with DrawingGet.
            SingletonBase<AppInvoke>.Instance.VoidPOSTMiddleModel("Briteza.Web.Pdm.dll",
                          "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", json);
        }

        //粘贴文件
        public static BritezaGraph DrawingPaste_Cut(BritezaObject _objSrcParent, IList<BritezaObject> _lstCutDoc, BritezaObject _objTargetParent)
        {
            WebParamCreator webCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            webCreator.AddString("fun", "DrawingPaste_Cut");
            // Cut is the only paste that sends the source parent as well as the target. Its
            // "objParent" key is the same one DrawingDelete uses.
            webCreator.AddSerializeableObject("objParent", _objSrcParent);
            webCreator.AddSerializeableObjectList<BritezaObject>("objDocs", _lstCutDoc);
            webCreator.AddSerializeableObject("objTargetParent", _objTargetParent);
            string json = webCreator.ToJson();

            // The reply is deserialized as a single BritezaGraph rather than a list of nodes.
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraph>("Briteza.Web.Pdm.dll",
                          "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", json);
        }

        //粘贴文件
        public static BritezaGraph DrawingPaste_Reference(IList<BritezaObject> _lstRefDoc, BritezaObject _objTargetParent)
        {
            WebParamCreator webCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            // Only the "fun" value and the absence of the source parent set this apart from
            // DrawingPaste_Cut. The "objDocs" and "objTargetParent" keys are the same.
            webCreator.AddString("fun", "DrawingPaste_Reference");
            webCreator.AddSerializeableObject("objTargetParent", _objTargetParent);
            webCreator.AddSerializeableObjectList<BritezaObject>("objDocs", _lstRefDoc);
            string json = webCreator.ToJson();

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraph>("Briteza.Web.Pdm.dll",
                          "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", json);
        }

        //复制文件
        public static BritezaGraph DrawingPaste_Copy(IList<BritezaObject> _lstCopyDoc, BritezaObject _objTargetParent)
        {
            WebParamCreator webCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            webCreator.AddString("fun", "DrawingPaste_Copy");
            // Copy sends the same two keys as Reference and returns the same type, so only "fun"
            // tells the server which one to run.
            webCreator.AddSerializeableObjectList<BritezaObject>("objDocs", _lstCopyDoc);
            webCreator.AddSerializeableObject("objTargetParent", _objTargetParent);
            string json = webCreator.ToJson();

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraph>("Briteza.Web.Pdm.dll",
                          "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", json);
        }

        //重载
        public static IList<BritezaObject> DrawingReload(IList<long> _lstDocIDs)
        {
            WebParamCreator webCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            webCreator.AddString("fun", "DrawingReload");
            // Ids go out as a list of longs rather than as serialized objects. The reply is a list
            // of BritezaObject, not graph nodes.
            webCreator.AddLongList("docIDs", _lstDocIDs);
            string json = webCreator.ToJson();

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaObject>>("Briteza.Web.Pdm.dll",
                          "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", json);
        }

        //获取位置
        public static IList<BritezaGraphNode> DrawingGetLocation(long _docid, bool _bOnlyCurrent)
        {
            WebParamCreator webCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            webCreator.AddString("fun", "DrawingGetLocation");
            // Keys in this call are all lower case ("docid", "onlycurrent"). The contract is
            // spelled key by key, so "docID" used elsewhere is a different key.
            webCreator.AddLong("docid", _docid);
            webCreator.AddBool("onlycurrent", _bOnlyCurrent);
            string json = webCreator.ToJson();

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaGraphNode>>("Briteza.Web.Pdm.dll",
                          "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", json);
        }

        //根据文件夹获取引用
        public static IList<BritezaGraphNode> DrawingGetReferenceInFolder(BritezaObject _doc)
        {
            WebParamCreator webCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            // This body and DrawingGetReferenceInProduct differ only in the "fun" value. Both send
            // the whole document object under "doc".
            webCreator.AddString("fun", "DrawingGetReferenceInFolder");
            webCreator.AddSerializeableObject("doc", _doc);
            string json = webCreator.ToJson();

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaGraphNode>>("Briteza.Web.Pdm.dll",
                          "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", json);
        }

        //根据装配图获取引用
        public static IList<BritezaGraphNode> DrawingGetReferenceInProduct(BritezaObject _doc)
        {
            WebParamCreator webCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            // This call matches DrawingGetReferenceInFolder except for "fun". A change to one key
            // likely needs the same change in the other, if the server keeps them in step.
            webCreator.AddString("fun", "DrawingGetReferenceInProduct");
            webCreator.AddSerializeableObject("doc", _doc);
            string json = webCreator.ToJson();

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaGraphNode>>("Briteza.Web.Pdm.dll",
                          "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", json);
        }

        //获取当前版本
        public static BritezaObject DrawingGetCurRev(long _docRevID)
        {
            WebParamCreator webCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            webCreator.AddString("fun", "DrawingGetCurRev");
            // The argument is a revision id, but the key is "docid", the same key the document-id
            // lookups use.
            webCreator.AddLong("docid", _docRevID);
            string json = webCreator.ToJson();

            // CurRev and LastRev return one BritezaObject, while PrevRev and PostRev return lists
            // of graph nodes. The type argument differs accordingly.
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaObject>("Briteza.Web.Pdm.dll",
                          "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", json);
        }

        //获取前版本
        public static IList<BritezaGraphNode> DrawingGetPrevRev(long _docRevID)
        {
            WebParamCreator webCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            webCreator.AddString("fun", "DrawingGetPrevRev");
            webCreator.AddLong("docid", _docRevID);
            string json = webCreator.ToJson();

            // Several revisions can come back here, so the reply is a list of graph nodes.
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaGraphNode>>("Briteza.Web.Pdm.dll",
                          "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", json);
        }

        //获取后版本
        public static BritezaObject DrawingGetLastRev(long _docRevID)
        {
            WebParamCreator webCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            webCreator.AddString("fun", "DrawingGetLastRev");
            webCreator.AddLong("docid", _docRevID);
            string json = webCreator.ToJson();

            // LastRev and PostRev send the same "docid" key but differ in "fun" and in return
            // type: one object here, a list in PostRev.
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaObject>("Briteza.Web.Pdm.dll",
                          "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", json);
        }


        //获取后版本
        public static IList<BritezaGraphNode> DrawingGetPostRev(long _docRevID)
        {
            WebParamCreator webCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            webCreator.AddString("fun", "DrawingGetPostRev");
            // The revision id goes out under "docid" like the other revision lookups.
            webCreator.AddLong("docid", _docRevID);
            string json = webCreator.ToJson();

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaGraphNode>>("Briteza.Web.Pdm.dll",
                          "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", json);
        }

        //获取所有迭代
        public static IList<BritezaGraphNode> DrawingGetAllItr(long _docRevID)
        {
            WebParamCreator webCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            webCreator.AddString("fun", "DrawingGetAllItr");
            // All iterations of the revision come back as graph nodes. The id is again sent under
            // "docid".
            webCreator.AddLong("docid", _docRevID);
            string json = webCreator.ToJson();

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaGraphNode>>("Briteza.Web.Pdm.dll",
                          "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", json);
        }

        //编辑文档
        public static BritezaObject DrawingUpdate(long _lParentId, string _strParentType, BritezaObject _jobjDoc)
        {
            WebParamCreator webCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            webCreator.AddString("fun", "DrawingUpdate");
            // The parent keys here are "parentId" and "parentType". DrawingGet sends the same kind
            // of data as "parentID" and "parentClassType", so the spellings cannot be shared
            // between calls.
            webCreator.AddLong("parentId", _lParentId);
            webCreator.AddString("parentType", _strParentType);
            // The whole edited object is sent under "obj". The returned BritezaObject is the
            // server's version, not the argument passed in.
            webCreator.AddSerializeableObject("obj", _jobjDoc);
            string json = webCreator.ToJson();

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaObject>("Briteza.Web.Pdm.dll",
                          "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", json);
        }

        //将原件替换为正本
        public static void DrawingSetOriginal(long _docid, long _oriFolderID, long _tarFolderID)
        {
            WebParamCreator webCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            webCreator.AddString("fun", "DrawingSetOriginal");
            // Here the key is "docID" with capitals, unlike the lower-case "docid" of the revision
            // lookups.
            webCreator.AddLong("docID", _docid);
            // Both folder ids are sent. The method returns nothing, so the caller must refresh
            // both folders itself to see the result.
            webCreator.AddLong("oriFolderID", _oriFolderID);
            webCreator.AddLong("tarFolderID", _tarFolderID);
            string json = webCreator.ToJson();

            SingletonBase<AppInvoke>.Instance.VoidPOSTMiddleModel("Briteza.Web.Pdm.dll",
                           "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", json);
        }

        //获取当前迭代
        public static BritezaGraphNode DrawingGetCurrentItr(long _docId)
        {
            WebParamCreator webCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            webCreator.AddString("fun", "DrawingGetCurrentItr");
            // The reply is a single graph node rather than a list, unlike DrawingGetAllItr.
            webCreator.AddLong("docid", _docId);
            string json = webCreator.ToJson();

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraphNode>("Briteza.Web.Pdm.dll",
                          "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", json);
        }

        //设置当前版本
        public static BritezaGraphNode DrawingSetCurRev(long _revId)
        {
            WebParamCreator webCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            webCreator.AddString("fun", "DrawingSetCurRev");
            // Revision calls use "revid", not the "docid" key that the revision lookups use for
            // the same kind of id.
            webCreator.AddLong("revid", _revId);
            string json = webCreator.ToJson();

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraphNode>("Briteza.Web.Pdm.dll",
                          "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", json);
        }

        //设置当前迭代
        public static BritezaGraphNode DrawingSetCurItr(long _revId, long _itrId)
        {
            WebParamCreator webCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            webCreator.AddString("fun", "DrawingSetCurItr");
            // Setting and deleting an iteration both send the revision and iteration ids as
            // "revid" and "itrid". Only "fun" tells them apart.
            webCreator.AddLong("revid", _revId);
            webCreator.AddLong("itrid", _itrId);
            string json = webCreator.ToJson();

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraphNode>("Briteza.Web.Pdm.dll",
                          "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", json);
        }

        //删除迭代
        public static BritezaGraphNode DrawingDeleteItr(long _revId, long _itrId)
        {
            WebParamCreator webCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            webCreator.AddString("fun", "DrawingDeleteItr");
            webCreator.AddLong("revid", _revId);
            // The deleted iteration's revision comes back as a graph node, in the same shape as
            // DrawingSetCurItr.
            webCreator.AddLong("itrid", _itrId);
            string json = webCreator.ToJson();

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraphNode>("Briteza.Web.Pdm.dll",
                          "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", json);
        }

        //删除版本
        public static BritezaGraphNode DrawingDeleteRev(long _revId)
        {
            WebParamCreator webCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            webCreator.AddString("fun", "DrawingDeleteRev");
            // Deleting a revision sends only its id, yet the reply is a graph node rather than
            // void.
            webCreator.AddLong("revid", _revId);
            string json = webCreator.ToJson();

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraphNode>("Briteza.Web.Pdm.dll",
                          "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", json);
        }

        /// <summary>
        /// The drawings are sent as a serialized list, and the reply is a plain list of booleans.
        /// Nothing here ties its length or order to _lstDrawing, so how the flags pair with the
        /// drawings is up to the server.
        /// </summary>
        public static IList < bool > DrawingCheckView(IList<BritezaObject> _lstDrawing)
        {
            WebParamCreator webCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            webCreator.AddString("fun", "DrawingCheckView");
            webCreator.AddSerializeableObjectList<BritezaObject>("lstDrawing", _lstDrawing);
            string json = webCreator.ToJson();

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<bool>>("Briteza.Web.Pdm.dll",
                          "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", json);
        }

        //获取引用信息
        public static IList<IList<BritezaGraphNode>> DrawingGetReferenceInfo(long _lDocID)
        {
            WebParamCreator webCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            webCreator.AddString("fun", "DrawingGetReferenceInfo");
            // The same document id is sent under "docID", with capitals, as in DrawingSetOriginal.
            webCreator.AddLong("docID", _lDocID);
            string json = webCreator.ToJson();

            // The reply is a list of lists, so the server groups the reference nodes. Each inner
            // list is deserialized separately.
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<IList<BritezaGraphNode>>>("Briteza.Web.Pdm.dll",
                          "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", json);
        }

        //将引用设置原件
        public static void DrawingReferenceSetOriginal(BritezaObject _objParent, IList<BritezaGraphNode> _nodeDocs)
        {
            WebParamCreator webCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            webCreator.AddString("fun", "DrawingReferenceSetOriginal");
            webCreator.AddSerializeableObject("objParent", _objParent);
            // Unlike the other list calls, this one serializes graph nodes, not BritezaObject. Its
            // type argument must match, or the list will not serialize as IList<BritezaGraphNode>.
            webCreator.AddSerializeableObjectList<BritezaGraphNode>("nodeDocs", _nodeDocs);
            string json = webCreator.ToJson();

            // Nothing is returned, so a caller that needs the new reference state must query it
            // again, for example with DrawingGetReferenceInfo.
            SingletonBase<AppInvoke>.Instance.VoidPOSTMiddleModel("Briteza.Web.Pdm.dll",
                          "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", json);
        }

        //获取引用信息个数
        public static int DrawingGetReferenceInfoCount(BritezaGraphNode _nodeDoc, bool _bIsOriginal = false)
        {
            WebParamCreator webCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            webCreator.AddString("fun", "DrawingGetReferenceInfoCount");
            webCreator.AddSerializeableObject("nodeDoc", _nodeDoc);
            // The key keeps its "b" prefix, "bIsOriginal", and is always sent, even at its default
            // of false.
            webCreator.AddBool("bIsOriginal", _bIsOriginal);
            string json = webCreator.ToJson();

            // The reply is deserialized straight into an int, so the server must return a bare
            // number rather than an object.
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<int>("Briteza.Web.Pdm.dll",
                          "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", json);
        }

    }
}
