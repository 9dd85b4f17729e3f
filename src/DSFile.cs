/*
 * A typed DataSet holding one table, File, which lists files by name together with IfDown, JdtMsg
 * and ErrMsg columns. FileDataTable creates the four columns and makes FileName the primary key,
 * so a name can appear only once and lookups go through that key. The table overrides its row
 * factory, so every row is a FileRow. That is what lets AddFileRow, FindByFileName and the
 * enumerator cast without checking.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace WelbeNex
{
    /// <summary>
    /// 下载文件列表数据集(FileMngForm 使用)
    /// </summary>
    public class DSFile : DataSet
    {
        private FileDataTable tableFile;

        public DSFile()
        {
            this.tableFile = new FileDataTable();
            this.Tables.Add(this.tableFile);
        }

        public FileDataTable File
        {
            get { return this.tableFile; }
        }

        public class FileDataTable : DataTable, IEnumerable<FileRow>
        {
            public FileDataTable()
                : base("File")
            {
                var columnFileName = this.Columns.Add("FileName", typeof(string));
                this.Columns.Add("IfDown", typeof(bool));
                this.Columns.Add("JdtMsg", typeof(string));
                this.Columns.Add("ErrMsg", typeof(string));
                // With FileName as the primary key, Rows.Find works, and adding a second row with
                // the same name throws ConstraintException.
                this.PrimaryKey = new DataColumn[] { columnFileName };
            }

            public int Count
            {
                get { return this.Rows.Count; }
            }

            public FileRow AddFileRow(string FileName, bool IfDown, string JdtMsg, string ErrMsg)
            {
                FileRow row = (FileRow)this.NewRow();
                // The ItemArray order must match the column order set in the constructor:
                // FileName, IfDown, JdtMsg, ErrMsg.
                row.ItemArray = new object[] { FileName, IfDown, JdtMsg, ErrMsg };
                this.Rows.Add(row);
                return row;
            }

            public FileRow FindByFileName(string FileName)
            {
                // Returns null when no row has this name.
                return (FileRow)this.Rows.Find(FileName);
            }

            public IEnumerator<FileRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                {
                    yield return (FileRow)row;
                }
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }

            /// <summary>
            /// Without this override NewRow would create plain DataRow objects, and every cast to
            /// FileRow would fail.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new FileRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(FileRow);
            }
        }

        public class FileRow : DataRow
        {
            internal FileRow(DataRowBuilder rb)
                : base(rb)
            {
            }

            public string FileName
            {
                // These getters cast the cell directly. A null string passed to AddFileRow is
                // stored as DBNull, and reading that column then throws InvalidCastException.
                get { return (string)this["FileName"]; }
                set { this["FileName"] = value; }
            }

            public bool IfDown
            {
                get { return (bool)this["IfDown"]; }
                set { this["IfDown"] = value; }
            }

            public string JdtMsg
            {
                get { return (string)this["JdtMsg"]; }
                set { this["JdtMsg"] = value; }
            }

            public string ErrMsg
            {
                get { return (string)this["ErrMsg"]; }
                set { this["ErrMsg"] = value; }
            }
        }
    }
}
