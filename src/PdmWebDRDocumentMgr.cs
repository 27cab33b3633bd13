/*
 * Wraps each document, drawing and 3D-model operation as one static method that turns its
 * arguments into a JSON request and posts it to a remote call. Every method follows the same
 * steps: build a WebParamCreator for the role held in BritezaBaseLoginInfo, add a "fun" entry
 * naming the operation, add its keyed arguments, serialize with ToJson, and pass the string to
 * AppInvoke.Instance. Every request goes to the same assembly, type and "DrawingAndDocument"
 * target, so only the "fun" value and the argument keys tell the operations apart. The methods
 * keep no state and need no call order; each result is deserialized into the generic type its
 * method passes, and the void methods return nothing.
 */
using System;
using System.Collections.Generic;
using Briteza.Base.CommonDataInfo;
using Briteza.Base.WebService;
using Briteza.Base.Object;
using Briteza.Base.WebServiceMgr;
using Briteza.Base.Global;

namespace Briteza.Pdm.WebServiceMgr
{
    /// <summary>
    /// Has only static methods and no fields, so it needs no instance. Each call stands alone: the
    /// only shared things it touches are the static login role and the AppInvoke singleton.
    /// </summary>
    public class PdmWebDRDocumentMgr
    {
        /// <summary>
        /// 获取文件
        /// </summary>
        /// <param name="_parentID"></param>
        /// <param name="_parentType"></param>
        /// <param name="_bAllLevel">true则递归获取全部文件信息</param>
        /// <returns></returns>
        public static IList<BritezaGraphNode> DocumentGet(long _parentID, String _parentType, bool _bAllLevel = false)
        {
            // The role is read from the static login info on each call, not cached here. A role
            // switch made between two calls therefore applies to the next request built by any
            // method in this class.
            WebParamCreator WebParamCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            // The "fun" entry carries the operation name. The target strings below are identical
            // in every method, so a misspelt name here is the only thing that changes which
            // operation is asked for, and the compiler cannot catch it.
            WebParamCreator.AddString("fun", "DocumentGet");
            WebParamCreator.AddLong("parentID", _parentID);
            // The parent type is sent under "parentClassType" here, while DocumentUpdate sends its
            // parent type under "parentType". Keys are plain strings and must be kept exactly as
            // the receiving side expects.
            WebParamCreator.AddString("parentClassType", _parentType);
            // The flag is always sent, even at its default of false. For example, DocumentGet(42,
            // "T", true) builds fun=DocumentGet, parentID=42, parentClassType=T and
            // isAllLevel=true before serialization.
            WebParamCreator.AddBool("isAllLevel", _bAllLevel);

            // ToJson runs after all the Add calls, so an argument added after this line would not
            // reach the request string.
            String strParam = WebParamCreator.ToJson();

            // The generic argument sets how the JSON reply is deserialized. It must agree with
            // what the operation returns, because the compiler cannot check it against the
            // response.
            return AppInvoke.Instance.POSTMiddleModel<IList<BritezaGraphNode>>(
                "Briteza.Web.Pdm.dll",
                "Briteza.Web.Pdm.Invoke",
                "DrawingAndDocument",
                strParam);
        }


        /// <summary>
        /// 获取图纸与模型间的图纸或3D模型
        /// </summary>
        /// <param name="_jobj"></param>
        /// <param name="_bDrawing2Model"></param>
        /// <returns></returns>
        public static IList<BritezaGraphNode> DocumentGet_DrawingModel(BritezaObject _jobj, bool _bDrawing2Model)
        {
            WebParamCreator WebParamCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            WebParamCreator.AddString("fun", "DocumentGet_DrawingModel");
            // Here the whole object is serialized into the request under "obj", not just an id as
            // DocumentGet sends. The caller's copy must already carry the fields the lookup needs.
            WebParamCreator.AddSerializeableObject("obj", _jobj);
            // The boolean picks the direction of the lookup. By its name, true goes from drawing
            // to model and false goes the other way.
            WebParamCreator.AddBool("drawing2Model", _bDrawing2Model);

            String strParam = WebParamCreator.ToJson();

            return AppInvoke.Instance.POSTMiddleModel<IList<BritezaGraphNode>>(
                "Briteza.Web.Pdm.dll",
                "Briteza.Web.Pdm.Invoke",
                "DrawingAndDocument",
                strParam);
        }


