using System.Net.Http;
using System.Net.Http.Headers;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Newtonsoft.Json; 

namespace DraroFen {
    public partial class FrmFirmwareUpdate : Form {
        private static string language2 = "Français";
    }
}
