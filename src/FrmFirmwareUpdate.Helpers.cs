/*
 * Helpers for the firmware update form: a progress reporter that forwards a clamped percentage and
 * two strings to the form's background worker, a blocking HTTP client that returns the response
 * body as text, a JSON parser returning a dynamic value, and byte utilities that load a file, cut
 * it into fixed-size packets and compute a one-byte additive checksum.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using HidLibrary;
using Newtonsoft.Json;

namespace DraroFen
{
    public partial class FrmFirmwareUpdate : Form
    {
       
        /// <summary>
        /// 显示进度条
        /// </summary>
        /// <param name="v">进度条的值</param>
        /// <param name="title">显示的信息</param>
        private void showProgressBar(int v, string title ,string info)
        {
            try
            {
                // Values above 100 are capped at 100; values below 0 pass through unchanged.
                if (v > 100)
                {
                    v = 100;
                }
                // The title and info travel together as a tuple in the progress event's UserState.
                // ReportProgress throws InvalidOperationException if the worker does not have
                // WorkerReportsProgress enabled.
                backgroundWorker_do.ReportProgress(v, (title,info));
            }
            catch (Exception)
            {
                throw;
            }
        }


        public static string GetResult(
        string urlStr,
        byte[] contentBuf,
        string method,
        Dictionary<string, string> headers)
        {
            try
            {
                WebRequest request = WebRequest.Create(urlStr);
                HttpWebRequest httpRequest = request as HttpWebRequest;
                // 设置超时时间等属性
                httpRequest.Timeout = 30000;
                // Both limits are in milliseconds, so the request waits at most 30 seconds for a
                // response and for each stream read or write.
                httpRequest.ReadWriteTimeout = 30000;

                httpRequest.Method = method;  // "GET", "POST", "PUT", "DELETE"
                httpRequest.ContentType = "application/json";

                // 添加自定义请求头
                if (headers != null)
                {
                    foreach (var header in headers)
                    {
                        httpRequest.Headers.Add(header.Key, header.Value);
                    }
                }

                // 如果有请求体内容（如POST和PUT）
                if (contentBuf != null && (method == "POST" || method == "PUT"))
                {
                    // A body is sent only for POST or PUT; for GET or DELETE contentBuf is ignored
                    // even when supplied.
                    using (Stream stream = httpRequest.GetRequestStream())
                    {
                        stream.Write(contentBuf, 0, contentBuf.Length);
                    }
                }

                // 获取响应内容
                using (WebResponse response = httpRequest.GetResponse())
                using (Stream resStream = response.GetResponseStream())
                using (StreamReader sr = new StreamReader(resStream))
                {
                    // A non-success HTTP status makes GetResponse throw WebException, which is
                    // logged to the console and rethrown below.
                    return sr.ReadToEnd();  // 返回响应字符串内容
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                throw;
            }
        }

        public static dynamic ParseJson(string json)
        {
            // A JSON object or array comes back as a JObject or JArray that callers can access
            // with dynamic member syntax.
            return JsonConvert.DeserializeObject<object>(json);
        }

        /// <summary>
        /// 校验和：除最后一个字节外所有字节之和的低字节
        /// </summary>
        private static byte CalculateChecksum(byte[] data)
        {
            int sum = 0;
            // The final byte is excluded from the sum, e.g. {0xFF, 0x02, 0x00} sums to 0x101 and
            // yields 0x01. An empty or one-byte array yields 0.
            for (int i = 0; i < data.Length - 1; i++)
            {
                sum += data[i];
            }
            return (byte)(sum & 0xFF);
        }

        /// <summary>
        /// 按包长拆分数据（最后一包为剩余字节）
        /// </summary>
        private List<byte[]> SplitArray(byte[] bytes, int size)
        {
            try
            {
                List<byte[]> list = new List<byte[]>();
                // size must be positive, since zero would never advance i. For example, 10 bytes
                // with size 4 give packets of 4, 4 and 2 bytes, and an empty array gives an empty
                // list.
                for (int i = 0; i < bytes.Length; i += size)
                {
                    byte[] packet = new byte[Math.Min(size, bytes.Length - i)];
                    Array.Copy(bytes, i, packet, 0, packet.Length);
                    list.Add(packet);
                }
                return list;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 读取固件文件
        /// </summary>
        private byte[] ReadBinFile(string path)
        {
            try
            {
                // The whole file is loaded into memory in one read.
                return File.ReadAllBytes(path);
            }
            catch (Exception)
            {
                throw;
            }
        }

    }


}
