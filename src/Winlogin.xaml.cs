/*
 * A login dialog that compares the typed password with the passwords held on MainWindow.ls. On the
 * first match it sets the user level, clears the shared retry counter and closes. A mismatch shows
 * an error and increments MainWindow.RetryTimes. Once that counter passes six, the Login button
 * does nothing.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace selvovel
{
    /// <summary>
    /// Interaction logic for Winlogin.xaml
    /// </summary>
    public partial class WinLogin : Window
    {
        public WinLogin()
        {
            InitializeComponent();
            pwdNow.Focus();
        }

        //event process
        //Button "Login"
        private void BtnLogin_Click(object sender, RoutedEventArgs e)
        {
            // After seven failures the click is ignored and only Cancel remains. Within this
            // class, only a successful match resets the counter.
            if (MainWindow.RetryTimes > 6)//max try is 7
            {

            }
            else
            {
                //engineer level
                if (LaserController.CheckPwd(MainWindow.ls.StrPwdEng, pwdNow.Password))
                {
                    MainWindow.ls.UserLevel = UsrLvl.ulEng;
                    MainWindow.RetryTimes = 0;
                    Close();
                }
                else if (LaserController.CheckPwd(MainWindow.ls.StrPwdSu, pwdNow.Password))
                {
                    MainWindow.ls.UserLevel = UsrLvl.ulSu;
                    MainWindow.RetryTimes = 0;
                    Close();
                }
                //internal pwd
                else if (MainWindow.ls.StrPwdInternal == pwdNow.Password)
                {
                    MainWindow.ls.UserLevel = UsrLvl.ulInternal;
                    MainWindow.RetryTimes = 0;
                    Close();
                }
                else if (MainWindow.ls.StrPwdAClinet == pwdNow.Password)
                {
                    MainWindow.ls.UserLevel = UsrLvl.ulAClient;
                    MainWindow.RetryTimes = 0;
                    Close();
                }
                else if (MainWindow.ls.StrPwdUpg == pwdNow.Password)
                {
                    MainWindow.ls.UserLevel = UsrLvl.ulUpg;
                    MainWindow.RetryTimes = 0;
                    Close();
                }
                else
                {
                    MessageBox.Show("密码输入不正确");
                    // The dialog stays open for another attempt.
                    MainWindow.RetryTimes++;
                }

            }
        }
        //Button "Cancel"
        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        ///////////////////// key down event
        private void pwdNow_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                btnLogin.Focus();
            }
        }
    } // class WinLogin
}
