// Part of the plain stand-in for the product's middle tier (see Program.cs): the funs whose
// answers the client reads closely get handlers of their own.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Briteza.Base.Object;
using Briteza.Pdm.Global;

namespace MiddleTier
{
    public partial class Rules
    {
        private const string SIGNATURE_CLASS = "SysSignature";
        private Dictionary<string, List<string>> m_dctRight;

        /// <summary>
        /// rights.json: role name -> the "module/accessPoint" rights it holds.
        /// </summary>
        private void LoadRights()
        {
            m_dctRight = JsonConvert.DeserializeObject<Dictionary<string, List<string>>>(
                File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "rights.json")));
        }

        private bool TryHandle(Request _r, (string kind, string type) _info, out object _objAnswer)
        {
            string strFun = _r.fun;
            _objAnswer = null;
            switch (strFun)
            {
                #region 公共模块
                case "ConfigSave":
                    m_store.SetKept("Config", _r.Read<string>("filePath"), _r.Read<string>("content") ?? "");
                    return true;
                case "ConfigGet":
                    _objAnswer = m_store.GetKept("Config", _r.Read<string>("filePath")) ?? "";
                    return true;
                case "FlowCodeRequire":
                    _objAnswer = FlowCodeRequire(_r);
                    return true;
                case "SignatureCfgGet":
                case "SignatureCfgGetItem":
                    string strItemName = _r.Read<string>("itemName");
                    _objAnswer = m_store.LoadAll(_info.type).Where(o => strItemName == null || o.GetPropVal("Name") == strItemName).ToList();
                    return true;
                case "CheckFunction":
                    string strRight = _r.Read<string>("module") + "/" + _r.Read<string>("accessPoint");
                    string strRole = _r.role.GetPropVal("Name");
                    List<string> lstRight;
                    bool bHeld = strRole != null && m_dctRight.TryGetValue(strRole, out lstRight) && lstRight.Contains(strRight);
                    _objAnswer = bHeld ? "" : "角色" + strRole + "没有权限" + strRight;
                    return true;
                case "ExecuteSql":
                    _objAnswer = m_store.ExecuteSql(_r.Read<string>("sql"));
                    return true;
                case "ReverseQueryObjectGraph":
                    _objAnswer = ReverseQueryObjectGraph(_r);
                    return true;
                #endregion

                #region 电子签名
                case "SignatureWrite":
                    _objAnswer = SignatureWrite(_r);
                    return true;
                case "SignatureRead":
                case "DocumentSignatureRead":
                    _objAnswer = Signatures(_r);
                    return true;
                case "SignatureEmpInfo":
                    _objAnswer = Signatures(_r).LastOrDefault() ?? new BritezaObject();
                    return true;
                #endregion

                #region 代码工具
                case "CodeApply_BatchVaild":
                    List<BritezaObject> lstNoType = _r.objects.Where(o => CodeType(o) == null).ToList();
                    _objAnswer = lstNoType.Count == 0 ? "" : "没有代码类型的数据：" + string.Join(", ", lstNoType.Select(o => o.GetKeyString() + " " + o.GetPropVal("Name")));
                    return true;
                case "CodeApply_Batch":
                    _objAnswer = _r.objects.Select(CodeApply).ToList();
                    return true;
                case "CodeQueryEx":
                    _objAnswer = CodeQueryEx(_r);
                    return true;
                case "CodeRuleGetItem":
                    _objAnswer = Named(_r.Read<string>("RuleName"));
                    return true;
                case "CodesRuleGetItem":
                    _objAnswer = (_r.Read<List<string>>("RuleNames") ?? new List<string>()).Distinct().ToDictionary(n => n, Named);
                    return true;
                case "MatchRuleNameFindRule_Batch":
                    _objAnswer = (_r.Read<List<string>>("MatchRuleNames") ?? new List<string>()).Distinct()
                        .Select(n => (name: n, rule: Named(n).FirstOrDefault())).Where(x => x.rule != null).ToDictionary(x => x.name, x => x.rule);
                    return true;
                case "MatchCodeSingle":
                    _objAnswer = _r.parent == null ? new List<BritezaObject>() : m_store.Match(_r.parent.type, _r.parent);
                    return true;
                #endregion

                #region ERP集成
                case "PartSendErp":
                    m_store.SetKept("ErpPart", _r.parent.id.ToString(), JsonConvert.SerializeObject(_r.parent));
                    return true;
                case "BomSendErp":
                    BritezaGraph graphBom = new BritezaGraph { roots = { ToNode(_r.parent, int.MaxValue, _r.snapshot) } };
                    m_store.SetKept("ErpBom", _r.parent.id.ToString(), JsonConvert.SerializeObject(graphBom));
                    return true;
                case "PartQueryErp":
                    _objAnswer = m_store.AllKept("ErpPart").Select(k => JsonConvert.DeserializeObject<BritezaObject>(k.value))
                        .Where(o => Holds(o, _r.parent)).ToList();
                    return true;
                case "BomQueryErp":
                    _objAnswer = m_store.AllKept("ErpBom").Select(k => JsonConvert.DeserializeObject<BritezaGraph>(k.value))
                        .FirstOrDefault(g => Holds(g.roots[0].entity, _r.parent)) ?? new BritezaGraph();
                    return true;
                #endregion

                #region 文档
                case "DocAllMultiQuery":
                    string strDocType = _r.Read<string>("docType");
                    _objAnswer = (_r.Read<List<BritezaObject>>("queryInfos") ?? new List<BritezaObject>())
                        .SelectMany(q => m_store.Match(string.IsNullOrEmpty(strDocType) ? q.type : strDocType, q))
                        .GroupBy(o => o.id).Select(g => g.First()).ToList();
                    return true;
                case "AddinDelete":
                    m_store.LoadAll(_info.type).Where(o => o.GetPropVal("Name") == _r.Read<string>("name")).ToList().ForEach(o => m_store.Delete(o.id));
                    return true;
                case "TemplateDocSchduleFolderDocGet":
                    _objAnswer = new BritezaGraph
                    {
                        roots = m_store.Children(_r.parent.id, 0).SelectMany(f => m_store.Children(f.id, 0)).Select(d => ToNode(d, 0, 0)).ToList()
                    };
                    return true;
                case "MyCheckoutDoc":
                case "MyCheckoutDocCount":
                    string strType = _r.Read<string>("doctype");
                    List<BritezaGraphNode> lstDoc = CheckedOut(_r, string.IsNullOrEmpty(strType) ? null : strType);
                    int nPageMax = _r.Read<int>("pagemax");
                    lstDoc = nPageMax > 0 ? lstDoc.Skip(_r.Read<int>("pageindex") * nPageMax).Take(nPageMax).ToList() : lstDoc;
                    _objAnswer = strFun == "MyCheckoutDocCount" ? (object)lstDoc.Count : lstDoc;
                    return true;
                #endregion
            }

            #region 生命周期
            if (strFun.EndsWith("GetCurrentUserCheckout"))
            {
                _objAnswer = CheckedOut(_r, _info.type);
                return true;
            }
            if (strFun.Contains("GetCheckoutPathFiles"))
            {
                _objAnswer = _r.objects.GroupBy(o => o.id).ToDictionary(g => g.Key, g => CheckoutPath(g.First()));
                return true;
            }
            if (strFun.Contains("GetCheckoutPathFile"))
            {
                _objAnswer = _r.parent == null ? null : CheckoutPath(_r.parent);
                return true;
            }
            if (strFun.Contains("CancelCheckout_") || (strFun.Contains("Checkin") && !IsRead(strFun)))
            {
                _r.objects.ForEach(o => m_store.SetKept("Checkout", o.id.ToString(), null));
                _objAnswer = Generic(_r, _info, true);
                return true;
            }
            if (strFun.Contains("Checkout_"))
            {
                _r.objects.ForEach(o => m_store.SetKept("Checkout", o.id.ToString(), RoleKey(_r.role) + "\n" + _r.Read<string>("computer")));
                _objAnswer = Generic(_r, _info, true);
                return true;
            }
            #endregion

            #region 快照
            BritezaObject objOwner = _r.parent;
            if (strFun.Contains("SetCurrentSnapshot"))
            {
                m_store.SetKept("CurrentSnapshot", objOwner.id.ToString(), _r.snapshot.ToString());
                return true;
            }
            if (strFun.Contains("GetCurrentSnapshot") || strFun.Contains("GetCurSnapshot"))
            {
                _objAnswer = CurrentSnapshot(objOwner);
                return true;
            }
            if (strFun.Contains("GetAllSnapshot"))
            {
                BritezaObject objCurrent = CurrentSnapshot(objOwner);
                _objAnswer = m_store.SnapshotsOf(objOwner.id).Concat(objCurrent == null ? new long[0] : new[] { objCurrent.id })
                    .Distinct().Select(m_store.Load).Where(o => o != null).ToList();
                return true;
            }
            if (strFun.Contains("UpgradeBOM"))
            {
                BritezaObject objSnapshot = new BritezaObject(0, "SysSnapshot");
                m_store.Save(objSnapshot);
                if (_r.Read<bool>("copyBOM"))
                {
                    m_store.CopyLinks(objOwner.id, _r.snapshot, objSnapshot.id);
                }
                m_store.SetKept("CurrentSnapshot", objOwner.id.ToString(), objSnapshot.id.ToString());
                _objAnswer = objSnapshot;
                return true;
            }
            if (strFun.Contains("DeleteBOM"))
            {
                m_store.DropLinks(objOwner.id, _r.snapshot);
                return true;
            }
            #endregion
            return false;
        }

        private static bool Holds(BritezaObject _obj, BritezaObject _objQuery)
        {
            return _objQuery != null && (string.IsNullOrEmpty(_objQuery.type) || _obj.type == _objQuery.type) && Store.Holds(_obj, _objQuery);
        }

        /// <summary>
        /// Saved objects of any type whose prop has the value.
        /// </summary>
        private List<BritezaObject> WithProp(string _strProp, string _strValue)
        {
            BritezaObject objSample = new BritezaObject();
            objSample.SetPropVal(_strProp, _strValue);
            return m_store.Match(null, objSample);
        }

        private List<BritezaObject> Named(string _strName)
        {
            return WithProp("Name", _strName);
        }

        private string FlowCodeRequire(Request _r)
        {
            string strScene = _r.Read<string>("sceneName");
            string strMax = _r.Read<string>("maxCode");
            string strLast = m_store.GetKept("FlowCode", strScene);
            long lNext = strLast == null ? _r.Read<long>("minCode") : long.Parse(strLast) + 1;
            if (!string.IsNullOrEmpty(strMax) && lNext > long.Parse(strMax))
            {
                throw new Exception("流水号已超过最大值" + strMax + "：" + strScene);
            }
            m_store.SetKept("FlowCode", strScene, lNext.ToString());
            return lNext.ToString().PadLeft(_r.Read<int>("codeLen"), '0');
        }

        private BritezaGraph ReverseQueryObjectGraph(Request _r)
        {
            long? lSnapshotID = _r.Read<BritezaObject>("objSnapshot") == null ? (long?)null : _r.snapshot;
            List<string> lstClass = _r.Read<List<string>>("linkClasses");
            List<string> lstStop = _r.Read<List<string>>("stopClasses") ?? new List<string>();
            bool bLinkAsNode = _r.Read<bool>("linkAsNode");
            HashSet<long> setPath = new HashSet<long>();
            Func<BritezaObject, bool, BritezaGraphNode> funUp = null;
            funUp = (obj, bStart) =>
            {
                BritezaGraphNode node = new BritezaGraphNode { entity = obj };
                if ((!bStart && lstStop.Contains(obj.type)) || !setPath.Add(obj.id))
                {
                    return node;
                }
                foreach ((long id, string linkClass, long parentID) link in m_store.LinksAbove(obj.id, lstClass, lSnapshotID))
                {
                    BritezaObject objParent = m_store.Load(link.parentID);
                    if (objParent != null)
                    {
                        BritezaGraphNode nodeParent = funUp(objParent, false);
                        node.children.Add(bLinkAsNode ? new BritezaGraphNode { entity = new BritezaObject(link.id, link.linkClass), children = { nodeParent } } : nodeParent);
                    }
                }
                setPath.Remove(obj.id);
                return node;
            };
            return new BritezaGraph { roots = { funUp(m_store.Load(_r.parent.id) ?? _r.parent, true) } };
        }

        #region 电子签名

        private List<BritezaObject> SignatureWrite(Request _r)
        {
            BritezaObject objTarget = new BritezaObject(_r.Read<long>("objID"), _r.Read<string>("objClass"));
            BritezaObject objSigner = m_store.Load(_r.Read<long>("signPersonID"));
            List<BritezaObject> lstRecord = new List<BritezaObject>();
            foreach (KeyValuePair<string, string> kvItem in _r.Read<List<KeyValuePair<string, string>>>("lstCfgNameItem") ?? new List<KeyValuePair<string, string>>())
            {
                BritezaObject objRecord = new BritezaObject(0, SIGNATURE_CLASS);
                objRecord.SetPropVal("CfgName", kvItem.Key);
                objRecord.SetPropVal("ItemName", kvItem.Value);
                objRecord.SetPropVal("SignPersonID", _r.Read<long>("signPersonID").ToString());
                objRecord.SetPropVal("SignTime", _r.Read<string>("signTime"));
                objRecord.SetPropVal("SignDescription", _r.Read<string>("signDescription"));
                objRecord.SetPropVal(BritezaPdmConstants.PROP_SIGNATURE_USE_PICTURE, _r.Read<bool>("handSign").ToString());
                objRecord.SetPropVal(BritezaPdmConstants.PROP_SIGNATURE_SIGNPICTURE, objSigner?.GetPropVal(BritezaPdmConstants.PROP_SIGNATURE_SIGNPICTURE) ?? "");
                m_store.Save(objRecord);
                m_store.Link(objTarget, objRecord, 0);
                lstRecord.Add(objRecord);
            }
            return lstRecord;
        }

        private List<BritezaObject> Signatures(Request _r)
        {
            return m_store.Children(_r.Read<long>("objID"), 0).Where(o => o.type == SIGNATURE_CLASS).ToList();
        }

        #endregion

        #region 代码工具

        /// <summary>
        /// The code type whose MDM class is the data object's type.
        /// </summary>
        private BritezaObject CodeType(BritezaObject _objData)
        {
            return WithProp(BritezaMcsConstants.PROP_CODETYPE_MDMCLASS, _objData.type).FirstOrDefault();
        }

        private BritezaGraphNode CodeApply(BritezaObject _objData)
        {
            BritezaObject objCodeType = CodeType(_objData);
            if (objCodeType == null)
            {
                throw new Exception("没有代码类型：" + _objData.GetKeyString());
            }
            int nSeq = m_store.Children(objCodeType.id, 0).Count(c => c.type == BritezaMcsConstants.CLASS_CODE) + 1;
            BritezaObject objCode = new BritezaObject(0, BritezaMcsConstants.CLASS_CODE);
            objCode.SetPropVal(BritezaMcsConstants.PROP_CODE_NAME, (objCodeType.GetPropVal("Name") ?? objCodeType.type) + nSeq.ToString("D4"));
            objCode.SetPropVal(BritezaMcsConstants.PROP_CODE_STATE, BritezaMcsConstants.VALUE_CODE_STATE_DESIGN.ToString());
            m_store.Save(objCode);
            m_store.Link(objCodeType, objCode, 0);
            m_store.Link(objCode, _objData, 0);
            return new BritezaGraphNode { entity = objCode, children = { new BritezaGraphNode { entity = _objData } } };
        }

        private BritezaReport CodeQueryEx(Request _r)
        {
            List<int> lstState = new List<int>();
            if (_r.Read<bool>("View_Design")) lstState.Add(BritezaMcsConstants.VALUE_CODE_STATE_DESIGN);
            if (_r.Read<bool>("View_Release")) lstState.Add(BritezaMcsConstants.VALUE_CODE_STATE_RELEASE);
            if (_r.Read<bool>("View_Obsolete")) lstState.Add(BritezaMcsConstants.VALUE_CODE_STATE_OBSOLETE);
            if (_r.Read<bool>("View_Audit")) lstState.Add(BritezaMcsConstants.VALUE_CODE_STATE_AUDIT);
            List<string> lstProp = _r.Read<List<string>>("filterProps") ?? new List<string>();
            List<string> lstValue = _r.Read<List<string>>("filterValues") ?? new List<string>();
            IEnumerable<BritezaReportItem> items = m_store.Children(_r.Read<long>("codeTypeID"), 0)
                .Where(c => c.type == BritezaMcsConstants.CLASS_CODE && lstState.Contains(c.GetIntPropVal(BritezaMcsConstants.PROP_CODE_STATE)))
                .Select(c => new BritezaReportItem { objs = { c, m_store.Children(c.id, 0).FirstOrDefault() } })
                .Where(i => i.objs[1] != null && lstProp.Select((p, n) => i.objs[1].GetPropVal(p) == (n < lstValue.Count ? lstValue[n] : null)).All(b => b));
            int nPageSize = _r.Read<int>("pageSize");
            items = nPageSize > 0 ? items.Skip(_r.Read<int>("pageIndex") * nPageSize).Take(nPageSize) : items;
            return new BritezaReport { items = items.ToList() };
        }

        #endregion

        #region 生命周期与快照

        private static string RoleKey(BritezaObject _objRole)
        {
            return _objRole.GetKeyString() + ":" + _objRole.GetPropVal("Name");
        }

        /// <summary>
        /// The documents the request's role has checked out, each carrying the id and type of what
        /// it is linked under.
        /// </summary>
        private List<BritezaGraphNode> CheckedOut(Request _r, string _strType)
        {
            List<BritezaGraphNode> lstNode = new List<BritezaGraphNode>();
            string strRoleKey = RoleKey(_r.role);
            foreach ((string name, string value) kept in m_store.AllKept("Checkout").Where(k => k.value.Split('\n')[0] == strRoleKey))
            {
                BritezaObject objDoc = m_store.Load(long.Parse(kept.name));
                if (objDoc != null && (_strType == null || objDoc.type == _strType))
                {
                    BritezaObject objParent = m_store.Parents(objDoc.id).FirstOrDefault();
                    if (objParent != null)
                    {
                        objDoc.SetLongPropVal("*ParentID*", objParent.id);
                        objDoc.SetPropVal("*ParentType*", objParent.type);
                    }
                    lstNode.Add(new BritezaGraphNode { entity = objDoc });
                }
            }
            return lstNode;
        }

        private string CheckoutPath(BritezaObject _objDoc)
        {
            BritezaObject objDoc = m_store.Load(_objDoc.id) ?? _objDoc;
            return "Checkout/" + objDoc.id + "/" + objDoc.GetPropVal("Name");
        }

        private BritezaObject CurrentSnapshot(BritezaObject _objOwner)
        {
            string strID = m_store.GetKept("CurrentSnapshot", _objOwner.id.ToString());
            return strID == null ? null : m_store.Load(long.Parse(strID));
        }

        #endregion
    }
}
