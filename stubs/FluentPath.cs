// Stand-in for the Fluent.IO library's Path: only the members that Scanner calls, over System.IO.
using System;
using System.IO;
using System.Linq;

namespace Fluent.IO
{
    public class Path
    {
        private readonly string[] paths;

        private Path(params string[] paths)
        {
            this.paths = paths;
        }

        public static Path Get(string path)
        {
            return new Path(path);
        }

        /// <summary>
        /// The files directly in these folders that match the predicate; a missing folder gives none.
        /// </summary>
        public Path Files(Func<Path, bool> predicate)
        {
            return new Path(paths.Where(Directory.Exists)
                .SelectMany(p => Directory.GetFiles(p))
                .Where(f => predicate(new Path(f)))
                .ToArray());
        }

        public string Extension
        {
            get { return System.IO.Path.GetExtension(paths[0]); }
        }

        public string[] FullPaths
        {
            get { return paths.Select(System.IO.Path.GetFullPath).ToArray(); }
        }
    }
}
