using System;
using System.Windows.Forms;

namespace QuavoVia.Core
{
    public static class MyMessageBox
    {
        /// <summary>
        /// Message box owned by the form, shown on the form's UI thread whatever thread calls it.
        /// </summary>
        public static DialogResult Show(Form owner, string content, string title, MessageBoxButtons buttons)
        {
            if (owner.InvokeRequired)
            {
                return (DialogResult)owner.Invoke(new Func<DialogResult>(() => MessageBox.Show(owner, content, title, buttons)));
            }
            return MessageBox.Show(owner, content, title, buttons);
        }
    }
}
