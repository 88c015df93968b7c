/*
 * Turns the command-line arguments into named setting paths: the first value becomes
 * XmlSettingPath, the second XmlSettingPathStart, and any further one XmlSettingPath plus its
 * index. A value containing a colon starts a new path, and in mixed input the pieces without a
 * colon are joined back to the path before them with spaces.
 */
using System.Collections.Generic;
using System.Linq;
using NorsaRio.Concrete.CmdLineUtils;

namespace IxleRio.Concrete
{
    public class OBVOLOR_SCCmdLineParser : OBVOLOR_CmdLineParser
    {
        public OBVOLOR_SCCmdLineParser(string[] args)
        {
            // No arguments leave the parameters empty.
            if (args.Length == 0)
            {
            }
            else if (args.Length == 1)
            {
                // A single argument is kept only if it contains a colon, and then it serves as
                // both the setting path and the start path.
                if (string.IsNullOrEmpty(args[0]) || !args[0].Contains(":"))
                {
                    return;
                }
                m_parameters.Add("XmlSettingPath", args[0]);
                m_parameters.Add("XmlSettingPathStart", args[0]);
            }
            else
            {
                // If the first argument is empty or has no colon, the first two arguments are
                // taken unchanged and the rest are ignored.
                if (string.IsNullOrEmpty(args[0]) || !args[0].Contains(":"))
                {
                    m_parameters.Add("XmlSettingPath", args[0]);
                    m_parameters.Add("XmlSettingPathStart", args[1]);
                }
                else if (args.ToList().All(item => !string.IsNullOrEmpty(item) && item.Contains(":")))
                {
                    // Every argument contains a colon, so each is a whole path; a third argument,
                    // for example, is stored under XmlSettingPath2.
                    for (int i = 0; i < args.Length; i++)
                    {
                        if (i == 0)
                        {
                            m_parameters.Add("XmlSettingPath", args[i]);
                        }
                        else if (i == 1)
                        {
                            m_parameters.Add("XmlSettingPathStart", args[i]);
                        }
                        else
                        {
                            m_parameters.Add("XmlSettingPath" + i, args[i]);
                        }
                    }
                }
                else
                {
                    // Mixed arguments: empty ones are skipped, and pieces without a colon are
                    // appended with a space to the path before them. For C:\a, b, D:\c the values
                    // are "C:\a b" and "D:\c".
                    string current = args[0];
                    IList<string> values = new List<string>();
                    for (int i = 1; i < args.Length; i++)
                    {
                        if (string.IsNullOrEmpty(args[i]))
                        {
                            continue;
                        }
                        if (args[i].Contains(":"))
                        {
                            values.Add(current);
                            current = args[i];
                            continue;
                        }
                        current += " " + args[i];
                    }
                    values.Add(current);
                    for (int i = 0; i < values.Count; i++)
                    {
                        if (i == 0)
                        {
                            m_parameters.Add("XmlSettingPath", values[i]);
                        }
                        else if (i == 1)
                        {
                            m_parameters.Add("XmlSettingPathStart", values[i]);
                        }
                        else
                        {
                            m_parameters.Add("XmlSettingPath" + i, values[i]);
                        }
                    }
                    // If everything merged into one value, the start path falls back to the
                    // setting path.
                    if (!m_parameters.ContainsKey("XmlSettingPathStart"))
                    {
                        m_parameters.Add("XmlSettingPathStart", m_parameters["XmlSettingPath"]);
                    }                    
                }

            }
        }
    }
}
