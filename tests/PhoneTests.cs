/*
 * Runs the whole app through Phone.Run: each test feeds newline-separated commands, then checks
 * the printed screens, the echoed '> ' lines and any toast or dialog text. Before each run, HOME
 * points at a new temporary folder that holds an empty Documents folder.
 */
using Android.Runtime;
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// the app keeps static state, as on a phone
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace mycalendar.Tests
{
    // Each test runs the app through the phone's command loop, as `dotnet run` does, from its own empty database.
    public class PhoneTests
    {
        /// <summary>
        /// Saves Athens and then Rome, which get ids 1 and 2, and stays on LocationPreview.
        /// </summary>
        const string Locations = "click btnLocations\nclick btnNewLocation\ntype etLocation Athens\nclick btnCreateLocation\n"
            + "click btnNewLocation\ntype etLocation Rome\nclick btnCreateLocation\n";
        /// <summary>
        /// Then, on the facts screen, saves ANNA with Enable and the spinner left on its first
        /// entry, Athens, and BOB with Pending and index 1, Rome.
        /// </summary>
        const string Facts = Locations + "back\nclick btnFacts\n"
            + "click btnCreateFact\ntype etName ANNA\ntype etPhone 111\ntype etComments friend\nclick rdbtnEnable\nclick btnSaveFact\n"
            + "click btnCreateFact\ntype etName BOB\ntype etPhone 222\nclick rdbtnPending\nselect SpFactLocation 1\nclick btnSaveFact\n";
        /// <summary>
        /// Each row holds the id, name, phone and then a number; in every row expected here, Enable
        /// gives LightGreen and 1, Pending gives Orange and 2, and no status gives White and 0.
        /// </summary>
        const string Anna = "  1 | ANNA (LightGreen) | 111 (LightGreen) | 1\n";
        const string Bob = "  2 | BOB (Orange) | 222 (Orange) | 2\n";

        static string Run(string commands)
        {
            var home = Directory.CreateTempSubdirectory("mycalendar").FullName;
            Directory.CreateDirectory(Path.Combine(home, "Documents"));
            // HOME is set for the whole process, so tests running at the same time would share it.
            Environment.SetEnvironmentVariable("HOME", home);
            var output = new StringWriter();
            Phone.Run(new StringReader(commands), output);
            return output.ToString();
        }

        // the last screen printed
        static string Screen(string output) => output.Substring(output.LastIndexOf("== "));

        /// <summary>
        /// Screen titles in print order; for example, 'click btnFacts' then 'back' gives
        /// mycalendar, FactsPreview, mycalendar.
        /// </summary>
        static string[] Screens(string output) => Regex.Matches(output, "== (\\w+) ==").Select(m => m.Groups[1].Value).ToArray();

        [Fact]
        public void StartsOnMainAndOpensBothScreens()
        {
            var output = Run("click btnFacts\nback\nclick btnLocations\n");
            Assert.Equal(new[] { "mycalendar", "FactsPreview", "mycalendar", "LocationPreview" }, Screens(output));
            // The trailing '>' means the next command echo follows at once, so listFacts is empty;
            // with no locations, the spinner holds only ΌΛΑ.
            Assert.Contains("== FactsPreview ==\nbtnCreateFact: [Νέο Γεγονός]\nedtSearchFacts: \nSpFactLocation: *ΌΛΑ\nlistFacts: \n>", output);
            Assert.Equal("== LocationPreview ==\nbtnNewLocation: [Νέα Τοποθεσία]\nlistLocations: \n", Screen(output));
        }

        [Fact]
        public void AddsLocations()
        {
            Assert.EndsWith("listLocations: \n  Athens | 1\n  Rome | 2\n", Screen(Run(Locations)));
        }

        [Fact]
        public void EmptyLocationNameIsNotStored()
        {
            var output = Run("click btnLocations\nclick btnNewLocation\nclick btnCreateLocation\nback\nback\nclick btnLocations\n");
            // An empty name leaves CreateLocation on the screen and stores nothing.
            Assert.Contains("> click btnCreateLocation\n== CreateLocation ==", output);
            Assert.EndsWith("listLocations: \n", output);
        }

        [Fact]
        public void AddsFactsWithStatusAndItsColour()
        {
            // Index 2, ΌΛΑ, lists every fact; CHRIS, saved without a status or phone, gets White
            // and 0.
            var output = Run(Facts + "click btnCreateFact\ntype etName CHRIS\nclick btnSaveFact\nselect SpFactLocation 2\n");
            Assert.EndsWith("*ΌΛΑ\nlistFacts: \n" + Anna + Bob + "  3 | CHRIS (White) |  (White) | 0\n", output);
            // before any location exists, the fact is saved without one
            Assert.EndsWith("*ΌΛΑ\nlistFacts: \n  1 | ANNA (White) |  (White) | 0\n", Run("click btnFacts\nclick btnCreateFact\ntype etName ANNA\nclick btnSaveFact\n"));
        }

        [Fact]
        public void EmptyFactNameIsNotStored()
        {
            var output = Run(Locations + "back\nclick btnFacts\nclick btnCreateFact\ntype etPhone 333\nclick btnSaveFact\nback\nselect SpFactLocation 2\n");
            Assert.Contains("> click btnSaveFact\n== CreateFact ==", output);
            Assert.EndsWith("*ΌΛΑ\nlistFacts: \n", output);
        }

        [Fact]
        public void ListsTheFactsOfTheSelectedLocation()
        {
            var output = Run(Facts + "select SpFactLocation 1\n");
            // After Facts, the spinner sits on Athens and lists only ANNA; index 1, Rome, lists
            // only BOB.
            Assert.Contains("SpFactLocation: *Athens | Rome | ΌΛΑ\nlistFacts: \n" + Anna + ">", output);
            Assert.EndsWith("SpFactLocation: Athens | *Rome | ΌΛΑ\nlistFacts: \n" + Bob, output);
        }

        [Fact]
        public void SearchesFactsByNameInAnyLocation()
        {
            const string Maria = "  3 | Μαρία (White) |  (White) | 0\n";
            var output = Run(Facts + "click btnCreateFact\ntype etName Μαρία\nclick btnSaveFact\ntype edtSearchFacts ob\ntype edtSearchFacts μαρ\ntype edtSearchFacts\n");
            // Search ignores the spinner, still on Athens, and letter case: 'ob' finds BOB of
            // Rome, and 'μαρ' finds Μαρία.
            Assert.Contains("edtSearchFacts: ob\nSpFactLocation: *Athens | Rome | ΌΛΑ\nlistFacts: \n" + Bob + ">", output);
            Assert.Contains("edtSearchFacts: μαρ\nSpFactLocation: *Athens | Rome | ΌΛΑ\nlistFacts: \n" + Maria + ">", output);
            Assert.EndsWith("listFacts: \n" + Anna + Maria, output);
        }

        [Fact]
        public void EditsTheTappedFact()
        {
            // Tapping BOB opens CreateFact filled from that fact, with Rome and Pending
            // preselected and no ΌΛΑ entry in its spinner; saving keeps id 2.
            var output = Run(Facts + "select SpFactLocation 1\ntap listFacts 0\n"
                + "type etName BOBBY\nclick rdbtnEnable\nselect SpFactLocation 0\nclick btnSaveFact\n");
            Assert.Contains("> tap listFacts 0\n== CreateFact ==\netName: BOB\netPhone: 222\netComments: \nSpFactLocation: Athens | *Rome\n"
                + "rdDisable: ( ) Ανενεργό\nrdbtnEnable: ( ) Ενεργό\nrdbtnPending: (x) Σε αναμονή\n", output);
            Assert.EndsWith("listFacts: \n" + Anna + "  2 | BOBBY (LightGreen) | 222 (LightGreen) | 1\n", output);
        }

        [Fact]
        public void DeletesTheHeldFactOnlyOnYes()
        {
            var output = Run(Facts + "select SpFactLocation 2\nhold listFacts 0\npress ΟΧΙ\nhold listFacts 0\npress ΝΑΙ\n");
            // Row 0 under ΌΛΑ is ANNA: ΟΧΙ leaves both rows listed, and ΝΑΙ deletes that fact and
            // shows a toast.
            Assert.Contains("[Προειδοποίηση] Να γίνει διαγραφή του γεγονότος? <ΝΑΙ> <ΟΧΙ>\n> press ΟΧΙ\n", output);
            Assert.Contains(Bob + "> hold", output);
            Assert.Contains("> press ΝΑΙ\ntoast: Διαγραφή Γεγονότος\n", output);
            Assert.EndsWith("*ΌΛΑ\nlistFacts: \n" + Bob, output);
        }

        [Fact]
        public void BackReturnsToTheScreenUnderOrToMain()
        {
            var output = Run("click btnFacts\nclick btnCreateFact\nback\nback\nclick btnLocations\nclick btnNewLocation\nback\nback\n");
            // Back from a create screen returns to its list, and back from a list returns to
            // mycalendar.
            Assert.Equal(new[] { "mycalendar", "FactsPreview", "CreateFact", "FactsPreview", "mycalendar",
                "LocationPreview", "CreateLocation", "LocationPreview", "mycalendar" }, Screens(output));
        }
    }
}
