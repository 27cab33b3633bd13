/*
 * Tests that run one working path for each area of the web service managers. The areas are product
 * categories, product trees and BOM snapshots, folders, parts, four document kinds and their
 * lifecycles, cross-kind document queries, e-signatures, the code tool, ERP and DRS integration,
 * dispatch schedules, common modules, plain inserts, and the role-bound graph managers. Tests
 * create data through the managers, then read it back and compare names in order, ids or counts.
 * The per-kind document and lifecycle managers sit in two static dictionaries of delegates keyed
 * by type name, so each Theory body runs unchanged for all four kinds. The lifecycle theory also
 * takes its create step from the document table.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Briteza.Base.CommonDataInfo;
using Briteza.Base.Object;
using Briteza.Pdm.Global;
using Briteza.Pdm.WebServiceMgr;
using Briteza.Pdm.WebServiceMgr.DrawingAndRelease;
using Xunit;

namespace Briteza.Pdm.WebServiceMgr.Tests
{
    /// <summary>
    /// One test a job of the library, through its own wrappers against the stand-in middle tier.
    /// </summary>
    public class JobTests : MiddleTierTest
    {
        [Fact]
        public void ProductCategoriesAndProducts()
        {
            // Both categories are created at the top level, but products go only under Pumps. The
            // Pumps listing therefore holds just its two products, in creation order, and Valves
            // never appears in it.
            BritezaGraphNode pumps = PdmWebDRProductClsMgr.ProductClsCreateProductCls(0, Node("PdmProductCls", "Pumps"));
            PdmWebDRProductClsMgr.ProductClsCreateProductCls(0, Node("PdmProductCls", "Valves"));
            BritezaGraphNode p100 = PdmWebDRProductClsMgr.ProductClsCreateProduct(pumps.entity.id, Node("PdmProduct", "P-100"));
            BritezaGraphNode p200 = PdmWebDRProductClsMgr.ProductClsCreateProduct(pumps.entity.id, Node("PdmProduct", "P-200"));

            Assert.Equal(new[] { "P-100", "P-200" }, Names(PdmWebDRProductClsMgr.ProductClsGetSubProductClsAndProduct(pumps.entity.id)));
            Assert.Equal(2, PdmWebDRProductClsMgr.ProductClsGetProductCount(pumps.entity));

            // The rename happens only on the in-memory entity. ProductClsUpdateProduct, given the
            // category id, stores it, and the read after it shows P-101 in the product's original
            // position.
            p100.entity.SetPropVal("Name", "P-101");
            PdmWebDRProductClsMgr.ProductClsUpdateProduct(pumps.entity.id, p100);
            Assert.Equal(new[] { "P-101", "P-200" }, Names(PdmWebDRProductClsMgr.ProductClsGetProduct(pumps.entity)));

            // The delete takes the category id and the whole node, and the count drops from 2 to
            // 1.
            PdmWebDRProductClsMgr.ProductClsDeleteProduct(pumps.entity.id, p200);
            Assert.Equal(1, PdmWebDRProductClsMgr.ProductClsGetProductCount(pumps.entity));
        }

        [Fact]
        public void ProductTree()
        {
            BritezaGraphNode pumps = PdmWebDRProductClsMgr.ProductClsCreateProductCls(0, Node("PdmProductCls", "Pumps"));
            BritezaGraphNode p101 = PdmWebDRProductClsMgr.ProductClsCreateProduct(pumps.entity.id, Node("PdmProduct", "P-101"));
            PdmWebDRProductMgr.ProductCreatePart(p101.entity.id, 0, Node("PlmPart", "Shaft"));

            // With 2 as the second argument, the answer carries two levels: the single product,
            // with its Shaft part as the product's children.
            BritezaGraphNode product = Assert.Single(PdmWebDRTreeMgr.TreeGetChildren(pumps.entity, 2));
            Assert.Equal("P-101", product.entity.GetPropVal("Name"));
            Assert.Equal(new[] { "Shaft" }, Names(product.children));
            // The cache passed in is empty; the test asks only for a non-null answer.
            Assert.NotNull(PdmWebDRTreeMgr.TreeCacheLoad(new BritezaTreeCache()));
        }

        [Fact]
        public void ProductPartsBomAndSnapshots()
        {
            BritezaGraphNode p101 = PdmWebDRProductClsMgr.ProductClsCreateProduct(0, Node("PdmProduct", "P-101"));
            long lProductID = p101.entity.id;
            // Parts are created with snapshot id 0, before any BOM snapshot exists. Names below
            // compare in creation order: Shaft, then Impeller.
            BritezaGraphNode shaft = PdmWebDRProductMgr.ProductCreatePart(lProductID, 0, Node("PlmPart", "Shaft"));
            BritezaGraphNode impeller = PdmWebDRProductMgr.ProductCreatePart(lProductID, 0, Node("PlmPart", "Impeller"));
            Assert.Equal(new[] { "Shaft", "Impeller" }, Names(PdmWebDRProductMgr.ProductGetSubPartAndFolder(lProductID)));

            // The upgrade creates a snapshot. The next lines check that it is now the product's
            // current snapshot and is listed among all of its snapshots.
            BritezaObject snapshot = PdmWebDRProductMgr.ProductUpgradeBOM(lProductID, 0, true);
            Assert.Equal(snapshot.id, PdmWebDRProductMgr.ProductGetCurrentSnapshot(lProductID).id);
            Assert.Contains(snapshot.id, PdmWebDRProductMgr.ProductGetAllSnapshot(lProductID).Select(o => o.id));
            // The BOM read under that snapshot holds both parts created before the upgrade, in
            // creation order.
            Assert.Equal(new[] { "Shaft", "Impeller" }, Names(PdmWebDRProductMgr.ProductGetBom(lProductID, snapshot.id).roots));
            // A product part's location is a single node: the product itself.
            Assert.Equal(lProductID, Assert.Single(PdmWebDRProductMgr.PrdPartGetLocation(shaft.entity)).entity.id);

            // The delete is scoped to the snapshot id and takes the whole node, so reading the
            // same snapshot's BOM afterwards leaves only Shaft.
            PdmWebDRProductMgr.ProductDeletePart(lProductID, snapshot.id, impeller);
            Assert.Equal(new[] { "Shaft" }, Names(PdmWebDRProductMgr.ProductGetBom(lProductID, snapshot.id).roots));
        }

        [Fact]
        public void Folders()
        {
            BritezaGraphNode designs = PdmWebDRFolderMgr.FolderCreateFolder(0, Node("PdmFolder", "Designs"));
            BritezaGraphNode pumps = PdmWebDRFolderMgr.FolderCreateFolder(designs.entity.id, Node("PdmFolder", "Pumps"));
            BritezaGraphNode valves = PdmWebDRFolderMgr.FolderCreateFolder(designs.entity.id, Node("PdmFolder", "Valves"));
            Assert.Equal(new[] { "Pumps", "Valves" }, Names(PdmWebDRFolderMgr.FolderGetSubFolder(designs.entity.id)));

            // The pasted graph's roots are the stored documents in input order, so roots[1] is B
            // and roots[0] is A below.
            BritezaGraph pasted = PdmWebDRFolderMgr.FolderPasteDocumentReference(pumps.entity.id,
                new List<BritezaGraphNode> { Node("PdmDocument", "A"), Node("PdmDocument", "B") });
            // An empty string as the second argument returns both documents, and the count agrees
            // with 2.
            Assert.Equal(new[] { "A", "B" }, Names(PdmWebDRFolderMgr.FolderGetDocument(pumps.entity.id, "")));
            Assert.Equal(2, PdmWebDRFolderMgr.FolderGetDocumentCount(pumps.entity.id, ""));

            // Removing B by its pasted node leaves one document. A's location is then still the
            // single Pumps folder.
            PdmWebDRFolderMgr.FolderRemoveDocument(pumps.entity.id, new List<BritezaGraphNode> { pasted.roots[1] });
            Assert.Equal(1, PdmWebDRFolderMgr.FolderGetDocumentCount(pumps.entity.id, ""));
            Assert.Equal(pumps.entity.id, Assert.Single(PdmWebDRFolderMgr.FolderGetLocation(pasted.roots[0].entity.id)).entity.id);

            // The folder delete takes the parent's id and the child's node, and only Pumps stays
            // under Designs.
            PdmWebDRFolderMgr.FolderDeleteFolder(designs.entity.id, valves);
            Assert.Equal(new[] { "Pumps" }, Names(PdmWebDRFolderMgr.FolderGetSubFolder(designs.entity.id)));
        }

        [Fact]
        public void Parts()
        {
            BritezaGraphNode designs = PdmWebDRFolderMgr.FolderCreateFolder(0, Node("PdmFolder", "Designs"));
            BritezaGraphNode pumps = PdmWebDRFolderMgr.FolderCreateFolder(designs.entity.id, Node("PdmFolder", "Pumps"));
            // The upgrade gives Pumps a BOM snapshot. FolderGetCurSnapshot reads it back as s1,
            // and every part call below is scoped to s1.
            PdmWebDRFolderMgr.FolderUpgradeBOM(pumps.entity.id, 0);
            BritezaObject s1 = PdmWebDRFolderMgr.FolderGetCurSnapshot(pumps.entity);

            // Both parts are added in one call, and PartGet returns them in input order, which is
            // why parts[0] is Shaft2.
            PdmWebDRPartMgr.PartAdd(pumps.entity, s1, new List<BritezaGraphNode> { Node("PlmPart", "Shaft2"), Node("PlmPart", "Bolt") });
            IList<BritezaGraphNode> parts = PdmWebDRPartMgr.PartGet(pumps.entity, s1);
            Assert.Equal(new[] { "Shaft2", "Bolt" }, Names(parts));
            BritezaObject shaft2 = parts[0].entity;

            // Pin is created under Shaft2 with s1's id, and the sub-part read under the same
            // snapshot returns just Pin.
            BritezaGraphNode pin = PdmWebDRPartMgr.PartCreatePart(shaft2.id, s1.id, Node("PlmPart", "Pin"));
            Assert.Equal(new[] { "Pin" }, Names(PdmWebDRPartMgr.PartGetSubPart(shaft2.id, s1.id)));

            BritezaObject docA = PdmWebDRFolderMgr.FolderPasteDocumentReference(pumps.entity.id, new List<BritezaGraphNode> { Node("PdmDocument", "A") }).roots[0].entity;
            // The document is attached by id, after pasting it into the same folder. The read and
            // the count, with an empty string filter, then both see exactly A.
            PdmWebDRPartMgr.PartAttachDocument(shaft2.id, s1.id, new List<long> { docA.id });
            Assert.Equal(new[] { "A" }, Names(PdmWebDRPartMgr.PartGetDocument(shaft2.id, s1.id, "")));
            Assert.Equal(1, PdmWebDRPartMgr.PartGetDocumentCount(shaft2.id, s1.id, ""));

            // The location tree runs upward. Its single root is Pin itself, and each node's
            // children are its container, so the folder nodes hang somewhere below Pin.
            BritezaGraphNode location = Assert.Single(PdmWebDRPartMgr.PartGetLocation(pin.entity.id));
            Assert.Equal(pin.entity.id, location.entity.id);
            // The root is wrapped in a new graph so GetNodesByClass can search the whole chain.
            // The first PdmFolder found is Pumps, and its child in this upward tree is Designs,
            // its own parent folder.
            BritezaGraphNode folder = new BritezaGraph { roots = { location } }.GetNodesByClass("PdmFolder")[0];
            Assert.Equal(pumps.entity.id, folder.entity.id);
            Assert.Equal(new[] { "Designs" }, Names(folder.children));
        }

        /// <summary>
        /// The four document managers, each run the same way.
        /// </summary>
        public class DocumentKind
        {
            /// <summary>
            /// Takes the new objects and the target folder. It returns a graph whose roots are the
            /// stored objects in input order; Documents relies on that order for x1 and x2.
            /// </summary>
            public Func<IList<BritezaObject>, BritezaObject, BritezaGraph> PasteReference;
            /// <summary>
            /// Folder id in, that folder's documents out. Every wrapper below fixes the parent
            /// class to "PdmFolder".
            /// </summary>
            public Func<long, IList<BritezaGraphNode>> Get;
            /// <summary>
            /// Folder id and changed object in; used to store the rename.
            /// </summary>
            public Func<long, BritezaObject, BritezaObject> Update;
            /// <summary>
            /// Document id in, containing nodes out. Every wrapper passes true as the second
            /// argument.
            /// </summary>
            public Func<long, IList<BritezaGraphNode>> GetLocation;
            /// <summary>
            /// Arguments are the source folder, the objects to move and the target folder.
            /// </summary>
            public Func<BritezaObject, IList<BritezaObject>, BritezaObject, BritezaGraph> PasteCut;
            /// <summary>
            /// Folder and objects in; after it, Reload no longer returns those objects.
            /// </summary>
            public Action<BritezaObject, IList<BritezaObject>> Delete;
            /// <summary>
            /// Ids in, stored objects out. Ids of deleted objects drop out of the answer instead of
            /// failing.
            /// </summary>
            public Func<IList<long>, IList<BritezaObject>> Reload;
        }

        /// <summary>
        /// Keys are both the InlineData values and the object type handed to Obj, so a key must be
        /// the class name itself. Lifecycles reuses this table to create its objects.
        /// </summary>
        public static readonly Dictionary<string, DocumentKind> s_dctKind = new Dictionary<string, DocumentKind>
        {
            ["PdmDocument"] = new DocumentKind
            {
                PasteReference = PdmWebDRDocumentMgr.DocumentPaste_Reference,
                Get = id => PdmWebDRDocumentMgr.DocumentGet(id, "PdmFolder"),
                Update = (id, o) => PdmWebDRDocumentMgr.DocumentUpdate(id, "PdmFolder", o),
                GetLocation = id => PdmWebDRDocumentMgr.DocumentGetLocation(id, true),
                PasteCut = PdmWebDRDocumentMgr.DocumentPaste_Cut,
                Delete = PdmWebDRDocumentMgr.DocumentDelete,
                Reload = PdmWebDRDocumentMgr.DocumentReload,
            },
            ["PdmDrawing"] = new DocumentKind
            {
                PasteReference = PdmWebDRDrawingMgr.DrawingPaste_Reference,
                Get = id => PdmWebDRDrawingMgr.DrawingGet(id, "PdmFolder"),
                Update = (id, o) => PdmWebDRDrawingMgr.DrawingUpdate(id, "PdmFolder", o),
                GetLocation = id => PdmWebDRDrawingMgr.DrawingGetLocation(id, true),
                PasteCut = PdmWebDRDrawingMgr.DrawingPaste_Cut,
                Delete = PdmWebDRDrawingMgr.DrawingDelete,
                Reload = PdmWebDRDrawingMgr.DrawingReload,
            },
            ["PdmDocument3D"] = new DocumentKind
            {
                PasteReference = PdmWebDRDocument3DMgr.Document3DPaste_Reference,
                Get = id => PdmWebDRDocument3DMgr.Document3DGet(id, "PdmFolder"),
                Update = (id, o) => PdmWebDRDocument3DMgr.Document3DUpdate(id, "PdmFolder", o),
                GetLocation = id => PdmWebDRDocument3DMgr.Document3DGetLocation(id, true),
                PasteCut = PdmWebDRDocument3DMgr.Document3DPaste_Cut,
                Delete = PdmWebDRDocument3DMgr.Document3DDelete,
                Reload = PdmWebDRDocument3DMgr.Document3DReload,
            },
            ["PdmDocumentCapp"] = new DocumentKind
            {
                PasteReference = PdmWebDRDocumentCappMgr.DocumentCappPaste_Reference,
                Get = id => PdmWebDRDocumentCappMgr.DocumentCappGet(id, "PdmFolder"),
                Update = (id, o) => PdmWebDRDocumentCappMgr.DocumentCappUpdate(id, "PdmFolder", o),
                GetLocation = id => PdmWebDRDocumentCappMgr.DocumentCappGetLocation(id, true),
                PasteCut = PdmWebDRDocumentCappMgr.DocumentCappPaste_Cut,
                Delete = PdmWebDRDocumentCappMgr.DocumentCappDelete,
                Reload = PdmWebDRDocumentCappMgr.DocumentCappReload,
            },
        };

        [Theory]
        [InlineData("PdmDocument")]
        [InlineData("PdmDrawing")]
        [InlineData("PdmDocument3D")]
        [InlineData("PdmDocumentCapp")]
        public void Documents(string _strType)
        {
            // Everything below goes through kind's delegates, so the four kinds share one sequence
            // of steps and assertions.
            DocumentKind kind = s_dctKind[_strType];
            BritezaObject folderF = PdmWebDRFolderMgr.FolderCreateFolder(0, Node("PdmFolder", "F")).entity;
            BritezaObject folderG = PdmWebDRFolderMgr.FolderCreateFolder(0, Node("PdmFolder", "G")).entity;
            BritezaGraph pasted = kind.PasteReference(new List<BritezaObject> { Obj(_strType, "X1"), Obj(_strType, "X2") }, folderF);
            BritezaObject x1 = pasted.roots[0].entity, x2 = pasted.roots[1].entity;
            Assert.Equal(new[] { "X1", "X2" }, Names(kind.Get(folderF.id)));

            x1.SetPropVal("Name", "X1-renamed");
            // The rename is stored through Update, and Reload at the end shows it was persisted,
            // not just changed in memory.
            kind.Update(folderF.id, x1);
            Assert.Equal(folderF.id, Assert.Single(kind.GetLocation(x1.id)).entity.id);

            // The cut moves X2: F keeps only the renamed X1 and G holds only X2.
            kind.PasteCut(folderF, new List<BritezaObject> { x2 }, folderG);
            Assert.Equal(new[] { "X1-renamed" }, Names(kind.Get(folderF.id)));
            Assert.Equal(new[] { "X2" }, Names(kind.Get(folderG.id)));

            kind.Delete(folderG, new List<BritezaObject> { x2 });
            // Reloading both ids yields only X1. This shows X2 was deleted outright, not just
            // unlinked from G, and that a missing id is skipped rather than raising.
            Assert.Equal(new[] { "X1-renamed" }, Names(kind.Reload(new List<long> { x1.id, x2.id })));
        }

        /// <summary>
        /// The four lifecycle managers, each run the same way.
        /// </summary>
        public class LifecycleKind
        {
            /// <summary>
            /// Objects in, checked-out nodes out.
            /// </summary>
            public Func<IList<BritezaObject>, IList<BritezaGraphNode>> Checkout;
            /// <summary>
            /// Lists the current user's checkouts as nodes whose parent node is the containing
            /// folder.
            /// </summary>
            public Func<IList<BritezaGraphNode>> GetCurrentUserCheckout;
            /// <summary>
            /// Maps each object's id to a path string that contains the object's name.
            /// </summary>
            public Func<IList<BritezaObject>, Dictionary<long, string>> GetCheckoutPathFiles;
            /// <summary>
            /// Takes the objects and a comment string; checked-in objects leave the current user's
            /// checkout list.
            /// </summary>
            public Func<IList<BritezaObject>, string, IList<BritezaObject>> Checkin;
            /// <summary>
            /// Cancelled objects also leave the current user's checkout list.
            /// </summary>
            public Func<IList<BritezaObject>, IList<BritezaObject>> CancelCheckout;
            /// <summary>
            /// Objects in, one node per released object out.
            /// </summary>
            public Func<IList<BritezaObject>, IList<BritezaGraphNode>> Release;
        }

        /// <summary>
        /// Keyed by the same type names as s_dctKind, so one InlineData value picks the matching
        /// entry from both tables.
        /// </summary>
        public static readonly Dictionary<string, LifecycleKind> s_dctLifecycle = new Dictionary<string, LifecycleKind>
        {
            ["PdmDocument"] = new LifecycleKind
            {
                Checkout = PdmWebDRDocumentLifeStateMgr.DocumentCheckout_Design,
                GetCurrentUserCheckout = PdmWebDRDocumentLifeStateMgr.DocumentGetCurrentUserCheckout,
                GetCheckoutPathFiles = PdmWebDRDocumentLifeStateMgr.DocumentGetCheckoutPathFiles,
                Checkin = PdmWebDRDocumentLifeStateMgr.DocumentCheckin_Design,
                CancelCheckout = PdmWebDRDocumentLifeStateMgr.DocumentCancelCheckout_Design,
                Release = PdmWebDRDocumentLifeStateMgr.DocumentRelease_Design,
            },
            ["PdmDrawing"] = new LifecycleKind
            {
                Checkout = PdmWebDRDrawingLifeStateMgr.DrawingCheckout_Design,
                GetCurrentUserCheckout = PdmWebDRDrawingLifeStateMgr.DrawingGetCurrentUserCheckout,
                GetCheckoutPathFiles = PdmWebDRDrawingLifeStateMgr.DrawingGetCheckoutPathFiles,
                Checkin = PdmWebDRDrawingLifeStateMgr.DrawingCheckin_Design,
                CancelCheckout = PdmWebDRDrawingLifeStateMgr.DrawingCancelCheckout_Design,
                Release = PdmWebDRDrawingLifeStateMgr.DrawingRelease_Design,
            },
            ["PdmDocument3D"] = new LifecycleKind
            {
                Checkout = PdmWebDRDocument3DLifeStateMgr.Document3DCheckout_Design,
                GetCurrentUserCheckout = PdmWebDRDocument3DLifeStateMgr.Document3DGetCurrentUserCheckout,
                GetCheckoutPathFiles = PdmWebDRDocument3DLifeStateMgr.Document3DGetCheckoutPathFiles,
                Checkin = PdmWebDRDocument3DLifeStateMgr.Document3DCheckin_Design,
                CancelCheckout = PdmWebDRDocument3DLifeStateMgr.Document3DCancelCheckout_Design,
                Release = PdmWebDRDocument3DLifeStateMgr.Document3DRelease_Design,
            },
            ["PdmDocumentCapp"] = new LifecycleKind
            {
                Checkout = PdmWebDRDocumentCappLifeStateMgr.DocumentCappCheckout_Design,
                GetCurrentUserCheckout = PdmWebDRDocumentCappLifeStateMgr.DocumentCappGetCurrentUserCheckout,
                GetCheckoutPathFiles = PdmWebDRDocumentCappLifeStateMgr.DocumentCappGetCheckoutPathFiles,
                Checkin = PdmWebDRDocumentCappLifeStateMgr.DocumentCappCheckin_Design,
                CancelCheckout = PdmWebDRDocumentCappLifeStateMgr.DocumentCappCancelCheckout_Design,
                Release = PdmWebDRDocumentCappLifeStateMgr.DocumentCappRelease_Design,
            },
        };

        [Theory]
        [InlineData("PdmDocument")]
        [InlineData("PdmDrawing")]
        [InlineData("PdmDocument3D")]
        [InlineData("PdmDocumentCapp")]
        public void Lifecycles(string _strType)
        {
            LifecycleKind kind = s_dctLifecycle[_strType];
            BritezaObject folderF = PdmWebDRFolderMgr.FolderCreateFolder(0, Node("PdmFolder", "F")).entity;
            // Objects are created through the document table for the same kind, since
            // LifecycleKind has no create delegate.
            BritezaGraph pasted = s_dctKind[_strType].PasteReference(new List<BritezaObject> { Obj(_strType, "X1"), Obj(_strType, "X2") }, folderF);
            BritezaObject x1 = pasted.roots[0].entity, x2 = pasted.roots[1].entity;

            kind.Checkout(new List<BritezaObject> { x1, x2 });
            IList<BritezaGraphNode> checkedOut = kind.GetCurrentUserCheckout();
            Assert.Equal(new[] { "X1", "X2" }, Names(checkedOut));
            // Every checked-out node's parent must be folder F of type PdmFolder. The tuple
            // comparison reports both values on a mismatch.
            Assert.All(checkedOut, n => Assert.Equal((folderF.id, "PdmFolder"), (n.parent.entity.id, n.parent.entity.type)));
            Dictionary<long, string> paths = kind.GetCheckoutPathFiles(new List<BritezaObject> { x1, x2 });
            // The path map is keyed by id, and each path must contain its object's name.
            Assert.Contains("X1", paths[x1.id]);
            Assert.Contains("X2", paths[x2.id]);

            // Check-in of X1 and cancel of X2 each remove one entry, so the list goes from two
            // entries to one, then to empty.
            kind.Checkin(new List<BritezaObject> { x1 }, "reviewed");
            Assert.Equal(new[] { "X2" }, Names(kind.GetCurrentUserCheckout()));
            kind.CancelCheckout(new List<BritezaObject> { x2 });
            Assert.Empty(kind.GetCurrentUserCheckout());

            // Release is applied to the checked-in X1 and returns exactly one node, for X1.
            Assert.Equal(x1.id, Assert.Single(kind.Release(new List<BritezaObject> { x1 })).entity.id);
        }

        [Fact]
        public void AllDocuments()
        {
            BritezaObject docD = Obj("PdmDocument", "D", 9001), docE = Obj("PdmDocument", "E", 9002), docFd = Obj("PdmDrawing", "Fd", 9003);
            WebInsertObjectMgr.InsertObject(new List<BritezaObject> { docD, docE, docFd });
            // Three checkouts across two kinds: two documents and one drawing.
            PdmWebDRDocumentLifeStateMgr.DocumentCheckout_Design(new List<BritezaObject> { docD, docE });
            PdmWebDRDrawingLifeStateMgr.DrawingCheckout_Design(new List<BritezaObject> { docFd });
            // The count spans all kinds and gives 3. MyCheckoutDoc filtered to PdmDocument gives
            // only D and E.
            Assert.Equal(3, PdmWebDRDocAllMgr.MyCheckoutDocCount());
            Assert.Equal(new[] { "D", "E" }, Names(PdmWebDRDocAllMgr.MyCheckoutDoc("PdmDocument")));
            // With both extra arguments set to 1, only the second of D and E comes back.
            Assert.Equal(new[] { "E" }, Names(PdmWebDRDocAllMgr.MyCheckoutDoc("PdmDocument", 1, 1)));

            // The link is one-way. Querying from D lists E and Fd, the reverse query from E lists
            // D, and cancelling removes only the cancelled target.
            PdmWebDRDocAllMgr.DocAllAssoicDocument(docD, new List<BritezaObject> { docE, docFd });
            Assert.Equal(new[] { "E", "Fd" }, Names(PdmWebDRDocAllMgr.DocAllQueryAssoicDocument(docD)));
            Assert.Equal(new[] { "D" }, Names(PdmWebDRDocAllMgr.DocAllQueryBeingAssoicDocument(docE)));
            PdmWebDRDocAllMgr.DocAllCancelAssoicDocument(docD, new List<BritezaObject> { docFd });
            Assert.Equal(new[] { "E" }, Names(PdmWebDRDocAllMgr.DocAllQueryAssoicDocument(docD)));

            // An unsaved object carrying only type and name serves as the query, and it finds the
            // stored E.
            Assert.Equal(new[] { "E" }, Names(PdmWebDRDocAllMgr.DocAllMultiQuery(new List<BritezaObject> { Obj("PdmDocument", "E") }, null, "PdmDocument")));

            BritezaGraphNode designs = PdmWebDRFolderMgr.FolderCreateFolder(0, Node("PdmFolder", "Designs"));
            BritezaGraphNode pumps = PdmWebDRFolderMgr.FolderCreateFolder(designs.entity.id, Node("PdmFolder", "Pumps"));
            BritezaGraph pasted = PdmWebDRFolderMgr.FolderPasteDocumentReference(pumps.entity.id, new List<BritezaGraphNode> { Node("PdmDocument", "Spec") });
            // Starting from Designs, the answer's single root is the subfolder Pumps, with the
            // pasted Spec as its child; Designs itself is not a root.
            BritezaGraphNode tree = Assert.Single(PdmWebDRDocAllMgr.DocAllCommonFolder(designs.entity).roots);
            Assert.Equal("Pumps", tree.entity.GetPropVal("Name"));
            Assert.Equal(new[] { "Spec" }, Names(tree.children));

            // Deleting the pasted roots by type empties Pumps, and its document count reads 0.
            PdmWebDRDocAllMgr.DocAllDelete(pumps.entity, pasted.roots, "PdmDocument");
            Assert.Equal(0, PdmWebDRFolderMgr.FolderGetDocumentCount(pumps.entity.id, ""));
        }

        [Fact]
        public void ESignature()
        {
            BritezaObject signer = Obj("SysUser", "U1", 9101);
            // This signer has a picture property, unlike the one in ErrorPathTests, so the
            // hand-signed write below can fetch a picture.
            signer.SetPropVal(BritezaPdmConstants.PROP_SIGNATURE_SIGNPICTURE, "blank.png");
            BritezaObject doc = Obj("PdmDocument", "D", 9102);
            WebInsertObjectMgr.InsertObject(new List<BritezaObject> { signer, doc });
            List<KeyValuePair<string, string>> items = new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>("图纸签名", "设计") };

            // With the hand-signed flag true and an extra text argument, the write returns a
            // single record.
            Assert.Single(PdmWebESignatureMgr.SignatureWrite(doc.id, doc.type, signer.id, "2026-12-14T10:30:00", items, true, "ok"));
            // The expected bytes are those of files/blank.png under the test output directory.
            byte[] served = File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "files", "blank.png"));
            // Both read methods get identical checks: one record, the signer's id, the time string
            // exactly as written, and a local picture file whose bytes equal the served file.
            foreach (IList<BritezaObject> records in new[] { PdmWebESignatureMgr.SignatureRead(doc.id, doc.type), PdmWebESignatureMgr.DocumentSignatureRead(doc.id, doc.type) })
            {
                BritezaObject record = Assert.Single(records);
                // The signer id comes back as a string, hence the ToString before comparing.
                Assert.Equal(signer.id.ToString(), record.GetPropVal("SignPersonID"));
                Assert.Equal("2026-12-14T10:30:00", record.GetPropVal("SignTime"));
                Assert.Equal(served, File.ReadAllBytes(record.GetPropVal(BritezaPdmConstants.PROP_SIGNATURE_SIGNPICTURE_PATHFILE)));
            }
            Assert.True(PdmWebESignatureMgr.SignatureEmpInfo(doc.id, doc.type, items));

            // A one-root graph with a user child goes through ESignature. The answer keeps the
            // shape and the names, and both entities return with positive ids.
            BritezaGraph graph = new BritezaGraph { roots = { Node("PdmDocument", "Sheet") } };
            graph.roots[0].children.Add(Node("SysUser", "Checker"));
            BritezaGraph signed = PdmWebESignatureMgr.ESignature(graph, "SignatureFlowSubmit");
            Assert.Equal("Checker", signed.roots[0].children[0].entity.GetPropVal("Name"));
            Assert.True(signed.roots[0].entity.id > 0 && signed.roots[0].children[0].entity.id > 0);
        }

        [Fact]
        public void CodeTool()
        {
            BritezaObject codeType = Obj("McsCodeType", "MAT", 5000009201);
            codeType.SetPropVal(BritezaMcsConstants.PROP_CODETYPE_MDMCLASS, "MdmMaterial");
            WebInsertObjectMgr.InsertObject(new List<BritezaObject> { codeType });
            // The inserted code type is the only one listed for use.
            Assert.Equal(new[] { "MAT" }, Names(McsWebCodeToolMgr.CodeTypeQueryForUse()));

            List<BritezaObject> materials = new List<BritezaObject> { Obj("MdmMaterial", "Steel"), Obj("MdmMaterial", "Copper") };
            // An empty string means every object's class has a code type. Otherwise the text names
            // the failing object, here Rubber.
            Assert.Equal("", McsWebCodeToolMgr.CodeApply_BatchVaild(materials));
            Assert.Contains("Rubber", McsWebCodeToolMgr.CodeApply_BatchVaild(new List<BritezaObject> { Obj("MdmRubber", "Rubber") }));

            IList<BritezaGraphNode> codes = McsWebCodeToolMgr.CodeApply_Batch(materials);
            // Each returned code node carries its material as its first child, in input order.
            Assert.Equal(new[] { "Steel", "Copper" }, codes.Select(n => n.children[0].entity.GetPropVal("Name")));

            IList<BritezaObject> found = McsWebCodeToolMgr.CodeQueryEx(codeType, null, null, true, false, false, false);
            Assert.Equal(new[] { "Steel", "Copper" }, Names(found));
            // The query returns the materials themselves. Each material's code property equals its
            // code's name, in the same order, and each display property shows the design state; a
            // release-only query returns nothing.
            Assert.Equal(codes.Select(n => n.entity.GetPropVal(BritezaMcsConstants.PROP_CODE_NAME)), found.Select(o => o.GetPropVal(BritezaPdmConstants.PROP_TEMPLATEENTITY_CODE)));
            Assert.All(found, o => Assert.Equal(BritezaMcsConstants.DESCRIPTION_CODE_STATE_DESIGN, o.GetPropVal(BritezaPdmConstants.PROP_TEMPLATEENTITY_CODESTATE_DISPLAY)));
            Assert.Empty(McsWebCodeToolMgr.CodeQueryEx(codeType, null, null, false, true, false, false));
        }

        [Fact]
        public void ErpIntegration()
        {
            BritezaGraphNode p101 = PdmWebDRProductClsMgr.ProductClsCreateProduct(0, Node("PdmProduct", "P-101"));
            BritezaGraphNode shaft = PdmWebDRProductMgr.ProductCreatePart(p101.entity.id, 0, Node("PlmPart", "Shaft"));

            PdmWebIntegrationERPPart.PartSendErp(shaft.entity);
            // An unsaved Shaft object with type and name only is enough to query. The single hit
            // has the id of the part that was sent.
            Assert.Equal(shaft.entity.id, Assert.Single(PdmWebIntegrationERPPart.PartQueryErp(Obj("PlmPart", "Shaft"))).id);

            BritezaObject snapshot = PdmWebDRProductMgr.ProductUpgradeBOM(p101.entity.id, 0, true);
            // The BOM is sent under the snapshot just created. The query by product name returns
            // the product as the single root, with Shaft below it.
            PdmWebIntegrationERPBom.BomSendErp(p101.entity, snapshot);
            BritezaGraphNode bom = Assert.Single(PdmWebIntegrationERPBom.BomQueryErp(Obj("PdmProduct", "P-101")).roots);
            Assert.Equal(p101.entity.id, bom.entity.id);
            Assert.Equal(new[] { "Shaft" }, Names(bom.children));
        }

        [Fact]
        public void DrsIntegrationSettings()
        {
            // The settings are saved and checked under the Designer login. For this role the
            // configuration check passes and the send check does not.
            Login("Designer");
            BritezaGraphNode cfg = Node("DrsServer", "Main");
            cfg.entity.SetPropVal("Url", "drs://main");
            // DrsCfgSave stores the node, and DrsCfgGet reads back its Url property, in contrast
            // to the empty node in ErrorPathTests.
            PdmWebIntegrationDrsCfg.DrsCfgSave(cfg);
            Assert.Equal("drs://main", PdmWebIntegrationDrsCfg.DrsCfgGet().entity.GetPropVal("Url"));
            Assert.True(PdmWebIntegrationDrsCfg.DrsCfgRightCheck());
            Assert.False(PdmWebIntegrationDrsCfg.DrsSendRightCheck());
        }

        [Fact]
        public void DrawingDispatchSchedules()
        {
            BritezaObject schedule = Obj("PdmTemplateDocSchdule", "Nightly", 9301);
            WebInsertObjectMgr.InsertObject(new List<BritezaObject> { schedule });
            // The folder is created under the schedule object itself, and the document is pasted
            // into that folder.
            BritezaObject folder = PdmWebDRFolderMgr.FolderCreate(schedule, Obj("PdmFolder", "Out"));
            PdmWebDRDocumentMgr.DocumentPaste_Reference(new List<BritezaObject> { Obj("PdmDocument", "Sheet") }, folder);

            Assert.Equal(new[] { "Nightly" }, Names(PDMWebTemplateDocSchdule.TemplateDocSchduleGet().roots));
            Assert.Equal(folder.id, Assert.Single(PDMWebTemplateDocSchdule.TemplateDocSchduleFolderGet(schedule).roots).entity.id);
            // Documents come back as roots directly, not nested under the schedule's folder.
            Assert.Equal(new[] { "Sheet" }, Names(PDMWebTemplateDocSchdule.TemplateDocSchduleFolderDocGet(schedule).roots));
        }

        [Fact]
        public void PdmCommonModules()
        {
            PdmWebCommonModuleMgr.FileTypeSaveInit(new List<BritezaObject> { Obj("PdmFileType", "dwg"), Obj("PdmFileType", "pdf") });
            Assert.Equal(new[] { "dwg", "pdf" }, Names(PdmWebCommonModuleMgr.FileTypeGet()));

            // CommonVoidCall and CommonCall pick the operation by its name string and pass
            // arguments as a name-to-value dictionary; the save and get round-trip the content.
            PdmWebCommonModuleMgr.CommonVoidCall("ConfigSave", new Dictionary<string, object> { ["filePath"] = "a.cfg", ["content"] = "x" });
            Assert.Equal("x", PdmWebCommonModuleMgr.CommonCall<string>("ConfigGet", new Dictionary<string, object> { ["filePath"] = "a.cfg" }));
            // With length 3, minimum 7 and maximum "9", the first code is 7 zero-padded to three
            // digits: "007". The maximum goes in as a string, the other numbers as ints.
            Assert.Equal("007", PdmWebCommonModuleMgr.CommonCall<string>("FlowCodeRequire", new Dictionary<string, object>
                { ["sceneName"] = "s", ["ruleType"] = 1, ["codeLen"] = 3, ["minCode"] = 7, ["maxCode"] = "9" }));
            BritezaGraphNode designs = PdmWebDRFolderMgr.FolderCreateFolder(0, Node("PdmFolder", "Designs"));
            PdmWebDRFolderMgr.FolderCreateFolder(designs.entity.id, Node("PdmFolder", "Pumps"));
            // With isAllLevel true, the folder read under Designs still returns just Pumps, since
            // that is its only descendant.
            Assert.Equal(new[] { "Pumps" }, Names(PdmWebCommonModuleMgr.CommonCall<IList<BritezaGraphNode>>("FolderGet",
                new Dictionary<string, object> { ["parentID"] = designs.entity.id, ["isAllLevel"] = true })));
            BritezaGraph echoed = PdmWebCommonModuleMgr.CommonCall<BritezaGraph>("SheetsRegister",
                new Dictionary<string, object> { ["sheets"] = new List<BritezaSerializeable> { Obj("PdmDrawing", "S1") } });
            // The sheet goes in as a serializable list, and the single root comes back with a
            // positive id.
            Assert.True(Assert.Single(echoed.roots).entity.id > 0);

            BritezaAddin addin = new BritezaAddin { type = "SysAddin" };
            addin.SetPropVal("Name", "Viewer");
            // The add-in is created by object and deleted by name; after the delete, the
            // configuration list is empty.
            PdmWebCommonModuleMgr.AddinCreate(addin);
            Assert.Equal(new[] { "Viewer" }, Names(PdmWebCommonModuleMgr.AddinGetCfg()));
            PdmWebCommonModuleMgr.AddinDelete("Viewer");
            Assert.Empty(PdmWebCommonModuleMgr.AddinGetCfg());
        }

        [Fact]
        public void SystemCommonModules()
        {
            // With length 5, minimum 1 and maximum "2", successive calls for one scene give
            // "00001" and then "00002". The third call passes the maximum and throws, so the
            // counter persists across calls for the same scene.
            Assert.Equal("00001", SysWebCommonModulesMgr.FlowCodeRequire("scene", 0, 5, 1, "2"));
            Assert.Equal("00002", SysWebCommonModulesMgr.FlowCodeRequire("scene", 0, 5, 1, "2"));
            Assert.ThrowsAny<Exception>(() => SysWebCommonModulesMgr.FlowCodeRequire("scene", 0, 5, 1, "2"));

            // The saved content reads back unchanged; here a role is set, unlike in
            // ErrorPathTests.
            SysWebCommonModulesMgr.ConfigSave("x.cfg", "content");
            Assert.Equal("content", SysWebCommonModulesMgr.ConfigGet("x.cfg"));

            WebInsertObjectMgr.InsertObject(new List<BritezaObject> { Obj("SysSignatureCfg", "审批", 9401), Obj("SysSignatureCfg", "会签", 9402) });
            Assert.Equal(2, SysWebCommonModulesMgr.SignatureCfgGet().Count);
            // Both inserted configurations are listed, and asking by the first one's name, with
            // null as the second argument, returns only id 9401.
            Assert.Equal(9401, Assert.Single(SysWebCommonModulesMgr.SignatureCfgGetItem("审批", null)).id);
        }

        [Fact]
        public void InsertObjects()
        {
            // The objects are inserted without explicit ids, and querying by type and name finds
            // both in input order.
            WebInsertObjectMgr.InsertObject(new List<BritezaObject> { Obj("PdmDocument", "Memo-a"), Obj("PdmDocument", "Memo-b") });
            IList<BritezaObject> found = PdmWebDRDocAllMgr.DocAllMultiQuery(
                new List<BritezaObject> { Obj("PdmDocument", "Memo-a"), Obj("PdmDocument", "Memo-b") }, null, "PdmDocument");
            Assert.Equal(new[] { "Memo-a", "Memo-b" }, Names(found));
        }

        [Fact]
        public void WorkflowMobileAppAndRelease()
        {
            // Logged out: each request must go out under the role handed to the manager.
            BritezaBaseLoginInfo.m_objCurUseRole = null;
            BritezaObject designer = Obj("SysRole", "Designer");
            // Each manager is built with the role object, and its method is bound as a delegate
            // with the same shape: graph and action name in, graph out.
            Func<BritezaGraph, string, BritezaGraph>[] calls =
            {
                new PdmWebWorkFlowMgr(designer).WorkFlow,
                new PdmWebMobileAppMgr(designer).MobileApp,
                new PdmWebDrawingAndReleaseMgr(designer).DrawingAndRelease,
            };
            foreach (Func<BritezaGraph, string, BritezaGraph> call in calls)
            {
                // A new graph is built for every call, so the ids checked below must have been
                // assigned by that call's manager.
                BritezaGraph graph = new BritezaGraph { roots = { Node("PdmDocument", "Root") } };
                graph.roots[0].children.Add(Node("PdmDocument", "Leaf"));
                BritezaGraph answer = call(graph, "SubmitFlow");
                BritezaGraphNode root = Assert.Single(answer.roots);
                BritezaGraphNode leaf = Assert.Single(root.children);
                Assert.Equal(("Root", "Leaf"), (root.entity.GetPropVal("Name"), leaf.entity.GetPropVal("Name")));
                // Both entities must come back with positive ids, and the root-and-leaf shape and
                // names must survive the trip.
                Assert.True(root.entity.id > 0 && leaf.entity.id > 0);
            }
        }
    }
}
