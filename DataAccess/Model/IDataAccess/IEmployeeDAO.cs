/*
 * Declares the create, update, delete and list operations for employee records, each taking or
 * returning Employee objects.
 */
using System.Collections.Generic;
using SelbeTor.DataContainers;

namespace SelbeTor.DataAccess.Model.IDataAccess
{
    public interface IEmployeeDAO
    {
        int CreateNewEmployee(Employee newEmployee);
        bool UpdateEmployee(Employee updatedEmployee);
        bool DeleteEmployee(Employee toBeDeletedEmployee);
        List<Employee> GetAllEmployees();
    }
}
