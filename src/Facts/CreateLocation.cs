/*
 * Screen that adds one location name to the LocationClass table, which the fact screens read to
 * fill their spinners. The save handler inserts the typed text and opens the location list.
 */
using Android.App;
using Android.OS;
using Android.Widget;
using System;
using System.IO;

namespace mycalendar
{
    [Activity(Label = "CreateLocation")]
    public class CreateLocation : Activity
    {
        
        private EditText LocationText;

        private SQLite.SQLiteConnection db;
        private string dbPath;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.CreateLocation);

            // Create your application here
            Button CreateLocation = FindViewById<Button>(Resource.Id.btnCreateLocation);

            LocationText = FindViewById<EditText>(Resource.Id.etLocation);


            CreateLocation.Click += SaveLocation_Click;

            dbPath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments), "dbsoft.db3");
            //CONNECT TO DATABASE(CREATE IF ITS NOT)
            db = new SQLite.SQLiteConnection(dbPath, true);


        }

        private void SaveLocation_Click(object sender, EventArgs e)
        {
            // Blank or whitespace-only text inserts nothing. Names are not checked for duplicates,
            // so the same name can be stored twice.
            if (string.IsNullOrWhiteSpace(LocationText.Text))
            {
                // nothing to save
            }
            else
            {
                // The id stays 0 until the AutoIncrement key assigns one on insert.
                LocationClass insertLocation = new LocationClass();

                insertLocation.LocationName = LocationText.Text;

                db.Insert(insertLocation);

                StartActivity(typeof(LocationPreview));

            }

        }

        /// <summary>
        /// Closes this screen without saving.
        /// </summary>
        public override void OnBackPressed()
        {
            //MainView
            Finish();
            base.OnBackPressed();
        }

    }

}
