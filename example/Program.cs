// A short caller of the library: it logs in, reaches the middle tier named by BRITEZA_MIDDLE_URL
// (the stand-in of stubs/MiddleTier) and runs a few jobs, printing what comes back.
using System;
using System.Collections.Generic;
using Briteza.Base.CommonDataInfo;
using Briteza.Base.Object;
using Briteza.Base.WebService;
using Briteza.Pdm.WebServiceMgr;

namespace Briteza.Pdm.WebServiceMgr.Example
{
    /// <summary>
    /// Runs one fixed sequence of calls and prints each result: it builds a folder tree, pastes and
    /// checks out two documents, then saves and reads back the DRS settings and checks both DRS
    /// rights.
    /// </summary>
    public class Program
    {
        /// <summary>
        /// Builds an object with id 0 and a single Name property; the ids used later in Main are
        /// always read from the objects the calls return, never from these.
        /// </summary>
        private static BritezaObject Obj(string _strType, string _strName)
        {
            BritezaObject obj = new BritezaObject(0, _strType);
            obj.SetPropVal("Name", _strName);
            return obj;
        }

        /// <summary>
        /// Formats an object as its name followed by its type and id, e.g. a PdmFolder named
        /// Designs with id 5 prints as "Designs (PdmFolder:5)".
        /// </summary>
        private static string Show(BritezaObject _obj)
        {
            return _obj.GetPropVal("Name") + " (" + _obj.GetKeyString() + ")";
        }

        public static void Main()
        {
            // Log in as a role of stubs/MiddleTier/rights.json.
            BritezaBaseLoginInfo.m_objCurUseRole = Obj("SysRole", "Designer");
            Console.WriteLine("Middle tier: " + AppInvoke.MiddleUrl);

            // The first folder is created under parent id 0, and the id of the returned Designs
            // entity becomes the parent of Pumps and Valves, so these three calls must run in this
            // order.
            BritezaGraphNode designs = PdmWebDRFolderMgr.FolderCreateFolder(0, new BritezaGraphNode { entity = Obj("PdmFolder", "Designs") });
            BritezaGraphNode pumps = PdmWebDRFolderMgr.FolderCreateFolder(designs.entity.id, new BritezaGraphNode { entity = Obj("PdmFolder", "Pumps") });
            PdmWebDRFolderMgr.FolderCreateFolder(designs.entity.id, new BritezaGraphNode { entity = Obj("PdmFolder", "Valves") });
            Console.WriteLine("Folder tree under " + Show(designs.entity) + ":");
            // Reads back the subfolders of Designs, where Pumps and Valves were just created.
            foreach (BritezaGraphNode node in PdmWebDRFolderMgr.FolderGetSubFolder(designs.entity.id))
            {
                Console.WriteLine("  " + Show(node.entity));
            }

            // Pastes two new documents into Pumps, and the next line reads roots[0] and roots[1],
            // so the returned graph must have at least two roots or indexing throws.
            BritezaGraph pasted = PdmWebDRDocumentMgr.DocumentPaste_Reference(
                new List<BritezaObject> { Obj("PdmDocument", "Pump housing"), Obj("PdmDocument", "Pump shaft") }, pumps.entity);
            List<BritezaObject> docs = new List<BritezaObject> { pasted.roots[0].entity, pasted.roots[1].entity };
            // The checkout happens before the current user's checkout list is read below.
            PdmWebDRDocumentLifeStateMgr.DocumentCheckout_Design(docs);
            Console.WriteLine("Checked out by me:");
            foreach (BritezaGraphNode node in PdmWebDRDocumentLifeStateMgr.DocumentGetCurrentUserCheckout())
            {
                // node.parent is dereferenced here, so a returned node without a parent link would
                // throw a NullReferenceException.
                Console.WriteLine("  " + Show(node.entity) + " in " + node.parent.entity.GetKeyString());
            }

            // The settings are saved and then fetched again, so the printed Url comes from the
            // object returned by DrsCfgGet, not from the local cfg.
            BritezaGraphNode cfg = new BritezaGraphNode { entity = Obj("DrsServer", "Main") };
            cfg.entity.SetPropVal("Url", "drs://main");
            PdmWebIntegrationDrsCfg.DrsCfgSave(cfg);
            BritezaObject objSaved = PdmWebIntegrationDrsCfg.DrsCfgGet().entity;
            Console.WriteLine("DRS settings: " + Show(objSaved) + " Url=" + objSaved.GetPropVal("Url"));
            // Both right checks run for the role set at the start of Main.
            Console.WriteLine("DRS settings right: " + PdmWebIntegrationDrsCfg.DrsCfgRightCheck());
            Console.WriteLine("DRS send right: " + PdmWebIntegrationDrsCfg.DrsSendRightCheck());
        }
    }
}
