/*
 * Handles the three actions of the parameter-file dropdown on the main form: writing the selected
 * device's stored settings to a text file, saving them as an image card, and reading such a text
 * file back into the sysConfig table. cmb_tb_Selected reads the dropdown text and the device
 * button's Tag, then finds the matching sb_items entry by Item2. It stops early when that entry's
 * Item5 model string is empty, and every action stops when Item4 is not 1. Export and import share
 * one text layout: a header whose second and third lines carry device type and model, a numbered
 * listing, and a brace block of "name":"value" pairs that import parses back. Messages and labels
 * follow the language field: any value containing 中文 selects Chinese, exactly Français selects
 * French, and anything else selects English.
 */
using DevExpress.XtraEditors;
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DraroFen
{
    public partial class FrmMain : Form
    {

        #region 下拉菜单选择

        //下拉菜单选择
        private void cmb_tb_Selected()
        {
            // The outer handler only rethrows, so anything the inner per-action handlers do not
            // catch reaches the caller unchanged; the lookups before the actions, such as reading
            // a null Tag, fall into this case.
            try
            {
                // The dropdown's current text selects the action; each action accepts its label in
                // Chinese and English, and export and import also accept a French label.
                string text = sbtn_cmb_tb.Text.Trim();
                // The device is identified by the button's Tag, not its Text, and is matched below
                // against Item2 of each sb_items entry.
                string sbText = sbtn_cmb_sb.Tag.ToString().Trim();
                // When sb_items is null, or no entry matches, the method does nothing and shows no
                // message.
                if (sb_items != null)
                {
                    // FindIndex returns the first entry whose Item2 equals the Tag text, so with
                    // duplicate Item2 values only the first one is used; -1 means no match.
                    int sb_index = sb_items.FindIndex(item => item.Item2 == sbText);
                    if (sb_index != -1)
                    {
                        // An empty model string in Item5 stops every action here, before any
                        // dialog opens; the model is needed for file names, queries and the import
                        // check.
                        if (sb_items[sb_index].Item5.Trim() == "")
                        {
                            return;
                        }
                        //导出参数
                        if (text == "导出参数" || text == "Export params" || text == "Exporter paramètres")
                        {
                            try
                            {
                                // 检查设备连接状态
                                if (sb_items[sb_index].Item4 != 1)
                                {
                                    // Export needs Item4 to equal 1; any other value shows a
                                    // localized prompt and leaves before the save dialog opens.
                                    if (language.Contains("中文"))
                                    {
                                        ConSQLite.ShowMessage("中文", "请先连接设备", 0);
                                    }
                                    else if (language == "Français")
                                    {
                                        ConSQLite.ShowMessage("Français", "Connectez d'abord l'appareil !", 0);
                                    }
                                    else
                                    {
                                        ConSQLite.ShowMessage("英文", "Please Connect The Device First", 0);
                                    }
                                    return;
                                }

                                // 创建保存文件对话框
                                using (var sfd = new SaveFileDialog())
                                {
                                    // Text files are listed first, and FilterIndex 1 preselects
                                    // them; RestoreDirectory puts the process's current directory
                                    // back after the dialog closes.
                                    sfd.Filter = "Text Files (*.txt)|*.txt|All Files (*.*)|*.*";
                                    sfd.FilterIndex = 1;
                                    sfd.RestoreDirectory = true;
                                    // The suggested name joins the device, the model and a
                                    // minute-resolution stamp, so device ESC with model A_B_C
                                    // becomes ESC_A_B_C_ followed by a twelve-digit yyyyMMddHHmm
                                    // stamp; the .txt extension comes from the selected filter.
                                    sfd.FileName = $"{sbText}_{sb_items[sb_index].Item5}_{DateTime.Now.ToString("yyyyMMddHHmm")}";

                                    // 显示保存文件对话框
                                    if (sfd.ShowDialog() == DialogResult.OK)
                                    {
                                        // 获取用户选择的文件路径
                                        string filePath = sfd.FileName;

                                        // 构建文本内容
                                        string txt = $"";
                                        // 解析型号信息
                                        string[] s = sb_items[sb_index].Item5.Split('_');
                                        // The three language branches build the same layout and
                                        // differ only in labels and in which sysConfig name column
                                        // they print: items_c for Chinese, items for French,
                                        // items_e for English. Import relies on this to choose the
                                        // column it matches on.
                                        if (language.Contains("中文"))
                                        {
                                            txt = $"*********【设备信息】*********";
                                            // The device type is the second underscore-separated
                                            // field of the model, so model A_B_C prints B; a model
                                            // with no underscore makes s[1] throw, and the catch
                                            // below turns that into a save-error message.
                                            txt += $"\n设备类型:{s[1]}";
                                            txt += $"\n电调型号:{sb_items[sb_index].Item5}";
                                            txt += $"\n硬件版本:{ConSQLite.changeVersion(YJBanBen)}";
                                            txt += $"\n固件版本:{ConSQLite.changeVersion(RJBanBen)}";
                                            txt += $"\n\n*********【设定信息】*********";
                                            txt += $"\n【Mode】：{sbtn_cmb_model.Text}";
                                            // Loads every parameter row for this device and model
                                            // except the Firmware Update section, ordered by
                                            // section_index and then code, so the numbering
                                            // follows that order. Single quotes are doubled to
                                            // keep the literals intact, and V_R is aliased 设置值 and
                                            // read under that name below.
                                            var dtd = ConSQLite.oneTable($"SELECT id,shebei,type,xinghao,section,section_e,section_c,items,items_e,items_c,[values],values_e,values_c,values_i,inType 调参方式,stepping 步进,decimal 小数位数,editTime 编辑时间,V_D 默认值,V_R 设置值,V_L 缓存值,UP_T 设置时间,V_T FROM sysConfig where shebei='{sb_items[sb_index].Item2.Replace("'", "''")}' and xinghao='{sb_items[sb_index].Item5.Replace("'", "''")}' and section_e!='Firmware Update' order by section_index,code;");
                                            for (int ww = 0; ww < dtd.Rows.Count; ww++)
                                            {
                                                // Each parameter gets a 1-based number and its
                                                // Chinese name, followed by its option list.
                                                txt += $"\n{(ww + 1).ToString()}.【{dtd.Rows[ww]["items_c"].ToString()}】";
                                                string values = dtd.Rows[ww]["values"].ToString();
                                                // The values field holds options separated by
                                                // semicolons, and each option becomes its own
                                                // indented line, so "a;b" yields two lines; an empty
                                                // field still yields one blank indented line.
                                                string[] s3 = values.Split(';');
                                                for (int w = 0; w < s3.Length; w++)
                                                {
                                                    txt += $"\n  " + s3[w];
                                                }
                                                txt += $"\n";
                                            }
                                            //导出可导入的数据
                                            txt += $"\n*********【导入数据】*********";
                                            // The brace block is the part that import reads back.
                                            // After its header, every following non-empty line
                                            // other than the closing brace is parsed as one
                                            // "name":"value" pair, so nothing else may be written
                                            // inside it.
                                            txt += $"\n{{";
                                            for (int ww = 0; ww < dtd.Rows.Count; ww++)
                                            {
                                                // Pairs are keyed by the same Chinese name column
                                                // the listing used, and the stored setting value V_R
                                                // is the value; a null V_R prints as an empty
                                                // string.
                                                txt += $"\n  \"{dtd.Rows[ww]["items_c"].ToString()}\":\"{dtd.Rows[ww]["设置值"].ToString()}\"";
                                            }
                                            txt += $"\n}}\n";
                                            // The whole text is built in memory and written in one
                                            // call, replacing any existing file at that path; the
                                            // success message follows only after the write
                                            // returns.
                                            File.WriteAllText(filePath, txt);
                                            ConSQLite.ShowMessage("中文", "文件保存成功！", 5);
                                        }
                                        else if (language == "Français")
                                        {
                                            // The French branch uses the same layout with French
                                            // labels; both the listing and the import pairs use
                                            // the items column.
                                            txt = $"*********【Informations sur l'appareil】*********";
                                            txt += $"\nType d'appareil:{s[1]}";
                                            txt += $"\nModèle ESC:{sb_items[sb_index].Item5}";
                                            txt += $"\nVersion matérielle:{ConSQLite.changeVersion(YJBanBen)}";
                                            txt += $"\nVersion du firmware:{ConSQLite.changeVersion(RJBanBen)}";
                                            txt += $"\n\n*********【Informations sur la configuration】*********";
                                            txt += $"\n【Mode】：{sbtn_cmb_model.Text}";
                                            var dtd = ConSQLite.oneTable($"SELECT id,shebei,type,xinghao,section,section_e,section_c,items,items_e,items_c,[values],values_e,values_c,values_i,inType 调参方式,stepping 步进,decimal 小数位数,editTime 编辑时间,V_D 默认值,V_R 设置值,V_L 缓存值,UP_T 设置时间,V_T FROM sysConfig where shebei='{sb_items[sb_index].Item2.Replace("'", "''")}' and xinghao='{sb_items[sb_index].Item5.Replace("'", "''")}' and section_e!='Firmware Update' order by section_index,code;");
                                            for (int ww = 0; ww < dtd.Rows.Count; ww++)
                                            {
                                                // Names here come from items, so importing this file
                                                // later matches rows on items.
                                                txt += $"\n{(ww + 1).ToString()}.【{dtd.Rows[ww]["items"].ToString()}】";
                                                string values = dtd.Rows[ww]["values"].ToString();
                                                string[] s3 = values.Split(';');
                                                for (int w = 0; w < s3.Length; w++)
                                                {
                                                    txt += $"\n  " + s3[w];
                                                }
                                                txt += $"\n";
                                            }
                                            //导出可导入的数据
                                            txt += $"\n*********【Valeurs de paramètre importées】*********";
                                            txt += $"\n{{";
                                            for (int ww = 0; ww < dtd.Rows.Count; ww++)
                                            {
                                                txt += $"\n  \"{dtd.Rows[ww]["items"].ToString()}\":\"{dtd.Rows[ww]["设置值"].ToString()}\"";
                                            }
                                            txt += $"\n}}\n";
                                            File.WriteAllText(filePath, txt);
                                            ConSQLite.ShowMessage("Français", "Avec succès！", 5);
                                        }
                                        else
                                        {
                                            // The English branch is taken for any language that
                                            // neither contains 中文 nor equals Français exactly.
                                            txt = $"*********【Device Information】*********";
                                            txt += $"\nDevice Type:{s[1]}";
                                            txt += $"\nESC Model:{sb_items[sb_index].Item5}";
                                            txt += $"\nHardware Version:{ConSQLite.changeVersion(YJBanBen)}";
                                            txt += $"\nFirmware Version:{ConSQLite.changeVersion(RJBanBen)}";
                                            txt += $"\n\n*********【Configuration Information】*********";
                                            txt += $"\n【Mode】：{sbtn_cmb_model.Text}";
                                            // This query selects only the base and _e name and
                                            // value columns, and the English branch reads nothing
                                            // else.
                                            var dtd = ConSQLite.oneTable($"SELECT id,shebei,type,xinghao,section,section_e,items,items_e,[values],values_e,values_i,inType 调参方式,stepping 步进,decimal 小数位数,editTime 编辑时间,V_D 默认值,V_R 设置值,V_L 缓存值,UP_T 设置时间,V_T FROM sysConfig where shebei='{sb_items[sb_index].Item2.Replace("'", "''")}' and xinghao='{sb_items[sb_index].Item5.Replace("'", "''")}' and section_e!='Firmware Update' order by section_index,code;");
                                            for (int sw = 0; sw < dtd.Rows.Count; sw++)
                                            {
                                                // The English listing uses items_e for the name and
                                                // values_e for the options, whereas the other two
                                                // branches list options from values.
                                                txt += $"\n{(sw + 1).ToString()}.【{dtd.Rows[sw]["items_e"].ToString()}】";
                                                string values_e = dtd.Rows[sw]["values_e"].ToString();
                                                string[] s4 = values_e.Split(';');
                                                for (int w = 0; w < s4.Length; w++)
                                                {
                                                    txt += $"\n  " + s4[w];
                                                }
                                                txt += $"\n";
                                            }
                                            //导出可导入的数据
                                            txt += $"\n*********【Imported parameter values】*********";
                                            txt += $"\n{{";
                                            for (int sw = 0; sw < dtd.Rows.Count; sw++)
                                            {
                                                // English pairs are keyed on items_e, which matches
                                                // the items_e condition that import uses for files
                                                // carrying the English header.
                                                txt += $"\n  \"{dtd.Rows[sw]["items_e"].ToString()}\":\"{dtd.Rows[sw]["设置值"].ToString()}\"";

                                            }
                                            txt += $"\n}}\n";
                                            File.WriteAllText(filePath, txt);
                                            ConSQLite.ShowMessage("英文", "Successfully！", 5);
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // Any failure while building or writing the file, including the
                                // s[1] lookup or a write error, ends here and shows the exception
                                // text in the UI language.
                                if (language.Contains("中文"))
                                {
                                    ConSQLite.ShowMessage("中文", $"保存文件时出错: {ex.Message}", 0);
                                }
                                else if (language == "Français")
                                {
                                    ConSQLite.ShowMessage("Français", $"Erreur lors de l'enregistrement du fichier: {ex.Message}", 0);
                                }
                                else
                                {
                                    ConSQLite.ShowMessage("英文", $"Error saving file: {ex.Message}", 0);
                                }
                            }
                        }
                        //导出为卡片
                        else if (text == "导出为卡片" || text == "Export as card")
                        {
                            // The card export runs the same connection check and then hands
                            // rendering to CreateFormImage, passing the chosen path, the image
                            // format, the device and the model.
                            try
                            {
                                // 检查设备连接状态
                                if (sb_items[sb_index].Item4 != 1)
                                {
                                    if (language.Contains("中文"))
                                    {
                                        ConSQLite.ShowMessage("中文", "请先连接设备！", 0);
                                    }
                                    else if (language == "Français")
                                    {
                                        ConSQLite.ShowMessage("Français", "Connectez d'abord l'appareil !", 0);
                                    }
                                    else
                                    {
                                        ConSQLite.ShowMessage("英文", "Please Connect The Device First ！", 0);
                                    }
                                    return;
                                }

                                // 创建保存文件对话框
                                using (var sfd = new SaveFileDialog())
                                {
                                    // The filter order defines FilterIndex: 1 is PNG, 2 is JPEG
                                    // and 3 is BMP, which the switch below maps to an ImageFormat.
                                    sfd.Filter = "PNG Image|*.png|JPEG Image|*.jpg|BMP Image|*.bmp";
                                    if (language.Contains("中文"))
                                    {
                                        sfd.Title = "保存参数为卡片";
                                    }
                                    else
                                    {
                                        sfd.Title = "Save parameters as card";
                                    }
                                    // The suggested name already ends in .png because PNG is the
                                    // first filter.
                                    sfd.FileName = $"{sbText}_{sb_items[sb_index].Item5}_{DateTime.Now.ToString("yyyyMMddHHmm")}.png";

                                    // 显示保存文件对话框
                                    if (sfd.ShowDialog() == DialogResult.OK)
                                    {
                                        // PNG is the fallback when FilterIndex matches none of the
                                        // cases.
                                        ImageFormat format = ImageFormat.Png;
                                        
                                        switch (sfd.FilterIndex)
                                        {
                                            case 1: // PNG
                                                format = ImageFormat.Png;
                                                break;
                                            case 2: // JPEG
                                                format = ImageFormat.Jpeg;
                                                break;
                                            case 3: // BMP
                                                format = ImageFormat.Bmp;
                                                break;
                                        }

                                        // 保存界面为图片
                                        CreateFormImage(sfd.FileName, format, sb_items[sb_index].Item2, sb_items[sb_index].Item5);

                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // Errors from the dialog or from CreateFormImage are reported with
                                // the exception text instead of propagating.
                                if (language.Contains("中文"))
                                {
                                    ConSQLite.ShowMessage("中文", $"保存文件时出错: {ex.Message}", 0);
                                }
                                else if (language == "Français")
                                {
                                    ConSQLite.ShowMessage("Français", $"Erreur lors de l'enregistrement du fichier: {ex.Message}", 0);
                                }
                                else
                                {
                                    ConSQLite.ShowMessage("英文", $"Error saving file: {ex.Message}", 0);
                                }
                            }
                        }
                        //导入数据
                        else if (text == "导入参数" || text == "Import params" || text == "Importer paramètres")
                        {
                            // Confirmation comes before the connection check, so answering No
                            // leaves without a connection prompt; the result of ShowMessage2 is
                            // compared with the literal "No".
                            bool YN = true;
                            if (language.Contains("中文"))
                            {
                                if (ConSQLite.ShowMessage2("中文", "是否确定要导入？") == "No")
                                {
                                    YN = false;
                                    return;
                                }
                            }
                            else if (language == "Français")
                            {
                                if (ConSQLite.ShowMessage2("Français", "Vous êtes sûr de vouloir importer ?") == "No")
                                {
                                    YN = false;
                                    return;
                                }
                            }
                            else
                            {
                                if (ConSQLite.ShowMessage2("英文", "Are you sure you want to import ？") == "No")
                                {
                                    YN = false;
                                    return;
                                }
                            }
                            if (!YN)
                            {
                                return;
                            }

                            // 检查设备连接状态
                            if (sb_items[sb_index].Item4 != 1)
                            {
                                // Import follows the same Item4 rule as export: no file is opened
                                // unless Item4 is 1.
                                if (language.Contains("中文"))
                                {
                                    ConSQLite.ShowMessage("中文", "请先连接设备！", 0);
                                }
                                else if (language == "Français")
                                {
                                    ConSQLite.ShowMessage("Français", "Connectez d'abord l'appareil !", 0);
                                }
                                else
                                {
                                    ConSQLite.ShowMessage("英文", "Please Connect The Device First ！", 0);
                                }
                                return;
                            }

                            // 打开文件选择对话框
                            using (var ofd = new OpenFileDialog())
                            {
                                // The dialog texts follow the UI language, while the file's own
                                // language is decided later from its import header.
                                if (language.Contains("中文"))
                                {
                                    ofd.Title = "选择参数文本文件";
                                    ofd.Filter = "文本文件|*.txt|所有文件|*.*";
                                }
                                else if (language == "Français")
                                {
                                    ofd.Title = "Sélectionner un fichier texte de paramètre";
                                    ofd.Filter = "Fichier texte|*.txt|Tous les fichiers|*.*";
                                }
                                else
                                {
                                    ofd.Title = "Select parameter text file";
                                    ofd.Filter = "Text file|*.txt|All files|*.*";
                                }

                                // The open dialog starts in the user's Documents folder.
                                ofd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);

                                if (ofd.ShowDialog() == DialogResult.OK)
                                {
                                    // Any read, parse or database error inside this block is
                                    // reported as a file-reading error with the exception text.
                                    try
                                    {
                                        // 读取文件内容
                                        DataTable dt = new DataTable();
                                        // Parsed pairs are collected in a three-column table
                                        // first; the database is touched only after the whole file
                                        // has been read and its model has been checked.
                                        dt.Columns.Add("xinghao");
                                        dt.Columns.Add("items");
                                        dt.Columns.Add("V_R");

                                        // Lines are read one at a time, and i counts them from 1
                                        // so that the header positions written by export can be
                                        // picked by number.
                                        using (StreamReader reader = new StreamReader(ofd.FileName))
                                        {
                                            int i = 0;
                                            string line;
                                            // section tracks the parser state: it stays empty
                                            // until an import header is seen, then holds the
                                            // header text, and becomes startAdd once the block
                                            // opens.
                                            string section = "";
                                            string deviceType = "";
                                            string model = "";
                                            string fileLanguage = "";
                                            while ((line = reader.ReadLine()) != null)
                                            {
                                                i++;
                                                // The second file line has the form label:type, so
                                                // the text after the first colon is taken as the
                                                // device type; a second line without a colon throws.
                                                if (i == 2)
                                                {
                                                    deviceType = line.Split(':')[1];
                                                }
                                                else if (i == 3)
                                                {
                                                    // The third file line carries the model after its
                                                    // colon; this value is compared with the connected
                                                    // device and stored with each pair, and a further
                                                    // colon inside it would cut the value at that point.
                                                    model = line.Split(':')[1];
                                                }
                                                else if (line == "*********【导入数据】*********" || line == "*********【Imported parameter values】*********" || line == "*********【Valeurs de paramètre importées】*********")
                                                {
                                                    // An import header in any of the three languages
                                                    // fixes the file language, which decides the name
                                                    // column the updates match: 中文(简体) for the Chinese
                                                    // header, English(UK) for the English one, and
                                                    // Français for the French one.
                                                    section = line;
                                                    fileLanguage = line.Contains("导入数据") ? "中文(简体)" : line.Contains("Imported parameter values") ? "English(UK)" : "Français";
                                                }
                                                else if ((line == "{" && section == "*********【导入数据】*********") || section == "*********【Imported parameter values】*********" || section == "*********【Valeurs de paramètre importées】*********")
                                                {
                                                    // The line after the header, which is the opening
                                                    // brace in exported files, switches the parser into
                                                    // collection mode.
                                                    section = "startAdd";
                                                }
                                                else if (section == "startAdd" && line != "}" && line != "")
                                                {
                                                    // Every later line except "}" and blank lines
                                                    // becomes a row; the closing brace is skipped
                                                    // without ending collection, and the trailing empty
                                                    // line is ignored.
                                                    DataRow dr = dt.NewRow();
                                                    dr["xinghao"] = model;
                                                    // The name is the text before the first colon,
                                                    // trimmed and stripped of quotes, so "Gain":"15"
                                                    // gives Gain and 15; a line without a colon throws
                                                    // at the value lookup below.
                                                    dr["items"] = line.Split(':')[0].Trim().Replace("\"", "");
                                                    dr["V_R"] = line.Split(':')[1].Trim().Replace("\"", "");
                                                    dt.Rows.Add(dr);
                                                }
                                            }

                                            // The model from the file must exactly equal the
                                            // connected entry's trimmed Item5; otherwise nothing
                                            // is written and a mismatch message is shown.
                                            if (model == sb_items[sb_index].Item5.Trim())
                                            {
                                                // 处理导入逻辑
                                                int updated = 0;
                                                // Each pair becomes its own UPDATE, and updated
                                                // counts the statements that exeBoolean reports as
                                                // successful.
                                                string szString = "";
                                                for (int i2 = 0; i2 < dt.Rows.Count; i2++)
                                                {
                                                    szString = "";
                                                    // Commas become dots before storing, so 1,5 is
                                                    // stored as 1.5. The imported value goes into both
                                                    // V_D and V_L, V_R is cleared to NULL, V_T is reset
                                                    // to 0 and both timestamps are set to now. Only rows
                                                    // with shebei ESC and the file's model are targeted.
                                                    if (fileLanguage == "Français")
                                                    {
                                                        // French files match on items, the column that the
                                                        // French export writes.
                                                        szString = "update sysConfig set editTime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',V_D='" + dt.Rows[i2]["V_R"].ToString().Replace(",", ".").Trim().Replace("'", "''") + "',V_R= NULL,V_L = '" + dt.Rows[i2]["V_R"].ToString().Replace(",", ".").Trim().Replace("'", "''") + "',UP_T='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',V_T='0'where xinghao= '" + dt.Rows[i2]["xinghao"].ToString().Trim().Replace("'", "''") + "' and shebei='ESC' and items='" + dt.Rows[i2]["items"].ToString().Replace("'", "''").Trim() + "';";
                                                    }
                                                    else if (fileLanguage.Contains("English"))
                                                    {
                                                        // English files match on items_e.
                                                        szString = "update sysConfig set editTime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',V_D='" + dt.Rows[i2]["V_R"].ToString().Replace(",", ".").Trim().Replace("'", "''") + "',V_R= NULL,V_L = '" + dt.Rows[i2]["V_R"].ToString().Replace(",", ".").Trim().Replace("'", "''") + "',UP_T='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',V_T='0'where xinghao= '" + dt.Rows[i2]["xinghao"].ToString().Trim().Replace("'", "''") + "' and shebei='ESC' and items_e='" + dt.Rows[i2]["items"].ToString().Trim().Replace("'", "''") + "';";
                                                    }
                                                    else
                                                    {
                                                        // Chinese files match on items_c, and this branch is
                                                        // also taken while fileLanguage is still empty.
                                                        szString = "update sysConfig set editTime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',V_D='" + dt.Rows[i2]["V_R"].ToString().Replace(",", ".").Trim().Replace("'", "''") + "',V_R= NULL,V_L = '" + dt.Rows[i2]["V_R"].ToString().Replace(",", ".").Trim().Replace("'", "''") + "',UP_T='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',V_T='0'where xinghao= '" + dt.Rows[i2]["xinghao"].ToString().Trim().Replace("'", "''") + "' and shebei='ESC' and items_c='" + dt.Rows[i2]["items"].ToString().Trim().Replace("'", "''") + "';";
                                                    }
                                                    // A failing statement is only left out of the count;
                                                    // the loop carries on with the next pair.
                                                    if (ConSQLite.exeBoolean(szString))
                                                    {
                                                        updated += 1;
                                                    }
                                                }
                                                // Success is reported when at least one update
                                                // counted, even if others did not; a zero count,
                                                // including a file whose brace block is empty,
                                                // reports failure.
                                                if (updated > 0)
                                                {
                                                    if (language.Contains("中文"))
                                                    {
                                                        ConSQLite.ShowMessage("中文", "导入成功!", 0);
                                                    }
                                                    else if (language == "Français")
                                                    {
                                                        ConSQLite.ShowMessage("Français", "Importation réussie !", 0);
                                                    }
                                                    else
                                                    {
                                                        ConSQLite.ShowMessage("英文", "Import Succeeded !", 0);
                                                    }
                                                    // SetSaveButtonText and setsbtnColor_menu(1) run
                                                    // only after a counted import, before the home view
                                                    // is rebuilt.
                                                    SetSaveButtonText();
                                                    setsbtnColor_menu(1);

                                                    // 刷新显示
                                                    if (sbtn_link.Text == "断开" || sbtn_link.Text == "Close" || sbtn_link.Text == "Fermer")
                                                    {
                                                        // When the link button shows its disconnect label in
                                                        // any of the three languages, FrmHome is created
                                                        // with ON; otherwise it is created with OFF. Either
                                                        // way it is shown through MdiChildShow.
                                                        FrmHome frm2 = new FrmHome(language, "ON");
                                                        MdiChildShow(frm2);
                                                    }
                                                    else
                                                    {
                                                        FrmHome frm2 = new FrmHome(language, "OFF");
                                                        MdiChildShow(frm2);
                                                    }
                                                }
                                                else
                                                {
                                                    if (language.Contains("中文"))
                                                    {
                                                        ConSQLite.ShowMessage("中文", "导入失败!", 0);
                                                    }
                                                    else if (language == "Français")
                                                    {
                                                        ConSQLite.ShowMessage("Français", "L'importation a échoué !", 0);
                                                    }
                                                    else
                                                    {
                                                        ConSQLite.ShowMessage("英文", "Import Failed !", 0);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // A model mismatch ends the import here without
                                                // writing anything.
                                                if (language.Contains("中文"))
                                                {
                                                    ConSQLite.ShowMessage("中文", "当前型号与导入的型号不一致", 0);
                                                }
                                                else if (language == "Français")
                                                {
                                                    ConSQLite.ShowMessage("Français", $"Le modèle ESC actuel est incompatible avec le modèle importé", 0);
                                                }
                                                else
                                                {
                                                    ConSQLite.ShowMessage("英文", "The current ESC model is inconsistent with the imported", 0);
                                                }
                                                return;
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // Parse errors, such as a missing colon, and exceptions
                                        // thrown by the database calls are reported here with the
                                        // exception text.
                                        if (language.Contains("中文"))
                                        {
                                            ConSQLite.ShowMessage("中文", $"读取文件时出错: {ex.Message}", 0);
                                        }
                                        else if (language == "Français")
                                        {
                                            ConSQLite.ShowMessage("Français", $"Erreur de lecture du fichier: {ex.Message}", 0);
                                        }
                                        else
                                        {
                                            ConSQLite.ShowMessage("英文", $"Error reading file: {ex.Message}", 0);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // A bare throw keeps the original stack trace when the exception reaches the
                // caller.
                throw;
            }
        }

        #endregion
    }
}
