/*
 * Opens the app's SQLite database file in the personal folder and later closes the most recently
 * opened connection on request.
 */
using SQLite;
using System;
using System.IO;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace com.dalviren.consumomasivo.Context
{
    public class DataContext
    {
        // The last connection made by CreateDB, so CloseDB can close it.
        private SQLiteConnection ultima;

        /// <summary>
        /// Each call opens a new connection and replaces ultima, so CloseDB reaches only the latest
        /// one and any earlier connection must be closed by its caller.
        /// </summary>
        public SQLiteConnection CreateDB()
        {
            string dbPath = Path.Combine(
                System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal),
                "DbConsumoMasivo.db3");

            // The true argument makes sqlite-net store DateTime values as ticks.
            var db = new SQLiteConnection(dbPath, true);
            ultima = db;

            return db;
        }

        public void CloseDB()
        {
            if (ultima != null)
            {
                ultima.Close();
                ultima.Dispose();
                // Clearing the field makes a second CloseDB call do nothing.
                ultima = null;
            }
        }
    }
}