        /// <summary>
        /// 删除文件
        /// </summary>
        /// <param name="_jobjParent"></param>
        /// <param name="_lstJobjDoc"></param>
        public static void DocumentDelete(BritezaObject _jobjParent, IList<BritezaObject> _lstJobjDoc)
        {
            WebParamCreator WebParamCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            WebParamCreator.AddString("fun", "DocumentDelete");
            WebParamCreator.AddSerializeableObject("objParent", _jobjParent);
            // The document list is sent under "lstDoc", while the paste methods send theirs under
            // "objDocs". Reusing one method's key in another changes the request.
            WebParamCreator.AddSerializeableObjectList<BritezaObject>("lstDoc", _lstJobjDoc);

            String strParam = WebParamCreator.ToJson();

            // The void variant is used because nothing is read back. The caller gets no updated
            // objects, so any view that must show the result has to fetch it again, for example
            // through DocumentReload.
            AppInvoke.Instance.VoidPOSTMiddleModel("Briteza.Web.Pdm.dll",
                                            "Briteza.Web.Pdm.Invoke",
                                            "DrawingAndDocument",
                                            strParam);
        }

        /// <summary>
        /// 文件贴切至结构树下
        /// </summary>
        /// <param name="_objSrcParent"></param>
        /// <param name="_lstCutDoc"></param>
        /// <param name="_objTargetParent"></param>
        public static BritezaGraph DocumentPaste_Cut(BritezaObject _objSrcParent, IList<BritezaObject> _lstCutDoc, BritezaObject _objTargetParent)
        {
            WebParamCreator WebParamCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            WebParamCreator.AddString("fun", "DocumentPaste_Cut");
            // A cut sends the source parent as well as the target. The reference and copy pastes
            // below send only the target parent.
            WebParamCreator.AddSerializeableObject("objParent", _objSrcParent);
            WebParamCreator.AddSerializeableObjectList<BritezaObject>("objDocs", _lstCutDoc);
            WebParamCreator.AddSerializeableObject("objTargetParent", _objTargetParent);

            String strParam = WebParamCreator.ToJson();

            // Returns a BritezaGraph rather than a node list, so the pasted result comes back as
            // one graph object.
            return AppInvoke.Instance.POSTMiddleModel<BritezaGraph>(
                "Briteza.Web.Pdm.dll",
                "Briteza.Web.Pdm.Invoke",
                "DrawingAndDocument",
                strParam);
        }

        /// <summary>
        /// 文件贴引用至结构树下
        /// </summary>
        /// <param name="_lstRefDoc"></param>
        /// <param name="_objTargetParent"></param>
        /// <returns></returns>
        public static BritezaGraph DocumentPaste_Reference(IList<BritezaObject> _lstRefDoc, BritezaObject _objTargetParent)
        {
            WebParamCreator WebParamCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            WebParamCreator.AddString("fun", "DocumentPaste_Reference");
            // Same keys as the cut, "objTargetParent" and "objDocs", but with no source parent.
            // The Add calls come in the opposite order to DocumentPaste_Copy; each value sits
            // under its own key.
            WebParamCreator.AddSerializeableObject("objTargetParent", _objTargetParent);
            WebParamCreator.AddSerializeableObjectList<BritezaObject>("objDocs", _lstRefDoc);

            String strParam = WebParamCreator.ToJson();

            return AppInvoke.Instance.POSTMiddleModel<BritezaGraph>(
                "Briteza.Web.Pdm.dll",
                "Briteza.Web.Pdm.Invoke",
                "DrawingAndDocument",
                strParam);
        }

