/*
 * Tests that drive the web service managers into their refusal and empty-result branches: missing
 * parents, signatures without a picture, settings never saved, no checkouts, code-state filters,
 * parts outside any folder, and error answers. Each test builds its own data through the same
 * managers it checks, using the Node, Obj, Names and Login helpers inherited from MiddleTierTest.
 * It then asserts a thrown exception, often matched by a fragment of its message, or an empty or
 * null result. Several tests first run the working case, so the failing case differs from it in
 * one input only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Briteza.Base.CommonDataInfo;
using Briteza.Base.Global;
using Briteza.Base.Object;
using Briteza.Pdm.Global;
using Briteza.Pdm.WebServiceMgr;
using Xunit;

namespace Briteza.Pdm.WebServiceMgr.Tests
{
    /// <summary>
    /// The branches and error paths the jobs rest on, each where the library's own code decides.
    /// </summary>
    public class ErrorPathTests : MiddleTierTest
    {
        /// <summary>
        /// Both an empty parent list and a null one throw ITMException. The last call passes the
        /// same snapshot with a real folder and succeeds, so the throws come from the missing
        /// parents and not from the snapshot.
        /// </summary>
        [Fact]
        public void PartBatchGetNeedsParents()
        {
            // The snapshot exists only in memory with id 1 and is never inserted. That is enough
            // for the calls below, which only need a snapshot argument.
            BritezaObject snapshot = new BritezaObject(1, "SysSnapshot");
            Assert.Throws<ITMException>(() => PdmWebDRPartMgr.PartBatchGet(new List<BritezaObject>(), snapshot));
            Assert.Throws<ITMException>(() => PdmWebDRPartMgr.PartBatchGet(null, snapshot));

            // Parent id 0 makes a top-level folder. PartAdd puts Shaft under it for this snapshot,
            // which is why the batch read returns exactly one name.
            BritezaGraphNode folder = PdmWebDRFolderMgr.FolderCreateFolder(0, Node("PdmFolder", "Pumps"));
            PdmWebDRPartMgr.PartAdd(folder.entity, snapshot, new List<BritezaGraphNode> { Node("PlmPart", "Shaft") });
            Assert.Equal(new[] { "Shaft" }, Names(PdmWebDRPartMgr.PartBatchGet(new List<BritezaObject> { folder.entity }, snapshot)));
        }

        [Fact]
        public void PictureSignatureNeedsThePicture()
        {
            // Unlike the signer in JobTests.ESignature, this signer is inserted with no signature
            // picture property. The only thing that changes between the two writes below is the
            // hand-signed flag, the last argument.
            BritezaObject signer = Obj("SysUser", "U2", 9501), doc = Obj("PdmDocument", "D", 9502);
            WebInsertObjectMgr.InsertObject(new List<BritezaObject> { signer, doc });
            // The same item list goes to the writes and to SignatureEmpInfo, so the check looks at
            // exactly the items just written.
            List<KeyValuePair<string, string>> items = new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>("图纸签名", "校对") };

            // A signature that is not hand-signed needs no picture and downloads none.
            PdmWebESignatureMgr.SignatureWrite(doc.id, doc.type, signer.id, "2026-12-14", items, false);
            // With the flag false, the read gives one record whose picture path property is null,
            // and SignatureEmpInfo still reports true.
            Assert.Null(Assert.Single(PdmWebESignatureMgr.SignatureRead(doc.id, doc.type)).GetPropVal(BritezaPdmConstants.PROP_SIGNATURE_SIGNPICTURE_PATHFILE));
            Assert.True(PdmWebESignatureMgr.SignatureEmpInfo(doc.id, doc.type, items));

            // Writing again with the flag true asks for the signer's picture, which is absent.
            // From here on, both read paths fail and SignatureEmpInfo turns false.
            PdmWebESignatureMgr.SignatureWrite(doc.id, doc.type, signer.id, "2026-12-14", items, true);
            // Assert.Throws<Exception> matches only the exact Exception type, not a subclass, so
            // both reads must raise a plain Exception carrying this message fragment.
            Assert.Contains("记录图片信息为空", Assert.Throws<Exception>(() => PdmWebESignatureMgr.SignatureRead(doc.id, doc.type)).Message);
            Assert.Contains("记录图片信息为空", Assert.Throws<Exception>(() => PdmWebESignatureMgr.DocumentSignatureRead(doc.id, doc.type)).Message);
            Assert.False(PdmWebESignatureMgr.SignatureEmpInfo(doc.id, doc.type, items));
        }

        [Fact]
        public void DrsCfgGetWithNothingSavedGivesAnEmptyNode()
        {
            // With nothing saved, a node still comes back, but its entity is null and it has no
            // children. Callers must check entity before reading properties, as
            // DrsIntegrationSettings does only after a save.
            BritezaGraphNode cfg = PdmWebIntegrationDrsCfg.DrsCfgGet();
            Assert.Null(cfg.entity);
            Assert.Empty(cfg.children);
        }

        [Fact]
        public void GetCurrentUserCheckoutWithNothingCheckedOutIsEmpty()
        {
            // Parent id 0 again gives a top-level folder; only its entity is kept, as the paste
            // target.
            BritezaObject folder = PdmWebDRFolderMgr.FolderCreateFolder(0, Node("PdmFolder", "F")).entity;
            // The paste returns a graph whose first root holds the stored document, and that
            // document is what gets checked out.
            BritezaObject doc = PdmWebDRDocumentMgr.DocumentPaste_Reference(new List<BritezaObject> { Obj("PdmDocument", "X") }, folder).roots[0].entity;
            PdmWebDRDocumentLifeStateMgr.DocumentCheckout_Design(new List<BritezaObject> { doc });

            // The checkout happens before Login switches the current user. The query after the
            // switch returns nothing, so the answer depends on who is logged in when the query
            // runs, not merely on some checkout existing.
            Login("Designer");
            Assert.Empty(PdmWebDRDocumentLifeStateMgr.DocumentGetCurrentUserCheckout());
        }

        [Fact]
        public void CodeQueryExNamesTheStateOfEachView()
        {
            // The code type must name MdmMaterial as its class before the batch apply. A class
            // with no code type makes CodeApply_Batch fail, as
            // AnErrorAnswerReachesTheCallerAsAnException shows.
            BritezaObject codeType = Obj("McsCodeType", "MAT", 9601);
            codeType.SetPropVal(BritezaMcsConstants.PROP_CODETYPE_MDMCLASS, "MdmMaterial");
            WebInsertObjectMgr.InsertObject(new List<BritezaObject> { codeType });
            // One code node comes back per material, in input order, so codes[i] lines up with
            // states[i] in the loop below.
            IList<BritezaGraphNode> codes = McsWebCodeToolMgr.CodeApply_Batch(new List<BritezaObject>
                { Obj("MdmMaterial", "Design"), Obj("MdmMaterial", "Release"), Obj("MdmMaterial", "Obsolete"), Obj("MdmMaterial", "Audit") });
            int[] states = { BritezaMcsConstants.VALUE_CODE_STATE_DESIGN, BritezaMcsConstants.VALUE_CODE_STATE_RELEASE, BritezaMcsConstants.VALUE_CODE_STATE_OBSOLETE, BritezaMcsConstants.VALUE_CODE_STATE_AUDIT };
            // The loop runs over codes.Count but indexes states, so it relies on exactly four
            // codes coming back; more would run past the end of the array.
            for (int i = 0; i < codes.Count; i++)
            {
                // The state is stored as the string form of the integer constant.
                codes[i].entity.SetPropVal(BritezaMcsConstants.PROP_CODE_STATE, states[i].ToString());
            }
            // This second insert writes the changed states. CodeTool shows freshly applied codes
            // answer only the design view, so without this write the release, obsolete and audit
            // views would find nothing.
            WebInsertObjectMgr.InsertObject(codes.Select(n => n.entity).ToList());

            // The flags are design, release, obsolete and audit, in that order, and the two middle
            // query arguments are left null. The result is "Name:display". For example,
            // view(false, true, false, false) must return "Release:" followed by the release
            // description.
            Func<bool, bool, bool, bool, string> view = (bDesign, bRelease, bObsolete, bAudit) =>
            {
                // Assert.Single fails if a filter lets more than one record through, so each
                // single-flag view must select exactly its own state. The Name read here is the
                // material's, as in CodeTool.
                BritezaObject found = Assert.Single(McsWebCodeToolMgr.CodeQueryEx(codeType, null, null, bDesign, bRelease, bObsolete, bAudit));
                return found.GetPropVal("Name") + ":" + found.GetPropVal(BritezaPdmConstants.PROP_TEMPLATEENTITY_CODESTATE_DISPLAY);
            };
            Assert.Equal("Design:" + BritezaMcsConstants.DESCRIPTION_CODE_STATE_DESIGN, view(true, false, false, false));
            Assert.Equal("Release:" + BritezaMcsConstants.DESCRIPTION_CODE_STATE_RELEASE, view(false, true, false, false));
            Assert.Equal("Obsolete:" + BritezaMcsConstants.DESCRIPTION_CODE_STATE_OBSOLETE, view(false, false, true, false));
            Assert.Equal("Audit:" + BritezaMcsConstants.DESCRIPTION_CODE_STATE_AUDIT, view(false, false, false, true));
        }

        [Fact]
        public void PartGetLocationOfAPartInNoFolderIsEmpty()
        {
            // The product sits at the top level and the part hangs under the product, not under a
            // folder. The location query therefore has no folder to report.
            BritezaGraphNode product = PdmWebDRProductClsMgr.ProductClsCreateProduct(0, Node("PdmProduct", "P-101"));
            BritezaGraphNode loose = PdmWebDRProductMgr.ProductCreatePart(product.entity.id, 0, Node("PlmPart", "Loose"));
            Assert.Empty(PdmWebDRPartMgr.PartGetLocation(loose.entity.id));

            // Linked under a part, but that part reaches no folder.
            BritezaGraphNode pin = PdmWebDRPartMgr.PartCreatePart(loose.entity.id, 0, Node("PlmPart", "Pin"));
            // Pin is created under Loose with snapshot 0, and its location is still empty. Compare
            // JobTests.Parts, where the parent part lies in a folder and the location reaches it.
            Assert.Empty(PdmWebDRPartMgr.PartGetLocation(pin.entity.id));
        }

        [Fact]
        public void AnErrorAnswerReachesTheCallerAsAnException()
        {
            // No code type exists for MdmRubber, so the batch apply throws. ThrowsAny accepts any
            // exception type, so only the message fragment is pinned. CodeTool shows the
            // validating call reports the same case as text instead of throwing.
            Assert.Contains("没有代码类型", Assert.ThrowsAny<Exception>(() => McsWebCodeToolMgr.CodeApply_Batch(new List<BritezaObject> { Obj("MdmRubber", "Rubber") })).Message);

            // This static field is read by every manager call in the process, so ConfigSave runs
            // here with no role. The same call succeeds in SystemCommonModules, where a role is
            // set.
            BritezaBaseLoginInfo.m_objCurUseRole = null;
            Assert.Contains("没有角色", Assert.ThrowsAny<Exception>(() => SysWebCommonModulesMgr.ConfigSave("x.cfg", "x")).Message);
        }
    }
}
