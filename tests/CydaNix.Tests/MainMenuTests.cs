using System.IO;
using System.Linq;
using System.Windows.Forms;
using CydaNix.DatabaseAccess;
using CydaNix.Helpers.DatabaseBackupHandler;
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
                company.BackUpPath = db.Folder + "saved.bak";

                Assert.Null(menu.Backup(company));
                Assert.Equal(File.ReadAllBytes(db.File), File.ReadAllBytes(db.Folder + "saved.bak"));
                Assert.Equal(db.Folder + "saved.bak", companies.GetCompanyInformation().BackUpPath);
                Assert.NotNull(companies.GetCompanyInformation().BackedUp);

                db.Execute("INSERT INTO Employees (FirstName, LastName, Status) VALUES ('Late', 'Change', 10)");
                Assert.Null(menu.RestoreBackUp(company, db.Folder + "saved.bak"));
                Assert.Equal(0L, db.Execute("SELECT COUNT(*) FROM Employees WHERE LastName = 'Change'"));

                Assert.Equal(Properties.Resources.RestoreFailed, menu.RestoreBackUp(company, db.Folder + "missing.bak"));
            }
        }

        [Fact]
        public void StatusLevelsEnableTheMenusIcons()
        {
            using (new TestDatabase())
            {
                foreach (var level in new byte[] { 40, 15, 5 })
                {
                    using (var menu = new MainMenu(1, level))
                    {
                        var enabled = new[] { "usersPicBox", "reportsPicBox", "toolsPicBox", "fenlefenExpressPicBox", "programIbuttonsPicBox", "auditPicBox" }
                            .Select(name => Dialogs.Find<PictureBox>(menu, name).Enabled).ToArray();
                        var items = menu.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(i => i.DropDownItems.Cast<ToolStripItem>())
                            .ToDictionary(i => i.Name, i => i.Enabled);
                        var full = level >= 40;
                        Assert.Equal(new[] { full, full, full, full, level >= 10, true }, enabled);
                        Assert.Equal(full, items["programIButtonForAuditRetrievalToolStripMenuItem"]);
                        Assert.Equal(full, items["viewAuditsToolStripMenuItem"]);
                        Assert.Equal(full, items["restoreVendorAccessDataToolStripMenuItem"]);
                        Assert.Equal(level >= 20, items["backupVendorAccessDataToolStripMenuItem"]);
                    }
                }
            }
        }
    }
}
