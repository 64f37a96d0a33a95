using System.Data;
using WelmeZo;

namespace Converter.Common
{
    /// <summary>
    /// The program's global settings, read from the settings table of the database.
    /// </summary>
    public class GlobalSettings
    {
        public AccountingSoftwareType AccountingSoftwareType { get; set; }
        public string Drive { get; set; }
        public bool IsCheckUpdate { get; set; }

        /// <summary>
        /// Takes the values from the one row of Database.GetSettings().
        /// </summary>
        public void UpdateSettings(DataTable settings)
        {
            DataRow row = settings.Rows[0];
            AccountingSoftwareType = (AccountingSoftwareType)row.Field<int>("AccountingSoftware");
            Drive = row.Field<string>("Drive");
            IsCheckUpdate = row.Field<bool>("IsCheckUpdate");
        }
    }
}
