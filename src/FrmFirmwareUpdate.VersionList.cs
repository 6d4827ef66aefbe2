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
                string cccc = "";
                //定义请求的Headers
                var heads = new Dictionary<string, string>();
                heads["Auth-Token"] = "YOUR-AUTH-TOKEN";
                string result = GetResult(url, Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(param)), "Get", heads);

                object obj = null;

                obj = JsonConvert.DeserializeObject(result);

                var liucheng = ParseJson(result);

                if (liucheng != null && liucheng.code == "200")
                {
                    downfiles.Clear();

                    foreach (var time in liucheng.result)
                    {
                        DownFile d = new DownFile();
                        string version = "";
                        for (var i = 0; time.versionCode.ToString().Length > i; i++)
                        {
                            version = version + "." + time.versionCode.ToString().Substring(i, 1);
                        }
                        version = ("V" + version).Replace("V.", "V");
                        d.FileName = time.versionNote + version;
                        d.DownFileURL = time.upgradeUrl;
                        d.Version = time.versionCode;
                        d.CreateDate = time.createTime;
                        downfiles.Add(d);
                        cccc += ";" + time.versionNote + " " + version;
                    }

                }

                string DDD = RJBanBen.Replace("V", "").Replace(".", "");

                List<DownFile> dates = new List<DownFile>();

                dates = downfiles.Where(f => f.Version == RJBanBen.Replace("V", "").Replace(".", "")).ToList();

                string createdata = "";
                foreach (DownFile h in dates)
                {
                    createdata = Convert.ToDateTime(h.CreateDate).ToString("yyyy-MM-dd");
                }


                var jishu = cccc.TrimStart(';').Split(';')[0];
                var aa = ("", "");
                var bb = (sb_s == "PROBOX") || (sb_s == "Pro Link") ? ("Pro Link", "Pro Link", "编程盒") : ("ESC", "ESC", "车类电调");
                var cc = (YJBanBen, false);
                var dd = RJBanBen;
                var ee = createdata;
                this.Invoke(new EventHandler((a, c) =>
                {
                    saveVersionInfo(jishu, cccc, aa, bb, cc, dd, ee);

                    showParameter();
                    CustomControl2(aa, bb, cc, dd, ee);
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
