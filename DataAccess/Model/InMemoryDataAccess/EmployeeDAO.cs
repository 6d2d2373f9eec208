/*
 * Stores employees in the shared static list on InMemoryDataSource, so every instance works on the
 * same data; lookups and deletes match on EmployeeId.
 */
using System.Collections.Generic;
using System.Linq;
using SelbeTor.DataAccess.Model.IDataAccess;
using SelbeTor.DataContainers;
using SelbeTor.InMemoryDatabase;

namespace SelbeTor.DataAccess.Model.InMemoryDataAccess
{
    public class EmployeeDAO : IEmployeeDAO
    {
        #region IEmployeeDAO Members

        public Employee GetEmployeeByEmployeeId(int employeeId)
        {
            // Yields null when no id matches; with duplicate ids, the first in list order wins.
            return InMemoryDataSource.Employees.FirstOrDefault(employeeObj => employeeObj.EmployeeId == employeeId);
        }

        public int CreateNewEmployee(Employee newEmployee)
        {
            InMemoryDataSource.Employees.Add(newEmployee);
            // Reports one added row even if the id already exists.
            return 1;
        }

        public bool UpdateEmployee(Employee updatedEmployee)
        {
            InMemoryDataSource.EmployeeUpdateInMemory(updatedEmployee);
            return true;
        }

        public bool DeleteEmployee(Employee toBeDeletedEmployee)
        {
            // Removes every entry with that id, and returns true even when none matched.
            InMemoryDataSource.Employees.RemoveAll(employeeObj => employeeObj.EmployeeId == toBeDeletedEmployee.EmployeeId);
            return true;
        }

        public List<Employee> GetAllEmployees()
        {
            return InMemoryDataSource.Employees;
        }

        #endregion
    }
}