        /// <summary>
        /// 文件复制至文件夹下
        /// </summary>
        /// <param name="_lstCopyDoc"></param>
        /// <param name="_objTargetParent"></param>
        /// <returns></returns>
        public static BritezaGraph DocumentPaste_Copy(IList<BritezaObject> _lstCopyDoc, BritezaObject _objTargetParent)
        {
            WebParamCreator WebParamCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            WebParamCreator.AddString("fun", "DocumentPaste_Copy");
            // Copy and reference paste build requests with the same key set. Only the "fun" value
            // tells them apart.
            WebParamCreator.AddSerializeableObjectList<BritezaObject>("objDocs", _lstCopyDoc);
            WebParamCreator.AddSerializeableObject("objTargetParent", _objTargetParent);

            String strParam = WebParamCreator.ToJson();

            return AppInvoke.Instance.POSTMiddleModel<BritezaGraph>(
                "Briteza.Web.Pdm.dll",
                "Briteza.Web.Pdm.Invoke",
                "DrawingAndDocument",
                strParam);
        }

        /// <summary>
        /// 重新获取文档
        /// </summary>
        /// <param name="_lstDocIDs"></param>
        /// <returns></returns>
        public static IList<BritezaObject> DocumentReload(IList<long> _lstDocIDs)
        {
            WebParamCreator WebParamCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            WebParamCreator.AddString("fun", "DocumentReload");
            // All ids go in one list under "docIDs", so any number of documents is reloaded in a
            // single round trip. The reply is a list of objects, not graph nodes.
            WebParamCreator.AddLongList("docIDs", _lstDocIDs);

            String strParam = WebParamCreator.ToJson();

            return AppInvoke.Instance.POSTMiddleModel<IList<BritezaObject>>(
                "Briteza.Web.Pdm.dll",
                "Briteza.Web.Pdm.Invoke",
                "DrawingAndDocument",
                strParam);
        }

        /// <summary>
        /// 文档位置
        /// </summary>
        /// <param name="_docid"></param>
        /// <returns></returns>
        public static IList<BritezaGraphNode> DocumentGetLocation(long _docid, bool _bOnlyCurrent)
        {
            WebParamCreator WebParamCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            WebParamCreator.AddString("fun", "DocumentGetLocation");
            WebParamCreator.AddLong("docid", _docid);
            // The "onlycurrent" flag is always sent. The location lookup is keyed by the bare id
            // under "docid", not by a serialized object.
            WebParamCreator.AddBool("onlycurrent", _bOnlyCurrent);

            String strParam = WebParamCreator.ToJson();

            return AppInvoke.Instance.POSTMiddleModel<IList<BritezaGraphNode>>(
                 "Briteza.Web.Pdm.dll",
                 "Briteza.Web.Pdm.Invoke",
                 "DrawingAndDocument",
                 strParam);
        }

        /// <summary>
        /// 文档使用位置在文件夹下
        /// </summary>
        /// <param name="_doc"></param>
        /// <returns></returns>
        public static IList<BritezaGraphNode> DocumentGetReferenceInFolder(BritezaObject _doc)
        {
            WebParamCreator WebParamCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            WebParamCreator.AddString("fun", "DocumentGetReferenceInFolder");
            // Sends the whole document object under "doc". DocumentGetReferenceInProduct builds
            // the same request and differs only in its "fun" value.
            WebParamCreator.AddSerializeableObject("doc", _doc);

            String strParam = WebParamCreator.ToJson();

            return AppInvoke.Instance.POSTMiddleModel<IList<BritezaGraphNode>>(
                 "Briteza.Web.Pdm.dll",
                 "Briteza.Web.Pdm.Invoke",
                 "DrawingAndDocument",
                 strParam);
        }

