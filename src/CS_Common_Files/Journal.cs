/*
 * Appends text lines to a file whose path the instance holds. An empty path makes Clear and every
 * write do nothing, and a null path throws on Length. Each write opens the file, appends and
 * closes it, creating it if missing, and WriteHeader and WriteTrailer each emit two timestamped
 * lines in opposite order.
 */
using System;

namespace DRADAVAN
{
    public class Journal
    {
        private string m_Filename;
        public Journal()
        {
            m_Filename = "";
        }
        public Journal(string theFilename)
        {
            m_Filename = theFilename;
        }
        public string Filename { get => m_Filename; set => m_Filename = value; }

        public void Clear()
        {
            if (m_Filename.Length > 0)
                if (System.IO.File.Exists(m_Filename))
                    System.IO.File.Delete(m_Filename);
        }
        public void Write(string theJournalEntry)
        {
            if (m_Filename.Length > 0)
                System.IO.File.AppendAllText(m_Filename, string.Format("{0}\r\n", theJournalEntry));
        }
        public void WriteTS(string theJournalEntry )
        {
            // Prefixes the line with local time in the current culture's default format.
            if (m_Filename.Length > 0)
                System.IO.File.AppendAllText(m_Filename, string.Format("{0} {1}\r\n", DateTime.Now.ToString(), theJournalEntry));
        }
        public void WriteHeader(string theHeaderMessage)
        {
            string wrkDTG = DateTime.Now.ToString();
            WriteTS(string.Format("{0}", theHeaderMessage));
            WriteTS(string.Format("Begin Processing: {0}", wrkDTG));
        }
        public void WriteTrailer(string theHeaderMessage)
        {
            string wrkDTG = DateTime.Now.ToString();
            WriteTS(string.Format("End Processing: {0}", wrkDTG));
            WriteTS(string.Format("{0}", theHeaderMessage));
        }
    }
}
