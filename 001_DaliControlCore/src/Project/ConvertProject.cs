/*
 * Upgrades a saved project file in place by reading it as UTF-8, renaming quoted device
 * identifiers through regex replacement, and writing it back. Each step returns the version it
 * produced, so the steps chain from 102 to 103 to 104. Before writing, each step looks for
 * identifiers it has no mapping for and throws UnableToConvertProjectException. Because the throw
 * comes before the write, the file on disk is left unchanged.
 */
using System;
using System.Linq;
using System.Text;

namespace DaliControl.Core.Project
{
    using System.IO;
    using System.Text.RegularExpressions;

    public class ConvertProject
    {
        /// <summary>
        /// Wraps an identifier in double quotes, so a match covers only the whole quoted id and not
        /// longer ids that merely start with it.
        /// </summary>
        private static string Quoted(string text)
        {
            return "\"" + text + "\"";
        }

        public static int Convert102_103(string fileToConvert)
        {
            string text = File.ReadAllText(fileToConvert, System.Text.Encoding.UTF8);

            // The quotes are part of the search text, so the plain coupler id does not also match
            // the longer channel ids, such as id-Solrodor-Button-Coupler-Channel_A.
            text = ReplaceString(@"""id-Solrodor-Button-Coupler""", @"""id-Solrodor-VitDev-Button-Coupler_04""", text);

            text = ReplaceString(@"""id-Solrodor-Button-Coupler-Channel_A""", @"""id-Solrodor-VitDev-Button-Coupler_04-Channel_A""", text);
            text = ReplaceString(@"""id-Solrodor-Button-Coupler-Channel_B""", @"""id-Solrodor-VitDev-Button-Coupler_04-Channel_B""", text);
            text = ReplaceString(@"""id-Solrodor-Button-Coupler-Channel_C""", @"""id-Solrodor-VitDev-Button-Coupler_04-Channel_C""", text);
            text = ReplaceString(@"""id-Solrodor-Button-Coupler-Channel_D""", @"""id-Solrodor-VitDev-Button-Coupler_04-Channel_D""", text);

            text = ReplaceString(@"""id-Solrodor-VirtDev-PushButton-A""", @"""id-Solrodor-VitDev-Button-Coupler_04-PushButton-A""", text);
            text = ReplaceString(@"""id-Solrodor-VirtDev-PushButton-B""", @"""id-Solrodor-VitDev-Button-Coupler_04-PushButton-B""", text);
            text = ReplaceString(@"""id-Solrodor-VirtDev-PushButton-C""", @"""id-Solrodor-VitDev-Button-Coupler_04-PushButton-C""", text);
            text = ReplaceString(@"""id-Solrodor-VirtDev-PushButton-D""", @"""id-Solrodor-VitDev-Button-Coupler_04-PushButton-D""", text);

            // Runs after the renames and before the write. A project holding either of these ids
            // throws and is not rewritten.
            CheckForExistence(@"""id-Solrodor-Button-Coupler_07""", text);
            CheckForExistence(@"""id-Solrodor-Button-Coupler_13""", text);

            File.WriteAllText(fileToConvert, text, System.Text.Encoding.UTF8);

            return 103;
        }

        private static void CheckForExistence(string pattern, string text)
        {
            // The pattern is compiled as a regular expression. The ids passed here contain only
            // letters, digits, hyphens and underscores, which all match literally.
            Regex regexPattern = new Regex(pattern);
            Match m = regexPattern.Match(text);
            if (m.Success)
            {
                Log.Logger.SLogByLine(System.Diagnostics.TraceLevel.Error, @"DaliControl.Core\Project\ConvertProject.cs", 53, "ConvertProject", "unable to convert - " + pattern + " - found");
                throw new UnableToConvertProjectException("id " + pattern + " found");
            }
        }

        public static int Convert103_104(string fileToConvert)
        {
            string text = File.ReadAllText(fileToConvert, System.Text.Encoding.UTF8);

            // The quoted search for the base id does not touch its channel or push-button ids,
            // because those continue past the base id before the closing quote.
            text = ReplaceString(Quoted(@"id-Solrodor-VitDev-Button-Coupler_04"), Quoted(@"id-Solrodor-VitDev-Button-Coupler_04-MulDev"), text);

            text = ReplaceString(Quoted(@"id-Solrodor-VitDev-Button-Coupler_04-Channel_A"), Quoted(@"id-Solrodor-VitDev-Button-Coupler_04-MulDev-Channel_A"), text);
            text = ReplaceString(Quoted(@"id-Solrodor-VitDev-Button-Coupler_04-Channel_B"), Quoted(@"id-Solrodor-VitDev-Button-Coupler_04-MulDev-Channel_B"), text);
            text = ReplaceString(Quoted(@"id-Solrodor-VitDev-Button-Coupler_04-Channel_C"), Quoted(@"id-Solrodor-VitDev-Button-Coupler_04-MulDev-Channel_C"), text);
            text = ReplaceString(Quoted(@"id-Solrodor-VitDev-Button-Coupler_04-Channel_D"), Quoted(@"id-Solrodor-VitDev-Button-Coupler_04-MulDev-Channel_D"), text);

            text = ReplaceString(Quoted(@"id-Solrodor-VitDev-Button-Coupler_04-PushButton-A"), Quoted(@"id-Solrodor-VitDev-Button-Coupler_04-MulDev-PushButton-A"), text);
            text = ReplaceString(Quoted(@"id-Solrodor-VitDev-Button-Coupler_04-PushButton-B"), Quoted(@"id-Solrodor-VitDev-Button-Coupler_04-MulDev-PushButton-B"), text);
            text = ReplaceString(Quoted(@"id-Solrodor-VitDev-Button-Coupler_04-PushButton-C"), Quoted(@"id-Solrodor-VitDev-Button-Coupler_04-MulDev-PushButton-C"), text);
            text = ReplaceString(Quoted(@"id-Solrodor-VitDev-Button-Coupler_04-PushButton-D"), Quoted(@"id-Solrodor-VitDev-Button-Coupler_04-MulDev-PushButton-D"), text);

            // These ids have no mapping in this step, so finding any of them stops the conversion.
            CheckForExistence(@"""id-Solrodor-VitDev-Button-Coupler_07""", text);
            CheckForExistence(@"""id-Solrodor-VitDev-Button-Coupler_13""", text);
            CheckForExistence(@"""id-Solrodor-VitDev-Button-Coupler_64""", text);

            File.WriteAllText(fileToConvert, text, System.Text.Encoding.UTF8);

            return 104;
        }

        public static string ReplaceString(string searchString, string replaceString, string text)
        {
            // The search string is used as a regex, so it must not contain metacharacters that are
            // meant literally.
            Regex regexSearchString = new Regex(searchString);

            int startIndex = 0;
            while (true)
            {
                Match m = regexSearchString.Match(text, startIndex);
                if (!m.Success)
                    break;

                // Rebuilds the text around each match. For example, replacing ab with abc in xaby
                // gives xabcy.
                text = text.Substring(0, m.Index) + replaceString + text.Substring(m.Index + m.Length);
                // Resumes the search after the inserted text (index 4 in the example above), so a
                // replacement that contains the search text is not matched again in an endless
                // loop.
                startIndex = m.Index + replaceString.Length;
            }
            return text;
        }

    }
}
