/*
 * A progress window bound to the shared MainWindow.ls object. It refuses every close request until
 * the user confirms the abort prompt, which sets bExit before closing.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.ComponentModel;

namespace selvovel
{
    /// <summary>
    /// Interaction logic for WinStartup.xaml
    /// </summary>
    public partial class WinStartup : Window
    {
        public bool bExit = false;
        public WinStartup()
        {
            InitializeComponent();
            this.spPgb.DataContext = MainWindow.ls; 
        }
        
        private void Abort_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show("是否中止开关机过程？", "中止", MessageBoxButton.YesNo) == MessageBoxResult.No)
            {
                return;
            }
            else
            {
                this.bExit = true;
                Close();
            }
            
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Closing is cancelled while bExit is false, so any close, including a call to Close,
            // is refused until bExit is set.
            if(this.bExit)
                base.OnClosing(e);
            else
                e.Cancel = true;
        }
       
    }
}
