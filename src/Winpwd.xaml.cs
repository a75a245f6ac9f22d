/*
 * A change-password dialog. The old entry must pass CheckPwd against StrPwdOrg and the two new
 * entries must match; then the new value is stored in StrPwdNew, Passed is set and the window
 * closes. StrPwdOrg is the value the old entry is checked against. Passed stays false unless a
 * change succeeded, so both outputs remain readable after the window closes.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace selvovel
{
    /// <summary>
    /// Interaction logic for Winpwd.xaml
    /// </summary>
    public partial class WinPwd : Window
    {
        private string m_strPwdOrg = "abcdef";
        private string m_strPwdOld;
        private string m_strPwdNew;
        private string m_strPwdNew2;
        private bool m_bPassed = false;

        public string StrPwdOrg
        {
            get { return m_strPwdOrg; }
            set { m_strPwdOrg = value; }
        }
        public string StrPwdOld
        {
            get { return m_strPwdOld; }
            set { m_strPwdOld = value; }
        }
        public string StrPwdNew
        {
            get { return m_strPwdNew; }
            set { m_strPwdNew = value; }
        }

        public string PwdNew2
        {
            get { return m_strPwdNew2; }
            set { m_strPwdNew2 = value; }
        }

        public Boolean Passed
        {
            get { return m_bPassed; }
            set { m_bPassed = value; }
        }

        public WinPwd()
        {
            InitializeComponent();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void btnLogin_Click(object sender, RoutedEventArgs e)
        {
            if (LaserController.CheckPwd(StrPwdOrg, pwdOld.Password))
            {
                // There is no rule on length or content, so two empty new entries also count as
                // matching.
                if (pwdNew.Password == pwdNew2.Password)
                {
                    MessageBox.Show("密码修改成功!");
                    // The new value is stored only after both checks pass. A failed attempt keeps
                    // the window open and leaves StrPwdNew and Passed unchanged.
                    StrPwdNew = pwdNew.Password;
                    this.m_bPassed = true;
                    Close();
                }
                else
                {
                    MessageBox.Show("两次输入的密码不一致!");
                }

            }
            else
            {
                MessageBox.Show("旧密码输入不正确");
            }

        }

        
    }
}
