// A replacement of the maker's client framework (Briteza.Base), written from the calls in src/:
// the data objects that travel between the client and the middle tier, as JSON.
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Briteza.Base.Object
{
    /// <summary>
    /// 可序列化对象的基类
    /// </summary>
    public class BritezaSerializeable
    {
    }

    /// <summary>
    /// 业务对象：类型、主键与属性集合
    /// </summary>
    public class BritezaObject : BritezaSerializeable
    {
        public long id;
        public string type;
        public Dictionary<string, string> props = new Dictionary<string, string>();

        public BritezaObject()
        {
        }

        public BritezaObject(long _lID, string _strType)
        {
            id = _lID;
            type = _strType;
        }

        /// <summary>
        /// 取属性值，不存在时为null
        /// </summary>
        public string GetPropVal(string _strName)
        {
            string strValue;
            return _strName != null && props.TryGetValue(_strName, out strValue) ? strValue : null;
        }

        public void SetPropVal(string _strName, string _strValue)
        {
            props[_strName] = _strValue;
        }

        public int GetIntPropVal(string _strName)
        {
            int nValue;
            return int.TryParse(GetPropVal(_strName), out nValue) ? nValue : 0;
        }

        public long GetLongPropVal(string _strName)
        {
            long lValue;
            return long.TryParse(GetPropVal(_strName), out lValue) ? lValue : 0;
        }

        public void SetLongPropVal(string _strName, long _lValue)
        {
            props[_strName] = _lValue.ToString();
        }

        /// <summary>
        /// 对象的键（类型与主键），用于错误信息
        /// </summary>
        public string GetKeyString()
        {
            return type + ":" + id;
        }
    }

    /// <summary>
    /// 图节点：实体与子节点；父节点链接不序列化
    /// </summary>
    public class BritezaGraphNode : BritezaSerializeable
    {
        public BritezaObject entity;
        public List<BritezaGraphNode> children = new List<BritezaGraphNode>();

        [JsonIgnore]
        public BritezaGraphNode parent;

        public void SetParentObjLink(BritezaGraphNode _nodeParent)
        {
            parent = _nodeParent;
        }

        /// <summary>
        /// 为下层所有节点设置父节点链接
        /// </summary>
        public void RecurseSetParent()
        {
            foreach (BritezaGraphNode nodeChild in children)
            {
                nodeChild.SetParentObjLink(this);
                nodeChild.RecurseSetParent();
            }
        }
    }

    /// <summary>
    /// 对象图
    /// </summary>
    public class BritezaGraph : BritezaSerializeable
    {
        public List<BritezaGraphNode> roots = new List<BritezaGraphNode>();

        /// <summary>
        /// 按深度优先顺序取实体为该类型的全部节点
        /// </summary>
        public List<BritezaGraphNode> GetNodesByClass(string _strType)
        {
            List<BritezaGraphNode> lstNode = new List<BritezaGraphNode>();
            Stack<BritezaGraphNode> stkNode = new Stack<BritezaGraphNode>(Enumerable.Reverse(roots));
            while (stkNode.Count > 0)
            {
                BritezaGraphNode node = stkNode.Pop();
                if (node.entity != null && node.entity.type == _strType)
                {
                    lstNode.Add(node);
                }
                foreach (BritezaGraphNode nodeChild in Enumerable.Reverse(node.children))
                {
                    stkNode.Push(nodeChild);
                }
            }
            return lstNode;
        }
    }

    /// <summary>
    /// 报表：每行为一组对象
    /// </summary>
    public class BritezaReport : BritezaSerializeable
    {
        public List<BritezaReportItem> items = new List<BritezaReportItem>();
    }

    public class BritezaReportItem : BritezaSerializeable
    {
        public List<BritezaObject> objs = new List<BritezaObject>();

        /// <summary>
        /// 取本行中该类的对象
        /// </summary>
        public BritezaObject GetBritezaObject(string _strClassName)
        {
            return objs.FirstOrDefault(o => o.type == _strClassName);
        }
    }

    public class BritezaTreeCache : BritezaSerializeable
    {
    }

    public class BritezaAddin : BritezaObject
    {
    }

    public class BritezaSignatureCfg : BritezaObject
    {
    }

    public class BritezaOrderItem : BritezaSerializeable
    {
    }

    public enum emGraphMergeMode
    {
    }

    public enum emInputReferenceMode
    {
    }
}
