/*
 * Wraps each document operation of the PDM middle tier in a static method that packs its arguments
 * into a request and posts it. Every method builds a WebParamCreator from
 * BritezaBaseLoginInfo.m_objCurUseRole and adds a "fun" string naming the remote operation. It
 * then adds its own keyed arguments, turns them into JSON and hands that to the AppInvoke
 * singleton, always with the Briteza.Web.Pdm.dll assembly, the Briteza.Web.Pdm.Invoke type and the
 * DrawingAndDocument entry. The class keeps no state of its own; the current role is the only
 * outside value read. The generic argument given to POSTMiddleModel is the type each method
 * returns, and the one void method uses VoidPOSTMiddleModel instead.
 */
using Briteza.Base.Global;
using Briteza.Base.Object;
using Briteza.Base.WebService;
using Briteza.Base.WebServiceMgr;
using Briteza.Base.CommonDataInfo;
using System.Collections.Generic;

namespace Briteza.Pdm.WebServiceMgr.DrawingAndRelease
{
    /// <summary>
    /// pdm中心文档类
    /// </summary>
    public class PdmWebDRDocAllMgr
    {
        #region 查询

        /// <summary>
        /// 获取我签出的软文档数量
        /// </summary>
        /// <returns>软文档数量</returns>
        public static int MyCheckoutDocCount(string _strDocType = "")
        {
            // The role is read anew on every call, so a change to
            // BritezaBaseLoginInfo.m_objCurUseRole takes effect from the next request onward.
            WebParamCreator _objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            // The fun value is a literal that matches the method's own name here and in every
            // method of this class, so renaming a method does not rename the remote operation it
            // asks for.
            _objCreator.AddString("fun", "MyCheckoutDocCount");
            // doctype is added whatever its value, so the key is present in the request even when
            // the caller relies on the default.
            _objCreator.AddString("doctype", _strDocType);

            // ToJson is taken only after every argument has been added; anything added to the
            // creator afterwards would not be in the string that is posted.
            string _strJson = _objCreator.ToJson();
            // The count comes back from the reply as an int; nothing is counted locally.
            return
                SingletonBase<AppInvoke>.Instance.POSTMiddleModel<int>("Briteza.Web.Pdm.dll",
                    "Briteza.Web.Pdm.Invoke",
                    "DrawingAndDocument", _strJson);
        }

        /// <summary>
        /// 获取我签出的软文档
        /// </summary>
        /// <returns>软文档集合</returns>
        public static IList<BritezaGraphNode> MyCheckoutDoc(string _strDocType = "", int _pageIndex = 0, int _pageMax = 0)
        {
            WebParamCreator _objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            _objCreator.AddString("fun", "MyCheckoutDoc");
            _objCreator.AddString("doctype", _strDocType);
            // Both paging values go out exactly as given, including the default 0 for each; this
            // method does not interpret or check them.
            _objCreator.AddInt("pageindex", _pageIndex);
            _objCreator.AddInt("pagemax", _pageMax);

            string _strJson = _objCreator.ToJson();
            // Unlike the other list queries in this class, the reply is read as BritezaGraphNode
            // items rather than BritezaObject.
            return
                SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaGraphNode>>("Briteza.Web.Pdm.dll",
                    "Briteza.Web.Pdm.Invoke",
                    "DrawingAndDocument", _strJson);
        }

        /// <summary>
        /// 根据集合中大家族共有属性重新加载软文档集合
        /// </summary>
        /// <param name="_lstDoc">集合</param>
        /// <returns>重新加载的集合</returns>
        public static IList<BritezaObject> DocAllReload(IList<BritezaObject> _lstDoc)
        {
            WebParamCreator _objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            _objCreator.AddString("fun", "DocAllReload");
            // The whole input list is serialized under docs, and the result is a separate list
            // from the reply; this method writes nothing back into _lstDoc, so callers use the
            // returned list.
            _objCreator.AddSerializeableObjectList("docs", _lstDoc);
            string _strJson = _objCreator.ToJson();
            return
                SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaObject>>("Briteza.Web.Pdm.dll",
                    "Briteza.Web.Pdm.Invoke",
                    "DrawingAndDocument", _strJson);
        }

