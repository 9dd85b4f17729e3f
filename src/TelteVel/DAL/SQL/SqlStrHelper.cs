/*
 * Rewrites one SELECT statement into a plain, top-N or paged T-SQL query. BuildSelectStr splits
 * the statement at FROM. AnalyseFields cuts the field list at top-level commas and maps each
 * field's lower-case name to its full text and to the text used for sorting. The two builders then
 * keep only caller-named fields found in those maps. The caller's output-field string is passed by
 * ref and comes back as the comma-joined names actually selected, which the paged form also uses
 * as its column list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Collections;

namespace TelteVel.DAL.SQL
{
    internal static class SqlStrHelper
    {
        /// <summary>
        /// Splits a statement into [field list, everything after FROM]. The lazy field group ends
        /// at the first 'from' with whitespace on both sides, and an optional DISTINCT is consumed
        /// but kept in neither part. For example, 'select distinct a, b from t where x = 1' gives
        /// ['a, b', 't where x = 1']. Input without that select...from shape throws.
        /// </summary>
        private static string[] SpliteSelectStr(string selectstr)
        {
            Regex reg = new Regex(@"\bselect\s+(distinct\s+)?(.+?)\s+from\s+(.*)", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            Match m = reg.Match(selectstr);
            if (m.Success)
            {
                return new string[] { m.Groups[2].Value.Trim(), m.Groups[3].Value.Trim() };
            }
            else
            {
                throw new Exception("selectstr分析失败,ie:select...from...");
            }
        }

        /// <summary>
        /// 分析所有表达式
        /// 保证不重复
        /// </summary>
        /// <param name="orgFieldStr"></param>
        /// <param name="orgFields"></param>
        /// <param name="orgOrderFields"></param>
        private static void AnalyseFields(string orgFieldStr, Dictionary<string, string> orgFields, Dictionary<string, string> orgOrderFields)
        {
            // Fills orgFields (lower-case name to whole field text) and orgOrderFields (same name
            // to the part used for sorting); lower-casing makes 'Name' and 'name' collide. The
            // patterns are tried in order and the first match wins. 'A = 12' gives a sorted by
            // 'A'; 't.Name as N' gives n sorted by 'N'; 'u.Id' gives id sorted by 'u.Id'; '[列] b'
            // gives b sorted by 'b'. A field matching none, such as COUNT(*) with no alias,
            // throws, as does a name seen twice.
            string[] fieldstrs = SplitFields(orgFieldStr);

            //A = 12 , ..as B, ..as  [B], ..B, a.B,[a].[B],[列] b  fieldname
            string[] reglist =
            {
                @"^\s*(?<sort>\[?(?<key>\w+)\]?)\s*=.+$",//A = 12
                @"^.+\s+as\s+(?<sort>\[?(?<key>\w+)\]?)\s*$",// as B
                @"^.+\s+(?<sort>\[?(?<key>\w+)\]?)\s*$",// as  [B],..B
                @"^(?<sort>.*\.\s*\[?(?<key>\w+)\]?\s*)$",//a.B,[a].[B]
                @"^\s*(?<sort>\[?(?<key>\w+)\]?)\s*$",//[列] b
            };

            foreach (var item in fieldstrs)
            {
                bool isMatch = false;
                foreach (var regstr in reglist)
                {
                    Match m = Regex.Match(item, regstr, RegexOptions.IgnoreCase | RegexOptions.Singleline);
                    if (m.Success)
                    {
                        isMatch = true;
                        var key = m.Groups["key"].Value.Trim().ToLower();
                        if (orgFields.ContainsKey(key))
                        {
                            throw new Exception(string.Format("查询字段名重复:[{0}] = [{1}]", orgFields[key], item));
                        }
                        orgFields[key] = m.Value.Trim();
                        orgOrderFields[key] = m.Groups["sort"].Value.Trim();
                        break;
                    }
                }
                if (!isMatch)
                {
                    throw new Exception(string.Format("字段表达式分析失败:{0}", item));
                }
            }
        }

        /// <summary>
        /// Splits on commas outside every parenthesis and single-quoted literal, using a stack of
        /// the currently open '(' and quote characters. For "a, isnull(b, ','), c" it returns 'a',
        /// " isnull(b, ',')" and 'c'. Only the last piece is trimmed here; the others keep their
        /// leading space for AnalyseFields to strip.
        /// </summary>
        private static string[] SplitFields(string orgFieldStr)
        {
            var ret = new List<string>();
            string itemstr = string.Empty;
            var s = new Stack<char>();
            var len = orgFieldStr.Length;
            char ch;
            for (int i = 0; i < len; i++)
            {
                ch = orgFieldStr[i];
                if (s.Count == 0)
                {
                    if (ch == ',')
                    {
                        ret.Add(itemstr);
                        itemstr = string.Empty;
                    }
                    else
                    {
                        itemstr += ch.ToString();
                        if (ch == '(' || ch == '\'')
                        {
                            s.Push(ch);
                        }
                    }
                }
                else//有未解决的括号和单引号
                {
                    itemstr += ch.ToString();
                    // Only the innermost open character matters. Inside a quote, everything but
                    // the closing quote is literal. Inside a parenthesis, quotes and '(' nest and
                    // ')' closes. A doubled quote inside a literal closes it and at once reopens
                    // it, leaving the state unchanged.
                    var chargc = s.Peek();//括号优先于单引号
                    if (chargc == '\'')
                    {
                        if (ch == '\'')
                        {
                            s.Pop();
                        }
                    }
                    else
                    {
                        if (ch == '(' || ch == '\'')
                        {
                            s.Push(ch);
                        }
                        else if (ch == ')')
                        {
                            s.Pop();
                        }
                    }
                }
            }
            ret.Add(itemstr.Trim());
            return ret.ToArray();
        }

        /// <summary>
        /// 构建select fields
        /// 对传入字段去重
        /// </summary>
        /// <param name="orgFields"></param>
        /// <param name="preOutFieldStr"></param>
        /// <returns></returns>
        private static string BuildSelectFields(Dictionary<string, string> orgFields, ref string preOutFieldStr, string orderFieldStr = null)
        {
            // Chooses output fields: first the caller's requested names, then any ORDER BY item
            // naming a field not yet chosen, skipping names absent from orgFields and repeats.
            // Order items are looked up whole, so 'age desc' does not match field age; only bare
            // names add a column. If nothing matches, every field is output. Example: fields id,
            // name, age with 'Name, x' and order 'age' return the name and age expressions and set
            // preOutFieldStr to 'name,age'.
            string retstr = string.Empty;

            Dictionary<string, string> outfield = new Dictionary<string, string>();
            if (!string.IsNullOrEmpty(preOutFieldStr))
            {
                string[] outfieldstrs = preOutFieldStr.Split(',');
                foreach (var fieldname in outfieldstrs)
                {
                    string key = fieldname.Trim().ToLower();
                    if (orgFields.ContainsKey(key) && !outfield.ContainsKey(key))
                    {
                        outfield[key] = orgFields[key];
                    }
                }
            }

            if (!string.IsNullOrEmpty(orderFieldStr))
            {
                string[] orderfieldstrs = orderFieldStr.Split(',');
                foreach (var item in orderfieldstrs)
                {
                    string key = item.Trim().ToLower();
                    if (orgFields.ContainsKey(key) && !outfield.ContainsKey(key))
                    {
                        outfield[key] = orgFields[key];
                    }
                }
            }
            // Cleared so the loop below rebuilds it from the keys actually chosen, whatever the
            // caller passed.
            preOutFieldStr = string.Empty;
            if (outfield.Count == 0)//输出所有字段
            {
                outfield = orgFields;
            }
            foreach (var kv in outfield)
            {
                if (string.IsNullOrEmpty(retstr))
                {
                    retstr = kv.Value;
                }
                else
                {
                    retstr += "," + kv.Value;
                }

                if (string.IsNullOrEmpty(preOutFieldStr))
                {
                    preOutFieldStr = kv.Key;
                }
                else
                {
                    preOutFieldStr += "," + kv.Key;
                }
            }

            return retstr;
        }

        /// <summary>
        /// 构建排序列，缺少的列不排序
        /// </summary>
        /// <param name="orgOrderFields"></param>
        /// <param name="preOrderStr"></param>
        /// <returns></returns>
        private static string BuildOrderFields(Dictionary<string, string> orgOrderFields, string preOrderStr)
        {
            // Each caller item is lower-cased and split on spaces, and the first piece is the
            // field name. When there are several pieces, the last must be asc or desc or the item
            // is dropped. Unknown names are dropped, and a repeated name keeps its first use.
            // Output uses the sort expression: with id -> 'u.Id' and n -> 'N', 'id DESC, n, foo'
            // gives 'u.Id desc,N'.
            string ret = string.Empty;
            //分支排序对列去重
            Dictionary<string, string> orderStrs = new Dictionary<string, string>();

            if (!string.IsNullOrEmpty(preOrderStr))
            {
                string[] orderstrs = preOrderStr.Split(',');
                foreach (var item in orderstrs)
                {
                    string key = item.Trim().ToLower();
                    string[] itemsplit = key.Split(' ');
                    if (itemsplit.Length > 1)
                    {
                        key = itemsplit[0];
                        var sortmode = itemsplit[itemsplit.Length - 1];
                        if (orgOrderFields.ContainsKey(key) && !orderStrs.ContainsKey(key)
                            && (sortmode == "asc" || sortmode == "desc"))
                        {
                            orderStrs[key] = orgOrderFields[key] + " " + sortmode;
                        }
                    }
                    else
                    {
                        if (orgOrderFields.ContainsKey(key) && !orderStrs.ContainsKey(key))
                        {
                            orderStrs[key] = orgOrderFields[key];
                        }
                    }
                }
            }

            foreach (var kv in orderStrs)
            {
                if (string.IsNullOrEmpty(ret))
                {
                    ret = kv.Value;
                }
                else
                {
                    ret += "," + kv.Value;
                }
            }
            return ret;
        }

        //根据传入的select构建 不可执行 的完整语句
        public static string BuildSelectStr(string orgSelectStr,
            ref string preOutFieldStr,
            string orgWhereStr,
            string preOrderStr,
            int pageindex, int pagesize)
        {
            //获取表达式及排序表达式
            var spilteres = SpliteSelectStr(orgSelectStr);
            string orgFieldStr = spilteres[0];
            string fromwherestr = spilteres[1];
            //表达式名字:表达式
            Dictionary<string, string> orgFields = new Dictionary<string, string>();
            //排序表达式名字:表达式
            Dictionary<string, string> orgOrderFields = new Dictionary<string, string>();
            AnalyseFields(orgFieldStr, orgFields, orgOrderFields);

            // Besides the select list, this rewrites preOutFieldStr, which the caller sees through
            // ref and the paging branch reuses as its column list.
            string outfieldstr = BuildSelectFields(orgFields, ref preOutFieldStr, preOrderStr);
            string orderstr = BuildOrderFields(orgOrderFields, preOrderStr);
            string retstr = outfieldstr + " FROM " + fromwherestr;
            if (!string.IsNullOrEmpty(orgWhereStr))
            {
                retstr += " WHERE " + orgWhereStr;
            }
            if (!string.IsNullOrEmpty(orderstr))
            {
                retstr += " ORDER BY " + orderstr;
            }

            //返回完整字符串
            if (pageindex > 0 && pagesize > 0)
            {
                //第几页
                retstr = "SELECT TOP " + (pageindex * pagesize).ToString() + " " + retstr;

                // The inner SELECT TOP takes the first pageindex*pagesize rows in sort order, and
                // a temp table numbers them with IDENTITY. The second statement returns rows
                // numbered above pagesize*(pageindex-1), then the table is dropped. For pageindex
                // 3 and pagesize 20 that is TOP 60 and RowNumber > 40, rows 41 to 60. The
                // statements are joined with CRLF into one batch.
                retstr = @"SELECT RowNumber = IDENTITY(INT,1, 1)," + preOutFieldStr + " INTO #tmp_sorttable FROM (" + retstr + ") a"
                            + "\r\nSELECT TOP " + pagesize.ToString() + " " + preOutFieldStr + " FROM #tmp_sorttable WHERE RowNumber > " + (pagesize * (pageindex - 1)).ToString() + " ORDER BY RowNumber"
                            + "\r\nDROP TABLE #tmp_sorttable";
            }
            else if (pageindex <= 0 && pagesize > 0)//top
            {
                // A pageindex of zero or less with a positive pagesize returns just the first
                // pagesize rows.
                retstr = "SELECT TOP " + pagesize.ToString() + " " + retstr;
            }
            else//all
            {
                // Any pagesize of zero or less returns all rows, whatever pageindex is.
                retstr = "SELECT " + retstr;
            }

            return retstr;
        }
    }
}
