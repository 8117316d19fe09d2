/*
 * Drives a live Form1 under xUnit, where each test gets a freshly shown form and its own temporary
 * folder. Private controls and methods are reached by reflection, so tests fill the input and
 * output boxes and click buttons as a user would. A Windows Forms timer dismisses any modal dialog
 * that a click opens, so the click can return. Conversion tests write windows-1250 CSV input and
 * compare the output file line by line; others cover browsing, drag and drop, and reading a
 * shortcut's target from a hand-built .lnk file.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

// Forms on two threads at once fail under Mono.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MCC2CYREVO.Tests {
    /// <summary>
    /// xUnit builds a new instance for every test, so the constructor is per-test setup and Dispose
    /// is per-test teardown.
    /// </summary>
    public class Form1Tests : IDisposable {

        private readonly Form1 form;
        private readonly string dir;

        public Form1Tests() {
            // A random folder name keeps tests from seeing each other's files.
            dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            form = new Form1(); // as Program.Main does; Show raises Load
            form.Show();
        }

        public void Dispose() {
            form.Dispose();
            // The recursive delete removes everything written under dir; files a test writes into
            // the program folder must be removed by that test.
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Reads a non-public instance field by name; a misspelt name makes GetField return null
        /// and the call throw, and a wrong T throws InvalidCastException.
        /// </summary>
        private T Field<T>(string name) {
            return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private string WriteInput(params string[] lines) {
            string path = Path.Combine(dir, "input.csv");
            // The input is always input.csv in dir, so a second call in one test overwrites the
            // first file.
            File.WriteAllLines(path, lines, Encoding.GetEncoding("windows-1250"));
            return path;
        }

        /// <summary>
        /// Clicks the button while a timer presses the AcceptButton of the modal dialog that the
        /// click opens, or closes it. Returns the dialog's title, or null when none opened.
        /// </summary>
        private string ClickThroughDialog(string button) {
            string title = null;
            // A Windows Forms timer ticks on the UI thread; the modal loop that a dialog runs
            // inside PerformClick keeps pumping messages, so Tick still fires while the click is
            // blocked.
            using (var timer = new Timer { Interval = 200 }) {
                timer.Tick += (s, e) => {
                    // Any open form other than the tested one is taken to be the dialog.
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form);
                    if (dialog != null) {
                        // Stopping first makes the handler act on one dialog only, so title is set
                        // at most once.
                        timer.Stop();
                        title = dialog.Text;
                        if (dialog.AcceptButton != null) {
                            dialog.AcceptButton.PerformClick();
                        }
                        else {
                            // With no AcceptButton, closing ends the modal loop as a cancel would.
                            dialog.Close();
                        }
                    }
                };
                timer.Start();
                // When no dialog opens, the click returns at once and the timer is disposed before
                // its first tick, leaving title null.
                Field<Button>(button).PerformClick();
            }
            return title;
        }

        /// <summary>
        /// Asserts that no dialog opened, which is how success shows, and reads the output from the
        /// box afterwards because the form may change that path.
        /// </summary>
        private string[] ConvertTo(string output, params string[] input) {
            Field<TextBox>("textBoxInput").Text = WriteInput(input);
            Field<TextBox>("textBoxOutput").Text = output;
            Assert.Null(ClickThroughDialog("buttonConvert"));
            return File.ReadAllLines(Field<TextBox>("textBoxOutput").Text);
        }

        [Fact]
        public void Start_PutsOutputTxtInProgramFolder() {
            Assert.Equal(AppDomain.CurrentDomain.BaseDirectory + "output.txt", Field<TextBox>("textBoxOutput").Text);
        }

        // Convert

        [Fact]
        public void Convert_Sepa_NumbersRowsAndMakesNamesUnique() {
            // The blank line yields no row, so INDEX runs 1 to 3, and the second Žltý dom becomes
            // Žltý dom_1.
            string[] output = ConvertTo(Path.Combine(dir, "output.txt"),
                "Kód;IBAN;Názov 1;Názov 2",
                "P1;SK1111;Žltý dom",
                "P2;SK2222;Beta",
                "",
                "P3;SK3333;Žltý dom");
            Assert.Equal(new[] {
                "INDEX;IBAN;BIC;PREFIX;NUMBER;BANK_COD;RECIPIENT",
                "1;SK1111;;;;;Žltý dom",
                "2;SK2222;;;;;Beta",
                "3;SK3333;;;;;Žltý dom_1" }, output);
            Assert.Contains("Konverzia SEPA prebehla úspešne!", Field<TextBox>("textBoxConsole").Text);
        }

        [Fact]
        public void Convert_Foreign_FillsNameRecipientAndBankFields() {
            // Only NAME is made unique (Acme_1); RECIPIENT keeps the name as written, and the
            // header's trailing space after Bank name is part of what the form accepts.
            string[] output = ConvertTo(Path.Combine(dir, "output.txt"),
                "Code;Name;Bank name ;Account number;Country;SWIFT address",
                "F1;Acme;First Bank;DE123;DE;BANKDEFF",
                "",
                "F2;Acme;Other Bank;AT456;AT;BANKATWW");
            Assert.Equal(new[] {
                "INDEX;NAME;RECIPIENT;RECIPIENT_BANK;ACCOUNT;COUNTRY;BIC;CC",
                "1;Acme;Acme;First Bank;DE123;DE;BANKDEFF;",
                "2;Acme_1;Acme;Other Bank;AT456;AT;BANKATWW;" }, output);
            Assert.Contains("Konverzia ZPS prebehla úspešne!", Field<TextBox>("textBoxConsole").Text);
        }

        [Fact]
        public void Convert_ExistingOutput_IsNeverOverwritten() {
            // Files go into the program folder because that is the folder kept from Load; with
            // output.txt and output_1.txt taken, the next free name is output_2.txt.
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            string[] taken = { Path.Combine(folder, "output.txt"), Path.Combine(folder, "output_1.txt") };
            string made = Path.Combine(folder, "output_2.txt");
            foreach (string path in taken) {
                File.WriteAllText(path, "keep");
            }
            try {
                // Load's folder (pathO) is kept; the test host's BaseDirectory has no trailing
                // separator, so the output box is given the path that the program shows.
                Field<TextBox>("textBoxInput").Text = WriteInput("Kód;IBAN;Názov 1", "P1;SK1;Alfa");
                Field<TextBox>("textBoxOutput").Text = taken[0];
                // No dialog is expected on success, so a plain click cannot block here.
                Field<Button>("buttonConvert").PerformClick();

                Assert.Equal(made, Field<TextBox>("textBoxOutput").Text);
                Assert.Equal("1;SK1;;;;;Alfa", File.ReadAllLines(made)[1]);
                Assert.All(taken, path => Assert.Equal("keep", File.ReadAllText(path)));
                Assert.Contains("Názov súboru bol zmenený na: output_2.txt", Field<TextBox>("textBoxConsole").Text);
            } finally {
                // Cleanup runs even when an assertion fails, since Dispose deletes only dir.
                foreach (string path in taken.Concat(new[] { made })) {
                    File.Delete(path);
                }
            }
        }

        [Fact]
        public void Convert_Checks_EmptyOrMissingPathsAndUnknownHeader() {
            string output = Path.Combine(dir, "output.txt");
            Field<TextBox>("textBoxOutput").Text = output;
            // An empty input box gives an error dialog titled Chyba and writes nothing.
            Assert.Equal("Chyba", ClickThroughDialog("buttonConvert"));
            Assert.False(File.Exists(output));

            Field<TextBox>("textBoxInput").Text = Path.Combine(dir, "missing.csv");
            Assert.Equal("Chyba", ClickThroughDialog("buttonConvert"));
            Assert.False(File.Exists(output));

            // An unrecognised header is reported with its line, yet the output file is already
            // created and left empty.
            Field<TextBox>("textBoxInput").Text = WriteInput("Meno;Ulica", "Alfa;Hlavná 1");
            Assert.Equal("Chyba", ClickThroughDialog("buttonConvert"));
            Assert.Contains("Problém na riadku: Meno;Ulica", Field<TextBox>("textBoxConsole").Text);
            Assert.Equal("", File.ReadAllText(output));

            // An output path in a folder that does not exist also ends in the error dialog.
            Field<TextBox>("textBoxOutput").Text = Path.Combine(dir, "missing", "output.txt");
            Assert.Equal("Chyba", ClickThroughDialog("buttonConvert"));
        }

        // Browse

        [Fact]
        public void BrowseIn_PutsChosenFileInInputBox() {
            string input = WriteInput("Kód;IBAN;Názov 1");
            // The dialog's preset FileName is what reaches the input box; the title returned by
            // the click is not checked.
            Field<OpenFileDialog>("openFileDialog1").FileName = input;
            ClickThroughDialog("buttonBrowIn");
            Assert.Equal(input, Field<TextBox>("textBoxInput").Text);
        }

        [Fact]
        public void BrowseOut_SetsOutputFolderForNumberedNames() {
            // An existing output.txt in the chosen folder forces the next conversion to
            // output_1.txt.
            File.WriteAllText(Path.Combine(dir, "output.txt"), "keep");
            Field<FolderBrowserDialog>("folderBrowserDialog1").SelectedPath = dir;
            ClickThroughDialog("buttonBrowOut");
            Assert.Equal(Path.Combine(dir, "output.txt"), Field<TextBox>("textBoxOutput").Text);

            Field<TextBox>("textBoxInput").Text = WriteInput("Kód;IBAN;Názov 1", "P1;SK1;Alfa");
            Field<Button>("buttonConvert").PerformClick();
            Assert.Equal(Path.Combine(dir, "output_1.txt"), Field<TextBox>("textBoxOutput").Text);
            Assert.True(File.Exists(Path.Combine(dir, "output_1.txt")));
        }

        // Drag and drop

        [Fact]
        public void DropOnInputBox_PutsFilePathInInputBox() {
            string input = WriteInput("Kód;IBAN;Názov 1");
            // No real drag takes place; the protected OnDragDrop is invoked directly with a
            // FileDrop payload holding an array of paths.
            var data = new DataObject(DataFormats.FileDrop, new[] { input });
            var args = new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None);
            typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Field<TextBox>("textBoxInput"), new object[] { args });
            Assert.Equal(input, Field<TextBox>("textBoxInput").Text);
        }

        // Shortcuts

        private string GetTargetFile(string shortcut) {
            // Reflection wraps any exception from getTargetFile in a TargetInvocationException.
            return (string)typeof(Form1).GetMethod("getTargetFile", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form, new object[] { shortcut });
        }

        [Fact]
        public void GetTargetFile_ReadsLinkInfoPaths_OrEmptyForMissingFolder() {
            // Shell Link: header with HasLinkTargetIDList and HasLinkInfo, a 3-byte ID list, then
            // a LinkInfo whose LocalBasePath and CommonPathSuffix strings follow its 28-byte header.
            byte[] header = new byte[76];
            header[0] = 76;
            // Flag bits 1 and 2 set HasLinkTargetIDList and HasLinkInfo.
            header[20] = 3;
            // A 2-byte size of 3 followed by 3 bytes, so the reader skips 2 + 3 and finds LinkInfo
            // at 76 + 5 = 81.
            byte[] idList = { 3, 0, 1, 2, 3 };
            byte[] basePath = Encoding.ASCII.GetBytes("/data/partners/\0");
            byte[] suffix = Encoding.ASCII.GetBytes("list.csv\0");
            byte[] linkInfo = new byte[28];
            BitConverter.GetBytes(28).CopyTo(linkInfo, 16);
            // Offsets count from the start of LinkInfo: LocalBasePath at 28, and the suffix at 28
            // + 16 = 44, since "/data/partners/" plus its terminating zero is 16 bytes.
            BitConverter.GetBytes(28 + basePath.Length).CopyTo(linkInfo, 24);
            string shortcut = Path.Combine(dir, "partners.lnk");
            File.WriteAllBytes(shortcut, header.Concat(idList).Concat(linkInfo).Concat(basePath).Concat(suffix).ToArray());

            // The target is the base path and the suffix joined.
            Assert.Equal("/data/partners/list.csv", GetTargetFile(shortcut));
            Assert.Equal("", GetTargetFile(Path.Combine(dir, "missing", "partners.lnk")));
        }
    }
}
