/*
 * Stand-in for the host CAD program itself: loads the add-in assembly, starts each IAddin in it
 * with the services it asks for, and shows a main form with a "Search" command bar and a progress
 * bar. Usage: Host.exe path/to/WTRename.dll [model file]
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Aveva.ApplicationFramework;
using Aveva.ApplicationFramework.Presentation;
using Aveva.Pdms.Database;

namespace HostStandIn
{
    public class HostForm : Form
    {
        public readonly CommandBarManager CommandBarManager = new CommandBarManager();
        public readonly CommandManager CommandManager = new CommandManager();
        public readonly List<IAddin> Addins = new List<IAddin>();
        public readonly ToolStrip SearchBar = new ToolStrip();
        public readonly ProgressBar ProgressBar = new ProgressBar { Dock = DockStyle.Fill };
        public readonly Label ProgressText = new Label { Dock = DockStyle.Left, Width = 200, TextAlign = ContentAlignment.MiddleLeft };

        public HostForm(string addinPath)
        {
            Text = "Host stand-in";
            Icon = SystemIcons.Information;
            ClientSize = new Size(600, 120);
            Panel status = new Panel { Dock = DockStyle.Bottom, Height = 24 };
            status.Controls.Add(ProgressBar);
            status.Controls.Add(ProgressText);
            Controls.Add(status);
            Controls.Add(SearchBar);
            CommandBarManager.CommandBars.Add("Search", new CommandBar(CommandBarManager.RootTools));
            WindowManager.Instance.MainForm = this;

            ServiceManager services = new ServiceManager();
            services.AddService(WindowManager.Instance);
            services.AddService(CommandBarManager);
            services.AddService(CommandManager);
            foreach (Type type in Assembly.LoadFrom(addinPath).GetTypes())
            {
                if (!typeof(IAddin).IsAssignableFrom(type) || type.IsAbstract) continue;
                IAddin addin = (IAddin)Activator.CreateInstance(type);
                addin.Start(services);
                Addins.Add(addin);
            }
            Shown += (sender, e) => LoadUI();
            FormClosed += (sender, e) => Addins.ForEach(addin => addin.Stop());
        }

        /// <summary>Raises UILoaded, then shows the tools on the Search bar as buttons.</summary>
        public void LoadUI()
        {
            CommandBarManager.RaiseUILoaded();
            SearchBar.Items.Clear();
            foreach (ButtonTool tool in CommandBarManager.CommandBars["Search"].Tools)
            {
                ToolStripButton button = new ToolStripButton(tool.Caption, tool.Image) { ToolTipText = tool.Tooltip };
                button.Click += (sender, e) => tool.Command.Execute();
                SearchBar.Items.Add(button);
            }
        }

        public void SetProgress(int percent) { ProgressBar.Value = percent; }

        public void SetProgressText(string text) { ProgressText.Text = text; }

        [STAThread]
        static void Main(string[] args)
        {
            string model = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample.model");
            DbElement.LoadModel(model);
            Application.Run(new HostForm(Path.GetFullPath(args[0])));
        }
    }
}
