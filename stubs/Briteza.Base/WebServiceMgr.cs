// A replacement of the maker's client framework (Briteza.Base), written from the calls in src/:
// SQL and reverse graph queries, asked of the middle tier's CommonModules entry.
using System.Collections.Generic;
using Briteza.Base.CommonDataInfo;
using Briteza.Base.Global;
using Briteza.Base.Object;
using Briteza.Base.WebService;

namespace Briteza.Base.WebServiceMgr
{
    /// <summary>
    /// 执行SQL；每行为一个对象，列名小写为属性名
    /// </summary>
    public class WebExecuteSqlMgr
    {
        private readonly BritezaObject m_objRole;

        /// <summary>
        /// 角色为null时使用当前登录角色
        /// </summary>
        public WebExecuteSqlMgr(BritezaObject _objRole)
        {
            m_objRole = _objRole ?? BritezaBaseLoginInfo.m_objCurUseRole;
        }

        public IList<BritezaObject> ExecuteSql(string _strDatabase, string _strSql)
        {
            WebParamCreator objCreator = new WebParamCreator(m_objRole);
            objCreator.AddString("fun", "ExecuteSql");
            objCreator.AddString("database", _strDatabase);
            objCreator.AddString("sql", _strSql);
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<IList<BritezaObject>>("Briteza.Web.Base.dll",
                "Briteza.Web.Base.Invoke", "CommonModules", objCreator.ToJson());
        }
    }

    /// <summary>
    /// 对象图查询
    /// </summary>
    public class WebQueryMgr
    {
        private readonly BritezaObject m_objRole;

        /// <summary>
        /// 角色为null时使用当前登录角色
        /// </summary>
        public WebQueryMgr(BritezaObject _objRole)
        {
            m_objRole = _objRole ?? BritezaBaseLoginInfo.m_objCurUseRole;
        }

        /// <summary>
        /// 反向查询：从起始对象沿给定关系类向上到其所属的全部对象；
        /// _lstStopClass中的类不再向上；_bLinkAsNode为true时每个关系为一个节点
        /// </summary>
        public BritezaGraph ReverseQueryObjectGraph(BritezaObject _objSnapshot, BritezaObject _objStart,
            IList<string> _lstLinkClass, IList<string> _lstStopClass, bool _bLinkAsNode)
        {
            WebParamCreator objCreator = new WebParamCreator(m_objRole);
            objCreator.AddString("fun", "ReverseQueryObjectGraph");
            objCreator.AddSerializeableObject("objSnapshot", _objSnapshot);
            objCreator.AddSerializeableObject("objFrom", _objStart);
            objCreator.AddStringList("linkClasses", _lstLinkClass);
            objCreator.AddStringList("stopClasses", _lstStopClass);
            objCreator.AddBool("linkAsNode", _bLinkAsNode);
            return SingletonBase<AppInvoke>.Instance.POSTMiddleModel<BritezaGraph>("Briteza.Web.Base.dll",
                "Briteza.Web.Base.Invoke", "CommonModules", objCreator.ToJson());
        }
    }
}
