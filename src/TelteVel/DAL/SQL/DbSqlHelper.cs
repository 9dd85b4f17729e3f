/*
 * Maps database rows onto objects and objects onto SQL text through reflection, running every
 * statement on a DbCommand the caller supplies. Table and column names come from the model type's
 * name, its property names, caller-given field lists and optional column-to-property maps.
 * Parameter values are bound through an engine registered per command type with Add, so Add must
 * run for the command's concrete type before any call that binds a parameter or reads the server
 * time. Key-based calls take key names from a PK attribute and use the first key group whose
 * values are all non-null. Three static dictionaries, each guarded by its own lock, cache property
 * maps, key lists and engines across all callers.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data;
using System.Text;
using System.Reflection;
using System.Diagnostics;

namespace TelteVel.DAL.SQL
{
    /// <summary>
    /// 数据库通用操作类
    /// </summary>
    internal static class DbSqlHelper
    {
        /// <summary>
        /// 获取服务器当前时间
        /// </summary>
        /// <typeparam name="TCommand"></typeparam>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public static DateTime GetServerTime<TCommand>(TCommand cmd)
            where TCommand : DbCommand
        {
            // The engine is looked up by the runtime type of cmd, not by TCommand, so a subclass
            // instance needs its own registration or GetEngine throws.
            var engine = GetEngine(cmd.GetType());
            return engine.GetServerTime(cmd);
        }
        /// <summary>
        /// 查询符合条件的记录条数
        /// </summary>
        /// <typeparam name="TCommand">DbCommand及相关子类</typeparam>
        /// <param name="cmd">执行对象</param>
        /// <param name="table">表名</param>
        /// <param name="wherestr">查询条件</param>
        /// <param name="sqlparams">sql参数，可以为null，为null时则不生成传入sql语句</param>
        /// <returns>符合条件的记录条数</returns>
        public static int SelectCount<TCommand>(TCommand cmd, string table, string wherestr, IDictionary<string, object> sqlparams = null) where TCommand : DbCommand
        {
            // The table name and condition are joined into the text as given; only the values in
            // sqlparams travel as parameters. For example, table "Orders" with wherestr " Id>@id "
            // gives "SELECT COUNT(0) FROM Orders WHERE Id>@id".
            string sql = "SELECT COUNT(0) FROM " + table;
            if (!string.IsNullOrEmpty(wherestr))
            {
                wherestr = wherestr.Trim();
                sql += " WHERE " + wherestr;
            }

            cmd.CommandText = sql;
            cmd.CommandType = CommandType.Text;
            // The same command object is reused between calls, so parameters left by an earlier
            // statement are cleared before the new ones are bound.
            cmd.Parameters.Clear();

            if (sqlparams != null)
            {
                foreach (var pair in sqlparams)
                {
                    // Null values are turned into DBNull before binding so the provider sends SQL
                    // NULL.
                    object obj = pair.Value;
                    if (obj == null)
                        obj = DBNull.Value;
                    AddWithValue(cmd, pair.Key, obj);
                }
            }
            // ExecuteScalar returns the first column of the first row; Convert.ToInt32 accepts the
            // long or decimal some providers return for COUNT.
            return Convert.ToInt32(cmd.ExecuteScalar());
        }
        /// <summary>
        /// 添加sql参数
        /// </summary>
        /// <typeparam name="TCommand"></typeparam>
        /// <param name="cmd"></param>
        /// <param name="name"></param>
        /// <param name="value"></param>
        private static void AddWithValue<TCommand>(TCommand cmd, string name, object value) where TCommand : DbCommand
        {
            // The engine does the provider-specific binding. Reading the parameter back by name
            // afterwards relies on the engine having added it under exactly the name passed in.
            var engine = GetEngine(cmd.GetType());
            engine.AddWithValue(cmd, name, value);
            // A null value left on the parameter is replaced with DBNull, so every caller gets SQL
            // NULL for null properties without checking first.
            if (cmd.Parameters[name].Value == null)
                cmd.Parameters[name].Value = DBNull.Value;
        }

        /// <summary>
        ///  
        /// </summary>
        /// <typeparam name="TCommand"></typeparam>
        /// <typeparam name="T"></typeparam>
        /// <param name="cmd"></param>
        /// <param name="selectStr">一般情况下将select与from放在selectStr中。</param>
        /// <param name="whereStr"></param>
        /// <param name="parms"></param>
        /// <param name="orderByStr"></param>
        /// <param name="outputFields"></param>
        /// <param name="pageindex"></param>
        /// <param name="pagesize"></param>
        /// <param name="returnList"></param> 
        public static void SelectJoin<TCommand, T>(TCommand cmd, string selectStr, string whereStr, IDictionary<string, object> parms, string orderByStr, string outputFields, int pageindex, int pagesize, List<T> returnList)
               where TCommand : DbCommand
               where T : new()
        {
            // outputFields is passed by ref, so the value that GetProperties uses below is
            // whatever BuildSelectStr leaves in it.
            cmd.CommandText = SqlStrHelper.BuildSelectStr(selectStr, ref outputFields, whereStr, orderByStr, pageindex, pagesize);

            cmd.CommandType = CommandType.Text;
            cmd.Parameters.Clear();
            if (parms != null)
            {
                foreach (KeyValuePair<string, object> item in parms)
                {
                    // Null values are not converted here; AddWithValue swaps them for DBNull after
                    // binding.
                    AddWithValue(cmd, item.Key, item.Value);
                }
            }

            // Only properties whose lower-cased names appear in the comma-separated outputFields
            // are filled; names with no matching property are ignored.
            List<PropertyInfo> propertyies = GetProperties(typeof(T), outputFields);
            GetValues(cmd, returnList, propertyies);
        }



        /// <summary>
        /// Returns value unchanged when the setter's type can already hold it, otherwise tries the
        /// target types in a fixed order and converts to the first match. value must be non-null
        /// because GetType is called on it; both GetValue methods skip null and DBNull before
        /// calling. IsAssignableFrom is true for a Nullable of the tested type, so an int? property
        /// also takes the Int32 branch.
        /// </summary>
        private static object ConvertValue(Type parmType, object value)
        {
            if (!parmType.IsAssignableFrom(value.GetType()))//如果类型不相同则进行转换
            {
                // Example: a column returned as long for an int property fails the first check,
                // passes the byte, sbyte, Int16 and UInt16 tests as false, then matches Int32 and
                // goes through Convert.ToInt32.
                if (parmType.IsAssignableFrom(typeof(byte))) value = Convert.ToByte(value);
                else if (parmType.IsAssignableFrom(typeof(sbyte))) value = Convert.ToSByte(value);
                else if (parmType.IsAssignableFrom(typeof(Int16))) value = Convert.ToInt16(value);
                else if (parmType.IsAssignableFrom(typeof(UInt16))) value = Convert.ToUInt16(value);
                else if (parmType.IsAssignableFrom(typeof(Int32))) value = Convert.ToInt32(value);
                else if (parmType.IsAssignableFrom(typeof(UInt32))) value = Convert.ToUInt32(value);
                else if (parmType.IsAssignableFrom(typeof(Int64))) value = Convert.ToInt64(value);
                else if (parmType.IsAssignableFrom(typeof(UInt64))) value = Convert.ToUInt64(value);
                else if (parmType.IsAssignableFrom(typeof(Single))) value = Convert.ToSingle(value);
                else if (parmType.IsAssignableFrom(typeof(Double))) value = Convert.ToDouble(value);
                else if (parmType.IsAssignableFrom(typeof(Decimal))) value = Convert.ToDecimal(value);
                else if (parmType.IsAssignableFrom(typeof(Boolean))) value = Convert.ToBoolean(value);
                else if (parmType.IsAssignableFrom(typeof(Boolean))) value = Convert.ToBoolean(value);
                else if (parmType.IsAssignableFrom(typeof(Char))) value = Convert.ToChar(value);
                else if (parmType.IsAssignableFrom(typeof(DateTime))) value = Convert.ToDateTime(value);
                else if (parmType.IsAssignableFrom(typeof(string))) value = Convert.ToString(value);
                else if (parmType.IsEnum) value = Enum.ToObject(parmType, value);
                else throw new Exception(string.Format("不能将{0}转换成{1}", value.GetType(), parmType));
            }
            // Any type outside the list that is not an enum has already thrown above, so what
            // reaches here is assignable to parmType.
            return value;
        }
        /// <summary>
        /// 查询一集符合条件的记录
        /// </summary>
        /// <typeparam name="TCommand">DbCommand及相关子类</typeparam>
        /// <typeparam name="T">记录所映射的类型</typeparam>
        /// <param name="cmd">执行对象</param>
        /// <param name="tablename">数据表名称</param>
        /// <param name="whereStr">查询条件，可为null</param>
        /// <param name="parms">查询参数，可为null</param>
        /// <param name="orderStr">排序方式,为null或“”时将按时间逆序排序</param>
        /// <param name="pagesize">每页记录条数，为0时则一次检索所有记录</param>
        /// <param name="pageindex">当前页码</param>
        /// <param name="modles">检索结果集合</param>
        /// <param name="maps">数据库字段名与类的属性名对应关系</param>
        /// <param name="fields">输出字段名，不能为null或""</param>
        /// <returns>返回检索结果集合中的记录数</returns>
        public static int Select<TCommand, T>(TCommand cmd, string tablename, string whereStr, IDictionary<string, object> parms, string orderStr, int pagesize, int pageindex, IList<T> modles, IDictionary<string, string> maps, string fields)
             where TCommand : DbCommand
             where T : new()
        {
            // fields and tablename go straight into the SQL text, so fields must hold a valid
            // column list, as the parameter notes require.
            string sql = string.Format("SELECT {0} FROM {1}", fields, tablename);
            // fields is passed by ref, and the value left after this call is the one that decides
            // which columns are mapped below.
            cmd.CommandText = SqlStrHelper.BuildSelectStr(sql, ref fields, whereStr, orderStr, pageindex, pagesize);

            cmd.CommandType = CommandType.Text;
            cmd.Parameters.Clear();
            if (parms != null)
            {
                foreach (KeyValuePair<string, object> item in parms)
                {
                    AddWithValue(cmd, item.Key, item.Value);
                }
            }

            // Keys of targetMaps are lower-cased column names, and each row is read by those keys.
            var targetMaps = GetTargetMaps<T>(maps, fields);
            using (var reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    // A fresh T is made per row, so properties with no value in the row keep
                    // whatever the default constructor set.
                    T modle = new T();
                    GetValue(reader, modle, targetMaps);
                    modles.Add(modle);
                }
            }
            // The result is the list's total count, so items already in modles are included: a
            // list holding 3 items plus 5 matching rows returns 8.
            return modles.Count;
        }

        /// <summary>
        /// Copies one row into modle for each column-to-property pair. Properties without a public
        /// setter are skipped, columns the reader cannot supply are skipped, null and DBNull leave
        /// the property untouched, strings are trimmed, and every other value is converted to the
        /// setter's parameter type.
        /// </summary>
        private static void GetValue(DbDataReader reader, object modle, Dictionary<string, PropertyInfo> targetMaps)
        {
            foreach (var item in targetMaps)
            {
                MethodInfo methoinfo = item.Value.GetSetMethod();
                if (methoinfo == null)
                    continue;

                object val = null;
                try
                {
                    // The reader indexer throws when no column has that name; catching it lets a
                    // map name more columns than the query actually returned.
                    val = reader[item.Key];
                }
                catch (Exception)
                {
                    continue;
                }

                // Skipping here keeps the constructor's default value instead of writing null into
                // a value-type property.
                if (val == null || val == DBNull.Value)
                    continue;

                // Trimming removes padding such as that from fixed-width character columns, so
                // "abc  " is stored as "abc".
                if (val is string)
                    val = val.ToString().Trim();
                Type parmType = methoinfo.GetParameters()[0].ParameterType;
                val = ConvertValue(parmType, val);

                methoinfo.Invoke(modle, new object[] { val });
            }
        }

        /// <summary>
        ///  从数据库中检索出符合条件的记录集到modles集合中
        /// </summary>
        /// <typeparam name="TCommand"></typeparam>
        /// <typeparam name="T"></typeparam>
        /// <param name="cmd"></param>
        /// <param name="modles"></param>
        /// <param name="wherestr"></param>
        /// <param name="fields"></param>
        /// <returns>检索出来的记录条数</returns> 
        public static int Select<TCommand, T>(TCommand cmd, IList<T> modles, string wherestr, string fields = "*")
            where TCommand : DbCommand
            where T : new()
        {
            // Forwards with no parameters, no order and 0 for both page index and page size; how
            // those values are treated is left to BuildSelectStr.
            return Select<TCommand, T>(cmd, modles, wherestr, null, null, fields, 0, 0);
        }

        /// <summary>
        ///  从数据库中检索出符合条件的记录集到modles集合中
        /// </summary>
        /// <typeparam name="TCommand"></typeparam>
        /// <typeparam name="T"></typeparam>
        /// <param name="cmd"></param>
        /// <param name="modles"></param>
        /// <param name="wherestr"></param>
        /// <param name="sqlparams"></param>
        /// <param name="fields"></param>
        /// <returns>检索出来的记录条数</returns>
        public static int Select<TCommand, T>(TCommand cmd, IList<T> modles, string wherestr, IDictionary<string, object> sqlparams, string fields = "*")
            where TCommand : DbCommand
            where T : new()
        {
            // Same as above but binds sqlparams as parameters.
            return Select<TCommand, T>(cmd, modles, wherestr, sqlparams, null, fields, 0, 0);
        }

        /// <summary>
        /// 从数据库中检索出符合条件的记录集到modles集合中
        /// </summary>
        /// <typeparam name="TCommand"></typeparam>
        /// <typeparam name="T"></typeparam>
        /// <param name="cmd"></param>
        /// <param name="modles"></param>
        /// <param name="wherestr"></param>
        /// <param name="sqlparams"></param>
        /// <param name="pageindex"></param>
        /// <param name="pagesize"></param>
        /// <param name="orderstr"></param>
        /// <param name="fields"></param>
        /// <returns>检索出来的记录条数</returns>
        public static int Select<TCommand, T>(TCommand cmd, IList<T> modles, string wherestr, IDictionary<string, object> sqlparams, int pageindex, int pagesize, string orderstr, string fields = "*")
            where TCommand : DbCommand
            where T : new()
        {
            // The public argument order is pageindex, pagesize, orderstr, but the target overload
            // takes orderByStr, outputFields, pageindex, pagesize, so the values are reordered
            // here.
            return Select<TCommand, T>(cmd, modles, wherestr, sqlparams, orderstr, fields, pageindex, pagesize);
        }

        /// <summary>
        /// 从数据库中检索出符合条件的记录集到modles集合中
        /// </summary>
        /// <typeparam name="TCommand"></typeparam>
        /// <typeparam name="T"></typeparam>
        /// <param name="cmd"></param>
        /// <param name="modles"></param>
        /// <param name="whereStr"></param>
        /// <param name="sqlparams"></param>
        /// <param name="orderByStr"></param>
        /// <param name="outputFields"></param>
        /// <param name="pageindex"></param>
        /// <param name="pagesize"></param>
        /// <returns>检索出来的记录条数</returns>
        public static int Select<TCommand, T>(TCommand cmd, IList<T> modles, string whereStr, IDictionary<string, object> sqlparams, string orderByStr, string outputFields, int pageindex, int pagesize)
            where TCommand : DbCommand
            where T : new()
        {
            // Checking before running the query avoids executing it only to fail on the first Add.
            if (modles.IsReadOnly)
                throw new ArgumentException("参数modles不能为只读");

            // If no name in outputFields matches a property, including the case "*" since no
            // property is named "*", every public property of T is used instead.
            List<PropertyInfo> propertyies = GetProperties(typeof(T), outputFields);
            if (propertyies.Count == 0)
            {
                propertyies = new List<PropertyInfo>(GetProperties(typeof(T)).Values);
            }

            // The column list is built from property names, not from any map, and the table name
            // is the class name. For class User with outputFields "name, Id" the list is [Name,
            // Id] and the text is "SELECT Name,Id FROM User".
            string fields = string.Empty;
            foreach (var item in propertyies)
            {
                if (string.IsNullOrEmpty(fields))
                {
                    fields = item.Name;
                }
                else
                {
                    fields = fields + "," + item.Name;
                }
            }

            fields = "SELECT " + fields + " FROM " + typeof(T).Name;
            // BuildSelectStr receives the finished SELECT plus the where, order and paging
            // arguments and returns the full statement text.
            string sql = SqlStrHelper.BuildSelectStr(fields, ref outputFields, whereStr, orderByStr, pageindex, pagesize);

            cmd.CommandText = sql;

            cmd.CommandType = CommandType.Text;
            cmd.Parameters.Clear();
            if (sqlparams != null)
            {
                foreach (KeyValuePair<string, object> item in sqlparams)
                {
                    AddWithValue(cmd, item.Key, item.Value);
                }
            }

            // The rows are read through propertyies, so each column is looked up by its property's
            // declared name.
            GetValues(cmd, modles, propertyies);
            return modles.Count;
        }

        #region 根据数据表查询结果集填充集合
        /// <summary>
        /// Runs the query and appends one new T per row to modles; the using block disposes the
        /// reader even when mapping a row throws.
        /// </summary>
        private static void GetValues<TCommand, T>(TCommand cmd, IList<T> modles, IList<PropertyInfo> propertyies)
            where TCommand : DbCommand
            where T : new()
        {
            try
            {
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        T modle = new T();

                        GetValue<T>(reader, modle, propertyies);

                        modles.Add(modle);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Does the same as the map-based GetValue, but uses each property's declared name as the
        /// column name and needs no map.
        /// </summary>
        private static void GetValue<T>(DbDataReader reader, T modle, IList<PropertyInfo> propertyies)
        {
            foreach (var item in propertyies)
            {
                MethodInfo methoinfo = item.GetSetMethod();
                if (methoinfo == null)
                    continue;

                object val = null;
                try
                {
                    // A missing column throws from the indexer and is skipped, so columns absent
                    // from the result set leave their properties unchanged.
                    val = reader[item.Name];
                }
                catch (Exception)
                {
                    continue;
                }

                if (val == null || val == DBNull.Value)
                    continue;

                if (val is string)
                    val = val.ToString().Trim();
                Type parmType = methoinfo.GetParameters()[0].ParameterType;
                val = ConvertValue(parmType, val);

                methoinfo.Invoke(modle, new object[] { val });
            }
        }

        #endregion

        /// <summary>
        /// 获取实体类的主键字段.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private static string[] GetPKs(Type type)
        {
            // Key lists are read once per type and cached under the lock, including an empty array
            // for types without the attribute, so later calls skip reflection entirely.
            lock (_pksyncRoot)
            {
                if (_type_pks.ContainsKey(type))
                {
                    return _type_pks[type];
                }
                // Attributes inherited from base classes are included; when several are present,
                // only the first one returned is used.
                var pkAttrs = type.GetCustomAttributes(typeof(PK), true);
                if (pkAttrs.Length == 0)
                {
                    _type_pks[type] = new String[] { };
                }
                else
                {
                    var pk = pkAttrs[0] as PK;
                    _type_pks[type] = pk.keys;
                }
                return _type_pks[type];
            }
        }
        /// <summary>
        /// Lock object guarding _type_pks.
        /// </summary>
        private static object _pksyncRoot = new object();
        /// <summary>
        /// Cache of key names per model type; each entry can itself be a comma-separated group of
        /// names.
        /// </summary>
        private static Dictionary<Type, String[]> _type_pks = new Dictionary<Type, string[]>();

        /// <summary>
        /// 使用主键从数据库中读取记录集modles集合中
        /// </summary>
        /// <typeparam name="TCommand"></typeparam>
        /// <typeparam name="T"></typeparam>
        /// <param name="cmd"></param>
        /// <param name="modle"></param>
        /// <returns> 1操作成功，0没有该记录</returns>
        public static int SelectOne<TCommand, T>(TCommand cmd, string tablename, string whereStr, IDictionary<string, object> parms, T Modle, string fields)
            where TCommand : DbCommand
        {

            // Chooses the output properties the same way as Select: names from fields, or every
            // property when none match.
            List<PropertyInfo> propertyies = GetProperties(typeof(T), fields);
            if (propertyies.Count == 0)
            {
                propertyies = new List<PropertyInfo>(GetProperties(typeof(T)).Values);
            }

            string outfields = string.Empty;
            foreach (var item in propertyies)
            {
                if (string.IsNullOrEmpty(outfields))
                {
                    outfields = item.Name;
                }
                else
                {
                    outfields = outfields + "," + item.Name;
                }
            }
            // Unlike Select, the where text is appended directly without BuildSelectStr, e.g.
            // "SELECT Id,Name FROM users WHERE Id=@id".
            outfields = "SELECT " + outfields + " FROM " + tablename;
            if (!string.IsNullOrEmpty(whereStr))
            {
                outfields = outfields + " WHERE " + whereStr;
            }
            cmd.CommandText = outfields;

            cmd.CommandType = CommandType.Text;
            cmd.Parameters.Clear();
            if (parms != null)
            {
                foreach (KeyValuePair<string, object> kv in parms)
                {
                    AddWithValue(cmd, kv.Key, kv.Value);
                }
            }

            using (DbDataReader reader = cmd.ExecuteReader())
            {
                // With no row, Modle is left as it was and 0 is returned.
                if (!reader.Read())
                {
                    return 0;
                }
                // Only the first row is copied into the caller's Modle; any further rows are left
                // unread.
                GetValue<T>(reader, Modle, propertyies);
                return 1;
            }
        }

        /// <summary>
        /// 使用主键从数据库中读取记录集modles集合中
        /// </summary>
        /// <typeparam name="TCommand"></typeparam>
        /// <typeparam name="T"></typeparam>
        /// <param name="cmd"></param>
        /// <param name="modle"></param>
        /// <returns> 1操作成功，0没有该记</returns>
        public static int SelectOne<TCommand, T>(TCommand cmd, T modle, string fields = "*")
            where TCommand : DbCommand
        {
            //使用modle的主键属性作为查询条件
            IList<PropertyInfo> pkpropertyies = GetNotNullProperties<T>(modle);

            // The key properties were resolved first, so a model whose key values are all null
            // throws before any SQL is built.
            List<PropertyInfo> propertyies = GetProperties(typeof(T), fields);
            if (propertyies.Count == 0)
            {
                propertyies = new List<PropertyInfo>(GetProperties(typeof(T)).Values);
            }

            string outfields = string.Empty;
            foreach (var item in propertyies)
            {
                if (string.IsNullOrEmpty(outfields))
                {
                    outfields = item.Name;
                }
                else
                {
                    outfields = outfields + "," + item.Name;
                }
            }
            outfields = "SELECT " + outfields + " FROM " + typeof(T).Name;

            // Each key property becomes a condition with a parameter of the same name; a key group
            // [OrgId, UserId] gives " WHERE OrgId=@OrgId AND UserId=@UserId".
            outfields += string.Format(" WHERE {0}=@{0}", pkpropertyies[0].Name);
            for (int i = 1; i < pkpropertyies.Count; i++)
            {
                outfields += string.Format(" AND {0}=@{0}", pkpropertyies[i].Name);
            }

            cmd.CommandText = outfields;

            cmd.CommandType = CommandType.Text;
            cmd.Parameters.Clear();
            // Values come from modle's getters and are bound as "@Name", matching the placeholders
            // built above.
            foreach (var item in pkpropertyies)
            {
                MethodInfo methoinfo = item.GetGetMethod();
                var val = methoinfo.Invoke(modle, null);
                AddWithValue(cmd, "@" + item.Name, val);
            }

            using (DbDataReader reader = cmd.ExecuteReader())
            {
                if (!reader.Read())
                {
                    return 0;
                }
                // The row overwrites the same modle that supplied the key values.
                GetValue<T>(reader, modle, propertyies);
                return 1;
            }
        }

        /// <summary>
        /// 通过数据库主键字段获取实体类的主键字段非空属性值.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="modle"></param>
        /// <returns>返回主键字段的属性对象值</returns>
        private static IList<PropertyInfo> GetNotNullProperties<T>(T modle)
        {
            // Walks the key entries in order and returns the properties of the first entry whose
            // values are all non-null. Example: keys ["Id", "Code"] where int? Id is null and Code
            // is "A1" returns [Code]. A non-nullable value-type key never reads as null, so it is
            // always chosen when it comes first.
            string[] pks = GetPKs(typeof(T));
            if (pks == null || pks.Length == 0)
            {
                throw new Exception(string.Format("模型类{0}没有定义主键", typeof(T).FullName));
            }

            IList<PropertyInfo> pkpropertyies = null;

            foreach (var pk in pks)
            {
                if (string.IsNullOrEmpty(pk))
                {
                    throw new Exception(string.Format("模型类{0}的主键不能为空", typeof(T).FullName));
                }

                bool isNullValue = false;

                // GetProperties splits the entry on commas, so an entry such as "OrgId,UserId" is
                // one composite key; names in it that match no property are dropped as long as at
                // least one matches.
                List<PropertyInfo> propertyies = GetProperties(typeof(T), pk);
                if (propertyies.Count == 0)
                {
                    throw new Exception(string.Format("模型类{0}的主键与字段名不符", typeof(T).FullName));
                }

                foreach (var item in propertyies)
                {
                    MethodInfo methoinfo = item.GetGetMethod();
                    var val = methoinfo.Invoke(modle, null);
                    if (val == null)
                    {
                        isNullValue = true;
                        break;
                    }
                }

                if (!isNullValue)
                {
                    pkpropertyies = propertyies;
                    break;
                }
            }

            // Reached only when every key entry has at least one null value.
            if (pkpropertyies == null)
                throw new Exception("转入模型主键为空");
            return pkpropertyies;
        }

        /// <summary>
        /// 从数据库中删除modle主键指向的记录
        /// </summary>
        /// <typeparam name="TCommand"></typeparam>
        /// <typeparam name="T"></typeparam>
        /// <param name="cmd"></param>
        /// <param name="modle"></param>
        /// <returns>1操作成功，0没有该记录</returns>
        public static int Delete<TCommand, T>(TCommand cmd, T modle)
              where TCommand : DbCommand
        {
            //使用modle的主键属性作为查询条件
            IList<PropertyInfo> pkpropertyies = GetNotNullProperties<T>(modle);

            // Builds the same key-based WHERE as SelectOne, using the class name as the table.
            string sql = string.Empty;
            sql = "DELETE FROM " + typeof(T).Name;

            sql += string.Format(" WHERE {0}=@{0}", pkpropertyies[0].Name);
            for (int i = 1; i < pkpropertyies.Count; i++)
            {
                sql += string.Format(" AND {0}=@{0}", pkpropertyies[i].Name);
            }

            cmd.CommandText = sql;

            cmd.CommandType = CommandType.Text;
            cmd.Parameters.Clear();
            foreach (var item in pkpropertyies)
            {
                MethodInfo methoinfo = item.GetGetMethod();
                var val = methoinfo.Invoke(modle, null);
                AddWithValue(cmd, "@" + item.Name, val);
            }
            // Returns the affected-row count reported by the provider.
            return cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// 将模型modle中属性插入到tablename指向的表中，模型属性与表字段对应关系使用maps指定
        /// </summary>
        /// <typeparam name="TCommand"></typeparam>
        /// <typeparam name="T"></typeparam>
        /// <param name="cmd"></param>
        /// <param name="tablename">表名 为null或""时则表名强制取为当前类名称</param>
        /// <param name="maps">模型属性名与数据表字段名之间的关系映射</param>
        /// <param name="modle"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public static int Insert<TCommand, T>(TCommand cmd, string tablename, Dictionary<string, string> maps, T modle, string fields = "*")
            where TCommand : DbCommand
        {
            // A null or empty table name falls back to the class name.
            if (string.IsNullOrEmpty(tablename))
            {
                tablename = typeof(T).Name;
            }
            // maps keys are column names and values are property names. With maps
            // {"user_name":"Name"} and fields "id,user_name" the result is {"id":Id,
            // "user_name":Name}. With fields "*" the property names themselves are the columns.
            var targetMaps = GetTargetMaps<T>(maps, fields);//key：数据库字段名  value：属性

            cmd.CommandType = CommandType.Text;
            cmd.Parameters.Clear();

            string fields_str = string.Empty;
            string values_str = string.Empty;
            foreach (var item in targetMaps)
            {
                if (string.IsNullOrEmpty(fields_str))
                {
                    fields_str = item.Key;
                    values_str = "@" + item.Key;
                }
                else
                {
                    fields_str = fields_str + "," + item.Key;
                    values_str = values_str + ",@" + item.Key;
                }

                // Every mapped property is bound, including nulls, which AddWithValue turns into
                // DBNull.
                AddWithValue(cmd, "@" + item.Key, item.Value.GetGetMethod().Invoke(modle, null));
            }

            // Thrown when no name in fields matched either a map entry or a property.
            if (string.IsNullOrEmpty(fields_str))
            {
                throw new Exception("没有一个有效插入字段");
            }

            // Columns and parameter names are the lower-cased keys, e.g. "INSERT INTO
            // users(id,user_name) VALUES(@id,@user_name)".
            cmd.CommandText = string.Format("INSERT INTO {0}({1}) VALUES({2})", tablename, fields_str, values_str);
            try
            {
                return cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // The failing exception and a dump of the model are written to Trace before the
                // exception is rethrown unchanged.
                Trace.Write( ex.ToString() );
                Trace.Write(ModleToString(modle));
                throw;
            }
        }
        /// <summary>
        /// 将实体类中属性生成insert数据添加到表中
        /// </summary>
        /// <typeparam name="TCommand"></typeparam>
        /// <typeparam name="T"></typeparam>
        /// <param name="cmd"></param>
        /// <param name="modle"></param>
        /// <returns></returns>
        public static int Insert<TCommand, T>(TCommand cmd, T modle, string fields = "*")
            where TCommand : DbCommand
        {
            // Table name and maps are null, so the class name is the table and property names are
            // the columns.
            return Insert<TCommand, T>(cmd, null, null, modle, fields);
        }

        /// <summary>
        /// 根据fields，返回对应实体对象属性的集合
        /// 当 fields=*时 则自动调用GetProperties获取实体对象的所有属性
        /// 否则根据fields与maps的对应关系生成实体属性列表，
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="fields"></param>
        /// <param name="maps"></param>
        /// <returns></returns>
        private static Dictionary<string, PropertyInfo> GetTargetMaps<T>(IDictionary<string, string> maps, string fields)
        {
            //将maps key value 强制转换为小写
            Dictionary<string, string> parseMaps = new Dictionary<string, string>();
            // Keys and values are trimmed and lower-cased so matching ignores case; when two keys
            // differ only by case, the later one wins.
            if (maps != null)
            {
                foreach (KeyValuePair<string, string> item in maps)
                {
                    parseMaps[item.Key.Trim().ToLower()] = item.Value.Trim().ToLower();
                }
            }

            //key:数据表字段名 value:实体类属性名
            var targetMaps = new Dictionary<string, PropertyInfo>();

            //將实体对象属性列表强制转换为小写
            Dictionary<string, PropertyInfo> name_properties = GetProperties(typeof(T));
            // "*" expands to every lower-cased property name; anything else is split on commas.
            string[] array = fields.Trim() == "*" ? new List<string>(name_properties.Keys).ToArray() : fields.Split(',');
            foreach (var item in array)
            {
                string field = item.Trim().ToLower();
                // A repeated column name keeps its first mapping.
                if (targetMaps.ContainsKey(field))
                    continue;
                // A map entry takes priority over a property of the same name; a field matching
                // neither is dropped without error.
                if (parseMaps.ContainsKey(field) && name_properties.ContainsKey(parseMaps[field]))
                {
                    targetMaps[field] = name_properties[parseMaps[field]];
                }
                else if (name_properties.ContainsKey(field))
                {
                    targetMaps[field] = name_properties[field];
                }
            }
            return targetMaps;
        }

        /// <summary>
        /// 将模型modle转入到tablename指向的数据表中，通过Where(whereStr,parms)进行约束，并使用maps进行实体类属性到表字段名的转换,可使用欺骗指定转入那些字段
        /// </summary>
        /// <typeparam name="TCommand"></typeparam>
        /// <typeparam name="T"></typeparam>
        /// <param name="cmd"></param>
        /// <param name="tablename"></param>
        /// <param name="maps"></param>
        /// <param name="modle"></param>
        /// <returns></returns>
        public static int Update<TCommand, T>(TCommand cmd, string tablename, Dictionary<string, string> maps, T modle, string pkfields, string fields = "*")
          where TCommand : DbCommand
        {
            // Both the key columns and the update columns go through the same maps, so their names
            // are lower-cased and may be renamed.
            var targetMaps_pkfields = GetTargetMaps<T>(maps, pkfields);//key：数据库字段名  value：属性  条件
            var targetMaps = GetTargetMaps<T>(maps, fields);//key：数据库字段名  value：属性 需要更新字段


            cmd.CommandType = CommandType.Text;
            cmd.Parameters.Clear();

            string condition_str = string.Empty;
            foreach (var item in targetMaps_pkfields)
            {
                if (string.IsNullOrEmpty(condition_str))
                {
                    condition_str = string.Format("{0} = @{0}", item.Key);
                }
                else
                {
                    condition_str = condition_str + string.Format(" AND {0} = @{0}", item.Key);
                }

                // Condition parameters are bound first; a column that is also in fields is skipped
                // below, so no parameter name is added twice.
                AddWithValue(cmd, "@" + item.Key, item.Value.GetGetMethod().Invoke(modle, null));
            }

            if (string.IsNullOrEmpty(condition_str))
            {
                throw new Exception("没有一个有效的条件字段");
            }


            string feilds_str = string.Empty;
            foreach (var item in targetMaps)
            {
                // Key columns are never written in SET.
                if (targetMaps_pkfields.ContainsKey(item.Key))
                    continue;
                if (string.IsNullOrEmpty(feilds_str))
                {
                    feilds_str = string.Format("{0} = @{0}", item.Key);
                }
                else
                {
                    feilds_str = feilds_str + string.Format(", {0} = @{0}", item.Key);
                }

                AddWithValue(cmd, "@" + item.Key, item.Value.GetGetMethod().Invoke(modle, null));
            }

            // Thrown when fields matched nothing or only key columns.
            if (string.IsNullOrEmpty(feilds_str))
            {
                throw new Exception("没有一个有效更新字段");
            }

            // Example: table "User", key "id", fields "*" on a class with Id and Name gives
            // "UPDATE User SET name = @name WHERE id = @id".
            cmd.CommandText = string.Format("UPDATE {0} SET {1} WHERE {2}", tablename, feilds_str, condition_str);
            try
            {
                return cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                Trace.Write(ex.ToString());
                Trace.Write(ModleToString(modle));
                throw;
            }

        }
        /// <summary>
        /// 将实体类中属性生成update语句更新到表中
        /// </summary>
        /// <typeparam name="TCommand"></typeparam>
        /// <typeparam name="T"></typeparam>
        /// <param name="cmd"></param>
        /// <param name="modle"></param>
        /// <returns></returns>
        public static int Update<TCommand, T>(TCommand cmd, T modle, string fields = "*")
            where TCommand : DbCommand
        {
            // Picks the first key entry whose properties are all non-null and updates by it.
            // Unlike GetNotNullProperties, it does not throw when every entry has a null; pk keeps
            // pks[0] in that case.
            string[] pks = GetPKs(typeof(T));
            if (pks == null || pks.Length == 0)
            {
                throw new Exception(string.Format("当前类{0}没有定义关键字段", typeof(T).Name));
            }

            string pk = pks[0];

            if (pks.Length != 0)
            {
                foreach (var item in pks)
                {
                    if (string.IsNullOrEmpty(item))
                    {
                        throw new Exception(string.Format("模型类{0}的主键不能为空", typeof(T).FullName));
                    }

                    bool isNullValue = false;

                    List<PropertyInfo> propertyies = GetProperties(typeof(T), item);
                    if (propertyies.Count == 0)
                    {
                        throw new Exception(string.Format("模型类{0}的主键与字段名不符", typeof(T).FullName));
                    }

                    foreach (var pi in propertyies)
                    {
                        MethodInfo methoinfo = pi.GetGetMethod();
                        var val = methoinfo.Invoke(modle, null);
                        if (val == null)
                        {
                            isNullValue = true;
                            break;
                        }
                    }

                    if (!isNullValue)
                    {
                        pk = item;
                        break;
                    }
                }
            }

            // The chosen entry, possibly a composite such as "OrgId,UserId", is passed as pkfields
            // and resolved through GetTargetMaps with no maps.
            return Update<TCommand, T>(cmd, typeof(T).Name, null, modle, pk, fields);

        }

        /// <summary>
        /// 将实体类中属性生成insert语句或update语句，如果update影响的记录为0则执行insert
        /// </summary>
        /// <typeparam name="TCommand"></typeparam>
        /// <typeparam name="T"></typeparam>
        /// <param name="cmd"></param>
        /// <param name="modle"></param>
        /// <returns></returns>
        public static int InsertOrUpdate<TCommand, T>(TCommand cmd, T modle, string fields = "*")
            where TCommand : DbCommand
        {
            // Updates the record when a non-null key group exists, and inserts otherwise or when
            // the update touches no row. With only key columns to write, it checks existence with
            // COUNT and inserts when the count is 0. Returns the affected-row count, or 0 when the
            // record exists and there was nothing to update.
            try
            {
                bool mustInsert = false;
                string[] pks = GetPKs(typeof(T));
                if (pks == null || pks.Length == 0)
                {
                    mustInsert = true;
                }

                IList<PropertyInfo> pkpropertyies = null;
                if (!mustInsert)
                {
                    foreach (var pk in pks)
                    {
                        if (string.IsNullOrEmpty(pk))
                        {
                            throw new Exception(string.Format("模型类{0}的主键不能为空", typeof(T).FullName));
                        }

                        bool isNullValue = false;

                        // Same key-group selection as GetNotNullProperties, except that finding no
                        // usable group leads to an insert instead of an exception.
                        List<PropertyInfo> propertyies = GetProperties(typeof(T), pk);
                        if (propertyies.Count == 0)
                        {
                            throw new Exception(string.Format("模型类{0}的主键与字段名不符", typeof(T).FullName));
                        }

                        foreach (var item in propertyies)
                        {
                            MethodInfo methoinfo = item.GetGetMethod();
                            var val = methoinfo.Invoke(modle, null);
                            if (val == null)
                            {
                                isNullValue = true;
                                break;
                            }
                        }

                        if (!isNullValue)
                        {
                            pkpropertyies = propertyies;
                            break;
                        }
                    }

                    if (pkpropertyies == null)
                    {
                        mustInsert = true;
                    }
                }

                List<PropertyInfo> propertyies_C = null;
                if (!mustInsert)
                {
                    // Columns to write come from fields, falling back to every property when none
                    // match.
                    propertyies_C = GetProperties(typeof(T), fields);
                    if (propertyies_C.Count == 0)
                    {
                        propertyies_C = new List<PropertyInfo>(GetProperties(typeof(T)).Values);
                    }

                    // Key names are collected so the key properties can be removed from the
                    // columns to update.
                    HashSet<string> setIK = new HashSet<string>();
                    foreach (PropertyInfo item in pkpropertyies)
                    {
                        setIK.Add(item.Name);
                    }

                    // Going backwards keeps RemoveAt from shifting indexes not yet visited.
                    for (int i = propertyies_C.Count - 1; i >= 0; i--)
                    {
                        if (setIK.Contains(propertyies_C[i].Name))
                        {
                            propertyies_C.RemoveAt(i);
                        }
                    }

                    // Only key columns were requested, so an UPDATE would have an empty SET;
                    // existence is tested with a count instead.
                    if (propertyies_C.Count == 0)
                    {
                        //主键字段与需要修改的字段一样则使用select判断记录是否存在
                        string sql = string.Format("SELECT COUNT(0) FROM " + typeof(T).Name + " WHERE {0}=@{0}", pkpropertyies[0].Name);
                        for (int i = 1; i < pkpropertyies.Count; i++)
                        {
                            sql += string.Format(" AND {0}=@{0}", pkpropertyies[i].Name);
                        }

                        cmd.CommandText = sql;
                        cmd.CommandType = CommandType.Text;
                        cmd.Parameters.Clear();
                        foreach (var item in pkpropertyies)
                        {
                            MethodInfo methoinfo = item.GetGetMethod();
                            var val = methoinfo.Invoke(modle, null);
                            AddWithValue(cmd, "@" + item.Name, val);
                        }
                        // A count of 0 sends control to the insert below; a positive count leaves
                        // mustInsert false, and the method returns 0.
                        uint cnt = Convert.ToUInt32(cmd.ExecuteScalar());
                        if (cnt == 0)
                        {
                            mustInsert = true;
                        }
                    }
                    else
                    {
                        // For User with key Id and fields "*" this builds "UPDATE User SET
                        // Name=@Name WHERE Id=@Id".
                        string sql = string.Format("UPDATE " + typeof(T).Name + " SET {0}=@{0}", propertyies_C[0].Name);
                        for (int i = 1; i < propertyies_C.Count; i++)
                        {
                            sql += string.Format(",{0}=@{0}", propertyies_C[i].Name);
                        }

                        sql += string.Format(" WHERE {0}=@{0}", pkpropertyies[0].Name);
                        for (int i = 1; i < pkpropertyies.Count; i++)
                        {
                            sql += string.Format(" AND {0}=@{0}", pkpropertyies[i].Name);
                        }

                        cmd.CommandText = sql;

                        cmd.CommandType = CommandType.Text;
                        cmd.Parameters.Clear();
                        // Key and value parameter names never overlap because the key properties
                        // were removed from propertyies_C.
                        foreach (var item in pkpropertyies)
                        {
                            MethodInfo methoinfo = item.GetGetMethod();
                            var val = methoinfo.Invoke(modle, null);
                            AddWithValue(cmd, "@" + item.Name, val);
                        }

                        foreach (var item in propertyies_C)
                        {
                            MethodInfo methoinfo = item.GetGetMethod();
                            var val = methoinfo.Invoke(modle, null);
                            AddWithValue(cmd, "@" + item.Name, val);
                        }

                        // If no row matched, the same command is rebuilt below as an INSERT.
                        int lineaffect = cmd.ExecuteNonQuery();
                        if (lineaffect == 0)
                        {
                            mustInsert = true;
                        }
                        else
                        {
                            return lineaffect;
                        }
                    }
                }
                if (mustInsert)
                {
                    // propertyies_C is null only when insert was decided before the update path
                    // ran, and pkpropertyies is always null then too.
                    if (propertyies_C == null)
                    {
                        propertyies_C = GetProperties(typeof(T), fields);
                        if (propertyies_C.Count == 0)
                        {
                            propertyies_C = new List<PropertyInfo>(GetProperties(typeof(T)).Values);
                        }
                    }
                    // The key properties were removed for the update, so adding them back here
                    // never duplicates a column. In the count path with 0 matches, the insert
                    // writes only the key columns.
                    if (pkpropertyies != null)
                        propertyies_C.AddRange(pkpropertyies);

                    if (propertyies_C.Count == 0)
                    {
                        throw new Exception(string.Format("模型{0}没有字段定义", typeof(T).FullName));
                    }

                    // Example: columns [Name, Id] give "INSERT INTO User(Name,Id)
                    // VALUES(@Name,@Id)".
                    string sql = string.Format("INSERT INTO " + typeof(T).Name + "({0}", propertyies_C[0].Name);
                    for (int i = 1; i < propertyies_C.Count; i++)
                    {
                        sql += string.Format(",{0}", propertyies_C[i].Name);
                    }

                    sql += string.Format(") VALUES(@{0}", propertyies_C[0].Name);
                    for (int i = 1; i < propertyies_C.Count; i++)
                    {
                        sql += string.Format(",@{0}", propertyies_C[i].Name);
                    }
                    sql += ")";

                    cmd.CommandText = sql;

                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.Clear();
                    foreach (var item in propertyies_C)
                    {
                        MethodInfo methoinfo = item.GetGetMethod();
                        var val = methoinfo.Invoke(modle, null);
                        AddWithValue(cmd, "@" + item.Name, val);
                    }
                    return cmd.ExecuteNonQuery();
                }
                // Reached only when the COUNT check found the record.
                return 0;
            }
            catch (Exception ex)
            {
                // Every failure in the method, including the key checks, is traced together with
                // the model dump and then rethrown.
                Trace.Write(ex.ToString());
                Trace.Write(ModleToString(modle));
                throw;
            }

        }


        /// <summary>
        /// 将对象转换为字符传输出
        /// </summary>
        /// <param name="modle"></param>
        /// <returns></returns>
        private static object ModleToString(object modle)
        {
            // Builds the text traced after a failed statement: a null model gives "{}".
            if (modle == null)
            {
                return "{}";
            }

            // Property values are read through the shared property cache; properties without a
            // public getter are left out.
            var properties = GetProperties(modle.GetType()).Values;

            StringBuilder builder = new StringBuilder();
            builder.Append(modle.GetType().ToString() + ":{");
            // isFirst turns true once the first pair has been written, and from then on each pair
            // is preceded by a comma.
            bool isFirst = false;
            foreach (PropertyInfo pi in properties)
            {
                MethodInfo methodinfo = pi.GetGetMethod();
                if (methodinfo == null)
                    continue;

                object val = methodinfo.Invoke(modle, null);
                // Null values print as nil, so Id 5 and a null Name give Id:"5",Name:"nil" inside
                // "TypeName:{...}".
                string format = string.Format("{0}:\"{1}\"", pi.Name, val ?? "nil");
                if (!isFirst)
                {
                    builder.Append(format);
                    isFirst = true;
                }
                else
                {
                    builder.Append("," + format);
                }
            }
            builder.Append("}");
            return builder.ToString();
        }

        #region 实体对象属性读取

        /// <summary>
        /// Returns properties in the order their names appear in outputFields, matching
        /// case-insensitively after trimming. A name given twice, as in "Id,id", yields the
        /// property twice. outputFields must be non-null because Split is called on it directly.
        /// </summary>
        private static List<PropertyInfo> GetProperties(Type type, string outputFields)
        {
            List<PropertyInfo> properties = new List<PropertyInfo>();
            Dictionary<string, PropertyInfo> name_properties = GetProperties(type);
            string[] array = outputFields.Split(',');
            foreach (var item in array)
            {
                var name = item.Trim().ToLower();
                if (name_properties.ContainsKey(name))
                {
                    properties.Add(name_properties[name]);
                }
            }
            return properties;
        }

        #region 获取对象型属性缓冲
        /// <summary>
        /// Builds the lower-cased name-to-property map once per type under the lock and returns the
        /// cached instance after that, so callers share the same dictionary and only read from it.
        /// </summary>
        private static Dictionary<string, PropertyInfo> GetProperties(Type type)
        {
            lock (_syncRoot_typeinfoCache)
            {
                if (_typeinfoCache.ContainsKey(type))
                {
                    return _typeinfoCache[type];
                }

                PropertyInfo[] Propertyies = type.GetProperties();
                Dictionary<string, PropertyInfo> itemproperti = new Dictionary<string, PropertyInfo>();
                foreach (var item in Propertyies)
                {
                    string lower_name = item.Name.Trim().ToLower();
                    // When two property names differ only by case, the first one reflection
                    // returns is kept.
                    if (!itemproperti.ContainsKey(lower_name))
                    {
                        itemproperti[lower_name] = item;
                    }
                }

                _typeinfoCache[type] = itemproperti;
                return itemproperti;
            }
        }
        /// <summary>
        /// Property maps per type, filled on first use and never removed.
        /// </summary>
        private static Dictionary<Type, Dictionary<string, PropertyInfo>> _typeinfoCache = new Dictionary<Type, Dictionary<string, PropertyInfo>>();
        /// <summary>
        /// Lock object guarding _typeinfoCache.
        /// </summary>
        private static object _syncRoot_typeinfoCache = new object();
        #endregion

        #endregion
        #region 查询引擎关联
        /// <summary>
        /// 关联数据库命令与数据库引擎
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="engine"></param>
        public static void Add<T>(SqlEngine<T> engine)
            where T : DbCommand
        {
            // A second registration for the same command type replaces the first.
            if (engine == null)
                throw new Exception("engine参数不能为null");
            lock (_eng_root)
            {
                // The key is the generic argument T, while GetEngine looks up the command's
                // runtime type, so T must be the concrete command class that will be passed in.
                _cmd_engines[typeof(T)] = engine;
            }
        }
        /// <summary>
        /// 根据cmd的类型获取响应的引擎
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private static ISqlEngine GetEngine(Type type)
        {
            // Reads take the same lock as registration, so lookups never see the dictionary
            // mid-update.
            lock (_eng_root)
            {
                if (!_cmd_engines.ContainsKey(type))
                {
                    throw new Exception(string.Format("{0}未关联数据库引擎", type.FullName));
                }
                return _cmd_engines[type];
            }
        }

        /// <summary>
        /// 保存dbcommand与查询引擎之间的对应关系
        /// </summary>
        private static Dictionary<Type, ISqlEngine> _cmd_engines = new Dictionary<Type, ISqlEngine>();
        /// <summary>
        /// Lock object guarding _cmd_engines.
        /// </summary>
        private static object _eng_root = new object();

        #endregion
    }
}
