/*
 * Operator page whose buttons toggle amplifier power, switch the light and raise write-request
 * flags on the shared MainWindow.ls. A menu item empties the alarm message list that power changes
 * add to. Only grdMain, and not the whole page, gets ls as its DataContext.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using log4net;
using System.Reflection;
using System.Runtime.CompilerServices;




namespace selvovel.pages
{
    /// <summary>
    /// PageOpt.xaml 的交互逻辑
    /// </summary>
    public partial class PageOpt : Page
    {
        public static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public PageOpt()
        {
            InitializeComponent();

            grdMain.DataContext = MainWindow.ls;

            Binding b1 = new Binding("PpkPickingRatioNW") { Source = MainWindow.ls, UpdateSourceTrigger = UpdateSourceTrigger.LostFocus };
            InputRangeRuleU rule1 = new InputRangeRuleU { Min = 1, Max = 10 };
            b1.ValidationRules.Add(rule1);

            InputRangeRuleU rule2 = new InputRangeRuleU { Min = 0, Max = 100 };
            Binding b2 = new Binding("AmpRfLevelW") { Source = MainWindow.ls, UpdateSourceTrigger = UpdateSourceTrigger.LostFocus };
            b2.ValidationRules.Add(rule2);
            InputRangeRuleU rule4 = new InputRangeRuleU { Min = 100, Max = 1000 };
            Binding b4 = new Binding("PpkPickingPRF") { Source = MainWindow.ls, UpdateSourceTrigger = UpdateSourceTrigger.LostFocus };
            b4.ValidationRules.Add(rule4);
        }

        private void BtnPower_Click(object sender, RoutedEventArgs e)
        {

            // AmpPwrW is flipped and SetAmpPwr is raised on every click. The log, alarm list and
            // startup fields change only when the request now differs from the reported AmpPwr.
            // For example, if both are false, a click makes AmpPwrW true and runs the startup
            // branch. A second click before AmpPwr follows makes both false again, so only the
            // flag is raised.
            MainWindow.ls.AmpPwrW = !MainWindow.ls.AmpPwrW;
            MainWindow.ls.SetAmpPwr = true;
            if (MainWindow.ls.AmpPwrW != MainWindow.ls.AmpPwr)
            {
                if(MainWindow.ls.AmpPwrW)
                {
                    MainWindow.ls.StartupStep = 0;
                    MainWindow.lastTime = DateTime.Now;
                    // DateTime.Parse of a bare time gives today's date at 00:02:30, so DtStartup
                    // holds 2 min 30 s as its time of day; the shutdown branch uses 00:01:40.
                    MainWindow.ls.DtStartup = DateTime.Parse("00:02:30");

                    Log.Info("Startup...");
                    MainWindow.ls.AlmMsgLst.Add(new AlarmMessage() { Message = "Startup...", Appeared = DateTime.Now });

                    btnPower.BorderBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#2E6DA4"));
                    MainWindow.ls.PowerBT = 3;
                    MainWindow.ls.PowerS = false;
                }
                else
                {
                    MainWindow.ls.DtStartup = DateTime.Parse("00:01:40");

                    Log.Info("Shutdown...");
                    MainWindow.ls.AlmMsgLst.Add(new AlarmMessage() { Message = "Shutdown...", Appeared = DateTime.Now });
                    MainWindow.ls.PowerBT = 0;
                    MainWindow.ls.PowerS= false;
                }

            }
        }

        private void BtnLightOpen_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.AmpCpldModeW = 3;
            MainWindow.ls.SetAmpCpldMode = true;
        }

        private void BtnLightClose_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.AmpCpldModeW = 2;
            MainWindow.ls.SetAmpCpldMode = true;
        }

        private void BtnFreqSetW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetPpkPickingRatioM = true;
        }

        private void BtnPpkPickingRatioN_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetPpkPickingRatioN = true;
        }

        private void BtnAmpRfLevelW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetAmpRfLevel = true;
        }

        private void btnPower_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Forwards to the click handler, so each call flips AmpPwrW once more.
            BtnPower_Click(sender, e);
        }

        private void MenuItem1_Click(object sender, RoutedEventArgs e)
        {
            // Removes every alarm message, including the Startup and Shutdown entries added by
            // BtnPower_Click.
            MainWindow.ls.AlmMsgLst.Clear();
        }
    }
}
