/*
 * Lists the stored locations and opens the screen that creates one. OnCreate connects to
 * dbsoft.db3 in the documents folder, ensures the LocationClass table and hands all of its rows,
 * read once into a list, to a LocationAdapter along with the EditLocationview layout id. Back
 * closes this screen and starts a MainActivity.
 */
using Android.App;
using Android.OS;
using Android.Widget;
using System;
using System.Linq;

namespace mycalendar
{
    [Activity(Label = "LocationPreview")]
    public class LocationPreview : Activity
    {
        private SQLite.SQLiteConnection db;
        private string dbPath;
        ListView mlistview;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.LocationPreview);

            Button CreateLocation = FindViewById<Button>(Resource.Id.btnNewLocation);
            mlistview = FindViewById<ListView>(Resource.Id.listLocations);

            //-----PATH-----//
            dbPath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments), "dbsoft.db3");
            //-----CONNECT TO DATABASE(CREATE IF ITS NOT)-----
            db = new SQLite.SQLiteConnection(dbPath, true);

            // This must run before the Table query below, because a fresh database file has no
            // table to read.
            db.CreateTable<LocationClass>();

            //******EVENTS******
            CreateLocation.Click += CreateLocation_Click;

            mlistview.Adapter = new LocationAdapter(this, Resource.Layout.EditLocationview, db.Table<LocationClass>().ToList());
        }

        private void CreateLocation_Click(object sender, EventArgs e)
        {
            StartActivity(typeof(CreateLocation));
        }

        public override void OnBackPressed()
        {
            //MainView
            Finish();
            // Back starts a new MainActivity after closing this one, rather than only closing it.
            StartActivity(typeof(MainActivity));
        }
    }
}
