/*
 * Registers a rename command with the host and places a toolbar button for it. Start only keeps
 * the service manager and subscribes to the command bar manager's UILoaded event, so the button is
 * built later, once the host UI exists. The handler adds a command object to the command manager
 * unless its key is already registered, turns an embedded base64 image into the button icon, and
 * puts the button on the Search command bar. Running the command opens a new Table window owned by
 * the host main form, without blocking it.
 */
using System;
using Aveva.ApplicationFramework;
using Aveva.ApplicationFramework.Presentation;
using Aveva.Pdms.Presentation;
using Aveva.Pdms.Database;
using Aveva.PDMS.Database.Filters;
using System.Windows.Forms;
using System.Drawing;
using Aveva.Pdms.Shared;
using Aveva.Pdms.Utilities.CommandLine;

namespace WTRename
{
    class addin : IAddin
    {
        /// <summary>
        /// Kept from Start because the UILoaded handler runs later and needs it to look up the
        /// command and command bar managers.
        /// </summary>
        ServiceManager mServiceManager;
        private DockedWindow Window;
        private command mCommand;

        #region IAddin Members

        string IAddin.Description
        {
            get { return "WTRename application"; }
        }

        string IAddin.Name
        {
            get { return "wt.Rename"; }
        }

        void IAddin.Start(ServiceManager serviceManager)
        {
            mServiceManager = serviceManager;
            CommandBarManager commandBarManager = (CommandBarManager)serviceManager.GetService(typeof(CommandBarManager));

            commandBarManager.UILoaded += Commandbarmanager_UILoaded;
        }

        private void Control_SizeChanged(object sender, EventArgs e)
        {
            try { Window.Width = 406; } catch (Exception) { }
        }

        private void Commandbarmanager_UILoaded(object sender, EventArgs e)
        {
            command mcommand = new command();
            CommandManager commandManager = (CommandManager)mServiceManager.GetService(typeof(CommandManager));
            // The key tested here is the one the command constructor sets, so a repeated UILoaded
            // adds neither a second command nor a second button.
            if (commandManager.Commands.ContainsKey("OBRETIX.Rename"))
            {

            }
            else
            {
                commandManager.Commands.Add(mcommand);
                CommandBarManager commandBarManager = (CommandBarManager)mServiceManager.GetService(typeof(CommandBarManager));
                // The base64 text holds an image file; it is converted to bytes, read back
                // through a MemoryStream and copied to a Bitmap, which outlives the stream, to give
                // the button its icon.
                string iconBase64 = "iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAABGdBTUEAALGPC/xhBQAAAAlwSFlz\r\nAAAOwwAADsMBx2+oZAAAAGZJREFUOE9j+E8hoK4Bi1ds/G9sH0gShhsA00wKgBtAjmYQABtASHPE\r\n1DMYGAbABiBrXrp603/vsDQwTQzAMACk+dmLV2AaBmjvAorDAMSgKBagbMrSAQzADCEFoxhADhho\r\nA/7/BwBNunedeEWLrgAAAABJRU5ErkJggg==";
                using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
                {
                    byte[] data = Convert.FromBase64String(iconBase64);
                    stream.Write(data, 0, data.Length);
                    System.Drawing.Image icon = new System.Drawing.Bitmap(System.Drawing.Image.FromStream(stream));
                    // The tool key "RenameWTDbtn" binds the button to mcommand, and the same key
                    // is used below to put the tool on a bar.
                    ButtonTool renameButton = commandBarManager.RootTools.AddButtonTool("RenameWTDbtn", "Rename", icon, mcommand);
                    renameButton.Tooltip = "Contoso Tools";
                }
                // Places the tool created above on the command bar keyed "Search", looked up by
                // that key through the indexer.
                commandBarManager.CommandBars["Search"].Tools.AddTool("RenameWTDbtn");
            }
        }
        void IAddin.Stop()
        {

        }

        #endregion
    }

    /// <summary>
    /// Opens a rename window in the same way as command.Execute, but leaves the form's own icon in
    /// place.
    /// </summary>
    public class addinClass1
    {
        private DockedWindow window = null;
        public void run()
        {
            Table renameForm = new Table();
            renameForm.Show(WindowManager.Instance.MainForm);


        }
    }

    /// <summary>
    /// Host command found by its Key; each Execute builds a fresh Table, so several rename windows
    /// can be open at the same time.
    /// </summary>
    class command : Aveva.ApplicationFramework.Presentation.Command
    {
        public command()
        {
            this.Key = "OBRETIX.Rename";
        }
        public override void Execute()
        {
            Table renameForm = new Table();
            // Copies the main form icon so the rename window shows the host's icon.
            renameForm.Icon = WindowManager.Instance.MainForm.Icon;
            renameForm.Show(WindowManager.Instance.MainForm);


        }
    }
}