        /// <summary>
        /// 多条件复合查询
        /// </summary>
        /// <param name="_lstQueryInfo">查询条件集合</param>
        /// <param name="_lstQueryFields">查询字段集合</param>
        /// <param name="_strDocType">查询的文档子类型</param>
        /// <returns>查询返回的文档集合</returns>
        public static IList<BritezaObject> DocAllMultiQuery(IList<BritezaObject> _lstQueryInfo, IList<BritezaObject> _lstQueryFields,string _strDocType)
        {
            WebParamCreator _objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            _objCreator.AddString("fun", "DocAllMultiQuery");
            // Conditions and the fields wanted in the result travel as two separate lists, under
            // queryInfos and queryFields.
            _objCreator.AddSerializeableObjectList("queryInfos", _lstQueryInfo);
            _objCreator.AddSerializeableObjectList("queryFields", _lstQueryFields);
            // The type goes under docType with a capital T, while MyCheckoutDoc and
            // MyCheckoutDocCount use doctype; each key is sent spelled as written.
            _objCreator.AddString("docType", _strDocType);
            string _strJson = _objCreator.ToJson();
            return
                SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaObject>>("Briteza.Web.Pdm.dll",
                    "Briteza.Web.Pdm.Invoke",
                    "DrawingAndDocument", _strJson);
        }
        #endregion

        #region 关联查询
        /// <summary>
        /// 添加关联文档
        /// </summary>
        /// <param name="_objDoc">关联文档</param>
        /// <param name="_lstAssociDoc">被关联文档集合</param>
        /// <returns>关联文档集合</returns>
        public static IList<BritezaObject> DocAllAssoicDocument(BritezaObject _objDoc, IList<BritezaObject> _lstAssociDoc)
        {
            WebParamCreator _objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            _objCreator.AddString("fun", "DocAllAssoicDocument");
            // objDoc carries the single document and associDocs the list it is linked with;
            // DocAllCancelAssoicDocument sends these same two keys.
            _objCreator.AddSerializeableObject("objDoc", _objDoc);
            _objCreator.AddSerializeableObjectList("associDocs", _lstAssociDoc);
            string _strJson = _objCreator.ToJson();
            return
                SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaObject>>("Briteza.Web.Pdm.dll",
                    "Briteza.Web.Pdm.Invoke",
                    "DrawingAndDocument", _strJson);
        }
        /// <summary>
        /// 添加被关联文档
        /// </summary>
        /// <param name="_objDoc">被关联文档</param>
        /// <param name="_lstBeginAssociDoc">关联文档</param>
        /// <returns> 被关联文档集合</returns>
        public static IList<BritezaObject> DocAllBeingAssoicDocument(BritezaObject _objDoc, IList<BritezaObject> _lstBeginAssociDoc)
        {
            WebParamCreator _objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            _objCreator.AddString("fun", "DocAllBeingAssoicDocument");
            _objCreator.AddSerializeableObject("objDoc", _objDoc);
            // The being-associated variants put the list under beginAssociDocs instead of
            // associDocs, and DocAllCancelBeingAssoicDocument reuses that key.
            _objCreator.AddSerializeableObjectList("beginAssociDocs", _lstBeginAssociDoc);
            string _strJson = _objCreator.ToJson();
            return
                SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaObject>>("Briteza.Web.Pdm.dll",
                    "Briteza.Web.Pdm.Invoke",
                    "DrawingAndDocument", _strJson);
        }
        /// <summary>
        ///  取消关联文档
        /// </summary>
        /// <param name="_objDoc">关联文档</param>
        /// <param name="_lstAssociDoc">被关联文档集合</param>
        /// <returns>被关联文档集合</returns>
        public static IList<BritezaObject> DocAllCancelAssoicDocument(BritezaObject _objDoc, IList<BritezaObject> _lstAssociDoc)
        {
            WebParamCreator _objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            // The payload has the same shape as in DocAllAssoicDocument; only the fun value
            // differs between the two calls.
            _objCreator.AddString("fun", "DocAllCancelAssoicDocument");
            _objCreator.AddSerializeableObject("objDoc", _objDoc);
            _objCreator.AddSerializeableObjectList("associDocs", _lstAssociDoc);
            string _strJson = _objCreator.ToJson();
            return
                SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaObject>>("Briteza.Web.Pdm.dll",
                    "Briteza.Web.Pdm.Invoke",
                    "DrawingAndDocument", _strJson);
        }
        /// <summary>
        /// 取消被关联文档
        /// </summary>
        /// <param name="_objDoc">被关联文档</param>
        /// <param name="_lstBeginAssociDoc">关联文档集合</param>
        /// <returns>关联文档集合</returns>
        public static IList<BritezaObject> DocAllCancelBeingAssoicDocument(BritezaObject _objDoc, IList<BritezaObject> _lstBeginAssociDoc)
        {
            WebParamCreator _objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            // The payload matches DocAllBeingAssoicDocument key for key, with only fun changed.
            _objCreator.AddString("fun", "DocAllCancelBeingAssoicDocument");
            _objCreator.AddSerializeableObject("objDoc", _objDoc);
            _objCreator.AddSerializeableObjectList("beginAssociDocs", _lstBeginAssociDoc);
            string _strJson = _objCreator.ToJson();
            return
                SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaObject>>("Briteza.Web.Pdm.dll",
                    "Briteza.Web.Pdm.Invoke",
                    "DrawingAndDocument", _strJson);
        }
        /// <summary>
        /// 查询本文档被关联文档集合
        /// </summary>
        /// <param name="_objDoc">本文档</param>
        /// <returns>关联文档</returns>
        public static IList<BritezaObject> DocAllQueryAssoicDocument(BritezaObject _objDoc)
        {
            WebParamCreator _objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            // Only the document itself is sent; this query and DocAllQueryBeingAssoicDocument
            // differ solely in their fun value.
            _objCreator.AddString("fun", "DocAllQueryAssoicDocument");
            _objCreator.AddSerializeableObject("objDoc", _objDoc);
            string _strJson = _objCreator.ToJson();
            return
                SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaObject>>("Briteza.Web.Pdm.dll",
                    "Briteza.Web.Pdm.Invoke",
                    "DrawingAndDocument", _strJson);
        }
        /// <summary>
        /// 查询本文档关联文档集合
        /// </summary>
        /// <param name="_objDoc">本文档</param>
        /// <returns>被关联文档</returns>
        public static IList<BritezaObject> DocAllQueryBeingAssoicDocument(BritezaObject _objDoc)
        {
            WebParamCreator _objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            _objCreator.AddString("fun", "DocAllQueryBeingAssoicDocument");
            _objCreator.AddSerializeableObject("objDoc", _objDoc);
            string _strJson = _objCreator.ToJson();
            return
                SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaObject>>("Briteza.Web.Pdm.dll",
                    "Briteza.Web.Pdm.Invoke",
                    "DrawingAndDocument", _strJson);
        }
        #endregion

