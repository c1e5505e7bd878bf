/*
 * Checks three view models: the messages and connection strings of SqlConnectionViewModel, the
 * change notice and result code of UserManagementViewModel, and how ExcelColumnsViewModel reorders
 * the columns it shows while the IsMilk flag of the shared Definintions.Instance hides others.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Garvedex.Data;
using Garvedex.Global;
using Garvedex.ViewModels;
using Xunit;

namespace Garvedex.Tests.ViewModels
{
    public class ViewModelJobsTests
    {
        [Fact]
        public void SqlConnection_BuildsTheStringAndReportsWhyItWasNotSaved()
        {
            var vm = new SqlConnectionViewModel();
            vm.SaveSqlConnection("lab", "pw", false);
            Assert.Equal("Error\nNo database and no server selected", vm.Message);

            vm.SelectedServer = "localhost,1";
            vm.SelectedDatabase = "Garvedex";
            // With server and database set, the string is built even though opening it fails; the
            // copy from GetSecureCurrentConnectionString keeps the catalog but drops the password.
            vm.SaveSqlConnection("lab", "s3cret", false);
            Assert.Equal("Error\nCould not open sql connection", vm.Message);
            Assert.Contains("Password=s3cret;", vm.CurrentConnection);
            string saved = vm.GetSecureCurrentConnectionString(vm.CurrentConnection);
            Assert.DoesNotContain("s3cret", saved);
            Assert.Contains("Initial Catalog=Garvedex", saved);
        }

        [Fact]
        public void UserManagement_NotifiesTheUsernameAndTranslatesTheResultCodes()
        {
            var vm = new UserManagementViewModel();
            var raised = new List<string>();
            vm.PropertyChanged += (sender, e) => raised.Add(e.PropertyName);
            vm.Username = "lab";
            Assert.Contains(nameof(vm.Username), raised);

            // With no user selected, SaveNewUser returns 11 and sets ErrorText without turning on
            // edit mode.
            vm.CurrentUser = null;
            Assert.Equal(11, vm.SaveNewUser());
            Assert.Equal("No user selected", vm.ErrorText);
            Assert.False(vm.IsEdit);
        }

        [Fact]
        public void ExcelColumns_ReorderKeepsTheHiddenColumns()
        {
            // The constructor loads the columns from SQL Server; the reordering works on the loaded list.
            var vm = (ExcelColumnsViewModel)FormatterServices.GetUninitializedObject(typeof(ExcelColumnsViewModel));
            // Without the constructor the event's backing field is null, so a no-op delegate is
            // stored to give the raised event a handler.
            typeof(ExcelColumnsViewModel).GetField("PropertyChanged", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .SetValue(vm, (System.ComponentModel.PropertyChangedEventHandler)delegate { });
            Definintions.Instance.IsMilk = false;
            // Five columns with IDs 10 to 14 sorted 0 to 4; only ID 12 is marked for the milk
            // view, so with IsMilk false the list reads back as 10, 11, 13, 14.
            vm.ExcelColumnsAliquot = Enumerable.Range(0, 5)
                .Select(i => new LookUpExcelColumnsAliquot { ExcelColumnID = 10 + i, Sort = i, MilkView_Int = i == 2 ? 1 : 0 }).ToList();

            // Moves the shown column at index 0 to index 2, so 10, 11, 13, 14 becomes 11, 13, 10,
            // 14; the next call moves 14 from index 3 to the front.
            vm.InsertExcelColumn(0, 2);
            Assert.Equal(new[] { 11, 13, 10, 14 }, vm.ExcelColumnsAliquot.Select(c => c.ExcelColumnID));
            vm.InsertExcelColumn(3, 0);
            Assert.Equal(new[] { 14, 11, 13, 10 }, vm.ExcelColumnsAliquot.Select(c => c.ExcelColumnID));

            // With IsMilk on, only the hidden column shows, still at Sort 2, so the reordering
            // left it untouched; the flag is reset afterwards because the instance is shared.
            Definintions.Instance.IsMilk = true;
            Assert.Equal((12, 2), vm.ExcelColumnsAliquot.Select(c => (c.ExcelColumnID, c.Sort)).Single());
            Definintions.Instance.IsMilk = false;
        }
    }
}
