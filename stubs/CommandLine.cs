/*
 * Stand-in for the host CAD program's command line: carries out, on the stand-in model, the few
 * commands the add-in sends (go to an element, rename, rename all, progress bar and text), and
 * prints each command and its outcome on standard output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Aveva.ApplicationFramework.Presentation;
using Aveva.Pdms.Database;
using Aveva.Pdms.Shared;
using HostStandIn;

namespace Aveva.Pdms.Utilities.CommandLine
{
    public class Command
    {
        private const RegexOptions IgnoreCase = RegexOptions.IgnoreCase;
        private readonly string text;

        private Command(string text) { this.text = text; }

        public static Command CreateCommand(string text) { return new Command(text); }

        public static void Update()
        {
            if (WindowManager.Instance.MainForm != null) WindowManager.Instance.MainForm.Update();
        }

        public void Run()
        {
            Console.WriteLine("> " + text);
            try
            {
                Console.WriteLine(Execute());
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: " + ex.Message);
            }
        }

        private string Execute()
        {
            HostForm host = WindowManager.Instance.MainForm as HostForm;
            Match m;
            if ((m = Regex.Match(text, @"^!!FMSYS\.SETPROGRESS\((\d+)\)$", IgnoreCase)).Success)
            {
                if (host != null) host.SetProgress(int.Parse(m.Groups[1].Value));
                return "progress " + m.Groups[1].Value + "%";
            }
            if ((m = Regex.Match(text, @"^!!FMSYS\.SETPROGRESSTEXT\(\|(.*)\|\)$", IgnoreCase)).Success)
            {
                if (host != null) host.SetProgressText(m.Groups[1].Value);
                return "progress text " + m.Groups[1].Value;
            }
            if ((m = Regex.Match(text, @"^RENAME\s+ALL\s+(\S+)\s+(\S+)$", IgnoreCase)).Success)
                return Rename(CurrentElement.Element.SelfAndBelow().ToList(), m.Groups[1].Value, m.Groups[2].Value);
            if ((m = Regex.Match(text, @"^RENAME\s+(\S+)$", IgnoreCase)).Success)
                return Rename(new List<DbElement> { CurrentElement.Element }, CurrentElement.Element.Name, m.Groups[1].Value);
            if (Regex.IsMatch(text, @"^/\S*$"))
            {
                DbElement element = DbElement.GetElement(text);
                if (!element.IsValid) throw new ArgumentException("no element named " + text);
                CurrentElement.Element = element;
                return "current element " + text;
            }
            // This stub carries out only the five command forms above and rejects any other text
            // with an error that Run prints, whereas the real command line accepts the full
            // command syntax.
            throw new ArgumentException("unknown command");
        }

        /// <summary>Replaces oldText by newText in each element's name, or changes none on a clash.</summary>
        private static string Rename(List<DbElement> elements, string oldText, string newText)
        {
            if (!CurrentElement.Element.IsValid) throw new InvalidOperationException("no current element");
            List<string> names = elements.Select(e => e.Name.Replace(oldText, newText)).ToList();
            for (int i = 0; i < names.Count; i++)
            {
                DbElement holder = DbElement.GetElement(names[i]);
                if (names[i] == "/" || !names[i].StartsWith("/")) throw new ArgumentException("invalid name " + names[i]);
                if ((holder.IsValid && !elements.Contains(holder)) || names.IndexOf(names[i]) != i)
                    throw new ArgumentException("name " + names[i] + " already exists");
            }
            // Two steps, so that names swapped inside the renamed set never clash.
            for (int i = 0; i < elements.Count; i++) elements[i].SetName("\0" + i);
            for (int i = 0; i < elements.Count; i++) elements[i].SetName(names[i]);
            return "renamed " + string.Join(", ", names);
        }
    }
}
