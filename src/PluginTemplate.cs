/*
 * Builds plugin UI pieces. ControlTemplate makes a top-level menu item with one drop-down entry
 * per given name and passes a clicked entry's text to the plugin's user control through
 * ReceiveData. FrmTemplate only bundles an account, a parent form and the plugin form.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Obsalin
{
    public class ControlTemplate
    {
        public UserControlWithCallBack UserControlContainer;
        public ToolStripMenuItem MenuStripItemContainer;

        public ControlTemplate(string name, List<string> dropDownMenuItemNames, UserControlWithCallBack pluginUserControl)
        {
            UserControlContainer = pluginUserControl;

            ToolStripMenuItem item = new ToolStripMenuItem(name);
            foreach (var t in dropDownMenuItemNames)
            {
                ToolStripMenuItem dropDownItem = new ToolStripMenuItem(t);
                // Every entry shares this one handler, which tells entries apart only by their
                // Text. Two entries with the same name therefore send the same value.
                dropDownItem.Click += MenuItemClickHandler;
                item.DropDownItems.Add(dropDownItem);
            }
            MenuStripItemContainer = item;
        }

        private void MenuItemClickHandler(object sender, System.EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            UserControlContainer.ReceiveData(item.Text);
        }
    }
    public class FrmTemplate
    {
        public Account Account;
        public dynamic FrmInduk;
        public FrmWithCallBack FrmPlugin;
        public FrmTemplate(Account account, dynamic frmInduk, FrmWithCallBack frmPlugin)
        {
            Account = account;
            FrmInduk = frmInduk;
            FrmPlugin = frmPlugin;
        }
    }
}
