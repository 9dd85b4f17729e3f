/*
 * Runs a per-pid allocation of components to parent sets across three working tables, then turns
 * its realQty results into a sales task. ExecMtrlPtAsync first clears the pid's rows and stores
 * each ifpack component's balance of available minus required. It then spends positive balances on
 * whole parent sets using the default u_PrdPF ratios, rounds leftovers up into extra sets, links
 * components to parents and fills reporting quantities. MtrlPtToSaletask reads realQty from
 * u_tmp_mtrl_ptmx and u_tmp_mtrl_ptpackmx, writes u_SaleTask, u_SaleTaskMx and u_SaleTaskMx_ddmx
 * rows, and sets the pid's status from 0 to 1. Both methods share the inherited cmd and return
 * false with arg_msg on the first failed check, leaving earlier writes in place.
 */
using System;

using System.Collections.Generic;

using System.Data.Common;

using Com.Model;

using TelteVel.DAL.SQL;
using System.Data.SqlClient;
using WelbeNex.Com.ModelErp;
using WelbeNex.DAL2.Modle;


namespace WelbeNex.BLL.Erp
{
    /// <summary>
    /// cmd is not declared in this class; every statement in both methods runs through it, and each
    /// one resets CommandText and Parameters first.
    /// </summary>
    internal sealed class MtrlPtHelper : HelperBase
    {
        /// <summary>
        /// 成品需求分析
        /// </summary>
        public bool ExecMtrlPtAsync(int pid, int scid, string mtrlidsStr, ref string arg_msg)
        {
            // Sixty seconds per statement, and it applies to every statement below because cmd is
            // reused.
            cmd.CommandTimeout = 60;
            #region u_tmp_表初始化
            // Removes this pid's earlier results from all three working tables so a rerun starts
            // empty; later steps depend on that, such as the NOT IN checks that add parent rows
            // and the exactly-one-row updates on u_tmp_mtrl_ptpackmx.
            cmd.CommandText = @"delete u_tmp_mtrl_pt where pid = @pid";
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@pid", pid);
            cmd.ExecuteNonQuery();

            cmd.CommandText = @"delete u_tmp_mtrl_ptmx where pid = @pid";
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@pid", pid);
            cmd.ExecuteNonQuery();

            cmd.CommandText = @"delete u_tmp_mtrl_ptpackmx where pid = @pid";
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@pid", pid);
            cmd.ExecuteNonQuery(); 
            #endregion

            #region 1:初始化产品需求分析中间表 -1 初始化基本信息
            // Inserts one row per material with ifpack > 0. ckqty is the scid-wide available
            // quantity minus the required quantity, counting only ifbj = 0 rows and treating a
            // missing sum as 0. Example: available 12 and required 4 give ckqty 8; available 10
            // and required 15 give -5.
            cmd.CommandText = @"
INSERT INTO u_tmp_mtrl_pt(pid, mtrlid, ckqty) 
SELECT @pid, u_mtrldef.mtrlid,
        ISNULL(vvv_avail.availqty,0) - ISNULL(vvv_require.rqqty,0) AS ckqty 
FROM u_mtrldef
LEFT OUTER JOIN
    (SELECT SUM(availqty) AS availqty,
            MtrlID
        FROM uv_mtrl_avail_mx_all
        WHERE (ifbj = 0 and scid = @scid)
        GROUP BY MtrlID) AS vvv_avail ON vvv_avail.MtrlID = u_mtrldef.mtrlid 
LEFT OUTER JOIN
    (SELECT SUM(rqqty) AS rqqty,
            MtrlID
        FROM uv_mtrl_require_mx
        WHERE (ifbj = 0 and scid = @scid)
        GROUP BY MtrlID) AS vvv_require ON vvv_require.MtrlID = u_mtrldef.mtrlid 
WHERE (u_mtrldef.ifpack > 0)";
            // Optional filter that keeps only components of the listed parent materials. Each
            // comma-separated item is trimmed of spaces and single quotes and kept only if
            // int.TryParse accepts it, so "'101', 102,x" yields 101,102, and only re-formatted
            // integers reach the SQL text.
            if (! string.IsNullOrEmpty(mtrlidsStr))
            {
                List<string> mtrlids = new List<string>();
                foreach (string item in mtrlidsStr.Split(','))
                {
                    int mtrlid;
                    if (int.TryParse(item.Trim().Trim('\''), out mtrlid))
                    {
                        mtrlids.Add(mtrlid.ToString());
                    }
                }
                // The text is appended after the ifpack WHERE clause, which is why it starts with
                // "and". If no item parsed, IN (NULL) matches nothing and no rows are inserted for
                // this pid.
                cmd.CommandText += string.Format(" and u_mtrldef.mtrlid in (select SonMtrlid from u_PrdPF where mtrlid in ({0}))", mtrlids.Count > 0 ? string.Join(",", mtrlids) : "NULL");
            }
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@pid", pid);
            cmd.Parameters.AddWithValue("@scid", scid);
            cmd.ExecuteNonQuery();

            // Splits each balance. A negative ckqty becomes a positive addsaleqty (-5 gives 5),
            // and a positive one becomes notptqty, the amount still free for sets. Rows with ckqty
            // = 0 get neither value.
            cmd.CommandText = @"
UPDATE u_tmp_mtrl_pt SET addsaleqty = - ckqty WHERE ckqty < 0 and pid = @pid";
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@pid", pid);
            cmd.ExecuteNonQuery();
            cmd.CommandText = @"
UPDATE u_tmp_mtrl_pt SET notptqty = ckqty WHERE ckqty > 0 and pid = @pid";
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@pid", pid);
            cmd.ExecuteNonQuery();
            #endregion

            // Holds the affected-row count of the latest write, which is checked after each insert
            // or update.
            int insertRows = 0;
            #region 2:对需求分析中间表进行分配
            {
                // Selects default-formula (Ifdft = 1) parents with ifpackpro > 0 and ifpack = 0
                // that use at least one component with a positive ckqty. They are ordered by
                // mtrlcode because the loop below consumes notptqty, so a component shared by
                // several parents goes first to the lowest code.
                string sqlFrom = @"
SELECT DISTINCT 
    u_mtrl_pf.mtrlid,
    u_mtrl_pf.pfcode,
    rtrim(u_mtrldef.mtrlcode) as mtrlcode 
FROM u_tmp_mtrl_pt
    INNER JOIN u_PrdPF ON u_tmp_mtrl_pt.mtrlid = u_PrdPF.SonMtrlid
    INNER JOIN u_mtrl_pf ON u_PrdPF.mtrlid = u_mtrl_pf.Mtrlid
        AND u_PrdPF.pfcode = u_mtrl_pf.pfcode
        AND u_mtrl_pf.Ifdft = 1
    INNER JOIN u_mtrldef ON u_PrdPF.mtrlid = u_mtrldef.mtrlid
        AND u_mtrldef.ifpackpro > 0
        AND u_mtrldef.ifpack = 0";
                string whereString = "u_tmp_mtrl_pt.ckqty > 0 and pid = @pid";
                Dictionary<string, object> whereParams = new Dictionary<string, object>() { { "@pid", pid } };
                string orderString = "u_mtrldef.mtrlcode";
                string fieldString = "mtrlid,pfcode,mtrlcode";
                List<MtrlPf> mtrlPfRows = new List<MtrlPf>();
                DbSqlHelper.SelectJoin<SqlCommand, MtrlPf>(cmd, sqlFrom, whereString, whereParams, orderString, fieldString, 0, 0, mtrlPfRows);

                decimal ptqty = 0;
                foreach (MtrlPf rec in mtrlPfRows)
                {
                    // Finds the whole sets the parent can still make: the smallest FLOOR(notptqty
                    // / Sonscale) over its components present in u_tmp_mtrl_pt, or 0 when none
                    // match. Example: A with notptqty 10 and Sonscale 2 allows 5, and B with 7 and
                    // Sonscale 3 allows 2, so ptqty is 2.
                    cmd.CommandText = @"
SELECT ISNULL(MIN(FLOOR(u_tmp_mtrl_pt.notptqty / u_PrdPF.Sonscale)),0)
FROM u_PrdPF INNER JOIN u_tmp_mtrl_pt ON u_tmp_mtrl_pt.mtrlid = u_PrdPF.SonMtrlid 
WHERE u_PrdPF.mtrlid = @mtrlid and pid = @pid 
AND u_PrdPF.pfcode = @pfcode";
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@mtrlid", rec.Mtrlid);
                    cmd.Parameters.AddWithValue("@pid", pid);
                    cmd.Parameters.AddWithValue("@pfcode", rec.pfcode);
                    ptqty = (decimal)cmd.ExecuteScalar();
                    if (ptqty > 0)
                    {
                        // The first pass records the parent's set count; the insert must write
                        // exactly one row, otherwise the method stops with message 05.
                        u_tmp_mtrl_ptmx m = new u_tmp_mtrl_ptmx()
                        {
                            pid = pid,
                            mtrlid = rec.Mtrlid.Value,
                            ptqty = ptqty
                        };
                        insertRows = DbSqlHelper.Insert(cmd, "u_tmp_mtrl_ptmx", null, m, "pid,mtrlid,ptqty");
                        if (insertRows != 1)
                        {
                            arg_msg = string.Format("05:写入产品配套信息失败,r[{0}]p[{1}],m[{2}]", insertRows, pid, rec.Mtrlid);
                            return false;
                        }

                        // Moves Sonscale * ptqty from each component's notptqty into its ptqty and
                        // appends "mtrlcode qty," to dscrp. Continuing the example, A drops from
                        // 10 to 6 and B from 7 to 1, and both get "P1 2," when the parent code is
                        // P1.
                        cmd.CommandText = @"
UPDATE u_tmp_mtrl_pt 
SET notptqty = notptqty - u_PrdPF.Sonscale * @ptqty, 
    ptqty = ptqty + u_PrdPF.Sonscale * @ptqty,
    dscrp = u_tmp_mtrl_pt.dscrp + @mtrlcode + ' ' + CONVERT(varchar(2000), floor(@ptqty)) + ',' 
FROM u_PrdPF 
    INNER JOIN u_tmp_mtrl_pt ON u_tmp_mtrl_pt.mtrlid = u_PrdPF.SonMtrlid 
WHERE u_PrdPF.mtrlid = @mtrlid and pid = @pid
    AND u_PrdPF.pfcode = @pfcode";
                        cmd.Parameters.Clear();
                        cmd.Parameters.AddWithValue("@ptqty", ptqty);
                        cmd.Parameters.AddWithValue("@mtrlcode", rec.mtrlcode);
                        cmd.Parameters.AddWithValue("@mtrlid", rec.Mtrlid);
                        cmd.Parameters.AddWithValue("@pid", pid);
                        cmd.Parameters.AddWithValue("@pfcode", rec.pfcode);
                        cmd.ExecuteNonQuery();
                    }

                }

                /// 反算
                cmd.CommandText = @"
UPDATE u_tmp_mtrl_pt SET finalnotptqty = notptqty WHERE notptqty > 0 and pid = @pid";
                // The second pass starts from the leftovers. finalnotptqty copies each positive
                // notptqty and is zeroed on a component once a parent takes extra sets, so a
                // shared component's leftover is offset only against the first such parent in
                // mtrlcode order.
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@pid", pid);
                cmd.ExecuteNonQuery();
                sqlFrom = @"
SELECT DISTINCT 
    u_mtrl_pf.mtrlid,
    u_mtrl_pf.pfcode,
    RTRIM(u_mtrldef.mtrlcode) as mtrlcode 
FROM u_tmp_mtrl_pt
    INNER JOIN u_PrdPF ON u_tmp_mtrl_pt.mtrlid = u_PrdPF.SonMtrlid
    INNER JOIN u_mtrl_pf ON u_PrdPF.mtrlid = u_mtrl_pf.Mtrlid
        AND u_PrdPF.pfcode = u_mtrl_pf.pfcode
        AND u_mtrl_pf.Ifdft = 1
    INNER JOIN u_mtrldef ON u_PrdPF.mtrlid = u_mtrldef.mtrlid
        AND u_mtrldef.ifpackpro > 0
        AND u_mtrldef.ifpack = 0";
                // Selects the same kind of parents as the first pass, this time through components
                // that still have notptqty > 0; whereParams still holds only @pid and is reused.
                whereString = "u_tmp_mtrl_pt.notptqty > 0 and pid = @pid";
                orderString = "u_mtrldef.mtrlcode";
                fieldString = "mtrlid,pfcode,mtrlcode";
                mtrlPfRows = new List<MtrlPf>();
                DbSqlHelper.SelectJoin<SqlCommand, MtrlPf>(cmd, sqlFrom, whereString, whereParams, orderString, fieldString, 0, 0, mtrlPfRows);

                decimal addptqty = 0;
                foreach (MtrlPf rec in mtrlPfRows)
                {
                    // Finds the extra sets needed to use up every leftover: the largest
                    // CEILING(finalnotptqty / Sonscale). Example: A's leftover 6 / 2 gives 3, and
                    // B's leftover 1 / 3 rounds up to 1, so addptqty is 3.
                    cmd.CommandText = @"
SELECT ISNULL(MAX(CEILING(u_tmp_mtrl_pt.finalnotptqty / u_PrdPF.Sonscale)),0) 
FROM u_PrdPF INNER JOIN u_tmp_mtrl_pt ON u_tmp_mtrl_pt.mtrlid = u_PrdPF.SonMtrlid 
WHERE u_PrdPF.mtrlid = @mtrlid AND u_PrdPF.pfcode = @pfcode and pid = @pid";

                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@mtrlid", rec.Mtrlid);
                    cmd.Parameters.AddWithValue("@pfcode", rec.pfcode);
                    cmd.Parameters.AddWithValue("@pid", pid);
                    addptqty = (decimal)cmd.ExecuteScalar();
                    if (addptqty > 0)
                    {
                        // Adds to the parent's existing u_tmp_mtrl_ptmx row. When the first pass
                        // made no row, zero rows are affected and a new row is inserted instead;
                        // if that insert does not write one row, the method fails with message 06.
                        cmd.CommandText = @"
UPDATE u_tmp_mtrl_ptmx SET addptqty = addptqty + @addptqty WHERE mtrlid = @mtrlid and pid = @pid";
                        cmd.Parameters.Clear();
                        cmd.Parameters.AddWithValue("@addptqty", addptqty);
                        cmd.Parameters.AddWithValue("@mtrlid", rec.Mtrlid);
                        cmd.Parameters.AddWithValue("@pid", pid);
                        insertRows = cmd.ExecuteNonQuery();
                        if (insertRows == 0)
                        {
                            u_tmp_mtrl_ptmx m = new u_tmp_mtrl_ptmx()
                            {
                                pid = pid,
                                mtrlid = rec.Mtrlid.Value,
                                addptqty = addptqty
                            };
                            insertRows = DbSqlHelper.Insert(cmd, "u_tmp_mtrl_ptmx", null, m, "pid,mtrlid,addptqty");
                            if (insertRows != 1)
                            {
                                arg_msg = string.Format("06:写入产品配套信息失败,r[{0}]p[{1}],m[{2}]", insertRows, pid, rec.Mtrlid);
                                return false;
                            }
                        }

                        // Increases each component's addptqty by what the extra sets need beyond
                        // its leftover, Sonscale * addptqty - finalnotptqty, and appends
                        // "mtrlcode+qty/sets," to dscrp. Example: A gets 2*3-6 = 0 and "P1+0/3,",
                        // and B gets 3*3-1 = 8 and "P1+8/3,". The parsing step further down reads
                        // this text back, so its format must stay as it is.
                        cmd.CommandText = @"
UPDATE u_tmp_mtrl_pt 
SET addptqty = addptqty + u_PrdPF.Sonscale * @addptqty - u_tmp_mtrl_pt.finalnotptqty,
    finalnotptqty = 0,
    dscrp = u_tmp_mtrl_pt.dscrp 
		+ @mtrlcode
		+ '+' 
		+ CONVERT(varchar(2000), FLOOR(u_PrdPF.Sonscale * @addptqty - u_tmp_mtrl_pt.finalnotptqty))
		+ '/'
		+ CONVERT(varchar(2000), floor(@addptqty))
		+ ',' 
FROM u_PrdPF 
    INNER JOIN u_tmp_mtrl_pt ON u_tmp_mtrl_pt.mtrlid = u_PrdPF.SonMtrlid 
WHERE u_PrdPF.mtrlid = @mtrlid AND u_PrdPF.pfcode = @pfcode and pid = @pid";
                        cmd.Parameters.Clear();
                        cmd.Parameters.AddWithValue("@addptqty", addptqty);
                        cmd.Parameters.AddWithValue("@mtrlcode", rec.mtrlcode);
                        cmd.Parameters.AddWithValue("@mtrlid", rec.Mtrlid);
                        cmd.Parameters.AddWithValue("@pfcode", rec.pfcode);
                        cmd.Parameters.AddWithValue("@pid", pid);
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            #endregion

            #region 2.5:补充自产独立包件产品数据
            // Adds a u_tmp_mtrl_ptmx row with no quantities for each default-formula parent not
            // yet present. This insert takes parents whose components all have ckqty = 0, since
            // SUM(ABS) is 0 only then; the next insert takes the remaining ones. After both, each
            // such parent of a pid component has exactly one row.
            cmd.CommandText = @"
INSERT INTO u_tmp_mtrl_ptmx (pid, mtrlid)
SELECT distinct @pid, u_PrdPF.mtrlid
FROM u_tmp_mtrl_pt
	INNER JOIN u_PrdPF ON u_tmp_mtrl_pt.mtrlid = u_PrdPF.SonMtrlid
	INNER JOIN u_mtrl_pf ON u_PrdPF.mtrlid = u_mtrl_pf.Mtrlid 
		AND u_PrdPF.pfcode = u_mtrl_pf.pfcode 
		AND u_mtrl_pf.Ifdft = 1
	INNER JOIN u_mtrldef ON u_PrdPF.mtrlid = u_mtrldef.mtrlid 
		AND u_mtrldef.ifpackpro > 0 
		AND u_mtrldef.ifpack = 0
WHERE pid = @pid AND u_PrdPF.mtrlid NOT IN (SELECT mtrlid FROM u_tmp_mtrl_ptmx WHERE pid = @pid)
GROUP BY u_PrdPF.mtrlid
HAVING SUM(ABS(u_tmp_mtrl_pt.ckqty)) = 0";
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@pid", pid);
            cmd.ExecuteNonQuery();
            cmd.CommandText = @"
INSERT INTO u_tmp_mtrl_ptmx (pid, mtrlid)
SELECT distinct @pid, u_PrdPF.mtrlid
FROM u_tmp_mtrl_pt
	INNER JOIN u_PrdPF ON u_tmp_mtrl_pt.mtrlid = u_PrdPF.SonMtrlid
	INNER JOIN u_mtrl_pf ON u_PrdPF.mtrlid = u_mtrl_pf.Mtrlid 
		AND u_PrdPF.pfcode = u_mtrl_pf.pfcode 
		AND u_mtrl_pf.Ifdft = 1
	INNER JOIN u_mtrldef ON u_PrdPF.mtrlid = u_mtrldef.mtrlid 
		AND u_mtrldef.ifpackpro > 0 
		AND u_mtrldef.ifpack = 0
WHERE pid = @pid AND u_PrdPF.mtrlid NOT IN (SELECT mtrlid FROM u_tmp_mtrl_ptmx WHERE pid = @pid)
GROUP BY u_PrdPF.mtrlid";
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@pid", pid);
            cmd.ExecuteNonQuery();
            #endregion

            #region 3:生成包件中间表
            // Computes the projected balance after both allocation passes and the sale top-up.
            // Example: B with ckqty 7, addsaleqty 0 and addptqty 8 gives 15, which is exactly 3 *
            // (2 + 3) sets.
            cmd.CommandText = @"
UPDATE u_tmp_mtrl_pt SET finalckqty = ckqty + addsaleqty + addptqty where pid = @pid";
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@pid", pid);
            cmd.ExecuteNonQuery();

            // Links each component in u_tmp_mtrl_pt to each parent in u_tmp_mtrl_ptmx whose
            // default formula uses it. DISTINCT keeps one row per (mtrlid, pmtrlid) pair, and the
            // exactly-one-row updates below rely on that.
            cmd.CommandText = @"
INSERT INTO u_tmp_mtrl_ptpackmx (pid, mtrlid, pmtrlid) 
SELECT distinct @pid, u_tmp_mtrl_pt.mtrlid, u_tmp_mtrl_ptmx.mtrlid AS pmtrlid 
FROM u_tmp_mtrl_ptmx
    INNER JOIN u_PrdPF ON u_tmp_mtrl_ptmx.mtrlid = u_PrdPF.mtrlid
    INNER JOIN u_mtrl_pf ON u_PrdPF.mtrlid = u_mtrl_pf.Mtrlid
        AND u_PrdPF.pfcode = u_mtrl_pf.pfcode
    INNER JOIN u_tmp_mtrl_pt ON u_PrdPF.SonMtrlid = u_tmp_mtrl_pt.mtrlid 
WHERE u_mtrl_pf.Ifdft = 1 AND u_tmp_mtrl_ptmx.pid = @pid AND u_tmp_mtrl_pt.pid = @pid";
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@pid", pid);
            cmd.ExecuteNonQuery();

            {
                // Pairs each link whose component has addptqty > 0 with the parent's trimmed code
                // and the component's dscrp, so that the second-pass amount owed to that parent
                // can be recovered.
                string sqlFrom = @"
SELECT
    u_tmp_mtrl_ptpackmx.pmtrlid as mtrlid_p
    ,u_tmp_mtrl_ptpackmx.mtrlid
    ,RTRIM(u_mtrldef_p.mtrlcode) AS mtrlcode_p
    ,u_tmp_mtrl_pt.dscrp 
FROM u_tmp_mtrl_ptpackmx
    INNER JOIN u_mtrldef AS u_mtrldef_p ON u_tmp_mtrl_ptpackmx.pmtrlid = u_mtrldef_p.mtrlid
    INNER JOIN u_tmp_mtrl_pt ON u_tmp_mtrl_ptpackmx.mtrlid = u_tmp_mtrl_pt.mtrlid";
                string whereString = @"u_tmp_mtrl_pt.addptqty > 0 AND u_tmp_mtrl_ptpackmx.pid = @pid AND u_tmp_mtrl_pt.pid = @pid";
                Dictionary<string, object> whereParams = new Dictionary<string, object>() { { "@pid", pid } };
                string fieldString = "mtrlid_p,mtrlid,mtrlcode_p,dscrp";
                List<TmpMtrlPt> packRows = new List<TmpMtrlPt>();
                DbSqlHelper.SelectJoin(cmd, sqlFrom, whereString, whereParams, string.Empty, fieldString, 0, 0, packRows);

                decimal addptqty = 0;
                string whereField = "pid,mtrlid,pmtrlid";
                foreach (TmpMtrlPt rec2 in packRows)
                {
                    // Reads the number between "code+" and the next "/" written by the second
                    // pass. Example: dscrp "P1 2,P1+8/3," with code P1 gives st 5, ed 9 and the
                    // substring "8". The length check skips an empty number, a failed parse leaves
                    // 0, and a zero amount writes nothing.
                    if (!string.IsNullOrEmpty(rec2.dscrp) && rec2.dscrp.Contains(rec2.mtrlcode_p + "+"))
                    {
                        int st = rec2.dscrp.IndexOf(rec2.mtrlcode_p + "+");
                        int ed = rec2.dscrp.IndexOf("/", st);
                        if (st >= 0 && ed > st + rec2.mtrlcode_p.Length + 1)
                        {
                            addptqty = 0;
                            decimal.TryParse(rec2.dscrp.Substring(st + rec2.mtrlcode_p.Length + 1, ed - st - rec2.mtrlcode_p.Length - 1), out addptqty);
                            if (addptqty > 0)
                            {
                                u_tmp_mtrl_ptpackmx m = new u_tmp_mtrl_ptpackmx()
                                {
                                    pid = pid,
                                    pmtrlid = rec2.mtrlid_p.Value,
                                    mtrlid = rec2.mtrlid.Value,
                                    addptqty = addptqty
                                };
                                // Sets addptqty on the single link row keyed by pid, mtrlid and
                                // pmtrlid; any count other than one stops the method with message
                                // 08.
                                insertRows = DbSqlHelper.Update(cmd, "u_tmp_mtrl_ptpackmx", null, m, whereField, "addptqty");
                                if (insertRows != 1)
                                {
                                    arg_msg = string.Format("08:更新配套明细信息失败(addptqty),r[{0}]p[{1}],mp[{2}],m[{3}]", insertRows, pid, rec2.mtrlid_p, rec2.mtrlid);
                                    return false;
                                }

                            }
                        }
                    }
                } 
            }
            {
                #region 独立包件专用
                // Selects components with addsaleqty > 0 that belong to exactly one parent. Their
                // sale top-up is copied onto that single link row, which is why each update below
                // must affect one row.
                cmd.CommandText = @"
SELECT mtrlid ,addsaleqty 
FROM u_tmp_mtrl_pt 
WHERE addsaleqty > 0 AND pid = @pid
    AND mtrlid IN (
        SELECT mtrlid FROM (
            SELECT mtrlid ,COUNT(0) AS cnt
            FROM u_tmp_mtrl_ptpackmx
            WHERE pid = @pid
            GROUP BY mtrlid
            HAVING COUNT(0) = 1) AS tmp)";
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@pid", pid);
                List<TmpMtrlPt> pRows = new List<TmpMtrlPt>();
                // Rows are read into a list first so that the reader is closed before cmd runs the
                // updates; addsaleqty is converted to int here.
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        pRows.Add(new TmpMtrlPt()
                        {
                            mtrlid = Convert.ToInt32(reader["mtrlid"]),
                            addsaleqty = Convert.ToInt32(reader["addsaleqty"])
                        });
                    }
                }
                // Each update targets the component's only link row for this pid, whose uniqueness
                // the HAVING COUNT(0) = 1 filter established.
                foreach (TmpMtrlPt rec2 in pRows)
                {
                    cmd.CommandText = @"
UPDATE u_tmp_mtrl_ptpackmx 
SET addsaleqty = @addsaleqty 
WHERE pid = @pid AND mtrlid = @mtrlid";
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@addsaleqty", rec2.addsaleqty);
                    cmd.Parameters.AddWithValue("@pid", pid);
                    cmd.Parameters.AddWithValue("@mtrlid", rec2.mtrlid);
                    insertRows = cmd.ExecuteNonQuery();
                    if (insertRows != 1)
                    {
                        arg_msg = string.Format("08:更新配套明细信息失败(独立包件addsaleqty),r[{0}]p[{1}],m[{2}]", insertRows, pid, rec2.mtrlid);
                        return false;
                    }
                }
                //独立包件专用第2部分
                cmd.CommandText = @"
SELECT mtrlid ,addsaleqty 
FROM u_tmp_mtrl_pt 
WHERE addsaleqty > 0 AND pid = @pid
    AND mtrlid IN (
        SELECT mtrlid FROM (
            SELECT mtrlid ,COUNT(0) AS cnt
            FROM u_tmp_mtrl_ptpackmx
            WHERE pid = @pid
            GROUP BY mtrlid
            HAVING COUNT(0) > 1) AS tmp)";
                // Components with addsaleqty > 0 that are shared by several parents do not split
                // the top-up. Instead, each gets an extra link row pointing to itself (pmtrlid =
                // mtrlid) that carries the whole addsaleqty. Components with no link at all
                // receive neither kind of row.
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@pid", pid);
                pRows = new List<TmpMtrlPt>();
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        pRows.Add(new TmpMtrlPt()
                        {
                            mtrlid = Convert.ToInt32(reader["mtrlid"]),
                            addsaleqty = Convert.ToInt32(reader["addsaleqty"])
                        });
                    }
                }
                string fieldString = "pid,mtrlid,pmtrlid,addsaleqty";
                foreach (TmpMtrlPt rec2 in pRows)
                {
                    u_tmp_mtrl_ptpackmx m = new u_tmp_mtrl_ptpackmx()
                    {
                        pid = pid,
                        mtrlid = rec2.mtrlid.Value,
                        pmtrlid = rec2.mtrlid.Value,
                        addsaleqty = rec2.addsaleqty
                    };
                    // The self-link insert must write exactly one row; otherwise the method stops
                    // with message 08.
                    insertRows = DbSqlHelper.Insert(cmd, "u_tmp_mtrl_ptpackmx", null, m, fieldString);
                    if (insertRows != 1)
                    {
                        arg_msg = string.Format("08:写入配套明细信息(通用包件)失败,r[{0}]p[{1}],m[{2}]", insertRows, pid, rec2.mtrlid);
                        return false;
                    }
                }
                #endregion
            
            }
            #endregion

