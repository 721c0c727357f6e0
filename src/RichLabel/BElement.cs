namespace Draterio.Windows.Forms.v1.EntryLib.RichLabel
{
    /// <summary>
    /// Base class of the rich label's elements.
    /// </summary>
    internal class BElement
    {
    }
}