        #region  浏览
        /// <summary>
        /// 获取软文档公共文件夹树
        /// </summary>
        /// <param name="jobjRoot">根文件夹</param>
        /// <returns>软文档公共文件夹树</returns>
        public static BritezaGraph DocAllCommonFolder(BritezaObject jobjRoot)
        {
            // The root object is sent under "objRoot" and the whole tree comes back as one
            // BritezaGraph.
            WebParamCreator _objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            _objCreator.AddString("fun", "DocAllCommonFolder");
            _objCreator.AddSerializeableObject("objRoot", jobjRoot);
            string _strJson = _objCreator.ToJson();
            return
                SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraph>("Briteza.Web.Pdm.dll",
                    "Briteza.Web.Pdm.Invoke",
                    "DrawingAndDocument", _strJson);
        }

        #endregion

        #region 常用
        /// <summary>
        /// 获取产品分类树
        /// </summary>
        /// <param name="jobjRoot">根文件夹</param>
        /// <returns>产品分类树</returns>
        public static BritezaGraph DocAllPrdCls(BritezaObject jobjRoot)
        {
            WebParamCreator _objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            // The request has the same shape as in DocAllCommonFolder, with objRoot sent and a
            // BritezaGraph returned; only fun changes.
            _objCreator.AddString("fun", "DocAllPrdCls");
            _objCreator.AddSerializeableObject("objRoot", jobjRoot);
            string _strJson = _objCreator.ToJson();
            return
                SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraph>("Briteza.Web.Pdm.dll",
                    "Briteza.Web.Pdm.Invoke",
                    "DrawingAndDocument", _strJson);
        }
        #endregion

        #region 删除
        /// <summary>
        ///删除文档集合
        /// </summary>
        /// <param name="_objParent">父结点</param>
        /// <param name="_nodeDocs">文档结点集合</param>
        /// <param name="_strType">类型</param>
        public static void DocAllDelete(BritezaObject _objParent, IList<BritezaGraphNode> _nodeDocs, string _strType)
        {
            WebParamCreator _objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            _objCreator.AddString("fun", "DocAllDelete");
            // The parent object and the node list are sent together in one request, rather than
            // one request per node.
            _objCreator.AddSerializeableObject("objParent", _objParent);
            // Graph nodes go through the same list serializer that the other methods in this class
            // use for BritezaObject lists.
            _objCreator.AddSerializeableObjectList("lstDoc", _nodeDocs);
            _objCreator.AddString("strType", _strType);
            string _strJson = _objCreator.ToJson();
           // VoidPOSTMiddleModel posts without reading a result, so nothing from the reply reaches
           // the caller.
           SingletonBase<AppInvoke>.Instance.VoidPOSTMiddleModel("Briteza.Web.Pdm.dll",
                    "Briteza.Web.Pdm.Invoke",
                    "DrawingAndDocument", _strJson);
        }
        #endregion
    }
}