        /// <summary>
        /// 文档使用位置在产品结构下
        /// </summary>
        /// <param name="_doc"></param>
        /// <returns></returns>
        public static IList<BritezaGraphNode> DocumentGetReferenceInProduct(BritezaObject _doc)
        {
            WebParamCreator WebParamCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            WebParamCreator.AddString("fun", "DocumentGetReferenceInProduct");
            // Same request shape as DocumentGetReferenceInFolder. The folder or product scope is
            // chosen only by the "fun" string.
            WebParamCreator.AddSerializeableObject("doc", _doc);

            String strParam = WebParamCreator.ToJson();

            return AppInvoke.Instance.POSTMiddleModel<IList<BritezaGraphNode>>(
                 "Briteza.Web.Pdm.dll",
                 "Briteza.Web.Pdm.Invoke",
                 "DrawingAndDocument",
                 strParam);
        }

        /// <summary>
        /// 获取当前版次
        /// </summary>
        /// <param name="_docRevID"></param>
        /// <returns>当前版次</returns>
        public static BritezaObject DocumentGetCurRev(long _docRevID)
        {
            WebParamCreator WebParamCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            WebParamCreator.AddString("fun", "DocumentGetCurRev");
            // The revision id goes under "docid", the key the other revision and iteration lookups
            // use. DocumentSetCurRev, DocumentSetCurItr, DocumentDeleteItr and DocumentDeleteRev
            // send their revision ids under "revid" instead.
            WebParamCreator.AddLong("docid", _docRevID);

            String strParam = WebParamCreator.ToJson();

            // The current revision comes back as one BritezaObject, while the previous and
            // following revisions come back as node lists.
            return AppInvoke.Instance.POSTMiddleModel<BritezaObject>(
                 "Briteza.Web.Pdm.dll",
                 "Briteza.Web.Pdm.Invoke",
                 "DrawingAndDocument",
                 strParam);
        }

        /// <summary>
        /// 获取前版次
        /// </summary>
        /// <param name="_docRevID"></param>
        /// <returns>前版次</returns>
        public static IList<BritezaGraphNode> DocumentGetPrevRev(long _docRevID)
        {
            WebParamCreator WebParamCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            WebParamCreator.AddString("fun", "DocumentGetPrevRev");
            WebParamCreator.AddLong("docid", _docRevID);

            String strParam = WebParamCreator.ToJson();

            // Returns a list of graph nodes, whereas DocumentGetCurRev and DocumentGetLastRev
            // return a single object from the same kind of id.
            return AppInvoke.Instance.POSTMiddleModel<IList<BritezaGraphNode>>(
                 "Briteza.Web.Pdm.dll",
                 "Briteza.Web.Pdm.Invoke",
                 "DrawingAndDocument",
                 strParam);
        }

        /// <summary>
        /// 获取最后后续版次
        /// </summary>
        /// <param name="_docRevID"></param>
        /// <returns>最后后续版次</returns>
        public static BritezaObject DocumentGetLastRev(long _docRevID)
        {
            WebParamCreator WebParamCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            WebParamCreator.AddString("fun", "DocumentGetLastRev");
            WebParamCreator.AddLong("docid", _docRevID);

            String strParam = WebParamCreator.ToJson();

            // The last revision is deserialized as a single object. A reply holding a list would
            // not fit this type.
            return AppInvoke.Instance.POSTMiddleModel<BritezaObject>(
                 "Briteza.Web.Pdm.dll",
                 "Briteza.Web.Pdm.Invoke",
                 "DrawingAndDocument",
                 strParam);
        }

        /// <summary>
        /// 获取后续版次(孩子+孙子+赋孙子...)
        /// </summary>
        /// <param name="_docRevID"></param>
        /// <returns>后续版次</returns>
        public static IList<BritezaGraphNode> DocumentGetPostRev(long _docRevID)
        {
            // The revision id is sent under "docid" like the other revision lookups.
            WebParamCreator WebParamCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            WebParamCreator.AddString("fun", "DocumentGetPostRev");
            WebParamCreator.AddLong("docid", _docRevID);

            String strParam = WebParamCreator.ToJson();

            // Unlike DocumentGetLastRev, which yields one object, this yields a node list covering
            // the whole chain of later revisions.
            return AppInvoke.Instance.POSTMiddleModel<IList<BritezaGraphNode>>(
                 "Briteza.Web.Pdm.dll",
                 "Briteza.Web.Pdm.Invoke",
                 "DrawingAndDocument",
                 strParam);
        }