            #region 4:数据清理
            // Fills reporting columns for each component in the same scid. salerqqty comes from
            // requirements with rqtype = 1, wareqty from availability with availtype = 0, and
            // planqty from all other availtype values; each is 0 when no rows match.
            cmd.CommandText = @"
UPDATE u_tmp_mtrl_pt 
SET
    salerqqty = ISNULL(vvv_salerq.rqqty, 0), 
    wareqty = ISNULL(vvv_ware.wareavailqty, 0), 
    planqty = ISNULL(vvv_plan.planavailqty, 0)
FROM 
u_tmp_mtrl_pt 
    LEFT OUTER JOIN
        (SELECT ISNULL(SUM(rqqty), 0) AS rqqty, MtrlID
        FROM uv_mtrl_require_mx
        WHERE (ifbj = 0) AND (scid = @scid) AND (rqtype = 1)
        GROUP BY MtrlID) AS vvv_salerq ON u_tmp_mtrl_pt.mtrlid = vvv_salerq.MtrlID 
    LEFT OUTER JOIN
        (SELECT ISNULL(SUM(availqty), 0) AS wareavailqty, MtrlID
        FROM uv_mtrl_avail_mx_all
        WHERE (ifbj = 0) AND (scid = @scid) AND (availtype = 0)
        GROUP BY MtrlID) AS vvv_ware ON u_tmp_mtrl_pt.mtrlid = vvv_ware.MtrlID 
    LEFT OUTER JOIN
        (SELECT ISNULL(SUM(availqty), 0) AS planavailqty, MtrlID
        FROM uv_mtrl_avail_mx_all AS uv_mtrl_avail_mx_all_1
        WHERE (ifbj = 0) AND (scid = @scid) AND (availtype <> 0)
        GROUP BY MtrlID) AS vvv_plan ON u_tmp_mtrl_pt.mtrlid = vvv_plan.MtrlID 
WHERE (u_tmp_mtrl_pt.pid = @pid)";
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@scid", scid);
            cmd.Parameters.AddWithValue("@pid", pid);
            cmd.ExecuteNonQuery();

