/*
 * Engineering page whose constructor reads FrequencyToBurst.xml to set itself up for the product
 * type held in the shared MainWindow.ls. It picks per-model layout rows and group settings, and it
 * takes min/max limits for the validated text-box bindings. Every control works through that one
 * shared object, and most button handlers only raise Set* request flags on it. A few buttons first
 * ask for a password in a PasswordVerification dialog, once per page instance.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using log4net;
using log4net.Config;
using System.ComponentModel;
using System.Xml;
using System.Runtime.CompilerServices;


namespace selvovel.pages
{
    /// <summary>
    /// PageEng.xaml 的交互逻辑
    /// </summary>
    public partial class PageEng : Page
    {
        public string[] PType;
        XmlDocument PToB =new XmlDocument();
        /// <summary>
        /// Order matters here: the limit lists are filled before the bindings index into them.
        /// MainWindow.ls.ProductType must already be set, since the lookup key and layout rows are
        /// built from it.
        /// </summary>
        public PageEng()
        {
            InitializeComponent();

            this.DataContext = MainWindow.ls;

            // With XmlResolver set to null, no external resources referenced by the file are
            // fetched. The file is loaded by a relative path, so it resolves against the working
            // directory.
            PToB.XmlResolver = null;
            PToB.Load("FrequencyToBurst.xml");
            var head  = PToB.SelectSingleNode("/FreqToBur");
            foreach (XmlNode child in head.ChildNodes)
            {

            }
            string tab1 = string.Format("/FreqToBur/{0}/Burst", "G-1064-70");
            var nodes = PToB.SelectNodes(tab1);
            foreach (XmlNode child in nodes)
            {
            }
            string bur = string.Format("/FreqToBur/{0}/Burst[@value='{1}']/Frequency", "G-1064-70", "2");

            var nodes1 = PToB.SelectNodes(bur);
            foreach (XmlNode child in nodes1)
            {
            }

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load("FrequencyToBurst.xml");

            // AMP ranges are tied to fields by their position in the document: index 0 limits
            // AmpFreqW, 1 limits AmpRfLevelW, 2 limits AmpIdi1SetW and 3 limits AmpIdi2SetW. The
            // file therefore needs at least four of them.
            string nAF = "/FreqToBur/LimitRange/AMP/Range";
            var AF = doc.SelectNodes(nAF);
            List<int> LFmin = new List<int>();
            List<int> LFmax = new List<int>();
            foreach (XmlNode child in AF)
            {
                // Each Range needs integer min and max attributes; a missing attribute or
                // non-numeric text throws and stops page construction.
                LFmin.Add(Convert.ToInt32(child.Attributes["min"].Value));
                LFmax.Add(Convert.ToInt32(child.Attributes["max"].Value));
            }
            // SEED ranges are also used by position. Only index 8 (PpkRfLevelW) and index 9
            // (PpkPickingRatioNW) are read, so at least ten entries are required.
            string nSD = "/FreqToBur/LimitRange/SEED/Range";
            var SD = doc.SelectNodes(nSD);
            List<int> LSmin = new List<int>();
            List<int> LSmax = new List<int>();

            foreach (XmlNode child in SD)
            {
                LSmin.Add(Convert.ToInt32(child.Attributes["min"].Value));
                LSmax.Add(Convert.ToInt32(child.Attributes["max"].Value));
            }
            // ProductType is split on spaces and hyphens, and each family builds the key from
            // different parts. For example, "GXP-1064-70" gives G-1064-70, "Pico-X-1064-70" gives
            // G-1064-70 (from parts 2 and 3), and "GXSF-50-1" gives GXSF-50-1.
            PType = MainWindow.ls.ProductType.Split(' ', '-');
            string key = "None";//未知型号不匹配任何节点，用默认布局
            if (PType[0]=="GXP")
            {
                key = "G" + "-" + PType[1] + "-" + PType[2];
            }else if (PType[0] == "Pico")
            {
                key = "G"+ "-" + PType[2] + "-" + PType[3];
            }
            else if(PType[0] == "GXSF")
            {
                key = "GXSF" + "-" + PType[1] + "-" + PType[2];
            }

            // Each matching LD2SetV node overwrites GrLD2V, so the last one wins. If none match,
            // GrLD2V keeps its earlier value unless the RowV fallback below sets it; PrSetV into
            // GrPrV follows the same rule.
            string LD2X = string.Format("/FreqToBur/{0}/LD2SetV", key);
            var LD2 = doc.SelectNodes(LD2X);
            foreach (XmlNode child in LD2)
            {
                MainWindow.ls.GrLD2V = child.Attributes["value"].Value;
            }
            string Prx = string.Format("/FreqToBur/{0}/PrSetV", key);
            var Pr = doc.SelectNodes(Prx);
            foreach (XmlNode child in Pr)
            {
                MainWindow.ls.GrPrV = child.Attributes["value"].Value;
            }
            // RowV values are read as UInt16 and assigned by position: the first to RowPrV, the
            // second to RowLD2V and the third to RowSetV. A matched model therefore needs three
            // entries.
            string Rows = string.Format("/FreqToBur/{0}/RowV", key);
            var Row = doc.SelectNodes(Rows);
            List<UInt16> Rw = new List<UInt16>();
            foreach (XmlNode child in Row)
            {
                Rw.Add(Convert.ToUInt16(child.Attributes["value"].Value));
            }
            // When the key has no RowV, which includes the "None" key of unknown models, fixed
            // rows 3, 3 and 7 are used. GrLD2V is also forced to "Hidden", overriding any LD2SetV
            // value read above.
            if (Rw.Count==0)
            {
                MainWindow.ls.RowPrV   = 3;
                MainWindow.ls.RowLD2V  = 3;
                MainWindow.ls.RowSetV  = 7;
                MainWindow.ls.GrLD2V = "Hidden";
            }
            else
            {
                MainWindow.ls.RowPrV =Rw[0];
                MainWindow.ls.RowLD2V = Rw[1];
                MainWindow.ls.RowSetV = Rw[2];
            }

            // Each box binds straight to a property of MainWindow.ls with LostFocus updates, so
            // its value is validated and written only when the box loses focus. Input that fails
            // its range rule is not pushed to ls.
            Binding b1 = new Binding("AmpFreqW") { Source = MainWindow.ls, UpdateSourceTrigger = UpdateSourceTrigger.LostFocus };
            InputRangeRuleF rule1 = new InputRangeRuleF { Min = LFmin[0], Max = LFmax[0] };
            b1.ValidationRules.Add(rule1);
            txtAmpFreqW.SetBinding(TextBox.TextProperty, b1);

            InputRangeRuleU rule2 = new InputRangeRuleU { Min=10 ,Max = 2000 };
            Binding b2 = new Binding("PpkPickingPRF") { Source = MainWindow.ls, UpdateSourceTrigger = UpdateSourceTrigger.LostFocus };
            b2.ValidationRules.Add(rule2);

            InputRangeRuleU rule3 = new InputRangeRuleU { Min = LSmin[9], Max = LSmax[9] };
            Binding b3 = new Binding("PpkPickingRatioNW") { Source = MainWindow.ls, UpdateSourceTrigger = UpdateSourceTrigger.LostFocus };
            b3.ValidationRules.Add(rule3);
            txtPpkPickingRatioNW.SetBinding(TextBox.TextProperty, b3);

            InputRangeRuleF rule4 = new InputRangeRuleF { Min = LFmin[2], Max = LFmax[2] };
            Binding b4 = new Binding("AmpIdi1SetW") { Source = MainWindow.ls, UpdateSourceTrigger = UpdateSourceTrigger.LostFocus };
            b4.ValidationRules.Add(rule4);
            txtIdi1SetW.SetBinding(TextBox.TextProperty, b4);

            InputRangeRuleF rule5 = new InputRangeRuleF { Min = LFmin[3], Max = LFmax[3] };
            Binding b5 = new Binding("AmpIdi2SetW") { Source = MainWindow.ls, UpdateSourceTrigger = UpdateSourceTrigger.LostFocus };
            b5.ValidationRules.Add(rule5);
            txtIdi2SetW.SetBinding(TextBox.TextProperty, b5);

            InputRangeRuleF rule6 = new InputRangeRuleF { Min = LFmin[1], Max = LFmax[1] };
            Binding b6 = new Binding("AmpRfLevelW") { Source = MainWindow.ls, UpdateSourceTrigger = UpdateSourceTrigger.LostFocus };
            b6.ValidationRules.Add(rule6);
            txtAmpRfLeveW.SetBinding(TextBox.TextProperty, b6);

            InputRangeRuleU rule7 = new InputRangeRuleU { Min = LSmin[8], Max = LSmax[8] };
            Binding b7 = new Binding("PpkRfLevelW") { Source = MainWindow.ls, UpdateSourceTrigger = UpdateSourceTrigger.LostFocus };
            b7.ValidationRules.Add(rule7);
            txtSyncDelaySetW.SetBinding(TextBox.TextProperty, b7);
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Returns false and raises nothing when object.Equals finds the new value equal to the
        /// stored one, so two nulls count as equal. Otherwise it stores the value and raises
        /// PropertyChanged with the name that CallerMemberName fills in.
        /// </summary>
        protected bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (object.Equals(storage, value))
            {
                return false;
            }

            storage = value;
            if (null != PropertyChanged)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
            return true;
        }

        /// <summary>
        /// Like most handlers below, this only sets a request flag on MainWindow.ls. It passes no
        /// value, and nothing in this page clears the flag.
        /// </summary>
        private void BtnAmpFreq_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetAmpFreq = true;
        }

        private void BtnPpkPickingRatioN_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetPpkPickingRatioN = true;
        }

        private void BtnPpkPickingRatioM_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetPpkPickingRatioM = true;
        }

        private void BtnIdi1SetW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetAmpIdi1W = true;
        }

        private void BtnIdi2SetW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetAmpIdi2W = true;
        }

        private void BtnIdi3SetW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetAmpIdi3W = true;
        }

        private void BtnIdi4SetW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetAmpIdi4W = true;
        }

        private void BtnIdi5SetW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetAmpIdi5W = true;
        }

        /// <summary>
        /// This flag is shared by both TK buttons: whichever is clicked first shows the password
        /// dialog, and after that neither asks again for the life of this page instance.
        /// </summary>
        bool clicktk1 = true;
        private void BtnTk1W_Click(object sender, RoutedEventArgs e)
        {
            if (clicktk1)
            {
                clicktk1 = false;
                // ShowDialog blocks until the dialog closes, so PassWord is read only afterwards.
                // The dialog's return value is not used, and PassWord is stored as it stands
                // together with the WaitforWriteDone state.
                PasswordVerification pwv = new PasswordVerification();
                pwv.Title = "TK Password Verification";
                pwv.ShowDialog();
                MainWindow.ls.VerifyCodeStateClearTK = VerifyCodeState.WaitforWriteDone;
                MainWindow.ls.VerifyCodeClearTK = pwv.PassWord;
            }
            // The write flag is raised on every click, including the first, after any password has
            // been captured; BtnTk2W_Click follows the same flow for SetAmpTk2W.
            MainWindow.ls.SetAmpTk1W = true;
        }

        private void BtnTk2W_Click(object sender, RoutedEventArgs e)
        {
            if (clicktk1)
            {
                clicktk1 = false;
                PasswordVerification pwv = new PasswordVerification();
                pwv.Title = "TK Password Verification";
                pwv.ShowDialog();
                MainWindow.ls.VerifyCodeStateClearTK = VerifyCodeState.WaitforWriteDone;
                MainWindow.ls.VerifyCodeClearTK = pwv.PassWord;
            }

            MainWindow.ls.SetAmpTk2W = true;
        }
        /// <summary>
        /// 灯光关
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnLightClose_Click(object sender, RoutedEventArgs e)
        {
            // Light off writes CPLD mode 2 and light on writes mode 3, the same values PageOpt
            // uses. The mode is set before the flag, so it is already in place when the request is
            // raised.
            MainWindow.ls.AmpCpldModeW = 2;
            MainWindow.ls.SetAmpCpldMode = true;
        }
        /// <summary>
        /// 灯光开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnLightOpen_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.AmpCpldModeW = 3;
            MainWindow.ls.SetAmpCpldMode = true;
        }

        private void BtnCpldModeW_Click(object sender, RoutedEventArgs e)
        {
            // The combo box index is used directly as the mode value. With nothing selected,
            // SelectedIndex is -1, which the unchecked cast turns into 65535 and the switch sends
            // to default.
            MainWindow.ls.AmpCpldModeW = (ushort)cmbCpldModeW.SelectedIndex;
            switch (cmbCpldModeW.SelectedIndex)
            {
                // Mode 0 also requests seed run mode 0, but only when OptSeedRunMode is non-zero
                // and SeedRunMode reads 1; in that case one click raises both flags.
                case 0:
                    if (MainWindow.ls.OptSeedRunMode != 0)
                    {
                        if (MainWindow.ls.SeedRunMode == 1)
                        {
                            MainWindow.ls.SeedRunModeW = 0;
                            MainWindow.ls.SetSeedRunModeW = true;
                        }
                    }
                    break;

                case 1:
                default:
                    break;
            }

            MainWindow.ls.SetAmpCpldMode = true;
        }

        private void BtnAmpPwrModeW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetAmpPwrMode = true;
        }

        private void BtnAmpRfLevelW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetAmpRfLevel = true;
        }

        private void BtnPulseWidthSetW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetPpkPulseWidth = true;
        }

        private void BtnFreqSetW_Click(object sender, RoutedEventArgs e)
        {
            
            // TrimEnd drops trailing padding, so "GXSF-50-1  " still matches. For that model the
            // Idi2 write is requested along with the frequency write.
            if(MainWindow.ls.ProductType.TrimEnd() == "GXSF-50-1")
            {
                MainWindow.ls.SetAmpIdi2W = true;
            }
            MainWindow.ls.SetAmpFreq = true;
        }

        /// <summary>
        /// Each Param clear button has its own flag. The dialog appears on the first click only,
        /// and later clicks do nothing at all, unlike the TK buttons, which still raise their write
        /// flag.
        /// </summary>
        bool clearparam1=true;
        private void btnParam1Clear_Click(object sender, RoutedEventArgs e)
        {
            if(clearparam1)
            {
                PasswordVerification pwv = new PasswordVerification();
                pwv.Title="Param1 Password Verification";
                pwv.ShowDialog();
                MainWindow.ls.VerifyCodeStateClearTimer1 = VerifyCodeState.WaitforWriteDone;
                MainWindow.ls.VerifyCodeClearTimer1 = pwv.PassWord;
                clearparam1 = false;
            }
        }
        bool clearparam2 = true;
        private void btnParam2Clear_Click(object sender, RoutedEventArgs e)
        {
            if(clearparam2)
            {
                PasswordVerification pwv = new PasswordVerification();
                pwv.Title="Param2 Password Verification";
                pwv.ShowDialog();
                MainWindow.ls.VerifyCodeStateClearTimer2 = VerifyCodeState.WaitforWriteDone;
                MainWindow.ls.VerifyCodeClearTimer2 = pwv.PassWord;
                clearparam2 = false;
            }
        }
        bool clearparam3 = true;
        private void btnParam3Clear_Click(object sender, RoutedEventArgs e)
        {
            if(clearparam3)
            {
                PasswordVerification pwv = new PasswordVerification();
                pwv.Title="Param3 Password Verification";
                pwv.ShowDialog();
                MainWindow.ls.VerifyCodeStateClearTimer3 = VerifyCodeState.WaitforWriteDone;
                MainWindow.ls.VerifyCodeClearTimer3 = pwv.PassWord;
                clearparam3 = false;
            }
          
        }

        private void BtnRfPwrSetW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetPpkRfLevel = true;
        }

        private void btnAmpGateModeW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetAmpGateMode = true;
        }

        private void btnEquipTypeW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetAmpMotorSta = true;
        }

        /// <summary>
        /// Raises SetSeedRunModeW with whatever SeedRunModeW already holds, whereas
        /// BtnCpldModeW_Click sets it to 0 first.
        /// </summary>
        private void btnSeedRunModeW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetSeedRunModeW = true;
        }
    }
}
