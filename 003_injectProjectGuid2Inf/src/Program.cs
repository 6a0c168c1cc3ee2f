/*
 * Reads PROJECT_DIR first and then the arguments, since every path option is combined with that
 * directory, and all later steps read the static fields that argument parsing fills in. Main runs
 * ComputerHardwareIds.exe, takes the GUID from its output, and, if /r was given, looks up the ESRT
 * GUID define in Token.h through a two-step name lookup. Both GUIDs are normalized by formatGuid
 * before they are compared, and the reaction code decides whether to continue, stop with -1 or
 * rewrite the headers. Last, the INF is rewritten line by line in place, and 0 is returned.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace injectProjectGuid2Inf
{
    class Program
    {
        /// <summary>
        /// Stays empty unless /r is given, and an empty value skips the whole header comparison in
        /// Main.
        /// </summary>
        static string tokenH = string.Empty;
        static string tokenMak = string.Empty;
        static string amiFwCapsuleGuidsH = string.Empty;
        static string targetInf;
        static string computerHardwareIdsDir;
        static string manufactureString;
        static string productString;
        /// <summary>
        /// Set only by /r and 0 otherwise: 0 warns and continues, 1 stops on a mismatch, 2 rewrites
        /// the headers and puts the tool's GUID into the INF.
        /// </summary>
        static int reaction;
        static bool skipDrvVer = false;
        static string projectDir;
        /// <summary>
        /// Set by /msys or /mdev; it names the Token.h entry whose value is the name of the define
        /// that holds the GUID.
        /// </summary>
        static string fwUpdEsrtToken;

        static int Main(string[] args)
        {
            string guid = "";
            string defineGuid = string.Empty;
            // An unset PROJECT_DIR makes GetEnvironmentVariable return null, so this line throws
            // before any argument is read.
            projectDir = Environment.GetEnvironmentVariable("PROJECT_DIR").TrimEnd(new char[] { ' ' });
            praseArguments(args);

            StringBuilder formatBuilder = new StringBuilder();
            // Both values are wrapped in quotes, so escapeArgument keeps embedded quotes and
            // trailing backslashes from ending the quoted argument early.
            formatBuilder.AppendFormat("/mfg \"{0}\" /product \"{1}\"", escapeArgument(manufactureString), escapeArgument(productString));

            System.Diagnostics.Process computerHardwareId = new System.Diagnostics.Process();
            computerHardwareId.StartInfo.FileName = Path.Combine(computerHardwareIdsDir, "ComputerHardwareIds.exe");
            computerHardwareId.StartInfo.Arguments = formatBuilder.ToString();
            computerHardwareId.StartInfo.UseShellExecute = false;
            computerHardwareId.StartInfo.RedirectStandardOutput = true;
            computerHardwareId.Start();

            // Standard output is read to the end before WaitForExit, so a full output pipe cannot
            // block the child while this process waits.
            string output = computerHardwareId.StandardOutput.ReadToEnd();
            computerHardwareId.WaitForExit();

            string[] strings = output.Split('\n');

            foreach(string str in strings)
            {
                // Only the first line tagged this way is used, and the GUID is everything up to
                // and including its first closing brace.
                if(str.Contains("<- Manufacturer + ProductName"))
                {
                    guid = str.Substring(0, str.IndexOf('}') + 1);
                    break;
                }
            }

            if(guid == "")
            {
                // No matching line means no GUID, and the run ends with an exception instead of a
                // return code.
                throw new EndOfStreamException();
            }

            if (tokenH!=string.Empty)
            {
                string fwUpdG = string.Empty;
                string productGuidFormat = formatGuid(guid, false);
                string tokenGuidHformat = string.Empty;

                foreach (string line in File.ReadAllLines(tokenH))
                {
                    if (line.Contains(fwUpdEsrtToken))
                    {
                        // The matching line must have a tab, and its second tab field is taken as
                        // the name of the define that holds the ESRT GUID.
                        fwUpdG = line.Split('\t')[1];
                        break;
                    }
                }
                if (fwUpdG == string.Empty)
                {
                    Console.WriteLine("Could not find FwUpdEsrtToken.");
                    return -1;
                }

                foreach (string line in File.ReadAllLines(tokenH))
                {
                    // The second pass looks for the line whose first tab field holds that define
                    // name as a whole word, and reads the GUID text from its second field.
                    if (Regex.IsMatch(line.Split('\t')[0], "\\b" + Regex.Escape(fwUpdG) + "\\b"))
                    {
                        defineGuid = line.Split('\t')[1];
                        tokenGuidHformat = formatGuid(defineGuid, false);
                        break;
                    }
                }
                if (defineGuid == string.Empty)
                {
                    Console.WriteLine("Could not find ESRT GUID token. Please check FwUpdEsrtToken configuration.");
                    return -1;
                }

                // Both sides are in C initializer form here, so a braced registry-style GUID and a
                // header initializer with the same hex digits, in either case, compare equal.
                if (string.Compare(productGuidFormat, tokenGuidHformat, true)!=0)
                {
                    Console.Write("Warning: ESRT GUID configuration is mismatch between source code and INF. ");
                    Console.Write("_" + productGuidFormat + "_-" + defineGuid + "-");
                    switch (reaction)
                    {
                        case 0:
                            Console.WriteLine("Bypass but risky.");
                            break;
                        case 1:
                            Console.WriteLine("Please correct it first.");
                            return -1;
                        case 2:
                            Console.WriteLine("On-the-fly fix it.");
                            // Rewrites the define with the tool's GUID. The capsule list header is
                            // changed only if it exists, and it is searched for the old raw define
                            // text.
                            OverwriteTokenH(tokenH, fwUpdG, productGuidFormat);
                            if(File.Exists(amiFwCapsuleGuidsH))
                            {
                                OverwriteAmiFwCapsuleGuidsH(amiFwCapsuleGuidsH, defineGuid, productGuidFormat);
                            }
                            break;
                        default:
                            return -1;
                    }
                }
                else
                {
                    Console.WriteLine("Configure ESRT GUID correctly.");
                }
            }

            List<string> lines = new List<string>();

            foreach (string line in File.ReadAllLines(targetInf))
            {
                formatBuilder.Length = 0;
                if(line.Contains("{PROJECT_GUID}"))
                {
                    // With reaction 2 the headers now hold the tool's GUID, so that GUID goes in,
                    // as it does without /r, when no header was read. Otherwise the header's GUID
                    // is written in registry form, so the INF follows the source even when a
                    // mismatch was let through.
                    if(reaction==2 || tokenH==string.Empty)
                    {
                        formatBuilder.AppendFormat("{0}", line.Replace("{PROJECT_GUID}", guid));
                    }
                    else
                    {
                        formatBuilder.AppendFormat("{0}", line.Replace("{PROJECT_GUID}", formatGuid(defineGuid, true)));
                    }
                    lines.Add(formatBuilder.ToString().TrimEnd());
                }
                else if(line.Contains("DriverVer=") && skipDrvVer==false && !Regex.IsMatch(line, ",[0-9.]+\\s*$"))
                {
                    // Keeps the text up to and including the first comma and converts what follows
                    // the first dot. The dot index comes from the untrimmed line, but trimming
                    // only the end leaves it valid. For example "X,1.2A" becomes "X," plus
                    // convertVersionFormat("2A"), which gives "X,2.10". A version of only digits
                    // and dots is left alone, so a second run does not convert it again.
                    formatBuilder.AppendFormat("{0}{1}", line.Substring(0, line.IndexOf(',')+1), convertVersionFormat(line.TrimEnd().Substring(line.IndexOf('.') + 1)));
                    lines.Add(formatBuilder.ToString().TrimEnd());
                }
                else if(line.Contains("{SYSTEM_ROOT}"))
                {
                    formatBuilder.AppendFormat("{0}", line.Replace("{SYSTEM_ROOT}", "%SystemRoot%"));
                    lines.Add(formatBuilder.ToString().TrimEnd());
                }
                else if (line.Contains("%REG_DWORD%")&&!line.Contains(",0x"))
                {
                    // Turns a decimal last field into hex with at least two digits, so "...,16"
                    // becomes "...,0x10". Lines that already contain ",0x" are left alone, so a
                    // second run does not convert them again, and a value that is not a number
                    // makes int.Parse throw.
                    formatBuilder.AppendFormat("{0}0x{1:x2}", line.Substring(0,line.LastIndexOf(',') + 1),int.Parse(line.Substring(line.LastIndexOf(',') + 1)));
                    lines.Add(formatBuilder.ToString().TrimEnd());
                }
                else if (line.StartsWith("{EOL}"))
                {
                    formatBuilder.AppendFormat("");
                    lines.Add(formatBuilder.ToString());
                }
                else
                {
                    lines.Add(line.TrimEnd());
                }
            }

            // The INF is overwritten in place with the processed lines.
            File.WriteAllLines(targetInf, lines.ToArray());

            return 0;
        }

        /// <summary>
        /// Doubles any backslashes that come before a quote and escapes the quote, then doubles
        /// trailing backslashes so they cannot escape the closing quote added by the caller. For
        /// example, a\"b becomes a\\\"b.
        /// </summary>
        static string escapeArgument(string value)
        {
            if (value == null)
                return string.Empty;
            string escaped = Regex.Replace(value, "(\\\\*)\"", "$1$1\\\"");
            return Regex.Replace(escaped, "(\\\\+)$", "$1$1");
        }

        /// <summary>
        /// Strips braces, 0x prefixes, commas, spaces and dashes, which leaves 32 hex digits for
        /// either input style. Any other length gives an empty string. Registry form gives
        /// {8-4-4-4-12}; C form gives { 0x8, 0x4, 0x4, then eight single-byte 0x.. fields }.
        /// </summary>
        static string formatGuid(string guid, bool infFormat=false)
        {
            StringBuilder formatBuilder = new StringBuilder();
            string purifyGuid = guid.Replace("{", "").Replace("}", "").Replace("0x", "").Replace(",", "").Replace(" ", "").Replace("-","");

            if (purifyGuid.Length==32)
            {
                if(infFormat==true)
                {
                    formatBuilder.AppendFormat("{{{0}-", purifyGuid.Substring(0, 8));
                    formatBuilder.AppendFormat("{0}-", purifyGuid.Substring(8, 4));
                    formatBuilder.AppendFormat("{0}-", purifyGuid.Substring(12, 4));
                    formatBuilder.AppendFormat("{0}-", purifyGuid.Substring(16, 4));
                    formatBuilder.AppendFormat("{0}}}", purifyGuid.Substring(20, 12));
                }
                else
                {
                    formatBuilder.AppendFormat("{{ 0x{0}, ", purifyGuid.Substring(0, 8));
                    formatBuilder.AppendFormat("0x{0}, ", purifyGuid.Substring(8, 4));
                    formatBuilder.AppendFormat("0x{0}, ", purifyGuid.Substring(12, 4));
                    formatBuilder.AppendFormat("0x{0}, ", purifyGuid.Substring(16, 2));
                    formatBuilder.AppendFormat("0x{0}, ", purifyGuid.Substring(18, 2));
                    formatBuilder.AppendFormat("0x{0}, ", purifyGuid.Substring(20, 2));
                    formatBuilder.AppendFormat("0x{0}, ", purifyGuid.Substring(22, 2));
                    formatBuilder.AppendFormat("0x{0}, ", purifyGuid.Substring(24, 2));
                    formatBuilder.AppendFormat("0x{0}, ", purifyGuid.Substring(26, 2));
                    formatBuilder.AppendFormat("0x{0}, ", purifyGuid.Substring(28, 2));
                    formatBuilder.AppendFormat("0x{0} }}", purifyGuid.Substring(30, 2));
                }
            }

            return formatBuilder.ToString();
        }

        /// <summary>
        /// Same matching as OverwriteTokenH, but each matching line is written in make syntax as
        /// name, tab, equals sign, tab, value.
        /// </summary>
        static void OverwriteTokenMak(string tokenMak, string defName, string replaceStr)
        {
            List<string> lines = new List<string>();
            foreach (string line in File.ReadAllLines(tokenMak))
            {
                if (Regex.IsMatch(line.Split('\t')[0], "\\b" + Regex.Escape(defName) + "\\b"))
                {
                    string replaceLine = defName + "\t=\t" + replaceStr;
                    lines.Add(replaceLine);
                }
                else
                {
                    lines.Add(line);
                }
            }

            File.WriteAllLines(tokenMak, lines.ToArray());
        }

        static void OverwriteTokenH(string tokenH, string defName, string replaceStr)
        {
            List<string> lines = new List<string>();
            foreach (string line in File.ReadAllLines(tokenH))
            {
                // Every line whose first tab field holds defName as a whole word is replaced, and
                // any text after the value on that line is lost.
                if (Regex.IsMatch(line.Split('\t')[0], "\\b" + Regex.Escape(defName) + "\\b"))
                {
                    string replaceLine = "#define " + defName + "\t" + replaceStr;
                    lines.Add(replaceLine);
                }
                else
                {
                    lines.Add(line);
                }
            }

            File.WriteAllLines(tokenH, lines.ToArray());
        }


        /// <summary>
        /// Replaces a whole line containing the old GUID text with the new initializer, indented by
        /// three spaces.
        /// </summary>
        static void OverwriteAmiFwCapsuleGuidsH(string amiFwCapsuleGuidsH, string tokenGuid, string productGuidFormat)
        {
            List<string> lines = new List<string>();
            string addToListString = "AmiEsrtCapsuleGuidList[]";
            bool moveNextList = false;
            Console.WriteLine("tokenGuid:{0}", tokenGuid);
            Console.WriteLine("productGuidFormat:{0}", productGuidFormat);
            foreach (string line in File.ReadAllLines(amiFwCapsuleGuidsH))
            {
                // The list marker clears the flag, so one line can be replaced before the marker
                // and one after it; later matches in the same section are kept as they are.
                if(line.Contains(addToListString))
                    moveNextList = false;
                if(line.Contains(tokenGuid) && moveNextList==false)
                {
                    // In C form, index 30 is where the eight byte fields begin ("{ " is 2, the
                    // first field and its separator 12, the next two 8 each). Inserting "{ " there
                    // nests the bytes, and the appended " }," closes the outer brace.
                    string replaceLine = string.Format("   {0} }},", productGuidFormat.Insert(30,"{ "));
                    lines.Add(replaceLine);
                    moveNextList = true;
                }
                else
                {
                    lines.Add(line);
                }
            }

            File.WriteAllLines(amiFwCapsuleGuidsH, lines.ToArray());
        }

        /// <summary>
        /// Each letter or digit becomes its value and each other character is copied, and every
        /// item is followed by a dot. The last dot is then cut off, so "2A" becomes "2.10".
        /// </summary>
        static string convertVersionFormat(string version)
        {
            StringBuilder formatBuilder = new StringBuilder();
            foreach (char s in version.ToCharArray())
            {
                if(Char.IsLetterOrDigit(s))
                {
                    int value = 0;
                    if (Char.IsLetter(s))
                    {
                        // Upper-case 'A' is character 65, so A maps to 10, B to 11 and so on.
                        value = Char.ToUpper(s) - 55;
                    }
                    else
                    {
                        value = (int)Char.GetNumericValue(s);
                    }
                    formatBuilder.Append(value.ToString() + ".");
                }
                else
                {
                    formatBuilder.Append(s.ToString() + ".");
                }
            }

            return formatBuilder.ToString().Substring(0, formatBuilder.ToString().LastIndexOf('.'));
        }
        static void praseArguments(string[] args)
        {
            // Every option except "-d" takes the next argument with ++i, so an option at the end
            // of the list with no value makes the index run past the array and throw.
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "/f":
                        targetInf = Path.Combine(projectDir, args[++i]);
                        break;
                    case "/t":
                        computerHardwareIdsDir = Path.Combine(projectDir, args[++i]);
                        break;
                    case "/msys":
                        manufactureString = args[++i];
                        fwUpdEsrtToken = "SysFwUpdEsrtToken";
                        break;
                    case "/mdev":
                        manufactureString = args[++i];
                        fwUpdEsrtToken = "DevFwUpdEsrtToken";
                        break;
                    case "/p":
                        productString = args[++i];
                        // Drops the first character, then keeps the part before the first dot, a
                        // space, and the first character after that dot. For example "v12.3"
                        // becomes "12 3", so the value must contain a dot followed by at least one
                        // character.
                        productString = productString.Substring(1);
                        productString = productString.Split('.')[0] + " " + productString.Split('.')[1][0];
                        break;
                    case "/r":
                        tokenH = Path.Combine(projectDir, "Build\\Token.h");
                        tokenMak = Path.Combine(projectDir, "Build\\Token.mak");
                        amiFwCapsuleGuidsH = Path.Combine(projectDir, "Build\\AmiFwCapsuleGuids.h");
                        reaction = int.Parse(args[++i]);
                        break;
                    case "-d":
                        skipDrvVer = true;
                        break;
                }
            }
        }
    }
}
