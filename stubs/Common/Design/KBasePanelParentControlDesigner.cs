// Stand-in for the maker's Common library, written from its callers in src/.
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using System.Xml;

namespace Draterio.Windows.Forms.v1.Common.Design
{
    /// <summary>
    /// Panel designer offering the style presets as verbs; a verb applies the XML that
    /// GetItemStyleXML gives for its name.
    /// </summary>
    public class KBasePanelParentControlDesigner : ParentControlDesigner
    {
        private DesignerVerbCollection MyVerbs = new DesignerVerbCollection();

        public KBasePanelParentControlDesigner()
        {
            foreach (string MyItemName in new string[] { "Office2007ModernBlue", "Office2007ClassicBlue", "Office2007ModernSilver", "Office2007ClassicSilver", "Office2007ModernBlack", "Office2007ClassicBlack", "Office2003", "CoolBlue", "SoftXP", "BurningRed", "IceBlue", "LiveGreen" })
            {
                MyVerbs.Add(new DesignerVerb(MyItemName, new EventHandler(Verb_Click)));
            }
        }

        public override DesignerVerbCollection Verbs
        {
            get { return MyVerbs; }
        }

        protected virtual string GetItemStyleXML(string ItemName)
        {
            return string.Empty;
        }

        private void Verb_Click(object sender, EventArgs e)
        {
            string MyXml = GetItemStyleXML(((DesignerVerb)sender).Text);

            if (MyXml != string.Empty)
            {
                XmlDocument MyDocument = new XmlDocument();
                MyDocument.LoadXml(MyXml);
                RaiseComponentChanging(null);
                ApplyStyle(MyDocument.DocumentElement, Component);
                RaiseComponentChanged(null, null, null);
                Control.Invalidate();
            }
        }

        // Attributes set the target's properties; child elements name properties styled in turn.
        private static void ApplyStyle(XmlElement Element, object Target)
        {
            PropertyDescriptorCollection MyProperties = TypeDescriptor.GetProperties(Target);

            foreach (XmlAttribute MyAttribute in Element.Attributes)
            {
                PropertyDescriptor MyProperty = MyProperties[MyAttribute.Name];
                MyProperty.SetValue(Target, MyProperty.Converter.ConvertFromInvariantString(MyAttribute.Value));
            }
            foreach (XmlElement MyChild in Element.SelectNodes("*"))
            {
                ApplyStyle(MyChild, MyProperties[MyChild.Name].GetValue(Target));
            }
        }
    }
}