        /// <summary>
        /// 获取所有迭代
        /// </summary>
        /// <param name="_docRevID"></param>
        /// <returns></returns>
        public static IList<BritezaGraphNode> DocumentGetAllItr(long _docRevID)
        {
            WebParamCreator WebParamCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            WebParamCreator.AddString("fun", "DocumentGetAllItr");
            // The iteration lookups use the same "docid" key as the revision lookups, so one id
            // parameter serves both.
            WebParamCreator.AddLong("docid", _docRevID);

            String strParam = WebParamCreator.ToJson();

            return AppInvoke.Instance.POSTMiddleModel<IList<BritezaGraphNode>>(
                 "Briteza.Web.Pdm.dll",
                 "Briteza.Web.Pdm.Invoke",
                 "DrawingAndDocument",
                 strParam);
        }


        /// <summary>
        /// 修改3D模型(另存为更新后的3d模型)
        /// </summary>
        /// <param name="_lParentId"></param>
        /// <param name="_strParentType"></param>
        /// <param name="_jobjDoc"></param>
        /// <returns></returns>
        public static BritezaObject DocumentUpdate(long _lParentId, string _strParentType,
            BritezaObject _jobjDoc)
        {
            WebParamCreator WebParamCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            WebParamCreator.AddString("fun", "DocumentUpdate");
            // The key is "parentId" here, with a lowercase final letter, while DocumentGet uses
            // "parentID". The two are different strings in the request.
            WebParamCreator.AddLong("parentId", _lParentId);
            WebParamCreator.AddString("parentType", _strParentType);
            // The document goes in whole under "obj", so its updated fields travel in the request
            // itself.
            WebParamCreator.AddSerializeableObject("obj", _jobjDoc);

            String strParam = WebParamCreator.ToJson();

            // The updated document comes back as a BritezaObject, so a caller can replace its
            // local copy with the returned one.
            return AppInvoke.Instance.POSTMiddleModel<BritezaObject>(
                "Briteza.Web.Pdm.dll",
                "Briteza.Web.Pdm.Invoke",
                "DrawingAndDocument",
                strParam);
        }

        /// <summary>
        /// 设置源文件
        /// </summary>
        /// <param name="_docid"></param>
        /// <param name="_oriFolderID"></param>
        /// <param name="_tarFolderID"></param>
        public static void DocumentSetOriginal(long _docid, long _oriFolderID, long _tarFolderID)
        {
            WebParamCreator WebParamCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            WebParamCreator.AddString("fun", "DocumentSetOriginal");
            // The key is "docID" with capitals, unlike the "docid" used by the lookups. Source and
            // target folder ids are both sent on every call.
            WebParamCreator.AddLong("docID", _docid);
            WebParamCreator.AddLong("oriFolderID", _oriFolderID);
            WebParamCreator.AddLong("tarFolderID", _tarFolderID);

            String strParam = WebParamCreator.ToJson();

            // No result is returned, so after changing the source folder the caller must reload if
            // it needs the new state.
            AppInvoke.Instance.VoidPOSTMiddleModel("Briteza.Web.Pdm.dll",
                                        "Briteza.Web.Pdm.Invoke",
                                        "DrawingAndDocument",
                                        strParam);
        }

        /// <summary>
        /// 获取当前迭代
        /// </summary>
        /// <param name="_docId"></param>
        /// <returns></returns>
        public static BritezaGraphNode DocumentGetCurrentItr(long _docId)
        {
            WebParamCreator WebParamCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            WebParamCreator.AddString("fun", "DocumentGetCurrentItr");
            // Keyed by "docid" like the other lookups. The reply is a single graph node rather
            // than a list.
            WebParamCreator.AddLong("docid", _docId);

            String strParam = WebParamCreator.ToJson();

            return AppInvoke.Instance.POSTMiddleModel<BritezaGraphNode>(
                 "Briteza.Web.Pdm.dll",
                 "Briteza.Web.Pdm.Invoke",
                 "DrawingAndDocument",
                 strParam);
        }


