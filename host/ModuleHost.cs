// The host example: does the SIMPL program's part for the modules it is given. It creates them,
// runs their start order, sets parameters and inputs by name, wires outputs to inputs and prints
// one line per output write.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Crestron.Logos.SplusObjects;

namespace Host
{
    public class ModuleHost
    {
        /// <summary>
        /// Module classes are found by this exact prefix plus the name given as an argument, so the
        /// argument "Timer" loads a type named UserModuleClass_Timer.
        /// </summary>
        private const string CLASS_PREFIX = "UserModuleClass_";

        private readonly TextWriter _output;
        /// <summary>
        /// Keyed by the module name as given in the arguments. That name is also the prefix in
        /// qualified signal names and in every printed output line.
        /// </summary>
        private readonly Dictionary<string, SplusObject> _modules = new Dictionary<string, SplusObject>();
        /// <summary>
        /// Each entry maps a source output name such as "A.OUT" or "A.OUT[2]" to a target signal.
        /// One source may appear in several entries, and those targets are driven in list order.
        /// </summary>
        private readonly List<KeyValuePair<string, SettableSignal>> _wires = new List<KeyValuePair<string, SettableSignal>>();

        public ModuleHost(TextWriter output)
        {
            _output = output;
        }

        /// <summary>
        /// Arguments: MODULE (class name without UserModuleClass_), MODULE.NAME=value (a parameter
        /// or input, set before FunctionMain) and A.OUT>B.IN (a wire).
        /// </summary>
        public void Start(IEnumerable<string> args)
        {
            List<string> settings = new List<string>();
            List<string[]> wires = new List<string[]>();
            // Modules are created as their names appear. Settings and wires are held back because
            // resolving them needs every module to exist first.
            foreach (string arg in args)
            {
                if (arg.Contains('>')) wires.Add(arg.Split('>'));
                else if (arg.Contains('=')) settings.Add(arg);
                else Create(arg);
            }
            // A wire's target is resolved here, so a bad target name throws during Start. The
            // source stays a plain string that is compared at each output write, so an unknown
            // source is never reported.
            foreach (string[] wire in wires) _wires.Add(new KeyValuePair<string, SettableSignal>(wire[0], Find(wire[1])));
            // Output handlers are attached before any setting is applied. Writes caused by
            // settings, by wired inputs or by FunctionMain are therefore already printed and
            // forwarded.
            foreach (KeyValuePair<string, SplusObject> module in _modules)
            {
                string name = module.Key;
                // Each handler carries its own module's name, which OnOutput needs to look the
                // module up again and to build the printed name.
                module.Value.OutputWritten += (signal, value) => OnOutput(name, signal, value);
            }
            foreach (string setting in settings) Apply(setting);
            // Module by module, in the dictionary's enumeration order, InitializationComplete is
            // called and then FunctionMain runs with a null argument before the next module is
            // started.
            foreach (SplusObject module in _modules.Values)
            {
                module.InitializationComplete();
                module.FunctionMain(null);
            }
        }

        /// <summary>One input line: [MODULE.]NAME[n]=value, or "sleep MS".</summary>
        public void Apply(string line)
        {
            // A trailing CR is dropped so lines from CRLF input parse like LF lines. Blank or
            // all-space lines are ignored.
            line = line.TrimEnd('\r');
            if (line.Trim().Length == 0) return;
            if (line.StartsWith("sleep ", StringComparison.Ordinal))
            {
                // "sleep 250" blocks the calling thread for 250 ms. A non-numeric value makes
                // int.Parse throw.
                Thread.Sleep(int.Parse(line.Substring(6).Trim()));
                return;
            }
            int equals = line.IndexOf('=');
            if (equals < 0) throw new ArgumentException("Expected NAME=value or sleep MS: " + line);
            // Only the name part is trimmed. The value is everything after the first '=', spaces
            // included, so "A.TEXT= hi" passes " hi".
            Find(line.Substring(0, equals).Trim()).SetValue(line.Substring(equals + 1));
        }

        private void Create(string name)
        {
            // Each call rescans the directory, and the search stops at the first class whose name
            // matches exactly.
            Type type = ModuleTypes().FirstOrDefault(t => t.Name == CLASS_PREFIX + name);
            if (type == null) throw new ArgumentException("No module " + CLASS_PREFIX + name);
            // The constructor receives the module name, a reference id counting up from "1" in
            // creation order, and the ANSI encoding.
            SplusObject module = (SplusObject)Activator.CreateInstance(type, name, (_modules.Count + 1).ToString(), CrestronStringEncoding.eEncodingANSI);
            // Both initializers run before the module is registered. A repeated module name makes
            // Add throw only after the instance has been built and initialized.
            module.LogosSplusInitialize();
            module.LogosSimplSharpInitialize();
            _modules.Add(name, module);
        }

