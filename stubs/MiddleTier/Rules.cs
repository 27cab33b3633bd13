// Part of the plain stand-in for the product's middle tier (see Program.cs): the table of funs
// (funs.txt: fun name, reply kind and, where a rule needs one, a type) and the generic rule that
// answers every fun without a handler of its own (Handlers.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Briteza.Base.Object;

namespace MiddleTier
{
    public partial class Rules
    {
        private static readonly string[] s_arrReadWord = { "Get", "Query", "Read", "Load", "Find", "Match", "Valid", "Vaild", "Count", "Preview", "Try" };

        private readonly Store m_store;
        private readonly Dictionary<string, (string kind, string type)> m_dctFun = new Dictionary<string, (string, string)>();

        public Rules(Store _store)
        {
            m_store = _store;
            foreach (string strLine in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "funs.txt")))
            {
                string[] arrCol = strLine.Split('\t');
                if (arrCol.Length >= 2)
                {
                    m_dctFun[arrCol[0]] = (arrCol[1], arrCol.Length > 2 ? arrCol[2] : null);
                }
            }
            LoadRights();
        }

        /// <summary>
        /// A fun that is not in the table (a caller-chosen name) answers a Graph.
        /// </summary>
        public object Handle(Request _r)
        {
            (string kind, string type) info;
            if (!m_dctFun.TryGetValue(_r.fun, out info))
            {
                info = ("Graph", null);
            }
            bool bWrite = !IsRead(_r.fun);
            if (bWrite)
            {
                _r.carried.ForEach(m_store.Save);
                _r.nodeLinks.ForEach(l => m_store.Link(l.parent, l.child, _r.snapshot));
            }
            object objAnswer;
            return TryHandle(_r, info, out objAnswer) ? objAnswer : Generic(_r, info, bWrite);
        }

        /// <summary>
        /// A fun whose name holds a read word, or Check other than in Checkin/Checkout, saves nothing.
        /// </summary>
        private static bool IsRead(string _strFun)
        {
            return s_arrReadWord.Any(_strFun.Contains) || _strFun.Replace("Checkin", "").Replace("Checkout", "").Contains("Check");
        }

        private object Generic(Request _r, (string kind, string type) _info, bool _bWrite)
        {
            string strFun = _r.fun;
            bool bReverse = strFun.Contains("Being");
            List<BritezaObject> lstObj = _r.objects;
            object objShape = _r.shape;
            if (_bWrite)
            {
                if (strFun.Contains("Delete"))
                {
                    List<BritezaObject> lstDelete = lstObj.Count > 0 ? lstObj
                        : _r.lastID > 0 ? new List<BritezaObject> { new BritezaObject(_r.lastID, null) }
                        : _r.parent != null ? new List<BritezaObject> { _r.parent } : new List<BritezaObject>();
                    lstDelete.ForEach(o => m_store.Delete(o.id));
                }
                else if (strFun.Contains("Remove") || strFun.Contains("UnAttach") || (strFun.Contains("Cancel") && strFun.Contains("Assoic")))
                {
                    foreach (BritezaObject obj in _r.parent == null ? new List<BritezaObject>() : lstObj)
                    {
                        m_store.Unlink(bReverse ? obj.id : _r.parent.id, bReverse ? _r.parent.id : obj.id, _r.snapshot > 0 ? _r.snapshot : (long?)null);
                    }
                }
                else if (strFun.Contains("Cut"))
                {
                    foreach (BritezaObject obj in _r.parent == null ? new List<BritezaObject>() : lstObj)
                    {
                        m_store.Unlink(0, obj.id, null);
                        m_store.Link(_r.parent, obj, _r.snapshot);
                    }
                }
                else if (strFun.Contains("Copy"))
                {
                    lstObj = lstObj.Select(o => Copy(o, _r.parent, _r.snapshot)).ToList();
                    objShape = null;
                }
                else
                {
                    foreach (BritezaObject objParent in new[] { _r.parent }.Concat(_r.parents).Where(p => p != null))
                    {
                        lstObj.ForEach(o => m_store.Link(bReverse ? o : objParent, bReverse ? objParent : o, _r.snapshot));
                    }
                }
            }

            if (_info.kind == "Void")
            {
                return null;
            }
            if (_info.kind == "TreeCache")
            {
                return _r.json.Properties().Where(p => p.Name != "role" && p.Name != "fun").Select(p => p.Value).OfType<JObject>().FirstOrDefault();
            }
            if (_info.kind == "Bools")
            {
                return _r.objects.Select(m_store.Exists).ToList();
            }

            List<BritezaObject> lstAnswer = lstObj.Select(o => m_store.Load(o.id) ?? o).ToList();
            if (lstAnswer.Count == 0 && objShape == null)
            {
                bool bUp = strFun.Contains("Location") || strFun.Contains("ReferenceIn") || (bReverse && !_bWrite);
                if (m_store.Exists(_r.parent))
                {
                    lstAnswer = (bUp ? m_store.Parents(_r.parent.id) : m_store.Children(_r.parent.id, _r.snapshot))
                        .Where(o => _info.type == null || o.type == _info.type).ToList();
                    if (lstAnswer.Count == 0 && (_info.kind == "Object" || _info.kind == "Node"))
                    {
                        lstAnswer.Add(m_store.Load(_r.parent.id));
                    }
                }
                else if (_r.parent != null)
                {
                    lstAnswer = m_store.Match(_r.parent.type, _r.parent);
                }
                else if (_r.parents.Count > 0)
                {
                    lstAnswer = _r.parents.SelectMany(p => m_store.Children(p.id, _r.snapshot))
                        .Where(o => _info.type == null || o.type == _info.type).ToList();
                }
                else if (_info.type != null)
                {
                    lstAnswer = m_store.LoadAll(_info.type);
                }
            }

            // Nodes carry their linked children as deep as expandLevel asks, all levels for
            // isAllLevel and for a whole graph, else none.
            JToken tokLevel = _r.json["expandLevel"];
            int nDepth = tokLevel != null && tokLevel.Type == JTokenType.Integer ? (int)tokLevel - 1
                : (_r.json["isAllLevel"]?.Type == JTokenType.Boolean && (bool)_r.json["isAllLevel"]) || _info.kind == "Graph" ? int.MaxValue : 0;
            List<BritezaGraphNode> lstShape = objShape as List<BritezaGraphNode>
                ?? (objShape is BritezaGraphNode nodeSent ? new List<BritezaGraphNode> { nodeSent } : (objShape as BritezaGraph)?.roots);
            List<BritezaGraphNode> lstNode = lstShape ?? lstAnswer.Select(o => ToNode(o, nDepth, _r.snapshot)).ToList();
            switch (_info.kind)
            {
                case "Object": return lstAnswer.FirstOrDefault();
                case "Node": return lstNode.FirstOrDefault();
                case "Nodes": return lstNode;
                case "Graph": return objShape as BritezaGraph ?? new BritezaGraph { roots = lstNode };
                case "Count": return lstAnswer.Count;
                case "NodeLists": return new List<List<BritezaGraphNode>> { lstNode };
                case "DictLongObject": return lstAnswer.GroupBy(o => o.id).ToDictionary(g => g.Key, g => g.First());
                default: return lstAnswer;
            }
        }

        private BritezaObject Copy(BritezaObject _obj, BritezaObject _objParent, long _lSnapshotID)
        {
            BritezaObject objCopy = new BritezaObject(0, _obj.type) { props = new Dictionary<string, string>(_obj.props) };
            m_store.Save(objCopy);
            if (_objParent != null)
            {
                m_store.Link(_objParent, objCopy, _lSnapshotID);
            }
            return objCopy;
        }

        private BritezaGraphNode ToNode(BritezaObject _obj, int _nDepth, long _lSnapshotID, HashSet<long> _setPath = null)
        {
            BritezaGraphNode node = new BritezaGraphNode { entity = _obj };
            _setPath = _setPath ?? new HashSet<long>();
            if (_nDepth > 0 && _setPath.Add(_obj.id))
            {
                node.children = m_store.Children(_obj.id, _lSnapshotID).Where(c => !_setPath.Contains(c.id))
                    .Select(c => ToNode(c, _nDepth - 1, _lSnapshotID, _setPath)).ToList();
                _setPath.Remove(_obj.id);
            }
            return node;
        }
    }
}