        /// <summary>
        /// 设置当前版本
        /// </summary>
        /// <param name="_revId"></param>
        /// <returns></returns>
        public static BritezaGraphNode DocumentSetCurRev(long _revId)
        {
            WebParamCreator WebParamCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            WebParamCreator.AddString("fun", "DocumentSetCurRev");
            // Setting the current revision sends only the revision id under "revid". The node that
            // comes back gives the caller the result of the change.
            WebParamCreator.AddLong("revid", _revId);

            String strParam = WebParamCreator.ToJson();

            return AppInvoke.Instance.POSTMiddleModel<BritezaGraphNode>(
                 "Briteza.Web.Pdm.dll",
                 "Briteza.Web.Pdm.Invoke",
                 "DrawingAndDocument",
                 strParam);
        }


        /// <summary>
        /// 设置当前迭代
        /// </summary>
        /// <param name="_revId"></param>
        /// <param name="_itrId"></param>
        /// <returns></returns>
        public static BritezaGraphNode DocumentSetCurItr(long _revId, long _itrId)
        {
            WebParamCreator WebParamCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            WebParamCreator.AddString("fun", "DocumentSetCurItr");
            // Both the revision and the iteration id are sent, so the iteration is named within a
            // given revision.
            WebParamCreator.AddLong("revid", _revId);
            WebParamCreator.AddLong("itrid", _itrId);

            String strParam = WebParamCreator.ToJson();

            return AppInvoke.Instance.POSTMiddleModel<BritezaGraphNode>(
                 "Briteza.Web.Pdm.dll",
                 "Briteza.Web.Pdm.Invoke",
                 "DrawingAndDocument",
                 strParam);
        }


        /// <summary>
        /// 删除指定版次下的迭代
        /// </summary>
        /// <param name="_revId"></param>
        /// <param name="_itrId"></param>
        /// <returns></returns>
        public static BritezaGraphNode DocumentDeleteItr(long _revId, long _itrId)
        {
            WebParamCreator WebParamCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            WebParamCreator.AddString("fun", "DocumentDeleteItr");
            // Same keys as DocumentSetCurItr. Only the "fun" value turns a selection into a
            // deletion, so the two must not be mixed up.
            WebParamCreator.AddLong("revid", _revId);
            WebParamCreator.AddLong("itrid", _itrId);

            String strParam = WebParamCreator.ToJson();

            return AppInvoke.Instance.POSTMiddleModel<BritezaGraphNode>(
                 "Briteza.Web.Pdm.dll",
                 "Briteza.Web.Pdm.Invoke",
                 "DrawingAndDocument",
                 strParam);
        }


        /// <summary>
        /// 删除版次
        /// </summary>
        /// <param name="_revId"></param>
        /// <returns></returns>
        public static BritezaGraphNode DocumentDeleteRev(long _revId)
        {
            WebParamCreator WebParamCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            WebParamCreator.AddString("fun", "DocumentDeleteRev");
            // Deleting a revision needs only its id. A graph node is deserialized from the reply
            // even though the operation removes data.
            WebParamCreator.AddLong("revid", _revId);

            String strParam = WebParamCreator.ToJson();

            return AppInvoke.Instance.POSTMiddleModel<BritezaGraphNode>(
                 "Briteza.Web.Pdm.dll",
                 "Briteza.Web.Pdm.Invoke",
                 "DrawingAndDocument",
                 strParam);
        }


