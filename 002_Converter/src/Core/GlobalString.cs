/*
 * Names the folders and DBF export files the converter works with. The same nine file names are
 * used by Utilities.DeleteExportFiles and Utilities.ContainsDirectoryExportFiles, so a change here
 * changes both.
 */
using Converter.Core.Schemes;
using System;

namespace Converter.Core
{
    public class GlobalString
    {
        /// <summary>
        /// Folder names that match the AccountingSoftwareType members of the same names.
        /// </summary>
        public static readonly string UJEGYKE_DIRECTORY_NAME = "UJEGYKE";
        public static readonly string WUJEGYKE_DIRECTORY_NAME = "WUJEGYKE";
        public static readonly string UJEGYSZ_DIRECTORY_NAME = "UJEGYSZ";

        /// <summary>
        /// Names are lower case; on Windows, File.Exists and File.Delete ignore case, so the files
        /// on disk may differ in case.
        /// </summary>
        public static readonly string FELVEVO_DBF_FILE_NAME = "felvevo.dbf";
        public static readonly string FELKISZ_DBF_FILE_NAME = "felkisz.dbf";
        public static readonly string FELNF_DBF_FILE_NAME = "felnf.dbf";
        public static readonly string FELNT_DBF_FILE_NAME = "felnt.dbf";
        public static readonly string FELFOK_DBF_FILE_NAME = "felfok.dbf";
        public static readonly string FELKULK_DBF_FILE_NAME = "felkulk.dbf";
        public static readonly string FELSZALL_DBF_FILE_NAME = "felszall.dbf";
        public static readonly string FELBESZ_DBF_FILE_NAME = "felbesz.dbf";
        public static readonly string FELKULB_DBF_FILE_NAME = "felkulb.dbf";
        /// <summary>
        /// Holds the same "05" as Configurations.PCT_05_VAT_KEY.
        /// </summary>
        public static readonly string PCT_5_VAT_KEY = "05";
    }
}
