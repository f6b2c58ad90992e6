/*
 * This is the launcher screen, picked because MainLauncher is true; its two buttons start
 * FactsPreview or LocationPreview above it, and it reads and stores no data.
 */
using Android.App;
using Android.OS;
using Android.Widget;

namespace mycalendar
{
    [Activity(Label = "mycalendar", MainLauncher = true)]
    public class MainActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.Main);

            FindViewById<Button>(Resource.Id.btnFacts).Click += (sender, e) => StartActivity(typeof(FactsPreview));
            FindViewById<Button>(Resource.Id.btnLocations).Click += (sender, e) => StartActivity(typeof(LocationPreview));
        }
    }
}