        /// <summary>
        /// 判断是否可修改
        /// </summary>
        /// <param name="_lstDocument"></param>
        /// <returns></returns>
        public static IList<bool> DocumentCheckView(IList<BritezaObject> _lstDocument)
        {
            WebParamCreator WebParamCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            WebParamCreator.AddString("fun", "DocumentCheckView");
            // The documents go in whole under "lstDocument". The reply is deserialized as a flat
            // list of booleans.
            WebParamCreator.AddSerializeableObjectList<BritezaObject>("lstDocument", _lstDocument);

            String strParam = WebParamCreator.ToJson();

            return AppInvoke.Instance.POSTMiddleModel<IList<bool>>(
                "Briteza.Web.Pdm.dll",
                "Briteza.Web.Pdm.Invoke",
                "DrawingAndDocument",
                strParam);
        }

        #region 文件删除前需判断有无父子关系

        /// <summary>
        /// 获取文件的所有父节点和2D关系
        /// </summary>
        /// <param name="_lDocID"></param>
        /// <returns></returns>
        public static IList<IList<BritezaGraphNode>> DocumentGetReferenceInfo(long _lDocID)
        {
            // Sent under "docID" with capitals, like DocumentSetOriginal. The reply is
            // deserialized as a list of node lists, so each inner list is kept as its own group.
            WebParamCreator WebParamCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            WebParamCreator.AddString("fun", "DocumentGetReferenceInfo");
            WebParamCreator.AddLong("docID", _lDocID);

            String strParam = WebParamCreator.ToJson();

            // The nested generic type must match the nested JSON array in the reply. A flat list
            // here would not fit it.
            return AppInvoke.Instance.POSTMiddleModel<IList<IList<BritezaGraphNode>>>(
                "Briteza.Web.Pdm.dll",
                "Briteza.Web.Pdm.Invoke",
                "DrawingAndDocument",
                strParam);
        }

        /// <summary>
        /// 修改文件关系为源文件
        /// </summary>
        /// <param name="_objParent"></param>
        /// <param name="_nodeDocs"></param>
        public static void DocumentReferenceSetOriginal(BritezaObject _objParent,
            IList<BritezaGraphNode> _nodeDocs)
        {
            WebParamCreator WebParamCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            WebParamCreator.AddString("fun", "DocumentReferenceSetOriginal");
            WebParamCreator.AddSerializeableObject("objParent", _objParent);
            // Unlike the other list arguments, which are BritezaObject lists, this list holds
            // graph nodes, so the caller passes nodes straight from a lookup such as
            // DocumentGetReferenceInfo.
            WebParamCreator.AddSerializeableObjectList<BritezaGraphNode>("nodeDocs", _nodeDocs);

            String strParam = WebParamCreator.ToJson();

            // A void call, so the changed relations are not returned and must be fetched again if
            // they are needed.
            AppInvoke.Instance.VoidPOSTMiddleModel("Briteza.Web.Pdm.dll",
                                            "Briteza.Web.Pdm.Invoke",
                                            "DrawingAndDocument",
                                            strParam);
        }

        /// <summary>
        /// 统计被图纸或模型关联的数量，不包含产品结构树外的图纸与3D模型
        /// </summary>
        /// <param name="_nodeDoc"></param>
        /// <param name="_bIsOriginal"></param>
        /// <returns></returns>
        public static int DocumentGetReferenceInfoCount(BritezaGraphNode _nodeDoc, bool _bIsOriginal = false)
        {
            WebParamCreator WebParamCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);

            WebParamCreator.AddString("fun", "DocumentGetReferenceInfoCount");
            // The document is passed as a graph node rather than as an object or id, so the node,
            // not only its id, is serialized.
            WebParamCreator.AddSerializeableObject("nodeDoc", _nodeDoc);
            // The flag defaults to false and is always sent. A call
            // DocumentGetReferenceInfoCount(node) sends bIsOriginal=false.
            WebParamCreator.AddBool("bIsOriginal", _bIsOriginal);

            String strParam = WebParamCreator.ToJson();

            // The reply is deserialized straight into an int, so the caller gets a bare count with
            // no list of the referencing items.
            return AppInvoke.Instance.POSTMiddleModel<int>(
                "Briteza.Web.Pdm.dll",
                "Briteza.Web.Pdm.Invoke",
                "DrawingAndDocument",
                strParam);
        }
        #endregion
    }
}
