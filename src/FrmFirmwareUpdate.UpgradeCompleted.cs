/*
 * Runs when the background worker finishes a firmware job. It fetches the firmware history for the
 * current model from the configured server and turns each entry into a DownFile with a dotted
 * version label. It finds the creation date of the installed version and saves the version
 * information. It then refreshes the parameter view and restores the controls that were locked
 * while the job ran.
 */
namespace DraroFen
{
    using DevExpress.XtraEditors;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.IO.Ports;
    using System.Net.Http;
    using System.Text;
    using System.Windows.Forms;
    using Newtonsoft.Json;
    using HidLibrary;
    using System.Linq;
    using System.Drawing.Imaging;

    public partial class FrmFirmwareUpdate : Form
    {
        private async void backgroundWorker_do_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                // The model value in xinghao is appended raw to the query string, and the base
                // address comes from the FirmwareServer app setting.
                string url = System.Configuration.ConfigurationManager.AppSettings["FirmwareServer"] + "/app/v1/device/firmware/getDevice/history?model=" + xinghao;
                dynamic param = new { };
                string versions = "";
                Dictionary<string, string> requestHeaders = new Dictionary<string, string>
                {
                    {
                        "Auth-Token",
                        "YOUR-AUTH-TOKEN"
                    }
                };
                // GetResult runs on a pool thread so the UI stays responsive, and the empty
                // anonymous object is sent as the body "{}".
                string json = await System.Threading.Tasks.Task.Run(() => GetResult(url, Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(param)), "Get", requestHeaders));
                dynamic serverJson = ParseJson(json);
                List<DownFile> list = new List<DownFile>();
                // When the reply is null or its code is not "200", the list stays empty, so
                // versions and createDate both stay empty.
                if (serverJson != null && serverJson.code == "200")
                {
                    list.Clear();
                    foreach (dynamic item in serverJson.result)
                    {
                        DownFile file = new DownFile();
                        string version = "";
                        int i = 0;
                        // Each digit of versionCode gets a leading dot, so 123 becomes ".1.2.3",
                        // and the next step turns "V.1.2.3" into "V1.2.3".
                        while (i < item.versionCode.ToString().Length)
                        {
                            version += "." + item.versionCode.ToString().Substring(i, 1);
                            i++;
                        }
                        version = ("V" + version).Replace("V.", "V");
                        file.FileName = item.versionNote + version;
                        file.DownFileURL = item.upgradeUrl;
                        file.Version = item.versionCode;
                        file.CreateDate = item.createTime;
                        list.Add(file);
                        versions += ";" + item.versionNote + " " + version;
                    }
                }
                // RJBanBen is reduced to bare digits, so "V1.2.3" becomes "123" and can be
                // compared with versionCode.
                List<DownFile> current = list.Where(f => f.Version == RJBanBen.Replace("V", "").Replace(".", "")).ToList();
                string createDate = "";
                // When several entries match, the last one's date wins.
                foreach (DownFile file in current)
                {
                    createDate = Convert.ToDateTime(file.CreateDate).ToString("yyyy-MM-dd");
                }
                // The "PROBOX" and "Pro Link" device types get the Pro Link labels, and every
                // other type is labelled ESC.
                saveVersionInfo(sbtn_cmb_v1.Text, versions, ValueTuple.Create<string, string>("", ""), ((sb_s == "PROBOX") || (sb_s == "Pro Link")) ? ValueTuple.Create<string, string, string>("Pro Link", "Pro Link", "编程盒") : ValueTuple.Create<string, string, string>("ESC", "ESC", "车类电调"), ValueTuple.Create<string, bool>(YJBanBen, false), RJBanBen, createDate);
                showParameter();
                p_group.Focus();
                // These controls are re-enabled and the progress display is hidden only when no
                // earlier step threw.
                sbtn_cmb_v1.Enabled = true;
                sbtn_update.Enabled = true;
                sbtn_down.Enabled = true;
                sbtn_cancel.Enabled = true;
                sbtn__close.Enabled = true;
                lb_upInfo2.Visible = false;
                lb_upInfo2.Text = "";
                p_progressBar.Visible = false;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
