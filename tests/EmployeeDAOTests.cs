/*
 * Runs the create, update and delete round trip against the in-memory and proxy employee stores
 * under xUnit, after the constructor sets up a minimal web context. xUnit builds a new class
 * instance per test, so changes to the shared sample employee stay within one test.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Hosting;
using SelbeTor.DataContainers;
using Xunit;

namespace SelbeTor.DataAccess.Model.Tests
{
    public class EmployeeDAOTests
    {
        private readonly Employee _ada = new Employee { EmployeeId = 10, LastName = "Lovelace", BirthDate = new DateTime(1815, 12, 10), Photo = new byte[] { 7 } };

        // The ASP.NET host's part
        public EmployeeDAOTests()
        {
            AppDomain.CurrentDomain.SetData(".:!MonoAspNetHostedApp!:.", "yes");
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            AppDomain.CurrentDomain.SetData(".appPath", AppDomain.CurrentDomain.BaseDirectory);
            HttpContext.Current = new HttpContext(new SimpleWorkerRequest("", "", TextWriter.Null));
        }

        [Fact]
        public void InMemoryListsCreatesUpdatesAndDeletes()
        {
            var inMemoryDAO = new InMemoryDataAccess.EmployeeDAO();
            Assert.Equal(new[] { "Berg", "Holm", "Silva" }, inMemoryDAO.GetAllEmployees().Select(employee => employee.LastName));
            Assert.Equal(1, inMemoryDAO.CreateNewEmployee(_ada));
            // The update names only EmployeeId and City, and the check reads City back through
            // GetEmployeeByEmployeeId.
            Assert.True(inMemoryDAO.UpdateEmployee(new Employee { EmployeeId = 10, City = "Oslo" }));
            Assert.Equal("Oslo", inMemoryDAO.GetEmployeeByEmployeeId(10).City);
            Assert.True(inMemoryDAO.DeleteEmployee(_ada));
            Assert.Null(inMemoryDAO.GetEmployeeByEmployeeId(10));
        }

        [Fact]
        public void ProxyCreatesUpdatesAndDeletesOnlyThatEmployeeId()
        {
            // Recreates selbetor.db from Employees.sql before each run, so the store starts from
            // the same rows and the counts below hold.
            Process.Start("sh", "-c 'rm -f selbetor.db && sqlite3 selbetor.db < Employees.sql'").WaitForExit();
            var proxyDAO = new ProxyDataAccess.EmployeeDAO();
            Assert.Equal(1, proxyDAO.CreateNewEmployee(_ada));
            proxyDAO.CreateNewEmployee(new Employee { EmployeeId = 2 });
            _ada.City = "London";
            Assert.True(proxyDAO.UpdateEmployee(_ada));
            var employees = proxyDAO.GetAllEmployees();
            // Rows are expected in insert order; the employee created with only an id keeps a null
            // City.
            Assert.Equal(new[] { "London", null }, employees.Select(employee => employee.City));
            Assert.Equal(_ada.BirthDate, employees[0].BirthDate);
            Assert.Equal(_ada.Photo, employees[0].Photo);
            Assert.True(proxyDAO.DeleteEmployee(_ada));
            Assert.Equal(2, proxyDAO.GetAllEmployees().Single().EmployeeId);
            // With that employee deleted, nothing has EmployeeId 10, so both calls are expected to
            // return false.
            Assert.False(proxyDAO.UpdateEmployee(_ada));
            Assert.False(proxyDAO.DeleteEmployee(_ada));
        }
    }
}
