// Stand-in for the control processor's runtime (Crestron.Logos.SplusLibrary): the SIMPL+ built-in
// functions. Times are in hundredths of a second and string positions count from 1.
using System;
using System.Threading;
using System.Threading.Tasks;
using Crestron.Logos.SplusObjects;
using Crestron.SimplSharp;

namespace Crestron.Logos.SplusLibrary
{
    public static class Functions
    {
        public static int BoolToInt(bool value) { return value ? 1 : 0; }
        public static bool TestForTrue(int value) { return value != 0; }
        public static bool TestForTrue(bool value) { return value; }
        public static int Not(int value) { return value == 0 ? 1 : 0; }

        /// <summary>Blocks the calling handler for time hundredths of a second.</summary>
        public static void Delay(int time) { Thread.Sleep(time * 10); }

        /// <summary>Sets output to 1 and back to 0 time hundredths of a second later, without blocking.</summary>
        public static void Pulse(int time, DigitalOutput output)
        {
            output.Value = 1;
            Task.Delay(time * 10).ContinueWith(t => output.Value = 0);
        }

        /// <summary>1-based position of the changed element inside its array.</summary>
        public static int GetLastModifiedArrayIndex(SignalEventArgs args)
        {
            return (int)(args.Signal.Number - args.Signal.ArrayBase + 1);
        }

        public static void SetArray(InOutArray<DigitalOutput> array, ushort value) { SetArray(array, 1, value); }

        /// <summary>Writes value to every element from the given index on (0 and 1 both mean all).</summary>
        public static void SetArray(InOutArray<DigitalOutput> array, int fromIndex, ushort value)
        {
            for (int i = Math.Max(fromIndex, 1); i <= array.Count; i++) array[i].Value = value;
        }

        /// <summary>1-based position of needle in haystack, or 0.</summary>
        public static int Find(CrestronString needle, CrestronString haystack)
        {
            return haystack.ToString().IndexOf(needle.ToString(), StringComparison.Ordinal) + 1;
        }

        public static CrestronString Left(CrestronString source, int count)
        {
            string text = source.ToString();
            return text.Substring(0, Math.Max(0, Math.Min(count, text.Length)));
        }

        public static int Length(CrestronString source) { return source.ToString().Length; }

        /// <summary>The last count characters.</summary>
        public static CrestronString Right(CrestronString source, int count)
        {
            string text = source.ToString();
            return text.Substring(text.Length - Math.Max(0, Math.Min(count, text.Length)));
        }

        /// <summary>The time as HH:MM:SS, 24 hour.</summary>
        public static string Time() { return DateTime.Now.ToString("HH:mm:ss"); }

        /// <summary>Format 3 is YYYY/MM/DD.</summary>
        public static string Date(int format)
        {
            if (format != 3) throw new NotSupportedException("Date format " + format);
            return DateTime.Now.ToString("yyyy'/'MM'/'dd");
        }

        public static string ToString(SimplSharpString value) { return value.ToString(); }
    }
}
