/*
 * Applies the same inclusive range check as the float rule, but to unsigned 16-bit input, so
 * negative numbers, fractions and values above 65535 fail during parsing before the range check.
 */
using System;
using System.Windows.Controls;

namespace selvovel
{
    public class InputRangeRuleU : ValidationRule
    {
        private UInt16 m_uMin=0;
        private UInt16 m_uMax=0;

        public InputRangeRuleU()
        {
        }

        public float Min
        {
            get { return m_uMin; }
            // The float is cast to UInt16, which drops any fraction: setting 2.9 stores 2, and the
            // getter then returns 2.
            set { m_uMin = (UInt16)value; }
        }

        public float Max
        {
            get { return m_uMax; }
            set { m_uMax = (UInt16)value; }
        }

        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            UInt16 num=0;

            try
            {
                if (((string)value).Length > 0)
                {
                    // Empty text leaves num at 0, which passes only if Min is 0.
                    num = UInt16.Parse((string)value);
                }
            }
            catch (Exception e)
            {
                return new ValidationResult(false, "输入不正确" + e.Message);
            }

            if ((num < m_uMin) || (num > m_uMax))
            {
                return new ValidationResult(false, "请输入 " + this.Min.ToString() + " ~ " + this.Max.ToString() + "之间的数值！");
            }
            else
            {
                return new ValidationResult(true, null);
            }
        }
    }
}
