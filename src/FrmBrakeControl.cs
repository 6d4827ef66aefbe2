/*
 * Brake control page that passes its section names, language and device tuple unchanged to
 * FrmParameterPage and only sets the form Name.
 */
using System;

namespace DraroFen
{
    /// <summary>
    /// 刹车控制页
    /// </summary>
    public class FrmBrakeControl : FrmParameterPage
    {
        public FrmBrakeControl(string _section_e, string _section, string lang, ValueTuple<string, string, string, int, string> _sb)
            : base(_section_e, _section, lang, _sb)
        {
            this.Name = "FrmBrakeControl";
        }
    }
}
