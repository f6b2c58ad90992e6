/*
 * List screen for facts, filtered by a location spinner or a name search. OnCreate ensures both
 * tables exist, fills the spinner with every location name plus one appended entry that means no
 * filter, and wires the events. Selecting a spinner item or clearing the search rebuilds mItems
 * and a new FactAdapter through SelectFromListview. The list rows are built from mItems, so a
 * click's position indexes it directly. A tap edits the fact through Connection.FactID, and a long
 * press asks to delete it.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Widget;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using static Android.Widget.AdapterView;

namespace mycalendar
{
    [Activity(Label = "FactsPreview")]
    public class FactsPreview : Activity
    {
        
        List<string> SpinnerID;
        List<string> SpinnerName;
        private Spinner LocationSpinner;

        private SQLite.SQLiteConnection db;              
        private EditText Searchtxt;
        private string dbPath;
        /// <summary>
        /// Current rows in list order. The list is replaced, not edited, on every reload, and the
        /// click handlers read it by position.
        /// </summary>
        List<FactClass> mItems;
        ListView mlistview;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.FactsPreview);

            // Create your application here
            Button CreateFact = FindViewById<Button>(Resource.Id.btnCreateFact);

            mlistview = FindViewById<ListView>(Resource.Id.listFacts);
            Searchtxt = FindViewById<EditText>(Resource.Id.edtSearchFacts);

            Searchtxt.TextChanged += Searchtxt_TextChanged;
            //-----Spinner-----

            SpinnerName = new List<string>();
            SpinnerID = new List<string>();

            LocationSpinner = FindViewById<Spinner>(Resource.Id.SpFactLocation);

            //-----PATH-----//
            dbPath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments), "dbsoft.db3");
            //-----CONNECT TO DATABASE(CREATE IF ITS NOT)-----
            db = new SQLite.SQLiteConnection(dbPath, true);

            // CreateTable creates missing tables and keeps existing rows, so later queries here
            // and in the other screens find both tables.
            db.CreateTable<FactClass>();
            db.CreateTable<LocationClass>();

            //******EVENTS******

            CreateFact.Click += CreateFact_Click;

            //*****Spinner*****for Location
            var LocationTable = db.Query<LocationClass>("select * from LocationClass");
            foreach (var location in LocationTable)
            {
                SpinnerName.Add(location.LocationName);
            }

            // Appended after all stored names. SelectFromListview and the delete handler compare
            // against this exact text to run the unfiltered query.
            SpinnerName.Add("ΌΛΑ");

            var LocationAdapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerItem, SpinnerName);
            
            //***assign values to the controls***
            LocationSpinner.Adapter = LocationAdapter;
            // The spinner reports its first selection after layout, which calls SelectFromListview
            // and so fills the list for the first time.
            LocationSpinner.ItemSelected += LocationSpinner_ItemSelected;


            mlistview.ItemLongClick += Mlistview_ItemLongClick;
            mlistview.ItemClick += Mlistview_ItemClick;
        }

        /// <summary>
        /// An empty box restores the spinner's filter. Any other text matches names without regard
        /// to case by upper-casing both sides, over all facts regardless of location; for example,
        /// ann matches Anna and JOANNE.
        /// </summary>
        private void Searchtxt_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (Searchtxt.Text.Length == 0)
            {
                SelectFromListview();
            }
            else
            {
                // Filtering runs in memory after loading every row.
                var results = db.Query<FactClass>("select * from FactClass").Where(x => x.Name.ToUpper().Contains(Searchtxt.Text.ToUpper()));

                mItems = new List<FactClass>();

                foreach (FactClass item in results)
                {
                    mItems.Add(new FactClass { id = item.id, Name = item.Name, Phone = item.Phone, Active = item.Active, Location = item.Location });
                }
                var adapter = new FactAdapter(this, Resource.Layout.FactsPreview, mItems);
                mlistview.Adapter = adapter;
            }


        }

        /// <summary>
        /// The position indexes mItems because the adapter was built from that same list; the
        /// editor then loads this id.
        /// </summary>
        private void Mlistview_ItemClick(object sender, ItemClickEventArgs e)
        {
            Connection.FactID = mItems[e.Position].id;
            StartActivity(typeof(CreateFact));
        }

        /// <summary>
        /// Asks for confirmation. On yes, it deletes the row by id, shows a toast and reloads the
        /// list with the same location filter as SelectFromListview. On no, nothing changes.
        /// </summary>
        private void Mlistview_ItemLongClick(object sender, ItemLongClickEventArgs e)
        {
            // A second connection to the same file, used only inside the dialog's yes handler.
            SQLite.SQLiteConnection db = new SQLite.SQLiteConnection(dbPath, true);
            new Android.App.AlertDialog.Builder(this)
                .SetMessage("Να γίνει διαγραφή του γεγονότος?")
                .SetTitle("Προειδοποίηση")
                .SetPositiveButton("ΝΑΙ",
                    (sender1, args) =>
                    {
                        //deleting row
                        Console.WriteLine(mItems[e.Position].id);
                        // The row is fetched again by key so Delete receives a mapped object
                        // carrying its primary key.
                        var idvalue = mItems[e.Position].id;
                        var deleterow = db
                            .Table<FactClass>()                            
                            .Where((x) => x.id == idvalue)
                            .FirstOrDefault();
                       
                        db.Delete(deleterow);
                        

                        Toast.MakeText(this, "Διαγραφή Γεγονότος", ToastLength.Short).Show();

                        //-------------EXISTING QUERY-------------//
                        string query;
                        object[] queryArgs = new object[0];
                        // Repeats SelectFromListview's filter choice so the list keeps the current
                        // location after the delete.
                        var SelectedLocation = (LocationSpinner.SelectedItem).ToString();

                        if (SelectedLocation == "ΌΛΑ")
                        {
                            query = "select * from FactClass ";
                        }
                        else
                        {

                            query = "select * from FactClass where Location=?";
                            queryArgs = new object[] { SelectedLocation };
                        }

                        //omorfa idiwta pou einai
                        var FactPreview = db.Query<FactClass>(query, queryArgs);

                        mItems = new List<FactClass>();

                        foreach (FactClass item in FactPreview)
                        {
                            mItems.Add(new FactClass { id = item.id, Name = item.Name, Phone = item.Phone, Comments = item.Comments, Active = item.Active, Location = item.Location });
                        }
                        var adapter = new FactAdapter(this, Resource.Layout.FactsPreview, mItems);
                        mlistview.Adapter = adapter;
                    })
                .SetNegativeButton("ΟΧΙ",
                    (sender1, args) => { return; })
                .Show();
        }

        private void LocationSpinner_ItemSelected(object sender, ItemSelectedEventArgs e)
        {
            SelectFromListview();
        }

        /// <summary>
        /// Reads the current spinner text. The appended entry selects every fact; any other name
        /// selects facts whose Location equals it, passed as a bound parameter. Each row is copied
        /// into a new mItems list, and a new adapter replaces the old one.
        /// </summary>
        private void SelectFromListview()
        {
            string query;
            object[] queryArgs = new object[0];
            var SelectedLocation = (LocationSpinner.SelectedItem).ToString();

            if (SelectedLocation == "ΌΛΑ")
            {
                query = "select * from FactClass ";
            }
            else
            {
                
                query = "select * from FactClass where Location=?";
                queryArgs = new object[] { SelectedLocation };
            }

            //omorfa idiwta pou einai
            var FactPreview = db.Query<FactClass>(query, queryArgs);

            mItems = new List<FactClass>();

            foreach (FactClass item in FactPreview)
            {
                mItems.Add(new FactClass { id = item.id, Name = item.Name, Phone = item.Phone, Active = item.Active, Location = item.Location });
            }
            var adapter = new FactAdapter(this, Resource.Layout.FactsPreview, mItems);
            mlistview.Adapter = adapter;
        }

        /// <summary>
        /// Zero tells the editor to start empty and to insert on save.
        /// </summary>
        private void CreateFact_Click(object sender, EventArgs e)
        {
            Connection.FactID = 0;
            StartActivity(typeof(CreateFact));
        }

        /// <summary>
        /// Leaves for the main screen by starting it explicitly instead of calling the base
        /// handler.
        /// </summary>
        public override void OnBackPressed()
        {
            //MainView
            Finish();
            StartActivity(typeof(MainActivity));

        }

    }

}
