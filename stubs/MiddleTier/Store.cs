// Part of the plain stand-in for the product's middle tier (see Program.cs): its store, an
// in-memory SQLite database of objects, the links between them and values kept by name.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Data.Sqlite;
using Newtonsoft.Json;
using Briteza.Base.Object;

namespace MiddleTier
{
    public class Store : IDisposable
    {
        private readonly SqliteConnection m_conn = new SqliteConnection("Data Source=:memory:");
        private long m_lMaxID;

        public Store()
        {
            m_conn.Open();
            Execute(@"create table Objects(ID integer primary key, Type text, Props text);
                create table Links(ID integer primary key autoincrement, LinkClass text, A_ObjID integer, B_ObjID integer, SnapshotID integer);
                create table Kept(Kind text, Name text, Value text, primary key(Kind, Name));
                create view Pdm_FolderHierarchy as select * from Links where LinkClass = 'PdmFolderHierarchy';
                create view Pdm_FolderPart as select * from Links where LinkClass = 'PdmFolderPart';
                create view Pdm_PartPartLink as select * from Links where LinkClass = 'PdmPartPartLink';");
        }

        public void Dispose()
        {
            m_conn.Dispose();
        }

        #region 对象

        /// <summary>
        /// New ids pass every id seen.
        /// </summary>
        public void SeeID(long _lID)
        {
            m_lMaxID = Math.Max(m_lMaxID, _lID);
        }

        /// <summary>
        /// Saves the object: an id &lt;= 0 gets the next id, written back; the props of an object
        /// saved before are merged, and the object then carries the merged props.
        /// </summary>
        public void Save(BritezaObject _obj)
        {
            if (_obj.id <= 0)
            {
                _obj.id = ++m_lMaxID;
            }
            SeeID(_obj.id);
            BritezaObject objOld = Load(_obj.id);
            if (objOld != null)
            {
                foreach (KeyValuePair<string, string> kv in _obj.props)
                {
                    objOld.props[kv.Key] = kv.Value;
                }
                _obj.props = objOld.props;
                _obj.type = _obj.type ?? objOld.type;
            }
            Execute("insert or replace into Objects(ID, Type, Props) values($id, $type, $props)",
                ("$id", _obj.id), ("$type", _obj.type), ("$props", JsonConvert.SerializeObject(_obj.props)));
        }

        public BritezaObject Load(long _lID)
        {
            return Query("select ID, Type, Props from Objects where ID = $id", ReadObject, ("$id", _lID)).FirstOrDefault();
        }

        public List<BritezaObject> LoadAll(string _strType)
        {
            return Query("select ID, Type, Props from Objects where Type = $type order by ID", ReadObject, ("$type", _strType));
        }

        public bool Exists(BritezaObject _obj)
        {
            return _obj != null && _obj.id > 0 && Load(_obj.id) != null;
        }

        /// <summary>
        /// Deletes the object with its links and its check-out mark.
        /// </summary>
        public void Delete(long _lID)
        {
            Execute("delete from Objects where ID = $id; delete from Links where A_ObjID = $id or B_ObjID = $id; delete from Kept where Kind = 'Checkout' and Name = $name",
                ("$id", _lID), ("$name", _lID.ToString()));
        }

        /// <summary>
        /// Saved objects (of the type, when given) whose props hold all props of the sample.
        /// </summary>
        public List<BritezaObject> Match(string _strType, BritezaObject _objSample)
        {
            List<BritezaObject> lstObj = string.IsNullOrEmpty(_strType)
                ? Query("select ID, Type, Props from Objects order by ID", ReadObject)
                : LoadAll(_strType);
            return lstObj.Where(o => Holds(o, _objSample)).ToList();
        }

        /// <summary>
        /// The object is the sample's (when the sample has an id) and holds all its props.
        /// </summary>
        public static bool Holds(BritezaObject _obj, BritezaObject _objSample)
        {
            return (_objSample.id <= 0 || _obj.id == _objSample.id) && _objSample.props.All(kv => _obj.GetPropVal(kv.Key) == kv.Value);
        }

        private static BritezaObject ReadObject(SqliteDataReader _reader)
        {
            BritezaObject obj = new BritezaObject(_reader.GetInt64(0), _reader.IsDBNull(1) ? null : _reader.GetString(1));
            obj.props = JsonConvert.DeserializeObject<Dictionary<string, string>>(_reader.GetString(2)) ?? new Dictionary<string, string>();
            return obj;
        }

        #endregion

        #region 关系

        public static string LinkClass(string _strParentType, string _strChildType)
        {
            if (_strParentType == "PdmFolder" && _strChildType == "PdmFolder") return "PdmFolderHierarchy";
            if (_strParentType == "PdmFolder" && _strChildType == "PlmPart") return "PdmFolderPart";
            if (_strParentType == "PlmPart" && _strChildType == "PlmPart") return "PdmPartPartLink";
            return _strParentType + _strChildType;
        }

        /// <summary>
        /// Links the child under the parent in the snapshot; no link is stored twice.
        /// </summary>
        public void Link(BritezaObject _objParent, BritezaObject _objChild, long _lSnapshotID)
        {
            Execute(@"insert into Links(LinkClass, A_ObjID, B_ObjID, SnapshotID) select $class, $a, $b, $sn
                where not exists(select 1 from Links where A_ObjID = $a and B_ObjID = $b and SnapshotID = $sn)",
                ("$class", LinkClass(_objParent.type, _objChild.type)), ("$a", _objParent.id), ("$b", _objChild.id), ("$sn", _lSnapshotID));
        }

        /// <summary>
        /// Drops the links of the child under the parent (any parent when 0) in the snapshot (any when null).
        /// </summary>
        public void Unlink(long _lParentID, long _lChildID, long? _lSnapshotID)
        {
            Execute("delete from Links where B_ObjID = $b and ($a = 0 or A_ObjID = $a) and ($sn is null or SnapshotID = $sn)",
                ("$a", _lParentID), ("$b", _lChildID), ("$sn", _lSnapshotID));
        }

        /// <summary>
        /// What is linked under the parent in the snapshot, in link order.
        /// </summary>
        public List<BritezaObject> Children(long _lParentID, long _lSnapshotID)
        {
            return Query(@"select o.ID, o.Type, o.Props from Links l join Objects o on o.ID = l.B_ObjID
                where l.A_ObjID = $a and l.SnapshotID = $sn order by l.ID", ReadObject, ("$a", _lParentID), ("$sn", _lSnapshotID));
        }

        /// <summary>
        /// What the child is linked under, in any snapshot, each once.
        /// </summary>
        public List<BritezaObject> Parents(long _lChildID)
        {
            return Query(@"select o.ID, o.Type, o.Props from Objects o where o.ID in
                (select A_ObjID from Links where B_ObjID = $b) order by o.ID", ReadObject, ("$b", _lChildID));
        }

        /// <summary>
        /// The links (id, class, parent id) above the child, of the given classes, in the snapshot when given.
        /// </summary>
        public List<(long id, string linkClass, long parentID)> LinksAbove(long _lChildID, IList<string> _lstClass, long? _lSnapshotID)
        {
            return Query("select ID, LinkClass, A_ObjID from Links where B_ObjID = $b and ($sn is null or SnapshotID = $sn) order by ID",
                r => (r.GetInt64(0), r.GetString(1), r.GetInt64(2)), ("$b", _lChildID), ("$sn", _lSnapshotID))
                .Where(l => _lstClass == null || _lstClass.Contains(l.Item2)).ToList();
        }

        /// <summary>
        /// Every snapshot the owner has links in.
        /// </summary>
        public List<long> SnapshotsOf(long _lOwnerID)
        {
            return Query("select distinct SnapshotID from Links where A_ObjID = $a and SnapshotID > 0 order by SnapshotID",
                r => r.GetInt64(0), ("$a", _lOwnerID));
        }

        /// <summary>
        /// Copies the links below the owner in one snapshot into another.
        /// </summary>
        public void CopyLinks(long _lOwnerID, long _lFromSnapshotID, long _lToSnapshotID)
        {
            Execute(@"with recursive below(ID) as (select $a union select l.B_ObjID from Links l join below on l.A_ObjID = below.ID where l.SnapshotID = $from)
                insert into Links(LinkClass, A_ObjID, B_ObjID, SnapshotID)
                select LinkClass, A_ObjID, B_ObjID, $to from Links where SnapshotID = $from and A_ObjID in (select ID from below) order by ID",
                ("$a", _lOwnerID), ("$from", _lFromSnapshotID), ("$to", _lToSnapshotID));
        }

        public void DropLinks(long _lOwnerID, long _lSnapshotID)
        {
            Execute("delete from Links where A_ObjID = $a and SnapshotID = $sn", ("$a", _lOwnerID), ("$sn", _lSnapshotID));
        }

        #endregion

        #region 按名保存的值

        public string GetKept(string _strKind, string _strName)
        {
            return Query("select Value from Kept where Kind = $kind and Name = $name", r => r.GetString(0),
                ("$kind", _strKind), ("$name", _strName)).FirstOrDefault();
        }

        public void SetKept(string _strKind, string _strName, string _strValue)
        {
            Execute(_strValue == null ? "delete from Kept where Kind = $kind and Name = $name"
                : "insert or replace into Kept(Kind, Name, Value) values($kind, $name, $value)",
                ("$kind", _strKind), ("$name", _strName), ("$value", _strValue));
        }

        public List<(string name, string value)> AllKept(string _strKind)
        {
            return Query("select Name, Value from Kept where Kind = $kind order by rowid", r => (r.GetString(0), r.GetString(1)), ("$kind", _strKind));
        }

        #endregion

        /// <summary>
        /// Runs the SQL of a request; each row becomes an object whose props are the lower-case column names.
        /// </summary>
        public List<BritezaObject> ExecuteSql(string _strSql)
        {
            return Query(_strSql, r =>
            {
                BritezaObject obj = new BritezaObject();
                for (int i = 0; i < r.FieldCount; i++)
                {
                    obj.SetPropVal(r.GetName(i).ToLowerInvariant(), r.IsDBNull(i) ? null : Convert.ToString(r.GetValue(i)));
                }
                return obj;
            });
        }

        private SqliteCommand Command(string _strSql, (string, object)[] _arrParam)
        {
            SqliteCommand cmd = m_conn.CreateCommand();
            cmd.CommandText = _strSql;
            foreach ((string strName, object objValue) in _arrParam)
            {
                cmd.Parameters.AddWithValue(strName, objValue ?? DBNull.Value);
            }
            return cmd;
        }

        private void Execute(string _strSql, params (string, object)[] _arrParam)
        {
            using (SqliteCommand cmd = Command(_strSql, _arrParam))
            {
                cmd.ExecuteNonQuery();
            }
        }

        private List<T> Query<T>(string _strSql, Func<SqliteDataReader, T> _funRead, params (string, object)[] _arrParam)
        {
            List<T> lstRow = new List<T>();
            using (SqliteCommand cmd = Command(_strSql, _arrParam))
            using (SqliteDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    lstRow.Add(_funRead(reader));
                }
            }
            return lstRow;
        }
    }
}