            // For each parent row, zaichan sums orderqty - acmpqty - stopqty over STATUS = 1
            // orders in scid. kucun, when ifpackpro <> 0, is the smallest FLOOR(stock / Sonscale)
            // over default-formula components; otherwise it is the material's own stock. Stock
            // means noallocqty - noauditingqty in ifmrp = 1 storages of scid. Example: stock 9
            // with Sonscale 2 and stock 10 with Sonscale 3 give MIN(4, 3) = 3.
            cmd.CommandText = @"
UPDATE u_tmp_mtrl_ptmx
SET kucun = ISNULL(vvv_cal.kucun_cal,0)
	,zaichan = ISNULL(vvv_cal.zaichan_cal,0)
FROM u_tmp_mtrl_ptmx
INNER JOIN (
	SELECT vvv_ptmx.pid
		,vvv_ptmx.mtrlid
		,zaichan_cal = ISNULL((
			SELECT SUM(orderqty - acmpqty - stopqty) AS orderqty
			FROM u_Order_ml
			WHERE (u_Order_ml.STATUS = 1) AND (u_Order_ml.mtrlid = vvv_ptmx.mtrlid) AND (u_Order_ml.scid = @scid)
			), 0)
		,kucun_cal = 
			CASE WHEN u_mtrldef_pro.ifpackpro <> 0 THEN 
				ISNULL((SELECT MIN(FLOOR(vvv_sum.availqty / vvv_div_PrdPF.Sonscale))
				FROM u_PrdPF AS vvv_div_PrdPF, u_mtrl_pf AS vvv_div_mtrl_pf
					,(
						SELECT SUM(noallocqty - noauditingqty) AS availqty
							,u_mtrlware.mtrlid
						FROM u_mtrlware ,u_storage
						WHERE u_mtrlware.mtrlid IN (
								SELECT SonMtrlid
								FROM u_PrdPF AS vvv_sum_PrdPF ,u_mtrl_pf AS vvv_sum_mtrl_pf
								WHERE vvv_sum_PrdPF.mtrlid = vvv_ptmx.mtrlid 
									AND vvv_sum_mtrl_pf.Ifdft = 1 
									AND vvv_sum_mtrl_pf.Mtrlid = vvv_sum_PrdPF.mtrlid 
									AND vvv_sum_mtrl_pf.pfcode = vvv_sum_PrdPF.pfcode
								) 
							AND u_mtrlware.storageid = u_storage.storageid 
							AND u_storage.ifmrp = 1 
							AND u_storage.scid = @scid
						GROUP BY u_mtrlware.mtrlid
					) AS vvv_sum
				WHERE vvv_div_PrdPF.mtrlid = vvv_ptmx.mtrlid 
					AND vvv_div_PrdPF.SonMtrlid = vvv_sum.mtrlid 
					AND vvv_div_mtrl_pf.Ifdft = 1 
					AND vvv_div_mtrl_pf.pfcode = vvv_div_PrdPF.pfcode 
					AND vvv_div_mtrl_pf.Mtrlid = vvv_div_PrdPF.mtrlid
				), 0) 
			ELSE 
				ISNULL((SELECT SUM(noallocqty - noauditingqty)
				FROM u_mtrlware, u_storage
				WHERE u_mtrlware.storageid = u_storage.storageid 
					AND u_storage.ifmrp = 1 
					AND u_storage.scid = @scid
                    AND u_mtrlware.mtrlid = vvv_ptmx.mtrlid 
				), 0) 
			END
	FROM u_tmp_mtrl_ptmx AS vvv_ptmx
		,u_mtrldef AS u_mtrldef_pro
	WHERE vvv_ptmx.pid = @pid AND vvv_ptmx.mtrlid = u_mtrldef_pro.mtrlid
	) AS vvv_cal ON u_tmp_mtrl_ptmx.pid = vvv_cal.pid AND u_tmp_mtrl_ptmx.mtrlid = vvv_cal.mtrlid
WHERE u_tmp_mtrl_ptmx.pid = @pid";
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@scid", scid);
            cmd.Parameters.AddWithValue("@pid", pid);
            cmd.ExecuteNonQuery();
            #endregion
            // Reached only after every step has run; the results stay in the three working tables
            // under this pid.
            return true;
        }

