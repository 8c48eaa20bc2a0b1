// Does the SIMPL program's part: creates the controller, light and group modules, sets their parameters, starts
// them, then drives their inputs from lines on standard input and prints every output change.
// Usage: Example <controller address> <port> <mac> <light address> <group number> [debug]
// A line: <controller|light|group> <SIGNAL> [value], e.g. "light SETARCLEVEL 1", "light ARCLEVEL# 32768",
// "controller GETPROFILENUMS". A digital input: 1 press, 0 release, no value press and release.
using System;
using System.Collections.Generic;
using Crestron.Logos.SplusObjects;
using UserModule_DALVALIA;
using UserModule_ZENCONTROL_CONTROLLER__ZENVATIX__V1_00;
using UserModule_ZENCONTROL_LIGHT__ZENVATIX__V1_00;

namespace Example
{
    /// <summary>
    /// Main turns its arguments and standard input into calls on three S+ modules held in one
    /// dictionary keyed by the module name that input lines use. Setup order matters: each module
    /// is first initialized, hooked to the console and given PARENTID 1. Only then are the address
    /// parameters assigned, followed by the second initialization stage and finally FunctionMain.
    /// After startup, each input line is resolved through Signal on the named module, and the kind
    /// of object returned decides how any value is applied.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // With fewer than five arguments nothing is created and the exit code is 1, while any
            // argument after the sixth is ignored.
            if (args.Length < 5)
            {
                Console.WriteLine("Usage: Example <controller address> <port> <mac> <light address> <group number> [debug]");
                return 1;
            }

            var modules = new Dictionary<string, SplusObject>
            {
                { "controller", new UserModuleClass_ZENCONTROL_CONTROLLER__ZENVATIX__V1_00("controller", "1", CrestronStringEncoding.eEncodingASCII) },
                { "light", new UserModuleClass_ZENCONTROL_LIGHT__ZENVATIX__V1_00("light", "2", CrestronStringEncoding.eEncodingASCII) },
                { "group", new UserModuleClass_DALVALIA("group", "3", CrestronStringEncoding.eEncodingASCII) }
            };

            foreach (var module in modules)
            {
                // The handler prints the dictionary key, so output lines start with the same name
                // an input line would use.
                string name = module.Key;
                module.Value.OutputChanged += (signal, value) => Console.WriteLine("{0} {1} = {2}", name, signal, value);
                module.Value.LogosSplusInitialize();
                ((UShortParameter)module.Value.Signal("PARENTID")).Value = 1;
            }

            ((StringParameter)modules["controller"].Signal("CONTROLLERIPADDRESS")).Value = args[0];
            ((UShortParameter)modules["controller"].Signal("CONTROLLERPORT")).Value = ushort.Parse(args[1]);
            ((StringParameter)modules["controller"].Signal("CONTROLLERMACADDRESS")).Value = args[2];
            ((UShortParameter)modules["light"].Signal("ADDRESS")).Value = ushort.Parse(args[3]);
            ((UShortParameter)modules["group"].Signal("GROUPNUMBER")).Value = ushort.Parse(args[4]);

            foreach (var module in modules.Values) module.LogosSimplSharpInitialize();
            // DEBUG is set before FunctionMain, so the controller already sees it when it starts.
            if (args.Length > 5 && args[5] == "debug") ((DigitalInput)modules["controller"].Signal("DEBUG")).SetValue(1);
            foreach (var module in modules.Values) module.FunctionMain(null);

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                // A null separator splits on any whitespace, and a blank line yields no words and
                // is skipped.
                string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0) continue;

                SplusObject target;
                ushort value = 0;
                object signal = words.Length >= 2 && modules.TryGetValue(words[0], out target) ? target.Signal(words[1]) : null;
                // Only a third word of 0 to 65535 counts as a value, so "light ARCLEVEL# 70000" is
                // rejected on the next line.
                bool hasValue = words.Length == 3 && ushort.TryParse(words[2], out value);

                if (words.Length > 3 || (words.Length == 3 && !hasValue)) signal = null;

                // An analog input needs a value, so "light ARCLEVEL#" alone prints the error
                // instead.
                if (signal is DigitalInput digital)
                {
                    if (hasValue) digital.SetValue(value);
                    else { digital.SetValue(1); digital.SetValue(0); }
                }
                else if (signal is AnalogInput analog && hasValue) analog.SetValue(value);
                else Console.WriteLine("Cannot read \"{0}\": expected <controller|light|group> <input> [value]", line);
            }

            // Input ends at end-of-stream, which exits with 0.
            return 0;
        }
    }
}
