// Stand-in for the ActiveX script control (AxMSScriptControl.AxScriptControl) through which the
// costing jobs of 011 (calcFactCalculation, DataFactCalc, DataPlanCalcForm, CalcFactItemsForm)
// evaluate each cost item's formula. The designer code puts it on the form (BeginInit/EndInit,
// OcxState from the form's resources, Enabled, Location, Size); the code then adds a JScript
// function with AddCode ("function func() { var $OS, ...; $OS = ...; return <FORMULA>; }"), once
// per row, and calls it with Run("func", ref args), reading the result with ToString().
// Here the script is run by Jint: a later AddCode of the same function replaces the earlier one,
// and an error in the script (syntax or run time) reaches the caller as an exception.

using System.ComponentModel;
using System.Windows.Forms;
using Jint;

namespace AxMSScriptControl
{
    public class AxScriptControl : Control, ISupportInitialize
    {
        private readonly Engine engine = new Engine();
        private AxHost.State ocxState;

        public AxScriptControl()
        {
            // The control only runs scripts: nothing of it is shown on the form.
            Visible = false;
        }

        /// <summary>The saved state the designer code sets from the form's resources; kept as given.</summary>
        public AxHost.State OcxState
        {
            get { return ocxState; }
            set { ocxState = value; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>Adds the code to the script's global scope (a function of the same name replaces the old one).</summary>
        public void AddCode(string Code)
        {
            engine.Execute(Code);
        }

        /// <summary>Calls the named function of the script with the given arguments and returns its result.</summary>
        public object Run(string ProcedureName, ref object[] Parameters)
        {
            return engine.Invoke(ProcedureName, Parameters).ToObject();
        }
    }
}
