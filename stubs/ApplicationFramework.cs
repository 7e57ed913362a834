/*
 * Stand-in for the host CAD program's application framework API (add-in interface, services,
 * window manager, command bars and commands): only the members the add-in calls, plus what the
 * host stand-in needs to serve them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace Aveva.ApplicationFramework
{
    public interface IAddin
    {
        string Description { get; }
        string Name { get; }
        void Start(ServiceManager serviceManager);
        void Stop();
    }

    public class ServiceManager
    {
        private readonly Dictionary<Type, object> services = new Dictionary<Type, object>();

        public void AddService(object service)
        {
            services[service.GetType()] = service;
        }

        public object GetService(Type type)
        {
            object service;
            services.TryGetValue(type, out service);
            return service;
        }
    }
}

namespace Aveva.ApplicationFramework.Presentation
{
    public class WindowManager
    {
        public static readonly WindowManager Instance = new WindowManager();
        public Form MainForm { get; set; }
    }

    public class DockedWindow
    {
        public int Width { get; set; }
    }

    public abstract class Command
    {
        public string Key { get; set; }
        public virtual void Execute() { }
    }

    public class CommandCollection : KeyedCollection<string, Command>
    {
        protected override string GetKeyForItem(Command item) { return item.Key; }
        public bool ContainsKey(string key) { return Contains(key); }
    }

    public class CommandManager
    {
        public CommandCollection Commands { get; } = new CommandCollection();
    }

    public class ButtonTool
    {
        public string Key, Caption, Tooltip;
        public Image Image;
        public Command Command;
    }

    public class RootToolCollection : Dictionary<string, ButtonTool>
    {
        public ButtonTool AddButtonTool(string key, string caption, Image image, Command command)
        {
            ButtonTool tool = new ButtonTool { Key = key, Caption = caption, Image = image, Command = command };
            Add(key, tool);
            return tool;
        }
    }

    public class BarToolCollection : List<ButtonTool>
    {
        private readonly RootToolCollection rootTools;
        public BarToolCollection(RootToolCollection rootTools) { this.rootTools = rootTools; }
        public void AddTool(string key) { Add(rootTools[key]); }
    }

    public class CommandBar
    {
        public BarToolCollection Tools { get; }
        public CommandBar(RootToolCollection rootTools) { Tools = new BarToolCollection(rootTools); }
    }

    public class CommandBarManager
    {
        public event EventHandler UILoaded;
        public RootToolCollection RootTools { get; } = new RootToolCollection();
        public Dictionary<string, CommandBar> CommandBars { get; } = new Dictionary<string, CommandBar>();

        public void RaiseUILoaded()
        {
            if (UILoaded != null) UILoaded(this, EventArgs.Empty);
        }
    }
}