        /// <summary>
        /// Converts the pid's analysis into one sales task. taskcode is assigned before any insert,
        /// so it holds the generated code even when a later write fails and the method returns
        /// false.
        /// </summary>
        public bool MtrlPtToSaletask(int pid, string empname, ref string taskcode, ref string arg_msg)
        {
            // Every task line is written with rebate 1.
            int rebate = 1;

            List<TmpMtrlPtMx> mrows = new List<TmpMtrlPtMx>();
            // Only parents with realQty > 0 become lines; planprice comes from u_mtrldef and is 0
            // when that column is NULL.
            cmd.CommandText = @"
SELECT mtrlid
	,realQty
	,planprice = (SELECT ISNULL(planprice,0) FROM u_mtrldef WHERE u_tmp_mtrl_ptmx.mtrlid = u_mtrldef.mtrlid)
FROM u_tmp_mtrl_ptmx
WHERE pid = @pid AND realQty > 0";
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@pid", pid);
            // Rows are buffered so that the reader is closed before cmd runs the pfcode and wpcode
            // lookups below.
            using (SqlDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    mrows.Add(new TmpMtrlPtMx()
                    {
                        mtrlid = Convert.ToInt32(reader["mtrlid"]),
                        realQty = Convert.ToDecimal(reader["realQty"]),
                        planprice = Convert.ToDecimal(reader["planprice"])
                    });
                }
            }
            // Nothing is written when no parent has realQty > 0.
            if (mrows.Count <= 0)
            {
                arg_msg = string.Format("没有正确的销售预测单明细内容[{0}]", pid);
                return false;
            }
            for (int i = 0; i < mrows.Count; i++)
            {
                // Looks up the default pfcode and wpcode for each line through BllHelper before
                // any write happens.
                mrows[i].pfcode = BllHelper.GetDftPf(cmd, mrows[i].mtrlid.Value);
                mrows[i].wpcode = BllHelper.GetDftWp(cmd, mrows[i].mtrlid.Value);
            }

