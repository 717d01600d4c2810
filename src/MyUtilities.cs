using System;
using System.Collections.Generic;
using System.IO;
using NLog;

namespace ExtractISBNFromPDF
{
    /// <summary>
    /// Directory helpers for collecting the files to scan.
    /// </summary>
    static class MyUtilities
    {


        static Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Appends every file under root to the caller's list, going depth-first into subfolders.
        /// If a folder's file listing fails, the error is logged and that folder is skipped
        /// together with all its subfolders, because subfolders are visited only when files is
        /// non-null.
        /// </summary>
        public static void WalkDirectoryTree(DirectoryInfo root, ref List<FileInfo> list)
        {
            FileInfo[] files = null;
            DirectoryInfo[] subDirs = null;

            // First, process all the files directly under this folder
            try
            {
                files = root.GetFiles("*.*");
            }
            // This is thrown if even one of the files requires permissions greater
            // than the application provides.
            catch (UnauthorizedAccessException e)
            {
                // This code just logs the message and continues.
                logger.Log(LogLevel.Trace, "Procedure WalkDirectoryTree UnauthorizedAccessException" + e.Message);
            }

            catch (System.IO.DirectoryNotFoundException e)
            {
                Console.WriteLine(e.Message);
            }

            if (files != null)
            {
                foreach (FileInfo fi in files)
                {
                    list.Add(fi);
                }

                // Now find all the subdirectories under this directory.
                subDirs = root.GetDirectories();
                
                    foreach (DirectoryInfo dirInfo in subDirs)
                    {

                        // Recursive call for each subdirectory.
                        WalkDirectoryTree(dirInfo, ref list);
                    }
            }
        }
    }
}
