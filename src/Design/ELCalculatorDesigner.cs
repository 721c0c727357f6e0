using System.Windows.Forms.Design;

namespace Draterio.Windows.Forms.v1.EntryLib.Design
{
    /// <summary>
    /// Design-time designer of ELCalculator.
    /// </summary>
    public class ELCalculatorDesigner : ControlDesigner
    {
    }
}
