// Part of the plain stand-in for the product's middle tier (see Program.cs): one request, read as
// its snapshot, its parent(s) and its objects (see the generic rule in Rules.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using Briteza.Base.Object;

namespace MiddleTier
{
    public class Request
    {
        public JObject json;
        public string fun;
        public BritezaObject role;

        public long snapshot;
        public BritezaObject parent;
        public List<BritezaObject> parents = new List<BritezaObject>();
        /// <summary>the request's objects: list items, node entities, single objects</summary>
        public List<BritezaObject> objects = new List<BritezaObject>();
        /// <summary>every object the request carries, node descendants and parents included</summary>
        public List<BritezaObject> carried = new List<BritezaObject>();
        /// <summary>(parent, child) of every node the request sent</summary>
        public List<(BritezaObject parent, BritezaObject child)> nodeLinks = new List<(BritezaObject, BritezaObject)>();
        /// <summary>the first node, node list or graph the request sent</summary>
        public object shape;
        public long lastID;

        public Request(JObject _json, Store _store)
        {
            json = _json;
            fun = (string)_json["fun"] ?? "";
            role = Read<BritezaObject>("role");
            if (role == null || role.type == null)
            {
                throw new Exception("请求没有角色");
            }

            long lTarID = 0, lFirstID = 0;
            BritezaObject objTar = null;
            List<(string key, BritezaObject obj)> lstSingle = new List<(string, BritezaObject)>();
            foreach (JProperty prop in _json.Properties().Where(p => p.Name != "role" && p.Name != "fun"))
            {
                string strKey = prop.Name.ToLowerInvariant();
                bool bIDKey = strKey.EndsWith("id") || strKey.EndsWith("ids");
                bool bTarKey = strKey.Contains("tar") || strKey.Contains("des");
                JToken tok = prop.Value;
                if (tok.Type == JTokenType.Integer && bIDKey)
                {
                    long lID = (long)tok;
                    _store.SeeID(lID);
                    if (strKey.Contains("snapshot") || strKey.Contains("snid"))
                    {
                        snapshot = snapshot == 0 ? lID : snapshot;
                        continue;
                    }
                    lastID = lID;
                    if (lID > 0 && bTarKey && lTarID == 0) lTarID = lID;
                    else if (lID > 0 && lFirstID == 0) lFirstID = lID;
                }
                else if (tok is JArray arr && arr.Count > 0 && arr.All(t => t.Type == JTokenType.Integer) && bIDKey)
                {
                    List<BritezaObject> lstObj = arr.Select(t => _store.Load((long)t)).Where(o => o != null).ToList();
                    (strKey.Contains("parent") ? parents : objects).AddRange(lstObj);
                }
                else if (tok is JArray arrItem && arrItem.All(t => t is JObject))
                {
                    List<BritezaGraphNode> lstNode = new List<BritezaGraphNode>();
                    foreach (JObject item in arrItem)
                    {
                        if (item["entity"] != null)
                        {
                            BritezaGraphNode node = item.ToObject<BritezaGraphNode>();
                            lstNode.Add(node);
                            AddNode(node, null);
                        }
                        else if (IsObject(item))
                        {
                            BritezaObject obj = item.ToObject<BritezaObject>();
                            objects.Add(obj);
                            carried.Add(obj);
                        }
                    }
                    shape = shape ?? (lstNode.Count > 0 ? lstNode : null);
                }
                else if (tok is JObject jobj && jobj["roots"] != null)
                {
                    BritezaGraph graph = jobj.ToObject<BritezaGraph>();
                    shape = shape ?? graph;
                    graph.roots.ForEach(n => AddNode(n, null));
                }
                else if (tok is JObject jnode && jnode["entity"] != null)
                {
                    BritezaGraphNode node = jnode.ToObject<BritezaGraphNode>();
                    shape = shape ?? node;
                    AddNode(node, null);
                }
                else if (tok is JObject jsingle && IsObject(jsingle))
                {
                    BritezaObject obj = jsingle.ToObject<BritezaObject>();
                    _store.SeeID(obj.id);
                    carried.Add(obj);
                    if (obj.type == "SysSnapshot" && snapshot == 0) snapshot = obj.id;
                    else if (bTarKey && objTar == null) objTar = obj;
                    else lstSingle.Add((strKey, obj));
                }
            }

            // The parent: a "tar"/"des" param, else the first id, else the first single object.
            parent = lTarID > 0 ? _store.Load(lTarID) ?? new BritezaObject(lTarID, null)
                : objTar ?? (lFirstID > 0 ? _store.Load(lFirstID) ?? new BritezaObject(lFirstID, null) : lstSingle.Select(s => s.obj).FirstOrDefault());
            // A source parent is neither parent nor object.
            objects.AddRange(lstSingle.Where(s => s.obj != parent && !s.key.Contains("parent")).Select(s => s.obj));
        }

        public T Read<T>(string _strKey)
        {
            JToken tok = json[_strKey];
            return tok == null || tok.Type == JTokenType.Null ? default(T) : tok.ToObject<T>();
        }

        private static bool IsObject(JObject _jobj)
        {
            return _jobj["type"] != null && _jobj["id"] != null;
        }

        private void AddNode(BritezaGraphNode _node, BritezaObject _objParent)
        {
            if (_node.entity == null)
            {
                return;
            }
            carried.Add(_node.entity);
            if (_objParent == null)
            {
                objects.Add(_node.entity);
            }
            else
            {
                nodeLinks.Add((_objParent, _node.entity));
            }
            foreach (BritezaGraphNode nodeChild in _node.children ?? new List<BritezaGraphNode>())
            {
                AddNode(nodeChild, _node.entity);
            }
        }
    }
}
