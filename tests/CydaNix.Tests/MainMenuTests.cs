/*
 * Drives the main menu through its public methods and private handlers: backup and restore of the
 * database file, the icons and menu items each status level enables, the prompt on closing, the
 * online upgrade download, and the order in which the iButton programming screen and its opening
 * window appear. Upgrade runs a one-shot HTTP responder on loopback port 80 in the same call as
 * Online.Upgrade. The listener is started before the upgrade begins and is stopped even if the
 * upgrade throws.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using CydaNix.DatabaseAccess;
using CydaNix.Helpers.DatabaseBackupHandler;
using CydaNix.Views;
using MainMenu = CydaNix.Views.MainMenu;
using Xunit;

namespace CydaNix.Tests
{
    public class MainMenuTests
    {
        [Fact]
        public void BackupCopiesTheDatabaseAndRestoreBringsItBack()
        {
            using (var db = new TestDatabase())
            {
                var companies = new CompanyRepository();
                var menu = new MainMenu(1, 40, companies, new BackupHandler());
                var company = companies.GetCompanyInformation();
                // The path is set only on the loaded company object; the reread below shows Backup
                // stores it in the company row.
                company.BackUpPath = db.Folder + "saved.bak";

                // A null result means success; failures come back as a message, as the
                // missing-file restore shows.
                Assert.Null(menu.Backup(company));
                Assert.Equal(File.ReadAllBytes(db.File), File.ReadAllBytes(db.Folder + "saved.bak"));
                Assert.Equal(db.Folder + "saved.bak", companies.GetCompanyInformation().BackUpPath);
                Assert.NotNull(companies.GetCompanyInformation().BackedUp);

                // A row added after the backup must be gone once that backup is restored.
                db.Execute("INSERT INTO Employees (FirstName, LastName, Status) VALUES ('Late', 'Change', 10)");
                Assert.Null(menu.RestoreBackUp(company, db.Folder + "saved.bak"));
                Assert.Equal(0L, db.Execute("SELECT COUNT(*) FROM Employees WHERE LastName = 'Change'"));

                // Restoring from a file that does not exist returns the RestoreFailed text instead
                // of throwing.
                Assert.Equal(Properties.Resources.RestoreFailed, menu.RestoreBackUp(company, db.Folder + "missing.bak"));
            }
        }

        [Fact]
        public void StatusLevelsEnableTheMenusIcons()
        {
            using (new TestDatabase())
            {
                // The levels straddle the thresholds the asserts use, 40 for full access, 20 for
                // backup and 10 for programming keys: 15 may program keys and back up, while 5
                // gets only the always-enabled audit icon.
                foreach (var level in new byte[] { 40, 15, 5 })
                {
                    using (var menu = new MainMenu(1, level))
                    {
                        var enabled = new[] { "usersPicBox", "reportsPicBox", "toolsPicBox", "fenlefenExpressPicBox", "programIbuttonsPicBox", "auditPicBox" }
                            .Select(name => Dialogs.Find<PictureBox>(menu, name).Enabled).ToArray();
                        // Each top menu's drop-down items are flattened into a name-to-enabled
                        // map, so one lookup by item name covers every menu.
                        var items = menu.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(i => i.DropDownItems.Cast<ToolStripItem>())
                            .ToDictionary(i => i.Name, i => i.Enabled);
                        var full = level >= 40;
                        Assert.Equal(new[] { full, full, full, full, level >= 10, true }, enabled);
                        Assert.Equal(full, items["programIButtonForAuditRetrievalToolStripMenuItem"]);
                        Assert.Equal(full, items["viewAuditsToolStripMenuItem"]);
                        Assert.Equal(full, items["restoreVendorAccessDataToolStripMenuItem"]);
                        Assert.Equal(level >= 20, items["backupVendorAccessDataToolStripMenuItem"]);

                        // Only those who may back up are offered the backup on closing.
                        using (var dialogs = new Dialogs())
                        {
                            // The closing handler is private, so it is invoked through
                            // Dialogs.Call with a user close that is not cancelled.
                            Dialogs.Call(menu, "MainMenu_FormClosing", menu, new FormClosingEventArgs(CloseReason.UserClosing, false));
                            Assert.Equal(level >= 20, dialogs.Shown.Contains(Properties.Resources.BackupClosing));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Serves one answer on this machine's port 80, where the WebServer setting points.
        /// </summary>
        private static bool Upgrade(string answer)
        {
            // The listener is started before the server task runs, so a connection the upgrade
            // makes first waits in the queue until it is accepted.
            var listener = new TcpListener(IPAddress.Loopback, 80);
            listener.Start();
            try
            {
                var server = Task.Run(() =>
                {
                    using (var client = listener.AcceptTcpClient())
                    {
                        var stream = client.GetStream();
                        var reader = new StreamReader(stream);
                        // Request headers are read up to the blank line that ends them; the raw
                        // answer is then sent whatever was asked.
                        while (reader.ReadLine().Length > 0) { }
                        var bytes = Encoding.ASCII.GetBytes(answer);
                        stream.Write(bytes, 0, bytes.Length);
                    }
                });
                // WorkerReportsProgress is set so that progress the upgrade reports through the
                // worker does not throw.
                var result = Online.Upgrade(new BackgroundWorker { WorkerReportsProgress = true });
                // Waiting on the task raises any exception from the server side before the result
                // is returned.
                server.Wait();
                return result;
            }
            finally
            {
                // Stopping in finally frees port 80 for the next call, even when the upgrade
                // throws.
                listener.Stop();
            }
        }

        [Fact]
        public void UpgradeSavesOnlyAnInstallerServedWithStatus200()
        {
            var saved = Path.GetTempPath() + "FenlefenSetup.msi";
            // A leftover installer from an earlier run is removed, so the file check below
            // reflects only this run.
            File.Delete(saved);
            Assert.False(Upgrade("HTTP/1.0 404 Not Found\r\nContent-Length: 9\r\n\r\nNot found"));
            Assert.False(File.Exists(saved));

            // A 200 answer with a seven-byte body is saved as FenlefenSetup.msi in the temp
            // folder, byte for byte.
            Assert.True(Upgrade("HTTP/1.0 200 OK\r\nContent-Length: 7\r\n\r\nMSI-001"));
            Assert.Equal("MSI-001", File.ReadAllText(saved));
            File.Delete(saved);
        }

        [Fact]
        public void ProgramIbuttonsClosesTheOpeningWindowBeforeItsScreenShows()
        {
            using (new TestDatabase())
            using (var menu = new MainMenu(1, 40))
            {
                // Empties the LockKeys reader, so the programming screen finds no key left there
                // by another test.
                LockKeys.ClearReader();
                // Stays -1 if the screen never became visible, which makes the final assert fail.
                var openingLeft = -1;
                // A WinForms timer ticks on the UI thread inside the modal loops that the click
                // starts, so it can inspect open forms while the click call below is still
                // blocked.
                var timer = new Timer { Interval = 200 };
                timer.Tick += (sender, e) =>
                {
                    var screen = Application.OpenForms.OfType<ProgramKeys>().FirstOrDefault(f => f.Visible);
                    if (screen == null) return;
                    timer.Stop();
                    var opening = Application.OpenForms.OfType<ProgressWindow>().Where(f => f.Visible).ToList();
                    openingLeft = opening.Count;
                    // An Opening window left up is hidden, which ends its modal loop.
                    opening.ForEach(f => f.BeginInvoke(new Action(f.Hide)));
                    // Closing the screen through BeginInvoke ends its loop, so the click handler
                    // can return.
                    screen.BeginInvoke(new Action(screen.Close));
                };
                timer.Start();
                Dialogs.Call(menu, "programIbuttonsPicBox_Click", menu, EventArgs.Empty);
                // No visible opening window at the moment the screen showed means that window was
                // closed before the screen appeared.
                Assert.Equal(0, openingLeft);
            }
        }
    }
}
