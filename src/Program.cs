/*
 * Finds the files ending in ".btrhelp" beside the running assembly and, after a key press,
 * rewrites each into a file of the same name without that extension. Odd-numbered lines are copied
 * unchanged, while each even-numbered line loses its leading whitespace, has double quotes turned
 * into single quotes and is wrapped in double quotes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;


namespace AntlrHelp
{
    class Program
    {
        static void Main(string[] args)
        {
            // Load the files in the program's directory
            string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            List<string> helpFiles = new List<string>();
            // Do the things
            try
            {
                foreach (string file in Directory.GetFiles(path))
                {
                    // The match is case-sensitive, so a file ending in ".BTRHELP" is skipped.
                    if (file.EndsWith(".btrhelp"))
                    {
                        helpFiles.Add(file);
                    }
                }
            }
            catch (Exception err)
            {
                // If listing the directory fails, the list stays empty and the check below ends
                // the run.
                Console.WriteLine(err.Message);
            }

            if (helpFiles.Count == 0)
            {
                Console.WriteLine("No files to load master :(");
                Console.ReadKey();
                return;
            }

            Console.WriteLine("Has loaded the files, ready to go master");
            Console.ReadKey();
            Console.Clear();

            foreach(string s in helpFiles)
            {
                StreamReader sr = new StreamReader(s);

                // Drop only the ".btrhelp" ending, so folder names holding it stay as they are.
                StreamWriter sw = new StreamWriter(Path.ChangeExtension(s, null));

                string line;
                // Counting from 1 leaves the first line, and every other line after it, unchanged.
                int lineNumber = 1;
                while ((line = sr.ReadLine()) != null)
                {
                    // For example, a second line reading   say "hi" is written as "say 'hi'".
                    var outStr = lineNumber % 2 == 0
                        ? "\"" + line.TrimStart().Replace('"', '\'') + "\""
                        : line;
                    sw.WriteLine(outStr);
                    lineNumber++;
                } //do the thing
                sw.Flush();
                sw.Close();
                sr.Close();
            }

            Console.WriteLine("Here you go master :)");
            Console.ReadKey();
        }
    }
}
