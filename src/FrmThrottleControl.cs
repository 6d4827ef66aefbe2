/*
 * Throttle control page, declared in the HeronCayoteLink namespace, so it names
 * DraroFen.FrmParameterPage in full. It passes its arguments unchanged and only sets the form
 * Name.
 */
using System;

namespace HeronCayoteLink
{
    /// <summary>
    /// 油门控制页
    /// </summary>
    public class FrmThrottleControl : DraroFen.FrmParameterPage
    {
        public FrmThrottleControl(string _section_e, string _section, string lang, ValueTuple<string, string, string, int, string> _sb)
            : base(_section_e, _section, lang, _sb)
        {
            this.Name = "FrmThrottleControl";
        }
    }
}