        private static IEnumerable<Type> ModuleTypes()
        {
            // Every DLL in the program's base directory is loaded, not only the ones that hold
            // modules.
            foreach (string file in Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
            {
                Type[] types;
                // A file that is not a loadable assembly, or whose types cannot all be loaded, is
                // skipped entirely.
                try { types = Assembly.LoadFrom(file).GetTypes(); }
                catch (Exception) { continue; }
                foreach (Type type in types)
                    if (type.IsSubclassOf(typeof(SplusObject)) && type.Name.StartsWith(CLASS_PREFIX, StringComparison.Ordinal)) yield return type;
            }
        }

        /// <summary>The input or parameter named [MODULE.]NAME or [MODULE.]NAME[n].</summary>
        private SettableSignal Find(string qualifiedName)
        {
            SplusObject module;
            string name = qualifiedName;
            // Only the first dot separates the module name from the signal name.
            int dot = qualifiedName.IndexOf('.');
            // Without a module part, a name is accepted only when exactly one module exists.
            if (dot >= 0)
            {
                if (!_modules.TryGetValue(qualifiedName.Substring(0, dot), out module)) throw new ArgumentException("No module in " + qualifiedName);
                name = qualifiedName.Substring(dot + 1);
            }
            else if (_modules.Count == 1) module = _modules.Values.First();
            else throw new ArgumentException("Name the module: " + qualifiedName);

            // The element defaults to 1, so a name without brackets addresses a plain signal or
            // the first one of its numbering.
            uint element = 1;
            int bracket = name.IndexOf('[');
            if (bracket >= 0)
            {
                // "IN[3]" gives element 3 and name "IN". Element 0, or any bracket on a name that
                // is not an array (size 0), is rejected.
                element = uint.Parse(name.Substring(bracket + 1, name.IndexOf(']') - bracket - 1));
                name = name.Substring(0, bracket);
                if (element < 1 || element > ArraySize(module, name)) throw new ArgumentException("No input or parameter " + qualifiedName);
            }

            // Analog and string inputs share one __AnalogSerialInput__ constant, so the analog
            // list is tried first and the string list second. Parameters ignore the element.
            SettableSignal signal = null;
            uint number;
            // The module class holds static constants giving each signal's number, and array
            // elements follow on consecutively. For example, constant 5 with element 3 looks up
            // number 7.
            if (TryConstant(module, name + "__DigitalInput__", out number)) signal = Lookup(module.m_DigitalInputList, number + element - 1);
            else if (TryConstant(module, name + "__AnalogSerialInput__", out number))
                signal = (SettableSignal)Lookup(module.m_AnalogInputList, number + element - 1) ?? Lookup(module.m_StringInputList, number + element - 1);
            else if (TryConstant(module, name + "__Parameter__", out number)) signal = Lookup(module.m_ParameterList, number);
            if (signal == null) throw new ArgumentException("No input or parameter " + qualifiedName);
            return signal;
        }

        private static T Lookup<T>(Dictionary<uint, T> list, uint number) where T : class
        {
            T signal;
            // Returns null instead of throwing, so Find can fall through from the analog list to
            // the string list.
            return list.TryGetValue(number, out signal) ? signal : null;
        }

        private static bool TryConstant(SplusObject module, string constant, out uint value)
        {
            // Static fields of any visibility count. The unboxing cast below needs the constant to
            // be declared as uint.
            FieldInfo field = module.GetType().GetField(constant, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            value = (field == null) ? 0 : (uint)field.GetValue(null);
            return field != null;
        }

        private void OnOutput(string moduleName, Signal signal, string value)
        {
            string name = OutputName(_modules[moduleName], signal);
            // The printed value is escaped, but wired inputs receive the raw value.
            _output.WriteLine(moduleName + "." + name + "=" + Escape(value));
            // Sources are compared as exact strings, so an array output must be wired with its
            // element, as in "A.OUT[2]>B.IN". Forwarding is synchronous: the target's change
            // handlers may write outputs that reach OnOutput again before this loop ends.
            foreach (KeyValuePair<string, SettableSignal> wire in _wires)
                if (wire.Key == moduleName + "." + name) wire.Value.SetValue(value);
        }

        /// <summary>
        /// The name of the output constant with the highest number not above the signal's, and
        /// the element's position when that name is an array.
        /// </summary>
        private static string OutputName(SplusObject module, Signal signal)
        {
            // Analog and string outputs share the __AnalogSerialOutput__ constants, so only
            // digital outputs are told apart by type.
            string suffix = (signal is DigitalOutput) ? "__DigitalOutput__" : "__AnalogSerialOutput__";
            FieldInfo best = null;
            uint bestNumber = 0;
            foreach (FieldInfo field in module.GetType().GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (!field.Name.EndsWith(suffix, StringComparison.Ordinal)) continue;
                uint number = (uint)field.GetValue(null);
                // Take constants OUT=3 and X=7 with signal 5: OUT is the highest number not above
                // 5. If OUT is an array, the name becomes "OUT[3]" (5 - 3 + 1). When two fields
                // have equal numbers, the one met last wins.
                if (number <= signal.Number && (best == null || number >= bestNumber))
                {
                    best = field;
                    bestNumber = number;
                }
            }
            string name = best.Name.Substring(0, best.Name.Length - suffix.Length);
            if (ArraySize(module, name) > 0) name += "[" + (signal.Number - bestNumber + 1) + "]";
            return name;
        }

        /// <summary>The size of the module's signal array called name, or 0 when name is no array.</summary>
        private static int ArraySize(SplusObject module, string name)
        {
            // The array must be an instance field named exactly like the constant without its
            // suffix.
            FieldInfo array = module.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (array == null || !array.FieldType.IsGenericType || array.FieldType.GetGenericTypeDefinition() != typeof(InOutArray<>)) return 0;
            // Count is read by reflection because the array's element type is not known here.
            return (int)array.FieldType.GetProperty("Count").GetValue(array.GetValue(module));
        }

        private static string Escape(string value)
        {
            StringBuilder text = new StringBuilder();
            foreach (char c in value)
            {
                if (c == '\r') text.Append("\\r");
                else if (c == '\n') text.Append("\\n");
                else if (c < ' ' || c == 0x7f) text.Append("\\x" + ((int)c).ToString("X2"));
                else text.Append(c);
            }
            return text.ToString();
        }
    }
}
