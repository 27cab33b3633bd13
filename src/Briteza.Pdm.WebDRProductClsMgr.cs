/*
 * Static wrappers for server calls on the product-classification tree, the tree cache, and
 * products with their parts, snapshots and BOMs. Every method builds its request the same way. It
 * creates a WebParamCreator bound to the static BritezaBaseLoginInfo.m_objCurUseRole, adds a "fun"
 * entry naming the server function, adds the call's own arguments under fixed keys, and then calls
 * ToJson. The JSON string goes through the AppInvoke singleton to the same assembly, type and
 * method name on every call, so the "fun" value and the parameter keys are all that tell one
 * request from another. Methods with a result read it back through POSTMiddleModel<T> for the
 * declared return type, and most void methods use VoidPOSTMiddleModel. The classes hold no fields,
 * so nothing is kept between calls except the login role read at each request.
 */
using System.Collections.Generic;

using Briteza.Base.Object;
using Briteza.Base.WebService;
using Briteza.Base.WebServiceMgr;
using Briteza.Base.CommonDataInfo;
using Briteza.Base.Global;

namespace Briteza.Pdm.WebServiceMgr
{
    #region 产品目录管理
    /// <summary>
    /// Groups the calls that work on product-class nodes and the products filed under them. Create,
    /// update and delete all send a parent class ID beside the node, while the query and count
    /// methods send only a BritezaObject under "jobjProductCls".
    /// </summary>
    public class PdmWebDRProductClsMgr
    {
        #region PdmWebDRProductClsMgr_ProductClsCreateProductCls()
        /// <summary>
        /// Sends the new class node with its parent class ID and returns the node the server sends
        /// back. Callers should use that returned node rather than the one they passed in, since
        /// only the response shows what the server stored.
        /// </summary>
        public static BritezaGraphNode ProductClsCreateProductCls(long _lParentProductClsID,BritezaGraphNode _nodeProductCls)
        {
            //访问WebService
            WebParamCreator objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            // This "fun" string, not the C# method name, selects the server function, because the
            // assembly, type and method passed to AppInvoke below are the same for every call in
            // this file.
            objCreator.AddString("fun", "ProductClsCreateProductCls");
            objCreator.AddLong("parentProductClsID", _lParentProductClsID);
            // The node is serialized into the JSON body under "nodeProductCls"; the key names here
            // and in the other methods are part of the request format and differ from method to
            // method.
            objCreator.AddSerializeableObject("nodeProductCls", _nodeProductCls);
            string strRequestParams = objCreator.ToJson();
            return SingletonBase<AppInvoke>.Instance
                .POSTMiddleModel<BritezaGraphNode>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke",
                    "DrawingAndDocument", strRequestParams);
        }
        #endregion

