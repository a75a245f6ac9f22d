/*
 * Holds one alarm's text, when it appeared and was eliminated, and whether it is eliminated.
 */
using System;

namespace selvovel
{
    public class AlarmMessage
    {
        public String Message { get; set; }
        public DateTime Appeared { get; set; }
        public DateTime Eliminated { get; set; }
        public bool IsEliminated { get; set; }
    }// class AlarmMessage
}
