/*
 * Wraps a local SQLite configuration database and exposes static helpers, each of which opens its
 * own short-lived connection, except the private transaction-bound one. The query and command
 * helpers run raw SQL. The Excel routines use Aspose.Cells for two jobs: writing a query result to
 * a workbook the user picks, and reading a workbook back to replace one device model's rows in
 * sysConfig inside a single transaction. Both Excel routines report their outcome through
 * ShowMessage. They choose the Chinese text when the language string contains 中文, the French text
 * only for an exact Français match, and English otherwise. Small helpers for message forms and
 * version strings round it out.
 */
namespace DraroFen
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SQLite;
    using System.Linq;
    using System.Windows.Forms;
    using Aspose.Cells;
    using TALRORELLink;

    class ConSQLite
    {
        private SQLiteConnection con = new SQLiteConnection(connectionString);
        /// <summary>
        /// Built from the executable's folder, so the database is AppData/config.db beside the
        /// program whatever the working directory is. FailIfMissing=false lets SQLite create an
        /// empty file when none exists, and Pooling=true lets the many short-lived connections
        /// below reuse physical handles.
        /// </summary>
        private static string connectionString = "Data Source =" + System.IO.Path.Combine(Application.StartupPath, "AppData", "config.db") + ";Pooling=true;FailIfMissing=false;";
        public static string proType = "自研";
        /// <summary>
        /// Runs a raw SELECT on a fresh connection that is closed when the method returns, and
        /// hands back the filled table. Nothing is caught, so a bad statement or missing table
        /// throws to the caller, unlike exeBoolean.
        /// </summary>
        public static DataTable oneTable(string sql)
        {
            using (SQLiteConnection con = new SQLiteConnection(connectionString))
            {
                using (SQLiteDataAdapter ada = new SQLiteDataAdapter(sql, con))
                {
                    using (DataTable dt = new DataTable())
                    {
                        con.Open();
                        ada.Fill(dt);
                        return dt;
                    }
                }
            }
        }
        /// <summary>
        /// Executes a raw non-query on its own connection and reports only success or failure. Any
        /// exception, whether from opening the database or from the SQL, becomes false and keeps no
        /// detail.
        /// </summary>
        public static bool exeBoolean(string sql)
        {
            using (SQLiteConnection con = new SQLiteConnection(connectionString))
            {
                using (SQLiteCommand cmd = new SQLiteCommand(sql, con))
                {
                    try
                    {
                        con.Open();
                        cmd.ExecuteNonQuery();
                        return true;
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                }
            }
        }
        /// <summary>
        /// Transaction-bound variant used by the import. It runs on the transaction's connection,
        /// binds the named parameters and returns false instead of throwing. Commit or rollback is
        /// left to the caller, which decides from these results.
        /// </summary>
        private static bool exeBoolean(SQLiteTransaction tran, string sql, params SQLiteParameter[] parameters)
        {
            using (SQLiteCommand cmd = new SQLiteCommand(sql, tran.Connection, tran))
            {
                try
                {
                    cmd.Parameters.AddRange(parameters);
                    cmd.ExecuteNonQuery();
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }
        #region 导出Excel
        /// <summary>
        /// 导出Excel
        /// </summary>
        /// <param name="sql">查询语句</param>
        /// <param name="sheetN">Sheet名称</param>
        public static void ExportToExcel(string sql, string sheetN, string language)
        {
            using (SQLiteConnection con = new SQLiteConnection(connectionString))
            {
                using (SQLiteDataAdapter ada = new SQLiteDataAdapter(sql, con))
                {
                    using (DataTable dt = new DataTable())
                    {
                        con.Open();
                        ada.Fill(dt);
                        // The connection is released before the save dialog opens, so the database
                        // is not held while the user picks a file; the filled table stays in
                        // memory.
                        con.Close();
                        #region 导出Excel文件
                        SaveFileDialog sfd = new SaveFileDialog();
                        sfd.Title = "导出Excel";
                        // The suggested name uses sheetN before the empty-name fallback below, so
                        // an empty sheetN gives a name that starts with 导出 followed by the minute
                        // timestamp.
                        sfd.FileName = sheetN + "导出" + DateTime.Now.ToString("yyyyMMddHHmm");
                        sfd.Filter = "Excel2007 工作簿(*.xlsx)|*.xlsx|Excel2003 工作簿(*.xls)|*.xls";
                        sfd.FilterIndex = 0;
                        // Cancelling the dialog skips the export and shows no message.
                        if (sfd.ShowDialog() == DialogResult.OK)
                        {
                            try
                            {
                                string excelFileName = sfd.FileName;
                                // Applied only to the worksheet name, so the sheet always gets a
                                // non-empty name even when the file name was built from an empty
                                // one.
                                if (string.IsNullOrEmpty(sheetN)) sheetN = "Sheet";
                                Workbook wk = new Workbook();
                                Worksheet wks = wk.Worksheets[0];
                                wks.Name = sheetN;
                                // Passing true writes the column names into row 0 and the data
                                // from row 1 down. This is the header-then-data layout
                                // ImportFromExcel reads back, provided the query selects its
                                // columns in that order.
                                wks.Cells.ImportDataTable(dt, true, 0, 0);
                                wks.AutoFitColumns();

                                wk.Save(excelFileName);
                                // Language is matched in this order: any string containing 中文,
                                // then exactly Français, then English as the fallback. The same
                                // chain repeats for every message in both Excel routines.
                                if (language.Contains("中文"))
                                {
                                    ShowMessage("中文", "导出成功！", 0);

                                }
                                else if (language == "Français")
                                {
                                    ShowMessage("Français", "Exporté avec succès !", 0);
                                }
                                else
                                {
                                    ShowMessage("英文", "Exported Successfully!", 0);

                                }
                            }
                            catch (Exception)
                            {
                                // Any failure while building or saving the workbook, such as an
                                // unwritable path, only produces the failure message; the
                                // exception itself is discarded.
                                if (language.Contains("中文"))
                                {
                                    ShowMessage("中文", "导出失败！", 0);

                                }
                                else if (language == "Français")
                                {
                                    ShowMessage("Français", "L'exportation a échoué !", 0);
                                }
                                else
                                {
                                    ShowMessage("英文", "Export Failed!", 0);

                                }
                            }
                        }
                        #endregion
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Excel导入
        /// </summary>
        public static void ImportFromExcel(string sb, string xinghao, string language)
        {
            // Reads the first worksheet of a chosen workbook. When it holds exactly one device
            // model, the routine replaces that model's rows in sysConfig with the sheet's rows.
            // Every outcome is reported through ShowMessage and nothing is returned to the caller.
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "(Excel文件)|*.xls;*.xlsx";
            try
            {

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    string excelFile = dialog.FileName;

                    //批次编号
                    int batchId = 0;
                    //小类编号
                    string lblSmallId = "";
                    //小类名称
                    string strlblSmallC = "";

                    Workbook wk = new Workbook();
                    wk.Open(excelFile);
                    // Only the first worksheet is read; any other sheets in the workbook are
                    // ignored.
                    Worksheet sheet = wk.Worksheets[0];
                    Rows rows = sheet.Cells.Rows;
                    Cells cells = sheet.Cells;
                    // Only the header cells in columns 1 to 6 are checked. Column 0 is taken as an
                    // id, and columns 7 to 18 are taken by position without a check. An empty
                    // header cell has a null Value, so ToString throws and the outer catch reports
                    // the exception text.
                    if (!(cells[0, 1].Value.ToString() == "shebei" &&
                    cells[0, 2].Value.ToString() == "type" &&
                    cells[0, 3].Value.ToString() == "xinghao" &&
                    cells[0, 4].Value.ToString() == "section" &&
                    cells[0, 5].Value.ToString() == "section_e" &&
                    cells[0, 6].Value.ToString() == "items"
                    ))
                    {
                        if (language.Contains("中文"))
                        {
                            ShowMessage("中文", "模板格式错误，请按导出格式操作!", 0);
                        }
                        else if (language == "Français")
                        {
                            ShowMessage("Français", "Format de modèle invalide. Veuillez utiliser le format d'exportation correcte!", 0);
                        }
                        else
                        {
                            ShowMessage("英文", "Invalid Template Format. Please Use Correct Export Format!", 0);
                        }

                        return;
                    }


                    // Starts at row 1 to skip the header and reads MaxDataRow rows. MaxDataRow is
                    // the zero-based index of the last data row, so a last index of 10 gives rows
                    // 1 to 10. All 19 columns come back as strings and are renamed below to the
                    // sysConfig names.
                    DataTable tbExcel = cells.ExportDataTableAsString(1, 0, cells.MaxDataRow, 19);
                    tbExcel.Columns[0].ColumnName = "id";
                    tbExcel.Columns[1].ColumnName = "shebei";
                    tbExcel.Columns[2].ColumnName = "type";
                    tbExcel.Columns[3].ColumnName = "xinghao";
                    tbExcel.Columns[4].ColumnName = "section";
                    tbExcel.Columns[5].ColumnName = "section_e";
                    tbExcel.Columns[6].ColumnName = "items";
                    tbExcel.Columns[7].ColumnName = "items_e";
                    tbExcel.Columns[8].ColumnName = "values";
                    tbExcel.Columns[9].ColumnName = "values_e";
                    tbExcel.Columns[10].ColumnName = "values_i";
                    tbExcel.Columns[11].ColumnName = "inType";
                    tbExcel.Columns[12].ColumnName = "stepping";
                    tbExcel.Columns[13].ColumnName = "decimal";
                    tbExcel.Columns[14].ColumnName = "editTime";
                    tbExcel.Columns[15].ColumnName = "V_D";
                    tbExcel.Columns[16].ColumnName = "V_R";
                    tbExcel.Columns[17].ColumnName = "V_L";
                    tbExcel.Columns[18].ColumnName = "UP_T";

                    //检查设备型号数量
                    HashSet<(string xinghao, string shebei)> models = new HashSet<(string, string)>();
                    foreach (DataRow row in tbExcel.Rows)
                    {
                        string xinghao_g = row["xinghao"] as string ?? "";
                        string shebei_g = row["shebei"] as string ?? "";
                        if (xinghao_g != "")
                        {
                            models.Add((xinghao_g, shebei_g));
                        }
                    }

                    var list = models.ToArray();
                    // Zero pairs passes this check, but then the Select below matches no rows and
                    // CopyToDataTable throws on the empty array, which lands in the outer catch.
                    if (list.Length > 1)
                    {
                        if (language.Contains("中文"))
                        {
                            ShowMessage("中文", "导入失败，目标文件中不止包含一个设备型号的数据，请分开导入!", 0);
                        }
                        else if (language == "Français")
                        {
                            ShowMessage("Français", "L'importation a échoué. Le fichier cible contient des données de plus d'un modèle de périphérique. Veuillez les importer séparément !", 0);
                        }
                        else
                        {
                            ShowMessage("英文", "Import failed. The target file contains data from more than one device model. Please import them separately!", 0);
                        }
                        return;
                    }


                    // Keeps the same rows the pair loop counted and drops blank-model lines such
                    // as trailing empty rows.
                    DataRow[] rs = tbExcel.Select("xinghao<>'' and xinghao is not null");

                    DataTable dtMH = rs.CopyToDataTable();
                    var q = dtMH.AsEnumerable();
                    // DataRowComparer compares every column value, id included, so only fully
                    // identical rows collapse; two rows that differ only in id are both inserted.
                    var query = (from p in q.Distinct(DataRowComparer.Default) select p);
                    DataTable dtC = query.CopyToDataTable();

                    #region 导入
                    int inserted = 0;
                    // The delete and all inserts share one connection and one transaction, so a
                    // failure anywhere leaves sysConfig as it was before the import.
                    using (SQLiteConnection con = new SQLiteConnection(connectionString))
                    {
                        con.Open();
                        //删除和插入在同一事务中，有一条失败就全部回滚
                        SQLiteTransaction tran = con.BeginTransaction();
                        //先删除型号相关数据
                        bool deleted = exeBoolean(tran, "delete from sysConfig where  xinghao=@xinghao;",
                            new SQLiteParameter("@xinghao", dtC.Rows[0]["xinghao"].ToString().Trim()));
                        // The delete uses the first row's model, trimmed, and the single-model
                        // check makes that the model of every row. The loop runs only if the
                        // delete succeeded, and it keeps going after a failed insert, counting
                        // successes only.
                        for (int i = 0; deleted && i < dtC.Rows.Count; i++)
                        {
                            // editTime is always the import time rather than the sheet value, and
                            // V_T is always stored as '0'. UP_T becomes the current time when its
                            // cell has any text and stays empty otherwise, so the sheet's own UP_T
                            // text is never stored.
                            string strSql = "insert into sysConfig(shebei,type,xinghao,section,section_e,items,items_e,[values],values_e,values_i,inType,stepping,decimal,editTime,V_D,V_R,V_L,UP_T,V_T)" +
                               "values(@shebei,@type,@xinghao,@section,@section_e,@items,@items_e,@values,@values_e,@values_i,@inType,@stepping,@decimal,@editTime,@V_D,@V_R,@V_L,@UP_T,'0')";
                            if (exeBoolean(tran, strSql,
                                new SQLiteParameter("@shebei", dtC.Rows[i]["shebei"].ToString().Trim()),
                                new SQLiteParameter("@type", dtC.Rows[i]["type"].ToString().Trim()),
                                new SQLiteParameter("@xinghao", dtC.Rows[i]["xinghao"].ToString().Trim()),
                                new SQLiteParameter("@section", dtC.Rows[i]["section"].ToString().Trim()),
                                new SQLiteParameter("@section_e", dtC.Rows[i]["section_e"].ToString().Trim()),
                                new SQLiteParameter("@items", dtC.Rows[i]["items"].ToString().Trim()),
                                new SQLiteParameter("@items_e", dtC.Rows[i]["items_e"].ToString().Trim()),
                                new SQLiteParameter("@values", dtC.Rows[i]["values"].ToString().Trim()),
                                new SQLiteParameter("@values_e", dtC.Rows[i]["values_e"].ToString().Trim()),
                                new SQLiteParameter("@values_i", dtC.Rows[i]["values_i"].ToString().Trim()),
                                new SQLiteParameter("@inType", dtC.Rows[i]["inType"].ToString().Trim()),
                                new SQLiteParameter("@stepping", dtC.Rows[i]["stepping"].ToString().Trim()),
                                new SQLiteParameter("@decimal", dtC.Rows[i]["decimal"].ToString().Trim()),
                                new SQLiteParameter("@editTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")),
                                new SQLiteParameter("@V_D", dtC.Rows[i]["V_D"].ToString().Trim()),
                                new SQLiteParameter("@V_R", dtC.Rows[i]["V_R"].ToString().Trim()),
                                new SQLiteParameter("@V_L", dtC.Rows[i]["V_L"].ToString().Trim()),
                                new SQLiteParameter("@UP_T", dtC.Rows[i]["UP_T"].ToString().Trim() != "" ? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") : "")))
                            {
                                inserted = inserted + 1;
                            }
                        }
                        // All-or-nothing: the transaction commits only when the delete and every
                        // insert succeeded. Otherwise the delete is undone too, and inserted is
                        // reset so the failure message shows. For example, 12 rows with one failed
                        // insert leave inserted at 11, roll back and keep the old rows.
                        if (deleted && inserted == dtC.Rows.Count)
                        {
                            tran.Commit();
                        }
                        else
                        {
                            tran.Rollback();
                            inserted = 0;
                        }
                    }
                    // A commit needs inserted to equal the row count, and the row set is never
                    // empty here, so a value above zero means the import was committed.
                    if (inserted > 0)
                    {
                        if (language.Contains("中文"))
                        {
                            ShowMessage("中文", "导入成功!", 0);
                        }
                        else if (language == "Français")
                        {
                            ShowMessage("Français", "Importation réussie !", 0);
                        }
                        else
                        {
                            ShowMessage("英文", "Import Succeeded!", 0);
                        }
                    }
                    else
                    {
                        if (language.Contains("中文"))
                        {
                            ShowMessage("中文", "导入失败!", 0);
                        }
                        else if (language == "Français")
                        {
                            ShowMessage("Français", "L'importation a échoué !", 0);
                        }
                        else
                        {
                            ShowMessage("英文", "Import Failed!", 0);
                        }
                    }
                    #endregion

                }

            }
            catch (Exception ex)
            {
                // This catch covers dialog, file-open and data errors alike. The French branch
                // omits the exception text that the other two branches include.
                if (language.Contains("中文"))
                {
                    ShowMessage("中文", "数据导入失败:" + ex.Message, 0);
                }
                else if (language == "Français")
                {
                    ShowMessage("Français", "L'importation a échoué !", 0);
                }
                else
                {
                    ShowMessage("英文", "Data Import Failed:" + ex.Message, 0);
                }
                return;
            }

        }
        /// <summary>
        /// 消息弹框
        /// </summary>
        /// <param name="message">显示文本</param>
        public static void ShowMessage(string lang, string message, int seconds = 0)
        {
            // 检查是否已有 FrmMessageBox 窗体在显示
            if (Application.OpenForms.OfType<FrmMessageBox>().Any())
                return;
            // Shows a modal message form and blocks until it closes, passing seconds through to
            // the form unchanged. When any FrmMessageBox is already open the call returns at once,
            // so a second message is dropped rather than queued.
            using (FrmMessageBox frm = new FrmMessageBox(lang, message, seconds))
            {
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// 消息弹框
        /// </summary>
        /// <param name="lang">语言</param>
        /// <param name="message">显示文本</param>
        public static string ShowMessage2(string lang, string message)
        {
            // Unlike ShowMessage, this opens even while another message form is shown. The caller
            // gets the form's dialogResult string, which is read before the using block disposes
            // the form.
            using (FrmMessageBoxButtons frm = new FrmMessageBoxButtons(lang, message))
            {
                frm.ShowDialog();
                return frm.dialogResult;
            }
          
        }
        /// <summary>
        /// 生成显示版本号
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static string changeVersion(string v)
        {
            // Every V and dot is stripped, then each remaining character becomes its own dotted
            // part. V1.2.3 gives 123, then .1.2.3, then V.1.2.3 and finally V1.2.3, while V12.0
            // gives V1.2.0, so multi-digit parts are split digit by digit.
            v = v.Replace("V", "").Replace(".", "");
            string v2 = "";
            for (int i = 0; i < v.Length; i++)
            {
                v2 = v2 + "." + v.Substring(i, 1);
            }
            // Only the leading V. can match after the prefix is added, so this removes just the
            // first dot; an empty or V-only input ends as V.
            v2 = ("V" + v2).Replace("V.", "V");
            return v2;
        }
    }
}
