/*
 * Copies each top-level file from the Updates subfolder of the working directory over the
 * same-named file in that directory, logging progress newest-first in a list box. A one-shot timer
 * in the constructor starts the work after three seconds; its callback moves to the UI thread,
 * where HandleUpdate awaits ReplaceFiles, which copies on a background task. On success it
 * launches Centurion.exe, and a second timer exits the process one second later.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace Updater
{
    public partial class MainWindow : Window
    {
        private ObservableCollection<string> messages = new ObservableCollection<string>();
        // Held in a field so the one-shot timers are not garbage-collected before they fire.
        private Timer timer;
        private readonly string oldAppPath = Directory.GetCurrentDirectory();
        private readonly string newAppPath = Directory.GetCurrentDirectory() + @"/Updates";

        public MainWindow()
        {
            InitializeComponent();
            messageListBox.ItemsSource = messages;
            messages.Insert(0, "Centurion updater starting...");

            // The infinite period makes the timer fire only once, 3000 ms after construction.
            timer = new Timer(StartUpdating, null, 3000, Timeout.Infinite);
            messages.Insert(0, "Waiting for Centurion to close...");
        }

        private void StartUpdating(object state)
        {
            // Timer callbacks run on a thread-pool thread, but the bound collection must be
            // changed on the UI thread.
            Dispatcher.Invoke(() => { HandleUpdate(); });
        }

        private async void HandleUpdate()
        {
            messages.Insert(0, "Updating...");

            try
            {
                await ReplaceFiles(newAppPath, oldAppPath);
            }
            catch (Exception e)
            {
                messages.Insert(0, "Update failed: " + e.Message);
            }
        }

        private async Task ReplaceFiles(string sourceDirectory, string destinationDirectory)
        {
            try
            {
                await Task.Run(()=>
                {
                    foreach (string file in Directory.GetFiles(sourceDirectory))
                    {
                        string fileName = Path.GetFileName(file);
                        string destinationFilePath = Path.Combine(destinationDirectory, fileName);

                        // Existing files are overwritten, and files copied before a failing one
                        // stay in place.
                        File.Copy(file, destinationFilePath, true);
                        Dispatcher.Invoke(() =>
                        {
                            messages.Insert(0, fileName + " updated");
                        });
                    }
                });
            }
            catch (Exception e)
            {
                // This runs on the UI thread after the await, so no Dispatcher call is needed.
                messages.Insert(0, "File replacement failed: " + e.Message);
                return;
            }

            messages.Insert(0, "Centurion updated!");
            timer = new Timer(ExitApp, null, 1000, Timeout.Infinite);
            Process.Start(Directory.GetCurrentDirectory() + "/Centurion.exe");
            messages.Insert(0, "Closing Updater...");
        }
        private void ExitApp(object state)
        {
            Environment.Exit(0);
        }
    }
}
