/*
 * Supplies design-time style data for the rich panel by overriding the base panel designer's
 * lookup, which turns a style name into an XML string stored in the assembly's resources. Twelve
 * style names are recognised, and every other inherited designer behaviour is left unchanged.
 */
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Draterio.Windows.Forms.v1.EntryLib.Design
{
    /// <summary>
    /// Adds nothing but the style lookup to the inherited parent-control designer.
    /// </summary>
    public class ELRichPanelDesigner : Draterio.Windows.Forms.v1.Common.Design.KBasePanelParentControlDesigner
    {
        #region Picture methods

        /// <summary>
        /// Takes the style name and returns the resource string whose suffix matches it. For
        /// example, "IceBlue" yields ELRichPanel_IceBlue.
        /// </summary>
        protected override string GetItemStyleXML(string ItemName)
        {
            // This method retrieves the style XML data from a resource

            string ItemStyleXMLData = string.Empty;

            // The match is exact and case-sensitive, so "iceblue" or " IceBlue" falls through to
            // the empty result.
            switch (ItemName)
            {
                case "Office2007ModernBlue":
                    ItemStyleXMLData = Draterio.Windows.Forms.v1.EntryLib.Properties.Resources.ELRichPanel_Office2007ModernBlue;
                    break;
                case "Office2007ClassicBlue":
                    ItemStyleXMLData = Draterio.Windows.Forms.v1.EntryLib.Properties.Resources.ELRichPanel_Office2007ClassicBlue;
                    break;
                case "Office2007ModernSilver":
                    ItemStyleXMLData = Draterio.Windows.Forms.v1.EntryLib.Properties.Resources.ELRichPanel_Office2007ModernSilver;
                    break;
                case "Office2007ClassicSilver":
                    ItemStyleXMLData = Draterio.Windows.Forms.v1.EntryLib.Properties.Resources.ELRichPanel_Office2007ClassicSilver;
                    break;
                case "Office2007ModernBlack":
                    ItemStyleXMLData = Draterio.Windows.Forms.v1.EntryLib.Properties.Resources.ELRichPanel_Office2007ModernBlack;
                    break;
                case "Office2007ClassicBlack":
                    ItemStyleXMLData = Draterio.Windows.Forms.v1.EntryLib.Properties.Resources.ELRichPanel_Office2007ClassicBlack;
                    break;
                case "Office2003":
                    ItemStyleXMLData = Draterio.Windows.Forms.v1.EntryLib.Properties.Resources.ELRichPanel_Office2003;
                    break;
                case "CoolBlue":
                    ItemStyleXMLData = Draterio.Windows.Forms.v1.EntryLib.Properties.Resources.ELRichPanel_CoolBlue;
                    break;
                case "SoftXP":
                    ItemStyleXMLData = Draterio.Windows.Forms.v1.EntryLib.Properties.Resources.ELRichPanel_SoftXP;
                    break;
                case "BurningRed":
                    ItemStyleXMLData = Draterio.Windows.Forms.v1.EntryLib.Properties.Resources.ELRichPanel_BurningRed;
                    break;
                case "IceBlue":
                    ItemStyleXMLData = Draterio.Windows.Forms.v1.EntryLib.Properties.Resources.ELRichPanel_IceBlue;
                    break;
                case "LiveGreen":
                    ItemStyleXMLData = Draterio.Windows.Forms.v1.EntryLib.Properties.Resources.ELRichPanel_LiveGreen;
                    break;
            }

            // Callers must treat an empty string as "no such style" rather than as valid XML.
            return ItemStyleXMLData;
        }

        #endregion
    }
}
