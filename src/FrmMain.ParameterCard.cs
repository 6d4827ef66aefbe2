/*
 * Renders a parameter card as a fixed 654×820 image and saves it to a chosen file. Rows for one
 * device name and model are read from the sysConfig table. They are split into a main group and
 * three groups whose section is 滑轨L, 滑轨R or 滑轨C. A FrmCardInfo dialog collects the free-text
 * header fields, which are drawn as labelled, underlined entries. Each row group is then drawn as
 * a two-column grid in its own quadrant, with each stored value turned into display text through
 * its values/values_e/values_i lists before the bitmap is saved.
 */
using System.Windows.Forms;
using System.Linq;
using System;
using System.IO;
using System.Drawing.Imaging;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Data;

namespace DraroFen {
    public partial class FrmMain : Form {

        /// <summary>
        /// Works in a fixed order: query, partition, bail out on no rows, draw background and
        /// title, ask for header data, draw header and the four grids, then save. Nothing is
        /// written to filePath if the query returns no rows or the dialog is not submitted. The
        /// bitmap is disposed on every path because all drawing happens inside the using blocks.
        /// EName and xinghao select the rows; format only affects the encoding passed to
        /// Image.Save.
        /// </summary>
        private void CreateFormImage(string filePath, ImageFormat format, string EName, string xinghao)
        {
            // Single quotes in EName and xinghao are doubled so that a name containing one stays
            // inside its SQL string literal; a null argument concatenates as an empty string. The
            // aliases 调参方式 and 设置值 are the column names the drawing loops read later. Rows whose
            // section_e is 'Firmware Update' never reach the card. Ordering by section_index then
            // code fixes both the top-to-bottom row order in each grid and which row comes first
            // and supplies that grid's header.
            var table = ConSQLite.oneTable("SELECT id,shebei,type,xinghao,section,section_e,items,items_e,[values],values_e,values_i,inType 调参方式,stepping 步进,decimal 小数位数,editTime 编辑时间,V_D 默认值,V_R 设置值,V_L 缓存值,UP_T 设置时间,V_T FROM sysConfig where shebei='" + EName?.Replace("'", "''") + "' and xinghao='" + xinghao?.Replace("'", "''") + "' and section_e!='Firmware Update' order by section_index,code;");
            // Main group: every row whose section is none of the three 滑轨 names, including rows
            // with a null section, since null is unequal to each literal. It may therefore mix
            // several sections, but only its first row's section name is drawn as a header.
            var datas = table
                .AsEnumerable().Where(r => r.Field<string>("section") != "滑轨L" && r.Field<string>("section") != "滑轨R" && r.Field<string>("section") != "滑轨C").ToArray();
            // Each 滑轨 group is an exact match on section. With the main group it partitions the
            // table, so every row is drawn in exactly one grid.
            var datas2 = table
                .AsEnumerable().Where(r => r.Field<string>("section") == "滑轨L").ToArray();
            var datas3 = table
                .AsEnumerable().Where(r => r.Field<string>("section") == "滑轨R").ToArray();
            // Besides filling the bottom-right grid, whether this group is empty decides which
            // background image is loaded.
            var datas4 = table
                .AsEnumerable().Where(r => r.Field<string>("section") == "滑轨C").ToArray();

            // Checked after the partitions are built, which is harmless because they are simply
            // empty then. The check must stay before table.Rows[0] is read below, which would
            // otherwise fail on an empty result. The message language follows the language field:
            // any value containing 中文 selects Chinese, exactly Français selects French, anything
            // else English.
            if (table.Rows.Count == 0) {
                if (language.Contains("中文")) {
                    ConSQLite.ShowMessage("中文", "参数获取失败！", 0);
                } else if (language == "Français") {
                    ConSQLite.ShowMessage("Français", "Erreur de lecture des données", 0);
                } else {
                    ConSQLite.ShowMessage("英文", "Error reading data", 0);
                }
                return;
            }
            //卡片宽高
            int imgWidth = 654, imgHeight = 820;
            // The nested using blocks dispose the Graphics before the Bitmap, including on the
            // early return after the dialog is cancelled.
            using (Bitmap image = new Bitmap(imgWidth, imgHeight)) {
                using (Graphics graphics = Graphics.FromImage(image)) {
                    // Anti-aliasing applies only to what is drawn after this point; the background
                    // is drawn first and then covered by text and lines.
                    graphics.SmoothingMode = SmoothingMode.HighQuality;
                    graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
                    graphics.Clear(Color.White);

                    // cardback1.jpg is the default. cardback2.jpg is used when there are no 滑轨C
                    // rows, so the bottom-right quadrant stays empty. Both are resolved under an
                    // image folder beside the executable, and Image.FromFile throws if the chosen
                    // file is absent.
                    string path = Path.Combine(Application.StartupPath, "image", "cardback1.jpg");
                    if (datas4.Length == 0) {
                        path = Path.Combine(Application.StartupPath, "image", "cardback2.jpg");
                    }
                    // The image is stretched to the full 654×820 card regardless of its own size,
                    // then disposed at once since its pixels are already on the bitmap.
                    using (Image img = Image.FromFile(path)) {
                        graphics.DrawImage(img, 0, 0, imgWidth, imgHeight);
                    }

                    using Font titlefont = new Font("微软雅黑", 11, FontStyle.Regular);
                    using Font infoFont = new Font("微软雅黑", 8, FontStyle.Regular);
                    // Taken from the first row only; all rows share the device and model filter
                    // but type is not filtered. This value is shown as the model and also passed
                    // to the dialog.
                    string type = table.Rows[0]["type"].ToString();

                    // The x offsets roughly centre each title: the Chinese title starts at 327−50
                    // = 277, the longer English one at 327−120 = 207, both at y = 60 in white over
                    // the background.
                    if (language.Contains("中文")) {
                        string title1 = "配置信息表";
                        graphics.DrawString(title1, titlefont, Brushes.White, imgWidth / 2 - 50, 60);
                        
                    } else {
                        string title1 = "Configuration Information";
                        graphics.DrawString(title1, titlefont, Brushes.White, imgWidth / 2 - 120, 60);
                    }

                    using FrmCardInfo frmCardInfo = new FrmCardInfo(language,type);
                    // Shown modally after the title is already painted. If Submit is false, the
                    // method returns before any save, so no file is produced and no message is
                    // shown.
                    frmCardInfo.ShowDialog();
                    if (!frmCardInfo.Submit) {
                        return;
                    }
                    // The dialog's fields are copied into locals. The header below prints them
                    // verbatim, with no check for empty text.
                    string driver = frmCardInfo._driver;
                    string date = frmCardInfo._date;
                    string track = frmCardInfo._track;
                    string car = frmCardInfo._car;
                    string motor = frmCardInfo._motor;
                    string timing = frmCardInfo._timing;
                    string trackAir = frmCardInfo._trackAir;
                    string magnet = frmCardInfo._magnet;
                    string _class = frmCardInfo._class;
                    string firmware = frmCardInfo._firmware;
                    string FDR = frmCardInfo._FDR;
                    string temperature = frmCardInfo._temperature;
                    string traction = frmCardInfo._traction;
                    string composition = frmCardInfo._composition;

                    int cardMarginLeft = 40;
                    int cardMarginTop = 70;
                    int cardLineDistance = 23;
                    int lineHeight = 15;
                    int line = 1;
                    int lineY = (cardMarginTop + cardLineDistance * line);
                    graphics.DrawString("Driver:", infoFont, Brushes.Black, cardMarginLeft, lineY);
                    // Each value starts 5 px right of where its underline begins, and the
                    // underline begins at a per-label offset (42 here) sized to the label's width.
                    // Changing a label's text needs the matching offset changed in both the value
                    // and the underline.
                    graphics.DrawString(driver, infoFont, Brushes.Black, cardMarginLeft + 42 + 5, lineY);
                    // Left-column underlines all end at imgWidth/2 − 25 = 302, leaving a gap
                    // before the right column.
                    graphics.DrawLine(Pens.Black, cardMarginLeft + 42, lineY + lineHeight, imgWidth / 2 - 25, lineY + lineHeight);

                    // Right-column labels start at 327 + 40 − 20 = 347. Their values and
                    // underlines use 347 + 20 plus a per-label offset, e.g. 64 for this label,
                    // giving the value at 436 and the underline from 431 to imgWidth − 35 = 619.
                    graphics.DrawString("Cayote Model:", infoFont, Brushes.Black, imgWidth / 2 + cardMarginLeft - 20, lineY);
                    graphics.DrawString(type, infoFont, Brushes.Black, imgWidth / 2 + cardMarginLeft + 64 + 5, lineY);
                    graphics.DrawLine(Pens.Black, imgWidth / 2 + cardMarginLeft + 64, lineY + lineHeight, imgWidth - 35, lineY + lineHeight);
                    line++;

                    lineY = cardMarginTop + cardLineDistance * line;
                    graphics.DrawString("Date:", infoFont, Brushes.Black, cardMarginLeft, lineY);
                    graphics.DrawString(date, infoFont, Brushes.Black, cardMarginLeft + 35 + 5, lineY);
                    graphics.DrawLine(Pens.Black, cardMarginLeft + 35, lineY + lineHeight, imgWidth / 2 - 25, lineY + lineHeight);

                    // Reuses the 347 label x. Its short label needs only a 21 px offset, so the
                    // value lands at 388.
                    graphics.DrawString("Track:", infoFont, Brushes.Black, imgWidth / 2 + cardMarginLeft - 20, lineY);
                    graphics.DrawString(track, infoFont, Brushes.Black, imgWidth / 2 + cardMarginLeft + 21 + 5, lineY);
                    graphics.DrawLine(Pens.Black, imgWidth / 2 + cardMarginLeft + 21, lineY + lineHeight, imgWidth - 35, lineY + lineHeight);
                    line++;

                    lineY = cardMarginTop + cardLineDistance * line;
                    graphics.DrawString("Event/Class:", infoFont, Brushes.Black, cardMarginLeft, lineY);
                    graphics.DrawString(_class, infoFont, Brushes.Black, cardMarginLeft + 70 + 5, lineY);
                    graphics.DrawLine(Pens.Black, cardMarginLeft + 70, lineY + lineHeight, imgWidth / 2 - 25, lineY + lineHeight);

                    graphics.DrawString("Car:", infoFont, Brushes.Black, imgWidth / 2 + cardMarginLeft - 20, lineY);
                    graphics.DrawString(car, infoFont, Brushes.Black, imgWidth / 2 + cardMarginLeft + 12 + 5, lineY);
                    graphics.DrawLine(Pens.Black, imgWidth / 2 + cardMarginLeft + 12, lineY + lineHeight, imgWidth - 35, lineY + lineHeight);
                    line++;

                    lineY = cardMarginTop + cardLineDistance * line;
                    graphics.DrawString("Firmware:", infoFont, Brushes.Black, cardMarginLeft, lineY);
                    graphics.DrawString(firmware, infoFont, Brushes.Black, cardMarginLeft + 60 + 5, lineY);
                    graphics.DrawLine(Pens.Black, cardMarginLeft + 60, lineY + lineHeight, imgWidth / 2 - 25, lineY + lineHeight);

                    graphics.DrawString("Motor:", infoFont, Brushes.Black, imgWidth / 2 + cardMarginLeft - 20, lineY);
                    graphics.DrawString(motor, infoFont, Brushes.Black, imgWidth / 2 + cardMarginLeft + 26 + 5, lineY);
                    graphics.DrawLine(Pens.Black, imgWidth / 2 + cardMarginLeft + 26, lineY + lineHeight, imgWidth - 35, lineY + lineHeight);
                    line++;

                    lineY = cardMarginTop + cardLineDistance * line;
                    graphics.DrawString("FDR:", infoFont, Brushes.Black, cardMarginLeft, lineY);
                    graphics.DrawString(FDR, infoFont, Brushes.Black, cardMarginLeft + 30 + 5, lineY);
                    graphics.DrawLine(Pens.Black, cardMarginLeft + 30, lineY + lineHeight, imgWidth / 2 - 25, lineY + lineHeight);

                    // The long label needs a 123 px offset, leaving this value only the span from
                    // 495 to 619.
                    graphics.DrawString("Mechanical motor timing:", infoFont, Brushes.Black, imgWidth / 2 + cardMarginLeft - 20, lineY);
                    graphics.DrawString(timing, infoFont, Brushes.Black, imgWidth / 2 + cardMarginLeft + 123 + 5, lineY);
                    graphics.DrawLine(Pens.Black, imgWidth / 2 + cardMarginLeft + 123, lineY + lineHeight, imgWidth - 35, lineY + lineHeight);
                    line++;

                    lineY = cardMarginTop + cardLineDistance * line;
                    // This row packs three fields into the left half. Temperature's underline runs
                    // from 140 to 327 − 85 − 30 = 212. The second Track label starts at 205. Its
                    // trackAir value starts at 247, with the underline from 242 to 302.
                    graphics.DrawString("Temperature -Air:", infoFont, Brushes.Black, cardMarginLeft, lineY);
                    graphics.DrawString(temperature, infoFont, Brushes.Black, cardMarginLeft + 100 + 5, lineY);
                    graphics.DrawLine(Pens.Black, cardMarginLeft + 100, lineY + lineHeight, imgWidth / 2 - 85 - 30, lineY + lineHeight);

                    graphics.DrawString("Track:", infoFont, Brushes.Black, imgWidth / 2 - 85 - 37, lineY);
                    graphics.DrawString(trackAir, infoFont, Brushes.Black, imgWidth / 2 - 85 + 5, lineY);
                    graphics.DrawLine(Pens.Black, imgWidth / 2 - 85, lineY + lineHeight, imgWidth / 2 - 25, lineY + lineHeight);

                    // Same right-column pattern with a 128 px offset: value at 515, underline from
                    // 510 to 619.
                    graphics.DrawString("Megnet spec/part number:", infoFont, Brushes.Black, imgWidth / 2 + cardMarginLeft - 20, lineY);
                    graphics.DrawString(magnet, infoFont, Brushes.Black, imgWidth / 2 + cardMarginLeft + 128 + 5, lineY);
                    graphics.DrawLine(Pens.Black, imgWidth / 2 + cardMarginLeft + 128, lineY + lineHeight, imgWidth - 35, lineY + lineHeight);
                    line++;

                    lineY = cardMarginTop + cardLineDistance * line;
                    // Traction and Composition are written as one concatenated string with no
                    // separate value position and no underline, so a long value simply runs to the
                    // right.
                    graphics.DrawString("Traction:" + traction, infoFont, Brushes.Black, cardMarginLeft, lineY);
                    line++;


                    lineY = cardMarginTop + cardLineDistance * line;
                    graphics.DrawString("Composition:" + composition, infoFont, Brushes.Black, cardMarginLeft, lineY);

                    // Grid geometry: labels sit at column x, values at column x + cardWidth + 10,
                    // rows cardHeight = 20 px apart from y = 330. cardMarginRight_columns1 = 327 −
                    // 70 − 160 = 97 is the underline length past the value start. For the top-left
                    // grid, labels are at 30, values at 200, underlines from 195 to 297.
                    int cardWidth = 160, cardHeight = 20, cardMarginTop2 = 330, cardMarginRight_columns1 = imgWidth / 2 - 70 - cardWidth, cardMarginLeft_columns1 = 30, distanceHeight=15;

                    // Row n of the main group is drawn at y = 330 + 20n, so row 3 sits at 390 with
                    // its underline at 405.
                    for (var row = 0; row < datas.Length; row++) {
                        int lineY2 = cardMarginTop2 + row * cardHeight;
                        string sectionTitle = "";
                        int dataMarginLeft = cardMarginLeft_columns1 + cardWidth + 10;
                        // The grids choose their language from sbtn_language.Text rather than the
                        // language field used for the title and messages. Text containing 中文
                        // selects the section/items columns and the first display list; anything
                        // else selects the _e columns and the second display list.
                        if (sbtn_language.Text.Contains("中文")) {
                            // Only row 0 draws a header, 30 px above the first row at y = 300,
                            // using that row's section name. Later rows with a different section
                            // get no header of their own.
                            if (row == 0) {
                                sectionTitle = datas[row]["section"].ToString();
                                graphics.DrawString(sectionTitle, titlefont, Brushes.White, imgWidth / 4 - 30, cardMarginTop2 - 30);
                               
                            }
                            // The item label is drawn at the column's left x in every row, before
                            // the value, whatever the 调参方式.
                            graphics.DrawString(datas[row]["items"].ToString(), infoFont, Brushes.Black, cardMarginLeft_columns1, lineY2);
                            
                            //滑轨类型
                            if (datas[row]["调参方式"].ToString() == "滑轨") {
                                // Rows whose 调参方式 is 滑轨 print the stored 设置值 as-is, with no
                                // lookup.
                                graphics.DrawString(datas[row]["设置值"].ToString(), infoFont, Brushes.Black, dataMarginLeft, lineY2);
                            } else {
                                // Other rows hold three parallel ';'-separated lists: the display
                                // text in values, the display text in values_e, and the stored
                                // codes in values_i. An empty column splits to one empty entry.
                                string[] splitValues = datas[row]["values"].ToString().Split(';');
                                var splitValuesE = datas[row]["values_e"].ToString().Split(';');
                                var splitValuesI = datas[row]["values_i"].ToString().Split(';');
                                // Zips the lists by position into (values, values_e, values_i)
                                // tuples, driven by the length of values. Each index of values
                                // must therefore also exist in the other two lists.
                                var valueMapping = splitValues.Select((item,i) => (item, splitValuesE[i], splitValuesI[i])).ToList();
                                // Finds the first tuple whose code equals 设置值, compared as exact
                                // ordinal strings. For example, with values "A;B", values_e "a;b",
                                // values_i "0;1" and 设置值 "1", index is 1, so this branch prints
                                // "B" and the English branch prints "b".
                                var index = valueMapping.FindIndex(t => t.Item3 == datas[row]["设置值"].ToString());
                                if (index != -1) {
                                    graphics.DrawString(valueMapping[index].Item1, infoFont, Brushes.Black, dataMarginLeft, lineY2);
                                } else {
                                    // When no code matches, including a 设置值 that differs only in
                                    // spacing or formatting, the raw stored value is printed
                                    // instead.
                                    graphics.DrawString(datas[row]["设置值"].ToString(), infoFont, Brushes.Black, dataMarginLeft, lineY2);
                                }
                            }
                        } else {
                            if (row == 0) {
                               
                                // The English header starts 30 px further left than the Chinese
                                // one (imgWidth/4 − 60 = 103 versus 133), both at y = 300.
                                sectionTitle = datas[row]["section_e"].ToString();
                                graphics.DrawString(sectionTitle, titlefont, Brushes.White, imgWidth / 4 - 60, cardMarginTop2 - 30);
                            }
                            graphics.DrawString(datas[row]["items_e"].ToString(), infoFont, Brushes.Black, cardMarginLeft_columns1, lineY2);
                           
                            //滑轨类型
                            if (datas[row]["调参方式"].ToString() == "滑轨") {
                                graphics.DrawString(datas[row]["设置值"].ToString(), infoFont, Brushes.Black, dataMarginLeft, lineY2);
                            } else {
                                string[] splitValues = datas[row]["values"].ToString().Split(';');
                                var splitValuesE = datas[row]["values_e"].ToString().Split(';');
                                var splitValuesI = datas[row]["values_i"].ToString().Split(';');
                                var valueMapping = splitValues.Select((item, i) => (item, splitValuesE[i], splitValuesI[i])).ToList();
                                var index = valueMapping.FindIndex(t => t.Item3 == datas[row]["设置值"].ToString());
                                if (index != -1) {
                                    // Item2 is the values_e entry; otherwise the lookup and
                                    // raw-value fallback match the Chinese branch.
                                    graphics.DrawString(valueMapping[index].Item2, infoFont, Brushes.Black, dataMarginLeft, lineY2);
                                } else {
                                    graphics.DrawString(datas[row]["设置值"].ToString(), infoFont, Brushes.Black, dataMarginLeft, lineY2);
                                }
                            }
                        }
                        // Drawn once per row in either language. It runs 5 px before the value
                        // start to value start + 97, i.e. from 195 to 297 for this grid.
                        graphics.DrawLine(Pens.Black, dataMarginLeft-5, lineY2 + distanceHeight, dataMarginLeft + cardMarginRight_columns1, lineY2 + distanceHeight);
                    }

                    // Top-right grid for 滑轨L rows: labels at 352, values at 522, starting at the
                    // same y = 330 as the main grid so the two fill the upper half side by side.
                    int cardMarginLeft_columns2 = imgWidth / 2 + 25, cardMarginTop2_0_0 = 330;
                    for (var row = 0; row < datas2.Length; row++) {
                        int lineY2 = cardMarginTop2_0_0 + row * cardHeight;
                        string sectionTitle = "";
                        int dataMarginLeft = cardMarginLeft_columns2 + cardWidth + 10;
                        if (sbtn_language.Text.Contains("中文")) {
                            if (row == 0) {
                                sectionTitle = datas2[row]["section"].ToString();
                                // Right-half headers are offset from imgWidth×3/4 = 490: 460 here
                                // for Chinese and 425 for English, at y = 300.
                                graphics.DrawString(sectionTitle, titlefont, Brushes.White, imgWidth * 3 / 4 - 30, cardMarginTop2_0_0 - 30);
                            }
                            // Same per-row logic as the main grid; only the source array and x
                            // positions differ.
                            graphics.DrawString(datas2[row]["items"].ToString(), infoFont, Brushes.Black, cardMarginLeft_columns2, lineY2);
                            
                            //滑轨类型
                            if (datas2[row]["调参方式"].ToString() == "滑轨") {
                                graphics.DrawString(datas2[row]["设置值"].ToString(), infoFont, Brushes.Black, dataMarginLeft, lineY2);
                            } else {
                                string[] splitValues = datas2[row]["values"].ToString().Split(';');
                                var splitValuesE = datas2[row]["values_e"].ToString().Split(';');
                                var splitValuesI = datas2[row]["values_i"].ToString().Split(';');
                                var valueMapping = splitValues.Select((item, i) => (item, splitValuesE[i], splitValuesI[i])).ToList();
                                var index = valueMapping.FindIndex(t => t.Item3 == datas2[row]["设置值"].ToString());
                                if (index != -1) {
                                    graphics.DrawString(valueMapping[index].Item1, infoFont, Brushes.Black, dataMarginLeft, lineY2);
                                } else {
                                    graphics.DrawString(datas2[row]["设置值"].ToString(), infoFont, Brushes.Black, dataMarginLeft, lineY2);
                                }
                            }
                        } else {
                            if (row == 0) {
                                sectionTitle = datas2[row]["section_e"].ToString();
                                graphics.DrawString(sectionTitle, titlefont, Brushes.White, imgWidth * 3 / 4 - 65, cardMarginTop2_0_0 - 30);
                            }
                            graphics.DrawString(datas2[row]["items_e"].ToString(), infoFont, Brushes.Black, cardMarginLeft_columns2, lineY2);
                           
                            //滑轨类型
                            if (datas2[row]["调参方式"].ToString() == "滑轨") {
                                graphics.DrawString(datas2[row]["设置值"].ToString(), infoFont, Brushes.Black, dataMarginLeft, lineY2);
                            } else {
                                string[] splitValues = datas2[row]["values"].ToString().Split(';');
                                var splitValuesE = datas2[row]["values_e"].ToString().Split(';');
                                var splitValuesI = datas2[row]["values_i"].ToString().Split(';');
                                var valueMapping = splitValues.Select((item, i) => (item, splitValuesE[i], splitValuesI[i])).ToList();
                                var index = valueMapping.FindIndex(t => t.Item3 == datas2[row]["设置值"].ToString());
                                if (index != -1) {
                                    graphics.DrawString(valueMapping[index].Item2, infoFont, Brushes.Black, dataMarginLeft, lineY2);
                                } else {
                                    graphics.DrawString(datas2[row]["设置值"].ToString(), infoFont, Brushes.Black, dataMarginLeft, lineY2);
                                }
                            }
                        }
                        // The underline end is written out as imgWidth/2 − 70 − 160 = 97, the same
                        // length as cardMarginRight_columns1. It runs from 517 to 619, meeting the
                        // header underlines' right edge.
                        graphics.DrawLine(Pens.Black, dataMarginLeft - 5, lineY2 + distanceHeight, dataMarginLeft + imgWidth / 2 - 70 - 160, lineY2 + distanceHeight);
                    }

                    // Bottom-left grid for 滑轨R rows reuses the left-column x positions (30 and
                    // 200) but starts at y = 623, so row n is at 623 + 20n and its header at 593.
                    int cardMarginLeft_columns1_R = 30, cardMarginTop2_1 = 623;
                    for (var row = 0; row < datas3.Length; row++) {
                        int lineY2 = cardMarginTop2_1 + row * cardHeight;
                        string sectionTitle = "";
                        int dataMarginLeft = cardMarginLeft_columns1_R + cardWidth + 10;
                        if (sbtn_language.Text.Contains("中文")) {
                            if (row == 0) {
                                sectionTitle = datas3[row]["section"].ToString();
                                graphics.DrawString(sectionTitle, titlefont, Brushes.White, imgWidth / 4 - 30, cardMarginTop2_1 - 30);
                            }
                            graphics.DrawString(datas3[row]["items"].ToString(), infoFont, Brushes.Black, cardMarginLeft_columns1_R, lineY2);
                         
                            //滑轨类型
                            if (datas3[row]["调参方式"].ToString() == "滑轨") {
                                graphics.DrawString(datas3[row]["设置值"].ToString(), infoFont, Brushes.Black, dataMarginLeft, lineY2);
                            } else {
                                string[] splitValues = datas3[row]["values"].ToString().Split(';');
                                var splitValuesE = datas3[row]["values_e"].ToString().Split(';');
                                var splitValuesI = datas3[row]["values_i"].ToString().Split(';');
                                var valueMapping = splitValues.Select((item, i) => (item, splitValuesE[i], splitValuesI[i])).ToList();
                                var index = valueMapping.FindIndex(t => t.Item3 == datas3[row]["设置值"].ToString());
                                if (index != -1) {
                                    graphics.DrawString(valueMapping[index].Item1, infoFont, Brushes.Black, dataMarginLeft, lineY2);
                                } else {
                                    graphics.DrawString(datas3[row]["设置值"].ToString(), infoFont, Brushes.Black, dataMarginLeft, lineY2);
                                }
                            }
                        } else {
                            if (row == 0) {
                                sectionTitle = datas3[row]["section_e"].ToString();
                                // The English header here sits at imgWidth/4 − 53 = 110, a
                                // slightly different offset from the top-left grid's 103.
                                graphics.DrawString(sectionTitle, titlefont, Brushes.White, imgWidth / 4 - 53, cardMarginTop2_1-30);
                            }
                            graphics.DrawString(datas3[row]["items_e"].ToString(), infoFont, Brushes.Black, cardMarginLeft_columns1_R, lineY2);
                         
                            //滑轨类型
                            if (datas3[row]["调参方式"].ToString() == "滑轨") {
                                graphics.DrawString(datas3[row]["设置值"].ToString(), infoFont, Brushes.Black, dataMarginLeft, lineY2);
                            } else {
                                string[] splitValues = datas3[row]["values"].ToString().Split(';');
                                var splitValuesE = datas3[row]["values_e"].ToString().Split(';');
                                var splitValuesI = datas3[row]["values_i"].ToString().Split(';');
                                var valueMapping = splitValues.Select((item, i) => (item, splitValuesE[i], splitValuesI[i])).ToList();
                                var index = valueMapping.FindIndex(t => t.Item3 == datas3[row]["设置值"].ToString());
                                if (index != -1) {
                                    graphics.DrawString(valueMapping[index].Item2, infoFont, Brushes.Black, dataMarginLeft, lineY2);
                                } else {
                                    graphics.DrawString(datas3[row]["设置值"].ToString(), infoFont, Brushes.Black, dataMarginLeft, lineY2);
                                }
                            }
                        }
                        // Same 195-to-297 underline span as the top-left grid, shifted down to 638
                        // + 20n.
                        graphics.DrawLine(Pens.Black, dataMarginLeft - 5, lineY2+ distanceHeight, dataMarginLeft + cardMarginRight_columns1, lineY2 + distanceHeight);
                    }

                    // Bottom-right grid for 滑轨C rows, at the right-column x positions (352 and
                    // 522) and the lower start y = 623. When this group is empty the loop draws
                    // nothing, and cardback2.jpg was chosen for the background.
                    int cardMarginLeft_columns2_R = imgWidth / 2 + 25, cardMarginTop2_1_0 = 623;
                    for (var row = 0; row < datas4.Length; row++) {
                        int lineY2 = cardMarginTop2_1_0 + row * cardHeight;
                        string sectionTitle = "";
                        int dataMarginLeft = cardMarginLeft_columns2_R + cardWidth + 10;
                        if (sbtn_language.Text.Contains("中文")) {
                            if (row == 0) {
                                sectionTitle = datas4[row]["section"].ToString();
                                // The Chinese header uses 490 − 20 = 470 here, unlike the 460 of
                                // the top-right grid. The English one below uses 430.
                                graphics.DrawString(sectionTitle, titlefont, Brushes.White, imgWidth * 3 / 4 - 20, cardMarginTop2_1_0 - 30);
                            }
                            graphics.DrawString(datas4[row]["items"].ToString(), infoFont, Brushes.Black, cardMarginLeft_columns2_R, lineY2);
                            
                            //滑轨类型
                            if (datas4[row]["调参方式"].ToString() == "滑轨") {
                                graphics.DrawString(datas4[row]["设置值"].ToString(), infoFont, Brushes.Black, dataMarginLeft, lineY2);
                            } else {
                                string[] splitValues = datas4[row]["values"].ToString().Split(';');
                                var splitValuesE = datas4[row]["values_e"].ToString().Split(';');
                                var splitValuesI = datas4[row]["values_i"].ToString().Split(';');
                                var valueMapping = splitValues.Select((item, i) => (item, splitValuesE[i], splitValuesI[i])).ToList();
                                var index = valueMapping.FindIndex(t => t.Item3 == datas4[row]["设置值"].ToString());
                                if (index != -1) {
                                    graphics.DrawString(valueMapping[index].Item1, infoFont, Brushes.Black, dataMarginLeft, lineY2);
                                } else {
                                    graphics.DrawString(datas4[row]["设置值"].ToString(), infoFont, Brushes.Black, dataMarginLeft, lineY2);
                                }
                            }
                        } else {
                            if (row == 0) {
                                sectionTitle = datas4[row]["section_e"].ToString();
                                graphics.DrawString(sectionTitle, titlefont, Brushes.White, imgWidth * 3 / 4 - 60, cardMarginTop2_1_0 - 30);
                            }
                            graphics.DrawString(datas4[row]["items_e"].ToString(), infoFont, Brushes.Black, cardMarginLeft_columns2_R, lineY2);
                         
                            //滑轨类型
                            if (datas4[row]["调参方式"].ToString() == "滑轨") {
                                graphics.DrawString(datas4[row]["设置值"].ToString(), infoFont, Brushes.Black, dataMarginLeft, lineY2);
                            } else {
                                string[] splitValues = datas4[row]["values"].ToString().Split(';');
                                var splitValuesE = datas4[row]["values_e"].ToString().Split(';');
                                var splitValuesI = datas4[row]["values_i"].ToString().Split(';');
                                var valueMapping = splitValues.Select((item, i) => (item, splitValuesE[i], splitValuesI[i])).ToList();
                                var index = valueMapping.FindIndex(t => t.Item3 == datas4[row]["设置值"].ToString());
                                if (index != -1) {
                                    graphics.DrawString(valueMapping[index].Item2, infoFont, Brushes.Black, dataMarginLeft, lineY2);
                                } else {
                                    graphics.DrawString(datas4[row]["设置值"].ToString(), infoFont, Brushes.Black, dataMarginLeft, lineY2);
                                }
                            }
                        }
                        // Same 517-to-619 span as the top-right grid's underlines.
                        graphics.DrawLine(Pens.Black, dataMarginLeft - 5, lineY2 + distanceHeight, dataMarginLeft + imgWidth / 2 - 70-160, lineY2 + distanceHeight);
                    }
                   
                    // Saved while the Graphics is still open; drawing calls have already been
                    // applied to the bitmap, so the file holds the full card. Save overwrites an
                    // existing file at filePath and throws on an invalid path, skipping the
                    // success message.
                    image.Save(filePath, format);

                    // The success message uses the same three-way language choice as the failure
                    // message, but passes 5 as the third argument instead of 0.
                    if (language.Contains("中文")) {
                        ConSQLite.ShowMessage("中文", "参数卡片已保存成功！", 5);
                    } else if (language == "Français") {
                        ConSQLite.ShowMessage("Français", "Carte de paramètre enregistrée avec succès!", 5);
                    } else {
                        ConSQLite.ShowMessage("英文", "Parameter card saved successfully！", 5);
                    }
                }
            }
        }

    }
}
