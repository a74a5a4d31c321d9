/*
 * Reads a folder path from the path text box and, depending on the combo box selection, either
 * sorts that folder's top-level files into subfolders by their first character or deletes marked
 * copies found anywhere beneath it. The button handler shows the returned text in the output
 * label. Each operation reads the path itself and returns "Folder not found" when the folder does
 * not exist.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;

namespace FolderCleanup
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        private void ExecuteButton_Click(object sender, RoutedEventArgs e)
        {
            var output = string.Empty;

            // Index 0 sorts and index 1 removes duplicates; any other index, such as -1 with
            // nothing selected, leaves the output empty and clears the label.
            switch (ComboBox.SelectedIndex)
            {
                case 0: output = PlaceFilesInFoldersByAlphabet(); break;
                case 1: output = CleanupDuplicateFiles(); break;
            }

            OutputLabel.Content = output;
        }

        private string PlaceFilesInFoldersByAlphabet()
        {
            var path = PathTextBox.Text;
            if (!Directory.Exists(path)) return "Folder not found";

            var filesInRootDirectory = Directory.GetFiles(path).Select(f => System.IO.Path.GetFileName(f));
            var folders = new string[] { "0-9", "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" };
            for (int i = 0; i < folders.Length; i++)
            {
                // All 27 folders are created on every run, even ones that receive no file.
                Directory.CreateDirectory(path + "\\" + folders[i]);
                // Folder 0 takes names whose first character is a digit. Other folders compare the
                // first character case-insensitively, so "apple.txt" goes to "A". Names starting
                // with anything else, such as "_notes.txt", stay in the root.
                var filesThatBeginWithAbc = i == 0 ? filesInRootDirectory.Where(f => f[0].ToString() == "0" || f[0].ToString() == "1" || f[0].ToString() == "2" || f[0].ToString() == "3" || f[0].ToString() == "4" || f[0].ToString() == "5" || f[0].ToString() == "6" || f[0].ToString() == "7" || f[0].ToString() == "8" || f[0].ToString() == "9").ToList() : filesInRootDirectory.Where(f => f[0].ToString().ToLower() == folders[i].ToLower()).ToList();
                for (int j = 0; j < filesThatBeginWithAbc.Count; j++)
                {
                    var fileName = System.IO.Path.GetFileName(filesThatBeginWithAbc[j]);
                    var target = path + "\\" + folders[i] + "\\" + fileName;
                    // When a same-named file already exists in the target folder, the file is left
                    // in the root rather than overwritten.
                    if (!File.Exists(target))
                        File.Move(path + "\\" + fileName, target);
                }
            }

            // Success returns an empty string, which clears the label.
            return string.Empty;

        }

        private string CleanupDuplicateFiles()
        {
            var path = PathTextBox.Text;
            if (!Directory.Exists(path)) return "Folder not found";

            // Each pattern matches one single-digit marker like "(3)", or "- Copy", and searches
            // every subdirectory.
            var duplicate0s = Directory.GetFiles(path, "*(0)*", SearchOption.AllDirectories);
            var duplicate1s = Directory.GetFiles(path, "*(1)*", SearchOption.AllDirectories);
            var duplicate2s = Directory.GetFiles(path, "*(2)*", SearchOption.AllDirectories);
            var duplicate3s = Directory.GetFiles(path, "*(3)*", SearchOption.AllDirectories);
            var duplicate4s = Directory.GetFiles(path, "*(4)*", SearchOption.AllDirectories);
            var duplicate5s = Directory.GetFiles(path, "*(5)*", SearchOption.AllDirectories);
            var duplicate6s = Directory.GetFiles(path, "*(6)*", SearchOption.AllDirectories);
            var duplicate7s = Directory.GetFiles(path, "*(7)*", SearchOption.AllDirectories);
            var duplicate8s = Directory.GetFiles(path, "*(8)*", SearchOption.AllDirectories);
            var duplicate9s = Directory.GetFiles(path, "*(9)*", SearchOption.AllDirectories);
            var duplicateCopys = Directory.GetFiles(path, "*- Copy*", SearchOption.AllDirectories);

            // Distinct drops paths matched by several patterns. A file is kept for deletion only
            // if removing every marker and its optional leading space leaves a name that exists in
            // the same folder. For example, "a (1) - Copy.txt" becomes "a.txt", and it is deleted
            // only when "a.txt" exists.
            var filesToDelete = duplicate0s.Concat(duplicate1s).Concat(duplicate2s).Concat(duplicate3s).Concat(duplicate4s).Concat(duplicate5s).Concat(duplicate6s).Concat(duplicate7s).Concat(duplicate8s).Concat(duplicate9s).Concat(duplicateCopys).Distinct()
                .Where(f => File.Exists(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(f), Regex.Replace(System.IO.Path.GetFileName(f), @" ?(\(\d\)|- Copy)", string.Empty, RegexOptions.IgnoreCase)))).ToArray();

            foreach (var file in filesToDelete)
            {
                File.Delete(file);
            }

            // The count covers every file passed to File.Delete.
            return filesToDelete.Length.ToString() + " file(s) deleted";
        }
    }
}
