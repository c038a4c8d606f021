/*
 * Runs the command-line tool. Main deletes the previous log files, then either takes the startup
 * arguments or, when none are given, prompts for a line of input, and passes the result to
 * ProcessInput. ProcessInput sends the parsed verb to its handler. In prompt mode it catches
 * failures and calls itself with a new line of input, so the prompt repeats; with startup
 * arguments it runs once. WithStartupArgs is the shared flag that selects between these modes and
 * must be set before ProcessInput runs.
 */
namespace ModsStudio2Core
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text.RegularExpressions;
    using System.Threading;
    using CommandLine;
    using CommandLine.Text;
    using ModsStudio2Core.CLI;
    using System.Linq;

    /// <summary>
    /// The program.
    /// </summary>
    internal class Program
    {
        /// <summary>
        /// The with startup args.
        /// </summary>
        private static bool WithStartupArgs;

        /// <summary>
        ///     Handles the parse error.
        /// </summary>
        /// <param name="errs">The errs.</param>
        private static void HandleParseError(IEnumerable<Error> errs)
        {
            Output.Write("ModsStudio2: Unknown arguments.", "HandleParseError");
        }

        /// <summary>
        ///     The command line entry point of the program.
        /// </summary>
        /// <param name="args">
        ///     The startup arguments of the program.
        /// </param>
        private static void Main(string[] args)
        {
            // A fixed en-GB culture keeps number and date formatting the same whatever the
            // machine's settings.
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");

            // A failure while deleting a log is logged and ignored, so a locked log file does not
            // stop the program.
            try
            {
                if (File.Exists(Filesystem.LogFile))
                {
                    File.Delete(Filesystem.LogFile);
                }

                if (File.Exists(Filesystem.ErrorLogFile))
                {
                    File.Delete(Filesystem.ErrorLogFile);
                }
            }
            catch (Exception ex)
            {
                Output.WriteException(ex);
            }

            try
            {
                Output.Write("ModsStudio2: Hello World!", "Main");

                // A lone --debug or -x counts as no arguments. The prompt is shown, and
                // RequestInput appends that flag after the entered arguments.
                if (args.Length == 0 || (args.Length == 1 && (args[0] == "--debug" || args[0] == "-x")))
                {
                    Output.Write("No arguments have been detected at startup.", "Main");
                    if (args.Length == 1)
                    {
                        Output.Write("... except for the debug arg: " + args[0], "Main");
                        Output.Write("Debugger will be attached after you enter args.", "Main");
                    }

                    args = RequestInput(args);
                }
                else
                {
                    WithStartupArgs = true;
                    Output.Write("Startup arguments:", "Main");
                    foreach (var arg in args)
                    {
                        Output.Write("\t" + arg, "Main");
                    }
                }

                ProcessInput(args);

                Output.Write("ModsStudio2: Bye World!", "Main");
                // In prompt mode ProcessInput ends every call by calling itself, so reaching exit
                // code 0 here follows a run with startup arguments.
                System.Environment.Exit(0);
            }
            catch (Exception ex)
            {
                Output.WriteException(ex, true);
                // In prompt mode an escaped exception leads back to the prompt. With startup
                // arguments the process exits with code 1, marking a failed command.
                if (!WithStartupArgs)
                {
                    ProcessInput(RequestInput());
                }

                System.Environment.Exit(1);
            }
        }

        /// <summary>
        ///     Gets the arguments.
        /// </summary>
        /// <param name="args">The arguments.</param>
        private static void ProcessInput(string[] args)
        {
            try
            {
                Parser.Default.ParseArguments<GlobalOptions, BuildOptions, WriteOptions, LicenseOptions, PmdOptions, PmcOptions, PmgOptions, QuitVerb, ExitVerb>(args).WithParsed<IQuitVerb>(opts => QuitVerbHandler.ParseOptions(opts)).WithParsed<GlobalOptions>(opts => GlobalOptionsHandler.ParseOptions(opts)).WithParsed<BuildOptions>(opts => BuildOptionsHandler.ParseOptions(opts)).WithParsed<WriteOptions>(opts => WriteOptionsHandler.ParseOptions(opts)).WithParsed<LicenseOptions>(opts => LicenseOptionsHandler.ParseOptions(opts)).WithParsed<PmdOptions>(opts => PmdOptionsHandler.ParseOptions(opts)).WithParsed<PmcOptions>(opts => PmcOptionsHandler.ParseOptions(opts)).WithParsed<PmgOptions>(opts => PmgOptionsHandler.ParseOptions(opts)).WithNotParsed(errs => HandleParseError(errs));
            }
            catch (Exception ex) when (!WithStartupArgs)
            {
                // At the prompt a failing command is reported and the next one is asked for.
                Output.WriteException(ex, true);
            }

            if (!WithStartupArgs)
            {
                ProcessInput(RequestInput());
            }
        }

        /// <summary>
        /// The request input.
        /// </summary>
        /// <param name="oldArgs">
        /// The old args.
        /// </param>
        /// <returns>
        /// The request input.
        /// </returns>
        private static string[] RequestInput(string[] oldArgs = null)
        {
            System.Console.WriteLine("Enter command line arguments:");
            // Each token is either a double-quoted run or a run of non-spaces, with the quotes
            // then trimmed. For example, build -i "My Mods" x gives build, -i, My Mods and x.
            var currentArgs = Regex.Matches(System.Console.ReadLine(), @"[\""].+?[\""]|[^ ]+").Select(m => m.Value.Trim('"')).ToArray();

            // Earlier arguments, such as the lone debug flag, are placed after the newly entered
            // ones.
            if (oldArgs != null && oldArgs.Any())
            {
                currentArgs = currentArgs.Concat(oldArgs).ToArray();
            }

            return currentArgs;
        }
    }
}
