using System.Windows.Forms;

namespace LanleVia.JsEvent
{
    /// <summary>
    /// Object exposed to the verification page's script; the page reports its outcome by calling
    /// postMessage.
    /// </summary>
    public class ylapp
    {
        private LoginNormalTwo form;
        private LoginNormal loginFrm;

        public ylapp(LoginNormalTwo form, LoginNormal login)
        {
            this.form = form;
            this.loginFrm = login;
        }

        public void postMessage(string msg)
        {
            if (msg == "success")
            {
                // Handler is attached before Close so the login window closes only after the
                // verification window has closed, all on the windows' thread.
                this.form.Invoke(new MethodInvoker(() =>
                {
                    this.form.Closed += (c, b) => this.CloseLogin();
                    form.ShowInTaskbar = false;
                    form.Close();
                }));
            }
            else
            {
                // Any message other than "success" is shown to the user instead.
                this.form.Invoke(new MethodInvoker(() => this.form.textBox1.Text = msg));
            }
        }

        private void CloseLogin() =>
            this.loginFrm.Close();
    }
}
