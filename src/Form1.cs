/*
 * Converts a semicolon-separated partner list, read as windows-1250, into a numbered
 * semicolon-separated output file, with the input chosen by dialog or drag and drop and the output
 * folder by a folder dialog. The first input line decides the layout: a SEPA or a ZPS header
 * selects its own output header and column mapping, and any other header stops the conversion.
 * pathO holds the output folder shared by Form1_Load, buttonBrowOut_Click and convert, which uses
 * it to build a free output_N.txt name when the chosen file already exists. Progress and row
 * problems go to textBoxConsole, while fatal errors are shown in message boxes. getTargetFile
 * resolves a Windows shortcut to its target through Shell32.
 */
using System;
using Shell32;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace MCC2CYREVO {
    public partial class Form1 : Form {

        /// <summary>
        /// Folder where numbered fallback output files are created. It starts as the application
        /// base directory and is replaced by the folder dialog. A path typed by hand into
        /// textBoxOutput does not change it, so fallback names still go here.
        /// </summary>
        private string pathO;

        public Form1() {
            InitializeComponent();
        }       

        private void buttonBrowIn_Click(object sender, EventArgs e) {
            DialogResult result = openFileDialog1.ShowDialog(); // Show the dialog.

            if (result == DialogResult.OK) // Test result.
            {
                string file = openFileDialog1.FileName;
                textBoxInput.Text = file; // Write file name to vstup.
            }
        }

        private void Form1_Load(object sender, EventArgs e) {
            // The base directory is concatenated directly, relying on it ending in a directory
            // separator.
            textBoxOutput.Text = AppDomain.CurrentDomain.BaseDirectory + "output.txt";
            pathO = AppDomain.CurrentDomain.BaseDirectory;
            // The drop only fires if DragOver sets an effect other than None, so every drag over
            // the box is accepted as a copy.
            textBoxInput.DragOver += (s, ev) => ev.Effect = DragDropEffects.Copy;
            textBoxInput.DragDrop += textBoxInput_DragDrop;

            
            Console.WriteLine(getTargetFile(@"C:\Users\user1\Desktop\MultiCash MelleBex.lnk"));
    }

        private void buttonBrowOut_Click(object sender, EventArgs e) {
            DialogResult result = folderBrowserDialog1.ShowDialog(); // Show the dialog.

            if (result == DialogResult.OK) // Test result.
            {
                pathO = folderBrowserDialog1.SelectedPath;
                // Picking a folder always resets the file name to output.txt; convert renames it
                // later if that file exists.
                textBoxOutput.Text = Path.Combine(pathO, "output.txt");
            }
        }

        private void buttonConvert_Click(object sender, EventArgs e) {

            // A non-empty path that cannot be opened is reported inside convert instead.
            if (textBoxInput.Text != "" && textBoxInput.Text != null) {
                convert(textBoxInput.Text);
            }
            else {
                MessageBox.Show("Neplatná cesta k vstupnému súboru!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void convert (string path) {
            StreamReader ReadFile = null;
            string vstup;

            try {
                // The input is decoded as windows-1250 so that the accented header text compared
                // below matches.
                ReadFile = new StreamReader(path, Encoding.GetEncoding("windows-1250"));
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException) {
                MessageBox.Show("Neplatná cesta k vstupnému súboru!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            try {
                if (ReadFile != null) {
                    int j = 1;
                    string type = "unknown";
                    
                    if (!File.Exists(textBoxOutput.Text)) {
                        // The new empty file is created and its handle released at once, so the
                        // StreamWriter below can open it.
                        File.Create(textBoxOutput.Text).Dispose();
                    }
                    else {
                        bool searchingFile = true;
                        int i = 1;
                        String fileName = "";
                        // Names are tried from output_1.txt upward in pathO. For example, if
                        // output.txt and output_1.txt exist, output_2.txt is created and shown in
                        // textBoxOutput. Because the box keeps the new name, the next conversion
                        // starts its check from that name.
                        while (searchingFile) {
                            fileName = "output_" + i + ".txt";
                            textBoxOutput.Text = Path.Combine(pathO, fileName);
                            if (!File.Exists(textBoxOutput.Text)) {
                                File.Create(textBoxOutput.Text).Dispose();
                                textBoxConsole.AppendText("Súbor s takýmto názvom už existuje! \n");
                                textBoxConsole.AppendText("Názov súboru bol zmenený na: " + fileName + "\n");
                                i++;
                                searchingFile = false;
                            }
                            else {
                                i++;
                            }
                        }
                    }

                    // StreamWriter(string) writes UTF-8, so the output encoding differs from the
                    // windows-1250 input.
                    using (TextWriter WriteFile = new StreamWriter(textBoxOutput.Text)) {
                        // c is the INDEX column. It grows only when a row is written, so skipped
                        // lines leave no gaps in the numbering.
                        int c = 1;
                        // usedNames starts with ';' so that even the first stored name sits
                        // between two separators.
                        string name = "", usedNames = ";";
                        bool searchingName = true;
                        int count = 0;

                        while ((vstup = ReadFile.ReadLine()) != null) {
                            searchingName = true;
                            // Only the line read while j is 1 is treated as the header. Once j
                            // becomes 2, every later line is data.
                            if (j == 1) // first line
                            {
                                // Either the Slovak or the English header is accepted, and each
                                // only needs to appear somewhere in the line.
                                if (vstup.Contains("Kód;IBAN;Názov 1") || vstup.Contains("Code;IBAN;Name1")) {
                                    type = "SEPA";
                                    vstup = "INDEX;IBAN;BIC;PREFIX;NUMBER;BANK_COD;RECIPIENT";
                                    WriteFile.WriteLine(vstup);
                                    j++;
                                }
                                else if (vstup.Contains("Kód;Názov;Názov banky ;Číslo účtu;Krajina;SWIFT") || vstup.Contains("Code;Name;Bank name ;Account number;Country;SWIFT address")) {
                                    type = "ZPS";
                                    vstup = "INDEX;NAME;RECIPIENT;RECIPIENT_BANK;ACCOUNT;COUNTRY;BIC;CC";
                                    WriteFile.WriteLine(vstup);
                                    j++;
                                }
                                else {
                                    MessageBox.Show("Zlý formát vstupného súboru!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    textBoxConsole.AppendText("Problém na riadku: " + vstup + "\n");
                                    // Returning here leaves the output file created but empty; the
                                    // finally block still closes the reader and the using disposes
                                    // the writer.
                                    return;
                                }
                            }
                            else {
                                string outputLine = "";
                                if (type == "SEPA") {
                                    string[] fields = vstup.Split(';');
                                    // SEPA rows need at least three fields; a blank or shorter row
                                    // is reported in the console and skipped.
                                    if (fields.Length < 3) {
                                        textBoxConsole.AppendText("Problém na riadku: " + vstup + "\n");
                                        continue;
                                    }
                                    // Field 1 goes to IBAN and the made-unique field 2 to
                                    // RECIPIENT; BIC, PREFIX, NUMBER and BANK_COD stay empty.
                                    name = fields[2];
                                    // count restarts at 1 for each row, so suffixes always begin
                                    // at _1 for that row's base name.
                                    count = 1;
                                    while (searchingName) {
                                        // usedNames holds every name written so far, each between
                                        // ';' marks, so a name counts as taken only if it equals
                                        // one of them. Suffixes are tried from _1 upward, so the names
                                        // "Alfa", "Alfa", "Alfa" become "Alfa", "Alfa_1", "Alfa_2".
                                        if (usedNames.Contains(";" + name + ";")) {
                                            name = fields[2] + "_" + count;
                                            count++;
                                        }
                                        else {
                                            searchingName = false;
                                        }
                                    }
                                    // For the line "K1;SK00X;Alfa" with c = 1, this writes
                                    // "1;SK00X;;;;;Alfa", so the four empty fields fall between
                                    // IBAN and RECIPIENT.
                                    outputLine = c + ";" + fields[1] + ";;;;;" + name;
                                    WriteFile.WriteLine(outputLine);
                                    c++;
                                    // This must run after the name is chosen so the next row sees
                                    // it as taken.
                                    usedNames = usedNames + name + ";";
                                } else {
                                    string[] fields = vstup.Split(';');
                                    // Foreign rows need at least six fields; a blank or shorter
                                    // row is reported in the console and skipped.
                                    if (fields.Length < 6) {
                                        textBoxConsole.AppendText("Problém na riadku: " + vstup + "\n");
                                        continue;
                                    }
                                    // The unique copy of field 1 fills NAME while the raw field 1
                                    // fills RECIPIENT; the trailing ';' leaves CC empty.
                                    name = fields[1];
                                    count = 1;
                                    while (searchingName) {
                                        if (usedNames.Contains(";" + name + ";")) {
                                            name = fields[1] + "_" + count;
                                            count++;
                                        }
                                        else {
                                            searchingName = false;
                                        }
                                    }
                                    // For the line "K1;Beta;Bank;123;SK;BICX" with c = 1, this
                                    // writes "1;Beta;Beta;Bank;123;SK;BICX;". A second Beta row
                                    // would get NAME "Beta_1" but keep RECIPIENT "Beta".
                                    outputLine = c + ";" + name + ";" + fields[1] + ";" + fields[2] + ";" + fields[3] + ";" + fields[4] + ";" + fields[5] + ";";
                                    WriteFile.WriteLine(outputLine);
                                    c++;
                                    usedNames = usedNames + name + ";";
                                }
                            }
                        }
                        // This message is also printed when the file holds a valid header and no
                        // data rows.
                        textBoxConsole.AppendText("Konverzia " + type + " prebehla úspešne!\n");
                    }
                }
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException) {
                MessageBox.Show("Neplatná cesta k výstupnému súboru!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
            } finally {
                // The reader is closed on every path that opened it, including the early return on
                // a bad header.
                if (ReadFile != null) {
                    ReadFile.Close();
                }
            }
        }

        private void labelVstup_Click(object sender, EventArgs e) {

        }

        private void textBoxInput_DragDrop(object sender, DragEventArgs e) {
            // A file drop carries an array of paths, and only the first one is used.
            var files = (string[])e.Data.GetData(DataFormats.FileDrop);
            if (files != null && files.Length > 0) {
                textBoxInput.Text = files[0];
            }
        }

        /// <summary>
        /// The shortcut path is split into its folder and file name. The Shell namespace for that
        /// folder is asked for the item, and the item's link path is returned. An empty string is
        /// returned when either the folder or the item cannot be found.
        /// </summary>
        private string getTargetFile(string shortcutFilename) {
            string pathOnly = Path.GetDirectoryName(shortcutFilename);
            string filenameOnly = Path.GetFileName(shortcutFilename);

            Shell shell = new Shell();
            Folder folder = shell.NameSpace(pathOnly);
            if (folder == null) {
                return String.Empty;
            }
            FolderItem folderItem = folder.ParseName(filenameOnly);
            if (folderItem != null) {
                ShellLinkObject link = (ShellLinkObject)folderItem.GetLink;
                return link.Path;
            }

            return String.Empty; // Not found
        }
    }
}
