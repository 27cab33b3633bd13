/*
 * Wraps a family of server operations on 3D documents as static calls. Each method builds a JSON
 * request with WebParamCreator, adds a "fun" entry naming the operation plus that operation's
 * arguments, serializes it, and posts it through the AppInvoke singleton. The target is the same
 * in every method: the "Briteza.Web.Pdm.dll" module, the "Briteza.Web.Pdm.Invoke" class and the
 * "DrawingAndDocument" method. Methods with a return type have the response deserialized into that
 * type, while void methods discard any response. No method calls another, so there is no required
 * call order beyond having a login role in place.
 */
using System.Collections.Generic;
using Briteza.Base.WebService;
using Briteza.Base.WebServiceMgr;
using Briteza.Base.Object;
using Briteza.Base.CommonDataInfo;
namespace Briteza.Pdm.WebServiceMgr
{
	/// <summary>
	/// Declares no fields, so a call depends only on the login role read when its request is built
	/// and on the shared AppInvoke instance.
	/// </summary>
	public class PdmWebDRDocument3DMgr
	{
		
		/// <summary>
		/// Sends the parent's id and class type, and with the default _bAllLevel of false the
		/// request carries isAllLevel as false. The result is the list of graph nodes the server
		/// returns for that parent.
		/// </summary>
		public static IList<BritezaGraphNode> Document3DGet(long _parentID , string _parentType , bool _bAllLevel = false)
		{
			// The role in BritezaBaseLoginInfo.m_objCurUseRole is read each time a request is
			// built, so calls made before a role is set, or after it changes, carry whatever role
			// is current at that moment.
			WebParamCreator objWebParamCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
			// Every method here posts to the same endpoint, so this "fun" string is the only thing
			// that tells the server which operation to run. In each method it equals the C# method
			// name, and renaming one without the other would route the call elsewhere.
			objWebParamCreator.AddString("fun", "Document3DGet");
			objWebParamCreator.AddLong("parentID", _parentID);
			objWebParamCreator.AddString("parentClassType", _parentType);
			objWebParamCreator.AddBool("isAllLevel", _bAllLevel);
			// ToJson runs only after all Add calls, so any entry added after this line would not
			// be sent.
			var strParam = objWebParamCreator.ToJson();
			// The generic argument decides how the response is deserialized. Here it is a flat
			// list of BritezaGraphNode, whereas some other methods ask for a single node, an
			// object, a bool list, nested lists or an int.
			return AppInvoke.Instance.POSTMiddleModel<IList<BritezaGraphNode>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
		}
		/// <summary>
		/// Posts through VoidPOSTMiddleModel, so the caller gets no result back and must re-query,
		/// for example with Document3DGet, to see the state after deletion.
		/// </summary>
		public static void Document3DDelete(BritezaObject _jobjParent , IList<BritezaObject> _lstJobjDoc)
		{
			WebParamCreator objWebParamCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
			objWebParamCreator.AddString("fun", "Document3DDelete");
			// The parent goes under "objParent", the same key Document3DPaste_Cut uses for its
			// source parent.
			objWebParamCreator.AddSerializeableObject("objParent",_jobjParent);
			// The documents go under "lstDoc", while the paste methods use "objDocs" for their
			// document lists. Each key must stay as written for its own operation.
			objWebParamCreator.AddSerializeableObjectList<BritezaObject>("lstDoc", _lstJobjDoc);
			var strParam = objWebParamCreator.ToJson();
			AppInvoke.Instance.VoidPOSTMiddleModel("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
		}
		/// <summary>
		/// Sends the source parent, the cut documents and the target parent, and returns the graph
		/// the server builds from the result.
		/// </summary>
		public static BritezaGraph Document3DPaste_Cut(BritezaObject _objSrcParent , IList<BritezaObject> _lstCutDoc , BritezaObject _objTargetParent)
		{
			WebParamCreator objWebParamCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
			objWebParamCreator.AddString("fun", "Document3DPaste_Cut");
			objWebParamCreator.AddSerializeableObject("objParent",_objSrcParent);
			objWebParamCreator.AddSerializeableObjectList<BritezaObject>("objDocs", _lstCutDoc);
			objWebParamCreator.AddSerializeableObject("objTargetParent",_objTargetParent);
			var strParam = objWebParamCreator.ToJson();
			return AppInvoke.Instance.POSTMiddleModel<BritezaGraph>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
		}
		/// <summary>
		/// No source parent is passed.
		/// </summary>
		public static BritezaGraph Document3DPaste_Reference(IList<BritezaObject> _lstRefDoc , BritezaObject _objTargetParent)
		{
			// Uses the same "objDocs" and "objTargetParent" keys as the copy and cut pastes, so
			// the server can tell these operations apart only by the "fun" value.
			WebParamCreator objWebParamCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
			objWebParamCreator.AddString("fun", "Document3DPaste_Reference");
			objWebParamCreator.AddSerializeableObject("objTargetParent",_objTargetParent);
			objWebParamCreator.AddSerializeableObjectList<BritezaObject>("objDocs", _lstRefDoc);
			var strParam = objWebParamCreator.ToJson();
			return AppInvoke.Instance.POSTMiddleModel<BritezaGraph>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
		}
		/// <summary>
		/// Like Document3DPaste_Reference, it sends only the documents and the target parent, and
		/// returns a BritezaGraph.
		/// </summary>
		public static BritezaGraph Document3DPaste_Copy(IList<BritezaObject> _lstCopyDoc , BritezaObject _objTargetParent)
		{
			WebParamCreator objWebParamCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
			objWebParamCreator.AddString("fun", "Document3DPaste_Copy");
			objWebParamCreator.AddSerializeableObjectList<BritezaObject>("objDocs", _lstCopyDoc);
			objWebParamCreator.AddSerializeableObject("objTargetParent",_objTargetParent);
			var strParam = objWebParamCreator.ToJson();
			return AppInvoke.Instance.POSTMiddleModel<BritezaGraph>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
		}
		/// <summary>
		/// Sends the ids as a long list under "docIDs", the key Document3DBatchGetDocForDownload
		/// also uses, and returns full BritezaObject instances rather than graph nodes.
		/// </summary>
		public static IList<BritezaObject> Document3DReload(IList<long> _lstDocIDs)
		{
			WebParamCreator objWebParamCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
			objWebParamCreator.AddString("fun", "Document3DReload");
			objWebParamCreator.AddLongList("docIDs", _lstDocIDs);
			var strParam = objWebParamCreator.ToJson();
			return AppInvoke.Instance.POSTMiddleModel<IList<BritezaObject>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
		}
		/// <summary>
		/// Sends the document id under the lowercase key "docid" together with the "onlycurrent"
		/// flag.
		/// </summary>
		public static IList<BritezaGraphNode> Document3DGetLocation(long _docid , bool _bOnlyCurrent)
		{
			WebParamCreator objWebParamCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
			objWebParamCreator.AddString("fun", "Document3DGetLocation");
			objWebParamCreator.AddLong("docid", _docid);
			objWebParamCreator.AddBool("onlycurrent", _bOnlyCurrent);
			var strParam = objWebParamCreator.ToJson();
			return AppInvoke.Instance.POSTMiddleModel<IList<BritezaGraphNode>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
		}
		/// <summary>
		/// Serializes the whole document object under "doc" rather than sending only its id.
		/// </summary>
		public static IList<BritezaGraphNode> Document3DGetReferenceInFolder(BritezaObject _doc)
		{
			WebParamCreator objWebParamCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
			objWebParamCreator.AddString("fun", "Document3DGetReferenceInFolder");
			objWebParamCreator.AddSerializeableObject("doc",_doc);
			var strParam = objWebParamCreator.ToJson();
			return AppInvoke.Instance.POSTMiddleModel<IList<BritezaGraphNode>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
		}
		/// <summary>
		/// Built the same way as Document3DGetReferenceInFolder, with only the "fun" value
		/// differing.
		/// </summary>
		public static IList<BritezaGraphNode> Document3DGetReferenceInProduct(BritezaObject _doc)
		{
			WebParamCreator objWebParamCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
			objWebParamCreator.AddString("fun", "Document3DGetReferenceInProduct");
			objWebParamCreator.AddSerializeableObject("doc",_doc);
			var strParam = objWebParamCreator.ToJson();
			return AppInvoke.Instance.POSTMiddleModel<IList<BritezaGraphNode>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
		}
		/// <summary>
		/// The revision-named parameter is sent under the key "docid", the key that
		/// Document3DGetLocation uses for a document id. The response is deserialized as a single
		/// BritezaObject.
		/// </summary>
		public static BritezaObject Document3DGetCurRev(long _docRevID)
		{
			WebParamCreator objWebParamCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
			objWebParamCreator.AddString("fun", "Document3DGetCurRev");
			objWebParamCreator.AddLong("docid", _docRevID);
			var strParam = objWebParamCreator.ToJson();
			return AppInvoke.Instance.POSTMiddleModel<BritezaObject>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
		}
		/// <summary>
		/// Uses the same "docid" request as Document3DGetCurRev but expects a list of graph nodes
		/// instead of one object.
		/// </summary>
		public static IList<BritezaGraphNode> Document3DGetPrevRev(long _docRevID)
		{
			WebParamCreator objWebParamCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
			objWebParamCreator.AddString("fun", "Document3DGetPrevRev");
			objWebParamCreator.AddLong("docid", _docRevID);
			var strParam = objWebParamCreator.ToJson();
			return AppInvoke.Instance.POSTMiddleModel<IList<BritezaGraphNode>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
		}
		/// <summary>
		/// Same request shape as Document3DGetCurRev and the same single-object result, with only
		/// "fun" differing.
		/// </summary>
		public static BritezaObject Document3DGetLastRev(long _docRevID)
		{
			WebParamCreator objWebParamCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
			objWebParamCreator.AddString("fun", "Document3DGetLastRev");
			objWebParamCreator.AddLong("docid", _docRevID);
			var strParam = objWebParamCreator.ToJson();
			return AppInvoke.Instance.POSTMiddleModel<BritezaObject>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
		}
		/// <summary>
		/// Mirrors Document3DGetPrevRev, with a list-of-nodes result and only "fun" differing.
		/// </summary>
		public static IList<BritezaGraphNode> Document3DGetPostRev(long _docRevID)
		{
			WebParamCreator objWebParamCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
			objWebParamCreator.AddString("fun", "Document3DGetPostRev");
			objWebParamCreator.AddLong("docid", _docRevID);
			var strParam = objWebParamCreator.ToJson();
			return AppInvoke.Instance.POSTMiddleModel<IList<BritezaGraphNode>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
		}
		/// <summary>
		/// Another "docid" request, deserialized as a list of graph nodes.
		/// </summary>
		public static IList<BritezaGraphNode> Document3DGetAllItr(long _docRevID)
		{
			WebParamCreator objWebParamCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
			objWebParamCreator.AddString("fun", "Document3DGetAllItr");
			objWebParamCreator.AddLong("docid", _docRevID);
			var strParam = objWebParamCreator.ToJson();
			return AppInvoke.Instance.POSTMiddleModel<IList<BritezaGraphNode>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
		}
		/// <summary>
		/// The parent keys here are "parentId" and "parentType", spelled differently from
		/// Document3DGet's "parentID" and "parentClassType". Each method's spellings are what its
		/// own operation receives, so they should not be unified. The updated object is returned.
		/// </summary>
		public static BritezaObject Document3DUpdate(long _lParentId , string _strParentType , BritezaObject _jobjDoc)
		{
			WebParamCreator objWebParamCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
			objWebParamCreator.AddString("fun", "Document3DUpdate");
			objWebParamCreator.AddLong("parentId", _lParentId);
			objWebParamCreator.AddString("parentType", _strParentType);
			objWebParamCreator.AddSerializeableObject("obj",_jobjDoc);
			var strParam = objWebParamCreator.ToJson();
			return AppInvoke.Instance.POSTMiddleModel<BritezaObject>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
		}
		/// <summary>
		/// Sends the document id and two folder ids under "docID", "oriFolderID" and "tarFolderID",
		/// and returns nothing.
		/// </summary>
		public static void Document3DSetOriginal(long _docid , long _oriFolderID , long _tarFolderID)
		{
			WebParamCreator objWebParamCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
			objWebParamCreator.AddString("fun", "Document3DSetOriginal");
			objWebParamCreator.AddLong("docID", _docid);
			objWebParamCreator.AddLong("oriFolderID", _oriFolderID);
			objWebParamCreator.AddLong("tarFolderID", _tarFolderID);
			var strParam = objWebParamCreator.ToJson();
			AppInvoke.Instance.VoidPOSTMiddleModel("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
		}
		/// <summary>
		/// Sends the id under lowercase "docid" and expects a single graph node.
		/// </summary>
		public static BritezaGraphNode Document3DGetCurrentItr(long _docId)
		{
			WebParamCreator objWebParamCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
			objWebParamCreator.AddString("fun", "Document3DGetCurrentItr");
			objWebParamCreator.AddLong("docid", _docId);
			var strParam = objWebParamCreator.ToJson();
			return AppInvoke.Instance.POSTMiddleModel<BritezaGraphNode>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
		}
		/// <summary>
		/// Sends the revision id under "revid" and returns the single node the server sends back.
		/// </summary>
		public static BritezaGraphNode Document3DSetCurRev(long _revId)
		{
			WebParamCreator objWebParamCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
			objWebParamCreator.AddString("fun", "Document3DSetCurRev");
			objWebParamCreator.AddLong("revid", _revId);
			var strParam = objWebParamCreator.ToJson();
			return AppInvoke.Instance.POSTMiddleModel<BritezaGraphNode>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
		}
		/// <summary>
		/// Sends both the revision and iteration ids, under "revid" and "itrid", and returns one
		/// node.
		/// </summary>
		public static BritezaGraphNode Document3DSetCurItr(long _revId , long _itrId)
		{
			WebParamCreator objWebParamCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
			objWebParamCreator.AddString("fun", "Document3DSetCurItr");
			objWebParamCreator.AddLong("revid", _revId);
			objWebParamCreator.AddLong("itrid", _itrId);
			var strParam = objWebParamCreator.ToJson();
			return AppInvoke.Instance.POSTMiddleModel<BritezaGraphNode>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
		}
		/// <summary>
		/// Same keys as Document3DSetCurItr. The result is a node rather than void, unlike
		/// Document3DDelete.
		/// </summary>
		public static BritezaGraphNode Document3DDeleteItr(long _revId , long _itrId)
		{
			WebParamCreator objWebParamCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
			objWebParamCreator.AddString("fun", "Document3DDeleteItr");
			objWebParamCreator.AddLong("revid", _revId);
			objWebParamCreator.AddLong("itrid", _itrId);
			var strParam = objWebParamCreator.ToJson();
			return AppInvoke.Instance.POSTMiddleModel<BritezaGraphNode>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
		}
		/// <summary>
		/// Sends only "revid" and returns one node.
		/// </summary>
		public static BritezaGraphNode Document3DDeleteRev(long _revId)
		{
			WebParamCreator objWebParamCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
			objWebParamCreator.AddString("fun", "Document3DDeleteRev");
			objWebParamCreator.AddLong("revid", _revId);
			var strParam = objWebParamCreator.ToJson();
			return AppInvoke.Instance.POSTMiddleModel<BritezaGraphNode>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
		}
		/// <summary>
		/// The response is deserialized as a list of booleans. Nothing in this method ties that
		/// list's length or order to the input list.
		/// </summary>
		public static IList<bool> Document3DCheckView(IList<BritezaObject> _lstDocument3D)
		{
			WebParamCreator objWebParamCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
			objWebParamCreator.AddString("fun", "Document3DCheckView");
			objWebParamCreator.AddSerializeableObjectList<BritezaObject>("lstDocument3D", _lstDocument3D);
			var strParam = objWebParamCreator.ToJson();
			return AppInvoke.Instance.POSTMiddleModel<IList<bool>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
		}
		/// <summary>
		/// Sends "docID" with a capital D and expects a list of node lists, a nesting used by no
		/// other method here.
		/// </summary>
		public static IList<IList<BritezaGraphNode>> Document3DGetReferenceInfo(long _lDocID)
		{
			WebParamCreator objWebParamCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
			objWebParamCreator.AddString("fun", "Document3DGetReferenceInfo");
			objWebParamCreator.AddLong("docID", _lDocID);
			var strParam = objWebParamCreator.ToJson();
			return AppInvoke.Instance.POSTMiddleModel<IList<IList<BritezaGraphNode>>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
		}
		/// <summary>
		/// Returns a single root node for the given document id.
		/// </summary>
		public static BritezaGraphNode Document3DGetHierarchy(long _lDocID)
		{
			WebParamCreator objWebParamCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
			objWebParamCreator.AddString("fun", "Document3DGetHierarchy");
			objWebParamCreator.AddLong("docID", _lDocID);
			var strParam = objWebParamCreator.ToJson();
			return AppInvoke.Instance.POSTMiddleModel<BritezaGraphNode>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
		}
		/// <summary>
		/// Same "docID" request shape as Document3DGetModelByDrw, with only "fun" differing.
		/// </summary>
		public static IList<BritezaGraphNode> Document3DGetDrwByModel(long _lDocID)
		{
			WebParamCreator objWebParamCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
			objWebParamCreator.AddString("fun", "Document3DGetDrwByModel");
			objWebParamCreator.AddLong("docID", _lDocID);
			var strParam = objWebParamCreator.ToJson();
			return AppInvoke.Instance.POSTMiddleModel<IList<BritezaGraphNode>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
		}
		/// <summary>
		/// Same "docID" request shape as Document3DGetDrwByModel, with only "fun" differing.
		/// </summary>
		public static IList<BritezaGraphNode> Document3DGetModelByDrw(long _lDocID)
		{
			WebParamCreator objWebParamCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
			objWebParamCreator.AddString("fun", "Document3DGetModelByDrw");
			objWebParamCreator.AddLong("docID", _lDocID);
			var strParam = objWebParamCreator.ToJson();
			return AppInvoke.Instance.POSTMiddleModel<IList<BritezaGraphNode>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
		}
		/// <summary>
		/// The batch form of Document3DGetDocForDownload. It takes a list of ids under "docIDs" and
		/// returns a list of nodes instead of one.
		/// </summary>
		public static IList<BritezaGraphNode> Document3DBatchGetDocForDownload(IList<long> _lstDocIDs)
		{
			WebParamCreator objWebParamCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
			objWebParamCreator.AddString("fun", "Document3DBatchGetDocForDownload");
			objWebParamCreator.AddLongList("docIDs", _lstDocIDs);
			var strParam = objWebParamCreator.ToJson();
			return AppInvoke.Instance.POSTMiddleModel<IList<BritezaGraphNode>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
		}
		/// <summary>
		/// Sends a single id under "docID" and returns one node.
		/// </summary>
		public static BritezaGraphNode Document3DGetDocForDownload(long _lDocID)
		{
			WebParamCreator objWebParamCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
			objWebParamCreator.AddString("fun", "Document3DGetDocForDownload");
			objWebParamCreator.AddLong("docID", _lDocID);
			var strParam = objWebParamCreator.ToJson();
			return AppInvoke.Instance.POSTMiddleModel<BritezaGraphNode>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke", "DrawingAndDocument", strParam);
		}
		/// <summary>
		/// Unlike the other list-taking methods, this one serializes BritezaGraphNode items instead
		/// of BritezaObject. With the default argument, bExistOriginal is sent as false. No result
		/// is returned.
		/// </summary>
		public static void Document3DReferenceSetOriginal(BritezaObject _objParent ,IList<BritezaGraphNode> _nodeDocs ,bool _bExistOriginal = false)
		{
			WebParamCreator objWebParamCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
			objWebParamCreator.AddString("fun", "Document3DReferenceSetOriginal");
			objWebParamCreator.AddSerializeableObject("objParent",_objParent);
			objWebParamCreator.AddSerializeableObjectList<BritezaGraphNode>("nodeDocs",_nodeDocs);
			objWebParamCreator.AddBool("bExistOriginal" , _bExistOriginal);
			var strParam = objWebParamCreator.ToJson();
			AppInvoke.Instance.VoidPOSTMiddleModel("Briteza.Web.Pdm.dll","Briteza.Web.Pdm.Invoke","DrawingAndDocument",strParam);
		}
		//获取reference的个数
		public static int Document3DGetReferenceInfoCount(BritezaGraphNode _nodeDoc , bool _bIsOriginal = false)
		{
			// Sends the node under "nodeDoc", and with the default argument bIsOriginal is sent as
			// false.
			WebParamCreator objWebParamCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
			objWebParamCreator.AddString("fun", "Document3DGetReferenceInfoCount");
			objWebParamCreator.AddSerializeableObject("nodeDoc",_nodeDoc);
			objWebParamCreator.AddBool("bIsOriginal",_bIsOriginal);
			var strParam = objWebParamCreator.ToJson();
			// The response is deserialized directly as an int, the only scalar numeric result
			// among these methods.
			return AppInvoke.Instance.POSTMiddleModel<int>("Briteza.Web.Pdm.dll","Briteza.Web.Pdm.Invoke","DrawingAndDocument",strParam);
		}
	}
}