            // 1.基本的信息合法性校验
            u_tmp_mtrl_pt_plancode mrow = new u_tmp_mtrl_pt_plancode() { pid = pid };
            // Loads scid and status for the pid; exactly one row must be found.
            if (DbSqlHelper.SelectOne(cmd, mrow, "scid,status") != 1)
            {
                arg_msg = string.Format("获取成品需求分析表批号信息失败[{0}]", pid);
                return false;
            }
            // Only status 0 may be converted. The final update sets status 1, so a second call for
            // the same pid stops here.
            if (mrow.status != 0)
            {
                arg_msg = string.Format("成品需求分析表非新建状态p[{0}]s[{1}]", pid, mrow.status);
                return false;
            }
            u_scdef scMode = new u_scdef() { ScID = mrow.scid.Value };
            if (DbSqlHelper.SelectOne(cmd, scMode, "ScID,sccode") != 1)
            {
                arg_msg = string.Format("获取分部信息失败[{0}]", mrow.scid);
                return false;
            }
            // sccode is trimmed because it forms the start of the generated task code.
            scMode.sccode = scMode.sccode.Trim();
            // taskid keys the header, every line and every ddmx row below, and the database time
            // dt is used for all of their dates.
            int taskid = BllHelper.GetID(cmd, scMode.ScID, "u_SaleTask", "TaskID", 1);
            DateTime dt = BllHelper.GetDbDatetime(cmd);
            //生成销售预测单据编码
            taskcode = BllHelper.GetCode(cmd, scMode.ScID, scMode.sccode + "SF", dt);

