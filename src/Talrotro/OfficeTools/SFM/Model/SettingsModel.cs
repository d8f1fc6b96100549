/*
 * Keeps the file manager's visible column names, loaded from one registry string whose entries are
 * separated by '|' and written back in the same form. The constructor loads the list straight
 * away. Save writes only the registry and leaves FileManagerColumns unchanged.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using Talrotro.OfficeTools.SFM.Controller;
using Talrotro.Util;

namespace Talrotro.OfficeTools.SFM.Model
{
    public class SettingsModel
    {
        public SettingsModel()
        {
            InitSettings();
        }

        void InitSettings()
        {
            try
            {
                // An empty or missing value, or any exception while reading, gives the default
                // Name, Last Modified and Size columns. Empty segments are dropped, so
                // "Name||Size|" yields Name and Size.
                var cols = RegistrySettings.FileManagerColumns.Value;
                if (string.IsNullOrEmpty(cols))
                {
                    FileManagerColumns = new List<string>() { NAME, LAST_MODIFIED, SIZE };
                }
                else
                {
                    FileManagerColumns = new List<string>(cols.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
                }
            }
            catch (Exception ex)
            {
                 FileManagerDialog.LOGGER.ErrorException("Failed to read the users settings data", ex);
                 FileManagerColumns = new List<string>() { NAME, LAST_MODIFIED, SIZE};
            }
        }

        /// <summary>
        /// A null list writes nothing. The string always starts with Name, followed by each entry
        /// after a '|': ["Size","Last Modified"] becomes "Name|Size|Last Modified", an empty list
        /// becomes "Name", and a list that already holds Name stores it twice.
        /// </summary>
        public void Save(List<string> columns)
        {
            if (columns == null)
                return;

            StringBuilder builder = new StringBuilder(NAME);
            for (int i = 0; i < columns.Count; ++i)
            {
                builder.Append("|");
                builder.Append(columns[i]);
            }

            RegistrySettings.FileManagerColumns.Value = builder.ToString();
        }
        public List<string> FileManagerColumns
        {
            get { return _fileManagerColumns; }
            set { _fileManagerColumns = value; }
        }

        #region Private Fields

        List<string> _fileManagerColumns;

        #endregion



        #region Constants

        public const string NAME = "Name";
        public const string LAST_MODIFIED = "Last Modified";
        public const string SIZE = "Size";
        public const string CREATION_DATE = "Creation Date";
        public const string ACCESS_DATE = "Access Date";

        public const string DOUBLE_TAB = "\t\t";

        #endregion
    }
}
