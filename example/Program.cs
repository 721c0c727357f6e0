/*
 * Without arguments, runs a form filled by an ELCalculator whose OK puts the value in the title
 * and whose Cancel closes the form. With an argument, it hosts a KPanelControlBase on a design
 * surface with ELRichPanelDesigner as its designer, invokes the verb whose text equals the
 * argument and prints the resulting colours.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Draterio.Windows.Forms.v1.Common;
using Draterio.Windows.Forms.v1.EntryLib;
using Draterio.Windows.Forms.v1.EntryLib.Design;

/// <summary>
/// Shows an ELCalculator in a form, or with a preset name applies that preset to a designed panel.
/// </summary>
internal static class Program
{
    /// <summary>
    /// Static so the static click handlers can reach the form.
    /// </summary>
    private static Form MyForm = new Form();

    [STAThread]
    private static void Main(string[] Args)
    {
        if (Args.Length > 0)
        {
            // Must come before CreateComponent, because the host reads the DesignerAttribute when
            // it creates the component's designer.
            TypeDescriptor.AddAttributes(typeof(KPanelControlBase), new DesignerAttribute(typeof(ELRichPanelDesigner)));
            IDesignerHost MyHost = (IDesignerHost)new DesignSurface(typeof(Form)).GetService(typeof(IDesignerHost));
            KPanelControlBase MyPanel = (KPanelControlBase)MyHost.CreateComponent(typeof(KPanelControlBase));
            foreach (DesignerVerb MyVerb in MyHost.GetDesigner(MyPanel).Verbs)
            {
                // The match is exact and case-sensitive; an unknown name invokes nothing, and the
                // default colours print.
                if (MyVerb.Text == Args[0]) { MyVerb.Invoke(); }
            }
            Console.WriteLine("BackColor {0}, header {1}, footer {2}, border {3}", MyPanel.BackColor, MyPanel.HeaderStyle.BackColor, MyPanel.FooterStyle.BackColor, MyPanel.ContainerStyle.BorderStyle.BorderColor);
            return;
        }

        ELCalculator MyCalculator = new ELCalculator();
        MyCalculator.Dock = DockStyle.Fill;
        MyCalculator.OkButtonClick += new EventHandler(MyCalculator_OkButtonClick);
        MyCalculator.CancelButtonClick += new EventHandler(MyCalculator_CancelButtonClick);
        MyForm.Controls.Add(MyCalculator);
        Application.Run(MyForm);
    }

    private static void MyCalculator_OkButtonClick(object sender, EventArgs e)
    {
        MyForm.Text = ((ELCalculator)sender).Value.ToString();
    }

    private static void MyCalculator_CancelButtonClick(object sender, EventArgs e)
    {
        MyForm.Close();
    }
}
