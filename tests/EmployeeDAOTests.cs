using System;
using System.Configuration;
using System.Data.Common;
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
        private readonly InMemoryDataAccess.EmployeeDAO _inMemoryDAO = new InMemoryDataAccess.EmployeeDAO();
        private readonly ProxyDataAccess.EmployeeDAO _proxyDAO = new ProxyDataAccess.EmployeeDAO();
        private readonly Employee _ada = new Employee { EmployeeId = 10, LastName = "Lovelace", BirthDate = new DateTime(1815, 12, 10), Photo = new byte[] { 7 } };

        // The ASP.NET host's part, and a new database
        public EmployeeDAOTests()
        {
            AppDomain.CurrentDomain.SetData(".:!MonoAspNetHostedApp!:.", "yes");
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            AppDomain.CurrentDomain.SetData(".appPath", AppDomain.CurrentDomain.BaseDirectory);
            HttpContext.Current = new HttpContext(new SimpleWorkerRequest("", "", TextWriter.Null));

            var setting = ConfigurationManager.ConnectionStrings["SelbeTor"];
            var connection = DbProviderFactories.GetFactory(setting.ProviderName).CreateConnection();
            connection.ConnectionString = setting.ConnectionString;
            connection.Open();
            var command = connection.CreateCommand();
            command.CommandText = "DROP TABLE IF EXISTS Employees; " + File.ReadAllText("Employees.sql");
            command.ExecuteNonQuery();
            connection.Close();
            Assert.Equal(1, _proxyDAO.CreateNewEmployee(_ada));
            _proxyDAO.CreateNewEmployee(new Employee { EmployeeId = 2 });
        }

        [Fact]
        public void InMemoryListGivesTheShippedEmployees()
        {
            var employees = _inMemoryDAO.GetAllEmployees();
            Assert.Equal(new[] { "Berg", "Holm", "Silva" }, employees.Take(3).Select(employee => employee.LastName));
            Assert.Equal(new DateTime(1988, 1, 23), employees[1].BirthDate);
            Assert.Equal(1, employees[1].ReportsTo);
        }

        [Fact]
        public void InMemoryCreatedEmployeeIsFoundById()
        {
            Assert.Equal(1, _inMemoryDAO.CreateNewEmployee(_ada));
            Assert.Same(_ada, _inMemoryDAO.GetEmployeeByEmployeeId(10));
        }

        [Fact]
        public void InMemoryUpdateChangesTheFieldsReadBackById()
        {
            _inMemoryDAO.CreateNewEmployee(new Employee { EmployeeId = 11 });
            Assert.True(_inMemoryDAO.UpdateEmployee(new Employee { EmployeeId = 11, City = "Oslo" }));
            Assert.Equal("Oslo", _inMemoryDAO.GetEmployeeByEmployeeId(11).City);
        }

        [Fact]
        public void InMemoryDeletedEmployeeIsNotFoundById()
        {
            _inMemoryDAO.CreateNewEmployee(new Employee { EmployeeId = 12 });
            Assert.True(_inMemoryDAO.DeleteEmployee(new Employee { EmployeeId = 12 }));
            Assert.Null(_inMemoryDAO.GetEmployeeByEmployeeId(12));
        }

        [Fact]
        public void ProxyListGivesTheCreatedEmployeesWithTheirFields()
        {
            var employees = _proxyDAO.GetAllEmployees();
            Assert.Equal(new[] { "Lovelace", null }, employees.Select(employee => employee.LastName));
            Assert.Equal(_ada.BirthDate, employees[0].BirthDate);
            Assert.Equal(_ada.Photo, employees[0].Photo);
        }

        [Fact]
        public void ProxyUpdateChangesOnlyThatEmployeeIdIfItIsThere()
        {
            _ada.City = "London";
            Assert.True(_proxyDAO.UpdateEmployee(_ada));
            Assert.Equal(new[] { "London", null }, _proxyDAO.GetAllEmployees().Select(employee => employee.City));
            Assert.False(_proxyDAO.UpdateEmployee(new Employee { EmployeeId = 3 }));
        }

        [Fact]
        public void ProxyDeleteRemovesOnlyThatEmployeeIdIfItIsThere()
        {
            Assert.True(_proxyDAO.DeleteEmployee(_ada));
            Assert.Equal(2, _proxyDAO.GetAllEmployees().Single().EmployeeId);
            Assert.False(_proxyDAO.DeleteEmployee(_ada));
        }
    }
}
