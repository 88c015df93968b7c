/*
 * Copies the command-line arguments into a list and accepts them only if there are two or three
 * entries: a folder path that has a root, a Guid, and an optional bool. Parse returns the list
 * when it passes these checks and null otherwise. IsFolderValid is also used on its own, and
 * IsFilePathValid calls it before checking the file name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MellaRia;

namespace IdeaCalculation
{
    internal class OBVOLOR_CommandLineParser
    {
        /// <summary>
        /// Program treats a null result as the signal to exit without running.
        /// </summary>
        public List<string> Parse(string[] args)
        {
            List<String> lv_List = ParseCommandLineArgs(args: args);

            if (ValidateCommandLineArgs(args:lv_List))
                return lv_List;
            return null;
        }

        private static List<String> ParseCommandLineArgs(string[] args)
        {
            List<String> lv_List = new List<string>();
            foreach(var lv_Item in args)
            {
                lv_List.Add(lv_Item);
            }
            return (lv_List);
        }

        private static bool ValidateCommandLineArgs(List<string> args)
        {
            int lv_Count = args.Count();
            // A folder plus a Guid passes the count check, but a lone folder or four arguments
            // fail.
            if ((lv_Count != 2)&& (lv_Count != 3))
                {return false;}

            if (! IsFolderValid(folder: args[0]))
                return false;

            // The parsed Guid is discarded here, and Program parses the same text again once
            // validation has passed.
            if (!Guid.TryParse(input: args[1], out _))
                return false;

            if (lv_Count == 3)
            {
                // The optional flag must parse as a bool, so "true" or "False" pass while "1" or
                // "yes" fail.
                if (!bool.TryParse(value:args[2], out var _))
                    return false;
            }

            return true;
        }



        public static bool IsFolderValid(string folder)
        {
            // Whitespace-only input is rejected before the root is examined.
            if (folder.Trim() == string.Empty)
                return false;


            string lv_folderName;

            try
            {
                lv_folderName = Path.GetPathRoot(folder); 
            }
            catch (ArgumentException)
            {
                return false;
            }


            // A relative path such as "out" has an empty root and is rejected. Only the root, not
            // the rest of the path, is checked for invalid characters.
            if (string.IsNullOrEmpty(lv_folderName.Trim())||
                lv_folderName.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
                return false;


            return true;
        }

        /// <summary>
        /// Cheap way to validate filepath with no exceptions
        /// </summary>
        public static bool IsFilePathValid(string path)
        {
            if (path.Trim() == string.Empty)
                return false;



            // A path without a root fails here, before its file name is examined.
            if (!IsFolderValid(folder: path))
                return false;

            string lv_pathName;

            try
            {
                lv_pathName = Path.GetFileName(path);
            }
            catch (ArgumentException)
            {
                return false;
            }
            
            // A path ending in a separator gives an empty file name and is rejected.
            if (string.IsNullOrEmpty(lv_pathName.Trim()) ||
                lv_pathName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                return false;


            return true;
        }
    }
}
