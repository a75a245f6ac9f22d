/*
 * Builds the seed settings page. The constructor reads per-field min/max limits from an XML file,
 * then binds eleven text boxes to writable properties of the shared MainWindow.ls object, with a
 * range rule on each, so a value reaches ls only when it passes its rule as the box loses focus.
 * The click handlers mostly raise a Set… or B… flag on ls, sometimes after writing a value first.
 * The move and zero handlers act only while MainWindow.m_muSet is muIdle.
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
    public partial class PageSeed : Page
    {
        public PageSeed()
        {
            InitializeComponent();

            // DataContext serves the XAML's own bindings; the bindings built below name ls again
            // as their explicit Source, which takes precedence over DataContext.
            this.DataContext = MainWindow.ls;//设置数据源

            XmlDocument doc = new XmlDocument();
            // A null resolver keeps the loader from fetching external DTDs or entities referenced
            // by the file.
            doc.XmlResolver = null;

            // The relative name is resolved against the process's current directory; a missing or
            // malformed file throws here and the page is not constructed.
            doc.Load("FrequencyToBurst.xml");
            string sRNode = @"/FreqToBur/LimitRange/SEED/Range";
            // Range nodes come back in document order, and that order alone decides which limit
            // goes to which field below: 0 Ild1, 1 Ild2, 2–4 Tld1–Tld3, 5 picking ratio M, 6 pulse
            // width, 7 pulse delay, 8 RF level, 9 picking ratio N, 10 burst adjust. With fewer
            // than eleven nodes, a later index throws ArgumentOutOfRangeException.
            XmlNodeList xnl = doc.SelectNodes(sRNode);
            List<int> iCfgMinValue = new List<int>();
            List<int> iCfgMaxValue = new List<int>();
            foreach (XmlNode xn in xnl)
            {
                // Each Range needs both min and max attributes holding integers; a missing
                // attribute gives a NullReferenceException and non-numeric text a FormatException.
                // Both lists grow together, so index i pairs the min and max of the same node.
                iCfgMinValue.Add(Convert.ToInt32(xn.Attributes["min"].Value));
                iCfgMaxValue.Add(Convert.ToInt32(xn.Attributes["max"].Value));
            }

            //ILD1
            ///S 
            InputRangeRuleU uirIT1 = new InputRangeRuleU()
            {
                Min = iCfgMinValue[0],
                Max = iCfgMaxValue[0],
            };

            // With LostFocus, the text is checked and pushed to ls only when the box loses focus;
            // if the rule rejects it, the source property keeps its old value and the box shows a
            // validation error.
            Binding bindingIld1 = new Binding("Ild1SetW")
            {
                Source = MainWindow.ls,
                UpdateSourceTrigger = UpdateSourceTrigger.LostFocus,
            };
            //绑定数据验证规则
            bindingIld1.ValidationRules.Add(uirIT1);
            ///E
            txtIld1SetW.SetBinding(TextBox.TextProperty, bindingIld1);


            //ILD2
            ///S 
            InputRangeRuleU uirIT2 = new InputRangeRuleU()
            {
                Min = iCfgMinValue[1],
                Max = iCfgMaxValue[1],
            };


            Binding bindingIld2 = new Binding("Ild2SetW")
            {
                Source = MainWindow.ls,
                UpdateSourceTrigger = UpdateSourceTrigger.LostFocus,
            };
            //绑定数据验证规则
            bindingIld2.ValidationRules.Add(uirIT2);
            ///E
            txtIld2SetW.SetBinding(TextBox.TextProperty, bindingIld2);

            //TLD1
            //S
            InputRangeRuleF uirTT1 = new InputRangeRuleF()
            {
                Min = iCfgMinValue[2],
                Max = iCfgMaxValue[2],
            };

            Binding bindingTld1 = new Binding("Tld1SetW")
            {
                Source = MainWindow.ls,
                UpdateSourceTrigger = UpdateSourceTrigger.LostFocus,
            };
            //绑定数据验证规则
            bindingTld1.ValidationRules.Add(uirTT1);
            //E
            txtTld1SetW.SetBinding(TextBox.TextProperty, bindingTld1);

            //TLD2
            //S
            InputRangeRuleF uirTT2 = new InputRangeRuleF()
            {
                Min = iCfgMinValue[3],
                Max = iCfgMaxValue[3],
            };

            Binding bindingTld2 = new Binding("Tld2SetW")
            {
                Source = MainWindow.ls,
                UpdateSourceTrigger = UpdateSourceTrigger.LostFocus,
            };
            //绑定数据验证规则
            bindingTld2.ValidationRules.Add(uirTT2);
            //E
            txtTld2SetW.SetBinding(TextBox.TextProperty, bindingTld2);

            //TLD3
            //S
            InputRangeRuleF uirTT3 = new InputRangeRuleF()
            {
                Min = iCfgMinValue[4],
                Max = iCfgMaxValue[4],
            };

            Binding bindingTld3 = new Binding("Tld3SetW")
            {
                Source = MainWindow.ls,
                UpdateSourceTrigger = UpdateSourceTrigger.LostFocus,
            };
            //绑定数据验证规则
            bindingTld3.ValidationRules.Add(uirTT3);
            //E
            txtTld3SetW.SetBinding(TextBox.TextProperty, bindingTld3);

            //Picking Ratio
            //S
            InputRangeRuleU uirPPST = new InputRangeRuleU()
            {
                Min = iCfgMinValue[9],
                Max = iCfgMaxValue[9],
            };

            // Picking ratio N takes limit index 9, out of sequence with its neighbours; the M
            // ratio below takes index 5.
            Binding bindingPPS = new Binding("PpkPickingRatioNW")
            {
                Source = MainWindow.ls,
                UpdateSourceTrigger = UpdateSourceTrigger.LostFocus,
            };
            //绑定数据验证规则
            bindingPPS.ValidationRules.Add(uirPPST);
            //E
            txtPickRatioNSetW.SetBinding(TextBox.TextProperty, bindingPPS);

            InputRangeRuleU uirPPST2 = new InputRangeRuleU()
            {
                Min = iCfgMinValue[5],
                Max = iCfgMaxValue[5],
            };

            Binding bindingPPS2 = new Binding("PpkPickingRatioMW")
            {
                Source = MainWindow.ls,
                UpdateSourceTrigger = UpdateSourceTrigger.LostFocus,
            };
            //绑定数据验证规则
            bindingPPS2.ValidationRules.Add(uirPPST2);
            //E
            txtPickRatioMSetWS.SetBinding(TextBox.TextProperty, bindingPPS2);

            InputRangeRuleU uirPPST3 = new InputRangeRuleU()
            {
                Min = iCfgMinValue[6],
                Max = iCfgMaxValue[6],
            };

            Binding bindingPPS3 = new Binding("PpkPulseWidthW")
            {
                Source = MainWindow.ls,
                UpdateSourceTrigger = UpdateSourceTrigger.LostFocus,
            };
            //绑定数据验证规则
            bindingPPS3.ValidationRules.Add(uirPPST3);
            //E
            txtPulseWidthSetW.SetBinding(TextBox.TextProperty, bindingPPS3);

            InputRangeRuleU uirPPST4 = new InputRangeRuleU()
            {
                Min = iCfgMinValue[7],
                Max = iCfgMaxValue[7],
            };

            Binding bindingPPS4 = new Binding("PpkPulseDelayW")
            {
                Source = MainWindow.ls,
                UpdateSourceTrigger = UpdateSourceTrigger.LostFocus,
            };
            //绑定数据验证规则
            bindingPPS4.ValidationRules.Add(uirPPST4);
            //E
            txtPulseDelaySetW.SetBinding(TextBox.TextProperty, bindingPPS4);

            InputRangeRuleU uirPPST5 = new InputRangeRuleU()
            {
                Min = iCfgMinValue[8],
                Max = iCfgMaxValue[8],
            };

            Binding bindingPPS5 = new Binding("PpkRfLevelW")
            {
                Source = MainWindow.ls,
                UpdateSourceTrigger = UpdateSourceTrigger.LostFocus,
            };
            //绑定数据验证规则
            bindingPPS5.ValidationRules.Add(uirPPST5);
            //E
            txtRfPwrSetW.SetBinding(TextBox.TextProperty, bindingPPS5);

            //SeedBurstAdjW
            //S
            InputRangeRuleU uirSBAdj = new InputRangeRuleU()
            {
                Min = iCfgMinValue[10],
                Max = iCfgMaxValue[10],
            };

            Binding bindingSBAdj = new Binding("SeedBurstAdjW")
            {
                Source = MainWindow.ls,
                UpdateSourceTrigger = UpdateSourceTrigger.LostFocus,
            };
            //绑定数据验证规则
            bindingSBAdj.ValidationRules.Add(uirSBAdj);
            //E
            txtBurstAdjW.SetBinding(TextBox.TextProperty, bindingSBAdj);
        }

        private void BtnMoveF_Click(object sender, RoutedEventArgs e)
        {
            // The flag is raised only when MainWindow.m_muSet equals muIdle; in any other state
            // the click is dropped without any message, and the same check guards the other move
            // and zero buttons.
            if (MainWindow.m_muSet == MoveUpdate.muIdle)
            {
                MainWindow.ls.BMoveF = true;
            }
        }

        private void BtnMoveB_Click(object sender, RoutedEventArgs e)
        {
            if (MainWindow.m_muSet == MoveUpdate.muIdle)
            {
                MainWindow.ls.BMoveB = true;
            }
        }

        private void BtnMicroMoveSetP_Click(object sender, RoutedEventArgs e)
        {
            if (MainWindow.m_muSet == MoveUpdate.muIdle)
            {
                MainWindow.ls.BMicroMoveF = true;
            }
        }

        private void BtnMicroMoveSetN_Click(object sender, RoutedEventArgs e)
        {
            if (MainWindow.m_muSet == MoveUpdate.muIdle)
            {
                MainWindow.ls.BMicroMoveB = true;
            }
        }

        private void BtnMotorStaW_Click(object sender, RoutedEventArgs e)
        {
            // Packs the motor index into the high byte and the valid flag, as 1 or 0, into the low
            // byte: index 3 with valid true gives (3 << 8) + 1 = 769, 0x0301. The cast to ushort
            // keeps only the low 16 bits if the sum is larger. The word is written before
            // SetMotorSta is raised.
            MainWindow.ls.MotorStaW = (ushort)((MainWindow.ls.MotorStaIndx << 8) + System.Convert.ToUInt16(MainWindow.ls.MotorStaValid));
            MainWindow.ls.SetMotorSta = true;
        }

        private void BtnMotorZero_Click(object sender, RoutedEventArgs e)
        {
            if(MainWindow.m_muSet == MoveUpdate.muIdle)
            { 
                MainWindow.ls.BMotorZero = true;
            }

        }

        private void BtnSysStart_Click(object sender, RoutedEventArgs e)
        {
            // Power on and off share one pattern: PwrW is set to 1 or 0, then SetPwr is raised;
            // unlike the move buttons, neither checks m_muSet.
            MainWindow.ls.PwrW = 1;
            MainWindow.ls.SetPwr = true;
        }

        private void BtnSysClose_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.PwrW = 0;
            MainWindow.ls.SetPwr = true;
        }

        private void BtnIld1SetW_Click(object sender, RoutedEventArgs e)
        {
            // Like the handlers that follow, this only raises a flag on ls; the value was already
            // stored by the binding when its box lost focus, provided it passed its range rule.
            MainWindow.ls.SetIld1SetW = true;
        }

        private void BtnIld2SetW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetIld2SetW = true;
        }

        private void BtnTld1SetW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetTld1SetW = true;
        }

        private void BtnTld2SetW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetTld2SetW = true;
        }

        private void BtnTld3SetW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetTld3SetW = true;
        }


        private void BtnPpkSetW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetPpkMode = true;
        }

        private void BtnFreqSetW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetPpkLaserFreq = true;
        }

        private void BtnPickRatioSetNW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetPpkPickingRatioN = true;
        }

        private void BtnPickRatioMSetW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetPpkPickingRatioMS = true;
        }

        private void BtnPulseWidthSetW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetPpkPulseWidth = true;
        }

        private void BtnPulseDelaySetW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetPpkPulseDelay = true;
        }

        private void BtnRfPwrSetW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetPpkRfLevel = true;
        }

        private void BtnPpkSave_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.PpkSave = true;
        }


        private void AppendPage_Click(object sender, RoutedEventArgs e)
        {
            // Toggles between 600 and 660; any height other than 600 becomes 600.
            if (this.Height == 600)
                this.Height = 660;
            else
                this.Height = 600;
        }
          private void AppendPage_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            // Always reports the command as executable.
            e.CanExecute = true;
        }

        private void AppendPage_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            // Passes null for the event args; AppendPage_Click reads neither argument.
            AppendPage_Click(this, null);
        }

        private void BtnLightOpen_Click(object sender, RoutedEventArgs e)
        {
            // Writes 1023 straight to the RF level property before raising SetPpkRfLevel, so the
            // range rule on txtRfPwrSetW, which only checks typed text, is not applied; the close
            // button writes 0 the same way.
            MainWindow.ls.PpkRfLevelW = 1023;
            MainWindow.ls.SetPpkRfLevel = true;
        }

        private void BtnLightClose_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.PpkRfLevelW = 0;
            MainWindow.ls.SetPpkRfLevel = true;
        }

        private void BtnDeiceMode_Click(object sender, RoutedEventArgs e)
        {
            // Writes the inverse of the read-back DeviceMode, not of DeviceModeW, so until
            // DeviceMode itself changes, repeated clicks request the same value.
            MainWindow.ls.DeviceModeW = !MainWindow.ls.DeviceMode;
            MainWindow.ls.SetDeviceModeW = true;
        }

        private void btnSeedTypeW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetSeedType = true;
        }

        private void btnSeedRunModeW_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ls.SetSeedRunModeW = true;
        }

        private void btnBurstAdjW_Click(object sender, RoutedEventArgs e)
        {
            // The value sent comes from txtBurstAdjW through the SeedBurstAdjW binding, limited by
            // config index 10.
            MainWindow.ls.SetBurstAdjW = true;
        }
    }
}
