// Stand-in for the DevExpress WinForms suite's docking, which no registry here serves: the
// members this project calls, shown with plain WinForms docking and tabs.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Docking
{
    /// <summary>
    /// Numbered as WinForms' DockStyle, Float standing for None.
    /// </summary>
    public enum DockingStyle
    {
        Float,
        Top,
        Bottom,
        Left,
        Right,
        Fill
    }

    /// <summary>
    /// Docks its root panels on the sides of its form when the form loads.
    /// </summary>
    public class DockManager
    {
        private Form form;

        public DockManager()
        {
            this.RootPanels = new List<DockPanel>();
        }

        public List<DockPanel> RootPanels { get; private set; }

        public Form Form
        {
            get { return this.form; }
            set
            {
                this.form = value;
                this.form.Load += (s, e) =>
                {
                    foreach (var panel in this.RootPanels)
                    {
                        this.form.Controls.Add(panel);
                        // Docked after the form's own controls, so a ribbon keeps the whole top.
                        panel.BringToFront();
                    }
                };
            }
        }
    }

    public class DockPanelOptions
    {
        public bool ShowMaximizeButton { get; set; }
    }

    /// <summary>
    /// Holds a ControlContainer under a caption, or child panels; a tabbed panel shows its child
    /// panels as tabs, captioned by their Text.
    /// </summary>
    public class DockPanel : Panel
    {
        public DockPanel()
        {
            this.Options = new DockPanelOptions();
        }

        public new DockingStyle Dock
        {
            get { return (DockingStyle)base.Dock; }
            set { base.Dock = (DockStyle)value; }
        }

        public bool Tabbed { get; set; }
        public DockPanel ActiveChild { get; set; }
        public DockPanelOptions Options { get; private set; }

        protected override void OnCreateControl()
        {
            if (this.Tabbed)
            {
                var tabs = new TabControl() { Dock = DockStyle.Fill };
                foreach (var child in this.Controls.OfType<DockPanel>().ToList())
                {
                    var tab = new TabPage(child.Text);
                    child.Dock = DockingStyle.Fill;
                    tab.Controls.Add(child);
                    tabs.TabPages.Add(tab);
                    if (child == this.ActiveChild) tabs.SelectedTab = tab;
                }
                this.Controls.Add(tabs);
            }
            else if (this.Controls.OfType<ControlContainer>().Any() && !(this.Parent is DockPanel && ((DockPanel)this.Parent).Tabbed))
            {
                this.Controls.Add(new Label() { Text = this.Text, Dock = DockStyle.Top, BorderStyle = BorderStyle.FixedSingle });
            }
            base.OnCreateControl();
        }
    }

    public class ControlContainer : Panel
    {
        public ControlContainer()
        {
            this.Dock = DockStyle.Fill;
        }
    }
}
