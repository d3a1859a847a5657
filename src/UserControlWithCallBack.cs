using System;
using System.Windows.Forms;

namespace Obsalin
{
    /// <summary>
    /// A plug-in's control: ReceiveData hands the text on to DataReceived.
    /// </summary>
    public class UserControlWithCallBack : UserControl
    {
        public event EventHandler<EventArgs<string>> DataReceived;

        public virtual void ReceiveData(string data)
        {
            DataReceived.SafeInvoke(this, new EventArgs<string>(data));
        }
    }

    /// <summary>
    /// The base of a plug-in's form.
    /// </summary>
    public class FrmWithCallBack : Form
    {
    }
}
