/*
 * Declares the rich label element type for strong text, adding no behaviour of its own.
 */
namespace Draterio.Windows.Forms.v1.EntryLib.RichLabel
{
    class StrongElement : BElement
    {
        public StrongElement()
            : base()
        {
        }
    }
}
