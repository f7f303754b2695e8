/*
 * Handles admin sign-in: the trimmed name and the raw password go to B_Admin.CheckLogin. Success
 * issues a non-persistent forms cookie and redirects; failure shows an error.
 */
using System;
using System.Web.Security;
using System.Web.UI;
using EvreTix.BLL;

public partial class manage_Login : Page
{
    protected void LoginBtn_Click(object sender, EventArgs e)
    {
        if (new B_Admin().CheckLogin(AdminName.Text.Trim(), Password.Text))
        {
            FormsAuthentication.RedirectFromLoginPage(AdminName.Text.Trim(), false);
        }
        else
        {
            Msg.Text = "用户名或密码错误";
        }
    }
}
