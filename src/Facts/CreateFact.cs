/*
 * Edit screen for one fact, used both to create one and to change one. OnCreate fills the location
 * spinner from the LocationClass table. When the shared Connection.FactID is non-zero, it also
 * loads that row into the fields, radio buttons and spinner. The radio handlers keep Situation in
 * step with the checked button. SaveFact_Click writes Situation and the field texts as an insert
 * or an update, chosen by the same FactID, then opens the fact list.
 */
using Android.App;
using Android.OS;
using Android.Widget;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace mycalendar
{
    [Activity(Label = "CreateFact")]
    public class CreateFact : Activity
    {        
        
        private SQLite.SQLiteConnection db;
        private string dbPath;

        private EditText Name;
        private EditText Phone;
        private EditText Comments;

      

        List<string> SpinnerID;
        List<string> SpinnerName;
        private Spinner LocationSpinner;
        /// <summary>
        /// Status code to save: 0 disabled, 1 enabled, 2 pending. It starts at 0 and changes only
        /// through the radio handlers or when a fact is loaded.
        /// </summary>
        private int Situation;

        
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.CreateFact);
            //-----------TEXTVIEW--------------
            Name = FindViewById<EditText>(Resource.Id.etName);
            Phone = FindViewById<EditText>(Resource.Id.etPhone);
            Comments = FindViewById<EditText>(Resource.Id.etComments);

            Button CreateFact = FindViewById<Button>(Resource.Id.btnSaveFact);

            LocationSpinner= FindViewById<Spinner>(Resource.Id.SpFactLocation);

            //-----RadioButton-----
            RadioButton rdbtnDisable = FindViewById<RadioButton>(Resource.Id.rdDisable);
            RadioButton rdbtPending= FindViewById<RadioButton>(Resource.Id.rdbtnPending);
            RadioButton rdbtnEnable = FindViewById<RadioButton>(Resource.Id.rdbtnEnable);

            Situation = 0;

            rdbtnDisable.Click += Disable_Click;
            rdbtPending.Click += Pending_Click;
            rdbtnEnable.Click += Enable_Click;

            ////------SET EVENTS------//
            CreateFact.Click += SaveFact_Click;
            


            //-----Spinner-----

            SpinnerName = new List<string>();
            SpinnerID = new List<string>();

            //-----PATH-----//
            dbPath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments), "dbsoft.db3");
            //-----CONNECT TO DATABASE(CREATE IF ITS NOT)-----
            db = new SQLite.SQLiteConnection(dbPath, true);

           
            //*****Spinner*****for Location
            var LocationTable = db.Query<LocationClass>("select * from LocationClass");
            // Names are added in query order, so a name's index in SpinnerName is its spinner
            // position.
            foreach (var location in LocationTable)
            {
                SpinnerName.Add(location.LocationName);
            }           
            var LocationAdapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerItem, SpinnerName);            
            //***assign values to the controls***
            LocationSpinner.Adapter = LocationAdapter;



                      
            // Non-zero means the list screen picked an existing fact to edit. The _id filter is on
            // the primary key, so the loop body runs once or not at all.
            if (Connection.FactID != 0)
            {
                var iTable = db.Query<FactClass>("select * from FactClass where _id='" + Connection.FactID + "'");
                foreach (var item in iTable)
                {
                    Name.Text = item.Name;
                    Phone.Text = item.Phone;
                    Comments.Text = item.Comments;

                    //Active RadioButton
                    if (item.Active == 0)
                    {
                        rdbtnDisable.Checked = true;
                        Situation = 0;
                    }
                    // The checks are independent, so a value outside 0 to 2 checks no button and
                    // leaves Situation at its default 0.
                    if(item.Active==1)
                    {
                        rdbtnEnable.Checked = true;
                        Situation = 1;
                    }
                    if (item.Active == 2)
                    {
                        rdbtPending.Checked = true;
                        Situation = 2;
                    }

                    var Location = item.Location;

                    // A fresh adapter over the same names is set before selecting, so GetPosition
                    // searches exactly the spinner's items.
                    var LocationAdapter2 = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerItem, SpinnerName);                    
                    //***assign values to the controls***
                    LocationSpinner.Adapter = LocationAdapter2;
                    
                    // A fact saved while the spinner was empty has a null Location and keeps the
                    // spinner's default first selection.
                    if (Location != null)
                    {
                        // GetPosition matches by name, so with duplicate location names the first
                        // match is chosen.
                        var position = LocationAdapter2.GetPosition(Location);
                        LocationSpinner.SetSelection(position);
                    }
                    

                }                
            }

        }



        /// <summary>
        /// Radio click handlers: each sets the status code its button stands for.
        /// </summary>
        private void Enable_Click(object sender, EventArgs e)
        {
            Situation = 1;
        }

        private void Pending_Click(object sender, EventArgs e)
        {
            Situation = 2;
        }

        private void Disable_Click(object sender, EventArgs e)
        {
            Situation = 0;
        }
        /// <summary>
        /// A blank or whitespace-only name saves nothing and the screen stays open. Otherwise the
        /// fact is inserted when FactID is 0 or updated by id, and the fact list is opened
        /// afterwards.
        /// </summary>
        private void SaveFact_Click(object sender, EventArgs e)
        {
            //-----BUTTON FACT CLICK-----//1
            if (string.IsNullOrWhiteSpace(Name.Text))
            {
                // nothing to save
            }
            else
            {
                // This is null when the spinner has no items, as when no location exists yet; the
                // fact is then saved without a location.
                var SelectedLocation = LocationSpinner.SelectedItem?.ToString();

                // facts to database

                if (Connection.FactID == 0)
                { 

                    // The new row's id stays 0 until the AutoIncrement key assigns one on insert.
                    FactClass insertfacts = new FactClass();


                    insertfacts.Name = Name.Text;
                    insertfacts.Phone = Phone.Text;
                    insertfacts.Comments = Comments.Text;
                    insertfacts.Active = Situation;                    
                    insertfacts.Location = SelectedLocation;
                    
                    db.Insert(insertfacts);
                    StartActivity(typeof(FactsPreview));
                }
                else
                {
                    //UPDATE
                   db.Query<FactClass>("update  FactClass set Name=?,Phone=?,Comments=?,Active =?,Location=? where _id=?", Name.Text, Phone.Text, Comments.Text, Situation, SelectedLocation, Connection.FactID);
                    // The update binds its values in placeholder order, with FactID last for the
                    // where clause; then the list opens.
                    StartActivity(typeof(FactsPreview));


                }
            }
        }

        /// <summary>
        /// Closes the editor without saving anything.
        /// </summary>
        public override void OnBackPressed()
        {
            //MainView
            Finish();
            base.OnBackPressed();
        }

    }

}
