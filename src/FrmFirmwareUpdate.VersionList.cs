/*
 * Loads a device model's firmware history from the server on a background worker and turns it into
 * version entries for the form. DoWork requests the history for xinghao, rebuilds downfiles from
 * the reply, and finds the entry matching RJBanBen to get its date. It then switches to the UI
 * thread to save and show the version info. RunWorkerCompleted returns early when DoWork threw,
 * and the progress handler does nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Windows.Forms;
using HidLibrary;
using Newtonsoft.Json;

namespace DraroFen
{
    public partial class FrmFirmwareUpdate : Form
    {
        private void backgroundWorker_load_DoWork(object sender, DoWorkEventArgs e)
        {


            try
            {

                var url = System.Configuration.ConfigurationManager.AppSettings["FirmwareServer"] + "/app/v1/device/firmware/getDevice/history?model=" + xinghao;
                dynamic param = new
                { 
                model = xinghao,
                };
                string versions = "";
                //定义请求的Headers
                var heads = new Dictionary<string, string>();
                heads["Auth-Token"] = "YOUR-AUTH-TOKEN";
                string result = GetResult(url, Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(param)), "Get", heads);

                var serverJson = ParseJson(result);

                // Only a reply with code "200" rebuilds downfiles; otherwise downfiles keeps its
                // earlier contents and versions stays empty.
                if (serverJson != null && serverJson.code == "200")
                {
                    downfiles.Clear();

                    foreach (var item in serverJson.result)
                    {
                        DownFile file = new DownFile();
                        string version = "";
                        // Each digit of versionCode becomes its own dotted part, so 123 gives
                        // ".1.2.3", which the next step turns into "V1.2.3".
                        for (var i = 0; item.versionCode.ToString().Length > i; i++)
                        {
                            version = version + "." + item.versionCode.ToString().Substring(i, 1);
                        }
                        version = ("V" + version).Replace("V.", "V");
                        file.FileName = item.versionNote + version;
                        file.DownFileURL = item.upgradeUrl;
                        file.Version = item.versionCode;
                        file.CreateDate = item.createTime;
                        downfiles.Add(file);
                        // Entries are joined with a leading ';' before each one, and that
                        // separator is trimmed again when the first entry is picked.
                        versions += ";" + item.versionNote + " " + version;
                    }

                }

                // RJBanBen is reduced to bare digits, "V1.2.3" becomes "123", so it can match the
                // undotted versionCode stored in Version.
                List<DownFile> current = downfiles.Where(f => f.Version == RJBanBen.Replace("V", "").Replace(".", "")).ToList();

                string createDate = "";
                // If several entries match, the last one's date wins; if none match, createDate
                // stays empty.
                foreach (DownFile file in current)
                {
                    createDate = Convert.ToDateTime(file.CreateDate).ToString("yyyy-MM-dd");
                }


                // The first server entry becomes the selection, or an empty string when the list
                // is empty.
                var selected = versions.TrimStart(';').Split(';')[0];
                var status = ("", "");
                var deviceType = (sb_s == "PROBOX") || (sb_s == "Pro Link") ? ("Pro Link", "Pro Link", "编程盒") : ("ESC", "ESC", "车类电调");
                var boardVersion = (YJBanBen, false);
                var firmwareVersion = RJBanBen;
                var databaseVersion = createDate;
                // Invoke blocks until the delegate has run on the UI thread, since the form's
                // controls may only be touched there.
                this.Invoke(new EventHandler((a, c) =>
                {
                    saveVersionInfo(selected, versions, status, deviceType, boardVersion, firmwareVersion, databaseVersion);

                    showParameter();
                    ShowVersionInfo(status, deviceType, boardVersion, firmwareVersion, databaseVersion);
                    p_group.Focus();
                }));

            }
            catch (Exception)
            {

                throw;
            }



        }

        private void backgroundWorker_load_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {//加载线程不报告进度
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void backgroundWorker_load_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // An exception thrown in DoWork arrives here as e.Error instead of being raised.
                if (e.Error != null)
                {//固件服务器不可用：页面保持打开，不显示可用版本
                    return;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

    }
}
