// A replacement of the maker's client framework (Briteza.Base), written from the calls in src/:
// the singleton base, the login role and the framework's own exception.
using System;
using Briteza.Base.Object;

namespace Briteza.Base.Global
{
    /// <summary>
    /// 单例基类
    /// </summary>
    public class SingletonBase<T> where T : new()
    {
        public static T Instance { get; } = new T();
    }

    public enum emErrorCodeLevel
    {
        Nomal
    }

    /// <summary>
    /// 框架异常
    /// </summary>
    public class ITMException : Exception
    {
        public ITMException(emErrorCodeLevel _emLevel, string _strMessage) : base(_strMessage)
        {
        }
    }
}

namespace Briteza.Base.CommonDataInfo
{
    /// <summary>
    /// 登录信息：登录时设置当前角色
    /// </summary>
    public class BritezaBaseLoginInfo
    {
        public static BritezaObject m_objCurUseRole;
    }
}

namespace Briteza.Base.DataHandler
{
    /// <summary>
    /// Named only by the "using Executive = ..." lines of src/.
    /// </summary>
    public class Executive
    {
    }
}
