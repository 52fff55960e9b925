// Starts modules through the host example's class and records every line it prints.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Host;

namespace Tests
{
    public class HostRun : TextWriter
    {
        private readonly List<string> _lines = new List<string>();
        private readonly StringBuilder _current = new StringBuilder();
        public ModuleHost Host { get; private set; }

        public HostRun(params string[] args)
        {
            Host = new ModuleHost(this);
            Host.Start(args);
        }

        public override Encoding Encoding { get { return Encoding.UTF8; } }

        public override void Write(char value)
        {
            lock (_lines)
            {
                if (value == '\n')
                {
                    _lines.Add(_current.ToString().TrimEnd('\r'));
                    _current.Clear();
                    Monitor.PulseAll(_lines);
                }
                else _current.Append(value);
            }
        }

        /// <summary>Takes each printed line whole, so lines from several threads never mix.</summary>
        public override void WriteLine(string value)
        {
            lock (_lines)
            {
                _lines.Add(value);
                Monitor.PulseAll(_lines);
            }
        }

        /// <summary>Forgets the lines printed so far.</summary>
        public void Clear()
        {
            lock (_lines) _lines.Clear();
        }

        public string[] Lines
        {
            get { lock (_lines) return _lines.ToArray(); }
        }

        /// <summary>Applies each input line in turn ("NAME=value" or "sleep MS").</summary>
        public HostRun Send(params string[] lines)
        {
            foreach (string line in lines) Host.Apply(line);
            return this;
        }

        /// <summary>Pushes each named digital input: to 1, then back to 0.</summary>
        public HostRun Push(params string[] inputs)
        {
            foreach (string input in inputs) Send(input + "=1", input + "=0");
            return this;
        }

        /// <summary>Waits until the printed lines satisfy done, and returns them.</summary>
        public string[] WaitUntil(Func<string[], bool> done, int timeoutMs = 10000)
        {
            DateTime end = DateTime.UtcNow.AddMilliseconds(timeoutMs);
            lock (_lines)
            {
                while (true)
                {
                    string[] lines = _lines.ToArray();
                    if (done(lines)) return lines;
                    TimeSpan left = end - DateTime.UtcNow;
                    if (left <= TimeSpan.Zero) throw new TimeoutException("Not there in:\n" + string.Join("\n", lines));
                    Monitor.Wait(_lines, left);
                }
            }
        }

        /// <summary>Waits until a printed line matches, and returns it.</summary>
        public string WaitFor(Func<string, bool> match, int timeoutMs = 10000)
        {
            return WaitUntil(lines => lines.Any(match), timeoutMs).First(match);
        }

        public string WaitFor(string line, int timeoutMs = 10000)
        {
            return WaitFor(l => l == line, timeoutMs);
        }

        /// <summary>The last value written to an output, e.g. Last("RUNLOG.NVRPLAYSTRING").</summary>
        public string Last(string output)
        {
            string line = Lines.LastOrDefault(l => l.StartsWith(output + "=", StringComparison.Ordinal));
            return line == null ? null : line.Substring(output.Length + 1);
        }

        /// <summary>
        /// Waits until every output named with part that went to 1 since Clear is back at 0, and
        /// returns the names in the order they rose, e.g. "TARGET_0[1] TARGET_90[3]".
        /// </summary>
        public string Pulses(string part)
        {
            Func<string[], string, string[]> edges = (lines, value) => lines
                .Where(l => l.Contains(part) && l.EndsWith("=" + value, StringComparison.Ordinal))
                .Select(l => l.Substring(l.IndexOf('.') + 1, l.Length - l.IndexOf('.') - 3)).ToArray();
            string[] all = WaitUntil(lines => edges(lines, "1").Length <= edges(lines, "0").Length);
            string[] rises = edges(all, "1");
            if (!rises.OrderBy(n => n).SequenceEqual(edges(all, "0").OrderBy(n => n))) throw new InvalidOperationException("Unpaired edges in:\n" + string.Join("\n", all));
            return string.Join(" ", rises);
        }

        /// <summary>The lines since Clear without module names and PULSE outputs, space separated.</summary>
        public string Text()
        {
            return string.Join(" ", Lines.Where(l => !l.Contains("PULSE")).Select(l => l.Substring(l.IndexOf('.') + 1)));
        }

        /// <summary>
        /// Clears, applies each input (NAME is pushed, NAME=value set), waits for the PULSE
        /// outputs to fall and gives Text(), then " | " and the pulses when there were any.
        /// </summary>
        public string Step(params string[] inputs)
        {
            Clear();
            foreach (string input in inputs)
            {
                if (input.Contains('=')) Send(input);
                else Push(input);
            }
            string pulses = Pulses("PULSE");
            return pulses.Length == 0 ? Text() : Text() + " | " + pulses;
        }
    }
}
