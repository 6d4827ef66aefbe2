/*
 * Holds the name, download URL, version and creation date of one downloadable file.
 */
using System;

namespace DraroFen
{
    public class DownFile
    {

        public string FileName { get; set; }
        public string DownFileURL { get; set; }
        public string Version { get; set; }
        public string CreateDate { get; set; }

    }
}
