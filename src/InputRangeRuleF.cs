/*
 * WPF validation rule that accepts text only if it parses as a float within the inclusive range
 * Min to Max. Both bounds default to 0, so until they are set only zero passes.
 */
using System;
using System.Windows.Controls;

namespace selvovel
{
    public class InputRangeRuleF : ValidationRule
    {
        private float m_fMin=0;
        private float m_fMax=0;
        
        public InputRangeRuleF()
        {
        }

        public float Min
        {
            get { return m_fMin; }
            set { m_fMin = value; }
        }

        public float Max
        {
            get { return m_fMax; }
            set { m_fMax = value; }
        }

        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            float num=0;
            
            try
            {
                // Empty text skips parsing and leaves num at 0, so it passes only when 0 lies in
                // the range. Null or non-string input throws here and is reported as invalid by
                // the catch.
                if (((string)value).Length > 0)
                {
                    num = float.Parse((string)value);
                }
            }
            catch (Exception e)
            {
                return new ValidationResult(false, "输入不正确" + e.Message);
            }

            if ((num < m_fMin) || (num > m_fMax))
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