            {
                // 2.写入预测单表头
                u_SaleTask m = new u_SaleTask()
                {
                    scid = scMode.ScID,
                    TaskID = taskid,
                    TaskCode = taskcode,
                    kind = 0,
                    taskdate = dt,
                    requiredate = dt,
                    Status = 0,
                    opemp = empname,
                    opdate = dt,
                    level = 2,
                    mxrowcount = mrows.Count,
                    rel_pid = pid,
                    Dscrp = "成品需求分析表转销售预测单"
                };
                string fieldString = "scid,TaskID,TaskCode,kind,taskdate,requiredate,Status,opemp,opdate,level,mxrowcount,rel_pid,Dscrp";
                // Inserts the header; mxrowcount equals the number of lines written next.
                if (DbSqlHelper.Insert(cmd, m, fieldString) != 1)
                {
                    arg_msg = "写入预测单主表失败";
                    return false;
                }

                //3.插入预测单明细表
                fieldString = "scid,scid_p,TaskID,MtrlID,SaleQty,PlPrice,rebate,printid,requiredate,pfcode,wpcode";
                // printid numbers the lines from 1 in the order they were read. The ddmx query
                // below joins on MtrlID to find each link's line and takes its printid.
                for (int i = 0; i < mrows.Count; i++)
                {
                    u_SaleTaskMx mxrow = new u_SaleTaskMx()
                    {
                        scid = scMode.ScID,
                        scid_p = scMode.ScID,
                        TaskID = taskid,
                        MtrlID = mrows[i].mtrlid,
                        SaleQty = mrows[i].realQty,
                        PlPrice = mrows[i].planprice,
                        rebate = rebate,
                        printid = i + 1,
                        requiredate = dt,
                        pfcode = mrows[i].pfcode,
                        wpcode = mrows[i].wpcode
                    };
                    if (DbSqlHelper.Insert(cmd, mxrow, fieldString) != 1)
                    {
                        arg_msg = "写入预测单明细失败";
                        return false;
                    }
                }

                //插入销售产品调度明细表

                string sqlFrom = @"
SELECT u_SaleTaskMx.printid
	,u_tmp_mtrl_ptpackmx.pmtrlid
	,u_tmp_mtrl_ptpackmx.mtrlid
	,u_tmp_mtrl_ptpackmx.realQty 
FROM u_SaleTaskMx
    INNER JOIN u_tmp_mtrl_ptpackmx ON u_SaleTaskMx.MtrlID = u_tmp_mtrl_ptpackmx.pmtrlid";
                // Joins this task's lines back to u_tmp_mtrl_ptpackmx on pmtrlid. Each link with
                // realQty > 0 whose parent became a line yields one ddmx row with that line's
                // printid; links whose parent has no line are left out.
                string whereString = @"
u_SaleTaskMx.scid = @scid AND u_SaleTaskMx.TaskID = @taskid 
    AND u_tmp_mtrl_ptpackmx.pid = @pid AND u_tmp_mtrl_ptpackmx.realQty > 0";
                Dictionary<string, object> whereParams = new Dictionary<string, object>()
                {
                    { "@scid", scMode.ScID },
                    { "@taskid", taskid },
                    { "@pid", pid }
                };
                fieldString = "printid,pmtrlid,mtrlid,realQty";
                List<MtrlPtPackMx> packRows = new List<MtrlPtPackMx>();
                DbSqlHelper.SelectJoin<SqlCommand, MtrlPtPackMx>(cmd, sqlFrom, whereString, whereParams, string.Empty, fieldString, 0, 0, packRows);

                fieldString = "scid,taskid,printid,mtrlid,sonmtrlid,saleqty";
                // Each ddmx row stores the parent as mtrlid and the component as sonmtrlid, with
                // the link's realQty as saleqty; each insert must write one row.
                foreach (MtrlPtPackMx rec in packRows)
                {
                    u_SaleTaskMx_ddmx ddmx = new u_SaleTaskMx_ddmx()
                    {
                        scid = scMode.ScID,
                        taskid = taskid,
                        printid = rec.printid,
                        mtrlid = rec.pmtrlid,
                        sonmtrlid = rec.mtrlid,
                        saleqty = rec.realQty
                    };
                    if (DbSqlHelper.Insert(cmd, ddmx, fieldString) != 1)
                    {
                        arg_msg = "写入预测单调度明细(包件)失败";
                        return false;
                    }

                }

                //修改预测批号状态
                mrow.status = 1;
                mrow.confirmEmp = empname;
                mrow.confirmDate = dt;
                fieldString = "status,confirmEmp,confirmDate";
                // Marks the pid as converted with status 1, confirmEmp and confirmDate; the update
                // must change exactly one row.
                if (DbSqlHelper.Update(cmd, mrow, fieldString) != 1)
                {
                    arg_msg = "更新批号状态失败";
                    return false;
                }

                // Returns true only after the header, the lines, the ddmx rows and the status
                // update have all succeeded.
                return true;
            }
        }







    }
}
