/*
 * A dialog that reads an eight-character password and packs it into four 16-bit words in PassWord,
 * which stays readable after the window closes. Enter fills PassWord from the typed text, or from
 * eight '0' characters when the length is anything else. Cancel closes without touching PassWord,
 * which is all zero unless set beforehand.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace selvovel
{
    /// <summary>
    /// Interaction logic for PasswordVerification.xaml
    /// </summary>
    public partial class PasswordVerification : Window
    {
        private UInt16[] _password=new UInt16[4];
        public UInt16[] PassWord
        {
            get { return _password; }
            set { _password = value; }
        }
        public PasswordVerification()
        {
            InitializeComponent();
            pwdEnter.Focus();
        }
        //event process
        //Button "Enter"
        private void BtnEnter_Click(object sender, RoutedEventArgs e)
        {
            if (pwdEnter.Password.Length == 8)//8 characters
            {
                Byte[] passBit = Encoding.ASCII.GetBytes(pwdEnter.Password);
                for (int i = 0; i < 4; i++)
                {
                    // Characters are paired little-endian: character 2i is the low byte and 2i+1
                    // the high byte. For example, "ab" gives 0x61 | 0x62<<8 = 0x6261.
                    PassWord[i] = (UInt16)(passBit[2 * i] | (passBit[2 * i + 1] << 8));
                }
                Close();
            }
            else
            {
                // Input of any other length, including empty, is replaced by eight '0' characters,
                // so every word becomes 0x3030.
                pwdEnter.Password = "00000000";
                Byte[] passBit = Encoding.ASCII.GetBytes(pwdEnter.Password);
                for (int i = 0; i < 4; i++)
                {
                    PassWord[i] = (UInt16)(passBit[2 * i] | (passBit[2 * i + 1] << 8));
                }
                Close();
            }
        }
        //Button "Cancel"
        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        ///////////////////// key down event
        private void pwdEnter_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                btnEnter.Focus();
            }
        }
    } // class PasswordVerification
}
