/*
 * Copies a string-to-object dictionary into a WebParamCreator, choosing the typed Add method from
 * each value's runtime type. CommonCall and CommonVoidCall use it to forward arguments built by
 * the caller.
 */
using Briteza.Base.WebService;
using Briteza.Base.Object;
using System.Collections.Generic;

namespace Briteza.Pdm.WebServiceMgr
{
    /// <summary>
    /// 参数格式化辅助类
    /// </summary>
    public class WebParamHelper
    {
        public static void SetCommonParam(ref WebParamCreator _paramCreater,Dictionary<string, object> _dctParam)
        {
            // A null or empty dictionary adds nothing, leaving the creator as it was.
            if (_dctParam != null && _dctParam.Count > 0)
            {
                foreach (KeyValuePair<string,object> v in _dctParam)
                {
                    // Boxed scalars match only their exact type: an entry holding 5 goes through
                    // AddInt and 5L through AddLong, while 5f (a float), a short or a decimal
                    // matches no branch and is not sent. Null values match no test either.
                    if (v.Value is bool)
                    {
                        _paramCreater.AddBool(v.Key, (bool)v.Value);
                    }
                    else if (v.Value is int)
                    {
                        _paramCreater.AddInt(v.Key, (int)v.Value);
                    }
                    else if (v.Value is double)
                    {
                        _paramCreater.AddDouble(v.Key, (double)v.Value);
                    }
                    else if (v.Value is long)
                    {
                        _paramCreater.AddLong(v.Key, (long)v.Value);
                    }
                    else if (v.Value is string)
                    {
                        _paramCreater.AddString(v.Key, v.Value.ToString());
                    }

                    // Checked separately from the scalar chain, so each value is still tested
                    // against every group below even after a scalar match.
                    if (v.Value is BritezaSerializeable)
                    {
                        _paramCreater.AddSerializeableObject(v.Key, v.Value as BritezaSerializeable);
                    }
                    // List tests match only on the exact generic type; for example, a
                    // List<BritezaObject> does not match List<BritezaSerializeable>.
                    if (v.Value is List<bool>)
                    {
                        _paramCreater.AddBoolList(v.Key, v.Value as List<bool>);
                    }
                    else if (v.Value is List<int>)
                    {
                        _paramCreater.AddIntList(v.Key, v.Value as List<int>);
                    }
                    else if (v.Value is List<double>)
                    {
                        _paramCreater.AddDoubleList(v.Key, v.Value as List<double>);
                    }
                    // List<long> and List<string> are tested in their own if statements rather
                    // than in the else-if chain above, but a value's type can derive from only one
                    // List<T>, so at most one list method runs.
                    if (v.Value is List<long>)
                    {
                        _paramCreater.AddLongList(v.Key, v.Value as List<long>);
                    }
                    if (v.Value is List<string>)
                    {
                        _paramCreater.AddStringList(v.Key, v.Value as List<string>);
                    }
                    if (v.Value is List<BritezaSerializeable>)
                    {
                        // A List<BritezaSerializeable> is passed to AddSerializeableObject, not
                        // to a list method.
                        _paramCreater.AddSerializeableObject(v.Key, v.Value as List<BritezaSerializeable>);
                    }
                }
            }
          
           
        }
       
    }
}
