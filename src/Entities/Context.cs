/*
 * Shared page state: the parameters, the parent window, an employee list that stays null until it
 * is set, and one EngineV10 engine that is created with the Context and never replaced.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DRAROTRO.HumanResources.ComunicaSegSocial.Engines;

namespace DRAROTRO.HumanResources.ComunicaSegSocial.Entities
{
    class Context
    {
        public Parameters Parameters { get; set; }
        public IWin32Window ParentWindow { get; }
        public BindingList<Employee> Employees { get; set; }
        public EngineBase Engine { get; } = new EngineV10();

        public Context(IWin32Window parentWindow)
        {
            this.Parameters = new Parameters();
            ParentWindow = parentWindow;
        }
    }
}