        #region PdmWebDRProductClsMgr_ProductClsUpdateProductCls()
        /// <summary>
        /// Although the parameter is named _nodeProduct, it is sent under "nodeProductCls", the
        /// same key the class-create call uses. Renaming the key to match the parameter would
        /// change the request.
        /// </summary>
        public static BritezaGraphNode ProductClsUpdateProductCls(long _lParentProductClsID, BritezaGraphNode _nodeProduct)
        {
            //访问WebService
            WebParamCreator objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            objCreator.AddString("fun", "ProductClsUpdateProductCls");
            objCreator.AddLong("parentProductClsID", _lParentProductClsID);
            objCreator.AddSerializeableObject("nodeProductCls", _nodeProduct);
            string strRequestParams = objCreator.ToJson();
            return SingletonBase<AppInvoke>.Instance
                .POSTMiddleModel<BritezaGraphNode>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke",
                    "DrawingAndDocument", strRequestParams);
        }
        #endregion

        #region PdmWebDRProductClsMgr_ProductClsCreateProduct()
        /// <summary>
        /// Same request shape as the class-create call, but the node travels under "nodeProduct"
        /// instead of "nodeProductCls", and the server function is ProductClsCreateProduct.
        /// </summary>
        public static BritezaGraphNode ProductClsCreateProduct(long _lParentProductClsID, BritezaGraphNode _nodeProduct)
        {
            //访问WebService
            WebParamCreator objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            objCreator.AddString("fun", "ProductClsCreateProduct");
            objCreator.AddLong("parentProductClsID", _lParentProductClsID);
            // "nodeProduct" is the key shared by the product create, update and delete calls in
            // this class.
            objCreator.AddSerializeableObject("nodeProduct", _nodeProduct);
            string strRequestParams = objCreator.ToJson();
            return SingletonBase<AppInvoke>.Instance
                .POSTMiddleModel<BritezaGraphNode>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke",
                    "DrawingAndDocument", strRequestParams);
        }
        #endregion

        #region PdmWebDRProductClsMgr_ProductClsUpdateProduct()
        /// <summary>
        /// Sends the edited product node and its parent class ID; the updated node is read back
        /// from the response.
        /// </summary>
        public static BritezaGraphNode ProductClsUpdateProduct(long _lParentProductClsID, BritezaGraphNode _nodeProduct)
        {
            //访问WebService
            WebParamCreator objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            objCreator.AddString("fun", "ProductClsUpdateProduct");
            objCreator.AddLong("parentProductClsID", _lParentProductClsID);
            objCreator.AddSerializeableObject("nodeProduct", _nodeProduct);
            string strRequestParams = objCreator.ToJson();
            return SingletonBase<AppInvoke>.Instance
                .POSTMiddleModel<BritezaGraphNode>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke",
                    "DrawingAndDocument", strRequestParams);
        }
        #endregion

        #region PdmWebDRProductClsMgr_ProductClsDeleteProductCls()
        /// <summary>
        /// Removes a class node; the parent class ID and the node are both sent, the same pair the
        /// create call takes.
        /// </summary>
        public static void ProductClsDeleteProductCls(long _lParentProductClsID, BritezaGraphNode _nodeProductCls)
        {
            //访问WebService
            WebParamCreator objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            objCreator.AddString("fun", "ProductClsDeleteProductCls");
            objCreator.AddLong("parentProductClsID", _lParentProductClsID);
            objCreator.AddSerializeableObject("nodeProductCls", _nodeProductCls);
            string strRequestParams = objCreator.ToJson();
            // VoidPOSTMiddleModel is used, so no response body is read back into a value here.
            SingletonBase<AppInvoke>.Instance
                .VoidPOSTMiddleModel("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke",
                    "DrawingAndDocument", strRequestParams);
        }
        #endregion

        #region PdmWebDRProductClsMgr_ProductClsDeleteProduct()
        /// <summary>
        /// Sends the product node under "nodeProduct" together with its parent class ID, the same
        /// pair used to create it.
        /// </summary>
        public static void ProductClsDeleteProduct(long _lParentProductClsID, BritezaGraphNode _nodeProduct)
        {
            //访问WebService
            WebParamCreator objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            objCreator.AddString("fun", "ProductClsDeleteProduct");
            objCreator.AddLong("parentProductClsID", _lParentProductClsID);
            objCreator.AddSerializeableObject("nodeProduct", _nodeProduct);
            string strRequestParams = objCreator.ToJson();
            // The response is parsed as a BritezaGraphNode and then discarded, so the caller gets
            // nothing back from this call.
            SingletonBase<AppInvoke>.Instance
                .POSTMiddleModel<BritezaGraphNode>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke",
                    "DrawingAndDocument", strRequestParams);
        }
        #endregion

        #region PdmWebDRProductClsMgr_ProductClsGetProductCls()
        /// <summary>
        /// Sends only a BritezaObject, with no parent ID, and gets back a list of class nodes. The
        /// fields the server reads from that object are not set here, so the caller fills them.
        /// </summary>
        public static IList<BritezaGraphNode> ProductClsGetProductCls(BritezaObject _jobjProductCls)
        {
            //访问WebService
            WebParamCreator objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            objCreator.AddString("fun", "ProductClsGetProductCls");
            // The four query methods below (class list, product list and the two counts) all use
            // this same key, so one BritezaObject can be passed to each of them.
            objCreator.AddSerializeableObject("jobjProductCls", _jobjProductCls);
            string strRequestParams = objCreator.ToJson();
            return SingletonBase<AppInvoke>.Instance
                .POSTMiddleModel<IList<BritezaGraphNode>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke",
                    "DrawingAndDocument", strRequestParams);
        }
        #endregion

        #region PdmWebDRProductClsMgr_ProductClsGetProduct()
        /// <summary>
        /// Same request as ProductClsGetProductCls apart from the "fun" name; it returns product
        /// nodes instead of class nodes.
        /// </summary>
        public static IList<BritezaGraphNode> ProductClsGetProduct(BritezaObject _jobjProductCls)
        {
            //访问WebService
            WebParamCreator objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            objCreator.AddString("fun", "ProductClsGetProduct");
            objCreator.AddSerializeableObject("jobjProductCls", _jobjProductCls);
            string strRequestParams = objCreator.ToJson();
            return SingletonBase<AppInvoke>.Instance
                .POSTMiddleModel<IList<BritezaGraphNode>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke",
                    "DrawingAndDocument", strRequestParams);
        }
        #endregion

        #region PdmWebDRProductClsMgr_ProductClsGetProductClsCount()
        /// <summary>
        /// The count is read straight from the response as an int, through
        /// POSTMiddleModel&lt;int&gt;.
        /// </summary>
        public static int  ProductClsGetProductClsCount(BritezaObject _jobjProductCls)
        {
            //访问WebService
            WebParamCreator objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            objCreator.AddString("fun", "ProductClsGetProductClsCount");
            objCreator.AddSerializeableObject("jobjProductCls", _jobjProductCls);
            string strRequestParams = objCreator.ToJson();
            return SingletonBase<AppInvoke>.Instance
                .POSTMiddleModel<int>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke",
                    "DrawingAndDocument", strRequestParams);
        }
        #endregion

        #region PdmWebDRProductClsMgr_ProductClsGetProductCount()
        /// <summary>
        /// Mirrors ProductClsGetProductClsCount for products: same key and argument type, with only
        /// the "fun" name changed.
        /// </summary>
        public static int  ProductClsGetProductCount(BritezaObject _jobjProductCls)
        {
            //访问WebService
            WebParamCreator objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            objCreator.AddString("fun", "ProductClsGetProductCount");
            objCreator.AddSerializeableObject("jobjProductCls", _jobjProductCls);
            string strRequestParams = objCreator.ToJson();
            return SingletonBase<AppInvoke>.Instance
                .POSTMiddleModel<int>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke",
                    "DrawingAndDocument", strRequestParams);
        }
        #endregion

        #region PdmWebDRProductClsMgr_ProductClsGetSubProductClsAndProduct()
        /// <summary>
        /// Looks up the children of one class by ID alone. The result is a single list that, going
        /// by the function name, holds both sub-classes and products, so callers tell them apart
        /// from the node data.
        /// </summary>
        public static IList<BritezaGraphNode> ProductClsGetSubProductClsAndProduct(long _lPrdClsID)
        {
            //访问WebService
            WebParamCreator objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            objCreator.AddString("fun", "ProductClsGetSubProductClsAndProduct");
            // The key here is "productClsID", unlike the "parentProductClsID" key used by the
            // create, update and delete calls.
            objCreator.AddLong("productClsID", _lPrdClsID);
            string strRequestParams = objCreator.ToJson();
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaGraphNode>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke",
                "DrawingAndDocument", strRequestParams);
        }
        #endregion

    }
    #endregion

    #region 树缓存管理
    /// <summary>
    /// Two calls for loading tree content: one fetches children for a node to a given depth, and
    /// one loads a BritezaTreeCache from the server.
    /// </summary>
    public class PdmWebDRTreeMgr
    {
        #region PdmWebDRTreeMgr_TreeGetChildren()
        /// <summary>
        /// Sends the node data and an expand depth. The result is a flat list of BritezaGraphNode,
        /// so any nesting across the levels has to come from the nodes themselves.
        /// </summary>
        public static IList<BritezaGraphNode> TreeGetChildren(BritezaObject _objData,int _nExpandLevel)
        {
            //访问WebService
            WebParamCreator objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            objCreator.AddString("fun", "TreeGetChildren");
            objCreator.AddSerializeableObject("objData", _objData);
            // The depth is sent as an int under "expandLevel". It is passed through without any
            // range check, so negative or zero values reach the server as given.
            objCreator.AddInt("expandLevel", _nExpandLevel);
            string strRequestParams = objCreator.ToJson();
            return SingletonBase<AppInvoke>.Instance
                .POSTMiddleModel<IList<BritezaGraphNode>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke",
                    "DrawingAndDocument", strRequestParams);
        }
        #endregion

        #region PdmWebDRTreeMgr_TreeCacheLoad()
        /// <summary>
        /// Serializes the given cache into the request and returns a BritezaTreeCache deserialized
        /// from the response. Callers should keep the returned object, since the loaded content
        /// arrives there.
        /// </summary>
        public static BritezaTreeCache TreeCacheLoad(BritezaTreeCache _tcProductTree)
        {
            //访问WebService
            WebParamCreator objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            objCreator.AddString("fun", "TreeCacheLoad");
            // The cache is sent under "treeCacheProduct", whatever tree it holds.
            objCreator.AddSerializeableObject("treeCacheProduct", _tcProductTree);
            string strRequestParams = objCreator.ToJson();
            return SingletonBase<AppInvoke>.Instance
                .POSTMiddleModel<BritezaTreeCache>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke",
                    "DrawingAndDocument", strRequestParams);
        }
        #endregion
    }
    #endregion

    #region 产品和方案管理
    /// <summary>
    /// Groups calls on products: part create, update and delete within a snapshot, location
    /// lookups, snapshot handling, BOM retrieval and import, and pasting parts between products.
    /// </summary>
    public class PdmWebDRProductMgr
    {
        #region PdmWebDRProductMgr_ProductTryCreatePart()
        /// <summary>
        /// "Try" returns a BritezaObject instead of the created node, as a check result from the
        /// server before ProductCreatePart is called with the same arguments.
        /// </summary>
        public static BritezaObject ProductTryCreatePart(long _lProductID, long _lSnapshotID, BritezaGraphNode _nodePartNew)
        {
            //访问WebService
            WebParamCreator objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            objCreator.AddString("fun", "ProductTryCreatePart");
            objCreator.AddLong("productID", _lProductID);
            objCreator.AddLong("snapshotID", _lSnapshotID);
            objCreator.AddSerializeableObject("nodePart", _nodePartNew);
            string strRequestParams = objCreator.ToJson();
            return SingletonBase<AppInvoke>.Instance
                .POSTMiddleModel<BritezaObject>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke",
                    "DrawingAndDocument", strRequestParams);
        }
        #endregion

        #region PdmWebDRProductMgr_ProductCreatePart()
        /// <summary>
        /// Takes the same three arguments as ProductTryCreatePart and builds the same parameters,
        /// but sends "ProductCreatePart" and reads the created part node back from the response.
        /// </summary>
        public static BritezaGraphNode ProductCreatePart(long _lProductID, long _lSnapshotID, BritezaGraphNode _nodePartNew)
        {
            //访问WebService
            WebParamCreator objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            objCreator.AddString("fun", "ProductCreatePart");
            objCreator.AddLong("productID", _lProductID);
            objCreator.AddLong("snapshotID", _lSnapshotID);
            objCreator.AddSerializeableObject("nodePart", _nodePartNew);
            string strRequestParams = objCreator.ToJson();
            return SingletonBase<AppInvoke>.Instance
                .POSTMiddleModel<BritezaGraphNode>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke",
                    "DrawingAndDocument", strRequestParams);
        }
        #endregion

        #region PdmWebDRProductMgr_PrdProductClassificationGetLocation()
        /// <summary>
        /// Sends the target object under "objTar" and gets back a list of nodes that, by the
        /// function name, gives the target's location within a product.
        /// </summary>
        public static IList<BritezaGraphNode> PrdProductClassificationGetLocation(BritezaObject jobjTar)
        {
            //访问WebService
            WebParamCreator objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            // The server function name sent here differs from this method's name, so renaming the
            // C# method leaves the request unchanged. The string must stay exactly as written for
            // the same function to be reached.
            objCreator.AddString("fun", "ProductClsGetLocationInProuct");
            objCreator.AddSerializeableObject("objTar", jobjTar);
            string strRequestParams = objCreator.ToJson();
            return SingletonBase<AppInvoke>.Instance
                .POSTMiddleModel<IList<BritezaGraphNode>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke",
                    "DrawingAndDocument", strRequestParams);
        }
        #endregion

        #region PdmWebDRProductMgr_PrdFolderGetLocation()
        /// <summary>
        /// Same pattern as the classification lookup, but it sends "FolderGetLocationInProduct";
        /// only the "fun" value separates the four location calls.
        /// </summary>
        public static IList<BritezaGraphNode> PrdFolderGetLocation(BritezaObject jobjTar)
        {
            //访问WebService
            WebParamCreator objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            objCreator.AddString("fun", "FolderGetLocationInProduct");
            objCreator.AddSerializeableObject("objTar", jobjTar);
            string strRequestParams = objCreator.ToJson();
            return SingletonBase<AppInvoke>.Instance
                .POSTMiddleModel<IList<BritezaGraphNode>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke",
                    "DrawingAndDocument", strRequestParams);
        }
        #endregion
        #region PdmWebDRProductMgr_PrdProductGetLocation()
        /// <summary>
        /// Location lookup for a product target. The request differs from the other three lookups
        /// only in its "fun" value.
        /// </summary>
        public static IList<BritezaGraphNode> PrdProductGetLocation(BritezaObject jobjTar)
        {
            //访问WebService
            WebParamCreator objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            objCreator.AddString("fun", "ProductGetLocationInProduct");
            objCreator.AddSerializeableObject("objTar", jobjTar);
            string strRequestParams = objCreator.ToJson();
            return SingletonBase<AppInvoke>.Instance
                .POSTMiddleModel<IList<BritezaGraphNode>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke",
                    "DrawingAndDocument", strRequestParams);
        }
        #endregion

        #region PdmWebDRProductMgr_PrdPartGetLocation()
        /// <summary>
        /// Location lookup for a part target, sending "PartGetLocationInProduct" with the same
        /// "objTar" key.
        /// </summary>
        public static IList<BritezaGraphNode> PrdPartGetLocation(BritezaObject jobjTar)
        {
            //访问WebService
            WebParamCreator objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            objCreator.AddString("fun", "PartGetLocationInProduct");
            objCreator.AddSerializeableObject("objTar", jobjTar);
            string strRequestParams = objCreator.ToJson();
            return SingletonBase<AppInvoke>.Instance
                .POSTMiddleModel<IList<BritezaGraphNode>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke",
                    "DrawingAndDocument", strRequestParams);
        }
        #endregion

        #region PdmWebDRProductMgr_ProductUpdatePart()
        /// <summary>
        /// Updates a part inside a given product and snapshot, using the same "productID",
        /// "snapshotID" and "nodePart" keys as the create call. The updated node comes back from
        /// the server.
        /// </summary>
        public static BritezaGraphNode ProductUpdatePart(long _lProductID, long _lSnapshotID,BritezaGraphNode _nodePart)
        {
            //访问WebService
            WebParamCreator objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            objCreator.AddString("fun", "ProductUpdatePart");
            objCreator.AddLong("productID", _lProductID);
            objCreator.AddLong("snapshotID", _lSnapshotID);
            objCreator.AddSerializeableObject("nodePart", _nodePart);
            string strRequestParams = objCreator.ToJson();
            return SingletonBase<AppInvoke>.Instance
                .POSTMiddleModel<BritezaGraphNode>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke",
                    "DrawingAndDocument", strRequestParams);
        }
        #endregion

        #region PdmWebDRProductMgr_ProductDeletePart()
        /// <summary>
        /// The parameter is named _nodePartNew but holds the part to delete. It is sent under
        /// "nodePart" like the create and update calls.
        /// </summary>
        public static void ProductDeletePart(long _lProductID, long _lSnapshotID, BritezaGraphNode _nodePartNew)
        {
            //访问WebService
            WebParamCreator objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            objCreator.AddString("fun", "ProductDeletePart");
            objCreator.AddLong("productID", _lProductID);
            objCreator.AddLong("snapshotID", _lSnapshotID);
            objCreator.AddSerializeableObject("nodePart", _nodePartNew);
            string strRequestParams = objCreator.ToJson();
            // A void call: any failure shows up only in whatever VoidPOSTMiddleModel does with it,
            // since nothing is returned here.
            SingletonBase<AppInvoke>.Instance
                .VoidPOSTMiddleModel( "Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke",
                    "DrawingAndDocument", strRequestParams);
        }
        #endregion

        #region PdmWebDRProductMgr_ProductUpgradeBOM()
        /// <summary>
        /// Sends the product, the snapshot and a copy flag, and returns a BritezaObject from the
        /// server rather than a node or graph.
        /// </summary>
        public static BritezaObject ProductUpgradeBOM(long _lProductID, long _lSnapshotID,bool _bCopyBOM)
        {
            //访问WebService
            WebParamCreator objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            objCreator.AddString("fun", "ProductUpgradeBOM");
            objCreator.AddLong("productID", _lProductID);
            objCreator.AddLong("snapshotID", _lSnapshotID);
            // The flag is sent as a JSON boolean under "copyBOM"; a false value is sent explicitly
            // rather than left out.
            objCreator.AddBool("copyBOM", _bCopyBOM);
            string strRequestParams = objCreator.ToJson();
            return SingletonBase<AppInvoke>.Instance
                .POSTMiddleModel<BritezaObject>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke",
                    "DrawingAndDocument", strRequestParams);
        }
        #endregion


        #region PdmWebDRProductMgr_ProductSetCurrentSnapshot()
        /// <summary>
        /// Marks a snapshot as the product's current one. These snapshot calls use the keys
        /// "productId" and "snapshotId" with a lower-case d, unlike the part calls' "productID" and
        /// "snapshotID".
        /// </summary>
        public static void ProductSetCurrentSnapshot(long _productId, long _snapshotId)
        {
            //访问WebService
            WebParamCreator objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            objCreator.AddString("fun", "ProductSetCurrentSnapshot");
            // Keep this casing: copying the key from the part methods would produce a different
            // request key.
            objCreator.AddLong("productId", _productId);
            objCreator.AddLong("snapshotId", _snapshotId);
            string strRequestParams = objCreator.ToJson();
            SingletonBase<AppInvoke>.Instance
                .VoidPOSTMiddleModel( "Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke",
                    "DrawingAndDocument", strRequestParams);
        }
        #endregion

        #region PdmWebDRProductMgr_ProductGetCurrentSnapshot()
        /// <summary>
        /// Takes only the product ID and returns the current snapshot as a BritezaObject, read from
        /// the response.
        /// </summary>
        public static BritezaObject ProductGetCurrentSnapshot(long _productID)
        {
            //访问WebService
            WebParamCreator objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            objCreator.AddString("fun", "ProductGetCurrentSnapshot");
            objCreator.AddLong("productId", _productID);
            string strRequestParams = objCreator.ToJson();
            return SingletonBase<AppInvoke>.Instance
                .POSTMiddleModel<BritezaObject>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke",
                    "DrawingAndDocument", strRequestParams);
        }
        #endregion

        #region PdmWebDRProductMgr_ProductGetAllSnapshot()
        /// <summary>
        /// Returns all snapshots of the product as a list of BritezaObject, using the same single
        /// "productId" parameter as ProductGetCurrentSnapshot.
        /// </summary>
        public static IList<BritezaObject> ProductGetAllSnapshot(long _productID)
        {
            //访问WebService
            WebParamCreator objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            objCreator.AddString("fun", "ProductGetAllSnapshot");
            objCreator.AddLong("productId", _productID);
            string strRequestParams = objCreator.ToJson();
            // The list type is given as the generic argument, so the response is deserialized
            // straight into IList<BritezaObject>.
            return SingletonBase<AppInvoke>.Instance
                .POSTMiddleModel<IList<BritezaObject>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke",
                    "DrawingAndDocument", strRequestParams);
        }
        #endregion

        #region PdmWebDRProductMgr_ProductGetBom()
        /// <summary>
        /// The BOM comes back as a full BritezaGraph for the given product and snapshot.
        /// </summary>
        public static BritezaGraph ProductGetBom(long _productID,long _snapshotID)
        {
            //访问WebService
            WebParamCreator objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            objCreator.AddString("fun", "ProductGetBom");
            objCreator.AddLong("productId", _productID);
            objCreator.AddLong("snapshotId", _snapshotID);
            string strRequestParams = objCreator.ToJson();
            return SingletonBase<AppInvoke>.Instance
                .POSTMiddleModel<BritezaGraph>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke",
                    "DrawingAndDocument", strRequestParams);
        }
        #endregion

        #region PdmWebDRProductMgr_ProductInputEBom()
        /// <summary>
        /// Imports BOM nodes into a given product snapshot using the chosen merge mode, and returns
        /// the resulting BritezaGraph from the server.
        /// </summary>
        public static BritezaGraph ProductInputEBom(long _productID, long _snapshotID, IList<BritezaGraphNode> _lstBomInfo, emGraphMergeMode _emGraphMergeType)
        {
            //访问WebService
            WebParamCreator objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            objCreator.AddString("fun", "ProductInputEBom");
            objCreator.AddLong("productId", _productID);
            objCreator.AddLong("snapshotId", _snapshotID);
            // The node list is serialized as one JSON entry named "bomInfos", through the list
            // form of AddSerializeableObject.
            objCreator.AddSerializeableObjectList<BritezaGraphNode>("bomInfos", _lstBomInfo);
            // The enum is sent as its underlying number, widened to long under "mergeType". For
            // example, a member with value 2 goes out as 2. The Ex and Preview calls send the same
            // enum as an int under "mergeMode" instead.
            objCreator.AddLong("mergeType", (long)_emGraphMergeType);
            string strRequestParams = objCreator.ToJson();
            return SingletonBase<AppInvoke>.Instance
                .POSTMiddleModel<BritezaGraph>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke",
                    "DrawingAndDocument", strRequestParams);
 
        }
        #endregion

        #region PdmWebDRProductMgr_ProductInputEBomEx()
        /// <summary>
        /// Unlike ProductInputEBom, it sends no snapshot ID. It adds the "attachDoc" flag and a
        /// reference mode, and returns the resulting graph.
        /// </summary>
        public static BritezaGraph ProductInputEBomEx(long _productID, IList<BritezaGraphNode> _lstBomInfo, bool _bAttachDoc, emGraphMergeMode _emGraphMergeMode, emInputReferenceMode _emInputReferenceMode)
        {
            //访问WebService
            WebParamCreator objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            objCreator.AddString("fun", "ProductInputEBomEx");
            objCreator.AddLong("productId", _productID);
            objCreator.AddSerializeableObjectList<BritezaGraphNode>("bomInfos", _lstBomInfo);
            objCreator.AddBool("attachDoc", _bAttachDoc);
            // Both enums are cast to int and sent as plain numbers, so reordering or renumbering
            // either enum changes what the server receives.
            objCreator.AddInt("mergeMode", (int)_emGraphMergeMode);
            objCreator.AddInt("referenceMode", (int)_emInputReferenceMode);
            string strRequestParams = objCreator.ToJson();
            return SingletonBase<AppInvoke>.Instance
                .POSTMiddleModel<BritezaGraph>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke",
                    "DrawingAndDocument", strRequestParams);
        }
        #endregion

        #region PdmWebDRProductMgr_ProductInputEBomPreview()
        /// <summary>
        /// Builds the same parameters as ProductInputEBomEx in the same order; only the "fun" value
        /// differs. The returned graph therefore answers the same inputs under the
        /// ProductInputEBomPreview function.
        /// </summary>
        public static BritezaGraph ProductInputEBomPreview(long _productID, IList<BritezaGraphNode> _lstBomInfo, bool _bAttachDoc, emGraphMergeMode _emGraphMergeMode, emInputReferenceMode _emInputReferenceMode)
        {
            //访问WebService
            WebParamCreator objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            // This name is the only thing that separates the preview request from the Ex request,
            // so the two methods must keep identical parameter sets to stay comparable.
            objCreator.AddString("fun", "ProductInputEBomPreview");
            objCreator.AddLong("productId", _productID);
            objCreator.AddSerializeableObjectList<BritezaGraphNode>("bomInfos", _lstBomInfo);
            objCreator.AddBool("attachDoc", _bAttachDoc);
            objCreator.AddInt("mergeMode", (int)_emGraphMergeMode);
            objCreator.AddInt("referenceMode", (int)_emInputReferenceMode);
            string strRequestParams = objCreator.ToJson();
            return SingletonBase<AppInvoke>.Instance
                .POSTMiddleModel<BritezaGraph>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke",
                    "DrawingAndDocument", strRequestParams);

        }
        #endregion

        #region PdmWebDRProductMgr_ProductPastePartCut()
        /// <summary>
        /// Pastes cut parts into a destination product. It carries two snapshot IDs: one for the
        /// destination product and one for the snapshot the cut parts came from.
        /// </summary>
        public static void ProductPastePartCut(long _lDesProductID,long _lDesSNID,IList<BritezaGraphNode> _lstNodeCutPart,long _lCutPartSNID)
        {
            //访问WebService
            WebParamCreator objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            objCreator.AddString("fun", "ProductPastePartCut");
            objCreator.AddLong("desProductID", _lDesProductID);
            // The destination snapshot goes under "desProductSNID", while the source snapshot
            // below goes under "cutPartSNID"; swapping the two arguments would send the snapshots
            // the wrong way round.
            objCreator.AddLong("desProductSNID", _lDesSNID);
            objCreator.AddSerializeableObjectList<BritezaGraphNode>("cutParts", _lstNodeCutPart);
            // A single source snapshot ID is sent for the whole list, so all parts in one call are
            // taken to come from that one snapshot.
            objCreator.AddLong("cutPartSNID", _lCutPartSNID);
            string strRequestParams = objCreator.ToJson();
            SingletonBase<AppInvoke>.Instance
                .VoidPOSTMiddleModel("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke",
                    "DrawingAndDocument", strRequestParams);
        }
        #endregion

        #region PdmWebDRProductMgr_ProductPastePartReference()
        /// <summary>
        /// Same shape as ProductPastePartCut, but it sends the parts under "refParts" and their
        /// snapshot under "refPartSNID", using the ProductPastePartReference function.
        /// </summary>
        public static void ProductPastePartReference(long _lDesProductID, long _lDesSNID, IList<BritezaGraphNode> _lstNodeRefPart, long _lRefPartSNID)
        {
            //访问WebService
            WebParamCreator objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            objCreator.AddString("fun", "ProductPastePartReference");
            objCreator.AddLong("desProductID", _lDesProductID);
            objCreator.AddLong("desProductSNID", _lDesSNID);
            objCreator.AddSerializeableObjectList<BritezaGraphNode>("refParts", _lstNodeRefPart);
            // As with the cut variant, one snapshot ID covers every part in the list.
            objCreator.AddLong("refPartSNID", _lRefPartSNID);
            string strRequestParams = objCreator.ToJson();
            SingletonBase<AppInvoke>.Instance
                .VoidPOSTMiddleModel( "Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke",
                    "DrawingAndDocument", strRequestParams);
        }
        #endregion

        #region PdmWebDRProductMgr_ProductGetSubPartAndFolder()
        /// <summary>
        /// Takes only the product ID, with no snapshot, and returns one list holding the product's
        /// direct sub-parts and folders, read from the response.
        /// </summary>
        public static IList<BritezaGraphNode> ProductGetSubPartAndFolder(long _lProductID)
        {
            //访问WebService
            WebParamCreator objCreator = new WebParamCreator(BritezaBaseLoginInfo.m_objCurUseRole);
            objCreator.AddString("fun", "ProductGetSubPartAndFolder");
            objCreator.AddLong("productID", _lProductID);
            string strRequestParams = objCreator.ToJson();
            return SingletonBase<AppInvoke>.Instance
                .POSTMiddleModel<IList<BritezaGraphNode>>("Briteza.Web.Pdm.dll", "Briteza.Web.Pdm.Invoke",
                    "DrawingAndDocument", strRequestParams);
        }
        #endregion

    }
    #endregion
}
