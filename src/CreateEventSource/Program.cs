/*
 * Command-line tool that registers or removes a Windows event log source after validating its two
 * arguments. Main checks the argument count, the /c or /d switch and the source name in turn, and
 * returns a distinct ExitCode value for each failure or 0 on success. Creating a source registers
 * it under the Application log and writes a confirmation entry to it. Usage and error text goes to
 * standard output through LogError.
 */
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace SyneDex.Tools
{
    internal class Program
    {
        /// <summary>
        /// Exit codes returned by Main. Success (0) is not a member and is returned as a literal.
        /// </summary>
        enum ExitCode
        {
            InvalidArgumentCount          = 1,
            InvalidArgument               = 2,
            InvalidEventSource            = 3,
            FailedToCreateEventSource     = 4,
            FailedToDeleteEventSource     = 5,
            FailedToLogError              = 99
        }

        private static int Main(string[] args)
        {
            // Validate the command line arguments...
            if (args.Length != 2)
            {
                // Printed for any count other than two, including no arguments at all.
                var syntax = "Create Syntax: CreateEventSource.exe /c \"Event Source Name\"" + Environment.NewLine +
                             "Delete Syntax: CreateEventSource.exe /d \"Event Source Name\"";
                LogError(syntax);
                return (int)ExitCode.InvalidArgumentCount;
            }

            // Validate the command line "/c" or "/d" arguments...
            if (!args[0].Equals("/c", StringComparison.OrdinalIgnoreCase) &&
                !args[0].Equals("/d", StringComparison.OrdinalIgnoreCase))
            {
                LogError("Invalid argument: {0}", args[0]);
                return (int)ExitCode.InvalidArgument;
            }
            
            // Validate the event source name...
            var source = args[1];
            // The name must start with a letter, end with a letter or digit, and hold only
            // letters, digits and spaces, so it is at least two characters long: "My App" passes,
            // while "A" and "App " fail.
            if (!Regex.IsMatch(source, "^[A-Za-z][A-Za-z0-9 ]*[A-Za-z0-9]$", RegexOptions.Singleline))
            {
                LogError("Invalid event source: {0}", source);
                return (int)ExitCode.InvalidEventSource;
            }

            // Determine whether to create or delete event source...
            var create = args[0].Equals("/c", StringComparison.OrdinalIgnoreCase);

            // Attempt to create or delete event source...
            try
            {
                // Create event source if parameter says to create
                // and the event source doesn't yet exist...
                if (create && !EventLog.SourceExists(source))
                {
                    // Reached only if the source is missing. With /c and an existing source, or /d
                    // and a missing one, neither branch runs and Main still returns 0.
                    EventLog.CreateEventSource(source, "Application");
                    EventLog.WriteEntry(source, "Successfully created event source: " + source, EventLogEntryType.Information);
                    Console.WriteLine("Successfully created event source: " + source);
                }

                // Delete event source if parameter says to delete
                // and the event source exists...
                else if (!create && EventLog.SourceExists(source))
                {
                    EventLog.DeleteEventSource(source);
                    Console.WriteLine("Successfully deleted event source: " + source);
                }
            }
            catch (Exception e)
            {
                // Reporting is guarded separately, so a failure while logging returns
                // FailedToLogError (99) instead of the create or delete code.
                try
                {
                    var operation = create ? "create" : "delete";
                    var message = string.Format("Unable to {0} event log source: {1}{2}{2}{3}",
                        operation, source, Environment.NewLine, e);
                    LogError(message);
                }
                catch
                {
                    return (int)ExitCode.FailedToLogError;
                }

                return create ? (int)ExitCode.FailedToCreateEventSource : (int)ExitCode.FailedToDeleteEventSource;
            }

            // Everything succeeded...
            return 0;
        }

        /// <summary>
        /// Formats msg with args, prefixes the tool name and a blank line, and prints the result.
        /// Console write failures are swallowed, so they never reach the caller.
        /// </summary>
        private static void LogError (string msg, params object[] args)
        {
            if (args != null)
                msg = string.Format(msg, args);

            msg = "CreateEventSource.exe: "  + Environment.NewLine + Environment.NewLine + msg;
        
            try
            {
                // Write message to STDOUT...
                Console.WriteLine (msg);
            }
            catch
            {
                // ignored...
            }
        }
    }
}
