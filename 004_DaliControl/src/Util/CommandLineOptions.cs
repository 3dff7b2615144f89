/*
 * Splits the process command line into the executable name, registered options and plain file
 * names. Options are registered with AddOption before Parse, which reads Environment.CommandLine
 * from its start and fills the Value of each matched option. Callers then read options through the
 * indexer and the collected names through Filenames. A word starting with '-' is an option,
 * written as -name or -name=value; any other word is a file name. Only spaces separate words, and
 * unknown options are ignored.
 */
namespace DaliControl.Util
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;

    using DaliControl.Core;

    /*
     * Parses the supported command line options.
     */
    internal class CommandLineOptionParser
    {
        // The name of the executable.
        private string executable;

        // Mapping from option name to instance.
        private Dictionary<string, CommandLineOption> options = new Dictionary<string, CommandLineOption>();

        /// <summary>
        /// Non-option words in order of appearance. The list is cleared at the start of every
        /// Parse, unlike option values, which keep what an earlier parse set.
        /// </summary>
        private List<string> filenames = new List<string>();

        public CommandLineOptionParser()
        {
        }

        public void AddOption(CommandLineOption option)
        {
            // Registering a second option with the same name replaces the first.
            options[option.Name] = option;
        }

        public void Parse()
        {
            string commandLine = System.Environment.CommandLine;

            int i = 0;
            executable = ParseString(commandLine, ref i);

            filenames.Clear();
            // Example: for app.exe -level=3 plan.dali with an Int option named level, the
            // executable is app.exe, level gets 3 and Filenames holds plan.dali.
            while (true)
            {
                SkipWhitespace(commandLine, ref i);
                if (i >= commandLine.Length)
                {
                    break;
                }

                if (commandLine[i] == '-')
                {
                    ++i;

                    string name = ParseOptionName(commandLine, ref i);
                    if (i > commandLine.Length)
                    {
                        break;
                    }

                    string stringValue = string.Empty;
                    if (i < commandLine.Length && commandLine[i] == '=')
                    {
                        ++i;
                        stringValue = ParseString(commandLine, ref i);
                    }

                    CommandLineOption option;
                    if (options.TryGetValue(name, out option))
                    {
                        switch (option.Type)
                        {
                            case CommandLineOptionType.Bool:
                                // A Bool option becomes true whenever it is present; any value
                                // after '=' is ignored.
                                option.Value = true;
                                break;

                            case CommandLineOptionType.Int:
                                option.Value = int.Parse(stringValue, NumberFormatInfo.InvariantInfo);
                                break;

                            case CommandLineOptionType.String:
                                option.Value = stringValue;
                                break;
                        }
                    }
                }
                else
                {
                    filenames.Add(ParseString(commandLine, ref i));
                }
            }
        }

        /// <summary>
        /// Reads one word starting at i and leaves i just past it. An unquoted word ends at the
        /// next space, which is consumed, or at the end of the line. A quoted word runs to the next
        /// double quote with no escape, and the quotes are dropped; a missing closing quote throws
        /// CommandLineParseError.
        /// </summary>
        private string ParseString(string commandLine, ref int i)
        {
            if (i >= commandLine.Length)
            {
                return string.Empty;
            }

            bool isQuotedString = commandLine[i] == '"';

            int first = isQuotedString ? i + 1 : i;

            if (isQuotedString)
            {
                ++i;
            }

            while (true)
            {
                if (i >= commandLine.Length)
                {
                    if (isQuotedString)
                    {
                        throw new CommandLineParseError();
                    }
                    return commandLine.Substring(first);
                }

                if (isQuotedString)
                {
                    if (commandLine[i] == '"')
                    {
                        string res = commandLine.Substring(first, i - first);
                        ++i;
                        return res;
                    }
                }
                else
                {
                    if (commandLine[i] == ' ')
                    {
                        string res = commandLine.Substring(first, i - first);
                        ++i;
                        return res;
                    }
                }

                ++i;
            }
        }

        /// <summary>
        /// Only the space character counts here; tabs become part of the next word.
        /// </summary>
        private void SkipWhitespace(string commandLine, ref int i)
        {
            while (true)
            {
                if (i >= commandLine.Length)
                {
                    return;
                }

                if (commandLine[i] != ' ')
                {
                    return;
                }

                ++i;
            }
        }

        /// <summary>
        /// Reads the option name up to a space or '=' without consuming that character, so Parse
        /// can check for '='. A lone '-' at the end of the line throws CommandLineParseError, while
        /// '- ' yields an empty name.
        /// </summary>
        private string ParseOptionName(string commandLine, ref int i)
        {
            if (i >= commandLine.Length)
            {
                throw new CommandLineParseError();
            }

            int first = i;
            while (true)
            {
                if (i >= commandLine.Length)
                {
                    return commandLine.Substring(first, i - first);
                }

                if (commandLine[i] == ' ' || commandLine[i] == '=')
                {
                    return commandLine.Substring(first, i - first);
                }

                ++i;
            }
        }

        /// <summary>
        /// Returns null for a name that was never registered.
        /// </summary>
        public CommandLineOption this[string name]
        {
            get
            {
                CommandLineOption option;
                if (options.TryGetValue(name, out option))
                {
                    return option;
                }
                return null;
            }
        }

        public string Executable
        {
            get
            {
                return executable;
            }
        }

        public List<string> Filenames
        {
            get
            {
                return filenames;
            }
        }
    }

    internal class CommandLineOption
    {
        private string name;

        private object value;

        private CommandLineOptionType type;

        public CommandLineOption(string name)
        {
            this.name = name;
            type = CommandLineOptionType.Bool;
        }

        public CommandLineOption(string name, CommandLineOptionType type)
        {
            this.name = name;
            this.type = type;
        }

        public string Name
        {
            get
            {
                return name;
            }
        }

        public CommandLineOptionType Type
        {
            get
            {
                return type;
            }
        }

        public object Value
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
            }
        }

        /// <summary>
        /// True once Parse has matched the option, since Parse never stores null; options absent
        /// from the command line keep a null Value.
        /// </summary>
        public bool HasValue
        {
            get
            {
                return value != null;
            }
        }
    }

    /// <summary>
    /// Thrown by the string and option-name readers on malformed input; Parse does not catch it.
    /// </summary>
    internal class CommandLineParseError : Exception
    {
        public CommandLineParseError()
        {
        }
    }
}
