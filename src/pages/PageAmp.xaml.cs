/*
 * Code-behind for a WPF page that edits amplifier and motor settings held on MainWindow.ls. The
 * constructor points several panels' DataContext at that object and reads numeric limits from
 * FrequencyToBurst.xml. It then binds each setting text box to a property of MainWindow.ls through
 * a range validation rule, and edits are pushed only when a box loses focus. The click handlers
 * write nothing themselves: each raises a Set… flag on MainWindow.ls, sometimes after storing a
 * fixed value first. The two Tk write buttons share a one-time password prompt, and the motor move
 * buttons act only while MainWindow.m_muSet is muIdle.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Xml;

namespace selvovel.pages
{
    /// <summary>
    /// PageAmp.xaml 的交互逻辑
    /// </summary>
    public partial class PageAmp : Page
    {
        /// <summary>
        /// True until the first click on either Tk write button; both handlers share it, so the
        /// password dialog appears at most once per page instance.
        /// </summary>
        bool clicktk1 = true;
        public PageAmp()
        {
            InitializeComponent();

            // These panels take their XAML bindings from the same object that the code bindings
            // below use as an explicit Source, so both kinds of binding read and write one shared
            // instance.
            this.stPnlMain.DataContext = MainWindow.ls;
            this.btnSwitch.DataContext = MainWindow.ls;
            this.spPwr.DataContext = MainWindow.ls;
            this.spTemp.DataContext = MainWindow.ls;
            this.spTempRange.DataContext = MainWindow.ls;
            this.grdErrMsg.DataContext = MainWindow.ls;

            #region 设置按钮绑定
            // Limits are read from this file each time the page is constructed. Load resolves the
            // relative name against the process's current directory and throws if the file is
            // absent or malformed, so the page cannot be built without it.
            XmlDocument doc = new XmlDocument();
            // With no resolver, external resources that the XML refers to, such as a DTD, are not
            // fetched during Load.
            doc.XmlResolver = null;
            doc.Load("FrequencyToBurst.xml");

            // Each matching Range element adds one min and one max in document order, so list
            // index n belongs to the (n+1)th Range element; index 0 is never read here.
            string src = "/FreqToBur/LimitRange/AMP/Range";
            XmlNodeList xnl = doc.SelectNodes(src);
            List<int> iCfgMinValue = new List<int>();
            List<int> iCfgMaxValue = new List<int>();

            // Every Range must have integer min and max attributes: a missing attribute or
            // non-numeric text makes the indexer or Convert throw, and the constructor fails.
            foreach (XmlNode xn in xnl)
            {
                iCfgMinValue.Add(Convert.ToInt32(xn.Attributes["min"].Value));
                iCfgMaxValue.Add(Convert.ToInt32(xn.Attributes["max"].Value));
            }

            // Indices 2 through 6 bound Idi1 to Idi5 in turn. For example, if the fourth Range
            // element reads min="0" max="100", the Idi2 box accepts 0 through 100.
            InputRangeRuleF AmpIdi1SW = new InputRangeRuleF() { Min = iCfgMinValue[2], Max = iCfgMaxValue[2] };
            // With LostFocus, the typed text is validated and copied into MainWindow.ls only when
            // the box loses focus. A value the rule rejects is not written to the source, so the
            // property keeps its earlier value.
            Binding bd1SW = new Binding("AmpIdi1SetW") { Source = MainWindow.ls, UpdateSourceTrigger = UpdateSourceTrigger.LostFocus };
            bd1SW.ValidationRules.Add(AmpIdi1SW);
            this.txtIdi1SetW.SetBinding(TextBox.TextProperty, bd1SW);

            InputRangeRuleF AmpIdi2SW = new InputRangeRuleF() { Min = iCfgMinValue[3], Max = iCfgMaxValue[3] };
            Binding bd2SW = new Binding("AmpIdi2SetW") { Source = MainWindow.ls, UpdateSourceTrigger = UpdateSourceTrigger.LostFocus };
            bd2SW.ValidationRules.Add(AmpIdi2SW);
            this.txtIdi2SetW.SetBinding(TextBox.TextProperty, bd2SW);

            InputRangeRuleF AmpIdi3SW = new InputRangeRuleF() { Min = iCfgMinValue[4], Max = iCfgMaxValue[4] };
            Binding bd3SW = new Binding("AmpIdi3SetW") { Source = MainWindow.ls, UpdateSourceTrigger = UpdateSourceTrigger.LostFocus };
            bd3SW.ValidationRules.Add(AmpIdi3SW);
            this.txtIdi3SetW.SetBinding(TextBox.TextProperty, bd3SW);

            InputRangeRuleF AmpIdi4SW = new InputRangeRuleF() { Min = iCfgMinValue[5], Max = iCfgMaxValue[5] };
            Binding bd4SW = new Binding("AmpIdi4SetW") { Source = MainWindow.ls, UpdateSourceTrigger = UpdateSourceTrigger.LostFocus };
            bd4SW.ValidationRules.Add(AmpIdi4SW);
            this.txtIdi4SetW.SetBinding(TextBox.TextProperty, bd4SW);

            InputRangeRuleF AmpIdi5SW = new InputRangeRuleF() { Min = iCfgMinValue[6], Max = iCfgMaxValue[6] };
            Binding bd5SW = new Binding("AmpIdi5SetW") { Source = MainWindow.ls, UpdateSourceTrigger = UpdateSourceTrigger.LostFocus };
            bd5SW.ValidationRules.Add(AmpIdi5SW);
            this.txtIdi5SetW.SetBinding(TextBox.TextProperty, bd5SW);

            // Fixed bounds rather than configured ones. This same rule instance also checks the
            // Tla maximum below, so changing it changes both boxes.
            InputRangeRuleF AmpTevMaxW = new InputRangeRuleF() { Min = 10, Max = 60 };
            Binding bd1TW = new Binding("AmpTevMaxW") { Source = MainWindow.ls, UpdateSourceTrigger = UpdateSourceTrigger.LostFocus };
            bd1TW.ValidationRules.Add(AmpTevMaxW);
            this.txtTevMaxW.SetBinding(TextBox.TextProperty, bd1TW);

            // One rule built from index 7 validates both the Tk1 maximum and the Tk1 value, so
            // both boxes accept the same range. Tk2 below follows the same pattern with index 8.
            Binding bd1TK1W = new Binding("AmpTk1MaxW") { Source = MainWindow.ls, UpdateSourceTrigger = UpdateSourceTrigger.LostFocus };
            InputRangeRuleF AmpTk1MaxW = new InputRangeRuleF() { Min = iCfgMinValue[7], Max = iCfgMaxValue[7] };
            bd1TK1W.ValidationRules.Add(AmpTk1MaxW);
            this.txtTk1MaxW.SetBinding(TextBox.TextProperty, bd1TK1W);
            Binding bd1TK12W = new Binding("AmpTk1W") { Source = MainWindow.ls, UpdateSourceTrigger = UpdateSourceTrigger.LostFocus };
            bd1TK12W.ValidationRules.Add(AmpTk1MaxW);
            this.txtTk1W.SetBinding(TextBox.TextProperty, bd1TK12W);

            Binding bd1TK2W = new Binding("AmpTk2MaxW") { Source = MainWindow.ls, UpdateSourceTrigger = UpdateSourceTrigger.LostFocus };
            InputRangeRuleF AmpTk2MaxW = new InputRangeRuleF() { Min = iCfgMinValue[8], Max = iCfgMaxValue[8] };
            bd1TK2W.ValidationRules.Add(AmpTk2MaxW);
            this.txtTk2MaxW.SetBinding(TextBox.TextProperty, bd1TK2W);
            Binding bd1TK22W = new Binding("AmpTk2W") { Source = MainWindow.ls, UpdateSourceTrigger = UpdateSourceTrigger.LostFocus };
            bd1TK22W.ValidationRules.Add(AmpTk2MaxW);
            this.txtTk2W.SetBinding(TextBox.TextProperty, bd1TK22W);

            Binding bd1_TLAW = new Binding("AmpTlaMaxW") { Source = MainWindow.ls, UpdateSourceTrigger = UpdateSourceTrigger.LostFocus };
            bd1_TLAW.ValidationRules.Add(AmpTevMaxW);
            this.txtTlaMaxW.SetBinding(TextBox.TextProperty, bd1_TLAW);

            // One 15–60 rule instance is shared by all fourteen Tld boxes, seven maxima and seven
            // minima.
            InputRangeRuleF AmpTLDnW = new InputRangeRuleF() { Min = 15, Max = 60 };

            // Array order must match the property numbers: position i-1 is bound to AmpTld{i}MaxW,
            // so with i running 1 to 7, txtTld3MaxW gets AmpTld3MaxW.
            TextBox[] TLDMaxW = new TextBox[7] { txtTld1MaxW, txtTld2MaxW, txtTld3MaxW, txtTld4MaxW, txtTld5MaxW, txtTld6MaxW, txtTld7MaxW };
            for (int i = 1; i < 8; i++)
            {
                // {0:D} prints the integer without padding, so i = 7 gives "AmpTld7MaxW".
                string strTLDMaxW = string.Format("AmpTld{0:D}MaxW", i);
                Binding TLDnW = new Binding(strTLDMaxW) { Source = MainWindow.ls, UpdateSourceTrigger = UpdateSourceTrigger.LostFocus };
                TLDnW.ValidationRules.Add(AmpTLDnW);
                TLDMaxW[i - 1].SetBinding(TextBox.TextProperty, TLDnW);
            }

            // Same scheme as the maxima, using the Min properties and the same shared rule.
            TextBox[] TLDMinW = new TextBox[7] { txtTld1MinW, txtTld2MinW, txtTld3MinW, txtTld4MinW, txtTld5MinW, txtTld6MinW, txtTld7MinW };
            for (int i = 1; i < 8; i++)
            {
                string strTLDMinW = string.Format("AmpTld{0:D}MinW", i);
                Binding TLDnW = new Binding(strTLDMinW) { Source = MainWindow.ls, UpdateSourceTrigger = UpdateSourceTrigger.LostFocus };
                TLDnW.ValidationRules.Add(AmpTLDnW);
                TLDMinW[i - 1].SetBinding(TextBox.TextProperty, TLDnW);
            }

            // Index 1 bounds the RF level. It uses the other rule type, InputRangeRuleU, as the
            // motor inputs below do.
            InputRangeRuleU AmpRfLevelW = new InputRangeRuleU() { Min = iCfgMinValue[1], Max = iCfgMaxValue[1] };
            Binding bdRfLevelW = new Binding("AmpRfLevelW") { Source = MainWindow.ls, UpdateSourceTrigger = UpdateSourceTrigger.LostFocus };
            bdRfLevelW.ValidationRules.Add(AmpRfLevelW);
            this.txtAmpRfLeveW.SetBinding(TextBox.TextProperty, bdRfLevelW);


            // Indices 9 and 10 need at least eleven Range elements. With fewer, the indexing
            // throws, the empty catch skips any binding not yet made, and the page still loads;
            // with ten elements Pul is bound but Point is not. Earlier lines read up to index 8
            // outside any try, so at least nine Range elements are needed for construction to
            // succeed.
            try
            {
                InputRangeRuleU MotorPulW = new InputRangeRuleU() { Min = iCfgMinValue[9], Max = iCfgMaxValue[9] };
                Binding bdrfMotorPulW = new Binding("Pul") { Source = MainWindow.ls, UpdateSourceTrigger = UpdateSourceTrigger.LostFocus };
                bdrfMotorPulW.ValidationRules.Add(MotorPulW);
                this.txtPulW.SetBinding(TextBox.TextProperty, bdrfMotorPulW);

                InputRangeRuleU MotorSetPointW = new InputRangeRuleU() { Min = iCfgMinValue[10], Max = iCfgMaxValue[10] };
                Binding bdrfMotorSetPointW = new Binding("Point") { Source = MainWindow.ls, UpdateSourceTrigger = UpdateSourceTrigger.LostFocus };
                bdrfMotorSetPointW.ValidationRules.Add(MotorSetPointW);
                this.txtMotorPointW.SetBinding(TextBox.TextProperty, bdrfMotorSetPointW);
            }
            catch (Exception)
            {
            }

            #endregion 设置按钮绑定
        }
        #region 设置参数写入

        #region AMP设置
        /// <summary>
        /// Like most handlers here, this only raises a request flag on MainWindow.ls. The value
        /// involved is whatever the bound text box last pushed on losing focus.
        /// </summary>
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

        private void BtnIdi6SetW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetAmpIdi6W = true;
        }

        private void BtnIdi7SetW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetAmpIdi7W = true;
        }

        /// <summary>
        /// Requests the Tk1 maximum write; unlike the Tk1 value button, it has no password step.
        /// </summary>
        private void BtnTk1MaxW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetAmpTk1MaxW = true;
        }

        private void BtnTk2MaxW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetAmpTk2MaxW = true;
        }
        /// <summary>
        /// On the first Tk write from this page, opens the modal password dialog. ShowDialog blocks
        /// until the dialog closes; then the verify-code state is set to WaitforWriteDone and the
        /// entered password is stored. SetAmpTk1W is raised on every click, after the dialog on the
        /// first one.
        /// </summary>
        private void BtnTk1W_Click(object sender, RoutedEventArgs e)
        {
            if (clicktk1)
            {
                clicktk1 = false;
                PasswordVerification pv = new PasswordVerification();
                pv.Title = "TK Password Verification";
                pv.ShowDialog();
                MainWindow.ls.VerifyCodeStateClearTK = VerifyCodeState.WaitforWriteDone;
                MainWindow.ls.VerifyCodeClearTK = pv.PassWord;
            }
            MainWindow.ls.SetAmpTk1W = true;
        }

        /// <summary>
        /// Shares clicktk1 with the Tk1 handler, so the prompt shown for either Tk write is not
        /// shown again for the other during the life of the page.
        /// </summary>
        private void BtnTk2W_Click(object sender, RoutedEventArgs e)
        {
            if (clicktk1)
            {
                clicktk1 = false;
                PasswordVerification pv = new PasswordVerification();
                pv.Title = "TK Password Verification";
                pv.ShowDialog();
                MainWindow.ls.VerifyCodeStateClearTK = VerifyCodeState.WaitforWriteDone;
                MainWindow.ls.VerifyCodeClearTK = pv.PassWord;
            }
            MainWindow.ls.SetAmpTk2W = true;
        }

        private void BtnIdiMaxW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetIdiMaxW = true;
        }

        private void BtnTevMaxW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetAmpTevMaxW = true;
        }

        private void BtnTlaSetW_Click(object sender, RoutedEventArgs e)
        {

        }

        private void BtnTlaMaxW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetAmpTlaMaxW = true;
        }

        private void BtnTld1MinW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetAmpTld1MinW = true;
        }

        private void BtnTld2MinW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetAmpTld2MinW = true;
        }

        private void BtnTld3MinW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetAmpTld3MinW = true;
        }

        private void BtnTld4MinW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetAmpTld4MinW = true;
        }

        private void BtnTld5MinW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetAmpTld5MinW = true;
        }

        private void BtnTld6MinW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetAmpTld6MinW = true;
        }

        private void BtnTld7MinW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetAmpTld7MinW = true;
        }

        private void BtnTld1MaxW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetAmpTld1MaxW = true;
        }

        private void BtnTld2MaxW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetAmpTld2MaxW = true;
        }

        private void BtnTld3MaxW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetAmpTld3MaxW = true;
        }

        private void BtnTld4MaxW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetAmpTld4MaxW = true;
        }

        private void BtnTld5MaxW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetAmpTld5MaxW = true;
        }

        private void BtnTld6MaxW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetAmpTld6MaxW = true;
        }

        private void BtnTld7MaxW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetAmpTld7MaxW = true;
        }

        private void Dio_Click(object sender, RoutedEventArgs e)
        {

        }

        private void QsExt_Click(object sender, RoutedEventArgs e)
        {

        }

        private void Qs_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetQs = true;
        }

        private void Sht_Click(object sender, RoutedEventArgs e)
        {

        }

        private void btnRst_Click(object sender, RoutedEventArgs e)
        {
        }

        private void BtnFpsW_Click(object sender, RoutedEventArgs e)
        {

        }

        private void BtnFplW_Click(object sender, RoutedEventArgs e)
        {

        }

        private void BtnGateModeW_Click(object sender, RoutedEventArgs e)
        {

        }

        private void BtnModuSelW_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Move requests are raised only while MainWindow.m_muSet equals MoveUpdate.muIdle. A click
        /// at any other time is dropped, not queued.
        /// </summary>
        private void BtnMoveF_Click(object sender, RoutedEventArgs e)
        {
            if (MainWindow.m_muSet == MoveUpdate.muIdle)
            {
                MainWindow.ls.BAmpMoveF = true;
            }
        }

        private void BtnMoveB_Click(object sender, RoutedEventArgs e)
        {
            if (MainWindow.m_muSet == MoveUpdate.muIdle)
            {
                MainWindow.ls.BAmpMoveB = true;
            }
        }

        /// <summary>
        /// Uses the same idle gate as the move buttons.
        /// </summary>
        private void BtnMotorZero_Click(object sender, RoutedEventArgs e)
        {
            if (MainWindow.m_muSet == MoveUpdate.muIdle)
            {
                MainWindow.ls.BAmpMotorZero = true;
            }
        }

        /// <summary>
        /// The micro-move buttons use the same idle check: P raises the forward flag and N the
        /// backward one.
        /// </summary>
        private void BtnMicroMoveSetP_Click(object sender, RoutedEventArgs e)
        {
            if (MainWindow.m_muSet == MoveUpdate.muIdle)
            {
                MainWindow.ls.BAmpMicroMoveF = true;
            }
        }

        private void BtnMicroMoveSetN_Click(object sender, RoutedEventArgs e)
        {
            if (MainWindow.m_muSet == MoveUpdate.muIdle)
            {
                MainWindow.ls.BAmpMicroMoveB = true;
            }
        }

        /// <summary>
        /// Raises the motor-state write with the current AmpMotorStaW. btnUV, btnGR and btnIR
        /// instead store a fixed value first.
        /// </summary>
        private void BtnMotorStaW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetAmpMotorSta = true;
        }
        /// <summary>
        /// AmpPwrW is assigned before SetAmpPwr is raised. Start and close differ only in that
        /// value, true or false.
        /// </summary>
        private void BtnSysStart_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.AmpPwrW = true;
            MainWindow.ls.SetAmpPwr = true;
        }

        private void BtnSysClose_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.AmpPwrW = false;
            MainWindow.ls.SetAmpPwr = true;
        }
        #endregion

        #region 预留

        /// <summary>
        /// Toggles the page height between 600 and 660. Any other height, including the unset
        /// default NaN, which never equals 600, becomes 600. e is never read, which is why the
        /// Executed handler can pass null.
        /// </summary>
        private void AppendPage_Click(object sender, CanExecuteRoutedEventArgs e)
        {
            if (this.Height == 600)
                this.Height = 660;
            else
                this.Height = 600;
        }
        /// <summary>
        /// The command is always enabled.
        /// </summary>
        private void AppendPage_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        /// <summary>
        /// Sends the command to the height toggle, with this page as sender.
        /// </summary>
        private void AppendPage_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            AppendPage_Click(this, null);
        }

        #endregion

        /// <summary>
        /// The seven Idi maximum and seven Idi minimum buttons below each raise their own flag
        /// only; no value is assigned here.
        /// </summary>
        private void BtnIdi1MaxW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetAmpIdi1MaxW = true;
        }

        private void BtnIdi2MaxW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetAmpIdi2MaxW = true;
        }

        private void BtnIdi3MaxW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetAmpIdi3MaxW = true;
        }

        private void BtnIdi4MaxW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetAmpIdi4MaxW = true;
        }

        private void BtnIdi5MaxW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetAmpIdi5MaxW = true;
        }

        private void BtnIdi6MaxW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetAmpIdi6MaxW = true;
        }

        private void BtnIdi7MaxW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetAmpIdi7MaxW = true;
        }

        private void BtnIdi1MinW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetAmpIdi1MinW = true;
        }

        private void BtnIdi2MinW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetAmpIdi2MinW = true;
        }

        private void BtnIdi3MinW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetAmpIdi3MinW = true;
        }

        private void BtnIdi4MinW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetAmpIdi4MinW = true;
        }

        private void BtnIdi5MinW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetAmpIdi5MinW = true;
        }

        private void BtnIdi6MinW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetAmpIdi6MinW = true;
        }

        private void BtnIdi7MinW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetAmpIdi7MinW = true;
        }

        /// <summary>
        /// The selected position in the combo box becomes the mode value, so the list order defines
        /// the mode numbers: the first item stores 0 and the third stores 2.
        /// </summary>
        private void BtnCpldModeW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.AmpCpldModeW = (ushort)cmbCpldModeW.SelectedIndex;
            MainWindow.ls.SetAmpCpldMode = true;
        }

        /// <summary>
        /// Only the flag is raised; no value is assigned here.
        /// </summary>
        private void BtnAmpPwrModeW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetAmpPwrMode = true;
        }

        /// <summary>
        /// Raises the RF level write. The value is the one last pushed from txtAmpRfLeveW after
        /// passing the index-1 range rule.
        /// </summary>
        private void BtnAmpRfLevelW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetAmpRfLevel = true;
        }

        /// <summary>
        /// Stores fixed mode 2 through the same AmpCpldModeW and SetAmpCpldMode pair as the
        /// combo-box write, so it replaces whatever the combo box last stored; the open button
        /// below uses 3.
        /// </summary>
        private void BtnLightClose_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.AmpCpldModeW = 2;
            MainWindow.ls.SetAmpCpldMode = true;
        }

        private void BtnLightOpen_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.AmpCpldModeW = 3;
            MainWindow.ls.SetAmpCpldMode = true;
        }

        private void btnAmpGateModeW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetAmpGateMode = true;
        }

        /// <summary>
        /// Each of these three buttons stores a fixed AmpMotorStaW (0, 1 or 2) and then raises
        /// SetAmpMotorSta, the same flag BtnMotorStaW raises without setting a value.
        /// </summary>
        private void btnUV_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.AmpMotorStaW = 0;
            MainWindow.ls.SetAmpMotorSta = true;
        }

        private void btnGR_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.AmpMotorStaW = 1;
            MainWindow.ls.SetAmpMotorSta = true;
        }

        private void btnIR_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.AmpMotorStaW = 2;
            MainWindow.ls.SetAmpMotorSta = true;
        }


    }
    #endregion
}
