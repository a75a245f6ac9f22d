/*
 * Hosts the main window around one static LaserController that is shared with the pages and bound
 * as the DataContext. At startup it loads parameters, opens the configured serial port and starts
 * a background thread that calls LaserPoll.Pass in a loop. That thread and the UI both read and
 * write the same controller. Login decides which tabs are shown, and a one-second UI timer counts
 * the controller's startup time down and opens or closes the startup window.
 */
using System;
using System.Configuration;
using System.IO.Ports;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using selvovel.pages;

[assembly: log4net.Config.XmlConfigurator(Watch = true)]

namespace selvovel
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        #region 页面共用
        /// <summary>
        /// These are shared by every page through the class name. The polling thread writes into ls
        /// at the same time as the UI.
        /// </summary>
        public static LaserController ls = new LaserController();
        public static DateTime lastTime = DateTime.Now;
        public static int RetryTimes = 0;
        public static MoveUpdate m_muSet = MoveUpdate.muIdle;
        #endregion

        private SerialPort m_port;
        private WinStartup m_winStartup = null;
        private DispatcherTimer m_tmrStartup = new DispatcherTimer();

        public MainWindow()
        {
            InitializeComponent();

            this.DataContext = ls;
            ls.OpenParam();
            frmOpt.Content = new PageOpt();

            StartComm();

            // A DispatcherTimer ticks on the UI thread, so the tick handler can touch windows
            // directly.
            m_tmrStartup.Interval = TimeSpan.FromSeconds(1);
            m_tmrStartup.Tick += TmrStartup_Tick;
            m_tmrStartup.Start();
        }

        #region 通讯
        /// <summary>
        /// 打开 App.config 指定的串口，后台线程每 CommDelay 毫秒轮询一次
        /// </summary>
        private void StartComm()
        {
            try
            {
                // Both settings come from AppSettings. Any exception here, including from a bad
                // setting, is caught below and leaves polling unstarted.
                m_port = new SerialPort(ConfigurationManager.AppSettings["PortName"], Convert.ToInt32(ConfigurationManager.AppSettings["BaudRate"]));
                // These timeouts bound how long each read or write of a Modbus reply can block
                // within a pass.
                m_port.ReadTimeout = 500;
                m_port.WriteTimeout = 500;
                m_port.Open();
            }
            catch (Exception ex)
            {
                ls.ErrorMsg = "串口打开失败：" + ex.Message;
                App.Log.Error(ls.ErrorMsg);
                // Returning here means no polling thread exists for the rest of the run; nothing
                // here tries to open the port again.
                return;
            }

            LaserPoll poll = new LaserPoll(ls, m_port.BaseStream);
            // Pass catches its own exceptions, so the loop keeps going after communication errors.
            // CommDelay is read again before every wait, so a change applies from the next sleep.
            Thread thread = new Thread(() =>
            {
                while (true)
                {
                    poll.Pass();
                    Thread.Sleep(ls.CommDelay);
                }
            });
            // As a background thread, it does not keep the process alive after the window closes.
            thread.IsBackground = true;
            thread.Start();
        }
        #endregion

        #region 登录
        private void BtnLogin_Click(object sender, RoutedEventArgs e)
        {
            WinLogin win = new WinLogin();
            win.Owner = this;
            win.ShowDialog();

            //操作员只看 PageOpt，其他级别看全部页面
            Visibility v = (ls.UserLevel == UsrLvl.ulUser) ? Visibility.Collapsed : Visibility.Visible;
            // The four pages are created only on the first non-operator login. Later logins only
            // toggle tab visibility.
            if (v == Visibility.Visible && frmSeed.Content == null)
            {
                frmSeed.Content = new PageSeed();
                frmAmp.Content = new PageAmp();
                frmEng.Content = new PageEng();
                frmUpgrade.Content = new PageUpgrade();
            }
            tabSeed.Visibility = v;
            tabAmp.Visibility = v;
            tabEng.Visibility = v;
            tabUpgrade.Visibility = v;
            btnPwd.IsEnabled = (ls.UserLevel == UsrLvl.ulEng) || (ls.UserLevel == UsrLvl.ulSu);
        }

        private void BtnPwd_Click(object sender, RoutedEventArgs e)
        {
            WinPwd win = new WinPwd();
            win.Owner = this;
            // The password being changed is the one for the current level: Eng uses PwdEng, and
            // every other level uses PwdSu.
            win.StrPwdOrg = (ls.UserLevel == UsrLvl.ulEng) ? ls.PwdEng : ls.PwdSu;
            win.ShowDialog();
            if (win.Passed)
            {
                if (ls.UserLevel == UsrLvl.ulEng)
                    ls.PwdEng = win.StrPwdNew;
                else
                    ls.PwdSu = win.StrPwdNew;
                ls.SaveParam();
            }
        }
        #endregion

        #region 开关机倒计时
        private void TmrStartup_Tick(object sender, EventArgs e)
        {
            DateTime now = DateTime.Now;
            // Each tick subtracts the real time since the previous tick, clamped at zero, while
            // keeping the date part. For example, 00:00:10 left and a tick 1.02 s later give
            // 00:00:08.98. The startup window is shown once while time remains and is closed when
            // it reaches zero.
            if (ls.DtStartup.TimeOfDay > TimeSpan.Zero)
            {
                TimeSpan left = ls.DtStartup.TimeOfDay - (now - lastTime);
                ls.DtStartup = ls.DtStartup.Date + ((left > TimeSpan.Zero) ? left : TimeSpan.Zero);
                if (m_winStartup == null)
                {
                    m_winStartup = new WinStartup();
                    m_winStartup.Owner = this;
                    m_winStartup.Show();
                }
            }
            else if (m_winStartup != null)
            {
                if (m_winStartup.IsVisible)
                {
                    m_winStartup.bExit = true;
                    m_winStartup.Close();
                }
                m_winStartup = null;
            }
            // Updated on every tick, even when no countdown is running, so a new countdown starts
            // measuring from the last tick.
            lastTime = now;
        }
        #endregion

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // Shuts down the whole application when the main window closes, including any other
            // open windows.
            Application.Current.Shutdown();
        }
    }
}
