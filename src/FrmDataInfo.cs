/*
 * Read-only data record page built on FrmParameterPage that adds a header of four info rows:
 * device type, ESC model, hardware version and firmware version. The constructor keeps the four
 * strings it is given, and the ShowHead override writes them out with Chinese, French or English
 * labels.
 */
using System;

namespace DraroFen
{
    /// <summary>
    /// 数据记录页：设备类型、型号、硬件/固件版本，以及连接时读出的数据记录（只读）
    /// </summary>
    public class FrmDataInfo : FrmParameterPage
    {
        private string sb_s, YJBanBen, RJBanBen, xinghao;

        public FrmDataInfo(string _section_e, string _section, string lang, ValueTuple<string, string, string, int, string> _sb, string SB_S, string YJBANBEN, string RJBANBEN, string XINGHAO)
            : base(_section_e, _section, lang, _sb)
        {
            sb_s = SB_S;
            YJBanBen = YJBANBEN;
            RJBanBen = RJBANBEN;
            xinghao = XINGHAO;
            this.Name = "FrmDataInfo";
        }

        protected override bool IsReadOnly
        {
            get { return true; }
        }

        protected override void ShowHead()
        {
            // "Pro Link" or "PROBOX" give the programming box labels, and any other value, null
            // included, gives ESC. Item3 is the Chinese label, Item1 the French and Item2 the
            // English.
            var Ctype = "Pro Link" == sb_s || "PROBOX" == sb_s ? ("Pro Link", "Pro Link", "编程盒") : ("ESC", "ESC", "车类电调");//连接类型-显示
            // Any language string containing 中文 picks Chinese, French needs an exact match, and
            // everything else falls back to English.
            if (language.Contains("中文"))
            {
                AddInfoRow("设备类型", Ctype.Item3);
                AddInfoRow("电调型号", xinghao);
                AddInfoRow("硬件版本", YJBanBen);
                AddInfoRow("固件版本", RJBanBen);
            }
            else if (language == "Français")
            {
                AddInfoRow("Type d'appareil", Ctype.Item1);
                AddInfoRow("Modèle ESC", xinghao);
                AddInfoRow("Version matérielle", YJBanBen);
                AddInfoRow("Version du firmware", RJBanBen);
            }
            else
            {
                AddInfoRow("Device Type", Ctype.Item2);
                AddInfoRow("ESC Model", xinghao);
                AddInfoRow("Hardware Version", YJBanBen);
                AddInfoRow("Firmware Version", RJBanBen);
            }
        }
    }
}
