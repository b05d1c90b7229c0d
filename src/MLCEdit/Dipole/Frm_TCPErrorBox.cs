/*
 * A small error box whose setters all go through Safe. Safe drops calls once the form is disposed
 * and marshals them with BeginInvoke when another thread owns a created handle. Cancel sets
 * DialogResult before closing, so the code that shows the box can tell a user cancel from a plain
 * close.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MLCEdit.Dipole
{
    /// <summary>
    /// Retry box shown while the controller does not answer. Every member may be called from the
    /// transfer thread; Cancel and the button end Application.Run with DialogResult Cancel.
    /// </summary>
    public class Frm_TCPErrorBox : Form
    {
        private Label lbl_ErrMsg = new Label();
        private Button btn_Cancel = new Button();

        public Frm_TCPErrorBox()
        {
            ClientSize = new Size(360, 150);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            lbl_ErrMsg.SetBounds(12, 12, 336, 90);
            btn_Cancel.SetBounds(273, 112, 75, 26);
            btn_Cancel.Text = "Cancel";
            btn_Cancel.Click += delegate { Cancel(); };
            Controls.Add(lbl_ErrMsg);
            Controls.Add(btn_Cancel);
        }

        private void Safe(MethodInvoker action)
        {
            if (IsDisposed)
                return;
            // BeginInvoke queues the action and returns without waiting; with no handle yet, the
            // action runs at once on the calling thread.
            if (InvokeRequired && IsHandleCreated)
                BeginInvoke(action);
            else
                action();
        }

        public void SetTitle(string title) { Safe(delegate { Text = title; }); }
        public void SetErrMsg(string msg) { Safe(delegate { lbl_ErrMsg.Text = msg; }); }
        public void ShowCancel() { Safe(delegate { btn_Cancel.Visible = true; }); }
        public void HideCancel() { Safe(delegate { btn_Cancel.Visible = false; }); }

        public void Cancel()
        {
            DialogResult = DialogResult.Cancel;
            CloseSafe();
        }

        public void CloseSafe()
        {
            // The checks are repeated inside the delegate because the form may be disposed or lose
            // its handle between queuing and running.
            Safe(delegate { if (!IsDisposed && IsHandleCreated) Close(); });
        }
    }
}
