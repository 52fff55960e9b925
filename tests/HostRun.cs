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

        /// <summary>Waits until a printed line matches, and returns it.</summary>
        public string WaitFor(Func<string, bool> match, int timeoutMs = 10000)
        {
            DateTime end = DateTime.UtcNow.AddMilliseconds(timeoutMs);
            lock (_lines)
            {
                while (true)
                {
                    string found = _lines.FirstOrDefault(match);
                    if (found != null) return found;
                    TimeSpan left = end - DateTime.UtcNow;
                    if (left <= TimeSpan.Zero) throw new TimeoutException("No matching line in:\n" + string.Join("\n", _lines));
                    Monitor.Wait(_lines, left);
                }
            }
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
    }
}
