/*
 * Wraps one of a fixed set of SIMPL+ module classes so that typed commands can drive it. The
 * constructor reads the module type's private constant fields named like NAME__DigitalInput__ and
 * builds two maps. One maps kind and name to a join number for finding inputs; the other maps kind
 * and join back to a name for reporting outputs. Start picks the type, builds the host and runs
 * the module's start-up sequence. Execute then parses each command, finds the input through Find,
 * sets its value and calls its handlers on the caller's thread. Changes come back through
 * OutputChanged to OnOutputChanged, which names the signal and escapes the value before passing
 * the line to the output callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Crestron.Logos.SplusObjects;

namespace ModuleHostProgram
{
    /// <summary>
    /// The host's part of the processor: creates a module, starts it, routes typed panel presses to
    /// its inputs and hands each output change on as one line "NAME = VALUE".
    /// </summary>
    public class ModuleHost
    {
        /// <summary>
        /// Only these types can be started; Start matches moduleName against each type name with
        /// the UserModuleClass_ prefix removed, for example RUNLOG_V3_3.
        /// </summary>
        private static readonly Type[] ModuleTypes =
        {
            typeof(UserModule_LIGHTING_CONTROLLER_MASTER_V3_0.UserModuleClass_LIGHTING_CONTROLLER_MASTER_V3_0),
            typeof(UserModule_RUNLOG_V3_3.UserModuleClass_RUNLOG_V3_3),
            typeof(UserModule_LC_PELVIREL_AUDIOCONTROLLER_ILLUM.UserModuleClass_LC_PELVIREL_AUDIOCONTROLLER_ILLUM),
            typeof(UserModule_LC_PELVIREL_LAYOUTS.UserModuleClass_LC_PELVIREL_LAYOUTS),
        };

        private readonly SplusObject _module;
        private readonly Action<string> _output;
        private readonly Dictionary<string, uint> _joins = new Dictionary<string, uint>();
        private readonly Dictionary<string, string> _names = new Dictionary<string, string>();

        private ModuleHost(Type type, Action<string> output)
        {
            _output = output;
            foreach (var field in type.GetFields(BindingFlags.NonPublic | BindingFlags.Static).Where(f => f.IsLiteral))
            {
                var match = Regex.Match(field.Name, "^(.+)__(DigitalInput|AnalogSerialInput|DigitalOutput|AnalogSerialOutput)__$");
                if (!match.Success) continue;
                // The cast needs the constant to be a uint; a constant of another type throws
                // InvalidCastException here.
                uint join = (uint)field.GetValue(null);
                // _joins is keyed like "DigitalInput X" for Find, and _names like "DigitalOutput
                // 5" for OnOutputChanged; analog and string signals share the AnalogSerial kinds,
                // and a later field with the same key overwrites an earlier one.
                _joins[match.Groups[2].Value + " " + match.Groups[1].Value] = join;
                _names[match.Groups[2].Value + " " + join] = match.Groups[1].Value;
            }
            _module = (SplusObject)Activator.CreateInstance(type, type.Name, "1", CrestronStringEncoding.eEncodingASCII);
            // The handler is attached only after the instance exists, so outputs set inside the
            // module's constructor are never reported, while those set during initialisation and
            // later are.
            _module.OutputChanged += OnOutputChanged;
        }

        /// <summary>
        /// Starts a module as the processor does: initialise it, run FunctionMain on its own thread,
        /// tell it initialisation is complete and wait for FunctionMain to return.
        /// </summary>
        public static ModuleHost Start(string moduleName, Action<string> output)
        {
            var type = ModuleTypes.FirstOrDefault(t => t.Name == "UserModuleClass_" + moduleName);
            if (type == null) throw new ArgumentException("Unknown module " + moduleName);
            var host = new ModuleHost(type, output);
            host._module.LogosSplusInitialize();
            host._module.LogosSimplSharpInitialize();
            // FunctionMain gets its own thread so that, if it waits for initialisation to
            // complete, InitializationComplete can still be called here; Join then holds Start
            // until FunctionMain returns.
            var main = new Thread(() => host._module.FunctionMain(null));
            main.Start();
            host._module.InitializationComplete();
            main.Join();
            return host;
        }

        /// <summary>Runs one typed command: push, release, analog or serial.</summary>
        public void Execute(string line)
        {
            // Splitting into at most three parts keeps spaces inside a serial argument, so "serial
            // TEXT hello world" gives the argument "hello world"; runs of spaces between the first
            // parts collapse.
            var parts = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0) return;
            string command = parts[0];
            string name = parts.Length > 1 ? parts[1] : "";
            string argument = parts.Length > 2 ? parts[2] : null;
            // level is set only by the TryParse in the analog branch; a missing, non-numeric or
            // out-of-range value (above 65535) fails that test, and the line is reported as an
            // unknown command.
            ushort level;
            if (command == "push" || command == "release")
            {
                var input = Find(_module.m_DigitalInputList, "DigitalInput", name);
                if (input == null) { _output("Unknown input " + name); return; }
                // The value is set before any handler runs, so handlers read the new state; push
                // or release handlers run before the change handlers.
                input.Value = (ushort)(command == "push" ? 1 : 0);
                Run(command == "push" ? input.OnDigitalPush : input.OnDigitalRelease, input);
                Run(input.OnDigitalChange, input);
            }
            else if (command == "analog" && ushort.TryParse(argument, out level))
            {
                var input = Find(_module.m_AnalogInputList, "AnalogSerialInput", name);
                if (input == null) { _output("Unknown input " + name); return; }
                input.UshortValue = level;
                Run(input.OnAnalogChange, input);
            }
            else if (command == "serial" && argument != null)
            {
                var input = Find(_module.m_StringInputList, "AnalogSerialInput", name);
                if (input == null) { _output("Unknown input " + name); return; }
                // UpdateValue cuts the text to the input's maximum length, and no handler list is
                // run for a serial input.
                input.UpdateValue(argument);
            }
            else
            {
                _output("Unknown command: " + line.Trim());
            }
        }

        private static void Run(List<InputChangeHandlerWrapper> handlers, ISignal input)
        {
            foreach (var handler in handlers)
                handler.Run(new SignalEventArgs(input));
        }

        /// <summary>Finds the input named NAME or NAME[i] (1-based) in a module's table.</summary>
        private T Find<T>(Dictionary<uint, T> table, string kind, string name) where T : class, ISignal
        {
            // A name of word characters with an optional [i] suffix; LEVEL[3] gives LEVEL and
            // index 3.
            var match = Regex.Match(name, @"^(\w+?)(?:\[(\d+)\])?$");
            uint join;
            if (!match.Success || !_joins.TryGetValue(kind + " " + match.Groups[1].Value, out join)) return null;
            int index = match.Groups[2].Success ? int.Parse(match.Groups[2].Value) : 0;
            T input;
            // Element i of an array sits at base join plus i − 1, so with base 10, LEVEL[3] looks
            // up join 12. The ArrayIndex check rejects an index given for a single signal and a
            // bare name given for an array element.
            if (!table.TryGetValue(join + (uint)Math.Max(index - 1, 0), out input) || input.ArrayIndex != index) return null;
            return input;
        }

        private void OnOutputChanged(ISignal output, string value)
        {
            // Every output that is not a DigitalOutput, analog or string, is looked up under the
            // AnalogSerialOutput kind.
            string kind = output is DigitalOutput ? "DigitalOutput" : "AnalogSerialOutput";
            // The array base is found by taking ArrayIndex − 1 off the join: join 12 at index 3
            // gives base 10. The lookup throws KeyNotFoundException if no constant names that
            // base.
            string name = _names[kind + " " + (output.Join - (uint)Math.Max(output.ArrayIndex - 1, 0))];
            if (output.ArrayIndex > 0) name += "[" + output.ArrayIndex + "]";
            var text = new StringBuilder();
            foreach (char c in value)
                text.Append(c >= ' ' && c <= '~' ? c.ToString() : string.Format("\\x{0:X2}", (int)c));
            _output(name + " = " + text);
        }
    }
}
