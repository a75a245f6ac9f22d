/*
 * Lets the user pick a .bin file and stores its path, name and ASCII name bytes on MainWindow.ls;
 * the two other buttons only raise burn flags on ls.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using SELVOVEL.Serial.Utils;
using Microsoft.Win32;

namespace selvovel.pages
{
    public partial class PageUpgrade : Page
    {
        public PageUpgrade()
        {

            InitializeComponent();

            this.DataContext = MainWindow.ls;//设置数据源
        }

        private void btnChFile_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
            string[] MString;
            dlg.Filter = "bin文件|*.bin";
            dlg.Title = "选择烧录文件";
            if (dlg.ShowDialog() == true)
            {
                MainWindow.ls.path = dlg.FileName;
                txtChFile.Text = MainWindow.ls.path;
                // Only the part after the last backslash is shown, replacing the full path set
                // just above. Replace removes every ".bin", so "a.bin.bin" becomes "a", while the
                // byte array keeps the extension. Cancelling the dialog changes nothing.
                MString = MainWindow.ls.path.Split('\\');
                txtChFile.Text = MString[MString.Length - 1];
                MainWindow.ls.Filename = MString[MString.Length - 1].Replace(".bin", "");
                MainWindow.ls.FileNameToByte = System.Text.Encoding.ASCII.GetBytes(MString[MString.Length - 1]);
            }
        }

        private void btnBurn_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetBurnning = true;
        }

        private void btnBurnStr_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetBurnStart = true;
        }



    }
}
