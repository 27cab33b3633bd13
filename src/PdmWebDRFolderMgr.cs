/*
 * Turns folder, snapshot, BOM, document and drawing requests into POSTs to one server entry point:
 * "DrawingAndDocument" on Briteza.Web.Pdm.Invoke in Briteza.Web.Pdm.dll. The "fun" string picks
 * the handler on that entry point. Every method takes the same three steps: build a
 * WebParamCreator from the role in BritezaBaseLoginInfo.m_objCurUseRole, add named values, then
 * pass the JSON text to the AppInvoke singleton. Methods that return a result name the reply type
 * as the generic argument. Void methods either call VoidPOSTMiddleModel or decode a reply and drop
 * it. The only input the methods share is that static role, which is read again on each call.
 */
using System.Collections.Generic;
using Briteza.Base.Global;
using Briteza.Base.Object;
using Briteza.Base.CommonDataInfo;
using Briteza.Base.WebServiceMgr;
using Briteza.Base.WebService;

namespace Briteza.Pdm.WebServiceMgr
{
    /// <summary>
    /// Static client wrappers for the server's "DrawingAndDocument" entry in Briteza.Web.Pdm.dll.
    /// Each method builds one JSON parameter set, sends it in one POST and returns the decoded
    /// reply. No state is kept between calls.
    /// </summary>
    public class PdmWebDRFolderMgr
    {
        /// <summary>
        /// Sends a parent object and a child object in one request and returns the object decoded
        /// from the reply. Both are BritezaObject values. FolderCreateFolder below does similar
        /// work with BritezaGraphNode values and a numeric parent id instead.
        /// </summary>
        public static BritezaObject FolderCreate(BritezaObject _jobjParent, BritezaObject _jobjChild)
        {
            // The role is read from the static field each time the method runs, so a role change
            // between two calls takes effect on the next call. Nothing is cached in this class.
            WebParamCreator creator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            // The "fun" value is the only thing that routes the request to a handler, because the
            // assembly, type and entry point are identical for every method here. A misspelt value
            // still sends a valid POST, but no handler with that name receives it.
            creator.AddString("fun","FolderCreate");

            // The key names "objParent" and "objChild" are what the handler looks up. Renaming a
            // key here without changing the server means that value is not found by name.
            creator.AddSerializeableObject("objParent", _jobjParent);
            creator.AddSerializeableObject("objChild", _jobjChild);

            // Every method here serializes with the same ToJson(false) call, so all requests built
            // by this class have the same form.
            string strParam = creator.ToJson(false);

            // The generic argument decides how the reply is deserialized. It must match what the
            // handler returns, here a single BritezaObject.
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaObject>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// FolderDelete uses VoidPOSTMiddleModel, so no reply type is named and nothing is decoded.
        /// FolderDeleteFolder and the list-based delete and remove methods take a different route:
        /// they decode a BritezaGraphNode reply and then discard it.
        /// </summary>
        public static void FolderDelete(BritezaObject _jobj)
        {
            WebParamCreator creator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            creator.AddString("fun","FolderDelete");

            // The object goes under the key "obj", unlike the "objFolder" key used by the snapshot
            // and update calls.
            creator.AddSerializeableObject("obj", _jobj);

            string strParam = creator.ToJson(false);

            SingletonBase<AppInvoke>.Instance.VoidPOSTMiddleModel("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Callers that leave out _bAllLevel send "isAllLevel" as false. Because C# writes
        /// optional-argument defaults into each call site when that caller is compiled, changing
        /// this default only affects callers after they are recompiled.
        /// </summary>
        public static IList<BritezaGraphNode> FolderGet(long _parentID, bool _bAllLevel = false)
        {
            WebParamCreator creator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            creator.AddString("fun","FolderGet");

            // This key is spelt "parentID". FolderUpdate uses "parentId" and the folder-node
            // methods use "parentFolderID", so keys cannot be copied from one method to another
            // without checking the handler's spelling.
            creator.AddLong("parentID", _parentID);
            creator.AddBool("isAllLevel", _bAllLevel);

            string strParam = creator.ToJson(false);

            // The reply is decoded as a list of graph nodes for the given parent id. Whether it
            // holds one level or every level depends on the "isAllLevel" flag sent above.
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaGraphNode>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Sends one folder object under "objFolder" and decodes the reply as a list of objects.
        /// FolderGetCurSnapshot sends the same key but decodes a single object, so only the "fun"
        /// value and the generic argument differ between the two.
        /// </summary>
        public static IList<BritezaObject> FolderGetAllSnapshot(BritezaObject _jobjFolder)
        {
            WebParamCreator creator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            creator.AddString("fun","FolderGetAllSnapshot");

            creator.AddSerializeableObject("objFolder", _jobjFolder);

            string strParam = creator.ToJson(false);

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaObject>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Returns one BritezaObject decoded from the reply. The request is built exactly like
        /// FolderGetAllSnapshot's, apart from the "fun" value.
        /// </summary>
        public static BritezaObject FolderGetCurSnapshot(BritezaObject _jobjFolder)
        {
            WebParamCreator creator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            creator.AddString("fun","FolderGetCurSnapshot");

            creator.AddSerializeableObject("objFolder", _jobjFolder);

            string strParam = creator.ToJson(false);

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaObject>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// FolderDeleteBOM, FolderUpgradeBOM and FolderSetCurrentSnapshot build identical parameter
        /// sets and differ only in "fun". Both ids are long values, so a call site that swaps them
        /// still compiles. For example, FolderDeleteBOM(5, 9) sends folderId 5 and snapshotId 9,
        /// while FolderDeleteBOM(9, 5) sends the reverse without any error.
        /// </summary>
        public static void FolderDeleteBOM(long _folderId, long _snapshotId)
        {
            WebParamCreator creator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            creator.AddString("fun", "FolderDeleteBOM");

            // These keys use a lower-case "d" ("folderId", "snapshotId"), unlike the "folderID"
            // key in the document and drawing queries.
            creator.AddLong("folderId", _folderId);
            creator.AddLong("snapshotId", _snapshotId);

            string strParam = creator.ToJson(false);

            SingletonBase<AppInvoke>.Instance.VoidPOSTMiddleModel("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Uses the same folder and snapshot pair as FolderDeleteBOM and sends no reply back to the
        /// caller.
        /// </summary>
        public static void FolderUpgradeBOM(long _folderId, long _snapshotId)
        {
            WebParamCreator creator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            creator.AddString("fun", "FolderUpgradeBOM");

            creator.AddLong("folderId", _folderId);
            creator.AddLong("snapshotId", _snapshotId);

            string strParam = creator.ToJson(false);

            SingletonBase<AppInvoke>.Instance.VoidPOSTMiddleModel("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Again a (folderId, snapshotId) pair with no decoded reply. Only the "fun" value
        /// separates it from the two BOM calls above.
        /// </summary>
        public static void FolderSetCurrentSnapshot(long _folderId, long _snapshotId)
        {
            WebParamCreator creator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            creator.AddString("fun", "FolderSetCurrentSnapshot");

            creator.AddLong("folderId", _folderId);
            creator.AddLong("snapshotId", _snapshotId);

            string strParam = creator.ToJson(false);

            SingletonBase<AppInvoke>.Instance.VoidPOSTMiddleModel("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Sends a numeric parent id next to the serialized folder object and returns the object
        /// decoded from the reply. It works on BritezaObject, while FolderUpdateFolder works on
        /// BritezaGraphNode with the key "parentFolderID".
        /// </summary>
        public static BritezaObject FolderUpdate(long _parentId, BritezaObject _jobjFolderNew)
        {
            WebParamCreator creator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            creator.AddString("fun", "FolderUpdate");

            // This key is "parentId" with a lower-case "d". It must match this handler and differs
            // from the "parentID" key sent by FolderGet.
            creator.AddLong("parentId", _parentId);
            creator.AddSerializeableObject("objFolder", _jobjFolderNew);

            string strParam = creator.ToJson(false);

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaObject>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Sends one folder id under "folderId" and decodes the reply as a list of graph nodes. Its
        /// result type matches FolderGet and FolderGetSubFolder, but it takes a different key and
        /// "fun" value.
        /// </summary>
        public static IList<BritezaGraphNode> FolderGetLocation(long _folderID)
        {
            WebParamCreator creator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            creator.AddString("fun","FolderGetLocation");

            creator.AddLong("folderId", _folderID);

            string strParam = creator.ToJson(false);

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaGraphNode>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// The result is a BritezaGraph decoded from the reply, not a flag. Callers read whatever
        /// the graph holds to decide what follows; this method does not interpret it.
        /// </summary>
        public static BritezaGraph FolderValidateDelete(long _folderID)
        {
            WebParamCreator creator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            creator.AddString("fun", "FolderValidateDelete");

            creator.AddLong("folderId", _folderID);

            string strParam = creator.ToJson(false);

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraph>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// FolderGetDocument, FolderGetDrawing, FolderGetDocumentCapp and FolderGetDocument3D each
        /// send a "folderID" plus a "category" string and decode a node list. Each has a matching
        /// Count method below that takes the same two arguments. A caller can therefore ask for a
        /// count and then the list using one pair of values.
        /// </summary>
        public static IList<BritezaGraphNode> FolderGetDocument(long _folderID, string _strCategory)
        {
            WebParamCreator creator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            creator.AddString("fun","FolderGetDocument");

            creator.AddLong("folderID", _folderID);
            // The category string is added exactly as passed. This method applies no check or
            // trimming, so any handling of unknown categories happens on the server.
            creator.AddString("category", _strCategory);

            string strParam = creator.ToJson(false);

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaGraphNode>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Same parameters and reply type as FolderGetDocument; only the "fun" value
        /// "FolderGetDrawing" differs.
        /// </summary>
        public static IList<BritezaGraphNode> FolderGetDrawing(long _folderID, string _strCategory)
        {
            WebParamCreator creator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            creator.AddString("fun","FolderGetDrawing");

            creator.AddLong("folderID", _folderID);
            creator.AddString("category", _strCategory);

            string strParam = creator.ToJson(false);

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaGraphNode>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Same request shape as FolderGetDocument under the "fun" value "FolderGetDocumentCapp".
        /// </summary>
        public static IList<BritezaGraphNode> FolderGetDocumentCapp(long _folderID, string _strCategory)
        {
            WebParamCreator creator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            creator.AddString("fun","FolderGetDocumentCapp");

            creator.AddLong("folderID", _folderID);
            creator.AddString("category", _strCategory);

            string strParam = creator.ToJson(false);

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaGraphNode>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Same request shape as FolderGetDocument under the "fun" value "FolderGetDocument3D".
        /// </summary>
        public static IList<BritezaGraphNode> FolderGetDocument3D(long _folderID, string _strCategory)
        {
            WebParamCreator creator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            creator.AddString("fun","FolderGetDocument3D");

            creator.AddLong("folderID", _folderID);
            creator.AddString("category", _strCategory);

            string strParam = creator.ToJson(false);

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaGraphNode>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Counterpart of FolderGetDocument. It sends the same "folderID" and "category" keys but
        /// names int as the reply type. The server therefore returns a number rather than the node
        /// list.
        /// </summary>
        public static int FolderGetDocumentCount(long _folderID, string _strCategory)
        {
            WebParamCreator creator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            creator.AddString("fun", "FolderGetDocumentCount");

            creator.AddLong("folderID", _folderID);
            creator.AddString("category", _strCategory);

            string strParam = creator.ToJson(false);

            // The generic argument int makes the decoder read the reply as a single integer. A
            // reply that is not a whole number fits this type only if the decoder converts it.
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<int>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Count counterpart of FolderGetDrawing, built with the same keys.
        /// </summary>
        public static int FolderGetDrawingCount(long _folderID, string _strCategory)
        {
            WebParamCreator creator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            creator.AddString("fun", "FolderGetDrawingCount");

            creator.AddLong("folderID", _folderID);
            creator.AddString("category", _strCategory);

            string strParam = creator.ToJson(false);

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<int>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Count counterpart of FolderGetDocumentCapp, built with the same keys.
        /// </summary>
        public static int FolderGetDocumentCappCount(long _folderID, string _strCategory)
        {
            WebParamCreator creator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            creator.AddString("fun", "FolderGetDocumentCappCount");

            creator.AddLong("folderID", _folderID);
            creator.AddString("category", _strCategory);

            string strParam = creator.ToJson(false);

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<int>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Count counterpart of FolderGetDocument3D, built with the same keys.
        /// </summary>
        public static int FolderGetDocument3DCount(long _folderID, string _strCategory)
        {
            WebParamCreator creator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            creator.AddString("fun", "FolderGetDocument3DCount");

            creator.AddLong("folderID", _folderID);
            creator.AddString("category", _strCategory);

            string strParam = creator.ToJson(false);

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<int>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }
        /// <summary>
        /// Takes the parent as a numeric id and the folder as a graph node, and returns the node
        /// decoded from the reply. FolderCreate sends two serialized objects instead.
        /// </summary>
        public static BritezaGraphNode FolderCreateFolder(long _lParentFolderID, BritezaGraphNode _nodeFolder)//创建文件夹
        {
            WebParamCreator creator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            creator.AddString("fun", "FolderCreateFolder");

            creator.AddLong("parentFolderID", _lParentFolderID);
            // Create, update and delete of folder nodes all send "parentFolderID" and
            // "nodeFolder". The three requests differ only in "fun".
            creator.AddSerializeableObject("nodeFolder", _nodeFolder);
           
            string strParam = creator.ToJson(false);

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraphNode>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }
        /// <summary>
        /// Builds the same two keys as FolderCreateFolder and returns the node decoded from the
        /// reply.
        /// </summary>
        public static BritezaGraphNode FolderUpdateFolder(long _lParentFolderID, BritezaGraphNode _nodeFolder)//更新文件夹
        {
            WebParamCreator creator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            creator.AddString("fun", "FolderUpdateFolder");

            creator.AddLong("parentFolderID", _lParentFolderID);
            creator.AddSerializeableObject("nodeFolder", _nodeFolder);

            string strParam = creator.ToJson(false);

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraphNode>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }
        /// <summary>
        /// The reply is decoded as a BritezaGraphNode and then dropped. Changing the generic
        /// argument still changes how the reply is parsed, even though no caller sees it.
        /// </summary>
        public static void FolderDeleteFolder(long _lParentFolderID, BritezaGraphNode _nodeFolder)//删除文件夹
        {
            WebParamCreator creator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            creator.AddString("fun", "FolderDeleteFolder");

            // The keys match FolderCreateFolder and FolderUpdateFolder, so one parent id and node
            // can be passed to all three.
            creator.AddLong("parentFolderID", _lParentFolderID);
            creator.AddSerializeableObject("nodeFolder", _nodeFolder);

            string strParam = creator.ToJson(false);

            SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraphNode>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }


        /// <summary>
        /// Sends a folder and snapshot id, a list of BOM nodes and a merge mode. Returns the
        /// BritezaGraph decoded from the reply.
        /// </summary>
        public static BritezaGraph FolderInputEBom(long _folderID, long _snapshotID, IList<BritezaGraphNode> _lstBomInfo, emGraphMergeMode _emGraphMergeType)
        {
            WebParamCreator creator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            creator.AddString("fun", "FolderInputEBom");

            creator.AddLong("folderId", _folderID);
            creator.AddLong("snapshotId", _snapshotID);
            // The whole list goes under the single key "bomInfos", so every node in it reaches the
            // handler as part of one request.
            creator.AddSerializeableObjectList<BritezaGraphNode>("bomInfos", _lstBomInfo);
            // Casting the enum to long sends its underlying number, not its name. Renumbering or
            // reordering emGraphMergeMode members changes which mode the server receives for the
            // same member.
            creator.AddLong("mergeType", (long)_emGraphMergeType);

            string strParam = creator.ToJson(false);

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraph>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Sends the parent folder id and a list of nodes. Like FolderDeleteFolder, it decodes a
        /// BritezaGraphNode reply that the caller never receives.
        /// </summary>
        public static void FolderDeleteDocument(long _lParentFolderID, IList<BritezaGraphNode> _lstNodeDelDoc)
        {
            WebParamCreator creator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            creator.AddString("fun", "FolderDeleteDocument");

            creator.AddLong("parentFolderID", _lParentFolderID);
            // The key "nodeDelDocs" is shared by every list-based delete method here, including
            // the drawing, 3D and Capp variants. Those methods differ only in "fun".
            creator.AddSerializeableObjectList<BritezaGraphNode>("nodeDelDocs", _lstNodeDelDoc);

            string strParam = creator.ToJson(false);

            SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraphNode>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Same shape as FolderDeleteDocument, but under the key "nodeRemoveDocs" and "fun"
        /// "FolderRemoveDocument". Remove and delete are separate handlers chosen by those two
        /// values.
        /// </summary>
        public static void FolderRemoveDocument(long _lParentFolderID, IList<BritezaGraphNode> _lstNodeRemoveDoc)
        {
            WebParamCreator creator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            creator.AddString("fun", "FolderRemoveDocument");

            creator.AddLong("parentFolderID", _lParentFolderID);
            creator.AddSerializeableObjectList<BritezaGraphNode>("nodeRemoveDocs", _lstNodeRemoveDoc);

            string strParam = creator.ToJson(false);

            SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraphNode>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Sends the list under "nodeDelDocs", the same key the document variant uses. Only
        /// "FolderDeleteDrawing" routes it to a different handler.
        /// </summary>
        public static void FolderDeleteDrawing(long _lParentFolderID, IList<BritezaGraphNode> _lstNodeDelDoc)
        {
            WebParamCreator creator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            creator.AddString("fun", "FolderDeleteDrawing");

            creator.AddLong("parentFolderID", _lParentFolderID);
            creator.AddSerializeableObjectList<BritezaGraphNode>("nodeDelDocs", _lstNodeDelDoc);

            string strParam = creator.ToJson(false);

            SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraphNode>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Drawing counterpart of FolderRemoveDocument, also using "nodeRemoveDocs".
        /// </summary>
        public static void FolderRemoveDrawing(long _lParentFolderID, IList<BritezaGraphNode> _lstNodeRemoveDoc)
        {
            WebParamCreator creator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            creator.AddString("fun", "FolderRemoveDrawing");

            creator.AddLong("parentFolderID", _lParentFolderID);
            creator.AddSerializeableObjectList<BritezaGraphNode>("nodeRemoveDocs", _lstNodeRemoveDoc);

            string strParam = creator.ToJson(false);

            SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraphNode>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// 3D counterpart of FolderDeleteDocument. Its reply is decoded as a node and dropped.
        /// </summary>
        public static void FolderDeleteDocument3D(long _lParentFolderID, IList<BritezaGraphNode> _lstNodeDelDoc)
        {
            WebParamCreator creator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            creator.AddString("fun", "FolderDeleteDocument3D");

            creator.AddLong("parentFolderID", _lParentFolderID);
            creator.AddSerializeableObjectList<BritezaGraphNode>("nodeDelDocs", _lstNodeDelDoc);

            string strParam = creator.ToJson(false);

            SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraphNode>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// 3D counterpart of FolderRemoveDocument with the same keys.
        /// </summary>
        public static void FolderRemoveDocument3D(long _lParentFolderID, IList<BritezaGraphNode> _lstNodeRemoveDoc)
        {
            WebParamCreator creator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            creator.AddString("fun", "FolderRemoveDocument3D");

            creator.AddLong("parentFolderID", _lParentFolderID);
            creator.AddSerializeableObjectList<BritezaGraphNode>("nodeRemoveDocs", _lstNodeRemoveDoc);

            string strParam = creator.ToJson(false);

            SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraphNode>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Capp counterpart of FolderDeleteDocument with the same keys and a discarded reply.
        /// </summary>
        public static void FolderDeleteDocumentCapp(long _lParentFolderID, IList<BritezaGraphNode> _lstNodeDelDoc)
        {
            WebParamCreator creator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            creator.AddString("fun", "FolderDeleteDocumentCapp");

            creator.AddLong("parentFolderID", _lParentFolderID);
            creator.AddSerializeableObjectList<BritezaGraphNode>("nodeDelDocs", _lstNodeDelDoc);

            string strParam = creator.ToJson(false);

            SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraphNode>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);        
        }

        /// <summary>
        /// Capp counterpart of FolderRemoveDocument with the same keys.
        /// </summary>
        public static void FolderRemoveDocumentCapp(long _lParentFolderID, IList<BritezaGraphNode> _lstNodeRemoveDoc)
        {
            WebParamCreator creator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            creator.AddString("fun", "FolderRemoveDocumentCapp");

            creator.AddLong("parentFolderID", _lParentFolderID);
            creator.AddSerializeableObjectList<BritezaGraphNode>("nodeRemoveDocs", _lstNodeRemoveDoc);

            string strParam = creator.ToJson(false);

            SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraphNode>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);        
        }

        /// <summary>
        /// Twelve paste methods follow: cut, reference and copy for document, drawing, 3D and Capp.
        /// Each sends the destination folder id under "folderID" and the nodes under "docs", and
        /// each returns a decoded BritezaGraph. Only the "fun" value tells the handler which kind
        /// of paste to perform.
        /// </summary>
        public static BritezaGraph FolderPasteDocumentCut(long _lDesFolderID, IList<BritezaGraphNode> _lstNodeDocs)
        {
            WebParamCreator creator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            creator.AddString("fun", "FolderPasteDocumentCut");

            // The id here is the destination folder. The source location is not sent as its own
            // value, so anything the handler needs about the source must come from the nodes
            // themselves.
            creator.AddLong("folderID", _lDesFolderID);
            creator.AddSerializeableObjectList<BritezaGraphNode>("docs", _lstNodeDocs);

            string strParam = creator.ToJson(false);

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraph>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Cut-paste for drawings, built exactly like FolderPasteDocumentCut.
        /// </summary>
        public static BritezaGraph FolderPasteDrawingCut(long _lDesFolderID, IList<BritezaGraphNode> _lstNodeDocs)
        {
            WebParamCreator creator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            creator.AddString("fun", "FolderPasteDrawingCut");

            creator.AddLong("folderID", _lDesFolderID);
            creator.AddSerializeableObjectList<BritezaGraphNode>("docs", _lstNodeDocs);

            string strParam = creator.ToJson(false);

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraph>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Cut-paste for 3D documents with the same keys.
        /// </summary>
        public static BritezaGraph FolderPasteDocument3DCut(long _lDesFolderID, IList<BritezaGraphNode> _lstNodeDocs)
        {
            WebParamCreator creator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            creator.AddString("fun", "FolderPasteDocument3DCut");

            creator.AddLong("folderID", _lDesFolderID);
            creator.AddSerializeableObjectList<BritezaGraphNode>("docs", _lstNodeDocs);

            string strParam = creator.ToJson(false);

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraph>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Cut-paste for Capp documents with the same keys.
        /// </summary>
        public static BritezaGraph FolderPasteDocumentCappCut(long _lDesFolderID, IList<BritezaGraphNode> _lstNodeDocs)
        {
            WebParamCreator creator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            creator.AddString("fun", "FolderPasteDocumentCappCut");

            creator.AddLong("folderID", _lDesFolderID);
            creator.AddSerializeableObjectList<BritezaGraphNode>("docs", _lstNodeDocs);

            string strParam = creator.ToJson(false);

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraph>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Reference paste for documents. It differs from the cut and copy variants only in "fun".
        /// </summary>
        public static BritezaGraph FolderPasteDocumentReference(long _lDesFolderID, IList<BritezaGraphNode> _lstNodeDocs)
        {
            WebParamCreator creator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            creator.AddString("fun", "FolderPasteDocumentReference");

            creator.AddLong("folderID", _lDesFolderID);
            creator.AddSerializeableObjectList<BritezaGraphNode>("docs", _lstNodeDocs);

            string strParam = creator.ToJson(false);

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraph>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Reference paste for drawings with the same keys.
        /// </summary>
        public static BritezaGraph FolderPasteDrawingReference(long _lDesFolderID, IList<BritezaGraphNode> _lstNodeDocs)
        {
            WebParamCreator creator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            creator.AddString("fun", "FolderPasteDrawingReference");

            creator.AddLong("folderID", _lDesFolderID);
            creator.AddSerializeableObjectList<BritezaGraphNode>("docs", _lstNodeDocs);

            string strParam = creator.ToJson(false);

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraph>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Reference paste for 3D documents with the same keys.
        /// </summary>
        public static BritezaGraph FolderPasteDocument3DReference(long _lDesFolderID, IList<BritezaGraphNode> _lstNodeDocs)
        {
            WebParamCreator creator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            creator.AddString("fun", "FolderPasteDocument3DReference");

            creator.AddLong("folderID", _lDesFolderID);
            creator.AddSerializeableObjectList<BritezaGraphNode>("docs", _lstNodeDocs);

            string strParam = creator.ToJson(false);

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraph>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Reference paste for Capp documents with the same keys.
        /// </summary>
        public static BritezaGraph FolderPasteDocumentCappReference(long _lDesFolderID, IList<BritezaGraphNode> _lstNodeDocs)
        {
            WebParamCreator creator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            creator.AddString("fun", "FolderPasteDocumentCappReference");

            creator.AddLong("folderID", _lDesFolderID);
            creator.AddSerializeableObjectList<BritezaGraphNode>("docs", _lstNodeDocs);

            string strParam = creator.ToJson(false);

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraph>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Copy paste for documents. The request is built like the cut and reference variants.
        /// </summary>
        public static BritezaGraph FolderPasteDocumentCopy(long _lDesFolderID, IList<BritezaGraphNode> _lstNodeDocs)
        {
            WebParamCreator creator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            creator.AddString("fun", "FolderPasteDocumentCopy");

            creator.AddLong("folderID", _lDesFolderID);
            creator.AddSerializeableObjectList<BritezaGraphNode>("docs", _lstNodeDocs);

            string strParam = creator.ToJson(false);

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraph>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Copy paste for drawings with the same keys.
        /// </summary>
        public static BritezaGraph FolderPasteDrawingCopy(long _lDesFolderID, IList<BritezaGraphNode> _lstNodeDocs)
        {
            WebParamCreator creator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            creator.AddString("fun", "FolderPasteDrawingCopy");

            creator.AddLong("folderID", _lDesFolderID);
            creator.AddSerializeableObjectList<BritezaGraphNode>("docs", _lstNodeDocs);

            string strParam = creator.ToJson(false);

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraph>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Copy paste for 3D documents with the same keys.
        /// </summary>
        public static BritezaGraph FolderPasteDocument3DCopy(long _lDesFolderID, IList<BritezaGraphNode> _lstNodeDocs)
        {
            WebParamCreator creator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            creator.AddString("fun", "FolderPasteDocument3DCopy");

            creator.AddLong("folderID", _lDesFolderID);
            creator.AddSerializeableObjectList<BritezaGraphNode>("docs", _lstNodeDocs);

            string strParam = creator.ToJson(false);

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraph>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Copy paste for Capp documents with the same keys.
        /// </summary>
        public static BritezaGraph FolderPasteDocumentCappCopy(long _lDesFolderID, IList<BritezaGraphNode> _lstNodeDocs)
        {
            WebParamCreator creator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            creator.AddString("fun", "FolderPasteDocumentCappCopy");

            creator.AddLong("folderID", _lDesFolderID);
            creator.AddSerializeableObjectList<BritezaGraphNode>("docs", _lstNodeDocs);

            string strParam = creator.ToJson(false);

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraph>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Sends one id under "folderID" and decodes a node list. FolderGet instead sends
        /// "parentID" and an all-level flag, so the two requests are not interchangeable, even
        /// though both return nodes.
        /// </summary>
        public static IList<BritezaGraphNode> FolderGetSubFolder(long _lfolderID)
        {
            WebParamCreator creator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            creator.AddString("fun", "FolderGetSubFolder");

            creator.AddLong("folderID", _lfolderID);

            string strParam = creator.ToJson(false);

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaGraphNode>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// The reply is decoded as a single BritezaObject for the folder id given.
        /// </summary>
        public static BritezaObject FolderGetAssociationTempProp(long _lfolderID)
        {
            WebParamCreator creator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            creator.AddString("fun", "FolderGetAssociationTempProp");

            // The id goes under "folderID" with a capital "D", matching the document queries
            // rather than FolderGetLocation's "folderId".
            creator.AddLong("folderID", _lfolderID);

            string strParam = creator.ToJson(false);

            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaObject>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }
    }
}
