/*
 * Gives client code static calls for part work in a PDM model. The calls cover reading part trees,
 * reading, counting, attaching, detaching, deleting and pasting the documents, drawings, Capp
 * documents and 3D documents linked to a part, and creating, updating and deleting sub-parts.
 * Every method except PartGetLocation builds a WebParamCreator from the current role, adds a "fun"
 * string naming the operation plus named parameters, serializes it with ToJson and posts it
 * through the AppInvoke singleton to one module, class and method triple. Calls that expect data
 * use POSTMiddleModel with the result type; the rest use VoidPOSTMiddleModel. PartGetLocation
 * instead runs SQL and reverse graph queries itself to build one folder path per snapshot.
 */
using System.Collections.Generic;
using Briteza.Base.Object;
using Briteza.Base.WebServiceMgr;
using Briteza.Base.WebService;
using Briteza.Base.CommonDataInfo;
using Briteza.Base.Global;
using System.Linq;
using Briteza.Pdm.Global;
using Briteza.Base.DataHandler;

namespace Briteza.Pdm.WebServiceMgr
{
    /// <summary>
    /// Holds no fields. Each method reads BritezaBaseLoginInfo.m_objCurUseRole when it runs, so the
    /// role used is the one current at the call, not one captured earlier.
    /// </summary>
    public class PdmWebDRPartMgr
    {
        /// <summary>
        /// Fetches the part nodes under one parent object, optionally inside a snapshot.
        /// _jobjParent must not be null, because its id and type are read directly. _isAllLevel and
        /// _isMendReference are passed through as flags, and the reference flag is sent only by
        /// this method.
        /// </summary>
        public static IList<BritezaGraphNode> PartGet(BritezaObject _jobjParent, BritezaObject _jobjSnapshot, bool _isAllLevel = false,bool _isMendReference=false)
        {
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole) ;
            wpc.AddString("fun", "PartGet");
            wpc.AddLong("parentID", _jobjParent.id);
            wpc.AddString("parentClassType",_jobjParent.type);
            wpc.AddBool("isAllLevel", _isAllLevel);
            wpc.AddBool("isMendReference", _isMendReference);
            // A null snapshot is sent as id 0 rather than rejected. PartBatchGet and PartAdd read
            // _jobjSnapshot.id with no such check, so there the snapshot must be given.
            wpc.AddLong("snapshotID", _jobjSnapshot == null ? 0 : _jobjSnapshot.id);
            string strParam = wpc.ToJson();
            // The server's reply is deserialized into a list of graph nodes. The three strings
            // pick the server module, class and method, and the "fun" value added above picks the
            // operation inside it; every other remote call in this class uses the same triple.
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaGraphNode>>(
                "Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Batch form of PartGet for several parents sharing one snapshot. It has no reference flag
        /// and sends the key "listParentID" in place of "parentID".
        /// </summary>
        public static IList<BritezaGraphNode> PartBatchGet(IList<BritezaObject> _lstJobjParent, BritezaObject _jobjSnapshot, bool _isAllLevel = false)
        {
            // A null or empty list is refused with a normal-level ITMException before any request
            // is built. This matters because the parent type is read from element 0 below, which
            // would otherwise fail on an empty list.
            if (_lstJobjParent == null || _lstJobjParent.Count == 0)
            {
                throw new ITMException(emErrorCodeLevel.Nomal, "传入的父对象是空值！");                
            }
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            wpc.AddString("fun", "PartBatchGet");
            // Only ids are sent, in list order; duplicate parents are passed on as they are.
            wpc.AddLongList("listParentID", _lstJobjParent.Select(o => o.id).ToList());
            // The first parent's class type stands for all of them. For parents [A of type T1, B
            // of type T2], only T1 is sent, so callers should pass parents of one type.
            wpc.AddString("parentClassType", _lstJobjParent[0].type);
            wpc.AddBool("isAllLevel", _isAllLevel);
            // The snapshot is dereferenced directly, so a null _jobjSnapshot throws here instead
            // of becoming 0 as in PartGet.
            wpc.AddLong("snapshotID", _jobjSnapshot.id);
            string strParam = wpc.ToJson();
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaGraphNode>>(
                "Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);

        }

        /// <summary>
        /// Sends an updated part with its parent's id and type and the snapshot, and returns the
        /// object the server sends back. The keys here are "parentId" and "parentType", spelled
        /// differently from PartGet's "parentID" and "parentClassType". Keys are written per
        /// function, so renaming one changes what the server receives.
        /// </summary>
        public static BritezaObject PartUpdate(long _parentId, string _parentType, BritezaObject _jobjPart, BritezaObject _jobjSnapshot)
        {
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole) ;
            wpc.AddString("fun", "PartUpdate");
            wpc.AddLong("parentId", _parentId);
            wpc.AddString("parentType", _parentType);
            // Whole objects are serialized for the part and the snapshot, not just their ids.
            wpc.AddSerializeableObject("obj", _jobjPart);
            wpc.AddSerializeableObject("snapshot", _jobjSnapshot);
            string strParam = wpc.ToJson();
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaObject>(
                "Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Adds the given part nodes under a parent within a snapshot and returns nothing. Callers
        /// that need the new tree can read it again with PartGet. Both _jobjParent and
        /// _jobjSnapshot are dereferenced and must not be null.
        /// </summary>
        public static void PartAdd(BritezaObject _jobjParent ,BritezaObject _jobjSnapshot ,IList<BritezaGraphNode> _lstJnodeParts)
        {
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole) ;
            wpc.AddString("fun", "PartAdd");
            wpc.AddLong("parentID", _jobjParent.id);
            wpc.AddString("parentClassType", _jobjParent.type);
            wpc.AddLong("snapshotID", _jobjSnapshot.id);
            // The part nodes are sent whole under "parts", as a list.
            wpc.AddSerializeableObjectList<BritezaGraphNode>("parts", _lstJnodeParts);            
            string strParam = wpc.ToJson();
            SingletonBase<AppInvoke>.Instance.VoidPOSTMiddleModel(
                "Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Sends one part node to be created under a parent part in a snapshot, and reads the reply
        /// as a plain BritezaObject. It shares its keys (parentPartID, snapshotID, nodePart) with
        /// PartCreatePart, PartUpdatePart and PartDeletePart, which differ only in the "fun" value
        /// and the type the reply is read as.
        /// </summary>
        public static BritezaObject PartTryCreatePart(long _lParentPartID, long _lSnapshotID, BritezaGraphNode _nodePart)
        {
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole) ;
            wpc.AddString("fun", "PartTryCreatePart");
            wpc.AddLong("parentPartID", _lParentPartID);
            wpc.AddLong("snapshotID", _lSnapshotID);
            wpc.AddSerializeableObject("nodePart", _nodePart);
            string strParam = wpc.ToJson();
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaObject>(
                "Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Same request shape as PartTryCreatePart, but the reply is deserialized as a
        /// BritezaGraphNode rather than a BritezaObject.
        /// </summary>
        public static BritezaGraphNode PartCreatePart(long _lParentPartID, long _lSnapshotID, BritezaGraphNode _nodePart)
        {
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole) ;
            wpc.AddString("fun", "PartCreatePart");
            wpc.AddLong("parentPartID", _lParentPartID);
            wpc.AddLong("snapshotID", _lSnapshotID);
            wpc.AddSerializeableObject("nodePart", _nodePart);
            string strParam = wpc.ToJson();
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraphNode>(
                "Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// 根据零件查询零件所在的文件夹
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static IList<BritezaGraphNode> PartGetLocation(long id)
        {
            // UNION, unlike UNION ALL, drops duplicate rows, so a snapshot that links the part
            // both under another part and inside a folder is listed once. Both {0} placeholders
            // are filled with the same id.
            string sql = @"select SnapshotID from Pdm_PartPartLink where B_ObjID = {0} union select SnapshotID from Pdm_FolderPart where B_OBJID = {0}";
            // id is a long, so string.Format writes plain digits. For example, id 42 gives "...
            // B_ObjID = 42 union ... B_OBJID = 42".
            sql = string.Format(sql, id);
            // Queries the PDM data source directly, instead of posting a "fun" request through
            // AppInvoke like the other methods.
            var objs = new WebExecuteSqlMgr(null).ExecuteSql("PDM", sql);
            // The column is read back under the lower-case name "snapshotid", whatever case the
            // SQL used.
            var snapshotids = objs.Select(o => o.GetLongPropVal("snapshotid")).ToList();
            IList<BritezaGraphNode> result = new List<BritezaGraphNode>();
            foreach (long snapshotid in snapshotids)
            {
                // For each snapshot, walks upward from the part, given as class PlmPart, through
                // part-part and part-folder links valid in that snapshot. graph.roots[0] is used
                // below, so the walk is expected to yield at least one root.
                var graph = new WebQueryMgr(null).ReverseQueryObjectGraph(new BritezaObject(snapshotid, "SysSnapshot"), new BritezaObject(id, "PlmPart"), new List<string>() { "PdmPartPartLink", "PdmFolderPart" }, null, true);
                // Tags the root entity with the snapshot it came from, under the property
                // "*snapshotid*", so callers can tell the returned paths apart.
                graph.roots[0].entity.SetLongPropVal("*snapshotid*", snapshotid);
                var folders = graph.GetNodesByClass("PdmFolder");
                // A snapshot whose upward walk reaches no PdmFolder, such as one where the part is
                // only used inside other parts, adds nothing to the result.
                if (folders.Count == 0)
                {
                    continue;
                }
                // Takes the last folder node in the order GetNodesByClass returns them. Only that
                // folder is extended with its ancestors.
                var folder = folders.Last();
                // The folder hierarchy is walked with no snapshot and with the last flag false,
                // unlike the per-snapshot walk above, so folder nesting is not limited to one
                // snapshot.
                var hierarchy = new WebQueryMgr(null).ReverseQueryObjectGraph(null, folder.entity, new List<string>() { "PdmFolderHierarchy" }, null, false);
                // Replaces the folder's children with those of the hierarchy root. This grafts the
                // enclosing folders onto the path, so the returned tree continues upward past the
                // folder.
                folder.children = hierarchy.roots[0].children;
                result.Add(graph.roots[0]);
            }
            // Holds one root per snapshot that reached a folder. For a part linked in snapshots 7
            // and 8 where only 8 reaches a folder, the list has one entry, tagged 8. If no
            // snapshot reaches a folder, the list is empty.
            return result;
        }

        /// <summary>
        /// Updates one sub-part under a parent part in a snapshot and returns the node read back
        /// from the server.
        /// </summary>
        public static BritezaGraphNode PartUpdatePart(long _lParentPartID, long _lSnapshotID, BritezaGraphNode _nodePart)
        {
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole) ;
            wpc.AddString("fun", "PartUpdatePart");
            wpc.AddLong("parentPartID", _lParentPartID);
            wpc.AddLong("snapshotID", _lSnapshotID);
            wpc.AddSerializeableObject("nodePart", _nodePart);
            string strParam = wpc.ToJson();
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraphNode>(
                "Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Deletes one sub-part. The reply is deserialized as a BritezaGraphNode but not handed
        /// back, so the method returns nothing while still expecting a typed reply.
        /// </summary>
        public static void PartDeletePart(long _lParentPartID, long _lSnapshotID, BritezaGraphNode _nodePart)
        {
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole) ;
            wpc.AddString("fun", "PartDeletePart");
            wpc.AddLong("parentPartID", _lParentPartID);
            wpc.AddLong("snapshotID", _lSnapshotID);
            wpc.AddSerializeableObject("nodePart", _nodePart);
            string strParam = wpc.ToJson();
            SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraphNode>(
                "Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Asks for reference information on one part, sending only its id and no snapshot. The
        /// result is a list of node lists, and the server decides how the inner lists are grouped.
        /// </summary>
        public static IList<IList<BritezaGraphNode>> PartGetReferenceInfo(long _lPartID)
        {
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            wpc.AddString("fun", "PartGetReferenceInfo");
            wpc.AddLong("partID", _lPartID);
            string strParam = wpc.ToJson();
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<IList<BritezaGraphNode>>>(
                "Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>剪切粘贴到另个零件下
        /// </summary>
        /// <param name="_lDesPartID"></param>
        /// <param name="_lDesSNID"></param>
        /// <param name="_lstNodeCutPart"></param>
        /// <param name="_lCutPartSNID"></param>
        public static void PartPastePartCut(long _lDesPartID, long _lDesSNID, IList<BritezaGraphNode> _lstNodeCutPart, long _lCutPartSNID)
        {
            // The destination and the cut parts each carry their own snapshot id (desPartSNID and
            // cutPartSNID), so parts can be moved between structures held in different snapshots.
            // The cut nodes are sent whole as a list.
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            wpc.AddString("fun", "PartPastePartCut");
            wpc.AddLong("desPartID", _lDesPartID);
            wpc.AddLong("desPartSNID", _lDesSNID);
            wpc.AddSerializeableObjectList<BritezaGraphNode>("cutParts", _lstNodeCutPart);
            wpc.AddLong("cutPartSNID", _lCutPartSNID);
            string strParam = wpc.ToJson();
            SingletonBase<AppInvoke>.Instance.VoidPOSTMiddleModel(
                "Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);

        }

        /// <summary>复制引用粘贴到另个零件下
        /// </summary>
        /// <param name="_lDesPartID"></param>
        /// <param name="_lDesSNID"></param>
        /// <param name="_lstNodeRefPart"></param>
        /// <param name="_lRefPartSNID"></param>
        public static void PartPastePartReference(long _lDesPartID, long _lDesSNID, IList<BritezaGraphNode> _lstNodeRefPart, long _lRefPartSNID)
        {
            // Built the same way as PartPastePartCut, differing only in the function name and in
            // the keys "refParts" and "refPartSNID" for the pasted nodes and their snapshot.
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            wpc.AddString("fun", "PartPastePartReference");
            wpc.AddLong("desPartID", _lDesPartID);
            wpc.AddLong("desPartSNID", _lDesSNID);
            wpc.AddSerializeableObjectList<BritezaGraphNode>("refParts", _lstNodeRefPart);
            wpc.AddLong("refPartSNID", _lRefPartSNID);
            string strParam = wpc.ToJson();
            SingletonBase<AppInvoke>.Instance.VoidPOSTMiddleModel(
                "Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);

        }

        /// <summary>
        /// First of four readers, with PartGetDrawing, PartGetCappDocument and PartGet3DDocument.
        /// They send the same keys (partID, snapshotID, category) and differ only in "fun", which
        /// picks the document kind. _strCategory is sent as given.
        /// </summary>
        public static IList<BritezaGraphNode> PartGetDocument(long _lPartID, long _lSnapshotID, string _strCategory)
        {
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            wpc.AddString("fun", "PartGetDocument");
            wpc.AddLong("partID", _lPartID);
            wpc.AddLong("snapshotID", _lSnapshotID);
            wpc.AddString("category", _strCategory);
            string strParam = wpc.ToJson();
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaGraphNode>>(
                "Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Drawing variant of PartGetDocument, with the same keys and return type.
        /// </summary>
        public static IList<BritezaGraphNode> PartGetDrawing(long _lPartID, long _lSnapshotID, string _strCategory)
        {
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            wpc.AddString("fun", "PartGetDrawing");
            wpc.AddLong("partID", _lPartID);
            wpc.AddLong("snapshotID", _lSnapshotID);
            wpc.AddString("category", _strCategory);
            string strParam = wpc.ToJson();
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaGraphNode>>(
                "Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Capp document variant of PartGetDocument. Only the "fun" value differs.
        /// </summary>
        public static IList<BritezaGraphNode> PartGetCappDocument(long _lPartID, long _lSnapshotID, string _strCategory)
        {
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            wpc.AddString("fun", "PartGetCappDocument");
            wpc.AddLong("partID", _lPartID);
            wpc.AddLong("snapshotID", _lSnapshotID);
            wpc.AddString("category", _strCategory);
            string strParam = wpc.ToJson();
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaGraphNode>>(
                "Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);

        }

        /// <summary>
        /// 3D document variant. Its function name puts "3D" before "Document", while the delete,
        /// remove and paste calls put it after ("Document3D"). These strings must be kept exactly
        /// as written.
        /// </summary>
        public static IList<BritezaGraphNode> PartGet3DDocument(long _lPartID, long _lSnapshotID, string _strCategory)
        {
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            wpc.AddString("fun", "PartGet3DDocument");
            wpc.AddLong("partID", _lPartID);
            wpc.AddLong("snapshotID", _lSnapshotID);
            wpc.AddString("category", _strCategory);
            string strParam = wpc.ToJson();
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaGraphNode>>(
                "Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Count counterpart of PartGetDocument with the same three keys. The server's reply is
        /// deserialized directly as an int.
        /// </summary>
        public static int PartGetDocumentCount(long _lPartID, long _lSnapshotID, string _strCategory)
        {
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            wpc.AddString("fun", "PartGetDocumentCount");
            wpc.AddLong("partID", _lPartID);
            wpc.AddLong("snapshotID", _lSnapshotID);
            wpc.AddString("category", _strCategory);
            string strParam = wpc.ToJson();
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<int>(
                "Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Count counterpart of PartGetDrawing, with the reply read as an int.
        /// </summary>
        public static int PartGetDrawingCount(long _lPartID, long _lSnapshotID, string _strCategory)
        {
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            wpc.AddString("fun", "PartGetDrawingCount");
            wpc.AddLong("partID", _lPartID);
            wpc.AddLong("snapshotID", _lSnapshotID);
            wpc.AddString("category", _strCategory);
            string strParam = wpc.ToJson();
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<int>(
                "Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Count counterpart of PartGetCappDocument, with the same keys.
        /// </summary>
        public static int PartGetCappDocumentCount(long _lPartID, long _lSnapshotID, string _strCategory)
        {
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            wpc.AddString("fun", "PartGetCappDocumentCount");
            wpc.AddLong("partID", _lPartID);
            wpc.AddLong("snapshotID", _lSnapshotID);
            wpc.AddString("category", _strCategory);
            string strParam = wpc.ToJson();
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<int>(
                "Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Count counterpart of PartGet3DDocument, with the same keys.
        /// </summary>
        public static int PartGet3DDocumentCount(long _lPartID, long _lSnapshotID, string _strCategory)
        {
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            wpc.AddString("fun", "PartGet3DDocumentCount");
            wpc.AddLong("partID", _lPartID);
            wpc.AddLong("snapshotID", _lSnapshotID);
            wpc.AddString("category", _strCategory);
            string strParam = wpc.ToJson();
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<int>(
                "Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Links existing documents, given by id, to a part in a snapshot, and returns the nodes
        /// the server sends back. All ids go as one list under "docIDs", in the caller's order.
        /// </summary>
        public static IList<BritezaGraphNode> PartAttachDocument(long _lPartID, long _lSnapshotID, IList<long> _lstDocID)
        {
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            wpc.AddString("fun", "PartAttachDocument");
            wpc.AddLong("partID", _lPartID);
            wpc.AddLong("snapshotID", _lSnapshotID);
            wpc.AddLongList("docIDs", _lstDocID);
            string strParam = wpc.ToJson();
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaGraphNode>>(
                "Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Drawing variant of PartAttachDocument, with the same keys and return type.
        /// </summary>
        public static IList<BritezaGraphNode> PartAttachDrawing(long _lPartID, long _lSnapshotID, IList<long> _lstDocID)
        {
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            wpc.AddString("fun", "PartAttachDrawing");
            wpc.AddLong("partID", _lPartID);
            wpc.AddLong("snapshotID", _lSnapshotID);
            wpc.AddLongList("docIDs", _lstDocID);
            string strParam = wpc.ToJson();
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaGraphNode>>(
                "Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Capp variant of PartAttachDocument. Only the "fun" value differs.
        /// </summary>
        public static IList<BritezaGraphNode> PartAttachCappDocument(long _lPartID, long _lSnapshotID, IList<long> _lstDocID)
        {
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            wpc.AddString("fun", "PartAttachCappDocument");
            wpc.AddLong("partID", _lPartID);
            wpc.AddLong("snapshotID", _lSnapshotID);
            wpc.AddLongList("docIDs", _lstDocID);
            string strParam = wpc.ToJson();
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaGraphNode>>(
                "Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// 3D variant of PartAttachDocument. Only the "fun" value differs.
        /// </summary>
        public static IList<BritezaGraphNode> PartAttach3DDocument(long _lPartID, long _lSnapshotID, IList<long> _lstDocID)
        {
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            wpc.AddString("fun", "PartAttach3DDocument");
            wpc.AddLong("partID", _lPartID);
            wpc.AddLong("snapshotID", _lSnapshotID);
            wpc.AddLongList("docIDs", _lstDocID);
            string strParam = wpc.ToJson();
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaGraphNode>>(
                "Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Reverse of PartAttachDocument. It uses the same partID, snapshotID and docIDs keys but
        /// returns nothing, so callers re-read the list with PartGetDocument if they need it.
        /// </summary>
        public static void PartUnAttachDocument(long _lPartID, long _lSnapshotID, IList<long> _lstDocID)
        {
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            wpc.AddString("fun", "PartUnAttachDocument");
            wpc.AddLong("partID", _lPartID);
            wpc.AddLong("snapshotID", _lSnapshotID);
            wpc.AddLongList("docIDs", _lstDocID);
            string strParam = wpc.ToJson();
            SingletonBase<AppInvoke>.Instance.VoidPOSTMiddleModel(
                "Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Drawing variant of PartUnAttachDocument.
        /// </summary>
        public static void PartUnAttachDrawing(long _lPartID, long _lSnapshotID, IList<long> _lstDocID)
        {
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            wpc.AddString("fun", "PartUnAttachDrawing");
            wpc.AddLong("partID", _lPartID);
            wpc.AddLong("snapshotID", _lSnapshotID);
            wpc.AddLongList("docIDs", _lstDocID);
            string strParam = wpc.ToJson();
            SingletonBase<AppInvoke>.Instance.VoidPOSTMiddleModel(
                "Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Capp variant of PartUnAttachDocument.
        /// </summary>
        public static void PartUnAttachCappDocument(long _lPartID, long _lSnapshotID, IList<long> _lstDocID)
        {
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            wpc.AddString("fun", "PartUnAttachCappDocument");
            wpc.AddLong("partID", _lPartID);
            wpc.AddLong("snapshotID", _lSnapshotID);
            wpc.AddLongList("docIDs", _lstDocID);
            string strParam = wpc.ToJson();
            SingletonBase<AppInvoke>.Instance.VoidPOSTMiddleModel(
                "Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// 3D variant of PartUnAttachDocument, named with "3D" before "Document" like the attach
        /// and get calls.
        /// </summary>
        public static void PartUnAttach3DDocument(long _lPartID, long _lSnapshotID, IList<long> _lstDocID)
        {
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            wpc.AddString("fun", "PartUnAttach3DDocument");
            wpc.AddLong("partID", _lPartID);
            wpc.AddLong("snapshotID", _lSnapshotID);
            wpc.AddLongList("docIDs", _lstDocID);
            string strParam = wpc.ToJson();
            SingletonBase<AppInvoke>.Instance.VoidPOSTMiddleModel(
                "Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Sends no snapshot id, only the parent part and the whole document nodes under
        /// "nodeDelDocs". The Remove variants use "nodeRemoveDocs" and their own function names, so
        /// Delete and Remove reach separate server operations.
        /// </summary>
        public static void PartDeleteDocument(long _lParentPartID, IList<BritezaGraphNode> _lstNodeDelDoc)
        {
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            wpc.AddString("fun", "PartDeleteDocument");
            wpc.AddLong("parentPartID", _lParentPartID);
            wpc.AddSerializeableObjectList<BritezaGraphNode>("nodeDelDocs", _lstNodeDelDoc);
            string strParam = wpc.ToJson();
            SingletonBase<AppInvoke>.Instance.VoidPOSTMiddleModel(
                "Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Remove counterpart of PartDeleteDocument, with the list sent under "nodeRemoveDocs".
        /// </summary>
        public static void PartRemoveDocument(long _lParentPartID, IList<BritezaGraphNode> _lstNodeRemoveDoc)
        {
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            wpc.AddString("fun", "PartRemoveDocument");
            wpc.AddLong("parentPartID", _lParentPartID);
            wpc.AddSerializeableObjectList<BritezaGraphNode>("nodeRemoveDocs", _lstNodeRemoveDoc);
            string strParam = wpc.ToJson();
            SingletonBase<AppInvoke>.Instance.VoidPOSTMiddleModel(
                "Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Drawing variant of PartDeleteDocument, using the same "nodeDelDocs" key.
        /// </summary>
        public static void PartDeleteDrawing(long _lParentPartID, IList<BritezaGraphNode> _lstNodeDelDoc)
        {
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            wpc.AddString("fun", "PartDeleteDrawing");
            wpc.AddLong("parentPartID", _lParentPartID);
            wpc.AddSerializeableObjectList<BritezaGraphNode>("nodeDelDocs", _lstNodeDelDoc);
            string strParam = wpc.ToJson();
            SingletonBase<AppInvoke>.Instance.VoidPOSTMiddleModel(
                "Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Drawing variant of PartRemoveDocument.
        /// </summary>
        public static void PartRemoveDrawing(long _lParentPartID, IList<BritezaGraphNode> _lstNodeRemoveDoc)
        {
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            wpc.AddString("fun", "PartRemoveDrawing");
            wpc.AddLong("parentPartID", _lParentPartID);
            wpc.AddSerializeableObjectList<BritezaGraphNode>("nodeRemoveDocs", _lstNodeRemoveDoc);
            string strParam = wpc.ToJson();
            SingletonBase<AppInvoke>.Instance.VoidPOSTMiddleModel(
                "Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// 3D variant of PartDeleteDocument. The function name ends in "Document3D", unlike
        /// PartGet3DDocument.
        /// </summary>
        public static void PartDeleteDocument3D(long _lParentPartID, IList<BritezaGraphNode> _lstNodeDelDoc)
        {
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            wpc.AddString("fun", "PartDeleteDocument3D");
            wpc.AddLong("parentPartID", _lParentPartID);
            wpc.AddSerializeableObjectList<BritezaGraphNode>("nodeDelDocs", _lstNodeDelDoc);
            string strParam = wpc.ToJson();
            SingletonBase<AppInvoke>.Instance.VoidPOSTMiddleModel(
                "Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// 3D variant of PartRemoveDocument.
        /// </summary>
        public static void PartRemoveDocument3D(long _lParentPartID, IList<BritezaGraphNode> _lstNodeRemoveDoc)
        {
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            wpc.AddString("fun", "PartRemoveDocument3D");
            wpc.AddLong("parentPartID", _lParentPartID);
            wpc.AddSerializeableObjectList<BritezaGraphNode>("nodeRemoveDocs", _lstNodeRemoveDoc);
            string strParam = wpc.ToJson();
            SingletonBase<AppInvoke>.Instance.VoidPOSTMiddleModel(
                "Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Capp variant of PartDeleteDocument, named "PartDeleteDocumentCapp" with "Capp" at the
        /// end.
        /// </summary>
        public static void PartDeleteDocumentCapp(long _lParentPartID, IList<BritezaGraphNode> _lstNodeDelDoc)
        {
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            wpc.AddString("fun", "PartDeleteDocumentCapp");
            wpc.AddLong("parentPartID", _lParentPartID);
            wpc.AddSerializeableObjectList<BritezaGraphNode>("nodeDelDocs", _lstNodeDelDoc);
            string strParam = wpc.ToJson();
            SingletonBase<AppInvoke>.Instance.VoidPOSTMiddleModel(
                "Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Capp variant of PartRemoveDocument.
        /// </summary>
        public static void PartRemoveDocumentCapp(long _lParentPartID, IList<BritezaGraphNode> _lstNodeRemoveDoc)
        {
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            wpc.AddString("fun", "PartRemoveDocumentCapp");
            wpc.AddLong("parentPartID", _lParentPartID);
            wpc.AddSerializeableObjectList<BritezaGraphNode>("nodeRemoveDocs", _lstNodeRemoveDoc);
            string strParam = wpc.ToJson();
            SingletonBase<AppInvoke>.Instance.VoidPOSTMiddleModel(
                "Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Pastes cut document nodes onto the destination part, whose id is sent under "partID",
        /// and returns the resulting graph. There are twelve paste calls below (cut, reference and
        /// copy for each of the four document kinds); they share these two keys and differ only in
        /// "fun".
        /// </summary>
        public static BritezaGraph PartPasteDocumentCut(long _lDesPartID, IList<BritezaGraphNode> _lstNodeDocs)
        {
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            wpc.AddString("fun", "PartPasteDocumentCut");
            wpc.AddLong("partID", _lDesPartID);
            wpc.AddSerializeableObjectList<BritezaGraphNode>("docs", _lstNodeDocs);
            string strParam = wpc.ToJson();
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraph>(
                "Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Drawing variant of the cut paste.
        /// </summary>
        public static BritezaGraph PartPasteDrawingCut(long _lDesPartID, IList<BritezaGraphNode> _lstNodeDocs)
        {
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            wpc.AddString("fun", "PartPasteDrawingCut");
            wpc.AddLong("partID", _lDesPartID);
            wpc.AddSerializeableObjectList<BritezaGraphNode>("docs", _lstNodeDocs);
            string strParam = wpc.ToJson();
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraph>(
                "Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// 3D variant of the cut paste.
        /// </summary>
        public static BritezaGraph PartPasteDocument3DCut(long _lDesPartID, IList<BritezaGraphNode> _lstNodeDocs)
        {
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            wpc.AddString("fun", "PartPasteDocument3DCut");
            wpc.AddLong("partID", _lDesPartID);
            wpc.AddSerializeableObjectList<BritezaGraphNode>("docs", _lstNodeDocs);
            string strParam = wpc.ToJson();
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraph>(
                "Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Capp variant of the cut paste.
        /// </summary>
        public static BritezaGraph PartPasteDocumentCappCut(long _lDesPartID, IList<BritezaGraphNode> _lstNodeDocs)
        {
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            wpc.AddString("fun", "PartPasteDocumentCappCut");
            wpc.AddLong("partID", _lDesPartID);
            wpc.AddSerializeableObjectList<BritezaGraphNode>("docs", _lstNodeDocs);
            string strParam = wpc.ToJson();
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraph>(
                "Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Reference paste for documents. Same keys as the cut paste, with a different function
        /// name.
        /// </summary>
        public static BritezaGraph PartPasteDocumentReference(long _lDesPartID, IList<BritezaGraphNode> _lstNodeDocs)
        {
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            wpc.AddString("fun", "PartPasteDocumentReference");
            wpc.AddLong("partID", _lDesPartID);
            wpc.AddSerializeableObjectList<BritezaGraphNode>("docs", _lstNodeDocs);
            string strParam = wpc.ToJson();
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraph>(
                "Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Drawing variant of the reference paste.
        /// </summary>
        public static BritezaGraph PartPasteDrawingReference(long _lDesPartID, IList<BritezaGraphNode> _lstNodeDocs)
        {
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            wpc.AddString("fun", "PartPasteDrawingReference");
            wpc.AddLong("partID", _lDesPartID);
            wpc.AddSerializeableObjectList<BritezaGraphNode>("docs", _lstNodeDocs);
            string strParam = wpc.ToJson();
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraph>(
                "Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// 3D variant of the reference paste.
        /// </summary>
        public static BritezaGraph PartPasteDocument3DReference(long _lDesPartID, IList<BritezaGraphNode> _lstNodeDocs)
        {
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            wpc.AddString("fun", "PartPasteDocument3DReference");
            wpc.AddLong("partID", _lDesPartID);
            wpc.AddSerializeableObjectList<BritezaGraphNode>("docs", _lstNodeDocs);
            string strParam = wpc.ToJson();
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraph>(
                "Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Capp variant of the reference paste.
        /// </summary>
        public static BritezaGraph PartPasteDocumentCappReference(long _lDesPartID, IList<BritezaGraphNode> _lstNodeDocs)
        {
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            wpc.AddString("fun", "PartPasteDocumentCappReference");
            wpc.AddLong("partID", _lDesPartID);
            wpc.AddSerializeableObjectList<BritezaGraphNode>("docs", _lstNodeDocs);
            string strParam = wpc.ToJson();
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraph>(
                "Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Copy paste for documents. Like the other pastes, it sends no snapshot id.
        /// </summary>
        public static BritezaGraph PartPasteDocumentCopy(long _lDesPartID, IList<BritezaGraphNode> _lstNodeDocs)
        {
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            wpc.AddString("fun", "PartPasteDocumentCopy");
            wpc.AddLong("partID", _lDesPartID);
            wpc.AddSerializeableObjectList<BritezaGraphNode>("docs", _lstNodeDocs);
            string strParam = wpc.ToJson();
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraph>(
                "Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Drawing variant of the copy paste.
        /// </summary>
        public static BritezaGraph PartPasteDrawingCopy(long _lDesPartID, IList<BritezaGraphNode> _lstNodeDocs)
        {
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            wpc.AddString("fun", "PartPasteDrawingCopy");
            wpc.AddLong("partID", _lDesPartID);
            wpc.AddSerializeableObjectList<BritezaGraphNode>("docs", _lstNodeDocs);
            string strParam = wpc.ToJson();
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraph>(
                "Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// 3D variant of the copy paste.
        /// </summary>
        public static BritezaGraph PartPasteDocument3DCopy(long _lDesPartID, IList<BritezaGraphNode> _lstNodeDocs)
        {
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            wpc.AddString("fun", "PartPasteDocument3DCopy");
            wpc.AddLong("partID", _lDesPartID);
            wpc.AddSerializeableObjectList<BritezaGraphNode>("docs", _lstNodeDocs);
            string strParam = wpc.ToJson();
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraph>(
                "Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Capp variant of the copy paste, the last of the twelve paste calls.
        /// </summary>
        public static BritezaGraph PartPasteDocumentCappCopy(long _lDesPartID, IList<BritezaGraphNode> _lstNodeDocs)
        {
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            wpc.AddString("fun", "PartPasteDocumentCappCopy");
            wpc.AddLong("partID", _lDesPartID);
            wpc.AddSerializeableObjectList<BritezaGraphNode>("docs", _lstNodeDocs);
            string strParam = wpc.ToJson();
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraph>(
                "Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Lists the sub-part nodes of one part within a snapshot, using the keys partID and
        /// snapshotID.
        /// </summary>
        public static IList<BritezaGraphNode> PartGetSubPart(long _lPartID, long _lSnapshotID)
        {
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            wpc.AddString("fun", "PartGetSubPart");
            wpc.AddLong("partID", _lPartID);
            wpc.AddLong("snapshotID", _lSnapshotID);
            string strParam = wpc.ToJson();
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaGraphNode>>(
                "Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Reads one object for a part in a snapshot, with the same two keys as PartGetSubPart but
        /// a single BritezaObject as the result.
        /// </summary>
        public static BritezaObject PartGetAssociationTempProp(long _lPartID, long _lSnapshotID)
        {
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            wpc.AddString("fun", "PartGetAssociationTempProp");
            wpc.AddLong("partID", _lPartID);
            wpc.AddLong("snapshotID", _lSnapshotID);
            string strParam = wpc.ToJson();
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaObject>(
                "Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Sends the whole current part object and a list of BOM nodes, and returns the merged
        /// graph.
        /// </summary>
        public static BritezaGraph PartInputEBom(BritezaObject _jobjCurPart, IList<BritezaGraphNode> _lstBomInfo, emGraphMergeMode _emGraphMergeType)
        {
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            wpc.AddString("fun", "PartInputEBom");
            wpc.AddSerializeableObject("jobjCurPart", _jobjCurPart);
            wpc.AddSerializeableObjectList<BritezaGraphNode>("bomInfos", _lstBomInfo);
            // The merge mode enum is sent as its numeric value. Renumbering or reordering
            // emGraphMergeMode members therefore changes what the server receives.
            wpc.AddLong("mergeType", (long)_emGraphMergeType);
            string strParam = wpc.ToJson();
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraph>(
                "Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

        /// <summary>
        /// Sends a list of BOM nodes under "lstPartBom" for a parent part in a snapshot, and
        /// returns a single node read back from the server.
        /// </summary>
        public static BritezaGraphNode PartUpdateChild(long _lParentPartID, long _lSnapshotID, IList<BritezaGraphNode> _lstPartBom)
        {
            WebParamCreator wpc = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            wpc.AddString("fun", "PartUpdateChild");
            wpc.AddLong("parentPartID", _lParentPartID);
            wpc.AddLong("snapshotID", _lSnapshotID);
            wpc.AddSerializeableObjectList<BritezaGraphNode>("lstPartBom", _lstPartBom);
            string strParam = wpc.ToJson();
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraphNode>(
                "Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
        }

    }

   
}
