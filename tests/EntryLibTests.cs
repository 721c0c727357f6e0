/*
 * Exercises ELCalculator through xUnit: the licence check, fitting the inner CalculatorControl
 * inside the panel's bands and border, key clicks and their results, separators, the OK and Cancel
 * events, caption replacement, button styles, the display's scroll bar and a preset verb. Keys are
 * found and clicked by caption, and inner parts are reached through Controls[0] and internal
 * fields.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using Draterio.Windows.Forms.v1.Common;
using Xunit;

namespace Draterio.Windows.Forms.v1.EntryLib
{
    public class EntryLibTests
    {
        private object MyOkSender;
        private object MyCancelSender;

        /// <summary>
        /// The form is shown because Button.PerformClick only clicks a button that can be selected,
        /// which needs the button and its parents to be visible.
        /// </summary>
        private static ELCalculator ShowCalculator()
        {
            Form MyForm = new Form();
            ELCalculator MyCalculator = new ELCalculator();
            MyCalculator.Dock = DockStyle.Fill;
            MyForm.Controls.Add(MyCalculator);
            MyForm.Show();
            return MyCalculator;
        }

        private static CalculatorControl Inner(ELCalculator Calculator)
        {
            // Assumes the CalculatorControl is the ELCalculator's first child.
            return (CalculatorControl)Calculator.Controls[0];
        }

        private static Control Key(ELCalculator Calculator, string Caption)
        {
            foreach (Control MyButton in Inner(Calculator).Controls)
            {
                if (MyButton is Button && MyButton.Text == Caption) { return MyButton; }
            }
            return null;
        }

        private static void Click(ELCalculator Calculator, params string[] Captions)
        {
            // A caption with no button gives null here, and PerformClick then throws
            // NullReferenceException.
            foreach (string MyCaption in Captions) { ((Button)Key(Calculator, MyCaption)).PerformClick(); }
        }

        private void Ok(object sender, EventArgs e) { MyOkSender = sender; }

        private void Cancel(object sender, EventArgs e) { MyCancelSender = sender; }

        [Fact]
        public void LicenceCheckRefusesOtherAssemblies()
        {
            // Loads the library by path and creates the calculator by reflection, which wraps a
            // constructor's exception in TargetInvocationException; if nothing is thrown, MyError
            // stays null and the assertion fails.
            Assembly MyAssembly = Assembly.LoadFrom(AppDomain.CurrentDomain.BaseDirectory + "/Draterio.Windows.Forms.v1.EntryLib.dll");
            Exception MyError = null;
            try { Activator.CreateInstance(MyAssembly.GetType(typeof(ELCalculator).FullName)); }
            catch (TargetInvocationException e) { MyError = e.InnerException; }
            Assert.IsType<LicenseException>(MyError);
        }

        [Fact]
        public void CalculatorFitsInsideHeaderFooterAndBorder()
        {
            ELCalculator MyCalculator = new ELCalculator();
            MyCalculator.HeaderStyle.Visible = MyCalculator.FooterStyle.Visible = true;
            MyCalculator.HeaderStyle.Height = 25;
            MyCalculator.FooterStyle.Height = 20;
            MyCalculator.Size = new Size(200, 300);
            // Left 1 and width 198 come from the default solid border; the top is the 25-pixel
            // header, and the bottom is 300 − 20 = 280, so the height is 255.
            Assert.Equal(new Rectangle(1, 25, 198, 255), Inner(MyCalculator).Bounds);

            MyCalculator = new ELCalculator();
            MyCalculator.ContainerStyle.BorderStyle.BorderType = BorderTypes.Double;
            MyCalculator.Size = new Size(200, 300);
            // Bands are hidden by default, and a double border is 2 thick: 200 by 300 less 2 on
            // each side.
            Assert.Equal(new Rectangle(2, 2, 196, 296), Inner(MyCalculator).Bounds);
        }

        [Fact]
        public void ClickedCalculationGivesValue()
        {
            ELCalculator MyCalculator = ShowCalculator();
            // There is no precedence: 12 + 3 gives 15, then 15 x 2 = gives 30.
            Click(MyCalculator, "1", "2", "+", "3", "x", "2", "=");
            Assert.Equal(30, MyCalculator.Value);
            // 9 sqrt +/- gives −3, which MS stores; C clears, 1 then Back leaves 0, 4 % gives
            // 0.04, M+ makes the memory −2.96, and MR recalls it.
            Click(MyCalculator, "9", "sqrt", "+/-", "MS", "C", "1", "Back", "4", "%", "M+", "MR");
            // The third argument compares to 10 decimal places.
            Assert.Equal(-2.96, MyCalculator.Value, 10);

            MyCalculator.Value = 42;
            Assert.Equal("42", Inner(MyCalculator).display1.Text);
        }

        [Fact]
        public void DisplayUsesSeparators()
        {
            ELCalculator MyCalculator = ShowCalculator();
            MyCalculator.DecimalSeparator = ",";
            MyCalculator.ThousandSeparator = ".";
            MyCalculator.Value = 1234.5;
            // 1234.5 is grouped with "." and split with ",", giving "1.234,5".
            Assert.Equal("1.234,5", Inner(MyCalculator).display1.Text);

            // Empty separators are expected to fall back to the current culture's.
            MyCalculator.DecimalSeparator = "";
            MyCalculator.ThousandSeparator = "";
            MyCalculator.Value = 1234.5;
            NumberFormatInfo MyNfi = CultureInfo.CurrentCulture.NumberFormat;
            Assert.Equal("1" + MyNfi.NumberGroupSeparator + "234" + MyNfi.NumberDecimalSeparator + "5", Inner(MyCalculator).display1.Text);
        }

        [Fact]
        public void OkAndCancelReachHandlersAndHide()
        {
            ELCalculator MyCalculator = ShowCalculator();
            MyCalculator.OkButtonClick += new EventHandler(Ok);
            MyCalculator.CancelButtonClick += new EventHandler(Cancel);
            // The expected sender is the ELCalculator, not the inner button.
            Click(MyCalculator, "OK");
            Assert.Same(MyCalculator, MyOkSender);
            Click(MyCalculator, "Cancel");
            Assert.Same(MyCalculator, MyCancelSender);

            MyCalculator.ShowOkCancel = false;
            Assert.False(Key(MyCalculator, "OK").Visible || Key(MyCalculator, "Cancel").Visible);
        }

        [Fact]
        public void ButtonTextsNeedAllTwentyNine()
        {
            ELCalculator MyCalculator = ShowCalculator();
            string[] MyTexts = MyCalculator.ButtonTexts;
            // Every caption changes, yet "7!" still types 7, since keys act by position, not by
            // caption.
            for (int i = 0; i < MyTexts.Length; i++) { MyTexts[i] += "!"; }
            MyCalculator.ButtonTexts = MyTexts;
            Click(MyCalculator, "7!");
            Assert.Equal(7, MyCalculator.Value);

            Exception MyError = null;
            // A 28-caption array must be refused with ArgumentException and must leave the
            // captions as they were.
            try { MyCalculator.ButtonTexts = new string[28]; }
            catch (ArgumentException e) { MyError = e; }
            Assert.NotNull(MyError);
            Assert.Equal(MyTexts, MyCalculator.ButtonTexts);
        }

        [Fact]
        public void SchemeWaitsForOffice2007Style()
        {
            ELCalculator MyCalculator = new ELCalculator();
            MyCalculator.ButtonVisualStyle = CalculatorButtonVisualStyles.Office2003;
            MyCalculator.ButtonOffice2007Scheme = Office2007Schemes.ClassicBlack;
            // While the style is Office2003, the scheme is expected to be held back from the
            // buttons; switching to Office2007 passes it on.
            Assert.Equal(Office2007Schemes.ModernBlue, Inner(MyCalculator).buttonOK.Office2007Scheme);

            MyCalculator.ButtonVisualStyle = CalculatorButtonVisualStyles.Office2007;
            Assert.Equal(Office2007Schemes.ClassicBlack, Inner(MyCalculator).buttonOK.Office2007Scheme);
            Assert.Equal(Office2007Schemes.ClassicBlack, Inner(MyCalculator).buttonCancel.Office2007Scheme);
        }

        [Fact]
        public void ScrollBarMovesRight()
        {
            ELCalculator MyCalculator = ShowCalculator();
            Control MyDisplay = Inner(MyCalculator).display1;
            // The scroll bar is the display's first child and is docked left by default.
            Assert.Equal(0, MyDisplay.Controls[0].Left);
            MyCalculator.DisplayScrollBarPosition = LeftRightAlignment.Right;
            Assert.Equal(MyDisplay.Width, MyDisplay.Controls[0].Right);
        }

        [Fact]
        public void PresetVerbStylesDesignedPanel()
        {
            // Uses the same set-up as the example program, with the LiveGreen verb; the colours
            // are compared as HTML strings.
            TypeDescriptor.AddAttributes(typeof(KPanelControlBase), new DesignerAttribute(typeof(Design.ELRichPanelDesigner)));
            IDesignerHost MyHost = (IDesignerHost)new DesignSurface(typeof(Form)).GetService(typeof(IDesignerHost));
            KPanelControlBase MyPanel = (KPanelControlBase)MyHost.CreateComponent(typeof(KPanelControlBase));
            foreach (DesignerVerb MyVerb in MyHost.GetDesigner(MyPanel).Verbs)
            {
                if (MyVerb.Text == "LiveGreen") { MyVerb.Invoke(); }
            }
            Color[] MyColors = { MyPanel.BackColor, MyPanel.HeaderStyle.BackColor, MyPanel.FooterStyle.BackColor, MyPanel.ContainerStyle.BorderStyle.BorderColor };
            Assert.Equal("#E8F6E2 #4CA43A #B5DEA8 #2D6E1F", string.Join(" ", Array.ConvertAll(MyColors, new Converter<Color, string>(ColorTranslator.ToHtml))));
        }
    }
}
