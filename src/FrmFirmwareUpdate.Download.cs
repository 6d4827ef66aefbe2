/*
 * Downloads a firmware file into the download folder and returns its local path, and on closing
 * sets IsClose so code watching that flag can react.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Newtonsoft.Json; 

namespace DraroFen {
    public partial class FrmFirmwareUpdate : Form {
        private static string language2 = "Français";

        /// <summary>
        /// 下载固件文件到程序目录，返回本地路径
        /// </summary>
        private async Task<string> DownloadBinFileAsync(string url)
        {
            try
            {
                using (HttpClient client = new HttpClient())
                {
                    // The whole response body is held in memory; a non-success status throws
                    // instead of returning bytes.
                    byte[] bytes = await client.GetByteArrayAsync(url);
                    string filePath = Path.Combine(_downloadDirectory, Path.GetFileName(new Uri(url).LocalPath));
                    File.WriteAllBytes(filePath, bytes);
                    return filePath;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void FrmFirmwareUpdate_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {//关闭页面时停止升级循环
                IsClose = true;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
