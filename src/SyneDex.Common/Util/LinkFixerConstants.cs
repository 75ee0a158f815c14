/*
 * Shared compile-time constants: product and assembly display strings, fixed sizes for hashes,
 * identifiers and checksums, a handle limit, and time spans in milliseconds.
 */
namespace SyneDex.LinkFixer.Util
{
    public static class LinkFixerConstants
    {
        public const string ProductVersion  = "2.0.4.54";
        public const string ProductName     = "LinkFixer Advanced";
        public const string CompanyName     = "SyneDex";
        public const string TesterName      = "LinkFixer Tester";
        public const string ServiceProductName = "LinkFixer Service";
        public const string Copyright       = "Copyright © 2000-2013 SyneDex Corporation";
        public const string ProductEdition  = "Advanced";
        public const string DatabaseAssemblyName = "LinkFixer Advanced – Database Library";
        public const string CommonAssemblyName   = "LinkFixer Advanced – Common Library";

        public const int FileHashSize       = 16;
        public const int WindowsIdSize      = 32;
        public const int ChecksumSize       = 8;
        public const int FileIdSize         = 8;
        public const int MaxLFPRWHandles    = 25000;

        /// <summary>
        /// Spans are derived: 60,000 ms per minute, 3,600,000 per hour and 86,400,000 per day, all
        /// within the int maximum of 2,147,483,647.
        /// </summary>
        public const int MinuteInMilliseconds = 1000 * 60;
        public const int HourInMilliseconds   = 1000 * 60 * 60;
        public const int DayInMilliseconds    = 1000 * 60 * 60 * 24;
    }
}
