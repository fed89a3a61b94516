/*
 * Design-time shell over a DesignTimeRepository, initialized right after the base constructor
 * runs.
 */
using LantaLix.PrintConnector.Repository;

namespace LantaLix.TriggerPrinter.ViewModels
{
    public class ShellDTVM: ShellVM
    {
        public ShellDTVM()
            : base( new DesignTimeRepository())
        {
            Initialize();
        }
    }
}
