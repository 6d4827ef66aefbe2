/*
 * General settings page that passes its section names, language and device tuple unchanged to
 * FrmParameterPage and only sets the form Name.
 */
using System;

namespace DraroFen
{
    /// <summary>
    /// 一般设置页
    /// </summary>
    public class FrmGeneralSettings : FrmParameterPage
    {
        public FrmGeneralSettings(string _section_e, string _section, string lang, ValueTuple<string, string, string, int, string> _sb)
            : base(_section_e, _section, lang, _sb)
        {
            this.Name = "FrmGeneralSettings";
        }
    }
}
