/*
 * Hands out the panel style presets as XML text read from resources embedded in this assembly, one
 * property per preset, read anew on each get.
 */
using System.IO;
using System.Runtime.CompilerServices;

namespace Draterio.Windows.Forms.v1.EntryLib.Properties
{
    /// <summary>
    /// Style presets of ELRichPanelDesigner, each the XML file Presets/(property name).xml.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Like every property here, it passes no argument, leaving GetPreset to take the name from
        /// the caller.
        /// </summary>
        internal static string ELRichPanel_Office2007ModernBlue
        {
            get { return GetPreset(); }
        }

        internal static string ELRichPanel_Office2007ClassicBlue
        {
            get { return GetPreset(); }
        }

        internal static string ELRichPanel_Office2007ModernSilver
        {
            get { return GetPreset(); }
        }

        internal static string ELRichPanel_Office2007ClassicSilver
        {
            get { return GetPreset(); }
        }

        internal static string ELRichPanel_Office2007ModernBlack
        {
            get { return GetPreset(); }
        }

        internal static string ELRichPanel_Office2007ClassicBlack
        {
            get { return GetPreset(); }
        }

        internal static string ELRichPanel_Office2003
        {
            get { return GetPreset(); }
        }

        internal static string ELRichPanel_CoolBlue
        {
            get { return GetPreset(); }
        }

        internal static string ELRichPanel_SoftXP
        {
            get { return GetPreset(); }
        }

        internal static string ELRichPanel_BurningRed
        {
            get { return GetPreset(); }
        }

        internal static string ELRichPanel_IceBlue
        {
            get { return GetPreset(); }
        }

        internal static string ELRichPanel_LiveGreen
        {
            get { return GetPreset(); }
        }

        /// <summary>
        /// CallerMemberName fills Name with the calling property's name, so ELRichPanel_LiveGreen
        /// reads "Draterio.Windows.Forms.v1.EntryLib.Presets.ELRichPanel_LiveGreen.xml"; renaming a
        /// property changes the resource it reads.
        /// </summary>
        private static string GetPreset([CallerMemberName] string Name = "")
        {
            using (Stream MyStream = typeof(Resources).Assembly.GetManifestResourceStream("Draterio.Windows.Forms.v1.EntryLib.Presets." + Name + ".xml"))
            {
                // A name that is not embedded gives a null stream, and the StreamReader
                // constructor then throws ArgumentNullException.
                return new StreamReader(MyStream).ReadToEnd();
            }
        }
    }
}
